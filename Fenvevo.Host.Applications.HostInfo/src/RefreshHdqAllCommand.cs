/*
 * Menu command that refreshes with progress every host the HostInfoManager lists, not only the
 * selection, skipping hosts without login info.
 */
using System.Collections.Generic;
using ICSharpCode.Core;
using Fenvevo.Core.Services.Configuration;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Core.Workbench;
using Fenvevo.Core.Services.Messaging;

namespace Fenvevo.Host.Applications.HostInfo {
	/// <summary>
	/// Description of RefreshHdqAllCommand.
	/// </summary>
	public class RefreshHdqAllCommand : AbstractKMMenuCommand {
		public override void Run() {
            List<string> hostNames = new List<string>();
			HostLoginInfo hostLoginInfo;
			foreach(HostValue host in HostInfoManager.Instance.GetAllHosts()){
				hostLoginInfo = HostInfoManager.Instance.GetHostLoginInfo(host.HostName);
				if(hostLoginInfo != null){
					hostNames.Add(host.HostName);
				}
			}
			// The list may be empty and is still passed on, because nothing here filters that
			// case.
			HostInfoManager.Instance.RefreshHostsWithProgress(hostNames);
		}
	}
}
