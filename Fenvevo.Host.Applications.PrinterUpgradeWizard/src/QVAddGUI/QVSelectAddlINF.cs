/*
 * Collects INF files for extra printer drivers in a wizard step and checks that every driver on
 * every host has one before the wizard moves on. On load it groups the selected queues by host and
 * driver, runs a host authorization check in a modal progress window, and then starts a worker
 * thread. That thread asks each host for its 32-bit and 64-bit driver lists, records what it finds
 * in the shared parameters, and then marshals DisplayTree onto the UI thread to draw a queue,
 * driver, host and INF tree. Have Disk writes INF paths into both the parameters and the tree.
 * Next checks the paths on another thread and reports back to the parent dialog. The lbMsg label's
 * visibility enables or disables the Next and Have Disk buttons, so showing or hiding it controls
 * when the user can act.
 */
using System;
using System.IO;
using System.Data;
using Fenvevo.Host.HostController;
using System.Collections;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Core.Workbench;
using System.Resources;
using System.Threading;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
using System.Collections.Generic;
using System.Windows.Forms;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Host.Applications.HostInfo;
using System.Timers;
using log4net;


namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.QVAddGUI
{
    /// <summary>
    /// A wizard page hosted by a BaseQVAddlDlg parent; several methods cast ParentForm to that type
    /// and use its Close, Enabled and NextClickExecuted members. All data lives in the inherited
    /// parameters.HostPropertyList, a list of hosts that each hold PrinterDriverParam entries with
    /// driver name, queue names, INF path and bit flags.
    /// </summary>
    internal class QVSelectAddlINF : PrinterUpgradeControl
    {
        /// <summary>
        /// Holds designer components; Dispose releases them when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView treeView_qv_addl;
        private System.Windows.Forms.Button button_havedisk;
        /// <summary>
        /// Busy label; its VisibleChanged handler disables Next and Have Disk while it is shown and
        /// enables them again when it is hidden.
        /// </summary>
        private System.Windows.Forms.Label lbMsg;
        private ListView temp_drvlst = new ListView();
        private ILog logger = LogManager.GetLogger("fenvevo.log");
        /// <summary>
        /// Names of hosts that failed the authorization check in HostAuthorizationProcess; its
        /// count, compared with the host count, decides between partial and no authority.
        /// </summary>
        private List<string> authcount = new List<string>();

        /// <summary>
        /// Parameterless delegate types used with Invoke and BeginInvoke to run label and tree
        /// updates on the UI thread from worker threads. ShowLabel is also used to wrap
        /// HideLoading.
        /// </summary>
        public delegate void AddLabel();
        public delegate void HideLabel();
        public delegate void InvokeProgressDelegate();
        /// <summary>
        /// Matches buttonNextClickExecuted, so a worker thread can post the result of the Next
        /// check back to the UI thread.
        /// </summary>
        private delegate void NextClickExecutedDelegate(object sender, NextClickEventArgs args);
        public delegate void ShowLabel();


        /// <summary>
        /// Wires the base wizard's NextClick and BackClick events to this page's handlers; the
        /// designer wires Load, Have Disk and label visibility.
        /// </summary>
        public QVSelectAddlINF()
        {
            InitializeComponent();
            NextClick += new EventHandler<NextClickEventArgs>(buttonNext_Click);
            BackClick += new EventHandler<EventArgs>(buttonBack_Click);
        }

        /// <summary>
        /// Does nothing; BackButtonEnable returns false and PrevStepType is null, so this page
        /// offers no backward step.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            return;
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke and passes the Next result, with its
        /// AllowProceed flag, to the parent dialog's NextClickExecuted handler.
        /// </summary>
        private void buttonNextClickExecuted(object sender, NextClickEventArgs e)
        {
            BaseQVAddlDlg f = (BaseQVAddlDlg)this.ParentForm;
            f.NextClickExecuted(this, e);
        }
        public void HideLabelToUI()
        {
            this.lbMsg.Visible = false;
        }
        public void AddLabelToUI()
        {
            this.lbMsg.Visible = true;
        }

        /// <summary>
        /// Runs on the worker thread started by buttonNext_Click. It shows the busy label, which
        /// also disables the buttons, and then scans every driver of every host in list order. At
        /// the first driver with a null or empty Inf_Filepath it stops, shows a message naming that
        /// driver and a bit label chosen by the host's Bit_Type, and reports AllowProceed false. If
        /// every path is set, it reports AllowProceed true.
        /// </summary>
        private void buttonNextExecute()
        {
            try
            {
                // Invoke blocks until the label is shown, so the buttons are disabled before the
                // scan starts.
                this.Invoke(new AddLabel(AddLabelToUI));

                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {
                    for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                    {
                        // Bit_Type is set by BackgroundThread; when it is true the message names
                        // inffile_64bit, and otherwise it names inffile_32bit. Apart from that
                        // string, the two branches do the same thing.
                        if (parameters.HostPropertyList[i].Bit_Type)
                        {
                            if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath == null || parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath.Length == 0)
                            {
                                // Hides the label before the message box, which re-enables Next
                                // and Have Disk so the user can choose a file after closing it.
                                this.lbMsg.Invoke(new HideLabel(HideLabelToUI));
                                // Invoke is synchronous, so the worker waits until the message box
                                // is closed before it reports the result. The lambda reads i and
                                // j, which is safe here because the method returns right after
                                // this call.
                                this.Invoke((MethodInvoker)delegate
                                {
                                    Form current_form = (BaseQVAddlDlg)this.ParentForm;
                                    // The parent is disabled while the box is open and enabled
                                    // again afterwards, so the wizard cannot be used behind the
                                    // message.
                                    current_form.Enabled = false;
                                    string message = String.Format(Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource.StringResources.select_inffile_fo_all_drivers, parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource.StringResources.inffile_64bit);
                                    MessageBox.Show(current_form, message, Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource.StringResources.add_driver_install_msg_title);
                                    current_form.Enabled = true;
                                });
                                // A result is sent only if the parent has a NextClickExecuted
                                // handler attached; otherwise the check ends without notifying
                                // anything.
                                if (((BaseQVAddlDlg)this.ParentForm).NextClickExecuted != null)
                                {
                                    NextClickEventArgs args = new NextClickEventArgs();
                                    args.AllowProceed = false;
                                    this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), new object[] { this, args });
                                }
                                return;
                            }
                        }
                        else
                        {
                            if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath == null || parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath.Length == 0)
                            {
                                this.lbMsg.Invoke(new HideLabel(HideLabelToUI));
                                this.Invoke((MethodInvoker)delegate
                                {
                                    Form current_form = (BaseQVAddlDlg)this.ParentForm;
                                    current_form.Enabled = false;
                                    string message = String.Format(Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource.StringResources.select_inffile_fo_all_drivers, parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource.StringResources.inffile_32bit);
                                    MessageBox.Show(current_form, message, StringResources.add_driver_install_msg_title);
                                    current_form.Enabled = true;
                                });
                                if (((BaseQVAddlDlg)this.ParentForm).NextClickExecuted != null)
                                {
                                    NextClickEventArgs args = new NextClickEventArgs();
                                    args.AllowProceed = false;
                                    this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), new object[] { this, args });
                                }
                                return;
                            }
                        }
                    }
                }
                // Reached only when no driver lacks a path. This includes an empty host list,
                // which lets the wizard proceed.
                this.lbMsg.Invoke(new HideLabel(HideLabelToUI));
                if (((BaseQVAddlDlg)this.ParentForm).NextClickExecuted != null)
                {
                    NextClickEventArgs args = new NextClickEventArgs();
                    args.AllowProceed = true;
                    this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), new object[] { this, args });
                }
                
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves the INF check off the UI thread and gives the new thread the same culture and UI
        /// culture as the caller. That way resource strings formatted on it, such as the driver
        /// message text, use the same language.
        /// </summary>
        private void buttonNext_Click(object sender, NextClickEventArgs e)
        {

            System.Threading.Thread thread = new System.Threading.Thread(this.buttonNextExecute);
            thread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            thread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            thread.Start();
        }
        /// <summary>
        /// Moves forward to the QVAddlConfirmSetting page once the parent accepts AllowProceed
        /// true.
        /// </summary>
        public override Type NextStepType
        {
            get { return typeof(QVAddlConfirmSetting); }
        }
        public void ShowLoading()
        {
            this.lbMsg.Visible = true;
        }
        public void HideLoading()
        {
            this.lbMsg.Visible = false;
        }
        public override Type PrevStepType
        {
            get { return null; }
        }
        public override bool BackButtonEnable
        {
            get { return false; }
        }
        /// <summary>
        /// Returns the position of the host whose HostName compares equal under string.CompareTo,
        /// which is culture-sensitive, or -1 if none does. Load uses -1 as the signal to append a
        /// new HostProperties entry.
        /// </summary>
        private int FindHostPropertyIndex(string HostName)
        {
            for (int H = 0; H < parameters.hostPropertyList.Count; H++)
            {
                if (HostName.CompareTo(parameters.hostPropertyList[H].HostName) == 0)
                {
                    return H;
                }
            }
            return -1;
        }
        /// <summary>
        /// Returns the index of the named driver within one host's Printer_DriverParam list, or -1
        /// if it is absent. The index argument must be a valid host position, so callers pass a
        /// value from FindHostPropertyIndex or the index of an entry they just added.
        /// </summary>
        private int FindHostProperties(string DriverName, int index)
        {
            for (int D = 0; D < parameters.hostPropertyList[index].Printer_DriverParam.Count; D++)
            {
                if (DriverName.CompareTo(parameters.hostPropertyList[index].Printer_DriverParam[D].DriverName) == 0)
                {
                    return D;
                }
            }
            return -1;
        }
        /// <summary>
        /// Searches only the top-level tree nodes, which DisplayTree makes from queue names, and
        /// returns the matching index or -1.
        /// </summary>
        private int GetQueueNode(string QueueName)
        {
            for (int nc = 0; nc < treeView_qv_addl.Nodes.Count; nc++)
            {
                if (treeView_qv_addl.Nodes[nc].Text.CompareTo(QueueName) == 0)
                {
                    return nc;
                }
            }
            return -1;
        }
        /// <summary>
        /// Looks for a driver node under one queue node. Any exception, such as an index past the
        /// end of the node list, is caught and gives -1, the same result as no match.
        /// </summary>
        private int GetDriverNode(string DriverName,int index)
        {
            try
            {
                for (int dc = 0; dc < treeView_qv_addl.Nodes[index].Nodes.Count; dc++)
                {
                    if (treeView_qv_addl.Nodes[index].Nodes[dc].Text.CompareTo(DriverName) == 0)
                    {
                        return dc;
                    }
                }
            }
            catch (Exception)
            {
            }
            return -1;
        }
        /// <summary>
        /// Looks for a host node under a given queue and driver node; both indexes must already be
        /// valid because, unlike GetDriverNode, this method has no exception handling.
        /// </summary>
        private int GetHostNode(string HostName, int index, int driverIndex)
        {
            for (int hc = 0; hc < treeView_qv_addl.Nodes[index].Nodes[driverIndex].Nodes.Count; hc++)
            {
                if (treeView_qv_addl.Nodes[index].Nodes[driverIndex].Nodes[hc].Text.CompareTo(HostName) == 0)
                {
                    return hc;
                }
            }
            return -1;
        }
        /// <summary>
        /// Runs as the LoadingWindow's ProcessDelegate while that window is modal. It reports
        /// exactly one ResultFlag through progress.Result and then closes the progress. Success
        /// means every host passed; PartialAuthority means some failed; NoHostAuthority means all
        /// failed. For example, with 3 hosts, 3 failures give NoHostAuthority and 1 failure gives
        /// PartialAuthority.
        /// </summary>
        public void HostAuthorizationProcess(IProgressSender progress)
        {
            // The UI culture of this thread is set from its own formatting culture before any
            // localized strings are used.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            for (int i = 0; i < parameters.HostPropertyList.Count; i++)
            {
                try
                {
                    if (!puc.IsHostAuthorized(parameters.HostPropertyList[i].HostName))
                    {
                        authcount.Add(parameters.HostPropertyList[i].HostName);
                        logger.Debug("HM Addiotnal driver installation from queue view host not authorized" + parameters.HostPropertyList[i].HostName);
                    }
                }
                catch (NullReferenceException)
                {
                    progress.Result = ResultFlag.Cancel;
                    progress.CloseProgress();
                    return;
                }
            }
            if (authcount.Count > 0)
            {
                string authPCs = "";
                for (int i = 0; i < authcount.Count; i++)
                {
                    authPCs = authPCs + " " + authcount[i];
                }
                // A match on both counts means every host failed. This assumes authcount only
                // holds names added during this run.
                if (authcount.Count == parameters.HostPropertyList.Count)
                {
                    progress.Result = ResultFlag.NoHostAuthority;
                    progress.CloseProgress();
                    return;
                }
                else
                {
                    progress.Result = ResultFlag.PartialAuthority;
                    progress.CloseProgress();
                    return;
                }
            }
            // Only reached when no host was added to authcount, including when the host list is
            // empty.
            progress.Result = ResultFlag.Success;
            progress.CloseProgress();
        }

        /// <summary>
        /// Posts the real set-up work to the UI thread with BeginInvoke, so it runs after Load
        /// returns and the page is already part of its parent dialog. This matters because the work
        /// shows a modal progress window and casts ParentForm.
        /// </summary>
        private void QVSelectAddlINF_Load(object sender, EventArgs e)
        {

            MethodInvoker voidDelegate = null;
            try
            {
                if (voidDelegate == null)
                {
                    voidDelegate = delegate()
                     {
                         List<QueueValue> siteQueueList = new List<QueueValue>();
                         siteQueueList = HostInfoManager.Instance.GetSelectedQueues();
                         
                         // The host list is built and authorized only when it is still empty, so a
                         // later load does not add the same queues or run the check again. The
                         // closing brace of this block comes just before the label is shown.
                         if (parameters.HostPropertyList.Count == 0)
                         {
                             
                         
                         // Groups the selected queues first by host and then by driver. For
                         // example, Q1 and Q2 on hostA with driver X, and Q3 on hostB with driver
                         // X, give hostA with X holding [Q1, Q2] and hostB with X holding [Q3].
                         for (int i = 0; i < siteQueueList.Count; i++)
                         {
                             int HostIndex = FindHostPropertyIndex(siteQueueList[i].HostName);
                             if (HostIndex < 0)
                             {
                                 // The new host is appended, so its index equals the old count;
                                 // reading the count before the Add gives that index.
                                 HostIndex = parameters.hostPropertyList.Count;
                                 parameters.HostPropertyList.Add(new HostProperties(siteQueueList[i].HostName));
                             }
                             int Printer_DriverParam_Index = FindHostProperties(siteQueueList[i].DriverName, HostIndex);
                             if (Printer_DriverParam_Index == -1)
                             {
                                PrinterDriverParam printerDrivervalues = new PrinterDriverParam();
                                printerDrivervalues.DriverName = siteQueueList[i].DriverName;
                                printerDrivervalues.QueueList.Add(siteQueueList[i].QueueName);
                                parameters.HostPropertyList[HostIndex].Printer_DriverParam.Add(printerDrivervalues);
                             }
                             else
                             {
                                 parameters.hostPropertyList[HostIndex].Printer_DriverParam[Printer_DriverParam_Index].QueueList.Add(siteQueueList[i].QueueName);
                             }
                         }
                         // The authorization check runs inside this modal window through
                         // HostAuthorizationProcess. Cancel is turned off, and the parent form
                         // stays disabled until ShowDialog returns.
                         LoadingWindow authorizingForm = new LoadingWindow();
                         try
                         {
                            
                             authorizingForm.SetWindowCaption(LocalizeManager.GetLocalized("authorization"));
                             authorizingForm.SetHeaderText(StringResources.wait_while_host_authorizing);
                             authorizingForm.EnanleCancel = false;
                             authorizingForm.ProcessDelegate = new ProgressRoutineDelegate(HostAuthorizationProcess);
                             authorizingForm.SetProgressType(ProgressBarStyle.Marquee);
                             // SetColumns receives the one-element array that results from
                             // splitting this text on ';'.
                             string columns = "MsProgressColumns";
                             authorizingForm.SetColumns(columns.Split(';'));
                             BaseQVAddlDlg baseForm = (BaseQVAddlDlg)this.ParentForm;
                             baseForm.Enabled = false;
                             authorizingForm.ShowDialog();

                             baseForm.Enabled = true;
                             // A null Result means the process did not report anything, so the
                             // wizard closes without a message.
                             if (authorizingForm.Result == null)
                             {

                                 BaseQVAddlDlg f = (BaseQVAddlDlg)this.ParentForm;
                                 f.Close();
                                 return;
                             }
                             else if (authorizingForm.Result != null && ((ResultFlag)authorizingForm.Result == ResultFlag.PartialAuthority))
                             {
                                 baseForm.Enabled = false;
                                 MessageBox.Show(LocalizeManager.GetLocalized("acess_denied"), WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                 BaseQVAddlDlg f = (BaseQVAddlDlg)this.ParentForm;
                                 f.Close();
                                 return;
                             }
                             else if (authorizingForm.Result != null && ((ResultFlag)authorizingForm.Result == ResultFlag.NoHostAuthority))
                             {
                                 baseForm.Enabled = false;
                                 BaseQVAddlDlg f = (BaseQVAddlDlg)this.ParentForm;
                                 f.Close();
                                 MessageBox.Show(StringResources.access_denied_to_all, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                 return;
                             }
                             else if (authorizingForm.Result != null && ((ResultFlag)authorizingForm.Result == ResultFlag.Cancel))
                             {
                                 BaseQVAddlDlg f = (BaseQVAddlDlg)this.ParentForm;
                                 f.Close();
                                 return;
                             }
                             else if (authorizingForm.Result != null && ((ResultFlag)authorizingForm.Result == ResultFlag.Success))
                             {
                                 authorizingForm.CloseProgress();
                             }
                         }
                         catch (NullReferenceException)
                         {
                             this.BeginInvoke(new ShowLabel(HideLoading));
                             authorizingForm.CloseProgress();
                             BaseQVAddlDlg f = (BaseQVAddlDlg)this.ParentForm;
                             f.Close();
                             return;
                         }
                         }
                         // Shows the busy label and so disables Next and Have Disk until the tree
                         // is drawn.
                         lbMsg.Visible = true;
                        try
                        {
                             // BackgroundThread calls the host controller on its own thread. Only
                             // the UI culture is copied, so the new thread keeps the default
                             // formatting culture.
                             System.Threading.Thread thread = new System.Threading.Thread(this.BackgroundThread);
                            thread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                            thread.Start();
                        }
                        catch(Exception){}

                        // NotSupported_Driver is set by DisplayTree when a driver has an
                        // unsupported category. If it is already true here, the wizard shows the
                        // error and closes.
                        if (parameters.NotSupported_Driver)
                        {
                            this.BeginInvoke(new ShowLabel(HideLoading));
                            ShowNotSupportedErrorMessage();
                            BaseQVAddlDlg f = (BaseQVAddlDlg)this.ParentForm;
                            f.Close();
                        }
                        else
                        {
                            // This Invoke runs straight away because the code is already on the UI
                            // thread; the next line then sets the same property directly.
                            lbMsg.Invoke(new ShowLabel(HideLoading));
                            lbMsg.Visible = false;
                        }
                     };
                }
                 this.BeginInvoke(voidDelegate);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds a tree from the host list with queue names at the top level, then the driver
        /// name, then the host name, and optionally the INF path below that. It runs on the UI
        /// thread through Invoke from BackgroundThread. Queues and drivers that already exist are
        /// reused, so a queue shared by two hosts gets one node with both hosts under its driver.
        /// </summary>
        public void DisplayTree()
        {
            try
            {
                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {
                    for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                    {
                        for (int k = 0; k < parameters.HostPropertyList[i].Printer_DriverParam[j].QueueList.Count; k++)
                        {
                            // A queue not yet in the tree is created together with its driver and
                            // host nodes; in this branch the INF path, if any, is added directly
                            // under the host node.
                            int queueIndex = GetQueueNode(parameters.hostPropertyList[i].Printer_DriverParam[j].QueueList[k]);

                            if (queueIndex == -1)
                            {
                                TreeNode QueueChildNode = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].QueueList[k]);
                                this.treeView_qv_addl.Nodes.Add(QueueChildNode);

                                TreeNode DriverChildNode = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName);
                                QueueChildNode.Nodes.Add(DriverChildNode);

								// Drivers in the BASIC, PS, LJCOLOR or HIP categories stop the
								// whole build. The wizard shows the error, closes, and records
								// NotSupported_Driver. The category was copied from the host's
								// driver list by BackgroundThread.
								if (parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.BASIC ||
									parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.PS || parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.LJCOLOR ||
									parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == HostController.HostController.EDriverCategory.HIP)
								{
									lbMsg.Visible = false;
                                    ShowNotSupportedErrorMessage();
									BaseQVAddlDlg firstform = (BaseQVAddlDlg)this.ParentForm;
									firstform.Close();
									parameters.NotSupported_Driver = true;
									return;
								}

                                TreeNode HostChildNode = new TreeNode(parameters.hostPropertyList[i].HostName);
                                DriverChildNode.Nodes.Add(HostChildNode);

                                if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath != null)
                                {
                                    TreeNode InfChildNode = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);
                                    HostChildNode.Nodes.Add(InfChildNode);
                                }
                              
                            }
                            else
                            {
                                // The queue exists but this driver is not yet under it; here the
                                // path goes under a node labelled with the x_thirtytwo_bit text.
                                int driver_node = GetDriverNode(parameters.hostPropertyList[i].Printer_DriverParam[j].DriverName,queueIndex);

                                if (driver_node == -1)
                                {
                                    TreeNode driverChildNode = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName);
                                    this.treeView_qv_addl.Nodes[queueIndex].Nodes.Add(driverChildNode);

                                    TreeNode HostChildNode = new TreeNode(parameters.hostPropertyList[i].HostName);
                                    driverChildNode.Nodes.Add(HostChildNode);

                                    if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath != null)
                                    {
                                        TreeNode InfChildNode_32 = new TreeNode(StringResources.x_thirtytwo_bit);
                                        HostChildNode.Nodes.Add(InfChildNode_32);

                                        TreeNode bitChildNode = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);
                                        InfChildNode_32.Nodes.Add(bitChildNode);
                                    }
                                }
                               else 
                                {
                                    TreeNode HostChildNode = new TreeNode(parameters.hostPropertyList[i].HostName);
                                    this.treeView_qv_addl.Nodes[queueIndex].Nodes[driver_node].Nodes.Add(HostChildNode);
                                    if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath != null)
                                    {
                                        TreeNode InfChildNode_64 = new TreeNode(StringResources.x_sixtyfour_bit);
                                        HostChildNode.Nodes.Add(InfChildNode_64);
                                        TreeNode bitChildNode = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);
                                        InfChildNode_64.Nodes.Add(bitChildNode);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Hiding the label re-enables Next and Have Disk through lbMsg_VisibleChanged. Focus
            // then goes to Next if it is enabled, otherwise to Have Disk. The parent is expected
            // to have a control named buttonNext.
            treeView_qv_addl.ExpandAll();
            lbMsg.Visible = false;
            Control.ControlCollection controls = ParentForm.Controls;
            if (controls["buttonNext"].Enabled == true)
            {
                controls["buttonNext"].Select();
            }
            else
            {
                button_havedisk.Select();
            }      
        }

        /// <summary>
        /// Runs off the UI thread. For each host it fetches the 32-bit and 64-bit driver lists,
        /// stores Bit_Type from puc.Ishost32bit, and marks each selected driver as present in
        /// either list, copying its category. Every UI change goes through Invoke or BeginInvoke.
        /// It either closes the wizard or ends by drawing the tree with DisplayTree.
        /// </summary>
        public void BackgroundThread()
        {
            try
            {
                lbMsg.Invoke(new ShowLabel(ShowLoading));
                int all_drivers = 0;
                List<string> error_list = new List<string>();
                List<string> different_driver = new List<string>();
                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {
                    DriverList Driver32 = puc.DriverList(parameters.HostPropertyList[i].HostName, StringResources.x_thirtytwo_bit);
				    DriverList Driver64 = puc.DriverList(parameters.HostPropertyList[i].HostName, StringResources.x_sixtyfour_bit);
                    // all_drivers counts every selected driver on every host. For example, hostA
                    // with 2 drivers and hostB with 1 gives 3.
                    all_drivers = all_drivers + parameters.HostPropertyList[i].Printer_DriverParam.Count;
                    parameters.HostPropertyList[i].Bit_Type = puc.Ishost32bit(parameters.hostPropertyList[i].HostName);
                    for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                    {
                        for (int k = 0; k < Driver32.Count; k++)
                        {
                            if (Driver32[k].DriverName == parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName)
                            {
                                parameters.HostPropertyList[i].Printer_DriverParam[j].Is32BitDriverPresent = true;
                                parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory = Driver32[k].DriverCategory;
                            }
                        }
                        // Runs after the 32-bit scan, so when a driver is in both lists the
                        // category from the 64-bit list replaces the one from the 32-bit list.
                        for (int k = 0; k < Driver64.Count; k++)
                        {
                            if (Driver64[k].DriverName == parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName)
                            {
                                parameters.HostPropertyList[i].Printer_DriverParam[j].Is64BitDriverPresent = true;
                                parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory = Driver64[k].DriverCategory;
                            }
                        }
                        // A driver that is in both the 32-bit and 64-bit lists is collected; after
                        // the loop, any such driver ends the wizard with the addl_exists error.
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is32BitDriverPresent == true && parameters.HostPropertyList[i].Printer_DriverParam[j].Is64BitDriverPresent == true)
                        {
                            different_driver.Add(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName);
                        }
                        // A selected driver missing from both lists ends the scan at once: the
                        // error is shown, the wizard closes, and no tree is drawn.
                        if (!parameters.HostPropertyList[i].Printer_DriverParam[j].Is32BitDriverPresent && !parameters.HostPropertyList[i].Printer_DriverParam[j].Is64BitDriverPresent)
                        {
                            string message = string.Format(Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource.StringResources.no_selected_drivers, parameters.hostPropertyList[i].HostName);
                            this.Invoke((MethodInvoker)delegate
                            {
                                MessageBox.Show(this.ParentForm, LocalizeManager.GetLocalized("error_case_check"), LocalizeManager.GetLocalized("add_driver_install_msg_title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Form form_no_driver = (BaseQVAddlDlg)this.ParentForm;
                                form_no_driver.Close();
                            });
                            return;
                        }
                    }
                }
                if (error_list.Count > 0 && error_list.Count == all_drivers)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        MessageBox.Show(this.ParentForm, LocalizeManager.GetLocalized("error_case_check"), LocalizeManager.GetLocalized("add_driver_install_msg_title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Form current_form = (BaseQVAddlDlg)this.ParentForm;
                        current_form.Close();
                    });
                }
                // When any driver name was collected, the addl_exists error is shown and the
                // wizard is closed. The tree is still drawn after this, because the code does not
                // return.
                if (different_driver.Count > 0)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        BaseQVAddlDlg current_form = (BaseQVAddlDlg)this.ParentForm;
                        MessageBox.Show(current_form, StringResources.addl_exists, StringResources.add_driver_install_msg_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        current_form.Close();
                    });
                }
                else
                {
                    string matching_driver = "";
                    for (int i = 0; i < different_driver.Count; i++)
                    {
                        matching_driver = matching_driver + " " + different_driver[i] + ",";
                    }
                }

                // Invoke blocks this thread until DisplayTree has finished on the UI thread.
                this.Invoke(new InvokeProgressDelegate(DisplayTree));
            }
            catch (Exception ex)
            {
                // A failed query closes the wizard with the same error; once it is closed already,
                // nothing more is shown.
                logger.Debug("HM Addiotnal driver installation from queue view background thread failed " + ex.Message);
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        Form activeform = this.ParentForm;
                        if (activeform == null) return;
                        MessageBox.Show(activeform, LocalizeManager.GetLocalized("error_case_check"), LocalizeManager.GetLocalized("add_driver_install_msg_title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        activeform.Close();
                    }));
                }
            }

        }
        /// <summary>
        /// Lets the user pick an INF file and applies it only to hosts whose driver environment
        /// matches. A host with Bit_Type true needs the type whose text equals x_sixtyfour_bit, and
        /// any other host needs x_thirtytwo_bit. For each matching host, drivers whose names are
        /// exact matches in the file's model list get the path and bit type, and the tree is
        /// updated to match.
        /// </summary>
        private void button_havedisk_Click(object sender, EventArgs e)
        {
            bool success = false;
            HaveDiskDlg disk_dialog = new HaveDiskDlg();
            disk_dialog.DialogTitle = StringResources.add_driver_install_msg_title;
            DialogResult result = disk_dialog.ShowDialog();
            if (result != DialogResult.OK)
            {
                return;
            }
            ArrayList infModelInfo = new ArrayList();
            // With an empty FilePath the model list stays empty and every host is skipped below,
            // so success stays false and the error message is shown.
            if (disk_dialog.FilePath.Length > 0)
            {
                infModelInfo = puc.getPrinterModels(disk_dialog.FilePath);
            }

            for (int i = 0; i < parameters.HostPropertyList.Count; i++)
            {
                logger.Debug("HM Addiotnal driver installation from queue view inf file selection   " + parameters.HostPropertyList[i].HostName + "  " + parameters.HostPropertyList[i].Bit_Type + "  " + disk_dialog.FilePath);
                HostController.HostController.EEnvironment itype;
                if (parameters.HostPropertyList[i].Bit_Type)
                {
                    if (disk_dialog.FilePath.Length > 0)
                    {
                        // checkDriverType's enum value is compared by its ToString() text with the
                        // resource string, so the resource text must match the enum member name.
                        itype = puc.checkDriverType(disk_dialog.FilePath);
                        if (itype.ToString() != StringResources.x_sixtyfour_bit)
                        {
                            logger.Debug("HM Addiotnal driver installation from queue view inf file selection   " + itype.ToString());
                            continue;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    if (disk_dialog.FilePath.Length > 0)
                    {
                        itype = puc.checkDriverType(disk_dialog.FilePath);
                        if (itype.ToString() != StringResources.x_thirtytwo_bit)
                        {
                            logger.Debug("HM Addiotnal driver installation from queue view inf file selection   " + itype.ToString());
                            continue;
                        }
                    }
                    else
                    {
                        logger.Debug("HM Addiotnal driver installation from queue view inf file selection  stating that the Path is not valid");
                        continue;
                    }
                }
                for (int printer = 0; printer < parameters.HostPropertyList[i].Printer_DriverParam.Count; printer++)
                {
                    string infPath = null;
                    if (parameters.HostPropertyList[i].Bit_Type)
                        infPath = disk_dialog.FilePath;
                    else
                        infPath = disk_dialog.FilePath;

                    // Only the first model entry equal to the driver name is used. A driver with
                    // no match keeps whatever Inf_Filepath it had before.
                    for (int infindex = 0; infindex < infModelInfo.Count; infindex++)
                    {
						if (((string)infModelInfo[infindex]) == parameters.HostPropertyList[i].Printer_DriverParam[printer].DriverName)
                        {
                            parameters.HostPropertyList[i].Printer_DriverParam[printer].Inf_Filepath = infPath;
                            parameters.HostPropertyList[i].Printer_DriverParam[printer].Driver_Bit_Type = itype.ToString();
                            logger.Debug("HM Addiotnal driver installation from queue view inf file selection   " + parameters.HostPropertyList[i].Printer_DriverParam[printer].DriverName);
                            break;
                        }
                        
                    }                 
                    // Every queue node is searched, because a driver on one host can appear under
                    // several queues.
                    TreeNodeCollection qnodes = this.treeView_qv_addl.Nodes;
                    for (int snc = 0; snc < qnodes.Count; snc++)
                    {
                        int driverIndex = GetDriverNode(parameters.HostPropertyList[i].Printer_DriverParam[printer].DriverName, snc);
                        if (driverIndex != -1)
                        {
                            int hostIndex = GetHostNode(parameters.HostPropertyList[i].HostName, snc, driverIndex);
                            if (hostIndex != -1)
                                if (parameters.HostPropertyList[i].Printer_DriverParam[printer].Inf_Filepath != null)
                                {
                                    // success becomes true for any driver in the tree that has a
                                    // path, whether it was set by this file or an earlier one.
                                    success = true;

                                    if (parameters.HostPropertyList[i].Printer_DriverParam[printer].Driver_Bit_Type == StringResources.x_thirtytwo_bit)
                                    {
                                        // A host node with no children gets a new bit-label node
                                        // with the path under it. If children already exist,
                                        // FindNode updates or adds the path under the label that
                                        // matches.
                                        if (qnodes[snc].Nodes[driverIndex].Nodes[hostIndex].Nodes.Count == 0)
                                        {
                                            qnodes[snc].Nodes[driverIndex].Nodes[hostIndex].Nodes.Add(StringResources.x_thirtytwo_bit);
                                            qnodes[snc].Nodes[driverIndex].Nodes[hostIndex].Nodes[0].Nodes.Add(parameters.HostPropertyList[i].Printer_DriverParam[printer].Inf_Filepath);
                                        }
                                        else
                                        {
                                            FindNode(parameters.HostPropertyList[i].Printer_DriverParam[printer].Inf_Filepath, StringResources.x_thirtytwo_bit,qnodes,snc,driverIndex,hostIndex);
                                        }
                                    }

                                    if (parameters.HostPropertyList[i].Printer_DriverParam[printer].Driver_Bit_Type == StringResources.x_sixtyfour_bit)
                                    {
                                        if (qnodes[snc].Nodes[driverIndex].Nodes[hostIndex].Nodes.Count == 0)
                                        {
                                            qnodes[snc].Nodes[driverIndex].Nodes[hostIndex].Nodes.Add(StringResources.x_sixtyfour_bit);
                                            qnodes[snc].Nodes[driverIndex].Nodes[hostIndex].Nodes[0].Nodes.Add(parameters.HostPropertyList[i].Printer_DriverParam[printer].Inf_Filepath);
                                        }
                                        else
                                        {
                                            FindNode(parameters.HostPropertyList[i].Printer_DriverParam[printer].Inf_Filepath, StringResources.x_sixtyfour_bit, qnodes, snc, driverIndex, hostIndex);
                                        }
                                    }
                                }
                        }
                    }
                }
            }
            this.treeView_qv_addl.ExpandAll();
            // No host or driver in the tree ended up with a path, so the user sees the
            // inf_lowerversion_compared_prev_file error.
            if (!success)
            {
                MessageBox.Show(StringResources.inf_lowerversion_compared_prev_file, StringResources.add_driver_install_msg_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Looks through the children of one host node for a node whose text equals bittype, and
        /// replaces that node's first child text with path, or adds path if the node has no
        /// children. If no child has that label, the tree is left unchanged. All indexes must be
        /// valid within qnodes.
        /// </summary>
        public void FindNode(string path,string bittype, TreeNodeCollection qnodes, int snc, int driverIndex, int hostIndex)
        {
            logger.Debug("HM Addiotnal driver installation from queue view inf file selection find node "+ path + " " + bittype + " " + qnodes.Count.ToString() + " " + snc.ToString() + " " + driverIndex.ToString() + " " + hostIndex.ToString());
        for (int c = 0; c < qnodes[snc].Nodes[driverIndex].Nodes[hostIndex].Nodes.Count; c++)
        {
            if (qnodes[snc].Nodes[driverIndex].Nodes[hostIndex].Nodes[c].Text == bittype)
            {
                if (qnodes[snc].Nodes[driverIndex].Nodes[hostIndex].Nodes[c].Nodes.Count != 0)
                {

                    qnodes[snc].Nodes[driverIndex].Nodes[hostIndex].Nodes[c].Nodes[0].Text = path;
                }
                else
                {
                    qnodes[snc].Nodes[driverIndex].Nodes[hostIndex].Nodes[c].Nodes.Add(path);
                }
            }
        }
        }

        private void lbMsg_VisibleChanged(object sender, EventArgs e)
        {
            // This keeps button state tied to the busy label: whenever the label is shown or
            // hidden, Next and Have Disk are disabled or enabled. The parent must have a control
            // named buttonNext.
            Control.ControlCollection controls = ParentForm.Controls;
            if (lbMsg.Visible == true)
            {
                controls["buttonNext"].Enabled = false;
                this.button_havedisk.Enabled = false;
            }
            else
            {
                controls["buttonNext"].Enabled = true;
                this.button_havedisk.Enabled = true;
            }
        }

        /// <summary>
        /// Releases the designer components and then lets the base class dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the tree, Have Disk button and busy label, applies their localized resources,
        /// and adds them to the inherited panelBaseCenter. It also wires Have Disk's Click, the
        /// label's VisibleChanged and this page's Load event.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QVSelectAddlINF));
            this.treeView_qv_addl = new System.Windows.Forms.TreeView();
            this.button_havedisk = new System.Windows.Forms.Button();
            this.lbMsg = new System.Windows.Forms.Label();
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
            this.panelBaseCenter.Controls.Add(this.treeView_qv_addl);
            this.panelBaseCenter.Controls.SetChildIndex(this.labelBasePanelDescription, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.treeView_qv_addl, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.button_havedisk, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.lbMsg, 0);
            // 
            // labelBasePanelDescription
            // 
            resources.ApplyResources(this.labelBasePanelDescription, "labelBasePanelDescription");
            // 
            // treeView_qv_addl
            // 
            resources.ApplyResources(this.treeView_qv_addl, "treeView_qv_addl");
            this.treeView_qv_addl.Name = "treeView_qv_addl";
            // 
            // button_havedisk
            // 
            resources.ApplyResources(this.button_havedisk, "button_havedisk");
            this.button_havedisk.Name = "button_havedisk";
            this.button_havedisk.UseVisualStyleBackColor = true;
            this.button_havedisk.Click += new System.EventHandler(this.button_havedisk_Click);
            // 
            // lbMsg
            // 
            resources.ApplyResources(this.lbMsg, "lbMsg");
            this.lbMsg.BackColor = System.Drawing.SystemColors.Control;
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.VisibleChanged += new System.EventHandler(this.lbMsg_VisibleChanged);
            // 
            // QVSelectAddlINF
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "QVSelectAddlINF";
            this.Load += new System.EventHandler(this.QVSelectAddlINF_Load);
            this.panelBaseTop.ResumeLayout(false);
            this.panelBaseCenter.ResumeLayout(false);
            this.panelBaseCenter.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
