/*
 * Keeps a list of device records in an XML file that stays on disk only as an encrypted copy
 * between calls. Each public method takes the static lock and asks EncryptFile to decrypt the
 * encrypted file into the plain XML path. It then reads or rewrites the whole list through
 * GetDeviceInfoListFromFile and AddDeviceInfoDataToFile, encrypts the plain file again, and
 * deletes it only when that encryption reports success. Adding rejects a record whose MAC address
 * or serial number is already stored, updating replaces the record that matches both, and deleting
 * removes the first record that matches either. Failures inside the try blocks are logged and
 * reported as false or null.
 */
using SELLELOR.Data.DeviceInfoData.ValueObject;
using SELLELOR.Controller.EncryptFile;

namespace SELLELOR.Data.DeviceInfoData
{
    public class DeviceInfoData
    {
        //xml tags
        private const string XML_TAG_DEVICEINFO = "deviceinfo";
        /// <summary>
        /// Each element name is used by both the reader and the writer, so renaming one changes the
        /// on-disk format, and files written earlier would no longer give back that field.
        /// </summary>
        private const string XML_TAG_DATA = "data";
        private const string XML_TAG_IPADDRESS = "ipaddress";
        private const string XML_TAG_HOSTNAME = "hostname";
        private const string XML_TAG_MODELNAME = "modelname";
        /// <summary>
        /// The MAC address is written and read under this exact element name, so it has to stay as
        /// it is for existing files to load their MAC addresses.
        /// </summary>
        private const string XML_TAG_MACADDRESS = "macpaddress";
        private const string XML_TAG_SERIALNUMBER = "serialnumber";
        private const string XML_TAG_COMMUNICATION = "communication";
        private const string XML_TAG_USERNAME = "username";
        /// <summary>
        /// The password is stored as the text of an element with this name, nested in the
        /// communication element.
        /// </summary>
        private const string XML_TAG_PASSWORD = "text";
        private const string XML_TAG_AUTHTYPE = "authtype";
        private const string XML_TAG_SUPPORTTYPE = "supporttype";
        private const string XML_TAG_COMMUNICATIONMETHOD = "communicationmethod";
        private const string XML_TAG_BASEMODELNAME = "basemodelname";

        //values
        private const string sAuthTypeOff = "Off";
        /// <summary>
        /// These strings equal the AUTHENTICATION_TYPE member names because the writer stores the
        /// enum's ToString() and the reader switches on these constants.
        /// </summary>
        private const string sAuthTypeLocal = "Local";
        private const string sAuthTypeNetwork = "Network";
        private const string sSupportTypeNone = "None";
        /// <summary>
        /// The support type strings match SUPPORT_TYPE member names for the same reason. FMAX and
        /// FAMILY_DA have no string here, so a file holding them reads back with SupportType left
        /// at None.
        /// </summary>
        private const string sSupportTypeHyPAS = "HP";
        private const string sSupportTypeHyPASInst = "HPNotInstall";
        private const string sSupportTypeSheetExt = "SE";
        private const string sCommunicationMethodNone = "None";
        private const string sCommunicationMethodHttp = "Http";
        private const string sCommunicationMethodHttps = "Https";

        //private fileds
        private string sFileName = System.AppDomain.CurrentDomain.BaseDirectory + @"Data\DeviceInfoData.xml";
        /// <summary>
        /// Same path as sFileName without the .xml extension. The plain file is removed at the end
        /// of a public method only when re-encryption succeeds.
        /// </summary>
        private string sEncFileName = System.AppDomain.CurrentDomain.BaseDirectory + @"Data\DeviceInfoData";
        /// <summary>
        /// Static, so every DeviceInfoData instance in the process shares one lock, and the
        /// decrypt-edit-encrypt cycles of different instances cannot overlap.
        /// </summary>
        private static readonly object lockObject = new object();
        private SELLELOR.Controller.EncryptFile.EncryptFile encryptFile = new EncryptFile();
        internal static log4net.ILog logger = log4net.LogManager.GetLogger("SELLELOR.log");

