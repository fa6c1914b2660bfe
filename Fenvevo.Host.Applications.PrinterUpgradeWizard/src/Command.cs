/*
 * Each Run builds a fresh wizard form and calls ShowDialog. The command therefore blocks until
 * that wizard closes, and no form is reused between runs.
 */
using Fenvevo.Core.Workbench;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.HVGUI;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.QVAddGUI;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.QVGUI;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard
{
    /// <summary>
    /// Menu and toolbar entries of the upgrade wizards: each Run opens its modal wizard.
    /// </summary>
    public class DriverUpgradePrinterCommand : AbstractKMMenuCommand
    {
        public override void Run()
        {
            new BaseDVUpgradeDlg().ShowDialog();
        }
    }

    public class HostUpgradePrinterCommand : AbstractKMMenuCommand
    {
        public override void Run()
        {
            // None of the four commands reads the dialog's result, so Run behaves the same whether
            // the wizard ends with OK or Cancel.
            new BaseHostUpgradeDlg().ShowDialog();
        }
    }

    public class QueueUpgradePrinterCommand : AbstractKMMenuCommand
    {
        public override void Run()
        {
            new BaseQueueViewUpgradeDlg().ShowDialog();
        }
    }

    public class QueueAdditionalDriverCommand : AbstractKMMenuCommand
    {
        public override void Run()
        {
            // This opens BaseQVAddlDlg, a different dialog class from the BaseQueueViewUpgradeDlg
            // that QueueUpgradePrinterCommand opens.
            new BaseQVAddlDlg().ShowDialog();
        }
    }
}
