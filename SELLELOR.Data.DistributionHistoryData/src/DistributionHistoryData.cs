/*
 * Keeps a capped, oldest-first log of distribution results in an XML file that sits encrypted on
 * disk between calls. Each public method takes the shared static lock, decrypts the stored file to
 * a plain XML path, works on it, and in its finally block encrypts it back and deletes the plain
 * copy. The work itself goes through two private helpers: GetDistributionHistoryDataFromFile
 * parses the whole file into a list, and AddDistributionHistoryDataToFile rewrites the whole file
 * from a list. Adding trims the list to at most 1500 entries, and deleting one entry matches it by
 * distribution date to the second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SELLELOR;
using SELLELOR.Data.DistributionHistoryData.ValueObject;

namespace SELLELOR.Data.DistributionHistoryData
{
    public class DistributionHistoryData
    {
        /// <summary>
        /// Second-precision timestamp format, used both to store DistributionDate in the XML and to
        /// compare dates when deleting, so sub-second differences are ignored in both places.
        /// </summary>
        private const String sDateTimeFormat = "yyyyMMddHHmmss";
        /// <summary>
        /// Upper bound on stored entries; AddDistributionHistory drops the oldest entries so the
        /// list never exceeds this after an add.
        /// </summary>
        private const int nMaxHistroryCount = 1500;

        internal static log4net.ILog logger = log4net.LogManager.GetLogger("SELLELOR.log");
        /// <summary>
        /// Static, so every instance in the process serializes on the same lock, matching the
        /// shared file paths below.
        /// </summary>
        private static readonly Object lockObject = new Object();

        #region TAG Name on XML File

        private const String XML_TAG_DISTRIBUTIONHISTORYSETTINGS = "distributionhistorysettings";
        private const String XML_TAG_DATA = "data";
        private const String XML_TAG_RESULT = "result";
        private const String XML_TAG_REASON = "reason";
        private const String XML_TAG_MONITORINGFOLDERID = "monitoringfolderid";
        private const String XML_TAG_DISTRIBUTIONDATE = "distributiondate";
        private const String XML_TAG_FILENAME = "filename";
        private const String XML_TAG_USERNAME = "username";
        private const String XML_TAG_SOURCEMFP = "sourcemfp";
        private const String XML_TAG_DISTRIBUTIONCONDITIONID = "distributionconditionid";
        private const String XML_TAG_DESTINATION = "destination";
        private const String XML_TAG_INFORMATIONFILE = "informationfile";
        private const String XML_TAG_INFORMATIONFILENAME = "informationfilename";
        #endregion

        #region XML Element Name

        /// <summary>
        /// Text matched against the result element when reading. The writer emits SendingResult
        /// names via ToString(), and any text not matched here is read back as Success.
        /// </summary>
        private const String sSuccess = "Sucess";
        private const String sFail = "Fail";
        private const String sDelete = "Delete";
        private const String sRecycleBin = "RecycleBin";

        #endregion

        #region Data File and Encypted File

        /// <summary>
        /// Plain XML path that exists only while a public method holds the lock; the finally blocks
        /// delete it once it has been encrypted back.
        /// </summary>
        private String sDistributionHistoryDataFile = AppDomain.CurrentDomain.BaseDirectory + @"Data\DistributionHistoryData.xml";
        /// <summary>
        /// Encrypted file kept on disk between calls; it is decrypted to the plain path above at
        /// the start of each public method.
        /// </summary>
        private String sEncDistributionHistoryDataFile = AppDomain.CurrentDomain.BaseDirectory + @"Data\DistributionHistoryData";

        /// <summary>
        /// One EncryptFile per instance, used for every decrypt/encrypt round trip on the two paths
        /// above.
        /// </summary>
        private SELLELOR.Controller.EncryptFile.EncryptFile encryptFile = new Controller.EncryptFile.EncryptFile();
        #endregion

        public DistributionHistoryData() { }

        /// <summary>
        /// Appends one entry as the newest and rewrites the whole file. Returns false if the
        /// rewrite or any step throws, true otherwise.
        /// </summary>
        public bool AddDistributionHistory(SELLELOR.Data.DistributionHistoryData.ValueObject.DistributionHistoryDataValue data)
        {
            logger.Debug("DistributionHistoryData AddDistributionHistory(): starting AddDistributionHistory");
            //help from file monitor do not distributrion twie
            lock (lockObject)
            {
                logger.Debug("DistributionHistoryData AddDistributionHistory(): lock object");
                try
                {
                    // A decrypt failure is only logged here, unlike the other public methods. The
                    // add goes on and may start a new file.
                    if (!encryptFile.DecryptDataFile(sEncDistributionHistoryDataFile, sDistributionHistoryDataFile))
                        logger.Error("EnvironmentData AddDistributionHistory(): failed DecryptDataFile():");
                    //no file then create one 
                    if (!CheckFileExist(sDistributionHistoryDataFile))
                    {
                        // AddDistributionHistoryDataToFile refuses to write to a missing path, so
                        // an empty file is created first.
                        System.IO.FileStream fs = System.IO.File.Create(sDistributionHistoryDataFile);
                        fs.Close();
                    }

                    // Null here means the file could not be read or parsed, for example a freshly
                    // created empty file, and the history then starts over as an empty list.
                    List<DistributionHistoryDataValue> lstData = GetDistributionHistoryDataFromFile(sDistributionHistoryDataFile);

                    //No data in the file//
                    if (lstData == null)
                    {
                        lstData = new List<DistributionHistoryDataValue>();
                    }
                    else if (lstData.Count == nMaxHistroryCount)
                    {
                        // At exactly the cap, dropping the oldest entry (index 0) leaves room for
                        // the new one, so the count stays 1500.
                        lstData.RemoveAt(0);
                    }
                    else if (lstData.Count >= nMaxHistroryCount)
                    {
                        // Trims down to cap minus one before the add. Example: 1502 entries gives
                        // RemoveRange(0, 1502 - 1499 = 3), leaving 1499, and the add below makes
                        // 1500.
                        lstData.RemoveRange(0, lstData.Count - (nMaxHistroryCount-1));
                    }

                    // New entries go at the end, so list order is oldest first and trimming always
                    // removes from the front.
                    lstData.Add(data);

                    if (!AddDistributionHistoryDataToFile(lstData, sDistributionHistoryDataFile))
                    {
                        logger.Debug("DistributionHistoryData AddDistributionHistory(): failed AddDistributionHistoryDataToFile()");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("DistributionHistoryData AddDistributionHistory(): ex.Message:" + ex.Message);
                    return false;
                }
                finally
                {
                    // Runs on success, failure and early return alike. The plain copy is deleted
                    // only when re-encryption succeeds, otherwise it is left on disk.
                    if (CheckFileExist(sDistributionHistoryDataFile))
                        if (encryptFile.EncryptDataFile(sDistributionHistoryDataFile, sEncDistributionHistoryDataFile))
                            System.IO.File.Delete(sDistributionHistoryDataFile);
                }
                logger.Debug("DistributionHistoryData AddDistributionHistory(): unlock object");
                // Reached only when the rewrite succeeded without throwing.
                return true;
            }
        }

        /// <summary>
        /// Returns the stored entries, oldest first. Returns null if decryption fails, if the file
        /// is missing, or if it cannot be parsed. This method takes lockObject.
        /// </summary>
        public List<DistributionHistoryDataValue> GetDistributionHistoryList()
        {
            logger.Debug("DistributionHistoryData GetDistributionHistoryList(): starting GetDistributionHistoryList");
            // The lock covers the whole try/finally, so re-encryption of the plain file also
            // happens while the lock is held.
            lock (lockObject)
            try
            {
                // Unlike AddDistributionHistory, a decrypt failure stops the read and returns
                // null.
                if (!encryptFile.DecryptDataFile(sEncDistributionHistoryDataFile, sDistributionHistoryDataFile))
                {
                    logger.Error("EnvironmentData AddDistributionHistory(): failed DecryptDataFile():");
                    return null;
                }
                if (!CheckFileExist(sDistributionHistoryDataFile))
                {
                    logger.Debug("DistributionHistoryData GetDistributionHistoryList(): file is not existing:" + sDistributionHistoryDataFile);
                    return null;
                }
                List<DistributionHistoryDataValue> lstData = GetDistributionHistoryDataFromFile(sDistributionHistoryDataFile);

                return lstData;

            }
            finally
            {
                if (CheckFileExist(sDistributionHistoryDataFile))
                    if (encryptFile.EncryptDataFile(sDistributionHistoryDataFile, sEncDistributionHistoryDataFile))
                        System.IO.File.Delete(sDistributionHistoryDataFile);
            }
        }

        /// <summary>
        /// Removes the first stored entry whose DistributionDate matches the given one to the
        /// second; the other fields of data are not compared. Returns true only if an entry was
        /// removed and the file was rewritten.
        /// </summary>
        public bool DeleteDistributionHistoryData(DistributionHistoryDataValue data)
        {
            logger.Debug("DistributionHistoryData DeleteDistributionHistoryData(): starting DeleteDistributionHistoryData");
            //if use by File Monitor at this time
            lock (lockObject)
            {
                logger.Debug("DistributionHistoryData DeleteDistributionHistoryData(): lock object");

                if (!encryptFile.DecryptDataFile(sEncDistributionHistoryDataFile, sDistributionHistoryDataFile))
                {
                    logger.Error("EnvironmentData AddDistributionHistory(): failed DecryptDataFile():");
                    return false;
                }

                if (!CheckFileExist(sDistributionHistoryDataFile))
                {
                    logger.Debug("DistributionHistoryData DeleteDistributionHistoryData(): file is not existing:" + sDistributionHistoryDataFile);
                    return false;
                }

                try
                {
                    List<DistributionHistoryDataValue> lstData = GetDistributionHistoryDataFromFile(sDistributionHistoryDataFile);

                    int iIndex = 0;
                    foreach (DistributionHistoryDataValue userData in lstData)
                    {
                        // Both dates are formatted with sDateTimeFormat, so entries that differ
                        // only below one second count as equal.
                        if (userData.DistributionDate.ToString(sDateTimeFormat) == data.DistributionDate.ToString(sDateTimeFormat))
                        {
                            // The list is changed during the foreach, which is safe only because
                            // every path after this returns before the loop moves to the next
                            // item.
                            lstData.RemoveAt(iIndex);

                            if (!AddDistributionHistoryDataToFile(lstData, sDistributionHistoryDataFile))
                            {
                                logger.Debug("DistributionHistoryData DeleteDistributionHistoryData(): failed AddDistributionHistoryDataToFile:");
                                return false;
                            }

                            logger.Debug("DistributionHistoryData DeleteDistributionHistoryData(): deleting monitoring folder setting from file:" + data.DistributionDate.ToString());

                            return true;
                        }
                        iIndex++;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("DistributionHistoryData DeleteDistributionHistoryData(): ex.Message:" + ex.Message);
                    return false;
                }
                finally
                {
                    if (CheckFileExist(sDistributionHistoryDataFile))
                        if (encryptFile.EncryptDataFile(sDistributionHistoryDataFile, sEncDistributionHistoryDataFile))
                            System.IO.File.Delete(sDistributionHistoryDataFile);
                }

            }
            logger.Debug("DistributionHistoryData DeleteDistributionHistoryData(): unlock object");
            // Reached when no entry matched. The finally block has already re-encrypted the
            // unchanged file.
            return false;
        }

        /// <summary>
        /// Clears the history by rewriting the file as an empty root element, keeping the file
        /// itself. Returns false if decryption fails, the file is missing, or the write fails.
        /// </summary>
        public bool DeleteAllDistributionHistoryData()
        {
            logger.Debug("DistributionHistoryData DeleteAllDistributionHistoryData(): starting DeleteAllDistributionHistoryData");
            //help from file monitor do not distributrion twie
            lock (lockObject)
            {
                logger.Debug("DistributionHistoryData DeleteAllDistributionHistoryData(): lock object");
                try
                {
                    if (!encryptFile.DecryptDataFile(sEncDistributionHistoryDataFile, sDistributionHistoryDataFile))
                    {
                        logger.Error("EnvironmentData AddDistributionHistory(): failed DecryptDataFile():");
                        return false;
                    }

                    // With no file there is nothing to clear, and the writer would refuse the path
                    // anyway, so this returns false rather than creating one.
                    if (!CheckFileExist(sDistributionHistoryDataFile))
                    {
                        logger.Debug("DistributionHistoryData DeleteAllDistributionHistoryData(): file is not existing:" + sDistributionHistoryDataFile);
                        return false;
                    }
                    // An empty list makes the writer emit only the root element.
                    List<DistributionHistoryDataValue> lstData = new List<DistributionHistoryDataValue>();

                    if (!AddDistributionHistoryDataToFile(lstData, sDistributionHistoryDataFile))
                    {
                        logger.Debug("DistributionHistoryData DeleteDistributionHistoryData(): failed AddDistributionHistoryDataToFile:");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("DistributionHistoryData DeleteDistributionHistoryData(): ex.Message:" + ex.Message);
                    return false;
                }
                finally
                {
                    if (CheckFileExist(sDistributionHistoryDataFile))
                        if (encryptFile.EncryptDataFile(sDistributionHistoryDataFile, sEncDistributionHistoryDataFile))
                            System.IO.File.Delete(sDistributionHistoryDataFile);
                }
                logger.Debug("DistributionHistoryData DeleteAllDistributionHistoryData(): unlock object");
                return true;
            }
        }
        #region private Functions

        /// <summary>
        /// Streams the XML and builds one value per data element. Returns null if the file is
        /// missing or any parse step throws, never a partial list.
        /// </summary>
        private List<DistributionHistoryDataValue> GetDistributionHistoryDataFromFile(String sFilePath)
        {
            if (!CheckFileExist(sFilePath))
            {
                logger.Debug("DistributionHistoryData GetDistirubutionHistoryDataFromFile(): not existing DistributionHistoryData.xml");
                return null;
            }

            List<DistributionHistoryDataValue> lstData = new List<DistributionHistoryDataValue>();
            System.Xml.XmlTextReader reader = null;
            
            try
            {
                reader = new System.Xml.XmlTextReader(sFilePath);
                DistributionHistoryDataValue data=null;
                String sTimeString;
                while (reader.Read())
                {
                    if (reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        switch (reader.LocalName)
                        {
                            case XML_TAG_DATA:
                                 // A new value starts at each data start tag. The field tags that
                                 // follow fill it in, and it is added to the list at the matching
                                 // end tag.
                                 data = new DistributionHistoryDataValue();
                                break;
                            case XML_TAG_RESULT:
                                // ReadString reads the element's text and moves past it, so the
                                // loop continues after this element.
                                switch (reader.ReadString())
                                {
                                    case sSuccess:
                                        data.Result = DistributionHistoryDataValue.SendingResult.Success;
                                        break;
                                    case sFail:
                                        data.Result = DistributionHistoryDataValue.SendingResult.Fail;
                                        break;
                                    case sDelete:
                                        data.Result = DistributionHistoryDataValue.SendingResult.Delete;
                                        break;
                                    case sRecycleBin:
                                        data.Result = DistributionHistoryDataValue.SendingResult.RecycleBin;
                                        break;
                                    default:
                                        data.Result = DistributionHistoryDataValue.SendingResult.Success;
                                        break;
                                }
                                break;
                            case XML_TAG_REASON:
                                data.Reason = reader.ReadString();
                                break;
                            case XML_TAG_MONITORINGFOLDERID:
                                // int.Parse throws on empty or non-numeric text, which fails the
                                // whole read through the catch below.
                                data.MonitoringFolderID = int.Parse(reader.ReadString());
                                break;
                            case XML_TAG_DISTRIBUTIONDATE:
                                sTimeString = reader.ReadString();
                                // An empty date leaves DistributionDate at its default DateTime
                                // value. Any non-empty text must match yyyyMMddHHmmss exactly or
                                // the whole read fails.
                                if(sTimeString.Length == 0)
                                    break;
                                data.DistributionDate = DateTime.ParseExact(sTimeString, sDateTimeFormat, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case XML_TAG_FILENAME:
                                data.FileName = reader.ReadString();
                                break;
                            case XML_TAG_USERNAME:
                                data.UserName = reader.ReadString();
                                break;
                            case XML_TAG_SOURCEMFP:
                                data.SourceMFP = reader.ReadString();
                                break;
                            case XML_TAG_DISTRIBUTIONCONDITIONID:
                                data.DistributionConditionID = int.Parse(reader.ReadString());
                                break;
                            case XML_TAG_DESTINATION:
                                data.Destination = reader.ReadString();
                                break;
                            case XML_TAG_INFORMATIONFILE:
                                // Expects the "True"/"False" text written by Boolean.ToString
                                // (matching ignores case). Anything else throws and fails the
                                // whole read.
                                data.InformationFile = Boolean.Parse(reader.ReadString());
                                break;
                            case XML_TAG_INFORMATIONFILENAME:
                                data.InformationFileName = reader.ReadString();
                                break;
                        }
                    }
                    else if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        switch (reader.LocalName)
                        {
                            case XML_TAG_DATA:
                                // The entry is added only at its closing tag, so a data element
                                // cut off before its end tag is not added.
                                lstData.Add(data);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("DistributionHistoryData GetDistirubutionHistoryDataFromFile(): ex.Message:" + ex.Message);
                // Any parse exception discards the entries read so far and returns null.
                return null;
            }
            finally
            {
                reader.Close();
            }

            return lstData;
        }

        /// <summary>
        /// Overwrites the whole file with the given list, in list order. It needs the file to exist
        /// beforehand and returns false if it does not or if writing throws.
        /// </summary>
        private bool AddDistributionHistoryDataToFile(List<DistributionHistoryDataValue> dataList, String sFilePath)
        {
            if (!CheckFileExist(sFilePath))
            {
                logger.Debug("DistributionHistoryData AddDistributionHistoryDataToFile(): not existing DistributionHistoryData.xml");
                return false;
            }
          
            System.Xml.XmlTextWriter writer = null;
            try
            {
                // Opening XmlTextWriter on the path replaces the file's previous contents.
                writer = new System.Xml.XmlTextWriter(sFilePath, Encoding.UTF8);
                writer.Formatting = System.Xml.Formatting.Indented;

                writer.WriteStartDocument();
                // Single root element. Each entry becomes a data child with one child element per
                // field, which is the layout GetDistributionHistoryDataFromFile reads back.
                writer.WriteStartElement(XML_TAG_DISTRIBUTIONHISTORYSETTINGS);

                foreach (DistributionHistoryDataValue data in dataList)
                {
                    //write setting data
                    writer.WriteStartElement(XML_TAG_DATA);
                    
                    writer.WriteElementString(XML_TAG_RESULT, data.Result.ToString());
                    writer.WriteElementString(XML_TAG_REASON, data.Reason);
                    writer.WriteElementString(XML_TAG_MONITORINGFOLDERID, data.MonitoringFolderID.ToString());
                    // Written to the second, so reading back loses any sub-second part of
                    // DistributionDate.
                    writer.WriteElementString(XML_TAG_DISTRIBUTIONDATE, data.DistributionDate.ToString(sDateTimeFormat));
                    writer.WriteElementString(XML_TAG_FILENAME, data.FileName);
                    writer.WriteElementString(XML_TAG_USERNAME, data.UserName);
                    writer.WriteElementString(XML_TAG_SOURCEMFP, data.SourceMFP);
                    writer.WriteElementString(XML_TAG_DISTRIBUTIONCONDITIONID, data.DistributionConditionID.ToString());
                    writer.WriteElementString(XML_TAG_DESTINATION, data.Destination);
                    writer.WriteElementString(XML_TAG_INFORMATIONFILE, data.InformationFile.ToString());
                    writer.WriteElementString(XML_TAG_INFORMATIONFILENAME, data.InformationFileName);
                           
                    writer.WriteEndElement();
                }

                // Closes the root element; the writer's Close in finally flushes the output to the
                // file.
                writer.WriteEndElement();
            }
            catch (Exception ex)
            {
                logger.Error("DistributionHistoryData AddDistributionHistoryDataToFile(): ex.Message:" + ex.Message);
                return false;
            }
            finally
            {
                // The null check covers a constructor that threw before writer was assigned.
                if (writer != null)
                    writer.Close();
            }
            return true;
        }

         /// <summary>
         /// Wraps File.Exists so any exception it raises is logged and reported as false.
         /// </summary>
         private bool CheckFileExist(String sFilePath)
        {
            Boolean bExist = false;
            try
            {
                bExist = System.IO.File.Exists(sFilePath);
            }
            catch (Exception e)
            {
                logger.Error("DistributionHistoryData CheckFileExist(): ex.Message:" + e.Message);
                return false;
            }

            return bExist;
        }

        #endregion 
       
    }
}
