/*
 * Uninstalls printers, drivers and additional drivers on several hosts and shows the outcome as a
 * tree. When the form loads, it builds one top-level node per host, with a child node for each
 * driver and an optional additional-drivers group node. It then queues one HVUnInstallThreadClass
 * work item per host on a SmartThreadPool. Each worker walks its host's child nodes and calls
 * PrinterUnInstallController. It posts status nodes back to the UI thread with BeginInvoke and
 * writes its log text to a shared temp file. It then raises CheckThread, and the form counts these
 * events under a lock. When the count reaches the host count, the form finishes the progress bar,
 * enables the buttons and refreshes every host.
 */
using System;
using System.Drawing;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard.Resources;
using System.Windows.Forms;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard
{
    /// <summary>
    /// This class shows the UnInstallation Process  of Host
    /// </summary>
    internal class HVUnInstallThreadClass
    {
        private static object progressLock = new object();
        /// <summary>
        /// Index into parameters.HostPropertyList that selects the single host this worker handles.
        /// </summary>
        private int hostpropertyindex;
        private UnInstallationParam parameters;
        private System.Windows.Forms.ProgressBar Unistallprogressbar;
        /// <summary>
        /// Child nodes of this host's top-level tree node: driver-name nodes plus, at most, one
        /// additional-drivers group node.
        /// </summary>
        private TreeNodeCollection rootnode;
        private TreeNode printernode;
        private PrinterUnInstallController huc;
        /// <summary>
        /// Temp log path shared by every worker of the form; the export button copies this file.
        /// </summary>
        private string file;

        /// <summary>
        /// The form subscribes to this before queuing the work item; the handler runs on the pool
        /// thread, not the UI thread.
        /// </summary>
        public event EventHandler CheckThread = null;

        public HVUnInstallThreadClass(int i, UnInstallationParam param, TreeNodeCollection _rootnode, ProgressBar Uninstall_progressbar, string _file)
        {
            // Precondition: param.HostPropertyList must have an entry at i, or the controller
            // creation two lines below throws.
            hostpropertyindex = i;
            rootnode = _rootnode;
            parameters = param;
            Unistallprogressbar = Uninstall_progressbar;
            huc = new PrinterUnInstallController(parameters.HostPropertyList[hostpropertyindex].HostName);
            file = _file;
        }

        #region InstallationProcessThread

        /// <summary>
        /// UnInstall the printer or Driver
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public Object PrinterUnInstall(Object state)
        {
            // Everything logged for this host is collected here and written to the file in a
            // single WriteLog call.
            String logstring = "";
            try
            {
                // Each child node starts a new log segment that begins with the host name and the
                // bitness label. A newline goes before every segment except the first. For
                // example, two driver nodes on a 32-bit host give "host\<32-bit>\..." then a
                // newline and "host\<32-bit>\...".
                for (int i = 0; i < rootnode.Count; i++)
                {
                    if (logstring != "")
                    {
                        logstring = logstring + "\n";
                    }
                    logstring = logstring + parameters.HostPropertyList[hostpropertyindex].HostName;

                    // A true Bit_Type selects the thirty-two-bit label and false selects the
                    // sixty-four-bit one.
                    if (parameters.HostPropertyList[hostpropertyindex].Bit_Type == true) //Check the Bit_Type of Windows
                    {
                        logstring = logstring + "\\" + LocalizeManager.GetLocalized("x_thirtytwo_bit");
                    }
                    else
                    {
                        logstring = logstring + "\\" + LocalizeManager.GetLocalized("x_sixtyfour_bit");
                    }
                    

                    // Any node whose text is not the additional-drivers label is treated as a
                    // driver node and matched by name against PrinterDriverProperties; the else
                    // branch handles the group node.
                    if (rootnode[i].Text != StringResources.addl_driver)
                    {
                        for (int j = 0; j < parameters.HostPropertyList[hostpropertyindex].PrinterDriverProperties.Count; j++)
                        {
                            for (int k = 0; k < parameters.HostPropertyList[hostpropertyindex].PrinterDriverProperties[j].PrinterNames.Count; k++)
                            {
                                // The name test sits inside the printer loop, so every printer
                                // listed under the matching driver is uninstalled in turn, and
                                // drivers with other names do nothing here.
                                if (rootnode[i].Text == parameters.HostPropertyList[hostpropertyindex].PrinterDriverProperties[j].DriverName)
                                {
                                    logstring = logstring + "\\" + parameters.HostPropertyList[hostpropertyindex].PrinterDriverProperties[j].PrinterNames[k] + "\\" + parameters.HostPropertyList[hostpropertyindex].PrinterDriverProperties[j].DriverName;
                                    int res = huc.printerUnInstallation(parameters.HostPropertyList[hostpropertyindex].HostName, parameters.HostPropertyList[hostpropertyindex].PrinterDriverProperties[j].PrinterNames[k], false);
                                    // A result of 0 leaves only the printer\driver path in the
                                    // log. 9999 is reported with the localized busy-status text,
                                    // and any other nonzero value with the printer-failed text.
                                    if (res != 0)
                                    {
                                        if (res == 9999)
                                        {
                                            
                                            // The busy node and its log entry are added only when
                                            // InvokeRequired is true, which is the case when this
                                            // runs on a pool thread.
                                            if (rootnode[i].TreeView.InvokeRequired)
                                            {
                                                logstring = logstring + "\\" + LocalizeManager.GetLocalized("busystatus") + "\r\n";
                                                TreeNode treenode = new TreeNode(LocalizeManager.GetLocalized("busystatus"), 1, 1);
                                                // BeginInvoke queues InvokeMethod on the UI thread
                                                // without waiting and passes i, so the node lands
                                                // under rootnode[i]. Image index 1 is the Error
                                                // image in imageList1.
                                                rootnode[i].TreeView.BeginInvoke(new InvokeDelegate(InvokeMethod), new Object[] { treenode, i });
                                            }
                                        }
                                        else
                                        {
                                            logstring = logstring + "\\" + StringResources.un_Installed_printerfailed;
                                            if (rootnode[i].TreeView.InvokeRequired)
                                            {
                                                TreeNode treenode = new TreeNode(StringResources.un_Installed_printerfailed, 1, 1);
                                                rootnode[i].TreeView.BeginInvoke(new
                                             InvokeDelegate(InvokeMethod), new Object[] { treenode, i });
                                            }
                                        }
                                    }
                                }
                            }
                            // The driver itself is removed only when it is checked and matches
                            // this node. This step runs after all printers under the same entry j
                            // have been handled.
                            if (parameters.HostPropertyList[hostpropertyindex].PrinterDriverProperties[j].DriverChecked == true && rootnode[i].Text == parameters.HostPropertyList[hostpropertyindex].PrinterDriverProperties[j].DriverName)
                            {
                                int res = huc.driverUnInstallation(parameters.HostPropertyList[hostpropertyindex].PrinterDriverProperties[j].DriverName, parameters.HostPropertyList[hostpropertyindex].HostName);
                                if (res == 0)
                                {
                                    if (rootnode[i].TreeView.InvokeRequired)
                                    {
                                        logstring = logstring + "\\" + StringResources.un_installed_driver;
                                        // The success node is built without image indexes, unlike
                                        // the failure nodes, which use index 1.
                                        TreeNode treenode = new TreeNode(StringResources.un_installed_driver);
                                        rootnode[i].TreeView.BeginInvoke(new InvokeDelegate(InvokeMethod), new Object[] { treenode, i });
                                    }
                                }
                                else if (res == 9999)
                                {
                                    logstring = logstring + "\\" + LocalizeManager.GetLocalized("busystatus");
                                    if (rootnode[i].TreeView.InvokeRequired)
                                    {
                                        TreeNode treenode = new TreeNode(LocalizeManager.GetLocalized("busystatus"), 1, 1);
                                        rootnode[i].TreeView.BeginInvoke(new
                                         InvokeDelegate(InvokeMethod), new Object[] { treenode, i });
                                    }
                                }
                                else if (res == 3001)
                                {
                                    logstring = logstring + "\\" + LocalizeManager.GetLocalized("driver_in_use");
                                    if (rootnode[i].TreeView.InvokeRequired)
                                    {
                                        TreeNode treenode = new TreeNode(StringResources.driver_in_use, 1, 1);
                                        rootnode[i].TreeView.BeginInvoke(new
                                         InvokeDelegate(InvokeMethod), new Object[] { treenode, i });
                                    }
                                }
                                else
                                {
                                    logstring = logstring + "\\" + StringResources.un_Installed_driverfailed;
                                    if (rootnode[i].TreeView.InvokeRequired)
                                    {
                                        TreeNode treenode = new TreeNode(StringResources.un_Installed_driverfailed, 1, 1);
                                        rootnode[i].TreeView.BeginInvoke(new
                                         InvokeDelegate(InvokeMethod), new Object[] { treenode, i });
                                    }
                                }
                            }
                        }
                    }

                    //unistall additional drivers code
                    else
                    {
                        // Every child of the additional-drivers group is compared with every
                        // additional driver name. Each match is uninstalled, and its result node
                        // goes under that child.
                        TreeNodeCollection n = rootnode[i].Nodes;
                        for (int j = 0; j < n.Count; j++)
                        {
                            for (int k = 0; k < parameters.HostPropertyList[hostpropertyindex].AdditionalDriverNames.Count; k++)
                            {
                                if (n[j].Text == parameters.HostPropertyList[hostpropertyindex].AdditionalDriverNames[k])
                                {
                                    int res = huc.Add_driverUnInstallation(parameters.HostPropertyList[hostpropertyindex].AdditionalDriverNames[k], parameters.HostPropertyList[hostpropertyindex].HostName);
                                    if (res == 0)
                                    {
                                        // The log for an additional driver carries its own name,
                                        // because the group node's text is not a driver name.
                                        logstring = logstring + "\\" + parameters.HostPropertyList[hostpropertyindex].AdditionalDriverNames[k] + "\\" + StringResources.un_installed_addldriver;
                                        if (n[j].TreeView.InvokeRequired)
                                        {
                                            TreeNode treenode = new TreeNode(StringResources.un_installed_addldriver, 0, 0);
                                            // InvokeAddlMethod receives i for the group node and j
                                            // for the child inside it. Image index 0 (Deleted)
                                            // marks success and index 1 marks failure.
                                            n[j].TreeView.BeginInvoke(new InvokeAddlDelegate(InvokeAddlMethod), new Object[] { treenode, i, j });
                                        }
                                    }
                                    else
                                    {
                                        logstring = logstring + "\\" + parameters.HostPropertyList[hostpropertyindex].AdditionalDriverNames[k] + "\\" + StringResources.un_installed_addldriverfailed;
                                        if (n[j].TreeView.InvokeRequired)
                                        {
                                            TreeNode treenode = new TreeNode(StringResources.un_installed_addldriverfailed, 1, 1);
                                            n[j].TreeView.BeginInvoke(new InvokeAddlDelegate(InvokeAddlMethod), new Object[] { treenode, i, j });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The whole host's log is written once, after all of its nodes are processed; a
                // loop left early writes what it collected.
                DVGUI.LogWriter.WriteLog(file, logstring);
            }
            catch (Exception)
            {
                // An exception anywhere in the walk still writes the text gathered so far. A
                // failure of that write is swallowed, so CheckThread below is still raised and the
                // form's count can reach the host total.
                try
                {
                    DVGUI.LogWriter.WriteLog(file, logstring);
                }
                catch (Exception)
                {
                }
            }
            // Raised once per host, after its log has been written.
            if (CheckThread != null)
            {
                CheckThread(this, EventArgs.Empty);
            }
            // The null return is the work item's result for the thread pool.
            return null;
        }


        /// <summary>
        /// Appends tnode under the x-th child of this host's node and expands the whole tree, the
        /// same as InvokeMethod.
        /// </summary>
        private void AddSubNode(TreeNode tnode, int x)
        {
            rootnode[x].Nodes.Add(tnode);
            rootnode[x].TreeView.ExpandAll();
        }

        public delegate void InvokeDelegate(TreeNode tnode, int x);
        /// <summary>
        /// Runs on the UI thread through BeginInvoke. ExpandAll keeps the new status node visible.
        /// </summary>
        public void InvokeMethod(TreeNode tnode, int x)
        {
            rootnode[x].Nodes.Add(tnode);
            rootnode[x].TreeView.ExpandAll();
        }

        public delegate void InvokeAddlDelegate(TreeNode tnode, int x, int y);
        /// <summary>
        /// x selects the additional-drivers group node and y the driver node inside it that
        /// receives the status node.
        /// </summary>
        public void InvokeAddlMethod(TreeNode tnode, int x, int y)
        {
            rootnode[x].Nodes[y].Nodes.Add(tnode);
            rootnode[x].Nodes[y].TreeView.ExpandAll();

        }

        private delegate void AddToTreeNode(TreeNode tnode, int x);
        #endregion InstallationProcessThread

        private delegate void SetProgressBarControl();
    }

    /// <summary>
    /// This ClassFiles UI for Uninstallation of Host.
    /// </summary>
    internal class UnInstallationProcessWizard : System.Windows.Forms.Form
    {
        private delegate void SetProgressBarControl();
        private delegate void SetButtonText();
        private static object threadCount_Lock = new object();
        private static object progressLock = new object();
        private static object enableLock = new object();
        private static object buttonLock = new object();
        /// <summary>
        /// Counts workers that have raised CheckThread; it reaches HostPropertyList.Count once
        /// every host has finished.
        /// </summary>
        public int threadcount;
        private bool enable;
        /// <summary>
        /// Created empty by GetTempFileName in the constructor. Every worker appends its host's log
        /// to it, and the export copies it.
        /// </summary>
        private string savefilepath;
        System.IO.StreamWriter file;
        /// <summary>
        /// Set only by the OK button, so IFormClosing lets a user-initiated close go through.
        /// </summary>
        private bool close;
        public bool thread_state = true;
        public System.Threading.Thread[] print_thread = new System.Threading.Thread[2];
        /// <summary>
        /// SmartThreadPool arguments: 10,000 ms idle timeout, at most 15 worker threads and at
        /// least 1, so up to 15 hosts run at the same time.
        /// </summary>
        private Amib.Threading.SmartThreadPool smartThreadPool = new Amib.Threading.SmartThreadPool(1000 * 10, 15, 1);
        UnInstallationParam parameters = new UnInstallationParam();

        public UnInstallationProcessWizard(UnInstallationParam param)
        {
            InitializeComponent();
            parameters = param;
            this.progressBar.MarqueeAnimationSpeed = 100;
            // The pool starts here, so work items queued by the Load handler begin running as soon
            // as they are queued.
            savefilepath = System.IO.Path.GetTempFileName();
            smartThreadPool.Start();
            Fenvevo.Device.Applications.CommonDeviceProperties.WindowManager.WindowManager.SetFormIcon(this);
        }


        #region Events

        /// <summary>
        /// Button Back Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void buttonBack_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Button Next Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNext_Click(object sender, NextClickEventArgs e)
        {

        }

        /// <summary>
        /// Called through Invoke once all hosts are done. Setting button2 to the OK text also
        /// unlocks the export in button1_Click.
        /// </summary>
        private void SetButtonValue()
        {
            lock (buttonLock)
            {
                button2.Text = StringResources.ok;
                this.label1.Text = StringResources.deleted;
                this.button1.Enabled = true;
                this.button2.Enabled = true;
            }

        }

        /// <summary>
        /// Stops the marquee and shows a full continuous bar: Value 100 on a 0–100 range.
        /// </summary>
        private void SetProgressBarValue()
        {
            lock (progressLock)
            {
                this.progressBar.MarqueeAnimationSpeed = 0;
                this.progressBar.Style = ProgressBarStyle.Continuous;
                this.progressBar.Minimum = 0;
                this.progressBar.Maximum = 100;
                this.progressBar.Value = progressBar.Maximum;

            }
        }

        /// <summary>
        /// Runs on a worker thread once per host. With 3 hosts, the third call finds threadcount at
        /// 3 and performs the final UI update and the host refresh.
        /// </summary>
        public void myPrivateEvHandler(object sender, System.EventArgs e)
        {
            lock (threadCount_Lock)
            {
                threadcount++;
            }

            if (threadcount == parameters.HostPropertyList.Count)
            {
                // Invoke blocks the worker until the UI thread has run the update. The update
                // happens only when InvokeRequired is true.
                if (progressBar.InvokeRequired)
                {
                    SetProgressBarControl d = new SetProgressBarControl(SetProgressBarValue);
                    progressBar.Invoke(d);
                }
                if (button2.InvokeRequired)
                {
                    SetButtonText m = new SetButtonText(SetButtonValue);
                    button2.Invoke(m);
                }
                // Each host is refreshed by name after the UI shows completion.
                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {
                    HostInfo.HostInfoManager.Instance.RefreshHost(parameters.HostPropertyList[i].HostName);
                }
            }

        }
        #endregion Events

        #region TreeView Controls
        private void UnInstallationProcessWizard_Load(object sender, System.EventArgs e)
        {
            // The pool is shut down on application exit through OnApplicationExit.
            System.Windows.Forms.Application.ApplicationExit += this.OnApplicationExit;
            // BeginInvoke defers building the tree and queuing the work until the Load handler has
            // returned.
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
           {

               // Export stays disabled until SetButtonValue runs after every host has finished.
               this.button1.Enabled = false;
               this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(IFormClosing);

               //Removing Close button from the dialog
               IntPtr hMenu = BaseHostUnInstallControl.GetSystemMenu(Handle, false);
               // menuItemCount - 1 is the position of the last system-menu item, which RemoveMenu
               // removes by position.
               int menuItemCount = BaseHostUnInstallControl.GetMenuItemCount(hMenu);
               this.treeViewProcess.ImageList = imageList1;
               this.treeViewProcess.LineColor = System.Drawing.SystemColors.GrayText;
               // Owner-draw mode routes every node through treeViewProcess_DrawNode, which keeps
               // default drawing and adds lines.
               this.treeViewProcess.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
               this.treeViewProcess.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(treeViewProcess_DrawNode);
               this.treeViewProcess.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(treeViewProcess_AfterCollapse);
               //close the button
               BaseHostUnInstallControl.RemoveMenu(hMenu, menuItemCount - 1, 0x400 /* MF_BYPOSITION */);
               // Reuses a top-level node whose text equals the host name, or creates one. It then
               // adds one child per driver, followed by the additional-drivers group.
               for (int i = 0; i < parameters.HostPropertyList.Count; i++)
               {
                   TreeNode newnode = null;
                   for (int k = 0; k < treeViewProcess.Nodes.Count; k++)
                   {
                       if (treeViewProcess.Nodes[k].Text == parameters.HostPropertyList[i].HostName)
                       {
                           newnode = treeViewProcess.Nodes[k];
                           break;
                       }
                   }
                   if (newnode == null)
                   {
                       newnode = new TreeNode(parameters.HostPropertyList[i].HostName, 2, 2);
                       this.treeViewProcess.Nodes.Add(newnode);
                   }
                   for (int j = 0; j < parameters.HostPropertyList[i].PrinterDriverProperties.Count; j++)
                   {
                       TreeNode children = new TreeNode(parameters.HostPropertyList[i].PrinterDriverProperties[j].DriverName, 2, 2);
                       newnode.Nodes.Add(children);
                   }
                   TreeNode newnode1 = null;
                   for (int j = 0; j < parameters.HostPropertyList[i].AdditionalDriverNames.Count; j++)
                   {
                       // The group node is created only for the first additional driver, so hosts
                       // without additional drivers get no group node.
                       if (newnode1 == null)
                       {
                           newnode1 = new TreeNode(StringResources.addl_driver, 2, 2);
                           newnode.Nodes.Add(newnode1);
                       }
                       else
                       {
                           for (int k = 0; k < treeViewProcess.Nodes.Count; k++)
                           {
                               if (treeViewProcess.Nodes[k].Text == StringResources.addl_driver)
                               {
                                   newnode1 = treeViewProcess.Nodes[k];
                               }
                           }
                       }
                       TreeNode children1 = new TreeNode(parameters.HostPropertyList[i].AdditionalDriverNames[j], 2, 2);
                       newnode1.Nodes.Add(children1);
                   }
                   // The worker receives the children of the i-th top-level node, which assumes
                   // node order matches host order; this holds when host names are distinct.
                   HVUnInstallThreadClass obj = new HVUnInstallThreadClass(i, parameters, treeViewProcess.Nodes[i].Nodes, progressBar, savefilepath);
                   // The handler is attached before queuing, so a worker that finishes quickly
                   // cannot raise CheckThread before anyone is listening.
                   obj.CheckThread += new EventHandler(myPrivateEvHandler);
                   smartThreadPool.QueueWorkItem(new Amib.Threading.WorkItemCallback(obj.PrinterUnInstall));
               }
           }));

        }
        #endregion TreeView Controls

        /// <summary>
        /// Handling the Dispose for the threads
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnApplicationExit(object sender, System.EventArgs e)
        {
            // Stops the pool when the application exits; any error from Shutdown is ignored.
            try
            {
                smartThreadPool.Shutdown();
            }
            catch (Exception)
            {
            }
        }

        private void treeViewProcess_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Collapsing a node shuts the pool down only once every host has reported;
                // exceptions are ignored.
                if (threadcount >= parameters.HostPropertyList.Count)
                    smartThreadPool.Shutdown();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Method to Draw the Custome node 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewProcess_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            try
            {

                // Default drawing stays on; the branch below only adds a dotted connector for
                // nodes whose ImageIndex has no image in imageList1.
                e.DrawDefault = true;
                if (this.treeViewProcess.ShowLines && imageList1 != null && e.Node.ImageIndex >= imageList1.Images.Count)//Node did not have image.
                {
                    //DrawLine to replace civer line.
                    int iconWidth = imageList1.ImageSize.Width;
                    // With a 16-pixel icon and a node that spans Left 40, Top 0 and Bottom 16, x =
                    // 40 - 3 - 8 = 29 and y = 8. The horizontal line then runs from 21 to 37 at y
                    // 8.
                    int x = e.Node.Bounds.Left - 3 - iconWidth / 2;
                    int y = (e.Node.Bounds.Top + e.Node.Bounds.Bottom) / 2;
                    using (Pen pen0 = new Pen(this.treeViewProcess.LineColor, 1))
                    {
                        pen0.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        e.Graphics.DrawLine(pen0, x - iconWidth / 2, y, x + iconWidth / 2, y);
                        // The vertical stub from (29,8) down to (29,16) in that example is drawn
                        // only for expanded nodes when checkboxes are off.
                        if (!this.treeViewProcess.CheckBoxes && e.Node.IsExpanded)
                        {
                            e.Graphics.DrawLine(pen0, x, y, x, y + iconWidth / 2);
                        }
                    }



                }
            }
            catch (Exception)
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Event for Treeview enter action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewProcess_Enter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// function for OK button click image in treeview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, System.EventArgs e)
        {
            // close must be set before Close, otherwise IFormClosing cancels the request as a user
            // close.
            close = true;
            this.Close();
        }

        /// <summary>
        /// function for not able to close the form :treeview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Only user closes are blocked until OK is pressed; closes for other reasons, such as
            // application exit, pass through.
            if (e.CloseReason == CloseReason.UserClosing && close == false)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Method to export the output as a txt file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, System.EventArgs e)
        {
            // Export is offered only after completion, which is detected by button2 showing the OK
            // text set in SetButtonValue.
            if (this.button2.Text == StringResources.ok)
            {
                SaveFileDialog savefile = new SaveFileDialog();
                savefile.Title = StringResources.Save_the_export;
                DialogResult res = DialogResult.None;
                //Default will take .txt as file extension
                savefile.CheckFileExists = false;
                savefile.DefaultExt = ".txt";
                savefile.Filter = StringResources.txt_dialog_filter;
                savefile.FilterIndex = 1;
                savefile.RestoreDirectory = true;
                res = savefile.ShowDialog();
                //Writing process completed details to the TXT file
                if (res == DialogResult.OK)
                {
                    System.IO.FileInfo t = new System.IO.FileInfo(savefilepath);
                    // Copies the temp log to the chosen path and overwrites any existing file
                    // there.
                    t.CopyTo(savefile.FileName, true);
                    // Right-to-left UI cultures get a message box with RTL reading and right
                    // alignment.
                    if (System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
                    {
                        MessageBox.Show(StringResources.export_complete, StringResources.warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk
                         , MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                    }
                    else
                    {
                        MessageBox.Show(StringResources.export_complete, StringResources.warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        private void UnInstallationProcessWizard_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnInstallationProcessWizard));
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.treeViewProcess = new System.Windows.Forms.TreeView();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // treeViewProcess
            // 
            resources.ApplyResources(this.treeViewProcess, "treeViewProcess");
            this.treeViewProcess.Name = "treeViewProcess";
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Step = 0;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream"));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Deleted.png");
            this.imageList1.Images.SetKeyName(1, "Error.png");
            // 
            // UnInstallationProcessWizard
            // 
            this.AcceptButton = this.button2;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.treeViewProcess);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnInstallationProcessWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.UnInstallationProcessWizard_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UnInstallationProcessWizard_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView treeViewProcess;
        private System.Windows.Forms.ProgressBar progressBar;
        /// <summary>
        /// Image index 0 (Deleted.png) marks success and index 1 (Error.png) marks failure on the
        /// status nodes the workers add.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components;

    }
}
