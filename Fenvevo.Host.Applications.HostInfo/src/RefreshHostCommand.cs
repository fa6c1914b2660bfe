/*
 * Menu command that refreshes with progress the selected hosts that have login info, in selection
 * order.
 */
using System.Collections.Generic;
using ICSharpCode.Core;
using Fenvevo.Core.Services.Configuration;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Core.Workbench;
using Fenvevo.Core.Services.Messaging;

namespace Fenvevo.Host.Applications.HostInfo {
	/// <summary>
	/// Description of RefreshHostCommand.
	/// </summary>
	public class RefreshHostCommand : AbstractKMMenuCommand {
		public override void Run() {
            List<string> hostNames = new List<string>();
			HostLoginInfo hostLoginInfo;
			// Unlike the driver and queue refreshes, this loop has no duplicate check; each
			// selected host is looked up once.
			foreach(HostValue host in HostInfoManager.Instance.GetSelectedHosts()){
				hostLoginInfo = HostInfoManager.Instance.GetHostLoginInfo(host.HostName);
				if(hostLoginInfo != null){
					hostNames.Add(host.HostName);
				}
			}
			
			HostInfoManager.Instance.RefreshHostsWithProgress(hostNames);
		}
	}
}
