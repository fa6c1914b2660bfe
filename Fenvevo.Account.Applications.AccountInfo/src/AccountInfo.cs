using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using log4net;
using Fenvevo.Account.Data.AccountInfoData;
using Fenvevo.Account.Services.AccountInfoPolling.Api;
using Fenvevo.Core.Common.Localization;
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Device.Data.DeviceInfoData;

namespace Fenvevo.Account.Applications.AccountInfo
{
    /// <summary>
    /// Which of the two account views the grid shows.
    /// </summary>
    public enum TypeListView
    {
        Accounts,
        AccountingDevices
    }

    /// <summary>
    /// Status icon groups, in the order of the grid's status images.
    /// </summary>
    public enum StatusGroup
    {
        Ready,
        Warning,
        Error,
        Disconnected,
        Busy,
        Unmanaged,
        AccountNormal,
        AccountWarning,
        AccountExceeded
    }

    /// <summary>
    /// Set by a data event that arrives while the grid is being updated, so the update runs once more.
    /// </summary>
    internal class UIFlags
    {
        public volatile bool IsUpdateUIRequired;
    }

    /// <summary>
    /// The account information add-in: the grid (MainForm) and its flow controller, shared by the
    /// "Accounts" and "Accounting Devices" manager views, and the display state of the view shown.
    /// </summary>
    public class AccountInfo
    {
        public static ILog logger = LogManager.GetLogger("fenvevo.log");

        /// <summary>Whether new accounts are refreshed from the device after they are written.</summary>
        public static bool RefreshFromDevice = true;

        /// <summary>Whether the user was asked once about not refreshing the counters.</summary>
        public static bool WasNotifiedAboutRefresh;

        public static readonly Color TotalRowBackColor = Color.FromArgb(255, 240, 200);

        /// <summary>The view the grid shows now.</summary>
        public static TypeListView TypeListView = TypeListView.Accounts;

        private static AccountInfo instance;
        private static readonly object instanceLock = new object();

        private readonly FlowController flowController;
        private MainForm mainForm;
        private string[] columns;

        /// <summary>Fired with "DEVICE_ID" and "DEVICE_STATUS" when a device's account data was polled.</summary>
        public event GlobalEventHandler SetDeviceBusy;

        private AccountInfo()
        {
            flowController = new FlowController();
            DisplayAccountingCriteria = string.Empty;
            SearchCriteria = string.Empty;
            EventManagerFactory.GetEventManager().AddHandler("ACCOUNT_POLLING_RESULT", OnAccountPollingResult);
        }

