using System;
using System.Collections;

namespace Fenvevo.Host.HostController
{
    /// <summary>
    /// One printer driver installed on a host, as EnumDrivers reads it from the helper's record.
    /// </summary>
    public class DriverObject
    {
        /// <summary>Categories that callers compare with DriverCategory.</summary>
        public static class EDriverCategory
        {
            public const HostController.EDriverCategory UPD_Printer = HostController.EDriverCategory.UPD_Printer;
            public const HostController.EDriverCategory OEMfullfeatr = HostController.EDriverCategory.OEMfullfeatr;
            public const HostController.EDriverCategory WHQLandOEM = HostController.EDriverCategory.WHQLandOEM;
            public const HostController.EDriverCategory WHQL = HostController.EDriverCategory.WHQL;
        }

        public string Model = "";
        public string DriverName = "";
        public string Manufacturer = "";
        public string InfFile = "";
        public string Version = "";
        public string DisplayVersion = "";
        public string DataFile = "";
        public string HardwareID = "";
        public string ConfigFlag = "";
        public HostController.EDriverCategory DriverCategory;
    }

    /// <summary>
    /// The drivers EnumDrivers found on a host.
    /// </summary>
    public class DriverList
    {
        private readonly ArrayList list = new ArrayList();

        public int Count
        {
            get { return list.Count; }
        }

        public DriverObject this[int index]
        {
            get { return (DriverObject)list[index]; }
        }

        /// <summary>Adds a driver and returns its index.</summary>
        public int Add(string model, string driverName, string manufacturer, string infFile, int version, string dataFile, string hardwareId)
        {
            DriverObject driver = new DriverObject();
            driver.Model = model;
            driver.DriverName = driverName;
            driver.Manufacturer = manufacturer;
            driver.InfFile = infFile;
            driver.Version = version.ToString();
            driver.DataFile = dataFile;
            driver.HardwareID = hardwareId;
            return list.Add(driver);
        }
    }

    /// <summary>
    /// One print queue of a host, as EnumPrinters and GetPrinterInfo read it.
    /// </summary>
    public class PrinterObject
    {
        public string PrinterName = "";
        public string DriverName = "";
        public string PortName = "";
        public string Manufacturer = "";
        public string Location = "";
        public string ShareName = "";
        public bool Shared;
        public bool Default;
        public string Comment = "";
        public string PortMonitor = "";
        public string PortHost_IP = "";
        public string DisplayVersion = "";
    }

    /// <summary>
    /// The print queues EnumPrinters found on a host.
    /// </summary>
    public class PrinterList
    {
        private readonly ArrayList list = new ArrayList();

        public int Count
        {
            get { return list.Count; }
        }

        public PrinterObject this[int index]
        {
            get { return (PrinterObject)list[index]; }
        }

        /// <summary>Adds a queue; isDefault is 1 for the host's default printer.</summary>
        public int Add(string printerName, string driverName, string portName, string manufacturer, string location, int isDefault, string shareName, string portAddress)
        {
            PrinterObject printer = new PrinterObject();
            printer.PrinterName = printerName;
            printer.DriverName = driverName;
            printer.PortName = portName;
            printer.Manufacturer = manufacturer;
            printer.Location = location;
            printer.Default = isDefault == 1;
            printer.ShareName = shareName;
            printer.Shared = !string.IsNullOrEmpty(shareName);
            printer.PortHost_IP = portAddress;
            return list.Add(printer);
        }
    }

    /// <summary>
    /// One printer port of a host, from the helper's ENUMPORTS record.
    /// </summary>
    public class PrintPortObject
    {
        public string PortName = "";
        public string Monitor = "";
        public string Description = "";
        public string PortAddress = "";
    }

    /// <summary>
    /// Model support of the post-install tools; HostController only holds the instance.
    /// </summary>
    public class PostInstModelSupport
    {
        private static readonly PostInstModelSupport instance = new PostInstModelSupport();

        public static PostInstModelSupport Instance
        {
            get { return instance; }
        }
    }

    /// <summary>
    /// The platform on which a 32-bit process runs without WOW64: a 32-bit system.
    /// </summary>
    public static class EWow64ProcessType
    {
        public const Win32Native.Platform WOW64_SYSTEM = Win32Native.Platform.PT_WIN32;
    }
}
