using System;
using System.Windows.Forms;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard.HVGUI.FromDeviceView
{
    /// <summary>
    /// First step of the device-view uninstall wizard: the hosts that the device view handed in;
    /// Next goes on to SelectRemotePrinter for them.
    /// </summary>
    class HostList : BaseHostUnInstallControl
    {
        private ListBox listBoxHosts = new ListBox();

        public HostList()
        {
            listBoxHosts.Name = "listBoxHosts";
            listBoxHosts.SetBounds(12, 30, 490, 200);
            panelBaseCenter.Controls.Add(listBoxHosts);
            listBoxHosts.BringToFront();
            Load += HostList_Load;
            PerformLayout();
        }

        private void HostList_Load(object sender, EventArgs e)
        {
            listBoxHosts.Items.Clear();
            foreach (HostProperties host in parameters.HostPropertyList)
                listBoxHosts.Items.Add(host.HostName);
        }

        public override bool NextButtonEnable
        {
            get { return parameters != null && parameters.HostPropertyList.Count > 0; }
        }

        public override Type NextStepType
        {
            get { return typeof(SelectRemotePrinter); }
        }
    }
}
