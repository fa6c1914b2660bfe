/*
 * Routes scanned files that arrive in a monitoring folder to destination folders chosen by
 * distribution settings, with a recycle bin and an error folder as fallbacks. SendScanFile runs
 * under a static lock. It reads the job's metadata (a meta_start/meta_end pair or a
 * sheet-extension XML), gathers the job's page files and copies them under renumbered names in the
 * same folder, and applies the folder's extension filter. It then tests every distribution setting
 * and hands each match to SendFileToSpecificFolder. Sending to a destination, the recycle bin or
 * the error folder writes a CSV information file and a distribution history record. If the error
 * folder cannot be written, the service is stopped.
 */
namespace SELLELOR.Controller.SendFileController
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.ServiceProcess;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml;
    using SELLELOR.Data.CreateInformationFile;
    using SELLELOR.Data.CreateInformationFile.ValueObject;
    using SELLELOR.Data.EnvironmentData;
    using SELLELOR.Data.EnvironmentData.ValueObject;
    using SELLELOR.Data.DistributionHistoryData;
    using SELLELOR.Data.DistributionHistoryData.ValueObject;
    using SELLELOR.Data.FolderOperator;

    /// <summary>
    /// One instance accumulates SendResultDataList and m_renameFileList across every SendScanFile
    /// call. The class removes single entries but never empties either list, so a caller that
    /// reuses an instance also sees results from earlier scans unless it replaces the list through
    /// the property setter.
    /// </summary>
    public class SendFileController
    {
        #region constants
        /// <summary>
        /// Extension of the HyPAS metadata file that carries device and user input. It is gathered
        /// with the pages so the destination code can recognise it, counted as one of the two files
        /// subtracted when FileNumber is computed, and never copied to a destination.
        /// </summary>
        private const string sExtStart = ".meta_start";
        /// <summary>
        /// Extension of the HyPAS file that carries the scan result. Like sExtStart, it is listed
        /// with the job's files but skipped when pages are copied, moved to the error folder or
        /// kept in the recycle bin.
        /// </summary>
        private const string sExtEnd = ".meta_end";
        private const string sXmlExtension = ".xml";
        /// <summary>
        /// Both metadata parsers produce text in this layout and parse it with ParseExact under the
        /// ja-JP culture. A time part such as "09:30" must have two-digit hour and minute,
        /// otherwise ParseExact throws and the whole metadata read returns null.
        /// </summary>
        private const string sDateTimeFormat = "yyyy/MM/dd HH:mm";
        /// <summary>
        /// Length of the HyPAS name prefix. The name checks require '#' at index 24, so removing 25
        /// characters drops the prefix up to and including that second '#'.
        /// </summary>
        private const int nAddedFileNameLen = 25;
        /// <summary>
        /// Length of the sheet-extension prefix. The XML checks put the second '#' at index 44, so
        /// 45 characters end right after it; Substring(45) on the XML name leaves the job-specific
        /// part plus ".xml".
        /// </summary>
        private const int nAddedFileNameLenForSheetExt = 45;
        private const int nSheetExtHeaderLen = 5;
        /// <summary>
        /// Number of trailing characters cut from the XML stem when computing the length that
        /// sheet-extension page names are truncated to; a worked example is given where it is
        /// applied.
        /// </summary>
        private const int nSheetExtAddinStringLen = 20;
        /// <summary>
        /// Name of the Windows service that is stopped when files or an information file cannot be
        /// written to the error folder.
        /// </summary>
        private const string sServiceName = "SELLELORService";
        private const string sJapaneseFormat = "ja-JP";

        // meta data xml
        private const string XML_TAG_META_START = "meta_start";
        /// <summary>
        /// The metadata parsers switch on these local names. Elements whose names are not among the
        /// handled cases fall to the default branch and are skipped, and several handled ones are
        /// read only to consume their text.
        /// </summary>
        private const string XML_TAG_META_DEVICEINFO = "device_info";
        private const string XML_TAG_META_MODELNAME = "model_name";
        private const string XML_TAG_META_IPADDRESS = "ip_address";
        private const string XML_TAG_META_HOSTNAME = "host_name";
        private const string XML_TAG_META_MACADDRESS = "mac_address";
        private const string XML_TAG_META_USERINFO = "user_info";
        private const string XML_TAG_META_USERID = "user_id";
        private const string XML_TAG_META_USERNAME = "user_name";
        private const string XML_TAG_META_SENDINGUSERID = "sending_user_id";
        private const string XML_TAG_META_WORKFLOWID = "workflow_id";
        private const string XML_TAG_META_COMMENT = "page_commnet";
        private const string XML_TAG_META_ITEMNAME = "index_item_name";
        private const string XML_TAG_META_STRINGVALUE = "string_value";
        private const string XML_TAG_META_DATE = "page_date";
        private const string XML_TAG_META_DATEVALUE = "date_value";
        private const string XML_TAG_META_KEYWORD = "page_keyword";
        private const string XML_TAG_META_CHECKITEM = "checked_item";
        private const string XML_TAG_META_NUMBERVALUE = "numerical_value";
        private const string XML_TAG_META_END = "meta_end";
        private const string XML_TAG_META_JOBINFO = "job_info";
        private const string XML_TAG_META_JOBID = "job_id";
        private const string XML_TAG_META_SCANRESULT = "scan_result";

        // scan Result 
        private const string XML_RESULT_COMPLETE = "SCAN_COMPLETE";
        /// <summary>
        /// GetScanResultFromMetaEnd and GetMetadataForSheetExt return the raw result text. The
        /// HyPAS path rejects a job only when the result is SCAN_CANCEL; the sheet-extension path
        /// rejects any non-null result other than OK.
        /// </summary>
        private const string XML_RESULT_CANCEL = "SCAN_CANCEL";
        private const string XML_RESULT_OK = "OK";
        private const string XML_RESULT_CANCEL2 = "CANCEL";
        private const string XML_RESULT_BUSY = "BUSY";
        private const string XML_RESULT_LOST = "LOST";
        private const string XML_RESULT_NG = "NG";
        private const string XML_RESULT_WAITING_FOR_REPORT = "WAITING_FOR_REPORT";

        // meta data xml for sheet extension
        private const string XML_TAG_META_SHEETEXT_START = "sheet_extension_meta_data";
        /// <summary>
        /// Element names of the sheet-extension XML. The year through minute elements are combined
        /// into one date entry, and name elements inside a list element become the selections of
        /// one entry.
        /// </summary>
        private const string XML_TAG_META_SERIAL_NUMBER = "serial_number";
        private const string XML_TAG_META_SMB_USER_LOGIN_NAME = "smb_user_login_name";
        private const string XML_TAG_META_FTP_USER_LOGIN_NAME = "ftp_user_login_name";
        private const string XML_TAG_META_LOGIN_USER_NAME = "login_user_name";
        private const string XML_TAG_META_EMAIL_ADDRESS = "email_address";
        private const string XML_TAG_META_JOB_NAME = "job_name";
        private const string XML_TAG_META_JOB_RESULT = "job_result";
        private const string XML_TAG_META_TYPE = "type";
        private const string XML_TAG_META_TITLE = "title";
        private const string XML_TAG_META_TEXT = "text";
        private const string XML_TAG_META_NAME = "name";
        private const string XML_TAG_META_YEAR = "year";
        private const string XML_TAG_META_MONTH = "month";
        private const string XML_TAG_META_DAY = "day";
        private const string XML_TAG_META_HOUR = "hour";
        private const string XML_TAG_META_MINUTE = "minute";
        private const string XML_TAG_META_LIST = "list";
        #endregion

        #region variables
        /// <summary>
        /// Guards SendToErrorFolder. The lock is static, so moves to the error folder are
        /// serialised across all instances. Inside SendScanFile it is always taken while
        /// lockObjectSend is already held.
        /// </summary>
        private static readonly object lockObjectError = new object();
        /// <summary>
        /// Static lock that makes SendScanFile run one call at a time across every instance, so two
        /// scans in the same folder never gather or rename each other's files concurrently.
        /// </summary>
        private static readonly object lockObjectSend = new object();

        internal static log4net.ILog logger = log4net.LogManager.GetLogger("SELLELOR.log");

        /// <summary>
        /// Collects the text of the year, month, day, hour and minute elements of one
        /// sheet-extension date. A year element starts a fresh value, and the minute element
        /// completes it and turns it into a user-data entry.
        /// </summary>
        private struct MONTH_DAY_YEAR
        {
            public string sYear;
            public string sMonth;
            public string sDay;
            public string sHour;
            public string sMinute;
        }
        #endregion

        #region methods
        /// <summary>
        /// Paths of the renamed page copies this instance created in the monitoring folder. An
        /// entry is removed when its file is moved to the error folder or kept in the recycle bin.
        /// On a fatal error-folder failure, the remaining entries are deleted so stray copies do
        /// not trigger another scan.
        /// </summary>
        private List<string> m_renameFileList = new List<string>();

        /// <summary>
        /// One entry per destination that received files without a copy failure. It is filled by
        /// SendFileToSpecificFolder and exposed through SendResultDataList.
        /// </summary>
        private List<SendResultData> m_sendResultDataList = null;
        public enum MetadataType
        {
            HyPAS = 0,
            SheetExtension = 1
        }

        /// <summary>
        /// Record of one completed destination. sSourceFilePath holds the monitoring folder,
        /// sDestFilePath the directory written to, and sendFileList the file names as written,
        /// including any timestamp suffix added to avoid overwriting.
        /// </summary>
        public struct SendResultData
        {
            public string sSourceFilePath;
            public string sDestFilePath;
            public List<string> sendFileList;
        }


        #region SendFileController
        /// <summary>
        /// The result list starts empty, so SendResultDataList is never null unless a caller
        /// assigns null through the setter.
        /// </summary>
        public SendFileController()
        {
            m_sendResultDataList = new List<SendResultData>();
        }
        #endregion


        #region SendResultDataList
        /// <summary>
        /// The same list object that SendFileToSpecificFolder appends to, so a caller holding it
        /// sees entries added by later sends.
        /// </summary>
        public List<SendResultData> SendResultDataList
        {
            get
            {
                return m_sendResultDataList;
            }
            set
            {
                m_sendResultDataList = value;
            }
        }
        #endregion

        #region Send Enum
        /// <summary>
        /// スキャンファイル振り分けメソッドの結果
        /// </summary>
        public enum SendResult
        {
            /// <summary>
            /// Filtering doubles as the starting value in SendScanFile and
            /// SendFileToSpecificFolder, meaning that nothing has been sent yet. The combining
            /// rules treat it as neutral: a first Success after it stays Success rather than
            /// becoming PartialSuccess.
            /// </summary>
            Success = 0,
            PartialSuccess = 1,
            Filtering = 2,
            NotSettingFilePath = 3,
            NotExistingScanData = 4,
            Error = 5,
            ServiceStopped = 6,
            MovetoRecyclebin = 7,
        }

        #endregion

        #region SendScanFile
        /// <summary>
        /// 他のクラスから呼ばれる、ScanData を振り分けるメソッド。
        /// </summary>
        /// <param name="sScanFilePath"></param>
        /// <returns></returns>
        public SendResult SendScanFile(string sScanFilePath)
        {
            // Everything below, including the sleep and every copy and send, runs inside this
            // lock, so a slow destination delays every other scan waiting on any instance.
            lock (lockObjectSend)
            {
                logger.Debug("SendFileController SendScanFile(): starting SendScanFile (lock object send)");
                // A missing path is rejected before any file system access, so no history record
                // or error-folder move happens for it.
                if (sScanFilePath == null || sScanFilePath.Length == 0)
                {
                    logger.Debug("SendFileController SendScanFile(): failed Scan file path is not set.");
                    return SendResult.NotSettingFilePath;
                }

                // Stays Filtering when no distribution setting matches. The post-loop handling
                // then sends the files to the error folder and records a "Filtering" failure.
                SendResult result = SendResult.Filtering;
                MetadataType metadataType = MetadataType.HyPAS;
                string sTargetFileName = string.Empty;
                string sScanMonitoringFolderPath = string.Empty;
                string sScanResult = string.Empty;
                // Set only on the sheet-extension path, to the XML file's stem. The renaming step
                // derives the page base length from it.
                string sMetaEndFileName = string.Empty;
                // Name of the meta_end file (HyPAS) or the XML file (sheet extension). Its stem
                // decides which files are deleted when the scan was cancelled.
                string sMetaEndBeforeName = string.Empty;
                StringBuilder stbTargetFileName = new StringBuilder();
                // scanFileList holds the files handed on to destinations, the recycle bin or the
                // error folder: metadata files and renamed copies. deleteFileList holds what is
                // removed from the monitoring folder at the end: metadata files, copies and the
                // original pages.
                List<String> scanFileList = new List<String>();
                List<String> deleteFileList = new List<String>();
                // Stays null unless a matching meta_start or sheet-extension XML was read. Null
                // selects the plain-file path, where the scan file itself is sent without
                // metadata.
                MetaDataValue metaForInfoFile = null;
                bool bFileExsist = false;
                try
                {
                    // The file may already have been consumed by an earlier call that gathered it
                    // as a page of the same job, in which case this call ends here.
                    if (CheckFileExist(sScanFilePath) == false)
                    {
                        logger.Debug("SendFileController SendScanFile(): failed Scan file is not existing.");
                        return SendResult.NotExistingScanData;
                    }

                    sTargetFileName = Path.GetFileName(sScanFilePath);
                    sScanMonitoringFolderPath = Path.GetDirectoryName(sScanFilePath);

                    string sTargetFileWithoutExt = Path.GetFileNameWithoutExtension(sTargetFileName);
                    // Prefix that page names must start with. It begins as the scan file's own
                    // stem and is replaced by the meta_start stem or the XML stem when one
                    // matches, so all pages of the job are gathered, not just the file passed in.
                    string sTargetFileWithoutExt_CopyFile = sTargetFileWithoutExt;
                    string sScanMeta_Start_FileName = sTargetFileWithoutExt + sExtStart;

                    FileInfo targetFileInfo = new FileInfo(sScanFilePath);
                    // Taken from the file passed in, before any renaming. The Extension condition
                    // later compares against this value, not against the renamed copy.
                    string sTargetFileExt = targetFileInfo.Extension;

                    // wait for a while, because there is the case that metadata file is not existing.
                    System.Threading.Thread.Sleep(500);

                    // The folder is listed once. Files that arrive after this snapshot are not
                    // part of this job and are left for a later call.
                    DirectoryInfo dInfo = new DirectoryInfo(sScanMonitoringFolderPath);
                    FileInfo[] allFiles = dInfo.GetFiles();
                    List<FileInfo> processFiles = new List<FileInfo>();
                    List<FileInfo> addedFileInfoList = new List<FileInfo>();
                    foreach (FileInfo fileInfo in allFiles)
                    {
                        // Every file in the folder is kept here, matching or not. The gathering
                        // loops below filter this same list by name.
                        processFiles.Add(fileInfo);

                        if (fileInfo.Extension == sExtStart)
                        {
                            // A name shorter than 25 characters is no meta_start.
                            char[] nameArray = fileInfo.Name.ToCharArray();
                            // A name qualifies as a meta_start only when it begins with "@SELLELOR@"
                            // and has '#' at positions 11 and 24; the 25-character prefix removed
                            // later by nAddedFileNameLen is sized to match this layout.
                            if (fileInfo.Name.StartsWith("@SELLELOR@") && nameArray.Length > 24 && nameArray[11] == '#' && nameArray[24] == '#')
                            {
                                string sMetaStart_Without_Ext = Path.GetFileNameWithoutExtension(fileInfo.Name); // @SELLELOR@0001#000000#20111012-115416-652_000


                                // The metadata stem must be a prefix of the scan file's stem. For
                                // example, a page whose stem is the meta_start stem followed by
                                // "_001" matches that meta_start.
                                if (sTargetFileWithoutExt.StartsWith(sMetaStart_Without_Ext))
                                {
                                    // If more than one meta_start matches, the one enumerated last
                                    // wins. A null return on a missing or unparsable file leaves
                                    // metaForInfoFile null and sends the job down the plain-file
                                    // path.
                                    metaForInfoFile = GetMetaDataFromFile(fileInfo.FullName);
                                    sTargetFileWithoutExt_CopyFile = sMetaStart_Without_Ext;
                                }
                            }
                        }
                        else if (fileInfo.Extension == sExtEnd)
                        {
                            char[] nameArray = fileInfo.Name.ToCharArray();
                            if (fileInfo.Name.StartsWith("@SELLELOR@") && nameArray.Length > 24 && nameArray[11] == '#' && nameArray[24] == '#')
                            {
                                string sMetaEnd_Without_Ext = Path.GetFileNameWithoutExtension(fileInfo.Name); // @SELLELOR@0001#000000#20111012-115416-652_000

                                // A meta_end that prefixes the target resets the type to HyPAS
                                // even if a sheet-extension XML was seen earlier in the
                                // enumeration.
                                if (sTargetFileWithoutExt.StartsWith(sMetaEnd_Without_Ext))
                                {
                                    metadataType = MetadataType.HyPAS;
                                    // Null when the file is missing or unreadable. A null result
                                    // is not treated as a cancel, so the job proceeds.
                                    sScanResult = GetScanResultFromMetaEnd(fileInfo.FullName);
                                    sMetaEndBeforeName = fileInfo.Name;
                                }
                            }
                        }
                        else if (fileInfo.Extension == sXmlExtension)
                        {
                            char[] nameArray = fileInfo.Name.ToCharArray();
                            // The XML's name after its 45-character prefix, without ".xml", must
                            // occur anywhere in the target stem. For example, if that part is
                            // "abc", a target stem such as "@SET@xxabcyy" qualifies.
                            if (fileInfo.Name.StartsWith("@SET@") && nameArray.Length > 44 && nameArray[29] == '#' && nameArray[44] == '#'
                                && sTargetFileWithoutExt.Contains(Path.GetFileNameWithoutExtension(fileInfo.Name.Substring(nAddedFileNameLenForSheetExt))))
                            {
                                // Finding such an XML sets the type to SheetExtension; only a
                                // ".meta_end" whose base name prefixes the target resets it to HyPAS.
                                metadataType = MetadataType.SheetExtension;

                                metaForInfoFile = GetMetadataForSheetExt(fileInfo.FullName);

                                // The job result comes from the XML's job_result element, so a
                                // sheet-extension scan has no separate meta_end file.
                                sScanResult = metaForInfoFile.ScanResult;

                                sMetaEndBeforeName = fileInfo.Name;


                                sMetaEndFileName = Path.GetFileNameWithoutExtension(fileInfo.FullName);
                                // Later gathering matches pages by containment of the XML's
                                // job-specific part, not by this prefix, but the value keeps the
                                // target prefix consistent with the chosen metadata.
                                sTargetFileWithoutExt_CopyFile = Path.GetFileNameWithoutExtension(fileInfo.FullName);
                            }
                        }
                    }


                    // A lone meta_end without a readable meta_start leaves this null, so such a
                    // scan is sent as a plain file even though a scan result was read.
                    if (metaForInfoFile != null)
                    {
                        if (metadataType == MetadataType.HyPAS)
                        {
                            if (sScanResult != null)
                            {
                                // Only SCAN_CANCEL stops the job here. Any other text, and a null
                                // result from a missing meta_end, lets the pages be sent.
                                if (sScanResult == XML_RESULT_CANCEL)
                                {
                                    # region delete scan data
                                    foreach (FileInfo finfo in processFiles)
                                    {
                                        // Deletes every file whose name starts with the meta_end
                                        // stem, which covers the pages, meta_start and meta_end of
                                        // the cancelled job. Nothing goes to the error folder and
                                        // no history is written before Error is returned.
                                        if (finfo.Name.StartsWith(Path.GetFileNameWithoutExtension(sMetaEndBeforeName)))
                                        {
                                            File.Delete(finfo.FullName);
                                        }
                                    }
                                    #endregion
                                    return SendResult.Error;
                                }
                            }

                            #region get same name files
                            foreach (FileInfo finfo in processFiles)
                            {
                                string sTargetName_Without_Ext = Path.GetFileNameWithoutExtension(finfo.Name);
                                // Gathers the metadata files and pages of this job. For example,
                                // with copy prefix P, both "P.meta_start" and "P_002.pdf" start
                                // with P and are collected.
                                if (sTargetName_Without_Ext.StartsWith(sTargetFileWithoutExt_CopyFile) == true)
                                {

                                    char[] nameArray = finfo.Name.ToCharArray();

                                    // Only names with the full HyPAS prefix layout are gathered;
                                    // anything else that happens to share the prefix stays in the
                                    // folder untouched.
                                    if (finfo.Name.StartsWith("@SELLELOR@") && nameArray[11] == '#' && nameArray[24] == '#')
                                    {
                                        if (finfo.Name.EndsWith(sExtStart) == false && finfo.Name.EndsWith(sExtEnd) == false)
                                        {
                                            // Pages are only collected here and copied below;
                                            // metadata files go straight into both lists.
                                            addedFileInfoList.Add(finfo);
                                        }
                                        else
                                        {
                                            {
                                                // The path is rebuilt from the folder and name,
                                                // matching how the destination and recycle-bin code
                                                // later recognise metadata files by their extension.
                                                string sAddedFileName = sScanMonitoringFolderPath + "\\" + finfo.Name;
                                                scanFileList.Add(sAddedFileName);
                                                deleteFileList.Add(sAddedFileName);
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion

                            if (addedFileInfoList.Count != 0)
                            {
                                // 対象ファイルが１つ以上ある場合
                                #region file copy and rename
                                if (addedFileInfoList.Count > 1)
                                {
                                    // Pages are numbered in order of creation time, earliest
                                    // first. Equal times compare as 0, and List.Sort does not
                                    // guarantee their relative order.
                                    addedFileInfoList.Sort(DateCompare);
                                }

                                stbTargetFileName = new StringBuilder(sTargetFileWithoutExt_CopyFile);
                                // This removes the 25-character "@SELLELOR@....#......#" prefix,
                                // leaving the base name that the renamed copies carry; a base name
                                // shorter than 25 characters throws here.
                                stbTargetFileName.Remove(0, nAddedFileNameLen);
                                // Only the length of this base name is used in the loop below.
                                // Each page's own name, after its prefix is removed, is cut to
                                // that length.
                                string renameBaseName = stbTargetFileName.ToString();

                                int nIndex = 0;
                                foreach (FileInfo finfo in addedFileInfoList)
                                {
                                    string copyFileName = string.Empty;
                                    string fileExtension = Path.GetExtension(finfo.Name);

                                    // Starts from the page's own full name, so the extension is
                                    // still present and is dropped by the truncation that follows.
                                    stbTargetFileName = new StringBuilder(finfo.Name);
                                    stbTargetFileName.Remove(0, nAddedFileNameLen);

                                    int nBaseLength = renameBaseName.Length;
                                    int nTargetLength = stbTargetFileName.Length;

                                    nIndex = nIndex + 1;
                                    // Each page name is cut back to the length of the base name,
                                    // which drops the per-page tail and the extension. For
                                    // example, with base "20111012-115416-652_000" (23 chars), the
                                    // page "@SELLELOR@0001#000000#20111012-115416-652_000_005.pdf"
                                    // becomes "20111012-115416-652_000", and then "001" plus
                                    // ".pdf" is appended.
                                    stbTargetFileName.Remove(nBaseLength, nTargetLength - nBaseLength);
                                    // With several pages, each copy gets a three-digit number in
                                    // creation order. For example, three pages with truncated name
                                    // B become B001, B002 and B003, each keeping its own
                                    // extension.
                                    if (addedFileInfoList.Count != 1)
                                    {
                                        copyFileName = sScanMonitoringFolderPath + "\\" + stbTargetFileName.ToString() + nIndex.ToString("000") + fileExtension;
                                        // Overwrite is allowed, so a leftover copy from an earlier
                                        // run with the same name is replaced rather than causing
                                        // an exception.
                                        File.Copy(finfo.FullName, copyFileName, true);

                                        scanFileList.Add(copyFileName);
                                        deleteFileList.Add(copyFileName);
                                        // Both the copy and the original page are deleted from the
                                        // monitoring folder at the end; only the copy is sent.
                                        deleteFileList.Add(finfo.FullName);
                                        m_renameFileList.Add(copyFileName);
                                        // The first copy becomes the representative file: its path
                                        // drives the folder filter check and is passed to
                                        // SendFileToSpecificFolder.
                                        if (nIndex == 1)
                                        {
                                            sTargetFileName = stbTargetFileName.ToString();
                                            sScanFilePath = copyFileName;
                                        }
                                    }
                                    else
                                    {
                                        string sTargetNameWithoutExt = Path.GetFileNameWithoutExtension(finfo.Name);
                                        char[] nameArray = sTargetNameWithoutExt.ToCharArray();

                                        int nLen = sTargetNameWithoutExt.Length - 4;

                                        // Tests whether the stem has '_' four characters from its
                                        // end, that is, a three-character page suffix. A stem
                                        // ending "_005" is renamed to the truncated name plus
                                        // "001"; a stem without such a suffix keeps just the
                                        // truncated name.
                                        if (finfo.Name.StartsWith("@SELLELOR@") && nameArray[11] == '#' && nameArray[24] == '#' && nameArray[nLen] == '_')
                                        {
                                            sTargetFileName = stbTargetFileName.ToString() + nIndex.ToString("000");
                                            copyFileName = sScanMonitoringFolderPath + "\\" + stbTargetFileName.ToString() + nIndex.ToString("000") + fileExtension;
                                        }
                                        else
                                        {
                                            sTargetFileName = stbTargetFileName.ToString();
                                            copyFileName = sScanMonitoringFolderPath + "\\" + sTargetFileName + fileExtension;
                                        }
                                        File.Copy(finfo.FullName, copyFileName, true);
                                        scanFileList.Add(copyFileName);
                                        deleteFileList.Add(copyFileName);
                                        deleteFileList.Add(finfo.FullName);
                                        m_renameFileList.Add(copyFileName);

                                        // With a single page, the copy is the representative file
                                        // used for the filter check and sending.
                                        sScanFilePath = copyFileName;
                                    }
                                }
                                #endregion
                            }


                            // The folder filter is checked against the representative file's
                            // extension. If no page was gathered, sScanFilePath is still the file
                            // passed in.
                            if (!CheckFilterByMonitoringFolder(sScanFilePath))
                            {
                                // With no distribution setting involved, the recycle-bin history
                                // record gets distribution ID 0.
                                if (false == SendToRecycleBin(scanFileList, metaForInfoFile, null))
                                {
                                    // The recycle bin refuses when its folder is unset, missing or
                                    // an exception occurs; the files then go to the error folder,
                                    // and failure there stops the service.
                                    if (SendToErrorFolder(scanFileList, metaForInfoFile) == false)
                                    {
                                        return SendResult.ServiceStopped;
                                    }
                                    SetDistributionHistoryForFail(DistributionHistoryDataValue.SendingResult.Fail, "Filtering", sScanMonitoringFolderPath);
                                    result = SendResult.Filtering;
                                }
                                else
                                {
                                    result = SendResult.MovetoRecyclebin;
                                }

                                // Removes the originals, copies and metadata from the monitoring
                                // folder. Files already moved by SendToErrorFolder no longer
                                // exist, which is why each one is checked first.
                                foreach (string sFileName in deleteFileList)
                                {
                                    if (CheckFileExist(sFileName))
                                    {
                                        File.Delete(sFileName);
                                    }
                                }
                                return result;
                            }

                            // The two HyPAS metadata files are always in scanFileList, so fewer
                            // than three entries means no page copy was made. For example,
                            // meta_start, meta_end and one copy give 3 and pass.
                            if (scanFileList.Count < 3)
                            {
                                logger.Debug("SendFileController SendScanFile(): only meta data file.");
                                foreach (string sFileName in scanFileList)
                                {
                                    // Remove succeeds only for renamed copies, so only copies are
                                    // deleted; the metadata files stay in the monitoring folder.
                                    if (m_renameFileList.Remove(sFileName) && CheckFileExist(sFileName))
                                    {
                                        File.Delete(sFileName);
                                    }
                                }
                                return SendResult.NotExistingScanData;
                            }

                        }
                        else if (metadataType == MetadataType.SheetExtension)
                        {
                            // Any result other than OK, including CANCEL, NG or BUSY, discards the
                            // job. A null ScanResult lets it proceed.
                            if ((sScanResult != null) && sScanResult != XML_RESULT_OK)
                            {
                                #region delete scan data
                                foreach (FileInfo finfo in processFiles)
                                {
                                    // A file is deleted when it is a "@SET@" file whose stem
                                    // contains the XML name after its 45-character prefix, the
                                    // same rule used to gather the job's pages.
                                    if (finfo.Name.StartsWith("@SET@") && Path.GetFileNameWithoutExtension(finfo.Name).Contains(Path.GetFileNameWithoutExtension(sMetaEndBeforeName.Substring(nAddedFileNameLenForSheetExt))))
                                    {
                                        // The same containment rule as the gathering step decides
                                        // what is deleted, so the XML itself and all its pages are
                                        // removed before Error is returned.
                                        File.Delete(finfo.FullName);
                                    }
                                }
                                #endregion
                                return SendResult.Error;
                            }

                            #region get same name files
                            foreach (FileInfo finfo in processFiles)
                            {
                                string sTargetName_Without_Ext = Path.GetFileNameWithoutExtension(finfo.Name);

                                // The base is recomputed on each iteration from the same XML name,
                                // so it is identical every time: the XML name minus its
                                // 45-character prefix.
                                stbTargetFileName = new StringBuilder(sMetaEndBeforeName);
                                stbTargetFileName.Remove(0, nAddedFileNameLenForSheetExt);
                                string renameBaseName = stbTargetFileName.ToString();
                                if (sTargetName_Without_Ext.Contains(Path.GetFileNameWithoutExtension(renameBaseName)))
                                {
                                    if (finfo.Name.StartsWith("@SET@"))
                                    {
                                        // The XML file is passed along like a metadata file so
                                        // that destination code can recognise it and subtract it
                                        // from the page count.
                                        if (finfo.Name.EndsWith(sXmlExtension) == false)
                                        {
                                            addedFileInfoList.Add(finfo);
                                        }
                                        else
                                        {
                                            string sAddedFileName = sScanMonitoringFolderPath + "\\" + finfo.Name;
                                            scanFileList.Add(sAddedFileName);
                                            deleteFileList.Add(sAddedFileName);
                                        }
                                    }
                                }
                            }
                            #endregion

                            if (addedFileInfoList.Count != 0)
                            {
                                // 対象ファイルが１つ以上ある場合
                                #region file copy and rename
                                if (addedFileInfoList.Count > 1)
                                {
                                    addedFileInfoList.Sort(DateCompare);
                                }

                                // The page base length is the XML stem length minus 45, minus 5,
                                // minus 20. For example, a 100-character stem gives 30, and each
                                // page name after "@SET@" is cut to 30 characters. A stem shorter
                                // than 70 characters makes Remove throw, and the outer catch
                                // handles it.
                                stbTargetFileName = new StringBuilder(sMetaEndFileName);
                                stbTargetFileName.Remove(0, nAddedFileNameLenForSheetExt);
                                stbTargetFileName.Remove(0, nSheetExtHeaderLen);

                                stbTargetFileName.Remove(stbTargetFileName.Length - nSheetExtAddinStringLen, nSheetExtAddinStringLen);
                                string renameBaseName = stbTargetFileName.ToString();

                                int nIndex = 0;
                                foreach (FileInfo finfo in addedFileInfoList)
                                {
                                    string copyFileName = string.Empty;
                                    string fileExtension = Path.GetExtension(finfo.Name);

                                    stbTargetFileName = new StringBuilder(finfo.Name);
                                    // Only the five-character "@SET@" header is removed from
                                    // sheet-extension pages before truncation.
                                    stbTargetFileName.Remove(0, nSheetExtHeaderLen);

                                    int nBaseLength = renameBaseName.Length;
                                    int nTargetLength = stbTargetFileName.Length;

                                    nIndex = nIndex + 1;
                                    stbTargetFileName.Remove(nBaseLength, nTargetLength - nBaseLength);
                                    if (addedFileInfoList.Count != 1)
                                    {
                                        copyFileName = sScanMonitoringFolderPath + "\\" + stbTargetFileName.ToString() + nIndex.ToString("000") + fileExtension;
                                        File.Copy(finfo.FullName, copyFileName, true);

                                        scanFileList.Add(copyFileName);
                                        deleteFileList.Add(copyFileName);
                                        deleteFileList.Add(finfo.FullName);
                                        m_renameFileList.Add(copyFileName);
                                        if (nIndex == 1)
                                        {
                                            sTargetFileName = stbTargetFileName.ToString();
                                            sScanFilePath = copyFileName;
                                        }
                                    }
                                    else
                                    {
                                        string sTargetNameWithoutExt = Path.GetFileNameWithoutExtension(finfo.Name);
                                        char[] nameArray = sTargetNameWithoutExt.ToCharArray();

                                        int nLen = sTargetNameWithoutExt.Length - 4;

                                        // Unlike the HyPAS check, only the "@SET@" start and the
                                        // '_' four characters from the end are tested.
                                        if (finfo.Name.StartsWith("@SET@") && nameArray[nLen] == '_')
                                        {
                                            sTargetFileName = stbTargetFileName.ToString() + nIndex.ToString("000");
                                            copyFileName = sScanMonitoringFolderPath + "\\" + stbTargetFileName.ToString() + nIndex.ToString("000") + fileExtension;

                                        }
                                        else
                                        {
                                            sTargetFileName = stbTargetFileName.ToString();
                                            copyFileName = sScanMonitoringFolderPath + "\\" + sTargetFileName + fileExtension;
                                        }
                                        File.Copy(finfo.FullName, copyFileName, true);

                                        scanFileList.Add(copyFileName);
                                        deleteFileList.Add(copyFileName);
                                        deleteFileList.Add(finfo.FullName);
                                        m_renameFileList.Add(copyFileName);

                                        // As on the HyPAS path, the single copy becomes the
                                        // representative file for filtering and sending.
                                        sScanFilePath = copyFileName;
                                    }
                                }
                                #endregion
                            }


                            // Same filter, recycle-bin and error-folder sequence as the HyPAS
                            // path, using the sheet-extension metadata for the information file.
                            if (!CheckFilterByMonitoringFolder(sScanFilePath))
                            {
                                if (false == SendToRecycleBin(scanFileList, metaForInfoFile, null))
                                {
                                    if (SendToErrorFolder(scanFileList, metaForInfoFile) == false)
                                    {
                                        return SendResult.ServiceStopped;
                                    }
                                    SetDistributionHistoryForFail(DistributionHistoryDataValue.SendingResult.Fail, "Filtering", sScanMonitoringFolderPath);
                                    result = SendResult.Filtering;
                                }
                                else
                                {
                                    result = SendResult.MovetoRecyclebin;
                                }
                                foreach (string sFileName in deleteFileList)
                                {
                                    if (CheckFileExist(sFileName))
                                    {
                                        File.Delete(sFileName);
                                    }
                                }
                                return result;
                            }

                            // One XML plus at least one page copy is required; with only the XML
                            // present the job ends as NotExistingScanData and the XML is left in
                            // place.
                            if (scanFileList.Count < 2)
                            {
                                logger.Debug("SendFileController SendScanFile(): only meta data file (for SheetExt).");
                                return SendResult.NotExistingScanData;
                            }
                        }
                    }
                    else
                    {

                        // Without metadata, the file passed in is the only file of the job, and it
                        // is sent under its own name.
                        if (CheckFilterByMonitoringFolder(sScanFilePath))
                        {
                            scanFileList.Add(sScanFilePath);
                            deleteFileList.Add(sScanFilePath);
                           
                        }
                        else
                        {
                            List<string> fileList = new List<string>();
                            fileList.Add(sScanFilePath);
                            // Neither metadata nor distribution settings are available, so the
                            // recycle-bin record carries only the file name and folder.
                            if (false == SendToRecycleBin(fileList, null, null))
                            {
                                if (SendToErrorFolder(fileList, metaForInfoFile) == false)
                                {
                                    return SendResult.ServiceStopped;
                                }
                                SetDistributionHistoryForFail(DistributionHistoryDataValue.SendingResult.Fail, "Filtering", sScanMonitoringFolderPath);
                                // Nothing has been added to deleteFileList on this path, so this
                                // loop deletes nothing; SendToErrorFolder has already moved the
                                // file away.
                                foreach (string sFileName in deleteFileList)
                                {
                                    if (CheckFileExist(sFileName))
                                    {
                                        File.Delete(sFileName);
                                    }
                                }
                                return SendResult.MovetoRecyclebin;
                            }
                            else
                            {
                                // The recycle bin copies rather than moves (or only records, when
                                // deleted files are not kept), so the original is removed here.
                                foreach (string sFileName in fileList)
                                {
                                    if (CheckFileExist(sFileName))
                                    {
                                        File.Delete(sFileName);
                                    }
                                }
                                return SendResult.MovetoRecyclebin;
                            }
                        }
                        // The FileName condition matches against the stem, so the extension is
                        // removed before the settings are tested.
                        sTargetFileName = Path.GetFileNameWithoutExtension(sTargetFileName);
                    }


                    #region send to nominal folder
                    DistributionSettings distSetting = new DistributionSettings();
                    List<DistributionSettingsValue> distributionSettingsList = distSetting.GetDistributionSettingsList();

                    // With no settings, Error is returned before any cleanup, so the gathered
                    // copies and originals stay in the monitoring folder.
                    if (distributionSettingsList == null || distributionSettingsList.Count == 0)
                    {
                        logger.Debug("SendFileController SendScanFile(): failed : There are no distribution settings.");
                        return SendResult.Error;
                    }
                    // scan File Re-check
                    if (sTargetFileName.Length > nAddedFileNameLen)
                    {
                        char[] nameArray = sTargetFileName.ToCharArray();
                        if (sTargetFileName.StartsWith("@SELLELOR@") && nameArray[11] == '#' && nameArray[24] == '#')
                        {
                            stbTargetFileName = new StringBuilder(sTargetFileName);
                            stbTargetFileName.Remove(0, nAddedFileNameLen);
                            sTargetFileName = stbTargetFileName.ToString();
                        }
                    }

                    // Each setting is evaluated independently, so several matching settings send
                    // the same files to several destinations and their results are combined.
                    foreach (DistributionSettingsValue setting in distributionSettingsList)
                    {
                        List<DistributionSettingsValue.InputCondition> inputConditions = setting.InputConditionList;
                        if (distributionSettingsList == null || distributionSettingsList.Count == 0)
                        {
                            break;
                        }

                        // All input conditions of a setting must match (logical AND); the first
                        // failure stops the check. A setting with no conditions is not applied.
                        bFileExsist = false;
                        foreach (DistributionSettingsValue.InputCondition inputCondition in inputConditions)
                        {
                            // Reset before each condition, so a setting with no conditions leaves
                            // it false and is skipped.
                            bFileExsist = false;
                            switch (inputCondition.conditionType)
                            {
                                case DistributionSettingsValue.ConditionType.FileName:

                                    // Turns the wildcard pattern into a regular expression one
                                    // character at a time. For example, "SCAN*" becomes "SCAN.*"
                                    // and "A?C" becomes "A.C"; both pattern and name are
                                    // upper-cased for case-insensitive matching.
                                    string wildCardMatchPattern = Regex.Replace(inputCondition.sValue.ToUpper(), @".", WildCardMatchEvaluator);
                                    Match matched = Regex.Match(sTargetFileName.ToUpper(), wildCardMatchPattern);
                                    // Requiring the match to equal the whole name gives full-name
                                    // matching. For example, "A?C" against "XABC" finds "ABC" at
                                    // index 1, which is not the whole name, so the condition
                                    // fails.
                                    if (matched.Success && matched.Value == sTargetFileName.ToUpper())
                                    {
                                        bFileExsist = true;
                                    }
                                    break;
                                case DistributionSettingsValue.ConditionType.Extension:
                                    // The stored value has no dot, so one is added. A value "pdf"
                                    // matches an original extension ".PDF" because both sides are
                                    // upper-cased.
                                    string sTargetText = "." + inputCondition.sValue;
                                    if (sTargetFileExt.ToUpper() == sTargetText.ToUpper()) bFileExsist = true;
                                    break;
                                case DistributionSettingsValue.ConditionType.MonitoringFolderID:
                                    // int.Parse throws on a non-numeric stored value, and the
                                    // exception ends the whole send in the outer catch. An unknown
                                    // folder yields -1 and does not match a valid ID.
                                    if (GetMonitoringFolderID(sScanMonitoringFolderPath) == int.Parse(inputCondition.sValue))
                                    {
                                        bFileExsist = true;
                                    }
                                    break;
                                case DistributionSettingsValue.ConditionType.UserDefined:
                                    // Conditions that need metadata always fail for plain files,
                                    // because metaForInfoFile is null there.
                                    if (metaForInfoFile != null)
                                    {
                                        // Matches when any text entry or any selection of any
                                        // entry equals the value exactly, with case sensitivity.
                                        foreach (MetaDataValue.UserData data in metaForInfoFile.InputValue.userInputData)
                                        {
                                            if (data.sData == inputCondition.sValue)
                                            {
                                                bFileExsist = true;
                                                break;
                                            }
                                            if (data.itemSelections != null)
                                            {
                                                foreach (string sChoice in data.itemSelections)
                                                {
                                                    if (sChoice == inputCondition.sValue)
                                                    {
                                                        bFileExsist = true;
                                                        // This break leaves only the selection loop; the
                                                        // outer loop keeps running, but the flag cannot be
                                                        // cleared again, so the condition stays satisfied.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case DistributionSettingsValue.ConditionType.UserName:
                                    if (metaForInfoFile != null)
                                    {
                                        // Exact, case-sensitive comparison with the user name read
                                        // from metadata.
                                        if (metaForInfoFile.InputValue.sUserName == inputCondition.sValue)
                                        {
                                            bFileExsist = true;
                                        }
                                    }
                                    break;
                                case DistributionSettingsValue.ConditionType.SourceMFP:
                                    if (metaForInfoFile != null)
                                    {
                                        // Device names are compared case-insensitively. For HyPAS
                                        // the name comes from host_name, and the sheet-extension
                                        // parser fills it the same way.
                                        if (metaForInfoFile.InputValue.sDeviceName.ToUpper() == inputCondition.sValue.ToUpper())
                                        {
                                            bFileExsist = true;
                                        }
                                    }
                                    break;
                                case DistributionSettingsValue.ConditionType.Date:
                                    if (metaForInfoFile != null)
                                    {
                                        // The full-date form checks each date entry against the
                                        // inclusive range startDateTime through endDateTime.
                                        if (inputCondition.bOnlyTime == false)
                                        {
                                            foreach (MetaDataValue.UserData data in metaForInfoFile.InputValue.userInputData)
                                            {
                                                // Date entries are the ones with neither text nor
                                                // selections; numeric and keyword entries always
                                                // have one of these set and are ignored.
                                                if (data.sData == null && data.itemSelections == null)
                                                {
                                                    // Every date entry must lie within the range; the
                                                    // first entry outside it fails the condition. If
                                                    // metadata holds no date entries, the flag stays
                                                    // false and the setting does not match.
                                                    if (data.dateTime >= inputCondition.startDateTime && data.dateTime <= inputCondition.endDateTime)
                                                    {
                                                        bFileExsist = true;
                                                    }
                                                    else
                                                    {
                                                        bFileExsist = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            foreach (MetaDataValue.UserData data in metaForInfoFile.InputValue.userInputData)
                                            {
                                                if (data.sData == null && data.itemSelections == null)
                                                {
                                                    // Time-only rules compare hour and minute only; a
                                                    // date before the start time or after the end time
                                                    // fails the rule.
                                                    if (data.dateTime.Hour > inputCondition.startDateTime.Hour)
                                                    {
                                                        ;
                                                    }
                                                    else if (data.dateTime.Hour == inputCondition.startDateTime.Hour)
                                                    {
                                                        if (data.dateTime.Minute >= inputCondition.startDateTime.Minute)
                                                        {
                                                            ;
                                                        }
                                                        else
                                                        {
                                                            bFileExsist = false;
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        bFileExsist = false;
                                                        break;
                                                    }

                                                    // The end check mirrors the start check. For
                                                    // example, with start 09:30 and end 17:00, a time of
                                                    // 09:15 fails on minutes, 12:00 passes and 17:05
                                                    // fails on the end minute.
                                                    if (data.dateTime.Hour < inputCondition.endDateTime.Hour)
                                                    {
                                                        bFileExsist = true;
                                                    }
                                                    else if (data.dateTime.Hour == inputCondition.endDateTime.Hour)
                                                    {
                                                        if (data.dateTime.Minute <= inputCondition.endDateTime.Minute)
                                                        {
                                                            bFileExsist = true;
                                                        }
                                                        else
                                                        {
                                                            bFileExsist = false;
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        bFileExsist = false;
                                                        break;
                                                    }


                                                }
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    break;

                            }

                            // The first failing condition ends the check for this setting, so the
                            // conditions combine as a logical AND.
                            if (bFileExsist == false) break;
                        }

                        if (bFileExsist == true)
                        {
                            // Combines results across settings. For example, Success then Error
                            // gives PartialSuccess, and a later Success keeps it PartialSuccess,
                            // because only a previous Filtering or Success lets Success stand.
                            SendResult nOldSendresult = result;
                            result = SendFileToSpecificFolder(setting, sScanFilePath, metaForInfoFile, scanFileList);
                            if (result == SendResult.Success)
                            {
                                if (nOldSendresult != SendResult.Filtering && nOldSendresult != SendResult.Success)
                                {
                                    result = SendResult.PartialSuccess;
                                }
                            }
                            else if (result == SendResult.Error)
                            {
                                if (nOldSendresult != SendResult.Error && nOldSendresult != SendResult.Filtering)
                                {
                                    result = SendResult.PartialSuccess;
                                }
                            }

                        }
                    }
                    // Filtering here means no setting matched. The files go to the error folder
                    // and a failure is recorded with the reason "Filtering".
                    if (result == SendResult.Filtering)
                    {
                        logger.Debug("SendFileController SendScanFile(): the scan files are filtered.");
                        if (SendToErrorFolder(scanFileList, metaForInfoFile) == false)
                        {
                            return SendResult.ServiceStopped;
                        }
                        SetDistributionHistoryForFail(DistributionHistoryDataValue.SendingResult.Fail, "Filtering", sScanMonitoringFolderPath);
                    }
                    else if (result == SendResult.PartialSuccess)
                    {
                        logger.Debug("SendFileController SendScanFile(): result is partial success. result = " + result.ToString());
                        // Some destinations already received the files. The remaining copies are
                        // also moved to the error folder, with no extra failure record, because
                        // SendFileToSpecificFolder records its own failures.
                        if (SendToErrorFolder(scanFileList, metaForInfoFile) == false)
                        {
                            return SendResult.ServiceStopped;
                        }
                    }
                    else if (result == SendResult.Error)
                    {
                        logger.Debug("SendFileController SendScanFile(): result is not success. result = " + result.ToString());
                        if (SendToErrorFolder(scanFileList, metaForInfoFile) == false)
                        {
                            return SendResult.ServiceStopped;
                        }
                    }
                    else if (result == SendResult.MovetoRecyclebin)
                    {
                        // The files are already in the recycle bin or discarded; the final loop
                        // removes whatever is still in the monitoring folder.
                        logger.Debug("SendFileController SendScanFile(): result is move to recyclebin");
                    }
                    else if (result != SendResult.Success)
                    {
                        // Covers the remaining results SendFileToSpecificFolder can return, such
                        // as NotExistingScanData or ServiceStopped, and treats them as failures.
                        logger.Debug("SendFileController SendScanFile(): result is not success. result = " + result.ToString());
                        if (false == SendToErrorFolder(scanFileList, metaForInfoFile))
                        {
                            return SendResult.ServiceStopped;
                        }
                        SetDistributionHistoryForFail(DistributionHistoryDataValue.SendingResult.Fail, "Filetering", sScanMonitoringFolderPath);
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Any exception from gathering, renaming, parsing or matching ends here: the
                    // gathered files go to the error folder if there are any, a failure with the
                    // exception message is recorded, and the monitoring folder is cleaned.
                    logger.Error("SendFileController SendScanFile(): ex.Message:" + ex.Message);

                    // If the exception happened before anything was gathered, there is nothing to
                    // move, and only the history record and cleanup remain.
                    if (scanFileList.Count != 0)
                    {
                        if (false == SendToErrorFolder(scanFileList, metaForInfoFile))
                        {
                            return SendResult.ServiceStopped;
                        }
                    }
                    SetDistributionHistoryForFail(DistributionHistoryDataValue.SendingResult.Fail, ex.Message, sScanMonitoringFolderPath);
                    foreach (string sFileName in deleteFileList)
                    {
                        if (CheckFileExist(sFileName))
                        {
                            File.Delete(sFileName);
                        }
                    }
                    return SendResult.Error;
                }

                // On every non-exception path that reaches the end, the originals, copies and
                // metadata are removed from the monitoring folder, whatever the result.
                foreach (string sFileName in deleteFileList)
                {
                    if (CheckFileExist(sFileName))
                    {
                        File.Delete(sFileName);
                    }
                }
                logger.Debug("SendFileController SendScanFile(): end SendScanFile (lock object send)");
                return result;
            }
        }
        #endregion

        #region IsMapFolder
        /// <summary>
        /// Reports whether the path begins with a mapped network drive letter rather than a UNC
        /// path.
        /// </summary>
        public bool IsMapFolder(string sPath)
        {
            logger.Debug("SendFileController IsMapFolder(): starting IsMapFolder");
            try
            {
                // The first two characters are either a drive specifier such as "Z:" or the "\\"
                // that starts a UNC path; a path shorter than two characters throws, and the catch
                // returns false.
                string sTagetPath = sPath.Substring(0, 2);
                if (sTagetPath != "\\\\")
                {
                    StringBuilder deviceName = new StringBuilder(1024);
                    int deviceNameSize = 1024;
                    // The return code is ignored; the remote name buffer stays empty when the
                    // drive is not a network connection, which is what decides the result.
                    WNetGetConnection(sTagetPath, deviceName, ref deviceNameSize);
                    if (deviceName.Length == 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Also covers a missing mpr.dll, so on systems without it every path is reported
                // as not mapped.
                logger.Error("SendFileController IsMapFolder(): ex.Message:" + ex.Message);
                return false;
            }
        }
        #endregion
        #endregion


        #region private methods
        /// <summary>
        /// Comparison for List.Sort that orders files by creation time, earliest first, so page
        /// numbers follow the order the pages were written.
        /// </summary>
        private int DateCompare(FileInfo f1, FileInfo f2)
        {

            if (f1.CreationTime > f2.CreationTime)
            {
                return 1;
            }
            else if (f1.CreationTime < f2.CreationTime)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        #region GetMetaDataFromFile
        /// <summary>
        /// Reads the HyPAS meta_start XML into a MetaDataValue in one forward pass. Each value
        /// element adds a user-data entry, and the entries are attached to InputValue when the root
        /// element closes. Returns null when the file is missing or any read or parse step throws.
        /// </summary>
        private MetaDataValue GetMetaDataFromFile(string sFilePath)
        {
            if (CheckFileExist(sFilePath) == false)
            {
                logger.Error("SendFileController GetMetaDataFromFile(): failed There is not meta data file");
                return null;
            }

            MetaDataValue retMetaData = null;
            XmlTextReader xmlReader = null;
            try
            {
                MetaDataValue.InputData inputData = new MetaDataValue.InputData();
                List<MetaDataValue.UserData> userInputData = new List<MetaDataValue.UserData>();
                // Reused for every entry; each value case replaces it with a new instance before
                // filling it, so entries already added are not changed.
                MetaDataValue.UserData aUserData = new MetaDataValue.UserData();
                retMetaData = new MetaDataValue();

                xmlReader = new XmlTextReader(sFilePath);
                // With no resolver, the reader does not fetch external resources such as DTDs
                // referenced by the metadata file.
                xmlReader.XmlResolver = null;
                // bKeyWordStart marks that the reader is inside a page_keyword element;
                // bKeyWordData records whether that element held any string_value.
                bool bKeyWordStart = false;
                bool bKeyWordData = false;
                List<string> tmpItemSlectionList = new List<string>();
                while (xmlReader.Read())
                {
                    // 開始タグで各パラメータをメタデータクラスに格納します。
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlReader.LocalName)
                        {
                            case XML_TAG_META_IPADDRESS:
                                // The IP address is kept on the metadata object itself, not in
                                // InputValue.
                                retMetaData.IPAddress = xmlReader.ReadString();
                                break;
                            case XML_TAG_META_HOSTNAME:
                                // The host name serves both as the device name used by the
                                // SourceMFP condition and as the SourceMFP written to history.
                                inputData.sDeviceName = xmlReader.ReadString();
                                retMetaData.SourceMFP = inputData.sDeviceName;
                                break;
                            case XML_TAG_META_MACADDRESS:
                                // The text is read and dropped; none of the skipped elements
                                // affect the result.
                                xmlReader.ReadString();
                                break;
                            case XML_TAG_META_MODELNAME:
                                xmlReader.ReadString();
                                break;
                            case XML_TAG_META_USERNAME:
                                inputData.sUserName = xmlReader.ReadString();
                                break;
                            case XML_TAG_META_SENDINGUSERID:
                                inputData.sSendingUserName = xmlReader.ReadString();
                                break;
                            case XML_TAG_META_WORKFLOWID:
                                xmlReader.ReadElementContentAsString();
                                break;
                            case XML_TAG_META_STRINGVALUE:
                                // Inside page_keyword, a string_value is one selection of the
                                // keyword; outside it, it becomes a separate text entry.
                                if (bKeyWordStart)
                                {
                                    tmpItemSlectionList.Add(xmlReader.ReadString());
                                    bKeyWordData = true;
                                }
                                else
                                {
                                    aUserData = new MetaDataValue.UserData();
                                    aUserData.sData = xmlReader.ReadString();
                                    userInputData.Add(aUserData);
                                }
                                break;
                            case XML_TAG_META_DATEVALUE:
                                aUserData = new MetaDataValue.UserData();
                                string sDate = xmlReader.ReadString();
                                CultureInfo jpnFormat = new CultureInfo(sJapaneseFormat);
                                // The text must match "yyyy/MM/dd HH:mm" exactly. Otherwise
                                // ParseExact throws, the catch returns null, and the whole scan is
                                // treated as having no metadata.
                                aUserData.dateTime = DateTime.ParseExact(sDate, sDateTimeFormat, jpnFormat);
                                userInputData.Add(aUserData);
                                break;
                            case XML_TAG_META_NUMBERVALUE:
                                // Numeric values are stored as text in sData, so they take part in
                                // UserDefined matching and are excluded from date checks.
                                aUserData = new MetaDataValue.UserData();
                                aUserData.sData = xmlReader.ReadString();
                                userInputData.Add(aUserData);
                                break;
                            case XML_TAG_META_KEYWORD:
                                // A new selection list starts with each keyword, so the selections
                                // of different keywords never mix.
                                bKeyWordStart = true;
                                tmpItemSlectionList = new List<string>();
                                break;
                            default:
                                break;
                        }
                    }
                    // 終了タグでメタデータクラスを作成して返します。
                    else if (xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        switch (xmlReader.LocalName)
                        {
                            // InputValue is attached only when meta_start closes; until then the
                            // collected entries are held only in the local list.
                            case XML_TAG_META_START:
                                inputData.userInputData = userInputData;
                                retMetaData.InputValue = inputData;
                                break;
                            case XML_TAG_META_KEYWORD:
                                // A keyword without values gets one empty selection, so its entry
                                // always has a non-empty selection list and is never mistaken for
                                // a date entry.
                                if (bKeyWordData == false)
                                {
                                    tmpItemSlectionList.Add("");
                                }
                                aUserData = new MetaDataValue.UserData();
                                aUserData.itemSelections = tmpItemSlectionList;
                                userInputData.Add(aUserData);

                                // Cleared so a string_value after the keyword is treated as a
                                // plain text entry again.
                                tmpItemSlectionList = null;
                                bKeyWordData = false;
                                bKeyWordStart = false;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SendFileController GetMetaDataFromFile(): ex.Message:" + ex.Message);
                // Any failure, including a bad date, discards all metadata rather than returning a
                // partial result.
                return null;
            }
            finally
            {
                xmlReader.Close();
            }
            return retMetaData;
        }
        #endregion

        #region CheckFileExist
        /// <summary>
        /// Wraps File.Exists and treats an exception as "does not exist", so callers get false
        /// instead of an exception.
        /// </summary>
        private static bool CheckFileExist(string sFilePath)
        {
            bool isExisting = false;

            try
            {
                isExisting = File.Exists(sFilePath);
            }
            catch (Exception ex)
            {
                logger.Error("SendFileController CheckFileExist(): ex.Message:" + ex.Message);
                return false;
            }
            return isExisting;
        }
        #endregion

        #region SendFileToSpecificFolder
        /// <summary>
        /// Copies the job's pages to every output folder of one distribution setting. When a copy
        /// fails, it connects to the share with the stored credentials and retries. For each
        /// destination whose files all copied, it writes a CSV information file and records
        /// history. Returns Success, PartialSuccess or Error, or MovetoRecyclebin/Filtering for
        /// delete-only settings and ServiceStopped when the CSV cannot reach the error folder.
        /// </summary>
        private SendResult SendFileToSpecificFolder(DistributionSettingsValue distributionSettings, string sSourceFilePath, MetaDataValue metaData, List<string> scanFileList)
        {
            //set source information
            
            string sSourceFile = Path.GetFileName(sSourceFilePath);
            string sInformationFilePath = string.Empty;
            string sSourceFolderPath = Path.GetDirectoryName(sSourceFilePath);
            string sOutputInformationFile = string.Empty;
            // Set when the list holds HyPAS metadata files or a sheet-extension XML; these flags
            // decide how many files FileNumber subtracts.
            bool bSendMetaStart = false;
            bool bSendSetExtXml = false;
            bool bMapfolder = false;
            // bCancelWork marks a copy failure for the current output condition and is reset after
            // it; bErrorOccurred survives across conditions and is applied to the final result.
            bool bCancelWork = false;
            bool bErrorOccurred = false;
            // Starts as Filtering, becomes Success after the first completed destination, and
            // PartialSuccess when successes and failures mix. At the end, a failure with no
            // success turns it into Error.
            SendResult oldResult = SendResult.Filtering;
            StringBuilder stbErrorMessage = new StringBuilder();

            DistributionHistoryDataValue histryData = new DistributionHistoryDataValue();
            SELLELOR.Data.CreateInformationFile.CreateInformationFile infoFileController = new SELLELOR.Data.CreateInformationFile.CreateInformationFile();

            #region

            try
            {
                if (false == CheckFileExist(sSourceFilePath))
                {
                    logger.Debug("SendFileController SendFileToSpecificFolder(): failed Scan file is not existing.");
                    return SendResult.NotExistingScanData;
                }

                // A delete setting copies nothing to destinations: the files go to the recycle bin
                // with this setting's ID. If the recycle bin refuses, Filtering is returned, which
                // SendScanFile then folds into its combined result.
                if (distributionSettings.DeleteFile == true)
                {
                    if (SendToRecycleBin(scanFileList, metaData, distributionSettings) == false)
                    {
                        return SendResult.Filtering;
                    }
                    else
                    {
                        return SendResult.MovetoRecyclebin;
                    }
                }
                // Each output condition is a separate destination; a failure in one does not
                // prevent the others from being attempted.
                foreach (DistributionSettingsValue.OutputCondition outputCondition in distributionSettings.OutputConditionList)
                {
                    string sDestinationFilePath = string.Empty;
                    string sDestination = outputCondition.sDestination;

                    string sRenameBaseName_Out_First = null;
                    string sRenameBaseName_Out_End = null;
                    List<string> sendFileList = new List<string>();
                    // Reset per destination, because whether the UNC path had to be used depends
                    // on each destination's own copy attempt.
                    bMapfolder = false;
                    foreach (string sTargetFilePath in scanFileList)
                    {
                        string sTargetFileName = Path.GetFileName(sTargetFilePath);
                        char[] nameArray = sTargetFileName.ToCharArray();


                        // Metadata files are never copied to destinations; they are only noted so
                        // the page count can exclude them.
                        if (sTargetFilePath.EndsWith(sExtStart) || sTargetFilePath.EndsWith(sExtEnd))
                        {
                            bSendMetaStart = true;

                        }
                        else if (sTargetFilePath.EndsWith(sXmlExtension) && nameArray.Length > 44 && nameArray[29] == '#' && nameArray[44] == '#')
                        {
                            bSendSetExtXml = true;
                        }
                        else
                        {
                            sSourceFile = Path.GetFileName(sTargetFilePath);
                            sDestinationFilePath = outputCondition.sDestination + "\\" + sSourceFile;

                            // Without overwrite, an existing name gets a suffix of the 14-digit
                            // local time "yyyyMMddHHmmss". For example, "scan001.pdf" becomes
                            // "scan001" plus the digits plus ".pdf".
                            if (distributionSettings.OverWrite == false)
                            {
                                if (CheckFileExist(sDestinationFilePath))
                                {

                                    string sConvertedText = DateTime.Now.ToString("yyyyMMddHHmmss");
                                    string sTargetFileName_WithSuffix = Path.GetFileNameWithoutExtension(sDestinationFilePath) + sConvertedText + Path.GetExtension(sDestinationFilePath);

                                    sSourceFile = sTargetFileName_WithSuffix;
                                    sDestinationFilePath = outputCondition.sDestination + "\\" + sSourceFile;
                                    // If the suffixed name also exists, the code waits one second
                                    // so the clock moves on, then builds one more name. A third
                                    // collision is overwritten because the copy below allows it.
                                    if (CheckFileExist(sDestinationFilePath))
                                    {
                                        System.Threading.Thread.Sleep(1000);
                                        sConvertedText = DateTime.Now.ToString("yyyyMMddHHmmss");
                                        sTargetFileName_WithSuffix = Path.GetFileNameWithoutExtension(sTargetFilePath) + sConvertedText + Path.GetExtension(sDestinationFilePath);

                                        sSourceFile = sTargetFileName_WithSuffix;
                                        sDestinationFilePath = outputCondition.sDestination + "\\" + sSourceFile;
                                    }
                                }
                            }
                            try
                            {
                                // First attempt uses the destination path as configured, with no
                                // explicit network login.
                                File.Copy(sTargetFilePath, sDestinationFilePath, true);

                                sendFileList.Add(Path.GetFileName(sDestinationFilePath));

                                if (m_renameFileList.Contains(sTargetFilePath))
                                {
                                    m_renameFileList.Remove(sDestinationFilePath);
                                }

                                // Tracks the smallest and largest written names by string
                                // comparison. For example, "b001.pdf" and "b002.pdf" give first
                                // "b001.pdf" and last "b002.pdf"; the first name later names the
                                // CSV and the history record.
                                if (sRenameBaseName_Out_First == null && sRenameBaseName_Out_End == null)
                                {
                                    sRenameBaseName_Out_First = sRenameBaseName_Out_End = sSourceFile;
                                }
                                else
                                {
                                    if (sRenameBaseName_Out_First.CompareTo(sSourceFile) > 0)
                                    {
                                        sRenameBaseName_Out_First = sSourceFile;
                                    }
                                    if (sRenameBaseName_Out_End.CompareTo(sSourceFile) < 0)
                                    {
                                        sRenameBaseName_Out_End = sSourceFile;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // The plain copy failed, so the destination is treated as a
                                // network share that needs a login, and the copy is retried once
                                // after connecting.
                                try
                                {
                                    string strings = sDestinationFilePath.Substring(0, 2);

                                    // A drive-letter destination marked as mapped is replaced by
                                    // its UNC path, because a drive mapping made for another user
                                    // session is not visible to the service.
                                    if (strings != "\\\\" && outputCondition.bIsMapFolder == true)
                                    {
                                        sDestination = outputCondition.sUNCPath;
                                        sDestinationFilePath = outputCondition.sUNCPath + "\\" + Path.GetFileName(sDestinationFilePath);
                                        bMapfolder = true;
                                    }

                                    // A disk resource (type 1) with no local device name, so the
                                    // share is connected without being assigned a drive letter.
                                    NETRESOURCE nr = new NETRESOURCE();
                                    nr.dwScope = 0;
                                    nr.dwType = 1;
                                    nr.dwDisplayType = 0;
                                    nr.dwUsage = 0;
                                    nr.lpLocalName = "";
                                    nr.lpRemoteName = sDestination;
                                    nr.lpProvider = "";

                                    string sPassword = outputCondition.sPassword;
                                    string sUserName = outputCondition.sUserName;

                                    try
                                    {
                                        // Any existing connection to the same remote name is
                                        // dropped first, so the stored credentials are applied.
                                        // Both return codes are ignored; a failed login shows up
                                        // as an exception from the copy that follows.
                                        WNetCancelConnection2(sDestination, 1, 0);
                                        WNetAddConnection2(ref nr, sPassword, sUserName, 0);
                                    }
                                    catch (DllNotFoundException)
                                    {
                                        // Mono on Linux has no mpr.dll; a share must be mounted beforehand.
                                    }

                                    // The same timestamp-suffix rule as the first attempt, applied
                                    // to the UNC path when it is in use.
                                    if (distributionSettings.OverWrite == false)
                                    {
                                        if (CheckFileExist(sDestinationFilePath))
                                        {

                                            string sConvertedText = DateTime.Now.ToString("yyyyMMddHHmmss");
                                            string sTargetFileName_WithSuffix = Path.GetFileNameWithoutExtension(sDestinationFilePath) + sConvertedText + Path.GetExtension(sDestinationFilePath);

                                            sSourceFile = sTargetFileName_WithSuffix;
                                            if (bMapfolder == true)
                                            {
                                                sDestinationFilePath = outputCondition.sUNCPath + "\\" + sSourceFile;
                                            }
                                            else
                                            {
                                                sDestinationFilePath = outputCondition.sDestination + "\\" + sSourceFile;
                                            }

                                            if (CheckFileExist(sDestinationFilePath))
                                            {
                                                System.Threading.Thread.Sleep(1000);
                                                sConvertedText = DateTime.Now.ToString("yyyyMMddHHmmss");
                                                sTargetFileName_WithSuffix = Path.GetFileNameWithoutExtension(sTargetFilePath) + sConvertedText + Path.GetExtension(sDestinationFilePath);

                                                sSourceFile = sTargetFileName_WithSuffix;
                                                if (bMapfolder == true)
                                                {
                                                    sDestinationFilePath = outputCondition.sUNCPath + "\\" + sSourceFile;
                                                }
                                                else
                                                {
                                                    sDestinationFilePath = outputCondition.sDestination + "\\" + sSourceFile;
                                                }
                                            }
                                        }
                                    }

                                    File.Copy(sTargetFilePath, sDestinationFilePath, true);
                                    sendFileList.Add(Path.GetFileName(sDestinationFilePath));

                                    if (m_renameFileList.Contains(sTargetFilePath))
                                    {
                                        m_renameFileList.Remove(sDestinationFilePath);
                                    }
                                    if (sRenameBaseName_Out_First == null && sRenameBaseName_Out_End == null)
                                    {
                                        sRenameBaseName_Out_First = sRenameBaseName_Out_End = sSourceFile;
                                    }
                                    else
                                    {
                                        if (sRenameBaseName_Out_First.CompareTo(sSourceFile) > 0)
                                        {
                                            sRenameBaseName_Out_First = sSourceFile;
                                        }
                                        if (sRenameBaseName_Out_End.CompareTo(sSourceFile) < 0)
                                        {
                                            sRenameBaseName_Out_End = sSourceFile;
                                        }
                                    }
                                }
                                catch (Exception ex2)
                                {
                                    logger.Error("SendFileController SendFileToSpecificFolder(): ex2.Message:" + ex2.Message);
                                    bErrorOccurred = true;
                                    SetDistributionHistoryForFail(DistributionHistoryDataValue.SendingResult.Fail, ex2.Message, sSourceFolderPath);
                                    if (oldResult == SendResult.Success)
                                    {
                                        oldResult = SendResult.PartialSuccess;
                                    }
                                    bCancelWork = true;
                                    continue;
                                }

                            }
                        }
                    }
                    // The information file, success history and result entry are produced only for
                    // a destination where every page copied.
                    if (bCancelWork == false)
                    {
                        if (metaData == null)
                        {
                            // Plain files have no metadata, so an empty object is used to carry
                            // the file names and count into the CSV.
                            metaData = new MetaDataValue();
                        }

                        bool bMigrationError = false;
                        try
                        {
                            CreateInformationFile informationFileController = new CreateInformationFile();

                            // The CSV is named after the smallest copied file name without its
                            // extension, so it sorts next to the pages.
                            string sOutputFile = Path.GetFileNameWithoutExtension(sRenameBaseName_Out_First);
                            metaData.FirstFileName = outputCondition.sDestination + "\\" + sRenameBaseName_Out_First;
                            metaData.LastFileName = sRenameBaseName_Out_End;

                            // FileNumber counts pages only. For example, meta_start, meta_end and
                            // three copies give 5 − 2 = 3, and an XML with two copies gives 3 − 1
                            // = 2.
                            if (bSendMetaStart == true)
                            {
                                metaData.FileNumber = scanFileList.Count - 2;
                            }
                            else if (bSendSetExtXml == true)
                            {
                                metaData.FileNumber = scanFileList.Count - 1;
                            }
                            else
                            {
                                metaData.FileNumber = scanFileList.Count;
                            }

                            // CreateFile returns the path of the generated CSV, which is then
                            // copied to its final place and deleted.
                            sOutputInformationFile = informationFileController.CreateFile(metaData, sOutputFile, CreateInformationFile.FileType.csv);

                            if (distributionSettings.AttachInfoFile == true)
                            {
                                if (bMapfolder == false)
                                {
                                    sInformationFilePath = outputCondition.sDestination + "\\" + sOutputFile + ".csv";
                                }
                                else
                                {
                                    // When the UNC fallback was used, the CSV goes to the same UNC
                                    // path as the pages.
                                    sInformationFilePath = sDestination + "\\" + sOutputFile + ".csv";
                                }
                                File.Copy(sOutputInformationFile, sInformationFilePath, true);
                                File.Delete(sOutputInformationFile);
                            }
                            else
                            {
                                // Without an attached info file, the CSV is kept in the recycle
                                // bin only when the bin keeps deleted files and is within its
                                // capacity; otherwise it goes to the error folder. When
                                // KeepDeletedFile is off, the temporary CSV is deleted.
                                RecycleBinSettings recyclebinSetting = new RecycleBinSettings();

                                RecycleBinValue recyclebinValue = recyclebinSetting.GetRecycleBinSettings();
                                if (recyclebinValue.KeepDeletedFile == true)
                                {
                                    sInformationFilePath = recyclebinValue.FolderPath + "\\" + sOutputFile + ".csv";

                                    DirectoryInfo dInfo = new DirectoryInfo(recyclebinValue.FolderPath);
                                    // The capacity is in megabytes; for example, 100 allows
                                    // 104,857,600 bytes. Exceeding it, or a missing folder, sends
                                    // the CSV to the error folder instead of the recycle bin.
                                    if (Directory.Exists(recyclebinValue.FolderPath) == false ||
                                        (recyclebinValue.Capacity == true && ((recyclebinValue.CapacitySize * 1024 * 1024) < GetDirectorySize(dInfo))))
                                    {
                                        bMigrationError = true;
                                    }
                                    else
                                    {

                                        File.Copy(sOutputInformationFile, sInformationFilePath, true);
                                        File.Delete(sOutputInformationFile);
                                    }
                                }
                                else
                                {
                                    File.Delete(sOutputInformationFile);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Debug("SendFileController SendFileToSpecificFolder() Can't send information file");
                            logger.Error("SendFileController SendFileToSpecificFolder(): ex.Message:" + ex.Message);
                            bMigrationError = true;
                        }

                        // The CSV could not be placed in its destination or the recycle bin, so it
                        // is moved to the error folder under the same name.
                        if (bMigrationError == true)
                        {
                            ErrorFolderSettings errorSettings = new ErrorFolderSettings();
                            string sErrorPath = errorSettings.GetErrorFolderSettings().ErrorFolderPath;
                            try
                            {
                                string sCopyName = Path.GetFileNameWithoutExtension(sRenameBaseName_Out_First);
                                sInformationFilePath = sErrorPath + "\\" + sCopyName + ".csv";

                                File.Copy(sOutputInformationFile, sInformationFilePath, true);
                                File.Delete(sOutputInformationFile);
                            }
                            catch (Exception ex)
                            {
                                logger.Debug("SendFileController SendFileToSpecificFolder() Can't send information file to error folder");
                                logger.Error("SendFileController SendFileToSpecificFolder(): ex.Message:" + ex.Message);
                                // If even the error folder cannot take the CSV, the service is
                                // stopped and ServiceStopped is returned up to SendScanFile, which
                                // returns it without further handling.
                                ServiceController svc = new ServiceController(sServiceName);
                                try
                                {
                                    svc.Stop();
                                }
                                catch (NotImplementedException)
                                {
                                    // Mono has no service control manager: mono-service stops the service on SIGTERM.
                                    kill(getpid(), SIGTERM);
                                }
                                logger.Debug("SendFileController SendToErrorFolder(): SELLELOR service has been stopped.");
                                // The temporary CSV and every tracked renamed copy are deleted so
                                // the stopped service leaves no half-processed copies in
                                // monitoring folders.
                                if (File.Exists(sOutputInformationFile))
                                {
                                    File.Delete(sOutputInformationFile);
                                }
                                foreach (string fileName in this.m_renameFileList)
                                {
                                    if (File.Exists(fileName))
                                    {
                                        File.Delete(fileName);
                                    }
                                }
                                return SendResult.ServiceStopped;
                            }

                        }
                        try
                        {
                            // Drops the connection to this destination whether or not one was
                            // made; when no connection exists, the call has no effect on the
                            // copies.
                            WNetCancelConnection2(sDestination, 1, 0);
                        }
                        catch (DllNotFoundException)
                        {
                            // Mono on Linux has no mpr.dll; no share connection was made to cancel.
                        }

                        // The history record names the smallest copied file, the setting's ID, the
                        // configured destination and the CSV file name; the CSV name is empty when
                        // no CSV was placed.
                        SetDistributionHistory(DistributionHistoryDataValue.SendingResult.Success, null, sSourceFolderPath, Path.GetFileName(sRenameBaseName_Out_First), metaData.InputValue.sUserName, metaData.SourceMFP, distributionSettings.DistributionID, outputCondition.sDestination, distributionSettings.AttachInfoFile, Path.GetFileName(sInformationFilePath));
                        // First completed destination gives Success; a completion after a
                        // failure-marked result keeps or makes it PartialSuccess.
                        if (oldResult == SendResult.Filtering)
                        {
                            oldResult = SendResult.Success;
                        }
                        else if (oldResult != SendResult.Success)
                        {
                            oldResult = SendResult.PartialSuccess;
                        }

                        SendResultData resultData = new SendResultData();
                        resultData.sSourceFilePath = sSourceFolderPath;
                        // For a non-mapped destination the directory of the last written path is
                        // recorded. For a mapped one, the configured drive-letter form is recorded
                        // even if the copy went through the UNC path.
                        if (outputCondition.bIsMapFolder == false)
                        {
                            resultData.sDestFilePath = Path.GetDirectoryName(sDestinationFilePath);
                        }
                        else
                        {
                            resultData.sDestFilePath = outputCondition.sDestination + "\\" + sSourceFile;
                            resultData.sDestFilePath = Path.GetDirectoryName(resultData.sDestFilePath);
                        }

                        resultData.sendFileList = sendFileList;
                        m_sendResultDataList.Add(resultData);
                    }
                    else
                    {
                        try
                        {
                            WNetCancelConnection2(sDestination, 1, 0);
                        }
                        catch (DllNotFoundException)
                        {
                            // Mono on Linux has no mpr.dll; no share connection was made to cancel.
                        }
                        // Reset so the next output condition starts clean; bErrorOccurred keeps
                        // the failure for the final result.
                        bCancelWork = false;
                    }
                }
            }
            catch (Exception ex1)
            {
                // An exception outside the per-file retry, for example while iterating settings,
                // ends all remaining destinations of this setting.
                logger.Error("SendFileController SendFileToSpecificFolder(): ex1.Message:" + ex1.Message);
                bErrorOccurred = true;
                SetDistributionHistoryForFail(DistributionHistoryDataValue.SendingResult.Fail, ex1.Message, sSourceFolderPath);
                if (oldResult == SendResult.Success)
                {
                    oldResult = SendResult.PartialSuccess;
                }
            }
            #endregion

            // For example, destination one fails and destination two succeeds: oldResult is
            // Success and becomes PartialSuccess here. If every destination failed, oldResult is
            // still Filtering and becomes Error.
            if (bErrorOccurred == true)
            {
                if (oldResult == SendResult.Success)
                {
                    oldResult = SendResult.PartialSuccess;
                }
                else if (oldResult == SendResult.PartialSuccess)
                {
                    oldResult = SendResult.PartialSuccess;
                }
                else
                {
                    oldResult = SendResult.Error;
                }
            }
            return oldResult;
        }
        #endregion

        #region GetMonitoringFolderID
        //監視フォルダパスからフォルダIDを取得する
        private int GetMonitoringFolderID(string sFilePath)
        {
            // Looks up the configured ID of the monitoring folder whose full path equals the given
            // path; returns -1 when none matches or the settings cannot be read.
            try
            {
                MonitoringFolderSettings mfSettingData = new MonitoringFolderSettings();
                List<MonitoringFolderValue> mfList = mfSettingData.GetMonitoringFolderList();

                foreach (MonitoringFolderValue value in mfList)
                {
                    // Only the stored path is normalised with GetFullPath, so the argument must
                    // already be a full path written the same way; the comparison is exact and
                    // case-sensitive.
                    if (Path.GetFullPath(value.FolderPath) == sFilePath)
                    {
                        return value.FolderID;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SendFileController GetMonitoringFolderID(): ex.Message:" + ex.Message);
                return -1;
            }

            return -1;
        }
        #endregion

        #region SetDistributionHistory
        /// <summary>
        /// Writes one history record for a successful send, a deletion or a recycle-bin move.
        /// Exceptions are logged and swallowed, so a history failure never changes the send result.
        /// </summary>
        private void SetDistributionHistory(DistributionHistoryDataValue.SendingResult result,
            string sReason, string sMonitoringFolderPath, string sSendFileName, string sUserName,
            string sSourceMFP, int nDistID, string sDestination, bool bAttchInfo, string sInfoFileName)
        {
            try
            {
                DistributionHistoryData histData = new DistributionHistoryData();
                DistributionHistoryDataValue histValue = new DistributionHistoryDataValue();
                // Only Success, Delete and RecycleBin produce a record; any other result value
                // falls through the switch and writes nothing.
                switch (result)
                {
                    case DistributionHistoryDataValue.SendingResult.Success:
                        histValue.Result = DistributionHistoryDataValue.SendingResult.Success;
                        // A successful send always records an empty reason.
                        histValue.Reason = String.Empty;
                        histValue.MonitoringFolderID = GetMonitoringFolderID(sMonitoringFolderPath);
                        histValue.DistributionDate = DateTime.Now;
                        histValue.FileName = sSendFileName;
                        histValue.UserName = sUserName;
                        histValue.SourceMFP = sSourceMFP;
                        histValue.DistributionConditionID = nDistID;
                        histValue.Destination = sDestination;
                        histValue.InformationFile = bAttchInfo;
                        histValue.InformationFileName = sInfoFileName;
                        histData.AddDistributionHistory(histValue);
                        break;
                    case DistributionHistoryDataValue.SendingResult.Delete:
                        histValue.Result = DistributionHistoryDataValue.SendingResult.Delete;
                        histValue.MonitoringFolderID = GetMonitoringFolderID(sMonitoringFolderPath);
                        histValue.DistributionDate = DateTime.Now;
                        histValue.FileName = sSendFileName;
                        histValue.SourceMFP = sSourceMFP;
                        histValue.DistributionConditionID = nDistID;
                        histData.AddDistributionHistory(histValue);
                        break;
                    case DistributionHistoryDataValue.SendingResult.RecycleBin:
                        histValue.Result = DistributionHistoryDataValue.SendingResult.RecycleBin;
                        histValue.MonitoringFolderID = GetMonitoringFolderID(sMonitoringFolderPath);
                        histValue.DistributionDate = DateTime.Now;
                        histValue.FileName = sSendFileName;
                        histValue.SourceMFP = sSourceMFP;
                        histValue.DistributionConditionID = nDistID;
                        histData.AddDistributionHistory(histValue);
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.Error("SendFileController SetDistributionHistory(): ex.Message:" + ex.Message);
            }
        }

        /// <summary>
        /// Records a failure with only the reason, time and monitoring folder ID; no file, user or
        /// destination is attached.
        /// </summary>
        private void SetDistributionHistoryForFail(DistributionHistoryDataValue.SendingResult result,
            string sReason, string sMonitoringFolderPath)
        {
            try
            {
                DistributionHistoryData histData = new DistributionHistoryData();
                DistributionHistoryDataValue histValue = new DistributionHistoryDataValue();
                histValue.Result = DistributionHistoryDataValue.SendingResult.Fail;
                histValue.Reason = sReason;
                // An unknown folder path is stored as ID -1.
                histValue.MonitoringFolderID = GetMonitoringFolderID(sMonitoringFolderPath);
                histValue.DistributionDate = DateTime.Now;
                histData.AddDistributionHistory(histValue);
            }
            catch (Exception ex)
            {
                logger.Error("SendFileController SetDistributionHistoryForFail(): ex.Message:" + ex.Message);
            }
        }
        #endregion

        #region SendToErrorFolder
        /// <summary>
        /// Moves the job's pages to the error folder and writes a CSV information file next to
        /// them. Returns false and stops the service if any step throws; callers then return
        /// ServiceStopped.
        /// </summary>
        private bool SendToErrorFolder(List<string> filePathList, MetaDataValue metaForInfoFile)
        {
            // Serialises error-folder moves across instances so two jobs never write the same CSV
            // name at once.
            lock (lockObjectError)
            {
                string sFilePath = string.Empty;
                try
                {
                    string sSourceFile = string.Empty;
                    string sDestinationFile = string.Empty;
                    string sRenameBaseName_start = null;
                    string sRenameBaseName_end = null;
                    bool bSendMetaStart = false;
                    bool bSetExtXml = false;

                    ErrorFolderSettings errorSettings = new ErrorFolderSettings();


                    errorSettings.GetErrorFolderSettings();
                    foreach (string sTargetFilePath in filePathList)
                    {
                        // A missing file is skipped but still counted in FileNumber, because the
                        // count comes from the list length.
                        if (CheckFileExist(sTargetFilePath) == false)
                        {
                            logger.Error("SendFileController SendToErrorFolder(): fail: file is not existing.");
                            continue;
                        }
                        // Metadata files stay in the monitoring folder; SendScanFile removes them
                        // with deleteFileList afterwards.
                        if (sTargetFilePath.EndsWith(sExtStart) || sTargetFilePath.EndsWith(sExtEnd))
                        {
                            bSendMetaStart = true;
                            continue;
                        }
                        FileInfo fInfo = new FileInfo(sTargetFilePath);

                        char[] nameArray = fInfo.Name.ToCharArray();
                        if (fInfo.Name.StartsWith("@SET@") && nameArray.Length > 44 && nameArray[29] == '#' && nameArray[44] == '#' && fInfo.Name.EndsWith(sXmlExtension))
                        {
                            bSetExtXml = true;
                            continue;
                        }




                        string sTargetPath = Path.GetFileName(sTargetFilePath);


                        sSourceFile = Path.GetFileName(sTargetFilePath);

                        string sErrorPath = errorSettings.GetErrorFolderSettings().ErrorFolderPath;
                        sDestinationFile = sErrorPath + "\\" + sSourceFile;

                        // The smallest and largest names by string comparison become the first and
                        // last file names in the CSV, and the smallest also names the CSV itself.
                        if (sRenameBaseName_start == null && sRenameBaseName_end == null)
                        {
                            sRenameBaseName_start = sRenameBaseName_end = sTargetPath;
                        }
                        else
                        {
                            if (sRenameBaseName_start.CompareTo(sTargetPath) > 0)
                            {
                                sRenameBaseName_start = sTargetPath;
                            }
                            if (sRenameBaseName_end.CompareTo(sTargetPath) < 0)
                            {
                                sRenameBaseName_end = sTargetPath;
                            }
                        }


                        // Remembers the file being moved so the catch can delete it if it is a
                        // renamed copy.
                        sFilePath = sTargetFilePath;


                        // A move done as copy-then-delete; overwrite is allowed, so an equally
                        // named file already in the error folder is replaced.
                        File.Copy(sTargetFilePath, sDestinationFile, true);
                        File.Delete(sTargetFilePath);
                        // The copy has left the monitoring folder, so it no longer needs cleanup
                        // on a later failure.
                        if (m_renameFileList.Contains(sTargetFilePath))
                        {
                            m_renameFileList.Remove(sTargetFilePath);
                        }
                    }

                    if (metaForInfoFile == null)
                    {
                        metaForInfoFile = new MetaDataValue();
                    }


                    string renameFinalName = Path.GetFileNameWithoutExtension(sRenameBaseName_start);
                    metaForInfoFile.FirstFileName = sRenameBaseName_start;
                    metaForInfoFile.LastFileName = sRenameBaseName_end;
                    // Same page-count rule as for destinations: two HyPAS metadata files or one
                    // sheet-extension XML are subtracted from the list length.
                    if (bSendMetaStart == true)
                    {
                        metaForInfoFile.FileNumber = filePathList.Count - 2;
                    }
                    else if (bSetExtXml == true)
                    {
                        metaForInfoFile.FileNumber = filePathList.Count - 1;
                    }
                    else
                    {
                        metaForInfoFile.FileNumber = filePathList.Count;
                    }



                    CreateInformationFile informationFileController = new CreateInformationFile();
                    string sOutputInformationFile = informationFileController.CreateFile(metaForInfoFile, renameFinalName, CreateInformationFile.FileType.csv);


                    // The CSV takes the stem of the smallest page name, so it sits beside the
                    // pages in the error folder.
                    string sFinalpath = errorSettings.GetErrorFolderSettings().ErrorFolderPath + "\\" + renameFinalName + ".csv";

                    File.Copy(sOutputInformationFile, sFinalpath, true);
                    File.Delete(sOutputInformationFile);
                }
                catch (Exception ex)
                {
                    logger.Error("SendFileController SendToErrorFolder(): ex.Message:" + ex.Message);
                    // Failure to reach the error folder is treated as fatal for the service; the
                    // instance stops itself so files are not repeatedly lost.
                    ServiceController svc = new ServiceController(sServiceName);

                    try
                    {
                        svc.Stop();
                    }
                    catch (NotImplementedException)
                    {
                        // Mono has no service control manager: mono-service stops the service on SIGTERM.
                        kill(getpid(), SIGTERM);
                    }
                    logger.Debug("SendFileController SendToErrorFolder(): SELLELOR service has been stopped.");

                    // Only a renamed copy that was being moved is deleted; an original scan file
                    // is left where it is.
                    if (m_renameFileList.Contains(sFilePath))
                    {
                        File.Delete(sFilePath);
                        m_renameFileList.Remove(sFilePath);
                        logger.Debug("SendFileController SendToErrorFolder(): delete target file. File is ." + sFilePath);
                    }
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Decides whether the folder the file sits in accepts its extension. IndividualSetting
        /// accepts listed extensions, Permit accepts everything, and any other filter type or
        /// failure rejects the file.
        /// </summary>
        private bool CheckFilterByMonitoringFolder(string sFilePath)
        {
            try
            {
                ///監視フォルダの準備　フォルダパスで指定する
                /// sFilePath =  Scanデータファイルへのパス
                string sMonitoringfolderPath = Path.GetDirectoryName(sFilePath);
                // Compared with the configured extensions after a dot is added to each, and
                // case-insensitively.
                string sScanFileExt = Path.GetExtension(sFilePath);

                MonitoringFolderValue targetSetting = null;

                //監視フォルダの情報取得
                MonitoringFolderSettings monitoringfolderSettings = new MonitoringFolderSettings();
                List<MonitoringFolderValue> ret = monitoringfolderSettings.GetMonitoringFolderList();
                foreach (MonitoringFolderValue setting in ret)
                {
                    // The scan's path is a full path; under Mono's MONO_IOMAP a folder typed as \tmp\in is /tmp/in there.
                    if (Path.GetFullPath(setting.FolderPath) == sMonitoringfolderPath)
                    {
                        targetSetting = setting;
                        break;
                    }
                }

                // When no configured folder matches, targetSetting stays null, this access throws,
                // and the catch returns false, so the file counts as filtered.
                if (targetSetting.FilterInfo.filterType == MonitoringFolderValue.FilterType.IndividualSetting)
                {
                    // For example, a list of "pdf" and "tif" accepts a file ending in ".PDF",
                    // because both sides are upper-cased.
                    foreach (string ext in targetSetting.FilterInfo.sFilterList)
                    {
                        string sTargetText = "." + ext;
                        if (sScanFileExt.ToUpper() == sTargetText.ToUpper())
                        {
                            return true;
                        }
                    }
                }
                else if (targetSetting.FilterInfo.filterType == MonitoringFolderValue.FilterType.Permit)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                logger.Error("SendFileController CheckFilterByMonitoringFolder(): ex.Message:" + ex.Message);
                return false;
            }
            // Reached for IndividualSetting with no matching extension and for any filter type
            // other than the two handled ones.
            return false;
        }
        #endregion

        #region GetScanResultFromMetaEnd
        /// <summary>
        /// Returns the text of the last scan_result element in the meta_end file, null when it has
        /// none, and null when the file is missing or cannot be read.
        /// </summary>
        private string GetScanResultFromMetaEnd(string sFilePath)
        {
            if (CheckFileExist(sFilePath) == false)
            {
                logger.Error("SendFileController GetScanResultFromMetaEnd(): failed There is not meta data file");
                return null;
            }

            string sData = null;
            XmlTextReader xmlReader = null;
            try
            {
                xmlReader = new XmlTextReader(sFilePath);
                xmlReader.XmlResolver = null;
                while (xmlReader.Read())
                {
                    // 開始タグで各パラメータをメタデータクラスに格納します。
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlReader.LocalName)
                        {
                            case XML_TAG_META_JOBINFO:
                                // Job elements other than scan_result are read only to consume
                                // their text.
                                xmlReader.ReadString();
                                break;
                            case XML_TAG_META_JOBID:
                                xmlReader.ReadString();
                                break;
                            case XML_TAG_META_SCANRESULT:
                                // If several scan_result elements exist, the last one read wins.
                                sData = xmlReader.ReadString();
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SendFileController GetScanResultFromMetaEnd(): ex.Message:" + ex.Message);
                return null;
            }
            finally
            {
                xmlReader.Close();
            }
            return sData;
        }


        #endregion

        #region GetMetadataForSheetExt
        /// <summary>
        /// Reads a sheet-extension XML into a MetaDataValue, including JobName and ScanResult,
        /// which the HyPAS reader leaves unset. Returns null when the file is missing or any read
        /// or parse step throws.
        /// </summary>
        private MetaDataValue GetMetadataForSheetExt(string sFilePath)
        {
            if (CheckFileExist(sFilePath) == false)
            {
                logger.Error("SendFileController GetMetadataForSheetExt(): failed There is not meta data file");
                return null;
            }

            MetaDataValue retMetaData = null;
            XmlTextReader xmlReader = null;
            try
            {
                MetaDataValue.InputData inputData = new MetaDataValue.InputData();
                List<MetaDataValue.UserData> userInputData = new List<MetaDataValue.UserData>();
                MetaDataValue.UserData aUserData = new MetaDataValue.UserData();
                // Holds the date parts read so far; each year element replaces it, so parts from
                // an earlier date cannot leak into a later one.
                MONTH_DAY_YEAR currentDate = new MONTH_DAY_YEAR();

                retMetaData = new MetaDataValue();

                xmlReader = new XmlTextReader(sFilePath);
                xmlReader.XmlResolver = null;
                bool bKeyWordStart = false;
                bool bKeyWordData = false;
                List<string> tmpItemSlectionList = new List<string>();
                while (xmlReader.Read())
                {
                    // 開始タグで各パラメータをメタデータクラスに格納します。
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlReader.LocalName)
                        {
                            case XML_TAG_META_MODELNAME:
                                xmlReader.ReadString();
                                break;
                            case XML_TAG_META_HOSTNAME:
                                inputData.sDeviceName = xmlReader.ReadString();

                                retMetaData.SourceMFP = inputData.sDeviceName;
                                break;
                            case XML_TAG_META_MACADDRESS:
                                xmlReader.ReadString();
                                break;
                            case XML_TAG_META_SERIAL_NUMBER:
                                xmlReader.ReadString();
                                break;
                            case XML_TAG_META_SMB_USER_LOGIN_NAME:
                                // The SMB login name is stored as the sending user, while
                                // user_name fills the user name used by the UserName condition.
                                inputData.sSendingUserName = xmlReader.ReadString();
                                break;
                            case XML_TAG_META_FTP_USER_LOGIN_NAME:
                                xmlReader.ReadString();
                                break;
                            case XML_TAG_META_LOGIN_USER_NAME:
                                xmlReader.ReadString();
                                break;
                            case XML_TAG_META_USERNAME:
                                inputData.sUserName = xmlReader.ReadString();
                                break;
                            case XML_TAG_META_EMAIL_ADDRESS:
                                xmlReader.ReadString();
                                break;

                            case XML_TAG_META_JOBID:
                                xmlReader.ReadString();
                                break;
                            case XML_TAG_META_JOB_NAME:
                                retMetaData.JobName = xmlReader.ReadString();
                                break;
                            case XML_TAG_META_JOB_RESULT:
                                // The job result feeds the OK check in SendScanFile.
                                retMetaData.ScanResult = xmlReader.ReadString();
                                break;
                            case XML_TAG_META_TYPE:
                                xmlReader.ReadString();
                                break;
                            case XML_TAG_META_TITLE:
                                xmlReader.ReadString();
                                break;
                            case XML_TAG_META_NAME:
                                // Inside a list element, a name is one selection; elsewhere, it
                                // becomes a separate text entry.
                                if (bKeyWordStart)
                                {
                                    tmpItemSlectionList.Add(xmlReader.ReadString());
                                    bKeyWordData = true;
                                }
                                else
                                {
                                    aUserData = new MetaDataValue.UserData();
                                    aUserData.sData = xmlReader.ReadString();
                                    userInputData.Add(aUserData);
                                }
                                break;
                            case XML_TAG_META_YEAR:
                                currentDate = new MONTH_DAY_YEAR();
                                currentDate.sYear = xmlReader.ReadString();
                                break;
                            case XML_TAG_META_MONTH:
                                currentDate.sMonth = xmlReader.ReadString();
                                break;
                            case XML_TAG_META_DAY:
                                currentDate.sDay = xmlReader.ReadString();
                                break;
                            case XML_TAG_META_HOUR:
                                currentDate.sHour = xmlReader.ReadString();
                                break;
                            case XML_TAG_META_MINUTE:
                                currentDate.sMinute = xmlReader.ReadString();
                                aUserData = new MetaDataValue.UserData();
                                // Each part is parsed as an integer and zero-padded. For example,
                                // month "3", day "7", hour "9" and minute "5" become "03/07 09:05"
                                // after a four-digit year. A non-numeric or missing part throws,
                                // and all metadata is discarded.
                                string sDate = int.Parse(currentDate.sYear).ToString("0000") + "/" + int.Parse(currentDate.sMonth).ToString("00") + "/"
                                                + int.Parse(currentDate.sDay).ToString("00") + " " + int.Parse(currentDate.sHour).ToString("00")
                                                + ":" + int.Parse(currentDate.sMinute).ToString("00");
                                CultureInfo jpnFormat = new CultureInfo(sJapaneseFormat);

                                aUserData.dateTime = DateTime.ParseExact(sDate, sDateTimeFormat, jpnFormat);
                                userInputData.Add(aUserData);
                                break;
                            case XML_TAG_META_TEXT:
                                aUserData = new MetaDataValue.UserData();
                                aUserData.sData = xmlReader.ReadString();
                                userInputData.Add(aUserData);
                                break;
                            case XML_TAG_META_LIST:
                                bKeyWordStart = true;
                                tmpItemSlectionList = new List<string>();
                                break;
                            default:
                                break;
                        }
                    }
                    // 終了タグでメタデータクラスを作成して返します。
                    else if (xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        switch (xmlReader.LocalName)
                        {
                            // InputValue is attached only when the root sheet_extension_meta_data
                            // element closes.
                            case XML_TAG_META_SHEETEXT_START:
                                inputData.userInputData = userInputData;
                                retMetaData.InputValue = inputData;
                                break;
                            case XML_TAG_META_LIST:
                                // A list without names gets one empty selection, matching the
                                // HyPAS keyword rule, so the entry is never taken for a date.
                                if (bKeyWordData == false)
                                {
                                    tmpItemSlectionList.Add("");
                                }
                                aUserData = new MetaDataValue.UserData();
                                aUserData.itemSelections = tmpItemSlectionList;
                                userInputData.Add(aUserData);

                                tmpItemSlectionList = null;
                                bKeyWordData = false;
                                bKeyWordStart = false;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SendFileController GetMetadataForSheetExt(): ex.Message:" + ex.Message);
                return null;
            }
            finally
            {
                xmlReader.Close();
            }
            return retMetaData;
        }
        #endregion


        #region SendToRecycleBin
        /// <summary>
        /// Copies the job's pages to the recycle bin with a CSV information file, or only records
        /// the deletion when deleted files are not kept. Returns false when the bin folder is unset
        /// or missing or any step throws, so callers fall back to the error folder.
        /// </summary>
        private bool SendToRecycleBin(List<string> fileList, MetaDataValue metaData, DistributionSettingsValue distributionSettings)
        {
            string sSourceFile_first = null;
            string sSourceFile_end = null;
            string sFilePath = null;
            string sInformationFilePath = string.Empty;
            bool bSendMetaStart = false;
            bool bSendSetExtXml = false;

            MetaDataValue metaForInfoFile = metaData;
            RecycleBinSettings recyclebinSetting = new RecycleBinSettings();

            try
            {
                #region ディレクトリチェック
                // An unset or non-existent bin folder refuses the files before anything is copied
                // or recorded.
                RecycleBinValue recyclebinValue = recyclebinSetting.GetRecycleBinSettings();

                //フォルダパスがおかしい場合
                if (recyclebinValue.FolderPath == null || recyclebinValue.FolderPath.Length == 0)
                {
                    return false;
                }

                //指定したフォルダがない場合
                if (Directory.Exists(recyclebinValue.FolderPath) == false)
                {
                    return false;
                }
                #endregion


                string sFileListPath = null;
                // With KeepDeletedFile on, pages are copied and a CSV is written. With it off,
                // nothing is copied, yet a RecycleBin history record is still written and true is
                // returned, and callers then delete the originals.
                if (recyclebinValue.KeepDeletedFile == true)
                {
                    // 「復活フォルダに送信」がチェックされている場合
                    foreach (string sTargetFilePath in fileList)
                    {

                        string sTargetFileName = Path.GetFileName(sTargetFilePath);
                        // The directory of the first file is taken as the monitoring folder for
                        // the history record.
                        if (sFilePath == null)
                        {
                            sFilePath = Path.GetDirectoryName(sTargetFilePath);
                        }

                        // HyPAS metadata files are not copied; the sheet-extension XML is likewise
                        // skipped by the else below.
                        if (sTargetFilePath.EndsWith(sExtStart) || sTargetFilePath.EndsWith(sExtEnd))
                        {
                            bSendMetaStart = true;
                            continue;
                        }

                        FileInfo fileInfo = new FileInfo(sTargetFilePath);
                        char[] nameArray = fileInfo.Name.ToCharArray();
                        if (fileInfo.Name.StartsWith("@SET@") && nameArray.Length > 44 && nameArray[29] == '#' && nameArray[44] == '#' && fileInfo.Name.EndsWith(sXmlExtension))
                        {
                            bSendSetExtXml = true;
                        }
                        else
                        {


                            if (sSourceFile_first == null && sSourceFile_end == null)
                            {
                                sSourceFile_first = sSourceFile_end = sTargetFileName;
                            }
                            else
                            {
                                if (sSourceFile_first.CompareTo(sTargetFileName) > 0)
                                {
                                    sSourceFile_first = sTargetFileName;
                                }
                                if (sSourceFile_end.CompareTo(sTargetFileName) < 0)
                                {
                                    sSourceFile_end = sTargetFileName;
                                }
                            }

                            sFileListPath = recyclebinValue.FolderPath + "\\" + sTargetFileName;
                            // A copy, not a move: the caller deletes the originals from the
                            // monitoring folder afterwards.
                            File.Copy(sTargetFilePath, sFileListPath, true);

                            // The copy now has a place in the bin, so it is dropped from the
                            // cleanup list.
                            if (this.m_renameFileList.Contains(sTargetFilePath))
                            {
                                this.m_renameFileList.Remove(sTargetFilePath);
                            }
                        }
                    }

                    if (metaForInfoFile == null)
                    {
                        metaForInfoFile = new MetaDataValue();
                    }

                    //情報ファイル生成
                    string renameFinalName = Path.GetFileNameWithoutExtension(sSourceFile_first);
                    // Smallest and largest page names by string comparison, also used to name the
                    // CSV.
                    metaForInfoFile.FirstFileName = sSourceFile_first;
                    metaForInfoFile.LastFileName = sSourceFile_end;
                    // Same page-count rule as the destination and error-folder paths.
                    if (bSendMetaStart == true)
                    {
                        metaForInfoFile.FileNumber = fileList.Count - 2;
                    }
                    else if (bSendSetExtXml == true)
                    {
                        metaForInfoFile.FileNumber = fileList.Count - 1;
                    }
                    else
                    {
                        metaForInfoFile.FileNumber = fileList.Count;
                    }
                    CreateInformationFile informationFileController = new CreateInformationFile();
                    // The generated CSV is moved into the bin under the smallest page stem.
                    string sOutputInformationFile = informationFileController.CreateFile(metaForInfoFile, renameFinalName, CreateInformationFile.FileType.csv);

                    sInformationFilePath = recyclebinValue.FolderPath + "\\" + renameFinalName + ".csv";
                    File.Copy(sOutputInformationFile, sInformationFilePath, true);
                    File.Delete(sOutputInformationFile);
                }
                else
                {
                    // No files are kept, so only the folder for the history record is taken from
                    // the first path.
                    if (fileList != null)
                    {
                        if (fileList.Count >= 1)
                        {
                            string sTemp = fileList.ElementAt(0);
                            if (sFilePath == null)
                            {
                                sFilePath = Path.GetDirectoryName(sTemp);
                            }
                        }
                    }
                }

                if (metaForInfoFile == null)
                {
                    metaForInfoFile = new MetaDataValue();
                }

                // With a distribution setting, the record carries its ID and attach flag; without
                // one, ID 0 and an attach flag of true are recorded.
                if (distributionSettings != null)
                {
                    SetDistributionHistory(DistributionHistoryDataValue.SendingResult.RecycleBin,
                        null, sFilePath, Path.GetFileName(sSourceFile_first), metaForInfoFile.InputValue.sUserName,
                        metaForInfoFile.SourceMFP, distributionSettings.DistributionID, null, distributionSettings.AttachInfoFile, string.Empty);
                }
                else
                {
                    SetDistributionHistory(DistributionHistoryDataValue.SendingResult.RecycleBin,
                        null, sFilePath, Path.GetFileName(sSourceFile_first), metaForInfoFile.InputValue.sUserName,
                        metaForInfoFile.SourceMFP, 0, null, true, string.Empty);
                }

                DirectoryInfo recyclebinFolder = new DirectoryInfo(recyclebinValue.FolderPath);
                // Checked after adding the files. For example, with CapacitySize 100 and the bin
                // holding more than 104,857,600 bytes, FolderOperatorController is asked to delete
                // the recycle bin files, which can include the ones just added.
                if (recyclebinValue.Capacity == true && ((recyclebinValue.CapacitySize * 1024 * 1024) < GetDirectorySize(recyclebinFolder)))
                {
                    FolderOperatorController folderOperatorController = new FolderOperatorController();
                    folderOperatorController.DeleteRecyclebinFiles();
                    logger.Debug("SendFileController SendToRecycleBin(): delete all files in recyclebin, because folder size is over.");
                }
            }
            catch (Exception ex)
            {
                logger.Error("SendFileController SendToRecycleBin(): ex.Message:" + ex.Message);
                // Any exception reports refusal, so the caller tries the error folder next even if
                // some files were already copied.
                return false;
            }
            return true;
        }
        #endregion

        #region GetDirectorySize
        /// <summary>
        /// Sums file sizes in bytes, recursing into every subdirectory. An exception from listing a
        /// directory propagates to the caller.
        /// </summary>
        long GetDirectorySize(DirectoryInfo dirInfo)
        {
            long sum = 0L;

            foreach (var item in dirInfo.GetFiles())
            {
                // ファイルのサイズを加算
                sum += item.Length;
            }

            foreach (DirectoryInfo d in dirInfo.GetDirectories())
            {
                // ディレクトリに含まれるサイズをサブディレクトリも含めて加算する
                sum += this.GetDirectorySize(d);
            }
            return sum;
        }
        #endregion

        #region WildCardMatchEvaluator
        /// <summary>
        /// Called once per character by the Regex.Replace in SendScanFile. For example, "A?B*.PDF"
        /// becomes "A.B.*\.PDF": '?' matches one character, '*' any run, and everything else is
        /// escaped to match literally.
        /// </summary>
        private string WildCardMatchEvaluator(Match m)
        {
            string s = m.Value;
            if (s.Equals("?"))
            {
                return ".";
            }
            else if (s.Equals("*"))
            {
                return ".*";
            }
            else
            {
                return Regex.Escape(s);
            }
        }
        #endregion

        #region WNetConnection API
        /// <summary>
        /// Managed layout of the Win32 NETRESOURCE structure passed to WNetAddConnection2, with
        /// strings marshalled as UTF-16 pointers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct NETRESOURCE
        {
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpLocalName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpRemoteName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpComment;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpProvider;
        }

        /// <summary>
        /// Connects to a network share using the given password and user name; the return code is
        /// ignored by its caller.
        /// </summary>
        [DllImport("mpr.dll", EntryPoint = "WNetAddConnection2", CharSet = CharSet.Unicode)]
        static extern int WNetAddConnection2(ref NETRESOURCE lpNetResource, string lpPassword, string lpUsername, int dwFlags);

        /// <summary>
        /// Drops a connection; flags 1 updates the stored profile, and fForce 0 does not force the
        /// disconnect when files are open.
        /// </summary>
        [DllImport("mpr.dll", EntryPoint = "WNetCancelConnection2")]
        static extern int WNetCancelConnection2(string lpName, int dwFlags, int fForce);

        /// <summary>
        /// Fills remoteName with the network path behind a local drive name; IsMapFolder uses only
        /// whether the buffer stays empty.
        /// </summary>
        [DllImport("mpr.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern int WNetGetConnection(
            [MarshalAs(UnmanagedType.LPTStr)] string localName,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName,
            ref int length);

        /// <summary>
        /// POSIX termination signal number sent to the service's own process where stopping it
        /// through ServiceController is not implemented.
        /// </summary>
        private const int SIGTERM = 15;

        /// <summary>
        /// Used only to find the service's own process ID for the kill call.
        /// </summary>
        [DllImport("libc")]
        private static extern int getpid();

        [DllImport("libc")]
        private static extern int kill(int pid, int sig);
        #endregion
        #endregion
    }
}
