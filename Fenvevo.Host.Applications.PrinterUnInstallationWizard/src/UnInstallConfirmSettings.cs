/*
 * Shows, as an expanded tree built from the shared parameters when the step loads, what the
 * host-view wizard is about to remove. Each host holds its drivers with their printers, plus an
 * additional-driver group. As the last step it returns no NextStepType, so the dialog labels its
 * button Finish and starts the removal.
 */
using System;
using System.Windows.Forms;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard.Resources;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard
{
    /// <summary>
    /// Last step of the host-view uninstall wizard: shows, per host, the printers, drivers and
    /// additional drivers chosen in SelectRemotePrinter; Finish starts the removal.
    /// </summary>
    class UnInstallConfirmSettings : BaseHostUnInstallControl
    {
        private TreeView treeViewConfirm = new TreeView();

        public UnInstallConfirmSettings()
        {
            treeViewConfirm.Name = "treeViewConfirm";
            treeViewConfirm.SetBounds(12, 30, 490, 200);
            panelBaseCenter.Controls.Add(treeViewConfirm);
            treeViewConfirm.BringToFront();
            Load += UnInstallConfirmSettings_Load;
            PerformLayout();
        }

        private void UnInstallConfirmSettings_Load(object sender, EventArgs e)
        {
            // Cleared first so a repeated Load does not duplicate nodes.
            treeViewConfirm.Nodes.Clear();
            foreach (HostProperties host in parameters.HostPropertyList)
            {
                TreeNode hostNode = treeViewConfirm.Nodes.Add(host.HostName);
                foreach (PrinterDriverParameters driver in host.PrinterDriverProperties)
                {
                    // A driver with DriverChecked false is wrapped in parentheses but still listed
                    // with its printers.
                    TreeNode driverNode = hostNode.Nodes.Add(driver.DriverChecked ? driver.DriverName : "(" + driver.DriverName + ")");
                    foreach (string printer in driver.PrinterNames)
                        driverNode.Nodes.Add(printer);
                }
                // The additional-driver group node is added only when the host has at least one
                // such driver.
                if (host.AdditionalDriverNames.Count > 0)
                {
                    TreeNode addlNode = hostNode.Nodes.Add(StringResources.addl_driver);
                    foreach (string driver in host.AdditionalDriverNames)
                        addlNode.Nodes.Add(driver);
                }
            }
            treeViewConfirm.ExpandAll();
        }

        public override Type NextStepType
        {
            // Null is what makes the dialog show Finish and open UnInstallationProcessWizard on
            // Next.
            get { return null; }
        }

        public override Type PrevStepType
        {
            get { return typeof(SelectRemotePrinter); }
        }
    }
}
