/*
 * Toolbar twin of the host refresh menu command: it refreshes with progress the selected hosts
 * that have login info.
 */
using System.Collections.Generic;
using ICSharpCode.Core;
using Fenvevo.Core.Workbench;
using Fenvevo.Core.Services.Configuration;
using Fenvevo.Host.Data.HostInfoData;

namespace Fenvevo.Host.Applications.HostInfo{
	/// <summary>
	/// Description of RefreshHostToolCommand.
	/// </summary>
	public class RefreshHostToolCommand : AbstractKMToolCommand {
		public override void Run() {
		    List<string> newHosts = new List<string>();
			HostLoginInfo hostLoginInfo;
			// Hosts whose GetHostLoginInfo result is null are dropped, and an empty list is still
			// handed to the refresh.
			foreach(HostValue host in HostInfoManager.Instance.GetSelectedHosts()){
				hostLoginInfo = HostInfoManager.Instance.GetHostLoginInfo(host.HostName);
				if(hostLoginInfo != null){
					newHosts.Add(host.HostName);
				}
			}
			
			HostInfoManager.Instance.RefreshHostsWithProgress(newHosts);
		}
	}
}
