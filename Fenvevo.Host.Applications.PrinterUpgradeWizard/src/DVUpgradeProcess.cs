using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Device.Applications.DeviceInfo;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
using Fenvevo.Device.Applications.CommonDeviceProperties.WindowManager;
  
namespace Fenvevo.Host.Applications.PrinterUpgradeWizard
{
    /// <summary>
    /// Form class showing the printer driver upgrade process on the selected hosts
    /// </summary>
    partial class DVUpgradeProcess: Form
    {
        #region Constructor
        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Initializes the form, the temp file path used to log results
        /// and starts the thread pool
        /// </summary>
        /// <param name="param">PrinterUpgradeParam object - which contains
        /// the hosts and printer drivers to be upgraded</param>
        public DVUpgradeProcess(PrinterUpgradeParam param)
        {           
            InitializeComponent();
            parameters = param;

            //we will create the temp file used to log results
            savefilepath = Path.GetTempFileName();
            // The pool is started here and shut down when the application exits.
            smartThreadPool.Start();
            WindowManager.SetFormIcon(this);
        }
        #endregion

        #region Private members
        private string savefilepath;
        private StreamWriter file;
        /// <summary>
        /// Number of upgrade threads that have finished.
        /// </summary>
        private int threadcount;
        /// <summary>
        /// Variable to close the form.
        /// </summary>
        private bool close;
        private static object threadCount_Lock = new object();
        private static object buttonLock = new object();
        private static object progressLock = new object();
        bool thread_state = true;
        private PrinterUpgradeParam parameters = new PrinterUpgradeParam();
        private delegate void SetButtonText();
        private delegate void SetProgressBarControl();
        //Creates new instance of SmartThreadPool :
        Amib.Threading.SmartThreadPool smartThreadPool = new Amib.Threading.SmartThreadPool(10000, 15, 1);
        #endregion

        #region Toolbar Functions
        //////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Event Handler for Click event of buttonBack
        /// </summary>
        /// <param name="sender">Object Sender</param>
        /// <param name="e">EventArgs Object</param>
        private void buttonBack_Click(object sender, EventArgs e)
        {
        }
        //////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Event Handler for Click event of buttonNext
        /// </summary>
        /// <param name="sender">Object Sender</param>
        /// <param name="e">NextClickEventArgs Object</param>
        private void buttonNext_Click(object sender, NextClickEventArgs e)
        {
        }
        #endregion

        #region Function to Set controls
        /// <summary>
        /// Function to set Button values
        /// </summary>
        private void SetButtonValue()
        {
            lock (buttonLock)
            {
                button2.Text = StringResources.ok;
                label1.Text = StringResources.upgraded;
                // Both buttons are enabled only after all hosts have finished.
                button1.Enabled = true;
                button2.Enabled = true;
                treeView_Up_Process.ExpandAll();
            }
        }
        ////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Sets the progress bar value after the process has finished
        /// </summary>
        private void SetProgressBarValue()
        {  
            lock (progressLock)
            {
		 // Stopping the marquee and switching to Continuous lets the bar show a full, static value
		 // instead of the moving indicator.
		 DVupgrade_progressBar.MarqueeAnimationSpeed = 0;
                DVupgrade_progressBar.Style = ProgressBarStyle.Continuous;
                DVupgrade_progressBar.Minimum = 0;
                DVupgrade_progressBar.Maximum = 100;
                DVupgrade_progressBar.Value = DVupgrade_progressBar.Maximum;
            }
        }
        #endregion

        #region Event Handlers
        //////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Event Handler when every thread has finished its tasks,sets the progress bar and button values 
        /// and refresh host on every host found.
        /// </summary>
        /// <param name="sender">Object Sender</param>
        /// <param name="e">EventArgs Object</param>
        public void myPrivateEvHandler(object sender, EventArgs e)
        {
            lock (threadCount_Lock)
            {
                threadcount++;
            }
            // One work item is queued per host entry at load, so when the finished count reaches
            // the host count, this handler call is the one for the last host.
            if (threadcount == parameters.HostPropertyList.Count)
            {
                // This handler runs on pool threads, so the progress bar and button updates are
                // marshalled to the UI thread with Invoke.
                if (this.DVupgrade_progressBar.InvokeRequired)
                {
                    SetProgressBarControl d = new SetProgressBarControl(SetProgressBarValue);
                    DVupgrade_progressBar.Invoke(d);
                }
                if (this.button2.InvokeRequired)
                {
                    SetButtonText up = new SetButtonText(SetButtonValue);
                    button2.Invoke(up);
                }
                // Every host in the list is refreshed, including hosts that share a driver node in
                // the tree.
                for(int i=0; i < parameters.HostPropertyList.Count; i++)
                {
                    HostInfoManager.Instance.RefreshHost(parameters.HostPropertyList[i].HostName);
                }
            }
        }
        //////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Event Handler for the Back button disable event; no action is needed in this form
        /// </summary>
        /// <param name="sender">Object Sender</param>
        /// <param name="e">EventArgs Object</param>
        public void myDisableBackBtnEvtHandler(object sender, EventArgs e)
        {
        }
        #endregion
       
