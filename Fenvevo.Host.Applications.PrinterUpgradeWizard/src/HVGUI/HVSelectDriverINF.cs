/*
 * Wizard step where the user picks an INF driver file for each printer driver found on the chosen
 * hosts. It shows hosts, drivers, 32/64-bit slots and the chosen paths in a tree, and enables Next
 * only when every present slot has a file. Load builds the tree from parameters.HostPropertyList
 * and runs CheckDriverFiles. Have Disk asks for a file, lets calls on puc decide which drivers and
 * slots it fits, stores the path in Inf_Filepath or Inf_Filepath64 and updates the tree in place.
 * Next starts a worker thread that checks the slots again and reports the result to the parent
 * form's NextClickExecuted, posted back to the UI thread. lbMsg works as a busy flag: its
 * VisibleChanged handler disables Next and Have Disk while it shows and enables both when hidden,
 * so CheckDriverFiles must run after the label is hidden to have the last word on Next.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Fenvevo.Core.Workbench;
using log4net;
using Fenvevo.Host.Services.HostPolling;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.HVGUI.FromDeviceView;
using Fenvevo.Host.HostController;
using System.Globalization;
using System.Threading;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.HVGUI
{
    internal partial class HVSelectDriverINF : PrinterUpgradeControl
    {

        /// <summary>
        /// Shared named logger; every log call in this class is at Debug level.
        /// </summary>
        ILog logger = LogManager.GetLogger("fenvevo.log");

        /// <summary>
        /// Parameterless delegate used in SelectDriverINF_Load to run DisplayTree through Invoke.
        /// </summary>
        public delegate void InvokeProgressDelegate();

        /// <summary>
        /// The parent form's control collection, cached in SelectDriverINF_Load and
        /// button_havedisk_Click. CheckDriverFiles reads "buttonNext" from it, so it must be set
        /// before that method runs.
        /// </summary>
        System.Windows.Forms.Control.ControlCollection ctrl = null;


        /// <summary>
        /// InitializeComponent must run first, because it creates the tree, button and label that
        /// the handlers wired below use.
        /// </summary>
        public HVSelectDriverINF()
        {
            InitializeComponent();

            // The base control raises NextClick when the wizard's Next is pressed; the handler
            // only starts the background check.
            this.NextClick += new EventHandler<NextClickEventArgs>(buttonNext_Click);

            // Back is wired to an empty handler, so pressing Back triggers no work in this step
            // itself.
            this.BackClick += new EventHandler<EventArgs>(buttonBack_Click);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Signature used to post buttonNextClickExecuted through BeginInvoke from the worker
        /// thread or from a UI delegate.
        /// </summary>
        delegate void NextClickExecutedDelegate(object sender, NextClickEventArgs args);
        /// <summary>
        /// Forwards the check result to the parent form. The form is cast to the type that matches
        /// parameters.SourceType, and its NextClickExecuted is called with this control as sender.
        /// When SourceType matches neither value, nothing is forwarded.
        /// </summary>
        void buttonNextClickExecuted(object sender, NextClickEventArgs e)
        {
            // The cast throws if the parent form is not a BaseDeviceViewUpgrade. Callers check
            // NextClickExecuted for null before posting here, so the call itself does not run on
            // null.
            if (parameters.SourceType == SourceType.DeviceView)
            {
                ((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted(this, e);

            }
            if (parameters.SourceType == SourceType.HostView)
            {
                ((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted(this, e);

            }
            
        }

        #region Label visible false during inf selected for all drivers
        /// <summary>
        /// Delegate used with Invoke so the worker thread can show lbMsg on the UI thread.
        /// </summary>
        public delegate void AddLabel();
        /// <summary>
        /// Showing the label fires lbMsg_VisibleChanged, which disables Next and Have Disk while
        /// the check runs. Show sets Visible again, which has no further effect.
        /// </summary>
        public void AddLabelToUI()
        {
            
            lbMsg.Visible = true;
            lbMsg.Show();
        }
        /// <summary>
        /// Delegate used with Invoke so the worker thread can hide lbMsg on the UI thread.
        /// </summary>
        public delegate void HideLabel();
        /// <summary>
        /// Hiding the label fires lbMsg_VisibleChanged, which enables Next and Have Disk again.
        /// </summary>
        public void HideLabelToUI()
        {
            lbMsg.Visible = false;
        }
        #endregion

        /// <summary>
        /// Runs on the worker thread started by buttonNext_Click. It walks hosts, then drivers, and
        /// stops at the first driver whose present 32-bit or 64-bit slot has no file (null or
        /// empty). Only that driver is reported, with AllowProceed false. With no hosts or no
        /// drivers it posts AllowProceed true. If an exception is caught, the label is hidden and
        /// AllowProceed false is posted.
        /// </summary>
        private void buttonNextExecute()
        {
            // Any exception in the walk ends in ReportCheckFailure, so the wizard always gets an
            // answer, at worst a refusal.
            try
            {
                // Invoke blocks until the label is shown, so the buttons are disabled before the
                // walk starts and cannot be pressed again mid-check.
                this.Invoke(new AddLabel(AddLabelToUI));
                // Host order and driver order decide which missing file is reported first. A host
                // whose driver list is null makes the Count read throw, which goes to the
                // NullReferenceException handler below.
                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {   
                    for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                    {

                        // A slot counts only when its driver reports that bit width as present. A
                        // driver with Is32BitDriverPresent false is never asked for a 32-bit file.
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is32BitDriverPresent == true)
                        {

                            // Null and empty are both treated as no file. Whitespace would count
                            // as a file.
                            if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath == null || parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath == "")
                            {

                                // The label is hidden before the message box, so the buttons are
                                // enabled again by the time the user reads the message.
                                lbMsg.Invoke(new HideLabel(this.HideLabelToUI));
                                if (parameters.SourceType == SourceType.DeviceView)
                                {
                                    {

                                        // The cast throws if the parent form is not a
                                        // BaseDeviceViewUpgrade; that case ends in the general
                                        // catch.
                                        BaseDeviceViewUpgrade baseDeviceviewUpgrade = (BaseDeviceViewUpgrade)this.ParentForm;
                                        // Invoke runs the delegate on the UI thread and blocks the
                                        // worker until the message box is closed. The captured i
                                        // and j still point at the failing driver because the loop
                                        // does not move on until Invoke returns.
                                        this.Invoke((MethodInvoker)delegate {
                                        // The parent form is disabled while the box is open and
                                        // enabled again once it closes.
                                        baseDeviceviewUpgrade.Enabled = false;
                                        // The localized message is filled with the driver name and
                                        // the 32-bit label.
                                        String msg = string.Format(StringResources.select_inffile_fo_all_drivers, parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName,StringResources.inffile_32bit);
                                        // For right-to-left UI cultures the box is shown with
                                        // right alignment and RTL reading order. Otherwise the
                                        // shorter overload is used.
                                        if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft == true)
                                        {
                                            MessageBox.Show(baseDeviceviewUpgrade, msg, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                                                         MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                                        }
                                        else
                                        {
                                            MessageBox.Show(baseDeviceviewUpgrade, msg, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK,
                                                                         MessageBoxIcon.Asterisk);
                                        }
                                          baseDeviceviewUpgrade.Enabled = true;
                                        });
                                        // This check runs on the worker thread, after the message
                                        // box has been closed.
                                        if (((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
                                        {
                                            NextClickEventArgs args = new NextClickEventArgs();
                                            args.AllowProceed = false;
                                            NextClickExecutedDelegate callback = new NextClickExecutedDelegate(buttonNextClickExecuted);
                                            // BeginInvoke only queues the call and does not wait.
                                            // The worker then reaches the return below and ends,
                                            // and the UI thread later hands AllowProceed false to
                                            // the parent.
                                            this.BeginInvoke(callback, this, args);
                                        }
                                    }
                                }
                                // Host-view variant of the same report. Here the result is posted
                                // from inside the UI delegate, and focus goes back to the dialog
                                // after the box closes.
                                if (parameters.SourceType == SourceType.HostView)
                                {
                                    
                                        BaseHostUpgradeDlg baseHostUpgrade = (BaseHostUpgradeDlg)this.ParentForm;
                                        this.Invoke((MethodInvoker)delegate {
                                        baseHostUpgrade.Enabled = false;
                                        String msg = string.Format(StringResources.select_inffile_fo_all_drivers, parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, StringResources.inffile_32bit);
                                   
                                        if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft == true)
                                        {
                                            MessageBox.Show(baseHostUpgrade, msg, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                                                         MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                                        }
                                        else
                                        {
                                            MessageBox.Show(baseHostUpgrade, msg, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK,
                                                                         MessageBoxIcon.Asterisk);
                                        }
                                        baseHostUpgrade.Enabled = true; 
                                        if (((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null)
                                        {
                                            NextClickEventArgs args = new NextClickEventArgs();
                                            args.AllowProceed = false;
                                            NextClickExecutedDelegate callback = new NextClickExecutedDelegate(buttonNextClickExecuted);
                                            // Posted from the UI thread, so it runs after this
                                            // delegate finishes and after Focus below.
                                            this.BeginInvoke(callback, this, args);
                                            }
                                        baseHostUpgrade.Focus();
                                        });
                                }


                                // Only the first missing file is reported. Later drivers are not
                                // checked once one slot fails.
                                return;
                            }
                        }
                        // Checked separately from the 32-bit slot. A driver with both widths
                        // present needs both Inf_Filepath and Inf_Filepath64 filled.
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is64BitDriverPresent == true)
                        {
                            // Same null-or-empty rule as the 32-bit slot, applied to
                            // Inf_Filepath64.
                            if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 == null || parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 == "")
                            {



                                // As in the 32-bit branch, the label is hidden first so the
                                // buttons come back before the message shows.
                                lbMsg.Invoke(new HideLabel(this.HideLabelToUI));
                                if (parameters.SourceType == SourceType.DeviceView)
                                {


                                        BaseDeviceViewUpgrade baseDeviceviewUpgrade = (BaseDeviceViewUpgrade)this.ParentForm;
                                        // Blocks the worker until the user closes the 64-bit
                                        // message.
                                        this.Invoke((MethodInvoker)delegate {
                                        baseDeviceviewUpgrade.Enabled = false;
                                        // The message names the driver and the 64-bit label
                                        // instead of the 32-bit one.
                                        String msg = string.Format(StringResources.select_inffile_fo_all_drivers, parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, StringResources.inffile_64bit);
                                        if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft == true)
                                        {
                                            MessageBox.Show(baseDeviceviewUpgrade, msg, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                                                         MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                                        }
                                        else
                                        {
                                            MessageBox.Show(baseDeviceviewUpgrade, msg, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK,
                                                                         MessageBoxIcon.Asterisk);
                                        }
                                        baseDeviceviewUpgrade.Enabled = true; 
                                        });
                                        // Runs on the worker after the box is closed, then queues
                                        // AllowProceed false.
                                        if (((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
                                        {
                                            NextClickEventArgs args = new NextClickEventArgs();
                                            args.AllowProceed = false;
                                            NextClickExecutedDelegate callback = new NextClickExecutedDelegate(buttonNextClickExecuted);
                                            this.BeginInvoke(callback, this, args);
                                        }
                                    
                                }
                                if (parameters.SourceType == SourceType.HostView)
                                {
                                    
                                        BaseHostUpgradeDlg baseHostUpgrade = (BaseHostUpgradeDlg)this.ParentForm;
                                        // Host-view 64-bit report. Unlike the 32-bit host-view
                                        // branch, focus is not moved back to the dialog here.
                                        this.Invoke((MethodInvoker)delegate {
                                        baseHostUpgrade.Enabled = false;
                                        String msg = string.Format(StringResources.select_inffile_fo_all_drivers, parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, StringResources.inffile_64bit);
                                        if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft == true)
                                        {
                                            MessageBox.Show(baseHostUpgrade, msg, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                                                         MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                                        }
                                        else
                                        {
                                            MessageBox.Show(baseHostUpgrade, msg, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK,
                                                                         MessageBoxIcon.Asterisk);
                                        }
                                        baseHostUpgrade.Enabled = true; 
                                        if (((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null)
                                        {
                                            NextClickEventArgs args = new NextClickEventArgs();
                                            args.AllowProceed = false;
                                            NextClickExecutedDelegate callback = new NextClickExecutedDelegate(buttonNextClickExecuted);
                                            this.BeginInvoke(callback, this, args);
                                        }
                                        });
                                }



                                // Stops at the first missing 64-bit file, as for 32-bit.
                                return;


                            }
                        }


                    }
                }



                // Reached only when no present slot is missing a file, including when there are no
                // hosts or no drivers.
                lbMsg.Invoke(new HideLabel(this.HideLabelToUI));

                // The success path posts AllowProceed true through the same forwarding method the
                // failure paths use.
                if (parameters.SourceType == SourceType.DeviceView)
                {
                    if (((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
                    {

                        NextClickEventArgs args = new NextClickEventArgs();
                        args.AllowProceed = true;
                        NextClickExecutedDelegate callback = new NextClickExecutedDelegate(buttonNextClickExecuted);
                        this.BeginInvoke(callback, this, args);
                    }
                    
                }
                if (parameters.SourceType == SourceType.HostView)
                {
                    if (((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null)
                    {

                        NextClickEventArgs args = new NextClickEventArgs();
                        args.AllowProceed = true;
                        NextClickExecutedDelegate callback = new NextClickExecutedDelegate(buttonNextClickExecuted);
                        this.BeginInvoke(callback, this, args);
                    }
                    
                }

            }
            catch (NullReferenceException nullException)
            {
                // Exceptions are logged, then the label is hidden and the wizard told not to proceed.
                logger.Debug("HM priterupgrade from host view inf file selection exception" + nullException.Message);
                // The label is hidden and AllowProceed false is posted, so the wizard does not
                // stay waiting.
                ReportCheckFailure();

            }
            catch (Exception exception)
            {
                // Any other exception, including failed casts of ParentForm, ends the same way.
                logger.Debug("HM priterupgrade from host view inf file selection exception2" + exception.Message);
                ReportCheckFailure();

            }

        }

        /// <summary>
        /// Shared failure path for buttonNextExecute: hides the label and posts AllowProceed false
        /// if the parent has a NextClickExecuted handler. It can run on the worker thread because
        /// it reaches the UI only through Invoke and BeginInvoke.
        /// </summary>
        private void ReportCheckFailure()
        {
            try
            {
                lbMsg.Invoke(new HideLabel(this.HideLabelToUI));
                // SourceType decides which parent type is cast. The && ensures only the matching
                // cast is tried. A wrong or missing parent throws, which the catch below absorbs.
                bool hasHandler = (parameters.SourceType == SourceType.DeviceView && ((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
                    || (parameters.SourceType == SourceType.HostView && ((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null);
                if (hasHandler)
                {
                    NextClickEventArgs args = new NextClickEventArgs();
                    args.AllowProceed = false;
                    // Posted without waiting, so the worker thread can end right away.
                    this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), this, args);
                }
            }
            catch (Exception)
            {
                // The wizard was closed meanwhile.
            }
        }

        /// <summary>
        /// Maps a HostPropertyList index to the root node's position in the tree. It counts earlier
        /// hosts that DisplayTree gave a root node, meaning those with a non-null, non-empty driver
        /// list. Example: hosts A (2 drivers), B (null list), C (1 driver) give TreeIndexOfHost(2)
        /// = 1, because only A comes before C in the tree.
        /// </summary>
        private int TreeIndexOfHost(int hostIndex)
        {
            int index = 0;
            for (int k = 0; k < hostIndex; k++)
            {
                // This must use the same skip rule as DisplayTree, or Have Disk would update the
                // wrong host's nodes.
                if (parameters.HostPropertyList[k].Printer_DriverParam != null && parameters.HostPropertyList[k].Printer_DriverParam.Count != 0)
                {
                    index++;
                }
            }
            return index;
        }

        /// <summary>
        /// The check runs on its own thread so the UI thread stays free to show message boxes
        /// through Invoke while the worker waits.
        /// </summary>
        private void buttonNext_Click(object sender, NextClickEventArgs e)
        {
         

            Thread tPerformUpgrade = new Thread(new ThreadStart(buttonNextExecute));
            // The worker gets the UI thread's cultures so any culture-dependent lookup made on it
            // matches the UI thread.
            tPerformUpgrade.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            tPerformUpgrade.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            tPerformUpgrade.Start();
           
        }


        /// <summary>
        /// Step shown after this one when the wizard moves forward.
        /// </summary>
        public override Type NextStepType
        {
            get
            {
                return typeof(UpgradeConfirmSetting);
            }
        }
        /// <summary>
        /// Step shown when the wizard moves back.
        /// </summary>
        public override Type PrevStepType
        {
            get
            {
                return typeof(SelectRemotePrinterDriver);
            }
        }
    
        /// <summary>
        /// Builds the tree as host, then "DriverName[Driver_Version]", then a bit node
        /// (x_thirtytwo_bit or x_sixtyfour_bit text), then the file path. For example, driver
        /// "Office Laser" with version "2.1" gives the node text "Office Laser[2.1]". Hosts with a
        /// null or empty driver list get no root node. Root positions therefore match
        /// HostPropertyList indices only when no host is skipped. button_havedisk_Click maps the
        /// host index to its root position, while FindNode matches by host name.
        /// </summary>
        public void DisplayTree()
        {

            // The tree is only added to here, never cleared, so it relies on being called once per
            // load.
            for (int i = 0; i < parameters.HostPropertyList.Count; i++)
            {

                if (parameters.HostPropertyList[i].Printer_DriverParam != null && parameters.HostPropertyList[i].Printer_DriverParam.Count != 0)
                {
                    TreeNode printTreeNode = new TreeNode(parameters.HostPropertyList[i].HostName);
                    treeView_driverlist.Nodes.Add(printTreeNode);
                    for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                    {
                        // The version is wrapped in brackets after the name; FindNode later takes
                        // the text before '[' to match the driver.
                        TreeNode driverTreeNode = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName + "[" + parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version + "]");

                        printTreeNode.Nodes.Add(driverTreeNode);
                        // The 32-bit bit node is created only when a path is already known, even
                        // an empty one. A driver with no known path gets no child nodes, which is
                        // the Count == 0 case that button_havedisk_Click handles.
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath != null)
                        {
                            TreeNode driverTreeNodebit = new TreeNode(StringResources.x_thirtytwo_bit);
                            driverTreeNode.Nodes.Add(driverTreeNodebit);

                           
                                   
                            TreeNode infTreeNodebit = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);
                            driverTreeNodebit.Nodes.Add(infTreeNodebit);
                            
                        }


                        // The 64-bit node is added after any 32-bit node, so for a driver with
                        // both paths the 32-bit node is at index 0 and the 64-bit node at index 1.
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 != null)
                        {
                            TreeNode driverTreeNodebit1 = new TreeNode(StringResources.x_sixtyfour_bit);
                            driverTreeNode.Nodes.Add(driverTreeNodebit1);

                               TreeNode infTreeNodebit1 = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64);
                                driverTreeNodebit1.Nodes.Add(infTreeNodebit1);
                                
                        }

                    }
                }
            }
        }



        /// <summary>
        /// Builds and expands the tree, then sets Next from CheckDriverFiles and gives focus to
        /// Next if enabled, otherwise to Have Disk.
        /// </summary>
        private void SelectDriverINF_Load(object sender, EventArgs e)
        {
          
              

            try
            {
                
              // Showing the label disables Next and Have Disk while the tree is built. The
              // VisibleChanged handler reads ParentForm, so it throws if there is no parent yet,
              // which the catch absorbs.
              lbMsg.Visible=true;
                // Load already runs on the UI thread, so Invoke here calls DisplayTree
                // synchronously.
                this.Invoke(new InvokeProgressDelegate(this.DisplayTree));
              

                // Expanded so each host, driver, bit slot and path is visible without clicking.
                treeView_driverlist.ExpandAll();


            }
            catch (Exception)
            {
                // If building the tree fails, the label is hidden so the step is not left looking
                // busy.
                lbMsg.Visible = false;
            }
            // Hiding the label enables Next. It must happen before CheckDriverFiles so that method
            // can disable Next again when a file is missing.
            lbMsg.Visible = false;
            if (this.ParentForm != null)
            {
                // Cached for CheckDriverFiles and later for the Have Disk handler.
                ctrl = this.ParentForm.Controls;

               
                CheckDriverFiles();
                // The parent must have a control named "buttonNext"; the indexer returns null
                // otherwise and this line would throw.
                if (ctrl["buttonNext"].Enabled == true)
                {
                    ctrl["buttonNext"].Select();
                    
                }
                else
                {
                    
                    button_havedisk.Select();
                }
            }
        }

        /// <summary>
        /// Puts path under the bittype node of driver y on host x. The root is matched by host name
        /// and the driver by the text before '[', not by position, so it still works when hosts
        /// were skipped. Called only when the driver node already has bit children.
        /// </summary>
        public void FindNode(String path, String bittype, int x, int y)
        {
            logger.Debug("PrinterUpgrade HV INF file selecteion findnode  " + path + " " + bittype + "  " + x + "  " + y);
            for (int i = 0; i < treeView_driverlist.Nodes.Count; i++)
            {
                if (treeView_driverlist.Nodes[i].Text == parameters.HostPropertyList[x].HostName)
                {
                    for (int j = 0; j < treeView_driverlist.Nodes[i].Nodes.Count; j++)
                    {
                        String nodeitemText = treeView_driverlist.Nodes[i].Nodes[j].Text;
                        // Example: "Office Laser[2.1]" splits into "Office Laser" and "2.1]", and
                        // the first part after Trim is compared with DriverName.
                        String[] nodeitemtext = nodeitemText.Split('[');
                        nodeitemtext[0] = nodeitemtext[0].Trim();
                        if (nodeitemtext[0] == parameters.HostPropertyList[x].Printer_DriverParam[y].DriverName)
                        {
                            // With no bit nodes yet, a bittype node is added first so the loop
                            // below can find it.
                            if (treeView_driverlist.Nodes[i].Nodes[j].Nodes.Count == 0)
                            {
                                treeView_driverlist.Nodes[i].Nodes[j].Nodes.Add(bittype);
                            }
                            // The loop bound is read on every pass, so a node added inside the
                            // loop is visited too.
                            for (int z = 0; z < treeView_driverlist.Nodes[i].Nodes[j].Nodes.Count; z++)
                            {
                                // Only the first child of a bit node is treated as the path; it is
                                // overwritten if present, otherwise added.
                                if (treeView_driverlist.Nodes[i].Nodes[j].Nodes[z].Text == bittype)
                                {
                                    if (treeView_driverlist.Nodes[i].Nodes[j].Nodes[z].Nodes.Count != 0)
                                    {
                                        treeView_driverlist.Nodes[i].Nodes[j].Nodes[z].Nodes[0].Text = path;
                                    }
                                    else
                                    {
                                        treeView_driverlist.Nodes[i].Nodes[j].Nodes[z].Nodes.Add(path);
                                    }
                                }
                                else
                                {
                                    // When the driver has only the other width's node, the missing
                                    // width is added as the second node with the path under it.
                                    // Trace with one "32" child and bittype "64": z=0 misses and
                                    // adds "64" at index 1 with the path, then z=1 matches and
                                    // overwrites that same path node with the same text.
                                    if (treeView_driverlist.Nodes[i].Nodes[j].Nodes.Count == 1)
                                    {
                                        treeView_driverlist.Nodes[i].Nodes[j].Nodes.Add(bittype);
                                        treeView_driverlist.Nodes[i].Nodes[j].Nodes[1].Nodes.Add(path);
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }
        

        /// <summary>
        /// Lets the user pick a file, applies it to every driver slot it fits, updates the tree,
        /// and explains why if it fit none. It ends by letting CheckDriverFiles decide Next and
        /// moving focus.
        /// </summary>
        private void button_havedisk_Click(object sender, EventArgs e)
        {
          
            // Disables Next and Have Disk through lbMsg_VisibleChanged while the dialog and checks
            // run.
            lbMsg.Visible = true;
            bool filesel = false;
            try
            {
                HaveDiskDlg inf = new HaveDiskDlg();
                // Modal dialog; the chosen path is read later from inf.FilePath.
                DialogResult dr = inf.ShowDialog();
                if (dr != DialogResult.OK)
                {
                    // On cancel the label is hidden, which enables both buttons, and the method
                    // returns without running CheckDriverFiles.
                    lbMsg.Visible = false;
                    return;
                }



                // These four flags build up over all hosts and drivers and are used only to pick
                // the warning when the file fit nothing.
                bool is32Prsent = false;
                bool is64Prsent = false;


                bool is64Valid = false;
                bool is32Valid = false;


                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {

                    // Every driver on every host is tested against the same file, so one file can
                    // fill slots on several hosts at once.
                    for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                    {
                        string filever = "";
                        // Root position for host i in the tree, taking skipped hosts into account;
                        // the same for every driver j of that host.
                        int treeIndex = TreeIndexOfHost(i);

                        string filever64 = "";
                        // Reset for each driver, so they say whether this file was accepted for
                        // this driver's 32-bit and 64-bit slots.
                        bool infselcted = false;
                        bool infselcted64 = false;
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is32BitDriverPresent == true)
                        {
                            is32Prsent = true;
                            // The file's environment is classified once per present slot. Its
                            // ToString is compared with the localized bit labels to set the
                            // validity flags.
                            Fenvevo.Host.HostController.HostController.EEnvironment os_inf = puc.checkDriverType(inf.FilePath);

                            if (os_inf.ToString() == StringResources.x_sixtyfour_bit)
                            {
                                is64Valid = true;
                            }
                            if (os_inf.ToString() == StringResources.x_thirtytwo_bit)
                            {
                                is32Valid = true;
                            }


                            // The version read from the file for this host is turned into an int
                            // array below and passed to checkForDriver.
                            filever = puc.checkVersion(inf.FilePath, parameters.HostPropertyList[i].HostName);
                            // Drivers of category HALFTONE32, HALFTONE64 or STAP get
                            // Driver_Bit_Type "none"; others get the 32-bit label. This is set
                            // whether or not the file is accepted.
                            if (parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == Fenvevo.Host.HostController.HostController.EDriverCategory.HALFTONE32 || parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == Fenvevo.Host.HostController.HostController.EDriverCategory.HALFTONE64 || parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == Fenvevo.Host.HostController.HostController.EDriverCategory.STAP)
                            {
                                parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Bit_Type = "none";
                            }
                            else
                            {
                                parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Bit_Type = StringResources.x_thirtytwo_bit;
                            }




                            int[] version = puc.parseAndconvert(filever);

                            // The acceptance decision for the 32-bit slot comes from
                            // checkForDriver, given the host index, file environment, driver name,
                            // version, parameters and path.
                            infselcted = puc.checkForDriver(i, os_inf, parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName,
                                                            version, this.parameters, inf.FilePath);
                            logger.Debug("HM priterupgrade from host view inf file selection ---- 32 check driver called " + i.ToString() + j.ToString());
                        }




                        // Runs for the 64-bit slot on its own, so a driver with both widths
                        // present can have the same file tested for both.
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is64BitDriverPresent == true)
                        {
                            is64Prsent = true;


                            Fenvevo.Host.HostController.HostController.EEnvironment os_inf = puc.checkDriverType(inf.FilePath);

                            if (os_inf.ToString() == StringResources.x_thirtytwo_bit)
                            {
                                is32Valid = true;

                            }
                            if (os_inf.ToString() == StringResources.x_sixtyfour_bit)
                            {

                                is64Valid = true;
                            }





                            // The version for the 64-bit check is read from the file again in the
                            // same way.
                            filever64 = puc.checkVersion(inf.FilePath, parameters.HostPropertyList[i].HostName);

                            if (parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == Fenvevo.Host.HostController.HostController.EDriverCategory.HALFTONE32 || parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == Fenvevo.Host.HostController.HostController.EDriverCategory.HALFTONE64 || parameters.HostPropertyList[i].Printer_DriverParam[j].DriverCategory == Fenvevo.Host.HostController.HostController.EDriverCategory.STAP)
                            {
                                parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Bit_Type = "none";
                            }
                            else
                            {
                                parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Bit_Type = StringResources.x_sixtyfour_bit;
                            }
                            int[] version64 = puc.parseAndconvert(filever64);

                            // The acceptance decision for the 64-bit slot is made the same way as
                            // for the 32-bit slot.
                            infselcted64 = puc.checkForDriver(i, os_inf, parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName,
                                                            version64, this.parameters, inf.FilePath);
                            logger.Debug("HM priterupgrade from host view inf file selection---- 64 check driver called " + i.ToString() + j.ToString());

                        }
                        // Paths are stored only for accepted slots. A slot not accepted keeps its
                        // earlier path.
                        if (infselcted == true)
                        {
                            parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath = inf.FilePath;
                        }
                        if (infselcted64 == true)
                        {
                            parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 = inf.FilePath;

                        }






                        // The tree update depends on which widths the driver has and which were
                        // accepted. Nodes[treeIndex].Nodes[j] works because DisplayTree added
                        // driver nodes in list order.
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is32BitDriverPresent == true)
                        {
                            if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is64BitDriverPresent == true)
                            {

                                logger.Debug("PrinterUpgrade HV INF file selecteion place 1 both are prsent");
                                if (infselcted == true)
                                {

                                    // A driver with no bit nodes gets both, 32-bit first, with the
                                    // path under the 32-bit node at index 0. If the 64-bit slot is
                                    // also accepted, the branch below then sees two nodes and
                                    // calls FindNode, which puts the 64-bit path under the 64-bit
                                    // node.
                                    if (treeView_driverlist.Nodes[treeIndex].Nodes[j].Nodes.Count == 0)
                                    {
                                        logger.Debug("PrinterUpgrade HV INF file selecteion place 4 32 present=--count 0");
                                        treeView_driverlist.Nodes[treeIndex].Nodes[j].Nodes.Add(StringResources.x_thirtytwo_bit);
                                        treeView_driverlist.Nodes[treeIndex].Nodes[j].Nodes.Add(StringResources.x_sixtyfour_bit);
                                        treeView_driverlist.Nodes[treeIndex].Nodes[j].Nodes[0].Nodes.Add(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);

                                    }
                                    else
                                    {
                                        logger.Debug("PrinterUpgrade HV INF file selecteion place 3 32 present");
                                        FindNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath, StringResources.x_thirtytwo_bit, i, j);

                                    }
                                    treeView_driverlist.ExpandAll();

                                    // Any accepted slot on any driver counts as success and
                                    // suppresses the warnings below.
                                    filesel = true;


                                }

                                if (infselcted64 == true)
                                {
                                    // Here the 64-bit node is added first, so index 0 is the
                                    // 64-bit node that receives the path.
                                    if (treeView_driverlist.Nodes[treeIndex].Nodes[j].Nodes.Count == 0)
                                    {
                                        logger.Debug("PrinterUpgrade HV INF file selecteion place 2 64 present--c0unt 0");
                                        treeView_driverlist.Nodes[treeIndex].Nodes[j].Nodes.Add(StringResources.x_sixtyfour_bit);
                                        treeView_driverlist.Nodes[treeIndex].Nodes[j].Nodes.Add(StringResources.x_thirtytwo_bit);
                                        treeView_driverlist.Nodes[treeIndex].Nodes[j].Nodes[0].Nodes.Add(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64);
                                    }

                                    else
                                    {
                                        logger.Debug("PrinterUpgrade HV INF file selecteion place 5 64 present");
                                        FindNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64, StringResources.x_sixtyfour_bit, i, j);

                                    }
                                    treeView_driverlist.ExpandAll();

                                    filesel = true;
                                }
                            }



                            else
                            {
                                // Only a 32-bit slot exists, so at most one bit node is added.
                                if (infselcted == true)
                                {
                                    if (treeView_driverlist.Nodes[treeIndex].Nodes[j].Nodes.Count == 0)
                                    {
                                        treeView_driverlist.Nodes[treeIndex].Nodes[j].Nodes.Add(StringResources.x_thirtytwo_bit);
                                        treeView_driverlist.Nodes[treeIndex].Nodes[j].Nodes[0].Nodes.Add(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);
                                    }
                                    else
                                    {
                                        FindNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath, StringResources.x_thirtytwo_bit, i, j);

                                    }
                                    treeView_driverlist.ExpandAll();

                                    filesel = true;


                                }

                            }
                        }
                        else
                        {
                            // Only a 64-bit slot can exist on this path; a driver with neither
                            // width present never reaches a tree update.
                            if (infselcted64 == true)
                            {
                                if (treeView_driverlist.Nodes[treeIndex].Nodes[j].Nodes.Count == 0)
                                {
                                    treeView_driverlist.Nodes[treeIndex].Nodes[j].Nodes.Add(StringResources.x_sixtyfour_bit);
                                    treeView_driverlist.Nodes[treeIndex].Nodes[j].Nodes[0].Nodes.Add(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64);
                                }


                                else
                                {
                                    FindNode(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64, StringResources.x_sixtyfour_bit, i, j);

                                }
                                treeView_driverlist.ExpandAll();

                                filesel = true;
                            }

                        }
                    }
                }

                // Only when the file fit no slot at all. Example: only 64-bit drivers present and
                // the file classified as 32-bit gives is64Prsent true, is64Valid false and
                // is32Prsent false, so the 64-bit warning is shown. Mixed cases and files of the
                // right width that checkForDriver rejected get the lower-version message.
                if (filesel == false)
                {
                    if (is64Prsent == true && is64Valid == false && is32Prsent == false)
                    {
                        if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft == true)
                        {
                            MessageBox.Show(StringResources.warning_msg1 + StringResources.sixtyfour, StringResources.driver_upgrade_msg_title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                                         MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                        }
                        else
                        {
                            MessageBox.Show(StringResources.warning_msg1 + StringResources.sixtyfour, StringResources.driver_upgrade_msg_title, MessageBoxButtons.OK,
                                                         MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (is32Prsent == true && is32Valid == false && is64Prsent == false)
                    {
                        if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft == true)
                        {
                            MessageBox.Show(StringResources.warning_msg1 + StringResources.thirtytwo, StringResources.driver_upgrade_msg_title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                                         MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                        }
                        else
                        {
                            MessageBox.Show(StringResources.warning_msg1 + StringResources.thirtytwo, StringResources.driver_upgrade_msg_title, MessageBoxButtons.OK,
                                                         MessageBoxIcon.Exclamation);
                        }
                    }
                    else
                    {
                        if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft == true)
                        {
                            MessageBox.Show(StringResources.inf_lowerversion_compared_prev_file, StringResources.driver_upgrade_msg_title, MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                                         MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                        }
                        else
                        {
                            MessageBox.Show(StringResources.inf_lowerversion_compared_prev_file, StringResources.driver_upgrade_msg_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }

                }


            }
            catch (Exception exception)
            {
                // Any failure in the dialog, the checks or the tree update is logged and shown to
                // the user as its message text.
                logger.Debug("HM priterupgrade from host view have disk exception" + exception.Message);
                if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft == true)
                {
                    MessageBox.Show(exception.Message, StringResources.driver_upgrade_msg_title, MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                                 MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                }
                else
                {
                    MessageBox.Show(exception.Message, StringResources.driver_upgrade_msg_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            // Hiding the label enables both buttons, so CheckDriverFiles must come after it to
            // disable Next again when files are still missing.
            lbMsg.Visible = false;
            // Uses the ctrl cached at Load. The block below refreshes ctrl and checks again before
            // moving focus.
            CheckDriverFiles();

            if (this.ParentForm != null)
            {
                ctrl = this.ParentForm.Controls;

               
                CheckDriverFiles();
                // Focus goes to Next when every slot has a file, otherwise to Have Disk so the
                // user can add another file.
                if (ctrl["buttonNext"].Enabled == true)
                {
                    ctrl["buttonNext"].Select();
                    
                }
                else
                {
                    
                    button_havedisk.Select();
                }
            }
        }

        /// <summary>
        /// Ties both buttons to the label: shown means busy and both disabled, hidden means both
        /// enabled. It reads ParentForm directly, so it throws when the control has no parent form.
        /// </summary>
        private void lbMsg_VisibleChanged(object sender, EventArgs e)
        {
            // "buttonNext" is looked up by name in the parent form's own control collection.
            Control.ControlCollection con = this.ParentForm.Controls;
            if (lbMsg.Visible == true)
            {
                con["buttonNext"].Enabled = false;
                 button_havedisk.Enabled=false;
            }
            else
            {
                con["buttonNext"].Enabled = true;
                 button_havedisk.Enabled=true;
            }
        }

        /// <summary>
        /// Disables Next at the first present slot with a null or empty path and returns, otherwise
        /// enables it. With no hosts or no drivers, Next is enabled. Next is disabled only when the
        /// parent for the current SourceType has a NextClickExecuted handler.
        /// </summary>
        private void CheckDriverFiles()
        {
            for (int i = 0; i < parameters.HostPropertyList.Count; i++)
            {
                for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                {
                    if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is32BitDriverPresent == true)
                    {

                        // Same null-or-empty rule as buttonNextExecute, so the button state and
                        // the Next-time check agree.
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath == null || parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath == "")
                        {
                            if (parameters.SourceType == SourceType.DeviceView)
                            {
                                if (((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
                                {
                                    ctrl["buttonNext"].Enabled = false;
                                }
                            }
                            if (parameters.SourceType == SourceType.HostView)
                            {
                                if (((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null)
                                {
                                    ctrl["buttonNext"].Enabled = false;
                                }
                            }
                            // Returns after the first missing file, whether or not Next was
                            // disabled, so the enabling line at the end is skipped.
                            return;

                        }
                    }
                    if (parameters.HostPropertyList[i].Printer_DriverParam[j].Is64BitDriverPresent == true)
                    {
                        if (parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 == null || parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64 == "")
                        {
                            if (parameters.SourceType == SourceType.DeviceView)
                            {
                                if (((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
                                {
                                    ctrl["buttonNext"].Enabled = false;
                                }


                            }
                            if (parameters.SourceType == SourceType.HostView)
                            {
                                if (((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null)
                                {
                                    ctrl["buttonNext"].Enabled = false;
                                }
                            }
                            // The same early return applies to a missing 64-bit file.
                            return;

                        }
                    }
                }

            }
            // Reached only when no present slot lacks a file.
            ctrl["buttonNext"].Enabled = true;
        }
     
    } // class
} // namespace
