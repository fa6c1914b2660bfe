/*
 * Toolbar twin of the driver details menu command. It opens or brings forward one driver details
 * window for each selected host that has login info, and the window manager keys the windows by
 * dialog type plus host name. No new window opens once the manager's cap is reached.
 */
using System;
using System.Windows.Forms;
using log4net;
using Fenvevo.Host.Applications.HostInfo.Gui;
using Fenvevo.Core.Workbench;
using Fenvevo.Device.Applications.CommonDeviceProperties.WindowManager;
using Fenvevo.Host.Data.HostInfoData;

namespace Fenvevo.Host.Applications.HostInfo{
	/// <summary>
	/// Description of DriverDetailsToolCommand.
	/// </summary>
	public class DriverDetailsToolCommand : AbstractKMToolCommand {	
		#region Class Members
        private ILog logger = LogManager.GetLogger("fenvevo.log");

        #endregion
		
		public override void Run() {
			try {
				HostLoginInfo hostLoginInfo;
				IWindowManager mWindowManager;
				string mKey;
				Form frmDialog;
				DriverInfoDialog driverInfoDialog;
				foreach(HostValue host in HostInfoManager.Instance.GetSelectedHosts()){
					hostLoginInfo = HostInfoManager.Instance.GetHostLoginInfo(host.HostName);
					if(hostLoginInfo != null){
						mWindowManager = WindowManager.Instance();
						mKey = mWindowManager.GenerateKey(typeof(DriverInfoDialog),host.HostName);
						frmDialog = mWindowManager.GetDialogWindow(mKey);
						if(frmDialog != null){
							if(frmDialog.WindowState == FormWindowState.Minimized){
								frmDialog.WindowState = FormWindowState.Normal;
							}

							frmDialog.Activate();
						} else {
							if(!mWindowManager.IsMaximumWindowsOpened(typeof(DriverInfoDialog))){
								driverInfoDialog = new DriverInfoDialog(host.HostName,mKey);

								// Registering under the key lets a later run find this window
								// through GetDialogWindow and reactivate it.
								mWindowManager.SetDialogWindow(mKey,driverInfoDialog);
								mWindowManager.CenterFormTo(driverInfoDialog,WorkbenchForm.Instance);
								driverInfoDialog.Show();
							}
						}
					}
				}
			} catch(Exception ex) {
                // An exception for any host ends the whole loop, so later hosts get no window; the
                // exception is only logged at debug level.
                logger.Debug("DriverDetailsCommand.Run() caught exception: ", ex);
			}
		}
	}
}
