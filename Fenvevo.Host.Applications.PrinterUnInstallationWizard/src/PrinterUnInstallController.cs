/*
 * Wraps the HostController singleton for the uninstall wizard. Every public call first reloads the
 * named host's stored login into one shared field and then passes those credentials on. Driver
 * calls choose x86 or x64 from a bitness flag. Removal calls turn each HostResult into an int,
 * which is 0 on success or LastErrorCode otherwise.
 */
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Host.HostController;
using log4net;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard
{
    /// <summary>
    /// The uninstall wizard's access to the remote hosts: HostController calls made with the
    /// host's stored login. Removal results are the helper's error codes: 0 done, 9999 busy,
    /// 3001 driver in use.
    /// </summary>
    class PrinterUnInstallController
    {
        /// <summary>
        /// Holds the login of the host most recently passed to Login. Every public method refreshes
        /// it before use, so one instance can serve several hosts one after another.
        /// </summary>
        HostLoginInfo hostinf = new HostLoginInfo();
        ILog logger = LogManager.GetLogger("fenvevo.log");

        public PrinterUnInstallController()
        {
        }

        public PrinterUnInstallController(string HostName)
        {
            hostinf = HostInfoManager.Instance.GetHostLoginInfo(HostName);
        }

        HostController.HostController Controller
        {
            get { return HostController.HostController.Instance; }
        }

        void Login(string HostName)
        {
            hostinf = HostInfoManager.Instance.GetHostLoginInfo(HostName);
        }

        /// <summary>
        /// True maps to x86 and false to x64. Callers pass !is32 to reach the other architecture.
        /// </summary>
        static HostController.HostController.EEnvironment Environment(bool is32)
        {
            return is32 ? HostController.HostController.EEnvironment.x86 : HostController.HostController.EEnvironment.x64;
        }

        /// <summary>
        /// A successful result gives 0. A failed one gives LastErrorCode; for example Status false
        /// with code 5 gives 5.
        /// </summary>
        static int Code(HostResult result)
        {
            return result.Status ? 0 : result.LastErrorCode;
        }

        public bool IsRPCsupported(string HostName)
        {
            Login(HostName);
            // Only the Status flag is returned; any error code is dropped.
            return Controller.IsServerSupportRPC(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain).Status;
        }

        public bool IsHostAuthorized(string HostName)
        {
            Login(HostName);
            return Controller.IsAuthorized(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain).Status;
        }

        public bool Ishost32bit(string HostName)
        {
            Login(HostName);
            OSINFO info = new OSINFO();
            HostResult result = Controller.GetSystemInfo(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, info);
            logger.Debug("PrinterUnInstallController: Ishost32bit " + HostName + " " + info.sOsType);
            // True only when the call succeeded and the OS type matches exactly. A failed query
            // yields false, so the host is then treated as x64.
            return result.Status && info.sOsType == "X86-based PC";
        }

        /// <summary>
        /// The drivers of the host's own architecture.
        /// </summary>
        public DriverList DriverList(string HostName, bool is32)
        {
            Login(HostName);
            DriverList list = new DriverList();
            // The call's own result is not checked; the list is returned as EnumDrivers left it.
            Controller.EnumDrivers(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, Environment(is32), ref list);
            return list;
        }

        /// <summary>
        /// The additional drivers: those of the other architecture than the host's own.
        /// </summary>
        public DriverList AdditionalDriverList(string HostName, bool is32)
        {
            Login(HostName);
            DriverList list = new DriverList();
            Controller.EnumDrivers(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, Environment(!is32), ref list);
            return list;
        }

        public PrinterList PrinterDriverList(string HostName)
        {
            Login(HostName);
            PrinterList list = new PrinterList();
            Controller.EnumPrinters(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, ref list);
            return list;
        }

        /// <summary>
        /// The driver's details when it is installed for the given architecture, else null.
        /// </summary>
        public DriverObject IsDriverInstalled(string HostName, string DriverName, bool is32)
        {
            Login(HostName);
            DriverObject driver = new DriverObject();
            // Status decides the outcome: on failure the filled object is discarded and null is
            // returned.
            HostResult result = Controller.GetInstalledDriverInfo(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, DriverName, Environment(is32), ref driver);
            return result.Status ? driver : null;
        }

        public int printerUnInstallation(string HostName, string PrinterName, bool deleteDriver)
        {
            Login(HostName);
            // deleteDriver is passed straight through to RemovePrinter.
            HostResult result = Controller.RemovePrinter(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, PrinterName, deleteDriver);
            logger.Debug("PrinterUnInstallController: printerUnInstallation " + HostName + " " + PrinterName + " " + result.LastErrorCode);
            return Code(result);
        }

        /// <summary>
        /// Removes the driver of the host's own architecture.
        /// </summary>
        public int driverUnInstallation(string DriverName, string HostName)
        {
            // Ishost32bit also calls Login, which is what fills hostinf for this host before the
            // removal below.
            bool is32 = Ishost32bit(HostName);
            HostResult result = Controller.RemovePrinterDriver(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, DriverName, Environment(is32));
            logger.Debug("PrinterUnInstallController: driverUnInstallation " + HostName + " " + DriverName + " " + result.LastErrorCode);
            return Code(result);
        }

        /// <summary>
        /// Removes the additional driver (the other architecture than the host's own).
        /// </summary>
        public int Add_driverUnInstallation(string DriverName, string HostName)
        {
            bool is32 = Ishost32bit(HostName);
            // Uses the opposite environment to driverUnInstallation.
            HostResult result = Controller.RemovePrinterDriver(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, DriverName, Environment(!is32));
            logger.Debug("PrinterUnInstallController: Add_driverUnInstallation " + HostName + " " + DriverName + " " + result.LastErrorCode);
            return Code(result);
        }

        /// <summary>
        /// Driver view: removes the driver, then its additional driver where the host has one.
        /// Returns "main" or "main,additional" result codes, e.g. "0,9999".
        /// </summary>
        public string dv_UnInstallation(string DriverName, string HostName)
        {
            bool is32 = Ishost32bit(HostName);
            // The main-architecture removal always runs first, and its code starts the status
            // string.
            string status = Code(Controller.RemovePrinterDriver(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, DriverName, Environment(is32))).ToString();
            // IsDriverInstalled logs in again and checks the other architecture. A second code is
            // appended only when it finds the driver, so a success there followed by a failure
            // with code 5 gives "0,5".
            if (IsDriverInstalled(HostName, DriverName, !is32) != null)
            {
                status += "," + Code(Controller.RemovePrinterDriver(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, DriverName, Environment(!is32)));
            }
            logger.Debug("PrinterUnInstallController: dv_UnInstallation " + HostName + " " + DriverName + " " + status);
            return status;
        }
    }
}
