/*
 * Wraps HostController calls for the printer upgrade wizard. Each host-facing method looks up the
 * stored login details for the named host and passes them, with an architecture environment, to
 * the singleton HostController; it then hands back a status flag, a list, an object or an error
 * code. The hostinf field is shared state that most methods reload before use, but
 * AdditionalDriverList reads it without reloading, so it depends on the HostName constructor or an
 * earlier call. The INF helpers take only a path. checkForDriver and checkForAddlDriver combine
 * getPrinterModels and parseAndconvert with entries in a PrinterUpgradeParam to decide whether a
 * driver on a host is acceptable; the second also reports each failure in a warning box.
 */
using System;
using System.Linq;
using System.Collections;
using System.Windows.Forms;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Host.Applications.PrinterUpgradeWizard;
using log4net;
using Fenvevo.Host.HostController;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard
{
    class PrinterUpgradeController
    {
        bool started = false;
        int started_errorcode;
        /// <summary>
        /// Login details of the host looked up last. The HostName constructor and most host-facing
        /// methods overwrite it, while AdditionalDriverList reads it as it stands.
        /// </summary>
        HostLoginInfo hostinf = new HostLoginInfo();
       
        /// <summary>
        /// All log output of this class goes to the log4net logger named "fenvevo.log".
        /// </summary>
        ILog logger = log4net.LogManager.GetLogger("fenvevo.log");
      
       // Empty Constructor
        public PrinterUpgradeController()
        {
             
            
        }

      
       //check host authorization with given username and password
        public bool IsHostAuthorized(string HostName)
        {
            //Get the password from central place
            hostinf = Fenvevo.Host.Applications.HostInfo.HostInfoManager.Instance.GetHostLoginInfo(HostName);
            // Authorization is checked with the stored user name, password and domain for this
            // host, and only the Status flag of the HostResult reaches the caller.
            HostResult result = HostController.HostController.Instance.IsAuthorized(HostName,hostinf.UserName,hostinf.Password,hostinf.Domain);
            return result.Status;
        }


        /// <summary>
        /// Loads the host's login details up front, which AdditionalDriverList relies on because it
        /// does not load them itself.
        /// </summary>
        public PrinterUpgradeController(string HostName)
        {
            logger.Debug("PrinterUpgradeController(string HostName) " + HostName);
            hostinf = Fenvevo.Host.Applications.HostInfo.HostInfoManager.Instance.GetHostLoginInfo(HostName);
        }
        public bool Ishost32bit(string HostName)
        {
            bool retValue = false;
            hostinf = Fenvevo.Host.Applications.HostInfo.HostInfoManager.Instance.GetHostLoginInfo(HostName);
            // GetSystemInfo fills this object, and sOsType is read only when the call reports
            // success.
            OSINFO OSINFO = new OSINFO();
            Host.HostController.HostResult result = HostController.HostController.Instance.GetSystemInfo(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, OSINFO);

            if (result.Status)
            {
                // The comparison is exact and case-sensitive: "X86-based PC" gives true, while
                // "x64-based PC" or any other text leaves the default false.
                if (OSINFO.sOsType == "X86-based PC")
                {
                    retValue = true;
                }
                
                if (OSINFO.sOsType == "x64-based PC") 
                {
                    retValue = false;
                } 
                
                logger.Debug("PrinterUpgradeController: Ishost32 bit" + OSINFO.sOsType + retValue.ToString());
                return retValue;
            }
            // A failed GetSystemInfo also returns false, so a false result covers both a 64-bit
            // host and a host whose type could not be read.
            logger.Debug("PrinterUpgradeController:Hostname Ostype no information");
            return retValue;
        }



        /* This method is to get the additional driver list */
        public DriverList AdditionalDriverList(string HostName, string drivertype)
        {
            DriverList list = new DriverList();
            HostResult result = new HostResult();

            // The additional drivers are those of the other architecture: "x86" asks for x64
            // drivers and "x64" for wx86 ones. Any other value makes no call and returns an empty list.
            if (drivertype == "x86")
            {
                result = HostController.HostController.Instance.EnumDrivers(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, HostController.HostController.EEnvironment.Environment_x64, ref list);
            }
            if (drivertype == "x64")
            {
                result = HostController.HostController.Instance.EnumDrivers(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, HostController.HostController.EEnvironment.Environment_wx86, ref list);
            }

            // The HostResult is only logged, and the list is returned even when enumeration
            // failed, possibly empty.
            logger.Debug("PrinterUpgradeController:Additonladriver lsit" + result.ToString());
            return list;
        }

        public bool IsRPCsupported(string HostName)
        {
            //Get the password from central place
            hostinf = Fenvevo.Host.Applications.HostInfo.HostInfoManager.Instance.GetHostLoginInfo(HostName);
            // Same credential lookup as IsHostAuthorized, and again only the Status flag is
            // returned.
            HostResult result = HostController.HostController.Instance.IsServerSupportRPC(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain);
            return result.Status;
        }
        /// <summary>
        /// Returns the filled DriverObject when the host reports the driver installed in the chosen
        /// environment, otherwise null, so callers must check for null before use.
        /// </summary>
        public DriverObject IsDriverInstalled(string HostName, string DriverName, bool Drivertype)
        {
            //Get the password from central place
            HostResult result;
            DriverObject installedObj = new DriverObject();
            hostinf = Fenvevo.Host.Applications.HostInfo.HostInfoManager.Instance.GetHostLoginInfo(HostName);

            // true (32-bit) selects the wx86 environment, false the x64 one.
            if (Drivertype == true)
            {
              //Get the Driver status whether it is Installed or not
                result = HostController.HostController.Instance.GetInstalledDriverInfo(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, DriverName, HostController.HostController.EEnvironment.Environment_wx86, ref installedObj);



            }
            else
            {
               //Get the Driver status whether it is Installed or not
                result = HostController.HostController.Instance.GetInstalledDriverInfo(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, DriverName, HostController.HostController.EEnvironment.Environment_x64, ref installedObj);
            }

            // LastErrorCode goes into the log, because a failure reaches the caller only as null.
            logger.Debug("PrinterUpgradeController:IsDriverInstalled" + HostName + "  " + DriverName + "  " + Drivertype.ToString() + result.LastErrorCode);

         //In case of driver installed it returns success else error
            if(result.Status)
            {
                return installedObj;
            }

            return null; 
           
        }

      // Call Host to get the driver list in host
        public DriverList DriverList(string HostName, string drivertype)
        {
            DriverList list = new DriverList();
            HostResult result = new HostResult();
            hostinf = Fenvevo.Host.Applications.HostInfo.HostInfoManager.Instance.GetHostLoginInfo(HostName);

            // Same-architecture counterpart of AdditionalDriverList: "x86" enumerates wx86 drivers
            // and "x64" enumerates x64 drivers. Any other string makes no call and returns the
            // empty list.
            if(drivertype == "x86")
            {
                result = HostController.HostController.Instance.EnumDrivers(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, HostController.HostController.EEnvironment.Environment_wx86, ref list);
            }
            if (drivertype == "x64")
            {
                result = HostController.HostController.Instance.EnumDrivers(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, HostController.HostController.EEnvironment.Environment_x64, ref list);
            }
            logger.Debug("PrinterUpgradeController:DriverList" + HostName + "  " + drivertype.ToString() + result.LastErrorCode);
            return list;
        }

        //Get the queue name in the given machine
        public PrinterList PrinterList(string HostName)
        {
            PrinterList list = new PrinterList();
            hostinf = Fenvevo.Host.Applications.HostInfo.HostInfoManager.Instance.GetHostLoginInfo(HostName);
            // The EnumPrinters result is not inspected, so a failed call returns the list as
            // EnumPrinters left it.
            HostController.HostController.Instance.EnumPrinters(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, ref list);
            return list;
        }

        //Get the driver version from the inf file
        public string checkVersion(string Path, string HostName)
        {

            // GetInfVersion runs twice, once for this log line and once for the return value; no
            // host or credentials are involved.
            logger.Debug("PrinterUpgradeController:IsDriverInstalled" + HostName + "  " + Path + " " + HostController.HostController.Instance.GetInfVersion(Path));
            return HostController.HostController.Instance.GetInfVersion(Path);
           
            
            
        }

        //Get the 32/64 bit driver type from the inf file
        public HostController.HostController.EEnvironment checkDriverType(string Path)
        {

            // Reads the driver architecture from the INF at Path without contacting any host.
            HostController.HostController.EEnvironment retValue = HostController.HostController.Instance.GetInfDriverType(Path);
            return retValue;
        }
       //driver installation
        public int DriverInstallation(string HostName, string DriverName, string INFpath, string Drivertype,bool force)
        {
            hostinf = Fenvevo.Host.Applications.HostInfo.HostInfoManager.Instance.GetHostLoginInfo(HostName);
            HostResult hostErrorCode = new HostResult();
            // Only the exact string "x86" takes this branch; every other value installs with the
            // x64 environment.
            if (Drivertype == "x86")
            {
                hostErrorCode = HostController.HostController.Instance.InstallDriver(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, DriverName, INFpath, HostController.HostController.EEnvironment.Environment_wx86,force);
            }
            else 
            {
                hostErrorCode = HostController.HostController.Instance.InstallDriver(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, DriverName, INFpath, HostController.HostController.EEnvironment.Environment_x64,force);
            }
            logger.Debug("PrinterUpgradeController:DriverInstallation" + HostName + "  " + DriverName + "  " + Drivertype.ToString() + hostErrorCode.LastErrorCode);
            // Returns the raw LastErrorCode from InstallDriver rather than a status flag, leaving
            // the caller to interpret the code.
            return hostErrorCode.LastErrorCode;
            
        }



        /* This method is used to get the printer model from the inf file.
         * THIS IS ONLY FOR INF FILE.
         */


        public ArrayList getPrinterModels(string InfPath)
        {
            ArrayList list = new ArrayList();
            // GetInfModels fills the list by reference with the models found in the INF; the check
            // methods below compare each entry's ToString with a driver name.
            HostController.HostController.Instance.GetInfModels( InfPath, ref list);
            logger.Debug("PrinterUpgradeController:getPrinterModels" + InfPath + "  " + list.Count.ToString());
            return list;
        }


        /* This method is used to check whether the drvier in available in host machine
         * Check driver version and environment type also.
         */

        public bool checkForDriver(int i, HostController.HostController.EEnvironment Env, string Name, int[] local_vno, PrinterUpgradeParam parameters, string filepath)
        {
            // Searches host i's driver entries for the first one whose DriverName equals Name.
            // That entry alone decides the result, later entries with the same name are not
            // examined, and no match returns false. i must be a valid index into HostPropertyList,
            // and local_vno must hold at least four parts.
            bool bFlag = false;
            for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
            {
                if (Name == parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName)
                {
                    // The environment is compared by its enum name as text, so Driver_Bit_Type
                    // must hold exactly that name for the check to pass.
                    if (Env.ToString() != parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Bit_Type)
                    {
                        return false;
                    }
                    // The INF at filepath is parsed afresh on each call, and a model equal to
                    // DriverName marks the entry supported.
                    ArrayList list = getPrinterModels(filepath);
                    for (int k = 0; k < list.Count; k++)
                    {
                        if (list[k].ToString() == parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName)
                        {
                           parameters.HostPropertyList[i].Printer_DriverParam[j].IsDriverSupported = true;
                            bFlag = true;
                            break;
                        }
                    }
                    
                      /* if the printer model name is not available in all selected inf file dispaly the message
                         */
                    if (!bFlag)
                    {
                        // When the INF lists no such model, the entry is flagged unsupported and
                        // false is returned. The warning is logged only when the INF path for the
                        // host's bit type is empty; Bit_Type true selects the 32-bit path.
                        parameters.HostPropertyList[i].Printer_DriverParam[j].IsDriverSupported = false;
                        if (parameters.HostPropertyList[i].Bit_Type == true)
                        {
                            if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath == null || parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath == "")
                            {
                                logger.Debug("PrinterUpgradeController:checkForDriver 32 " + StringResource.StringResources.warning_msg4);

                            }
                        }
                        else
                        {
                            if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 == null || parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 == "")
                            {
                                  logger.Debug("PrinterUpgradeController:checkForDriver 64 " + StringResource.StringResources.warning_msg4);
                            }
                        }
                        return false;
                    }
                    // The host version is read from the 64-bit field for an x64 INF when a step
                    // filled it, else from the 32-bit field. Both arrays are read at indexes 0 to 3,
                    // so each version needs at least three dot-separated parts; a missing fourth
                    // part reads as 0.
                    string hostVersion = Env == HostController.HostController.EEnvironment.x64 && parameters.HostPropertyList[i].Printer_DriverParam[j].INF_Driver_Version64bit != null
                        ? parameters.HostPropertyList[i].Printer_DriverParam[j].INF_Driver_Version64bit : parameters.HostPropertyList[i].Printer_DriverParam[j].INF_Driver_Version32bit;
                    int[] HostDriverVer = parseAndconvert(hostVersion);
                    bool bFlag1 = false;
                    for (int k = 0; k <= 3; k++)
                    {
                        logger.Debug("PrinterUpgradeController:checkForDriver" + HostDriverVer[k].ToString() +"  "+ local_vno[k].ToString());
                        if (local_vno[k] > HostDriverVer[k])
                        {
                            bFlag1 = true;
                            break;
                        }
                        else if (local_vno[k] == HostDriverVer[k]) //Modified for 101926 
                        {
                            bFlag1 = true;
                        }
                        else if (local_vno[k] < HostDriverVer[k]) //Modified for 101926
                        {
                            bFlag1 = false;
                            if (local_vno[k] < HostDriverVer[k] && (k == 0 || k == 1))
                                break;
                        }
                    }
                    // A false comparison returns false either way; the nested checks only add a
                    // log line when neither INF path is set.
                    if (!bFlag1)
                    {
                        //Modified for PR 102319
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath == null || parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath == "")
                        {
                            if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 == null || parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 == "")
                            {
                                logger.Debug("PrinterUpgradeController:checkForDriver false" + Name + "--------" + parameters.HostPropertyList[i].HostName + "------" + parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName);
                                return false;
                            }
                        }
                    }
                    return bFlag1;

                }
            }
            return false;
        }



        /* This method is used to check whether the additional driver in available in host machine
         * Check driver version and environment type also.
         */

        public bool checkForAddlDriver(int i, HostController.HostController.EEnvironment Env, string AddlName, int[] local_vno, PrinterUpgradeParam parameters, string filepath)
        {
            // Same search over host i's additional-driver entries, but the checks run in a
            // different order: bit type, then version, then INF model. Each failure shows a modal
            // warning box before returning false.
            bool bFlag = false;
            for (int j = 0; j < parameters.HostPropertyList[i].AddlDriverParam.Count; j++)
            {
                if (AddlName == parameters.HostPropertyList[i].AddlDriverParam[j].AddlDriverName)
                {
                    if (Env.ToString() != parameters.HostPropertyList[i].AddlDriverParam[j].Addl_Bit_Type)
                    {
                        MessageBox.Show(PrinterUpgradeWizard.StringResource.StringResources.warning_msg1 + parameters.HostPropertyList[i].AddlDriverParam[j].AddlDriverName, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    //compare the additional driver version numbers 
                    int[] HostDriverVer = parseAndconvert(parameters.HostPropertyList[i].AddlDriverParam[j].AddlDriver_Version);
                    bool bFlag1 = false;
                    for (int k = 0; k <= 3; k++)
                    {
                        if (local_vno[k] > HostDriverVer[k])
                        {
                            bFlag1 = true;
                            break;
                        }
                        else if (local_vno[k] <= HostDriverVer[k])
                        {
                            bFlag1 = false;
                            if (local_vno[k] < HostDriverVer[k])
                                break;
                        }
                    }
                    if (!bFlag1)
                    {
                        MessageBox.Show(PrinterUpgradeWizard.StringResource.StringResources.warning_msg2 + parameters.HostPropertyList[i].AddlDriverParam[j].AddlDriverName + PrinterUpgradeWizard.StringResource.StringResources.warning_msg3,
                                   "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    // The INF is parsed only after the version test passes, and the first model
                    // matching AddlDriverName returns true.
                    ArrayList list = getPrinterModels(filepath);
                    for (int k = 0; k < list.Count; k++)
                    {
                        if (list[k].ToString() == parameters.HostPropertyList[i].AddlDriverParam[j].AddlDriverName)
                        {
                            return true;
                        }
                    }
                    // bFlag is not set in this method, so with no matching model the warning is
                    // shown and false is returned.
                    if(!bFlag)
                    {
                        MessageBox.Show(StringResource.StringResources.warning_msg4 + parameters.HostPropertyList[i].AddlDriverParam[j].AddlDriverName, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            // When no entry is named AddlName on this host, the method returns false without a
            // message.
            return false;
        }
        /* This method is used to convert the string version number to integer version number
         * for comparison.
         */
        public int[] parseAndconvert(string version)
        {
           char[] ch = new char[1];
            ch[0] = '.';
            string[] words = version.Split(ch);
            int[] num = new int[words.Length + 1];
            for (int i = 0; i < words.Length; i++)
            {
                num[i] = System.Convert.ToInt32(words[i].ToString());
            }
            return num;
        }

        public int driverInstallation(bool is32Bit, string ModelName, string HostName, string Filepath, bool bforce)
        {
            hostinf = Fenvevo.Host.Applications.HostInfo.HostInfoManager.Instance.GetHostLoginInfo(HostName);
            HostResult hostErrorCode = new HostResult();
            // The password is written to the log as a fixed mask, not as its value.
            logger.Debug("PrinterUpgradeController:checkForDriver Hostname driverInstallation" + is32Bit.ToString() + "----" + HostName + "----" + ModelName + "----" + Filepath + "--" + bforce.ToString() +
                "---" + hostinf.UserName + "---" + "****" + "---" + hostinf.Domain);
            // The additional driver is of the other architecture: true (a 32-bit host) installs with
            // x64, false with wx86.
            if (is32Bit)
            {
                hostErrorCode = HostController.HostController.Instance.InstallDriver(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, ModelName, Filepath, HostController.HostController.EEnvironment.Environment_x64,bforce);
            }
            else
            {
                hostErrorCode = HostController.HostController.Instance.InstallDriver(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, ModelName, Filepath, HostController.HostController.EEnvironment.Environment_wx86,bforce);
            }
            // Returns the raw LastErrorCode, as DriverInstallation does.
            return hostErrorCode.LastErrorCode;
        }
        /* This method is used to get the printer model mapping NT 4.x driver name
         */

        public string GetModelFromDriver(string DriverName)
        {
            // Maps a driver name to a model key through HostController, without any host or
            // credentials.
            string modelName = Fenvevo.Host.HostController.HostController.Instance.GetModelKeyFromName(DriverName);
            logger.Debug("PrinterUpgradeController:GetModelFromDriver" + modelName + "  DriverName" + DriverName);
            return modelName;
        }
        /// <summary>
        /// The finalizer body is empty.
        /// </summary>
        ~PrinterUpgradeController()
        {
          
        }
    }
}
