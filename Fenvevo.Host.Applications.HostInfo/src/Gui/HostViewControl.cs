/*
 * Shows host records from HostInfoManager in the BaseViewControl list view, keyed by host name
 * alone. It adds an unbound first column whose picture and tooltip are computed for each cell from
 * the hidden STATUS field. It also shows the IP_ADDRESS text in place of the IP_ADDRESS_FOR_SORT
 * values. The constructor binds the data, attaches the context menu, configures the columns and
 * then restores the default layout; column setup needs the bound columns, so binding comes first.
 * Exports swap these display-only columns back to the underlying STATUS and IP_ADDRESS fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ICSharpCode.Core;

using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.HostInfo.Model;
using Fenvevo.Host.Applications.HostInfo.Resources;

namespace Fenvevo.Host.Applications.HostInfo.Gui
{
    class HostViewControl : BaseViewControl
    {
        /// <summary>
        /// Name of the unbound status picture column. It is listed in defaultVisibleCols but can
        /// never be hidden.
        /// </summary>
        public const String COL_STATUS_IMAGE = "STATUS_IMAGE";
        private String[] defaultVisibleCols = { 
            COL_STATUS_IMAGE,
            "HOST_NAME", "IP_ADDRESS_FOR_SORT", "OS_INFO", 
            "BIT_TYPE", "MAC_ADDRESS", "MEMORY"
        };
        /// <summary>
        /// Seven widths for the seven default columns, in order. The first, 25, matches the fixed
        /// width of the status image column.
        /// </summary>
        private int[] defaultColSizes = { 25, 150, 120, 200, 100, 160, 150 };

        private log4net.ILog logger = log4net.LogManager.GetLogger("fenvevo.log");

        public HostViewControl()
        {
            // Bound before SetupColumns, which looks up the bound columns by field name.
            dgvListView.DataSource = HostInfoManager.Instance.GetHostViewData();
            SetupContextMenus();

            SetupColumns();
            RestoreDefaultColumns();
        }

        private void SetupColumns()
        {
            dgvListView.Columns[DataField.HOST_NAME].HeaderText
                = ResourceService.GetString("host_name");
            dgvListView.Columns[DataField.IP_ADDRESS_FOR_SORT].HeaderText
                = ResourceService.GetString("ip_address");
            // Both IP columns get the same header text, so whichever one is shown reads the same.
            dgvListView.Columns[DataField.IP_ADDRESS].HeaderText
                = ResourceService.GetString("ip_address");
            dgvListView.Columns[DataField.OS_INFO].HeaderText
                = ResourceService.GetString("os_info");
            dgvListView.Columns[DataField.BIT_TYPE].HeaderText
                = ResourceService.GetString("bit_type");
            dgvListView.Columns[DataField.MAC_ADDRESS].HeaderText
                = ResourceService.GetString("mac_address");
            dgvListView.Columns[DataField.MEMORY].HeaderText
                = ResourceService.GetString("memory_header");

            dgvListView.Columns[DataField.STATUS].HeaderText = "";
            // STATUS stays in the data but is hidden; dgvListView_CellFormatting reads its value
            // to pick the status picture.
            dgvListView.Columns[DataField.STATUS].Visible = false;

            //Image column for status
            DataGridViewImageColumn imgColumn = new DataGridViewImageColumn();
            imgColumn.DefaultCellStyle.Alignment  = DataGridViewContentAlignment.MiddleCenter;
            imgColumn.ImageLayout = DataGridViewImageCellLayout.Normal;
            imgColumn.Name = COL_STATUS_IMAGE;
            // The image column is unbound and added after binding, and its picture is supplied in
            // dgvListView_CellFormatting. It is inserted first: Mono orders columns of equal DisplayIndex
            // by their index, so an added (last) column would never get ahead of the host name.
            dgvListView.Columns.Insert(0, imgColumn);
            imgColumn.DisplayIndex = 0;
            // The width is fixed at 25 and cannot be resized by the user, matching the first entry
            // of defaultColSizes.
            imgColumn.Width = 25;
            imgColumn.Resizable = DataGridViewTriState.False;
            imgColumn.HeaderText = "";

            // This loop runs after the insert, so the image column's header also gets the header
            // context menu.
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
            // Checked before the loop because COL_STATUS_IMAGE also appears in defaultVisibleCols,
            // where the loop would count it as hideable.
            if (name.Equals(COL_STATUS_IMAGE))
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

        protected override String GenerateManualViewCriteria(String data)
        {
            // data is a ';'-separated list of host names; "H1;H2" becomes host = 'H1' OR host =
            // 'H2', with the DataField name as the field. An empty entry produces a comparison
            // with ''.
            String[] ids = data.Split(';');
            StringBuilder sb = new StringBuilder();

            foreach (String id in ids)
            {
                if (sb.Length > 0)
                {
                    sb.Append(" OR ");
                }
                sb.Append(DataField.HOST_NAME).Append(" = '").Append(id).Append("'");
            }

            return sb.ToString();
        }

        private void SetupContextMenus()
        {
            ContextMenuStrip menu = (ContextMenuStrip)ICSharpCode.Core.MenuService.CreateContextMenu(this,
                "/Fenvevo/HostInfoList/ContextMenu");
            menu.BackColor = Color.White;
            dgvListView.ContextMenuStrip = menu;
        }

        protected override void dgvListView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The base formatting runs first, so the assignments below override e.Value for the
            // two special columns.
            base.dgvListView_CellFormatting(sender, e);

            //Handle for status image
            String status = String.Empty;
            try
            {
                if (dgvListView.Columns[e.ColumnIndex].Name == COL_STATUS_IMAGE)
                {
                    Object statusValue = dgvListView.Rows[e.RowIndex].Cells[DataField.STATUS].Value;
                    status = statusValue.ToString();
                    // Only a value equal to "Connected" shows the ready picture; any other status
                    // shows the not-on-network picture. A null status throws at ToString and is
                    // caught below, so the cell keeps what base formatting produced.
                    if (statusValue.Equals("Connected"))
                    {
                        e.Value = ImageResource.StatusReadyOk;
                    }
                    else 
                    {
                        e.Value = ImageResource.StatusNotOnNetwork;
                    }
                }
                else if (dgvListView.Columns[e.ColumnIndex].Name == DataField.IP_ADDRESS_FOR_SORT)
                {
                    // The sort column displays the readable IP_ADDRESS value of the same row,
                    // while its own bound value still decides the sort order.
                    e.Value = dgvListView.Rows[e.RowIndex].Cells[DataField.IP_ADDRESS].Value;                    
                }
                DataGridViewCell cell = dgvListView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // Runs for every cell that is formatted, but status is filled only for the image
                // column, so only that cell's tooltip reflects the row status.
                cell.ToolTipText = LocalizeManager.Instance.getLocalized(status);
            }
            catch (Exception)
            { 
            }
        }

        public override List<String> GetSelectedItemIds()
        {
            List<String> selectedIds = new List<String>();
            // Ids are plain host names, for example "H1"; SetSelectedItems compares against the
            // same form.
            foreach (DataGridViewRow row in dgvListView.SelectedRows)
            {
                // Passed over: a row whose values are gone (Mono deselects them one by one while the table is cleared or filtered).
                if (row.Cells[DataField.HOST_NAME].Value == null)
                {
                    continue;
                }
                selectedIds.Add(row.Cells[DataField.HOST_NAME].Value.ToString());
            }
            return selectedIds;
        }

        public override void SetSelectedItems(List<String> ids)
        {
            if (ids == null)
            {
                logger.Debug("HostViewControl.SetSelectedItems ids collection is null");
                return;
            }
            try
            {
                foreach (DataGridViewRow row in dgvListView.Rows)
                {
                    if (row.Cells[DataField.HOST_NAME].Value != null)
                    {
                        // A row is selected exactly when its host name is in ids, so rows that are
                        // not listed are deselected. Rows with a null host name are left as they
                        // are.
                        row.Selected = ids.Contains(row.Cells[DataField.HOST_NAME].Value.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                // A failure part way through leaves the rows already visited as set, and is logged
                // only at debug level.
                logger.Debug("HostViewControl.SetSelectedItems caught exception: ", e);
            }
        }

        public override List<String> GetAllItemIds()
        {
            List<String> ids = new List<String>();
            foreach (DataGridViewRow row in dgvListView.Rows)
            {
                // Every grid row contributes its host name, selected or not.
                ids.Add(row.Cells[DataField.HOST_NAME].Value.ToString());
            }
            return ids;
        }

        protected override string GenerateQuickSearchCriteria(String input)
        {
            if (input == null || input.Length <= 0)
            {
                return String.Empty;
            }
            
            input = EscapeLikeValue(input);
            StringBuilder sb = new StringBuilder();
            // Searches five fields for the escaped input anywhere in them. IP_ADDRESS is searched
            // rather than the sort column, and MEMORY is not searched.
            sb.Append(DataField.HOST_NAME).Append(" like ").Append("'*").Append(input).Append("*'")
                .Append(" OR ").Append(DataField.IP_ADDRESS).Append(" like ").Append("'*").Append(input).Append("*'")
                .Append(" OR ").Append(DataField.OS_INFO).Append(" like ").Append("'*").Append(input).Append("*'")
                .Append(" OR ").Append(DataField.BIT_TYPE).Append(" like ").Append("'*").Append(input).Append("*'")
                .Append(" OR ").Append(DataField.MAC_ADDRESS).Append(" like ").Append("'*").Append(input).Append("*'");

            return sb.ToString();
        }

        protected override string GetSelectionString(int selectionCount, int totalCount)
        {
            // selectionCount is passed as format argument 0 and totalCount as argument 1.
            return string.Format(ResourceService.GetString("host_selection_msg"), selectionCount, totalCount);
        }

        protected override string ToolbarPath
        {
            get { return "/Fenvevo/HostInfoList/Toolbar"; }
        }

        protected override List<String> GetExportViewColumns()
        {
            // Whatever column the base lists first is replaced by STATUS, and any
            // IP_ADDRESS_FOR_SORT entry by IP_ADDRESS, so the export carries the underlying field
            // values. The list from the base class is changed in place and returned.
            List<String> columns = base.GetExportViewColumns();
            columns[0] = DataField.STATUS;
            for (int i = 0; i < columns.Count; i++)
            {
                if (columns[i].Equals(DataField.IP_ADDRESS_FOR_SORT))
                {
                    columns[i] = DataField.IP_ADDRESS;
                }
            }

            return columns;
        }
    }
}
