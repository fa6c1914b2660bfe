/*
 * Shows printer driver upgrade progress as a tree of print queues, each holding driver-and-version
 * nodes that in turn hold the host names being upgraded. When the form loads, it builds that tree
 * from the host list and queues one QVUpgradeThreadClass work item per host on a SmartThreadPool.
 * Every item gets the same tree nodes, progress bar and temporary log writer. Each CheckThread
 * event raised by an item is counted, and once the count reaches the host count the marquee bar is
 * filled, the buttons are enabled and every host is refreshed. The user can close the form only
 * through button2, and button1 can then copy the log to a chosen file.
 */
using Amib.Threading;
using Fenvevo.Device.Applications.CommonDeviceProperties.WindowManager;
using Fenvevo.Host.Applications.Commonctrl;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
using System;
using System.IO;
using System.Windows.Forms;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.QVGUI
{
    /// <summary>
    /// 프린터 업그레이드 중인 상태를 알려주는 다이얼로그 박스
    /// </summary>
    internal partial class QVUpgradeProcess : Form
    {
        /// <summary>
        /// Win32 flag telling RemoveMenu that the item argument is a zero-based position rather
        /// than a command id.
        /// </summary>
        private const int MF_BYPOSITION = 0x400;
        /// <summary>
        /// Image index given to every new tree node, both as its image and as its selected image.
        /// </summary>
        private const int STATUS_OFF = 2;

        /// <summary>
        /// Replaced by the constructor argument; the tree build and the completion check both read
        /// HostPropertyList from it.
        /// </summary>
        private PrinterUpgradeParam parameters = new PrinterUpgradeParam();

        private delegate void SetButtonText();
        private bool thread_state = true;
        /// <summary>
        /// Path of a temporary file created by Path.GetTempFileName in the constructor; the writer
        /// in file logs to it and button1 copies it out.
        /// </summary>
        private String savefilepath;
        /// <summary>
        /// Opened in the Load handler and shared with every work item; closed when the log is saved
        /// and again when the form closes.
        /// </summary>
        private StreamWriter file;

        /// <summary>
        /// Amib pool arguments: idle timeout of 10000 ms, at most 15 worker threads, at least 1.
        /// </summary>
        private SmartThreadPool smartThreadPool = new SmartThreadPool(10000, 15, 1);

        #region private static object threadCount_Lock = new object();
        private static object threadCount_Lock = new object();

        #endregion

        #region private int threadcount;
        /// <summary>
        /// Number of CheckThread events received so far, compared against the host count to detect
        /// that all work items have reported.
        /// </summary>
        private int threadcount;

        #endregion

        #region private static object buttonLock = new object();
        private static object buttonLock = new object();

        #endregion

        #region private static object progressLock = new object();
        private static object progressLock = new object();

        #endregion

        #region private bool close;
        /// <summary>
        /// Set only by button2, so that IFormClosing lets a user-initiated close through.
        /// </summary>
        private bool close;

        #endregion

        #region public QVUpgradeProcess(PrinterUpgradeParam param)
        public QVUpgradeProcess(PrinterUpgradeParam param)
        {
            InitializeComponent();
            this.parameters = param;

            savefilepath = Path.GetTempFileName();

            // Started here, before the Load handler queues work into it.
            this.smartThreadPool.Start();

            WindowManager.SetFormIcon((Form) this);
        }
        #endregion

        #region private void SetButtonValue()

        /// <summary>
        /// Delegate types used to marshal the completion updates onto the UI thread through
        /// Control.Invoke.
        /// </summary>
        private delegate void SetProgressBarControl();

        /// <summary>
        /// Switches the form to its finished state: OK text on button2, the upgraded message, both
        /// buttons enabled and the tree expanded. It must run on the UI thread, so
        /// myPrivateEvHandler calls it through Invoke.
        /// </summary>
        private void SetButtonValue()
        {
            lock (buttonLock)
            {
                button2.Text = StringResources.ok;
                label1.Text = StringResources.upgraded;
                button1.Enabled = true;
                button2.Enabled = true;
                treeView_qv_upgrade.ExpandAll();

            }

        }
        #endregion

        #region private void SetProgressBarValue()
        /// <summary>
        /// Stops the marquee and shows a full continuous bar (Value 100 of 0..100), so the bar
        /// signals completion only, not partial progress.
        /// </summary>
        private void SetProgressBarValue()
        {
            lock (progressLock)
            {
                qvupgrade_progressBar.MarqueeAnimationSpeed = 0;
                qvupgrade_progressBar.Style = ProgressBarStyle.Continuous;
                qvupgrade_progressBar.Minimum = 0;
                qvupgrade_progressBar.Maximum = 100;
                qvupgrade_progressBar.Value = qvupgrade_progressBar.Maximum;
            }
        }
        #endregion

        #region public void myPrivateEvHandler(object sender, EventArgs e)
        /// <summary>
        /// Handles CheckThread from the work items, which run on pool threads; the counter is
        /// incremented under threadCount_Lock because several threads may report at once. Example:
        /// with three hosts, the third event makes threadcount 3, equal to HostPropertyList.Count,
        /// so the form switches to finished and all three hosts are refreshed. With an empty host
        /// list no work item is queued, so this never runs.
        /// </summary>
        public void myPrivateEvHandler(object sender, EventArgs e)
        {
            lock (threadCount_Lock)
            {
                threadcount++;
            }
            if (threadcount == parameters.HostPropertyList.Count)
            {
                // The caller is a pool thread, so the bar and buttons are updated through Invoke
                // on the thread that owns them.
                if (qvupgrade_progressBar.InvokeRequired)
                {
                    SetProgressBarControl myDelegate = SetProgressBarValue;
                    qvupgrade_progressBar.Invoke(myDelegate);
                }
                if (button2.InvokeRequired)
                {
                    SetButtonText myDelegate = SetButtonValue;
                    button2.Invoke(myDelegate);
                }
                // Runs on the reporting pool thread after both UI updates have finished, because
                // Invoke waits for the delegate to complete.
                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {
                    HostInfoManager.Instance.RefreshHost(parameters.HostPropertyList[i].HostName);
                }
            }
        }
        #endregion

        #region private int GetQueueNode(string QueueName)
        /// <summary>
        /// Linear scan of the top-level queue nodes; returns the index of the first whose text
        /// equals QueueName under culture-sensitive String.CompareTo, or -1 if none does.
        /// </summary>
        private int GetQueueNode(string QueueName)
        {
            for (int i = 0; i < treeView_qv_upgrade.Nodes.Count; i++)
            {
                if (treeView_qv_upgrade.Nodes[i].Text.CompareTo(QueueName) == 0)
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion

        #region private int GetDriverNode(string DriverName, int index, string version)
        /// <summary>
        /// Searches the children of queue node index for text of the form "DriverName (version)";
        /// for example, "D" and "1.0" match "D (1.0)". Returns the child index or -1, and an
        /// invalid index throws inside the try and also yields -1.
        /// </summary>
        private int GetDriverNode(string DriverName, int index, string version)
        {
            try
            {
                for (int i = 0; i < treeView_qv_upgrade.Nodes[index].Nodes.Count; i++)
                {
                    string driver_version_combin = DriverName + " (" + version + ")";
                    if (driver_version_combin.CompareTo(treeView_qv_upgrade.Nodes[index].Nodes[i].Text) == 0)
                    {
                        return i;
                    }
                }
            }
            catch (Exception)
            { }
            return -1;
        }
        #endregion

        #region private void QVUpgradeProcess_Load(object sender, EventArgs e)
        /// <summary>
        /// Registers the exit hook, opens the log writer and disables button1 until all hosts
        /// report. The rest is posted with BeginInvoke, so it runs on the UI thread after Load
        /// returns.
        /// </summary>
        private void QVUpgradeProcess_Load(object sender, EventArgs e)
        {

            System.Windows.Forms.Application.ApplicationExit += new EventHandler(OnApplicationExit);
            file = new StreamWriter(savefilepath);
            button1.Enabled = false;


            //start for upgrading
            this.BeginInvoke(new MethodInvoker(() =>
            {
                // Hooked here so that user closes are blocked from the moment upgrading starts.
                this.FormClosing += IFormClosing;

                IntPtr hMenu = PrinterUpgradeControl.GetSystemMenu(this.Handle, false);
                int menuItemCount = PrinterUpgradeControl.GetMenuItemCount(hMenu);
                // Removes the last item of the window's system menu by position (count minus one).
                PrinterUpgradeControl.RemoveMenu(hMenu, menuItemCount - 1, MF_BYPOSITION);

                // Builds the tree without duplicates: a queue node is shared across hosts and
                // drivers, a driver node is shared when name and version match, and each host,
                // driver and queue triple adds one host leaf. Example: hosts A and B both using
                // queue Q1 with driver D version 1.0 give one Q1 node, one "D (1.0)" child and the
                // leaves A and B.
                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {
                    //start to creat tree view
                    for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                    {
                        for (int k = 0; k < parameters.HostPropertyList[i].Printer_DriverParam[j].QueueList.Count; k++)
                        {
                            int select_queuenode = GetQueueNode(parameters.hostPropertyList[i].Printer_DriverParam[j].QueueList[k]);
                            if (select_queuenode == -1) //new
                            {
                                TreeNode newQueueNode = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].QueueList[k], STATUS_OFF, STATUS_OFF);
                                treeView_qv_upgrade.Nodes.Add(newQueueNode);
                                TreeNode newDriverNode = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName + " (" + parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version + ")", STATUS_OFF, STATUS_OFF);
                                newQueueNode.Nodes.Add(newDriverNode);
                                TreeNode newHostNode = new TreeNode(parameters.hostPropertyList[i].HostName, STATUS_OFF, STATUS_OFF);
                                newDriverNode.Nodes.Add(newHostNode);
                            }
                            else //old
                            {
                                int select_drivernode = GetDriverNode(parameters.hostPropertyList[i].Printer_DriverParam[j].DriverName, select_queuenode, parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version);
                                if (select_drivernode == -1) //new
                                {
                                    TreeNode newDriverNode = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName + " (" + parameters.HostPropertyList[i].Printer_DriverParam[j].Driver_Version + ")", STATUS_OFF, STATUS_OFF);
                                    treeView_qv_upgrade.Nodes[select_queuenode].Nodes.Add(newDriverNode);
                                    TreeNode newHostNode = new TreeNode(parameters.hostPropertyList[i].HostName, STATUS_OFF, STATUS_OFF);
                                    newDriverNode.Nodes.Add(newHostNode);
                                }
                                else //old
                                {
                                    TreeNode newHostNode = new TreeNode(parameters.hostPropertyList[i].HostName, STATUS_OFF, STATUS_OFF);
                                    treeView_qv_upgrade.Nodes[select_queuenode].Nodes[select_drivernode].Nodes.Add(newHostNode);
                                }
                            }
                        }
                        treeView_qv_upgrade.ExpandAll();
                    }
                    //threads start for each host
                    QVUpgradeThreadClass tc = new QVUpgradeThreadClass(i, parameters, treeView_qv_upgrade.Nodes, qvupgrade_progressBar, file);
                    // Subscribed before the item is queued, so any CheckThread it raises reaches
                    // the counter.
                    tc.CheckThread += new EventHandler(this.myPrivateEvHandler);
                    this.smartThreadPool.QueueWorkItem(new WorkItemCallback(tc.PrinterUpgrade));
                }
            }));
        }
        #endregion

        #region public void OnApplicationExit(object sender, EventArgs e)
        /// <summary>
        /// Shuts the pool down when the application exits; any exception from Shutdown is ignored.
        /// </summary>
        public void OnApplicationExit(object sender, EventArgs e)
        {
            try
            {
                this.smartThreadPool.Shutdown();
            }
            catch (System.Exception)
            {

            }
        }
        #endregion

        #region private void button2_Click(object sender, EventArgs e)
        /// <summary>
        /// The only place that sets close, so this close request passes IFormClosing.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            close = true;
            Close();
        }
        #endregion

        #region private void IFormClosing(object sender, FormClosingEventArgs e)
        /// <summary>
        /// Cancels user-initiated closes such as the close box or Alt+F4 until button2 has set
        /// close; closes for other reasons pass through.
        /// </summary>
        private void IFormClosing(object sender, FormClosingEventArgs e)
        {
            if ((e.CloseReason == CloseReason.UserClosing) && (close != true))
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region private void button1_Click(object sender, EventArgs e)
        private void button1_Click(object sender, EventArgs e)
        {
            //save tree log
            if (button2.Text == StringResources.ok)
            {
                SaveFileDialog fileDialog = new SaveFileDialog();
                fileDialog.Title = StringResources.Save_the_export;
                DialogResult result = DialogResult.None;
                fileDialog.CheckFileExists = false;
                fileDialog.DefaultExt = ".txt";
                fileDialog.Filter = StringResources.txt_dialog_filter;
                fileDialog.FilterIndex = 1;
                fileDialog.RestoreDirectory = true;
                result = fileDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The writer is closed first so that buffered log text reaches the temporary
                    // file before it is copied; the copy overwrites any existing target.
                    file.Close();
                    FileInfo sf = new FileInfo(savefilepath);
                    sf.CopyTo(fileDialog.FileName, true);
                }
            }
        }
        #endregion

        #region private void QVUpgradeProcess_FormClosed(object sender, FormClosedEventArgs e)
        private void QVUpgradeProcess_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The writer may already have been closed by a save; closing a StreamWriter again does
            // nothing.
            file.Close();
        }
        #endregion
    }
}
