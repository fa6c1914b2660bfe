/*
 * Implements the wizard step where the user supplies INF files for the printer drivers behind the
 * queues selected for upgrade. On load it groups the selected queues into per-host driver entries
 * in parameters.HostPropertyList and runs HostAuthorizationProcess inside a LoadingWindow. It then
 * starts BackgroundThread, which queries the 32-bit and 64-bit driver lists of each host and marks
 * which bitness each driver needs. DisplayTree then draws a Queue, Driver(version), Host, bitness,
 * INF path tree, and Have Disk offers one chosen file to every driver entry, then records and
 * shows it wherever it is accepted. Next runs buttonNextExecute on a worker thread that allows
 * proceeding only when every needed INF path is set, while showing lbMsg locks Next and Have Disk
 * through lbMsg_VisibleChanged.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using log4net;

using Fenvevo.Core.Workbench;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Host.HostController;
using Fenvevo.Host.Services.HostPolling;
#endregion


namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.QVGUI
{
    /// <summary>
    /// This control represents the Select Driver INF file Dialog of the printer upgrade process.
    /// </summary>
    internal partial class QVSelectDriverINF : PrinterUpgradeControl
    {

        #region QueueView 
        System.Windows.Forms.ListView temp_drvlst = new System.Windows.Forms.ListView();

        /// <summary>
        /// Host names that failed the authorization check; HostAuthorizationProcess appends to it
        /// and compares its count with the number of hosts to pick the result.
        /// </summary>
        private List<string> authcount = new List<string>();

        #endregion

        /// <summary>
        /// All diagnostic output of this step goes to this named log4net logger at Debug level,
        /// including exceptions that are otherwise swallowed.
        /// </summary>
        private ILog logger = LogManager.GetLogger("fenvevo.log");



        /// <summary>
        /// <see cref="QVSelectDriverINF"/>
        /// </summary>
        public QVSelectDriverINF()
        {
            // InitializeComponent also wires the Load handler, the Have Disk click handler and the
            // lbMsg VisibleChanged handler that the rest of this class depends on.
            InitializeComponent();
            // Next is handled asynchronously: buttonNext_Click starts a worker thread, and the
            // wizard learns the outcome later through the parent dialog's NextClickExecuted.
            NextClick += new EventHandler<NextClickEventArgs>(buttonNext_Click);
            BackClick += new EventHandler<EventArgs>(buttonBack_Click);
        }

        private void buttonBack_Click(Object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Runs on the UI thread, posted by buttonNextExecute with BeginInvoke, and forwards the
        /// outcome to the parent dialog's NextClickExecuted. The parent form must be a
        /// BaseQueueViewUpgradeDlg or the cast throws InvalidCastException.
        /// </summary>
        private void buttonNextClickExecuted(object sender, NextClickEventArgs args)
        {
            ((BaseQueueViewUpgradeDlg)this.ParentForm).NextClickExecuted(this, args);
        }

        #region Delegates
        /// <summary>
        /// Used by BackgroundThread to marshal DisplayTree onto the UI thread with Invoke.
        /// </summary>
        public delegate void InvokeProgressDelegate();
        /// <summary>
        /// Matches buttonNextClickExecuted so the worker thread can post the Next outcome to the UI
        /// thread.
        /// </summary>
        private delegate void NextClickExecutedDelegate(object sender, NextClickEventArgs args);
        #endregion

        #region Function Delegates
        /// <summary>
        /// Signature shared by AddLabelToUI and HideLabelToUI, so either can be passed to Invoke
        /// from a worker thread.
        /// </summary>
        public delegate void AddLabel();
        #endregion

        /// <summary>
        /// Hiding the label also re-enables Next and Have Disk through lbMsg_VisibleChanged.
        /// </summary>
        public void HideLabelToUI()
        {
            this.lbMsg.Visible = false;

        }
        /// <summary>
        /// Showing the label disables Next and Have Disk through lbMsg_VisibleChanged, so the user
        /// cannot start another action while a check runs.
        /// </summary>
        public void AddLabelToUI()
        {
            this.lbMsg.Visible = true;
        }
        // non UI code execution
        private void buttonNextExecute()
        {
            // Runs on the thread started by buttonNext_Click. It walks host by host and driver by
            // driver and stops at the first driver that has a bitness marked present but no INF
            // path for it, checking 32 bits before 64 bits within each driver. A failed check
            // reports AllowProceed false and a full pass reports true, both posted to the UI
            // thread.
            try
            {
                // Invoke waits until the label is shown, so the buttons are locked before any
                // check runs.
                this.Invoke(new AddLabel(AddLabelToUI));

                for (int index = 0; index < parameters.HostPropertyList.Count; index++)
                {
                    for (int index1 = 0; index1 < parameters.HostPropertyList[index].Printer_DriverParam.Count; index1++)
                    {
                        // Is32BitDriverPresent was set by BackgroundThread; a null or empty
                        // Inf_Filepath means Have Disk has not yet accepted a 32-bit file for this
                        // driver.
                        if (parameters.HostPropertyList[index].Printer_DriverParam[index1].Is32BitDriverPresent)
                        {
                            if (parameters.HostPropertyList[index].Printer_DriverParam[index1].Inf_Filepath == null ||
                                parameters.HostPropertyList[index].Printer_DriverParam[index1].Inf_Filepath == "")
                            {
                                // The label is hidden before the message box, so the buttons are
                                // usable again once the user dismisses it.
                                this.lbMsg.Invoke(new AddLabel(HideLabelToUI));
                                // The message names the driver and the missing bitness, filled
                                // from DriverName and the 32-bit text in StringResources.
                                string Message = string.Format(StringResources.select_inffile_fo_all_drivers,
                                                               parameters.HostPropertyList[index].Printer_DriverParam[index1].DriverName,
                                                               StringResources.inffile_32bit);
                                // The parent dialog is disabled while the modal box is open and
                                // enabled again after it closes.
                                Form activeform = ((BaseQueueViewUpgradeDlg)this.ParentForm);
                                activeform.Enabled = false;
                                // Right-to-left UI cultures get right-aligned, RTL-reading message
                                // boxes; the culture tested here is the one copied to this thread
                                // in buttonNext_Click.
                                if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft) //bidirection
                                    MessageBox.Show(activeform,
                                                   Message,
                                                   StringResources.driver_upgrade_msg_title, MessageBoxButtons.OK,
                                                   MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                                else
                                    MessageBox.Show(activeform,
                                                   Message,
                                                   StringResources.driver_upgrade_msg_title, MessageBoxButtons.OK,
                                                   MessageBoxIcon.Error);

                                activeform.Enabled = true;
                                //Please select INF File for all Drivers
                                if (((BaseQueueViewUpgradeDlg)this.ParentForm).NextClickExecuted != null)
                                {
                                    // The refusal is reported only when the parent has a
                                    // NextClickExecuted handler; BeginInvoke posts it without this
                                    // thread waiting for the UI.
                                    NextClickEventArgs args = new NextClickEventArgs();
                                    args.AllowProceed = false;
                                    NextClickExecutedDelegate handler = new NextClickExecutedDelegate(buttonNextClickExecuted);
                                    this.BeginInvoke(handler, new object[] { this, args });


                                }
                                // Returns at the first missing INF, so only one message is shown
                                // per Next click.
                                return;

                            }
                        }
                        // The 64-bit check runs for the same driver even when its 32-bit check
                        // passed.
                        if (parameters.HostPropertyList[index].Printer_DriverParam[index1].Is64BitDriverPresent)
                        {
                            // Inf_Filepath64 is the path Have Disk stores when checkForDriver
                            // accepts a file for 64 bits.
                            if (parameters.HostPropertyList[index].Printer_DriverParam[index1].Inf_Filepath64 == null ||
                                parameters.HostPropertyList[index].Printer_DriverParam[index1].Inf_Filepath64 == "")
                            {

                                this.lbMsg.Invoke(new AddLabel(HideLabelToUI));
                                Form activeform = ((BaseQueueViewUpgradeDlg)this.ParentForm);
                                activeform.Enabled = false;
                                string Message = string.Format(StringResources.select_inffile_fo_all_drivers,
                                                                parameters.HostPropertyList[index].Printer_DriverParam[index1].DriverName,
                                                                StringResources.inffile_64bit);

                                if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft) //bidirection
                                    MessageBox.Show(Message,
                                                   StringResources.driver_upgrade_msg_title, MessageBoxButtons.OK,
                                                   MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                                else
                                    MessageBox.Show(Message,
                                                   StringResources.driver_upgrade_msg_title, MessageBoxButtons.OK,
                                                   MessageBoxIcon.Error);

                                activeform.Enabled = true;
                                //Please select INF File for all Drivers
                                if (((BaseQueueViewUpgradeDlg)this.ParentForm).NextClickExecuted != null)
                                {
                                    NextClickEventArgs args = new NextClickEventArgs();
                                    args.AllowProceed = false;
                                    NextClickExecutedDelegate handler = new NextClickExecutedDelegate(buttonNextClickExecuted);
                                    this.BeginInvoke(handler, new object[] { this, args });


                                }
                                return;

                            }
                        }

                    }
                }

                // Every present bitness of every driver has a path, so the label is hidden and
                // proceeding is allowed.
                this.lbMsg.Invoke(new AddLabel(HideLabelToUI));

                if (((BaseQueueViewUpgradeDlg)this.ParentForm).NextClickExecuted != null)
                {
                    NextClickEventArgs args = new NextClickEventArgs();
                    args.AllowProceed = true;
                    NextClickExecutedDelegate handler = new NextClickExecutedDelegate(buttonNextClickExecuted);
                    this.BeginInvoke(handler, new object[] { this, args });

                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged at Debug level and the method ends there.
                logger.Debug("HM printerupgrade from queueview" + "throw excpetion from button execute method" + ex.Message);
            }
        }

        private void buttonNext_Click(Object sender, NextClickEventArgs e)
        {


            // The check runs on a new thread so the Next click returns at once; the result arrives
            // later through BeginInvoke.
            Thread thread = new Thread(new ThreadStart(buttonNextExecute));
            // A new thread does not take these cultures from its creator, so both are copied
            // before Start; the StringResources lookups and the right-to-left test on the worker
            // then match the UI thread.
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            thread.Start();

        }





        /// <summary>
        /// Denotes whether back button should be enabled for this control
        /// </summary>
        public override bool BackButtonEnable
        {
            get
            {
                // The Back button stays disabled while this step is shown.
                return false;
            }
        }


        /// <summary>
        /// Name of the next step in upgrade process
        /// </summary>
        public override Type NextStepType
        {
            get
            {
                // After a successful Next the wizard moves on to QVUpgradeConfirmSetting.
                return typeof(Fenvevo.Host.Applications.PrinterUpgradeWizard.QVGUI.QVUpgradeConfirmSetting);
            }
        }


        /// <summary>
        /// Name of the prev step in upgrade process
        /// </summary>
        public override Type PrevStepType
        {
            get
            {
                // No previous step type is given.
                return null;
            }
        }


        /// <summary>
        /// Linear search of hostPropertyList by host name using culture-sensitive string.CompareTo;
        /// returns the list index or -1. A null HostName throws NullReferenceException because
        /// CompareTo is called on it.
        /// </summary>
        private int FindHostPropertyIndex(string HostName)
        {
            for (int index = 0; index < parameters.hostPropertyList.Count; index++)
            {
                if (HostName.CompareTo(parameters.hostPropertyList[index].HostName) == 0)
                {
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the position of DriverName among the drivers of the host at index, or -1. index
        /// must be a valid host index, as returned by FindHostPropertyIndex or taken just before
        /// appending a host.
        /// </summary>
        private int FindHostProperties(string DriverName, int index)
        {
            for (int index1 = 0; index1 < parameters.hostPropertyList[index].Printer_DriverParam.Count; index1++)
            {
                if (DriverName.CompareTo(parameters.hostPropertyList[index].Printer_DriverParam[index1].DriverName) == 0)
                {
                    return index1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the index of the top-level tree node whose text equals QueueName, or -1;
        /// DisplayTree uses queue names as the top-level node texts.
        /// </summary>
        private int GetQueueNode(string QueueName)
        {
            for (int index = 0; index < treeView_qv_upgrade.Nodes.Count; index++)
            {
                if (treeView_qv_upgrade.Nodes[index].Text.CompareTo(QueueName) == 0)
                {
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Looks under queue node index for a child whose text is DriverName followed by the
        /// version in parentheses, the same text DisplayTree gives driver nodes. For example,
        /// DriverName D and version 2.1 give D(2.1). Any exception, such as an index past the last
        /// queue node, is swallowed and gives -1.
        /// </summary>
        private int GetDriverNode(string DriverName, int index, string version)
        {
            try
            {
                for (int index1 = 0; index1 < treeView_qv_upgrade.Nodes[index].Nodes.Count; index1++)
                {
                    // A null version concatenates as empty, so the text searched for becomes D().
                    string driverVersion = DriverName + "(" + version + ")";
                    if (driverVersion.CompareTo(treeView_qv_upgrade.Nodes[index].Nodes[index1].Text) == 0)
                    {
                        return index1;
                    }
                }
            }
            catch (Exception)
            {
            }
            return -1;
        }

        /// <summary>
        /// Finds the host node under queue node index and driver node DriverIndex. Both indexes
        /// must be valid; unlike GetDriverNode this method catches nothing, so a bad index throws.
        /// </summary>
        private int GetHostNode(string HostName, int index, int DriverIndex)
        {
            for (int index1 = 0; index1 < treeView_qv_upgrade.Nodes[index].Nodes[DriverIndex].Nodes.Count; index1++)
            {
                string NodeName = HostName;
                // A host node whose text carries the StringResources.inf_selected marker is
                // compared against the host name plus a space and the marker, so host A matches
                // either the node A or the node A followed by that marker.
                if (treeView_qv_upgrade.Nodes[index].Nodes[DriverIndex].Nodes[index1].Text.Contains(StringResources.inf_selected))
                {
                    NodeName += " " + StringResources.inf_selected;

                }
                if (treeView_qv_upgrade.Nodes[index].Nodes[DriverIndex].Nodes[index1].Text.CompareTo(NodeName) == 0)
                {
                    return index1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Runs as the LoadingWindow's ProcessDelegate, assigned in QVSelectDriverINF_Load, and
        /// reports through progress.Result, which the Load handler reads after ShowDialog returns.
        /// Every path sets a result and calls CloseProgress before returning.
        /// </summary>
        public void HostAuthorizationProcess(IProgressSender progress)
        {
            // The running thread's UI culture is set to its CurrentCulture before any host is
            // checked.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

            for (int counter = 0; counter < parameters.HostPropertyList.Count; counter++)
            {
                try
                {
                    // Each host is checked separately; an unauthorized host name goes to authcount
                    // and the loop continues with the next host.
                    if (!(puc.IsHostAuthorized(parameters.HostPropertyList[counter].HostName)))
                    {
                        authcount.Add(parameters.HostPropertyList[counter].HostName);
                        logger.Debug("HM printerupgrade from queueview " + "host not authorized" + parameters.HostPropertyList[counter].HostName);

                    }
                }
                catch (NullReferenceException)
                {
                    // A NullReferenceException stops the checks and sets Failed, which stays the
                    // final result.
                    progress.Result = AuthorizationResult.Failed;
                    progress.CloseProgress();

                    return;
                }

            }

            // For three hosts with one unauthorized, authcount holds 1 entry, fewer than 3, which
            // gives AccessDenied; all three unauthorized give AccessDeniedToAll; none unauthorized
            // gives Success.
            if (authcount.Count > 0)
            {
                string host_auth = "";
                for (int hostAuthcount = 0; hostAuthcount < authcount.Count; hostAuthcount++)
                {
                    host_auth = host_auth + " " + authcount[hostAuthcount];
                }

                if (authcount.Count == parameters.HostPropertyList.Count)
                {
                    progress.Result = AuthorizationResult.AccessDeniedToAll;
                    progress.CloseProgress();

                    return;
                }

                else
                {
                    progress.Result = AuthorizationResult.AccessDenied;
                    progress.CloseProgress();

                    return;
                }

            }

            // Reached only when authcount is empty.
            progress.Result = AuthorizationResult.Success;
            progress.CloseProgress();

        }

        private void QVSelectDriverINF_Load(object sender, EventArgs e)
        {
            try
            {
                // The whole setup is posted with BeginInvoke, so it runs on the UI thread after
                // the Load handler has returned rather than inside it.
                this.BeginInvoke(new MethodInvoker(delegate()
                {


                    List<Fenvevo.Host.Data.HostInfoData.QueueValue> QueueList = new List<Fenvevo.Host.Data.HostInfoData.QueueValue>();
                    // The empty list created above is replaced by the queues HostInfoManager
                    // reports as selected.
                    QueueList = HostInfoManager.Instance.GetSelectedQueues();

                    // Grouping and authorization run only while HostPropertyList is empty, so a
                    // list that is already filled is used as it is.
                    if (parameters.HostPropertyList.Count == 0)
                    {
                        try
                        {
                            // Groups queues by host and then by driver name. For example, queues
                            // Q1 and Q2 on host A with driver D, and Q3 on host B with driver D,
                            // give host A with driver D holding Q1 and Q2, and host B with driver
                            // D holding Q3.
                            for (int setupInfIndex = 0; setupInfIndex < QueueList.Count; setupInfIndex++)
                            {
                                int indexForHost = FindHostPropertyIndex(QueueList[setupInfIndex].HostName);
                                if (indexForHost < 0)
                                {
                                    // The index is taken before Add, so it points at the entry
                                    // about to be appended.
                                    indexForHost = parameters.HostPropertyList.Count;
                                    parameters.HostPropertyList.Add(new HostProperties(QueueList[setupInfIndex].HostName));
                                    logger.Debug("HM printerupgrade from queueview " + "selection part" + QueueList[setupInfIndex].HostName);


                                }
                                int indexfornode = FindHostProperties(QueueList[setupInfIndex].DriverName,
                                                                      indexForHost);
                                if (indexfornode == -1)
                                {
                                    PrinterDriverParam newPrinterDriverParam = new PrinterDriverParam();
                                    newPrinterDriverParam.DriverName = QueueList[setupInfIndex].DriverName;
                                    newPrinterDriverParam.QueueList.Add(QueueList[setupInfIndex].QueueName);
                                    indexfornode = parameters.HostPropertyList[indexForHost].Printer_DriverParam.Count;
                                    parameters.HostPropertyList[indexForHost].Printer_DriverParam.Add(newPrinterDriverParam);
                                    logger.Debug("HM printerupgrade from queueview " + "selection part" + QueueList[setupInfIndex].QueueName + "  " + newPrinterDriverParam.DriverName);



                                }
                                else
                                {
                                    logger.Debug("HM printerupgrade from queueview " + "else selection part" + QueueList[setupInfIndex].QueueName);
                                    // An existing host and driver pair only gains the queue name.
                                    parameters.hostPropertyList[indexForHost].Printer_DriverParam[indexfornode].QueueList.Add(QueueList[setupInfIndex].QueueName);
                                }
                            }


                            // A modal LoadingWindow runs HostAuthorizationProcess with a marquee
                            // bar and no cancel; the parent dialog is disabled while it is open.
                            LoadingWindow _loadingWindow = new LoadingWindow();
                            try
                            {

                                _loadingWindow.SetWindowCaption(LocalizeManager.GetLocalized("authorization"));
                                _loadingWindow.SetHeaderText(StringResources.wait_while_host_authorizing);
                                _loadingWindow.EnanleCancel = false;
                                _loadingWindow.ProcessDelegate = new ProgressRoutineDelegate(HostAuthorizationProcess);
                                _loadingWindow.SetProgressType(ProgressBarStyle.Marquee);
                                // The string holds no ';', so the split gives a one-element column
                                // array.
                                string cols = "MsProgressColumns";
                                _loadingWindow.SetColumns(cols.Split(';'));
                                Form activeform = ((BaseQueueViewUpgradeDlg)this.ParentForm);
                                activeform.Enabled = false;
                                _loadingWindow.ShowDialog();
                                activeform.Enabled = true;
                                // With no result the wizard closes without a message.
                                if (_loadingWindow.Result == null)
                                {
                                    Form activeformx = ((BaseQueueViewUpgradeDlg)this.ParentForm);
                                    activeformx.Close();

                                    return;
                                }
                                // AccessDenied, where only some hosts failed, shows the
                                // access-denied message first and then closes the wizard.
                                if ((_loadingWindow.Result != null) && (((AuthorizationResult)_loadingWindow.Result) == AuthorizationResult.AccessDenied))
                                {


                                    activeform.Enabled = false;
                                    if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft) //bidirection
                                        MessageBox.Show(LocalizeManager.GetLocalized("acess_denied"),
                                                    WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                                    else
                                        MessageBox.Show(LocalizeManager.GetLocalized("acess_denied"),
                                                     WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK,
                                                     MessageBoxIcon.Error);
                                    Form activeformx = ((BaseQueueViewUpgradeDlg)this.ParentForm);
                                    activeformx.Close();
                                    return;
                                }
                                else if ((_loadingWindow.Result != null) && (((AuthorizationResult)_loadingWindow.Result) == AuthorizationResult.AccessDeniedToAll))
                                {
                                    // When every host is denied, the wizard is closed first and
                                    // the message is shown afterwards.
                                    activeform.Enabled = false;
                                    Form activeformx = ((BaseQueueViewUpgradeDlg)this.ParentForm);
                                    activeformx.Close();
                                    if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft) //bidirection
                                        MessageBox.Show(StringResources.access_denied_to_all,
                                                    WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                                    else
                                        MessageBox.Show(StringResources.access_denied_to_all,
                                                    WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error);

                                    return;
                                }

                                else if ((_loadingWindow.Result != null) && (((AuthorizationResult)_loadingWindow.Result) == AuthorizationResult.Failed))
                                {
                                    // Failed, which HostAuthorizationProcess sets when its loop
                                    // hits a NullReferenceException, closes the wizard without a
                                    // message. Success matches none of these branches and falls
                                    // through to the tree loading below.
                                    Form activeformx = ((BaseQueueViewUpgradeDlg)this.ParentForm);
                                    activeformx.Close();
                                    return;
                                }

                            }
                            catch (NullReferenceException)
                            {

                                // A NullReferenceException during the authorization dialog hides
                                // the label and closes both the progress window and the wizard.
                                this.lbMsg.Visible = false;
                                _loadingWindow.CloseProgress();
                                Form activeformx = ((BaseQueueViewUpgradeDlg)this.ParentForm);
                                activeformx.Close();
                                return;
                            }

                        }


                        catch (NullReferenceException ex)
                        {
                            // A NullReferenceException in the grouping loop is logged, and
                            // execution continues to the tree loading below.
                            logger.Debug("HM printerupgrade from queueviewthrow excpetion from ddisplaytree "+ex.Message);

                        }

                    }



                    // Showing the label locks Next and Have Disk until DisplayTree hides it once
                    // the tree is ready.
                    this.lbMsg.Visible = true;
                    try
                    {
                        Thread patheThread;
                       
                        // Driver discovery runs on a new thread so the UI stays responsive; on
                        // success it ends by invoking DisplayTree on the UI thread.
                        patheThread = new Thread(new ThreadStart(BackgroundThread));
                        patheThread.Start();
                    }
                    catch (Exception)
                    {
                    }
                    // DisplayTree sets NotSupported_Driver when a queue uses a NonDRADEVIODriver.
                    // When the flag is already set, the step shows the message and closes the
                    // wizard.
                    if (parameters.NotSupported_Driver == true)
                    {

                        this.lbMsg.Visible = false;

                        ShowNotSupportedErrorMessage();

                        Form activeform = ((BaseQueueViewUpgradeDlg)this.ParentForm);
                        activeform.Close();
                    }
                }));


            }
            catch (Exception ex)
            {
                // Only exceptions from BeginInvoke itself reach this handler; the posted delegate
                // runs later, outside this try block.
                logger.Debug("HM printerupgrade from queueviewthrow excpetion from ddisplaytree "+ex.Message);
                
            }


        }
        /// <summary>
        /// Runs on the thread started by the Load handler. For each host it fetches the 32-bit and
        /// 64-bit driver lists and the host's bitness, drops hosts that lack drivers for their own
        /// bitness, and fills each driver entry's version, category, presence flags and INF driver
        /// versions. A dropped host, an empty host list, or a driver missing for its host's bitness
        /// shows ShowErrorMessage and closes the wizard; otherwise DisplayTree is invoked.
        /// </summary>
        public void BackgroundThread()
        {


            try
            {
                bool isIgenoreSupportedSystem = false;
                for (int h = 0; h < parameters.HostPropertyList.Count; h++)
                {
                    DriverList driverList = puc.DriverList(parameters.HostPropertyList[h].HostName, StringResources.x_thirtytwo_bit);
                    DriverList driverlist64 = puc.DriverList(parameters.HostPropertyList[h].HostName, StringResources.x_sixtyfour_bit);
                    // In the tests below, Bit_Type true means puc.Ishost32bit reported a 32-bit
                    // host and false means a 64-bit host.
                    parameters.HostPropertyList[h].Bit_Type = puc.Ishost32bit(parameters.hostPropertyList[h].HostName);
                    // A host with no drivers of its own bitness is removed and flagged, and h is
                    // decremented so the host that slides into this index is not skipped. For
                    // hosts A, B and C with B removed at h = 1, h goes back to 0, and the loop
                    // increment brings it to 1, which now holds C.
                    if (parameters.hostPropertyList[h].Bit_Type == true && driverList.Count == 0)
                    {
                        isIgenoreSupportedSystem = true;
                        parameters.hostPropertyList.Remove(parameters.hostPropertyList[h]);
                        h--;
                        continue;
                    }
                    else if (parameters.hostPropertyList[h].Bit_Type == false && driverlist64.Count == 0)
                    {
                        isIgenoreSupportedSystem = true;
                        parameters.hostPropertyList.Remove(parameters.hostPropertyList[h]);
                        h--;
                        continue;
                    }

                    // For each driver entry on the host, the first name match in the 32-bit list
                    // and then the first in the 64-bit list set the presence flags.
                    for (int index = 0; index < parameters.HostPropertyList[h].Printer_DriverParam.Count; index++)
                    {

                        for (int driverIndex = 0; driverIndex < driverList.Count; driverIndex++)
                        {
                            if (driverList[driverIndex].DriverName == parameters.HostPropertyList[h].Printer_DriverParam[index].DriverName)
                            {
                                // Version and category are filled only while the version is still
                                // empty, so the first list that matches wins, and the 32-bit list
                                // is read first.
                                if (parameters.HostPropertyList[h].Printer_DriverParam[index].Driver_Version == "" || parameters.HostPropertyList[h].Printer_DriverParam[index].Driver_Version == null)
                                {
                                    parameters.HostPropertyList[h].Printer_DriverParam[index].Driver_Version = driverList[driverIndex].DisplayVersion;
                                    parameters.HostPropertyList[h].Printer_DriverParam[index].DriverCategory = driverList[driverIndex].DriverCategory;
                                    
                                }
                                // On a 64-bit host, drivers of the IndustrySpecificPlatform,
                                // IndustryStandardPlatform or DRADEVIOCommonDriverPS3 categories
                                // are marked as having no 32-bit driver even when the name is
                                // found.
                                if (!parameters.hostPropertyList[h].Bit_Type)
                                {
                                    if (parameters.HostPropertyList[h].Printer_DriverParam[index].DriverCategory == HostController.HostController.EDriverCategory.IndustrySpecificPlatform
                                        || parameters.HostPropertyList[h].Printer_DriverParam[index].DriverCategory == HostController.HostController.EDriverCategory.IndustryStandardPlatform
                                        || parameters.HostPropertyList[h].Printer_DriverParam[index].DriverCategory == HostController.HostController.EDriverCategory.DRADEVIOCommonDriverPS3)
                                    {
                                        parameters.HostPropertyList[h].Printer_DriverParam[index].Is32BitDriverPresent = false;
                                        break;
                                    }
                                }


                                // Any other name match marks the 32-bit driver present and records
                                // its INF version; break stops at the first match.
                                parameters.HostPropertyList[h].Printer_DriverParam[index].Is32BitDriverPresent = true;
                                parameters.HostPropertyList[h].Printer_DriverParam[index].INF_Driver_Version32bit = driverList[driverIndex].Version; 
                                break;
                            }
                        }

                        // If no name matches in a list, the presence flag for that bitness keeps
                        // the value it already had.
                        for (int driverIndex = 0; driverIndex < driverlist64.Count; driverIndex++)
                        {
                            if (driverlist64[driverIndex].DriverName == parameters.HostPropertyList[h].Printer_DriverParam[index].DriverName)
                            {
                                if (parameters.HostPropertyList[h].Printer_DriverParam[index].Driver_Version == "" || parameters.HostPropertyList[h].Printer_DriverParam[index].Driver_Version == null)
                                {
                                    parameters.HostPropertyList[h].Printer_DriverParam[index].Driver_Version = driverlist64[driverIndex].DisplayVersion;
                                    parameters.HostPropertyList[h].Printer_DriverParam[index].DriverCategory = driverlist64[driverIndex].DriverCategory;
                                }
                                if (parameters.hostPropertyList[h].Bit_Type)
                                {
                                    // Bit_Type is already true here, so this test always passes.
                                    // Of the three categories, only IndustryStandardPlatform and
                                    // DRADEVIOCommonDriverPS3 mark the 64-bit driver absent on a
                                    // 32-bit host.
                                    if (parameters.HostPropertyList[h].Printer_DriverParam[index].DriverCategory == HostController.HostController.EDriverCategory.IndustrySpecificPlatform
                                        || parameters.hostPropertyList[h].Bit_Type == true)
                                    {

                                        if (parameters.HostPropertyList[h].Printer_DriverParam[index].DriverCategory == HostController.HostController.EDriverCategory.IndustryStandardPlatform
                                    || parameters.HostPropertyList[h].Printer_DriverParam[index].DriverCategory == HostController.HostController.EDriverCategory.DRADEVIOCommonDriverPS3)
                                        {
                                            parameters.HostPropertyList[h].Printer_DriverParam[index].Is64BitDriverPresent = false;
                                            break;
                                        }
                                    }
                                }

                                // A 64-bit name match not stopped above marks the 64-bit driver
                                // present and records its INF version.
                                parameters.HostPropertyList[h].Printer_DriverParam[index].Is64BitDriverPresent = true;
                                parameters.HostPropertyList[h].Printer_DriverParam[index].INF_Driver_Version64bit = driverlist64[driverIndex].Version;
                                break;
                            }
                        }

                        // A driver that lacks a driver for its host's own bitness ends the whole
                        // run: the error is shown, the wizard closes, and no tree is drawn.
                        if (parameters.hostPropertyList[h].Bit_Type == true && parameters.HostPropertyList[h].Printer_DriverParam[index].Is32BitDriverPresent == false)
                        {

                            Form activeform = ((BaseQueueViewUpgradeDlg)this.ParentForm);
                            activeform.Enabled = false;
                            ShowErrorMessage();
                            activeform.Close();
                            return;
                        }

                        else if (parameters.hostPropertyList[h].Bit_Type == false && parameters.HostPropertyList[h].Printer_DriverParam[index].Is64BitDriverPresent == false)
                        {
                            Form activeform = ((BaseQueueViewUpgradeDlg)this.ParentForm);
                            activeform.Enabled = false;
                            ShowErrorMessage();
                            activeform.Close();
                            return;
                        }
                    }
                }


                // Every host was removed, so nothing is left to upgrade.
                if (parameters.hostPropertyList.Count == 0)
                {
                    Form activeform = ((BaseQueueViewUpgradeDlg)this.ParentForm);
                    activeform.Enabled = false;
                    ShowErrorMessage();


                    activeform.Close();
                    return;
                }

                // Removing even one host ends the step with the error, even when other hosts
                // remain.
                if (isIgenoreSupportedSystem)
                {
                    Form activeform = ((BaseQueueViewUpgradeDlg)this.ParentForm);
                    activeform.Enabled = false;
                    ShowErrorMessage();

                    activeform.Close();
                    return;
                }


                // Invoke blocks this thread until DisplayTree has run on the UI thread.
                this.Invoke(new InvokeProgressDelegate(DisplayTree));

            }
            catch (Exception ex)
            {
                // On an exception the error path is posted to the UI thread only if the control
                // still has a window handle and is not disposed, because BeginInvoke needs a live
                // handle.
                logger.Debug("HM printerupgrade from queueview " + "throw excpetion from background thread " + ex.Message);
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        Form activeform = this.ParentForm;
                        // The control may already be detached from its form, in which case nothing
                        // more is done.
                        if (activeform == null) return;
                        activeform.Enabled = false;
                        ShowErrorMessage();
                        activeform.Close();
                    }));
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread through Invoke from BackgroundThread. It builds four levels: queue
        /// name, then driver name with the version in parentheses, then host name, then bitness
        /// nodes that each hold an INF path. A queue shared by several hosts gets one top-level
        /// node, and a driver with the same name and version under it gets one driver node with one
        /// host child per host.
        /// </summary>
        public void DisplayTree()
        {
            for (int i = 0; i < parameters.HostPropertyList.Count; i++)
            {
                try
                {
                    for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                    {
                        for (int k = 0; k < parameters.HostPropertyList[i].Printer_DriverParam[j].QueueList.Count; k++)
                        {
                            // Queue nodes are looked up by their text, so queues with equal names
                            // on different hosts share a node.
                            int n = GetQueueNode(parameters.hostPropertyList[i].Printer_DriverParam[j].QueueList[k]);

                            // The queue has no node yet, so its full branch is created.
                            if (n == -1)
                            {

                                TreeNode tree_queueName = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].QueueList[k]) ;
                                treeView_qv_upgrade.Nodes.Add(tree_queueName);

                                TreeNode tree_driverName = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName + "(" + parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version + ")");
                                tree_queueName.Nodes.Add(tree_driverName);

                                // A NonDRADEVIODriver ends the step: the flag is set for the Load
                                // handler and the wizard closes. This check is made only when the
                                // queue node is new.
                                if (parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.NonDRADEVIODriver)
                                {
                                    this.lbMsg.Visible = false;
                                    ShowNotSupportedErrorMessage();
                                    Form activeform = ((BaseQueueViewUpgradeDlg)this.ParentForm);
                                    activeform.Close();
                                    parameters.NotSupported_Driver = true;
                                    return;
                                }

                                TreeNode tree_host = new TreeNode(parameters.hostPropertyList[i].HostName);
                                tree_driverName.Nodes.Add(tree_host);

                                // Bitness nodes appear only for INF paths that are already set;
                                // otherwise Have Disk adds them later.
                                if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath != null)
                                {
                                    TreeNode tree_inf32 = new TreeNode(StringResources.x_thirtytwo_bit);
                                    tree_host.Nodes.Add(tree_inf32);

                                    TreeNode tree_inffilepath = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);
                                    tree_inf32.Nodes.Add(tree_inffilepath);

                                }
                                if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 != null)
                                {
                                    TreeNode tree_inf64 = new TreeNode(StringResources.x_sixtyfour_bit);
                                    tree_host.Nodes.Add(tree_inf64);

                                    TreeNode tree_inffilepath64 = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64);
                                    tree_inf64.Nodes.Add(tree_inffilepath64);
                                }



                            }
                            else
                            {
                                // The queue node exists: the driver(version) node is looked up
                                // under it, and a full driver branch is added if it is absent.
                                int DriverIndex = GetDriverNode(parameters.hostPropertyList[i].Printer_DriverParam[j].DriverName, n, parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version);
                                if (DriverIndex == -1)
                                {
                                    TreeNode tree_driverName = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName + "(" + parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version + ")");
                                    treeView_qv_upgrade.Nodes[n].Nodes.Add(tree_driverName);

                                    TreeNode tree_host = new TreeNode(parameters.hostPropertyList[i].HostName);
                                    tree_driverName.Nodes.Add(tree_host);

                                    if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath != null)
                                    {
                                        TreeNode tree_inf32 = new TreeNode(StringResources.x_thirtytwo_bit);
                                        tree_host.Nodes.Add(tree_inf32);


                                        TreeNode tree_inffilepath = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);
                                        tree_inf32.Nodes.Add(tree_inffilepath);
                                    }

                                    if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 != null)
                                    {
                                        TreeNode tree_inf64 = new TreeNode(StringResources.x_sixtyfour_bit);
                                        tree_host.Nodes.Add(tree_inf64);


                                        TreeNode tree_inffilepath64 = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64);
                                        tree_inf64.Nodes.Add(tree_inffilepath64);
                                    }
                                }
                                else
                                {
                                    // The queue and driver nodes both exist, so only a host node
                                    // is added. It gets a single bitness node chosen by Bit_Type,
                                    // 32-bit for a 32-bit host and 64-bit otherwise, and only when
                                    // that path is set.
                                    TreeNode tree_host = new TreeNode(parameters.hostPropertyList[i].HostName);
                                    treeView_qv_upgrade.Nodes[n].Nodes[DriverIndex].Nodes.Add(tree_host);
                                    if (parameters.HostPropertyList[i].Bit_Type == true)
                                    {
                                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath != null)
                                        {
                                            TreeNode tree_inf32 = new TreeNode(StringResources.x_thirtytwo_bit);
                                            tree_host.Nodes.Add(tree_inf32);


                                            TreeNode tree_inffilepath = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);
                                            tree_inf32.Nodes.Add(tree_inffilepath);
                                        }
                                    }


                                    else if (parameters.HostPropertyList[i].Bit_Type == false)
                                    {
                                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 != null)
                                        {
                                            TreeNode tree_inf64 = new TreeNode(StringResources.x_sixtyfour_bit);
                                            tree_host.Nodes.Add(tree_inf64);


                                            TreeNode tree_inffilepath64 = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64);
                                            tree_inf64.Nodes.Add(tree_inffilepath64);
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                catch (NullReferenceException ex)
                {
                    // A NullReferenceException for one host is shown in a message box, and the
                    // loop moves on to the next host.
                    MessageBox.Show(ex.Message);
                }
            }
            // Hiding the label runs lbMsg_VisibleChanged, which re-enables Next and Have Disk;
            // focus then goes to Next if it is enabled, otherwise to Have Disk.
            treeView_qv_upgrade.ExpandAll();
            this.lbMsg.Visible = false;
            // The parent form must hold a direct child control named buttonNext; the string
            // indexer returns null when there is none.
            ControlCollection cc = this.ParentForm.Controls;
            if (cc["buttonNext"].Enabled)
            {
                cc["buttonNext"].Select();
            }
            else
            {
                this.button_havedisk.Select();
            }
        }

        /// <summary>
        /// Under the host node at qnodes[snc].Nodes[driverindex].Nodes[hostindex], each child whose
        /// text equals bittype receives path. The text of its first child is overwritten if it has
        /// one; otherwise a new node is added. If no child has that text, nothing changes.
        /// </summary>
        public void FindNode(String path, string bittype, TreeNodeCollection qnodes, int snc, int driverindex, int hostindex)
        {
            for (int bitnode = 0; bitnode < qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes.Count; bitnode++)
            {
                if (qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes[bitnode].Text == bittype)
                {
                    if (qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes[bitnode].Nodes.Count != 0)
                    {
                        qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes[bitnode].Nodes[0].Text = path;

                    }
                    else
                    {
                        qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes[bitnode].Nodes.Add(path);
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick one INF file through HaveDiskDlg and offers it to every driver entry
        /// of every host. For each bitness a driver has present, puc.checkForDriver decides whether
        /// the file is accepted; accepted paths are stored in Inf_Filepath or Inf_Filepath64 and
        /// shown in the tree. If no entry accepts the file, an error message is shown.
        /// </summary>
        private void button_havedisk_Click(object sender, EventArgs e)
        {
            bool selected_file = false;
            try
            {
                HaveDiskDlg open_file = new HaveDiskDlg();
                DialogResult result = open_file.ShowDialog();

                // Cancelling or closing the dialog ends the click without a message.
                if (result != DialogResult.OK)
                {
                    return;
                }

                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {
                    for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                    {



                        string env = "";
                        string version = "";

                        bool bFlag = false, bFlag64 = false;
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is32BitDriverPresent == true)
                        {


                            // The file's environment and its version on this host are computed
                            // again for each driver entry.
                            HostController.HostController.EEnvironment Env = puc.checkDriverType(open_file.FilePath);
                            env = puc.checkVersion(open_file.FilePath, parameters.HostPropertyList[i].HostName);


                            // Three categories get Driver_Bit_Type none and other drivers get the
                            // 32-bit text. When both bitnesses are present, the 64-bit branch
                            // below runs later and overwrites this value.
                            if (parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.IndustrySpecificPlatform
                                    || parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.IndustryStandardPlatform
                                    || parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.DRADEVIOCommonDriverPS3)
                            {
                                parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Bit_Type = "none";
                            }
                            else
                            {
                                parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Bit_Type = StringResources.x_thirtytwo_bit;
                            }

                            // parseAndconvert turns the version string into an int array, which
                            // checkForDriver takes together with the host index, environment,
                            // driver name and file path; its boolean result decides acceptance.
                            int[] n = puc.parseAndconvert(env);

                            bFlag = puc.checkForDriver(i, Env, parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, n, parameters, open_file.FilePath);
                            // Logs the inputs given to checkForDriver at Debug level.
                            logger.Debug("HM printerupgrade from queueviewthrow excpetion from ddisplaytree " + " ---- 32 check driver called "
                                + i.ToString() + "  " + j.ToString() + "  " + Env.ToString()
                                + "  " + parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName + "  " + n.ToString() + "  " + open_file.FilePath
                                + "  " + parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory);
                        }
                        // The same steps run for 64 bits, with the result of checkVersion kept in
                        // version rather than env.
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is64BitDriverPresent == true)
                        {

                            HostController.HostController.EEnvironment Env = puc.checkDriverType(open_file.FilePath);
                            version = puc.checkVersion(open_file.FilePath, parameters.HostPropertyList[i].HostName);


                            if (parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.IndustrySpecificPlatform || parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.IndustryStandardPlatform ||
                                    parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.DRADEVIOCommonDriverPS3)
                            {
                                parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Bit_Type = "none";
                            }
                            else
                            {
                                parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Bit_Type = StringResources.x_sixtyfour_bit;
                            }

                            int[] n = puc.parseAndconvert(version);

                            bFlag64 = puc.checkForDriver(i, Env, parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, n, parameters, open_file.FilePath);
                            logger.Debug("HM printerupgrade from queueviewthrow excpetion from ddisplaytree " + " ---- ---- 64 check driver called   "
                                + i.ToString() + "  " + j.ToString() + "  " + Env.ToString()
                                + "  " + parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName + "  " + n.ToString() + "  " + open_file.FilePath
                                + "  " + parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory);
                        }


                        // An accepted file replaces any earlier path for that bitness; a rejected
                        // file leaves the previous path in place.
                        if (bFlag == true)
                        {
                            parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath = open_file.FilePath;
                        }
                        if (bFlag64 == true)
                        {
                            parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 = open_file.FilePath;
                        }


                        // With both bitnesses present, each accepted one is shown in the tree;
                        // with only one present, only that one is considered.
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is32BitDriverPresent == true)
                        {
                            if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is64BitDriverPresent == true)
                            {
                                if (bFlag == true)
                                {

                                    // Every queue node is searched, because the same driver and
                                    // host can sit under several queues, and each match is
                                    // updated.
                                    TreeNodeCollection qnodes = treeView_qv_upgrade.Nodes;
                                    for (int snc = 0; snc < qnodes.Count; snc++)
                                    {
                                        // Queues without this driver(version) node give -1 and are
                                        // skipped.
                                        int driverindex = GetDriverNode(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, snc, parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version);
                                        if (driverindex != -1)
                                        {
                                            // A host node carrying the inf_selected marker still
                                            // matches through GetHostNode.
                                            int hostindex = GetHostNode(parameters.HostPropertyList[i].HostName, snc, driverindex);
                                            if (hostindex != -1)
                                            {

                                                // A host node without children gets both bitness
                                                // nodes, 32-bit first, and the path goes under index
                                                // 0, which is the 32-bit node; otherwise FindNode
                                                // replaces or adds the path under the existing
                                                // 32-bit node.
                                                if (qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes.Count == 0)
                                                {
                                                    qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes.Add
                                                        (StringResources.x_thirtytwo_bit);
                                                    qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes.Add
                                                        (StringResources.x_sixtyfour_bit);
                                                    qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes[0].Nodes.Add(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);

                                                }
                                                else
                                                {
                                                    FindNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath, StringResources.x_thirtytwo_bit, qnodes, snc, driverindex, hostindex);
                                                }

                                                treeView_qv_upgrade.ExpandAll();


                                            }


                                        }


                                    }

                                    // Set after the loop whether or not any tree node matched; it
                                    // records that the file was accepted.
                                    selected_file = true;


                                }
                                // Checked independently of bFlag, so one file can be recorded for
                                // both bitnesses.
                                if (bFlag64 == true)
                                {
                                    TreeNodeCollection qnodes = treeView_qv_upgrade.Nodes;
                                    for (int snc = 0; snc < qnodes.Count; snc++)
                                    {
                                        int driverindex = GetDriverNode(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, snc, parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version);
                                        if (driverindex != -1)
                                        {
                                            int hostindex = GetHostNode(parameters.HostPropertyList[i].HostName, snc, driverindex);
                                            if (hostindex != -1)
                                            {

                                                // Here the 64-bit node is added first, so index 0 is
                                                // the 64-bit node that receives the path.
                                                if (qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes.Count == 0)
                                                {
                                                    qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes.Add
                                                        (StringResources.x_sixtyfour_bit);
                                                    qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes.Add
                                                        (StringResources.x_thirtytwo_bit);
                                                    qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes[0].Nodes.Add(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64);
                                                }
                                                else
                                                {
                                                    FindNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64, StringResources.x_sixtyfour_bit, qnodes, snc, driverindex, hostindex);
                                                }


                                                treeView_qv_upgrade.ExpandAll();
                                            }

                                        }


                                    }

                                    selected_file = true;


                                }
                            }

                            else if (bFlag == true)
                            {

                                TreeNodeCollection qnodes = treeView_qv_upgrade.Nodes;
                                for (int snc = 0; snc < qnodes.Count; snc++)
                                {
                                    int driverindex = GetDriverNode(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, snc, parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version);
                                    if (driverindex != -1)
                                    {
                                        int hostindex = GetHostNode(parameters.HostPropertyList[i].HostName, snc, driverindex);
                                        if (hostindex != -1)
                                        {

                                            // Only a 32-bit driver is present, so only the 32-bit
                                            // node is created.
                                            if (qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes.Count == 0)
                                            {
                                                qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes.Add
                                                    (StringResources.x_thirtytwo_bit);

                                                qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes[0].Nodes.Add(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);

                                            }
                                            else
                                            {
                                                FindNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath, StringResources.x_thirtytwo_bit, qnodes, snc, driverindex, hostindex);
                                            }

                                            treeView_qv_upgrade.ExpandAll();
                                        }

                                    }


                                }

                                selected_file = true;


                            }

                        }

                        else if (bFlag64 == true)
                        {
                            // Only the 64-bit driver is present; bFlag is false here because
                            // checkForDriver was never called for 32 bits.
                            TreeNodeCollection qnodes = treeView_qv_upgrade.Nodes;
                            for (int snc = 0; snc < qnodes.Count; snc++)
                            {
                                int driverindex = GetDriverNode(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, snc, parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version);
                                if (driverindex != -1)
                                {
                                    int hostindex = GetHostNode(parameters.HostPropertyList[i].HostName, snc, driverindex);
                                    if (hostindex != -1)
                                    {

                                        if (qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes.Count == 0)
                                        {
                                            qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes.Add
                                                (StringResources.x_sixtyfour_bit);

                                            qnodes[snc].Nodes[driverindex].Nodes[hostindex].Nodes[0].Nodes.Add(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64);

                                        }
                                        else
                                        {
                                            FindNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64, StringResources.x_sixtyfour_bit, qnodes, snc, driverindex, hostindex);
                                        }

                                        treeView_qv_upgrade.ExpandAll();
                                    }


                                }


                            }

                            selected_file = true;


                        }


                    }
                }
            }
            catch (Exception)
            {
            }
            // Also reached after an exception in the loop, which is swallowed; if nothing was
            // accepted before it, this message still appears.
            if (selected_file == false)
            {
                if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft) //bidirection
                    MessageBox.Show(StringResources.inf_lowerversion_compared_prev_file,
                                                 StringResources.driver_upgrade_msg_title, MessageBoxButtons.OK,
                                                 MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                else
                    MessageBox.Show(StringResources.inf_lowerversion_compared_prev_file,
                                                 StringResources.driver_upgrade_msg_title, MessageBoxButtons.OK,
                                                 MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Keeps Next and Have Disk in step with the busy label: both are disabled while lbMsg is
        /// visible and enabled when it is hidden. Every show or hide of lbMsg in this class
        /// therefore also locks or unlocks these buttons, and a parent with no buttonNext child
        /// makes the lookup return null.
        /// </summary>
        private void lbMsg_VisibleChanged(object sender, EventArgs e)
        {
            ControlCollection cc = this.ParentForm.Controls;
            if (this.lbMsg.Visible)
            {
                cc["buttonNext"].Enabled = false;
                this.button_havedisk.Enabled = false;
            }
            else
            {
                cc["buttonNext"].Enabled = true;
                this.button_havedisk.Enabled = true;
            }
        }
    }
}
