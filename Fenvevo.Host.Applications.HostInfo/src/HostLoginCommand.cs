/*
 * Once the host admin login dialog closes with OK, refreshes with progress every selected host
 * that has login info. Any other dialog result does nothing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Fenvevo.Core.Workbench;
using Fenvevo.Host.Applications.HostInfo.Gui;
using Fenvevo.Host.Data.HostInfoData;

namespace Fenvevo.Host.Applications.HostInfo{
	/// <summary>
	/// Description of HostLoginCommand.
	/// </summary>
	public class HostLoginCommand : AbstractKMMenuCommand	{
		public override void Run() {
			HostAdminLoginDialog hostAdminLoginDialog = new HostAdminLoginDialog();
			if(hostAdminLoginDialog.ShowDialog() == DialogResult.OK){
				List<string> hostNames = new List<string>();
				HostLoginInfo hostLoginInfo;
				foreach(HostValue host in HostInfoManager.Instance.GetSelectedHosts()){
					hostLoginInfo = HostInfoManager.Instance.GetHostLoginInfo(host.HostName);
					// Hosts for which GetHostLoginInfo returns null are left out.
					if(hostLoginInfo != null){
						hostNames.Add(host.HostName);
					}
				}
				
				// With no qualifying host, the refresh call is skipped entirely.
				if(hostNames.Count == 0){
					return;
				}
				
				HostInfoManager.Instance.RefreshHostsWithProgress(hostNames);
			}
		}
	}
}
