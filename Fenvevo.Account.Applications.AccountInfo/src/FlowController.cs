using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Fenvevo.Account.Data.AccountInfoData;

namespace Fenvevo.Account.Applications.AccountInfo
{
    /// <summary>
    /// The rows the grid shows: the view's table (accounts or accounting devices) filtered by the
    /// criteria, with the display columns and a total row, which is kept last in any sort order.
    /// </summary>
    internal class FlowController
    {
        /// <summary>Value of the status column in the total row.</summary>
        public const string TOTAL = "Total";

        private const string SORT_TOTAL_ROW = "SORT_TOTAL_ROW";

        private readonly BindingSource viewingAccounts = new BindingSource();
        private TypeListView typeListView = TypeListView.Accounts;
        private DataTable completeData;
        private bool sortAscending = true;

        /// <summary>Raised after each update of the rows.</summary>
        public event EventHandler<EventArgs> AfterUpdateDisplayAccounts;

        public BindingSource ViewingAccounts
        {
            get { return viewingAccounts; }
        }

        /// <summary>Filter of the rows (a DataTable filter expression); empty shows all.</summary>
        public string Criteria { get; set; }

        public string[] DisplayColumns { get; set; }

        public string SortColumn { get; set; }

        public string PrevColumn { get; set; }

        public bool SortAscending
        {
            get { return sortAscending; }
            set { sortAscending = value; }
        }

        /// <summary>True while unmanaged devices are hidden from the grid.</summary>
        public bool HideUnmanagedDevices { get; set; }

        /// <summary>The view's name in quick views and reports.</summary>
        public string ConstId
        {
            get { return typeListView == TypeListView.Accounts ? "Accounts" : "AccountingDevices"; }
        }

        /// <summary>The id column of a row.</summary>
        public string DBConstID
        {
            get { return typeListView == TypeListView.Accounts ? "ACCOUNT_ID" : "DEVICE_ID"; }
        }

        /// <summary>The status column of a row ("Total" in the total row).</summary>
        public string StatusConst
        {
            get { return typeListView == TypeListView.Accounts ? "ACCOUNT_STATUS" : "DEVICE_STATUS"; }
        }

        /// <summary>Reads the view's rows again and shows those that meet the criteria.</summary>
        public void UpdateDisplayAccounts(TypeListView type)
        {
            typeListView = type;
            completeData = type == TypeListView.Accounts ? AccountInfoMemoryDB.GetAccounts() : AccountInfoMemoryDB.GetAccountingDevices();

            List<string> columns = new List<string>();
            foreach (string column in new string[] { DBConstID, StatusConst, "MANAGE", SORT_TOTAL_ROW, "ACCOUNT_ID_INT" })
            {
                AddColumn(columns, column);
            }
            if (DisplayColumns != null)
            {
                foreach (string column in DisplayColumns)
                {
                    AddColumn(columns, column);
                }
            }

            DataView view = new DataView(completeData, Criteria ?? string.Empty, null, DataViewRowState.CurrentRows);
            DataTable shown = view.ToTable(completeData.TableName, false, columns.ToArray());
            AddTotalRow(shown);

            viewingAccounts.DataSource = shown;
            Sort();

            EventHandler<EventArgs> handler = AfterUpdateDisplayAccounts;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>Sorts by SortColumn in SortAscending order; the total row stays last. Account IDs sort by number first.</summary>
        public void Sort()
        {
            DataTable shown = viewingAccounts.DataSource as DataTable;
            if (shown == null)
            {
                return;
            }
            string sort = SORT_TOTAL_ROW + " ASC";
            if (!string.IsNullOrEmpty(SortColumn) && shown.Columns.Contains(SortColumn))
            {
                string direction = SortAscending ? " ASC" : " DESC";
                if (SortColumn == "ACCOUNT_ID" && shown.Columns.Contains("ACCOUNT_ID_INT"))
                {
                    sort += ", ACCOUNT_ID_INT" + direction;
                }
                sort += ", " + SortColumn + direction;
            }
            viewingAccounts.Sort = sort;
        }

        /// <summary>The full row of the shown row at the index; the total row is returned as shown.</summary>
        public DataRow GetCompleteDataRowByIndex(int index)
        {
            DataRow shown = ((DataRowView)viewingAccounts[index]).Row;
            if (TOTAL.Equals(shown[StatusConst] as string))
            {
                return shown;
            }
            return GetCompleteDataRow(shown[DBConstID] as string) ?? shown;
        }

        /// <summary>The full row with the id; null when the view has none.</summary>
        public DataRow GetCompleteDataRow(string id)
        {
            if (completeData == null || id == null)
            {
                return null;
            }
            DataRow[] rows = completeData.Select(DBConstID + " = '" + id.Replace("'", "''") + "'");
            return rows.Length > 0 ? rows[0] : null;
        }

        /// <summary>A column of the row with the id as text; null when there is no such row or column.</summary>
        public string GetPropertyById(string id, string column)
        {
            DataRow row = GetCompleteDataRow(id);
            if (row == null || !row.Table.Columns.Contains(column) || row.IsNull(column))
            {
                return null;
            }
            return row[column].ToString();
        }

        private void AddColumn(List<string> columns, string column)
        {
            if (completeData.Columns.Contains(column) && !columns.Contains(column))
            {
                columns.Add(column);
            }
        }

        /// <summary>Adds the total row: "Total" as id and status, each counter summed over the rows where it applies (not below zero).</summary>
        private void AddTotalRow(DataTable shown)
        {
            DataRow total = shown.NewRow();
            total[DBConstID] = TOTAL;
            total[StatusConst] = TOTAL;
            total[SORT_TOTAL_ROW] = 1;
            if (shown.Columns.Contains("DISPLAY_NAME"))
            {
                total["DISPLAY_NAME"] = TOTAL;
            }
            foreach (DataColumn column in shown.Columns)
            {
                if (column.DataType != typeof(decimal) || column.ColumnName.EndsWith("_INT"))
                {
                    continue;
                }
                decimal sum = 0;
                foreach (DataRow row in shown.Rows)
                {
                    if (!row.IsNull(column) && (decimal)row[column] > 0)
                    {
                        sum += (decimal)row[column];
                    }
                }
                total[column] = sum;
            }
            shown.Rows.Add(total);
        }
    }
}
