/*
 * Opens one driver details window for each selected host that has login info, and reuses a window
 * already registered for that host instead of opening a second. The shared window manager keys the
 * windows by dialog type plus host name and also caps how many may be open. When the cap is
 * reached, that host gets no window.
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
	/// Description of DriverDetailsCommand.
	/// </summary>
	public class DriverDetailsCommand : AbstractKMMenuCommand {
		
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
								// through GetDialogWindow and bring it forward.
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