        #region Functions to start Upgrade process

        //////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Function to get the corresponding index of a DriverName
        /// </summary>
        /// <param name="DriverName">Driver Name with which the corresponding index to be obtained</param>
        /// <param name="version">Driver version of the printer driver</param>
        /// <returns>Index of the driver in the Device search result tree</returns>
        private int GetDriverNodeIndex(string DriverName,string version)
        {
            try
            {
                for (int driverNode = 0; driverNode < treeView_Up_Process.Nodes.Count; driverNode++)
                {
                    // The text is built the same way as the node text in the load handler, so a
                    // driver and version pair matches its own node.
                    string driverName= DriverName + " (" + version + ")";
                    if (driverName.CompareTo(treeView_Up_Process.Nodes[driverNode].Text) == 0)
                    {
                        return driverNode;
                    }
                }
            }
            catch (Exception)
            {
            }
            // -1 means not found; it is also returned when the search throws.
            return -1;
        }

        //////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Function to get the corresponding index of a Host
        /// </summary>
        /// <param name="HostName">Hostname with which the corresponding index to be obtained</param>
        /// <param name="index">Index from previously obtained DriverNodeIndex</param>
        /// <returns>Index of the HostName in the Device search result tree</returns>
        private int GetHostNodeIndex(string HostName, int index)
        {
            try
            {
                // The index must be a valid driver node index; -1 makes the indexer throw, which
                // is caught, and -1 is returned.
                for (int hostNode = 0; hostNode < treeView_Up_Process.Nodes[index].Nodes.Count; hostNode++)
                {
                    if (HostName.CompareTo(treeView_Up_Process.Nodes[index].Nodes[hostNode].Text) == 0)
                    {
                        return hostNode;
                    }
                }
            }
            catch (Exception)
            {
            }
            return -1;
        }

       
          //////////////////////////////////////////////////////////////////////
        /// <summary>
        ///  Populate variables on load
        /// </summary>
        /// <param name="sender">Object Sender </param>
        /// <param name="e">EventArgs e</param>
        private void DVUpgradeProcess_Load(object sender, EventArgs e)
        {
            Application.ApplicationExit += new EventHandler(this.OnApplicationExit);
            // This reopens the temp file created in the constructor and empties it; it stays open
            // until the log is exported or the form is closed.
            file = new StreamWriter(savefilepath);           
            // Export stays disabled until SetButtonValue enables it after every host has finished.
            button1.Enabled = false;
            
            // BeginInvoke defers this block until after Load returns, when the window handle
            // exists for the system menu calls and the form is already shown.
            this.BeginInvoke((MethodInvoker) delegate
            {
                // The closing guard is attached only here, so a user close is blocked from the
                // moment upgrade work is queued.
                this.FormClosing += new FormClosingEventHandler(this.IFormClosing);
                IntPtr hMenu = PrinterUpgradeControl.GetSystemMenu(this.Handle, false);
                int cMenuItem = PrinterUpgradeControl.GetMenuItemCount(hMenu);
                // Removes the last item of the window's system menu, chosen by position cMenuItem
                // - 1.
                PrinterUpgradeControl.RemoveMenu(hMenu, cMenuItem - 1, 1024);

                // Iterate through each host contained in HostPropertyList and upgrade the respective printer
                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {
                    for (int driverNode = 0; driverNode < parameters.HostPropertyList[i].Printer_DriverParam.Count; driverNode++)
                    {
                        // The tree has one top node per driver and version, with its hosts as
                        // children; a driver "DrvA" at version "2.1" becomes the node "DrvA
                        // (2.1)".
                        int index = GetDriverNodeIndex(parameters.HostPropertyList[i].Printer_DriverParam[driverNode].DriverName, parameters.HostPropertyList[i].Printer_DriverParam[driverNode].Driver_Version);
                        if (index == -1)
                        {
                            // This node text must keep the same format as in GetDriverNodeIndex,
                            // or later lookups miss it and a duplicate driver node is added.
                            TreeNode driverNode_var = new TreeNode(parameters.HostPropertyList[i].Printer_DriverParam[driverNode].DriverName + " (" + parameters.HostPropertyList[i].Printer_DriverParam[driverNode].Driver_Version +")", 2, 2);
                            this.treeView_Up_Process.Nodes.Add(driverNode_var);
                            TreeNode hostnode = new TreeNode(parameters.HostPropertyList[i].HostName, 2, 2);
                            driverNode_var.Nodes.Add(hostnode);
                        }
                        else
                        {
                            // A host already listed under this driver node is not added a second
                            // time.
                            if (GetHostNodeIndex(parameters.HostPropertyList[i].HostName, index) == -1)
                            {
                                TreeNode hostnode = new TreeNode(parameters.HostPropertyList[i].HostName, 2, 2);
                                this.treeView_Up_Process.Nodes[index].Nodes.Add(hostnode);
                            }
                        }
                    }
                    // The worker gets the shared tree nodes, the progress bar and the log writer,
                    // so the writer must be opened before this point.
                    DVUpgradeThreadClass dvupgradeThread = new DVUpgradeThreadClass(i, parameters, treeView_Up_Process.Nodes, DVupgrade_progressBar, file);
                    dvupgradeThread.CheckThread += new EventHandler(myPrivateEvHandler);
                    smartThreadPool.QueueWorkItem(new Amib.Threading.WorkItemCallback(dvupgradeThread.PrinterUpgrade));

                }
            });
        }

