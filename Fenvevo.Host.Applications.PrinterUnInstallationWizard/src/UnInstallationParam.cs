using System.Collections.Generic;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard.HVGUI.FromDeviceView;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard
{
    /// <summary>
    /// What the uninstall wizard's steps hand on to each other: the hosts with the printers and
    /// drivers chosen on them, and the view the wizard was started from.
    /// </summary>
    class UnInstallationParam
    {
        public List<HostProperties> HostPropertyList = new List<HostProperties>();

        public SourceType SourceType;

        /// <summary>
        /// Device-view path only: the devices whose hosts are handled; null when started elsewhere.
        /// </summary>
        public List<DeviceInfoParameters> HostInfoList;
    }

    /// <summary>
    /// One host of the wizard. Bit_Type is true for a 32-bit host.
    /// </summary>
    class HostProperties
    {
        public HostProperties(string hostname)
        {
            HostName = hostname;
        }

        public string HostName;
        public bool Bit_Type;
        public List<PrinterDriverParameters> PrinterDriverProperties = new List<PrinterDriverParameters>();
        public List<string> AdditionalDriverNames = new List<string>();
    }

    /// <summary>
    /// A driver of a host, whether the driver itself is to go (DriverChecked), and the printers
    /// using it that are to go.
    /// </summary>
    class PrinterDriverParameters
    {
        public string DriverName;
        public bool DriverChecked;
        public List<string> PrinterNames = new List<string>();
    }

    /// <summary>
    /// A device handed in by the device view; wizardChain is the step shown for it.
    /// </summary>
    class DeviceInfoParameters
    {
        public BaseHostUnInstallControl wizardChain;
    }

    /// <summary>
    /// The view the wizard was started from.
    /// </summary>
    public enum SourceType
    {
        HostView,
        DeviceView
    }
}