        //constructor
        public DeviceInfoData()
        {
            logger.Debug("DeviceInfoData: starting DeviceInfoData");
        }
        /// <summary>
        /// AddDeviceInfo.
        /// </summary>
        /// <param name="data">DeviceSettingsValue.</param>
        /// <returns>true = success, false = failed.</returns>
        public bool AddDeviceInfo(DeviceSettingsValue data)
        {
            logger.Debug("DeviceInfoData AddDeviceInfo(): starting AddDeviceInfo");
            lock (lockObject)
            {
                logger.Debug("DeviceInfoData AddDeviceInfo(): lock object");
                try
                {
                    // A failed decrypt stops here only if an encrypted file exists. Otherwise the
                    // method goes on and, if there is no plain file, creates an empty one, so the
                    // first device can be added before any encrypted file exists.
                    bool bCreated = false;
                    if (!encryptFile.DecryptDataFile(sEncFileName, sFileName))
                    {
                        logger.Debug("DeviceInfoData AddDeviceInfo(): failed DecryptDataFile():");
                        if (CheckFileExist(sEncFileName))
                        {
                            return false;
                        }
                    }
                    //if the file is not existing, created DeviceInfoData.xml 
                    if (!CheckFileExist(sFileName))
                    {
                        // AddDeviceInfoDataToFile refuses to write to a missing path, so an empty
                        // file is created first. bCreated records that the file is new.
                        System.IO.FileStream fs = System.IO.File.Create(sFileName);
                        fs.Close();
                        bCreated = true;
                    }
                    //get DeviceInfoList from file
                    System.Collections.Generic.List<DeviceSettingsValue> dataList =
                        GetDeviceInfoListFromFile(sFileName);
                    //create List<DeviceInfoValue> if dataList is null
                    if (dataList == null)
                    {
                        // A null from a file that already existed counts as a failure. A null from
                        // the file just created means there are no devices yet, so an empty list
                        // is used.
                        if (!bCreated)
                        {
                            logger.Debug("DeviceInfoData AddDeviceInfo(): failed GetDeviceInfoListFromFile():");
                            return false;
                        }
                        dataList = new System.Collections.Generic.List<DeviceSettingsValue>();
                    }
                    //if same deviceinfo is existing, not addition and retrun false. 
                    foreach (DeviceSettingsValue value in dataList)
                    {
                        // Either key alone counts as a duplicate. With a stored record {MAC A,
                        // serial 1}, adding {MAC A, serial 2} or {MAC B, serial 1} both return
                        // false. String == is an ordinal, case-sensitive comparison, so keys that
                        // differ only in case are treated as different.
                        if (value.MacAddress == data.MacAddress ||
                            value.SerialNumber == data.SerialNumber)
                        {
                            logger.Debug("DeviceInfoData AddDeviceInfo(): same device has set already:" +
                                data.SerialNumber);
                            return false;
                        }
                    }
                    //add deviceinfo to datalist.
                    dataList.Add(data);
                    //delete deviceinfo file and create adding deviceinfo.
                    if (!AddDeviceInfoDataToFile(dataList, sFileName))
                    {
                        logger.Debug("DeviceInfoData AddDeviceInfo(): failed AddDeviceInfoDataToFile():");
                        return false;
                    }
                }
                catch (System.Exception ex)
                {
                    logger.Error("DeviceInfoData AddDeviceInfo(): ex.Message:" + ex.Message);
                    return false;
                }
                finally
                {
                    // Runs on every exit from the try, including the early false returns and the
                    // catch. Whenever the plain file exists it is re-encrypted; if encryption
                    // fails, the plain file stays on disk.
                    if (CheckFileExist(sFileName) && encryptFile.EncryptDataFile(sFileName, sEncFileName))
                    {
                        System.IO.File.Delete(sFileName);
                    }
                }
            }
            logger.Debug("DeviceInfoData AddDeviceInfo(): unlock object");
            // Reached only when the try block ran to its end, meaning the record was appended and
            // the whole file rewritten.
            return true;
        }
        /// <summary>
        /// GetDeviceInfoList.
        /// </summary>
        /// <returns>List(DeviceInfoValue).</returns>
        public System.Collections.Generic.List<DeviceSettingsValue> GetDeviceInfoList()
        {
            logger.Debug("DeviceInfoData GetDeviceInfoList(): starting GetDeviceInfoList");
            lock (lockObject)
            {
                // Unlike AddDeviceInfo, any decrypt failure returns null here, whether or not an
                // encrypted file exists.
                if (!encryptFile.DecryptDataFile(sEncFileName, sFileName))
                {
                    logger.Debug("DeviceInfoData AddDeviceInfo(): failed DecryptDataFile():");
                    return null;
                }
                //if the file is not existing, return null
                if (!CheckFileExist(sFileName))
                {
                    logger.Debug("DeviceInfoData GetDeviceInfoList(): file is not existing:" + sFileName);
                    return null;
                }
                // The list is null if parsing failed. The encrypt-and-delete step below runs
                // either way before the result is returned.
                System.Collections.Generic.List<DeviceSettingsValue> list = GetDeviceInfoListFromFile(sFileName);
                if (CheckFileExist(sFileName) && encryptFile.EncryptDataFile(sFileName, sEncFileName))
                {
                    System.IO.File.Delete(sFileName);
                }
                return list;
            }
        }
        /// <summary>
        /// UpdateDeviceInfoData.
        /// </summary>
        /// <param name="data">DeviceInfoValue.</param>
        /// <returns>true = success, false = failed.</returns>
        public bool UpdateDeviceInfoData(DeviceSettingsValue data)
        {
            logger.Debug("DeviceInfoData UpdateDeviceInfoData(): starting UpdateDeviceInfoData");
            lock (lockObject)
            {
                logger.Debug("DeviceInfoData UpdateDeviceInfoData(): lock object");
                // A decrypt failure or a missing plain file returns false before the try, so the
                // finally block's re-encryption does not run on these paths.
                if (!encryptFile.DecryptDataFile(sEncFileName, sFileName))
                {
                    logger.Debug("DeviceInfoData AddDeviceInfo(): failed DecryptDataFile():");
                    return false;
                }
                //if the file is not existing, return false
                if (!CheckFileExist(sFileName))
                {
                    logger.Debug("DeviceInfoData UpdateDeviceInfoData(): file is not existing:" + sFileName);
                    return false;
                }
                try
                {
                    // If parsing returns null, the foreach throws, and the catch turns that into
                    // false.
                    System.Collections.Generic.List<DeviceSettingsValue> dataList = GetDeviceInfoListFromFile(sFileName);
                    int i = 0;
                    foreach (DeviceSettingsValue value in dataList)
                    {
                        // Both keys must match, so an update cannot change a device's MAC address
                        // or serial number. With a stored {A, 1}, an update carrying {A, 2} finds
                        // nothing and returns false; changing a key takes a delete followed by an
                        // add.
                        if (value.MacAddress == data.MacAddress && value.SerialNumber == data.SerialNumber)
                        {
                            // Replacing at the same index keeps the record's position in the file.
                            // The method returns right after, so the list is never iterated again
                            // once it has been changed.
                            dataList.RemoveAt(i);
                            dataList.Insert(i, data);
                            if (!AddDeviceInfoDataToFile(dataList, sFileName))
                            {
                                logger.Debug("DeviceInfoData UpdateDeviceInfoData(): failed AddDeviceInfoDataToFile()");
                                return false;
                            }
                            logger.Debug("DeviceInfoData UpdateDeviceInfoData(): updating device:" + data.SerialNumber);
                            return true;
                        }
                        i++;
                    }
                }
                catch (System.Exception ex)
                {
                    logger.Error("DeviceInfoData UpdateDeviceInfoData(): ex.Message:" + ex.Message);
                    return false;
                }
                finally
                {
                    if (CheckFileExist(sFileName) && encryptFile.EncryptDataFile(sFileName, sEncFileName))
                    {
                        System.IO.File.Delete(sFileName);
                    }
                }
            }
            logger.Debug("DeviceInfoData UpdateDeviceInfoData(): unlock object");
            // Reached when no record matched both keys. The list was not rewritten, though the
            // finally block has already re-encrypted the plain file.
            return false;
        }
        /// <summary>
        /// DeleteDeviceInfoData.
        /// </summary>
        /// <param name="data">DeviceInfoValue.</param>
        /// <returns>true = success, false = failed.</returns>
        public bool DeleteDeviceInfoData(DeviceSettingsValue data)
        {
            logger.Debug("DeviceInfoData DeleteDeviceInfoData(): starting DeleteDeviceInfoData");
            lock (lockObject)
            {
                logger.Debug("DeviceInfoData DeleteDeviceInfoData(): lock object");
                if (!encryptFile.DecryptDataFile(sEncFileName, sFileName))
                {
                    logger.Debug("DeviceInfoData AddDeviceInfo(): failed DecryptDataFile():");
                    return false;
                }
                //if the file is not existing, return false
                if (!CheckFileExist(sFileName))
                {
                    logger.Debug("DeviceInfoData GetDeviceInfoList(): file is not existing:" + sFileName);
                    return false;
                }
                try
                {
                    System.Collections.Generic.List<DeviceSettingsValue> dataList = GetDeviceInfoListFromFile(sFileName);
                    int i = 0;
                    foreach (DeviceSettingsValue value in dataList)
                    {
                        // Either key matching is enough, and only the first match is removed. With
                        // stored [{A,1},{B,2}], a request {B,1} removes {A,1} and leaves {B,2}.
                        if (value.MacAddress == data.MacAddress || value.SerialNumber == data.SerialNumber)
                        {
                            dataList.RemoveAt(i);
                            if (!AddDeviceInfoDataToFile(dataList, sFileName))
                            {
                                logger.Debug("DeviceInfoData DeleteDeviceInfoData(): failed AddDeviceInfoDataToFile():");
                                return false;
                            }
                            logger.Debug("DeviceInfoData DeleteDeviceInfoData(): deleting device from file:" + data.SerialNumber);
                            return true;
                        }
                        i++;
                    }
                }
                catch (System.Exception ex)
                {
                    logger.Error("DeviceInfoData DeleteDeviceInfoData(): ex.Message:" + ex.Message);
                    return false;
                }
                finally
                {
                    if (CheckFileExist(sFileName) && encryptFile.EncryptDataFile(sFileName, sEncFileName))
                    {
                        System.IO.File.Delete(sFileName);
                    }
                }
            }
            logger.Debug("DeviceInfoData DeleteDeviceInfoData(): unlock object");
            // Returns false when no record matched either key.
            return false;
        }
        /// <summary>
        /// DeleteAllDeviceInfoData.
        /// </summary>
        /// <returns>true = success, false = failed.</returns>
        public bool DeleteAllDeviceInfoData()
        {
            logger.Debug("DeviceInfoData DeleteAllDeviceInfoData(): starting DeleteAllDeviceInfoData");
            lock (lockObject)
            {
                logger.Debug("DeviceInfoData DeleteDeviceInfoData(): lock object");
                // Needs both a successful decrypt and an existing plain file. Without a data file,
                // the method returns false instead of treating the list as already empty.
                if (!encryptFile.DecryptDataFile(sEncFileName, sFileName))
                {
                    logger.Debug("DeviceInfoData AddDeviceInfo(): failed DecryptDataFile():");
                    return false;
                }
                //if the file is not existing, return false
                if (!CheckFileExist(sFileName))
                {
                    logger.Debug("DeviceInfoData DeleteAllDeviceInfoData(): file is not existing:" + sFileName);
                    return false;
                }
                System.Collections.Generic.List<DeviceSettingsValue> dataList =
                    new System.Collections.Generic.List<DeviceSettingsValue>();
                // Writing an empty list leaves only the deviceinfo root, which
                // GetDeviceInfoListFromFile reads back as an empty list rather than null.
                if (!AddDeviceInfoDataToFile(dataList, sFileName))
                {
                    logger.Debug("DeviceInfoData DeleteAllDeviceInfoData(): failed AddDeviceInfoDataToFile()");
                    // This method has no try/finally, so the re-encrypt step is repeated here on
                    // the failure path before returning.
                    if (CheckFileExist(sFileName) && encryptFile.EncryptDataFile(sFileName, sEncFileName))
                    {
                        System.IO.File.Delete(sFileName);
                    }
                    return false;
                }
                if (CheckFileExist(sFileName) && encryptFile.EncryptDataFile(sFileName, sEncFileName))
                {
                    System.IO.File.Delete(sFileName);
                }
            }
            logger.Debug("DeviceInfoData DeleteAllDeviceInfoData(): unlock object");
            return true;
        }

