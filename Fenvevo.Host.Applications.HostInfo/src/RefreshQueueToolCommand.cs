/*
 * Toolbar twin of the queue refresh menu command: it refreshes with progress each distinct host
 * behind the selected queues.
 */
using System;
using System.Collections.Generic;
using ICSharpCode.Core;
using Fenvevo.Core.Workbench;
using Fenvevo.Core.Services.Configuration;
using Fenvevo.Host.Data.HostInfoData;

namespace Fenvevo.Host.Applications.HostInfo{
	/// <summary>
	/// Description of RefreshQueueToolCommand.
	/// </summary>
	public class RefreshQueueToolCommand : AbstractKMToolCommand {
		public override void Run() {
            List<string> newHosts = new List<string>();
			HostLoginInfo hostLoginInfo;
			foreach(QueueValue queue in HostInfoManager.Instance.GetSelectedQueues()){
				// Queues on hosts A, B and A give [A, B]. A host without login info is never
				// added, so the lookup repeats for each of its queues.
				if(!newHosts.Contains(queue.HostName)){
					hostLoginInfo = HostInfoManager.Instance.GetHostLoginInfo(queue.HostName);
					if(hostLoginInfo != null){
						newHosts.Add(queue.HostName);
					}
				}
			}
			
			HostInfoManager.Instance.RefreshHostsWithProgress(newHosts);
		}
	}
}
