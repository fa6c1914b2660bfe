/*
 * Exposes the wizard's entry points as workbench commands. Each of the seven classes overrides Run
 * to start one of four actions: the host uninstall dialog, the driver uninstall dialog, the
 * device-view uninstall dialog, or deleting the selected queues. Menu and tool variants of an
 * action share the same body. Each Run builds a new dialog or DeleteQueue, so no state carries
 * over between invocations.
 */
using Fenvevo.Core.Workbench;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard.DVGUI;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Core.Services;
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using System.Windows.Forms;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard.Resources;
using log4net;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard
{
    public class HostUnInstallPrinterCommand : AbstractKMMenuCommand
    {
        public override void Run()
        {
             // ShowDialog blocks until the wizard closes, and its DialogResult is not inspected
             // here.
             BaseHostUnInstallDlg Dlg = new BaseHostUnInstallDlg();
             Dlg.ShowDialog();
        }
    }

    public class DriverUnInstallPrinterCommand : AbstractKMMenuCommand
    {
        public override void Run()
        {
            BaseDVUnInstallationDlg Dlg = new BaseDVUnInstallationDlg();
            Dlg.ShowDialog();
        }
    }

    public class DeleteQueueCommand : AbstractKMMenuCommand
    {
        public override void Run()
        {
            // DeleteSelectedQueue asks for confirmation itself and reads the current queue
            // selection from HostInfoManager, so this command passes nothing in.
            DeleteQueue dq = new DeleteQueue();
            dq.DeleteSelectedQueue();
        }
    }
    public class DeleteQueueToolCommand : AbstractKMToolCommand
    {
        public override void Run()
        {
            DeleteQueue dq = new DeleteQueue();
            dq.DeleteSelectedQueue();
        }
    }
    public class HostUnInstallPrinterToolCommand : AbstractKMToolCommand
    {
        public override void Run()
        {
            BaseHostUnInstallDlg Dlg = new BaseHostUnInstallDlg();
            Dlg.ShowDialog();
        }
    }

    public class DriverUnInstallPrinterToolCommand : AbstractKMToolCommand
    {
        public override void Run()
        {
            BaseDVUnInstallationDlg Dlg = new BaseDVUnInstallationDlg();
            Dlg.ShowDialog();
        }
    }

    public class UnInstallPrinterFromDeviceViewCommand : AbstractKMMenuCommand
    {
        public override void Run()
        {
            // The fully qualified name picks the dialog from the HVGUI.FromDeviceView namespace.
            Fenvevo.Host.Applications.PrinterUnInstallationWizard.HVGUI.FromDeviceView.BaseDeviceUnInstallDlg Dlg = new Fenvevo.Host.Applications.PrinterUnInstallationWizard.HVGUI.FromDeviceView.BaseDeviceUnInstallDlg();
            Dlg.ShowDialog();
        }
    }
}