        public static AccountInfo Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new AccountInfo();
                    }
                    return instance;
                }
            }
        }

        /// <summary>The grid; created on first use, on the thread that shows the workbench.</summary>
        internal MainForm MainForm
        {
            get
            {
                if (mainForm == null)
                {
                    mainForm = new MainForm(flowController);
                    // Mono binds a grid again when its window is created, and then leaves out the status
                    // column (see RemoveStatusIconColumns): the window is created before the first binding.
                    IntPtr gridWindow = Grid.Handle;
                }
                return mainForm;
            }
        }

        internal FlowController FlowController
        {
            get { return flowController; }
        }

        /// <summary>Filter of the selected quick view (a DataTable filter expression).</summary>
        public string DisplayAccountingCriteria { get; set; }

        /// <summary>Filter of the advanced search.</summary>
        public string SearchCriteria { get; set; }

        /// <summary>The columns shown, in order.</summary>
        public string[] Columns
        {
            get { return columns ?? DefaultColumns(TypeListView); }
            set { columns = value; }
        }

        public List<string> SelectedIds
        {
            get { return mainForm == null ? new List<string>() : mainForm.SelectedIds; }
        }

        public List<string> AvailableColumnIds
        {
            get { return mainForm == null ? new List<string>() : mainForm.AvailableColumnIds; }
        }

        /// <summary>The workbench's common strings (column names and values).</summary>
        public ResourceManager CommonResources
        {
            get { return CommonStringResourceManager.StringResourceManager; }
        }

        /// <summary>The columns a view shows when no quick view names them.</summary>
        public static string[] DefaultColumns(TypeListView type)
        {
            if (type == TypeListView.Accounts)
            {
                return new string[] { "ACCOUNT_ID", "ACCOUNT_NAME", "PRINT_TOTAL", "COPY_TOTAL", "SCAN_TOTAL", "FAX_TRANSMISSION_PAGES" };
            }
            return new string[] { "DISPLAY_NAME", "IP_ADDRESS", "MODEL_NAME", "NUMBER_ACCOUNTS", "PRINT_TOTAL", "COPY_TOTAL", "SCAN_TOTAL" };
        }

        /// <summary>The icon group of a device status or an account status.</summary>
        public static StatusGroup GetStatusGroup(string status)
        {
            switch ((status ?? string.Empty).ToUpperInvariant())
            {
                case "WARNING": return StatusGroup.Warning;
                case "ERROR": return StatusGroup.Error;
                case "NOT CONNECTED":
                case "DISCONNECTED": return StatusGroup.Disconnected;
                case "BUSY":
                case "UPGRADING":
                case "CONFIGURING": return StatusGroup.Busy;
                case "UNMANAGE": return StatusGroup.Unmanaged;
                case "NORMAL":
                case "NO LIMIT": return StatusGroup.AccountNormal;
                case "WARNING LEVEL EXCEEDED": return StatusGroup.AccountWarning;
                case "COUNTER LIMIT EXCEEDED": return StatusGroup.AccountExceeded;
            }
            return StatusGroup.Ready;
        }

        /// <summary>A property of an account or device: from the view's data, else from the device information.</summary>
        public string GetPropertyById(string id, string column)
        {
            string value = flowController.GetPropertyById(id, column);
            if (value == null)
            {
                object property = DeviceInfoMemoryDB.GetPropertyByColumnName(id, column);
                value = property == null ? null : property.ToString();
            }
            return value;
        }

        /// <summary>
        /// A filter that keeps the rows where a shown column contains the text (case does not matter);
        /// empty text gives an empty filter.
        /// </summary>
        public string GenerateQuickSearchCriteria(string text)
        {
            if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
            {
                return string.Empty;
            }
            string pattern = text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            DataTable table = TypeListView == TypeListView.Accounts ? AccountInfoMemoryDB.GetAccounts() : AccountInfoMemoryDB.GetAccountingDevices();
            StringBuilder sb = new StringBuilder();
            foreach (string column in Columns)
            {
                if (!table.Columns.Contains(column))
                {
                    continue;
                }
                if (sb.Length > 0)
                {
                    sb.Append(" OR ");
                }
                sb.Append("CONVERT([").Append(column).Append("], 'System.String') LIKE '*").Append(pattern).Append("*'");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Shows the rows that meet the criteria, with the columns (widths as "NAME:width"), sorted by
        /// the column ("ASC" or "DESC"), in the view style.
        /// </summary>
        public void UpdateDisplay(string criteria, string[] displayColumns, string[] columnWidths, string sortColumn, string sortOrder, int viewStyle)
        {
            flowController.Criteria = criteria;
            flowController.DisplayColumns = displayColumns ?? Columns;
            if (sortColumn != null)
            {
                flowController.SortColumn = sortColumn;
                flowController.PrevColumn = sortColumn;
                flowController.SortAscending = !"DESC".Equals(sortOrder, StringComparison.OrdinalIgnoreCase);
            }
            if (columnWidths != null)
            {
                MainForm.SetColumnWidth(columnWidths);
            }
            flowController.UpdateDisplayAccounts(TypeListView);
            RemoveStatusIconColumns();
            MainForm.ResetDetailViewDataSource();
            MainForm.ViewStyle = viewStyle;
            MainForm.UpdateDisplayByViewStyle();
            MainForm.SetSortingGlyphForColumn(flowController.SortColumn, flowController.SortAscending);
            MainForm.UpdateToolbar();
        }

        private DataGridView Grid
        {
            get { return (DataGridView)mainForm.CurView.Controls.Find("dgvDetail", true)[0]; }
        }

        /// <summary>
        /// Mono generates no grid column for a property that another column is bound to already, so after
        /// a new binding the grid would lack the status column the status icon column shows. The icon
        /// column goes before the binding; the grid adds it again after.
        /// </summary>
        private void RemoveStatusIconColumns()
        {
            DataGridView grid = Grid;
            List<DataGridViewColumn> icons = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (column.Name.EndsWith("_ICON"))
                {
                    icons.Add(column);
                }
            }
            foreach (DataGridViewColumn column in icons)
            {
                grid.Columns.Remove(column);
            }
        }

        /// <summary>The column-set item of the header menu: shows the view's default columns.</summary>
        public void ClickViewItem(string name)
        {
            Columns = null;
            UpdateDisplay(flowController.Criteria, Columns, null, null, null, MainForm.ViewStyle);
        }

        /// <summary>A device's account data was polled: its row in the grid is repainted.</summary>
        private void OnAccountPollingResult(object sender, GlobalEventArgs e)
        {
            GlobalEventHandler handler = SetDeviceBusy;
            AccountPollingResult result = e["ACCOUNT_POLLING_RESULT"] as AccountPollingResult;
            if (handler != null && result != null && result.DeviceID != null)
            {
                GlobalEventArgs busy = new GlobalEventArgs("ACCOUNT_POLLING_RESULT");
                busy["DEVICE_ID"] = result.DeviceID;
                busy["DEVICE_STATUS"] = DeviceInfoMemoryDB.GetPropertyByColumnName(result.DeviceID, "DEVICE_STATUS") as string;
                handler(this, busy);
            }
        }
    }
}
