/*
 * Shows driver records from HostInfoManager in the shared list view of BaseViewControl. It
 * supplies the driver-specific pieces the base class asks for: default columns and widths, which
 * columns may be hidden, filter expressions and selection text. The constructor binds the data,
 * attaches the context menu, localizes the headers and then restores the default column layout.
 * Each row is identified by its driver name and host name joined with a comma. The selection
 * getters produce that key, SetSelectedItems matches against it, and GenerateManualViewCriteria
 * parses it back into a filter.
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
    class DriverViewControl : BaseViewControl
    {
        private String[] defaultVisibleCols = { 
            "DRIVER_NAME", "DRIVER_VERSION", "HOST_NAME", "OS_INFO", "BIT_TYPE" };
        /// <summary>
        /// Holds one width per entry of defaultVisibleCols, in the same order (five each).
        /// </summary>
        private int[] defaultColSizes = { 200, 160, 160, 240, 100 };
        private log4net.ILog logger = log4net.LogManager.GetLogger("fenvevo.log");

        public DriverViewControl()
        {
            // Bound before SetupColumns runs, since that method looks up columns by field name.
            dgvListView.DataSource = HostInfoManager.Instance.GetDriverViewData();

            SetupContextMenus();
            SetupColumns();
            RestoreDefaultColumns();
        }

        private void SetupColumns()
        {
            dgvListView.Columns[DataField.DRIVER_NAME].HeaderText
                = ResourceService.GetString("driver_name");
            dgvListView.Columns[DataField.DRIVER_VERSION].HeaderText
                = ResourceService.GetString("driver_version");
            dgvListView.Columns[DataField.HOST_NAME].HeaderText
                = ResourceService.GetString("host_name");
            dgvListView.Columns[DataField.OS_INFO].HeaderText
                = ResourceService.GetString("os_info");
            dgvListView.Columns[DataField.BIT_TYPE].HeaderText
                = ResourceService.GetString("bit_type");

            foreach (DataGridViewColumn column in dgvListView.Columns)
            {
                // Every column header, visible or not, gets the base class's header menu
                // cmsHeader.
                column.HeaderCell.ContextMenuStrip = cmsHeader;
            }
        }

        protected override bool IsColumnHideable(string name)
        {
            // The driver name column can never be hidden, even though it is in the default list.
            // Any other default column can be hidden, and columns outside that list cannot.
            if (name.Equals(DataField.DRIVER_NAME))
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

        protected override String[] GetDefaultVisibleColumns()
        {
            return defaultVisibleCols;
        }

        protected override int[] GetDefaultVisibleColumnSizes()
        {
            return defaultColSizes;
        }

        private void SetupContextMenus()
        {
            dgvListView.ContextMenuStrip = (ContextMenuStrip)ICSharpCode.Core.MenuService.CreateContextMenu(
                    this, "/Fenvevo/DriverInfoList/ContextMenu");
            dgvListView.ContextMenuStrip.BackColor = Color.White;
        }

        public override List<String> GetSelectedItemIds()
        {
            List<String> selectedIds = new List<String>();
            // Ids take the form "driver,host"; for example, driver D1 on host H1 gives "D1,H1".
            foreach (DataGridViewRow row in dgvListView.SelectedRows)
            {
                // Passed over: a row whose values are gone (Mono deselects them one by one while the table is cleared or filtered).
                if (row.Cells[DataField.DRIVER_NAME].Value == null || row.Cells[DataField.HOST_NAME].Value == null)
                {
                    continue;
                }
                selectedIds.Add(row.Cells[DataField.DRIVER_NAME].Value.ToString()
                    + ","
                    + row.Cells[DataField.HOST_NAME].Value.ToString());
            }
            return selectedIds;
        }

        public override void SetSelectedItems(List<String> ids)
        {
            if (ids == null)
            {
                logger.Debug("DriverViewControl.SetSelectedItems ids collection is null");
                return;
            }
            try
            {
                String selectedId;
                // Rows whose key cells are null keep their current selection state. Every other
                // row is selected exactly when its key is in ids, so rows that are not listed are
                // deselected.
                foreach (DataGridViewRow row in dgvListView.Rows)
                {
                    if (row.Cells[DataField.DRIVER_NAME].Value != null
                        && row.Cells[DataField.HOST_NAME].Value != null)
                    {
                        selectedId = row.Cells[DataField.DRIVER_NAME].Value.ToString()
                            + ","
                            + row.Cells[DataField.HOST_NAME].Value.ToString();
                        row.Selected = ids.Contains(selectedId);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure part way through leaves the rows already visited as they were set, and
                // is only logged at debug level.
                logger.Debug("DriverViewControl.SetSelectedItems caught exception: ", e);
            }
        }

        public override List<String> GetAllItemIds()
        {
            List<String> ids = new List<String>();
            // Unlike GetSelectedItemIds, this includes every row in the grid, selected or not.
            foreach (DataGridViewRow row in dgvListView.Rows)
            {
                ids.Add(row.Cells[DataField.DRIVER_NAME].Value.ToString()
                    + ","
                    + row.Cells[DataField.HOST_NAME].Value.ToString());
            }
            return ids;
        }

        protected override string GenerateManualViewCriteria(String data)
        {
            // data is a ';'-separated list of "driver,host" keys. For "D1,H1;D2,H2" the result is
            // (driver = 'D1' AND host = 'H1') OR (driver = 'D2' AND host = 'H2'), with each field
            // written as its DataField name.
            String[] ids = data.Split(';');
            StringBuilder sb = new StringBuilder();

            foreach (String id in ids)
            {
                String target = id;
                if (String.IsNullOrEmpty(target))
                {
                    // An empty entry, such as the one after a trailing ';', is turned into "," so
                    // that Split yields two empty parts and ss[1] exists. The clause then compares
                    // both fields with ''.
                    target = ",";
                }
                String[] ss = target.Split(',');
                if (sb.Length > 0)
                {
                    sb.Append(" OR ");
                }
                sb.Append("(").Append(DataField.DRIVER_NAME).Append(" = '")
                    .Append(ss[0]).Append("'").Append(" AND ")
                    .Append(DataField.HOST_NAME).Append(" = '")
                    .Append(ss[1]).Append("')");
            }

            return sb.ToString();
        }

        protected override string GenerateQuickSearchCriteria(String input)
        {
            // Null or empty input gives an empty criteria string rather than a pattern.
            if (input == null || input.Length <= 0)
            {
                return String.Empty;
            }
            
            // The escaped input is wrapped in '*' on both sides, so a row matches when any of the
            // five fields contains it anywhere. For example, "x64" yields a like '*x64*' test on
            // each field, joined by OR.
            input = EscapeLikeValue(input);
            StringBuilder sb = new StringBuilder();
            sb.Append(DataField.HOST_NAME).Append(" like ").Append("'*").Append(input).Append("*'")
                .Append(" OR ").Append(DataField.DRIVER_NAME).Append(" like ").Append("'*").Append(input).Append("*'")
                .Append(" OR ").Append(DataField.OS_INFO).Append(" like ").Append("'*").Append(input).Append("*'")
                .Append(" OR ").Append(DataField.DRIVER_VERSION).Append(" like ").Append("'*").Append(input).Append("*'")
                .Append(" OR ").Append(DataField.BIT_TYPE).Append(" like ").Append("'*").Append(input).Append("*'");

            return sb.ToString();

        }

        protected override string GetSelectionString(int selectionCount, int totalCount)
        {
            // selectionCount is passed as format argument 0 and totalCount as argument 1.
            return string.Format(ResourceService.GetString("driver_selection_msg"), selectionCount, totalCount);
        }

        protected override string ToolbarPath
        {
            get { return "/Fenvevo/DriverInfoList/Toolbar"; }
        }
    }
}
