using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.IO;
using SELLELOR.Data.EnvironmentData;
using SELLELOR.Data.EnvironmentData.ValueObject;
using System.Threading;
using System.Reflection;
using log4net;
using log4net.Config;
using System.Runtime.InteropServices;
using SELLELOR.Controller.SendFileController;

namespace SELLELOR.Services.Monitoring
{
    /// <summary>
    /// SELLELORWservice
    /// </summary>
    public class SELLELORService : ServiceBase
    {
        /// <summary>
        /// Monitoring interval
        /// </summary>
        private const int nWatcherInterval = 1000;

        /// <summary>
        /// Service stop time
        /// </summary>
        private const int nStopServiceTime = 3000;

        /// <summary>
        /// File extension list 
        /// </summary>
        private const string sExtStart = ".meta_start";
        private const string sExtEnd = ".meta_end";
        private const string sXmlExtension = ".xml";

        /// <summary>
        /// This name is also the event log source and the name ServiceStopProc looks up with
        /// ServiceController, so it must match the installed service.
        /// </summary>
        private const string sServiceName = "SELLELORService";

        // Modify the prefix "@SET05#" of the file name of Classifilm. 
        // The added file name "@SET05#SHEET001xxxx.xxx" is 45 characters.
        private const int nAddedFileNameLenForSheetExt = 45;
    
        /// <summary>
        /// Shared by all pool threads. It is configured by InitLog in the constructor.
        /// </summary>
        internal static ILog logger = LogManager.GetLogger("SELLELOR.log");

        /// <summary>
        /// For the monitoring folder polling setting.
        /// This value show whether the monitoring folder polling setting or not.
        /// </summary>
        private bool m_bPollingSetting = true;

        /// <summary>
        /// Log_for trace
        /// </summary>
        EventLog m_eventLog = new EventLog();

        /// <summary>
        /// Result of getting file information
        /// </summary>
        public enum CheckFileResult
        {
            /// <summary>
            /// Existing is also returned when the age check itself throws.
            /// </summary>
            Existing,
            Deleted,
            NotExisting
        }

        /// <summary>
        /// For popup message.
        /// </summary>
        RemoteTranceObject.ClassFileInfo m_msg;

        /// <summary>
        /// Monitoring folder information list
        /// </summary>
        private List<MonitoringFolderValue> m_valueList;

        /// <summary>
        /// Designer components
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Watcher
        /// </summary>
        private FileSystemWatcher fileSystemWatcher1;

        [DllImport("Shell32.dll", EntryPoint = "SHFileOperation", CharSet = CharSet.Unicode)]
        private static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

        /// <summary>
        /// Timer class list 
        /// </summary>
        private List<TimerData> m_timerValueList = new List<TimerData>();

        /// <summary>
        /// Watcher list
        /// </summary>
        private List<FileSystemWatcher> fileSystemWatcherList = new List<FileSystemWatcher>();

        /// <summary>
        /// Static lock taken by every folder scan and by the nextPoll update in timer_Elapsed.
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>
        /// Sequential layout with Unicode strings. The field order must follow the native structure
        /// that SHFileOperation reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;

            [MarshalAs(UnmanagedType.U4)]
            public FOFunc wFunc;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string pFrom;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string pTo;

            public FOFlags fFlags;
            public bool fAnyOperationsAborted;
            public IntPtr hNameMappings;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpszProgressTitle;
        }

        public enum FOFunc : uint
        {
            FO_MOVE = 0x0001,
            FO_COPY = 0x0002,
            FO_DELETE = 0x0003,
            FO_RENAME = 0x0004
        }

        public enum FOFlags : ushort
        {
            FOF_MULTIDESTFILES = 0x0001,
            FOF_CONFIRMMOUSE = 0x0002,
            FOF_SILENT = 0x0004, // don't create progress/report
            FOF_RENAMEONCOLLISION = 0x0008,
            FOF_NOCONFIRMATION = 0x0010, // Don't prompt the user.
            FOF_WANTMAPPINGHANDLE = 0x0020, // Fill in SHFILEOPSTRUCT.hNameMappings
            // Must be freed using SHFreeNameMappings
            FOF_ALLOWUNDO = 0x0040,
            FOF_FILESONLY = 0x0080, // on *.*, do only files
            FOF_SIMPLEPROGRESS = 0x0100, // means don't show names of files
            FOF_NOCONFIRMMKDIR = 0x0200, // don't confirm making any needed dirs
            FOF_NOERRORUI = 0x0400, // don't put up error UI
            FOF_NOCOPYSECURITYATTRIBS = 0x0800, // dont copy NT file Security Attributes
            FOF_NORECURSION = 0x1000, // don't recurse into directories.
            FOF_NO_CONNECTED_ELEMENTS = 0x2000, // don't operate on connected elements.
            FOF_WANTNUKEWARNING = 0x4000, // during delete operation, warn if nuking instead of recycling (partially overrides FOF_NOCONFIRMATION)
            FOF_NORECURSEREPARSE = 0x8000 // deprecated; the operations engine always does the right thing on FolderLink objects (symlinks, reparse points, etc.)
        }

        /// <summary>
        /// A value type: copies taken from m_timerValueList do not write back, which is why
        /// timer_Elapsed removes and re-adds an entry to change nextPoll.
        /// </summary>
        public struct TimerData
        {
            /// <summary>
            /// Timer value
            /// </summary>
            public System.Timers.Timer timer;

            /// <summary>
            /// Next monitoring time
            /// </summary>
            public DateTime nextPoll;

            /// <summary>
            /// Monitoring folder information 
            /// </summary>
            public MonitoringFolderValue monitoringValue;
        }

