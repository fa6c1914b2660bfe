/*
 * Keeps a list of distribution settings in an encrypted XML file, and lets callers add, read,
 * replace, remove or clear entries by DistributionID. Each public method takes one static lock and
 * decrypts the store to a plain XML file. It then reads that file into a list with
 * GetDistributionSettingsFromFile, changes the list and writes the whole list back with
 * AddDistributionSettingsToFile. A finally block then encrypts the plain file again and deletes
 * it. The plain file path is shared by every call, so every access to it must happen inside the
 * lock. While writing, each output destination on a mapped drive letter is resolved to its UNC
 * path through CheckMapFolder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using log4net;
using SELLELOR.Controller.EncryptFile;

namespace SELLELOR.Data.EnvironmentData
{
    /// <summary>
    /// This class handles conditions of distribution settings.
    /// </summary>
    public class DistributionSettings
    {
        /// <summary>
        /// Windows networking call that fills remoteName with the network path behind a local drive
        /// name such as "Z:"; length passes the buffer size in characters. CheckMapFolder is its
        /// only caller here.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("mpr.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern int WNetGetConnection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] string localName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] System.Text.StringBuilder remoteName, ref int length);

        /// <summary>
        /// Add a data of distribution settings
        /// </summary>
        /// <param name="data">data of distribution settings</param>
        /// <returns>true : sucess, false : failure</returns>
        public bool AddDistributionSettings(ValueObject.DistributionSettingsValue data)
        {
            // Adds data only when no stored entry has the same DistributionID, and returns false
            // on a duplicate, a failed write or any exception.
            logger.Debug("EnvironmentData AddDistributionSettings(): starting AddDistributionSettings");

            try
            {
                lock (lockObject)
                {
                    logger.Debug("EnvironmentData AddDistributionSettings(): lock object");

                    try
                    {
                        // A failed decryption is only logged here. The add goes on, and if no
                        // plain file results it starts a new empty one, so an add can still
                        // proceed when decryption yields no file.
                        if (!encryptFile.DecryptDataFile(sEncDistributionFile, sDistributionFile))
                        {
                            logger.Error("EnvironmentData AddDistributionSettings(): failed DecryptDataFile():");
                        }

                        if (!CommonMethods.CheckFileExist(sDistributionFile))
                        {
                            // Creates an empty file and closes the handle at once, so the
                            // existence check in AddDistributionSettingsToFile passes and the
                            // writer can reopen the path.
                            FileStream f = File.Create(sDistributionFile);
                            f.Close();
                        }

                        List<ValueObject.DistributionSettingsValue> list = GetDistributionSettingsFromFile(sDistributionFile);

                        // A null list means the file was missing or could not be parsed. Either
                        // way the add continues from an empty list, so the rewritten file then
                        // holds just the new entry and no earlier ones.
                        if (list == null)
                        {
                            list = new List<ValueObject.DistributionSettingsValue>();
                        }

                        // IDs must stay unique. A matching ID returns false without writing,
                        // though the finally block still re-encrypts the unchanged plain file.
                        foreach (ValueObject.DistributionSettingsValue tmp in list)
                        {
                            if (tmp.DistributionID == data.DistributionID)
                            {
                                logger.Debug("EnvironmentData AddDistributionSettings(): same distribution setting has set already:" + data.DistributionID);
                                return false;
                            }
                        }

                        list.Add(data);

                        // The whole list is written back, replacing the file's former content.
                        if (!AddDistributionSettingsToFile(list, sDistributionFile))
                        {
                            logger.Error("EnvironmentData AddDistributionSettings(): failed AddDistributionSettingsToFile()");
                            return false;
                        }
                    }
                    finally
                    {
                        // Runs on every exit from the inner try, including the duplicate return
                        // and exceptions. The plain file is deleted only when encryption succeeds,
                        // so a failed encryption leaves the data on disk in plain form rather than
                        // losing it.
                        if (CommonMethods.CheckFileExist(sDistributionFile))
                        {
                            if (encryptFile.EncryptDataFile(sDistributionFile, sEncDistributionFile))
                            {
                                File.Delete(sDistributionFile);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from decryption, file creation, writing or the finally block's
                // encryption all end here as false.
                logger.Error("EnvironmentData AddDistributionSettings(): ex.Message:" + e.Message);
                return false;
            }
            // Reached only after a successful write.
            logger.Debug("EnvironmentData AddDistributionSettings(): unlock object");
            return true;
        }

        /// <summary>
        /// This method returns list of distribution settings
        /// </summary>
        /// <returns>List of distribution settings</returns>
        public List<ValueObject.DistributionSettingsValue> GetDistributionSettingsList()
        {
            // Returns null both when decryption fails and when no plain file exists. A parse error
            // also comes back as null from GetDistributionSettingsFromFile, so callers cannot tell
            // these cases apart, while an empty store gives an empty list.
            logger.Debug("EnvironmentData GetDistributionSettingsList(): starting GetDistributionSettingsList");

            // This read takes the same lock as the writers, so it never shares the decrypted file
            // with them.
            lock (lockObject)
            try
            {
                // Unlike the add path, a failed decryption stops the read. The return sits inside
                // the try, so the finally block still runs and re-encrypts any plain file left in
                // place.
                if (!encryptFile.DecryptDataFile(sEncDistributionFile, sDistributionFile))
                {
                    logger.Error("EnvironmentData GetDistributionSettingsList(): failed DecryptDataFile():");
                    return null;
                }

                if (!CommonMethods.CheckFileExist(sDistributionFile))
                {
                    logger.Debug("EnvironmentData GetDistributionSettingsList(): file is not existing:" + sDistributionFile);
                    return null;
                }

                List<ValueObject.DistributionSettingsValue> tempList = GetDistributionSettingsFromFile(sDistributionFile);

                return tempList;
            }
            finally
            {
                // The list is already fully built when this runs, so re-encrypting and deleting
                // the plain file cannot change the returned value.
                if (CommonMethods.CheckFileExist(sDistributionFile))
                {
                    if (encryptFile.EncryptDataFile(sDistributionFile, sEncDistributionFile))
                    {
                        File.Delete(sDistributionFile);
                    }
                }
            }
        }

        /// <summary>
        /// Update distribution settings
        /// </summary>
        /// <param name="data">A set of distribution data</param>
        /// <returns>true : sucess, false : failure</returns>
        public bool UpdateDistributionSettings(ValueObject.DistributionSettingsValue data)
        {
            // Replaces the entry whose DistributionID equals data.DistributionID, keeping its
            // position, and returns false when no entry matches.
            logger.Debug("EnvironmentData UpdateDistributionSettings(): starting UpdateDistributionSettings");

            lock (lockObject)
            {
                logger.Debug("EnvironmentData UpdateDistributionSettings(): lock object");

                // These two checks sit outside the try, so their early returns skip the finally
                // block and no re-encryption happens on them.
                if (!encryptFile.DecryptDataFile(sEncDistributionFile, sDistributionFile))
                {
                    logger.Error("EnvironmentData UpdateDistributionSettings(): failed DecryptDataFile():");
                    return false;
                }

                if (!CommonMethods.CheckFileExist(sDistributionFile))
                {
                    logger.Debug("EnvironmentData UpdateDistributionSettings(): file is not existing:" + sDistributionFile);
                    return false;
                }

                try
                {
                    // A null list from a read error makes the foreach throw, which the catch turns
                    // into false.
                    List<ValueObject.DistributionSettingsValue> list = GetDistributionSettingsFromFile(sDistributionFile);

                    // count tracks the index of temp so the replacement lands in the same slot.
                    // With IDs 3, 7, 9 and data.DistributionID 7, count is 1 at the match, entry 7
                    // is removed and data is inserted at index 1, giving 3, data, 9.
                    int count = 0;

                    foreach (ValueObject.DistributionSettingsValue temp in list)
                    {
                        if (temp.DistributionID == data.DistributionID)
                        {
                            // The list changes under the running foreach. This works only because
                            // the method returns before the enumerator advances again; a change
                            // that lets the loop continue would throw InvalidOperationException.
                            list.RemoveAt(count);
                            list.Insert(count, data);

                            // Only the first matching entry is replaced, since the method returns
                            // right after writing.
                            if (!AddDistributionSettingsToFile(list, sDistributionFile))
                            {
                                logger.Debug("EnvironmentData UpdateDistributionSettings(): failed AddDistributionSettingsToFile()");
                                return false;
                            }

                            logger.Debug("EnvironmentData UpdateDistributionSettings(): updating distribution settings:" + data.DistributionID);
                            return true;
                        }
                        count++;
                    }
                }
                catch (Exception e)
                {
                    logger.Error("EnvironmentData UpdateDistributionSettings(): ex.Message:" + e.Message);
                    return false;
                }
                finally
                {
                    // Runs on each return inside the try, so the file is re-encrypted whether or
                    // not a match was found.
                    if (CommonMethods.CheckFileExist(sDistributionFile))
                    {
                        if (encryptFile.EncryptDataFile(sDistributionFile, sEncDistributionFile))
                        {
                            File.Delete(sDistributionFile);
                        }
                    }
                }
            }

            // Reached only when no entry matched, hence false.
            logger.Debug("EnvironmentData UpdateDistributionSettings(): unlock object");
            return false;
        }

        /// <summary>
        /// Delete distribution settings
        /// </summary>
        /// <param name="data">a set of distribution setting</param>
        /// <returns>true : success, false : failure</returns>
        public bool DeleteDistributionSettings(ValueObject.DistributionSettingsValue data)
        {
            // Removes the first entry whose DistributionID matches; only the ID of data is
            // compared, not its other fields.
            logger.Debug("EnvironmentData DeleteDistributionSettings(): starting DeleteDistributionSettings");

            lock (lockObject)
            {
                logger.Debug("EnvironmentData DeleteDistributionSettings(): lock object");

                if (!encryptFile.DecryptDataFile(sEncDistributionFile, sDistributionFile))
                {
                    logger.Error("EnvironmentData DeleteDistributionSettings(): failed DecryptDataFile():");
                    return false;
                }

                if (!CommonMethods.CheckFileExist(sDistributionFile))
                {
                    logger.Debug("EnvironmentData DeleteDistributionSettings(): file is not existing:" + sDistributionFile);
                    return false;
                }

                try
                {
                    List<ValueObject.DistributionSettingsValue> list = GetDistributionSettingsFromFile(sDistributionFile);

                    // count is the index of temp. With IDs 3, 7, 9 and a request for 9,
                    // RemoveAt(2) leaves 3, 7.
                    int count = 0;

                    foreach (ValueObject.DistributionSettingsValue temp in list)
                    {
                        if (temp.DistributionID == data.DistributionID)
                        {
                            // The list changes under the running foreach; the immediate return
                            // after writing keeps the enumerator from advancing again.
                            list.RemoveAt(count);

                            if (!AddDistributionSettingsToFile(list, sDistributionFile))
                            {
                                logger.Debug("EnvironmentData DeleteDistributionSettings(): failed AddDistributionSettingsToFile:");
                                return false;
                            }

                            logger.Debug("EnvironmentData DeleteDistributionSettings(): deleting distribution setting from file:" + data.DistributionID);
                            return true;
                        }
                        count++;
                    }
                }
                catch (Exception e)
                {
                    logger.Error("EnvironmentData DeleteDistributionSettings(): ex.Message:" + e.Message);
                    return false;
                }
                finally
                {
                    if (CommonMethods.CheckFileExist(sDistributionFile))
                    {
                        if (encryptFile.EncryptDataFile(sDistributionFile, sEncDistributionFile))
                        {
                            File.Delete(sDistributionFile);
                        }
                    }
                }
            }

            // Reached only when no ID matched.
            logger.Debug("EnvironmentData DeleteDistributionSettings(): unlock object");
            return false;
        }

        /// <summary>
        /// Delete all distribution settings
        /// </summary>
        /// <returns>true : success, false : failure</returns>
        public bool DeleteAllDistributionSettings()
        {
            // Rewrites the store as a root element with no data entries. It needs a decrypted file
            // to exist and has no catch, so exceptions reach the caller after the finally block
            // re-encrypts.
            logger.Debug("EnvironmentData DeleteAllDistributionSettings(): starting DeleteAllDistributionSettings");

            lock (lockObject)
            {
                logger.Debug("EnvironmentData DeleteAllDistributionSettings(): lock object");

                try
                {
                    if (!encryptFile.DecryptDataFile(sEncDistributionFile, sDistributionFile))
                    {
                        logger.Error("EnvironmentData DeleteAllDistributionSettings(): failed DecryptDataFile():");
                        return false;
                    }

                    if (!CommonMethods.CheckFileExist(sDistributionFile))
                    {
                        logger.Debug("EnvironmentData DeleteAllDistributionSettings(): file is not existing:" + sDistributionFile);
                        return false;
                    }

                    // An empty list makes AddDistributionSettingsToFile write only the
                    // distributionsettings root element.
                    List<ValueObject.DistributionSettingsValue> list = new List<ValueObject.DistributionSettingsValue>();

                    if (!AddDistributionSettingsToFile(list, sDistributionFile))
                    {
                        logger.Debug("EnvironmentData DeleteAllDistributionSettings(): failed AddDistributionSettingsToFile()");
                        return false;
                    }
                }
                finally
                {
                    if (CommonMethods.CheckFileExist(sDistributionFile))
                    {
                        if (encryptFile.EncryptDataFile(sDistributionFile, sEncDistributionFile))
                        {
                            File.Delete(sDistributionFile);
                        }
                    }
                }
            }

            logger.Debug("EnvironmentData DeleteAllDistributionSettings(): unlock object");
            return true;
        }

        /// <summary>
        /// Get a list of distribution settings from the file
        /// </summary>
        /// <param name="sFilePath">File path</param>
        /// <returns>A list of distribution setting </returns>
        private List<ValueObject.DistributionSettingsValue> GetDistributionSettingsFromFile(string sFilePath)
        {
            // Streams the XML with a forward-only reader and keeps the current data, input
            // condition and output condition as state. A start tag creates a fresh object, child
            // tags fill its fields, and the matching end tag appends it to its parent list.
            // Returns null when the file is missing or any read or parse fails, discarding
            // everything read so far.
            if (!CommonMethods.CheckFileExist(sFilePath))
            {
                logger.Debug("EnvironmentData GetDistributionSettingsFromFile(): not existing DistributionData.xml");
                return null;
            }

            string temp;
            XmlTextReader reader = null;
            // data stays null until the first data start tag. A field tag before it would throw
            // NullReferenceException and make the whole read return null.
            ValueObject.DistributionSettingsValue data = null;
            ValueObject.DistributionSettingsValue.InputCondition inputcondition = new ValueObject.DistributionSettingsValue.InputCondition();
            ValueObject.DistributionSettingsValue.OutputCondition outputcondition = new ValueObject.DistributionSettingsValue.OutputCondition();
            List<ValueObject.DistributionSettingsValue.InputCondition> inputConditionList = new List<ValueObject.DistributionSettingsValue.InputCondition>();
            List<ValueObject.DistributionSettingsValue.OutputCondition> outputConditionList = new List<ValueObject.DistributionSettingsValue.OutputCondition>();
            List<ValueObject.DistributionSettingsValue> list = new List<ValueObject.DistributionSettingsValue>();

            try
            {
                reader = new XmlTextReader(sFilePath);
                // DTD processing is prohibited and no resolver is set, so the file cannot pull in
                // external entities or definitions.
                reader.DtdProcessing = DtdProcessing.Prohibit;
                reader.XmlResolver = null;

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Tags are matched by local name only and unlisted tags are skipped, so
                        // element order inside a data entry does not matter to the reader.
                        switch (reader.LocalName)
                        {
                            case XML_TAG_DATA:
                                // Fresh condition lists for each entry keep one entry's conditions
                                // from carrying over into the next.
                                inputConditionList = new List<ValueObject.DistributionSettingsValue.InputCondition>();
                                outputConditionList = new List<ValueObject.DistributionSettingsValue.OutputCondition>();
                                data = new ValueObject.DistributionSettingsValue();
                                break;
                            case XML_TAG_DISTRIBUTIONID:
                                // Int32.Parse and Boolean.Parse throw on malformed text, which
                                // aborts the whole read through the catch below. Boolean.Parse
                                // ignores case, so it reads the True and False that bool.ToString
                                // writes.
                                data.DistributionID = Int32.Parse(reader.ReadString());
                                break;
                            case XML_TAG_DISPLAYNAME:
                                data.DisplayName = reader.ReadString();
                                break;
                            case XML_TAG_ATTACHEDINFOFILE:
                                data.AttachInfoFile = Boolean.Parse(reader.ReadString());
                                break;
                            case XML_TAG_DELETEFILE:
                                data.DeleteFile = Boolean.Parse(reader.ReadString());
                                break;
                            case XML_TAG_INPUTCONDITION:
                                inputcondition = new ValueObject.DistributionSettingsValue.InputCondition();
                                break;
                            case XML_TAG_CONDITIONTYPE:
                                // The text must equal one of the enum names the writer emits
                                // through ToString. Unmatched text leaves conditionType as the
                                // freshly created condition had it.
                                switch (reader.ReadString())
                                {
                                    case sFileName:
                                        inputcondition.conditionType = ValueObject.DistributionSettingsValue.ConditionType.FileName;
                                        break;
                                    case sExtension:
                                        inputcondition.conditionType = ValueObject.DistributionSettingsValue.ConditionType.Extension;
                                        break;
                                    case sUserDefined:
                                        inputcondition.conditionType = ValueObject.DistributionSettingsValue.ConditionType.UserDefined;
                                        break;
                                    case sUserName:
                                        inputcondition.conditionType = ValueObject.DistributionSettingsValue.ConditionType.UserName;
                                        break;
                                    case sSourceMFP:
                                        inputcondition.conditionType = ValueObject.DistributionSettingsValue.ConditionType.SourceMFP;
                                        break;
                                    case sDate:
                                        inputcondition.conditionType = ValueObject.DistributionSettingsValue.ConditionType.Date;
                                        break;
                                    case sMonitoringFolderID:
                                        inputcondition.conditionType = ValueObject.DistributionSettingsValue.ConditionType.MonitoringFolderID;
                                        break;
                                }
                                break;
                            case XML_TAG_VALUE:
                                inputcondition.sValue = reader.ReadString();
                                break;
                            case XML_TAG_STARTDATETIME:
                                temp = reader.ReadString();
                                // Non-date conditions are written with empty date tags. Skipping
                                // empty text leaves the date field as the new condition had it,
                                // instead of failing in ParseExact.
                                if (temp.Length == 0)
                                {
                                    break;
                                }
                                // The text must match sDateTimeFormat exactly, fourteen digits
                                // from year to second, or ParseExact throws and the read returns
                                // null.
                                inputcondition.startDateTime = DateTime.ParseExact(temp, sDateTimeFormat, null);
                                break;
                            case XML_TAG_ENDDATETIME:
                                temp = reader.ReadString();
                                if (temp.Length == 0)
                                {
                                    break;
                                }
                                inputcondition.endDateTime = DateTime.ParseExact(temp, sDateTimeFormat, null);
                                break;
                            case XML_TAG_ONLYDATETIME:
                                inputcondition.bOnlyTime = Boolean.Parse(reader.ReadString());
                                break;
                            case XML_TAG_OUTPUTCONDITION:
                                outputcondition = new ValueObject.DistributionSettingsValue.OutputCondition();
                                break;
                            case XML_TAG_DESTINATION:
                                outputcondition.sDestination = reader.ReadString();
                                break;
                            case XML_TAG_USERNAME:
                                outputcondition.sUserName = reader.ReadString();
                                break;
                            case XML_TAG_DOMAINNAME:
                                outputcondition.sDomainName = reader.ReadString();
                                break;
                            case XML_TAG_PASSWORD:
                                outputcondition.sPassword = reader.ReadString();
                                break;
                            case XML_TAG_UNCPATH:
                                outputcondition.sUNCPath = reader.ReadString();
                                break;
                            case XML_TAG_ISMAPFOLDER:
                                outputcondition.bIsMapFolder = Boolean.Parse(reader.ReadString());
                                break;
                            case XML_TAG_OEVERWRITE:
                                // overwrite belongs to the entry itself, not to the current output
                                // condition.
                                data.OverWrite = Boolean.Parse(reader.ReadString());
                                break;
                        }
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        switch (reader.LocalName)
                        {
                            // Only end tags attach objects to their parents, so an entry or
                            // condition whose end tag never arrives is not added. Conditions go
                            // into the lists that the entry receives at its own end tag.
                            case XML_TAG_DATA:
                                data.InputConditionList = inputConditionList;
                                data.OutputConditionList = outputConditionList;
                                list.Add(data);
                                break;
                            case XML_TAG_INPUTCONDITION:
                                inputConditionList.Add(inputcondition);
                                break;
                            case XML_TAG_OUTPUTCONDITION:
                                outputConditionList.Add(outputcondition);
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("EnvironmentData GetDistributionSettingsFromFile(): ex.Message:" + e.Message);
                return null;
            }
            finally
            {
                reader.Close();
            }

            // A root element with no data entries gives an empty list, not null.
            return list;
        }

        /// <summary>
        /// Add distribution settings to a file
        /// </summary>
        /// <param name="dataList">A list of distribution settings</param>
        /// <param name="sFilePath">File path</param>
        /// <returns>true : success, false : failure</returns>
        private bool AddDistributionSettingsToFile(List<ValueObject.DistributionSettingsValue> dataList, string sFilePath)
        {
            // Serializes the whole list and replaces the file's content. The file must already
            // exist, so callers create or decrypt it first. Returns false on a missing file or any
            // write exception.
            if (!CommonMethods.CheckFileExist(sFilePath))
            {
                logger.Debug("EnvironmentData AddDistributionSettingsToFile(): not existing DistributionData.xml");
                return false;
            }

            XmlTextWriter writer = null;

            try
            {
                // XmlTextWriter opens the path fresh, so the previous content is replaced rather
                // than appended to.
                writer = new XmlTextWriter(sFilePath, System.Text.Encoding.UTF8);

                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();

                writer.WriteStartElement(XML_TAG_DISTRIBUTIONSETTINGS);

                // Each entry is written as id, name, infofile, deletefile and overwrite, then one
                // inputcondition and one outputcondition element per condition. A null condition
                // list throws here and makes the method return false.
                foreach (ValueObject.DistributionSettingsValue temp in dataList)
                {
                    writer.WriteStartElement(XML_TAG_DATA);

                    writer.WriteElementString(XML_TAG_DISTRIBUTIONID, temp.DistributionID.ToString());
                    writer.WriteElementString(XML_TAG_DISPLAYNAME, temp.DisplayName);
                    writer.WriteElementString(XML_TAG_ATTACHEDINFOFILE, temp.AttachInfoFile.ToString());
                    writer.WriteElementString(XML_TAG_DELETEFILE, temp.DeleteFile.ToString());
                    writer.WriteElementString(XML_TAG_OEVERWRITE, temp.OverWrite.ToString());

                    foreach (ValueObject.DistributionSettingsValue.InputCondition input in temp.InputConditionList)
                    {
                        writer.WriteStartElement(XML_TAG_INPUTCONDITION);

                        // conditionType is written by enum name, which the reader matches against
                        // sFileName, sExtension and the other name constants.
                        writer.WriteElementString(XML_TAG_CONDITIONTYPE, input.conditionType.ToString());

                        // Every condition gets all four of value, startdatetime, enddatetime and
                        // onlytime, but only those that fit its type carry data; the reader skips
                        // empty date text.
                        if (input.conditionType == ValueObject.DistributionSettingsValue.ConditionType.Date)
                        {
                            writer.WriteElementString(XML_TAG_STARTDATETIME, input.startDateTime.ToString(sDateTimeFormat));
                            writer.WriteElementString(XML_TAG_ENDDATETIME, input.endDateTime.ToString(sDateTimeFormat));
                            writer.WriteElementString(XML_TAG_ONLYDATETIME, input.bOnlyTime.ToString());
                            writer.WriteElementString(XML_TAG_VALUE, string.Empty);
                        }
                        else
                        {
                            writer.WriteElementString(XML_TAG_VALUE, input.sValue);
                            writer.WriteElementString(XML_TAG_STARTDATETIME, string.Empty);
                            writer.WriteElementString(XML_TAG_ENDDATETIME, string.Empty);
                            writer.WriteElementString(XML_TAG_ONLYDATETIME, false.ToString());
                        }

                        writer.WriteEndElement();
                    }

                    foreach (ValueObject.DistributionSettingsValue.OutputCondition output in temp.OutputConditionList)
                    {
                        writer.WriteStartElement(XML_TAG_OUTPUTCONDITION);

                        writer.WriteElementString(XML_TAG_DESTINATION, output.sDestination);
                        writer.WriteElementString(XML_TAG_USERNAME, output.sUserName);
                        writer.WriteElementString(XML_TAG_DOMAINNAME, output.sDomainName);
                        writer.WriteElementString(XML_TAG_PASSWORD, output.sPassword);

                        // CheckMapFolder works on this local variable. The uncpath and ismapfolder
                        // written come from that check, not from what was read from the file, so
                        // they follow the drive mappings at the time of writing.
                        ValueObject.DistributionSettingsValue.OutputCondition tmpOutput = output;

                        this.CheckMapFolder(ref tmpOutput);

                        writer.WriteElementString(XML_TAG_UNCPATH, tmpOutput.sUNCPath);
                        writer.WriteElementString(XML_TAG_ISMAPFOLDER, tmpOutput.bIsMapFolder.ToString());

                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteEndDocument();
            }
            catch (Exception e)
            {
                logger.Error("EnvironmentData AddDistributionSettingsToFile(): ex.Message:" + e.Message);
                return false;
            }
            finally
            {
                // The writer stays null if its constructor threw; closing it flushes the document
                // to disk.
                if (writer != null)
                {
                    writer.Close();
                }
            }

            return true;
        }


        /// <summary>
        /// Resolve the UNC path of a destination on a mapped network drive
        /// </summary>
        /// <param name="ouputCondition">Output condition to check and update</param>
        private void CheckMapFolder(ref ValueObject.DistributionSettingsValue.OutputCondition ouputCondition)
        {
            // Decides from the first two characters of sDestination whether it names a drive. For
            // a non-UNC destination it asks Windows for the network path behind that drive and
            // joins the rest of the destination to it.
            logger.Debug("EnvironmentData CheckMapFolder(): starting SetErrorFolderSettings");


            // Destinations shorter than two characters cannot hold a drive name, so they are
            // marked as not mapped.
            if (ouputCondition.sDestination == null || ouputCondition.sDestination.Length < 2)
            {
                ouputCondition.sUNCPath = string.Empty;
                ouputCondition.bIsMapFolder = false;
                return;
            }

            string driveChar = ouputCondition.sDestination.Substring(0, 2);

            // A destination starting with two backslashes is already a UNC path and falls through
            // to the not-mapped result.
            if (driveChar != @"\\")
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);
                sb.Length = 127;
                int length = 1024;
                try
                {
                    // The return code is not checked; a non-empty builder afterwards is taken to
                    // mean the drive is mapped.
                    WNetGetConnection(driveChar, sb, ref length);
                }
                catch (DllNotFoundException)
                {
                    // Mono on Linux has no mpr.dll: no drive is mapped there.
                    sb.Length = 0;
                }
                if (sb.Length != 0)
                {
                    // Example: destination Z:\out with Z: connected to \\srv\share drops the first
                    // two characters, "Z:", and gives sUNCPath \\srv\share\out.
                    string sAddPath = ouputCondition.sDestination.Remove(0, 2);
                    ouputCondition.sUNCPath = sb.ToString() + sAddPath;
                    ouputCondition.bIsMapFolder = true;
                    return;
                }
            }

            // Local drives, UNC paths and drives with no connection all end here.
            ouputCondition.sUNCPath = string.Empty;
            ouputCondition.bIsMapFolder = false;
        }

        /// <summary>
        /// Static, so every instance in the process shares one lock around the single plain file
        /// path.
        /// </summary>
        private static readonly Object lockObject = new Object();
        /// <summary>
        /// Used both to write and to parse date conditions, so changing it makes stored dates
        /// unreadable.
        /// </summary>
        private const String sDateTimeFormat = "yyyyMMddHHmmss";
        /// <summary>
        /// These strings must equal the ConditionType enum member names, since the writer stores
        /// conditionType.ToString() and the reader maps the text back through them.
        /// </summary>
        private const String sFileName = "FileName";
        private const String sExtension = "Extension";
        private const String sUserDefined = "UserDefined";
        private const String sUserName = "UserName";
        private const String sSourceMFP = "SourceMFP";
        private const String sDate = "Date";
        private const String sMonitoringFolderID = "MonitoringFolderID";
        /// <summary>
        /// The tag names are the file format that the reader and writer share. Renaming one makes
        /// existing files lose that field on read.
        /// </summary>
        private const String XML_TAG_DISTRIBUTIONSETTINGS = "distributionsettings";
        private const string XML_TAG_DATA = "data";
        private const string XML_TAG_DISTRIBUTIONID = "id";
        private const string XML_TAG_DISPLAYNAME = "name";
        private const string XML_TAG_ATTACHEDINFOFILE = "infofile";
        private const string XML_TAG_INPUTCONDITION = "inputcondition";
        private const string XML_TAG_CONDITIONTYPE = "conditiontype";
        private const string XML_TAG_VALUE = "value";
        private const string XML_TAG_STARTDATETIME = "startdatetime";
        private const string XML_TAG_ENDDATETIME = "enddatetime";
        private const string XML_TAG_ONLYDATETIME = "onlytime";
        private const string XML_TAG_OUTPUTCONDITION = "outputcondition";
        private const string XML_TAG_DESTINATION = "destination";
        private const string XML_TAG_USERNAME = "username";
        private const string XML_TAG_DOMAINNAME = "domainname";
        private const string XML_TAG_PASSWORD = "password";
        private const string XML_TAG_UNCPATH = "uncpath";
        private const string XML_TAG_ISMAPFOLDER = "ismapfolder";
        private const string XML_TAG_DELETEFILE = "deletefile";
        private const String XML_TAG_OEVERWRITE = "overwrite";

        internal static ILog logger = LogManager.GetLogger("SELLELOR.log");

        /// <summary>
        /// Decrypted working copy, next to the encrypted file; it is removed after each call once
        /// re-encryption succeeds.
        /// </summary>
        private String sDistributionFile = AppDomain.CurrentDomain.BaseDirectory + @"Data\DistributionData.xml";
        /// <summary>
        /// Encrypted store that persists between calls.
        /// </summary>
        private String sEncDistributionFile = AppDomain.CurrentDomain.BaseDirectory + @"Data\DistributionData";
        private EncryptFile encryptFile = new EncryptFile();
    }
}
