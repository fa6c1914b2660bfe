/*
 * Runs the additional-driver installation for every host in a PrinterUpgradeParam and shows
 * progress as a queue > driver > host tree. After Load, the tree is built on the UI thread and one
 * QVAddlThreadClass work item per host is queued on a SmartThreadPool. Each item writes result
 * lines to a shared StreamWriter over a temp file and raises CheckThread when it is done.
 * myPrivateEvHandler counts those completions and, once every host has reported, fills the
 * progress bar, enables the buttons and refreshes the hosts. The user can close the form only with
 * button2, and button1 copies the log to a chosen file after completion.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using Fenvevo.Host.Applications.Commonctrl;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
using Fenvevo.Host.Applications.HostInfo;
using Amib.Threading;
using Fenvevo.Device.Applications.DeviceInfo;
using Fenvevo.Device.Applications.CommonDeviceProperties.WindowManager;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.QVAddGUI
{
    /// <summary>
    /// Installing the additional drivers
    /// </summary>
    internal partial class QVAddlProcess : System.Windows.Forms.Form
    {
        /// <summary>
        /// Win32 flag telling RemoveMenu that the item is given by position rather than by command
        /// ID.
        /// </summary>
        private const int MF_BYPOSITION = 0x400;
        /// <summary>
        /// Image index given to every node added here while its host's installation is pending.
        /// </summary>
        private const int imagestate_busy = 2;

        /// <summary>
        /// Temp file path from Path.GetTempFileName; the work items write their results to it
        /// through file.
        /// </summary>
        private string savefilepath;
        private StreamWriter file;
        PrinterUpgradeParam parameters = new PrinterUpgradeParam();
        /// <summary>
        /// Amib SmartThreadPool with a 10000 ms idle timeout, at most 15 worker threads and at
        /// least 1; it is started in the constructor and receives one work item per host in Load.
        /// </summary>
        SmartThreadPool SmartThreadPool = new SmartThreadPool(10000, 15, 1);
        /// <summary>
        /// Static, so these locks are shared by every instance of this form.
        /// </summary>
        private static object buttonLock = new object();
        private static object threadCount_Lock = new object();
        private static object progressLock = new object();
        private delegate void SetButtonText();
        private delegate void SetProgressBarControl();
        /// <summary>
        /// Number of hosts whose work item has finished; compared against HostPropertyList.Count to
        /// detect completion.
        /// </summary>
        int threadcount=0;
        bool thread_state = true;
        /// <summary>
        /// Set only by button2_Click; IFormClosing cancels user closes while it is false.
        /// </summary>
        bool close = false;

        /// <summary>
        /// To install addtional driver
        /// </summary>
        public QVAddlProcess(PrinterUpgradeParam param)
        {
            InitializeComponent();
            parameters = param;
            // Creates an empty file on disk; the StreamWriter over it is opened in Load.
            savefilepath = Path.GetTempFileName();
            SmartThreadPool.Start();
            WindowManager.SetFormIcon(this);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
        }

        private void buttonNext_Click(object sender, NextClickEventArgs e)
        {
        }
        /// <summary>
        /// Called on the UI thread once all hosts are done: it switches button2 to the OK text,
        /// which button1_Click uses as its completion marker, and enables both buttons.
        /// </summary>
        private void SetButtonValue()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(buttonLock, ref lockTaken);
                button2.Text = StringResources.ok;
                label1.Text = StringResources.installed_addl_driver;
                button1.Enabled = true;
                button2.Enabled = true;
                treeView_qv_addl.ExpandAll();
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(buttonLock);
                }
            }

        }


        /// <summary>
        /// Stops the marquee and shows a full bar, since no per-host percentage is tracked.
        /// </summary>
        private void SetProgressBarValue()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(progressLock, ref lockTaken);
                qvaddl_progressBar.MarqueeAnimationSpeed = 0;
                qvaddl_progressBar.Style = ProgressBarStyle.Continuous;
                qvaddl_progressBar.Minimum = 0;
                qvaddl_progressBar.Maximum = 100;
                qvaddl_progressBar.Value = qvaddl_progressBar.Maximum;

            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(progressLock); 
                }
            }

        }
        /// <summary>
        /// Check Threading events to call next dialog
        /// </summary>

        public void myPrivateEvHandler(object sender, EventArgs e)
        {
            // Raised from each work item's finally block on a pool thread, once per host. With
            // three hosts, the third call brings threadcount to 3 and triggers the completion
            // steps.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(threadCount_Lock, ref lockTaken);
                threadcount = threadcount + 1;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(threadCount_Lock); 
                }
            }


            if (threadcount == parameters.HostPropertyList.Count)
            {
                // On the pool thread InvokeRequired is true, so the UI updates are marshalled and
                // Invoke waits for them to finish.
                if (qvaddl_progressBar.InvokeRequired)
                {
                    SetProgressBarControl d = new SetProgressBarControl(SetProgressBarValue);
                    qvaddl_progressBar.Invoke(d);
                }
                if (button2.InvokeRequired)
                {
                    SetButtonText d = new SetButtonText(SetButtonValue);
                    button2.Invoke(d);
                }
                // Refreshes the stored information of every host once installation has finished
                // for all of them.
                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {
                    HostInfoManager.Instance.RefreshHost(parameters.HostPropertyList[i].HostName);
                }
            }
        }

        public void myDisableBackBtnEvtHandler(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Gets the QueueName node
        /// </summary>
        private int GetQueueNode(string QueueName)
        {
            // Linear search of the root (queue) nodes by exact text; returns the index, or -1 when
            // none matches.
            try
            {
                for (int i = 0; i < this.treeView_qv_addl.Nodes.Count; i++)
                {
                    if (this.treeView_qv_addl.Nodes[i].Text.CompareTo(QueueName) == 0)
                        return i;
                }
            }
            catch (Exception ex)
            { 
            
            }
            return -1;
        }
        /// <summary>
        ///Gets the DriverName node
        /// </summary>
        private int GetDriverNode(string DriverName, int index)
        {
            // Searches the driver nodes under the queue node at index and returns the matching
            // index, or -1.
            try
            {
                for (int i = 0; i < this.treeView_qv_addl.Nodes[index].Nodes.Count; i++)
                {
                    if (this.treeView_qv_addl.Nodes[index].Nodes[i].Text.CompareTo(DriverName) == 0)
                        return i;
                }
            }
            catch (Exception ex)
            { 
            
            }
            return -1;
        }
      

        private void QVAddlProcess_Load(object sender, EventArgs e)
        {
            // Invoked to ensure complete treeview population is completed before starting first thread!
            this.BeginInvoke(new MethodInvoker(() =>
            {
                // Runs on the UI thread after the Load handler returns: hooks the closing guard,
                // disables export until completion and removes the last item of the window's
                // system menu.
                this.FormClosing += new FormClosingEventHandler(IFormClosing);
                button1.Enabled = false;
                IntPtr hSysMenu = PrinterUpgradeControl.GetSystemMenu(this.Handle, false);
                int menuItemCount = PrinterUpgradeControl.GetMenuItemCount(hSysMenu);
                PrinterUpgradeControl.RemoveMenu(hSysMenu, menuItemCount - 1, MF_BYPOSITION);
                // Opened here and shared by every work item, each of which writes to it under
                // lock(file).
                file = new StreamWriter(savefilepath);
                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {
                    for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                    {
                        for (int k = 0; k < parameters.HostPropertyList[i].Printer_DriverParam[j].QueueList.Count; k++)
                        {
                            // Queue and driver nodes are merged, while host nodes are always
                            // appended. For example, hosts A and B both installing driver D for
                            // queue Q give one Q node with one D node holding A and B.
                            int queue = this.GetQueueNode(parameters.hostPropertyList[i].Printer_DriverParam[j].QueueList[k]);
                            if (queue == -1)
                            {
                                System.Windows.Forms.TreeNode rootnode = new System.Windows.Forms.TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].QueueList[k], imagestate_busy, imagestate_busy);
                                this.treeView_qv_addl.Nodes.Add(rootnode);
                                System.Windows.Forms.TreeNode drivernode = new System.Windows.Forms.TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, imagestate_busy, imagestate_busy);
                                rootnode.Nodes.Add(drivernode);
                                System.Windows.Forms.TreeNode hostnode = new System.Windows.Forms.TreeNode(parameters.hostPropertyList[i].HostName, imagestate_busy, imagestate_busy);
                                drivernode.Nodes.Add(hostnode);
                            }
                            else
                            {
                                int driver = this.GetDriverNode(parameters.hostPropertyList[i].Printer_DriverParam[j].DriverName, queue);
                                if (driver == -1)
                                {
                                    System.Windows.Forms.TreeNode drivernode = new System.Windows.Forms.TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, imagestate_busy, imagestate_busy);
                                    this.treeView_qv_addl.Nodes[queue].Nodes.Add(drivernode);
                                    System.Windows.Forms.TreeNode hostnode = new System.Windows.Forms.TreeNode(parameters.hostPropertyList[i].HostName, imagestate_busy, imagestate_busy);
                                    drivernode.Nodes.Add(hostnode);
                                }
                                else
                                {
                                    System.Windows.Forms.TreeNode hostnode = new System.Windows.Forms.TreeNode(parameters.hostPropertyList[i].HostName, imagestate_busy, imagestate_busy);
                                    this.treeView_qv_addl.Nodes[queue].Nodes[driver].Nodes.Add(hostnode);
                                }
                            }

                        }
                    }
                    // One work item per host, queued as soon as that host's nodes exist; it
                    // receives the tree's Nodes collection and the shared writer.
                    QVAddlThreadClass qvObj = new QVAddlThreadClass(i, parameters, treeView_qv_addl.Nodes, qvaddl_progressBar, file);
                    qvObj.CheckThread += new EventHandler(this.myPrivateEvHandler);
                    SmartThreadPool.QueueWorkItem(new WorkItemCallback(qvObj.PrinterAddl));
                }
            }));
        }
        private void button2_Click(object sender, EventArgs e)
        {
            // Marks the close as allowed so IFormClosing does not cancel it.
            close = true;
            Close();
        }

        private void IFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user-initiated closes are blocked; closes for other reasons, such as Windows
            // shutdown, go through.
            if (e.CloseReason == CloseReason.UserClosing && !close)
            {
                e.Cancel = true;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The OK text is set by SetButtonValue only after all work items finish, so export is
            // possible only then.
            if (button2.Text == StringResources.ok)
            {

                SaveFileDialog sfdialog = new SaveFileDialog();
                sfdialog.Title = StringResources.Save_the_export;

                System.Windows.Forms.DialogResult res = System.Windows.Forms.DialogResult.None;

                    sfdialog.CheckFileExists = false;
                    sfdialog.DefaultExt = ".txt";
                    sfdialog.Filter = StringResources.txt_dialog_filter;
                    sfdialog.FilterIndex = 1;
                    sfdialog.RestoreDirectory = true;
                        
                res = sfdialog.ShowDialog();
                if (res == System.Windows.Forms.DialogResult.OK)
                {
                    // Every work item has finished, so the log is complete; it is closed before the copy.
                    file.Close();
                    FileInfo file1 = new FileInfo(savefilepath);
                    // Overwrites any existing file at the chosen path.
                    file1.CopyTo(sfdialog.FileName, true);
                }
            }
        }

        private void QVAddlProcess_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the log writer opened in Load.
            file.Close();
        }
    }
}
