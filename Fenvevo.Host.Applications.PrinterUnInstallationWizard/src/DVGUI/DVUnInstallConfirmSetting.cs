/*
 * Confirmation step of the driver-view uninstall wizard. On load it runs HostAuthorizationProcess
 * inside a modal LoadingWindow, which fills parameters.HostPropertyList from the selected driver
 * rows, and turns the returned code into an error box or a closed wizard. After code 0, a worker
 * thread records each host's bitness and builds a tree of driver nodes with host child nodes. The
 * lbMsg label works as a busy flag: while it is visible the parent form's Next button is disabled,
 * and hiding it enables Next again. Pressing Next then checks every host for RPC support and every
 * listed driver for presence before the wizard may proceed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard.Resources;
using System.Threading;
using log4net;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Core.Workbench;
using System.Windows.Forms;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Host.HostController;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard.DVGUI
{
    internal partial class DVUnInstallConfirmSetting : BaseDVUnInstallControl
    {
       
        /// <summary>
        /// Names of hosts that failed IsHostAuthorized. HostAuthorizationProcess compares its count
        /// with the number of distinct selected hosts to choose result 2 or 3.
        /// </summary>
        List<String> authcount = new List<String>();
        ILog logger = LogManager.GetLogger("fenvevo.log");
        
        public DVUnInstallConfirmSetting()
        {
            InitializeComponent();
            this.NextClick += new System.EventHandler<NextClickEventArgs>(buttonNext_Click);
            this.BackClick += new System.EventHandler<EventArgs>(buttonBack_Click);
        }
        
        private void buttonBack_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every host in HostPropertyList must pass IsRPCsupported, and every driver listed for it
        /// must be found by IsDriverInstalled using the host's Bit_Type, which BackgroundThread set
        /// earlier. The first failure shows the error, sets AllowProceed false, closes the whole
        /// wizard dialog and returns without checking the remaining hosts. If all checks pass,
        /// AllowProceed is left unchanged.
        /// </summary>
        private void buttonNext_Click(object sender, NextClickEventArgs e)
        {
            for (int i = 0; i < parameters.HostPropertyList.Count; i ++ )
            {
                if (!huc.IsRPCsupported(parameters.HostPropertyList[i].HostName))
                {   
                    ShowErrorMessage();                                           
                    e.AllowProceed = false;
                    BaseDVUnInstallationDlg basedv = (BaseDVUnInstallationDlg)this.ParentForm;
                    basedv.Close();
                    return;
                }

                for (int j = 0; j < parameters.HostPropertyList[i].PrinterDriverProperties.Count; j ++ )
                {
                    DriverObject driver = new DriverObject();
                    // Both branches pass the host's Bit_Type as the bitness flag. A null return is
                    // treated as a failure.
                    if (parameters.HostPropertyList[i].Bit_Type == true)
                    {
                        driver = huc.IsDriverInstalled(parameters.HostPropertyList[i].HostName, parameters.HostPropertyList[i].PrinterDriverProperties[j].DriverName, true);                         
                    }
                    else
                    {
                        driver=huc.IsDriverInstalled(parameters.HostPropertyList[i].HostName, parameters.HostPropertyList[i].PrinterDriverProperties[j].DriverName, false);
                    }

                    if (driver == null)
                    {
                        ShowErrorMessage();
                        e.AllowProceed = false;
                        BaseDVUnInstallationDlg basedv = (BaseDVUnInstallationDlg)this.ParentForm;
                        basedv.Close();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Next wizard is dialog, so return null
        /// </summary>
        public override Type NextStepType
        {
            get { return null; }
        }
        /// <summary>
        /// No previous step either, so this page offers no in-wizard way back.
        /// </summary>
        public override Type PrevStepType
        {
            get { return null; }
        }

        /// <summary>
        /// Hiding or showing lbMsg fires lbMsg_VisibleChanged, which toggles the parent form's Next
        /// button. Worker code reaches these two methods through Invoke.
        /// </summary>
        public void HideLabelToUI()
        {
            lbMsg.Visible = false;
        }

        public void AddLabelToUI()
        {
            lbMsg.Visible = true;
        }

        /// <summary>
        /// Progress routine for the authorization window. It builds one HostProperties per selected
        /// driver row, so a host selected for two drivers gets two entries.
        /// DVUnInstallConfirmSetting_Load reads these result codes: 0 done, 1 a host query threw
        /// NullReferenceException, 2 some hosts unauthorized, 3 every selected host
        /// unauthorized, 4 a selected driver missing from the host's driver list. Every exit calls
        /// CloseProgress so the modal window returns.
        /// </summary>
        public void HostAuthorizationProcess(IProgressSender progress)
        {
            // Shown through Invoke on the control's thread, so Next stays disabled while
            // authorization runs.
            this.Invoke(new AddLabel(AddLabelToUI));
            
            List<DriverValue> driverlist = new List<DriverValue>();          
            // Each DriverValue is one selected row that pairs a host with a driver, and the same
            // host can appear in several rows.
            driverlist = HostInfoManager.Instance.GetSelectedDrivers();                   
            
            for (int k = 0; k < driverlist.Count; k++)
            {
                // The entry is added before the authorization check.
                parameters.HostPropertyList.Add(new HostProperties(driverlist[k].HostName));
                
                try
                {
                    // An unauthorized host is recorded and logged. A NullReferenceException from
                    // the query ends the routine with result 1.
                    if (!huc.IsHostAuthorized(driverlist[k].HostName))
                    {
                        authcount.Add(driverlist[k].HostName);
                        logger.Debug("HM printeruninstallation from driver view host not authorized" + driverlist[k].HostName);                       
                    }
                }
                catch (NullReferenceException)
                {
                    progress.Result = 1;
                    progress.CloseProgress();
                    return;
                }

                // This check runs inside the loop, so processing stops at the first row whose host
                // is unauthorized. Example: rows (A,d1) and (B,d2) with A unauthorized give
                // authcount 1 against 2 distinct hosts, so result 2. Rows (A,d1) and (A,d2) with A
                // unauthorized give 1 against 1, so result 3.
                if (authcount.Count != 0)
                {
                    string value = "";
                    for (int z = 0; z < authcount.Count; z ++ )
                    {
                         value = value + " " + authcount[z];
                    }                   
                    List<String> selectedhosts = new List<String>();
                    foreach (DriverValue dv in driverlist)
                    {
                        if (!selectedhosts.Contains(dv.HostName))
                        {
                            selectedhosts.Add(dv.HostName);
                        }
                    }
                    //is the number of hosts which are not authorized aquals to the number of hosts slected
                    if (authcount.Count == selectedhosts.Count)
                    {
                        progress.CloseProgress();
                        progress.Result = 3;              
                        return;
                    }                   
                    progress.Result = 2;
                    progress.CloseProgress();
                    return;                    
                }
                // Collects the names of the printers on this host that use this row's driver.
                PrinterDriverParameters DriverProperties = new PrinterDriverParameters();
                PrinterList printerlist = new PrinterList();
                DriverProperties.DriverName = driverlist[k].DriverName; 
                try
                {
                    Cursor cursor = this.Cursor;
                    
                    // A NullReferenceException while fetching the printer list also ends the
                    // routine with result 1.
                    printerlist = huc.PrinterDriverList(driverlist[k].HostName);        //adding to printerlist of host

                    this.Cursor = cursor;
                }
                catch (NullReferenceException)
                {
                    progress.Result = 1;
                    progress.CloseProgress();
                    return;
                }
              
                bool flag = false;
                DriverList drivers=new DriverList();
                // Fetches the host's driver list with the bitness that Ishost32bit reports. Flag
                // is set if the row's driver name appears in that list by exact string match.
                if (huc.Ishost32bit(driverlist[k].HostName))
                {
                    drivers = huc.DriverList(driverlist[k].HostName, true);
                }
                else
                {
                    drivers = huc.DriverList(driverlist[k].HostName, false);
                }       
                for (int i = 0; i < drivers.Count; i++)
                {
                    if (drivers[i].DriverName  == driverlist[k].DriverName)
                    {
                        logger.Debug("HM printeruninstallation from driver view driver list" + driverlist[k].DriverName + driverlist[k].HostName);
                        flag = true;
                    }
                }
                //if the printer driver is hidden
                //then exit.
                if (flag == false)
                {
                    logger.Debug("HM printeruninstallation from driver view driver list" + driverlist[k].DriverName + driverlist[k].HostName);
                    // Result 4 makes the load handler show the error and close the wizard.
                    progress.Result = 4;
                    progress.CloseProgress();
                    return;
                }

                // Printers are matched by exact driver name. A driver with no printers still gets
                // an entry, with no names added.
                for (int i = 0; i < printerlist.Count; i++)                //adding printers associated to the driver to the host's driver object
                {
                    if (printerlist[i].DriverName == driverlist[k].DriverName)
                    {
                        DriverProperties.PrinterNames.Add(printerlist[i].PrinterName);
                        logger.Debug("HM printeruninstallation from driver view printer for slected driver" + printerlist[i].PrinterName);
                    }
                }

                // This indexes by k, so it relies on HostPropertyList gaining one entry per row.
                // That holds when the list is empty before the loop starts.
                parameters.HostPropertyList[k].PrinterDriverProperties.Add(DriverProperties);               
            }           
            // Result 0 is reached only after every row has passed. Hiding the label then enables
            // Next until the load handler shows it again for the tree-building thread.
            progress.Result = 0;
            progress.CloseProgress();
            lbMsg.Invoke(new AddLabel(HideLabelToUI));            
        }
        
        /// <summary>
        /// BeginInvoke defers the work until the UI thread processes its queue after Load returns.
        /// Any exception from posting it is ignored.
        /// </summary>
        private void DVUnInstallConfirmSetting_Load(object sender, EventArgs e)
        {
            MethodInvoker m = delegate()
            {
                LoadingWindow wnd = new LoadingWindow();                
                try
                {                    
                    wnd.SetWindowCaption(LocalizeManager.GetLocalized("authorization"));
                    wnd.SetHeaderText(StringResources.wait_while_host_authorizing);
                    // LoadingWindow calls HostAuthorizationProcess, and its Result carries that
                    // routine's code. The parent form is disabled around ShowDialog so the wizard
                    // can't be used while hosts are checked.
                    wnd.ProcessDelegate = new ProgressRoutineDelegate(HostAuthorizationProcess);
                    wnd.SetProgressType(ProgressBarStyle.Marquee);
                    string[] cols = "MsProgressColumns".Split(new char[] { ';' });
                    wnd.SetColumns(cols);
                    wnd.EnanleCancel = false;
                    this.ParentForm.Enabled = false;
                    wnd.ShowDialog();               
                    this.ParentForm.Enabled = true;
                    // A null Result closes the wizard silently. The branches below handle one code
                    // each: 4 shows the error, 2 shows access denied, 3 closes and then shows
                    // access denied to all, and 1 closes silently.
                    if (wnd.Result == null)
                    {
                        BaseDVUnInstallationDlg basedv = (BaseDVUnInstallationDlg)this.ParentForm;
                        basedv.Close();
                        return;
                    }
                    else if (( 0 != (int)wnd.Result) && (4 == (int)wnd.Result))
                    {
                        ShowErrorMessage();                       
                        BaseDVUnInstallationDlg basedv = (BaseDVUnInstallationDlg)this.ParentForm;
                        basedv.Close();
                        return;
                    }
                    else if ((0 != (int)wnd.Result) && (2 == (int)wnd.Result))
                    {
                        this.ParentForm.Enabled = false;                       
                        MessageBox.Show(LocalizeManager.GetLocalized("acess_denied"), WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        BaseDVUnInstallationDlg basedv = (BaseDVUnInstallationDlg)this.ParentForm;
                        basedv.Close();
                        return;
                    }
                    else if ((0 != (int)wnd.Result) && (3 == (int)wnd.Result))
                    {
                        this.ParentForm.Enabled = false;
                        BaseDVUnInstallationDlg basedv = (BaseDVUnInstallationDlg)this.ParentForm;
                        basedv.Close();
                        MessageBox.Show(StringResources.access_denied_to_all, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    //added for exception while retrieving printer list
                    else if ((null != wnd.Result) && (1 == (int)wnd.Result))
                    {
                        BaseDVUnInstallationDlg basedv = (BaseDVUnInstallationDlg)this.ParentForm;
                        basedv.Close();                       
                        return;
                    }
                    else if ((null != wnd.Result) && (0 == (int)wnd.Result))
                    {
                        wnd.CloseProgress();
                    }
                }
                catch (NullReferenceException)
                {
                    wnd.CloseProgress();                   
                    BaseDVUnInstallationDlg basedv = (BaseDVUnInstallationDlg)this.ParentForm;
                    basedv.Close();
                    return;
                }
                // Reached only for result 0. Showing lbMsg disables Next until BackgroundThread
                // hides it after filling the tree.
                lbMsg.Visible = true;
                Cursor cur = this.Cursor;
                Thread backgroundThread = new Thread(new ThreadStart(this.BackgroundThread));
                backgroundThread.Start();               
            };
            try
            {
                this.BeginInvoke(m);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Runs on its own thread. For each host it stores the bitness in Bit_Type, which
        /// buttonNext_Click depends on, and calls DriverList and AdditionalDriverList without using
        /// their results. It then posts one top-level node per driver name not found in the tree
        /// and one host child node per host-driver pair. BeginInvoke calls from one thread run on
        /// the UI thread in posting order, so a driver node is added before any host node placed
        /// under it. Any exception is only logged, which leaves lbMsg visible and Next disabled.
        /// </summary>
        public void BackgroundThread()
        { 
            try
            {
                this.Invoke(new AddLabel(AddLabelToUI));
                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {
                    parameters.HostPropertyList[i].Bit_Type = huc.Ishost32bit(parameters.HostPropertyList[i].HostName);
                    huc.DriverList(parameters.HostPropertyList[i].HostName, parameters.HostPropertyList[i].Bit_Type);
                    huc.AdditionalDriverList(parameters.HostPropertyList[i].HostName, parameters.HostPropertyList[i].Bit_Type);       
                  
                    for (int j = 0; j < parameters.HostPropertyList[i].PrinterDriverProperties.Count; ++j)
                    {
                        TreeNode tnode = null;
                        // Looks for an existing top-level node with this driver's name. A new node
                        // is created and posted only when none is found.
                        for (int k = 0; k < treeViewUnInstall.Nodes.Count; k++)
                        {
                            if (treeViewUnInstall.Nodes[k].Text == parameters.HostPropertyList[i].PrinterDriverProperties[j].DriverName)
                            {
                                tnode = treeViewUnInstall.Nodes[k];
                            }
                        }
                        if (tnode == null)
                        {
                            tnode = new TreeNode(parameters.HostPropertyList[i].PrinterDriverProperties[j].DriverName);
                            if (treeViewUnInstall.InvokeRequired)
                            {
                                treeViewUnInstall.BeginInvoke(new AddToDriverNode(AddingToDriverNode), tnode);

                            }
                        }

                        if (treeViewUnInstall.InvokeRequired)
                        {
                            TreeNode tnode2=new TreeNode(parameters.HostPropertyList[i].HostName);
                            treeViewUnInstall.BeginInvoke(new AddToDriverSubNode(AddingToDriveSubNode), tnode2, parameters.HostPropertyList[i].PrinterDriverProperties[j].DriverName);
                        }
                    }                                          
                }
                lbMsg.Invoke(new AddLabel(HideLabelToUI)); 
            }
            catch (Exception e)
            {
                logger.Debug("HM printeruninstallation from driver view exception from background thread" + e.Message);
            }         

        }
        /// <summary>
        /// UI-thread target for driver nodes. It expands the tree so host children stay visible.
        /// </summary>
        private void AddingToDriverNode(TreeNode tnode)
        {
            treeViewUnInstall.Nodes.Add(tnode);
            treeViewUnInstall.ExpandAll();
        }

        /// <summary>
        /// UI-thread target that attaches a host node under the first top-level node whose text
        /// equals the driver name. If none matches, the host node is not added.
        /// </summary>
        private void AddingToDriveSubNode(TreeNode tnode,string drivername)
        { 
            for (int j = 0; j < treeViewUnInstall.Nodes.Count; j++)
            {
                if(treeViewUnInstall.Nodes[j].Text==drivername)
                {
                    treeViewUnInstall.Nodes[j].Nodes.Add(tnode);
                    treeViewUnInstall.ExpandAll();
                    return;
                }
            }
        
        }

        /// <summary>
        /// Looks up the Next button by the key buttonNext in the parent form's top-level controls.
        /// Visible means work is in progress and disables Next. Hidden enables Next and gives it
        /// focus.
        /// </summary>
        private void lbMsg_VisibleChanged(object sender, EventArgs e)
        {
            Control.ControlCollection controls = this.ParentForm.Controls;
            if (lbMsg.Visible == true)
            {
                controls["buttonNext"].Enabled = false;
            }
            else
            {
                controls["buttonNext"].Enabled = true;
                controls["buttonNext"].Select();
            }
        }
    }
}
