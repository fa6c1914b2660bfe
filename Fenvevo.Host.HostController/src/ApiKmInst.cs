/*
 * Drives printer, port, driver and profile management through a separate host installer program
 * rather than calling the system directly. The constructor starts the 32-bit or 64-bit host
 * program that sits beside this assembly, gives it a pipe name made distinct by a new GUID, and
 * records whether the gate reported success. Each public command method then builds one text
 * command, such as ADDPRN or ENUMPORTS, with quoted switches. It sends the command through that
 * same gate and turns the space-separated reply into a Result by way of ResultParser. When the
 * gate is not loaded, these methods send nothing and return a Result that still holds its defaults
 * of -1, 0 and an empty string. FreeApiLib, which Dispose also reaches, releases the gate by the
 * stored pipe name and clears the loaded flag, so command calls made after it do nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Fenvevo.Host.HostController
{
    /// <summary>
    /// Starts the host installer process and sends printer management commands to it.
    /// </summary>
    public class ApiKmInst : IDisposable
    {
        /// <summary>
        /// Gate for every command method: LoadApiLib sets it from the gate's own load result, and
        /// FreeApiLib resets it. While it is false, no command is built or sent, and callers get a
        /// default Result with nResult -1.
        /// </summary>
        private bool m_bGateLoaded;
        /// <summary>
        /// Created inside LoadApiLib with the stored credentials, then used for each ProcessCommand
        /// call and for the final FreeApiLib. It stays null if LoadApiLib throws before the
        /// constructor call runs.
        /// </summary>
        private KmApiGate m_oGate;

        /// <summary>
        /// Window handle kept from the constructor and passed to the gate when the host program is
        /// loaded. The hWnd parameters on the command methods are separate from this value.
        /// </summary>
        private nint m_hWnd;

        /// <summary>
        /// The domain, user ID and password are stored before LoadApiLib runs, because LoadApiLib
        /// passes them to the KmApiGate constructor.
        /// </summary>
        private string m_sDomain;

        private string m_sUserID;

        private string m_sPasswd;

        #region " Results Data Structure "

        /// <summary>
        /// Parsed reply of one host command. ResultParser fills it, and each command method copies
        /// it into the object it returns. An untouched instance (-1, 0, "") means the gate was not
        /// loaded or the reply could not be read as a number.
        /// </summary>
        public class Result
        {
            /// <summary>
            /// Per the method summaries: -1 means the command string was wrong, 0 means the API
            /// returned false and 1 means it returned true. It also stays -1 when parsing fails
            /// before this field is set.
            /// </summary>
            public int nResult;
            /// <summary>
            /// Second space-separated number in the reply. It stays 0 when the reply has fewer than
            /// two spaces.
            /// </summary>
            public int nErrorCode;
            /// <summary>
            /// Everything after the second space, spaces included, so that multi-word text such as
            /// a model name survives intact.
            /// </summary>
            public string sAddiInfo;

            public Result()
            {
                nResult = -1;
                nErrorCode = 0;
                sAddiInfo = "";
            }

            /// <summary>
            /// Restores the same three defaults that the constructor sets, so a reused object reads
            /// as "no result" again.
            /// </summary>
            public void ClearResult()
            {
                nResult = -1;
                nErrorCode = 0;
                sAddiInfo = "";
            }

            /// <summary>
            /// Copies the field values across; the string is shared by reference, which does no
            /// harm because strings are immutable. The command methods use this to move the parsed
            /// reply into the Result they return.
            /// </summary>
            public void Copy(Result rst)
            {
                nResult = rst.nResult;
                nErrorCode = rst.nErrorCode;
                sAddiInfo = rst.sAddiInfo;
            }
        }

        #endregion

        #region " Parameter's Enumerates"

        /// <summary>
        /// The numeric values are sent as text in the -n switch of the SDK get and set commands
        /// through an int cast, so eAdministrator goes out as -n "11".
        /// </summary>
        public enum EDriverMainFeature
        {
            eAdministrator = 11,
            eUser = 12,
            ePDL = 13,
            eCompatibility = 14,
            eDeviceOption = 15,
            eKMPM = 17,
        }

        /// <summary>
        /// Value codes that callers may pass as the int nValueName argument of the SDK methods,
        /// which sends them in the -db switch.
        /// </summary>
        public enum EAdministratorSettings
        {
            eCheckAdminPassword = 22,
            eCheckAdminLockSettingPassword = 23,
        }

        public enum ECompatibilitySettings
        {
            eResetCompatibility = 5,
        }

        /// <summary>
        /// Both members have the value 1, so they compare equal, and the same number reaches the
        /// host whichever name is used.
        /// </summary>
        public enum EKMPMSettings
        {
            eIsOn = 0x0001,
            ePlugOnOff = 0x0001,
        }

        /// <summary>
        /// The two codes are 1 and 100. Like the other settings enums, they are meant to be passed
        /// as plain ints to the SDK methods.
        /// </summary>
        public enum EDeviceOption
        {
            eHarddisk = 1,
            eHarddiskList = 100,
        }

        #endregion

        #region " Constructor/Destructor "
        /// <summary>
        /// Constructor
        /// </summary>
        public ApiKmInst(nint hWnd, string tszUserId, string tszPasswd, string tszDomain)
        {
            // All four values must be stored before the LoadApiLib call below, because that call
            // reads the handle and the credentials.
            m_hWnd = hWnd;
            m_sDomain = tszDomain;
            m_sUserID = tszUserId;
            m_sPasswd = tszPasswd;

            // Starts out unloaded so that a failing LoadApiLib, whose exceptions are caught,
            // leaves the instance in the "send nothing" state.
            m_bGateLoaded = false;

            // The host process is started here in the constructor, and the bool result is dropped.
            // Callers check IsGateLoaded to learn whether commands will be sent.
            LoadApiLib();

            // Marks the instance as live; FreeApiLib flips this to true once the gate is released.
            _disposed = false;
        }
        #endregion

        #region IDisposable Members

        // Track whether Dispose has been called.
        private bool _disposed = false;

        /// <summary>
        /// Standard dispose pattern: it frees the gate through Dispose(true) and then tells the GC
        /// that no finalizer work remains.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // Called after the release so that finalization is skipped only once cleanup has
            // actually run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleanup runs only when disposing is true and the instance has not been disposed yet.
        /// FreeApiLib sets _disposed, so a second Dispose, or a Dispose after a direct FreeApiLib,
        /// does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Get rid of managed resources.
                    FreeApiLib();

                }
            }
        }
        #endregion

        /// <summary>
        /// Bit flags for the dwOption argument, combined with OR. For example, 1|2|4 = 7 turns on
        /// force, copy and version check. The install methods test each bit separately with AND.
        /// </summary>
        public int KMOPT_FORCE_INSTALL = 0x00000001;
        public int KMOPT_COPY_FILES = 0x00000002;
        public int KMOPT_COPY_VERSION_CHECK = 0x00000004;

        /// <summary>
        /// Set to the generated pipe name once the gate's load call returns, whatever its result.
        /// It is needed later because FreeApiLib names the pipe to release. It stays empty if an
        /// exception happens before that assignment.
        /// </summary>
        private string _sPipeName = "";

        private object locker = new object();

        /// <summary>
        /// Starts the host installer process matching the OS bitness and connects to it through a named pipe.
        /// </summary>
        /// <returns></returns>
        public bool LoadApiLib()
        {
            // Both catch blocks keep the method from throwing. After an exception, m_bGateLoaded
            // keeps its earlier value, which is false when called from the constructor.
            try
            {
                // Takes the running assembly's full path and keeps everything up to and including
                // the last directory separator. For example, ...\bin\Host.dll becomes ...\bin\, so
                // the host executables are looked up beside this assembly.
                string dir = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
                string path32 = dir + "KmHostInst32.exe";
                string path64 = dir + "KmHostInst64.exe";

                // OS is 32-bit system.				
                if (KxApi.Get64ProcessType() == EWow64ProcessType.WOW64_SYSTEM)
                {
                    // The fixed prefix plus a fresh GUID gives every instance its own pipe name,
                    // so two instances do not share one pipe.
                    string sPipeName32 = "KmHostInst32" + System.Guid.NewGuid();
                    DebugOut.DbgOut("sPipeName " + sPipeName32);
                    // The gate receives the credentials kept by the constructor.
                    m_oGate = new KmApiGate(m_sUserID, m_sPasswd, m_sDomain);

                    // gate situation.					
                    m_bGateLoaded = m_oGate.LoadApiLib(m_hWnd, path32, sPipeName32);
                    // The name is kept only after the load call, so an exception inside that call
                    // leaves _sPipeName empty.
                    _sPipeName = sPipeName32;
                }
                else
                {
                    // OS is 64-bit system.
                    string sPipeName64 = "KmHostInst64" + System.Guid.NewGuid();
                    // This branch mirrors the 32-bit one but uses the 64-bit executable and its
                    // own pipe prefix.
                    m_oGate = new KmApiGate(m_sUserID, m_sPasswd, m_sDomain);

                    // gate situation.
                    m_bGateLoaded = m_oGate.LoadApiLib(m_hWnd, path64, sPipeName64);
                    // Stored for FreeApiLib, as in the 32-bit branch.
                    _sPipeName = sPipeName64;
                }
            }
            catch (System.ComponentModel.Win32Exception)
            { }
            catch (Exception e)
            {
                // Only non-Win32 exceptions are logged; Win32Exception is dropped without a trace.
                DebugOut.DbgOut(e.ToString());
            }
            // Reports the gate's load result, or false when an exception came before the
            // assignment.
            return m_bGateLoaded;
        }

        public void FreeApiLib()
        {
            // Releases the host connection by the name it was opened with, so it relies on
            // LoadApiLib having created m_oGate.
            m_oGate.FreeApiLib(_sPipeName);
            // Clearing the flag turns every later command method into a no-op that returns a
            // default Result.
            m_bGateLoaded = false;

            // Marks the instance disposed so that Dispose(true) does not call this a second time.
            _disposed = true;
        }

        /// <summary>
        /// Lets callers find out whether the constructor's load succeeded, since the constructor
        /// itself does not report it.
        /// </summary>
        public bool IsGateLoaded()
        {
            return m_bGateLoaded;
        }

        /// <summary>
        /// Read-only view of the pipe name chosen in LoadApiLib. It is empty if no name was
        /// assigned.
        /// </summary>
        public string PipeName
        {
            get
            {
                return _sPipeName;
            }
        }
        #region wrapping functions

        // These ALL functions are just the mapping of main api functions.

        private Result ResultParser(string sRawResult)
        {
            // The raw reply is expected to be "result error info", separated by spaces. Example:
            // "1 0 Model A" gives nResult 1, nErrorCode 0 and sAddiInfo "Model A". Example: "1 5"
            // (one space) gives nResult 1, and the error stays 0 with empty info. Example: "0" (no
            // space) gives nResult 0.
            DebugOut.DbgOut("ResultParser: " + sRawResult);

            Result result = new Result();
            // Any failure is swallowed, so fields set before the failure keep their values. "x 0
            // y" leaves nResult at -1. A null reply throws in IndexOf, is caught, and the whole
            // Result stays at its defaults.
            try
            {
                string sResult = "";
                string sErrorCode = "";
                string sAddiInfo = "";

                int nPos = 0;
                int nIndex = sRawResult.IndexOf(' ');

                if (nIndex >= 0)
                {
                    // Because nPos is still 0 here, the length nIndex takes exactly the characters
                    // before the first space.
                    sResult = sRawResult.Substring(nPos, nIndex);
                    result.nResult = Convert.ToInt32(sResult);

                    // Moves past the first space so the search below finds the second one.
                    nPos = nIndex + 1;
                    nIndex = sRawResult.IndexOf(' ', nPos);
                    if (nIndex >= 0)
                    {
                        // The length is nIndex - nPos, the span between the two spaces. In "1 23
                        // x", that covers the characters "23".
                        sErrorCode = sRawResult.Substring(nPos, nIndex - nPos);
                        result.nErrorCode = Convert.ToInt32(sErrorCode);

                        // Takes the rest of the string, including any further spaces.
                        sAddiInfo = sRawResult.Substring(nIndex + 1);
                        result.sAddiInfo = sAddiInfo;
                    }
                }
                else
                {
                    // legacy fuction did not have sAddInfo argument.
                    result.nResult = Convert.ToInt32(sRawResult);
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        // port functions
        public Result GenerateTcpIpPort(string wszRemote, string wszPortName, string wszIpAddr, string wszHostName, bool bUseHostName, bool bSimulation)
        {
            // Returned unchanged when the gate is not loaded, carrying the -1 default.
            Result result = new Result();
            // wszPortName must not be null, because Replace runs before the loaded check.
            string sPortName = wszPortName;
            // Each double quote in a value is replaced with the entity text, because every
            // argument is sent wrapped in double quotes and a raw quote would end the argument
            // early. Example: My "A" becomes My &#034;A&#034;.
            sPortName = sPortName.Replace("\"", "&#034;");	// af-1379

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                string sIpOrHostName = "";
                // The host name is used only when bUseHostName is set and wszHostName is
                // non-empty; otherwise the IP address goes out. Example: bUseHostName true with an
                // empty host name sends the IP address.
                if (bUseHostName)
                {
                    if (wszHostName != "")
                        sIpOrHostName = wszHostName;
                    else
                        sIpOrHostName = wszIpAddr;
                }
                else
                    sIpOrHostName = wszIpAddr;

                // The -r switch is added only for a non-empty remote name; a null or empty remote
                // means the command targets the local machine.
                if (wszRemote != null && wszRemote != "")
                    txtCommand = string.Format("ADDTCPPORT -r \"{0}\" -pt \"{1}\" -ip \"{2}\"", wszRemote, sPortName, sIpOrHostName);
                else
                    txtCommand = string.Format("ADDTCPPORT -pt \"{0}\" -ip \"{1}\"", sPortName, sIpOrHostName);

                // The simulation switch always comes last in this command.
                if (bSimulation)
                    txtCommand += " -sim";

                string strResult = "";
                // The gate writes the host's reply text into strResult by reference, and that text
                // is then parsed.
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                // Copying into the local result keeps the return path the same as the not-loaded
                // case.
                result.Copy(rst);
            }

            return result;
        }

        /// <summary>
        /// nResult = -1	: Command string is wrong.
        /// nResult =  0	: API function returns FALSE value (fail).
        /// nResult =  1	: API function returns TRUE value (success).
        /// </summary>
        /// <param name="wszRemote"></param>
        /// <param name="wszPortName"></param>
        /// <param name="bSimulation"></param>
        /// <returns></returns>
        public Result GenerateLocalPort(string wszRemote, string wszPortName, bool bSimulation)
        {
            // The Result defaults here also cover the not-loaded path.
            Result result = new Result();
            string sPortName = wszPortName;
            // A quote in the port name is replaced so it cannot end the quoted -pt argument early.
            // The name must not be null.
            sPortName = sPortName.Replace("\"", "&#034;");	// af-1379

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                // Without a remote name, the command is just ADDLOCALPORT -pt "name".
                if (wszRemote != null && wszRemote != "")
                    txtCommand = string.Format("ADDLOCALPORT -r \"{0}\" -pt \"{1}\"", wszRemote, sPortName);
                else
                    txtCommand = string.Format("ADDLOCALPORT -pt \"{0}\"", sPortName);

                // -sim is appended after the port switch when simulation is requested.
                if (bSimulation)
                    txtCommand += " -sim";

                string strResult = "";
                // The reply comes back through strResult and is parsed below.
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);
            }

            return result;
        }

        // OS version functions
        public Result GetOSVersion(string wszRemote)
        {
            Result result = new Result();

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                if (wszRemote != null && wszRemote != "")
                    txtCommand = string.Format("GETOSVERSION2 -r \"{0}\"", wszRemote);
                else
                    txtCommand = string.Format("GETOSVERSION2 -r \"{0}\"", "127.0.0.1");

                string strResult = "";
                // The reply format is the usual one, so any version text ends up in sAddiInfo.
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);
            }
            return result;
        }

        public Result TestKxSvc(string wszRemote)
        {
            // Logged before the loaded check so that each call leaves a trace.
            DebugOut.DbgOut("TestKxSvc\n");

            Result result = new Result();

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                if (wszRemote != null && wszRemote != "")
                    txtCommand = string.Format("STARTSVCTEST -r \"{0}\"", wszRemote);
                else
                    txtCommand = string.Format("STARTSVCTEST -r \"{0}\"", "127.0.0.1");

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);
            }
            else
            {
                // The only command method that logs the not-loaded case; the returned Result still
                // holds its defaults.
                DebugOut.DbgOut("TestKxSvc: Process not started\n");
            }

            return result;
        }

        // Plugin Functions
        public Result IsPluginOn(string sRemote, string sPrinterName, string sPlugClass)
        {
            Result result = new Result();

            string txtCommand = "";

            string sPName = sPrinterName;
            // Only the printer name is escaped; sPlugClass is inserted into -m as given.
            sPName = sPName.Replace("\"", "&#034;");	// af-1379

            if (m_bGateLoaded)
            {
                // The plug class is sent in the -m switch, after the printer name.
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("ISPLUGON -r \"{0}\" -p \"{1}\" -m \"{2}\"", sRemote, sPName, sPlugClass);
                else
                    txtCommand = string.Format("ISPLUGON -p \"{0}\" -m \"{1}\"", sPName, sPlugClass);

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);
            }
            return result;
        }

        /// <summary>
        /// Same shape as IsPluginOn, except that the plugin DLL name goes in -plugdll.
        /// </summary>
        public Result EnablePlugin(string sRemote, string sPrinterName, string sPlugDll)
        {
            Result result = new Result();

            string txtCommand = "";

            string sPName = sPrinterName;
            // The printer name must not be null, because the escape runs before the loaded check.
            sPName = sPName.Replace("\"", "&#034;");	// af-1379

            if (m_bGateLoaded)
            {
                // sPlugDll is inserted without escaping.
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("ENABLEPLUGIN -r \"{0}\" -p \"{1}\" -plugdll \"{2}\"", sRemote, sPName, sPlugDll);
                else
                    txtCommand = string.Format("ENABLEPLUGIN -p \"{0}\" -plugdll \"{1}\"", sPName, sPlugDll);

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);
            }
            return result;
        }

        public Result DisablePlugin(string sRemote, string sPrinterName, string sPlugClass)
        {
            Result result = new Result();

            string txtCommand = "";

            // Same escaping as the other plugin calls, done ahead of the gate check.
            string sPName = sPrinterName;
            sPName = sPName.Replace("\"", "&#034;");	// af-1379

            if (m_bGateLoaded)
            {
                // Uses the same switches as IsPluginOn, with the DISABLEPLUGIN verb.
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("DISABLEPLUGIN -r \"{0}\" -p \"{1}\" -m \"{2}\"", sRemote, sPName, sPlugClass);
                else
                    txtCommand = string.Format("DISABLEPLUGIN -p \"{0}\" -m \"{1}\"", sPName, sPlugClass);

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);
            }
            return result;
        }

        // color page count functions
        public Result IsColorPageCountEnabled(string sRemote, string sPrinterName)
        {
            Result result = new Result();

            string txtCommand = "";

            string sPName = sPrinterName;
            // Quotes in the printer name are replaced before it is placed inside the quoted -p
            // argument.
            sPName = sPName.Replace("\"", "&#034;");

            if (m_bGateLoaded)
            {

                // Without a remote name, the command carries only the -p switch.
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("ISCOLORPAGECOUNTENABLED -r \"{0}\" -p \"{1}\"", sRemote, sPName);
                else
                    txtCommand = string.Format("ISCOLORPAGECOUNTENABLED -p \"{0}\"", sPName);

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);
            }

            return result;
        }

        public Result EnableColorPageCount(string sRemote, string sPrinterName)
        {
            Result result = new Result();

            string txtCommand = "";

            string sPName = sPrinterName;
            // The same escape rule applies as in IsColorPageCountEnabled.
            sPName = sPName.Replace("\"", "&#034;");

            if (m_bGateLoaded)
            {

                // ENABLECOLORPAGE takes only the remote and printer switches.
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("ENABLECOLORPAGE -r \"{0}\" -p \"{1}\"", sRemote, sPName);
                else
                    txtCommand = string.Format("ENABLECOLORPAGE -p \"{0}\"", sPName);

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);
            }
            return result;
        }

        public Result DisableColorPageCount(string sRemote, string sPrinterName)
        {
            Result result = new Result();

            string txtCommand = "";

            string sPName = sPrinterName;
            // Escaped for the same reason as in the other color page calls.
            sPName = sPName.Replace("\"", "&#034;");

            if (m_bGateLoaded)
            {

                // DISABLECOLORPAGE takes the same arguments as ENABLECOLORPAGE.
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("DISABLECOLORPAGE -r \"{0}\" -p \"{1}\"", sRemote, sPName);
                else
                    txtCommand = string.Format("DISABLECOLORPAGE -p \"{0}\"", sPName);

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);
            }
            return result;
        }

        /// <summary>
        /// nResult = -1	: Command string is wrong.
        /// nResult =  0	: API function returns FALSE value (fail).
        /// nResult =  1	: API function returns TRUE value (success).
        /// </summary>
        /// <param name="sRemote"></param>
        /// <returns></returns>
        public Result IsServerSupportRPC(string sRemote)
        {
            Result result = new Result();

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("CHECKRPC -r \"{0}\"", sRemote);
                else
                    txtCommand = string.Format("CHECKRPC -r \"{0}\"", "127.0.0.1");

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                // The extra log lines appear only for a positive result; a failed or unparsed
                // reply logs only the raw text in ResultParser.
                if (rst.nResult > 0)
                {
                    DebugOut.DbgOut("CHECKRPC _sPipeName {0}\n", _sPipeName);
                    DebugOut.DbgOut("CHECKRPC m_nErrorCode returns {0}\n", rst.nErrorCode);
                    DebugOut.DbgOut("CHECKRPC m_tszResult returns {0}\n", rst.sAddiInfo);
                }
            }

            return result;
        }

        /// <summary>
        /// Escaping is skipped here: the INF path, model name and environment are inserted as
        /// given.
        /// </summary>
        public Result IsDriverInstalled(string sRemote, string sInfFile, string sModelName, string sEnvironment, int nVersion)
        {
            Result result = new Result();
            string txtCommand = "";
            if (m_bGateLoaded)
            {
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("ISDRIVERINSTALLED -r \"{0}\" -i \"{1}\" -d \"{2}\"", sRemote, sInfFile, sModelName);
                else
                    txtCommand = string.Format("ISDRIVERINSTALLED -i \"{0}\" -d \"{1}\"", sInfFile, sModelName);

                // The version switch is added only together with a non-empty environment. Example:
                // environment "Windows x64" with version 3 appends -env "Windows x64" -v3. With an
                // empty environment, no version switch is added.
                if (sEnvironment != "")
                {
                    string sTemp = "";
                    sTemp = string.Format(" -env \"{0}\"", sEnvironment);
                    txtCommand += sTemp;

                    // Only the versions 0, 2 and 3 map to a switch; any other number adds nothing.
                    switch (nVersion)
                    {
                        case 0:
                            txtCommand += " -v0";
                            break;
                        case 2:
                            txtCommand += " -v2";
                            break;
                        case 3:
                            txtCommand += " -v3";
                            break;
                    }
                }

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                // These log lines run whatever the result, so failures also leave their error code
                // in the debug output.
                DebugOut.DbgOut("ISDRIVERINSTALLED m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("ISDRIVERINSTALLED m_tszResult returns {0}\n", rst.sAddiInfo);
            }
            return result;
        }

        /// <summary>
        /// nResult = -1	: Command string is wrong.
        /// nResult =  0	: API function returns FALSE value (fail).
        /// nResult =  1	: API function returns TRUE value (success).
        /// </summary>				
        /// <param name="sRemote"></param>
        /// <param name="sEnvironment"></param>
        /// <param name="alDrivers"></param>
        /// <returns></returns>
        public Result EnumDrivers(string sRemote, string sEnvironment, ref ArrayList alDrivers)
        {
            // alDrivers is left untouched when the gate is not loaded.
            Result result = new Result();
            string txtCommand = "";
            if (m_bGateLoaded)
            {
                // The device class is fixed to "Printer" in the -c switch.
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("ENUMDRIVERS -r \"{0}\" -c \"{1}\"", sRemote, "Printer");
                else
                    txtCommand = string.Format("ENUMDRIVERS -c \"{0}\"", "Printer");

                // The -env switch is added only for a non-empty environment.
                if (sEnvironment != "")
                {
                    string sTemp = "";
                    sTemp = string.Format(" -env \"{0}\"", sEnvironment);
                    txtCommand += sTemp;
                }

                ArrayList alRefDrivers = new ArrayList();
                string strResult = "";
                // This overload also collects list output into alRefDrivers, a fresh list that the
                // gate fills.
                m_oGate.ProcessCommand(txtCommand, ref strResult, alRefDrivers, true);

                // A shallow clone is assigned to the ref parameter, so the caller's variable
                // points to a new list and any list it held before is not modified.
                alDrivers = (ArrayList)alRefDrivers.Clone();

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                // Logged after parsing, whether or not the enumeration succeeded.
                DebugOut.DbgOut("ENUMDRIVERS m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("ENUMDRIVERS m_tszResult returns {0}\n", rst.sAddiInfo);

            }
            return result;
        }

        /// <summary>
        /// nResult = -1	: Command string is wrong.
        /// nResult =  0	: API function returns FALSE value (fail).
        /// nResult =  1	: API function returns TRUE value (success).
        /// </summary>				
        /// <param name="sRemote"></param>
        /// <param name="sInfFile"></param>
        /// <param name="alPrinters"></param>
        /// <returns></returns>
        public Result EnumPrinters(string sRemote, string sInfFile, ref ArrayList alPrinters)
        {
            // Escaping is skipped here: sInfFile goes into -i as given.
            Result result = new Result();
            string txtCommand = "";
            if (m_bGateLoaded)
            {
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("ENUMDEVICES -r \"{0}\" -c \"{1}\" -i \"{2}\"", sRemote, "Printer", sInfFile);
                else
                    txtCommand = string.Format("ENUMDEVICES -c \"{0}\" -i \"{1}\"", "Printer", sInfFile);

                ArrayList alRefDevices = new ArrayList();
                string strResult = "";
                // The device entries arrive in alRefDevices, a fresh local list.
                m_oGate.ProcessCommand(txtCommand, ref strResult, alRefDevices, true);

                // The caller's reference is replaced by a clone, as in EnumDrivers.
                alPrinters = (ArrayList)alRefDevices.Clone();

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                DebugOut.DbgOut("ENUMDEVICES m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("ENUMDEVICES m_tszResult returns {0}\n", rst.sAddiInfo);

            }
            return result;

        }

        /// <summary>
        /// nResult = -1	: Command string is wrong.
        /// nResult =  0	: API function returns FALSE value (fail).
        /// nResult =  1	: API function returns TRUE value (success).
        /// </summary>
        /// <param name="sRemote"></param>
        /// <param name="alPorts"></param>
        /// <returns></returns>
        public Result EnumPorts(string sRemote, ref ArrayList alPorts)
        {
            Result result = new Result();
            string txtCommand = "";
            if (m_bGateLoaded)
            {
                // The local form is the bare verb ENUMPORTS, with no switches at all.
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("ENUMPORTS -r \"{0}\"", sRemote);
                else
                    txtCommand = string.Format("ENUMPORTS");

                // A fresh list receives the port entries from the gate.
                ArrayList alRefPorts = new ArrayList();
                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult, alRefPorts, true);

                // Replaces the caller's list reference; nothing is assigned when the gate is not
                // loaded.
                alPorts = (ArrayList)alRefPorts.Clone();

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                DebugOut.DbgOut("ENUMPORTS m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("ENUMPORTS m_tszResult returns {0}\n", rst.sAddiInfo);
            }
            return result;

        }

        /// <summary>
        /// nResult = -1	: Command string is wrong.
        /// nResult =  0	: API function returns FALSE value (fail).
        /// nResult =  1	: API function returns TRUE value (success).
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="bSimulation"></param>
        /// <param name="sRemote"></param>
        /// <param name="sInfFile"></param>
        /// <param name="sDriverName"></param>
        /// <param name="sEnvironment"></param>
        /// <param name="nVersion"></param>
        /// <returns></returns>
        public Result InstallDriverByApi(nint hWnd, bool bSimulation, string sRemote,
            string sInfFile, string sDriverName, string sEnvironment, int nVersion)
        {
            // The default options are KMOPT_COPY_FILES | KMOPT_COPY_VERSION_CHECK = 2 | 4 = 6,
            // which appends -cpy -verchk without -f.
            return InstallDriverByApi(hWnd, bSimulation, sRemote, sInfFile, sDriverName, sEnvironment, nVersion,
                (KMOPT_COPY_FILES | KMOPT_COPY_VERSION_CHECK));
        }

        public Result InstallDriverByApi(nint hWnd, bool bSimulation, string sRemote,
            string sInfFile, string sDriverName, string sEnvironment, int nVersion, int dwOption)
        {
            // None of the driver arguments are quote-escaped here.
            Result result = new Result();
            string txtCommand = "";
            if (m_bGateLoaded)
            {
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("ADDDRV -r \"{0}\" -i \"{1}\" -d \"{2}\"", sRemote, sInfFile, sDriverName);
                else
                    txtCommand = string.Format("ADDDRV -i \"{0}\" -d \"{1}\"", sInfFile, sDriverName);

                // The -env switch is added only when the environment is non-empty.
                if (sEnvironment != "")
                {
                    string sTemp = "";
                    sTemp = string.Format(" -env \"{0}\"", sEnvironment);
                    txtCommand += sTemp;
                }

                // Unlike IsDriverInstalled, the version switch here does not depend on the
                // environment. Values other than 0, 2 and 3 add nothing.
                switch (nVersion)
                {
                    case 0:
                        txtCommand += " -v0";
                        break;
                    case 2:
                        txtCommand += " -v2";
                        break;
                    case 3:
                        txtCommand += " -v3";
                        break;
                }

                // The switches follow in a fixed order: -f, -cpy, -verchk, then -sim. Example:
                // dwOption 7 with simulation appends -f -cpy -verchk -sim.
                if ((dwOption & KMOPT_FORCE_INSTALL) == KMOPT_FORCE_INSTALL)
                    txtCommand += " -f";

                if ((dwOption & KMOPT_COPY_FILES) == KMOPT_COPY_FILES)
                    txtCommand += " -cpy";

                if ((dwOption & KMOPT_COPY_VERSION_CHECK) == KMOPT_COPY_VERSION_CHECK)
                    txtCommand += " -verchk";

                if (bSimulation)
                    txtCommand += " -sim";

                string strResult = "";
                // The reply goes through the same parse-and-copy path as every other command.
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                DebugOut.DbgOut("ADDDRV m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("ADDDRV m_tszResult returns {0}\n", rst.sAddiInfo);

            }
            return result;
        }


        public Result InstallPrinterByApi(nint hWnd, bool bSimulation, string sRemote, string sInfFile,
            string sPrinterName, string sDriverName, string sPortName, bool bShared,
            string sShareName, bool bDefault, string sComment, int dwOption)
        {
            // sPrinterName, sShareName, sComment and sPortName must all be non-null, because each
            // is escaped before the loaded check.
            Result result = new Result();

            string sPName = sPrinterName;
            string sShName = sShareName;
            string sCmt = sComment;
            string sPtName = sPortName; // af-1734

            sPName = sPName.Replace("\"", "&#034;");	// af-1379
            sShName = sShName.Replace("\"", "&#034;");	// af-1379
            sCmt = sCmt.Replace("\"", "&#034;");	// af-1379
            sPtName = sPtName.Replace("\"", "&#034;");

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                // The driver name goes into -d without escaping; the printer and port names use
                // their escaped copies.
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("ADDPRN -r \"{0}\" -d \"{1}\" -p \"{2}\" -pt \"{3}\"", sRemote, sDriverName, sPName, sPtName);
                else
                    txtCommand = string.Format("ADDPRN -d \"{0}\" -p \"{1}\" -pt \"{2}\"", sDriverName, sPName, sPtName);

                // Only the force and copy bits are mapped here; the KMOPT_COPY_VERSION_CHECK bit
                // adds no switch for ADDPRN.
                if ((dwOption & KMOPT_FORCE_INSTALL) == KMOPT_FORCE_INSTALL)
                    txtCommand += " -f";

                if ((dwOption & KMOPT_COPY_FILES) == KMOPT_COPY_FILES)
                    txtCommand += " -cpy";

                // The INF file is sent only when non-empty, after the option switches.
                if (sInfFile != "")
                {
                    string sTemp = "";
                    sTemp = string.Format(" -i \"{0}\"", sInfFile);
                    txtCommand += sTemp;
                }

                // The share name is added only when bShared is set; with bShared false, any share
                // name given is ignored.
                if (bShared)
                {
                    string sTemp = "";
                    sTemp = string.Format(" -sh \"{0}\"", sShName);
                    txtCommand += sTemp;
                }

                // The empty test uses the original comment, and the escaped copy is the one sent.
                // An empty comment leaves out -cmt.
                if (sComment != "")
                {
                    string sTemp = "";
                    sTemp = string.Format(" -cmt \"{0}\"", sCmt);
                    txtCommand += sTemp;
                }

                // -df follows the share and comment switches, and -sim is appended after it.
                if (bDefault)
                {
                    string sTemp = " -df";
                    txtCommand += sTemp;
                }

                if (bSimulation)
                    txtCommand += " -sim";

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                // Only the additional info text is logged for this command.
                DebugOut.DbgOut("ADDPRN m_tszResult returns {0}\n", rst.sAddiInfo);
            }
            return result;
        }

        public Result GetPrinterInfo(nint hWnd, bool bSimulation,
            string sRemote, string sPrinterName, ref string sRawData)
        {
            Result result = new Result();

            string sPName = sPrinterName;
            // The printer name must not be null, because it is escaped before the loaded check.
            sPName = sPName.Replace("\"", "&#034;");	// af-1379

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("GETPRNINFO -r \"{0}\" -p \"{1}\"", sRemote, sPName);
                else
                    txtCommand = string.Format("GETPRNINFO -p \"{0}\"", sPName);

                // Simulation is the only optional switch for GETPRNINFO.
                if (bSimulation)
                    txtCommand += " -sim";

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                // sRawData receives the info text only when the result is positive and the error
                // code is 0. Otherwise the caller's string keeps whatever value it had.
                if (rst.nResult > 0 && rst.nErrorCode == 0)
                {
                    sRawData = rst.sAddiInfo;
                }

                DebugOut.DbgOut("GETPRNINFO m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("GETPRNINFO m_tszResult returns {0}\n", rst.sAddiInfo);
            }
            return result;
        }

        public Result SetPrinter(nint hWnd, bool bSimulation,
            string sRemote, string sPrinterName, string sExistingPrinterName,
            string sPortName, bool bShared, string sShareName,
            bool bDefault, string sComment)
        {
            // Passes 0 as the option, which SetPrinter sends as -opt "0".
            return SetPrinter(hWnd, bSimulation, sRemote, sPrinterName, sExistingPrinterName,
                sPortName, bShared, sShareName, bDefault, sComment, 0);
        }

        public Result SetPrinter(nint hWnd, bool bSimulation,
            string sRemote, string sPrinterName, string sExistingPrinterName,
            string sPortName, bool bShared, string sShareName,
            bool bDefault, string sComment, int nOption)
        {
            // All five text arguments are escaped before the gate check, so none may be null.
            Result result = new Result();

            string sOldName = sExistingPrinterName;
            string sPName = sPrinterName;
            string sShName = sShareName;
            string sCmt = sComment;
            string sPtName = sPortName;

            sOldName = sOldName.Replace("\"", "&#034;");	// af-1379
            sPName = sPName.Replace("\"", "&#034;");	// af-1379
            sShName = sShName.Replace("\"", "&#034;");	// af-1379
            sCmt = sCmt.Replace("\"", "&#034;");	// af-1379
            sPtName = sPtName.Replace("\"", "&#034;");	// af-1379

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                // The new printer name is the one sent in -p; the current name, if any, follows in
                // -oldp.
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("SETPRN -r \"{0}\" -p \"{1}\"", sRemote, sPName);
                else
                    txtCommand = string.Format("SETPRN -p \"{0}\"", sPName);

                // A non-empty existing name adds -oldp, which names the printer being changed.
                if (sOldName != "")
                {
                    string sTemp = "";
                    sTemp = string.Format(" -oldp \"{0}\"", sOldName);
                    txtCommand += sTemp;
                }

                // The share switch depends only on bShared, as in InstallPrinterByApi.
                if (bShared)
                {
                    string sTemp = "";
                    sTemp = string.Format(" -sh \"{0}\"", sShName);
                    txtCommand += sTemp;
                }

                // The test uses the original comment, and the escaped copy is the one sent.
                if (sComment != "")
                {
                    string sTemp = "";
                    sTemp = string.Format(" -cmt \"{0}\"", sCmt);
                    txtCommand += sTemp;
                }

                if (bDefault)
                {
                    string sTemp = " -df";
                    txtCommand += sTemp;
                }

                // The port switch comes after -df and is sent only for a non-empty port name.
                if (sPortName != "")
                {
                    string sTemp = "";
                    sTemp = string.Format(" -pt \"{0}\"", sPtName);
                    txtCommand += sTemp;
                }

                if (bSimulation)
                    txtCommand += " -sim";

                {
                    // This block runs unconditionally, so -opt is always the last switch and
                    // carries the number in quotes. Example: nOption 2 appends -opt "2".
                    string sTemp = "";
                    sTemp = string.Format(" -opt \"{0}\"", nOption);
                    txtCommand += sTemp;
                }

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                DebugOut.DbgOut("SETPRN m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("SETPRN m_tszResult returns {0}\n", rst.sAddiInfo);
            }
            return result;
        }

        public Result GetPrinterData(nint hWnd, bool bSimulation, string sRemote,
            string sPrinterName, string sValueName, string sValue)
        {
            // The same default Result covers the not-loaded path.
            Result result = new Result();

            string sPName = sPrinterName;
            // Only the printer name is escaped; the value name is inserted as given.
            sPName = sPName.Replace("\"", "&#034;");	// af-1379

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("GETPRNDATA -r \"{0}\" -p \"{1}\"", sRemote, sPName);
                else
                    txtCommand = string.Format("GETPRNDATA -p \"{0}\"", sPName);

                // The -db switch names the value to read and is sent only when non-empty.
                if (sValueName != "")
                {
                    string sTemp = "";
                    sTemp = string.Format(" -db \"{0}\"", sValueName);
                    txtCommand += sTemp;
                }

                // Simulation, when requested, is the last switch.
                if (bSimulation)
                    txtCommand += " -sim";

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                DebugOut.DbgOut("GETPRNDATA m_nErrorCode returns {0}\n", rst.nErrorCode);
                // Any value the host returns shows up in sAddiInfo and in this log line.
                DebugOut.DbgOut("GETPRNDATA m_tszResult returns {0}\n", rst.sAddiInfo);
            }
            return result;
        }

        public Result SetPrinterData(nint hWnd, bool bSimulation, string sRemote,
            string sPrinterName, string sValueName, string sValue)
        {
            Result result = new Result();

            string sPName = sPrinterName;
            // The printer name must not be null; sValueName and sValue are sent without escaping.
            sPName = sPName.Replace("\"", "&#034;");	// af-1379

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("SETPRNDATA -r \"{0}\" -p \"{1}\"", sRemote, sPName);
                else
                    txtCommand = string.Format("SETPRNDATA -p \"{0}\"", sPName);

                // -db and -dbv are each independent: an empty name or an empty value simply leaves
                // that switch out.
                if (sValueName != "")
                {
                    string sTemp = "";
                    sTemp = string.Format(" -db \"{0}\"", sValueName);
                    txtCommand += sTemp;
                }

                if (sValue != "")
                {
                    string sTemp = "";
                    sTemp = string.Format(" -dbv \"{0}\"", sValue);
                    txtCommand += sTemp;
                }

                if (bSimulation)
                    txtCommand += " -sim";

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                DebugOut.DbgOut("SETPRNDATA m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("SETPRNDATA m_tszResult returns {0}\n", rst.sAddiInfo);
            }


            return result;
        }

        public Result SetPrinterDataViaSdkNkxp(nint hWnd, bool bSimulation,
            string sRemote, string sPrinterName, string sNKXP)
        {
            Result result = new Result();

            string sPName = sPrinterName;
            // The printer name is escaped; the NKXP path is inserted as given.
            sPName = sPName.Replace("\"", "&#034;");	// af-1379

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("SETPRNDATASDK -r \"{0}\" -p \"{1}\"", sRemote, sPName);
                else
                    txtCommand = string.Format("SETPRNDATASDK -p \"{0}\"", sPName);

                // The -kxpfile switch is always appended, even when sNKXP is empty.
                string sTemp = "";
                sTemp = string.Format(" -kxpfile \"{0}\"", sNKXP);

                txtCommand += sTemp;

                // Simulation is appended after the file switch.
                if (bSimulation)
                    txtCommand += " -sim";

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                DebugOut.DbgOut("SETPRNDATA m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("SETPRNDATA m_tszResult returns {0}\n", rst.sAddiInfo);
            }


            return result;
        }

        public Result SetPrinterDataViaSdk(nint hWnd, bool bSimulation, string sRemote,
            string sPrinterName, EDriverMainFeature eMain, int nValueName, string sValue)
        {
            Result result = new Result();

            string sPName = sPrinterName;
            // The printer name is escaped before the gate check, so it must not be null.
            sPName = sPName.Replace("\"", "&#034;");	// af-1379

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("SETPRNDATASDK -r \"{0}\" -p \"{1}\"", sRemote, sPName);
                else
                    txtCommand = string.Format("SETPRNDATASDK -p \"{0}\"", sPName);

                // eMain
                string sTemp = "";
                // The enum is sent as its number. For example, ECompatibility (14) sends -n "14".
                sTemp = string.Format(" -n \"{0}\"", (int)eMain);
                txtCommand += sTemp;


                sTemp = "";
                // The value code is always sent. Example: nValueName 5 (eResetCompatibility) sends
                // -db "5".
                sTemp = string.Format(" -db \"{0}\"", nValueName);
                txtCommand += sTemp;

                // The -dbv switch appears only for a non-empty value.
                if (sValue != "")
                {
                    sTemp = "";
                    sTemp = string.Format(" -dbv \"{0}\"", sValue);
                    txtCommand += sTemp;
                }

                if (bSimulation)
                    txtCommand += " -sim";

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                // The reply is logged after parsing.
                DebugOut.DbgOut("SETPRNDATA m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("SETPRNDATA m_tszResult returns {0}\n", rst.sAddiInfo);
            }
            return result;
        }

        public Result GetPrinterDataViaSdk(nint hWnd, bool bSimulation, string sRemote,
            string sPrinterName, EDriverMainFeature eMain, int nValueName, string sValue)
        {
            // Builds the same switch sequence as SetPrinterDataViaSdk, but under the GETPRNDATASDK
            // verb.
            Result result = new Result();

            string sPName = sPrinterName;
            sPName = sPName.Replace("\"", "&#034;");	// af-1379

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("GETPRNDATASDK -r \"{0}\" -p \"{1}\"", sRemote, sPName);
                else
                    txtCommand = string.Format("GETPRNDATASDK -p \"{0}\"", sPName);

                // eMain
                string sTemp = "";
                // The main feature number goes into -n, as in the set variant.
                sTemp = string.Format(" -n \"{0}\"", (int)eMain);
                txtCommand += sTemp;


                sTemp = "";
                sTemp = string.Format(" -db \"{0}\"", nValueName);
                txtCommand += sTemp;

                // An optional value is still passed in -dbv when one is given.
                if (sValue != "")
                {
                    sTemp = "";
                    sTemp = string.Format(" -dbv \"{0}\"", sValue);
                    txtCommand += sTemp;
                }

                if (bSimulation)
                    txtCommand += " -sim";

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                // Any read-back value is left in sAddiInfo of the returned Result.
                Result rst = ResultParser(strResult);
                result.Copy(rst);

                DebugOut.DbgOut("GETPRNDATASDK m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("GETPRNDATASDK m_tszResult returns {0}\n", rst.sAddiInfo);
            }
            return result;
        }

        public Result GetPrinterDataViaSdk(nint hWnd, bool bSimulation, string sRemote, string sPrinterName)
        {
            // This overload asks the host to write the printer's data to a new file instead of
            // reading a single value.
            Result result = new Result();

            string sPName = sPrinterName;
            sPName = sPName.Replace("\"", "&#034;");	// af-1379

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                // af-1523
                string commonAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                // The folder is created only when the gate is loaded, so that the -kxpfile path
                // below points into an existing directory.
                string tempDir = System.IO.Path.Combine(commonAppData, "temp");
                if (!System.IO.Directory.Exists(tempDir))
                    System.IO.Directory.CreateDirectory(tempDir);

                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("GETPRNDATASDK -r \"{0}\" -p \"{1}\"", sRemote, sPName);
                else
                    txtCommand = string.Format("GETPRNDATASDK -p \"{0}\"", sPName);

                string sTemp = "";
                // A new GUID per call gives every request its own file name, such as
                // <temp>\<guid>.nkxp.
                System.Guid myGuid = System.Guid.NewGuid();
                // The backslash in the format string joins the folder and the file name.
                sTemp = string.Format(" -kxpfile \"{0}\\{1}.nkxp\"", tempDir, myGuid.ToString());
                txtCommand += sTemp;

                if (bSimulation)
                    txtCommand += " -sim";

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                // The Result returned from the reply is the method's only output.
                Result rst = ResultParser(strResult);
                result.Copy(rst);

                DebugOut.DbgOut("GETPRNDATASDK m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("GETPRNDATASDK m_tszResult returns {0}\n", rst.sAddiInfo);
            }

            return result;
        }

        public Result ImportProfile(nint hWnd, bool bSimulation, string sRemote,
            string sPrinterName, string sKxpFile)
        {
            Result result = new Result();

            string sPName = sPrinterName;
            // The printer name is escaped; the KXP file path is inserted as given.
            sPName = sPName.Replace("\"", "&#034;");	// af-1379

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("ADDPROF -r \"{0}\" -p \"{1}\" -kxpfile \"{2}\"", sRemote, sPName, sKxpFile);
                else
                    txtCommand = string.Format("ADDPROF -p \"{0}\" -kxpfile \"{1}\"", sPName, sKxpFile);

                // -sim is the only optional switch for this command.
                if (bSimulation)
                    txtCommand += " -sim";

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                DebugOut.DbgOut("ADDPROF m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("ADDPROF m_tszResult returns {0}\n", rst.sAddiInfo);
            }
            return result;
        }

        public Result SetDefaultProfile(nint hWnd, bool bSimulation, string sRemote,
            string sPrinterName, string sKxpFile, string sDefaultProfile, bool bSkipDeviceSetting)
        {
            Result result = new Result();

            string sPName = sPrinterName;
            // The printer name is escaped; the KXP path and the profile name are inserted as
            // given.
            sPName = sPName.Replace("\"", "&#034;");	// af-1379

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("SETDEFPROF -r \"{0}\" -p \"{1}\" -kxpfile \"{2}\" -pd \"{3}\"", sRemote, sPName, sKxpFile, sDefaultProfile);
                else
                    txtCommand = string.Format("SETDEFPROF -p \"{0}\" -kxpfile \"{1}\" -pd \"{2}\"", sPName, sKxpFile, sDefaultProfile);

                // -sim, when present, comes before -skipds.
                if (bSimulation)
                    txtCommand += " -sim";

                // -skipds is appended last when device settings should be skipped.
                if (bSkipDeviceSetting)
                    txtCommand += " -skipds";

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                DebugOut.DbgOut("SETDEFPROF m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("SETDEFPROF m_tszResult returns {0}\n", rst.sAddiInfo);
            }

            return result;
        }

        public Result GetProfileModel(string sKxpFile, ref string sModel)
        {
            Result result = new Result();

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                // This command names no printer or remote machine; it reads only the given KXP
                // file.
                txtCommand = string.Format("GETMODELNAMEFROMKXP -kxpfile \"{0}\"", sKxpFile);

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                // sModel is set only for a positive result with error code 0; otherwise the
                // caller's value stays as it was.
                if (rst.nResult > 0 && rst.nErrorCode == 0)
                {
                    sModel = rst.sAddiInfo;
                }

                DebugOut.DbgOut("GETMODELNAMEFROMKXP m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("GETMODELNAMEFROMKXP m_tszResult returns {0}\n", rst.sAddiInfo);
            }

            return result;
        }

        public Result GetProfileList(string sKxpFile, ref ArrayList alProfList)
        {
            Result result = new Result();

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                // The format ends with a space after the closing quote, which is sent as part of
                // the command.
                txtCommand = string.Format("GETPROFLISTFROMKXP -kxpfile \"{0}\" ", sKxpFile);

                ArrayList alProfList2 = new ArrayList();
                string strResult = "";
                // The profile names are collected into a fresh local list.
                m_oGate.ProcessCommand(txtCommand, ref strResult, alProfList2, true);

                // The caller's reference is replaced by a shallow clone; nothing is assigned when
                // the gate is not loaded.
                alProfList = (ArrayList)alProfList2.Clone();

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                DebugOut.DbgOut("GETPROFLISTFROMKXP m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("GETPROFLISTFROMKXP m_tszResult returns {0}\n", rst.sAddiInfo);
            }

            return result;
        }

        public Result RemovePrinter(
            bool bSimulation, string sRemote, string sPrinterName, bool bDeleteDriver)
        {
            Result result = new Result();

            string sPName = sPrinterName;
            // The printer name is escaped before the loaded check, so it must not be null.
            sPName = sPName.Replace("\"", "&#034;");	// af-1379

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("RMVPRN -r \"{0}\" -p \"{1}\"", sRemote, sPName);
                else
                    txtCommand = string.Format("RMVPRN -p \"{0}\"", sPName);

                // -sim comes before -f, and -f is the switch that bDeleteDriver sets.
                if (bSimulation)
                    txtCommand += " -sim";

                if (bDeleteDriver)
                    txtCommand += " -f";

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                DebugOut.DbgOut("RMVPRN m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("RMVPRN m_tszResult returns {0}\n", rst.sAddiInfo);
            }
            return result;
        }

        public Result RemovePrinterDriver(bool bSimulation, string sRemote, 
            string sDriverName, string sEnvironment, bool bForce)
        {
            Result result = new Result();

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                // The driver name is inserted without escaping.
                if (sRemote != null && sRemote != "")
                    txtCommand = string.Format("RMVDRV -r \"{0}\" -d \"{1}\"", sRemote, sDriverName);
                else
                    txtCommand = string.Format("RMVDRV -d \"{0}\"", sDriverName);

                // A non-empty environment also adds a fixed -v3; there is no version argument
                // here.
                if (sEnvironment != "")
                {
                    string sTemp = "";
                    sTemp = string.Format(" -env \"{0}\" -v3", sEnvironment);
                    txtCommand += sTemp;
                }

                if (bSimulation)
                    txtCommand += " -sim";

                // -rmdp is always sent. Force adds -f in front of it, which gives -f -rmdp.
                if (bForce)
                    txtCommand += " -f -rmdp";
                else
                    txtCommand += " -rmdp";

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);

                Result rst = ResultParser(strResult);
                result.Copy(rst);

                DebugOut.DbgOut("RMVDRV m_nErrorCode returns {0}\n", rst.nErrorCode);
                DebugOut.DbgOut("RMVDRV m_tszResult returns {0}\n", rst.sAddiInfo);
            }
            return result;
        }

        // remote function
        /// <summary>
        /// Sends the quit command to the host installer process.
        /// </summary>
        /// <returns></returns>
        public bool SHUTDOWN()
        {
            // False on every path; the parsed reply is discarded, so callers learn nothing about
            // the outcome from the return value.
            bool result = false;

            string txtCommand = "";
            if (m_bGateLoaded)
            {
                // QUIT is sent with no switches.
                txtCommand = string.Format("QUIT");

                string strResult = "";
                m_oGate.ProcessCommand(txtCommand, ref strResult);
                // The reply is parsed only for its debug log line. m_bGateLoaded keeps its value,
                // so marking the instance unloaded is still left to FreeApiLib.
                ResultParser(strResult);
            }

            return result;
        }
        #endregion
    }
}
