/*
 * Saves and loads the recycle bin settings: a folder path, an integer capacity size and two flags.
 * Each public call decrypts the encrypted file in the Data folder into a plaintext XML copy and
 * works on that copy. In a finally block it encrypts the copy back and deletes it when encryption
 * succeeds. The class holds its own static lock across that whole cycle. Saves and reads of these
 * files therefore run one at a time across instances, independently of the option settings files.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using log4net;

using SELLELOR.Data.EnvironmentData.ValueObject;
using SELLELOR.Controller.EncryptFile;

namespace SELLELOR.Data.EnvironmentData
{
    public class RecycleBinSettings
    {
        /// <summary>
        /// Separate from the OptionSettings lock; this one guards only the recycle bin files, while
        /// they are saved or read.
        /// </summary>
        private static readonly object lockObject = new object();

        internal static ILog logger = LogManager.GetLogger("SELLELOR.log");
        private String sRecycleBinSettingsFile = AppDomain.CurrentDomain.BaseDirectory + "Data\\" + "RecycleBinSettings.xml";
        private String sEncRecycleBinSettingsFile = AppDomain.CurrentDomain.BaseDirectory + "Data\\" + "RecycleBinSettings";

        private const string XML_TAG_RECYCLEBINSETTINGS = "recyclebinsettings";
        private const string XML_TAG_DATA = "data";

        private const string XML_TAG_FOLDERPATH = "folderpath";
        private const string XML_TAG_CAPACITYSIZE = "capacitysize";
        private const string XML_TAG_KEEPDELETEDFILE = "keepdeletedfile";
        private const string XML_TAG_CAPACITY = "capacity";

        private EncryptFile encryptFile = new EncryptFile();
        
        public RecycleBinSettings()
        {

        }

        public bool SetRecycleBinSettings(RecycleBinValue data)
        {
            logger.Debug("EnvironmentData SetRecycleBinSettings(): starting SetRecycleBinSettings");
            // The lock covers try, catch and finally together, so the plaintext is re-encrypted
            // before any other caller can take the lock.
            lock (lockObject)
            try
            {
                // Re-entering the same Monitor lock on this thread does not block.
                lock (lockObject)
                {
                    logger.Debug("EnvironmentData SetRecycleBinSettings(): lock object");
                    // A failed decrypt is only logged; the save continues and its content replaces
                    // whatever the file held.
                    if (!encryptFile.DecryptDataFile(sEncRecycleBinSettingsFile, sRecycleBinSettingsFile))
                    {
                        logger.Error("EnvironmentData SetRecycleBinSettings(): failed DecryptDataFile():");
                    }
                    // SetRecycleBinSettingsToFile returns false for a missing file, so an empty
                    // placeholder is created here.
                    if (!CommonMethods.CheckFileExist(sRecycleBinSettingsFile))
                    {
                        FileStream newFile = File.Create(sRecycleBinSettingsFile);
                        newFile.Close();
                    }
                    // Null saves a fresh RecycleBinValue, whose field values come from that
                    // class's constructor.
                    if (data == null)
                    {
                        data = new RecycleBinValue();
                    }
                    // On a write failure the method returns false, but the finally block still
                    // encrypts whatever the plaintext file then holds.
                    if (!SetRecycleBinSettingsToFile(data, sRecycleBinSettingsFile))
                    {
                        logger.Debug("EnvironmentData SetRecycleBinSettings(): failed SetRecycleBinSettingsToFile()");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("EnvironmentData SetRecycleBinSettings(): ex.Message:" + ex.Message);
                return false;
            }
            finally
            {
                if (CommonMethods.CheckFileExist(sRecycleBinSettingsFile))
                {
                    if (encryptFile.EncryptDataFile(sRecycleBinSettingsFile, sEncRecycleBinSettingsFile))
                    {
                        File.Delete(sRecycleBinSettingsFile);
                    }
                }
            }
            logger.Debug("EnvironmentData SetRecycleBinSettings(): unlock object");
            return true;
        }

        public RecycleBinValue GetRecycleBinSettings()
        {
            logger.Debug("EnvironmentData GetRecycleBinSettings(): starting GetRecycleBinSettings");
            lock (lockObject)
            try
            {
                // A failed decrypt returns null here, whereas the save path carries on.
                if (!encryptFile.DecryptDataFile(sEncRecycleBinSettingsFile, sRecycleBinSettingsFile))
                {
                    logger.Error("EnvironmentData GetRecycleBinSettings(): failed DecryptDataFile():");
                    return null;
                }
                if (!CommonMethods.CheckFileExist(sRecycleBinSettingsFile))
                {
                    logger.Debug("EnvironmentData GetRecycleBinSettings(): file is not existing:" + sRecycleBinSettingsFile);
                    return null;
                }

                // A null from the parser, for a missing file or bad content, passes straight to
                // the caller.
                RecycleBinValue data = GetRecycleBinSettingsFromFile(sRecycleBinSettingsFile);


                return data;
            }
            finally
            {
                // Runs after the return value is computed, so the caller gets the parsed data
                // while the plaintext is encrypted and removed.
                if (CommonMethods.CheckFileExist(sRecycleBinSettingsFile))
                {
                    if (encryptFile.EncryptDataFile(sRecycleBinSettingsFile, sEncRecycleBinSettingsFile))
                    {
                        File.Delete(sRecycleBinSettingsFile);
                    }
                }
            }
        }

        /// <summary>
        /// Writes folderpath, capacitysize, keepdeletedfile and capacity inside recyclebinsettings
        /// and data, overwriting the file. Returns false when the file is missing or the writer
        /// throws.
        /// </summary>
        private bool SetRecycleBinSettingsToFile(RecycleBinValue value, String sFilePath)
        {
            if (!CommonMethods.CheckFileExist(sFilePath))
            {
                logger.Debug("EnvironmentData SetRecycleBinSettings(): not existing RecycleBinSettings.xml");
                return false;
            }

            XmlTextWriter writer = null;
            try
            {
                writer = new XmlTextWriter(sFilePath, Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement(XML_TAG_RECYCLEBINSETTINGS);
                writer.WriteStartElement(XML_TAG_DATA);

                // A null FolderPath is written as an empty element, which the reader returns as an
                // empty string rather than null.
                writer.WriteElementString(XML_TAG_FOLDERPATH, value.FolderPath);
                // Integers are written with ToString: 500 becomes the text 500, which int.Parse in
                // the reader turns back into 500.
                writer.WriteElementString(XML_TAG_CAPACITYSIZE, value.CapacitySize.ToString());
                writer.WriteElementString(XML_TAG_KEEPDELETEDFILE, value.KeepDeletedFile.ToString());
                // Capacity is a flag written as True or False, while CapacitySize carries the
                // number.
                writer.WriteElementString(XML_TAG_CAPACITY, value.Capacity.ToString());
                
                writer.WriteEndElement();
                writer.WriteEndElement();

            }
            catch (Exception ex)
            {
                logger.Error("EnvironmentData SetRecycleBinSettingsToFile(): ex.Message:" + ex.Message);
                return false;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Walks all elements and fills each field whose tag matches, so a missing tag keeps the
        /// starting value of the new RecycleBinValue and a repeated tag keeps its last value. Any
        /// parse error, such as capacitysize text abc failing int.Parse, makes the whole result
        /// null rather than partial.
        /// </summary>
        private RecycleBinValue GetRecycleBinSettingsFromFile(String sFilePath)
        {
            RecycleBinValue data = new RecycleBinValue();
            if (!CommonMethods.CheckFileExist(sFilePath))
            {
                logger.Debug("EnvironmentData GetRecycleBinSettingsFromFile(): not existing RecycleBinSettings.xml");
                return null;
            }

            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(sFilePath);
                // Stops the reader from resolving external DTDs or entities referenced by the
                // file.
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        string sTag = reader.LocalName;
                        switch (sTag)
                        {
                            case XML_TAG_FOLDERPATH:
                                data.FolderPath = reader.ReadString();
                                break;
                            case XML_TAG_CAPACITYSIZE:
                                data.CapacitySize = int.Parse(reader.ReadString());
                                break;
                            case XML_TAG_KEEPDELETEDFILE:
                                data.KeepDeletedFile = bool.Parse(reader.ReadString());
                                break;
                            case XML_TAG_CAPACITY:
                                data.Capacity = bool.Parse(reader.ReadString());
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("EnvironmentData GetRecycleBinSettingsFromFile(): ex.Message:" + ex.Message);
                return null;
            }
            finally
            {
                reader.Close();
            }
            return data;
        }
    }
}
