/*
 * Menu command that refreshes with progress each distinct host that owns a selected queue,
 * skipping hosts without login info.
 */
using System;
using System.Collections.Generic;
using ICSharpCode.Core;
using Fenvevo.Core.Services.Configuration;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Core.Workbench;
using Fenvevo.Core.Services.Messaging;

namespace Fenvevo.Host.Applications.HostInfo {
	/// <summary>
	/// Description of RefreshQueueCommand.
	/// </summary>
	public class RefreshQueueCommand : AbstractKMMenuCommand {
		public override void Run() {
            List<string> newHosts = new List<string>();
			HostLoginInfo hostLoginInfo;
			foreach(QueueValue queue in HostInfoManager.Instance.GetSelectedQueues()){
				// Queues on hosts A, B and A give [A, B]. A host with no login info is never
				// added, so each of its queues repeats the lookup.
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
