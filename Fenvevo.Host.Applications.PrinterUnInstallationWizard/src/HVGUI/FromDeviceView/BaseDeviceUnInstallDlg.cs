/*
 * Runs the device-view uninstall wizard. ParameterSetting merges per-host parameter sets into one,
 * and Next walks the page chain stored as wizardChain on the first host entry. Each step swaps in
 * a new BaseHostUnInstallControl of the page's NextStepType until a page has none, at which point
 * Finish replaces Next and Cancel. Finish, or Next with a null host list, hides the form, runs
 * UnInstallationProcessWizard with the merged parameters, then closes and raises Finished.
 */
using System;
using System.Windows.Forms;
using Fenvevo.Device.Applications.DeviceInfo;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Core.Workbench;
using System.Collections.Generic;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard.DVGUI;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard.Resources;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard.HVGUI.FromDeviceView
{
    partial class BaseDeviceUnInstallDlg : Form
    {

        UnInstallationParam globalparam;
        public BaseDeviceUnInstallDlg()
        {
            InitializeComponent();

            // Used as-is if ParameterSetting is never called.
            globalparam = new UnInstallationParam();
        }



        /// <summary>
        /// Merges everything into param[0]. For example, three sets with one host each leave
        /// param[0]'s list holding its own host plus the first host of each of the other two.
        /// param[0]'s own list is extended, and an empty array throws IndexOutOfRangeException.
        /// </summary>
        public void ParameterSetting(UnInstallationParam[] param)
        {
            globalparam = param[0];
            for (int i = 1; i < param.Length; i++)
            {
                globalparam.HostInfoList.Add(param[i].HostInfoList[0]);
            }
        }
        private void buttonNext_Click(object sender, EventArgs e)
        {
            // A null host list skips the pages and goes straight to the process wizard.
            if (globalparam.HostInfoList == null)
            {
                DialogResult = DialogResult.OK;
                UnInstallationProcessWizard Dlg = new UnInstallationProcessWizard(globalparam);
                this.Hide();
                Dlg.ShowDialog(this);
                Close();
                if (this.Finished != null)
                    Finished(this, new EventArgs());
                return;
            }
            this.Controls.Remove(globalparam.HostInfoList[0].wizardChain);

            // Only the first host's chain drives the pages. The new page replaces the old one in
            // that entry, so the next click continues from it.
            globalparam.HostInfoList[0].wizardChain = (BaseHostUnInstallControl)System.Activator.CreateInstance(globalparam.HostInfoList[0].wizardChain.NextStepType);

            globalparam.HostInfoList[0].wizardChain.Parameters = globalparam;
            globalparam.HostInfoList[0].wizardChain.NextQuery += new EventHandler<EventArgs>(baseUnInstallationDlg_NextQuery);
            globalparam.HostInfoList[0].wizardChain.EnableNext += new EventHandler<BoolEventArgs>(baseUnInstallationDlglg_EnableNext);

            this.Controls.Add(globalparam.HostInfoList[0].wizardChain);
            
           

            // On the last page Finish takes over, and its click starts the process wizard.
            if (globalparam.HostInfoList[0].wizardChain.NextStepType == null)
            {
                buttonNext.Visible = false;
                buttonCancel.Visible = false;
                buttonFinish.Visible = true;
            }
            
        }

        private void buttonFinish_Click(object sender, EventArgs e)
        {
            UnInstallationProcessWizard Dlg = new UnInstallationProcessWizard(globalparam);
            DialogResult = DialogResult.OK;
            this.Hide();
            Dlg.ShowDialog(this);
            Close();
            if (this.Finished != null)
                Finished(this, new EventArgs());
        }

        public void baseUnInstallationDlglg_EnableNext(object sender, BoolEventArgs e)
        {
            buttonNext.Enabled = e.Trigger;
        }

        public void baseUnInstallationDlg_NextQuery(object sender, EventArgs e)
        {
            buttonNext_Click(sender, e);
        }

        public EventHandler<EventArgs> Finished;

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
            if (this.Finished != null)
            {
                Finished(this, new EventArgs());
            }
        }
    }
}
