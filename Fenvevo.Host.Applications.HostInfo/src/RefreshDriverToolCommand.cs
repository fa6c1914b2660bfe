/*
 * Toolbar twin of the driver refresh menu command: it refreshes with progress each distinct host
 * behind the selected drivers.
 */
using System;
using System.Collections.Generic;
using ICSharpCode.Core;
using Fenvevo.Core.Workbench;
using Fenvevo.Core.Services.Configuration;
using Fenvevo.Host.Data.HostInfoData;

namespace Fenvevo.Host.Applications.HostInfo {
	/// <summary>
	/// Description of RefreshDriverToolCommand.
	/// </summary>
	public class RefreshDriverToolCommand : AbstractKMToolCommand {
		public override void Run() {
			List<string> newHosts = new List<string>();
			HostLoginInfo hostLoginInfo;
			foreach(DriverValue driver in HostInfoManager.Instance.GetSelectedDrivers()){
				// Drivers on hosts A, A and B give [A, B]. A host without login info is never
				// added, so the lookup repeats for each of its drivers.
				if(!newHosts.Contains(driver.HostName)){
					hostLoginInfo = HostInfoManager.Instance.GetHostLoginInfo(driver.HostName);
					if(hostLoginInfo != null){
						newHosts.Add(driver.HostName);
					}
				}
			}
			
			HostInfoManager.Instance.RefreshHostsWithProgress(newHosts);
		}
	}
}
