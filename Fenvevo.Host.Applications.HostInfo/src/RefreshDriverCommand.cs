/*
 * Menu command that refreshes with progress each distinct host that owns a selected driver,
 * skipping hosts without login info.
 */
using System;
using System.Collections.Generic;
using ICSharpCode.Core;
using Fenvevo.Core.Services.Configuration;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Core.Workbench;
using Fenvevo.Core.Services.Messaging;

namespace Fenvevo.Host.Applications.HostInfo{
	/// <summary>
	/// Description of RefreshDriverCommand.
	/// </summary>
	public class RefreshDriverCommand : AbstractKMMenuCommand {
		public override void Run() {
			List<string> newHosts = new List<string>();
			HostLoginInfo hostLoginInfo;
			foreach(DriverValue driver in HostInfoManager.Instance.GetSelectedDrivers()){
				// Drivers on hosts A, A and B give [A, B]. A host with no login info is never
				// added, so each of its drivers repeats the lookup.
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
