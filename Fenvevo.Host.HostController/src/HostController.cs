/*
 * Gives one shared object through which callers run printer, driver, port and plug-in operations
 * on a local or remote Windows machine, and a set of queries on INF and model-description files.
 * Nearly every remote operation follows the same steps: under a static lock it asks
 * HostControllerPool for an ApiKmInst core keyed by user, password and domain, starts one if none
 * exists and the application is not exiting, then calls the core outside the lock and maps its
 * Result (nResult, nErrorCode, sAddiInfo) onto a HostResult. The core answers with comma-separated
 * records whose fields are often quoted. The enumeration methods split these records by position
 * and keep only entries whose manufacturer matches the list the constructor loads once.
 * GetSystemInfo and IsServerSupportRPC also talk to WMI directly and fall back when the runtime
 * has no WMI. The INF helpers create a new KxInf on each call and share no state.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Management;
using System.Windows.Forms;
using System.Text;

//Logging Framework
using log4net;
using Fenvevo.Host.HostController.ModelHandling;
using Fenvevo.Api.Instrument.Controller;

namespace Fenvevo.Host.HostController
{
    /// <summary>
    /// Singleton object that serves as the interface to the C++ wrapper class
    /// </summary>
    public class HostController
    {
        // A static ILog object (for logging) named Log
        private static object locker = new object();
        /// <summary>
        /// A log4net logger. GetSystemInfo and IsServerSupportRPC write detailed records here,
        /// while the other methods only trace through DebugOut.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger("fenvevo.log");
        /// <summary>
        /// Set to true by OnApplicationExit and cleared nowhere in this class. Once it is set, the
        /// core-lookup blocks stop starting new cores, so a call made during shutdown with no
        /// pooled core gets a null core and takes its "not started" branch.
        /// </summary>
        private bool _appExit;
        private bool _disposed;

        //Singleton pattern
        private static HostController _instance = null;

        private PostInstModelSupport modelSupportInstance = PostInstModelSupport.Instance;
        /// <summary>
        /// Manufacturer names from SupportHelper. EnumDrivers and EnumPrinters compare these word
        /// by word, ignoring case, with each entry's manufacturer field, and only entries that
        /// match survive. The initializer is replaced in the constructor.
        /// </summary>
        private ArrayList alSupportedManufacturer = new ArrayList();
        /// <summary>
        /// Words that GetModelKeyFromName removes from a model name, compared ignoring case.
        /// </summary>
        private ArrayList alOemStrings = new ArrayList();
        /// <summary>
        /// Model names that IsUPD checks against, ignoring case.
        /// </summary>
        private ArrayList alUpdList = new ArrayList();
        /// <summary>
        /// Environment strings passed to the core by the driver methods. EEnvironment.x86 and
        /// Environment_wx86 both map to ENVX86, x64 and Environment_x64 map to ENVX64, and none
        /// leaves the string empty, which is passed on as is.
        /// </summary>
        private string ENVX86 = "Windows NT x86";
        private string ENVX64 = "Windows x64";

        /// <summary>
        /// Singleton getter
        /// </summary>
        public static HostController Instance
        {
            // Built lazily on the first read. That read also runs the constructor's list loading
            // and exit-event subscription, and every later read returns the same object. The null
            // check is not taken under locker.
            get
            {
                if(_instance == null)
                    _instance = new HostController();
                return _instance;
            }
        }

        /// <summary>
        /// Driver architecture selector. GetInfDriverType returns only none, x86 or x64. The driver
        /// methods treat Environment_wx86 and Environment_x64 exactly like x86 and x64 when they
        /// choose the environment string.
        /// </summary>
        public enum EEnvironment : int
        {
            none = 0, x86 = 1, x64 = 2, Environment_wx86 = 3, Environment_x64 = 4
        }
        /// <summary>
        /// Minimum-OS result of GetInfMinOs. eAny is returned for an INF value of zero, and eNone
        /// for a value whose major and minor pair matches none of the checks there.
        /// </summary>
        public enum EOS : int
        {
            eNone = -1,
            eAny = 0,
            eOsWin2k = 1,
            eOsWinXp = 2,
            eOsWin2k3 = 3,
            eOsWinVista = 4,
            eOsWin2k8 = 5,
            eOsWin7 = 6
        }

        public enum EPDLType : int
        {
            PDL_PCLXL = 0, PDL_PCL5E = 1, PDL_PCL5C = 2, PDL_KPDL = 3
        }

        #region Device Vendor Based
        public enum Status : int
        {
            Success = 0,
            AuthenticateFailure = 1,
            UnauthorizedAccess = 2,
            RPCServicesUnavailable = 3
        }

        // Value type used by the plugin functions.
        public enum EPLUGIN : int
        {
            /// <summary> Output to PDF.</summary>
            OUTPUT_TO_PDF,  
            /// <summary> Security package.</summary>
            SECURITY_PACKAGE,  
            /// <summary> Color optimizer.</summary>
            COLOR_OPTIMIZER,
            /// <summary> Device option KMPM.</summary>
            KMPM,
            /// <summary>
            /// Their position after KMPM matters: IsPlugInOn selects them with "ePlug &gt;= CA" and
            /// sends the enum name itself. Any value declared after Capture would also be sent by
            /// its name, and anything moved before CA would lose that path.
            /// </summary>
            CA, PC, A, Capture
        }

        #endregion
        #region Quick Print Tab Settings
        // Value type used by the quick print tab show functions.
        public enum QPT : int
        {
            ///<summary>Show the default.</summary>
            QPT_DEFAULT, // 0
            ///<summary>Show the QPT only.</summary>
            QPT_QPT_ONLY, // 1
            ///<summary>Show the Basic only.</summary>
            QPT_BASIC_ONLY, // 2
            ///<summary>Show both, default QPT.</summary>
            QPT_BOTH_QPT_DEFAULT, // 3
            ///<summary>Show both, default basic.</summary>
            QPT_BOTH_BASIC_DEFAULT // 4
        }

        #endregion

        #region Printer Driver Family
        // Used by GetInfDriverCategory.
        public enum EDriverCategory
        {
            eKX = 0, 
            eMINIPCL = 1, 
            eMINIKPDL = 2, 
            eKXPS = 3, 
            eMINIXPS = 4, 
            eFAX = 5, 
            eGX = 6, 
            eGXXPS = 7,
            eOTHER = 10,
            /// <summary>
            /// Members after eOTHER take 11, 12 and so on in declaration order.
            /// GetInfDriverCategory returns only eKX through eGXXPS and eOTHER, so these later
            /// values come from elsewhere, if they are used at all.
            /// </summary>
            BASIC, PS, LJCOLOR, HIP, TextOnly, FaxDriver, UserMode, HALFTONE32, HALFTONE64, STAP,
            IndustrySpecificPlatform, IndustryStandardPlatform, DRADEVIOCommonDriverPS3, NonDRADEVIODriver,
            X86OnlyPrinterDriverUPD, X86OnlyPrinterDriverSDD, X86OnlyPrinterDriverInBoxUPD,
            UPD_Printer, OEMfullfeatr, WHQLandOEM, WHQL
        }
        #endregion

        /// <summary>
        /// Private constructor; loads the supported manufacturer, OEM and UPD lists.
        /// </summary>
        private HostController()
        {
            // The debug tag is set first so that everything the constructor and later calls write
            // through DebugOut carries it.
            DebugOut.SetDbgFlag("KmInst");
            _disposed = false;

            //Get all supported models from modelsupport.xml
            SupportHelper supportHelper = SupportHelper.GetSupportHelper();
            // The three lists are read once here and assigned nowhere else in the class. Changes
            // to the support data therefore take effect only when a new process creates the
            // instance.
            alSupportedManufacturer = supportHelper.GetManufacturers();
            alOemStrings = supportHelper.GetOemStrings();
            alUpdList = supportHelper.GetUpds();

            //Subscribe to the applications exit event, so we know when the instance process needs to close if the user called close on app
            Application.ApplicationExit += new EventHandler(OnApplicationExit);
        }
        
       /// <summary>
       /// The finalizer only writes a debug line. Pooled cores are stopped by OnApplicationExit or
       /// ShutDown, not here.
       /// </summary>
       ~HostController()
        {
            DebugOut.DbgOut("calling ~HostController");
        }

        /// <summary>
        /// Sets _appExit before calling ShutdownAll, so any method that reaches its core-lookup
        /// block afterwards cannot start a replacement core. Exceptions are only written to debug
        /// output, so the rest of the application's exit sequence still runs.
        /// </summary>
        public void OnApplicationExit(object sender, EventArgs e)
        {
            try
            {
                _appExit = true;
                DebugOut.DbgOut("called by OnApplicationExit");
                HostControllerPool.Instance.ShutdownAll();
            }
            catch (Exception ex)
            {
                DebugOut.DbgOut(ex.ToString());
            }
        }
        
        /// <summary>
        /// Shuts down the Core Process gracefully.
        /// </summary>
        public bool ShutDown(bool shutdown)
        {
            // Stops every pooled core through HostControllerPool. result is not changed after its
            // declaration, so the method returns false whatever happens in the pool.
            DebugOut.DbgOut("TestShutDown\n");
            bool result = false;
            
            HostControllerPool.Instance.ShutdownAll();
            
            return result;
        }
        
        
        /// <summary>
        /// Tests a connection to the server, starts  the core for a given username and password.
        /// </summary>
        public HostResult IsAuthorized(string sRemote, string sUsername, string sPassword, string sDomain)
        {
            // Gets or starts the core for these credentials, then asks it to test the service on
            // sRemote. Status is true only when the test returns nResult exactly 1 and nErrorCode
            // 0. LastErrorCode carries the core's code whenever a core exists, so callers can see
            // why the test failed.
            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            DebugOut.DbgOut(" IsAuthorized Check Core Start {0}\n", sRemote);
            // Monitor.Enter with the ref flag sets lockTaken only once the lock is actually held.
            // The finally block therefore releases it exactly when it was acquired, even if Enter
            // itself throws.
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                // Cores are looked up by the user, password and domain triple. StartCore's return
                // value is not used, so the core is fetched again after starting it. If starting
                // did not produce one, or the application is exiting, km stays null.
                km = cp.GetCore(sUsername, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUsername, sPassword, sDomain);
                    km = cp.GetCore(sUsername, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            DebugOut.DbgOut(" IsAuthorized Check core End {0}\n", sRemote);

            if (km != null)
            {
                ApiKmInst.Result r = km.TestKxSvc(sRemote);
                result.LastErrorCode = r.nErrorCode;
                if (r.nResult == 1 && r.nErrorCode == 0)
                    result.Status = true;
            }
            else
            {
                result.Status = false;
                // No core is available. The method reports Status false with code 5, the same
                // value GetSystemInfo uses for UnauthorizedAccessException.
                result.LastErrorCode = 5;
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }
        
            return result;
        }
        
        
        /// <summary>
        /// Checks to see if a plugin is currently installed on the device.
        /// </summary>
        public HostResult IsPlugInOn(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName, HostController.EPLUGIN ePlug)
        {
            // Reports whether a plug-in is active on a printer. Status ends true only when the
            // core's answer has nResult above zero and nErrorCode exactly 1, which differs from
            // IsAuthorized, where 0 means success. LastErrorCode is left at its default in every
            // case.
            DebugOut.DbgOut("IsPlugInOn() Remote {0}\n", sRemote);
            HostResult result = new HostResult();

            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            DebugOut.DbgOut(" IsPlugInOn Check Core Start {0}\n", sRemote);
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }
            DebugOut.DbgOut(" IsPlugInOn Check core End {0}\n", sRemote);

            if (km != null)
            {
                // The three named plug-ins map to fixed module names and CA through Capture use
                // their enum names. KMPM keeps the empty name because it takes the SDK path below
                // instead of IsPluginOn.
                string sModuleName = "";
                if (ePlug == HostController.EPLUGIN.OUTPUT_TO_PDF)
                { sModuleName = "CPdlPdf"; }
                if (ePlug == HostController.EPLUGIN.SECURITY_PACKAGE)
                { sModuleName = "CSecurityPkg"; }
                if (ePlug == HostController.EPLUGIN.COLOR_OPTIMIZER)
                { sModuleName = "CApiPlugInFeatureSet"; }
                // CA, PC, A and Capture (the export's plug-in columns) go by their own names.
                if (ePlug >= HostController.EPLUGIN.CA)
                { sModuleName = ePlug.ToString(); }
                ApiKmInst.Result r;
                if (ePlug == HostController.EPLUGIN.KMPM)
                {
                    // KMPM is read as an SDK driver feature, not through the plug-in query.
                    // sAddiInfo comes back wrapped in double quotes, so the quotes are trimmed
                    // before the comparison: a value of "1" in quotes becomes 1 and counts as on.
                    r = km.GetPrinterDataViaSdk(IntPtr.Zero, false, sRemote, sPrinterName, ApiKmInst.EDriverMainFeature.eKMPM, 1, "");
                    string sResult = r.sAddiInfo;
                    sResult = sResult.TrimStart('"');
                    sResult = sResult.TrimEnd('"');
                    if (sResult == "1")
                    {
                        // Setting nErrorCode to 1 lets this answer pass the shared test below,
                        // which expects 1 for "on". nResult from the SDK call is kept, so a failed
                        // SDK call with nResult 0 still reports off.
                        r.nErrorCode = 1; //Emulate success
                    }
                    else
                    {
                        // Zeroing nResult makes the shared test fail whatever nErrorCode the SDK
                        // call returned.
                        r.nResult = 0; //Failed.
                    }
                }
                else
                {
                    r = km.IsPluginOn(sRemote, sPrinterName, sModuleName);
                }


                // Traced: nResult 1 with nErrorCode 1 gives Status true, while nResult 1 with
                // nErrorCode 0 gives false. Both KMPM and the plug-in query feed into this same
                // test.
                if (r.nResult > 0 && r.nErrorCode == 1)
                    result.Status = true;
            }
            else
            {
                DebugOut.DbgOut(" IsPlugInOn() Somehow the process is not started\n");
            }

            return result;
        }

        
        /// <summary>
        /// Enables a plugin if it currently is disabled for a call from a user.
        /// </summary>
        public HostResult EnablePlugin(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName, HostController.EPLUGIN ePlug)
        {
            // Turns a plug-in on, then re-reads its state with IsPlugInOn and returns that result.
            // Status therefore reflects what the printer reports afterwards, not what the enable
            // call returned, and LastErrorCode is the default that IsPlugInOn leaves.
            DebugOut.DbgOut("EnablePlugin() Remote {0}\n", sRemote);
            HostResult result = new HostResult();

            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            DebugOut.DbgOut(" EnablePlugin Check Core Start {0}\n", sRemote);
            
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }
            DebugOut.DbgOut(" EnablePlugin Check core End {0}\n", sRemote);
            
            if (km != null)
            {
                // Enabling identifies the plug-in by a file-name wildcard pattern. IsPlugInOn and
                // DisablePlugin use module names instead.
                string sDllName = "";
                if (ePlug == HostController.EPLUGIN.OUTPUT_TO_PDF)
                { sDllName = "KMPD*.dll"; }
                if (ePlug == HostController.EPLUGIN.SECURITY_PACKAGE)
                { sDllName = "KMSP*.dll"; }
                if (ePlug == HostController.EPLUGIN.COLOR_OPTIMIZER)
                { sDllName = "KMCO*.dll"; }
                if (ePlug == HostController.EPLUGIN.KMPM)
                {
                    // KMPM is switched on by writing "1" to the same SDK feature that IsPlugInOn
                    // reads. The answers of this write and of the plug-in enable call below are
                    // not inspected, because the follow-up check decides the result.
                    km.SetPrinterDataViaSdk(IntPtr.Zero, false, sRemote, sPrinterName, ApiKmInst.EDriverMainFeature.eKMPM, 1, "1");
                }
                else
                {
                    km.EnablePlugin(sRemote, sPrinterName, sDllName);
                }

                // This nested call repeats the whole core-lookup block, including a second pass
                // through locker. The lock is free at this point because the first block has
                // already released it.
                result = IsPlugInOn(sRemote, sUser, sPassword, sDomain, sPrinterName, ePlug);
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }
            
            return result;
        }
        
        
        /// <summary>
        /// Disables a plugin if it currently is enabled for a call from the user.
        /// </summary>
        public HostResult DisablePlugin(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName, HostController.EPLUGIN ePlug)
        {
            // Mirror image of EnablePlugin: after the disable call it asks IsPlugInOn and inverts
            // the answer, so Status true means the plug-in is no longer reported as on.
            DebugOut.DbgOut("DisablePlugin() Remote {0}\n", sRemote);
            HostResult result = new HostResult();

            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            DebugOut.DbgOut(" DisablePlugin Check Core Start {0}\n", sRemote);
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }
            DebugOut.DbgOut(" DisablePlugin Check core End {0}\n", sRemote);

            if (km != null)
            {
                // Uses the same module names IsPlugInOn uses, not the wildcard patterns
                // EnablePlugin passes to the core.
                string sDllName = "";
                if (ePlug == HostController.EPLUGIN.OUTPUT_TO_PDF)
                { sDllName = "CPdlPdf"; }
                if (ePlug == HostController.EPLUGIN.SECURITY_PACKAGE)
                { sDllName = "CSecurityPkg"; }
                if (ePlug == HostController.EPLUGIN.COLOR_OPTIMIZER)
                { sDllName = "CApiPlugInFeatureSet"; }

                if (ePlug == HostController.EPLUGIN.KMPM)
                {
                    // KMPM is switched off by writing "0" to the SDK feature. IsPlugInOn treats
                    // that value as off because it is not "1".
                    km.SetPrinterDataViaSdk(IntPtr.Zero, false, sRemote, sPrinterName, ApiKmInst.EDriverMainFeature.eKMPM, 1, "0");
                }
                else
                {
                    km.DisablePlugin(sRemote, sPrinterName, sDllName);
                }
                result = IsPlugInOn(sRemote, sUser, sPassword, sDomain, sPrinterName, ePlug);
                // Any false from IsPlugInOn becomes true here, whatever caused it. LastErrorCode
                // is whatever IsPlugInOn left, which is its default.
                result.Status = !result.Status;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;

        }
        
        /// <summary>
        /// Checks to see if the Color Page count is enabled for a given printer.
        /// </summary>
        public HostResult IsColorPageCountEnabled(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName)
        {
            // Reads the color page count switch. As in IsPlugInOn, "enabled" means nResult above
            // zero with nErrorCode exactly 1, and LastErrorCode is left at its default.
            DebugOut.DbgOut("IsColorPageCountEnabled() Remote {0}\n", sRemote);
            HostResult result = new HostResult();

            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            DebugOut.DbgOut(" IsColorPageCountEnabled Check Core Start {0}\n", sRemote);
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }
            DebugOut.DbgOut(" IsColorPageCountEnabled Check core End {0}\n", sRemote);

            if (km != null)
            {
                ApiKmInst.Result r = km.IsColorPageCountEnabled(sRemote, sPrinterName);
                if (r.nResult > 0 && r.nErrorCode == 1)
                    result.Status = true;
            }
            else
            {
                DebugOut.DbgOut(" IsPlugInOn() Somehow the process is not started\n");
            }

            return result;

        }
        
        /// <summary>
        /// Enables the color page count for a given printer.
        /// </summary>
        public HostResult EnableColorPageCount(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName)
        {
            // Sends the enable request but discards the core's answer. The returned HostResult is
            // the freshly built default on every path, whether or not a core was found.
            DebugOut.DbgOut("EnableColorPageCount() Remote {0}\n", sRemote);
            HostResult result = new HostResult();

            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            DebugOut.DbgOut(" EnableColorPageCount Check Core Start {0}\n", sRemote);
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }
            DebugOut.DbgOut(" EnableColorPageCount Check core End {0}\n", sRemote);
            
            if (km != null)
            {
                km.EnableColorPageCount(sRemote, sPrinterName);
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }
            
            return result;
        }
        
        /// <summary>
        /// Disables the color page count for a given printer.
        /// </summary>
        public HostResult DisableColorPageCount(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName)
        {
            // Same shape as EnableColorPageCount: the core's answer is discarded and the default
            // HostResult is returned on every path.
            DebugOut.DbgOut("DisableColorPageCount() Remote {0}\n", sRemote);
            HostResult result = new HostResult();

            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            DebugOut.DbgOut(" DisableColorPageCount Check Core Start {0}\n", sRemote);
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }
            DebugOut.DbgOut(" DisableColorPageCount Check core End {0}\n", sRemote);
            
            if (km != null)
            {
                km.DisableColorPageCount(sRemote, sPrinterName);
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }
            
            return result;
        }

        /// <summary>
        /// Fills osinfo from three WMI queries on sRemote, then settles on one IP address for the
        /// host through DNS. Only the first lines test osinfo for null; everything after writes and
        /// reads it directly, so it must not be null. Status is true only when every step completes
        /// without an exception.
        /// </summary>
        public HostResult GetSystemInfo(string sRemote, string sUser, string sPassword, string sDomain, OSINFO osinfo)
        {
            Log.Debug("HostController.GetSystemInfo(): Started");

            // The caller's ipAddress is remembered before the adapter query overwrites it. The
            // name resolution at the end can then prefer this address when DNS also lists it for
            // the host.
            string detectedKxHostIP = null;

            if (osinfo != null) {
                detectedKxHostIP = osinfo.ipAddress;
            }

            HostResult result = new HostResult();

            DebugOut.DbgOut("GetSystemInfo() Remote {0}\n", sRemote);

            String netuser = null;
            String netpassword = sPassword;
            // An empty user makes WMI connect with the caller's own identity, so both name and
            // password become null. With a user, a non-empty domain is prefixed with a backslash:
            // user ops and domain LAB give LAB\ops, and user ops alone gives ops.
            if (sUser == ""){
                netuser = null;
                netpassword = null;
            }


            if (sUser != "" && sDomain != "")
                netuser = sDomain + "\\" + sUser;
            if (sUser != "" && sDomain == "")
                netuser = sUser;

            System.Management.ConnectionOptions conn = new System.Management.ConnectionOptions();
            try
            {
                conn.Username = netuser;
                conn.Password = netpassword;
                conn.Impersonation = System.Management.ImpersonationLevel.Impersonate;
            }
            catch (NotImplementedException)
            {
                // Mono has no WMI; the connect below takes the step for it.
            }

            // Builds the WMI namespace path from sRemote. For example, pc01 gives
            // \\pc01\root\cimv2. The scope carries the credentials chosen above.
            System.Management.ManagementPath npath = new System.Management.ManagementPath(string.Format("\\\\{0}\\root\\cimv2", sRemote));
            System.Management.ManagementScope scope = new System.Management.ManagementScope(npath, conn);
            try
            {
                try
                {
                    scope.Connect();
                }
                catch (ManagementException m)
                {
                    Log.Error("HostController.GetSystemInfo(): Exception caught:", m);
                    // WMI refuses explicit credentials on a connection to the local machine, so on
                    // that error the connection is retried with the current identity. Any other
                    // ManagementException is only logged here, and execution goes on to the
                    // queries below.
                    if (m.ErrorCode == ManagementStatus.LocalCredentials)
                    {
                        scope.Options.Username = null;
                        scope.Options.Password = null;
                        scope.Connect();
                    }
                }
                catch (NotImplementedException)
                {
                    // Mono has no WMI: the values come from this machine, the only host the
                    // helper program serves there.
                    GetLocalSystemInfo(osinfo);
                    // Skips all three WMI queries and goes straight to the address resolution,
                    // which runs on the values GetLocalSystemInfo has just filled in.
                    goto ResolveAddress;
                }

                // Only the listed columns are fetched. CSDVersion, Version and both service-pack
                // numbers are checked for null before use, while Caption and CSName are read
                // without a check.
                ObjectQuery selQry2 = new ObjectQuery("select Caption, CSDVersion, CSName, ServicePackMajorVersion, ServicePackMinorVersion, Version from win32_OperatingSystem");
                System.Management.ManagementObjectSearcher searcher2 = new System.Management.ManagementObjectSearcher(scope, selQry2);

                Log.InfoFormat("HostController.GetSystemInfo(): win32_OperatingSystem query result count: {0}", searcher2.Get().Count.ToString());

                // If the query returns more than one row, each row overwrites the same osinfo
                // fields, so the last row's values remain.
                foreach (System.Management.ManagementObject m1 in searcher2.Get())
                {
                    Log.Info("HostController.GetSystemInfo(): win32_OperatingSystem query result info:");
                    osinfo.osInfo = m1["Caption"].ToString();
                    Log.InfoFormat("HostController.GetSystemInfo(): osinfo.osInfo: {0}", osinfo.osInfo);

                    if (m1["CSDVersion"] != null)
                    {
                        osinfo.osServicePack = m1["CSDVersion"].ToString();
                        Log.InfoFormat("HostController.GetSystemInfo(): osinfo.osServicePack: {0}", osinfo.osServicePack);
                    }
                    osinfo.sHostName = m1["CSName"].ToString();
                    Log.InfoFormat("HostController.GetSystemInfo(): osinfo.sHostName: {0}", osinfo.sHostName);
                    
                    if (m1["Version"] != null)
                    {
                        osinfo.sVersion = m1["Version"].ToString();
                        Log.InfoFormat("HostController.GetSystemInfo(): osinfo.sVersion: {0}", osinfo.sVersion);
                    }
                    
                    if (m1["ServicePackMajorVersion"] != null)
                    {
                        // The service-pack numbers go through their string form into
                        // Convert.ToInt32, so a value that is not numeric throws and is caught by
                        // the general handler below.
                        osinfo.spMajor = Convert.ToInt32(m1["ServicePackMajorVersion"].ToString());
                        Log.InfoFormat("HostController.GetSystemInfo(): osinfo.spMajor: {0}", m1["ServicePackMajorVersion"]);
                    }
                    
                    if (m1["ServicePackMinorVersion"] != null)
                    {
                        osinfo.spMinor = Convert.ToInt32(m1["ServicePackMinorVersion"].ToString());
                        Log.InfoFormat("HostController.GetSystemInfo(): osinfo.spMinor: {0}", m1["ServicePackMinorVersion"]);
                    }
                }

                ObjectQuery selQry = new ObjectQuery("select SystemType, TotalPhysicalMemory from Win32_ComputerSystem");
                searcher2 = new System.Management.ManagementObjectSearcher(scope, selQry);

                Log.InfoFormat("HostController.GetSystemInfo(): Win32_ComputerSystem query result count: {0}", searcher2.Get().Count.ToString());

                foreach (System.Management.ManagementObject m1 in searcher2.Get())
                {
                    // TotalPhysicalMemory is in bytes and is divided by 1024 twice to give
                    // megabytes, with integer division. For example, 8589934592 bytes becomes 8192
                    // and 1073741823 bytes becomes 1023.
                    Log.Info("HostController.GetSystemInfo(): Win32_ComputerSystem query result info:");
                    // sOsType keeps WMI's SystemType text unchanged. GetLocalSystemInfo produces
                    // text in the same wording on the path without WMI.
                    osinfo.sOsType = m1["SystemType"].ToString();
                    Log.InfoFormat("HostController.GetSystemInfo(): osinfo.sOsType: {0}", osinfo.sOsType);


                    // Added to network mode display.
                    osinfo.memory = Convert.ToInt64(m1["TotalPhysicalMemory"].ToString()) / 1024 / 1024;
                    Log.InfoFormat("HostController.GetSystemInfo(): osinfo.memory: {0}", m1["TotalPhysicalMemory"]);
                }

                //Get Mac Address
                ObjectQuery selQry1 = new ObjectQuery("SELECT MACAddress, IPAddress FROM Win32_NetworkAdapterConfiguration Where IPEnabled = True");
                // Only IP-enabled adapters are queried. Each row overwrites macAddress and
                // ipAddress, so the adapter that comes last in WMI's answer determines both
                // fields.
                searcher2 = new System.Management.ManagementObjectSearcher(scope, selQry1);
                Log.InfoFormat("HostController.GetSystemInfo(): Win32_NetworkAdapterConfiguration query result count: {0}", searcher2.Get().Count.ToString());

                foreach (System.Management.ManagementObject m in searcher2.Get())
                {
                    Log.Info("HostController.GetSystemInfo(): Win32_NetworkAdapterConfiguration query result info:");
                    osinfo.macAddress = m["MACAddress"].ToString();
                    // WMI separates the bytes of a MAC address with colons. Replacing them with
                    // hyphens gives the same form that BitConverter.ToString produces in
                    // GetLocalSystemInfo.
                    osinfo.macAddress = osinfo.macAddress.Replace(":", "-");
                    Log.InfoFormat("HostController.GetSystemInfo(): osinfo.macAddress: {0}", osinfo.macAddress);
                    // IPAddress holds an array of addresses per adapter, and only element 0 is
                    // kept. An adapter whose array is empty or null makes this step throw, and the
                    // general handler below catches it.
                    string[] addresses = (string[])m["IPAddress"];
                    osinfo.ipAddress = addresses[0];
                    Log.InfoFormat("HostController.GetSystemInfo(): osinfo.ipAddress: {0}", osinfo.ipAddress);
                }

                // Reached both after the WMI queries and from the fallback. Loopback names are
                // replaced by the host name found above so that DNS returns the machine's real
                // addresses. For example, sRemote localhost with sHostName PC01 resolves PC01.
                ResolveAddress:
                IPAddress ipAddress;

                string remote = sRemote;
                if ((remote.ToLower() == "localhost") || (remote == "127.0.0.1") || (remote == "::1"))
                {
                    remote = osinfo.sHostName;
                }

                // A literal IP address in sRemote, or in the host name that replaced it, is used
                // directly by the else branch. Only a name goes through DNS.
                if (!IPAddress.TryParse(remote, out ipAddress))
                {
                    //If the host or network is a DNS name, not an IP, get all, find the right one, and use this
                    //address to spawn the core instead of the name.
                    IPHostEntry iphe = Dns.GetHostEntry(remote);
                    bool found = false;

                    //Deal with case where we found the hosts network ip.
                    IPAddress hostIP;
                    // If the caller supplied an address that parses and DNS lists it for this
                    // name, that address wins over the one WMI reported, and the general choice
                    // below is skipped.
                    if ((!String.IsNullOrEmpty(detectedKxHostIP)) && (IPAddress.TryParse(detectedKxHostIP, out hostIP)))
                    {
                        foreach (IPAddress address in iphe.AddressList)
                        {
                            if (address.Equals(hostIP))
                            {//Fake it that we found the specified IP address
                                osinfo.ipAddress = detectedKxHostIP;
                                found = true;
                                break;
                            }
                        }
                    }

                    // Otherwise the first address from DNS that is not loopback is taken. If every
                    // entry is loopback, the first entry is used. For a list holding a loopback
                    // entry followed by a LAN address, the LAN address is chosen. An empty list
                    // leaves ipAddress as WMI set it.
                    if ((iphe.AddressList.Length > 0) && (!found))//Normal case
                    {
                        ipAddress = iphe.AddressList[0];

                        foreach (IPAddress address in iphe.AddressList)
                        {
                            DebugOut.DbgOut("address: " + address);
                            if (!IPAddress.IsLoopback(address))
                            {
                                ipAddress = address;
                                break;
                            }
                        }

                        osinfo.ipAddress = ipAddress.ToString();
                    }
                }
                else
                {
                    osinfo.ipAddress = ipAddress.ToString();
                }

                // Status becomes true only here. Any exception below leaves it false, and osinfo
                // keeps whatever fields had been filled before the failure.
                result.Status = true;
            }
            catch (ManagementException e)
            {
                // WMI failures report their own ManagementStatus value as LastErrorCode.
                result.LastErrorCode = (int)e.ErrorCode;
                DebugOut.DbgOut(e.ToString());
                Log.Error("HostController.GetSystemInfo(): Exception caught:", e);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // COMException with a return value of 0x800706BA: RPC server is unavailable (Exception from HRESULT: 0x800706BA) 
                // RPC Service stopped.
                result.LastErrorCode = 1722;
                DebugOut.DbgOut(e.ToString());
                Log.Error("HostController.GetSystemInfo(): Exception caught:", e);
            }
            catch (System.UnauthorizedAccessException e)
            {
                // 5 is the same value the core-lookup blocks report when no core is available, so
                // callers see one code for both situations.
                result.LastErrorCode = 5;
                DebugOut.DbgOut(e.ToString());
                Log.Debug("HostController.GetSystemInfo(): cauhgt exception: ", e);
            }
            catch (Exception ex)
            {
                // Other failures, such as a DNS lookup that throws SocketException or a failed
                // numeric conversion, leave LastErrorCode at its default and are only logged.
                DebugOut.DbgOut(ex.ToString());
                Log.Error("HostController.GetSystemInfo(): Exception caught:", ex);
            }

            // These debug and log lines run after success and after failure alike, and read osinfo
            // without a null check.
            DebugOut.DbgOut(osinfo.osInfo);
            DebugOut.DbgOut(osinfo.osServicePack);
            DebugOut.DbgOut(osinfo.sOsType);
            DebugOut.DbgOut(osinfo.memory.ToString());
            DebugOut.DbgOut(osinfo.sHostName);
            DebugOut.DbgOut(osinfo.ipAddress);
            DebugOut.DbgOut(osinfo.macAddress);
            DebugOut.DbgOut(osinfo.sVersion);

            Log.Info("HostController.GetSystemInfo(): result: ");
            Log.InfoFormat("HostController.GetSystemInfo(): Result.osinfo.osInfo: {0}", osinfo.osInfo);
            Log.InfoFormat("HostController.GetSystemInfo(): Result.osinfo.osServicePack: {0}", osinfo.osServicePack);
            Log.InfoFormat("HostController.GetSystemInfo(): Result.osinfo.sOsType: {0}", osinfo.sOsType);
            Log.InfoFormat("HostController.GetSystemInfo(): Result.osinfo.memory: {0}", osinfo.memory);
            Log.InfoFormat("HostController.GetSystemInfo(): Result.osinfo.sHostName: {0}", osinfo.sHostName);
            Log.InfoFormat("HostController.GetSystemInfo(): Result.osinfo.ipAddress: {0}", osinfo.ipAddress);
            Log.InfoFormat("HostController.GetSystemInfo(): Result.osinfo.macAddress: {0}", osinfo.macAddress);

            return result;
        }

        /// <summary>
        /// GetSystemInfo's values for this machine where WMI is missing (Mono): OS, name (upper
        /// case, as WMI gives it), system type, memory in megabytes, and MAC and IP of the first
        /// working network adapter.
        /// </summary>
        private static void GetLocalSystemInfo(OSINFO osinfo)
        {
            // OSVersion.VersionString is worded differently from WMI's Caption, so osInfo does not
            // look the same on the two paths. Service-pack fields are not set here and keep their
            // earlier values.
            osinfo.osInfo = Environment.OSVersion.VersionString;
            osinfo.sHostName = Environment.MachineName.ToUpperInvariant();
            osinfo.sVersion = Environment.OSVersion.Version.ToString();
            // The text depends only on whether the operating system is 64-bit and uses the same
            // wording as WMI's SystemType.
            osinfo.sOsType = Environment.Is64BitOperatingSystem ? "x64-based PC" : "X86-based PC";
            // The counter's raw value is taken as bytes and divided by 1024 twice, as on the WMI
            // path. The counter is disposed right after this single read.
            using (System.Diagnostics.PerformanceCounter memory = new System.Diagnostics.PerformanceCounter("Mono Memory", "Total Physical Memory"))
                osinfo.memory = memory.RawValue / 1024 / 1024;
            foreach (System.Net.NetworkInformation.NetworkInterface adapter in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                // Adapters that are down or loopback are skipped. The first IPv4 unicast address
                // on the first remaining adapter fills both MAC and IP and ends the method. If no
                // adapter qualifies, both fields keep whatever they held before.
                if (adapter.OperationalStatus != System.Net.NetworkInformation.OperationalStatus.Up
                    || adapter.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Loopback)
                    continue;
                foreach (System.Net.NetworkInformation.UnicastIPAddressInformation address in adapter.GetIPProperties().UnicastAddresses)
                {
                    if (address.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        // BitConverter.ToString writes the address bytes as upper-case hex pairs
                        // separated by hyphens, the form the WMI path produces after its
                        // replacement.
                        osinfo.macAddress = BitConverter.ToString(adapter.GetPhysicalAddress().GetAddressBytes());
                        osinfo.ipAddress = address.Address.ToString();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Checks in two stages: first the core's own RPC test on sRemote (nResult above zero and
        /// nErrorCode 0), then, only if that passed, a WMI connection to root\cimv2 with the same
        /// credentials. Status ends true only when both succeed. A WMI failure sets Status false
        /// and LastErrorCode to 1722 or 5.
        /// </summary>
        public HostResult IsServerSupportRPC(string sRemote, string sUser, string sPassword, string sDomain)
        {
            DebugOut.DbgOut("IsServerSupportRPC() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }
	
            if (km != null)
            {
                ApiKmInst.Result r = km.IsServerSupportRPC(sRemote);
                result.LastErrorCode = r.nErrorCode;
                if (r.nResult > 0 && r.nErrorCode == 0)
                {
                    result.Status = true;
                }
            }
            else
            {
                result.Status = false;
                result.LastErrorCode = 5;
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            //Check if we can  controller the remote machine with WMI
            if(result.Status)
            {
                DebugOut.DbgOut("Check RPC of WMI {0}\n", sRemote);
                String netuser = null;
                String netpassword = sPassword;

                // Same credential rules as GetSystemInfo: with no user the current identity is
                // used, and a non-empty domain is prefixed to the user name.
                if (sUser == "")
                {
                    netuser = null;
                    netpassword = null;
                }


                if (sUser != "" && sDomain != "")
                    netuser = sDomain + "\\" + sUser;
                if (sUser != "" && sDomain == "")
                    netuser = sUser;

                System.Management.ConnectionOptions conn = new System.Management.ConnectionOptions();
                try
                {
                    conn.Username = netuser;
                    conn.Password = netpassword;
                    conn.Impersonation = System.Management.ImpersonationLevel.Impersonate;
                }
                catch (NotImplementedException)
                {
                    // Mono has no WMI; the connect below takes the step for it.
                }

                System.Management.ManagementPath npath = new System.Management.ManagementPath(string.Format("\\\\{0}\\root\\cimv2", sRemote));
                System.Management.ManagementScope scope = new System.Management.ManagementScope(npath, conn);
                try
                {

                    // Only the connection is tried; no query runs. A LocalCredentials error is
                    // retried without credentials. Any other ManagementException is swallowed here
                    // and does not change the Status set by the core's check.
                    try
                    {
                        scope.Connect();	
                    }
                    catch (ManagementException mex)
                    {
                        if (mex.ErrorCode == ManagementStatus.LocalCredentials)
                        {		
                            scope.Options.Username = null;
                            scope.Options.Password = null;
                            scope.Connect();						
                        }

                    }
                    catch (NotImplementedException)
                    {
                        // Mono has no WMI: the helper's RPC answer stands.
                    }

                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    // COMException with a return value of 0x800706BA: RPC server is unavailable (Exception from HRESULT: 0x800706BA) RPC Service stopped.
                    result.Status = false;
                    result.LastErrorCode = 1722;
                    DebugOut.DbgOut(e.ToString());
                }
                catch (System.UnauthorizedAccessException e)
                {
                    // An access failure gets code 5, the same value used when no core is
                    // available.
                    result.Status = false;
                    result.LastErrorCode = 5;
                    DebugOut.DbgOut(e.ToString());
                    Log.Error("HostController.IsServerSupportRPC(): Exception caught:", e);
                }
                catch (Exception e)
                {
                    result.Status = false;
                    // Anything else, including a ManagementException thrown by the credential-less
                    // retry, is treated like an RPC failure and reported as 1722.
                    result.LastErrorCode = 1722;
                    DebugOut.DbgOut(e.ToString());
                    Log.Error("HostController.IsServerSupportRPC(): Exception caught:", e);
                }
            }

            return result;
        }

        #region PrinterDriverQueue
        
        /// <summary>
        /// Tells you if a driver is installed for a given remote machine.
        /// </summary>
        public HostResult IsDriverInstall(string sRemote, string sUser, string sPassword, string sDomain, string sModel, string sInf, HostController.EEnvironment eEnv)
        {
            // Asks the core whether driver sModel from INF sInf is installed for the chosen
            // environment. Status true needs nResult above zero and nErrorCode exactly 1, the same
            // "yes" rule as the plug-in checks. LastErrorCode carries the core's code whenever a
            // core exists.
            DebugOut.DbgOut("IsDriverInstall() Remote {0}\n", sRemote);
            
            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                // With EEnvironment.none, sEnv stays empty and is passed to the core as an empty
                // string.
                string sEnv = "";
                if (eEnv == HostController.EEnvironment.x86 || eEnv == HostController.EEnvironment.Environment_wx86)
                { sEnv = ENVX86; } //"Windows NT x86";
                if (eEnv == HostController.EEnvironment.x64 || eEnv == HostController.EEnvironment.Environment_x64)
                { sEnv = ENVX64; } //"Windows x64";
                
                ApiKmInst.Result r = km.IsDriverInstalled(sRemote, sInf, sModel, sEnv, 3);
                result.LastErrorCode = r.nErrorCode;
                if (r.nResult > 0 && r.nErrorCode == 1)
                    result.Status = true;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }
            
            return result;
        }

        /// <summary>
        /// Retrieves info about an installed driver
        /// </summary>
        public HostResult GetInstalledDriverInfo(string sRemote, string sUser, string sPassword, string sDomain, string sModel, HostController.EEnvironment eEnv, ref DriverObject oDrv)
        {
            // Works through EnumDrivers rather than a direct core query: it lists the drivers of
            // supported manufacturers and copies the first one whose name equals sModel, ignoring
            // case, into oDrv. Drivers from manufacturers missing in the supported list are
            // filtered out by EnumDrivers, so they are never found here. The status and error code
            // of EnumDrivers are not passed on.
            DebugOut.DbgOut("GetInstalledDriver() Remote {0}\n", sRemote);
            HostResult result = new HostResult();

            DriverList dlList = new DriverList();
            // EnumDrivers takes the core lookup itself, so this method needs no lock of its own.
            EnumDrivers(sRemote, sUser, sPassword, sDomain, eEnv, ref dlList);

            for (int ncnt = 0; ncnt < dlList.Count; ncnt++)
            {
                DriverObject dord = dlList[ncnt];
                if (dord.DriverName.ToLower() == sModel.ToLower())
                {
                    // With a null oDrv the loop stops at the match and Status stays false, so a
                    // null target cannot be used just to test whether the driver is present.
                    if (oDrv == null)
                    {
                        break;
                    }

                    // Fields are copied one at a time onto the caller's existing object rather
                    // than replacing the reference, so other holders of that object see the new
                    // values.
                    result.Status = true;
                    oDrv.ConfigFlag = dord.ConfigFlag;
                    oDrv.DataFile = dord.DataFile;
                    oDrv.DisplayVersion = dord.DisplayVersion;
                    oDrv.DriverName = dord.DriverName;
                    oDrv.HardwareID = dord.HardwareID;
                    oDrv.InfFile = dord.InfFile;
                    oDrv.Manufacturer = dord.Manufacturer;
                    oDrv.Version = dord.Version;
                    break;
                }

            }

            return result;
        }
        
        /// <summary>
        /// Enumerates through all the drivers on a remote machine.
        /// </summary>
        public HostResult EnumDrivers(string sRemote, string sUser, string sPassword, string sDomain, HostController.EEnvironment eEnv, ref DriverList dlList)
        {
            // Lists drivers for one environment through the core and appends to dlList only those
            // whose manufacturer matches a supported one. dlList is added to, never cleared.
            // Status depends on nResult being exactly 1, and LastErrorCode carries the core's
            // code.
            DebugOut.DbgOut("EnumDrivers() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                string sEnv = "";
                if (eEnv == HostController.EEnvironment.x86 || eEnv == HostController.EEnvironment.Environment_wx86)
                { sEnv = ENVX86; } //"Windows NT x86";
                if (eEnv == HostController.EEnvironment.x64 || eEnv == HostController.EEnvironment.Environment_x64)
                { sEnv = ENVX64; } //"Windows x64";

                ArrayList alList = new ArrayList();
                ApiKmInst.Result r = km.EnumDrivers(sRemote, sEnv, ref alList);
                if (r.nResult == 1)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;

                for (int x = 0; x < alList.Count; x++)
                {
                    bool bSupportedOEM = false;
                    // Each entry is one comma-separated record. The positions used are 1 model, 2
                    // driver name, 3 manufacturer, 5 INF, 6 version number, 7 data file, 8
                    // hardware ID and 9 display version; positions 0 and 4 are not read. Because
                    // the split is on every comma, a comma inside a field would shift all later
                    // positions.
                    string[] arDrv = alList[x].ToString().Split(",".ToCharArray());

                    string sModelName = "";
                    string sDriverName = "";
                    string sDriverOem = "";
                    string sInfFile = "";
                    string sDataFile = "";
                    string sHardwareID = "";
                    string sDisplayVersion = "";

                    int nVer = 0;

                    for (int y = 0; y < arDrv.Length; y++)
                    {
                        // Quoted fields lose their surrounding quotes; a model name wrapped in
                        // double quotes comes out bare. The trims remove every leading and
                        // trailing quote character, not just one.
                        if (y == 1)
                        {
                            sModelName = arDrv[y];
                            sModelName = sModelName.TrimStart('"');
                            sModelName = sModelName.TrimEnd('"');
                        }
                        if (y == 2)
                        {
                            sDriverName = arDrv[y];
                        }
                        if (y == 3)
                        {
                            sDriverOem = arDrv[y];
                            sDriverOem = sDriverOem.TrimStart('"');
                            sDriverOem = sDriverOem.TrimEnd('"');

                            DebugOut.DbgOut(" Manufacturer [{0}]\n", sDriverOem);

                            // When the manufacturer field is blank, each word of the model name is
                            // compared with the supported list, and a match is taken as the
                            // manufacturer. The inner break only leaves the list loop, so a later
                            // matching word replaces an earlier one. This needs position 1 to have
                            // been read before position 3, which the loop order gives.
                            if (sDriverOem.Trim() == "")
                            {
                                DebugOut.DbgOut(" Manufacturer return blank, let's use driver name to check\n");
                                if (sModelName != "")
                                {
                                    string[] words =  sModelName.Split(' ');

                                    foreach (string s in words)
                                    {
                                        foreach (string sOem in alSupportedManufacturer)
                                        {
                                            if (s.ToLower() == sOem.ToLower())
                                            {
                                                sDriverOem = sOem;
                                                DebugOut.DbgOut("   Use Manufacturer [{0}]\n", sDriverOem);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            // An entry counts as supported when any space-separated word of its
                            // manufacturer equals a supported name, ignoring case. A two-word
                            // manufacturer passes if either word is in the list.
                            foreach (string s in sDriverOem.Split(' '))
                            {
                                foreach (string oem in alSupportedManufacturer)
                                {
                                    if (s.ToLower() == oem.ToLower())
                                    {
                                        bSupportedOEM = true;
                                        break;
                                    }
                                }
                            }

                        }

                        if (y == 5)
                        {
                            sInfFile = arDrv[y];
                        }
                        if (y == 6)
                        {
                            // An empty version field counts as 0. Any other text that is not
                            // numeric makes Convert.ToInt32 throw, and this method does not catch
                            // it.
                            nVer = (arDrv[y] == "" ? 0 : Convert.ToInt32(arDrv[y]));
                        }
                        if (y == 7)
                        {
                            sDataFile = arDrv[y];
                        }
                        if (y == 8)
                        {
                            sHardwareID = arDrv[y];
                            sHardwareID = sHardwareID.TrimStart('"');
                            sHardwareID = sHardwareID.TrimEnd('"');
                        }
                        if (y == 9)
                        {
                            sDisplayVersion = arDrv[y];
                            sDisplayVersion = sDisplayVersion.TrimStart('"');
                            sDisplayVersion = sDisplayVersion.TrimEnd('"');
                        }
                    }

                    if (bSupportedOEM)
                    {
                        // Add returns the index of the new entry, which is used to set
                        // DisplayVersion. A blank display version falls back to the data file
                        // name, so the field is never left empty when a data file is known.
                        int ncnt = dlList.Add(sModelName, sDriverName, sDriverOem, sInfFile, nVer, sDataFile, sHardwareID);
                        if (sDisplayVersion.Trim() == "")
                            sDisplayVersion = sDataFile;
                        dlList[ncnt].DisplayVersion = sDisplayVersion;
                    }

                }

            }
            else
            {
                result.Status = false;
                result.LastErrorCode = 5;
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }

        /// <summary>
        ///  Enumerates a printer list, but does not get additional detail.
        /// </summary>
        public HostResult EnumPrinters(string sRemote, string sUser, string sPassword, string sDomain, ref PrinterList plList)
        {
            // Same as the detailed overload with bLoadDetail false.
            return EnumPrinters(sRemote, sUser, sPassword, sDomain, false, ref plList);
        }
        
        /// <summary>
        /// Enumerates through printers of supported manufacturers.
        /// </summary>
        public HostResult EnumPrinters(string sRemote, string sUser, string sPassword, string sDomain, bool bLoadDetail,  ref PrinterList plList)
        {
            // Lists printers through the core and appends to plList those whose driver
            // manufacturer is supported. Status here depends only on nErrorCode being 0, not on
            // nResult, which differs from EnumDrivers.
            DebugOut.DbgOut("EnumPrinters() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                ArrayList alList = new ArrayList();
                ApiKmInst.Result r = km.EnumPrinters(sRemote, "", ref alList);
                result.LastErrorCode = r.nErrorCode;
                if (r.nErrorCode == 0)
                {
                    result.Status = true;
                }

                for (int x = 0; x<alList.Count; x++)
                {
                    bool bSupportedOEM = false;
                    // The record positions used are 0 printer name, 1 driver, 2 port, 3
                    // manufacturer, 5 location, 6 default flag, 7 share name and 11 port address;
                    // all other positions are ignored.
                    string[] arPrn = alList[x].ToString().Split(",".ToCharArray());

                    string sPrinterName = "";
                    string sDriverName = "";
                    string sDriverOem = "";
                    string sPortName = "";
                    string sLocation = "";
                    string sShareName = "";
                    string sPortAddress = "";
                    int nDefault = 0;

                    for (int y = 0; y < arPrn.Length; y++)
                    {
                        if (y == 0)
                        {
                            sPrinterName = arPrn[y];
                            if (sPrinterName.Trim() != "")
                            {
                                // A non-blank name loses one character at each end, its quotes. A
                                // name in the \\server\queue form is then cut to the part after
                                // the last backslash: \\srv\Laser 1 in quotes becomes Laser 1. A
                                // non-blank field shorter than two characters makes Substring
                                // throw.
                                sPrinterName = sPrinterName.Substring(1, sPrinterName.Length - 2);
                                if (sPrinterName.StartsWith("\\\\"))
                                    sPrinterName = sPrinterName.Substring(sPrinterName.LastIndexOf('\\') + 1);
                            }
                        }
                        if (y == 1)
                        {
                            sDriverName = arPrn[y];
                            sDriverName = sDriverName.TrimStart('"');
                            sDriverName = sDriverName.TrimEnd('"');
                        }
                        if (y == 2)
                        {
                            sPortName = arPrn[y];
                        }
                        if (y == 3)
                        {
                            sDriverOem = arPrn[y];
                            sDriverOem = sDriverOem.TrimStart('"');
                            sDriverOem = sDriverOem.TrimEnd('"');

                            DebugOut.DbgOut(" Manufacturer [{0}]\n", sDriverOem);

                            // With a blank manufacturer, the words of the driver name are matched
                            // against the supported list, as EnumDrivers does with the model name,
                            // and the last matching word is kept.
                            if (sDriverOem.Trim() == "")
                            {                                
                                DebugOut.DbgOut(" Manufacturer return blank, let's use driver name\n");
                                
                                    if (sDriverName != "")
                                    {
                                        string[] words = sDriverName.Split(' ');

                                        foreach (string s in words)
                                        {
                                            foreach (string sOem in alSupportedManufacturer)
                                            {
                                                if (s.ToLower() == sOem.ToLower())
                                                {
                                                    sDriverOem = sOem;
                                                    DebugOut.DbgOut("   Use Manufacturer [{0}]\n", sDriverOem);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                            }

                            foreach (string s in sDriverOem.Split(' '))
                            {
                                foreach (string oem in alSupportedManufacturer)
                                {
                                    if (s.ToLower() == oem.ToLower())
                                    {
                                        bSupportedOEM = true;
                                        break;
                                    }
                                }
                            }

                        }

                        if (y == 5)
                        {
                            sLocation = arPrn[y];
                        }
                        if (y == 6)
                        {
                            // Default flag: empty counts as 0. Other text is parsed as an integer
                            // and throws if it is not numeric.
                            nDefault = (arPrn[y] == "" ? 0 : Convert.ToInt32(arPrn[y]));
                        }
                        if (y == 7)
                        {
                            sShareName = arPrn[y];
                        }

                        if (y == 11)
                        {
                            sPortAddress = arPrn[y];
                            sPortAddress = sPortAddress.TrimStart('"');
                            sPortAddress = sPortAddress.TrimEnd('"');
                        }
                    }

                    if (bSupportedOEM)
                    {
                        plList.Add(sPrinterName, sDriverName, sPortName, sDriverOem, sLocation, nDefault, sShareName, sPortAddress);
                    }
                    
                }

            }
            else
            {
                result.Status = false;
                result.LastErrorCode = 5;
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }
        
        /// <summary>
        /// Gets the OSVersion of the remote machine.
        /// </summary>
        public HostResult GetOsVersion(string sRemote, string sUser, string sPassword, string sDomain)
        {
            // Reports only whether the core could read the remote OS version. Status follows
            // nResult above zero regardless of nErrorCode, and the version text itself is not
            // returned to the caller.
            DebugOut.DbgOut("GetOsVersion() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                ApiKmInst.Result r = km.GetOSVersion(sRemote);
                if (r.nResult > 0)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;

            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }

        /// <summary>
        /// Adds a KXP profile to the specified printer.
        /// </summary>
        public HostResult AddProfile(string sRemote, string sUser, string sPassword, string sDomain, string sPrinter, string sKxpFile)
        {
            // Imports a KXP profile into a printer, but only after GetPrinterInfo has read the
            // printer successfully. If that read fails, its HostResult is returned unchanged and
            // no import is tried.
            DebugOut.DbgOut("AddProfile() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                PrinterObject prn = new PrinterObject();

                // GetPrinterInfo and GetModelFromKxpFile each repeat the locked core lookup with
                // the same credentials before their own core calls.
                result = GetPrinterInfo(sRemote, sUser, sPassword, sDomain, sPrinter, ref prn);

                if (result.Status)
                {
                    String sModelName = "";
                    GetModelFromKxpFile(sUser, sPassword, sDomain, sKxpFile, ref sModelName);

                    ApiKmInst.Result r = km.ImportProfile(IntPtr.Zero, false, sRemote, sPrinter, sKxpFile);
                    // Success needs nResult above zero and nErrorCode 0. Both the status and the
                    // code overwrite the values GetPrinterInfo left.
                    result.Status = (r.nResult > 0 && r.nErrorCode == 0);
                    result.LastErrorCode = r.nErrorCode;
                    
                }


            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }

        /// <summary>
        /// Sets the default profile to a value retrieved out of a KXP file to a given printer
        /// </summary>
        public HostResult SetDefaultProfile(string sRemote, string sUser, string sPassword, string sDomain, string sPrinter, string sKxpFile, string sProfileName)
        {
            // Applies the same gate as AddProfile, then asks the core to make sProfileName from
            // the KXP file the printer's default. The final true argument is passed through
            // unchanged.
            DebugOut.DbgOut("SetDefaultProfile() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                PrinterObject prn = new PrinterObject();

                result = GetPrinterInfo(sRemote, sUser, sPassword, sDomain, sPrinter, ref prn);

                if (result.Status)
                {
                    String sModelName = "";
                    GetModelFromKxpFile(sUser, sPassword, sDomain, sKxpFile, ref sModelName);

                    ApiKmInst.Result r = km.SetDefaultProfile(IntPtr.Zero, false, sRemote, sPrinter, sKxpFile, sProfileName, true);
                    // Status is cleared first, so a core call with nResult 0 reports false even
                    // though GetPrinterInfo succeeded. In that case LastErrorCode keeps
                    // GetPrinterInfo's value, because it is only updated when nResult is above
                    // zero.
                    result.Status = false;
                    if (r.nResult > 0)
                    {
                        if (r.nErrorCode == 0)
                            result.Status = true;
                        result.LastErrorCode = r.nErrorCode;
                    }
                }
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }
        
        /// <summary>
        /// Installs a TCP/IP port on a given remote machine.
        /// </summary>
        public HostResult InstallTcpIpPort(string sRemote, string sUser, string sPassword, string sDomain, string sPortName, string sIpAddr)
        {
            // Creates a TCP/IP port named sPortName that points at sIpAddr. Status and
            // LastErrorCode are set only when nResult is exactly 1; any other nResult returns the
            // default HostResult with no error code.
            DebugOut.DbgOut(" InstallTcpIpPort() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                ApiKmInst.Result r = km.GenerateTcpIpPort(sRemote, sPortName, sIpAddr, "", false, false);
                if (r.nResult == 1)
                {
                    int n = r.nErrorCode;
                    if (n == 0)
                        result.Status = true;
                    result.LastErrorCode = n;
                }
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }

        /// <summary>
        /// Installs a port type of LOCAL on a given remote machine
        /// </summary>
        public HostResult AddLocalPort(string sRemote, string sUser, string sPassword, string sDomain, string sPortName)
        {
            // Creates a local port. Results follow the same rule as InstallTcpIpPort: they are
            // filled in only when nResult is exactly 1.
            DebugOut.DbgOut(" AddLocalPort() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                ApiKmInst.Result r = km.GenerateLocalPort(sRemote, sPortName, false);
                if (r.nResult == 1)
                {
                    int n = r.nErrorCode;
                    if (n == 0)
                        result.Status = true;
                    result.LastErrorCode = n;
                }
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }

        /// <summary>
        /// Installs a driver on a given remote machine
        /// </summary>
        public HostResult InstallDriver(string sRemote, string sUser, string sPassword, string sDomain, string sModel, string sInf, HostController.EEnvironment eEnv)
        {
            // Non-forced install: only the copy-files option is sent.
            return InstallDriver(sRemote, sUser, sPassword, sDomain, sModel, sInf, eEnv, false);
        }

        /// <summary>
        /// Maps the environment before taking the core, then installs with file copying. bForce ORs
        /// the force option into the copy option. Both option bits are read from the core instance
        /// rather than from constants in this class.
        /// </summary>
        public HostResult InstallDriver(string sRemote, string sUser, string sPassword, string sDomain, string sModel, string sInf, HostController.EEnvironment eEnv, bool bForce)
        {
            DebugOut.DbgOut("InstallDriver() Remote {0}\n", sRemote);
            string sEnv = "";
            if (eEnv == HostController.EEnvironment.x86 || eEnv == HostController.EEnvironment.Environment_wx86)
            { sEnv = ENVX86; } //"Windows NT x86";
            if (eEnv == HostController.EEnvironment.x64 || eEnv == HostController.EEnvironment.Environment_x64)
            { sEnv = ENVX64; } //"Windows x64";

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                    int option = km.KMOPT_COPY_FILES;

                    if (bForce)
                    { option = km.KMOPT_COPY_FILES | km.KMOPT_FORCE_INSTALL; }

                    ApiKmInst.Result r = km.InstallDriverByApi(IntPtr.Zero, false, sRemote, sInf, sModel, sEnv, 3, option);
                    // Success needs nResult above zero and nErrorCode 0. LastErrorCode is set
                    // whenever a core exists.
                    if (r.nResult > 0 && r.nErrorCode == 0)
                        result.Status = true;
                    result.LastErrorCode = r.nErrorCode;

            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }
        #endregion

        #region Printer

        /// <summary>
        /// Installs a new printer on a given remote machine
        /// </summary>
        public HostResult InstallPrinter(string sRemote, string sUser, string sPassword, string sDomain, string sPrinter, string sInf, string sModel, string sPortName, bool bShared, string sShareName, bool bDefault, string sComment)
        {
            // Creates a printer queue from INF and model on the given port, with the share,
            // default and comment settings, in one core call that copies files. Success needs
            // nResult above zero and nErrorCode 0.
            DebugOut.DbgOut("InstallPrinter() Remote {0}\n", sRemote);
            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }
            
            if (km != null)
            {
                ApiKmInst.Result r = km.InstallPrinterByApi(IntPtr.Zero, false, sRemote, sInf, sPrinter, sModel, sPortName, bShared, sShareName, bDefault, sComment, km.KMOPT_COPY_FILES);
                if (r.nResult > 0 && r.nErrorCode == 0)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }
            
            return result;
        }
            
        /// <summary>
        /// Gets the printer info for a given printer.
        /// </summary>
        public HostResult GetPrinterInfo(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName, ref PrinterObject oPrn)
        {
            // Fills oPrn in two passes. First it enumerates ports so that the printer's port name
            // can be linked to that port's monitor and address. Then it reads the printer's
            // configuration record and maps its fields by position. The fields are written even
            // when the configuration call failed, from whatever text prnConfig holds.
            DebugOut.DbgOut("GetPrinterInfo() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                ArrayList alPort = new ArrayList();
                ArrayList p = new ArrayList();
                km.EnumPorts(sRemote, ref p);
                for (int x = 0; x < p.Count; x++)
                {
                    PrintPortObject ppd = new PrintPortObject();
                    // Port records: position 0 name, 1 monitor, 2 description, 3 address, each
                    // with its surrounding quotes removed.
                    string[] ipser = p[x].ToString().Split(",".ToCharArray());
                    for (int z = 0; z < ipser.Length; z++)
                    {
                        string tmp = ipser[z];
                        tmp = tmp.TrimStart('"');
                        tmp = tmp.TrimEnd('"');
                        if (z == 0)
                        {
                            ppd.PortName = tmp;
                        }
                        if (z == 1)
                        {
                            ppd.Monitor = tmp;
                        }
                        if (z == 2)
                        {
                            ppd.Description = tmp;
                        }
                        if (z == 3)
                        {
                            ppd.PortAddress = tmp;
                        }
                    }
                    alPort.Add(ppd);
                    DebugOut.DbgOut(" Port [{0}]\n", ppd.PortName);
                }

                String prnConfig = "";
                ApiKmInst.Result r = km.GetPrinterInfo(IntPtr.Zero, false, sRemote, sPrinterName, ref prnConfig);
                if (r.nResult > 0 && r.nErrorCode == 0)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;

                // The whole record is wrapped in one character at each end, which is removed only
                // when there are at least two characters. An empty record then splits into a
                // single empty field, which sets nothing on oPrn.
                if (prnConfig.Length >= 2)
                    prnConfig = prnConfig.Substring(1, prnConfig.Length - 2);
                string[] arPrn = prnConfig.Split(",".ToCharArray());

                string sPrinterName1 = "";
                string sDriverName = "";
                
                for(int x=0; x<arPrn.Length; x++)
                {
                    if (x == 0)
                    {
                        sPrinterName1 = arPrn[x];
                        if (sPrinterName1 != "")
                        {
                            // Name field: one character is dropped from each end, and a name in
                            // the \\server\queue form is cut to the part after the last backslash.
                            // The two branches then assign oPrn.PrinterName in the same way.
                            sPrinterName1 = sPrinterName1.Substring(1, sPrinterName1.Length - 2);
                            if (sPrinterName1.StartsWith("\\\\"))
                            {
                                sPrinterName1 = sPrinterName1.Substring(sPrinterName1.LastIndexOf('\\') + 1);
                                oPrn.PrinterName = sPrinterName1;
                            }
                            else
                            {
                                oPrn.PrinterName = sPrinterName1;
                            }
                        }
                    }
                    
                    if (x == 1)
                    {
                        sDriverName = arPrn[x];
                        sDriverName = sDriverName.TrimStart('"');
                        sDriverName = sDriverName.TrimEnd('"');
                        oPrn.DriverName = sDriverName;
                    }
                    
                    if (x == 2)
                    {
                        oPrn.PortName = arPrn[x];
                        oPrn.PortName = oPrn.PortName.TrimStart('"');
                        oPrn.PortName = oPrn.PortName.TrimEnd('"');
                        // Port names are matched ignoring case. If several enumerated ports share
                        // the name, the last one sets the monitor and address. With no match, both
                        // keep their previous values.
                        for(int ncnt=0; ncnt<alPort.Count;ncnt++)
                        {
                            PrintPortObject ppd = (PrintPortObject)alPort[ncnt];
                            if (oPrn.PortName.ToLower() == ppd.PortName.ToLower())
                            {
                                oPrn.PortMonitor = ppd.Monitor;
                                oPrn.PortHost_IP = ppd.PortAddress;
                            }
                        }

                    }
                    
                    if (x == 3)
                    {
                        // Shared and Default are integer flags where any non-zero value means
                        // true. Text that is not numeric throws, and this method does not catch
                        // it.
                        oPrn.Shared = (Convert.ToInt32(arPrn[x]) == 0 ? false : true);
                    }
                    
                    if (x == 4)
                    {
                        oPrn.ShareName = arPrn[x];
                        // The share name loses one character at each end, so a share field shorter
                        // than two characters makes Substring throw.
                        oPrn.ShareName = oPrn.ShareName.Substring(1, oPrn.ShareName.Length - 2);
                    }
                    
                    if (x == 5)
                    {
                        oPrn.Default = (Convert.ToInt32(arPrn[x]) == 0 ? false : true);
                    }
                    
                    if (x == 6)
                    {
                        oPrn.Comment = arPrn[x];
                        string temp = oPrn.Comment;
                        temp = temp.Substring(1, temp.Length - 2);
                        // The comment arrives quoted, with commas encoded as "&#44;" so the record
                        // split keeps it as one field. For example, "Front&#44; desk" in quotes
                        // becomes "Front, desk".
                        temp = temp.Replace("&#44;", ",");
                        oPrn.Comment = temp;
                    }
                    
                }

            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }

        /// <summary>
        /// Sets the printer name of a given printer.
        /// </summary>
        public HostResult SetPrinterName(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName, string sExistingPrinterName)
        {
            // Calls SetPrinter with the new name and the existing name in that order; every other
            // setting is empty or false.
            DebugOut.DbgOut(" SetPrinterName() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                ApiKmInst.Result r = km.SetPrinter(IntPtr.Zero, false, sRemote, sPrinterName, sExistingPrinterName, "", false, "", false, "");
                if (r.nResult > 0 && r.nErrorCode == 0)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }

        /// <summary>
        /// Set's the given printer to a default printer for a given remote system.
        /// </summary>
        public HostResult SetDefaultPrinter(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName)
        {
            // The same SetPrinter call as SetPrinterName with all values blank, except the boolean
            // in ninth position, which is true here. The printer is identified by sPrinterName
            // alone.
            DebugOut.DbgOut("SetDefaultPrinter() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                ApiKmInst.Result r = km.SetPrinter(IntPtr.Zero, false, sRemote, sPrinterName, "", "", false, "", true, "");
                if (r.nResult > 0 && r.nErrorCode == 0)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }

        /// <summary>
        /// Sets the shared name on a printer, given the remote system and printer name.
        /// </summary>
        public HostResult SetSharedName(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName, string sShareName)
        {
            // A non-empty share name sets the sharing flag together with the name. A blank name
            // sends sharing false with an empty name. Both branches use the trailing selector 1,
            // and Status follows nResult above zero with nErrorCode 0.
            DebugOut.DbgOut("SetSharedName() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }            

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                if (sShareName != "")
                {
                    ApiKmInst.Result r = km.SetPrinter(IntPtr.Zero, false, sRemote, sPrinterName, "", "", true, sShareName, false, "", 1);
                    if (r.nResult > 0 && r.nErrorCode == 0)
                        result.Status = true;
                    result.LastErrorCode = r.nErrorCode;
                }

                if (sShareName.Trim() == "")
                {
                    ApiKmInst.Result r = km.SetPrinter(IntPtr.Zero, false, sRemote, sPrinterName, "", "", false, "", false, "", 1);
                    if (r.nResult > 0 && r.nErrorCode == 0)
                        result.Status = true;
                    result.LastErrorCode = r.nErrorCode;
                }
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }

        /// <summary>
        /// Adds a comment to a given printer, retrieving the printer name and remote system.
        /// </summary>
        public HostResult SetComment(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName, string sComment)
        {
            // Sends the comment through SetPrinter with the trailing selector 2. The text is
            // passed as given; all other settings are empty or false.
            DebugOut.DbgOut("SetComment() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                ApiKmInst.Result r = km.SetPrinter(IntPtr.Zero, false, sRemote, sPrinterName, "", "", false, "", false, sComment, 2);
                if (r.nResult > 0 && r.nErrorCode == 0)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }

        /// <summary>
        /// Sets the port of a printer given a remote system, a printer name and a port name.
        /// </summary>
        public HostResult SetPrinterPort(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName, string sPortName)
        {
            // An empty port name is refused before the core is called, with Status false and
            // LastErrorCode 1796. Otherwise the port is sent with the trailing selector 3.
            DebugOut.DbgOut("SetPrinterPort() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                if (sPortName != "")
                {
                    ApiKmInst.Result r = km.SetPrinter(IntPtr.Zero, false, sRemote, sPrinterName, "", sPortName, false, "", false, "", 3);
                    if (r.nResult > 0 && r.nErrorCode == 0)
                        result.Status = true;
                    result.LastErrorCode = r.nErrorCode;
                }
                else
                {
                    result.Status = false;
                    result.LastErrorCode = 1796;
                }
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }
        
        /// <summary>
        /// Checks to see if the printer has the status monitor enabled.
        /// </summary>
        public HostResult IsStatusMonitorEnabled(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName)
        {
            // Reads the printer's StatusMonitor data value. sAddiInfo arrives quoted, so "enabled"
            // means it contains "1" including the quotes, which is how the value 1 written by
            // EnableStatusMonitor reads back.
            DebugOut.DbgOut("IsStatusMonitorEnabled() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                string sData = "";
                ApiKmInst.Result r = km.GetPrinterData(IntPtr.Zero, false, sRemote, sPrinterName, "StatusMonitor", sData);
                if (r.nErrorCode == 0 && r.nResult > 0 && r.sAddiInfo.Contains("\"1\""))
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }
        
        /// <summary>
        /// Enables the status monitor on a printer, given the printer name and remote system
        /// </summary>
        public HostResult EnableStatusMonitor(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName)
        {
            // Writes 1 to StatusMonitor. Success needs nResult above zero and nErrorCode 0.
            DebugOut.DbgOut("EnableStatusMonitor() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                ApiKmInst.Result r = km.SetPrinterData(IntPtr.Zero, false, sRemote, sPrinterName, "StatusMonitor", "1");
                if (r.nResult > 0 && r.nErrorCode == 0)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }

        /// <summary>
        /// Disables the status monitor for a given printer.
        /// </summary>
        public HostResult DisableStatusMonitor(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName)
        {
            // Writes 0 to StatusMonitor, which IsStatusMonitorEnabled then reads as disabled.
            DebugOut.DbgOut("DisableStatusMonitor() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                ApiKmInst.Result r = km.SetPrinterData(IntPtr.Zero, false, sRemote, sPrinterName, "StatusMonitor", "0");
                if (r.nResult > 0 && r.nErrorCode == 0)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }
        
        /// <summary>
        /// Sets the quick print tab according to the setting provided.
        /// </summary>
        public HostResult SetQuickPrintTab(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName, HostController.QPT opt)
        {
            // Turns the QPT choice into two printer data values, KxTabOptions and KxQPDefault, and
            // writes both. The pairs are: QPT_DEFAULT 1 and 0, QPT_QPT_ONLY 2 and 1,
            // QPT_BASIC_ONLY 0 and 0, QPT_BOTH_QPT_DEFAULT 1 and 1, QPT_BOTH_BASIC_DEFAULT 1 and
            // 0. QPT_DEFAULT and QPT_BOTH_BASIC_DEFAULT therefore write identical values.
            DebugOut.DbgOut("SetQuickPrintTab() Remote {0}\n", sRemote);

            int tabopt = 0;
            int defaults = 0;
            
            if (opt == HostController.QPT.QPT_DEFAULT)
            {
                DebugOut.DbgOut("QPT_DEFAULT\n");
                tabopt = 1;
                defaults = 0;
            }
            if (opt == HostController.QPT.QPT_QPT_ONLY)
            {
                DebugOut.DbgOut("QPT_QPT_ONLY\n");
                tabopt = 2;
                defaults = 1;
            }
            if (opt == HostController.QPT.QPT_BASIC_ONLY)
            {
                DebugOut.DbgOut("QPT_BASIC_ONLY\n");
                tabopt = 0;
                defaults = 0;
            }
            if (opt == HostController.QPT.QPT_BOTH_QPT_DEFAULT)
            {
                DebugOut.DbgOut("QPT_BOTH_QPT_DEFAULT\n");
                tabopt = 1;
                defaults = 1;
            }
            if (opt == HostController.QPT.QPT_BOTH_BASIC_DEFAULT)
            {
                DebugOut.DbgOut("QPT_BOTH_BASIC_DEFAULT\n");
                tabopt = 1;
                defaults = 0;
            }


            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                ApiKmInst.Result r = km.SetPrinterData(IntPtr.Zero, false, sRemote, sPrinterName, "KxTabOptions", tabopt.ToString());
                // The first write's result is overwritten, so Status and LastErrorCode reflect
                // only the KxQPDefault write.
                r = km.SetPrinterData(IntPtr.Zero, false, sRemote, sPrinterName, "KxQPDefault", defaults.ToString());

                if (r.nResult > 0 && r.nErrorCode == 0)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }
        
        /// <summary>
        /// Gets the settings for the quick print tab, in a remote system for a given printer.
        /// </summary>
        public HostResult GetQuickPrintTabSettings(string sRemote, string sUser, string sPassword, string sDomain, string sPrinter, ref ShowQuickPrintParams quickPrintParams)
        {
            // Reads back the two values SetQuickPrintTab writes and turns them into flags. The
            // flags are only ever set to true here, so fields the matched case does not touch keep
            // the caller's values. If either read fails, Status stays false and nothing is
            // changed; LastErrorCode is set on no path.
            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                ApiKmInst.Result r = km.GetPrinterData(IntPtr.Zero, false, sRemote, sPrinter, "KxTabOptions", "");
                ApiKmInst.Result r1 = km.GetPrinterData(IntPtr.Zero, false, sRemote, sPrinter, "KxQPDefault", "");

                if (r.nResult > 0 && r.nErrorCode == 0 && r1.nResult > 0 && r1.nErrorCode == 0)
                {
                    result.Status = true;
                    // Quoted pairs (KxTabOptions, KxQPDefault) map as follows: 1 and 0 show the
                    // tab; 0 and 1, or 0 and 0, set nothing; 2 with either value shows the tab,
                    // hides the others and makes it the default; 1 and 1 show it as the default.
                    // Any other pair, including unquoted or unexpected text, only shows the tab.
                    if (r.sAddiInfo == "\"1\"" && r1.sAddiInfo == "\"0\"")
                    {
                        quickPrintParams.ShowQuickPrintTab = true;
                    }
                    else if ((r.sAddiInfo == "\"0\"") && (r1.sAddiInfo == "\"1\""))
                    {
                    }
                    else if ((r.sAddiInfo == "\"2\"") && (r1.sAddiInfo == "\"1\""))
                    {
                        quickPrintParams.ShowQuickPrintTab = true;
                        quickPrintParams.HideOtherTabs = true;
                        quickPrintParams.SetQuickTabAsDefault = true;
                    }
                    else if ((r.sAddiInfo == "\"0\"") && (r1.sAddiInfo == "\"0\""))
                    {
                    }
                    else if ((r.sAddiInfo == "\"1\"") && (r1.sAddiInfo == "\"1\""))
                    {
                        quickPrintParams.ShowQuickPrintTab = true;
                        quickPrintParams.SetQuickTabAsDefault = true;
                    }
                    else if ((r.sAddiInfo == "\"2\"") && (r1.sAddiInfo == "\"0\""))
                    {
                        quickPrintParams.ShowQuickPrintTab = true;
                        quickPrintParams.HideOtherTabs = true;
                        quickPrintParams.SetQuickTabAsDefault = true;
                    }
                    else
                    {
                        quickPrintParams.ShowQuickPrintTab = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Remove a printer, given a remote system and printer name.
        /// </summary>
        public HostResult RemovePrinter(string sRemote, string sUser, string sPassword, string sDomain, string sPrinter)
        {
            DebugOut.DbgOut("RemovePrinter() Remote {0}\n", sRemote);
            // Keeps the driver when removing the printer.
            return RemovePrinter(sRemote, sUser, sPassword, sDomain, sPrinter, false);
        }

        /// <summary>
        /// Removes a printer from a remote system, optionally deleting its driver.
        /// </summary>
        public HostResult RemovePrinter(string sRemote, string sUser, string sPassword, string sDomain, string sPrinter, bool bDeleteDriver)
        {
            // Removes the queue through the core. bDeleteDriver is passed straight through, so the
            // core decides whether the driver goes as well. Success needs nResult above zero and
            // nErrorCode 0.
            DebugOut.DbgOut("RemovePrinter() Remote {0}\n", sRemote);
            
            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                ApiKmInst.Result r = km.RemovePrinter(false, sRemote, sPrinter, bDeleteDriver);
                if (r.nResult > 0 && r.nErrorCode == 0)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }

        /// <summary>
        /// Removes the driver from a machine, given a remote and driver name
        /// </summary>
        public HostResult RemovePrinterDriver(string sRemote, string sUser, string sPassword, string sDomain, string sModel, HostController.EEnvironment eEnv)
        {
            // Non-forced removal.
            return RemovePrinterDriver(sRemote, sUser, sPassword, sDomain, sModel, eEnv, false);
        }

        /// <summary>
        /// Maps the environment the same way InstallDriver does and passes bForceDelete through to
        /// the core. An environment of none sends an empty string.
        /// </summary>
        public HostResult RemovePrinterDriver(string sRemote, string sUser, string sPassword, string sDomain, string sModel, HostController.EEnvironment eEnv, bool bForceDelete)
        {
            DebugOut.DbgOut("RemovePrinterDriver() Remote {0} ForceDelete? {1}\n", sRemote, bForceDelete);
            string sEnv = "";
            if (eEnv == HostController.EEnvironment.x86 || eEnv == HostController.EEnvironment.Environment_wx86)
            { sEnv = ENVX86; } //"Windows NT x86";
            if (eEnv == HostController.EEnvironment.x64 || eEnv == HostController.EEnvironment.Environment_x64)
            { sEnv = ENVX64; } //"Windows x64";

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                ApiKmInst.Result r = km.RemovePrinterDriver(false, sRemote, sModel, sEnv, bForceDelete);
                if (r.nResult > 0 && r.nErrorCode == 0)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }

        #endregion
        #region KxpHandling
        /// <summary>
        /// Gets the profiles from a given kxp file.
        /// </summary>              
        public HostResult GetProfilesFromKxpFile(string sUser, string sPassword, string sDomain, string sModel, string sKxpFile, ref ArrayList alList)
        {
            // Reads profile names from the KXP file into the caller's alList in place. Each
            // non-blank name loses one character at each end, so a name in quotes comes out bare.
            // The rewrite runs even when the core call failed, and each entry must be a string for
            // the cast.
            DebugOut.DbgOut("GetProfilesFromKxpFile()\n");

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                // The core fills alList directly; the list is not cleared first.
                ApiKmInst.Result r = km.GetProfileList(sKxpFile, ref alList);

                for (int ncnt = 0; ncnt < alList.Count; ncnt++)
                { 
                    String sName = (String)alList[ncnt];
                    DebugOut.DbgOut(sName);
                    if (sName.Trim() != "")
                    {
                        sName = sName.Substring(1, sName.Length - 2);
                        alList[ncnt] = sName;
                    }
                        
                }

                if (r.nResult > 0 && r.nErrorCode == 0)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }

        /// <summary>
        /// Obtains the model out of a given KXP file
        /// </summary> 
        public HostResult GetModelFromKxpFile(string sUser, string sPassword, string sDomain, string sKxpFile, ref string sModel)
        {
            // sModel is filled by the core, then its surrounding quote characters are trimmed
            // whether or not the call succeeded. A model name in double quotes comes out bare.
            DebugOut.DbgOut("GetModelFromKxpFile()\n");

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                ApiKmInst.Result r = km.GetProfileModel(sKxpFile, ref sModel);
                
                sModel = sModel.TrimStart('"');
                sModel = sModel.TrimEnd('"');

                if (r.nResult > 0 && r.nErrorCode == 0)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }
        #endregion
       
        /// <summary>
        /// Parses a given inf file for a list of models
        /// </summary>
        public bool GetInfModels(string sInfFile, ref ArrayList alList)
        {
            // Returns true in every case. Whatever LoadModelList finds is written into alList, and
            // failures cannot be seen from the return value.
            KxInf kxInf = new KxInf();
            kxInf.LoadModelList(sInfFile, ref alList);
            return true;
        }

        /// <summary>
        /// Gets the manufacturer out of the given inf file.
        /// </summary>
        public string GetManufacturer(string sInfFile)
        {
            // A null or blank path returns an empty string without reading any file. Otherwise the
            // result is whatever KxInf writes, starting from empty.
            string sManu = "";
            KxInf kxInf = new KxInf();         
            if (sInfFile == null || sInfFile.Trim() =="")
            {                
                sManu = "";
            }
            else
            {
                kxInf.GetManufacturer(sInfFile, ref sManu);
            }

            return sManu;
        }
        
        /// <summary>
        /// Gets the inf version from a given inf file
        /// </summary>
        public string GetInfVersion(string sInfFile)
        {
            // A blank path returns "0". Otherwise the result is the text KxInf writes, which stays
            // empty if it writes nothing.
            string sManu = "";
            KxInf kxInf = new KxInf();
            if (sInfFile == null || sInfFile.Trim() == "")
            {                
                sManu = "0";
            }
            else
            {
                kxInf.GetInfVersion(sInfFile, ref sManu);
            }

            return sManu;
        }

        /// <summary>
        /// Gets the INF class out of a given INF file.
        /// </summary>
        public string GetInfClass(string sInfFile)
        {
            // A blank path returns an empty string. Otherwise the result is the class text KxInf
            // writes.
            string sManu = "";
            KxInf kxInf = new KxInf();
            if (sInfFile == null || sInfFile.Trim() == "")
            {
                sManu = "";
            }
            else
            {
                kxInf.GetInfClass(sInfFile, ref sManu);
            }

            return sManu;

        }

        /// <summary>
        /// Gets the INF display version out of a given INF file.
        /// </summary>
        public string GetInfDisplayVersion(string sInfFile)
        {
            // Starts at "0", so unlike GetInfVersion, a KxInf call that writes nothing still
            // yields "0".
            string sManu = "0";
            KxInf kxInf = new KxInf();
            if (sInfFile == null || sInfFile.Trim() == "")
            {                
                sManu = "0";
            }
            else
            {
                kxInf.GetDisplayVersion(sInfFile, ref sManu);
            }

            return sManu;
        }

        /// <summary>
        /// Builds a model key from the model name, leaving out the OEM words.
        /// </summary>
        public string GetModelKeyFromName(string sModelName)
        {
            // Splits on single spaces and drops every word that equals an OEM string, ignoring
            // case. The remaining words are joined with one space each and trimmed. With an OEM
            // list holding Brand, the name Brand Model 10 becomes Model 10. Consecutive spaces
            // produce empty words, which are kept, so doubled spaces stay inside the key.
            StringBuilder sbModelKey = new StringBuilder();

            string[] words = sModelName.Split(' ');

            foreach (string s in words)
            {
                bool bIsOEM = false;
                foreach (string sOem in alOemStrings)
                {
                    if (s.ToLower() == sOem.ToLower())
                    {
                        bIsOEM = true;
                    }

                }
                if (bIsOEM == false)
                {
                    sbModelKey.Append(s);
                    sbModelKey.Append(" ");
                }
            }
            string sKey = sbModelKey.ToString();
            string FS1020MFP = "FS-C1020MFP";
            FS1020MFP = FS1020MFP.ToLower();
            // The comparison ignores case and uses the trimmed key. The prefix is added in front
            // of sKey in its original casing, so the example above becomes "Jalrovik FS-C1020MFP".
            if (sKey.Trim().ToLower() == FS1020MFP)
            {
                sKey = "Jalrovik " + sKey;
            }
            return sKey.Trim();
        }

        public bool IsUPD(string sModelName) 
        {
            // True when sModelName equals any UPD list entry, ignoring case. An empty list gives
            // false, and a null sModelName throws on ToLower.
            bool isUpd = false;
            foreach (string s in alUpdList)
            {
                if (sModelName.ToLower() == s.ToLower())
                {
                    isUpd = true;
                }
            }
            
            return isUpd;
        }
        
        /// <summary>
        /// Asks the core to export the printer's device settings to a file whose path comes back in
        /// sAddiInfo. The file is loaded through NkxpHelper into six parts of deviceSettings and
        /// then deleted, unless debug output is on.
        /// </summary>
        public HostResult GetDeviceSettings(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName, ref DeviceSettingsObject deviceSettings)
        {
            HostResult result = new HostResult();            
            DebugOut.DbgOut("GetDeviceSettings()\n");

            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }
            
            if (km != null)
            {
                ApiKmInst.Result get_result = km.GetPrinterDataViaSdk(
                                                   IntPtr.Zero,
                                                   false,
                                                   sRemote,
                                                   sPrinterName);

                if (get_result.nResult > 0 && get_result.nErrorCode == 0)
                {
                    result.Status = true;
                    // The returned path is quoted, so the quotes are trimmed before NkxpHelper
                    // opens the file.
                    string temp = get_result.sAddiInfo;
                    temp = temp.TrimStart('"');
                    temp = temp.TrimEnd('"');
                    
                    try
                    {
                        NkxpHelper nkxpg = new NkxpHelper();
                        nkxpg.Init(temp);
                        // Init must come before Load, and Load before the six getters, which read
                        // from the loaded file.
                        nkxpg.Load();
                        deviceSettings.AdministratorSettingsObject = nkxpg.GetAdminstratorFeature();
                        deviceSettings.UserSettingObject = nkxpg.GetUserSettingsFeature();
                        deviceSettings.PdlSettingObject = nkxpg.GetPdlSettingsFeature();
                        deviceSettings.CompatibilitySettingObject = nkxpg.GetCompatibilitySettingsFeature();
                        deviceSettings.DeviceOptionObject = nkxpg.GetDeviceOptionsObject();
                        deviceSettings.PolicyManagerObject = nkxpg.GetPolicyManagerObject();

                        System.IO.FileInfo f = new System.IO.FileInfo(temp);
                        // With debug output on, the exported file is kept on disk for inspection.
                        if (!DebugOut.EnableDebug)
                        {

                            if (f.Exists)
                            {
                                f.Delete();
                            }
                        }
                        
                    }                    
                    catch (Exception)
                    {
                        // A load failure clears Status, but the value set below overwrites it.
                        result.Status = false;
                    }
                }

                // LastErrorCode is the only outcome signal the caller gets, because Status is set
                // to true below on every path.
                result.LastErrorCode = get_result.nErrorCode;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            // Always reported as success so that no error message is shown
            result.Status = true;

            return result;
        }

        /// <summary>
        /// Writes deviceSettings to a uniquely named .nkxp file under CommonApplicationData\temp,
        /// passes that path to the core, and then tries to delete the file. The outcome reaches the
        /// caller only through LastErrorCode, because Status is forced to true below.
        /// </summary>
        public HostResult SetDeviceSettings(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName, DeviceSettingsObject deviceSettings)
        {
            HostResult result = new HostResult();
            DebugOut.DbgOut("SetDeviceSettings()\n");

            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }
            
            if (km != null)
            {
                // A new GUID on each call keeps concurrent calls from writing to the same file
                // name.
                string filename = Guid.NewGuid().ToString() + ".nkxp";

                String tempDirPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                tempDirPath = tempDirPath + "\\temp";
                DirectoryInfo di = new DirectoryInfo(tempDirPath);
                // The temp folder is created on first use. CreateDirectory also creates any
                // missing parent folders.
                if (!di.Exists)
                {
                    System.IO.Directory.CreateDirectory(tempDirPath);
                }

                tempDirPath = tempDirPath + "\\" + filename;
                FileInfo fi = new FileInfo(tempDirPath);
                
                if (fi.Exists)
                    fi.Delete();
                
                // The file must exist before the core reads it, so it is created before the SDK
                // call.
                NkxpHelper.CreateNKXP(deviceSettings, tempDirPath);
		
                ApiKmInst.Result set_result = km.SetPrinterDataViaSdkNkxp(
                                                   IntPtr.Zero,
                                                   false,
                                                   sRemote,
                                                   sPrinterName, tempDirPath);

                if (set_result.nResult > 0 && set_result.nErrorCode == 0)
                    result.Status = true;
                
                
                // LastErrorCode is set from the core's answer. Status is overwritten to true
                // below.
                result.LastErrorCode = set_result.nErrorCode;

                if (fi.Exists)
                    fi.Delete();
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            // Always reported as success so that no error message is shown
            result.Status = true;

            return result;
        }

        /// <summary>
        /// Writes the value 0 as item 5 under the compatibility feature through the SDK. Success
        /// needs nResult above zero and nErrorCode 0.
        /// </summary>
        public HostResult ResetCompatibility(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName)
        {
            DebugOut.DbgOut("ResetCompatibility() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                string value = "0";
                ApiKmInst.Result r = km.SetPrinterDataViaSdk(IntPtr.Zero,
                                                            false,
                                                            sRemote,
                                                            sPrinterName,
                                                            ApiKmInst.EDriverMainFeature.eCompatibility,
                                                            (int)5,
                                                            value);

                if (r.nResult > 0 && r.nErrorCode == 0)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }
        
         
        /// <summary>
        /// bEnable becomes "1" or "0" and is written as item 1 under the device-option feature. The
        /// success rule is the usual nResult above zero with nErrorCode 0.
        /// </summary>
        public HostResult SetDeviceOptionHarddisk(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName, bool bEnable)
        {
            DebugOut.DbgOut("SetDeviceOptionHarddisk() Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                string value = "0";
                if(bEnable)
                    value = "1";
                ApiKmInst.Result r = km.SetPrinterDataViaSdk(IntPtr.Zero,
                                                            false,
                                                            sRemote,
                                                            sPrinterName,
                                                            ApiKmInst.EDriverMainFeature.eDeviceOption,
                                                            1,
                                                            value);

                if (r.nResult > 0 && r.nErrorCode == 0)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;
            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }
         

        /// <summary>
        /// The password check is a write through SetPrinterDataViaSdk under the administrator
        /// feature with item 22. Status is true when nErrorCode is 1, unlike the writes above that
        /// expect 0. LastErrorCode carries the core's code either way.
        /// </summary>
        public HostResult CheckDeviceSettingsAdministratorPassword(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName, string sDeviceSettingAdminPassword)
        {
            DebugOut.DbgOut("CheckDeviceSettingsAdministratorPassword () Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
                ApiKmInst.Result r = km.SetPrinterDataViaSdk(IntPtr.Zero,
                                                            false,
                                                            sRemote,
                                                            sPrinterName,
                                                            ApiKmInst.EDriverMainFeature.eAdministrator,
                                                            (int)22,
                                                            sDeviceSettingAdminPassword);

                if (r.nResult > 0 && r.nErrorCode == 1)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;

           }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }

        /// <summary>
        /// Same check as the administrator password with item 23 and the lock-settings password.
        /// Here too nErrorCode 1 means Status true.
        /// </summary>
        public HostResult CheckDeviceSettingsAdministratorLockSettingsPassword(string sRemote, string sUser, string sPassword, string sDomain, string sPrinterName, string sDeviceSettingLockSettingPassword)
        {
            DebugOut.DbgOut("CheckDeviceSettingsAdministratorLockSettingsPassword () Remote {0}\n", sRemote);

            HostResult result = new HostResult();
            HostControllerPool cp = HostControllerPool.Instance;
            ApiKmInst km = null;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(locker, ref lockTaken);
                km = cp.GetCore(sUser, sPassword, sDomain);
                if (km == null && !_appExit)
                {
                    cp.StartCore(sUser, sPassword, sDomain);
                    km = cp.GetCore(sUser, sPassword, sDomain);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            if (km != null)
            {
               
                ApiKmInst.Result r = km.SetPrinterDataViaSdk(IntPtr.Zero,
                                                            false,
                                                            sRemote,
                                                            sPrinterName,
                                                            ApiKmInst.EDriverMainFeature.eAdministrator,
                                                            (int)23,
                                                            sDeviceSettingLockSettingPassword);

                if (r.nResult > 0 && r.nErrorCode == 1)
                    result.Status = true;
                result.LastErrorCode = r.nErrorCode;

            }
            else
            {
                DebugOut.DbgOut(" Somehow the process is not started\n");
            }

            return result;
        }
    
        /// <summary>
        /// Determines the type of inf file given to the method.
        /// 
        /// 0 = INF_32|INF_64
        /// 3 = INF_INVALID
        /// 1 = INF_32
        /// 2 = INF_64        
        /// </summary>
        /// <param name="sInfFile">A string of the file location</param>
        public EEnvironment GetInfDriverType(string sInfFile)
        {
            // KxInf codes 0 and 3 both map to none, so a caller cannot tell a dual-architecture
            // INF from an invalid one. Any code not listed also gives none.
            KxInf kxInf = new KxInf();
            int temp = kxInf.GetInfDriverType(sInfFile);
            HostController.EEnvironment eEnv = HostController.EEnvironment.none;
            switch (temp)
            {
                case 0: eEnv = HostController.EEnvironment.none; break;
                case 3: eEnv = HostController.EEnvironment.none; break;
                case 1: eEnv = HostController.EEnvironment.x86; break;
                case 2: eEnv = HostController.EEnvironment.x64; break;
            }            
            return eEnv;
        }
        
        /// <summary>
        /// Determines the driver family of a given inf file this also covers the GD platform.
        /// 
        /// 0	=	KX
        /// 1	=	MINIPCL
        /// 2	=	MINIKPDL
        /// 3	=	KXPS
        /// 4	=	MINIXPS
        /// 5	=	FAX
        /// 6	=	GDI
        /// 7	=	GDIXPS
        /// 10	=	OTHERS
        /// </summary>
        public EDriverCategory GetInfDriverCategory(string sInfFile)
        {
            // Classifies in stages. A KX INF is eKX, refined by its first model name to eKXPS or
            // eFAX. Otherwise a mini-driver is classed by the first model's data file, .gpd as
            // eMINIPCL and .ppd as eMINIKPDL, and xps in the model name turns either into
            // eMINIXPS. If neither applies, a first model that KxInf reports as Gx gives eGX, or
            // eGXXPS when its name contains xps.
            HostController.EDriverCategory adc = HostController.EDriverCategory.eOTHER;
            KxInf kxInf = new KxInf();

            bool bIsKx = kxInf.IsKXDriver(sInfFile);

            if (bIsKx)
            {
                ArrayList modelList = new ArrayList();
                kxInf.LoadModelList(sInfFile, ref modelList);

                adc = HostController.EDriverCategory.eKX;

                // Only the first model in the INF decides the category; the other models are not
                // examined.
                if (modelList.Count > 0)
                {
                    string model = (string)modelList[0];
                    if (model.ToLower().Contains("xps"))
                    {
                        adc = HostController.EDriverCategory.eKXPS;
                    }
                    // The fax test runs after the xps test, so a first model whose name contains
                    // both words ends as eFAX.
                    if (model.ToLower().Contains("fax"))
                    {
                        adc = HostController.EDriverCategory.eFAX;
                    }
                }
                
            }            
            // A KX INF never reaches these later checks, because adc is no longer eOTHER.
            if (adc == HostController.EDriverCategory.eOTHER)
            {                
                if (kxInf.IsMiniDriver(sInfFile))
                {
                    ArrayList modelList = new ArrayList();
                    kxInf.LoadModelList(sInfFile, ref modelList);
                    adc = HostController.EDriverCategory.eOTHER;
                    if (modelList.Count > 0)
                    {
                        string model = (string)modelList[0];
                        string dataFile = "";
                        kxInf.GetInfDataFile(sInfFile, model, ref dataFile);
                        if (dataFile != "")
                        {
                            if (dataFile.ToLower().Contains(".gpd"))
                            {
                                adc = HostController.EDriverCategory.eMINIPCL;
                            }
                            // .ppd is tested after .gpd, so a data file name containing both ends
                            // as eMINIKPDL.
                            if (dataFile.ToLower().Contains(".ppd"))
                            {
                                adc = HostController.EDriverCategory.eMINIKPDL;
                            }
                        }
                    }
                    if (modelList.Count > 0)
                    {
                        string model = (string)modelList[0];
                        // The XPS refinement applies only when the data file matched one of the
                        // two mini types. A mini-driver whose data file matches neither stays
                        // eOTHER.
                        if ((adc == HostController.EDriverCategory.eMINIPCL || adc == HostController.EDriverCategory.eMINIKPDL) && model.ToLower().Contains("xps"))
                        {
                            adc = HostController.EDriverCategory.eMINIXPS;
                        }
                    }
                }
                else
                {
                    //Check for GDI Driver in these paths
                    ArrayList modelList = new ArrayList();
                    kxInf.LoadModelList(sInfFile, ref modelList);
                    if (modelList.Count > 0)
                    {
                        string model = (string)modelList[0];
                        // eGX needs KxInf to confirm the first model. An INF that is neither KX
                        // nor mini and has no models stays eOTHER.
                        if (kxInf.IsKxModelGx(sInfFile, model))
                        {
                            adc = HostController.EDriverCategory.eGX;
                            if (model.ToLower().Contains("xps"))
                            {
                                adc = HostController.EDriverCategory.eGXXPS;
                            }
                        }
                    }
                }
            }

            return adc;
        }

        /// <summary>
        /// This and the following Is and Get pairs pass straight through to a new KxInf. The Model
        /// or KxModel form takes an INF path and a model name, and the Mdx form takes a
        /// model-description file path. Nothing is cached between calls.
        /// </summary>
        public bool IsKxModelColor(string sInfFile, string sModelName)
        {
            bool result = false;
		
            KxInf kxInf = new KxInf();
            result = kxInf.IsKxModelColor(sInfFile, sModelName);

            return result;
        }

        /// <summary>
        /// Same answer as IsKxModelColor, taken from a model-description file instead of an INF
        /// entry.
        /// </summary>
        public bool IsMdxColor(string sMdxFile)
        {
            bool result = false;
		
            KxInf kxInf = new KxInf();
            result = kxInf.IsMdxColor(sMdxFile);

            return result;
        }

        /// <summary>
        /// Returns KxInf's answer unchanged; no check is made here on an empty path or model name.
        /// </summary>
        public bool IsKxModelJapanese(string sInfFile, string sModelName)
        {
            bool result = false;
		
            KxInf kxInf = new KxInf();
            result = kxInf.IsKxModelJapanese(sInfFile, sModelName);

            return result;
        }

        public bool IsMdxJapanese(string sMdxFile)
        {
            bool result = false;
		
            KxInf kxInf = new KxInf();
            result = kxInf.IsMdxJapanese(sMdxFile);

            return result;
        }


        /// <summary>
        /// The INF's minimum OS arrives as one integer with the major version in bits 8 to 15 and
        /// the minor version in bits 0 to 7. For example, 0x0601 gives major 6, minor 1 and
        /// eOsWin7, and 0x0502 gives eOsWin2k3. Pairs not listed, such as 6.2, give eNone.
        /// </summary>
        public EOS GetInfMinOs(string sInfFile)
        {
            EOS result = EOS.eNone;
		
            KxInf kxInf = new KxInf();
            int minos = kxInf.GetInfMinOs(sInfFile);

            int major = (minos >> 8) & 0xff;
            int minor = minos & 0xff;

            // Zero also yields major and minor of 0, which matches none of the later pairs, so
            // eAny stands.
            if (minos == 0)
            {
                result = EOS.eAny;
            }

            // Each test compares both parts and at most one pair can match, so the order of these
            // checks does not change the result.
            if ((major == 5) && (minor == 0))
            {
                result = EOS.eOsWin2k;
            }

            if ((major == 5) && (minor == 1))
            {
                result = EOS.eOsWinXp;
            }

            if ((major == 5) && (minor == 2))
            {
                result = EOS.eOsWin2k3;
            }

            if ((major == 6) && (minor == 0))
            {
                result = EOS.eOsWinVista;
            }

            if ((major == 6) && (minor == 1))
            {
                result = EOS.eOsWin7;
            }

            return result;
        }

        public bool IsKxModelSnmpSupport(string sInfFile, string sModelName)
        {
            bool result = false;
		
            KxInf kxInf = new KxInf();
            result = kxInf.IsKxModelSnmpSupport(sInfFile, sModelName);

            return result;
        }

        public bool IsMdxSnmpSupport(string sMdxFile)
        {
            bool result = false;
		
            KxInf kxInf = new KxInf();
            result = kxInf.IsMdxSnmpSupport(sMdxFile);

            return result;
        }

        /// <summary>
        /// The PDF version comes back as an integer from KxInf unchanged. The method starts at 0
        /// only as an initial value that the call overwrites.
        /// </summary>
        public int GetKxModelPdfVersion(string sInfFile, string sModelName)
        {
            int result = 0;
		
            KxInf kxInf = new KxInf();
            result = kxInf.GetModelPdfVersion(sInfFile, sModelName);

            return result;
        }

        public int GetMdxPdfVersion(string sMdxFile)
        {
            int result = 0;
		
            KxInf kxInf = new KxInf();
            result = kxInf.GetMdxPdfVersion(sMdxFile);
            return result;
        }

        /// <summary>
        /// Returns KxInf's flag unchanged.
        /// </summary>
        public bool IsModelGrayCheckCass1(string sInfFile, string sModelName)
        {
            bool result = false;
		
            KxInf kxInf = new KxInf();
            result = kxInf.IsModelGrayCheckCass1(sInfFile, sModelName);

            return result;
        }

        public bool IsMdxGrayCheckCass1(string sMdxFile)
        {
            bool result = false;
		
            KxInf kxInf = new KxInf();
            result = kxInf.IsMdxGrayCheckCass1(sMdxFile);

            return result;
        }

        /// <summary>
        /// Returns KxInf's user-login support flag for the INF entry unchanged.
        /// </summary>
        public bool IsModelSupportUserLogin(string sInfFile, string sModelName)
        {
            bool result = false;
            KxInf kxInf = new KxInf();
            result = kxInf.IsModelSupportUserLogin(sInfFile, sModelName);
            return result;
        }

        public bool IsMdxSupportUserLogin(string sMdxFile)
        {
            bool result = false;
            KxInf kxInf = new KxInf();
            result = kxInf.IsMdxSupportUserLogin(sMdxFile);
            return result;
        }

        public bool IsModelSupportJobAccountAndPanel(string sInfFile, string sModelName)
        {
            bool result = false;
            KxInf kxInf = new KxInf();
            result = kxInf.IsModelSupportJobAccountAndPanel(sInfFile, sModelName);
            return result;
        }

        public bool IsMdxSupportJobAccountAndPanel(string sMdxFile)
        {
            bool result = false;
            KxInf kxInf = new KxInf();
            result = kxInf.IsMdxSupportJobAccountAndPanel(sMdxFile);
            return result;
        }

        /// <summary>
        /// The length limit comes from KxInf; 0 is only the initial value, which the call replaces.
        /// </summary>
        public int GetModelUserLoginIDLength(string sInfFile, string sModelName)
        {
            int result = 0;
            KxInf kxInf = new KxInf();
            result = kxInf.GetModelUserLoginIDLength(sInfFile, sModelName);
            return result;
        }

        public int GetMdxUserLoginIDLength(string sMdxFile)
        {
            int result = 0;
            KxInf kxInf = new KxInf();
            result = kxInf.GetMdxUserLoginIDLength(sMdxFile);
            return result;
        }

        public bool IsModelDisableReverseOrder(string sInfFile, string sModelName)
        {
            bool result = false;
            KxInf kxInf = new KxInf();
            result = kxInf.IsModelDisableReverseOrder(sInfFile, sModelName);
            return result;
        }

        public bool IsMdxDisableReverseOrder(string sMdxFile)
        {
            bool result = false;
            KxInf kxInf = new KxInf();
            result = kxInf.IsMdxDisableReverseOrder(sMdxFile);
            return result;
        }

        public bool IsModelFrontPanel(string sInfFile, string sModelName)
        {
            bool result = false;
            KxInf kxInf = new KxInf();
            result = kxInf.IsModelFrontPanel(sInfFile, sModelName);
            return result;
        }

        public bool IsMdxFrontPanel(string sMdxFile)
        {
            bool result = false;
            KxInf kxInf = new KxInf();
            result = kxInf.IsMdxFrontPanel(sMdxFile);
            return result;
        }

        public bool IsModelJobEmailNotification(string sInfFile, string sModelName)
        {
            bool result = false;
            KxInf kxInf = new KxInf();
            result = kxInf.IsModelJobEmailNotification(sInfFile, sModelName);
            return result;
        }

        public bool IsMdxJobEmailNotification(string sMdxFile)
        {
            bool result = false;
            KxInf kxInf = new KxInf();
            result = kxInf.IsMdxJobEmailNotification(sMdxFile);
            return result;
        }


        public int GetModelExtUserLogin(string sInfFile, string sModelName)
        {
            int result = 0;
            KxInf kxInf = new KxInf();
            // The feature selectors 0x02, 0x03, 0x05 and 0x07 used here and below are passed to
            // GetModelFeature or GetMdxFeature. The returned integer is handed back unchanged,
            // except in the media-type pair.
            result = kxInf.GetModelFeature(sInfFile, sModelName, 0x02);
            return result;
        }

        public int GetMdxExtUserLogin(string sMdxFile)
        {
            int result = 0;
            KxInf kxInf = new KxInf();
            result = kxInf.GetMdxFeature(sMdxFile, 0x02);
            return result;
        }

        public int GetModelMaxUserName(string sInfFile, string sModelName)
        {
            int result = 0;
            KxInf kxInf = new KxInf();
            result = kxInf.GetModelFeature(sInfFile, sModelName, 0x03);
            return result;
        }

        public int GetMdxMaxUserName(string sMdxFile)
        {
            int result = 0;
            KxInf kxInf = new KxInf();
            result = kxInf.GetMdxFeature(sMdxFile, 0x03);
            return result;
        }

        public bool IsModelSupportDisableMediaType(string sInfFile, string sModelName)
        {
            bool result = false;
            KxInf kxInf = new KxInf();
            // Only an exact 1 counts as support. A result of 0, or any other value KxInf returns,
            // gives false.
            int temp = kxInf.GetModelFeature(sInfFile, sModelName, 0x07);
            if (temp == 1)
            {
                result = true;
            }
            return result;
        }

        public bool IsMdxSupportDisableMediaType(string sMdxFile)
        {
            bool result = false;
            KxInf kxInf = new KxInf();
            // Same rule for the model-description file: only a feature value of exactly 1 makes
            // the result true.
            int temp = kxInf.GetMdxFeature(sMdxFile, 0x07);
            if (temp == 1)
            {
                result = true;
            }
            return result;
        }

        public int GetModelSupportUserBox(string sInfFile, string sModelName)
        {
            int result = 0;
            KxInf kxInf = new KxInf();
            // Returns the selector's integer unchanged, so callers interpret the value themselves.
            result = kxInf.GetModelFeature(sInfFile, sModelName, 0x05);
            return result;
        }

        public int GetMdxSupportUserBox(string sMdxFile)
        {
            int result = 0;
            KxInf kxInf = new KxInf();
            result = kxInf.GetMdxFeature(sMdxFile, 0x05);
            return result;
        }
    }
}
