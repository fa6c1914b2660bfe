/*
 * Adapts the shared account grid to the workbench's manager-view members, with every member
 * reading or driving the single AccountInfo instance and its MainForm. Select loads a quick view's
 * stored columns, widths, sort and filter and redraws. Search narrows that filter further.
 * AddQuickView and UpdateQuickView write the current display back into a property set. The
 * quick-view filter and the search filter are kept apart in AccountInfo and joined only when the
 * grid is redrawn, so either can change without losing the other.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.Core;
using Fenvevo.Account.Data.AccountInfoData;
using Fenvevo.Core.Workbench;

namespace Fenvevo.Account.Applications.AccountInfo
{
    /// <summary>
    /// The workbench view of the account grid. Two views share the grid: "Accounts" and, for a view
    /// whose id contains "devices", "Accounting Devices". A quick view stores the columns ("Columns",
    /// "ColumnsWidth"), the sort ("SortColumn", "SortOrder") and either the ids of its rows (under
    /// "Accounts" or "AccountingDevices") or a filter ("Criteria").
    /// </summary>
    public class AccountInfoManagerView : DefaultManagerView
    {
        /// <summary>
        /// Quick-view type whose properties store row ids rather than a filter; compared with the
        /// nQVType the workbench passes in.
        /// </summary>
        private const int MANUAL_QUICK_VIEW = 2;

        private TypeListView Type
        {
            // The match ignores case, and a null ViewId gives Accounts. For example,
            // "AccountingDevicesView" lowercases to a string containing "devices", so it gives
            // AccountingDevices.
            get { return ViewId != null && ViewId.ToLower().Contains("devices") ? TypeListView.AccountingDevices : TypeListView.Accounts; }
        }

        private static MainForm Form
        {
            get { return AccountInfo.Instance.MainForm; }
        }

        public override Control ContentView
        {
            get { return Form.CurView; }
            // The value is ignored: the content is always the grid's current view control.
            set { }
        }

        public override ICollection<string> Data
        {
            get
            {
                // Reads the table afresh on each call, so the names follow the columns the stored
                // data has now.
                DataTable table = Type == TypeListView.Accounts ? AccountInfoMemoryDB.GetAccounts() : AccountInfoMemoryDB.GetAccountingDevices();
                List<string> columns = new List<string>();
                foreach (DataColumn column in table.Columns)
                {
                    columns.Add(column.ColumnName);
                }
                return columns;
            }
        }

        public override void Select(ICSharpCode.Core.Properties quickViewProperties)
        {
            AccountInfo info = AccountInfo.Instance;
            // Set first because Columns, GetCriteria and UpdateDisplay all read the static view
            // type.
            AccountInfo.TypeListView = Type;
            string[] columnWidths = null;
            string sortColumn = null;
            string sortOrder = null;
            // Clearing what a previous quick view left means a quick view without "Columns" or a
            // filter gets this view's default columns and no filter.
            info.Columns = null;
            info.DisplayAccountingCriteria = string.Empty;
            if (quickViewProperties != null)
            {
                if (!string.IsNullOrEmpty(quickViewProperties["Columns"]))
                {
                    // For example, "ACCOUNT_ID;ACCOUNT_NAME" gives two columns in that order.
                    info.Columns = quickViewProperties["Columns"].Split(';');
                }
                if (!string.IsNullOrEmpty(quickViewProperties["ColumnsWidth"]))
                {
                    columnWidths = quickViewProperties["ColumnsWidth"].Split(';');
                }
                sortColumn = quickViewProperties["SortColumn"];
                sortOrder = quickViewProperties["SortOrder"];
                info.DisplayAccountingCriteria = GetCriteria(quickViewProperties);
            }
            // The quick search text belongs to the view shown before, so it is dropped; the column
            // list is reloaded for the new view type.
            Form.ClearQuickSearchCriteria();
            Form.ReloadAvailableColumns();
            // The advanced search is kept across quick views and joined to the new filter; view
            // style 0 is used on every selection.
            info.UpdateDisplay(CombinedCriteria(info.DisplayAccountingCriteria, info.SearchCriteria), info.Columns, columnWidths, sortColumn, sortOrder, 0);
        }

        /// <summary>The filter of the quick view: its rows by id, else its criteria.</summary>
        private string GetCriteria(ICSharpCode.Core.Properties quickViewProperties)
        {
            string key = Type == TypeListView.Accounts ? "Accounts" : "AccountingDevices";
            string idColumn = Type == TypeListView.Accounts ? "ACCOUNT_ID" : "DEVICE_ID";
            // A null value means a dynamic quick view, which stores its filter under "Criteria"
            // instead.
            string ids = quickViewProperties[key];
            if (ids == null)
            {
                return quickViewProperties["Criteria"] ?? string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            foreach (string id in ids.Split(';'))
            {
                if (sb.Length > 0)
                {
                    sb.Append(" OR ");
                }
                // Quotes are doubled for the filter literal. For example, ids "12;O'Neil" give
                // "ACCOUNT_ID = '12' OR ACCOUNT_ID = 'O''Neil'".
                sb.Append(idColumn).Append(" = '").Append(id.Replace("'", "''")).Append("'");
            }
            // A manual quick view without rows shows none.
            return sb.Length > 0 ? sb.ToString() : "1 = 0";
        }

        /// <summary>
        /// Either filter may be empty. For example, "A = 1" and "" give "A = 1", while "A = 1" and
        /// "B = 2" give "(A = 1) AND (B = 2)". The parentheses stop an OR inside either filter from
        /// spreading across the AND.
        /// </summary>
        private static string CombinedCriteria(string first, string second)
        {
            if (string.IsNullOrEmpty(first))
            {
                return second ?? string.Empty;
            }
            if (string.IsNullOrEmpty(second))
            {
                return first;
            }
            return "(" + first + ") AND (" + second + ")";
        }

        public override List<string> SelectedItemIds
        {
            get { return Form.SelectedIds; }
        }

        public override int SelectedItemCount
        {
            get { return Form.SelectedIDCount; }
        }

        public override int DisplayItemTotalCount
        {
            get { return Form.TotalAccountCount; }
        }

        /// <summary>
        /// Only the quick-view part of the filter; the advanced search is reported apart, and the
        /// quick search through QuickSearchCriteria.
        /// </summary>
        public override string DisplayItemsCriteria
        {
            get { return AccountInfo.Instance.DisplayAccountingCriteria; }
        }

        public override string QuickSearchCriteria
        {
            get { return Form.QuickSearchCriteria; }
        }

        public override string QuickSearchText
        {
            get { return Form.QuickSearchText; }
        }

        public override string SearchCriteria
        {
            get { return AccountInfo.Instance.SearchCriteria; }
        }

        public override void SelectAll()
        {
            Form.SelectAll();
        }

        public override void FocusQuickSearch()
        {
            Form.FocusQuickSearch();
        }

        public override void UpdateToolbar()
        {
            Form.UpdateToolbar();
        }

        /// <summary>Shows the rows that meet the search (a DataTable filter expression) within the quick view.</summary>
        public override void Search(string sSearchCriteria)
        {
            AccountInfo info = AccountInfo.Instance;
            // Null becomes empty, so the combined filter is then the quick-view filter alone.
            // Widths and sort are passed as null, so UpdateDisplay keeps the current sort, and the
            // current view style is passed on.
            info.SearchCriteria = sSearchCriteria ?? string.Empty;
            info.UpdateDisplay(CombinedCriteria(info.DisplayAccountingCriteria, info.SearchCriteria), info.Columns, null, null, null, Form.ViewStyle);
        }

        /// <summary>A quick view of what the grid shows: a manual one (type 2) keeps the ids of the selected rows (of all when none is selected), a dynamic one the filter.</summary>
        public override ICSharpCode.Core.Properties AddQuickView(int nQVType)
        {
            // With nothing selected, every row the grid shows is kept.
            return QuickViewProperties(nQVType, Form.SelectedIds.Count > 0 ? Form.SelectedIds : Form.AllIds);
        }

        /// <summary>The selected quick view as the grid shows it now; a manual one keeps all its rows.</summary>
        public override ICSharpCode.Core.Properties UpdateQuickView(int nQVType)
        {
            return QuickViewProperties(nQVType, Form.AllIds);
        }

        private ICSharpCode.Core.Properties QuickViewProperties(int nQVType, List<string> ids)
        {
            FlowController flow = AccountInfo.Instance.FlowController;
            ICSharpCode.Core.Properties properties = new ICSharpCode.Core.Properties();
            properties.Set("Type", nQVType.ToString());
            // Falls back to the view's columns when no display has set DisplayColumns yet; the
            // list is joined with ';' as Select splits it.
            properties.Set("Columns", string.Join(";", flow.DisplayColumns ?? AccountInfo.Instance.Columns));
            properties.Set("ColumnsWidth", Form.ColumnsWidth);
            properties.Set("SortColumn", flow.SortColumn ?? string.Empty);
            properties.Set("SortOrder", flow.SortAscending ? "ASC" : "DESC");
            if (nQVType == MANUAL_QUICK_VIEW)
            {
                // The ids are joined with ';', the separator GetCriteria splits on.
                properties.Set(flow.ConstId, string.Join(";", ids.ToArray()));
            }
            else
            {
                // The saved filter includes the advanced search as well as the quick view's own
                // filter, but not the quick search.
                properties.Set("Criteria", CombinedCriteria(AccountInfo.Instance.DisplayAccountingCriteria, AccountInfo.Instance.SearchCriteria));
            }
            return properties;
        }
    }
}
