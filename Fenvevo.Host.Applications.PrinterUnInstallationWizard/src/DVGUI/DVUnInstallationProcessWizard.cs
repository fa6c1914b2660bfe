/*
 * Modal form that carries out the uninstall. On load it builds a tree of driver nodes with host
 * children from the UnInstallationParam, then queues one DVUnInstallThreadClass work item per host
 * on a SmartThreadPool. Each work item raises CheckThread, and myPrivateEvHandler counts these.
 * Once the count equals the number of hosts, it fills the progress bar, relabels the controls,
 * enables both buttons and refreshes each host in HostInfoManager. Work items log to a temp file
 * whose path is created in the constructor, and the export button copies that file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard.Resources;
using System.Threading;
using Fenvevo.Core.Workbench;
using System.IO;
using Amib.Threading;
using Fenvevo.Device.Applications.CommonDeviceProperties.WindowManager;
using Fenvevo.Host.Applications.HostInfo;
using System.Globalization;
using System.Drawing.Drawing2D;
using TreeView = System.Windows.Forms.TreeView;
using ContextMenu = System.Windows.Forms.ContextMenu;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard.DVGUI
{
    internal partial class DVUnInstallationProcessWizard : Form
    {
        /// <summary>
        /// Create static variables to lock the progressbar, okbutton
        /// </summary>
        private static object threadCount_Lock = new object();
        /// <summary>
        /// Static, so every instance of this form shares this lock and the one below.
        /// </summary>
        private static object progressLock = new object();
        private static object buttonLock = new object();

        /// <summary>
        /// DVUnInstall Thread class object to manage the threadpool, queues, number of threads and its thread codes
        /// </summary>
        SmartThreadPool smartThreadPool = new SmartThreadPool(10000, 15, 1);
        private int threadcount; //create int variable and used when all thread completed (increased in myPrivateEvHandler)      

        UnInstallationParam parameters = new UnInstallationParam();
        
        private string savefilepath; //used for logging uninstall information to temp file
        private StreamWriter file;
        private bool close;//used for enabling and disabling close option
        private delegate void SetButtonText();
        private delegate void SetProgressBarControl();
       
               
        
        public DVUnInstallationProcessWizard(UnInstallationParam param)
        {
            InitializeComponent();
            parameters = param;
           
            //Now i need the savefilepath i m pushing that temp file path to DVUnInstallThreadClass uninstall method 
            savefilepath = Path.GetTempFileName();
            
            // Path.GetTempFileName creates an empty temp file and returns its path. The pool is
            // started here, before Load queues any work.
            smartThreadPool.Start();
            WindowManager.SetFormIcon(this);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
        }

        private void buttonNext_Click(object sender, NextClickEventArgs e)
        {
        }

        /// <summary>
        /// Switches the marquee to a continuous bar shown full. myPrivateEvHandler calls it through
        /// Invoke once every host is done.
        /// </summary>
        private void SetProgressBarValue()
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(DVUnInstallationProcessWizard.progressLock, ref lockTaken);
                progressBar_dv.MarqueeAnimationSpeed = 0;
                progressBar_dv.Style = ProgressBarStyle.Continuous;
                progressBar_dv.Minimum = 0;
                progressBar_dv.Maximum = 100;
                progressBar_dv.Value = progressBar_dv.Maximum;
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(DVUnInstallationProcessWizard.progressLock);
            }
        }

        /// <summary>
        /// Sets button2 to the OK text, which button1_Click checks before exporting, and enables
        /// both buttons.
        /// </summary>
        private void SetButtonValue()
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(DVUnInstallationProcessWizard.buttonLock, ref lockTaken);                
                button2.Text = StringResources.ok;
                label1.Text = StringResources.deleted;
                button1.Enabled = true;
                button2.Enabled = true;
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(DVUnInstallationProcessWizard.buttonLock);
            }
        }
        /// <summary>
        /// Runs for each work item's CheckThread event. The counter is incremented under the lock,
        /// and the finishing block runs when it equals the host count. Example: with three hosts
        /// only the third completion fills the bar, enables the buttons and refreshes the three
        /// hosts. The UI updates are sent through Invoke when InvokeRequired is true.
        /// </summary>
        public void myPrivateEvHandler(object sender, EventArgs e)
        {
            bool lockTaken = false;
            try
            {
                //lock threadcount variable to keep in track of the number of threads
                System.Threading.Monitor.Enter(DVUnInstallationProcessWizard.threadCount_Lock, ref lockTaken);
                threadcount++;
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(DVUnInstallationProcessWizard.threadCount_Lock);
            }

            //set progressbar and ok button when completed
            if (threadcount == parameters.HostPropertyList.Count)
            {
                if (progressBar_dv.InvokeRequired)
                {

                    SetProgressBarControl setprogressbarHandler = new SetProgressBarControl(SetProgressBarValue);
                    progressBar_dv.Invoke(setprogressbarHandler);
                }


                if (button2.InvokeRequired)
                {
                    SetButtonText setbuttonText = new SetButtonText(SetButtonValue);
                    button2.Invoke(setbuttonText);
                }

                for (int i = 0; i < parameters.HostPropertyList.Count; i++) //added for refreshing host cache
                {
                    HostInfoManager.Instance.RefreshHost(parameters.HostPropertyList[i].HostName);
                }
            }
        }

       

        /// <summary>
        /// Hooks pool shutdown to application exit, then defers the setup below with BeginInvoke.
        /// </summary>
        private void DVUnInstallationProcessWizard_Load(object sender, EventArgs e)
        {
            Application.ApplicationExit += new EventHandler(OnApplicationExit);
            this.BeginInvoke(new MethodInvoker(() =>
            {
                // After this, user closes are refused until button2 sets close. Export stays
                // disabled until SetButtonValue enables it.
                FormClosing += new FormClosingEventHandler(IFormClosing);
                button1.Enabled = false;
                // Removes the last item of the window's system menu, addressed by position
                // MenuCount - 1.
                IntPtr hMenu = BaseHostUnInstallControl.GetSystemMenu(this.Handle, false);
                int MenuCount = BaseHostUnInstallControl.GetMenuItemCount(hMenu);
                BaseHostUnInstallControl.RemoveMenu(hMenu, (MenuCount - 1), BaseHostUnInstallControl.MF_BYPOSITION | 0x00000400);

                // Nodes are created with image index 2 while imageList1 holds two images (0 and
                // 1). Since 2 >= Images.Count, DrawNode draws a dotted connector in place of an
                // icon.
                treeViewUnInstallProcess.ImageList = imageList1;
                treeViewUnInstallProcess.DrawMode = TreeViewDrawMode.OwnerDrawAll;
                treeViewUnInstallProcess.LineColor = SystemColors.GrayText;
                treeViewUnInstallProcess.DrawNode += new DrawTreeNodeEventHandler(this.treeViewUnInstallProcess_DrawNode);
                treeViewUnInstallProcess.AfterCollapse += new TreeViewEventHandler(this.treeViewUnInstallProcess_AfterCollapse);
                
                //got the number of rows selected, now for each row create thread to
                //call the uninstall method 
                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {
                    // A driver shared by several hosts gets a single top-level node, and each host
                    // adds its own child. Example: hosts H1 and H2 removing driver D give node D
                    // with children H1 and H2.
                    for (int j = 0; j < parameters.HostPropertyList[i].PrinterDriverProperties.Count; j++)
                    {
                        TreeNode driverTN = null;

                        for (int k = 0; k < treeViewUnInstallProcess.Nodes.Count; k++)
                        {
                            if (treeViewUnInstallProcess.Nodes[k].Text == parameters.HostPropertyList[i].PrinterDriverProperties[j].DriverName)
                            {
                                driverTN = treeViewUnInstallProcess.Nodes[k];
                            }
                        }
                        if (driverTN == null)
                        {
                            driverTN = new TreeNode(parameters.HostPropertyList[i].PrinterDriverProperties[j].DriverName, 2, 2);
                            treeViewUnInstallProcess.Nodes.Add(driverTN);
                        }
                        TreeNode hostTN = new TreeNode(parameters.HostPropertyList[i].HostName, 2, 2);
                        driverTN.Nodes.Add(hostTN);

                    }

                    // One work item per host index i, covering all of that host's drivers.
                    // CheckThread is hooked before queuing, so even a fast work item's completion
                    // is counted.
                    DVUnInstallThreadClass sTatusUpdate = new DVUnInstallThreadClass(parameters, i, treeViewUnInstallProcess.Nodes, progressBar_dv, savefilepath);
                    sTatusUpdate.CheckThread += new EventHandler(myPrivateEvHandler);
                    /*it gets the delegate as parameter to call the particular method*/
                    smartThreadPool.QueueWorkItem(new WorkItemCallback(sTatusUpdate.PrinterUnInstall));
                    /*once created threadpool then it call the thread constructor added in the threadpool*/
                }
            }));
        }

        /// <summary>
        /// Repaints a collapsed node whose image index is past the list, so the vertical stub that
        /// DrawNode draws for expanded nodes is cleared. Exceptions are ignored.
        /// </summary>
        private void treeViewUnInstallProcess_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (!treeViewUnInstallProcess.CheckBoxes)
                {
                    if (imageList1 != null && e.Node.ImageIndex >= imageList1.Images.Count)
                    {
                        treeViewUnInstallProcess.Invalidate(e.Node.Bounds);
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Lets default drawing run, then draws a dotted line where the icon would be for nodes
        /// whose image index is past the list. Example: with 16 px images and a node at Left 40, x
        /// = 40 - 3 - 8 = 29, and the line runs from 21 to 37 at the node's middle. An expanded
        /// node also gets an 8 px vertical line down from x. Exceptions are ignored.
        /// </summary>
        private void treeViewUnInstallProcess_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            try
            {
                e.DrawDefault = true;

                if (treeViewUnInstallProcess.ShowLines)
                {
                    if (imageList1 != null)
                    {
                        if (e.Node.ImageIndex >= imageList1.Images.Count)
                        {
                            int x, midY;
                            Pen p;

                            x = imageList1.ImageSize.Width;
                            imageList1.ImageSize.Height.ToString();

                            x = e.Node.Bounds.Left - 3 - (x / 2);
                            midY = (e.Node.Bounds.Top + e.Node.Bounds.Bottom) / 2;
                            p = new Pen(treeViewUnInstallProcess.LineColor, 1);
                            try
                            {
                                p.DashStyle = DashStyle.Dot;
                                e.Graphics.DrawLine(p, x - (imageList1.ImageSize.Width / 2), midY, x + (imageList1.ImageSize.Width / 2), midY);
                                if (!treeViewUnInstallProcess.CheckBoxes)
                                {
                                    if (e.Node.IsExpanded)
                                    {
                                        e.Graphics.DrawLine(p, x, midY, x, midY + (imageList1.ImageSize.Width / 2));
                                    }
                                }
                            }
                            finally
                            {
                                if (p != null)
                                    p.Dispose();
                            }

                        }

                    }
                }
            }
            catch (Exception)
            { }

        }
        /// <summary>
        /// Stops the pool when the application exits. Exceptions from shutdown are ignored.
        /// </summary>
        public void OnApplicationExit(object sender, EventArgs e)
        {
            try
            {
                smartThreadPool.Shutdown();
                
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Exports only after SetButtonValue has set button2's text to the OK string. The temp log
        /// is copied to the chosen path and overwrites any existing file there. The completion
        /// message is right-aligned with RTL reading when the UI culture is right-to-left.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            /*added for export operation*/
            if (button2.Text == StringResources.ok)
            {
                SaveFileDialog savedialog = new SaveFileDialog();
                savedialog.Title = StringResources.Save_the_export;

                DialogResult dialogresult = System.Windows.Forms.DialogResult.None;
                savedialog.CheckFileExists = false;
                savedialog.Filter = StringResources.txt_dialog_filter;
                savedialog.FilterIndex = 1;
                savedialog.RestoreDirectory = true;

                dialogresult = savedialog.ShowDialog();

                if (dialogresult == DialogResult.OK)
                {
                    FileInfo fi = new FileInfo(savefilepath);

                    fi.CopyTo(savedialog.FileName, true);

                    if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft == true)
                    {

                        MessageBox.Show(StringResources.export_complete, StringResources.warning, MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                    }
                    else
                    {
                        MessageBox.Show(StringResources.export_complete, StringResources.warning, MessageBoxButtons.OK,
                           MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        private void DVUnInstallationProcessWizard_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// Close is set first so IFormClosing lets this close go through.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            close = true;
            Close();
        }
        //to enable and disable close option
        private void IFormClosing(object sender, FormClosingEventArgs e)
        {
            // CloseReason.UserClosing also covers this form's own Close call, which is why
            // button2_Click sets the flag first. Closes with other reasons are never cancelled.
            if (e.CloseReason == CloseReason.UserClosing && (!close))
            {
                e.Cancel = true;
            }
        }    
    }
}
