/*
 * Shows the accounting workbench's account or device list as a grid. A flow controller supplies
 * the bound rows, the column set, and the sort and filter state. This form turns them into a grid
 * that nothing edits, with a frozen status-icon column, a total row, a quick-search box, and
 * context menus for headers and rows. Change events from the event manager are folded by a shared
 * lock and flag into a few refreshes, each run on the workbench thread through Invoke; a refresh
 * rebuilds the rows and restores selection and scroll by id. Grid row indexes are mapped back to
 * complete data rows through the flow controller. The row whose status reads "Total" is kept out
 * of selections, id lists, counts and commands, while user changes to column order, width and
 * sorting go back into the flow controller and mark the quick view as changed.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using log4net;
using ICSharpCode.Core;
using Fenvevo.Account.Applications.AccountInfo.Resources;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Controllers.DeviceController;
using Fenvevo.Core.Common.Gui;
using Fenvevo.Core.Services.Configuration;
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Core.Workbench;
using Fenvevo.Core.Common.Localization;
using Fenvevo.Device.Data.DeviceInfoData;
using Fenvevo.Account.Applications.AccountInfo;
using Fenvevo.Account.Data.AccountInfoData;

namespace Fenvevo.Account.Applications.AccountInfo
{
    /// <summary>
    /// Internal grid form whose shown or hidden state is tracked in _isVisible. The Visible
    /// property below hides the inherited Control.Visible, so code in this class reads that flag
    /// rather than whether the form is on screen.
    /// </summary>
    internal sealed class MainForm : Form
    {
        /// <summary>
        /// Logger used by the status-message, formatting and total-row helpers; most handlers log
        /// through AccountInfo.logger instead.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("fenvevo.log"); 
        /// <summary>
        /// Default format for fax transmission time cells: total hours padded to at least three
        /// digits, then minutes and seconds padded to two. The constructor replaces it with the
        /// localized resource string, and because the field is static, the last form constructed
        /// sets it for all instances.
        /// </summary>
        private static string _faxTransmissionTimeColumnValueFormatString = "{0:D3}h{1:D2}m{2:D2}s";
        /// <summary>
        /// 0 shows the grid, and any other value hides it, but only when UpdateDisplayByViewStyle
        /// runs; setting ViewStyle alone changes nothing on screen.
        /// </summary>
        private int _viewStyle;
        private readonly FlowController _flowController;
        /// <summary>
        /// Row context menu. LoadContextMenus creates it empty, and its items are rebuilt from the
        /// add-in tree on every right-click on a data row.
        /// </summary>
        private ContextMenuStrip _cmenuDv = null;
        /// <summary>
        /// Maps a column name to its saved width. SetColumnWidth fills it and GenerateLVTextColumn
        /// reads it.
        /// </summary>
        private readonly Dictionary<string, int> _columnWidthDictionary;
        /// <summary>
        /// Column ids offered in the header menu, filled by LoadAvailableColumns; only ids
        /// contained in the active manager view's data are added.
        /// </summary>
        private readonly List<string> _availableColumnIds;
        /// <summary>
        /// Ids that were selected when the mouse went down on a header or outside the rows;
        /// dgvDetail_CellMouseUp selects them again by id. Null until the first such press.
        /// </summary>
        private List<string> _selectedDeviceIds4Sorting = null;
        /// <summary>
        /// Quick-search filter built from the search text by
        /// AccountInfo.GenerateQuickSearchCriteria; an empty string means no quick filter.
        /// </summary>
        private string _quickSearchCriteria = string.Empty;
        /// <summary>
        /// Box around the mouse-down point that the pointer must leave before a drag starts;
        /// Rectangle.Empty means no drag is armed.
        /// </summary>
        private Rectangle _rectDragBoxFromMouseDown;
        /// <summary>
        /// Grid row under the last mouse-down. It is -1 after a mouse-up or after a press on a
        /// header or empty space, and 0 after a list refresh.
        /// </summary>
        internal int nRowIdxFromMouseDown;
        /// <summary>
        /// Grid column index under the last mouse-down; a column added from the header menu is
        /// inserted relative to it.
        /// </summary>
        private int _columnIdxFromMouseDown;
        /// <summary>
        /// True only between a mouse-down on a column header and the next mouse-up. It lets the
        /// column move and resize handlers tell a user drag apart from a change made by code.
        /// </summary>
        private bool _isColumnHeaderMouseDown;
        private string sDevice3DImgDirectory;
        /// <summary>
        /// Status images shared by all instances. CellFormatting picks one by the integer value of
        /// a StatusGroup, so the order in which the static constructor adds them is the lookup
        /// order.
        /// </summary>
        private static readonly List<Image> imglstStatusImages = new List<Image>();
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip tbAccountInfo;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.ImageList imglstStatus;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Panel pnlAccountInfo;
        private System.Windows.Forms.Panel pnlHeaderInner;
        private System.Windows.Forms.ImageList imglstBtn;
        private System.Windows.Forms.ContextMenuStrip cmenuDVHeader;
        private System.Windows.Forms.ToolStripDropDownButton toolDebug;
        private System.Windows.Forms.ToolTip ttQuickSearch;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxSearch;
        private System.Windows.Forms.ToolStripButton toolStripButtonClearSearch;
        private Fenvevo.Core.Common.Gui.ExtDataGridView dgvDetail;

        /// <summary>
        /// Fills the shared image list once per process, in the same order as the key names that
        /// InitializeComponent gives to imglstStatus. Index 0 is also the fallback image that
        /// CellFormatting uses when a status can't be mapped.
        /// </summary>
        static MainForm()
        {
            imglstStatusImages.Add(ImageResource.device_status_ready);
            imglstStatusImages.Add(ImageResource.device_status_warning);
            imglstStatusImages.Add(ImageResource.device_status_error);
            imglstStatusImages.Add(ImageResource.device_status_disconnected);
            imglstStatusImages.Add(ImageResource.device_status_busy);
            imglstStatusImages.Add(ImageResource.device_status_unmanaged);
            imglstStatusImages.Add(ImageResource.account_status_normal);
            imglstStatusImages.Add(ImageResource.account_status_warning);
            imglstStatusImages.Add(ImageResource.account_status_exceeded);
        }

        #region Multi threading checker

        /// <summary>
        /// Set by UpdateDisplayByViewStyle and HideAllViews and read through Visible. While false,
        /// refreshes rebuild the data but skip restoring selection and scroll and skip the status
        /// bar.
        /// </summary>
        private bool _isVisible = true;
        /// <summary>
        /// Lock shared by both data-change handlers, so only one refresh loop runs at a time,
        /// whichever event type started it.
        /// </summary>
        private readonly object _syncObject = new object();
        /// <summary>
        /// Holds the pending-refresh flag. Every incoming event raises it, and the thread running
        /// the refresh loop clears it before each pass and repeats while it has been raised again.
        /// </summary>
        private readonly UIFlags _uiFlags = new UIFlags();

        #endregion

        /// <summary>
        /// The order of the steps matters: the designer controls must exist before the toolbar,
        /// menus and available columns are loaded, and those before the event handlers are
        /// registered, since a handler can refresh the grid as soon as it is added.
        /// LoadAvailableColumns reads the workbench's active manager view, so the header menu stays
        /// empty when there is none yet.
        /// </summary>
        internal MainForm(FlowController flowController)
        {
            _flowController = flowController;
            // The flow controller raises this after each display update, so unmanaged rows can be
            // hidden again on the rebuilt rows.
            _flowController.AfterUpdateDisplayAccounts += new EventHandler<EventArgs>(flowController_AfterUpdateDisplayAccounts);
            StringResource.ResourceManager.GetObject("add_acc");
            _viewStyle = 0;
            _columnWidthDictionary = new Dictionary<string, int>();
            _availableColumnIds = new List<string>();
            // Smart drawing
            InitializeComponent();
            // Mono lays the quick-search box out at its text box's preferred width, 0 px: the size from the
            // resources is made the text box's minimum.
            toolStripTextBoxSearch.TextBox.MinimumSize = (Size)new ComponentResourceManager(typeof(MainForm)).GetObject("toolStripTextBoxSearch.Size");
            // Mono opens a cell editor on a click on the current cell whatever the EditMode; nothing edits this grid.
            dgvDetail.ReadOnly = true;
            // Double-buffered user painting for the form itself; UpdateStyles applies the new
            // styles at once.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();

            LoadToolbar();
            LoadContextMenus();
            LoadAvailableColumns();

            // create device 3D image directory under workspace directory if it is not created already
            sDevice3DImgDirectory = Path.Combine(Configuration.WorkspaceDirectory, "printers");
            // Creates the printers folder under the workspace directory only when it is missing.
            if (!Directory.Exists(sDevice3DImgDirectory))
            {
                Directory.CreateDirectory(sDevice3DImgDirectory);
            }
            IEventManager em = EventManagerFactory.GetEventManager();
            // Each accounting and device change event registered here goes to the same coalescing
            // refresh handler.
            em.AddHandler("EVENT_ACCOUNTING_DATA_ALL_OPERATIONS", OnAccountInfoDataChagned);
            em.AddHandler("EVENT_DEVICE_INFO_DATA_UPDATE_DEVICE", OnAccountInfoDataChagned);
            em.AddHandler("EVENT_ACCOUNTING_SETTINGS_DATA_NEW_DEVICE", OnAccountInfoDataChagned);
            em.AddHandler("EVENT_DEVICE_MANAGE", OnAccountInfoDataChagned);
            em.AddHandler("EVENT_ACCOUNTING_SETTINGS_DATA_NEW_ACCOUNT", OnAccountInfoDataChagned);
            em.AddHandler("EVENT_ACCOUNTING_SETTINGS_DATA_DELETE_ACCOUNT", OnAccountInfoDataChagned);
            em.AddHandler("EVENT_ACCOUNTING_SETTINGS_DATA_UPDATE_ACCOUNT", OnAccountInfoDataChagned);
            // The device update event is registered a second time, with a handler that filters on
            // accounting management instead of on the changed properties. Both handlers share one
            // lock and one flag, so this event reaches both of them.
            em.AddHandler("EVENT_DEVICE_INFO_DATA_UPDATE_DEVICE", OnAccountInfoDataChagned_DeviceUpdated);
            // The clear button starts enabled only if the search box already holds text from the
            // resources; tbxSearch_TextChanged keeps it in step afterwards.
            toolStripButtonClearSearch.Enabled = toolStripTextBoxSearch.Text.Length > 0;

            // Busy notifications only repaint the matching device's status icon; see
            // AccountInfo_SetDeviceBusy.
            AccountInfo.Instance.SetDeviceBusy += new GlobalEventHandler(AccountInfo_SetDeviceBusy);
            WorkbenchForm.Instance.F1Pressed += new EventHandler(F1Pressed);

            //Load fax transmission formatting from config file.
            _faxTransmissionTimeColumnValueFormatString = StringResource.faxtransmissiontime_format_string;

            //SCR 2710
            CommonOperations.RegisterToolStripForHighlightingOnEnter(tbAccountInfo);
        }

        /// <summary>
        /// Returns at once unless the flow controller's hide flag is on. Otherwise every row with a
        /// non-null MANAGE value of 0 is hidden. Rows are only ever hidden here: a hidden row stays
        /// hidden whatever its value, and a row whose MANAGE is DBNull is left as it is. Example: a
        /// visible row with MANAGE 1 stays shown; one with MANAGE 0 is hidden.
        /// </summary>
        private void flowController_AfterUpdateDisplayAccounts(object sender, EventArgs e)
        {
            //Hides the unmanaged devices (though that will also hide the total row). 
            //Not ideal to implement this functionality here, because it makes the flowcontroller event overhead for implementing it.
            //The problem is that if this is not implemented here, then the total row will be selectable.
            //If it's been implemented in the UpdateDisplay method, the deletion of the invisible total row will
            //cause an exception when the total row is updated.
            if (!_flowController.HideUnmanagedDevices) { return; }

            // Binding is suspended while visibility changes row by row and is resumed after the
            // loop.
            _flowController.ViewingAccounts.SuspendBinding();
            bool unmanagedDevicesFound = false;
            foreach (DataGridViewRow row in dgvDetail.Rows)
            {
                DataGridViewCell cell = row.Cells["MANAGE"];
                if (!Convert.IsDBNull(cell.Value)) 
                {
                    row.Visible = row.Visible ? Convert.ToInt32(cell.Value) != 0 : false;
                    unmanagedDevicesFound = !row.Visible ? true : unmanagedDevicesFound;
                }
            } 
            _flowController.ViewingAccounts.ResumeBinding();
        }

        #region Variables
        internal Control CurView
        {
            get
            {
                return pnlAccountInfo;
            }
            set
            {
            }
        }

        internal int ViewStyle
        {
            get
            {
                return _viewStyle;
            }
            set
            {
                if (_viewStyle != value)
                {
                    _viewStyle = value;
                }
            }
        }

        /// <summary>
        /// Walks the selected grid rows, skipping hidden ones. Each row index is mapped to its
        /// complete data row through the flow controller, and the value of the id column named by
        /// DBConstID is read. Null ids are left out, and a row that throws is written to the
        /// console and skipped, so the list can be shorter than the selection. The order follows
        /// SelectedRows, not the screen.
        /// </summary>
        internal List<string> SelectedIds
        {
            get
            {
                List<string> ids = new List<string>();
                // iterate selecting rows instead of cell because
                // in large amount data, it'd have performance issue
                foreach (DataGridViewRow row in dgvDetail.SelectedRows)
                {
                    try 
                    {
                        if (!row.Visible) continue;
                        
                        //SCR 2666: Deleting reports with filters yielded incorrect device lists
                        DataRow drw = _flowController.GetCompleteDataRowByIndex(row.Index);
                        
                        string id = _flowController.DBConstID;
                        object o = drw[id] is DBNull ? null : drw[id];
                        if (o != null)
                        {
                            ids.Add(o.ToString());
                        }
                    }
                    catch( Exception exc )
                    {
                        Console.WriteLine("AccountInfo.MainForm.SelectedIds() " + exc.Message );
                    }
                }
                return ids;
            }
        }

        /// <summary>
        /// Returns all of the ids displayed on the Account/Device view.
        /// </summary>
        /// <returns></returns>
        internal List<string> AllIds
        {
            // Unlike SelectedIds, this includes hidden rows. It leaves out rows whose status
            // column is DBNull or "Total", and rows with a null id.
            get
            {
                List<string> ids = new List<string>();

                // iterate selecting rows instead of cell because
                // in large amount data, it'd have performance issue
                foreach (DataGridViewRow row in dgvDetail.Rows)
                {
                    try
                    {
                        //SCR 2666: Deleting reports with filters yielded incorrect device lists
                        DataRow drw = _flowController.GetCompleteDataRowByIndex(row.Index);

                        string id = _flowController.DBConstID;
                        object o = drw[id] is DBNull ? null : drw[id];
                        string statusStr = _flowController.StatusConst;
                        if (o != null && !Convert.IsDBNull(drw[statusStr]) && (string)drw[statusStr] != "Total")
                        {
                            ids.Add(drw[id].ToString());
                        }
                    }
                    catch (Exception exc)
                    {
                        Console.WriteLine("AccountInfo.MainForm.AllIds() " + exc.Message);
                    }
                }
                return ids;
            }
        }

        /// <summary>
        /// Counts rows of the controller's viewing list, not of the grid, leaving out the "Total"
        /// row. With HideUnmanagedDevices on, only rows whose MANAGE value is 1 count, and none
        /// count when the table has no MANAGE column. Example: 10 rows plus the total row, 3 of
        /// them with MANAGE 0, gives 10 with hiding off and 7 with it on.
        /// </summary>
        internal int TotalAccountCount
        {
            get
            {
                int i = 0;
                // Zero when either the grid or the flow controller is missing.
                if (dgvDetail != null && _flowController != null)
                {
                    // Each list entry is a DataRowView; its Row gives the underlying table row
                    // whose columns are tested.
                    foreach (object row in _flowController.ViewingAccounts.List)
                    {
                        DataRow r = ((DataRowView) row).Row;
                        if (r != null)
                        {
                            if (Convert.ToString(r[_flowController.StatusConst]) != "Total") 
                            {
                                if (_flowController.HideUnmanagedDevices) 
                                {
                                    if (r.Table.Columns.Contains("MANAGE") && Convert.ToInt32(r["MANAGE"]) == 1)
                                    {
                                        i++;
                                    }
                                }
                                else
                                { 
                                i++;
                                }
                            }
                        }
                    }
                }
                return i;
            }
        }

        /// <summary>
        /// Counts only visible selected rows, so rows hidden as unmanaged never add to the status
        /// bar count, even while selected.
        /// </summary>
        internal int SelectedIDCount
        {
            get
            {
                int i = 0;
                if (dgvDetail != null)
                {
                    foreach (DataGridViewRow row in dgvDetail.SelectedRows)
                    {
                        if (row.Visible == true)
                            i++;
                    }
                }
                return i;
            }
        }

        /// <summary>
        /// Within this class this hides the inherited Control.Visible. It reports the view-style
        /// flag _isVisible, not whether the form is actually on screen.
        /// </summary>
        internal bool Visible
        {
            get { return _isVisible; }
        }

        /// <summary>
        /// Joins the names of all grid columns after the first with ';', hidden ones included. The
        /// order is that of the Columns collection, which can differ from the on-screen
        /// DisplayIndex order once columns have been dragged. Example: columns icon, DISPLAY_NAME,
        /// IP_ADDRESS give "DISPLAY_NAME;IP_ADDRESS".
        /// </summary>
        internal string ColumnsString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                //1: skip the first column is Online Status, null, or device status image
                for (int i = 1; i < dgvDetail.ColumnCount; i++)
                {
                    if (sb.Length > 0) sb.Append(';');
                    sb.Append(dgvDetail.Columns[i].Name);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Same columns and order as ColumnsString, each written as name:width, e.g.
        /// "DISPLAY_NAME:150;IP_ADDRESS:100". Once split on ';', each entry has the form that
        /// SetColumnWidth reads back.
        /// </summary>
        internal string ColumnsWidth
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                //1: skip the first column is Online Status, null, or device status image
                for (int i = 1; i < dgvDetail.ColumnCount; i++)
                {
                    if (sb.Length > 0) sb.Append(';');
                    sb.Append(dgvDetail.Columns[i].Name).Append(':').Append(dgvDetail.Columns[i].Width);
                }
                return sb.ToString();
            }
        }

        internal List<string> AvailableColumnIds
        {
            get
            {
                return _availableColumnIds;
            }
        }

        /// <summary>
        /// Only stores the value. QuickSearch rebuilds the filter it actually applies from the text
        /// box and overwrites this.
        /// </summary>
        internal string QuickSearchCriteria
        {
            get
            {
                return _quickSearchCriteria;
            }
            set
            {
                _quickSearchCriteria = value;
            }
        }

        /// <summary>
        /// Assigning a different text raises TextChanged, which updates the clear button and reruns
        /// the quick search.
        /// </summary>
        internal string QuickSearchText
        {
            get
            {
                return toolStripTextBoxSearch.Text;
            }
            set
            {
                toolStripTextBoxSearch.Text = value;
            }
        }

        #endregion

        // dispose icons
        protected override void Dispose(bool disposing)
        {
            // components owns the image lists, the tooltip and the header menu created with it in
            // InitializeComponent, so cmenuDVHeader is normally already disposed here and the
            // IsDisposed check skips it. The row menu was created without a container and is
            // disposed explicitly.
            if (disposing && components != null)
            {
                components.Dispose();
                if (_cmenuDv != null && !_cmenuDv.IsDisposed)
                    _cmenuDv.Dispose();
                if (cmenuDVHeader != null && !cmenuDVHeader.IsDisposed)
                    cmenuDVHeader.Dispose();
                _availableColumnIds.Clear();
            }
            base.Dispose(disposing);
        }
       
         /// <summary>
         /// Folds bursts of change events into few refreshes. The flag is raised before TryEnter,
         /// so an event that finds a loop already running returns at once and leaves the flag for
         /// that loop. The loop clears the flag, runs a pass, waits 5 s while holding the lock, and
         /// repeats if another event arrived meanwhile. Example: event A starts a pass; B and C
         /// arrive during the wait; a single extra pass covers both, and the loop ends after a
         /// quiet 5 s, having held the lock for about 10 s. The calling thread is blocked
         /// throughout.
         /// </summary>
         private void OnAccountInfoDataChagned ( Object sender, GlobalEventArgs e)
        {
            bool isRepeatPass = false;
            _uiFlags.IsUpdateUIRequired = true;
            if ( Monitor.TryEnter ( _syncObject ) )
            {
                try
                {
                    do 
                    { 
                        // Cleared before the pass, so any event arriving during the pass or the
                        // following pause is seen by the while check.
                        _uiFlags.IsUpdateUIRequired = false;
                        // Events that arrived after the first pass are not known here, so a
                        // repeat pass refreshes without filtering on the first event.
                        if (isRepeatPass)
                            RefreshDisplayList(sender, e);
                        else
                            OnAccountInfoDataChagnedRoutine ( sender, e );
                        isRepeatPass = true;
                        // The pause keeps the lock for 5 s after each pass, so events in that
                        // window cause one more pass of this loop instead of starting their own.
                        Thread.Sleep(TimeSpan.FromSeconds(5));
                    } 
                    while ( _uiFlags.IsUpdateUIRequired );
                }
                finally 
                {
                    // Released in finally: a lock left held would make every later TryEnter fail
                    // and stop all refreshes.
                    Monitor.Exit ( _syncObject );
                }
	        }
        }
        
        /// <summary>
        /// First pass for a general change event. A device update is dropped when it carries no new
        /// value, when the device has no complete data row in this view, or when none of the listed
        /// display properties is among its properties. Any other event type always refreshes. The
        /// refresh runs on the workbench thread through Invoke, which waits until it finishes, and
        /// any exception is logged at debug level and swallowed.
        /// </summary>
        private void OnAccountInfoDataChagnedRoutine(Object sender, GlobalEventArgs e)
       {
           try
           {
               if (AccountInfo.logger.IsDebugEnabled)
               {
                   AccountInfo.logger.Debug("AccountInfo.MainForm.OnAccountInfoDataChagned() " + e.EventType);
               }
               // Nothing is refreshed once the workbench form is disposed, since Invoke on a
               // disposed control fails.
               if (!WorkbenchForm.Instance.IsDisposed)
              {
                   if (e.EventType == "EVENT_DEVICE_INFO_DATA_UPDATE_DEVICE")
                   {                       
                       // The new value is read defensively: a missing key or a value of another
                       // type gives null, and the event is then dropped.
                       Hashtable eventProperties = (Hashtable) e.GetProperties();
                       ObjectEntry deviceInfoDataNewValue = (eventProperties.ContainsKey("DeviceInfoDataNewValue")) ? eventProperties["DeviceInfoDataNewValue"] as ObjectEntry : null;
                       if (deviceInfoDataNewValue == null || _flowController.GetCompleteDataRow(deviceInfoDataNewValue.ID) == null)
                       {
                           return; // AccountInfo Workbench does not manage this device
                       }
                       // A device update touching none of these properties is logged and skipped;
                       // null Properties counts as touching none of them.
                       if ((deviceInfoDataNewValue.Properties == null) ||
                           (!deviceInfoDataNewValue.Properties.Contains(DeviceInfoDBConstant.GetPropertyName("SCANNED_PAGE_TOTAL")) &&
                            !deviceInfoDataNewValue.Properties.Contains(DeviceInfoDBConstant.GetPropertyName("PRINTED_PAGE_TOTAL")) &&
                            !deviceInfoDataNewValue.Properties.Contains(DeviceInfoDBConstant.GetPropertyName("COLOR_MONO")) &&
                            !deviceInfoDataNewValue.Properties.Contains(DeviceInfoDBConstant.GetPropertyName("DEVICE_STATUS")) &&
                            !deviceInfoDataNewValue.Properties.Contains(DeviceInfoDBConstant.GetPropertyName("DISPLAY_NAME")) &&
                            !deviceInfoDataNewValue.Properties.Contains(DeviceInfoDBConstant.GetPropertyName("IP_ADDRESS")) &&
                            !deviceInfoDataNewValue.Properties.Contains(DeviceInfoDBConstant.GetPropertyName("IP_ADDRESS_FOR_SORTING")) &&
                            !deviceInfoDataNewValue.Properties.Contains(DeviceInfoDBConstant.GetPropertyName("HOST_NAME")) &&
                            !deviceInfoDataNewValue.Properties.Contains(DeviceInfoDBConstant.GetPropertyName("MODEL_NAME")) &&
                            !deviceInfoDataNewValue.Properties.Contains(DeviceInfoDBConstant.GetPropertyName("BASE_MODEL_NAME"))))
                      
                       {
                           AccountInfo.logger.InfoFormat("AccountInfo.MainForm.OnAccountInfoDataChagned(): Skipping updating device {0}.", deviceInfoDataNewValue.ID);                                                    
                           return;
                       }

                   }
                   // Invoke blocks this thread until dgvDetail_UpdateDisplayList has finished on
                   // the workbench thread.
                   WorkbenchForm.Instance.Invoke( new GlobalEventHandler ( dgvDetail_UpdateDisplayList ) , new object[] { sender, e } );                 
               }
           }
           catch (Exception exc)
           {
               AccountInfo.logger.Debug("AccountInfo.MainForm.OnAccountInfoDataChagned()", exc);
           }
        }

        /// <summary>
        /// Unfiltered refresh used for repeat passes. The loop cannot tell which events arrived
        /// after the first pass, so this always rebuilds the grid on the workbench thread.
        /// </summary>
        private void RefreshDisplayList(Object sender, GlobalEventArgs e)
        {
            try
            {
                if (!WorkbenchForm.Instance.IsDisposed)
                {
                    WorkbenchForm.Instance.Invoke(new GlobalEventHandler(dgvDetail_UpdateDisplayList), new object[] { sender, e });
                }
            }
            catch (Exception exc)
            {
                AccountInfo.logger.Debug("AccountInfo.MainForm.OnAccountInfoDataChagned()", exc);
            }
        }

        /// <summary>
        /// Same coalescing loop as OnAccountInfoDataChagned, over the same lock and flag. A device
        /// update arriving while either loop runs therefore only asks that loop for another pass,
        /// and repeat passes refresh without filtering.
        /// </summary>
        private void OnAccountInfoDataChagned_DeviceUpdated(Object sender, GlobalEventArgs e)
       {
            bool isRepeatPass = false;
            _uiFlags.IsUpdateUIRequired = true;
            if (Monitor.TryEnter(_syncObject))
            {
                try
                {
                    do
                    {
                        _uiFlags.IsUpdateUIRequired = false;
                        // As in OnAccountInfoDataChagned, a repeat pass refreshes without
                        // filtering on the first event.
                        if (isRepeatPass)
                            RefreshDisplayList(sender, e);
                        else
                            OnAccountInfoDataChagned_DeviceUpdatedRoutine(sender, e);
                        isRepeatPass = true;
                        Thread.Sleep(TimeSpan.FromSeconds(5));
                    }
                    while (_uiFlags.IsUpdateUIRequired);
                }
                finally
                {
                    Monitor.Exit(_syncObject);
                }
            }
	   }
     
        /// <summary>
        /// Refreshes only for devices under accounting management. The new value is read through
        /// the event's indexer and cast unchecked, so a missing or mistyped entry ends in an
        /// exception that is logged, and no refresh happens. Other event types are not filtered.
        /// </summary>
        private void OnAccountInfoDataChagned_DeviceUpdatedRoutine(Object sender, GlobalEventArgs e)
       {
           try
           {
               AccountInfo.logger.Debug("AccountInfo.MainForm.OnAccountInfoDataChagned_DeviceUpdated() " + e.EventType);
               if (e.EventType == "EVENT_DEVICE_INFO_DATA_UPDATE_DEVICE")
               {
                   //Only devices that are in accounting management will get their 
                   //properties updates (the device manage status might have changed)
                   ObjectEntry deviceInfoDataNewValue = (ObjectEntry) e["DeviceInfoDataNewValue"];
                   string deviceId = deviceInfoDataNewValue.ID;
                   // Looks the device up in the in-memory accounting data. Null means the device
                   // is not under accounting management, and the refresh is skipped.
                   AccountingDevice deviceAccountingObj = AccountInfoMemoryDB.GetDeviceAccountObject(deviceId, true, false);  
                   if ( deviceAccountingObj == null)
                   {
                       AccountInfo.logger.Debug("AccountInfo.MainForm.OnAccountInfoDataChagned_DeviceUpdated() device with id " + deviceId + " is not in accounting management, refreshing is skipped");
                       return;
                   }
               }
                if (!WorkbenchForm.Instance.IsDisposed)
               {    
                   WorkbenchForm.Instance.Invoke(new GlobalEventHandler(dgvDetail_UpdateDisplayList), new object[] { sender, e });
               }
           }
           catch (Exception exc)
           {
               AccountInfo.logger.Debug("AccountInfo.MainForm.OnAccountInfoDataChagned_DeviceUpdated()", exc);
           }
        }

        /// <summary>
        /// Repaints only the status icon cell of the first row whose DEVICE_ID matches, so
        /// CellFormatting recomputes its image; column 0 is where ResetListViewColumn places the
        /// icon column. Nothing happens while the grid is hidden. In a view without a DEVICE_ID
        /// column the cell lookup throws, and the exception is logged.
        /// </summary>
        void AccountInfo_SetDeviceBusy(object sender, GlobalEventArgs e)
        {
            if (Visible)
            {
                string Id = (string)e["DEVICE_ID"];
                string dev_status = (string)e["DEVICE_STATUS"];
                try
                {
                    for (int i = 0; i < dgvDetail.RowCount; i++)
                    {
                        string deviceid = (string)dgvDetail.Rows[i].Cells["DEVICE_ID"].Value;
                        if (deviceid.Equals(Id))
                        {
                            dgvDetail.InvalidateCell(0, i);
                            break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    AccountInfo.logger.Debug("AccountInfo.MainForm.AccountInfo_SetDeviceBusy()", exc);
                }
            }
        }

        /// <summary>
        /// Event-handler form of UpdateToolbar, for callers that subscribe it to a global event.
        /// </summary>
        internal void DeviceInfo_UpdateToolbar(object sender, GlobalEventArgs e)
        {
            UpdateToolbar();
        }

        /// <summary>
        /// Docks the account panel to fill the form each time it becomes visible.
        /// </summary>
        private void pnlAccountInfo_VisibleChanged(object sender, EventArgs e)
        {
            if (pnlAccountInfo.Visible)
            {
                pnlAccountInfo.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Runs on the workbench thread. Header menus are detached first. While the grid is shown,
        /// the scroll offsets and selected ids are saved, the flow controller rebuilds the rows,
        /// and selection and scroll are restored by id, because rows can move or vanish. While
        /// hidden, only the data is rebuilt. Header menus are then attached to whatever columns
        /// exist, and the search box is enabled or disabled by the new row count.
        /// </summary>
        private void dgvDetail_UpdateDisplayList(object sender, GlobalEventArgs e)
        {
            try
            {
                AccountInfo.logger.Debug("AccountInfo.MainForm.dgvDetail_UpdateDisplayList()");
                // iterate selecting rows instead of selected data rows,
                // because there are could be more than 1 dataview rows applying for 1 data row
                // this optimization was done to improve performance in large amount data,
                // because it was taking time if ids are checked on each iteration
                CleanColumnHeaderContextMenuRef();
                if (Visible)
                {                   
                    int iHScroll = dgvDetail.HorizontalScrollingOffset;
                    int iVScroll = dgvDetail.FirstDisplayedScrollingRowIndex;
                    List<string> selIds = SelectedIds;
                    // The stored mouse-down row is reset because the rows it referred to are about
                    // to be rebuilt.
                    nRowIdxFromMouseDown = 0;
                    _flowController.UpdateDisplayAccounts(AccountInfo.TypeListView);
                    SelectDetailview(selIds);
                    dgvDetail.HorizontalScrollingOffset = iHScroll;
                    try
                    {
                        // Restoring the first displayed row fails when the saved index is no
                        // longer valid, for example -1 from an empty list or past the new row
                        // count. The exception is logged, and the list stays where the rebuild
                        // left it.
                        dgvDetail.FirstDisplayedScrollingRowIndex = iVScroll;
                    }
                    catch (Exception exc)
                    {
                        AccountInfo.logger.Debug("AccountInfo.MainForm.dgvDetail_UpdateDisplayList() (1) Exception catch", exc);
                    }

                    if (WorkbenchForm.Instance.ActiveManagerView is AccountInfoManagerView)
                    {
                        WorkbenchForm.Instance.WriteStatusMessage(GetStatusMessage());
                    }
                }
                else
                {
                    _flowController.UpdateDisplayAccounts(AccountInfo.TypeListView);
                }
                AddColumnHeaderContextMenuRef();
                UpdateQuickSearchTextBoxAbility();
                AccountInfo.logger.Debug("end AccountInfo.MainForm.dgvDetail_UpdateDisplayList()");
            }
            catch (Exception exc)
            {
                AccountInfo.logger.Debug("AccountInfo.MainForm.dgvDetail_UpdateDisplayList() (2) Exception catch", exc);
            }
        }

        /// <summary>
        /// Keeps the total row and hidden rows out of the selection. When the total row is selected
        /// and not every row is, the current row moves to the next visible row below it before the
        /// total row is deselected; with every row selected, for example after Ctrl+A, it is only
        /// deselected. Hidden rows are then deselected, and the toolbar and status bar are
        /// refreshed with the new counts.
        /// </summary>
        private void dgvDetail_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // if the total row is clicked, the last item in data will be shown
                // this is the proper workaround to move the focus to row 2nd from last
                // in result, the last item is not selected
                // but the row behind is selected
                // if the row behind is also selected,
                // nothing todo on total row being selected or deselected
                if (IsTotalRowSelected)
                {
                    foreach (DataGridViewRow row in dgvDetail.SelectedRows)
                    {
                        DataRow drw = _flowController.GetCompleteDataRowByIndex(row.Index);
                        if (drw != null)
                        {
                            if (Convert.ToString(drw[_flowController.StatusConst]) == "Total")
                            {
                                if (dgvDetail.RowCount != dgvDetail.SelectedRows.Count)
                                {
                                    // The same index is used for both the binding position and the
                                    // current cell, so they point at the same record.
                                    int nextRowIndex = dgvDetail.Rows.GetNextRow(row.Index, DataGridViewElementStates.Visible);
                                    _flowController.ViewingAccounts.Position = nextRowIndex;
                                    dgvDetail.CurrentCell = dgvDetail.Rows[nextRowIndex].Cells[0];
                                }
                                row.Selected = false;
                            }
                        }
                    }
                }
                // Hidden rows can be selected by select-all, so they are deselected here to keep
                // counts and id lists limited to visible rows.
                foreach (DataGridViewRow row in dgvDetail.Rows)
                {
                    if (!row.Visible) row.Selected = false;
                }
                UpdateToolbar();
                if (WorkbenchForm.Instance.ActiveManagerView is AccountInfoManagerView)
                {
                    WorkbenchForm.Instance.WriteStatusMessage(GetStatusMessage());
                }               
            }
            catch (Exception exc)
            {
                if (AccountInfo.logger.IsDebugEnabled)
                {
                    AccountInfo.logger.Debug("AccountInfo.MainForm.dgvDetail_SelectionChanged()", exc);
                }
            }
        }

        /// <summary>
        /// The resource key depends on whether the active view id contains "devices" in any letter
        /// case. The localized text gets the selected count as argument 0 and the total count as
        /// argument 1, e.g. 2 and 15 when 2 of 15 devices are selected. Returns an empty string
        /// when another view is active or formatting fails.
        /// </summary>
        private string GetStatusMessage()
        {
            string statusMessage = string.Empty;
            try
            {
                if (WorkbenchForm.Instance.ActiveManagerView is AccountInfoManagerView)
                {
                    string mView = "sb_msg_accounts_count";

                    if(WorkbenchForm.Instance.ActiveManagerView.ViewId.ToLower().Contains("devices"))
                        mView = "sb_msg_devices_count";

                  statusMessage = string.Format(LocalizeManager.GetLocalized(mView), SelectedIDCount, TotalAccountCount);                 
                }
            }
            catch ( Exception exc )
            {
                log.Debug( "AccountInfo.MainForm.GetStatusMessage() Exception while getting status string: " , exc );
            }
            return statusMessage;
        }

        /// <summary>
        /// Formats each cell as it is painted. Cells of the total row get the total back color. In
        /// the status icon column, which is bound to the status text, the text is replaced by an
        /// image: none for DBNull or the total row, otherwise the image of the status group, with
        /// the localized status as tooltip. Other cells show DBNull as empty and everything else
        /// through GetFormatedDataString. Exceptions are logged only when debug logging is on.
        /// </summary>
        private void dgvDetail_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                string sDeviceId = null;
                // The device id is read only in the device view; elsewhere it stays null, and
                // formatters that need it receive null.
                if (_flowController.DBConstID == "DEVICE_ID")
                    sDeviceId = dgvDetail.Rows[e.RowIndex].Cells["DEVICE_ID"].Value.ToString();
                string columnDeviceStatus = _flowController.StatusConst + "_ICON";
                string columnName = dgvDetail.Columns[e.ColumnIndex].Name;

                if (e.ColumnIndex < 0)
                    return;

                // this condition only applies for no selection, total already exist
                // so all cells only read as content, unless selection applied
                // then just change back color for total number
                if (dgvDetail.Rows[e.RowIndex].Cells[_flowController.StatusConst].Value.ToString()
                    == "Total")
                    e.CellStyle.BackColor = AccountInfo.TotalRowBackColor;
                //formatting the image column
                if (dgvDetail.Columns[e.ColumnIndex] is DataGridViewImageColumn
                    && columnName.Equals(columnDeviceStatus))
                    if (e.Value is DBNull)
                    {
                        e.CellStyle.NullValue = null;
                        // Mono's image cell paints a DBNull value as an image (InvalidCastException).
                        e.Value = null;
                        AccountInfo.logger.Error("AccountInfo.MainForm.dgvDetail_CellFormatting() DeviceInfoDBConstant.DEV_STATUS is null in dataset");
                    }
                    else if ("Total".Equals(e.Value))
                        {
                            e.Value = null;
                            e.CellStyle.NullValue = null;
                        }
                    else
                    {
                        try
                        {

                            // However when the DeviceInfo Workbench is used in combination with the 
                            //Account Info Workbench the port status of a device
                            // must appear only when the device is managed
                            // That means all other events regarding to the right device port status e.g.
                            // port open, port closed, application connected etc. needed for the 
                            // correct operation of the DeviceInfo Workbench shall be handled in the DeviceInfo Workbench

                            string deviceStatus = null;
                            // In the device view an unmanaged device (MANAGE other than 1) shows
                            // the Unmanage status whatever its reported status, so its icon and
                            // tooltip follow its management state.
                            if (_flowController.StatusConst == "DEVICE_STATUS")
                                //check if e.value is managed or unmanaged here
                                deviceStatus = Convert.ToInt32(dgvDetail.Rows[e.RowIndex].Cells["MANAGE"].Value) == 1
                                                   ? e.Value as string
                                                   : "Unmanage";
                            //This check is needed beacuse when device is in Unmanaged few port status's need to overide with Unmanaged status
                            else
                                deviceStatus = e.Value as string;

                            StatusGroup group = AccountInfo.GetStatusGroup(deviceStatus);
                            // The group's integer value is used as the position in the shared
                            // image list filled by the static constructor.
                            e.Value = imglstStatusImages[(int) group];
                            DataGridViewCell currentcell = dgvDetail.Rows[e.RowIndex].Cells[e.ColumnIndex];
                            currentcell.ToolTipText = LocalizeManager.Instance.getLocalized(deviceStatus);                       
                        }
                        catch (Exception exc)
                        {
                            // Any failure while mapping the status shows the first image of the
                            // list and logs an error.
                            e.Value = imglstStatusImages[0];
                            AccountInfo.logger.Error("AccountInfo.MainForm.dgvDetail_CellFormatting()", exc);
                        }
                    }
                else
                {
                    if (e.Value is DBNull)
                    {
                        e.Value = string.Empty;
                    }
                    else
                    {
                        //translate and format data
                        string data = GetFormatedDataString(columnName, sDeviceId, e.Value.ToString());
                        // A null or empty formatted result leaves the raw value in place, so
                        // unknown resource keys still show the original text.
                        if (data != null && data.Length > 0)
                            e.Value = data;
                    }
                }
            }
            catch (Exception exc)
            {
                if (AccountInfo.logger.IsDebugEnabled)
                {
                    AccountInfo.logger.Debug("AccountInfo.MainForm.dgvDetail_CellFormatting()", exc);
                }
            }
        }

        private void FormmatTotalRow()
        {
            string columnDeviceStatus = _flowController.StatusConst + "_ICON";
            foreach (DataGridViewRow row in dgvDetail.Rows)
            {
                if (row.Cells[columnDeviceStatus].Value.ToString()
                    .Equals("Total"))
                {
                    row.DefaultCellStyle.BackColor = AccountInfo.TotalRowBackColor;
                    break;
                }
            }
        }

        // set DataView.Sort
        // get sorting direction from current sorting
        // DataView.Sort direction only can toggle between asc and desc sorting
        // should delete the current sorting if want to use natural sorting
        private void dgvDetail_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left click on a sortable header sorts. Clicking the same column again toggles
            // the direction, while another column starts ascending. Example: IP twice gives
            // ascending, then descending; DISPLAY_NAME after that gives ascending again.
            try
            {
                if (e.ColumnIndex < 0)
                    return;
                // Mono raises no CellMouseClick for a header and shows no header cell's menu: the column menu
                // opens here, at the cursor, unless it is open already (on Windows the grid opens it).
                if (e.Button == MouseButtons.Right && !cmenuDVHeader.Visible)
                    cmenuDVHeader.Show(Cursor.Position);
                DataGridViewColumn columnCur = dgvDetail.Columns[e.ColumnIndex];
                
                string sColumnName = columnCur.Name;
                // The id column and the status icon column are never sorted.
                if ( sColumnName == "DEVICE_ID" || sColumnName == _flowController.StatusConst + "_ICON" )
                    return;

                if (e.Button != MouseButtons.Left)
                    return;

                // PrevColumn, set below, is what the next click compares against to decide whether
                // to toggle.
                _flowController.SortColumn = columnCur.Name;
                if (columnCur.Name.Equals(_flowController.PrevColumn))
                {
                    // toggle the direction
                    if (_flowController.SortAscending)
                        _flowController.SortAscending = false;
                    else
                        _flowController.SortAscending = true;
                }
                else
                {
                    // first load default sorting ascending
                    _flowController.SortAscending = true;
                }
                _flowController.PrevColumn = columnCur.Name;

                // After sorting, only this column shows a glyph, and unmanaged rows are hidden
                // again on the reordered rows when hiding is on; the quick view is then marked
                // unsaved.
                _flowController.Sort();
                SetSortingGlyphForColumn(columnCur.Name, _flowController.SortAscending);
                if (_flowController.HideUnmanagedDevices)
                {
                    HideUnmanagedDevices();
                }

                // show as not saved
                WorkbenchForm.Instance.SetQuickViewChanged(true);
                UpdateToolbar();
            }
            catch (Exception exc)
            {
                if (AccountInfo.logger.IsDebugEnabled)
                {
                    AccountInfo.logger.Debug("AccountInfo.MainForm.dgvDetail_ColumnHeaderMouseClick()", exc);
                }
            }
        }

        /// <summary>
        /// Rewrites the flow controller's column list in on-screen order. Each display column
        /// present in the grid is placed at its DisplayIndex and removed from the working list.
        /// Names left over, which have no grid column, stay first, followed by the grid columns in
        /// display order. Example: list A, B, C, X with A at index 1, C at 2 and B at 3 gives X, A,
        /// C, B. Only a change made while a header is pressed marks the quick view unsaved.
        /// </summary>
        private void dgvDetail_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                // Events raised while the grid is hidden leave the column list untouched.
                if (!dgvDetail.Visible)
                    return;

                // Working copy: names are removed as they are placed, so only names with no grid
                // column remain before the ordered ones are appended.
                List<string> columns = new List<string>(_flowController.DisplayColumns);
                string[] arrOrderedColumn = new string[dgvDetail.Columns.Count];
                foreach (DataGridViewColumn column in dgvDetail.Columns)
                {
                    if (columns.Contains(column.Name))
                    {
                        arrOrderedColumn[column.DisplayIndex] = column.Name;
                        columns.Remove(column.Name);
                    }
                    else
                        arrOrderedColumn[column.DisplayIndex] = null;
                }
                foreach (string column in arrOrderedColumn)
                {
                    if (column != null)
                        columns.Add(column);
                }
                _flowController.DisplayColumns = columns.ToArray();
                //workbench not changed, because it is just selected, not yet saved
                if (_isColumnHeaderMouseDown && !WorkbenchForm.Instance.IsSelQuickViewChanged())
                {
                    //set to changed to prompt save option
                    WorkbenchForm.Instance.SetQuickViewChanged(true);
                    UpdateToolbar();
                }
                // to make sure at least 1 column width remains auto when user change column position
                foreach (DataGridViewColumn column in dgvDetail.Columns)
                {
                    // At most one column changes per call: the first Fill column that is no longer
                    // last in display order gets a fixed width.
                    if (column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill && column.DisplayIndex != dgvDetail.ColumnCount - 1)
                    {
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                if (AccountInfo.logger.IsDebugEnabled)
                {
                    AccountInfo.logger.Debug("AccountInfo.MainForm.dgvDetail_ColumnDisplayIndexChanged()", exc);
                }
            }
        }

        /// <summary>
        /// Width changes made by code while no header is pressed, such as during column
        /// regeneration, don't mark the quick view changed. A user resize marks it once, until the
        /// view is saved.
        /// </summary>
        private void dgvDetail_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                if (!dgvDetail.Visible)
                    return;
                //workbench not changed, because it is just selected, not yet saved
                if (_isColumnHeaderMouseDown && !WorkbenchForm.Instance.IsSelQuickViewChanged())
                {
                    WorkbenchForm.Instance.SetQuickViewChanged(true);
                    UpdateToolbar();
                }
            }
            catch (Exception exc)
            {
                if (AccountInfo.logger.IsDebugEnabled)
                {
                    AccountInfo.logger.Debug("AccountInfo.MainForm.dgvDetail_ColumnWidthChanged()", exc);
                }
            }
        }

        /// <summary>
        /// A right-click on a header shows the column menu. A right-click on a data row other than
        /// the total row rebuilds the row menu and shows it next to the cursor, opening it to the
        /// left of or above the cursor when it would not fit in the screen's working area.
        /// </summary>
        private void dgvDetail_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex < 0)
                {
                    cmenuDVHeader.Show();
                    return;
                }
                if (e.RowIndex + 1 > dgvDetail.RowCount)
                    return;

                DataGridViewRow row = dgvDetail.Rows[e.RowIndex];
                if (row != null)
                {
                    if (Convert.ToString(row.Cells[_flowController.StatusConst].Value) != "Total")
                    {
                        // Items are rebuilt from the add-in path on every click, with this form as
                        // owner.
                        _cmenuDv.Items.Clear();
                        MenuService.AddItemsToMenu(_cmenuDv.Items, this,
                                                   "/Fenvevo/AccountInfo/List/ContextMenu");
                        _cmenuDv.Refresh();
                        // Refresh, PerformLayout and Update make the menu compute its size before
                        // that size is used to position it.
                        _cmenuDv.PerformLayout();
                        _cmenuDv.Update();
                        Point pt = new Point(Cursor.Position.X + 1, Cursor.Position.Y);
                        Rectangle workingSpace = Screen.GetWorkingArea(this);
                        // Example: a working area 1920 wide, cursor x 1850 and a 200-wide menu
                        // leave 70 px, which is not more than 200, so x becomes 1850 - 200 - 1 =
                        // 1649. The height is handled the same way.
                        if (workingSpace.Width - Cursor.Position.X <= _cmenuDv.Size.Width)
                            pt = new Point(Cursor.Position.X - _cmenuDv.Width - 1, pt.Y);
                        if (workingSpace.Height - Cursor.Position.Y <= _cmenuDv.Size.Height)
                            pt = new Point(pt.X, Cursor.Position.Y - _cmenuDv.Height - 1);
                        _cmenuDv.Show(pt);
                    }
                }
            }
        }

        /// <summary>
        /// A right-press on an unselected row without Ctrl makes that row the only selection, so
        /// the row menu acts on the row under the cursor. A right-press on a row that is already
        /// selected keeps a multi-row selection.
        /// </summary>
        private void dgvDetail_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // make sure only one column selected when right clicking on a row
                if (e.Button == MouseButtons.Right &&
                    e.RowIndex >= 0 &&
                    !dgvDetail.Rows[e.RowIndex].Selected &&
                    Control.ModifierKeys != Keys.Control)
                {
                    dgvDetail.ClearSelection();
                    dgvDetail.Rows[e.RowIndex].Selected = true;
                }
            }
            catch (Exception exc)
            {
                if (AccountInfo.logger.IsDebugEnabled)
                {
                    AccountInfo.logger.Debug("AccountInfo.MainForm.dgvDetail_CellMouseDown()", exc);
                }
            }
        }

        /// <summary>
        /// A left release on a header selects again, by id, the rows saved when the mouse went down
        /// off the rows; when nothing was saved yet, the list is null and nothing changes.
        /// </summary>
        private void dgvDetail_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1 && e.Button == MouseButtons.Left)
            {
                SelectDetailview(_selectedDeviceIds4Sorting);
            }
        }

        #region Drag and drop operation
        /// <summary>
        /// Records what lies under the press for later handlers. On a row, it arms a drag box of
        /// the system drag size around the point. Elsewhere, it saves the selected ids for
        /// CellMouseUp and, for a right-press, hides the grid's context menu items when nothing is
        /// selected. All items are made visible first, so an earlier hide doesn't carry over.
        /// </summary>
        private void dgvDetail_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (dgvDetail.ContextMenuStrip != null)
                {
                    foreach (ToolStripItem mi in dgvDetail.ContextMenuStrip.Items)
                        mi.Visible = true;
                }
                _columnIdxFromMouseDown = dgvDetail.HitTest(e.X, e.Y).ColumnIndex;
                nRowIdxFromMouseDown = dgvDetail.HitTest(e.X, e.Y).RowIndex;
                _isColumnHeaderMouseDown = dgvDetail.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.ColumnHeader;
                if (nRowIdxFromMouseDown != -1)
                {
                    // MouseDown occurred on a row not on a column header,
                    // determine if the MouseDown occurred anywhere other than on a column header. 
                    Size dragSize = SystemInformation.DragSize;
                    // Example: with a 4 x 4 drag size and a press at (100, 50), the box covers x
                    // 97 to 100 and y 48 to 51; moving the pointer outside it starts a drag.
                    _rectDragBoxFromMouseDown = new Rectangle(new Point(e.X - 1 - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
                }
                else
                {
                    // clicked on the column header, or outside the rows,
                    // store ids in list, to be used if user clicked on the rows without releasing the mouse
                    _selectedDeviceIds4Sorting = SelectedIds;
                    // With nothing selected, a right-press outside the rows hides every item of
                    // the grid's own context menu.
                    if (dgvDetail.ContextMenuStrip != null && e.Button == MouseButtons.Right)
                    {
                        foreach (ToolStripItem mi in dgvDetail.ContextMenuStrip.Items)
                            mi.Visible = SelectedIds.Count > 0;
                    }
                    // No drag can start from a press outside the rows.
                    _rectDragBoxFromMouseDown = Rectangle.Empty;
                }
            }
            catch (Exception exc)
            {
                if (AccountInfo.logger.IsDebugEnabled)
                {
                    AccountInfo.logger.Debug("AccountInfo.MainForm.dgvDetail_MouseDown()", exc);
                }
            }
        }

        /// <summary>
        /// Disarms the drag and the header-press state; the stored row becomes -1.
        /// </summary>
        private void dgvDetail_MouseUp(object sender, MouseEventArgs e)
        {
            nRowIdxFromMouseDown = -1;
            _isColumnHeaderMouseDown = false;
            _rectDragBoxFromMouseDown = Rectangle.Empty;
        }

        /// <summary>
        /// Starts a copy drag of the selected ids, passed as a List&lt;string&gt;, once the left
        /// button is held and the pointer leaves the armed box. DoDragDrop blocks until the drag
        /// ends.
        /// </summary>
        private void dgvDetail_MouseMove(object sender, MouseEventArgs e)
        { 
            try
            {
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left && _rectDragBoxFromMouseDown != Rectangle.Empty &&
                    !_rectDragBoxFromMouseDown.Contains(e.X, e.Y))                
                {
                    dgvDetail.DoDragDrop(SelectedIds, DragDropEffects.Copy);
                }
            }
            catch (Exception exc)
            {
                if (AccountInfo.logger.IsDebugEnabled)
                {
                    AccountInfo.logger.Debug("AccountInfo.MainForm.dgvDetail_MouseMove()", exc);
                }
            }
        }

        /// <summary>
        /// Any data dragged over the grid is shown as a copy.
        /// </summary>
        private void dgvDetail_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }
        #endregion

        /// <summary>
        /// Each text change reruns the quick search at once; the clear button is usable only while
        /// there is text.
        /// </summary>
        private void tbxSearch_TextChanged(object sender, EventArgs e)
        {
            toolStripButtonClearSearch.Enabled = toolStripTextBoxSearch.Text.Length > 0;
            QuickSearch();
        }

        private void tbxSearch_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Emptying the text raises TextChanged, which disables this button and reruns the search
        /// without a quick filter.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            toolStripTextBoxSearch.Text = string.Empty;
        }

        /// <summary>
        /// Passes the clicked item's Name to AccountInfo.ClickViewItem. The quick view is marked
        /// unsaved even when the sender is not a menu item.
        /// </summary>
        private void cmenuDVHeaderColumnSet_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                if(menuItem != null)
                    AccountInfo.Instance.ClickViewItem(menuItem.Name);
                WorkbenchForm.Instance.SetQuickViewChanged(true);
                UpdateToolbar();
            }
            catch (Exception exc)
            {
                if (AccountInfo.logger.IsDebugEnabled)
                {
                    AccountInfo.logger.Debug("AccountInfo.MainForm.cmenuDVHeaderColumnSet_Click()", exc);
                }
            }
        }

        /// <summary>
        /// Items use CheckOnClick, so Checked already holds the new state: checked adds the column
        /// and unchecked removes it. Either way the flow controller's column list is rewritten and
        /// the rows are rebuilt. Then the columns are laid out again, and the header menus, header
        /// height and horizontal scroll are restored before the quick view is marked unsaved.
        /// </summary>
        private void cmenuDVHeaderColumnItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AccountInfo.logger.IsDebugEnabled)
                {
                    AccountInfo.logger.Debug("AccountInfo.MainForm.cmenuDVHeaderColumnItem_Click()");
                }
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                List<string> tmp = new List<string>();
                tmp.AddRange(_flowController.DisplayColumns);
                int iHScroll = dgvDetail.HorizontalScrollingOffset;

                CleanColumnHeaderContextMenuRef();

                if (menuItem.Checked)
                {
                    // insert the new column below the current column where user click
                    // happen to fix BUG 195 in version 34012
                    int nInsertIdx = _columnIdxFromMouseDown - 1;
                    if (tmp.Count < nInsertIdx)
                        nInsertIdx = tmp.Count;
                    if (nInsertIdx < 0)
                        nInsertIdx = 0;

                    tmp.Insert(nInsertIdx, menuItem.Name);
                    _flowController.DisplayColumns = tmp.ToArray();
                    // The rows are rebuilt from the new list before the column is configured, so
                    // the rebuilt grid may already hold a column of that name.
                    _flowController.UpdateDisplayAccounts(AccountInfo.TypeListView);
                    BindAgainOnMono();
                    string localizedColumnName = LocalizeManager.GetLocalized(menuItem.Name);
                    // The new column fills the remaining width only when it lands last, that is,
                    // when the grid's column count equals its display position plus one.
                    DataGridViewAutoSizeColumnMode autoSizeMode = dgvDetail.Columns.Count == (nInsertIdx + 1) ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.None;
                    // Columns[name] is null when the grid has no column of that name, and
                    // GenerateLVTextColumn then creates a new text column.
                    DataGridViewColumn col = GenerateLVTextColumn(dgvDetail.Columns[menuItem.Name], menuItem.Name, localizedColumnName, nInsertIdx + 1, false, false, autoSizeMode);
                    col.DataPropertyName = menuItem.Name;
                    // Mono's Columns.Insert takes a column the grid holds already (Windows throws): it showed twice.
                    if (menuItem.Name.Equals("DEVICE_STATUS") && col.DataGridView == null)
                        dgvDetail.Columns.Insert(nInsertIdx + 1, col);
                }
                else
                {
                    tmp.Remove(menuItem.Name);
                    dgvDetail.Columns.Remove(menuItem.Name);
                    _flowController.DisplayColumns = tmp.ToArray();
                    _flowController.UpdateDisplayAccounts(AccountInfo.TypeListView);
                    BindAgainOnMono();
                }
                // Lays out all columns again, including the hidden internal ones, saved widths,
                // and the icon column, which BindAgainOnMono may have removed.
                ResetListViewColumn();
                AddColumnHeaderContextMenuRef();
                //cause horizontal scroll isn't smart,
                //height must be recalculated after adding or removing columns
                dgvDetail.AutoResizeColumnHeadersHeight();

                try
                {
                    // If setting the saved offset throws after the columns changed, the exception
                    // is ignored and the grid keeps its current offset.
                    dgvDetail.HorizontalScrollingOffset = iHScroll;
                }
                catch (Exception)
                {
                }
                WorkbenchForm.Instance.SetQuickViewChanged(true);
                UpdateToolbar();                              
            }
            catch (Exception exc)
            {
                if (AccountInfo.logger.IsDebugEnabled)
                {
                    AccountInfo.logger.Debug("AccountInfo.MainForm.cmenuDVHeaderColumnItem_Click()", exc);
                }
            }
        }

        /// <summary>
        /// Mono's grid makes no columns for a new table on the same binding and keeps its columns bound to the
        /// old table's column positions (a value from the wrong column; after a removal the paint failed, which
        /// ended Application.Run): on Mono the grid is bound again, as at a view change. The status icon column
        /// goes first (see AccountInfo.RemoveStatusIconColumns); ResetListViewColumn adds it again.
        /// </summary>
        private void BindAgainOnMono()
        {
            // The Mono.Runtime type exists only on Mono, so on .NET this method returns at once.
            if (Type.GetType("Mono.Runtime") == null)
                return;
            if (dgvDetail.Columns.Contains(_flowController.StatusConst + "_ICON"))
                dgvDetail.Columns.Remove(_flowController.StatusConst + "_ICON");
            // Clearing DataSource and setting it again makes the grid generate its columns for the
            // current table.
            dgvDetail.DataSource = null;
            dgvDetail.DataSource = _flowController.ViewingAccounts;
        }

        /// <summary>
        /// Before the header menu opens, each item is ticked when a visible grid column has its
        /// name.
        /// </summary>
        private void cmenuDVHeader_Opening(object sender, CancelEventArgs e)
        {
            CheckAvailableColumns((ContextMenuStrip)sender);
        }

        /// <summary>
        /// Designer layout. The grid edits only from code, selects full rows, hides row headers,
        /// and lets users reorder columns but not add, delete or resize rows; its cell styles and
        /// all grid event handlers are set here. The image lists, header menu and tooltip are
        /// created in the components container that Dispose releases. The imglstStatus keys follow
        /// the same order as the shared static image list.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlHeaderInner = new System.Windows.Forms.Panel();
            this.tbAccountInfo = new System.Windows.Forms.ToolStrip();
            this.toolDebug = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripButtonClearSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripTextBoxSearch = new System.Windows.Forms.ToolStripTextBox();
            this.imglstBtn = new System.Windows.Forms.ImageList(this.components);
            this.pnlContent = new System.Windows.Forms.Panel();
            this.dgvDetail = new Fenvevo.Core.Common.Gui.ExtDataGridView();
            this.imglstStatus = new System.Windows.Forms.ImageList(this.components);
            this.pnlAccountInfo = new System.Windows.Forms.Panel();
            this.cmenuDVHeader = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ttQuickSearch = new System.Windows.Forms.ToolTip(this.components);
            this.pnlHeader.SuspendLayout();
            this.pnlHeaderInner.SuspendLayout();
            this.tbAccountInfo.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.pnlAccountInfo.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlHeader
            //
            this.pnlHeader.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.pnlHeader.Controls.Add(this.pnlHeaderInner);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Name = "pnlHeader";
            //
            // pnlHeaderInner
            //
            this.pnlHeaderInner.BackColor = System.Drawing.Color.White;
            this.pnlHeaderInner.Controls.Add(this.tbAccountInfo);
            resources.ApplyResources(this.pnlHeaderInner, "pnlHeaderInner");
            this.pnlHeaderInner.Name = "pnlHeaderInner";
            //
            // tbAccountInfo
            //
            resources.ApplyResources(this.tbAccountInfo, "tbAccountInfo");
            this.tbAccountInfo.GripMargin = new System.Windows.Forms.Padding(0);
            this.tbAccountInfo.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tbAccountInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolDebug,
            this.toolStripButtonClearSearch,
            this.toolStripTextBoxSearch});
            this.tbAccountInfo.Name = "tbAccountInfo";
            this.tbAccountInfo.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tbAccountInfo.TabStop = true;
            //
            // toolDebug
            //
            this.toolDebug.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolDebug, "toolDebug");
            this.toolDebug.Name = "toolDebug";
            //
            // toolStripButtonClearSearch
            //
            this.toolStripButtonClearSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.toolStripButtonClearSearch, "toolStripButtonClearSearch");
            this.toolStripButtonClearSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonClearSearch.Image = global::Fenvevo.Account.Applications.AccountInfo.Properties.Resources.quick_search_clear;
            this.toolStripButtonClearSearch.Name = "toolStripButtonClearSearch";
            this.toolStripButtonClearSearch.Click += new System.EventHandler(this.btnSearch_Click);
            //
            // toolStripTextBoxSearch
            //
            this.toolStripTextBoxSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripTextBoxSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.toolStripTextBoxSearch, "toolStripTextBoxSearch");
            this.toolStripTextBoxSearch.Name = "toolStripTextBoxSearch";
            this.toolStripTextBoxSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxSearch_KeyPress);
            this.toolStripTextBoxSearch.TextChanged += new System.EventHandler(this.tbxSearch_TextChanged);
            //
            // imglstBtn
            //
            this.imglstBtn.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstBtn.ImageStream")));
            this.imglstBtn.TransparentColor = System.Drawing.Color.Transparent;
            this.imglstBtn.Images.SetKeyName(0, "quick_search.png");
            //
            // pnlContent
            //
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.BackColor = System.Drawing.Color.White;
            this.pnlContent.Controls.Add(this.dgvDetail);
            this.pnlContent.ForeColor = System.Drawing.Color.Black;
            this.pnlContent.Name = "pnlContent";
            //
            // dgvDetail
            //
            this.dgvDetail.AllowDrop = true;
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToOrderColumns = true;
            this.dgvDetail.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(2);
            this.dgvDetail.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.GrayText;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetail.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.dgvDetail, "dgvDetail");
            this.dgvDetail.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvDetail.GridColor = System.Drawing.Color.LightGray;
            this.dgvDetail.Name = "dgvDetail";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetail.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDetail.RowHeadersVisible = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(2);
            this.dgvDetail.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetail.ShowCellErrors = false;
            this.dgvDetail.ShowEditingIcon = false;
            this.dgvDetail.ShowRowErrors = false;
            this.dgvDetail.StandardTab = true;
            this.dgvDetail.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvDetail_CellFormatting);
            this.dgvDetail.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDetail_CellMouseClick);
            this.dgvDetail.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDetail_CellMouseDoubleClick);
            this.dgvDetail.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDetail_CellMouseDown);
            this.dgvDetail.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDetail_CellMouseUp);
            this.dgvDetail.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvDetail_ColumnDisplayIndexChanged);
            this.dgvDetail.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDetail_ColumnHeaderMouseClick);
            this.dgvDetail.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvDetail_ColumnWidthChanged);
            this.dgvDetail.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDetail_DataError);
            this.dgvDetail.RowContextMenuStripNeeded += new System.Windows.Forms.DataGridViewRowContextMenuStripNeededEventHandler(this.dgvDetail_RowContextMenuStripNeeded);
            this.dgvDetail.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvDetail_Scroll);
            this.dgvDetail.SelectionChanged += new System.EventHandler(this.dgvDetail_SelectionChanged);
            this.dgvDetail.DragOver += new System.Windows.Forms.DragEventHandler(this.dgvDetail_DragOver);
            this.dgvDetail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvDetail_KeyDown);
            this.dgvDetail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvDetail_MouseDown);
            this.dgvDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dgvDetail_MouseMove);
            this.dgvDetail.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvDetail_MouseUp);
            //
            // imglstStatus
            //
            this.imglstStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstStatus.ImageStream")));
            this.imglstStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imglstStatus.Images.SetKeyName(0, "device_status_ready.png");
            this.imglstStatus.Images.SetKeyName(1, "device_status_warning.png");
            this.imglstStatus.Images.SetKeyName(2, "device_status_error.png");
            this.imglstStatus.Images.SetKeyName(3, "device_status_disconnected.png");
            this.imglstStatus.Images.SetKeyName(4, "device_status_busy.png");
            this.imglstStatus.Images.SetKeyName(5, "device_status_unmanaged.png");
            this.imglstStatus.Images.SetKeyName(6, "account_status_normal.png");
            this.imglstStatus.Images.SetKeyName(7, "account_status_warning.png");
            this.imglstStatus.Images.SetKeyName(8, "account_status_exceeded.png");
            //
            // pnlAccountInfo
            //
            this.pnlAccountInfo.BackColor = System.Drawing.Color.White;
            this.pnlAccountInfo.Controls.Add(this.pnlContent);
            this.pnlAccountInfo.Controls.Add(this.pnlHeader);
            resources.ApplyResources(this.pnlAccountInfo, "pnlAccountInfo");
            this.pnlAccountInfo.Name = "pnlAccountInfo";
            this.pnlAccountInfo.VisibleChanged += new System.EventHandler(this.pnlAccountInfo_VisibleChanged);
            //
            // cmenuDVHeader
            //
            this.cmenuDVHeader.Name = "cmenuDVHeader";
            resources.ApplyResources(this.cmenuDVHeader, "cmenuDVHeader");
            this.cmenuDVHeader.Opening += new System.ComponentModel.CancelEventHandler(this.cmenuDVHeader_Opening);
            //
            // MainForm
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlAccountInfo);
            this.Name = "MainForm";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeaderInner.ResumeLayout(false);
            this.pnlHeaderInner.PerformLayout();
            this.tbAccountInfo.ResumeLayout(false);
            this.tbAccountInfo.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.pnlAccountInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Forces a full repaint on scroll only when IsOnScreen reports that the workbench window
        /// is not wholly on one screen, and only for the scroll direction it flags.
        /// </summary>
        private void dgvDetail_Scroll(object sender, ScrollEventArgs e)
        {
            bool refreshVertical;
            bool refreshHorizontal;
            if (!IsOnScreen(out refreshVertical, out refreshHorizontal))
            {
                if ((refreshVertical && e.ScrollOrientation == ScrollOrientation.VerticalScroll) ||
                    (refreshHorizontal && e.ScrollOrientation == ScrollOrientation.HorizontalScroll))
                    dgvDetail.Refresh();
            }
        }

        //check issue: the mainform still not updated
        //when horizontal or vertical values are not available on screen
        private bool IsOnScreen(out bool refreshVerticalScrolling, out bool refreshHorizontalScrolling)
        {
            // Returns true when no repaint is needed: the workbench is maximized, or one screen
            // contains the whole window. Otherwise the flags tell which direction to repaint.
            // Reaching past the combined bounds of all screens on the left or right sets
            // horizontal, and above or below sets vertical. A window inside those bounds but
            // spread over screens sets both. Example: two 1920 x 1080 screens side by side and a
            // window at x 1800, 400 wide: no screen contains it, it lies within 0..3840, so both
            // flags are set.
            refreshVerticalScrolling = false;
            refreshHorizontalScrolling = false;
            if (WorkbenchForm.Instance.WindowState != FormWindowState.Maximized)
            {
                Screen[] screens = Screen.AllScreens;
                //Instead of using rectDevInfo directly, the two lines makes sure there's no tampering with 
                //the location variable. Using the rectange directly without adding the Y and x values
                //resulted in "off by 25 pixels" error when the workbench window was located on the bottom left
                //corner of the screen
                Point loc = WorkbenchForm.Instance.Location;
                Rectangle rectDevInfo = new Rectangle(loc.X, WorkbenchForm.Instance.Location.Y, WorkbenchForm.Instance.Width, WorkbenchForm.Instance.Height);

                // Screens contains rectDevInfo,All Fine; No need to update Main screen    
                foreach(Screen screen in screens)
                {
                    // Contains requires the whole window to lie inside the screen; a partial
                    // overlap does not count.
                    if(screen.Bounds.Contains( rectDevInfo ))
                        return true;
                }

                // rectDevInfo overlaps multiple screens
                int left = screens[0].Bounds.Left;
                int top = screens[0].Bounds.Top;
                int right = screens[0].Bounds.Right;
                int bottom = screens[0].Bounds.Bottom;
                foreach (Screen screen in screens)
                {
                    left = Math.Min(left, screen.Bounds.Left);
                    top = Math.Min(top, screen.Bounds.Top);
                    right = Math.Max(right, screen.Bounds.Right);
                    bottom = Math.Max(bottom, screen.Bounds.Bottom);
                }
                if (WorkbenchForm.Instance.Left < left ||
                    WorkbenchForm.Instance.Right > right)
                    refreshHorizontalScrolling = true;
                if (WorkbenchForm.Instance.Top < top ||
                    WorkbenchForm.Instance.Bottom > bottom)
                    refreshVerticalScrolling = true;
                if (refreshHorizontalScrolling || refreshVerticalScrolling)
                    return false;

                // The window is inside the combined bounds but not on one screen, so both
                // directions are repainted.
                refreshVerticalScrolling = true;
                refreshHorizontalScrolling = true;
            }
            else
                return true;
            return false;
        }


        /// <summary>
        /// View style 0 shows the grid, binding it to the viewing list on first use, when it has no
        /// data source yet. Any other style hides it. The flag set here decides whether later
        /// refreshes restore selection and scroll.
        /// </summary>
        internal void UpdateDisplayByViewStyle()
        {

            if (_viewStyle == 0)
            {
                if (dgvDetail.DataSource == null)
                {
                    RefreshDetailView();
                }
                _isVisible = true;
                dgvDetail.Dock = DockStyle.Fill;
                dgvDetail.Show();
            }
            else
            {
                HideAllViews();
            }
        }

        /// <summary>
        /// Clears the visibility flag, hides the grid and re-evaluates the toolbar.
        /// </summary>
        internal void HideAllViews()
        {
            _isVisible = false;
            dgvDetail.Hide();
            UpdateToolbar();
        }

        internal void ResetDetailViewDataSource()
        {
            // make sure that the data grid view doesn't have valid DataSource (e.g. bound to a DataTable)
            // so when different DataSource is assigned (e.g. from reports) then the data grid view won't complain
            // see BUG 263
            dgvDetail.DataSource = null;
        }

        /// <summary>
        /// Replaces all saved widths. Each entry must be name:width; entries with no colon or with
        /// more than one are skipped, and null just clears. Example: "IP_ADDRESS:80" stores 80,
        /// which GenerateLVTextColumn raises to the 100 px minimum.
        /// </summary>
        internal void SetColumnWidth(string[] arrColumnWidth)
        {
            _columnWidthDictionary.Clear();
            if (arrColumnWidth == null)
                return;
            for (int i = 0; i < arrColumnWidth.Length; i++)
            {
                string[] arrTemp = arrColumnWidth[i].Split(':');
                if (arrTemp.Length == 2)
                    _columnWidthDictionary.Add(arrTemp[0], Convert.ToInt32(arrTemp[1]));
            }
        }

        /// <summary>
        /// Selects the search text when the search box has focus, otherwise every grid row;
        /// SelectionChanged then deselects hidden rows and the total row.
        /// </summary>
        internal void SelectAll()
        {
            if (toolStripTextBoxSearch.Focused)
                toolStripTextBoxSearch.SelectAll();
            else
                dgvDetail.SelectAll();
        }

        /// <summary>
        /// Acts only when text is selected. After the selected part is cut, the whole box is
        /// emptied, which reruns the search through TextChanged.
        /// </summary>
        internal void Cut()
        {
            if (toolStripTextBoxSearch.SelectedText != string.Empty)
            {
                toolStripTextBoxSearch.Cut();
                toolStripTextBoxSearch.Text = string.Empty;
            }
        }

        /// <summary>
        /// Pastes only into the focused search box, and only when the clipboard holds text.
        /// </summary>
        internal void Paste()
        {
            if (toolStripTextBoxSearch.Focused && EnablePaste)
                toolStripTextBoxSearch.Paste();
        }

        internal void Copy()
        {
            if (toolStripTextBoxSearch.SelectedText != string.Empty)
                toolStripTextBoxSearch.Copy();
        }

        /// <summary>
        /// True only while the search box has focus and the clipboard offers string data.
        /// </summary>
        internal bool EnablePaste
        {
            get
            {
                return (Clipboard.GetDataObject().GetDataPresent(typeof(string)) && toolStripTextBoxSearch.Focused);
            }
        }

        /// <summary>
        /// Focuses the search box with its text selected, so typing replaces it.
        /// </summary>
        internal void FocusQuickSearch()
        {
            toolStripTextBoxSearch.Focus();
            toolStripTextBoxSearch.SelectAll();
        }

        /// <summary>
        /// The toolbar service re-evaluates the toolbar items, then the search box's enabled state
        /// is updated.
        /// </summary>
        internal void UpdateToolbar()
        {
            ToolbarService.UpdateToolbar(tbAccountInfo);
            UpdateQuickSearchTextBoxAbility();
        }

        /// <summary>
        /// The box stays enabled while it holds text, so a search that matched nothing can still be
        /// edited, or while the view has rows; with neither it is disabled. Focus moves to the
        /// toolbar before a focused box is disabled.
        /// </summary>
        internal void UpdateQuickSearchTextBoxAbility()
        {
            bool enable = !string.IsNullOrEmpty(toolStripTextBoxSearch.Text) || TotalAccountCount > 0;
            if (!enable && toolStripTextBoxSearch.Enabled && toolStripTextBoxSearch.Focused)
            {
                //set focus somewhere else
                tbAccountInfo.Focus();
            }
            toolStripTextBoxSearch.Enabled = enable;
        }

        /// <summary>
        /// Sets the selection of every grid row, hidden ones included, to whether its id is in the
        /// list, so rows not listed are deselected. A null list leaves the selection unchanged, and
        /// an empty list clears it. Rows that throw are logged and skipped, and the grid is then
        /// repainted at once.
        /// </summary>
        internal void SelectDetailview(List<string> lstSelIds)
        {
            if (lstSelIds == null) return;

            // iterate selecting rows instead of selected data rows,
            // because there are could be more than 1 dataview rows applying for 1 data row
            // this optimization was done to improve performance in large amount data,
            // because it was taking time if ids are checked on each iteration
            for (int i = 0; i < dgvDetail.RowCount; i++)
            {
                try
                {
                    DataRow drw = _flowController.GetCompleteDataRowByIndex(i);
                    // The id is read from the complete data row through the controller's id
                    // column, as in SelectedIds.
                    string id = drw[_flowController.DBConstID].ToString();
                    dgvDetail.Rows[i].Selected = lstSelIds.Contains(id);
                }
                catch (Exception exc)
                {
                    if (AccountInfo.logger.IsDebugEnabled)
                    {
                        AccountInfo.logger.Debug("AccountInfo.MainForm.SelectAndExpandDetailview()", exc);
                    }
                }
            }

            dgvDetail.Invalidate(); // BUG #95 - painted row still persists
            dgvDetail.Update();
        }

        /// <summary>
        /// Clears the stored filter and the text. If the text changed, TextChanged reruns the
        /// search, which rebuilds the filter from the empty text.
        /// </summary>
        internal void ClearQuickSearchCriteria()
        {
            _quickSearchCriteria = string.Empty;
            toolStripTextBoxSearch.Text = string.Empty;
        }

        /// <summary>
        /// Rebuilds the header menu from scratch, taking the grid's current right-to-left setting.
        /// </summary>
        internal void ReloadAvailableColumns()
        {
            _availableColumnIds.Clear();
            cmenuDVHeader.Items.Clear();
            cmenuDVHeader.RightToLeft = dgvDetail.RightToLeft;
            LoadAvailableColumns();
        }

        /// <summary>
        /// Turns a raw cell value into display text for its column. IP_ADDRESS_FOR_SORTING shows
        /// the device's IP_ADDRESS property instead. FAX_TRANSMISSION_TIME shows seconds as hours,
        /// minutes and seconds, or a localized word for non-numeric values. "Total" in ACCOUNT_ID
        /// or DISPLAY_NAME is localized, and COLOR_MONO and DEVICE_STATUS values are looked up as
        /// resource keys. Any other column, an unmatched case or an exception returns the raw
        /// value. COLOR_MONO and DEVICE_STATUS return null for a missing key, and the caller then
        /// keeps the raw value.
        /// </summary>
        internal string GetFormatedDataString(string sColumnId, string sDeviceId, string sValue)
        {            
            try
            {
                //these are the column that need data formatting to make it more informative
                //DeviceId is needed with value to make the data formatting is possible.
                //beacuse it can retrieve additional information from cache or database.
                if (string.IsNullOrEmpty(sValue))
                {
                    return string.Empty;
                }
                else if (sColumnId.Equals("IP_ADDRESS_FOR_SORTING"))
                {
                    //IP Address must be pulled from it's original column instead of formatted IP Address for sorting purposes
                    return _flowController.GetPropertyById(sDeviceId, "IP_ADDRESS");
                }
                else if (sColumnId.Equals("FAX_TRANSMISSION_TIME"))
                {
                    long seconds;
                    if (Int64.TryParse(sValue, out seconds))
                    {
                        // TimeSpan.FromSeconds throws OverflowException for values beyond
                        // TimeSpan's range; the catch then returns the raw text.
                        TimeSpan tsTransmission = TimeSpan.FromSeconds(seconds);
                        // Hours are the whole total hours, so whole days are counted in them.
                        // Example: 3725 seconds gives 1 h 2 m 5 s, which the default
                        // format renders as "001h02m05s".
                        return string.Format(_faxTransmissionTimeColumnValueFormatString, (int)tsTransmission.TotalHours, tsTransmission.Minutes, tsTransmission.Seconds);
                    }
                    else
                    {
                        // The key is the lower-cased value with spaces turned into underscores,
                        // e.g. "No Data" becomes "no_data". An unknown key falls through to the
                        // raw value.
                        string localizedValue = AccountInfo.Instance.CommonResources.GetString(sValue.ToLower().Replace(' ', '_'));
                        if (!string.IsNullOrEmpty(localizedValue))
                            return localizedValue;
                    }
                }
                else if (sColumnId.Equals("ACCOUNT_ID")) {
                    if (sValue == "Total")
                    {
                        return LocalizeManager.GetLocalized(sValue);
                    }
                }
                else if (sColumnId.Equals("DISPLAY_NAME"))
                {
                    if (sValue == "Total")
                    {
                        return LocalizeManager.GetLocalized(sValue);
                    }
                }
                else if (sColumnId.Equals("COLOR_MONO"))
                {
                    // Ampersands also become underscores: "A & B" becomes "a_&_b" and then
                    // "a___b".
                    return CommonStringResourceManager.StringResourceManager.GetString(sValue.ToLower().Replace(' ', '_').Replace('&', '_'));
                }
                else if (sColumnId.Equals("DEVICE_STATUS"))
                {
                    return CommonStringResourceManager.StringResourceManager.GetString(sValue.ToLower().Replace(' ', '_'));
                }
            }
            catch ( Exception exc )
            {
                log.Debug("Fenvevo.Account.Applications.AccountInfo.MainForm.GetFormatedDataString sColumnId = " + sColumnId + "sValue" + sValue);
                log.Debug("Fenvevo.Account.Applications.AccountInfo.MainForm.GetFormatedDataString Exception catch", exc);
                //folback print the value    
            }
            return sValue;
        }

        /// <summary>
        /// Detaches the header menu from every column header that has one.
        /// </summary>
        internal void CleanColumnHeaderContextMenuRef()
        {
            if (dgvDetail == null || dgvDetail.Columns == null)
                return;
            for (int i = 0; i < dgvDetail.Columns.Count; i++)
            {
                if (dgvDetail.Columns[i].HeaderCell != null &&
                    dgvDetail.Columns[i].HeaderCell.ContextMenuStrip != null)
                    dgvDetail.Columns[i].HeaderCell.ContextMenuStrip = null;

            }
        }

        /// <summary>
        /// Gives every column header the shared column menu, after matching the menu's
        /// right-to-left setting to the grid's.
        /// </summary>
        internal void AddColumnHeaderContextMenuRef()
        {
            if (dgvDetail == null || dgvDetail.Columns == null)
                return;
            //This is to make sure the context menu stripe is shown properly
            //At the moment the RTL of the dgvDetail DataGrid is known to change
            cmenuDVHeader.RightToLeft = dgvDetail.RightToLeft;
            for (int i = 0; i < dgvDetail.Columns.Count; i++)
            {
                if (dgvDetail.Columns[i].HeaderCell != null)
                    dgvDetail.Columns[i].HeaderCell.ContextMenuStrip = cmenuDVHeader;

            }
        }

        /// <summary>
        /// Hides rows with a non-null MANAGE value of 0; rows only become hidden here, never shown
        /// again. The flow controller's hide flag is then set to whether any row with a MANAGE
        /// value ended up hidden, so the flag turns off when nothing was hidden. Returns without
        /// changes when the grid has no MANAGE column. The status bar count is refreshed
        /// afterwards.
        /// </summary>
        internal void HideUnmanagedDevices()
        {
            if (!dgvDetail.Columns.Contains("MANAGE"))
            {
                return;
            }
            _flowController.ViewingAccounts.SuspendBinding();
            bool showStatusMessage = false;
            foreach (DataGridViewRow row in dgvDetail.Rows)
            {
                DataGridViewCell cell = row.Cells["MANAGE"];
                if (!Convert.IsDBNull(cell.Value))
                {
                    row.Visible = row.Visible ? Convert.ToInt32(cell.Value) != 0 : false;
                    showStatusMessage = !row.Visible ? true : showStatusMessage;
                }
            }
            _flowController.HideUnmanagedDevices = showStatusMessage;
            _flowController.ViewingAccounts.ResumeBinding();

            if (WorkbenchForm.Instance.ActiveManagerView is AccountInfoManagerView)
            {
                WorkbenchForm.Instance.WriteStatusMessage(GetStatusMessage());
            }
        }

        //natural sorting doesn't show sorting glyph
        internal void SetSortingGlyphForColumn( string columnName, bool sortDirectionAscending )
        {
            // Puts the direction glyph on the named column and clears it on all others; a name
            // matching no column clears every glyph.
            foreach( DataGridViewColumn col in dgvDetail.Columns )
            {
                if( col.Name == columnName )
                {
                  col.HeaderCell.SortGlyphDirection = sortDirectionAscending ? SortOrder.Ascending : SortOrder.Descending;
                }
                else
                {
                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
        }

        /// <summary>
        /// On F1 press event the AccountInfo Help topic is displayed in the associated pdf file
        /// </summary>
        /// <param name="sender">Workbench object holding the AccountInfoManagerView</param>
        /// <param name="e">EventArgs</param>
        private void F1Pressed(object sender, EventArgs e)
        {
            // Ignored unless the sender is the account view. Help opens at the fixed topic, with a
            // new form that is never shown as its parent.
            AccountInfoManagerView workbench = sender as AccountInfoManagerView;
            if (workbench != null)
            {

                Form frm = new Form();
                Help.ShowHelp(frm, WorkbenchForm.Instance.HelpFilePath, HelpNavigator.Topic, "66210.html");
            }
        }

        #region private methods
        /// <summary>
        /// Binds the grid to the viewing list with nothing selected and refreshes the status bar.
        /// Columns are laid out only when the flow controller has a non-empty display column list.
        /// </summary>
        private void RefreshDetailView()
        {
            dgvDetail.ClearSelection();
            dgvDetail.DataSource = _flowController.ViewingAccounts;

            if (WorkbenchForm.Instance.ActiveManagerView is AccountInfoManagerView)
            {
                WorkbenchForm.Instance.WriteStatusMessage(GetStatusMessage());
            }

            if (_flowController.DisplayColumns != null &&
                 _flowController.DisplayColumns.Length > 0)
            {
                ResetListViewColumn();
            }
            
        }

        /// <summary>
        /// Makes sure the frozen 24-px status icon column exists at position 0. The icon column is
        /// inserted only when the grid already has columns. Headers are localized, then the
        /// internal columns (id, manage, sort, and status or account id when not chosen) are hidden. All
        /// other columns get the standard text layout.
        /// </summary>
        private void ResetListViewColumn()
        {
            dgvDetail.SuspendLayout();
            string sStatusConst = _flowController.StatusConst;

            // Added only once per grid. If the grid has no columns yet, the icon column is not
            // inserted, and a later call tries again.
            if (!dgvDetail.Columns.Contains(sStatusConst + "_ICON"))
            {
                DataGridViewImageColumn col = new DataGridViewImageColumn();
                col.DisplayIndex = 0;
                col.Name = sStatusConst + "_ICON";
                col.HeaderText = string.Empty;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                col.Frozen = true;
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Bound to the status column, so CellFormatting receives the status text as the
                // cell value and replaces it with an image.
                col.DataPropertyName = sStatusConst;
                col.ReadOnly = true;
                col.Resizable = DataGridViewTriState.False;
                col.Width = 24;
                col.DefaultCellStyle.Padding = new Padding(10, 0, 0, 0);
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                if (dgvDetail.Columns.Count > 0)
                    dgvDetail.Columns.Insert(0, col);
            }

            List<string> displayColumns = new List<string>(_flowController.DisplayColumns);
            // Each header is localized by looking up its text, lower-cased with the en-US culture
            // so the key does not depend on the user's culture; a header with no resource keeps
            // its text. Internal columns are then hidden, the status and account id columns only
            // when they are not in the chosen display list.
            foreach (DataGridViewColumn column in dgvDetail.Columns)
            {
                //localize the column header text
                string strvalue = AccountInfo.Instance.CommonResources.GetString(column.HeaderText.ToLower(new System.Globalization.CultureInfo("en-US", false)));
                if (!string.IsNullOrEmpty(strvalue))
                    column.HeaderText = strvalue;

                //Setting the Specific Property on each Header Column
                if (!column.Name.Equals(sStatusConst + "_ICON"))
                    if (column.Name.Equals("DEVICE_ID") ||
                     (column.Name == _flowController.StatusConst && !displayColumns.Contains(sStatusConst)) ||
                     column.Name.Equals("MANAGE") ||
                     column.Name.Equals("SORT_TOTAL_ROW") ||
                     column.Name.Equals("ACCOUNT_ID_INT") ||
                     (column.Name == "ACCOUNT_ID" && !displayColumns.Contains("ACCOUNT_ID")))
                    {
                        column.Frozen = false;
                        column.Width = 20;
                        column.Visible = false;
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        column.Resizable = DataGridViewTriState.False;
                      
                    }
                    else if (column.Name.Equals(sStatusConst))
                    {
                        // A status column that is on display is frozen, which also freezes every
                        // column to its left.
                        GenerateLVTextColumn(column, column.Name, column.HeaderText, column.DisplayIndex, 
                            false, true, DataGridViewAutoSizeColumnMode.None);
                    }
                    else
                    {
                        GenerateLVTextColumn(column, column.Name, column.HeaderText, column.DisplayIndex, false, false, DataGridViewAutoSizeColumnMode.None);
                    }  
            }
            dgvDetail.ResumeLayout(false);
        }

        /// <summary>
        /// Configures an existing column, or a new text column when colCur is null. Visible columns
        /// use the stored width (a hidden column's stored 20 px raised to the minimum), defaulting to 120 px, with a 100 px minimum.
        /// </summary>
        private DataGridViewColumn GenerateLVTextColumn(DataGridViewColumn colCur, string sColId,
                                                        string sHeaderText, int nDisplayIdx, 
                                                        bool bHidden, bool bFrozen,
                                                        DataGridViewAutoSizeColumnMode autoSizeMode)
        {
            // Without colCur a new DataGridViewTextBoxColumn is made; the caller is responsible
            // for adding it to the grid.
            DataGridViewColumn col = (colCur == null) ? new DataGridViewTextBoxColumn() : colCur;
            col.DisplayIndex = nDisplayIdx; //this is the order in the column set
            col.Name = sColId;
            col.HeaderText = sHeaderText;
            col.Frozen = bFrozen;
            // Mono's grid sorts an Automatic column itself on a click of any button (the total row went first);
            // the left click sorts through dgvDetail_ColumnHeaderMouseClick, as it did after the grid on Windows.
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            if (bHidden)
            {
                col.Width = 20;
                col.Visible = false;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                col.Resizable = DataGridViewTriState.False;
            }
            else
            {
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                col.MinimumWidth = 100;
                // Width examples: a stored 150 gives 150, a stored 80 gives 100, and no stored
                // width gives 120.
                col.Width = _columnWidthDictionary.ContainsKey(sColId) ? Math.Max(col.MinimumWidth, _columnWidthDictionary[sColId]) : 120;
                col.AutoSizeMode = autoSizeMode;
                col.Resizable = DataGridViewTriState.True;
                col.Visible = true;
            }
            return col;
        }

        /// <summary>
        /// Toolbar items from the add-in tree are appended after the designer items: the debug
        /// button, the clear button and the search box.
        /// </summary>
        private void LoadToolbar()
        {
            AddInTreeNode treeNode = AddInTree.GetTreeNode("/Fenvevo/AccountInfo/Toolbar");
            ToolStripItem[] toolStripItemCollection = ToolbarService.CreateToolStripItems(this, treeNode);
            this.tbAccountInfo.Items.AddRange(toolStripItemCollection);
            toolStripTextBoxSearch.TextBox.PreviewKeyDown+=new PreviewKeyDownEventHandler(TextBox_PreviewKeyDown);
        }

        /// <summary>
        /// Key value 46 is marked as an input key, so the search text box receives it as ordinary
        /// input.
        /// </summary>
        private void TextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyValue == 46)
            {
                e.IsInputKey = true;
            }
        }
        /// <summary>
        /// Creates the row menu empty and white, with the grid's right-to-left setting. A failure
        /// only prints the stack trace and leaves _cmenuDv null.
        /// </summary>
        private void LoadContextMenus()
        {
            try
            {
                _cmenuDv = new ContextMenuStrip();
                _cmenuDv.BackColor = System.Drawing.Color.White;
                _cmenuDv.RightToLeft = dgvDetail.RightToLeft;
            }

			catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds one header menu item for each add-in column whose id the active manager view's data
        /// contains, in add-in order. Items marked required are disabled, so their column can't be
        /// turned off; the others toggle their column through cmenuDVHeaderColumnItem_Click.
        /// Nothing is added when there is no workbench or active view.
        /// </summary>
        private void LoadAvailableColumns()  
        { 
            AddInTreeNode treeNode = AddInTree.GetTreeNode("/Fenvevo/AccountInfo/List/ColumnHeader/ContextMenu");

            if (WorkbenchForm.Instance == null) return;
            IManagerView manageView = WorkbenchForm.Instance.ActiveManagerView;

            if (manageView == null) return;

            cmenuDVHeader.SuspendLayout();
            for (int i = 0; i < treeNode.Codons.Count; i++) 
            {
                string columnid = treeNode.Codons[i].Properties["id"];
                if (manageView.Data.Contains(columnid))
                {
                    _availableColumnIds.Add(columnid);
                    ToolStripMenuItem item = new ToolStripMenuItem();
                    item.Name = columnid;
                    // Ampersands are doubled so the menu shows them literally instead of treating
                    // them as mnemonic markers.
                    item.Text = LocalizeManager.GetLocalized(columnid).Replace("&", "&&");

                    item.CheckOnClick = true;
                    // make device id column required to always display
                    if (treeNode.Codons[i].Properties.Contains("required")
                        && treeNode.Codons[i].Properties["required"].Equals("true"))
                        item.Enabled = false;
                    else
                        item.Click += new EventHandler(cmenuDVHeaderColumnItem_Click);
                    cmenuDVHeader.Items.Add(item);
                }
            }
            cmenuDVHeader.ResumeLayout(true); //set to true to make sure the layout, bounding etc is recalculated
        }

        /// <summary>
        /// Ticks each item whose name matches a visible grid column and makes every item visible;
        /// items for hidden internal columns therefore show unticked.
        /// </summary>
        private void CheckAvailableColumns(ContextMenuStrip cMenu)
        {
            for (int i = 0; i < cMenu.Items.Count; i++)
            {
                bool bFound = false;
                for (int j = 0; j < dgvDetail.ColumnCount; j++)
                {
                    if (dgvDetail.Columns[j].Visible && dgvDetail.Columns[j].Name.Equals(cMenu.Items[i].Name))
                    {
                        bFound = true;
                        break;
                    }
                }
                ((ToolStripMenuItem)cMenu.Items[i]).Checked = bFound;
                cMenu.Items[i].Visible = true;
            }
        }

        /// <summary>
        /// Builds the filter from the search text, ANDs it with whichever of the display and search
        /// criteria are non-empty, each part in parentheses, and reloads the view with the result.
        /// Selected ids are captured first and restored afterwards. Example: quick Q, display D and
        /// search S give ((Q) AND (D)) AND (S); only D and S give (D) AND (S); a single non-empty
        /// part is used as it is.
        /// </summary>
        private void QuickSearch()
        {
            string buildCriteria = toolStripTextBoxSearch.Text;
            string quickSearchCriteria = AccountInfo.Instance.GenerateQuickSearchCriteria(buildCriteria);
            _quickSearchCriteria = quickSearchCriteria;
            List<string> selIds = SelectedIds;

            string totalCriteria = quickSearchCriteria;

            if (totalCriteria.Length > 0)
            {
                if (AccountInfo.Instance.DisplayAccountingCriteria.Length > 0)
                {
                    totalCriteria = "(" + totalCriteria + ") AND (" + AccountInfo.Instance.DisplayAccountingCriteria + ")";
            }
                if (AccountInfo.Instance.SearchCriteria.Length > 0)
                {
                    totalCriteria = "(" + totalCriteria + ") AND (" + AccountInfo.Instance.SearchCriteria + ")";
                }
            }
            else if (AccountInfo.Instance.DisplayAccountingCriteria.Length > 0)
            {
                totalCriteria = AccountInfo.Instance.DisplayAccountingCriteria;
                if (AccountInfo.Instance.SearchCriteria.Length > 0)
                {
                    totalCriteria = "(" + totalCriteria + ") AND (" + AccountInfo.Instance.SearchCriteria + ")";
                }
            }
            else if (AccountInfo.Instance.SearchCriteria.Length > 0)
                totalCriteria = AccountInfo.Instance.SearchCriteria;

            // force update to viewing list
            AccountInfo.Instance.UpdateDisplay(totalCriteria,
                                                AccountInfo.Instance.Columns, null, null, null, 0);
            // Selects again, by id, the rows captured before filtering; rows filtered out simply
            // drop out of the selection.
            SelectDetailview(selIds);

            UpdateQuickSearchTextBoxAbility();
        }

        /// <summary>
        /// Grid data errors are logged and not rethrown.
        /// </summary>
        private void dgvDetail_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            log.Debug("Fenvevo.Account.Applications.AccountInfo.MainForm.dgvDetail_DataError() " + e.Exception);
            e.ThrowException = false;
        }

        /// <summary>
        /// While the total row is selected, a menu with no items replaces any row context menu.
        /// </summary>
        private void dgvDetail_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
            if (IsTotalRowSelected)
            {
                e.ContextMenuStrip = new ContextMenuStrip();
            }
        }

        /// <summary>
        /// True when any selected row's complete data row has "Total" in the status column; rows
        /// that throw are logged and skipped.
        /// </summary>
        private bool IsTotalRowSelected
        {
            get
            {
                foreach (DataGridViewRow row in dgvDetail.SelectedRows)
                {
                    try
                    {
                        DataRow drw = _flowController.GetCompleteDataRowByIndex(row.Index);
                        string status = Convert.IsDBNull(drw[_flowController.StatusConst]) ? null : (string)drw[_flowController.StatusConst];
                        if (status != null && status == "Total")
                            return true;
                    }
                    catch (Exception exc)
                    {
                        log.Debug("Fenvevo.Account.Applications.AccountInfo.MainForm.IsTotalRowSelect Exception catch", exc);
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Hit-tests the current cursor position, not the event's. A position with no complete data
        /// row counts as the total row, so a double-click there is ignored. An exception yields
        /// false.
        /// </summary>
        private bool IsTotalRowClicked
        {
            get
            {
                try
                {
                    Point pt = dgvDetail.PointToClient(Cursor.Position);
                    DataGridView.HitTestInfo info = dgvDetail.HitTest(pt.X, pt.Y);

                    if (info != null)
                    {
                        DataRow drw = _flowController.GetCompleteDataRowByIndex(info.RowIndex);
                        return (drw == null) || (Convert.ToString(drw[_flowController.StatusConst]) == "Total") ;
                    }
                }
                catch (Exception exc)
                {
                    log.Debug("Fenvevo.Account.Applications.AccountInfo.MainForm.IsTotalRowClicked Exception catch", exc);
                }

                return false;
            }
        }

        /// <summary>
        /// A left double-click on a single selected row that is not the total row opens the related
        /// view. The command type is chosen by the controller's ConstId and looked up by name in
        /// the first loaded assembly whose full name starts with the given prefix. It is created by
        /// reflection and runs only when the matching condition evaluator approves. Other ConstId
        /// values do nothing, and a missing assembly raises an exception that is logged.
        /// </summary>
        private void dgvDetail_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
{            
            if (IsTotalRowClicked)
                return;
            if (e.Button == MouseButtons.Left)
            {
                IConditionEvaluator conditionEvaluator;
                Fenvevo.Core.Workbench.AbstractKMToolCommand cmd = null;
                if (dgvDetail.SelectedRows.Count == 1 )
                {
                    try
                    {
                        string namespaceStartWith;
                        string invokeClassNamespacePath;
                        if (_flowController.ConstId == "AccountingDevices")
                        {
                            conditionEvaluator = new SelectedManagedDeviceConditionEvaluator();
                            namespaceStartWith = "Account.DeviceAccounts";
                            invokeClassNamespacePath = "Fenvevo.Account.Applications.DeviceAccounts.DeviceAccountsCommand";
                        }
                        else if (_flowController.ConstId == "Accounts")
                        {
                            conditionEvaluator = new SelectedSingleAccountConditionEvaluator();
                            namespaceStartWith = "Account.AccountDevices";
                            invokeClassNamespacePath = "Fenvevo.Account.Applications.AccountDevices.AccountDevicesCommand";
                        }
                        else
                        {
                            return;
                        }
                        
                        System.Reflection.Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                        System.Reflection.Assembly assembly = null;
                        foreach (System.Reflection.Assembly a in assemblies)
                        {
                            // Only assemblies already loaded into the current domain are searched,
                            // and the first name match wins.
                            if (a != null && a.FullName != null && a.FullName.StartsWith( namespaceStartWith ))
                            {
                                assembly = a;
                                break;
                            }
                        }
                        
                        if (assembly == null)
                            throw new Exception("Can't find" + namespaceStartWith + "assembly");
                        else
                        {
                            Type cmdType = assembly.GetType(invokeClassNamespacePath);
                            if (cmdType != null)
                                cmd = Activator.CreateInstance(cmdType) as Core.Workbench.AbstractKMToolCommand;
                            // The evaluator is asked with a null caller and an empty property set
                            // under a fixed condition name.
                            if (cmd != null && conditionEvaluator.IsValid(null, new Condition("DoubleClick_Condition", new ICSharpCode.Core.Properties())))
                            {
                                cmd.Run();                                
                            }
                        }                        
                    }                    
                    catch (Exception exc)
                    {
                        log.Debug("Fenvevo.Account.Applications.AccountInfo.MainForm.dgvDetail_CellMouseDoubleClick() " + exc);
                    }
                }
            }
        }
      
        

        /// <summary>
        /// Predicate for List.Exists: true for "other" in any letter case, false for null.
        /// </summary>
        private bool ContainsOther(string accountId)
        {
            if (accountId == null) return false;
            return accountId.ToLower() == "other";
        }


        /// <summary>
        /// Delete runs a delete command. When the available columns include DISPLAY_NAME, the
        /// device-from-database command runs. Otherwise the account command runs, unless a selected
        /// id is "other" in any letter case; then the key is left unhandled and nothing is deleted.
        /// </summary>
        private void dgvDetail_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                //check the column is available?
                if (AccountInfo.Instance.AvailableColumnIds.Contains("DISPLAY_NAME"))
                {
                    Fenvevo.Account.Applications.AccountInfo.AccDeleteDeviceFromDBCommand delDeviceFromDBCmd = new AccDeleteDeviceFromDBCommand();                      
                    delDeviceFromDBCmd.Run();
                }                
                else
                {
                    //this will return an error if "other" account cannot be deleted
                   if (AccountInfo.Instance.SelectedIds.Exists(ContainsOther))
                   {
                       e.Handled = false;
                       return;
                   }

                    DeleteAccountCommand delDeviceFromDBCmd = new DeleteAccountCommand();                    
                    delDeviceFromDBCmd.Run();
                }
            }            
        }
        #endregion
    }
}
