using System.Windows.Forms;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.QVAddGUI;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard
{
    /// <summary>
    /// Upgrade wizard started from the driver view: SelectDriverINF, DVUpgradeConfirmSetting, then
    /// DVUpgradeProcess. The frame is BaseQVAddlDlg's with its own first step and process window.
    /// </summary>
    internal class BaseDVUpgradeDlg : BaseQVAddlDlg
    {
        public BaseDVUpgradeDlg()
            : base(new SelectDriverINF())
        {
        }

        protected override Form CreateProcessForm(PrinterUpgradeParam param)
        {
            return new DVUpgradeProcess(param);
        }
    }
}

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.HVGUI
{
    /// <summary>
    /// Upgrade wizard started from the host view: SelectRemotePrinterDriver, HVSelectDriverINF,
    /// UpgradeConfirmSetting, then UpgardeInstallProcess.
    /// </summary>
    internal class BaseHostUpgradeDlg : BaseQVAddlDlg
    {
        public BaseHostUpgradeDlg()
            : base(new SelectRemotePrinterDriver())
        {
        }

        protected override Form CreateProcessForm(PrinterUpgradeParam param)
        {
            return new UpgardeInstallProcess(param);
        }
    }
}

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.HVGUI.FromDeviceView
{
    /// <summary>
    /// Upgrade wizard started from the device view: HostList, then the host-view steps and
    /// UpgardeInstallProcess.
    /// </summary>
    internal class BaseDeviceViewUpgrade : BaseQVAddlDlg
    {
        public BaseDeviceViewUpgrade()
            : base(new HostList())
        {
        }

        protected override Form CreateProcessForm(PrinterUpgradeParam param)
        {
            return new UpgardeInstallProcess(param);
        }
    }
}

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.QVGUI
{
    /// <summary>
    /// Upgrade wizard started from the queue view: QVSelectDriverINF, QVUpgradeConfirmSetting, then
    /// QVUpgradeProcess.
    /// </summary>
    internal class BaseQueueViewUpgradeDlg : BaseQVAddlDlg
    {
        public BaseQueueViewUpgradeDlg()
            : base(new QVSelectDriverINF())
        {
        }

        protected override Form CreateProcessForm(PrinterUpgradeParam param)
        {
            return new QVUpgradeProcess(param);
        }
    }
}
