/*
 * Saves and loads the option settings, which persist only as an encrypted file in the Data folder
 * under the application base directory. Each public call decrypts that file to a plaintext XML
 * copy and then reads or rewrites the copy. In a finally block it encrypts the copy back and
 * deletes the plaintext once encryption succeeds. Both public calls hold one static lock for the
 * whole cycle, so instances cannot interleave on the shared plaintext path.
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
    public class OptionSettings
    {
        /// <summary>
        /// Static, so every instance shares one lock; both the write and the read path take it.
        /// </summary>
        private static readonly object lockObject = new object();

        internal static ILog logger = LogManager.GetLogger("SELLELOR.log");
        /// <summary>
        /// Plaintext path that exists only during a call; the encrypted path below is the file kept
        /// between calls.
        /// </summary>
        private String sOptionSettingsFile = AppDomain.CurrentDomain.BaseDirectory + "Data\\" + "OptionSettings.xml";
        private String sEncOptionSettingsFile = AppDomain.CurrentDomain.BaseDirectory + "Data\\" + "OptionSettings";

        private const string XML_TAG_OPTIONSETTINGS = "optionsettings";
        private const string XML_TAG_DATA = "data";

        private const string XML_TAG_AUTOLAUNCH = "autolaunch";
        
        private EncryptFile encryptFile = new EncryptFile();

        public OptionSettings()
        {
            
        }

        public bool SetOptionSettings(OptionSettingsValue data)
        {
            logger.Debug("EnvironmentData SetOptionSettings(): starting SetOptionSettings");
            // The lock's body is the whole try/catch/finally, so re-encryption and deletion of the
            // plaintext also happen while the lock is held.
            lock (lockObject)
            try
            {
                // Monitor locks are re-entrant, so taking the same lock again on this thread does
                // not block.
                lock (lockObject)
                {
                    logger.Debug("EnvironmentData SetOptionSettings(): lock object");
                    // Unlike GetOptionSettings, a failed decrypt is only logged here, so the save
                    // still goes on and writes fresh content.
                    if (!encryptFile.DecryptDataFile(sEncOptionSettingsFile, sOptionSettingsFile))
                    {
                        logger.Error("EnvironmentData GetOptionSettings(): failed DecryptDataFile():");
                    }
                    // SetOptionSettingsToFile refuses a missing file, so an empty one is created
                    // first.
                    if (!CommonMethods.CheckFileExist(sOptionSettingsFile))
                    {
                        FileStream newFile = File.Create(sOptionSettingsFile);
                        newFile.Close();
                    }
                    // A null argument saves the defaults of a new value object, so autolaunch is
                    // written as False.
                    if (data == null)
                    {
                        data = new OptionSettingsValue();
                    }
                    if (!SetOptionSettingsToFile(data, sOptionSettingsFile))
                    {
                        logger.Debug("EnvironmentData SetOptionSettings(): failed SetOptionSettingsToFile()");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("EnvironmentData SetOptionSettings(): ex.Message:" + ex.Message);
                return false;
            }
            finally
            {
                // Runs on success, failure and early return alike, so the plaintext is removed
                // unless encryption fails or throws.
                if (CommonMethods.CheckFileExist(sOptionSettingsFile))
                {
                    if (encryptFile.EncryptDataFile(sOptionSettingsFile, sEncOptionSettingsFile))
                    {
                        File.Delete(sOptionSettingsFile);
                    }
                }
            }
            logger.Debug("EnvironmentData SetOptionSettings(): unlock object");
            return true;
        }

        
        public OptionSettingsValue GetOptionSettings()
        {
            logger.Debug("EnvironmentData GetOptionSettings(): starting GetOptionSettings");
            lock (lockObject)
            try
            {
                // Unlike the save path, a failed decrypt returns null at once, and the finally
                // block still re-encrypts any plaintext copy left on disk.
                if (!encryptFile.DecryptDataFile(sEncOptionSettingsFile, sOptionSettingsFile))
                {
                    logger.Error("EnvironmentData GetOptionSettings(): failed DecryptDataFile():");
                    return null;
                }
                if (!CommonMethods.CheckFileExist(sOptionSettingsFile))
                {
                    logger.Debug("EnvironmentData GetOptionSettings(): file is not existing:" + sOptionSettingsFile);
                    return null;
                }

                // Locked, so it cannot overlap a concurrent save of the same files.
                OptionSettingsValue data = GetOptionSettingsFromFile(sOptionSettingsFile);


                return data;
            }
            finally
            {
                // Runs after data has been read into memory, so the caller gets the parsed object
                // while the plaintext is encrypted and deleted.
                if (CommonMethods.CheckFileExist(sOptionSettingsFile))
                {
                    if (encryptFile.EncryptDataFile(sOptionSettingsFile, sEncOptionSettingsFile))
                    {
                        File.Delete(sOptionSettingsFile);
                    }
                }
            }
            
        }

        /// <summary>
        /// Scans every element and keeps the text of the last autolaunch element, so a file without
        /// one yields Regident false. A missing file, malformed XML or text that bool.Parse rejects
        /// gives null instead. bool.Parse accepts True or False in any letter case.
        /// </summary>
        private OptionSettingsValue GetOptionSettingsFromFile(String sFilePath)
        {
            OptionSettingsValue data = new OptionSettingsValue();
            if (!CommonMethods.CheckFileExist(sFilePath))
            {
                logger.Debug("EnvironmentData GetOptionSettingsFromFile(): not existing OptionSettings.xml");
                return null;
            }

            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(sFilePath);
                // With no resolver, the reader does not fetch external DTDs or entities named in
                // the file.
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        string sTag = reader.LocalName;
                        switch (sTag)
                        {
                            case XML_TAG_AUTOLAUNCH:
                                data.Regident = bool.Parse(reader.ReadString());
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("EnvironmentData GetOptionSettingsFromFile(): ex.Message:" + ex.Message);
                return null;
            }
            finally
            {
                reader.Close();
            }
            return data;
        }

        /// <summary>
        /// Rewrites the whole file as indented UTF-8: Regident true gives an autolaunch element
        /// with text True inside data inside optionsettings. Returns false if the file is missing
        /// or writing throws.
        /// </summary>
        private bool SetOptionSettingsToFile(OptionSettingsValue value, String sFilePath)
        {
            if (!CommonMethods.CheckFileExist(sFilePath))
            {
                logger.Debug("EnvironmentData SetOptionSettingsToFile(): not existing OptionSettings.xml");
                return false;
            }

            XmlTextWriter writer = null;
            try
            {
                // Opening the writer on the path truncates the existing content, including the
                // empty file the caller may have created.
                writer = new XmlTextWriter(sFilePath, Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement(XML_TAG_OPTIONSETTINGS);
                writer.WriteStartElement(XML_TAG_DATA);

                writer.WriteElementString(XML_TAG_AUTOLAUNCH, value.Regident.ToString());

                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            catch (Exception ex)
            {
                logger.Error("EnvironmentData SetOptionSettingsToFile(): ex.Message:" + ex.Message);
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
    }
}
