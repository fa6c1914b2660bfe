/*
 * Runs a printer upgrade for each host in the parameters on a thread pool and shows the work as a
 * tree, a progress bar and a shared text log. On load it builds tree nodes for each host's drivers
 * and additional drivers. It then queues one HVUpgradeThreadClass job per host, handing each the
 * host's node collection, the progress bar and the shared log writer. Each CheckThread
 * notification bumps a counter, and when the count equals the host count the bar is filled, the
 * buttons are enabled and every host is refreshed. The log lives in a temp file that button1 can
 * export once the run is done, and a user close is refused until button2 sets the close flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Applications.DeviceInfo;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using Amib.Threading;
using Fenvevo.Host.Applications.Commonctrl;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.HVGUI
{
    /// <summary>
    /// Dialog that runs upgrade jobs in the background and blocks user closing until button2 is
    /// pressed.
    /// </summary>
    internal class UpgardeInstallProcess : Form
    {
        /// <summary>
        /// Guards the completion counter, which is incremented from whichever threads raise
        /// CheckThread.
        /// </summary>
        private static object threadCount_Lock = new object();
        private static object buttonLock = new object();
        private static object progressLock = new object();
        /// <summary>
        /// Temp file that receives the log while the jobs run, and the source for the export in
        /// button1_Click.
        /// </summary>
        private string savefilepath;
        private System.IO.StreamWriter file;
        /// <summary>
        /// Number of CheckThread notifications received so far, compared against the host count.
        /// </summary>
        private int threadcount;
        /// <summary>
        /// Set only by button2_Click, and checked by IFormClosing to let a user close through.
        /// </summary>
        private bool close;
        private bool thread_state = true;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar upgrade_progressBar;
        private System.Windows.Forms.ImageList imageList1;
        private ProcessTreeview treeViewUpgradeProcess;

        private PrinterUpgradeParam parameters = new PrinterUpgradeParam();

        /// <summary>
        /// Amib pool with a 10000 ms idle timeout, at most 15 worker threads and at least 1.
        /// </summary>
        private SmartThreadPool smartThreadPool = new SmartThreadPool(10000, 15, 1);

        public UpgardeInstallProcess(PrinterUpgradeParam param)
        {
            InitializeComponent();
            parameters = param;
            // GetTempFileName creates an empty file and returns its path, so the writer opened in
            // Load has a target.
            savefilepath = System.IO.Path.GetTempFileName();
            smartThreadPool.Start();
            Fenvevo.Device.Applications.CommonDeviceProperties.WindowManager.WindowManager.SetFormIcon(this);
        }

        private delegate void SetButtonText();

        private delegate void SetProgressBarControl();

        /// <summary>
        /// Touches controls, so it is marshalled onto the UI thread by myPrivateEvHandler.
        /// </summary>
        private void SetButtonValue()
        {
            // Switching OK/upgraded text here is what later lets button1_Click allow the export.
            lock (buttonLock)
            {
                button2.Text = StringResources.ok;
                label1.Text = StringResources.upgraded;

                button1.Enabled = true;
                button2.Enabled = true;
                treeViewUpgradeProcess.ExpandAll();

            }
        }

        /// <summary>
        /// Replaces the marquee with a continuous bar filled to its maximum of 100, showing
        /// completion.
        /// </summary>
        private void SetProgressBarValue()
        {
            lock (progressLock)
            {
                upgrade_progressBar.MarqueeAnimationSpeed = 0;
                upgrade_progressBar.Style = ProgressBarStyle.Continuous;
                upgrade_progressBar.Minimum = 0;
                upgrade_progressBar.Maximum = 100;
                upgrade_progressBar.Value = upgrade_progressBar.Maximum;
            }
        }

        /// <summary>
        /// Counts finished jobs. With 3 hosts, only the third notification passes the check below
        /// and finalises the dialog.
        /// </summary>
        public void myPrivateEvHandler(object sender, EventArgs e)
        {

            lock (threadCount_Lock)
            {
                threadcount++;
            }
            if (threadcount == parameters.HostPropertyList.Count)
            {
                if (upgrade_progressBar.InvokeRequired)
                {
                    SetProgressBarControl s = new SetProgressBarControl(SetProgressBarValue);
                    upgrade_progressBar.Invoke(s);
                }
                if (button2.InvokeRequired)
                {
                    SetButtonText t = new SetButtonText(SetButtonValue);
                    button2.Invoke(t);
                }
                // Refreshes each host by name after all jobs have reported.
                for (int p = 0; p < parameters.HostPropertyList.Count; p++)
                {
                    HostInfoManager.Instance.RefreshHost(parameters.HostPropertyList[p].HostName);
                }
             }
        }
        /// <summary>
        /// Prepares the log and UI, then defers tree building and job queueing until after Load
        /// returns.
        /// </summary>
        private void UpgardeInstallProcess_Load(object sender, EventArgs e)
        {
            Application.ApplicationExit += new EventHandler(this.OnApplicationExit);
            upgrade_progressBar.MarqueeAnimationSpeed = 100;
            // Opens the temp file for writing, replacing its contents, and shares this writer with
            // every job.
            file = new System.IO.StreamWriter(savefilepath);
            button1.Enabled = false;
            BeginInvoke((MethodInvoker) (() =>
            {
                this.FormClosing += IFormClosing;

                // Removes the system menu entry at index count-1, the last one.
                IntPtr hMenu = PrinterUpgradeControl.GetSystemMenu(this.Handle, false);
                int menuItemCount = PrinterUpgradeControl.GetMenuItemCount(hMenu);

                PrinterUpgradeControl.RemoveMenu(hMenu, menuItemCount - 1, 1024);

                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {

                    // Looks for an existing top-level node with this host name, so repeated host
                    // names share one node and its children.
                    TreeNode host = null;
                    for (int j = 0; j < treeViewUpgradeProcess.Nodes.Count; j++)
                    {
                        if ((string)treeViewUpgradeProcess.Nodes[j].Text == parameters.HostPropertyList[i].HostName)
                        {
                            host = treeViewUpgradeProcess.Nodes[j];
                            break;
                        }
                    }
                    if (host == null)
                    {
                        host = new TreeNode(parameters.HostPropertyList[i].HostName, 2, 2);
                        treeViewUpgradeProcess.Nodes.Add(host);
                    }
                    for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                    {
                        TreeNode printerDriver = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, 2, 2);
                        host.Nodes.Add(printerDriver);
                    }
                    // The "additional drivers" group node is created when the first additional
                    // driver is met. For later ones, the top-level nodes are searched for that
                    // label, and if none matches, this host's group is kept.
                    TreeNode addl_driver = null;
                    for (int j = 0; j < parameters.HostPropertyList[i].AddlDriverParam.Count; j++)
                    {
                        if (addl_driver == null)
                        {
                            addl_driver = new TreeNode(StringResources.addl_driver, 2, 2);
                            host.Nodes.Add(addl_driver);
                        }
                        else
                        {
                            for (int k = 0; k < treeViewUpgradeProcess.Nodes.Count; k++)
                            {
                                if ((string)treeViewUpgradeProcess.Nodes[k].Text == StringResources.addl_driver)
                                {
                                    addl_driver = treeViewUpgradeProcess.Nodes[k];
                                }
                            }
                        }
                        TreeNode addlName = new TreeNode(parameters.HostPropertyList[i].AddlDriverParam[j].AddlDriverName, 2, 2);
                        addl_driver.Nodes.Add(addlName);
                    }
                    // Each job gets the host index i, the full parameters and this host's child
                    // nodes, alongside the bar and the shared writer.
                    HVUpgradeThreadClass hvUpgradeThread = new HVUpgradeThreadClass(i, parameters, host.Nodes, upgrade_progressBar, file);
                    // Subscribed before queueing so a job that finishes at once still reaches the
                    // counter.
                    hvUpgradeThread.CheckThread += new System.EventHandler(myPrivateEvHandler);
                    smartThreadPool.QueueWorkItem(
                                new WorkItemCallback(
                                    hvUpgradeThread.PrinterUpgrade));

                }
            }));
        }

        /// <summary>
        /// Stops the pool when the application exits, swallowing any exception from the shutdown.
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
        /// Raises the flag first so IFormClosing does not cancel this Close call.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            close = true;
            Close();
        }

        /// <summary>
        /// Cancels only user-initiated closes without the flag. Other close reasons, such as
        /// application exit, go through.
        /// </summary>
        private void IFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && !close)
            {
                e.Cancel = true;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // button2 shows the OK text only after SetButtonValue ran, so this gates export on all
            // jobs having reported.
            if (button2.Text == StringResources.ok)
            {
                System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
                dlg.Title = StringResources.Save_the_export;
                System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.None;

                dlg.CheckFileExists = false;
                dlg.DefaultExt = ".txt";
                dlg.Filter = StringResources.txt_dialog_filter;
                dlg.FilterIndex = 1;
                dlg.RestoreDirectory = true;

                result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // All jobs have finished, so the log is complete; flush and release it before copying.
                    file.Close();
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(savefilepath);
                    // Overwrites any existing file at the chosen path.
                    fileInfo.CopyTo(dlg.FileName, true);
                }
            }
        }

        /// <summary>
        /// Closes the log writer when the dialog closes, whether or not it was exported.
        /// </summary>
        private void UpgardeInstallProcess_FormClosed(object sender, FormClosedEventArgs e)
        {
            file.Close();
        }

        /// <summary>
        /// Disposes the designer container, which owns imageList1.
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
        /// Designer layout. The tree view shares imageList1 for node status icons, and button2 is
        /// the accept button, so Enter triggers it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpgardeInstallProcess));
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.upgrade_progressBar = new System.Windows.Forms.ProgressBar();
            this.treeViewUpgradeProcess = new ProcessTreeview(this.imageList1);
            this.SuspendLayout();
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
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "StatusReadyOKSmall16x16.png");
            this.imageList1.Images.SetKeyName(1, "StatusCriticalSmall16x16.png");
            // 
            // upgrade_progressBar
            // 
            resources.ApplyResources(this.upgrade_progressBar, "upgrade_progressBar");
            this.upgrade_progressBar.Name = "upgrade_progressBar";
            this.upgrade_progressBar.Step = 1;
            this.upgrade_progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // treeViewUpgradeProcess
            // 
            resources.ApplyResources(this.treeViewUpgradeProcess, "treeViewUpgradeProcess");
            this.treeViewUpgradeProcess.ImageList = this.imageList1;
            this.treeViewUpgradeProcess.Name = "treeViewUpgradeProcess";
            // 
            // UpgardeInstallProcess
            // 
            this.AcceptButton = this.button2;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeViewUpgradeProcess);
            this.Controls.Add(this.upgrade_progressBar);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpgardeInstallProcess";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UpgardeInstallProcess_FormClosed);
            this.Load += new System.EventHandler(this.UpgardeInstallProcess_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
