/*
 * Runs one step of a printer-upgrade wizard in which the user checks hosts whose drivers match the
 * models of the devices selected in the workbench. On load, if parameters.AvailableHosts is empty,
 * HostAuthorizationProcess runs inside a modal LoadingWindow. It waits for host polling to finish,
 * fills AvailableHosts through getdeviceList, checks each host's authorization and returns a
 * result code, which HostList_Load turns into closing the wizard or continuing. gethostList then
 * fills the checkbox list with each host's bit type and marks which driver widths are present.
 * Pressing Next runs buttonNextExecute on a worker thread, which merges the checked hosts and
 * their drivers into parameters.HostPropertyList and reports AllowProceed to the parent form
 * through BeginInvoke. While lbMsg is visible the parent's Next button is disabled; otherwise it
 * is enabled when at least one host is checked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using Fenvevo.Core.Workbench;
using Fenvevo.Core.Workspace;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Applications.DeviceInfo;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Host.Services.HostPolling;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.HVGUI;
using Fenvevo.Host.HostController;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.HVGUI.FromDeviceView
{
    internal partial class HostList : PrinterUpgradeControl
    {
        /// <summary>
        /// Parent form's control collection, fetched again on each item-check event so the Next
        /// button can be reached by its name.
        /// </summary>
        private Control.ControlCollection ctrl;
        /// <summary>
        /// True only while getList_ColumnClick runs, so getList_ItemChecked ignores any check
        /// events raised during sorting and leaves the Next button as it is.
        /// </summary>
        private bool sortingSkip = false;
        public delegate void InvokeProgressDelegate();
        /// <summary>
        /// Signature used to marshal buttonNextClickExecuted from the worker thread back to the UI
        /// thread with BeginInvoke.
        /// </summary>
        private delegate void NextClickExecutedDelegate(object sender, NextClickEventArgs args);
 


        #region[Constructor]
        public HostList()
        {
            InitializeComponent();

            // Next is handled by starting a worker thread. Back gets an empty handler, and
            // BackButtonEnable returns false for this step.
            NextClick += buttonNext_Click;
            BackClick += buttonBack_Click;
        }

        #endregion

        private void buttonBack_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Parameterless delegate used with Invoke so the worker thread can show or hide lbMsg on
        /// the UI thread.
        /// </summary>
        public delegate void AddLabel();
        /// <summary>
        /// Hiding lbMsg raises lbMsg_VisibleChanged, which enables the parent form's Next button
        /// again.
        /// </summary>
        public void HideLabelToUI()
        {
            lbMsg.Visible = false;

        }
        /// <summary>
        /// Showing lbMsg raises lbMsg_VisibleChanged, which disables the Next button while the
        /// worker thread is busy.
        /// </summary>
        public void AddLabelToUI()
        {
            lbMsg.Visible = true;
            lbMsg.Show();

        }

        /// <summary>
        /// Method on clikc of Next button
        /// </summary>
        private void buttonNextExecute()
        {
            // This runs on the worker thread started by buttonNext_Click, so UI changes go through
            // Invoke or BeginInvoke. Any exception that escapes hides the label and reports
            // AllowProceed false to the parent.
            try
            {
                // Invoke blocks until the label is shown on the UI thread, so Next is disabled
                // before any check begins.
                Invoke(new AddLabel(AddLabelToUI));
              
                // With nothing checked, the user is asked to pick a host and the parent is told
                // not to advance.
                if (getList.CheckedItems.Count == 0)//No checkbox selection, entering
                {
                    lbMsg.Invoke(new AddLabel(HideLabelToUI));
                    MessageBox.Show(ParentForm, StringResources.select_a_host, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The result is sent only if the parent form has a NextClickExecuted handler.
                    // BeginInvoke queues buttonNextClickExecuted on the UI thread without waiting
                    // for it.
                    if (((BaseDeviceViewUpgrade)ParentForm).NextClickExecuted != null)
                    {
                        NextClickEventArgs args = new NextClickEventArgs();
                        args.AllowProceed = false;
                        NextClickExecutedDelegate inv = new NextClickExecutedDelegate(buttonNextClickExecuted);
                        BeginInvoke(inv, this, args);
                    }
                    return;
                }
                // Snapshot of the checked rows, used by the RPC check and by both merge passes
                // below.
                ListView.CheckedListViewItemCollection checkList = getList.CheckedItems;
                //check if host supports RPC install 
                foreach (ListViewItem itm in checkList)
                {
                    // The first checked host for which IsRPCsupported returns false stops the
                    // step. The parent form is disabled, an error is shown, AllowProceed false is
                    // sent and the parent form is closed. A NullReferenceException from the check
                    // is swallowed, and the loop moves on to the next host.
                    try
                    {
                        if (!puc.IsRPCsupported(itm.Text))
                        {
                            Form form = (Form)ParentForm;
                            form.Invoke((MethodInvoker)delegate { form.Enabled = false; });
                            lbMsg.Invoke(new AddLabel(HideLabelToUI));
                            ShowErrorMessage();
                            if (((BaseDeviceViewUpgrade)ParentForm).NextClickExecuted != null)
                            {
                                NextClickEventArgs args = new NextClickEventArgs();
                                args.AllowProceed = false;
                                NextClickExecutedDelegate inv = new NextClickExecutedDelegate(buttonNextClickExecuted);
                                BeginInvoke(inv, this, args);
                            }
                            // Form.Close runs on the UI thread through Invoke, and the return
                            // skips every HostPropertyList update.
                            form.Invoke(new MethodInvoker(form.Close));
                            return;
                        }
                    }
                    catch (NullReferenceException)
                    {

                    }
                }
                #region LOGIC not to add the already added host again
                // Removes every host from HostPropertyList that is no longer checked. The i--
                // after Remove keeps the index on the item that moved into slot i. For example,
                // with [A,B,C] and only C checked, A is removed at i=0 and i goes back to -1. B is
                // then at i=0 and is removed. C is then at i=0 and is kept.
                for (int i = 0; i < parameters.HostPropertyList.Count && parameters.HostPropertyList.Count > 0; i++)
                {
                    bool isPresent = false;
                    foreach (ListViewItem iml in checkList)
                    {
                        if (iml.Text == parameters.HostPropertyList[i].HostName)
                        {
                            isPresent = true;
                            break;
                        }
                    }
                    if (!isPresent)
                    {
                        parameters.HostPropertyList.Remove(parameters.HostPropertyList[i]);
                        i--;
                    }
                }
                // Marks the parameters as coming from the device view before the checked hosts are
                // merged in.
                parameters.SourceType = SourceType.DeviceView;//converting to send by device view
                // For each checked host, an entry is added to HostPropertyList if it is missing,
                // but only when the name is also in AvailableHosts. The entry's bit type is then
                // set and the drivers are copied over.
                foreach (ListViewItem item in checkList)
                {
                    // Records whether the checked host already has a HostPropertyList entry from
                    // an earlier pass through this step.
                    bool check = false;
                    for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                    {
                        if (item.Text == parameters.HostPropertyList[i].HostName)
                        {
                            check = true;
                            break;
                        }
                    }
                    // Matching by name against AvailableHosts supplies the driver list. A checked
                    // host that is not in AvailableHosts is neither added nor changed.
                    for (int j = 0; j < parameters.AvailableHosts.Count; j++)
                    {
                        if (parameters.AvailableHosts[j].HostName == item.Text)
                        {
                            if (!check)
                            {
                                parameters.HostPropertyList.Add(new HostProperties(item.Text));
                            }
                            for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                            {
                                if (parameters.HostPropertyList[i].HostName == item.Text)
                                {

                                    // Determines 32 bit or 64 bit host
                                    if (item.SubItems[1].Text == DriverType.x86.ToString())
                                    {
                                        parameters.HostPropertyList[i].Bit_Type = true;
                                    }
                                    else
                                    {
                                        parameters.HostPropertyList[i].Bit_Type = false;
                                    }
                                    // Drivers are copied only into an entry that has none yet, so
                                    // pressing Next again after returning to this step does not
                                    // duplicate them.
                                    if (parameters.HostPropertyList[i].Printer_DriverParam.Count == 0)
                                    {
                                        for (int l = 0; l < parameters.AvailableHosts[j].Printer_DriverParam.Count; l++)
                                        {
                                            // Each driver is copied into a new PrinterDriverParam,
                                            // so later changes to the HostPropertyList entry leave
                                            // AvailableHosts unchanged.
                                            PrinterDriverParam param = new PrinterDriverParam();
                                            param.DriverName = parameters.AvailableHosts[j].Printer_DriverParam[l].DriverName;
                                            param.Driver_Version = parameters.AvailableHosts[j].Printer_DriverParam[l].Driver_Version;
                                            param.DriverCategory = parameters.AvailableHosts[j].Printer_DriverParam[l].DriverCategory;
                                      
                                            // On a host marked 64-bit (Bit_Type false), drivers in
                                            // the three X86Only categories are marked as having no
                                            // 32-bit driver. All other cases copy the flag from
                                            // AvailableHosts.
                                            if (!parameters.HostPropertyList[i].Bit_Type &&
                                                (param.DriverCategory == HostController.HostController.EDriverCategory.X86OnlyPrinterDriverUPD ||
                                                param.DriverCategory == HostController.HostController.EDriverCategory.X86OnlyPrinterDriverSDD ||
                                                param.DriverCategory == HostController.HostController.EDriverCategory.X86OnlyPrinterDriverInBoxUPD))
                                            {
                                                param.Is32BitDriverPresent = false;
                                            }
                                            else
                                            {
                                                param.Is32BitDriverPresent = parameters.AvailableHosts[j].Printer_DriverParam[l].Is32BitDriverPresent;
                                            }
                                            // On a host marked 32-bit, the same three X86Only
                                            // categories get Is64BitDriverPresent false. Other
                                            // categories copy the value from AvailableHosts.
                                            if (parameters.HostPropertyList[i].Bit_Type &&
                                                (param.DriverCategory == HostController.HostController.EDriverCategory.X86OnlyPrinterDriverSDD ||
                                                param.DriverCategory == HostController.HostController.EDriverCategory.X86OnlyPrinterDriverUPD ||
                                                param.DriverCategory == HostController.HostController.EDriverCategory.X86OnlyPrinterDriverInBoxUPD))
                                            {
                                                param.Is64BitDriverPresent = false;
                                            }
                                            else
                                            {
                                                param.Is64BitDriverPresent = parameters.AvailableHosts[j].Printer_DriverParam[l].Is64BitDriverPresent;
                                            }
                                            // INF_Driver_Version32bit takes the source driver's
                                            // Driver_Version. Driver_Bit_Type is the "x86" or
                                            // "x64" text set by gethostList.
                                            param.INF_Driver_Version32bit = parameters.AvailableHosts[j].Printer_DriverParam[l].Driver_Version;
                                            param.Driver_Bit_Type = parameters.AvailableHosts[j].Printer_DriverParam[l].Driver_Bit_Type;
                                            parameters.HostPropertyList[i].Printer_DriverParam.Add(param);
                                        }
                                        
                                    }
                                }
                            }
                        }
                    }
                }

                //Hide message after host adding completed
                lbMsg.Invoke(new AddLabel(HideLabelToUI));
                //move to next screen
                if (((BaseDeviceViewUpgrade)ParentForm).NextClickExecuted != null)
                {                   
                    // Success path: the parent's NextClickExecuted handler receives AllowProceed
                    // true.
                    NextClickEventArgs args = new NextClickEventArgs();
                    args.AllowProceed = true;
                    NextClickExecutedDelegate inv = new NextClickExecutedDelegate(buttonNextClickExecuted);
                    BeginInvoke(inv, this, args);
                }
            #endregion               
            }
            catch(Exception) 
            {
                // Reporting the failure is wrapped in its own try, so an error here is swallowed.
                // An example is an InvalidCastException if ParentForm is not a
                // BaseDeviceViewUpgrade.
                try
                {
                    lbMsg.Invoke(new AddLabel(HideLabelToUI));
                    if (((BaseDeviceViewUpgrade)ParentForm).NextClickExecuted != null)
                    {
                        NextClickEventArgs args = new NextClickEventArgs();
                        args.AllowProceed = false;
                        NextClickExecutedDelegate inv = new NextClickExecutedDelegate(buttonNextClickExecuted);
                        BeginInvoke(inv, this, args);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
      
        /// <summary>
        /// Runs on the UI thread after BeginInvoke and passes the result to the parent form's
        /// NextClickExecuted, with this control as sender.
        /// </summary>
        private void buttonNextClickExecuted(object sender, NextClickEventArgs e)
        {
            ((BaseDeviceViewUpgrade)ParentForm).NextClickExecuted(this, e);
        }
  
        /// <summary>
        /// Method on click of Next button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNext_Click(object sender, NextClickEventArgs e)
        {
            // The work runs on a new thread so the UI thread stays free while the puc calls run.
            // The new thread copies the UI thread's culture and UI culture so that
            // culture-dependent lookups match. It is a foreground thread by default, so it keeps
            // the process alive until it finishes.
            System.Threading.Thread threadRemoveSW = new System.Threading.Thread(buttonNextExecute);
            threadRemoveSW.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture; 
            threadRemoveSW.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            threadRemoveSW.Start();
        }
        /// <summary>
        /// Back stays disabled on this step, and PrevStepType returns null, so no previous step
        /// type is given.
        /// </summary>
        public override bool BackButtonEnable
        {
            get
            {
                return false;
            }
        }

        //Defines the next wizard step
        public override Type NextStepType
        {
            // A successful Next leads to the SelectRemotePrinterDriver step.
            get
            {
                return typeof(SelectRemotePrinterDriver);
            }
        }

        //returns the previous wizard steps
        public override Type PrevStepType
        {
            get
            {
                return null;
            }
        }

        #region [ListProperties]

        /// <summary>
        /// Method for getting host list from selected devices
        /// </summary>
        public void getdeviceList()
        {
            //Get selected model list
            List<string> list = WorkbenchForm.Instance.ActiveManagerView.SelectedItemIds;
            // Maps each selected device's model name to its IP address. Devices of the same model
            // collapse into one key, with the last IP written winning. Only the keys are used
            // below.
            Hashtable modelhash = new Hashtable();
            foreach (string strDeviceID in list)
            {
                modelhash[DeviceInfo.Instance.GetDevicePropertyByDeviceId(strDeviceID, "MODEL_NAME")] = DeviceInfo.Instance.GetDevicePropertyByDeviceId(strDeviceID, "IP_ADDRESS");
            }
            ICollection cnames = modelhash.Keys;

            // Every driver on every known host, with its host name, version and category.
            List<DriverValue> drivers = new List<DriverValue>(); // get all driver fromm host info
            drivers = HostInfoManager.Instance.GetAllDrivers();
            // Maps a model name, derived from each driver name through puc.GetModelFromDriver, to
            // the distinct driver names for that model.
            Hashtable dicDriver = new Hashtable();
            for (int i = 0; i < drivers.Count; i++)
            {
                string strModelName = puc.GetModelFromDriver(drivers[i].DriverName);
                List<string> driverNames;
                // An existing list for the model is reused. Otherwise a new list is started with
                // this driver, and the key is stored trimmed.
                if (dicDriver != null && dicDriver.ContainsKey(strModelName))
                {
                    driverNames = (List<string>)dicDriver[strModelName];
                }
                else
                {
                    driverNames = new List<string>();
                    driverNames.Add(drivers[i].DriverName);
                }
                dicDriver[strModelName.Trim()] = driverNames;
                // to check if there are multiple drivers present for same model name
                if (dicDriver.ContainsKey(strModelName))
                {
                    if (!driverNames.Contains(drivers[i].DriverName))
                    {
                        driverNames.Add(drivers[i].DriverName);
                        dicDriver[strModelName.Trim()] = driverNames;
                    }
                }
            }
            // For each selected model that has drivers, every driver whose name is in that model's
            // list is attached to its host in AvailableHosts. The host entry is created the first
            // time it is seen.
            foreach (var name in cnames)
            {
                if (dicDriver.ContainsKey((string)name))
                {
                    for (int i = 0; i < drivers.Count; i++)
                    {
                        List<string> driverNames = (List<string>)dicDriver[name];
                        if (dicDriver.ContainsValue(driverNames))
                        {
                            if (driverNames.Contains(drivers[i].DriverName))
                            {
                                bool check = false;
                                // Appends the driver to every AvailableHosts entry with the same
                                // host name. check records whether any such entry was found.
                                for (int j = 0; j < parameters.AvailableHosts.Count; j++)
                                {
                                    if (parameters.AvailableHosts[j].HostName == drivers[i].HostName)
                                    {
                                        check = true;
                                        PrinterDriverParam param = new PrinterDriverParam();
                                        param.DriverName = drivers[i].DriverName;
                                        param.Driver_Version = drivers[i].DriverVersion;
                                        param.DriverCategory = (HostController.HostController.EDriverCategory)drivers[i].Category;
                                        parameters.AvailableHosts[j].Printer_DriverParam.Add(param);

                                    }
                                }
                                // When no entry exists, a new HostProperties is appended, and the
                                // scan finds it and adds the driver to it.
                                if (!check)
                                {
                                    parameters.AvailableHosts.Add(new HostProperties(drivers[i].HostName));
                                    for (int j = 0; j < parameters.AvailableHosts.Count; j++)
                                    {
                                        if (parameters.AvailableHosts[j].HostName == drivers[i].HostName)
                                        {
                                            PrinterDriverParam param = new PrinterDriverParam();
                                            param.DriverName = drivers[i].DriverName;
                                            param.Driver_Version = drivers[i].DriverVersion;
                                            param.DriverCategory = (HostController.HostController.EDriverCategory)drivers[i].Category;
                                            parameters.AvailableHosts[j].Printer_DriverParam.Add(param);

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        
        /// <summary>
        /// Runs as the LoadingWindow's process routine and reports through progress.Result. The
        /// codes are -1 when no host has a matching driver, 1 when the authorization check throws
        /// NullReferenceException, 0 when all hosts are authorized, 3 when none are, and 2 when
        /// only some are.
        /// </summary>
        public void HostAuthorizationProcess(IProgressSender progress)
        {
            // GetHostStatus refreshes the connected hosts, and its return value is what
            // HasOngoingPolling is then polled with.
            string strHosts = GetHostStatus();
            long lngWaitTime = 0;
            // Wait till all the threads related to Host polling is completed
            while (PollingManager.Instance.HasOngoingPolling(strHosts))
            {
                // Polls once per second and gives up after ten minutes, then continues with
                // whatever host data exists. After 601 sleeps lngWaitTime is 601,000, which is
                // over 600,000, so the loop breaks.
                Thread.Sleep(1000);
                lngWaitTime += 1000;
                if (lngWaitTime > 10 * 60 * 1000) // break if threads are present after 10 mins 
                {
                    break;
                }
            }
            // Fills AvailableHosts from the selected devices' models before authorization is
            // checked.
            getdeviceList();
            if (parameters.AvailableHosts.Count == 0)
            {
                progress.Result = -1;
                progress.CloseProgress();
                return;
            }           
            for (int i = 0; i < parameters.AvailableHosts.Count; i++)
            {
                try
                {                
                    if (!puc.IsHostAuthorized(parameters.AvailableHosts[i].HostName))
                    {                           
                        authcount.Add(parameters.AvailableHosts[i].HostName);
                    }
                }
                catch(NullReferenceException)
                {
                    // A NullReferenceException from any host's check ends the process at once with
                    // result 1.
                    progress.Result = 1;
                    progress.CloseProgress();                   
                    return;
                }                
            }
            // The count of unauthorized hosts picks the code. For example, with 3 available hosts,
            // 0 unauthorized gives 0, 3 gives 3, and 1 gives 2.
            if (authcount.Count == 0)
            {
                progress.Result = 0;
                progress.CloseProgress();
                return;
            }
            else if (authcount.Count == parameters.AvailableHosts.Count)
            {
                progress.Result = 3;
                progress.CloseProgress();
                return;
            }
            else
            {
                lbMsg.Visible = false;
                progress.Result = 2;
                progress.CloseProgress();
                return;
            }
        }


        /// <summary>
        /// Names of hosts for which IsHostAuthorized returned false. HostAuthorizationProcess
        /// compares this count with AvailableHosts.Count to choose its result code.
        /// </summary>
        private List<string> authcount = new List<string>();

        #region[WeabAPI]
        /// <summary>
        /// Sets getList up as a sorted, checkbox, details view and adds one row per AvailableHosts
        /// entry. Before adding a host's row, it asks puc.Ishost32bit for that host's Bit_Type.
        /// </summary>
        public void gethostList()
        {
            List<HostValue> host = new List<HostValue>();
            host = HostInfoManager.Instance.GetAllHosts();
    
            getList.View = View.Details;
            getList.CheckBoxes = true;
            getList.Sorting = SortOrder.Ascending;
            getList.Visible = true;
            getList.FullRowSelect = true;
            for (int i = 0; i < parameters.AvailableHosts.Count; i++)
            {
                ListViewItem li = new ListViewItem(parameters.AvailableHosts[i].HostName);
                parameters.AvailableHosts[i].Bit_Type = puc.Ishost32bit(parameters.AvailableHosts[i].HostName);
                // The bit-type sub-item and flags are set inside the driver loop, so a row's
                // second column comes from its first driver. A host with no drivers gets a row
                // with only the host name.
                for (int j = 0; j < parameters.AvailableHosts[i].Printer_DriverParam.Count; j++)
                {
                    // Columns are created the first time a driver is seen, and only if the list
                    // has none yet.
                    if(getList.Columns.Count==0)
                    {
                        getList.Columns.Add(StringResources.list_hostname, 150, HorizontalAlignment.Left);
                        getList.Columns.Add(StringResources.bittype, 100,HorizontalAlignment.Left);
                    }
                    // Bit_Type true means x86. The driver's Driver_Bit_Type becomes "x86" and its
                    // 32-bit flag is set. Otherwise it becomes "x64" and the 64-bit flag is set.
                    if (parameters.AvailableHosts[i].Bit_Type)
                    {
                        li.SubItems.Add(DriverType.x86.ToString());
                        parameters.AvailableHosts[i].Printer_DriverParam[j].Driver_Bit_Type = DriverType.x86.ToString();
                        parameters.AvailableHosts[i].Printer_DriverParam[j].Is32BitDriverPresent = true;
                    }
                    else
                    {
                        li.SubItems.Add(DriverType.x64.ToString());
                        parameters.AvailableHosts[i].Printer_DriverParam[j].Is64BitDriverPresent = true;
                        parameters.AvailableHosts[i].Printer_DriverParam[j].Driver_Bit_Type = DriverType.x64.ToString();
                    }
                    // AdditionalDriverList is called with the driver's own bit type. If it returns
                    // a driver with the same name, the other width's flag is also set, so one
                    // driver can be marked present for both 32-bit and 64-bit.
                    Fenvevo.Host.HostController.DriverList driver = puc.AdditionalDriverList(parameters.AvailableHosts[i].HostName, parameters.AvailableHosts[i].Printer_DriverParam[j].Driver_Bit_Type);//showing availability by opposite bit type of selected driver
                   
                    for (int k = 0; k < driver.Count; k++)
                    {
                        if (parameters.AvailableHosts[i].Printer_DriverParam[j].DriverName == driver[k].DriverName)
                        {
                            if (parameters.AvailableHosts[i].Bit_Type)
                            {

                                parameters.AvailableHosts[i].Printer_DriverParam[j].Is64BitDriverPresent = true;
                                break;
                            }
                            else
                            {
                                parameters.AvailableHosts[i].Printer_DriverParam[j].Is32BitDriverPresent = true;
                                break;
                            }
                        }
                    }
                }
                // The row is added after all its drivers are processed. Sorting is ascending, so
                // rows appear in host-name order.
                getList.Items.Add(li);
             }
         }
        #endregion

        #region [WebAPIforHostStatus]
        /// <summary>
        /// This method gets host info and returns requested hosts online status.
        /// </summary>
        /// <returns>str</returns>
        public string GetHostStatus()
        {
            // Only hosts whose IsConnected is true are passed to RefreshHosts, and its string
            // result is returned unchanged.
            List<HostValue> hostValue = HostInfoManager.Instance.GetAllHosts();
            List<string> lstrHosts = new List<string>();
            foreach (var item in hostValue)
            {
                if (item.IsConnected)
                {
                    lstrHosts.Add(item.HostName);
                }
            }
            return HostInfoManager.Instance.RefreshHosts(lstrHosts);
        }
        #endregion
        #endregion

        #region EVENTS

        /// <summary>
        /// lbMsg is shown while loading runs, which disables Next through lbMsg_VisibleChanged, and
        /// it is hidden again at the end.
        /// </summary>
        private void HostList_Load(object sender, EventArgs e)
        {
            lbMsg.Visible = true;
            parameters.SourceType = SourceType.DeviceView;
            // If AvailableHosts is already filled, the list is rebuilt and hosts already in
            // HostPropertyList are checked again. Authorization is skipped in this case.
            if (parameters.AvailableHosts.Count != 0)
            {
                gethostList();
                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {
                    for (int j = 0; j < getList.Items.Count; j++)
                    {
                        if (getList.Items[j].Text == parameters.HostPropertyList[i].HostName)
                        {
                            getList.Items[j].Checked = true;
                        }
                    }
                }
            }
            else {
                // Authorization runs only while the list view has no items.
                if (getList.Items.Count == 0)//Checking the hostname in the list
                {
                    var AuthenticatingProgress = new LoadingWindow();
                    try
                    {
                        AuthenticatingProgress.SetWindowCaption(LocalizeManager.GetLocalized("authorization"));
                        AuthenticatingProgress.SetHeaderText(StringResources.wait_while_host_authorizing);
                        AuthenticatingProgress.EnanleCancel = false;//To remove the close button from dialog
                        // HostAuthorizationProcess runs as the window's process routine, and the
                        // code it writes to progress.Result is read back below.
                        AuthenticatingProgress.ProcessDelegate = new ProgressRoutineDelegate(HostAuthorizationProcess); // Use delegate to add CallBack method
                        AuthenticatingProgress.SetProgressType(ProgressBarStyle.Marquee);
                        var progressColumns = "MsProgressColumns";
                        // The literal contains no ';', so SetColumns receives a one-element array.
                        AuthenticatingProgress.SetColumns(progressColumns.Split(new char[] { ';' }));

                        Form form = (Form)ParentForm;
                        // The parent form is disabled while the modal dialog is open and enabled
                        // again after it closes.
                        form.Enabled = false;                      
                        AuthenticatingProgress.ShowDialog();//Show dialog
                        form.Enabled = true;
                        
                        // A null result closes the parent form without a message.
                        if (AuthenticatingProgress.Result == null)
                        {
                            Form frm = (Form)ParentForm;
                            frm.Close();
                            return;
                        }
                        else if (AuthenticatingProgress.Result != null && (int)AuthenticatingProgress.Result == -1)//No host is available
                        {
                            lbMsg.Visible = false;
                            MessageBox.Show( StringResources.not_installed, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Form frm = (Form)ParentForm;
                            frm.Close();
                            return;
                        }
                        else if (AuthenticatingProgress.Result != null && (int)AuthenticatingProgress.Result == 2)
                        {
                            // Result 2 means some hosts were not authorized. An access-denied
                            // message is shown and the parent form is then closed.
                            Form form1 = (Form)ParentForm;
                            form1.Enabled = false;
                            MessageBox.Show(LocalizeManager.GetLocalized("acess_denied"),
                            WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
               
                            Form frm = (Form)ParentForm;
                            frm.Close();
                            return;
                        }
                        else if (AuthenticatingProgress.Result != null && (int)AuthenticatingProgress.Result == 3)//If authentication is failed
                        {
                            // For result 3, the parent form is closed first and the
                            // access_denied_to_all message is shown afterwards.
                            Form form2 = (Form)ParentForm;
                            form2.Enabled = false;
                            Form frm = (Form)ParentForm;
                            frm.Close();
                            MessageBox.Show(StringResources.access_denied_to_all, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        else if (AuthenticatingProgress.Result != null && (int)AuthenticatingProgress.Result == 1)//If error occurred
                        {
                            // Result 1, from a NullReferenceException during authorization, closes
                            // the parent form without a message.
                            Form frm = (Form)ParentForm;
                            frm.Close();
                            return;
                        }
                        else if (AuthenticatingProgress.Result != null && (int)AuthenticatingProgress.Result == 0)
                        {
                            // Result 0 means all hosts were authorized. The progress window is
                            // closed and the host list is built below.
                            AuthenticatingProgress.CloseProgress();
                        

                        }
                     
                    }
                    catch (NullReferenceException)
                    {
                        // A NullReferenceException anywhere in the dialog handling hides lbMsg and
                        // closes the parent form.
                        lbMsg.Visible = false;                                          
                        Form frm = (Form)ParentForm;
                        frm.Close();                       
                        return;
                    }
                   
  
                                      
                        
                   
               }
                #region [HostListing]
                // Reached after result 0, or when the list view already had items. In that case
                // the rows are appended to the existing ones.
                gethostList();

   
                #endregion
            }
            lbMsg.Visible = false;      
        }

        /// <summary>
        /// Finds the parent form's control keyed "buttonNext" and disables it while lbMsg is
        /// visible. This needs ParentForm to be set and to contain that control.
        /// </summary>
        private void lbMsg_VisibleChanged(object sender, EventArgs e)
        {
            Control.ControlCollection ct = ((Form)ParentForm).Controls;
            if (lbMsg.Visible)
            {
                ct["buttonNext"].Enabled = false;
            }
            else
            {
                ct["buttonNext"].Enabled = true;
            }
        }


        /// <summary>
        /// Win32 list-view and header message ids and column flags used by getList_ColumnClick to
        /// put sort images in the column headers. 0x1000 is the list-view message base, and 0x1200
        /// is the header message base.
        /// </summary>
        public const uint LVM_GETHEADER = 0x1000 + 31;
        public const uint LVM_GETCOLUMN = 0x1000 + 25;
        public const uint HDM_SETIMAGELIST = 0x1200 + 8;
        public const uint LVM_SETCOLUMN = 0x1000 + 26;
        public const uint LVCF_FMT = 0x0001;
        public const uint LVCF_IMAGE = 0x0010;
        public const int LVCFMT_IMAGE = 0x0800;
        public const int LVCFMT_BITMAP_ON_RIGHT = 0x1000;
        /// <summary>
        /// -1 means no column has been clicked yet, so the first click on any column sorts
        /// ascending.
        /// </summary>
        private int sortColumn = -1;

        /// <summary>
        /// Mirrors the Win32 LVCOLUMN layout for LVM_SETCOLUMN. With the mask used here, only fmt
        /// and iImage are read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 8)]
        public struct LVCOLUMN
        {
            public uint mask;
            public int fmt;
            public int cx;
            public IntPtr pszText;
            public int cchTextMax;
            public int iSubItem;
            public int iImage;
            public int iOrder;
        }

        /// <summary>
        /// The uint overload sends handles and zeros, and the ref overload passes an LVCOLUMN to
        /// LVM_SETCOLUMN.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);
        [DllImport("User32", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, uint wParam, ref LVCOLUMN lParam);

        /// <summary>
        /// On Click of Column Header sorts the elements
        /// </summary>
        private void getList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            sortingSkip = true;
            // Clicking a new column sorts it ascending. Clicking the same column again flips the
            // order.
            if (e.Column != sortColumn)
            {
                sortColumn = e.Column;
                getList.Sorting = SortOrder.Ascending;
            }
            else
            {
                if (getList.Sorting == SortOrder.Ascending)
                    getList.Sorting = SortOrder.Descending;
                else
                    getList.Sorting = SortOrder.Ascending;
            }

            // Sorts with whichever comparer is already set. Assigning ListViewItemSorter at the
            // end sorts again with the comparer for the clicked column.
            getList.Sort();
            IntPtr hHeader;
            LVCOLUMN lvc;
            // Gets the header control's handle and gives it imageList1. By the designer keys,
            // image 0 is the descending arrow and image 1 the ascending arrow.
            hHeader = SendMessage(getList.Handle, LVM_GETHEADER, 0, 0);
            SendMessage(hHeader, HDM_SETIMAGELIST, 0, (uint)(int)imageList1.Handle);
            // Every column other than the clicked one is set to image -1, which clears any arrow
            // left from an earlier sort.
            lvc = new LVCOLUMN();
            lvc.mask = LVCF_IMAGE | LVCF_FMT;
            lvc.fmt = LVCFMT_IMAGE | LVCFMT_BITMAP_ON_RIGHT;
            lvc.iImage = -1;
            for (int i = 0; i < getList.Columns.Count; i++)
            {
                if (i != e.Column)
                {
                    SendMessage(getList.Handle, LVM_SETCOLUMN, (uint)i, ref lvc);
                }
            }
            // The clicked column gets image 1 for ascending or image 0 for descending.
            if (getList.Sorting == SortOrder.Ascending)
                lvc.iImage = 1;
            else
                lvc.iImage = 0;
            lvc.pszText = IntPtr.Zero;
            lvc.cchTextMax = 0;
            lvc.cx = 0;
            lvc.iSubItem = 0;
            lvc.iOrder = 0;
            SendMessage(getList.Handle, LVM_SETCOLUMN, (uint)e.Column, ref lvc);
            getList.ListViewItemSorter = new ListViewItemComparerDV(e.Column, getList.Sorting);
            // Check events are handled normally again once sorting is done.
            sortingSkip = false;
        }


        #endregion

        /// <summary>
        /// Enables Next only while at least one host is checked. The event is ignored during column
        /// sorting and before the control has a parent form.
        /// </summary>
        private void getList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (!sortingSkip && ParentForm != null)
            {
                ctrl = ((Form)ParentForm).Controls;
                if (getList.CheckedItems.Count == 0)
                {
                    ctrl["buttonNext"].Enabled = false;
                }
                else
                {
                    ctrl["buttonNext"].Enabled = true;
                }
            }
        }

    }

    #region IComparer Members
    /// <summary>
    /// Orders rows by the text of sub-item col using String.Compare, where sub-item 0 is the host
    /// name and 1 is the bit type. Descending negates the result, so "b" against "a" gives 1 when
    /// ascending and -1 when descending. The parameterless constructor sorts column 0 ascending.
    /// </summary>
    class ListViewItemComparerDV : IComparer
    {
        private int col;
        private SortOrder order;
        public ListViewItemComparerDV()
        {
            col = 0;
            order = SortOrder.Ascending;
        }
        public ListViewItemComparerDV(int column, SortOrder order)
        {
            col = column;
            this.order = order;
        }
        public int Compare(object x, object y)
        {
            int returnVal = -1;
            returnVal = String.Compare(((ListViewItem)x).SubItems[col].Text,
                                    ((ListViewItem)y).SubItems[col].Text);
            if (order == SortOrder.Descending)
                returnVal *= -1;
            return returnVal;
        }
    }
    #endregion
}
