/*
 * Turns a MetaDataValue into files and back. SaveData writes it as indented XML into a new temp
 * file and returns that path, and GetData parses such a file back into a new MetaDataValue.
 * CreateFile writes a one-line CSV into the temp folder under a caller-given name, and DeleteData
 * removes a file. SaveData, CreateFile and DeleteData do their file work under one static lock
 * shared by every instance. Most failures are logged through log4net and come back as null or
 * false instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

using log4net;
using SELLELOR.Data.CreateInformationFile.ValueObject;

namespace SELLELOR.Data.CreateInformationFile
{
    public class CreateInformationFile
    {
        // fields
        private const string sDateTimeFormatForSave = "yyyyMMddHHmmss";
        private const string sDateTimeFormat = "MM/dd/yy HH:mm";

        /// <summary>
        /// Static, so the lock serializes SaveData, CreateFile and DeleteData across all instances
        /// of the class, not only within one instance.
        /// </summary>
        private static readonly object lockObject = new object();
        /// <summary>
        /// Read once in the constructor, so a later change to the process temp path does not affect
        /// an existing instance; CreateFile builds its output path from it.
        /// </summary>
        private string sTempFolder;

        /// <summary>
        /// Shared by every instance; all messages from this class go to the logger named
        /// SELLELOR.log.
        /// </summary>
        internal static ILog logger = LogManager.GetLogger("SELLELOR.log");

        // XML File Tag for metadata.xml
        private const string XML_TAG_METADATA = "metadata";
        /// <summary>
        /// SaveMetaDataToFile writes these element names and GetMetaDataFromFile matches on the
        /// same constants, so renaming one changes the file format and stops older files from
        /// reading back.
        /// </summary>
        private const string XML_TAG_IPADDRESS = "ipaddress";
        private const string XML_TAG_FILENUMBER = "filenumber";
        private const string XML_TAG_FIRSTFILENAME = "firstfilename";
        private const string XML_TAG_LASTFILENAME = "lastfilename";
        private const string XML_TAG_INPUTDATA = "inputdata";
        private const string XML_TAG_USERNAME = "username";
        private const string XML_TAG_SENDUSERNAME = "sendusername";
        private const string XML_TAG_DEVICENAME = "devicename";
        private const string XML_TAG_USERDATA = "userdata";
        private const string XML_TAG_DATA = "data";
        private const string XML_TAG_DATETIME = "datetime";
        private const string XML_TAG_ITEMSELECTIONS = "itemselections";
        private const string XML_TAG_ITEM = "item";

        /// <summary>
        /// Passed to CreateFile to choose the output format; only the csv branch writes a file.
        /// </summary>
        public enum FileType
        {
            csv,
            xml
        }

        // constructor
        public CreateInformationFile()
        {
            sTempFolder = Path.GetTempPath();
        }

        /// <summary>
        /// Returns the path of a new temp file holding metaData as XML, or null if metaData is
        /// null, writing fails or anything throws; the file stays on disk until the caller removes
        /// it, for example with DeleteData.
        /// </summary>
        public string SaveData(MetaDataValue metaData)
        {
            logger.Debug("CreateInformationFile SaveData(): starting SaveData");

            string sTempFilePath = string.Empty;
            string sRetval = string.Empty;

            if (metaData == null)
            {
                logger.Debug("CreateInformationFile SaveData(): metadata is null");
                return null;    // parameter error
            }

            try
            {
                lock (lockObject)
                {
                    logger.Debug("CreateInformationFile SaveData(): lock object");

                    // create and save into file
                    sTempFilePath = Path.GetTempFileName();
                    // Path.GetTempFileName has just created an empty file, which is why the
                    // existence check inside SaveMetaDataToFile passes; the XML then replaces its
                    // contents.
                    if (!SaveMetaDataToFile(metaData, sTempFilePath))
                    {
                        logger.Debug("CreateInformationFile SaveData(): failed SaveMetaDataToFile()");
                        return null;
                    }
                }

                logger.Debug("CreateInformationFile SaveData(): unlock object");
            }
            catch (Exception ex)
            {
                logger.Error("CreateInformationFile SaveData(): ex.Message:" + ex.Message);
                return null;
            }

            return sTempFilePath;
        }

        /// <summary>
        /// Returns null when the file is missing; otherwise it returns the result of
        /// GetMetaDataFromFile, which is itself null when parsing throws.
        /// </summary>
        public MetaDataValue GetData(string sFilePath)
        {
            logger.Debug("CreateInformationFile GetData(): starting GetData");

            // check file existing
            if (!CheckFileExist(sFilePath))
            {
                logger.Debug("CreateInformationFile GetData(): not existing " + sFilePath);
                return null;
            }

            // get Data from Xml File
            MetaDataValue retMetaData = GetMetaDataFromFile(sFilePath);
            return retMetaData;
        }

        /// <summary>
        /// Builds one CSV line: first file name, file number and last file name, then an IP column
        /// and one field per user entry, each escaped by StringCheckForCSV. It writes the line to
        /// the temp folder under sFileName, replacing any file of that name. Example: names a.jpg
        /// and b.jpg, number 2, no IP and one text entry x give a.jpg,2,b.jpg,,x.
        /// </summary>
        public string CreateFile(MetaDataValue metaData, string sFileName, FileType fileType)
        {
            logger.Debug("CreateInformationFile CreateFile(): starting CreateFile");

            string sTempFilePath = string.Empty;
            string sData = string.Empty;

            if (metaData == null || sFileName == null || sFileName.Length == 0)
            {
                logger.Debug("CreateInformationFile CreateFile(): metadata, filename or fileType is null");
                return null;    // parameter error
            }

            try
            {
                lock (lockObject)
                {
                    logger.Debug("CreateInformationFile CreateFile(): lock object");

                    // create and save into file
                    if (fileType == FileType.csv)
                    {
                        sTempFilePath = sTempFolder + "\\" + sFileName;
                        sData = string.Format("{0},{1},{2}", StringCheckForCSV(metaData.FirstFileName), StringCheckForCSV(metaData.FileNumber.ToString()), StringCheckForCSV(metaData.LastFileName));
                        // The IP column is written only when there is an IP or when user fields
                        // follow; with user fields and no IP, an empty column keeps the user
                        // fields in the same position.
                        if (metaData.IPAddress != null && metaData.IPAddress.Length > 0)
                        {
                            sData = string.Format("{0},{1}", sData, StringCheckForCSV(metaData.IPAddress));
                        }
                        else if (metaData.InputValue.userInputData != null && metaData.InputValue.userInputData.Count > 0)
                        {
                            sData = string.Format("{0},", sData);
                        }
                        // InputValue is a struct, so when it was never set the list is null and no
                        // user fields are written.
                        if (metaData.InputValue.userInputData != null)
                        {
                            foreach (MetaDataValue.UserData tmpUserData in metaData.InputValue.userInputData)
                            {
                                // Because && binds tighter than ||, this reads as: has text, or
                                // has neither a date (DateTime.MinValue) nor selections. The
                                // second case writes an empty field, since StringCheckForCSV turns
                                // null into an empty string.
                                if (tmpUserData.sData != null && tmpUserData.sData.Length > 0 || tmpUserData.dateTime == DateTime.MinValue && tmpUserData.itemSelections == null)
                                {
                                    sData = string.Format("{0},{1}", sData, StringCheckForCSV(tmpUserData.sData));
                                }
                                else if (tmpUserData.itemSelections == null)
                                {
                                    // Uses the current culture's general date pattern, so the same
                                    // data can give different CSV text on machines with different
                                    // regional settings.
                                    sData = string.Format("{0},{1}", sData, tmpUserData.dateTime.ToString(CultureInfo.CurrentCulture.DateTimeFormat));
                                }
                                else if (tmpUserData.itemSelections != null)
                                {
                                    // Several selections are packed into one quoted field,
                                    // separated by commas. Each item is escaped on its own, so an
                                    // item that already has a comma or quote adds its own quotes
                                    // inside the outer ones. With zero selections, an empty
                                    // field is written.
                                    if (tmpUserData.itemSelections.Count > 1)
                                    {
                                        sData = string.Format("{0},\"", sData);
                                        int iLoopCnt = 0;
                                        foreach (string tmpItem in tmpUserData.itemSelections)
                                        {
                                            if (iLoopCnt != 0)
                                            {
                                                sData = string.Format("{0},", sData);
                                            }
                                            sData = string.Format("{0}{1}", sData, StringCheckForCSV(tmpItem));
                                            iLoopCnt++;
                                        }
                                        sData = string.Format("{0}\"", sData);
                                    }
                                    else
                                    {
                                        // Exactly one selection is escaped as a normal single
                                        // field, with no extra outer quotes.
                                        sData = string.Format("{0},{1}", sData, StringCheckForCSV(tmpUserData.itemSelections.FirstOrDefault()));
                                    }
                                }
                            }
                        }

                        // Encoding.UTF8 writes a byte order mark at the start of the file.
                        File.WriteAllText(sTempFilePath, sData, System.Text.Encoding.UTF8);
                    }
                    else
                    {
                        // nothing to do
                    }
                }

                logger.Debug("CreateInformationFile CreateFile(): unlock object");
            }
            catch (Exception ex)
            {
                logger.Error("CreateInformationFile CreateFile(): ex.Message:" + ex.Message);
                return null;
            }

            return sTempFilePath;
        }

        /// <summary>
        /// Returns false if the file is missing or File.Delete throws, and true once the delete
        /// completes; the existence check runs before the lock is taken.
        /// </summary>
        public bool DeleteData(string sFilePath)
        {
            logger.Debug("CreateInformationFile DeleteData(): starting DeleteData");

            // check file existing
            if (!CheckFileExist(sFilePath))
            {
                logger.Debug("CreateInformationFile DeleteData(): not existing " + sFilePath);
                return false;
            }

            try
            {
                lock (lockObject)
                {
                    logger.Debug("CreateInformationFile DeleteData(): lock object");

                    // delete file
                    File.Delete(sFilePath);
                }

                logger.Debug("CreateInformationFile DeleteData(): unlock object");
            }
            catch (Exception ex)
            {
                logger.Error("CreateInformationFile DeleteData(): ex.Message:" + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Any exception from File.Exists is logged and reported as false; null or empty paths also
        /// give false.
        /// </summary>
        private bool CheckFileExist(string sFilePath)
        {
            // check file existence
            bool bRetval = false;
            try
            {
                bRetval = File.Exists(sFilePath);
            }
            catch (Exception ex)
            {
                logger.Error("CreateInformationFile CheckFileExist(): ex.Message:" + ex.Message);
                return false;   // exception
            }
            return bRetval;
        }

        /// <summary>
        /// Needs the target file to exist already, then overwrites it with a metadata element
        /// holding the four scalar values and an inputdata element with the three names and a
        /// userdata list. It returns false on a missing file or any exception, and closes the
        /// writer in either case.
        /// </summary>
        private bool SaveMetaDataToFile(MetaDataValue metaData, string sFilePath)
        {
            // check file existing
            if (!CheckFileExist(sFilePath))
            {
                logger.Debug("CreateInformationFile SaveMetaDataToFile(): not existing " + sFilePath);
                return false;
            }

            // if exists, add the items
            XmlTextWriter xmlWriter = null;
            try
            {
                xmlWriter = new XmlTextWriter(sFilePath, System.Text.Encoding.UTF8);
                xmlWriter.Formatting = System.Xml.Formatting.Indented;
                xmlWriter.WriteStartDocument();

                xmlWriter.WriteStartElement(XML_TAG_METADATA);
                xmlWriter.WriteElementString(XML_TAG_IPADDRESS, metaData.IPAddress);
                xmlWriter.WriteElementString(XML_TAG_FILENUMBER, metaData.FileNumber.ToString());
                xmlWriter.WriteElementString(XML_TAG_FIRSTFILENAME, metaData.FirstFileName);
                xmlWriter.WriteElementString(XML_TAG_LASTFILENAME, metaData.LastFileName);
                xmlWriter.WriteStartElement(XML_TAG_INPUTDATA);
                xmlWriter.WriteElementString(XML_TAG_USERNAME, metaData.InputValue.sUserName);
                xmlWriter.WriteElementString(XML_TAG_SENDUSERNAME, metaData.InputValue.sSendingUserName);
                xmlWriter.WriteElementString(XML_TAG_DEVICENAME, metaData.InputValue.sDeviceName);
                xmlWriter.WriteStartElement(XML_TAG_USERDATA);

                // The list must be non-null here; otherwise the foreach throws and the catch makes
                // the method return false.
                foreach (MetaDataValue.UserData tmpUserData in metaData.InputValue.userInputData)
                {
                    if (tmpUserData.sData != null && tmpUserData.sData.Length > 0)
                    {
                        xmlWriter.WriteElementString(XML_TAG_DATA, tmpUserData.sData);
                    }
                    else if (tmpUserData.itemSelections != null)
                    {
                        // Selections win over the date, as in CreateFile.
                        xmlWriter.WriteStartElement(XML_TAG_ITEMSELECTIONS);
                        foreach (string tmpItem in tmpUserData.itemSelections)
                        {
                            xmlWriter.WriteElementString(XML_TAG_ITEM, tmpItem);
                        }
                        xmlWriter.WriteEndElement();
                    }
                    else
                    {
                        // Any other entry without text is stored as a date, including
                        // DateTime.MinValue, which becomes "00010101000000".
                        xmlWriter.WriteElementString(XML_TAG_DATETIME, tmpUserData.dateTime.ToString(sDateTimeFormatForSave));
                    }
                }
                // Closes userdata, then inputdata, then metadata, in reverse order of opening.
                xmlWriter.WriteEndElement();
                
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
            }
            catch (Exception ex)
            {
                logger.Error("CreateInformationFile SaveMetaDataToFile(): ex.Message:" + ex.Message);
                return false;   // exception
            }
            finally
            {
                // close writer and file
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Reads the file as a stream and dispatches on element names at any depth, so elements are
        /// matched by name alone. Scalar values go straight into retMetaData. User entries collect
        /// in a list that is stored in inputData at the userdata end tag, and inputData is copied
        /// into retMetaData at the inputdata end tag, so a file that stops before those end tags
        /// yields no user input.
        /// </summary>
        private MetaDataValue GetMetaDataFromFile(string sFilePath)
        {
            // check file existing
            if (!CheckFileExist(sFilePath))
            {
                logger.Debug("CreateInformationFile GetMetaDataFromFile(): not existing " + sFilePath);
                return null;
            }

            XmlTextReader xmlReader = null;
            MetaDataValue retMetaData = new MetaDataValue();
            string sTimeFormat;

            try
            {
                MetaDataValue.UserData tmpUserData;
                List<MetaDataValue.UserData> userInputData = new List<MetaDataValue.UserData>();
                MetaDataValue.InputData inputData = new MetaDataValue.InputData();

                xmlReader = new XmlTextReader(sFilePath);
                // With a null resolver the reader does not fetch external resources such as a
                // referenced DTD.
                xmlReader.XmlResolver = null;
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlReader.LocalName)
                        {
                            case XML_TAG_IPADDRESS:
                                retMetaData.IPAddress = xmlReader.ReadString();
                                break;
                            case XML_TAG_FILENUMBER:
                                // Int32.Parse throws on empty or non-numeric text, which the catch
                                // turns into a null result.
                                retMetaData.FileNumber = Int32.Parse(xmlReader.ReadString());
                                break;
                            case XML_TAG_FIRSTFILENAME:
                                retMetaData.FirstFileName = xmlReader.ReadString();
                                break;
                            case XML_TAG_LASTFILENAME:
                                retMetaData.LastFileName = xmlReader.ReadString();
                                break;
                            case XML_TAG_USERNAME:
                                inputData.sUserName = xmlReader.ReadString();
                                break;
                            case XML_TAG_SENDUSERNAME:
                                inputData.sSendingUserName = xmlReader.ReadString();
                                break;
                            case XML_TAG_DEVICENAME:
                                inputData.sDeviceName = xmlReader.ReadString();
                                break;
                            case XML_TAG_USERDATA:
                                // This entry is never added to the list; the userdata start tag
                                // only opens the group of entries.
                                tmpUserData = new MetaDataValue.UserData();
                                break;
                            case XML_TAG_DATA:
                                tmpUserData = new MetaDataValue.UserData();
                                tmpUserData.sData = xmlReader.ReadString();
                                // new DateTime(0) equals DateTime.MinValue, so a text entry reads
                                // back with the same date as an entry whose date was never set.
                                tmpUserData.dateTime = new DateTime(0);
                                userInputData.Add(tmpUserData);
                                break;
                            case XML_TAG_DATETIME:
                                tmpUserData = new MetaDataValue.UserData();
                                sTimeFormat = xmlReader.ReadString();
                                // An empty element leaves the default DateTime.MinValue; any
                                // non-empty text that does not match yyyyMMddHHmmss makes
                                // ParseExact throw, and the whole read returns null.
                                if (sTimeFormat.Length > 0)
                                {
                                    tmpUserData.dateTime = DateTime.ParseExact(sTimeFormat, sDateTimeFormatForSave, null);
                                }
                                tmpUserData.sData = null;
                                userInputData.Add(tmpUserData);
                                break;
                            case XML_TAG_ITEMSELECTIONS:
                                tmpUserData = new MetaDataValue.UserData();
                                tmpUserData.itemSelections = new List<string>();
                                userInputData.Add(tmpUserData);
                                break;
                            case XML_TAG_ITEM:
                                // The list is shared with the entry added above.
                                userInputData[userInputData.Count - 1].itemSelections.Add(xmlReader.ReadString());
                                break;
                        }
                    }
                    else if (xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        switch (xmlReader.LocalName)
                        {
                            case XML_TAG_USERDATA:
                                inputData.userInputData = userInputData;
                                break;
                            case XML_TAG_INPUTDATA:
                                retMetaData.InputValue = inputData;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("CreateInformationFile GetMetaDataFromFile(): ex.Message:" + ex.Message);
                return null;   // exception
            }
            finally
            {
                // close reader and file
                xmlReader.Close();
            }

            return retMetaData;
        }

        /// <summary>
        /// Applies CSV quoting. Null gives an empty string, and text containing a comma or double
        /// quote is wrapped in quotes with each inner quote doubled. Any other text comes back
        /// unchanged. Example: a"b becomes "a""b", and x,y becomes "x,y".
        /// </summary>
        private string StringCheckForCSV(string sItem)
        {
            string sRetStr = string.Empty;

            if (sItem == null)
            {
                return sRetStr;
            }

            // Only commas and double quotes trigger quoting; other characters are copied as they
            // are.
            if (sItem.Contains(",") || sItem.Contains("\""))
            {
                sRetStr = "\"";
                char[] tmpChar = sItem.ToCharArray();
                for (int i = 0; i < sItem.Length; i++)
                {
                    if (tmpChar[i].ToString() == "\"")
                    {
                        sRetStr += "\"\"";
                    }
                    else
                    {
                        sRetStr = sRetStr + tmpChar[i];
                    }
                }
                sRetStr += "\"";
            }
            else
            {
                sRetStr = sItem;
            }

            return sRetStr;
        }
    }
}