        /// <summary>
        /// get file specified.
        /// </summary>
        /// <param>file name</param>
        /// <returns>DeviceSettingValue list</returns>
        private System.Collections.Generic.List<DeviceSettingsValue> GetDeviceInfoListFromFile(string sFilePath)
        {
            // Returns null for a missing file or for any exception while reading, and otherwise a
            // list that may be empty. Callers rely on null to tell a failure from having no
            // devices.
            if (!CheckFileExist(sFilePath))
            {
                logger.Debug("DeviceInfoData GetDeviceInfoListFromFile(): not existing DeviceInfoData.xml");
                return null;
            }
            System.Collections.Generic.List<DeviceSettingsValue> dataList = 
                new System.Collections.Generic.List<DeviceSettingsValue>();
            System.Xml.XmlTextReader tr = null;
            DeviceSettingsValue deviceInfoValue = null;
            // One CommunicationSettings value serves the whole file and is copied into the current
            // record at each communication end tag. Because it is a struct, the assignment copies
            // it, so values read for later records do not change earlier ones.
            DeviceSettingsValue.CommunicationSettings communicationvalue = new DeviceSettingsValue.CommunicationSettings();
            try
            {
                tr = new System.Xml.XmlTextReader(sFilePath);
                // Elements are matched by local name only, not by parent. For example,
                // communicationmethod sits inside communication in written files but is still
                // stored on the device record.
                while (tr.Read())
                {
                    //start tag
                    if (tr.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        switch (tr.LocalName)
                        {
                            // Each data start tag begins a new record. A field element that
                            // appears before any data element would hit a null record, and the
                            // catch would then end the read with null.
                            case XML_TAG_DATA:
                                {
                                    deviceInfoValue = new DeviceSettingsValue();
                                    break;
                                }
                            case XML_TAG_IPADDRESS:
                                {
                                    // ReadString returns the element's text content, and an empty
                                    // element gives an empty string.
                                    deviceInfoValue.IPAddress = tr.ReadString();
                                    break;
                                }
                            case XML_TAG_HOSTNAME:
                                {
                                    deviceInfoValue.HostName = tr.ReadString();
                                    break;
                                }
                            case XML_TAG_MODELNAME:
                                {
                                    deviceInfoValue.ModelName = tr.ReadString();
                                    break;
                                }
                            case XML_TAG_MACADDRESS:
                                {
                                    deviceInfoValue.MacAddress = tr.ReadString();
                                    break;
                                }
                            case XML_TAG_SERIALNUMBER:
                                {
                                    deviceInfoValue.SerialNumber = tr.ReadString();
                                    break;
                                }
                            case XML_TAG_SUPPORTTYPE:
                                {
                                    // Text not listed leaves SupportType unchanged, which for a
                                    // new record is None (0).
                                    switch (tr.ReadString())
                                    {
                                        case sSupportTypeNone:
                                            {
                                                deviceInfoValue.SupportType = DeviceSettingsValue.SUPPORT_TYPE.None;
                                                break;
                                            }
                                        case sSupportTypeHyPAS:
                                            {
                                                deviceInfoValue.SupportType = DeviceSettingsValue.SUPPORT_TYPE.HP;
                                                break;
                                            }
                                        case sSupportTypeHyPASInst:
                                            {
                                                deviceInfoValue.SupportType = DeviceSettingsValue.SUPPORT_TYPE.HPNotInstall;
                                                break;
                                            }
                                        case sSupportTypeSheetExt:
                                            {
                                                deviceInfoValue.SupportType = DeviceSettingsValue.SUPPORT_TYPE.SE;
                                                break;
                                            }
                                    }
                                    break;
                                }
                            case XML_TAG_COMMUNICATIONMETHOD:
                                {
                                    switch (tr.ReadString())
                                    {
                                        case sCommunicationMethodNone:
                                            {
                                                deviceInfoValue.CommunicationMethod = DeviceSettingsValue.COMMUNICATION_METHOD.None;
                                                break;
                                            }
                                        case sCommunicationMethodHttp:
                                            {
                                                deviceInfoValue.CommunicationMethod = DeviceSettingsValue.COMMUNICATION_METHOD.Http;
                                                break;
                                            }
                                        case sCommunicationMethodHttps:
                                            {
                                                deviceInfoValue.CommunicationMethod = DeviceSettingsValue.COMMUNICATION_METHOD.Https;
                                                break;
                                            }
                                        // Any other text, including an empty element, maps to
                                        // None. This differs from the support and auth switches,
                                        // which leave the value as it was.
                                        default:
                                            {
                                                deviceInfoValue.CommunicationMethod = DeviceSettingsValue.COMMUNICATION_METHOD.None;
                                                break;
                                            }
                                    }
                                    break;
                                }
                            case XML_TAG_USERNAME:
                                {
                                    communicationvalue.strUserName = tr.ReadString();
                                    break;
                                }
                            case XML_TAG_PASSWORD:
                                {
                                    communicationvalue.strPassword = tr.ReadString();
                                    break;
                                }
                            case XML_TAG_AUTHTYPE:
                                {
                                    // Text not recognized leaves authtype as it was: the previous
                                    // record's value, or Local (0) for the first record in the
                                    // file.
                                    switch (tr.ReadString())
                                    {
                                        case sAuthTypeOff:
                                            {
                                                communicationvalue.authtype = DeviceSettingsValue.AUTHENTICATION_TYPE.Off;
                                                break;
                                            }
                                        case sAuthTypeLocal:
                                            {
                                                communicationvalue.authtype = DeviceSettingsValue.AUTHENTICATION_TYPE.Local;
                                                break;
                                            }
                                        case sAuthTypeNetwork:
                                            {
                                                communicationvalue.authtype = DeviceSettingsValue.AUTHENTICATION_TYPE.Network;
                                                break;
                                            }
                                    }
                                    break;
                                }
                            case XML_TAG_BASEMODELNAME:
                                {
                                    deviceInfoValue.BaseModelName = tr.ReadString();
                                    break;
                                }
                        }
                    }
                    //end tag
                    else if (tr.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        switch (tr.LocalName)
                        {
                            // A record joins the list only at its data end tag, after its fields
                            // and its communication copy have been set.
                            case XML_TAG_DATA:
                                {
                                    dataList.Add(deviceInfoValue);
                                    break;
                                }
                            case XML_TAG_COMMUNICATION:
                                {
                                    deviceInfoValue.CommunicationData = communicationvalue;
                                    break;
                                }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.Error("DeviceInfoData GetDeviceInfoListFromFile(): ex.Message:" + ex.Message);
                return null;
            }
            finally
            {
                tr.Close();
            }
            return dataList;
        }
        /// <summary>
        /// Add DeviceInfo(DeviceSettingsValue List) to specified file.
        /// </summary>
        /// <param>DeviceSettingValue list</param>
        /// <param>file path</param>
        /// <returns>true = success, false = failed</returns>
        private bool AddDeviceInfoDataToFile(System.Collections.Generic.List<DeviceSettingsValue> dataList,
            string sFilePath)
        {
            // This method does not create the file. Callers must make sure the path exists, as
            // AddDeviceInfo does for a new file.
            if (!CheckFileExist(sFilePath))
            {
                logger.Debug("DeviceInfoData AddDeviceInfoDataToFile(): not existing DeviceInfoData.xml");
                return false;
            }
            System.Xml.XmlTextWriter xtw = null;
            try
            {
                // Opening the writer on the path replaces the file's contents, so the whole list
                // is rewritten on every change rather than appended.
                xtw = new System.Xml.XmlTextWriter(sFilePath, System.Text.Encoding.UTF8);
                xtw.Formatting = System.Xml.Formatting.Indented;
                xtw.WriteStartDocument();
                xtw.WriteStartElement(XML_TAG_DEVICEINFO);
                foreach (DeviceSettingsValue data in dataList)
                {
                    xtw.WriteStartElement(XML_TAG_DATA);
                    xtw.WriteElementString(XML_TAG_IPADDRESS, data.IPAddress);
                    xtw.WriteElementString(XML_TAG_HOSTNAME, data.HostName);
                    xtw.WriteElementString(XML_TAG_MODELNAME, data.ModelName);
                    xtw.WriteElementString(XML_TAG_MACADDRESS, data.MacAddress);
                    xtw.WriteElementString(XML_TAG_SERIALNUMBER, data.SerialNumber);
                    // Enum values are written by their member names, which the read switches match
                    // against the string constants.
                    xtw.WriteElementString(XML_TAG_SUPPORTTYPE, data.SupportType.ToString());
                    xtw.WriteElementString(XML_TAG_BASEMODELNAME, data.BaseModelName);
                    xtw.WriteStartElement(XML_TAG_COMMUNICATION);
                    // Username, password and authtype come from the struct copy returned by
                    // CommunicationData, and are written as element text.
                    xtw.WriteElementString(XML_TAG_USERNAME, data.CommunicationData.strUserName);
                    xtw.WriteElementString(XML_TAG_PASSWORD, data.CommunicationData.strPassword);
                    xtw.WriteElementString(XML_TAG_AUTHTYPE, data.CommunicationData.authtype.ToString());
                    // The communication method is written inside the communication element; the
                    // reader still finds it because it matches on element name alone.
                    xtw.WriteElementString(XML_TAG_COMMUNICATIONMETHOD, data.CommunicationMethod.ToString());
                    //terminate communication element
                    xtw.WriteEndElement();
                    //terminate data element 
                    xtw.WriteEndElement();
                }
                //terminate deviceinfo element
                xtw.WriteEndElement();
                xtw.WriteEndDocument();
            }
            catch (System.Exception ex)
            {
                logger.Error("DeviceInfoData AddDeviceInfoDataToFile(): ex.Message:" + ex.Message);
                return false;
            }
            finally
            {
                // xtw stays null if the constructor threw, so Close is called only on a writer
                // that was actually opened.
                if (xtw != null)
                {
                    xtw.Close();
                }
            }
            return true;
        }
        /// <summary>
        /// check file is existing.
        /// </summary>
        /// <param>file name</param>
        /// <returns>true = file is existing, false = file is not existing</returns>
        private bool CheckFileExist(string sFilePath)
        {
            // Any exception from File.Exists is logged and treated as "not existing", so callers
            // only ever see true or false.
            bool bRet = false;
            try
            {
                bRet = System.IO.File.Exists(sFilePath);
            }
            catch (System.Exception ex)
            {
                logger.Error("DeviceInfoData CheckFileExist(): ex.Message:" + ex.Message);
                return false;
            }
            return bRet;
        }
    }
}