        /// <summary>
        /// SELLELORService method
        /// </summary>
        public SELLELORService()
        {
            // InitializeComponent sets ServiceName. Its watcher has no Path and is replaced per
            // folder in SetWatcher.
            InitializeComponent();

            //Log setting
            InitLog();
        }

        /// <summary>
        /// This method starts SELLELORService.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            logger.Debug("SELLELORService OnStart(): OnStart was called...");

            try
            {
                // Create the source, if it does not already exist.
                if (!EventLog.SourceExists(sServiceName))
                {
                    EventLog.CreateEventSource(sServiceName, sServiceName);
                }

                // Get monitoring folder setting list 
                MonitoringFolderSettings monitoringFolderSettings = new MonitoringFolderSettings();
                m_valueList = monitoringFolderSettings.GetMonitoringFolderList();

                // With no folders configured the service stops itself. Stop runs on another thread
                // so that OnStart can return first.
                if (m_valueList == null || m_valueList.Count == 0)
                {
                    logger.Debug("SELLELORService OnStart(): Monitoring folder settings is not existing.");

                    // Service stop
                    Thread thread = new Thread(new ParameterizedThreadStart(ServiceStopProc));
                    thread.Start();

                    return;
                }
                else
                {
                    bool bFolderSettingValid = false;
                    // One existing folder is enough to start. Folders whose path does not exist
                    // are still passed to SetMonitoringFolder.
                    foreach (MonitoringFolderValue data in m_valueList)
                    {
                        if (System.IO.Directory.Exists(data.FolderPath))
                        {
                            bFolderSettingValid = true;
                        }
                    }

                    if (false == bFolderSettingValid)
                    {
                        logger.Debug("SELLELORService OnStart(): There is no available monitoring folder.");

                        // Service stop
                        Thread thread = new Thread(new ParameterizedThreadStart(ServiceStopProc));
                        thread.Start();

                        return;
                    }
                }           

                // Get error folder setting list
                ErrorFolderSettings errorFolderSettings = new ErrorFolderSettings();
                ErrorFolderSettingValue errorFolderValue = errorFolderSettings.GetErrorFolderSettings();

                // The error folder must be configured and exist, or the service stops in the same
                // way.
                if (errorFolderValue == null || errorFolderValue.ErrorFolderPath == null || errorFolderValue.ErrorFolderPath == string.Empty ||
                    !System.IO.Directory.Exists(errorFolderValue.ErrorFolderPath))
                {
                    logger.Debug("SELLELORService OnStart(): Error folder settings is not existing.");

                    // Service stop
                    Thread thread = new Thread(new ParameterizedThreadStart(ServiceStopProc));
                    thread.Start();

                    return;
                }

                m_eventLog.Source = "MySource";

                SetMonitoringFolder();

                //For popup message.
                SetChannel();
            }
            catch (Exception ex)
            {
                // Failures above are only logged. The service keeps running with whatever timers
                // and watchers were already set up.
                logger.Error("SELLELORService OnStart(): exception occurred. ex.Message : " + ex.Message);
            }
        }

        /// <summary>
        /// This method stops SELLELORService.
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                // End Timer
                if (m_timerValueList != null && m_timerValueList.Count != 0)
                {
                    foreach (TimerData timer in m_timerValueList)
                    {
                        if (timer.timer != null)
                        {
                            // Timers are disabled, not disposed, and scans already queued to the
                            // thread pool are not interrupted.
                            timer.timer.Enabled = false;
                        }
                    }
                }

                // End Watcher 
                EndWatcher();
            }
            catch (Exception ex)
            {
                logger.Error("SELLELORService OnStop(): exception occurred. ex.Message : " + ex.Message);
            }
        }

        /// <summary>
        /// This method occurs after polling interval.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Argument</param>
        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            TimerData timerData = new TimerData();
            bool isNextSet = false;

            try
            {
                foreach (TimerData data in m_timerValueList)
                {
                    // Only the polling timing of a folder is satisfied and polling time is passed.
                    if (sender == data.timer && DateTime.Now > data.nextPoll)
                    {
                        // The scan runs on a pool thread so the timer thread returns at once.
                        // Before taking lockObj, the scan may spend up to 30 seconds on each
                        // locked file.
                        if (false == ThreadPool.QueueUserWorkItem(new WaitCallback(TimerFileProc), data))
                        {
                            logger.Error("timer_Elapsed : Can't regist thread pool : "
                                        + data.monitoringValue.FolderPath);
                        }

                        timerData = data;
                        isNextSet = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Debug("timer_Elapsed : Exception. ex.Message is " + ex.Message);
                m_eventLog.WriteEntry("Failed timer process\n" + ex.Message, EventLogEntryType.Warning);
            }
            finally
            {
                lock (lockObj)
                {
                    if (isNextSet)
                    {
                        isNextSet = false;

                        // To renew next monitoring time in the timer class
                        m_timerValueList.Remove(timerData);
                        UpdateNextPoll(ref timerData.nextPoll, timerData.monitoringValue);
                        m_timerValueList.Add(timerData);
                    }
                }
            }
        }

        /// <summary>
        ///  This method updates next monitoring time 
        /// </summary>
        /// <param name="nextPoll">Next monitoring time</param>
        /// <param name="data">Monitoring folder information</param>
        private void UpdateNextPoll(ref DateTime nextPoll, MonitoringFolderValue data)
        {
            try
            {
                // Polling time
                TimeSpan pollSpan = new TimeSpan(0, 0, data.IntervalValue);

                // It renews next monitoring time.
                nextPoll = DateTime.Now.Add(pollSpan);
            }
            catch (Exception ex)
            {
                logger.Debug("SELLELORService UpdateNextPoll(): failed: ex.Message:" + ex.Message);
            }
        }

        /// <summary>
        /// This method set watcher
        /// </summary>
        /// <param name="data">Monitoring folder information</param>
        private void SetWatcher(MonitoringFolderValue data)
        {
            try
            {
                System.Timers.Timer timer = new System.Timers.Timer();
                TimerData timerData = new TimerData();

                // It has polling setting 
                if (m_bPollingSetting)
                {
                    // Elapsed fires every second once the handler below is attached. Actual scans
                    // are gated by nextPoll, so the first scan comes one full interval after
                    // start.
                    timer.Enabled = true;
                    timer.Interval = nWatcherInterval;

                    timerData.timer = timer;
                    // The watcher is started before elapse interval of the Timer after directory monitoring start date.
                    UpdateNextPoll(ref timerData.nextPoll, data);
                    timerData.monitoringValue = data;

                    m_timerValueList.Add(timerData);
                    logger.Debug("SetWatcher : m_timerValueList.Count is " + m_timerValueList.Count.ToString());

                    timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
                }
                else
                {
                    // It has no polling setting.
                    fileSystemWatcher1 = new FileSystemWatcher();
                    // It is set up so that a watch can be canceled temporarily once and a watch can be restarted.
                    //Because it can be controlled in detail, it is set up.
                    fileSystemWatcher1.EnableRaisingEvents = false;
                    // Create operation target. Processing at the time of change of the file name is set.
                    fileSystemWatcher1.Created += new FileSystemEventHandler(watcher_Changed);
                    // The name of all files will be reflected.
                    fileSystemWatcher1.Filter = "";
                    // Monitoring folder setting
                    fileSystemWatcher1.Path = data.FolderPath;

                    // It is set up so that a watch can be canceled temporarily once and a watch can be restarted.
                    fileSystemWatcher1.EnableRaisingEvents = true;
                    fileSystemWatcherList.Add(fileSystemWatcher1);
                }
            }
            catch (Exception ex)
            {
                logger.Debug("SELLELORService SetWatcher(): failed: ex.Message:" + ex.Message);
            }
        }

        /// <summary>
        /// This method ends watcher
        /// </summary>
        private void EndWatcher()
        {
            logger.Debug("SELLELORService EndWatcher(): start EndWatcher()");
            // Event delivery is stopped before Dispose, and the list is cleared so a second call
            // does nothing.
            foreach (FileSystemWatcher watcher in fileSystemWatcherList)
            {
                watcher.EnableRaisingEvents = false;
                watcher.Dispose();
            }
            fileSystemWatcherList.Clear();
        }

        /// <summary>
        /// Create
        /// This method occurs after creating new file in monitoring folder.
        /// </summary>
        /// <param name="source">Object</param>
        /// <param name="e">Argument</param>
        private void watcher_Changed(object source, FileSystemEventArgs e)
        {
            try
            {
                FileInfo fileInfo = null;
                switch (e.ChangeType)
                {
                    case WatcherChangeTypes.Created:
                        // Create delegate
                        fileInfo = new FileInfo(e.FullPath);
                        // Queued to the thread pool because EventCatchProc may wait up to an hour
                        // for the file to close, which would otherwise hold up event delivery from
                        // the watcher.
                        if (false == ThreadPool.QueueUserWorkItem(new WaitCallback(EventCatchProc), fileInfo))
                        {
                            logger.Error("watcher_Changed : Can't regist thread pool : "
                                         + e.FullPath);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (SystemException sys_ex)
            {
                // Exceptions from queuing are dropped without logging.
                String tmp = sys_ex.Message;
            }
        }

        /// <summary>
        /// This method writes in log when event is occurred.
        /// Current version is unused.
        /// </summary>
        /// <param name="source">Object</param>
        /// <param name="e">Argument</param>
        private void watcher_Renamed(object source, RenamedEventArgs e)
        {
            m_eventLog.WriteEntry("WatcherChangeTypes.Renamed", EventLogEntryType.Information);
        }

        /// <summary>
        /// For popup message.
        /// This method sets connection channel to communication with SELLELOR.
        /// </summary>
        private void SetChannel()
        {
            logger.Debug("SELLELORService SetChannel():start");

            // IPC communication setting
            System.Runtime.Remoting.Channels.Ipc.IpcClientChannel ipcChannel = new System.Runtime.Remoting.Channels.Ipc.IpcClientChannel();
            try
            {
                System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(ipcChannel, true);
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                // Mono: the IPC channel is a unix socket, which refuses ensureSecurity.
                System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(ipcChannel, false);
            }

            // Set connection destination
            m_msg = (RemoteTranceObject.ClassFileInfo)Activator.GetObject(typeof(RemoteTranceObject.ClassFileInfo), "ipc://processfmu/SellelorObject.rem");

            logger.Debug("SELLELORService SetChannel():end");
        }

        /// <summary>
        /// This method begins log writing.
        /// </summary>
        private static void InitLog()
        {
            FileInfo fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
            fileInfo = new FileInfo(fileInfo.DirectoryName + "\\.\\conf\\SELLELORService.log4net.config");
            // Called from the constructor, so log lines from OnStart onward use this
            // configuration. The path is built from the folder of the executing assembly.
            XmlConfigurator.Configure(fileInfo);
        }

        /// <summary>
        /// This method sets monitoring folder
        /// </summary>
        private void SetMonitoringFolder()
        {
            logger.Debug("SELLELORService SetMonitoringFolder():start");
            try
            {
                if (null != m_valueList && m_valueList.Count != 0)
                {
                    foreach (MonitoringFolderValue data in m_valueList)
                    {
                        // m_bPollingSetting == true; It means the polling setting. (Timer based processing) 
                        if (data.IntervalValue == 0)
                        {
                            m_bPollingSetting = false;
                        }
                        else
                        {
                            logger.Debug("SELLELORService SetMonitoringFolder():m_bPollingSetting = true;");
                            m_bPollingSetting = true;
                        }

                        SetWatcher(data);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Debug("SELLELORService SetMonitoringFolder(): failed: ex.Message:" + ex.Message);
            }
        }

        /// <summary>
        /// This method checks create date.
        /// </summary>
        /// <param name="fileInfo">Meta file information</param>
        /// <returns>ファイル取得結果</returns>
        private CheckFileResult CheckCreationDate(FileInfo fileInfo)
        {
            try
            {
                if (CheckFileExist(fileInfo.FullName))
                {
                    TimeSpan addDate = new TimeSpan(24, 0, 0);
                    DateTime availableDate = fileInfo.CreationTime.Add(addDate);

                    // Files are kept for 24 hours after creation. One created Monday at 10:00 is
                    // deleted by the first scan after Tuesday at 10:00 and reported as Deleted.
                    if (availableDate < DateTime.Now)
                    {
                        logger.Debug("SELLELORService CheckCreationDate(): lock object : lockObjMetaStart");
                        File.Delete(fileInfo.FullName);
                        logger.Debug("SELLELORService CheckCreationDate(): meta file is deleted : file is : " + fileInfo.FullName);
                        return CheckFileResult.Deleted;
                    }
                    else
                    {
                        return CheckFileResult.Existing;
                    }
                }
                else
                {
                    return CheckFileResult.NotExisting;
                }
            }
            catch (Exception ex)
            {
                logger.Error("SELLELORService CheckCreationDate(): ex.Message:" + ex.Message);
            }
            // Reached only when the check or the delete throws; the file is then treated as still
            // present.
            return CheckFileResult.Existing;
        }

        /// <summary>
        /// This method check file exist or not
        /// </summary>
        /// <param name="sFilePath">File path</param>
        /// <returns>Check result</returns>
        private static bool CheckFileExist(string sFilePath)
        {
            bool bResult = false;

            try
            {
                bResult = System.IO.File.Exists(sFilePath);
            }
            catch (Exception ex)
            {
                logger.Error("SELLELORService CheckFileExist(): ex.Message:" + ex.Message); 
                return false;
            }

            return bResult;
        }

        /// <summary>
        /// This method check file creation is completed.
        /// </summary>
        /// <param name="sFilePath">File path</param>
        /// <returns>Check result</returns>
        private bool IsCreateCompleted(String sFilePath)
        {
            bool bResult = false;
            FileStream fileStream = null;

            // Up to 60 attempts with a 500 ms pause after each failed open, about 30 seconds. A
            // file still locked after that is skipped until a later scan.
            for (int i = 0; i < 60; i++)
            {
                try
                {
                    if (false == CheckFileExist(sFilePath))
                    {
                        bResult = false;
                        break;
                    }
                    // FileShare.None fails while any other process still has the file open, so a
                    // successful open means the writer has closed it. The stream is closed again
                    // at once.
                    fileStream = File.Open(sFilePath, FileMode.Open, FileAccess.Read, FileShare.None);
                }
                catch (Exception ex)
                {
                    Thread.Sleep(500);
                    logger.Debug("SELLELORService IsCreateCompleted(): Failed File.Open() : ex.Message = " + ex.Message);
                    continue;
                }

                if (null != fileStream)
                {
                    fileStream.Close();
                    bResult = true;
                    break;
                }
                else
                {
                    Thread.Sleep(500);
                }
            }

            return bResult;
        }

        /// <summary>
        /// Constant Monitoring Function 
        /// This method checks file creation is completed.
        /// </summary>
        /// <param name="sFilePath">File path</param>
        /// <returns>Check result</returns>
        private bool IsCreateCompletedForConstantMonitoring(String sFilePath)
        {
            bool bResult = false;
            FileStream fileStream = null;
            long beforeFileSize = 0;
            long nowFileSize = 0;

            int ctr = 0;

            logger.Debug("IsCreateCompletedForConstantMonitoring was started" + ctr);

            do
            {
                try
                {
                    // A file that disappears while waiting ends the wait with false.
                    if (false == CheckFileExist(sFilePath))
                    {
                        bResult = false;
                        return bResult;
                    }
                    fileStream = File.Open(sFilePath, FileMode.Open, FileAccess.Read, FileShare.None);
                }
                catch (Exception ex)
                {

                    // Reached only when the exclusive open fails. The size is compared with the
                    // previous failed attempt to tell a file still being written from one held
                    // open without growing.
                    FileInfo fileInfo = new FileInfo(sFilePath);
                    nowFileSize = fileInfo.Length;
                    

                    // The first failure only records the baseline size.
                    if( beforeFileSize == 0 && ctr==0)
                    {
                        beforeFileSize = nowFileSize;
                    }
                    else if (beforeFileSize != nowFileSize)
                    {
                        beforeFileSize = nowFileSize;
                        ctr = 0;
                    }
                    // Determines whether the file size change in 1 hour(=60min*60sec*2=7200)
                    // Wait 1 hour while the size of the file changes
                    else if (ctr == 7200)
                    {
                        return bResult;
                    }
                    
                    // Is being operated by a user in the other process?
                    logger.Debug("SELLELORService IsCreateCompletedForConstantMonitoring(): Failed File.Open() : ex.Message = " + ex.Message);
                    ctr++;
                    Thread.Sleep(500);

                }

            } while (null == fileStream);

            fileStream.Close();
            bResult = true;

            return bResult;
        }

        /// <summary>
        /// Operation search file
        /// </summary>
        /// <param name="sDirectoryPath">Directory path</param>
        private void SearchDirectoryFiles(String sDirectoryPath)
        {
            bool bExistSheetScan = false;
            bool bExistClassiFilm = false;

            string sBaseFileName = null;
            string sTransferFileName = null;

            // List of all files 
            List<string> files = new List<string>();

            // Target list for transfer processing
            List<string> targetTransferSeq = new List<string>();

            // Target list of @SET@ profile base names for transfer processing
            List<string> targetTransferSet = new List<string>();

            DirectoryInfo directoryInfo = new DirectoryInfo(sDirectoryPath);

            SendFileController sender = new SendFileController();

            List<System.IO.FileInfo> fileInfoList = new List<System.IO.FileInfo>();

            // Check file creation is completed.
            foreach (FileInfo fileInfo in directoryInfo.GetFiles())
            {
                // Exception of file name
                if (IsValidFileName(fileInfo.Name))
                {
                    // A file not ready within about 30 seconds is left out of this scan entirely.
                    if (IsCreateCompleted(fileInfo.FullName))
                    {
                        fileInfoList.Add(fileInfo);
                    }
                    else
                    {
                        logger.Error("SELLELORService SearchDirectoryFiles(): end meta file creation is not completed : file name is " + fileInfo.FullName);
                    }
                }
            }

            // One static lock serializes every folder scan and the nextPoll update in
            // timer_Elapsed. Two folders, or a timer and a watcher event, therefore never send at
            // the same time. The readiness waits above run before the lock, so they do not hold up
            // other scans.
            lock (lockObj)
            {
                foreach (FileInfo fileInfo in fileInfoList)
                {
                    // Exact, case-sensitive comparison; any other spelling goes through the normal
                    // branches.
                    if (fileInfo.Name == "Thumbs.db")
                    {
                        continue;
                    }

                    // Meta(metadata) file is transmits after changing to the "@SELLELOR@nn####mm######" form added.
                    // The character string form of "@SELLELOR@" will be the signboard of an object file, if a monitoring folder
                    // gets filled with the file, which has such a character string.
                    char[] arrayTemp = fileInfo.Name.ToCharArray();

                    // '@SELLELOR@' fills positions 0 to 4, and zero-based positions 11 and 24 must be
                    // '#'. Only then is the file handled as part of a metadata set; otherwise it
                    // is sent as an ordinary file.
                    if (fileInfo.Name.StartsWith("@SELLELOR@") && arrayTemp.Length > 24 && arrayTemp[11] == '#' && arrayTemp[24] == '#')
                    {
                        // Check file exist or not
                        CheckFileResult bFileCheckResult = CheckCreationDate(fileInfo);

                        if (bFileCheckResult == CheckFileResult.Existing)
                        {
                            // Only files still inside their 24-hour window enter files, the
                            // candidate list for both pairing passes.
                            files.Add(fileInfo.Name);

                            // Meta end file name
                            if (Path.GetExtension(fileInfo.Name) == sExtEnd)
                            {
                                sBaseFileName = Path.GetFileNameWithoutExtension(fileInfo.Name);

                                // Check file existence
                                if (CheckFileExist(fileInfo.FullName))
                                {
                                    // A .meta_end is paired only when a .meta_start with the same
                                    // base name exists. An end marker without its start marker is
                                    // deleted instead of paired.
                                    if (CheckFileExist(fileInfo.Directory.FullName + "\\" + sBaseFileName + sExtStart))
                                    {
                                        targetTransferSeq.Add(sBaseFileName);
                                        bExistSheetScan = true;
                                    }
                                    else
                                    {
                                        try
                                        {
                                            logger.Debug("SELLELORService SearchDirectoryFiles(): only end meta file is existing");
                                            File.Delete(fileInfo.FullName);
                                        }
                                        catch (Exception ex)
                                        {
                                            logger.Error("SELLELORService SearchDirectoryFiles(): meta end file can not be deleted" + ex.Message);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (fileInfo.Name.StartsWith("@SET@"))
                    {
                        // @SET@  file
                        // Because the movement file is .XML, only existing confirmation is required.

                        // Check file exist or not
                        CheckFileResult bFileCheckResult = CheckCreationDate(fileInfo);

                        if (bFileCheckResult == CheckFileResult.Existing)
                        {
                            files.Add(fileInfo.Name);

                            // The lower file is set as the transfer file from the profile file being .xml.
                            // The transfer file name is made into the prefix "@SET05#" of the file name of Classifilm.
                            // The added file name "@SET05#SHEET001xxxx.xxx" is 45 characters.
                            if (Path.GetExtension(fileInfo.Name) == sXmlExtension)
                            {
                                //Add.Xml file
                                sBaseFileName = Path.GetFileNameWithoutExtension(fileInfo.Name);
                                if (CheckFileExist(fileInfo.FullName))
                                {
                                    // This is the base name without .xml. Its data file is found
                                    // later by matching what follows its first 45 characters.
                                    targetTransferSet.Add(sBaseFileName);
                                    bExistClassiFilm = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // @SELLELOR@and @SET@other than files
                        sender = new SendFileController();
                        SendFileController.SendResult result = sender.SendScanFile(fileInfo.FullName);
                        if (result == SendFileController.SendResult.Success ||
                            result == SendFileController.SendResult.PartialSuccess)
                        {
                            //Generates a  message box and sends the message to SELLELOR client.
                            List<SendFileController.SendResultData> sendResultDataList = sender.SendResultDataList;
                            if (null != sendResultDataList && 0 != sendResultDataList.Count)
                            {
                                try
                                {
                                    foreach (SendFileController.SendResultData data in sendResultDataList)
                                    {
                                        if (IsPopupSetting(sDirectoryPath))
                                        {
                                            m_msg.DataTrance(data.sSourceFilePath, data.sDestFilePath, data.sendFileList);
                                        }
                                    }

                                    sendResultDataList.Clear();
                                    sender.SendResultDataList = sendResultDataList;
                                }
                                catch (Exception ex1)
                                {
                                    logger.Debug("SELLELORService SearchDirectoryFiles(): m_msg.DataTrance is exception : ex1.Message = " + ex1.Message);
                                }
                            }
                        }
                        else if (result == SendFileController.SendResult.ServiceStopped)
                        {
                            // ServiceStopped ends the whole scan: the remaining files and
                            // both pairing passes wait for the next poll or event.
                            return;
                        }
                        
                    }
                }

                // targetTransferSeq holds base names from .meta_end markers and is matched by
                // prefix here. Base names from @SET@ .xml markers are handled by the pass below.
                if (bExistSheetScan)
                {
                    // For each base name, the lowest-sorting candidate by culture-sensitive
                    // CompareTo is sent. For two names that differ only in ending _1.tif versus
                    // _2.tif, the _1 file is chosen. Marker extensions are never candidates.
                    foreach (string baseFileName in targetTransferSeq)
                    {
                        foreach (string fileName in files)
                        {
                            if (fileName.StartsWith(baseFileName))
                            {
                                string sCheckFile = sDirectoryPath + "\\" + fileName;
                                string extension = Path.GetExtension(sCheckFile);

                                // The file which is not the file which can be transmitted is deleted from the comparison object. 
                                if (extension != sExtStart && extension != sExtEnd)
                                {
                                    if (sTransferFileName == null )
                                    {
                                        sTransferFileName = sDirectoryPath + "\\" + fileName;
                                    }
                                    else if (Path.GetFileName(sTransferFileName).CompareTo(fileName) > 0)
                                    {
                                        sTransferFileName = sDirectoryPath + "\\" + fileName;
                                    }
                                }
                            }
                        }

                        // Processing that sends send file name to SELLELOR
                        if (sTransferFileName != null)
                        {
                            // sender is the controller created at the start of the scan, or the
                            // one last made in the ordinary-file branch.
                            SendFileController.SendResult result = sender.SendScanFile(sTransferFileName);

                            if (result == SendFileController.SendResult.Success ||
                                result == SendFileController.SendResult.PartialSuccess)
                            {
                                //Generates a  message box and sends the message to SELLELOR client.
                                List<SendFileController.SendResultData> sendResultDataList = sender.SendResultDataList;
                                if (null != sendResultDataList && 0 != sendResultDataList.Count)
                                {
                                    try
                                    {
                                        foreach (SendFileController.SendResultData data in sendResultDataList)
                                        {
                                            if (IsPopupSetting(sDirectoryPath))
                                            {
                                                m_msg.DataTrance(data.sSourceFilePath, data.sDestFilePath, data.sendFileList);
                                            }
                                        }

                                        sendResultDataList.Clear();
                                        sender.SendResultDataList = sendResultDataList;
                                    }
                                    catch (Exception ex1)
                                    {
                                        logger.Debug("SELLELORService SearchDirectoryFiles(): m_msg.DataTrance is exception : ex1.Message = " + ex1.Message);
                                    }
                                }
                            }
                            else if (result == SendFileController.SendResult.ServiceStopped)
                            {
                                return;
                            }
                            // Reset so the next base name starts its own search.
                            sTransferFileName = null;
                        }
                        else
                        {
                            logger.Debug("SELLELORService SearchDirectoryFiles(): target file is not existing");
                        }
                    }
                }
                if (bExistClassiFilm)
                {
                    foreach (string setBaseFileName in targetTransferSet)
                    {
                        if (setBaseFileName.Length <= nAddedFileNameLenForSheetExt)
                        {
                            continue;
                        }

                        StringBuilder compareName = new StringBuilder(setBaseFileName);

                        // The added file name is 45 characters.
                        compareName.Remove(0, nAddedFileNameLenForSheetExt);

                        string sBaseFileNameWithoutExtension = compareName.ToString();

                        foreach (string fileName in files)
                        {
                            // This is a substring match, so a short remainder can match several
                            // files; the lowest-sorting non-.xml one is sent.
                            if (Path.GetFileNameWithoutExtension(fileName).Contains(sBaseFileNameWithoutExtension))
                            {
                                string sCheckFile = sDirectoryPath + "\\" + fileName;
                                string sExtension = Path.GetExtension(sCheckFile);

                                // The file which is not the file which can be transmitted is deleted from the comparison object. 
                                if (sExtension != sXmlExtension)
                                {
                                    if (sTransferFileName == null)
                                    {
                                        sTransferFileName = sDirectoryPath + "\\" + fileName;
                                    }
                                    else if (Path.GetFileName(sTransferFileName).CompareTo(fileName) > 0)
                                    {
                                        sTransferFileName = sDirectoryPath + "\\" + fileName;
                                    }
                                }
                            }
                        }

                        // Processing that sends send file name to SELLELOR
                        if (sTransferFileName != null)
                        {
                            SendFileController.SendResult result = sender.SendScanFile(sTransferFileName);

                            if (result == SendFileController.SendResult.Success ||
                                result == SendFileController.SendResult.PartialSuccess)
                            {
                                //Generates a  message box and sends the message to SELLELOR client.
                                List<SendFileController.SendResultData> sendResultDataList = sender.SendResultDataList;
                                if (null != sendResultDataList && 0 != sendResultDataList.Count)
                                {
                                    try
                                    {
                                        foreach (SendFileController.SendResultData data in sendResultDataList)
                                        {
                                            if (IsPopupSetting(sDirectoryPath))
                                            {
                                                m_msg.DataTrance(data.sSourceFilePath, data.sDestFilePath, data.sendFileList);
                                            }
                                        }

                                        sendResultDataList.Clear();
                                        sender.SendResultDataList = sendResultDataList;
                                    }
                                    catch (Exception ex1)
                                    {
                                        logger.Debug("SELLELORService SearchDirectoryFiles(): m_msg.DataTrance is exception : ex1.Message = " + ex1.Message);
                                    }
                                }
                            }
                            else if (result == SendFileController.SendResult.ServiceStopped)
                            {
                                return;
                            }
                            sTransferFileName = null;
                        }
                        else
                        {
                            logger.Debug("SELLELORService SearchDirectoryFiles(): target file is not existing");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method checks displaying pop up message statement. 
        /// </summary>
        /// <param name="sFolderPath">監視フォルダパス</param>
        /// <returns>Check result </returns>
        private bool IsPopupSetting(string sFolderPath)
        {
            // Settings are loaded again on every call. The folder path must equal the configured
            // one exactly, including case and any trailing backslash, or false is returned.
            MonitoringFolderSettings monitoringFolderSettings = new MonitoringFolderSettings();
            List<MonitoringFolderValue> settings = monitoringFolderSettings.GetMonitoringFolderList();

            foreach (MonitoringFolderValue data in settings)
            {
                if (sFolderPath == data.FolderPath)
                {
                    return data.DisplayPopup;
                }
            }

            return false;
        }

        /// <summary>
        /// This method checks file name validity.
        /// </summary>
        /// <param name="sFileName">File name</param>
        /// <returns>Check result</returns>
        private bool IsValidFileName(string sFileName)
        {
            // Only this exact name is rejected; every other file name is accepted.
            if (sFileName == "__smbtest__")
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Delegate object to TIMER.
        /// This method searches for the file which should send. 
        /// </summary>
        /// <param name="obj">Timer information</param>
        private void TimerFileProc(object obj)
        {
            try
            {
                // obj is a boxed copy of the TimerData taken when the work was queued.
                TimerData timerData = (TimerData)obj;

                // Search for the file which should send.
                SearchDirectoryFiles(timerData.monitoringValue.FolderPath);
            }
            catch (Exception ex)
            {
                logger.Error("SELLELORService TimerFileProc(): ex.Message:" + ex.Message);
            }
        }

        /// <summary>
        /// Delegate object to WATCHER.
        /// This method searches for the file which should send. 
        /// </summary>
        /// <param name="obj">Changed file information</param>
        private void EventCatchProc(object obj)
        {
            try
            {
                FileInfo fileInfo = (FileInfo)obj;
                DirectoryInfo directoryInfo = null;
                SendFileController controller = null;
                string sDirPath = fileInfo.DirectoryName;
                string sSendFilePath = null;

                // Exception of file name
                if (!IsValidFileName(fileInfo.Name))
                {
                    return;
                }

                // Check file exist or not
                if (false == CheckFileExist(fileInfo.FullName))
                {
                    logger.Debug("SELLELORService EventCatchProc(): file is not existing. file name is " + fileInfo.FullName);
                    return;
                }

                // Check file creation is completed.
                if (false == IsCreateCompletedForConstantMonitoring(fileInfo.FullName))
                {
                    logger.Debug("SELLELORService EventCatchProc(): file creation is  not completed. file name is " + fileInfo.FullName);
                    return;
                }

                // Transmits after converting Meta(metadata) file into "@SELLELOR@nn####mm######" form.
                // However, the movement file is trying to transmit as it is about other files.

                // The character string form of "@SELLELOR@" will be the signboard of an object file, if a monitoring folder gets
                // filled with the file, which has such a character string.
                char[] arrayTemp = fileInfo.Name.ToCharArray();

                // In case of Meta(metadata)  file
                if (fileInfo.Name.StartsWith("@SELLELOR@") && arrayTemp.Length > 24 && arrayTemp[11] == '#' && arrayTemp[24] == '#')
                {
                    // Meta end file 
                    if (fileInfo.Extension == sExtEnd)
                    {
                        // Meta end file existing confirmation
                        directoryInfo = new DirectoryInfo(sDirPath);
                        foreach (FileInfo fileInfoComp in directoryInfo.GetFiles())
                        {
                            // Candidates are non-marker files whose names start with the end
                            // marker's base name, and the lowest-sorting full path wins. This path
                            // does not check that the .meta_start exists.
                            if (fileInfoComp.Name.StartsWith(Path.GetFileNameWithoutExtension(fileInfo.Name)) &&
                                fileInfoComp.Extension != sExtStart && fileInfoComp.Extension != sExtEnd)
                            {
                                if (sSendFilePath == null)
                                {
                                    sSendFilePath = fileInfoComp.FullName;
                                }
                                else if (sSendFilePath.CompareTo(fileInfoComp.FullName) > 0)
                                {
                                    sSendFilePath = fileInfoComp.FullName;
                                }
                            }
                        }

                        // With no candidate, nothing is sent and the end marker stays. The folder
                        // rescan below still runs.
                        if (sSendFilePath != null)
                        {
                            // Send send file name to SELLELOR
                            controller = new SendFileController();
                            SendFileController.SendResult result = controller.SendScanFile(sSendFilePath);

                            if (result == SendFileController.SendResult.Success ||
                                result == SendFileController.SendResult.PartialSuccess)
                            {
                                //Generates a message box and sends the message to SELLELOR client.
                                List<SendFileController.SendResultData> sendResultDataList = controller.SendResultDataList;
                                if (null != sendResultDataList && 0 != sendResultDataList.Count)
                                {
                                    foreach (SendFileController.SendResultData data in sendResultDataList)
                                    {
                                        if (IsPopupSetting(sDirPath))
                                        {
                                            m_msg.DataTrance(data.sSourceFilePath, data.sDestFilePath, data.sendFileList);
                                        }
                                    }

                                    sendResultDataList.Clear();
                                    controller.SendResultDataList = sendResultDataList;
                                }
                            }
                            else if (result == SendFileController.SendResult.ServiceStopped)
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                // File for setting information conveyance.
                // The lower file is set as the transfer file from the profile file being .xml.
                // The transfer file name is made into the prefix "@SET05#" of the file name of Classifilm.
                // The added file name "@SET05#SHEET001xxxx.xxx" is 45 characters.
                else if (fileInfo.Name.StartsWith("@SET@"))
                {
                    if (fileInfo.Extension == sXmlExtension)
                    {
                        //Meta end file existence confirmation 
                        directoryInfo = new DirectoryInfo(sDirPath);

                        // This is the same 45-character strip as in the scan, but applied to the
                        // full name including .xml. GetFileNameWithoutExtension below then removes
                        // the extension from the remainder.
                        StringBuilder compareName = new StringBuilder(fileInfo.Name);

                        // The added file name is 45 characters.
                        compareName.Remove(0, nAddedFileNameLenForSheetExt);

                        string sBaseFileNameWithoutExtension = compareName.ToString();

                        foreach (FileInfo targetFileInfo in directoryInfo.GetFiles())
                        {
                            if (Path.GetFileNameWithoutExtension(targetFileInfo.Name).Contains(Path.GetFileNameWithoutExtension(sBaseFileNameWithoutExtension)) &&
                                targetFileInfo.Extension != sXmlExtension)
                            {
                                if (sSendFilePath == null)
                                {
                                    sSendFilePath = targetFileInfo.FullName;
                                }
                                else if (sSendFilePath.CompareTo(targetFileInfo.FullName) > 0)
                                {
                                    sSendFilePath = targetFileInfo.FullName;
                                }
                            }
                        }

                        if (sSendFilePath != null)
                        {
                            // Send send file name to SELLELOR
                            controller = new SendFileController();
                            SendFileController.SendResult result = controller.SendScanFile(sSendFilePath);

                            if (result == SendFileController.SendResult.Success ||
                                result == SendFileController.SendResult.PartialSuccess)
                            {
                                //Generates a message box and sends the message to SELLELOR client.
                                List<SendFileController.SendResultData> sendResultDataList = controller.SendResultDataList;
                                if (null != sendResultDataList && 0 != sendResultDataList.Count)
                                {
                                    foreach (SendFileController.SendResultData data in sendResultDataList)
                                    {
                                        if (IsPopupSetting(sDirPath))
                                        {
                                            m_msg.DataTrance(data.sSourceFilePath, data.sDestFilePath, data.sendFileList);
                                        }
                                    }

                                    sendResultDataList.Clear();
                                    controller.SendResultDataList = sendResultDataList;
                                }
                            }
                            else if (result == SendFileController.SendResult.ServiceStopped)
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Ordinary files are sent by their own event without waiting for any marker.
                    controller = new SendFileController();
                    SendFileController.SendResult result = controller.SendScanFile(fileInfo.FullName);
                    if (result == SendFileController.SendResult.Success ||
                        result == SendFileController.SendResult.PartialSuccess)
                    {
                        //Generates a  message box and sends the message to SELLELOR client.
                        List<SendFileController.SendResultData> sendResultDataList = controller.SendResultDataList;
                        if (null != sendResultDataList && 0 != sendResultDataList.Count)
                        {
                            foreach (SendFileController.SendResultData data in sendResultDataList)
                            {
                                if (IsPopupSetting(sDirPath))
                                {
                                    m_msg.DataTrance(data.sSourceFilePath, data.sDestFilePath, data.sendFileList);
                                }
                            }

                            sendResultDataList.Clear();
                            controller.SendResultDataList = sendResultDataList;
                        }
                    }
                    else if (result == SendFileController.SendResult.ServiceStopped)
                    {
                        return;
                    }    
                }

                // If there are files in the folder, monitoring file again.
                if (directoryInfo == null)
                {
                    directoryInfo = new DirectoryInfo(sDirPath);
                }

                // After every event that gets this far, a non-empty folder is scanned in full.
                // This way .meta_start markers and @SELLELOR@ data files, whose own events returned
                // early, still reach SearchDirectoryFiles.
                if (directoryInfo.GetFiles().ToList<FileInfo>().Count != 0)
                {
                    this.SearchDirectoryFiles(directoryInfo.FullName);
                }
            }
            catch (Exception ex)
            {
                logger.Error("SELLELORService EventCatchProc(): ex.Message:" + ex.Message);
            }
        }

        /// <summary>
        /// This method stops SELLELORService.
        /// </summary>
        /// <param name="obj">Message</param>
        private void ServiceStopProc(object obj)
        {
            // Add waiting time in order to display log by stopping.
            logger.Debug("SELLELORService ServiceStopProc(): before sleep 3 seconds.");
            // Waits 3 seconds before stopping. Stop is only sent once the service has reached
            // Running, which happens after OnStart returns.
            Thread.Sleep(nStopServiceTime);
            logger.Debug("SELLELORService ServiceStopProc(): After sleep 3 seconds.");

            ServiceController serviceController = new ServiceController(sServiceName);

            try
            {
                // Running => Stop
                if (serviceController.Status == ServiceControllerStatus.Running)
                {
                    serviceController.Stop();
                }
            }
            catch (NotImplementedException)
            {
                // Mono has no service control manager: mono-service stops the service on SIGTERM.
                kill(getpid(), SIGTERM);
            }
        }

        private const int SIGTERM = 15;

        [DllImport("libc")]
        private static extern int getpid();

        [DllImport("libc")]
        private static extern int kill(int pid, int sig);

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Component initialization
        /// </summary>
        private void InitializeComponent()
        {
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            // 
            // SELLELORService
            // 
            this.ServiceName = sServiceName;
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
        }
    }
}
