/*
 * Runs a hidden tray form that lets other processes raise balloon notifications through IPC
 * remoting. The constructor turns leftover plain XML data files into encrypted ones, and on a
 * first run with nothing configured it opens the settings dialog. On load the form publishes a
 * ClassFileInfo object. A remote DataTrance call fires OnTrance, which reaches ShowPopupDialog;
 * that builds the text and queues ShowPopupThread, which shows one balloon at a time under a
 * shared lock. The settings dialog, opened from the menu or by a double-click, stops the
 * background service while it is open and starts it again afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;                 // ThreadPool
using System.Windows.Forms;
using System.Security.Principal;         //windows administrator
using System.Security.AccessControl;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;

using SELLELOR.Applications.MainDialog.GUI;
using SELLELOR.Applications.MainDialog.Application.SetupWizard;
using SELLELOR.Controller.EncryptFile;
using RemoteTranceObject;
using System.IO;
using System.Diagnostics;               //process

namespace SELLELOR.Main.GUI
{
    public partial class StartDialog : Form
    {
        /// <summary>
        /// Balloon timeout in milliseconds; the wait loop in ShowPopupThread polls 20 times at 500
        /// ms, which matches these 10 seconds.
        /// </summary>
        protected const int waitForAWhileConst = 10000;
        /// <summary>
        /// A path longer than this many characters is cut down by adjustStringLengs to exactly this
        /// length, with "..." included.
        /// </summary>
        protected const int maxLength = 60;
        /// <summary>
        /// Name of the Windows service that is stopped while the settings dialog is open and
        /// started again after it closes.
        /// </summary>
        protected const string sServiceName = "SELLELORService";

        /// <summary>
        /// Static guard shared by settingToolStripMenuItem_Click and openMainDialog, so only one
        /// settings dialog can be open at a time.
        /// </summary>
        private static bool bMainDialog = false;
        internal static log4net.ILog logger = log4net.LogManager.GetLogger("SELLELOR.log");
        /// <summary>
        /// Supplies the localized balloon title and headings, looked up in the current UI culture.
        /// </summary>
        public static System.Resources.ResourceManager resmgr = new System.Resources.ResourceManager("SELLELOR.Main.Resources.StringResources", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Held by each ShowPopupThread for the whole time its balloon is shown, so queued
        /// notifications wait their turn instead of overwriting one another.
        /// </summary>
        private static readonly Object lockObject = new Object();       //for exclusive control

        /// <summary>
        /// Data file base names relative to the base directory: the name with ".xml" is the plain
        /// copy, and the bare name is the encrypted file.
        /// </summary>
        protected const string sDeviceInfoData = @"Data\DeviceInfoData";
        protected const string sDistributionData = @"Data\DistributionData";
        protected const string sDistributionHistoryData = @"Data\DistributionHistoryData";
        protected const string sErrorFolderSettings = @"Data\ErrorFolderSettings";
        protected const string sMonitoringFolderSettings = @"Data\MonitoringFolderSettings";
        protected const string sOptionSettings = @"Data\OptionSettings";
        protected const string sRecycleBinSettings = @"Data\RecycleBinSettings";
        protected const string sFrontPanelTemplate = @"Data\FrontPanelTemplate";
        /// <summary>
        /// Joined to the names above by plain string concatenation, so the built paths rely on this
        /// value ending with a directory separator.
        /// </summary>
        private string sBaseDirectory = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// The published remoting object; this field keeps a reference to it for the form's whole
        /// lifetime.
        /// </summary>
        private ClassFileInfo m_msg;
        /// <summary>
        /// Written by notifyIcon1_Closed on the UI thread and read by the pool thread in
        /// ShowPopupThread.
        /// </summary>
        private bool m_baloonClosed;

        // Initialize (Constructor)
        public StartDialog()
        {
            // Copies the current culture into the UI culture so that resource lookups pick strings
            // for the user's locale.
            System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            // Runs before anything else logs, so the first Debug line already uses the configured
            // appenders.
            InitLog();
            logger.Debug("========== Start File Management Utility ==========");

            InitializeComponent();

            // if the user is not administrator, "settingToolStripMenuItem" is unable.
            WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent();
            WindowsPrincipal currentPrincipal = new WindowsPrincipal(currentIdentity);
            if (!currentPrincipal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                // Non-administrators can still get balloons and exit, but cannot open the
                // settings.
                settingToolStripMenuItem.Enabled = false;
            }
            EncryptFile enc = new EncryptFile();
            List<string> lstDataFile = new List<string>();
            lstDataFile.Add(sDeviceInfoData);
            lstDataFile.Add(sDistributionData);
            lstDataFile.Add(sDistributionHistoryData);
            lstDataFile.Add(sErrorFolderSettings);
            lstDataFile.Add(sMonitoringFolderSettings);
            lstDataFile.Add(sOptionSettings);
            lstDataFile.Add(sRecycleBinSettings);
            lstDataFile.Add(sFrontPanelTemplate);
            // A plain file is kept only until an encrypted copy exists. With no encrypted copy, it
            // is encrypted and deleted only if that succeeds. If an encrypted copy already exists,
            // the plain file is deleted without being read.
            foreach (var strFile in lstDataFile)
            {
                if (File.Exists(sBaseDirectory + strFile + ".xml"))
                {
                    if (!File.Exists(sBaseDirectory + strFile))
                    {
                        // If encryption fails, the XML file is left in place, so the next start
                        // tries again.
                        if (enc.EncryptDataFile(sBaseDirectory + strFile + ".xml", sBaseDirectory + strFile))
                        {
                            // encrypt success
                            File.Delete(sBaseDirectory + strFile + ".xml");
                        }
                    }
                    else
                    {
                        // The existing encrypted file wins, and any newer plain copy is discarded.
                        File.Delete(sBaseDirectory + strFile + ".xml");
                    }
                }
            }

            //
            // first run
            //
            if (Properties.Settings.Default.FirstRun)
            {
                SELLELOR.Applications.MainDialog.GUI.MainList.freshInstalled = true;
                // Set the next run to FirstRun = false
                Properties.Settings.Default.FirstRun = false;
                // Saved before the check below, so a crash or a cancel here still counts this
                // start as the first run.
                Properties.Settings.Default.Save();

                // Opens the dialog only when nothing at all is configured. openMainDialog shows it
                // modally, so the constructor, and with it Application.Run and Form1_Load, waits
                // until the dialog closes.
                if ((SetUpWizardDlg2.getMonitoringFolderCount() == 0) &&
                    (SetUpWizardDlg2.getDistributionCount() == 0) &&
                    (SetUpWizardDlg2.getDeviceListCount() == 0) &&
                    (SetUpWizardDlg2.errorFolderSet() == false))
                {
                    this.openMainDialog();
                }
            }
        }

        //
        // balloon popup for start distribution MSL-> Immediately()
        //
        public void ShowPopupDialog(string sSourceFolderPath, string sDistributinFolderPath, List<string> lstFileName)
        {
            string sBalloonText = null;
            string strSourceFolder = null;
            string strDestFolder = null;
            logger.Debug("StartDialog : ShowPopupDialog was called...");
            try
            {
                //for multithreading
                System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

                // Any null argument drops the notification, logged only.
                if ((sSourceFolderPath == null) || (sDistributinFolderPath == null) || (lstFileName == null))
                {
                    logger.Error("StartDialog : ShowPopupDialog : FolderPath is null.");
                    return;
                }
                // A path with no '/' or '\' shortens to null, and that null concatenates as empty
                // text in the balloon.
                if (sSourceFolderPath.Length > maxLength)
                {
                    strSourceFolder = adjustStringLengs(sSourceFolderPath);
                }
                else
                {
                    strSourceFolder = sSourceFolderPath;
                }

                if (sDistributinFolderPath.Length > maxLength)
                {
                    strDestFolder = adjustStringLengs(sDistributinFolderPath);
                }
                else
                {
                    strDestFolder = sDistributinFolderPath;
                }

                // Create Balloon Message.
                sBalloonText = resmgr.GetString("IDS_BALOON_SOURCE") + "\r\n" + strSourceFolder + "\r\n\r\n" + resmgr.GetString("IDS_BALOON_SEND") + "\r\n" + strDestFolder + "\r\n\r\n" + resmgr.GetString("IDS_BALOON_FILE_NAME") + "\r\n";
                // At most the first three file names are listed. For five names the text gets
                // names 0, 1 and 2, with line breaks after the first two only. For two names, each
                // name is followed by a line break.
                int nFileNameListLength = lstFileName.Count;
                if (nFileNameListLength > 3)
                {
                    nFileNameListLength = 3;
                }
                for (int lstCnt = 0; lstCnt < nFileNameListLength; lstCnt++)
                {
                    // A null entry ends the list early, so names after it are never shown.
                    if (lstFileName[lstCnt] == null)
                    {
                        // display max. 3 file name only
                        break;
                    }
                    sBalloonText += lstFileName[lstCnt];
                    if (!lstCnt.Equals(2))
                    {
                        sBalloonText += "\r\n";
                    }
                }

                // The order matters: ShowPopupThread reads index 0 as the balloon text and index 1
                // as the folder opened on click.
                List<string> message = new List<string>();
                message.Add(sBalloonText);      // Add Id
                message.Add(sDistributinFolderPath);

                logger.Debug("StartDialog : ShowPopupThread is calling");
                // Queuing returns at once, so the remote DataTrance caller is not held while the
                // balloon is on screen.
                if (!ThreadPool.QueueUserWorkItem(new WaitCallback(ShowPopupThread), message))
                {
                    logger.Error("StartDialog : ShowPopupDialog : Failed to create new thread.");
                }
            }
            catch (Exception ex)
            {
                logger.Error("StartDialog : ShowPopupDialog : ex = " + ex.Message);
            }
        }

        protected void ShowPopupThread(Object obj)
        {
            // Each pool thread blocks here until the previous balloon has closed or timed out.
            lock (lockObject)
            {
                System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

                List<string> messageList = (List<string>)obj;

                logger.Debug("StartDialog : ShowPopupThread was called");

                // On the form's thread: Mono draws the balloon as a window, which needs a message loop.
                this.Invoke((MethodInvoker)delegate
                {
                    // Runs through Invoke on the form's thread and blocks this pool thread until
                    // it is done.
                    this.notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
                    this.notifyIcon1.Visible = true;
                    this.notifyIcon1.BalloonTipTitle = resmgr.GetString("IDS_BALOON_TITLE");
                    this.notifyIcon1.BalloonTipText = messageList[0];
                    // Overwritten by each balloon, so a click opens the folder of the balloon
                    // shown most recently.
                    m_sTipPathText = messageList[1];     // for event Click
                    this.notifyIcon1.ShowBalloonTip(waitForAWhileConst);
                });

                /***balloon form ***/
                int nSleepEvery500ms = 500;     //sleep time 
                // Cleared before waiting, so a close flag left over from an earlier balloon cannot
                // end this wait at once.
                m_baloonClosed = false;

                // wait until notifyIcon1_Closed() was called.
                for (int i = 0; i < 20; i++)
                {
                    // Leaves when the balloon closes, or after 20 polls of 500 ms (10 s),
                    // whichever comes first. The flag is reset on the way out.
                    if (m_baloonClosed)
                    {
                        m_baloonClosed = false;
                        break;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(nSleepEvery500ms);   // wait and sleep
                    }
                }
                logger.Debug("StartDialog : ShowPopupThread finish : " + messageList[0]);
            }
        }

        private string adjustStringLengs(string sFullPath)
        {
            string strBalloonFolderPath = null;
            string strFileNameExt = null;
            string strFileName = null;
            int nIndex = -1;

            // A '/' anywhere takes precedence, and '\' is searched only when the path has no '/'
            // at all.
            nIndex = sFullPath.LastIndexOf('/');
            if (nIndex == -1)
            {
                nIndex = sFullPath.LastIndexOf('\\');
            }
            if (nIndex == -1)
            {
                logger.Error("StartDialog : ShowPopupDialog : Can't sarch FileName.");
                return strBalloonFolderPath;
            }

            // Takes the last segment after the separator, e.g. "Reports" from
            // "...\\Shared\\Reports".
            strFileName = sFullPath.Substring(nIndex + 1, sFullPath.Length - nIndex - 1);
            strFileNameExt = strFileName;

            strFileName = null;
            // Max. Characters 60
            if (strFileNameExt.Length >= (maxLength - 3))
            {
                strFileName = strFileNameExt.Substring(strFileNameExt.Length - (maxLength - 3), (maxLength - 3));
                strBalloonFolderPath = "..." + strFileName;
            }

            // if file name is not so long
            if (strBalloonFolderPath == null)
            {
                // Otherwise it keeps the head of the path and then the whole segment. For an
                // 80-character path ending in "Reports" (7 characters), this gives the first 50
                // characters + "..." + "Reports" = 60. The method is only called for paths over 60
                // characters, so the substring length is always shorter than the path.
                strBalloonFolderPath = sFullPath.Substring(0, (maxLength - 3 - strFileNameExt.Length));
                strBalloonFolderPath += "..." + strFileNameExt;
            }

            return strBalloonFolderPath;
        }

        /// <summary>
        /// logger init
        /// </summary>
        private static void InitLog()
        {
            // to use configured path
            FileInfo fi = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);

            // The config file is looked up in a conf subfolder beside the executing assembly,
            // whatever the working directory is.
            fi = new FileInfo(Path.Combine(fi.DirectoryName, "conf\\log4net.config"));
            log4net.Config.XmlConfigurator.Configure(fi);
        }

        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Hides the icon first so it does not stay in the tray after the process ends.
                this.notifyIcon1.Visible = false;
                MainList.bExitApp = true;
                // Application.Exit closes the form with CloseReason.ApplicationExitCall, which
                // Form1_FormClosing lets through.
                Application.Exit();
            }
            catch (InvalidOperationException ex)
            {
                logger.Error("StartDialog: ToolStripMenuItem_Click: " + ex.Message);
                // Falls back to ending only this thread's message loop.
                Application.ExitThread();
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an application exit call, a Windows shutdown or a Task Manager close may end
            // the form. Any other close is cancelled and the form just hides, so the tray icon
            // stays.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
            {
                // Logoff, Shutdown and Exit via taskmanager could shut down the SELLELOR.
                if ((e.CloseReason != CloseReason.WindowsShutDown) && (e.CloseReason != CloseReason.TaskManagerClosing))
                {
                    e.Cancel = true;
                    this.Visible = false;       // the app does not be closed
                }
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Remoting
            try
            {
                // regist IPC channel
                LifetimeServices.LeaseTime = TimeSpan.Zero;
                // These process-wide defaults apply to objects with default leases; ClassFileInfo
                // returns no lease at all.
                LifetimeServices.RenewOnCallTime = TimeSpan.Zero;
                IDictionary props = new Hashtable();
                props["portName"] = "processfmu";                               //configureIpcChannel

                // Access to the pipe is granted to Administrators, Power Users and service
                // accounts, each with an access mask of -1, meaning all rights.
                SecurityIdentifier sidAdmins = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
                SecurityIdentifier sidPowerUsers = new SecurityIdentifier(WellKnownSidType.BuiltinPowerUsersSid, null);
                SecurityIdentifier sidService = new SecurityIdentifier(WellKnownSidType.ServiceSid, null);
                SecurityIdentifier sidLocalService = new SecurityIdentifier(WellKnownSidType.LocalServiceSid, null);
                DiscretionaryAcl myDacl = new DiscretionaryAcl(false, false, 1);
                myDacl.AddAccess(AccessControlType.Allow, sidAdmins, -1, InheritanceFlags.None, PropagationFlags.None);
                myDacl.AddAccess(AccessControlType.Allow, sidPowerUsers, -1, InheritanceFlags.None, PropagationFlags.None);
                myDacl.AddAccess(AccessControlType.Allow, sidService, -1, InheritanceFlags.None, PropagationFlags.None);

                // Owner and group are left to defaults, and only the DACL built above controls who
                // may connect.
                CommonSecurityDescriptor mySecurityDescriptor =
                    new CommonSecurityDescriptor(false, false,
                    ControlFlags.OwnerDefaulted |
                        ControlFlags.GroupDefaulted |
                        ControlFlags.DiscretionaryAclPresent,
                    null, null, null, myDacl);

                BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
                // Low limits remote deserialization to basic types, which is enough for the
                // strings and List<string> that DataTrance takes.
                serverProvider.TypeFilterLevel = TypeFilterLevel.Low;

                IpcServerChannel serverChannel;
                try
                {
                    serverChannel = CreateSecuredChannel(props, serverProvider, mySecurityDescriptor);
                    // Registered with security enabled on runtimes that have the secured
                    // constructor.
                    ChannelServices.RegisterChannel(serverChannel, true);
                }
                catch (MissingMethodException)
                {
                    // Mono has neither the channel with a security descriptor nor a securable IPC channel.
                    try
                    {
                        // This fallback channel has no security descriptor, so the DACL above is
                        // not applied here.
                        serverChannel = new IpcServerChannel(props, serverProvider);
                    }
                    catch (System.Reflection.TargetInvocationException ex)
                    {
                        // Mono wraps the channel's own error (the port is taken) in this one
                        throw ex.InnerException;
                    }
                    // Security is turned off for this registration, to match the unsecured
                    // channel.
                    ChannelServices.RegisterChannel(serverChannel, false);
                }

                // m_msg  my defined Class
                m_msg = new ClassFileInfo();
                // Add eventhandler to my Class
                m_msg.OnTrance += new ClassFileInfo.CallEventHandler(m_msg_OnTrance);

                //Registering Remoting objects
                RemotingServices.Marshal(m_msg, @"SellelorObject.rem", typeof(ClassFileInfo));
            }
            catch (SystemException ex)
            {
                // A setup failure ends here: the form keeps running, but no remote object is
                // published, so DataTrance calls from other processes cannot reach it.
                string strMsg = ex.Message;
            }
        }

        // A separate method, so that a runtime without this constructor fails at this call and not when Form1_Load is compiled.
        private static IpcServerChannel CreateSecuredChannel(IDictionary props, BinaryServerFormatterSinkProvider serverProvider, CommonSecurityDescriptor securityDescriptor)
        {
            return new IpcServerChannel(props, serverProvider, securityDescriptor);
        }

        private void m_msg_OnTrance(ClassFileInfo.ClassFileInfoEventArg e)
        {
            // Runs on the remoting call's thread, not the UI thread; ShowPopupDialog only builds
            // text and queues work, which is why this is allowed.
            this.ShowPopupDialog(e.SourceFilePath, e.DestFilePath, e.FileList);
        }

        // The first menu of SELLELOR of Task Tray
        private void settingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // check the new window was opened?
            if (StartDialog.bMainDialog == false)
            {
                // Set before anything else, so a second click while the service is stopping or the
                // dialog is open does nothing.
                StartDialog.bMainDialog = true;

                //==============service stop==========
                System.ServiceProcess.ServiceController sc1 = new System.ServiceProcess.ServiceController(sServiceName);
                try
                {
                    // The service is stopped only if it is running; Stop() is requested and not
                    // waited for.
                    if (sc1.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                    {
                        sc1.Stop();
                    }
                }
                catch (NotImplementedException ex)
                {
                    // no service control manager on Mono
                    logger.Debug("StartDialog : service control : " + ex.Message);
                }
                //===============================
                MainList formMainDialog = new MainList();
                // With nothing configured, the setup wizard runs before the main dialog opens.
                if ((SetUpWizardDlg2.getMonitoringFolderCount() == 0) &&
                    (SetUpWizardDlg2.getDistributionCount() == 0) &&
                    (SetUpWizardDlg2.getDeviceListCount() == 0) &&
                    (SetUpWizardDlg2.errorFolderSet() == false))
                {
                    MainList.RunSetupWizard();

                    // if user cancels the Setup Wizard, FirstRun stays false
                    Properties.Settings.Default.FirstRun = false;
                    // Persisted even if the wizard is cancelled, so it is not forced again on the
                    // next start.
                    Properties.Settings.Default.Save();
                }

                // Modal call: blocks until the dialog closes, and only then clears the guard and
                // restarts the service.
                formMainDialog.ShowDialog(this);
                StartDialog.bMainDialog = false;

                //==============service start==========
                sc1 = new System.ServiceProcess.ServiceController(sServiceName);
                try
                {
                    // The service is started only if it reports Stopped; any other state leaves it
                    // alone.
                    if (sc1.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
                    {
                        sc1.Start();
                    }
                }
                catch (NotImplementedException ex)
                {
                    logger.Debug("StartDialog : service control : " + ex.Message);
                }
                //===============================
            }
        }

        // balloon click -> open the target folder
        // close Ballonn tip
        private void notifyIcon1_Closed(object sender, EventArgs e)
        {
            // The only writer that ends the wait loop in ShowPopupThread early.
            this.m_baloonClosed = true;
        }

        /// <summary>
        /// Folder path of the balloon shown most recently, set in ShowPopupThread.
        /// </summary>
        private string m_sTipPathText;
        private void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
        {
            try
            {
                // Only an existing directory is opened, and Process.Start with a folder path opens
                // it in the shell's file browser.
                if (Directory.Exists(m_sTipPathText))
                {
                    Process.Start(m_sTipPathText);
                }
            }
            catch (Exception ex)
            {
                logger.Error("StartDialog : notifyIcon1_BalloonTipClicked : Can't open the folder. : ex= " + ex.Message);
            }
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            // A double-click follows the same path as the first-run opening, including the
            // administrator check.
            this.openMainDialog();
        }
        /// <summary>
        /// Open Settings dialog
        /// </summary>
        private void openMainDialog()
        {
            WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent();
            WindowsPrincipal currentPrincipal = new WindowsPrincipal(currentIdentity);
            // Do not open the setting window on non-admin windows user account
            if (!currentPrincipal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                // Returns without any message, so a non-administrator's double-click has no
                // visible effect.
                return;
            }

            // check the new window was opened? multi selected won't reopen the main dialog.
            if (bMainDialog == false)
            {
                // The same static guard as settingToolStripMenuItem_Click, so the menu and a
                // double-click cannot open two dialogs.
                bMainDialog = true;

                //==============service stop==========
                {
                    System.ServiceProcess.ServiceController sc1 = new System.ServiceProcess.ServiceController(sServiceName);
                    try
                    {
                        if (sc1.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                        {
                            sc1.Stop();
                        }
                    }
                    catch (NotImplementedException ex)
                    {
                        // no service control manager on Mono
                        logger.Debug("StartDialog : service control : " + ex.Message);
                    }
                }
                //===========================

                MainList mainDialog = new MainList();
                // The same unconfigured check as the constructor: the wizard runs first and
                // FirstRun is saved as false.
                if ((SetUpWizardDlg2.getMonitoringFolderCount() == 0) &&
                    (SetUpWizardDlg2.getDistributionCount() == 0) &&
                    (SetUpWizardDlg2.getDeviceListCount() == 0) &&
                    (SetUpWizardDlg2.errorFolderSet() == false))
                {
                    MainList.RunSetupWizard();

                    // if user cancels the Setup Wizard, FirstRun stays false
                    Properties.Settings.Default.FirstRun = false;
                    Properties.Settings.Default.Save();
                }

                // Blocks until the settings dialog closes; the service restart below waits for
                // that.
                mainDialog.ShowDialog(this);
                bMainDialog = false;

                //==============service start==========
                {
                    System.ServiceProcess.ServiceController sc1 = new System.ServiceProcess.ServiceController(sServiceName);
                    try
                    {
                        if (sc1.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
                        {
                            // The service is restarted only if it reports Stopped after the dialog
                            // has closed.
                            sc1.Start();
                        }
                    }
                    catch (NotImplementedException ex)
                    {
                        logger.Debug("StartDialog : service control : " + ex.Message);
                    }
                }
                //===============================
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The components container owns notifyIcon1 and contextMenuStrip1, so disposing it
                // also removes the tray icon.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
