/*
 * Wizard page that collects the printer drivers selected for upgrade, grouped by host, and checks
 * each host's authorization. It then scans each host's installed 32-bit and 64-bit drivers on a
 * worker thread and shows a tree of driver, host, bitness and INF path, which the user fills
 * through a Have Disk dialog. Load defers its work through BeginInvoke, fills
 * parameters.HostPropertyList, runs HostAuthorizationProcess inside a modal LoadingWindow, then
 * starts BackgroundThread, which builds the tree on the UI thread through DisplayTree. On Next, a
 * worker thread checks RPC support and that every present driver architecture has an INF path,
 * then posts AllowProceed to the parent dialog's NextClickExecuted. lbMsg acts as a busy flag:
 * while it is visible, the Next and Have Disk buttons stay disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Fenvevo.Core.Workbench;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
using Fenvevo.Host.HostController;
using Microsoft.Win32;
using log4net;
using Fenvevo.Host.Data.HostInfoData;
using System.Threading;
using Fenvevo.Host.Applications.HostInfo;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard
{
    /// <summary>
    /// Wizard step built on PrinterUpgradeControl, whose parameters, puc, NextClick and BackClick
    /// members this code uses. The parameters host list is the state shared by the load, scan, Have
    /// Disk and Next paths, and each of them reads or rewrites the driver flags and INF paths
    /// stored in it.
    /// </summary>
    internal class SelectDriverINF : PrinterUpgradeControl
    {
        //delegates
        public delegate void AddLabel();
        /// <summary>
        /// Used by BackgroundThread to run DisplayTree on the UI thread through Invoke, because the
        /// tree view may only be changed from the thread that created it.
        /// </summary>
        public delegate void InvokeProgressDelegate();
        /// <summary>
        /// Signature of buttonNextClickExecuted, so the Next outcome can be posted to the UI thread
        /// with BeginInvoke together with its sender and event arguments.
        /// </summary>
        private delegate void NextClickExecutedDelegate(object sender, NextClickEventArgs args);
        //components
        private ListView temp_drvlst = new ListView();
        /// <summary>
        /// Holds the names of hosts that failed the authorization check in
        /// HostAuthorizationProcess; its Count, compared with the host count, decides between
        /// result 2 and result 3.
        /// </summary>
        private List<string> authcount = new List<string>();
        //logger
        ILog logger = LogManager.GetLogger("fenvevo.log");
        //constructors
        public SelectDriverINF()
        {
            // Designer setup must run first so lbMsg, the tree view and the Have Disk button exist
            // before any handler can touch them.
            InitializeComponent();
            // Next does not move the wizard by itself: the handler starts the validation thread,
            // and the outcome comes back later through the parent's NextClickExecuted.
            NextClick += new EventHandler<NextClickEventArgs>(buttonNext_Click);
            // The Back handler is empty, and BackButtonEnable below also returns false.
            BackClick += new EventHandler<EventArgs>(buttonBack_Click);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
        }
        //next button threading and error handling
        public void HideLabelToUI()
        {
            // Hiding lbMsg raises lbMsg_VisibleChanged, which enables Next and Have Disk again;
            // callers on worker threads reach this through Invoke.
            lbMsg.Visible = false;
        }

        /// <summary>
        /// Showing lbMsg raises lbMsg_VisibleChanged, which disables Next and Have Disk while a
        /// check runs, so a second click cannot start another check at the same time.
        /// </summary>
        public void AddLabelToUI()
        {
            lbMsg.Visible = true;
            lbMsg.Show();
        }
        /// <summary>
        /// Runs on the thread started by buttonNext_Click. It first checks that every host supports
        /// RPC, then checks each driver's 32-bit and then 64-bit INF path. It stops at the first
        /// failure, posting AllowProceed false, and posts AllowProceed true only after every host
        /// and driver has passed. Example: two hosts whose drivers all have paths for each present
        /// architecture yield one posted true; a missing 64-bit path on the second host's first
        /// driver yields a message and false.
        /// </summary>
        private void buttonNextExecute()
        {
            try
            {
                // Invoke blocks until the UI thread has shown the label, so the buttons are
                // already disabled before the slow RPC checks start.
                Invoke(new AddLabel(AddLabelToUI)); //Delegation because cross threading falls into situation
                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {
                    // The first host without RPC support ends the check. The UI block shows the
                    // error, disables and closes the parent dialog, and posts false; drivers and
                    // later hosts are not examined.
                    if (puc.IsRPCsupported(parameters.HostPropertyList[i].HostName) == false)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            BaseDVUpgradeDlg x1 = (BaseDVUpgradeDlg)this.ParentForm;
                            ShowErrorMessage();
                            x1.Enabled = false;
                            if (((BaseDVUpgradeDlg)ParentForm).NextClickExecuted != null)
                            {
                                NextClickEventArgs a = new NextClickEventArgs();
                                a.AllowProceed = false;
                                NextClickExecutedDelegate cl = new NextClickExecutedDelegate(buttonNextClickExecuted);
                                // Because this runs inside an Invoke delegate on the UI thread,
                                // the posted outcome is handled only after this delegate returns,
                                // that is, after x1.Close() has been called.
                                this.BeginInvoke(cl, new object[] { this, a });
                            }
                            x1.Close();
                        });
                        return; ;
                    }
                    for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                    {
                        // A driver that exists as 32-bit on the host but has a null or empty
                        // Inf_Filepath blocks Next. Example: for driver "A" with
                        // Is32BitDriverPresent true and Inf_Filepath "", the message names "A" and
                        // the 32-bit label, and false is posted.
                        if ((parameters.HostPropertyList[i].Printer_DriverParam[j].Is32BitDriverPresent == true) && (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath == string.Empty || parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath == null))
                        {
                            // The parent form is disabled for as long as the modal message box is
                            // open and enabled again afterwards, so the wizard cannot be used
                            // behind the message.
                            this.ParentForm.Enabled = false;
                            String a1 = String.Format(StringResources.select_inffile_fo_all_drivers , parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, StringResources.inffile_32bit);
                            // In a right-to-left UI culture, the message box gets RightAlign and
                            // RtlReading; this same two-branch pattern appears at every message
                            // box in the page.
                            if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
                            {
                                MessageBox.Show(this.ParentForm, a1, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                            }
                            else
                            {
                                MessageBox.Show(this.ParentForm, a1, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            this.ParentForm.Enabled = true;
                            if (((BaseDVUpgradeDlg)ParentForm).NextClickExecuted != null)
                            {
                                NextClickEventArgs a = new NextClickEventArgs();
                                a.AllowProceed = false;
                                NextClickExecutedDelegate cl = new NextClickExecutedDelegate(buttonNextClickExecuted);
                                this.BeginInvoke(cl, new object[] { this, a });
                            }
                            // Hiding the busy label enables Next and Have Disk again, so the user
                            // can pick the missing INF and press Next once more.
                            lbMsg.Invoke(new AddLabel(this.HideLabelToUI));
                            return; ;
                        }
                        // The same rule applies to 64-bit with Inf_Filepath64. Because the 32-bit
                        // test runs first for the same driver, a driver missing both paths reports
                        // only the 32-bit one.
                        if ((parameters.HostPropertyList[i].Printer_DriverParam[j].Is64BitDriverPresent == true) && (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 == string.Empty || parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 == null))
                        {
                            this.ParentForm.Enabled = false;
                            String a1 = String.Format(StringResources.select_inffile_fo_all_drivers, parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, StringResources.inffile_64bit);

                            if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
                            {
                                MessageBox.Show(this.ParentForm, a1, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                            }
                            else
                            {
                                MessageBox.Show(this.ParentForm, a1, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            this.ParentForm.Enabled = true;
                            if (((BaseDVUpgradeDlg)ParentForm).NextClickExecuted != null)
                            {
                                NextClickEventArgs a = new NextClickEventArgs();
                                a.AllowProceed = false;
                                NextClickExecutedDelegate cl = new NextClickExecutedDelegate(buttonNextClickExecuted);
                                this.BeginInvoke(cl, new object[] { this, a });
                            }
                            lbMsg.Invoke(new AddLabel(this.HideLabelToUI));
                            return;
                        }
                    }
                }
                // This point is reached only when every host supports RPC and no present driver
                // architecture lacks its INF path.
                lbMsg.Invoke(new AddLabel(this.HideLabelToUI)); //Delegation because cross threading falls into situation

                // The outcome is posted only if the parent has a NextClickExecuted handler; with
                // no handler the check ends silently, and lbMsg has already been hidden.
                if (((BaseDVUpgradeDlg)ParentForm).NextClickExecuted != null)
                {
                    NextClickEventArgs a = new NextClickEventArgs();
                    // True here is the only place in the method that allows the wizard to go
                    // forward.
                    a.AllowProceed = true;

                    NextClickExecutedDelegate cl = new NextClickExecutedDelegate(buttonNextClickExecuted);
                    this.BeginInvoke(cl, new object[] { this, a });
                }
            }
            catch (Exception ex)
            {
                // On this path the exception is logged, AllowProceed false is sent and lbMsg is
                // hidden.
                logger.Debug("HM printerupgrade from host view inf file selection exception" + ex.Message);
                // Reporting can fail as well, for example on the ParentForm cast or BeginInvoke.
                // Wrapping it keeps that second exception logged inside this worker thread, since
                // an unhandled exception on a thread would end the process.
                try
                {
                    if (((BaseDVUpgradeDlg)ParentForm).NextClickExecuted != null)
                    {
                        NextClickEventArgs a = new NextClickEventArgs();
                        a.AllowProceed = false;
                        NextClickExecutedDelegate cl = new NextClickExecutedDelegate(buttonNextClickExecuted);
                        this.BeginInvoke(cl, new object[] { this, a });
                    }
                    lbMsg.Invoke(new AddLabel(this.HideLabelToUI));
                }
                catch (Exception ex2)
                {
                    logger.Debug("HM printerupgrade from host view inf file selection exception" + ex2.Message);
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread through BeginInvoke and passes the page as sender to the parent
        /// dialog's NextClickExecuted, carrying the AllowProceed decision from buttonNextExecute.
        /// </summary>
        private void buttonNextClickExecuted(object sender, NextClickEventArgs e)
        {
            ((BaseDVUpgradeDlg)ParentForm).NextClickExecuted.Invoke(this, e);
        }
        /// <summary>
        /// Starts a new foreground thread per click, so the RPC and path checks do not freeze the
        /// window. The thread copies the UI thread's culture and UI culture, so the StringResources
        /// text and the right-to-left test in the worker match the UI.
        /// </summary>
        private void buttonNext_Click(object sender, NextClickEventArgs e)
        {
            Thread thstat = new Thread(new ThreadStart(buttonNextExecute));
            thstat.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thstat.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            thstat.Start();
        }
        /// <summary>
        /// The Back button is always disabled on this page.
        /// </summary>
        public override bool BackButtonEnable
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// After a successful Next, the wizard's next step type is DVUpgradeConfirmSetting.
        /// </summary>
        public override Type NextStepType
        {
            get
            {
                return typeof(DVUpgradeConfirmSetting);
            }
        }
        /// <summary>
        /// No previous step type is given, which matches the disabled Back button.
        /// </summary>
        public override Type PrevStepType
        {
            get
            {
                return null;
            }
        }

        private int GetDriverNodeIndex(string DriverName, string version)
        {
            try
            {
                for (int i = 0; i < treeView_dv_upgrade.Nodes.Count; i++)
                {
                    // The expected text does not change inside the loop; it is rebuilt on each
                    // pass and compared with CompareTo, a culture-sensitive comparison.
                    string a = DriverName + "(" + version + ")\u200E";
                    if ((a).CompareTo(treeView_dv_upgrade.Nodes[i].Text) == 0)
                    {
                        return i;
                    }
                }
            }
            catch (Exception)
            {
            }
            return -1;
        }
        /// <summary>
        /// Finds a host child under the root node at index. A child whose text contains the
        /// inf_selected marker is compared against HostName, a space and the marker, so a host
        /// matches with or without that suffix. Example: for host "h1", the child "h1
        /// &lt;marker&gt;" matches. An out-of-range index throws, is caught and gives -1.
        /// </summary>
        private int GetHostNodeIndex(string HostName, int index)
        {
            try
            {
                for (int i = 0; i < treeView_dv_upgrade.Nodes[index].Nodes.Count; i++)
                {
                    string a = HostName;
                    if (treeView_dv_upgrade.Nodes[index].Nodes[i].Text.Contains(StringResources.inf_selected))
                    {
                        a = a + " " + StringResources.inf_selected;
                    }
                    if ((a).CompareTo(treeView_dv_upgrade.Nodes[index].Nodes[i].Text) == 0)
                    {
                        return i;
                    }
                }
            }
            catch (Exception)
            {
            }
            return -1;
        }
        /// <summary>
        /// Linear search for a host's position in the host list, using culture-sensitive CompareTo;
        /// -1 means the host has not been added yet.
        /// </summary>
        private int FindHostPropertyIndex(string HostName)
        {
            for (int i = 0; i < parameters.hostPropertyList.Count; i++)
            {
                if (HostName.CompareTo(parameters.hostPropertyList[i].HostName) == 0)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Position of a driver by name within one host's driver list, or -1. The index must be a
        /// valid host position, since it is not checked here.
        /// </summary>
        private int FindHostProperties(string DriverName, int index)
        {
            for (int i = 0; i < parameters.hostPropertyList[index].Printer_DriverParam.Count; i++)
            {
                if (DriverName.CompareTo(parameters.hostPropertyList[index].Printer_DriverParam[i].DriverName) == 0)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Runs as the LoadingWindow's ProcessDelegate. It sets progress.Result to 0 when every
        /// host is authorized or the list is empty, to 1 when a NullReferenceException occurs
        /// during a check, to 2 when only some hosts fail, and to 3 when all fail; it closes the
        /// progress window on each path. Example: three hosts with one unauthorized give 2, and
        /// with all three unauthorized give 3.
        /// </summary>
        public void HostAuthorizationProcess(IProgressSender progress)
        {
            int i = 0;
            for (i = 0; i < parameters.HostPropertyList.Count; i++)
            {
                try
                {
                    if (puc.IsHostAuthorized(parameters.HostPropertyList[i].HostName) == false)
                    {
                        authcount.Add(parameters.HostPropertyList[i].HostName);
                    }
                }
                catch (NullReferenceException)
                {
                    progress.Result = 1;
                    progress.CloseProgress();
                    return;
                }
            }
            if (authcount.Count == 0)
            {
                progress.Result = 0;
                progress.CloseProgress();
                return;
            }
            // Builds the failing host names into one string, each preceded by a space; for hosts
            // h1 and h2 it becomes " h1 h2".
            string noauthorized = "";
            for (int w = 0; w < authcount.Count; w++)
            {
                noauthorized = noauthorized + " " + authcount[w];
            }
            if (authcount.Count == parameters.HostPropertyList.Count)
            {
                progress.Result = 3;
                progress.CloseProgress();
            }
            else
            {
                progress.Result = 2;
                progress.CloseProgress();
            }
        }
        /// <summary>
        /// Posts the real load work with BeginInvoke, so it runs on the UI thread after Load has
        /// returned and the page has had a chance to appear. The posted work fills the host list
        /// once, authorizes, and starts the background driver scan.
        /// </summary>
        private void SelectDriverINF_Load(object sender, EventArgs e)
        {
            MethodInvoker methodInvokerDelegate = delegate ()
            {
                List<DriverValue> lstDriverVal = new List<DriverValue>();
                lstDriverVal = HostInfoManager.Instance.GetSelectedDrivers();
                // Filling and authorization happen only while the host list is empty; when it
                // already holds hosts, the posted work goes straight to the background scan.
                if (parameters.HostPropertyList.Count == 0)
                {
                    try
                    {
                        // Groups the flat list of selected drivers by host. Example: (h1,A),
                        // (h1,B), (h2,A) becomes h1 with A and B, and h2 with A; a repeated (host,
                        // driver) pair is added only once.
                        for (int i = 0; i < lstDriverVal.Count; i++)
                        {
                            int HostIndex = FindHostPropertyIndex(lstDriverVal[i].HostName);
                            if (HostIndex < 0)
                            {
                                // The count taken before Add is the index the new host gets, so
                                // HostIndex points at it without another search.
                                HostIndex = parameters.hostPropertyList.Count;
                                parameters.HostPropertyList.Add(new HostProperties(lstDriverVal[i].HostName));
                            }
                            int DriverIndex = FindHostProperties(lstDriverVal[i].DriverName, HostIndex);

                            if (DriverIndex == -1)
                            {
                                PrinterDriverParam printerDriver = new PrinterDriverParam();
                                printerDriver.DriverName = lstDriverVal[i].DriverName;
                                printerDriver.DriverCategory = ((HostController.HostController.EDriverCategory)(lstDriverVal[i].Category));
                                printerDriver.Driver_Version = lstDriverVal[i].DriverVersion;
                                DriverIndex = parameters.HostPropertyList[HostIndex].Printer_DriverParam.Count;
                                logger.Debug("HM printerupgrade from host view orinter driver values" + printerDriver.DriverName +
                                   " " + printerDriver.DriverCategory + printerDriver.Driver_Version);
                                parameters.HostPropertyList[HostIndex].Printer_DriverParam.Add(printerDriver);
                                // A category value of 10 shows the not-supported message and
                                // closes the parent. The driver has already been added to the
                                // list, and the return skips authorization and the background
                                // scan.
                                if (lstDriverVal[i].Category == 10)
                                {
                                    lbMsg.Visible = false;
                                    ShowNotSupportedErrorMessage();
                                    BaseDVUpgradeDlg x = (BaseDVUpgradeDlg)this.ParentForm;
                                    x.Close();
                                    return;
                                }
                            }
                        }

                        // The loading window runs HostAuthorizationProcess modally with a marquee
                        // bar and no cancel, while the parent form stays disabled until it closes.
                        LoadingWindow loadingdlg = new LoadingWindow();

                        try
                        {
                            loadingdlg.SetWindowCaption(LocalizeManager.GetLocalized("authorization"));
                            loadingdlg.SetHeaderText(StringResources.wait_while_host_authorizing);
                            loadingdlg.EnanleCancel = false;
                            loadingdlg.ProcessDelegate = new ProgressRoutineDelegate(HostAuthorizationProcess);
                            loadingdlg.SetProgressType(System.Windows.Forms.ProgressBarStyle.Marquee);
                            // The progress window looks the key up; its text names the columns, separated by ';'.
                            string columns = "MsProgressColumns";
                            loadingdlg.SetColumns(columns.Split(';'));
                            BaseDVUpgradeDlg x = (BaseDVUpgradeDlg)this.ParentForm;

                            x.Enabled = false;
                            loadingdlg.ShowDialog();
                            x.Enabled = true;
                            // The result codes come from HostAuthorizationProcess. A null result
                            // closes the wizard, 2 shows access denied and then closes, 3 closes
                            // and then shows the all-denied message, and 1 closes. 0 closes the
                            // progress window and falls through to the driver scan, and any other
                            // value also falls through.
                            if (loadingdlg.Result == null)
                            {
                                BaseDVUpgradeDlg w = (BaseDVUpgradeDlg)this.ParentForm;
                                w.Close();
                                return;
                            }
                            if (loadingdlg.Result != null && (int)loadingdlg.Result == 2)
                            {
                                x.Enabled = false;
                                if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
                                {
                                    System.Windows.Forms.MessageBox.Show(LocalizeManager.GetLocalized("acess_denied"), WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show(LocalizeManager.GetLocalized("acess_denied"), WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                BaseDVUpgradeDlg w = (BaseDVUpgradeDlg)this.ParentForm;
                                w.Close();
                                return;
                            }
                            if (loadingdlg.Result != null && (int)loadingdlg.Result == 3)
                            {
                                x.Enabled = false;
                                BaseDVUpgradeDlg w = (BaseDVUpgradeDlg)this.ParentForm;
                                w.Close();

                                if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
                                {
                                    System.Windows.Forms.MessageBox.Show(StringResources.access_denied_to_all, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show(StringResources.access_denied_to_all, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                return;
                            }
                            if (loadingdlg.Result != null && (int)loadingdlg.Result == 1)
                            {
                                BaseDVUpgradeDlg w = (BaseDVUpgradeDlg)this.ParentForm;
                                w.Close();
                                return;
                            }
                            if (loadingdlg.Result != null && (int)loadingdlg.Result == 0)
                            {
                                loadingdlg.CloseProgress();
                            }
                        }
                        catch (NullReferenceException)
                        {
                            System.Windows.Forms.Form form = (BaseDVUpgradeDlg)this.ParentForm;
                            form.Close();
                            return;
                        }
                    }
                    catch (NullReferenceException ex)
                    {
                        logger.Debug("HM printerupgrade from host view inf file selection exception" + ex.Message);
                    }
                }
                // Making the label visible disables Next and Have Disk until DisplayTree hides it
                // again after the scan.
                lbMsg.Visible = true;
                try
                {
                    // The scan runs on its own thread so the remote driver queries do not block
                    // the UI; a failure to start the thread is swallowed.
                    Thread back = new Thread(new ThreadStart(BackgroundThread));
                    back.Start();
                }
                catch (Exception)
                {
                }



            };

            try
            {
                this.BeginInvoke(methodInvokerDelegate);
                // This runs before the posted delegate, so the label starts hidden, and the
                // delegate later shows it for the duration of the scan.
                lbMsg.Visible = false;
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Worker-thread scan. For each host it gets the 32-bit and 64-bit driver lists and sets
        /// Bit_Type from Ishost32bit, where true makes the 32-bit list the required one. It removes
        /// hosts whose required list is empty and marks each selected driver's presence and INF
        /// driver version per architecture. If the required architecture lacks a selected driver,
        /// it shows an error, closes, and skips the tree. Otherwise it builds the tree on the UI
        /// thread and focuses a button.
        /// </summary>
        public void BackgroundThread()
        {
            try
            {
                bool empty_Ifilepath = false;
                for (int j = 0; j < parameters.HostPropertyList.Count; j++)
                {

                    DriverList driver32bit = puc.DriverList(parameters.HostPropertyList[j].HostName, StringResources.x_thirtytwo_bit);
                    DriverList driver64bit = puc.DriverList(parameters.HostPropertyList[j].HostName, StringResources.x_sixtyfour_bit);
                    parameters.HostPropertyList[j].Bit_Type = puc.Ishost32bit(parameters.hostPropertyList[j].HostName);

                    if ((parameters.hostPropertyList[j].Bit_Type == true) && (driver32bit.Count == 0))
                    {
                        empty_Ifilepath = true;
                        // Removing shifts the next host into slot j, so j is decremented to check
                        // that slot again. Example: with hosts [a, b, c] and a removed at j=0, j
                        // becomes -1, the loop raises it to 0, and b is checked next.
                        parameters.hostPropertyList.Remove(parameters.hostPropertyList[j]); j--;
                        continue;
                    }
                    else if ((parameters.hostPropertyList[j].Bit_Type == false) && (driver64bit.Count == 0))
                    {
                        empty_Ifilepath = true;
                        parameters.hostPropertyList.Remove(parameters.hostPropertyList[j]); j--;
                        continue;
                    }
                    else
                    {
                        // Drivers are matched by exact name with ==, and only the first match in
                        // each list counts. A driver with no name match keeps whatever presence
                        // flag it already had.
                        for (int k = 0; k < parameters.HostPropertyList[j].Printer_DriverParam.Count; k++)
                        {
                            for (int m = 0; m < driver32bit.Count; m++)
                            {
                                if (driver32bit[m].DriverName == parameters.HostPropertyList[j].Printer_DriverParam[k].DriverName)
                                {
                                    // On a host whose required list is the 64-bit one, a 32-bit
                                    // copy of a TextOnly, FaxDriver or UserMode driver is recorded
                                    // as absent and gets no version; the 64-bit loop below mirrors
                                    // this for 32-bit hosts.
                                    if (parameters.hostPropertyList[j].Bit_Type == false)
                                    {
                                        if (parameters.HostPropertyList[j].Printer_DriverParam[k].DriverCategory == HostController.HostController.EDriverCategory.TextOnly ||
                                            parameters.HostPropertyList[j].Printer_DriverParam[k].DriverCategory == HostController.HostController.EDriverCategory.FaxDriver ||
                                            parameters.HostPropertyList[j].Printer_DriverParam[k].DriverCategory == HostController.HostController.EDriverCategory.UserMode)
                                        {
                                            parameters.HostPropertyList[j].Printer_DriverParam[k].Is32BitDriverPresent = false; break;
                                        }
                                    }
                                    parameters.HostPropertyList[j].Printer_DriverParam[k].Is32BitDriverPresent = true;
                                    parameters.HostPropertyList[j].Printer_DriverParam[k].INF_Driver_Version32bit = driver32bit[m].Version;
                                    break;
                                }
                            }
                            for (int n = 0; n < driver64bit.Count; n++)
                            {
                                if (driver64bit[n].DriverName == parameters.HostPropertyList[j].Printer_DriverParam[k].DriverName)
                                {
                                    if (parameters.hostPropertyList[j].Bit_Type == true)
                                    {
                                        if (parameters.HostPropertyList[j].Printer_DriverParam[k].DriverCategory == HostController.HostController.EDriverCategory.TextOnly ||
                                            parameters.HostPropertyList[j].Printer_DriverParam[k].DriverCategory == HostController.HostController.EDriverCategory.FaxDriver ||
                                            parameters.HostPropertyList[j].Printer_DriverParam[k].DriverCategory == HostController.HostController.EDriverCategory.UserMode)
                                        {
                                            parameters.HostPropertyList[j].Printer_DriverParam[k].Is64BitDriverPresent = false; break;
                                        }
                                    }
                                    parameters.HostPropertyList[j].Printer_DriverParam[k].Is64BitDriverPresent = true;
                                    parameters.HostPropertyList[j].Printer_DriverParam[k].INF_Driver_Version64bit = driver64bit[n].Version;
                                    break;
                                }
                            }
                            // A selected driver missing in the host's required architecture ends
                            // the scan. Invoke runs the error and close on the UI thread, and
                            // later drivers, later hosts and DisplayTree are skipped.
                            if (parameters.hostPropertyList[j].Bit_Type == true && parameters.HostPropertyList[j].Printer_DriverParam[k].Is32BitDriverPresent == false)
                            {
                                this.Invoke((MethodInvoker)delegate
                                {
                                    BaseDVUpgradeDlg x = (BaseDVUpgradeDlg)this.ParentForm;
                                    x.Enabled = false;
                                    ShowErrorMessage();
                                    x.Close();
                                });
                                return;
                            }
                            else if (parameters.hostPropertyList[j].Bit_Type == false && parameters.HostPropertyList[j].Printer_DriverParam[k].Is64BitDriverPresent == false)
                            {
                                this.Invoke((MethodInvoker)delegate
                                {
                                    BaseDVUpgradeDlg x = (BaseDVUpgradeDlg)this.ParentForm;
                                    x.Enabled = false;
                                    ShowErrorMessage();
                                    x.Close();
                                });
                                return;
                            }
                        }
                    }
                }
                // Every host was removed for lacking drivers in its required architecture, so no
                // upgrade target remains and the wizard closes with the error.
                if (parameters.hostPropertyList.Count == 0)
                {
                    BaseDVUpgradeDlg x = (BaseDVUpgradeDlg)this.ParentForm;
                    x.Enabled = false;
                    ShowErrorMessage();
                    x.Close();
                    return;
                }
                // Even one removed host closes the wizard with the error, although other hosts may
                // remain in the list.
                if (empty_Ifilepath == true)
                {
                    BaseDVUpgradeDlg x = (BaseDVUpgradeDlg)this.ParentForm;
                    x.Enabled = false;
                    ShowErrorMessage();
                    x.Close();
                    return;
                }
                // Invoke is synchronous, so the tree is complete before the focus step below runs.
                this.Invoke(new InvokeProgressDelegate(DisplayTree));
            }
            catch (Exception ex)
            {
                logger.Debug("HM printerupgrade from host view inf file selection exception" + ex.Message);
            }

            // This is a separate try, so the focus step still runs after a scan exception has been
            // logged.
            try
            {
                this.Invoke((MethodInvoker)delegate
                {
                    Control.ControlCollection controls = this.ParentForm.Controls;
                    // Focus goes to Next when it is enabled; otherwise to Have Disk, so the user
                    // is pointed at picking an INF. Next is found on the parent form by its
                    // control name.
                    if (controls["buttonNext"].Enabled)
                    {
                        controls["buttonNext"].Select();
                        return;
                    }
                    else
                    {
                        button_havedisk.Select();
                        return;
                    }
                });
            }
            catch (Exception ex)
            {
                logger.Debug("HM printerupgrade from host view inf file selection exception" + ex.Message);
            }
        }

        /// <summary>
        /// Under the given driver and host nodes, every child whose text equals bittype gets its
        /// INF leaf set to path: the first grandchild is renamed when it exists, otherwise a leaf
        /// is added. The indices are not checked and must be valid.
        /// </summary>
        public void FindNode(string path, string bittype, int driverindex, int hostindex)
        {
            logger.Debug("HM printerupgrade from host view inf file find node" +
                path + bittype.ToString() + driverindex.ToString() + hostindex.ToString());
            for (int i = 0; i < treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes.Count; i++)
            {
                if (treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes[i].Text == bittype)
                {
                    if (treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes[i].Nodes.Count != 0)
                    {
                        treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes[i].Nodes[0].Text = path;
                    }
                    else
                    {
                        treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes[i].Nodes.Add(path);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a three-level tree on the UI thread: a root per driver text, a child per host,
        /// then bitness nodes holding the INF path as a leaf. Existing nodes are kept and only
        /// missing roots or hosts are added; a host already under its root gets nothing new.
        /// Example: hosts h1 and h2 both with "A" version 2 give one root "A(2)" with children h1
        /// and h2.
        /// </summary>
        public void DisplayTree()
        {
            for (int i = 0; i < parameters.HostPropertyList.Count; i++)
            {
                for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                {
                    int DriverIndex = GetDriverNodeIndex(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version);
                    if (DriverIndex == -1)
                    {
                        // The root text format here must stay identical to the one
                        // GetDriverNodeIndex rebuilds, or later lookups return -1 and duplicate
                        // roots appear.
                        System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(String.Format("{0}({1})\u200E", parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version));
                        treeView_dv_upgrade.Nodes.Add(node);
                        System.Windows.Forms.TreeNode node1 = new System.Windows.Forms.TreeNode(parameters.HostPropertyList[i].HostName);
                        node.Nodes.Add(node1);
                        // For a newly created root, the 32-bit and 64-bit branches are added
                        // whenever their paths are non-null, regardless of Bit_Type.
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath != null)
                        {
                            System.Windows.Forms.TreeNode node2 = new System.Windows.Forms.TreeNode(StringResources.x_thirtytwo_bit);
                            node1.Nodes.Add(node2);
                            System.Windows.Forms.TreeNode node21 = new System.Windows.Forms.TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);
                            node2.Nodes.Add(node21);
                        }
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 != null)
                        {
                            System.Windows.Forms.TreeNode node3 = new System.Windows.Forms.TreeNode(StringResources.x_sixtyfour_bit);
                            node1.Nodes.Add(node3);
                            System.Windows.Forms.TreeNode node4 = new System.Windows.Forms.TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64);
                            node3.Nodes.Add(node4);
                        }
                    }
                    else
                    {
                        int HostNodeIndex = GetHostNodeIndex(parameters.HostPropertyList[i].HostName, DriverIndex);
                        if (HostNodeIndex == -1)
                        {
                            System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(parameters.HostPropertyList[i].HostName);
                            treeView_dv_upgrade.Nodes[DriverIndex].Nodes.Add(node);
                            // For a host added under an existing root, only the branch for the
                            // host's required architecture is created, and only when that path is
                            // non-null.
                            if (parameters.HostPropertyList[i].Bit_Type == true)
                            {
                                if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath != null)
                                {
                                    System.Windows.Forms.TreeNode node2 = new System.Windows.Forms.TreeNode(StringResources.x_thirtytwo_bit);
                                    node.Nodes.Add(node2);
                                    System.Windows.Forms.TreeNode node21 = new System.Windows.Forms.TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);
                                    node2.Nodes.Add(node21);
                                }
                            }
                            else
                            {

                                if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 != null)
                                {
                                    System.Windows.Forms.TreeNode node3 = new System.Windows.Forms.TreeNode(StringResources.x_sixtyfour_bit);
                                    node.Nodes.Add(node3);
                                    System.Windows.Forms.TreeNode node4 = new System.Windows.Forms.TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64);
                                    node3.Nodes.Add(node4);
                                }
                            }
                        }
                    }
                }

            }
            // Expands every node and hides the busy label, which enables Next and Have Disk
            // through lbMsg_VisibleChanged.
            treeView_dv_upgrade.ExpandAll();
            lbMsg.Visible = false;
        }

        /// <summary>
        /// Opens Have Disk and, on OK, tests the chosen file against every driver on every host for
        /// each architecture marked present, through checkDriverType, checkVersion, parseAndconvert
        /// and checkForDriver. Accepted files are stored as that driver's INF path and shown in the
        /// tree. If no driver accepts the file, a lower-version error appears. Exceptions are
        /// swallowed.
        /// </summary>
        private void button_havedisk_Click(object sender, EventArgs e)
        {
            try
            {
                HaveDiskDlg dialog = new HaveDiskDlg();
                bool checkcode = false;
                DialogResult result = dialog.ShowDialog();
                if (result != DialogResult.OK)
                {
                    {
                        return;
                    }
                }
                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {
                    for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                    {
                        bool check32 = false, check64 = false;
                        string driverversion32 = "", driverversion64 = "";
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is32BitDriverPresent == true)
                        {
                            HostController.HostController.EEnvironment type32 = puc.checkDriverType(dialog.FilePath);
                            driverversion32 = puc.checkVersion(dialog.FilePath, parameters.HostPropertyList[i].HostName);
                            if (parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.TextOnly ||
                                parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.FaxDriver ||
                                parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.UserMode)
                            { parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Bit_Type = "none"; }
                            else
                            { parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Bit_Type = StringResources.x_thirtytwo_bit; }
                            int[] parseddriverversion32 = puc.parseAndconvert(driverversion32);
                            check32 = puc.checkForDriver(i, type32, parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, parseddriverversion32, parameters, dialog.FilePath);
                            logger.Debug("HM printerupgrade from host view inf file selection  ---- 32 check driver called " + i + j + "  " + type32 + "  " + parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName + "  " + parseddriverversion32 + "  " + parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory + "  " + dialog.FilePath);
                        }
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is64BitDriverPresent == true)
                        {
                            HostController.HostController.EEnvironment type64 = puc.checkDriverType(dialog.FilePath);
                            driverversion64 = puc.checkVersion(dialog.FilePath, parameters.HostPropertyList[i].HostName);

                            if (parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.FaxDriver ||
                                parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.TextOnly ||
                                parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.UserMode)
                            { parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Bit_Type = "none"; }
                            else
                            { parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Bit_Type = StringResources.x_sixtyfour_bit; }
                            int[] parseddriverversion64 = puc.parseAndconvert(driverversion64);
                            check64 = puc.checkForDriver(i, type64, parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, parseddriverversion64, parameters, dialog.FilePath);
                            logger.Debug("HM printerupgrade from host view inf file selection   ---- 64 check driver called " + i + j + "  " + type64 + "  " + parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName + "  " + parseddriverversion64 + "  " + parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory + "  " + dialog.FilePath);

                        }
                        // A path is stored only when its check passed; a rejected file leaves any
                        // earlier path in place, which is what buttonNextExecute later tests for.
                        if (check32)
                        {
                            parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath = dialog.FilePath;
                        }
                        if (check64)
                        {
                            parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 = dialog.FilePath;
                        }

                        // The tree update follows the presence flags: with both present, the
                        // 32-bit and 64-bit results are each applied; with only 32-bit, only
                        // check32; with 32-bit absent, only check64. Any accepted result sets
                        // checkcode.
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is32BitDriverPresent == true)
                        {
                            if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is64BitDriverPresent == true)
                            {
                                if (check32 == true)
                                {
                                    checkcode = true;
                                    int driverindex = GetDriverNodeIndex(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version);
                                    if (driverindex != -1)
                                    {
                                        int hostindex = GetHostNodeIndex(parameters.HostPropertyList[i].HostName, driverindex);
                                        if (hostindex != -1)
                                        {
                                            // A host node without children gets both labels, and
                                            // the path goes under index 0, the 32-bit label here.
                                            // If the 64-bit check then passes, the node has
                                            // children, so FindNode fills the 64-bit label
                                            // instead.
                                            if (treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes.Count == 0)
                                            {
                                                treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes.Add(StringResources.x_thirtytwo_bit);
                                                treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes.Add(StringResources.x_sixtyfour_bit);
                                                treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes[0].Nodes.Add(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);

                                            }
                                            else
                                            {
                                                FindNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath, StringResources.x_thirtytwo_bit, driverindex, hostindex);
                                            }
                                            treeView_dv_upgrade.ExpandAll();
                                        }
                                    }
                                }
                                if (check64 == true)
                                {
                                    if (check64 == true)
                                    {
                                        checkcode = true;
                                        int driverindex = GetDriverNodeIndex(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version);
                                        if (driverindex != -1)
                                        {
                                            int hostindex = GetHostNodeIndex(parameters.HostPropertyList[i].HostName, driverindex);
                                            if (hostindex != -1)
                                            {
                                                // When the 64-bit check runs first on an empty host
                                                // node, the 64-bit label is added first, so Nodes[0]
                                                // receives the 64-bit path.
                                                if (treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes.Count == 0)
                                                {
                                                    treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes.Add(StringResources.x_sixtyfour_bit);
                                                    treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes.Add(StringResources.x_thirtytwo_bit);
                                                    treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes[0].Nodes.Add(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64);

                                                }
                                                else
                                                {
                                                    FindNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64, StringResources.x_sixtyfour_bit, driverindex, hostindex);
                                                }
                                                treeView_dv_upgrade.ExpandAll();
                                            }
                                        }
                                    }
                                }
                            }
                            else if (check32 == true)
                            {
                                checkcode = true;

                                int driverindex = GetDriverNodeIndex(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version);
                                if (driverindex != -1)
                                {
                                    int hostindex = GetHostNodeIndex(parameters.HostPropertyList[i].HostName, driverindex);
                                    if (hostindex != -1)
                                    {
                                        // With only 32-bit present, only the 32-bit label is
                                        // created, and the path goes under it.
                                        if (treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes.Count == 0)
                                        {
                                            treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes.Add(StringResources.x_thirtytwo_bit);
                                            treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes[0].Nodes.Add(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);

                                        }
                                        else
                                        {
                                            FindNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath, StringResources.x_thirtytwo_bit, driverindex, hostindex);
                                        }
                                        treeView_dv_upgrade.ExpandAll();
                                    }
                                }
                            }
                        }
                        else if (check64 == true)
                        {

                            checkcode = true;

                            int driverindex = GetDriverNodeIndex(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version);
                            if (driverindex != -1)
                            {
                                int hostindex = GetHostNodeIndex(parameters.HostPropertyList[i].HostName, driverindex);
                                if (hostindex != -1)
                                {
                                    // With only 64-bit present, only the 64-bit label is created,
                                    // and the path goes under it.
                                    if (treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes.Count == 0)
                                    {
                                        treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes.Add(StringResources.x_sixtyfour_bit);
                                        treeView_dv_upgrade.Nodes[driverindex].Nodes[hostindex].Nodes[0].Nodes.Add(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64);

                                    }
                                    else
                                    {
                                        FindNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64, StringResources.x_sixtyfour_bit, driverindex, hostindex);
                                    }
                                    treeView_dv_upgrade.ExpandAll();
                                }
                            }
                        }
                    }
                }
                // Reached when no driver on any host accepted the chosen file for any present
                // architecture.
                if (checkcode == false)
                {
                    if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
                    {
                        System.Windows.Forms.MessageBox.Show(StringResources.inf_lowerversion_compared_prev_file, StringResources.driver_upgrade_msg_title, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                    }
                    else
                    {
                        MessageBox.Show(StringResources.inf_lowerversion_compared_prev_file, StringResources.driver_upgrade_msg_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ties the Next and Have Disk buttons to the busy label: both are disabled while lbMsg is
        /// visible and enabled when it is hidden. Next is found by name in the parent form's
        /// controls.
        /// </summary>
        private void lbMsg_VisibleChanged(object sender, EventArgs e)
        {
            Control.ControlCollection controls = this.ParentForm.Controls;
            if (lbMsg.Visible)
            {
                controls["buttonNext"].Enabled = false;
                button_havedisk.Enabled = false;
            }
            else
            {
                controls["buttonNext"].Enabled = true;
                button_havedisk.Enabled = true;
            }
        }

        #region Cleanup
        /// <summary>
        /// Releases the designer container, when one exists, before the base class disposes the
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Creates the tree view, the Have Disk button and the busy label, and applies localized
        /// resources. It wires the Have Disk click, the label's visibility change and the page's
        /// Load event.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectDriverINF));
            this.treeView_dv_upgrade = new TreeView();
            this.button_havedisk = new Button();
            this.lbMsg = new Label();
            this.panelBaseTop.SuspendLayout();
            this.panelBaseCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelBaseTopDescription
            // 
            resources.ApplyResources(this.labelBaseTopDescription, "labelBaseTopDescription");
            // 
            // labelBaseTopCaption
            // 
            resources.ApplyResources(this.labelBaseTopCaption, "labelBaseTopCaption");
            // 
            // panelBaseCenter
            // 
            this.panelBaseCenter.Controls.Add(this.lbMsg);
            this.panelBaseCenter.Controls.Add(this.button_havedisk);
            this.panelBaseCenter.Controls.Add(this.treeView_dv_upgrade);
            this.panelBaseCenter.Controls.SetChildIndex(this.treeView_dv_upgrade, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.labelBasePanelDescription, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.button_havedisk, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.lbMsg, 0);
            // 
            // labelBasePanelDescription
            // 
            resources.ApplyResources(this.labelBasePanelDescription, "labelBasePanelDescription");
            // 
            // treeView_dv_upgrade
            // 
            resources.ApplyResources(this.treeView_dv_upgrade, "treeView_dv_upgrade");
            this.treeView_dv_upgrade.Name = "treeView_dv_upgrade";
            // 
            // button_havedisk
            // 
            resources.ApplyResources(this.button_havedisk, "button_havedisk");
            this.button_havedisk.Name = "button_havedisk";
            this.button_havedisk.UseVisualStyleBackColor = true;
            this.button_havedisk.Click += new EventHandler(this.button_havedisk_Click);
            // 
            // lbMsg
            // 
            resources.ApplyResources(this.lbMsg, "lbMsg");
            this.lbMsg.BackColor = SystemColors.Control;
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.VisibleChanged += new EventHandler(this.lbMsg_VisibleChanged);
            // 
            // SelectDriverINF
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "SelectDriverINF";
            this.Load += new EventHandler(this.SelectDriverINF_Load);
            this.panelBaseTop.ResumeLayout(false);
            this.panelBaseCenter.ResumeLayout(false);
            this.panelBaseCenter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #region Components

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components;
        private TreeView treeView_dv_upgrade;
        private Button button_havedisk;
        private Label lbMsg;
        #endregion

    }
}
