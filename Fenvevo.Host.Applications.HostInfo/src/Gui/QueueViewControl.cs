/*
 * Shows queue records from HostInfoManager in the BaseViewControl list view and fills in the
 * queue-specific defaults, hideable columns, filters and selection text. The constructor binds the
 * data first, then attaches the context menu, localizes the headers and restores the default
 * layout. Rows are keyed by queue name and host name joined with a comma. The selection getters
 * produce that key, SetSelectedItems matches against it, and GenerateManualViewCriteria splits it
 * back into a filter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ICSharpCode.Core;

using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.HostInfo.Model;

namespace Fenvevo.Host.Applications.HostInfo.Gui
{
    class QueueViewControl : BaseViewControl
    {
        private String[] defaultVisibleCols = { 
            "QUEUE_NAME", "SHARE_NAME", 
            "DRIVER_NAME", "HOST_NAME", "OS_INFO", 
            "BIT_TYPE"
        };
        /// <summary>
        /// Six widths, one per entry of defaultVisibleCols and in the same order.
        /// </summary>
        private int[] defaultColSizes = { 160, 120, 160, 160, 200, 150 };
        private log4net.ILog logger = log4net.LogManager.GetLogger("fenvevo.log");

        public QueueViewControl()
        {
            // Bound before SetupColumns, which looks up the bound columns by field name.
            dgvListView.DataSource = HostInfoManager.Instance.GetQueueViewData();

            SetupContextMenus();

            SetupColumns();
            RestoreDefaultColumns();
        }


        private void SetupColumns()
        {
            dgvListView.Columns[DataField.QUEUE_NAME].HeaderText
                = ResourceService.GetString("queue_name");
            dgvListView.Columns[DataField.SHARE_NAME].HeaderText
                = ResourceService.GetString("share_name");
            dgvListView.Columns[DataField.DRIVER_NAME].HeaderText
                = ResourceService.GetString("driver_name");
            dgvListView.Columns[DataField.HOST_NAME].HeaderText
                = ResourceService.GetString("host_name");
            dgvListView.Columns[DataField.OS_INFO].HeaderText
                = ResourceService.GetString("os_info");
            dgvListView.Columns[DataField.BIT_TYPE].HeaderText
                = ResourceService.GetString("bit_type");

            // Every column header gets the base class's header menu cmsHeader.
            foreach (DataGridViewColumn column in dgvListView.Columns)
            {
                column.HeaderCell.ContextMenuStrip = cmsHeader;
            }
        }

        protected override string[] GetDefaultVisibleColumns()
        {
            return defaultVisibleCols;
        }

        protected override int[] GetDefaultVisibleColumnSizes()
        {
            return defaultColSizes;
        }

        protected override bool IsColumnHideable(string name)
        {
            // The queue name column can never be hidden, even though it is in the default list.
            // Other default columns can be hidden; columns outside that list cannot.
            if (name.Equals(DataField.QUEUE_NAME))
            {
                return false;
            }
            foreach (String s in defaultVisibleCols)
            {
                if (name.Equals(s))
                {
                    return true;
                }
            }
            return false;
        }

        private void SetupContextMenus()
        {
            dgvListView.ContextMenuStrip = (ContextMenuStrip)ICSharpCode.Core.MenuService.CreateContextMenu(
                    this, "/Fenvevo/QueueInfoList/ContextMenu");
            dgvListView.ContextMenuStrip.BackColor = Color.White;
        }

        public override List<String> GetSelectedItemIds()
        {
            List<String> selectedIds = new List<String>();
            // Ids take the form "queue,host"; for example, queue Q1 on host H1 gives "Q1,H1".
            foreach (DataGridViewRow row in dgvListView.SelectedRows)
            {
                // Passed over: a row whose values are gone (Mono deselects them one by one while the table is cleared or filtered).
                if (row.Cells[DataField.QUEUE_NAME].Value == null || row.Cells[DataField.HOST_NAME].Value == null)
                {
                    continue;
                }
                selectedIds.Add(row.Cells[DataField.QUEUE_NAME].Value.ToString()
                    + ","
                    + row.Cells[DataField.HOST_NAME].Value.ToString());
            }
            return selectedIds;
        }

        public override List<String> GetAllItemIds()
        {
            List<String> ids = new List<String>();
            // Unlike GetSelectedItemIds, this includes every row in the grid, selected or not.
            foreach (DataGridViewRow row in dgvListView.Rows)
            {
                ids.Add(row.Cells[DataField.QUEUE_NAME].Value.ToString()
                    + ","
                    + row.Cells[DataField.HOST_NAME].Value.ToString());
            }
            return ids;
        }

        public override void SetSelectedItems(List<String> ids)
        {
            if (ids == null)
            {
                logger.Debug("QueueViewControl.QueueViewControl ids collection is null");
                return;
            }
            try
            {
                String selectedId;
                foreach (DataGridViewRow row in dgvListView.Rows)
                {
                    // Rows whose key cells are null keep their current selection state. Every
                    // other row is selected exactly when its key is in ids, so rows that are not
                    // listed are deselected.
                    if (row.Cells[DataField.QUEUE_NAME].Value != null
                        && row.Cells[DataField.HOST_NAME].Value != null)
                    {
                        selectedId = row.Cells[DataField.QUEUE_NAME].Value.ToString()
                            + ","
                            + row.Cells[DataField.HOST_NAME].Value.ToString();
                        row.Selected = ids.Contains(selectedId);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure part way through leaves the rows already visited as set, and is only
                // logged at debug level.
                logger.Debug("QueueViewControl.SetSelectedItems caught exception: ", e);
            }
        }

        protected override string GenerateManualViewCriteria(String data)
        {
            // data is a ';'-separated list of "queue,host" keys. "Q1,H1;Q2,H2" becomes (queue =
            // 'Q1' AND host = 'H1') OR (queue = 'Q2' AND host = 'H2'), with the DataField names as
            // fields.
            String[] ids = data.Split(';');
            StringBuilder sb = new StringBuilder();

            foreach (String id in ids)
            {
                String target = id;
                if (String.IsNullOrEmpty(target))
                {
                    // An empty entry is turned into "," so Split yields two empty parts and ss[1]
                    // exists; the clause then compares both fields with ''.
                    target = ",";
                }
                // ss[0] is the text before the first comma and ss[1] the text between the first
                // and second commas.
                String[] ss = target.Split(',');
                if (sb.Length > 0)
                {
                    sb.Append(" OR ");
                }
                // Only the queue name is passed through AddEscape before it is quoted; the host
                // name is appended as it is.
                sb.Append("(").Append(DataField.QUEUE_NAME).Append(" = '")
                    .Append(AddEscape(ss[0])).Append("'").Append(" AND ")
                    .Append(DataField.HOST_NAME).Append(" = '")
                    .Append(ss[1]).Append("')");
            }

            return sb.ToString();
        }

        protected override string GenerateQuickSearchCriteria(String input)
        {
            if (input == null || input.Length <= 0)
            {
                // Null or empty input gives an empty criteria string rather than a pattern.
                return String.Empty;
            }

            // The escaped input is wrapped in '*' on both sides, so a row matches when any of the
            // six fields contains it anywhere.
            input = EscapeLikeValue(input);
            StringBuilder sb = new StringBuilder();
            sb.Append(DataField.HOST_NAME).Append(" like ").Append("'*").Append(input).Append("*'")
                .Append(" OR ").Append(DataField.DRIVER_NAME).Append(" like ").Append("'*").Append(input).Append("*'")
                .Append(" OR ").Append(DataField.OS_INFO).Append(" like ").Append("'*").Append(input).Append("*'")
                .Append(" OR ").Append(DataField.QUEUE_NAME).Append(" like ").Append("'*").Append(input).Append("*'")
                .Append(" OR ").Append(DataField.SHARE_NAME).Append(" like ").Append("'*").Append(input).Append("*'")
                .Append(" OR ").Append(DataField.BIT_TYPE).Append(" like ").Append("'*").Append(input).Append("*'");

            return sb.ToString();
        }

        protected override string GetSelectionString(int selectionCount, int totalCount)
        {
            // selectionCount is passed as format argument 0 and totalCount as argument 1.
            return string.Format(ResourceService.GetString("queue_selection_msg"), selectionCount, totalCount);
        }

        protected override string ToolbarPath
        {
            get { return "/Fenvevo/QueueInfoList/Toolbar"; }
        }
    }
}