       #region Application Exit
       //Smart Thread Pool Shutdown
        public void OnApplicationExit(object sender, EventArgs e)
        {
            try
            {
                // Exceptions raised while the pool shuts down are ignored so application exit goes
                // on.
                smartThreadPool.Shutdown();
            }
            catch (Exception)
            {
            }
        }
        #endregion
        
        //////////////////////////////////////////////////////////////////////
        /// <summary>
        ///   Exports the updated list items to the file
        /// </summary>
        /// <param name="sender">Object Sender</param>
        /// <param name="e">EventArgs Object</param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Export works only after the completion step has set button2 to the ok text.
            if (button2.Text == StringResources.ok)
            {
                SaveFileDialog savefiledialog = new SaveFileDialog();
                savefiledialog.Title = StringResources.Save_the_export;
                
                DialogResult result = DialogResult.None;
                savefiledialog.CheckFileExists = false;
                    savefiledialog.DefaultExt = ".txt";
                    savefiledialog.Filter = StringResources.txt_dialog_filter;
                    savefiledialog.FilterIndex = 1;
                    savefiledialog.RestoreDirectory = true;
                    result = savefiledialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // Every host has finished, so the log is complete; it is closed before the copy.
                        file.Close();
                        FileInfo exportfile = new FileInfo(savefilepath);
                        exportfile.CopyTo(savefiledialog.FileName, true);
                    }
            }
        }
        //////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Closes the form and ends the process.
        /// </summary>
        /// <param name="sender">Object Sender</param>
        /// <param name="e">EventArgs Object</param>
        private void button2_Click(object sender, EventArgs e)
        {
            // The flag is set before Close so that IFormClosing lets this close through.
            close = true;
            this.Close();
        }
        //////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Function to handle form closing
        /// </summary>
        /// <param name="sender">Object Sender</param>
        /// <param name="e">FormClosingEventArgs object</param>
        private void IFormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close is cancelled unless button2 set the close flag; closes for any other
            // reason go through.
            if (e.CloseReason == CloseReason.UserClosing && !close)
            {
                e.Cancel = true;
            }
        }

        //////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Function to close the result log file when the form is closed.
        /// </summary>
        /// <param name="sender">Object Sender</param>
        /// <param name="e">FormClosedEventArgs Object</param>
        private void DVUpgradeProcess_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The writer is closed here; the log itself stays at the temp path.
            file.Close(); 
        }
        #endregion
    }
}
