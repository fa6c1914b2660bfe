/*
 * Implements a wizard step that lets the user pick printers, printer drivers and additional
 * drivers to uninstall from one or more remote hosts, shown as a checkbox tree of host, then
 * driver or additional-driver group, then printer or additional driver. On load the step queues
 * itself on the UI message loop, fills the host list if it is empty, runs host authorization in a
 * modal loading window outside the device view, and starts a worker thread. That thread marshals
 * DisplayTree and the re-checking of stored selections back onto the UI thread, then clears the
 * stored selections. While the user ticks boxes, the static drivercount tracks how many driver and
 * printer nodes are checked and turns the parent form's Next button on or off. On Next, the step
 * checks that every host has a selection and supports RPC, then writes the checked nodes back into
 * parameters.HostPropertyList for the confirmation step.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard.Resources;
using Fenvevo.Core.Workbench;
using log4net;
using Fenvevo.Host.HostController;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Host.Data.HostInfoData;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard
{
    /// <summary>
    /// Wizard step for selecting the printers and drivers to uninstall from the remote hosts.
    /// </summary>
    partial class SelectRemotePrinter : BaseHostUnInstallControl
    {
        /// <summary>
        /// Running count of checked level-1 and level-2 nodes, kept by hand in the AfterCheck
        /// handler and raised while stored selections are restored. Next is disabled once it drops
        /// to zero or below. Being static, its value is shared by every instance, and this class
        /// never assigns it, only increments and decrements it.
        /// </summary>
        public static int drivercount;
        List<String> authcount = new List<String>();
        
        ILog logger = LogManager.GetLogger("fenvevo.log");

        /// <summary>
        /// ShowLabel is used to wrap both ShowLoading and HideLoading for BeginInvoke, and
        /// InvokeProgressDelegate wraps DisplayTree for Invoke. Any parameterless void method fits
        /// these types.
        /// </summary>
        public delegate void ShowLabel();
        public delegate void HideLabel();
        public delegate void InvokeProgressDelegate();

        /// <summary>
        /// The base wizard raises NextClick and BackClick. Next does the validation and the
        /// collection of selections, and Back has no handler work.
        /// </summary>
        public SelectRemotePrinter()
        {
            InitializeComponent();
            //Attach the Next Wizard Click Events
            NextClick += new EventHandler<NextClickEventArgs>(buttonNext_Click);
            BackClick += new EventHandler<EventArgs>(buttonBack_Click);
        }

        void buttonBack_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Works in three phases, and each can stop the step. First, every host node must have at
        /// least one checked child or grandchild. Second, every host must report RPC support. Only
        /// then are the checked nodes copied into the host parameters. A checked driver node or
        /// additional-driver group node is enough on its own, so a host whose driver D is ticked
        /// but has no printers ticked still passes.
        /// </summary>
        void buttonNext_Click(object sender, NextClickEventArgs e)
        {
            for (int i = 0; i < treeViewPrinterDriver.Nodes.Count; i++)
            {
                bool flag = false;
                for (int j = 0; j < treeViewPrinterDriver.Nodes[i].Nodes.Count; j++)
                {
                    if (treeViewPrinterDriver.Nodes[i].Nodes[j].Checked)
                    {
                        flag = true;
                        break;
                    }
                    // Runs only when the driver node itself is unchecked, and looks for any
                    // checked printer or additional driver beneath it.
                    for (int k = 0; k < treeViewPrinterDriver.Nodes[i].Nodes[j].Nodes.Count; k++)
                    {
                        if (treeViewPrinterDriver.Nodes[i].Nodes[j].Nodes[k].Checked)
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (flag)
                    {
                        break;
                    }
                }
                // Stops at the first host with nothing checked: it names that host in the message,
                // blocks the step and disables the parent form's Next button, which is looked up
                // by its control name.
                if (flag == false)
                {
                    String message = string.Format(StringResources.select_printerdriver, treeViewPrinterDriver.Nodes[i].Text);
                    MessageBox.Show(message, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.AllowProceed = false;
                    Control.ControlCollection c = this.ParentForm.Controls;
                    c["buttonNext"].Enabled=false;
                    return;
                }
            }
            // A single host without RPC support cancels the whole wizard. The parent dialog is
            // cast to the dialog type that matches the source view and then closed.
            for (int j = 0; j < parameters.HostPropertyList.Count; j++)
            {
                if (!huc.IsRPCsupported(parameters.HostPropertyList[j].HostName))
                {
                    logger.Debug("HM Printeruninstallation host view prinetr seletion" + parameters.HostPropertyList[j].HostName);
                    ShowErrorMessage();
                    e.AllowProceed = false;
                    if (parameters.SourceType == SourceType.DeviceView)
                    {
                        HVGUI.FromDeviceView.BaseDeviceUnInstallDlg baseform = (HVGUI.FromDeviceView.BaseDeviceUnInstallDlg)this.ParentForm;
                        baseform.Close();                        
                    }
                    if (parameters.SourceType == SourceType.HostView)
                    {
                        BaseHostUnInstallDlg baseform = (BaseHostUnInstallDlg)this.ParentForm;
                        baseform.Close(); 
                    }
                    return;
                }
            }
            // Starts at the first host node. getCheckedList then recurses through the rest, so it
            // visits every host node in tree order.
            getCheckedList(treeViewPrinterDriver.Nodes[0], 0);
        }

        /// <summary>
        /// Going back is allowed only when the wizard was opened from the device view.
        /// </summary>
        public override bool BackButton
        {
            get
            {
                if (parameters.SourceType == SourceType.DeviceView)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        public override Type NextStepType
        {
            get { return typeof(UnInstallConfirmSettings); }
        }

        /// <summary>
        /// Only the device view has an earlier step, the host list. From the host view there is
        /// none.
        /// </summary>
        public override Type PrevStepType
        {

            get 
            {
                if (parameters.SourceType == SourceType.DeviceView)
                {
                    return typeof(HVGUI.FromDeviceView.HostList);
                }
                else
                    return null ;
            }
        }

        /// <summary>
        /// Converts one host node's checked children into model data, and then recurses to the next
        /// host node by index. Each driver node becomes a PrinterDriverParameters holding the
        /// driver name and the names of its checked printers. Checked children of the
        /// additional-driver group become the host's AdditionalDriverNames. Entries are appended to
        /// PrinterDriverProperties rather than replaced, and BackgroundThread clears those lists
        /// once it has restored the check marks from them.
        /// </summary>
        public void getCheckedList(TreeNode hostnodes, int hostindex)
        {
            if (hostnodes != null)
            {
                for (int i = 0; i < hostnodes.Nodes.Count; i++)
                {
                    List<String> addlnames = new List<string>();
                    PrinterDriverParameters driverparams = new PrinterDriverParameters();
                    //find the index of the host of hostnodes in the host list
                    int hostloop = 0;
                    // Matches the host entry by comparing its name with the node text. The tree's
                    // host nodes are labelled with HostName in DisplayTree.
                    for (hostloop = 0; hostloop < parameters.HostPropertyList.Count; hostloop++)
                    {
                        if (parameters.HostPropertyList[hostloop].HostName == hostnodes.Text)
                            break;
                    }
                    int hostpointer = hostloop;
                    //store the checked driver name in the model class
                    if (hostnodes.Nodes[i].Text != StringResources.addl_driver)
                    {
                        // A checked driver node sets DriverChecked. When only some printers are
                        // ticked, DriverName is still filled in below, but DriverChecked is not
                        // set here.
                        if (hostnodes.Nodes[i].Checked == true)
                        {
                            driverparams.DriverName = hostnodes.Nodes[i].Text;
                            driverparams.DriverChecked = true;
                        }
                    }
                    // Example: driver D1 is unchecked, with printer P1 checked and P2 unchecked.
                    // The result is one entry with DriverName D1 and PrinterNames [P1]. Under the
                    // additional-driver group, each checked child name goes into addlnames
                    // instead.
                    TreeNodeCollection tree = hostnodes.Nodes[i].Nodes;
                    foreach (TreeNode childnode in tree)
                    {
                        if (childnode.Checked == true)
                        {
                            if (hostnodes.Nodes[i].Text != StringResources.addl_driver)
                            {
                                driverparams.DriverName = hostnodes.Nodes[i].Text;
                                driverparams.PrinterNames.Add(childnode.Text);
                            }
                            else
                            {
                                addlnames.Add(childnode.Text);
                            }
                            logger.Debug("HM Printeruninstallation host view selected printers" + driverparams.DriverName + "  " + childnode.Text);
                        }
                    }
                    // A driver with neither its own box nor any printer checked leaves DriverName
                    // unset and is not stored. The additional-driver group never sets DriverName,
                    // so it is never stored here.
                    if ((driverparams.DriverName != "") && (driverparams.DriverName != null))
                    {
                        parameters.HostPropertyList[hostpointer].PrinterDriverProperties.Add(driverparams);
                    }
                    // Assigns a fresh list, replacing any earlier additional-driver names for this
                    // host, even when none are checked.
                    if (hostnodes.Nodes[i].Text == StringResources.addl_driver)
                    {
                        parameters.HostPropertyList[hostpointer].AdditionalDriverNames = addlnames;
                    }
                }        
            }
            // The recursion depth equals the number of host nodes. The hostnodes argument on each
            // call is just Nodes[hostindex].
            hostindex++;
            if (hostindex < treeViewPrinterDriver.Nodes.Count)
            {
                getCheckedList(treeViewPrinterDriver.Nodes[hostindex], hostindex); //recursion to move to the next hostnode
            }
        }

        /// <summary>
        /// Runs as the LoadingWindow's process delegate and reports its outcome through
        /// progress.Result, which the load handler maps to an action. OK means a
        /// NullReferenceException occurred, and the wizard closes. Abort means no host is
        /// authorized, so every host is removed. Cancel means some hosts are not authorized, and
        /// the wizard also closes with an access-denied message. None means all hosts passed.
        /// </summary>
        public void HostAuthorizationProcess(IProgressSender progress)
        {
            // Makes localized resource lookups on this thread follow the thread's formatting
            // culture.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            List<String> dontAccess = new List<String>();
            for (int j = 0; j < parameters.HostPropertyList.Count; j++)
            {
                try
                {
                    if (!huc.IsHostAuthorized(parameters.HostPropertyList[j].HostName))
                    {
                        dontAccess.Add(parameters.HostPropertyList[j].HostName);
                        logger.Debug("HM printeruninstallation from host view host not authorized" + parameters.HostPropertyList[j].HostName);
                    }
                }
                catch (NullReferenceException nullex)
                {
                    progress.Result = DialogResult.OK;
                    progress.CloseProgress();
                    return;
                }
            }
            // Example: of three hosts, one is unauthorized. The count is 1, not 3, so the result
            // is Cancel. With all three unauthorized the result is Abort.
            if (dontAccess.Count > 0)
            {
                string hostname_dontAccess = "";
                for (int hostNo = 0; hostNo < dontAccess.Count; hostNo++)
                {
                    hostname_dontAccess = hostname_dontAccess + " " + dontAccess[hostNo];
                }
                if (dontAccess.Count == parameters.HostPropertyList.Count)
                {
                    // The loading label belongs to the UI thread, so hiding it is posted through
                    // BeginInvoke rather than done directly.
                    this.BeginInvoke((Delegate)new ShowLabel(HideLoading));
                    int hostno = 0;
                    // Neither loop variable changes in effect, since hostNo stays 0 and hostno
                    // returns to 0 on every pass. Each pass therefore removes the first entry
                    // until the list is empty. With three hosts it runs three times and ends with
                    // Count 0, which ends the loop.
                    for (int hostNo = 0; hostNo < parameters.HostPropertyList.Count; hostno--,hostno++)
                    {
                        parameters.HostPropertyList.RemoveAt(hostno);
                    }
                    progress.Result = DialogResult.Abort;
                    progress.CloseProgress();
                    return;              
                }
                this.BeginInvoke((Delegate)new ShowLabel(HideLoading));
                progress.Result = DialogResult.Cancel;
                progress.CloseProgress();
                return;
            }
            progress.Result = DialogResult.None;
            progress.CloseProgress();
        }

        /// <summary>
        /// Queries each host for its bitness, printers, drivers and additional drivers, and builds
        /// one host node per host that has anything to show. Hosts that report nothing are removed
        /// from the parameters. Because it runs through Invoke, these remote queries run on the UI
        /// thread, and the form does not respond until they return. Any exception is logged and
        /// shown, and leaves the tree partly built.
        /// </summary>
        public void DisplayTree()
        {
            try
            {
            bool flag = false;
            for (int i = 0; i < parameters.HostPropertyList.Count; i++)
            {
                bool Bit_Type=huc.Ishost32bit(parameters.HostPropertyList[i].HostName);
                 
                // The bitness is stored on the host entry and also passed to both driver queries.
                parameters.HostPropertyList[i].Bit_Type = Bit_Type;
                PrinterList Printerlist = huc.PrinterDriverList(parameters.HostPropertyList[i].HostName);
                    
                DriverList addldriverlist = huc.AdditionalDriverList(parameters.HostPropertyList[i].HostName,Bit_Type);
                DriverList driverlist = huc.DriverList(parameters.HostPropertyList[i].HostName, Bit_Type);

                // The host is removed and the index stepped back, so that the entry that moves
                // into this slot is not skipped. The flag later triggers the "some hosts" message.
                if (Printerlist.Count == 0 && addldriverlist.Count == 0 && driverlist.Count == 0)
                {
                    parameters.HostPropertyList.Remove(parameters.HostPropertyList[i]);
                    i--;
                    flag = true;
                }
                else
                {
                    TreeNode hostnode = new TreeNode(parameters.HostPropertyList[i].HostName);
                    treeViewPrinterDriver.Nodes.Add(hostnode);
                    // Printers are grouped under one node per driver name. Example: P1 and P2 both
                    // use driver D, so the first creates node D and the second finds it and is
                    // added beside P1, giving D → {P1, P2}.
                    for (int j = 0; j < Printerlist.Count; j++)
                    {
                        TreeNode driverNode = null;
                        int hostnodeindex;
                        // Searches every host node whose text equals this host's name, so an
                        // existing driver node is found again within the same host.
                        for (hostnodeindex = 0; hostnodeindex < treeViewPrinterDriver.Nodes.Count; hostnodeindex++)
                        {
                            if (treeViewPrinterDriver.Nodes[hostnodeindex].Text == parameters.HostPropertyList[i].HostName)
                            {
                                for (int m = 0; m < treeViewPrinterDriver.Nodes[hostnodeindex].Nodes.Count; m++)
                                {
                                    if (treeViewPrinterDriver.Nodes[hostnodeindex].Nodes[m].Text == Printerlist[j].DriverName)
                                    {
                                        driverNode = treeViewPrinterDriver.Nodes[hostnodeindex].Nodes[m];
                                    }
                                }
                            }
                        }
                        if (driverNode == null)
                        {
                            driverNode = new TreeNode(Printerlist[j].DriverName);
                            hostnode.Nodes.Add(driverNode);
                        }
                        TreeNode printerNode = new TreeNode(Printerlist[j].PrinterName);
                        driverNode.Nodes.Add(printerNode);
                    }
                    // Drivers that no printer uses are added as level-1 nodes with no children.
                    // Drivers already created through a printer are skipped, so each driver name
                    // appears once per host.
                    for (int print = 0; print < driverlist.Count; print++)
                    {
                        bool flag1 = false;
                        for (int j = 0; j < Printerlist.Count; j++)
                        {
                            if (driverlist[print].DriverName == Printerlist[j].DriverName)
                            {
                                flag1 = true;
                                break;
                            }
                        }
                        if (flag1 == false)
                        {
                            TreeNode driverNode = new TreeNode(driverlist[print].DriverName);
                            hostnode.Nodes.Add(driverNode);
                        }
                    }

                    // The group node is created only when there are additional drivers, so the
                    // loop below runs only when driver is not null.
                    TreeNode driver = null;
                    if (addldriverlist.Count > 0)
                    {
                        driver = new TreeNode(StringResources.addl_driver);
                        hostnode.Nodes.Add(driver);
                    }
                    //display the additional driver
                    for (int j = 0; j < addldriverlist.Count; j++)
                    {
                        TreeNode n1 = new TreeNode(addldriverlist[j].DriverName);
                        driver.Nodes.Add(n1);
                    }
                }
            }
            // Every host was removed. An error is shown with the parent dialog as owner, and the
            // wizard closes. The cast uses the dialog type that matches the source view.
            if (parameters.HostPropertyList.Count == 0)
            {
                if (parameters.SourceType == SourceType.DeviceView)
                {
                    Form bf = (HVGUI.FromDeviceView.BaseDeviceUnInstallDlg)this.ParentForm;
                    MessageBox.Show(bf,LocalizeManager.GetLocalized("no_printers_for_some_host1"), WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bf.Close();
                    return;
                }
                if (parameters.SourceType == SourceType.HostView)
                {
                    Form bf = (BaseHostUnInstallDlg)this.ParentForm;
                    MessageBox.Show(bf,LocalizeManager.GetLocalized("no_printers_for_some_host1"), WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bf.Close();
                    return;
                }
                return;
            }
            // Some hosts were removed but others remain, so the user is told and the step
            // continues with the rest.
            if (flag)
            {
                MessageBox.Show(LocalizeManager.GetLocalized("no_printers_for_some_host"), WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
}
            catch (Exception ex)
            {
                logger.Debug("HM Printeruninstallation host view tree load exception" + ex.Message);
                MessageBox.Show(ex.Message, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Showing the label also disables Next through lbMsg_VisibleChanged. Call it on the UI
        /// thread.
        /// </summary>
        public void ShowLoading()
        {
            lbMsg.Visible = true;
        }

        /// <summary>
        /// Hiding the label re-enables and focuses Next through lbMsg_VisibleChanged, whatever
        /// drivercount holds.
        /// </summary>
        public void HideLoading()
        {
            lbMsg.Visible = false;
        }

        /// <summary>
        /// Posts the loading work with BeginInvoke, so it runs on the UI thread after the Load
        /// event has returned and the step has been shown.
        /// </summary>
        void SelectRemotePrinter_Load(object sender, System.EventArgs e)
        {
            MethodInvoker loadHost = null;
            try
            {
                if (loadHost == null)
                {
                    loadHost = delegate
                    {
                        lbMsg.Visible = true;

                        {
                            // Checkboxes are turned on before any nodes exist, so every node is
                            // created with a checkbox.
                            treeViewPrinterDriver.CheckBoxes = true;
                            // When no hosts were passed in and the wizard was not opened from the
                            // device view, it switches to the host view and takes the hosts
                            // currently selected in the host information manager.
                            if (parameters.HostPropertyList.Count == 0 && parameters.SourceType != SourceType.DeviceView)
                            {
                                parameters.SourceType = SourceType.HostView;
                                List<HostValue> hostlist = new List<HostValue>();
                                hostlist = HostInfoManager.Instance.GetSelectedHosts();
                                for (int i = 0; i < hostlist.Count; i++)
                                {
                                    parameters.HostPropertyList.Add(new HostProperties(hostlist[i].HostName));
                                }
                            }
                            // Authorization runs only outside the device view. The parent dialog
                            // is disabled while the modal loading window runs
                            // HostAuthorizationProcess.
                            if (parameters.SourceType != SourceType.DeviceView)
                            {
                                {
                                    LoadingWindow lw = new LoadingWindow();
                                    try
                                    {
                                        lw.SetWindowCaption(LocalizeManager.GetLocalized("authorization"));
                                        lw.SetHeaderText(StringResources.wait_while_host_authorizing);
                                        lw.EnanleCancel = false;
                                        lw.ProcessDelegate = HostAuthorizationProcess;
                                        lw.SetProgressType(ProgressBarStyle.Marquee);
                                        // Splitting this literal on ';' yields a single column
                                        // name.
                                        String columns = "MsProgressColumns";
                                        lw.SetColumns(columns.Split(';'));
                                        Form bf = (BaseHostUnInstallDlg)this.ParentForm;
                                        bf.Enabled = false;
                                        lw.ShowDialog();
                                        bf.Enabled = true;
                                        // If no result was set, the wizard is closed without a
                                        // message.
                                        if (lw.Result == null)
                                        {
                                            bf = (BaseHostUnInstallDlg)this.ParentForm;
                                            bf.Close();
                                            return;
                                        }
                                        if (lw.Result != null && (DialogResult)lw.Result == DialogResult.Cancel)
                                        {
                                            bf.Enabled = false;
                                            MessageBox.Show(LocalizeManager.GetLocalized("acess_denied"), WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            bf = (BaseHostUnInstallDlg)this.ParentForm;
                                            bf.Close();
                                            return;
                                        }
                                        if (lw.Result != null && (DialogResult)lw.Result == DialogResult.Abort)
                                        {
                                            bf.Enabled = false;
                                            bf = (BaseHostUnInstallDlg)this.ParentForm;
                                            bf.Close();
                                            MessageBox.Show(StringResources.access_denied_to_all, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return;
                                        }
                                        // OK comes from the NullReferenceException path in
                                        // HostAuthorizationProcess, and here it closes the wizard
                                        // quietly.
                                        if (lw.Result != null && (DialogResult)lw.Result == DialogResult.OK)
                                        {

                                            bf = (BaseHostUnInstallDlg)this.ParentForm;
                                            bf.Close();
                                            lw.CloseProgress();
                                            return;
                                        }
                                        // Result None with an empty host list, for example when no
                                        // hosts were selected at all, also closes the wizard.
                                        if (parameters.HostPropertyList.Count == 0)
                                        {
                                            lw.CloseProgress();
                                            bf = (BaseHostUnInstallDlg)this.ParentForm;
                                            bf.Close();
                                            return;
                                        }
                                    }
                                    catch (NullReferenceException nullex)
                                    {
                                        lbMsg.Visible = false;
                                        BaseHostUnInstallDlg bf = (BaseHostUnInstallDlg)this.ParentForm;
                                        bf.Close();
                                        return;
                                    }
                                }
                            }
                            // The tree is filled from a worker thread, which marshals the UI work
                            // back itself. Any failure to start that thread is ignored.
                            try
                            {
                                Thread th = new Thread(new ThreadStart(BackgroundThread));
                                th.Start();
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    };
                }
                BeginInvoke(loadHost);
            }
            catch (Exception ex)
            {
                logger.Debug("HM Printeruninstallation host view load method excpetion thrown" + ex.Message);
            }
        }

        /// <summary>
        /// Shows the loading label, then calls DisplayTree and the restore block through Invoke, so
        /// both finish on the UI thread before the worker continues. The restore block ticks the
        /// nodes named in each host's stored PrinterDriverProperties and AdditionalDriverNames.
        /// Afterwards those stored lists are cleared, so the next getCheckedList starts empty.
        /// Setting Checked from code raises AfterCheck with an Unknown action, which the handler
        /// ignores, so drivercount is raised here by hand for each printer ticked.
        /// </summary>
        public void BackgroundThread()
        {
            BeginInvoke((Delegate)new ShowLabel(ShowLoading));
            try
            {
                Invoke((Delegate)new InvokeProgressDelegate(DisplayTree));
                Invoke((MethodInvoker)delegate {
           
                for (int j = 0; j < parameters.HostPropertyList.Count; j++)
                {
                    //find the index of the tree node of the host
                    int hostloop = 0;
                    for (hostloop = 0; hostloop < treeViewPrinterDriver.Nodes.Count; hostloop++)
                    {
                        if (treeViewPrinterDriver.Nodes[hostloop].Text == parameters.HostPropertyList[j].HostName)
                            break;
                    }
                    int hostpointer = hostloop;

                    //iterate through the treeview
                    foreach (TreeNode node in treeViewPrinterDriver.Nodes[hostpointer].Nodes)
                    {
                        //find the node for additional driver
                        if (node.Text == StringResources.addl_driver)
                        {
                            // Ticks each additional driver whose node text equals a stored name.
                            // Stored names with no matching node are passed over.
                            for (int k = 0; k < parameters.HostPropertyList[j].AdditionalDriverNames.Count; k++)
                            {
                                TreeNodeCollection test = node.Nodes;
                                foreach (TreeNode treenode in test)
                                {
                                    if (treenode.Text == parameters.HostPropertyList[j].AdditionalDriverNames[k])
                                    {
                                        treenode.Checked = true;
                                    }
                                }
                            }
                        }
                    }
                    int index = 0;
                    for (index = 0; index < parameters.HostPropertyList[j].PrinterDriverProperties.Count; index++)
                    {
                        int DriverIndex = 0;
                        // Finds the driver node by name. When the driver is marked as checked its
                        // box is ticked, and in the device view all of its printers are ticked and
                        // counted as well.
                        for (DriverIndex = 0; DriverIndex < treeViewPrinterDriver.Nodes[hostpointer].Nodes.Count; DriverIndex++)
                        {
                            if (parameters.HostPropertyList[j].PrinterDriverProperties[index].DriverName == treeViewPrinterDriver.Nodes[hostpointer].Nodes[DriverIndex].Text)
                                break;
                        }
                        TreeNodeCollection printernodes = treeViewPrinterDriver.Nodes[hostpointer].Nodes[DriverIndex].Nodes;
                        if (parameters.HostPropertyList[j].PrinterDriverProperties[index].DriverChecked == true)
                        {
                            treeViewPrinterDriver.Nodes[hostpointer].Nodes[DriverIndex].Checked = true;
                            if (parameters.SourceType == SourceType.DeviceView)
                            {
                                foreach (TreeNode node in printernodes)
                                {
                                    node.Checked = true;
                                    drivercount++;
                                }
                            }
                        }
                        //iteration through the printer nodes-to set the value to true
                        foreach (TreeNode node in printernodes)
                        {
                            for (int printerloop = 0; printerloop < parameters.HostPropertyList[j].PrinterDriverProperties[index].PrinterNames.Count; printerloop++)
                            {
                                if (parameters.HostPropertyList[j].PrinterDriverProperties[index].PrinterNames[printerloop] == node.Text)
                                {
                                    node.Checked = true;
                                    drivercount++;
                                }
                            }
                        }
                    }
                    //auto checking the non-auto selected checkboxes
                    for (int i = 0; i < treeViewPrinterDriver.Nodes.Count; i++)
                    {
                        bool flag3 = true;
                        for (int m = 0; m < treeViewPrinterDriver.Nodes[i].Nodes.Count; m++)
                        {
                            if (treeViewPrinterDriver.Nodes[i].Nodes[m].Text == StringResources.addl_driver)
                            {
                                bool flag1 = true;
                                for (int k = 0; k < treeViewPrinterDriver.Nodes[i].Nodes[m].Nodes.Count; k++)
                                {
                                    if (treeViewPrinterDriver.Nodes[i].Nodes[m].Nodes[k].Checked == false)
                                    {
                                        flag1 = false;
                                        break;
                                    }
                                }
                                if (flag1 == true)
                                {
                                    treeViewPrinterDriver.Nodes[i].Nodes[m].Checked = true;
                                }
                            }
                            if (treeViewPrinterDriver.Nodes[i].Nodes[m].Checked == false)
                            {
                                flag3 = false;
                                break;
                            }
                            for (int k = 0; k < treeViewPrinterDriver.Nodes[i].Nodes[m].Nodes.Count; k++)
                            {
                                if (treeViewPrinterDriver.Nodes[i].Nodes[m].Nodes[k].Checked == false)
                                {
                                    flag3 = false;
                                    break;
                                }
                            }
                        }
                        if (flag3)
                            treeViewPrinterDriver.Nodes[i].Checked = flag3;
                    }
                    treeViewPrinterDriver.ExpandAll();
                }
                });
            }
            catch (Exception ex)
            {
                logger.Debug("HM Printeruninstallation host view exception" + ex.Message);
            }
            //clear the driver properties
            for (int hostpointer = 0; hostpointer < parameters.HostPropertyList.Count; hostpointer++)
            {
                if (parameters.HostPropertyList[hostpointer].PrinterDriverProperties.Count > 0)
                {
                    parameters.HostPropertyList[hostpointer].PrinterDriverProperties.Clear();
                }
                if (parameters.HostPropertyList[hostpointer].AdditionalDriverNames.Count > 0)
                {
                    parameters.HostPropertyList[hostpointer].AdditionalDriverNames.Clear();
                }
            }
            // True on this worker thread, so the hide is posted to the UI thread, and that
            // re-enables Next.
            if (InvokeRequired)
                BeginInvoke((Delegate)new ShowLabel(HideLoading));
        }

        /// <summary>
        /// Handles only mouse and keyboard checks. The Checked changes it makes itself raise
        /// AfterCheck with an Unknown action and are skipped, which prevents recursion. Level 2 is
        /// a printer or an additional driver, level 1 is a driver or the additional-driver group,
        /// and level 0 is a host. Each newly ticked or unticked level-1 or level-2 node changes
        /// drivercount by one, and Next follows whether the count is above zero.
        /// </summary>
        void treeViewPrinterDriver_AfterCheck(object sender, TreeViewEventArgs e)
        {
            Control.ControlCollection c = this.ParentForm.Controls;
            if (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard)
            {
                // Example: driver D and printers P1 and P2 are all ticked, contributing 3.
                // Unticking P1 also unticks D, giving 3 − 1 − 1 = 1, so P2 still counts and Next
                // stays enabled.
                if (e.Node.Level == 2)
                {
                    if (e.Node.Checked == false)
                    {
                        if (e.Node.Parent.Checked == true)
                        {
                            drivercount--;
                        }
                        e.Node.Parent.Checked = false;
                        drivercount--;
                        if (drivercount <= 0)
                        {
                            c["buttonNext"].Enabled = false;
                        }
                        return;
                    }
                    else if (e.Node.Checked == true)
                    {
                        // Ticking a printer also ticks its driver, counting it if it was unticked,
                        // and ticks the host even when the host's other drivers stay unticked.
                        if (e.Node.Parent.Checked == false)
                        {
                            drivercount++;
                        }
                        e.Node.Parent.Checked = true;
                        drivercount++;
                        c["buttonNext"].Enabled = true;
                        e.Node.Parent.Parent.Checked = true;
                        return;
                    }
                }
                else if (e.Node.Level == 1)
                {
                    // Ticking a driver ticks its host and every printer under it, counting only
                    // the children that were not already ticked.
                    if (e.Node.Checked == true)
                    {
                        drivercount++;
                        e.Node.Parent.Checked = true;
                        for (int i = 0; i < e.Node.Nodes.Count; i++)
                        {
                            if(e.Node.Nodes[i].Checked==false)
                                drivercount++;
                            e.Node.Nodes[i].Checked = true;
                        }
                        c["buttonNext"].Enabled = true;
                        return;
                    }
                    else if (e.Node.Checked == false)
                    {
                        drivercount--;
                        for (int i = 0; i < e.Node.Nodes.Count; i++)
                        {
                            if (e.Node.Nodes[i].Checked == true)
                            {
                                drivercount--;
                            }
                            e.Node.Nodes[i].Checked = false;
                        }
                        if (drivercount <= 0)
                        {
                            c["buttonNext"].Enabled = false;
                        }
                        return;
                    }
                }
                //node is host and check is on
                if (e.Node.Checked == true)
                {
                    for (int i = 0; i < e.Node.Nodes.Count; i++)
                    {
                        if (e.Node.Nodes[i].Checked == false)
                            drivercount++;
                        e.Node.Nodes[i].Checked = true;
                        for (int j = 0; j < e.Node.Nodes[i].Nodes.Count; j++)
                        {
                            if (e.Node.Nodes[i].Nodes[j].Checked == false)
                                drivercount++;
                            e.Node.Nodes[i].Nodes[j].Checked = true;
                        }
                    }
                    c["buttonNext"].Enabled = true;
                }
                else
                {
                    //node is host and check is off
                    for (int i = 0; i < e.Node.Nodes.Count; i++)
                    {
                        if (e.Node.Nodes[i].Checked == true)
                            drivercount--;
                        e.Node.Nodes[i].Checked = false;
                        for (int j = 0; j < e.Node.Nodes[i].Nodes.Count; j++)
                        {
                            if (e.Node.Nodes[i].Nodes[j].Checked == true)
                                drivercount--;
                            e.Node.Nodes[i].Nodes[j].Checked = false;
                        }
                    }
                    // Unticking a host removes all its descendants from the count. Next is
                    // disabled only when no other host still has checked nodes.
                    if (drivercount <= 0)
                    {
                        c["buttonNext"].Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps Next disabled while the loading label is shown and enables and focuses it when the
        /// label is hidden. A NullReferenceException is logged, for example when there is no parent
        /// form or no control named buttonNext, since the name lookup returns null when nothing
        /// matches.
        /// </summary>
        void lbMsg_VisibleChanged(object sender, System.EventArgs e)
        {
            try
            {
                Control.ControlCollection c =this.ParentForm.Controls;
                if (lbMsg.Visible == true)
                {
                    c["buttonNext"].Enabled = false;
                }
                else
                {
                    c["buttonNext"].Enabled = true;
                    c["buttonNext"].Select();
                }
            }
            catch (NullReferenceException ex)
            {
                logger.Debug("HM Printeruninstallation host view NullReferenceException" + ex.Message);
            }
        }
    }
}
