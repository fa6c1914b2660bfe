/*
 * Base list view for host data: a read-only grid with a toolbar and a quick-search box, where
 * derived views supply item ids, filter expressions, default columns and the toolbar path through
 * virtual members. Quick views travel as Properties bags with the keys Type, Data, Criteria,
 * Columns, ColumnWidth, SortColumn and Ascending; ShowView applies one to the grid, and AddQV and
 * UpdateQV read the grid back into a new bag. Row filtering is shared state: manualViewCriteria
 * and quickSearchCriteria are combined by ResetRowFilter into the bound DataTable's
 * DefaultView.RowFilter, so every change to either field must be followed by ResetRowFilter. Grid
 * events mark the workbench quick view as changed and refresh the toolbar, and mouse down and up
 * track user clicks so that a header sort can restore the selection. The shown rows can also be
 * exported as delimited text or as an Excel XML spreadsheet.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using System.Security;
using ICSharpCode.Core;
using log4net.Repository;
using log4net;
using Fenvevo.Core.Common.Gui;
using Fenvevo.Core.Workbench;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.HostController;
using Fenvevo.Host.Services.HostDiscovery;
using Fenvevo.Host.Applications.HostInfo;

namespace Fenvevo.Host.Applications.HostInfo.Gui
{
	public class BaseViewControl : System.Windows.Forms.UserControl
    {
        #region Declaration
        /// <summary>
        /// Filter expression for a manual view (type 2), built by GenerateManualViewCriteria from
        /// the view's semicolon-separated ids; empty means no manual restriction.
        /// </summary>
        protected string manualViewCriteria = string.Empty;
        /// <summary>
        /// Filter expression produced by GenerateQuickSearchCriteria from the search box text on
        /// each change; empty means the search adds no restriction.
        /// </summary>
        protected string quickSearchCriteria = string.Empty;

        private ILog logger = LogManager.GetLogger("fenvevo.log");

        /// <summary>
        /// Set by any mouse press on the grid and cleared on release; Sorted and
        /// ColumnDisplayIndexChanged only mark the view changed while it is set, so programmatic
        /// sorts and reorders made by ShowView do not.
        /// </summary>
        protected bool isMouseDownOnGridHeader;
        /// <summary>
        /// Ids selected when a press landed outside any row (for example on a header), restored by
        /// CellMouseUp after the sort; null until such a press happens.
        /// </summary>
        protected List<String> selectedItemsBeforeSort;

        #endregion

        public BaseViewControl()
        {
            InitializeComponent();
            // Mono lays the quick-search box out at its text box's preferred width, 0 px: the size from the
            // resources is made the text box's minimum.
            txbSearch.TextBox.MinimumSize = (System.Drawing.Size)new ComponentResourceManager(typeof(BaseViewControl)).GetObject("txbSearch.Size");
            // Own binding context and handle: the columns are made when a view binds its table, and
            // Mono does not make them again (losing headers and hidden columns) when the control is shown.
            dgvListView.BindingContext = new BindingContext();
            // The value is not used; reading Handle is what creates the grid's window handle at
            // this point.
            IntPtr gridHandle = dgvListView.Handle;
            // A left-button move over a row starts a drag of the selected ids; see
            // dgvListView_DragRows.
            dgvListView.MouseMove += new MouseEventHandler(dgvListView_DragRows);
            dgvListView.AllowDrop = true;
            dgvListView.DragOver += new DragEventHandler(dgvListView_DragOver);
            // Wired here rather than in InitializeComponent; it makes a right click select the row
            // under the mouse before any context menu acts on the selection.
            dgvListView.CellMouseDown += new DataGridViewCellMouseEventHandler(dgvListView_CellMouseDown);

            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();

            // Runs inside the base constructor, so a derived ToolbarPath override is called before
            // the derived constructor body has run and must not depend on fields set there.
            LoadToolbar();

            // F1 help is only hooked when a workbench form exists; ShowView, the grid handlers and
            // the export use Instance without this check.
            if (WorkbenchForm.Instance != null)
            {
                // f1 help
                WorkbenchForm.Instance.F1Pressed += F1Pressed;
            }

            // Highlighting
            CommonOperations.RegisterToolStripForHighlightingOnEnter(tspMain);
        }

        #region Virtual Functions

		/// <summary>
		/// Base returns an empty list; derived views map selected rows to ids, and drag-drop, quick
		/// view capture, AddItemsToQV and RemoveFromView all depend on this.
		/// </summary>
		public virtual List<String> GetSelectedItemIds()
        {
            return new List<String>();
        }

        /// <summary>
        /// Base does nothing, so selection restores after a search or a header sort have no effect
        /// unless overridden; ids may be null when no header press has been recorded yet.
        /// </summary>
        public virtual void SetSelectedItems(List<String> ids)
        {
        }

        /// <summary>
        /// Base returns an empty list; UpdateQV stores this as a manual view's Data.
        /// </summary>
        public virtual List<String> GetAllItemIds()
        {
            return new List<string>();
        }

        #endregion
        
        #region DataGrid

        /// <summary>
        /// Counts whole rows, because the grid uses full-row selection.
        /// </summary>
        public int GetSelectedItemCount()
        {
            return dgvListView.SelectedRows.Count;
        }

        public int GetDisplayItemTotalCount()
        {
            return dgvListView.Rows.Count;
        }

        public void SelectAll()
        {
            dgvListView.SelectAll();
        }

        public void FocusQuickSearch()
        {
            txbSearch.Focus();
        }

        /// <summary>
        /// Hides every column, then shows the listed ones in list order, each taking DisplayIndex
        /// equal to its position and its width from the same position in sizes. Example:
        /// ["Name","IP"] with [120,80] gives Name first at 120 px, IP second at 80 px, and every
        /// other column hidden. sizes must be at least as long as visibleCols and each name must be
        /// an existing column.
        /// </summary>
        protected void SetupColumnProperties(string[] visibleCols, int[] sizes)
        {
            // Clear all columns
            foreach (DataGridViewColumn col in dgvListView.Columns)
            {
                col.Visible = false;
            }

			for (int i = 0; i < visibleCols.Length; i++)
			{
				dgvListView.Columns[visibleCols[i]].Visible = true;
				dgvListView.Columns[visibleCols[i]].DisplayIndex = i;
				dgvListView.Columns[visibleCols[i]].Width = sizes[i];
			}
		}
        

        /// <summary>
        /// Derived views must override both getters: the base values are null, and
        /// SetupColumnProperties reads the Length of both arrays.
        /// </summary>
        protected virtual void RestoreDefaultColumns()
        {
            SetupColumnProperties(GetDefaultVisibleColumns(), GetDefaultVisibleColumnSizes());
        }

        protected virtual string[] GetDefaultVisibleColumns()
        {
            return null;
        }

        protected virtual int[] GetDefaultVisibleColumnSizes()
        {
            return null;
        }
        #endregion

        #region Quick ViewChange

        /// <summary>
        /// Items built from the add-in tree node at ToolbarPath are appended after the search
        /// button and text box; with a null path the toolbar keeps only those two.
        /// </summary>
        private void LoadToolbar()
        {
            if (ToolbarPath != null)
            {
                AddInTreeNode node = AddInTree.GetTreeNode(ToolbarPath);
                ToolStripItem[] items = ToolbarService.CreateToolStripItems(this, node);
                tspMain.Items.AddRange(items);
            }
        }

        protected virtual string ToolbarPath
        {
            get { return null; }
        }

        protected virtual string GenerateManualViewCriteria(string data)
        {
            return String.Empty;
        }

        /// <summary>
        /// Order matters: clearing the text raises TextChanged if the box had text, which
        /// recomputes quickSearchCriteria and filters; then both criteria are emptied and the
        /// filter is reset so all rows show before the new view is applied. A null bag restores the
        /// default columns; otherwise the bag's layout, manual filter and sort are applied, and the
        /// view is finally marked unchanged.
        /// </summary>
        public void ShowView(Properties quickViewProperties)
        {
            CleanQuickSearchText();
            ClearQuickSearch();
            
            // Empty current view selection
            ClearManualView();
            ResetRowFilter();

            // Show the current view in this quickview
            if(quickViewProperties==null)
            {
                RestoreDefaultColumns();
            }
            else
            {
                // Type must be present and numeric, or int.Parse throws; 1 is an advanced search
                // view and 2 a manual view, as GetCurrentProperties writes them.
                int viewType = int.Parse(quickViewProperties["Type"]);
                if (viewType == 2)  // Manual view
                {
                    // The manual filter must be rebuilt before ResetRowFilter; the earlier reset
                    // in this method ran with it empty.
                    manualViewCriteria = GenerateManualViewCriteria(quickViewProperties["Data"]);
                    ResetRowFilter();
                }
                
                // Columns and ColumnWidth are parallel lists, for example "Name;IP" and "120;80";
                // every width must parse as an int.
                string[] cols = quickViewProperties["Columns"].Split(';');
                string[] colsSize = quickViewProperties["ColumnWidth"].Split(';');
                int[] colSizes = new int[colsSize.Length];
                for (int i = 0; i < colsSize.Length; i++)
                {
                    colSizes[i] = int.Parse(colsSize[i]);
                }

                SetupColumnProperties(cols, colSizes);

                string sortedcol = quickViewProperties["SortColumn"];
                // An empty SortColumn, which GetSortedColumn writes for an unsorted grid, leaves
                // the order as bound.
                if (sortedcol != null && sortedcol.Length > 0)
                {
                    ListSortDirection direction;
                    // Only "ASC" means ascending; "DES", which GetSortOrder writes otherwise, and
                    // any other value sort descending.
                    if (quickViewProperties["Ascending"].Equals("ASC"))
                    {
                        direction = ListSortDirection.Ascending;
                    }
                    else
                    {
                        direction = ListSortDirection.Descending;
                    }
                    // This sort raises Sorted, but no mouse press is pending, so it does not mark
                    // the view as changed.
                    dgvListView.Sort(dgvListView.Columns[sortedcol], direction);
                }
            }

            // reset the status of the current view
            WorkbenchForm.Instance.SetQuickViewChanged(false);
        }

        /// <summary>
        /// New quick view: a manual view stores only the selected ids as its Data.
        /// </summary>
        public Properties AddQV(int nQVType)
        {
            return GetCurrentProperties(nQVType,true);
        }

        /// <summary>
        /// Builds a fresh bag: Type always, Data only for type 2 (selected or all ids), Criteria
        /// only for type 1, and for every type the visible column layout and sort. Other type
        /// values store only the layout.
        /// </summary>
        private Properties GetCurrentProperties(int nQVType,bool selectedOnly)
        {
            Properties qvp = new Properties();

            qvp["Type"] = nQVType.ToString();
            if (nQVType == 2) // Manual view
            {
                if (selectedOnly)
                {
                    qvp["Data"] = ListToString(GetSelectedItemIds());
                }
                else
                {
                    qvp["Data"] = ListToString(GetAllItemIds());
                }
            }
            else if (nQVType == 1) // Advanced search view
            {
                qvp["Criteria"] = HostInfoManager.Instance.AdvancedSearchCriteria;
            }


            List<string> lstVisibleColumns = GetVisibleColumns();
            qvp["Columns"] = ListToString(lstVisibleColumns);
            // Widths come from the same ordered column list, so the two ';' lists stay aligned
            // when ShowView parses them.
            qvp["ColumnWidth"] = ListToString(GetVisibleColumnSizes(lstVisibleColumns));
            qvp["SortColumn"] = GetSortedColumn();
            // GetSortOrder returns "DES" when the grid is unsorted, so this key is written even
            // when SortColumn is empty.
            qvp["Ascending"] = GetSortOrder();

            return qvp;

        }

        /// <summary>
        /// Base accepts every delete without doing anything.
        /// </summary>
        public virtual bool DeleteQV(Properties quickViewProperties)
        {
            // do nothing
            return true;
        }

        /// <summary>
        /// Update the current view to the given quickview
        /// The assumption is this is the current view
        /// </summary>
        public Properties UpdateQV(int nQVType)
        {
            // Unlike AddQV, a manual view's Data here becomes every id from GetAllItemIds, not
            // just the selection.
            return GetCurrentProperties(nQVType,false);
        }
        

        // Adding Items to Manual View
        public void AddItemsToQV(QuickView qv)
        {
            // Only manual views hold an id list in Data.
            if (qv.ViewType != 2)
            {
                return;
            }

            // Each new id is appended with a leading ';'. Example: Data "a;b" with b and c
            // selected gives "a;b;c"; b is skipped because it is already listed.
            StringBuilder data = new StringBuilder();
            foreach (string id in GetSelectedItemIds())
            {
                if (Array.IndexOf(qv.Properties["Data"].Split(';'), id) < 0)
                {
                    // Add unselected item only.
                    data.Append(";");
                    data.Append(id);
                }
            }

            // Only the quick view's stored Data changes here; the row filter is not rebuilt.
            qv.Properties["Data"] = qv.Properties["Data"] + data.ToString();
        }

        #endregion

        #region Data grid events

        /// <summary>
        /// Striping by row index: row 0 and every even row get AliceBlue, odd rows white; the row
        /// style is set as each of its cells formats.
        /// </summary>
        protected virtual void dgvListView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex % 2 > 0)
            {
                // this is odd row
                dgvListView.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.White;
            }
            else
            {
                // this is even row
                dgvListView.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            }
        }

        /// <summary>
        /// A right click on a header rebuilds the column menu from scratch, one checkable entry per
        /// hideable column, ticked when visible, then opens it under the click.
        /// </summary>
        private void dgvListView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // right click

                cmsHeader.Items.Clear();

                // add columns
                foreach (DataGridViewColumn col in dgvListView.Columns)
                {
                    if (IsColumnHideable(col.Name))
                    {
                        // Add this menu item
                        ToolStripMenuItem m = new ToolStripMenuItem(col.HeaderText);
                        m.Click += new System.EventHandler(SelectColumnClicked);
                        m.CheckOnClick = true;
                        m.Checked = col.Visible;
                        cmsHeader.Items.Add(m);
                    }
                }

                // The menu's X is the summed widths of visible columns displayed before the
                // clicked one plus the click X within that header. Example: visible columns of 100
                // and 80 px before it and a click 15 px in gives 195.
                int offset = 0;
                // seek until the right click column
                for (int i = 0; i < dgvListView.Columns[e.ColumnIndex].DisplayIndex; i++)
                {
                    // Hidden columns keep their DisplayIndex, so they are found but add no width.
                    DataGridViewColumn test = findDisplayColumn(i);
                    if (test != null && test.Visible)
                    {
                        offset += test.Width;
                    }
                }
                offset += e.X;

				// Show the context menu
				cmsHeader.Show((Control) sender, offset, e.Y);
            }
        }

        protected virtual bool IsColumnHideable(string name)
        {
            return true;
        }

        /// <summary>
        /// Linear search by display position; returns null when no column has that index.
        /// </summary>
        private DataGridViewColumn findDisplayColumn(int index)
        {
            foreach (DataGridViewColumn col in dgvListView.Columns)
            {
                if (col.DisplayIndex == index)
                {
                    return col;
                }
            }
            return null;
        }

        /// <summary>
        /// Columns are matched by header text because the menu entries carry only that text; the
        /// first hideable match is changed.
        /// </summary>
        private void SetColumnVisible(string headText, bool visible)
        {
            foreach (DataGridViewColumn col in dgvListView.Columns)
            {
                if(IsColumnHideable(col.Name) && col.HeaderText.Equals(headText))
                {
                    col.Visible = visible;
                    break;
                }
            }
        }

        /// <summary>
        /// Public so it can serve as each menu entry's Click handler; CheckOnClick has already
        /// flipped Checked, so it holds the state the user asked for.
        /// </summary>
        public void SelectColumnClicked(Object sender, EventArgs e)
        {
            ToolStripMenuItem m = sender as ToolStripMenuItem;
            if (m != null)
            {
                SetColumnVisible(m.Text, m.Checked);
                WorkbenchForm.Instance.SetQuickViewChanged(true);
                UpdateToolbar();
            }

        }


        /// <summary> 
        /// Checks whether a row is under the mouse
        /// </summary>
        private void dgvListView_DragRows(object sender, MouseEventArgs e)
        {
            // Moves without the left button held never start a drag.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            DataGridView.HitTestInfo hit_test = dgvListView.HitTest(e.X, e.Y);
            // Any left-button move over a row starts the drag, with the data being the List of
            // selected ids; header and empty-area moves do not.
            if (hit_test.RowIndex >= 0)
            {
                // Drag the selected items into the mouse position

                // Call default drag-drop mechanism - dataobject is a list of ids
                dgvListView.DoDragDrop(GetSelectedItemIds(), DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Every drag over the grid is shown as a copy.
        /// </summary>
        private void dgvListView_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Make the row selection work when right clicked
        /// </summary>
        void dgvListView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Exceptions here are swallowed, so a failed selection change leaves the grid as it
            // was.
            try
            {
                // fix context menu trigger row when more than one rows are selected
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && !dgvListView.Rows[e.RowIndex].Selected
                    && Control.ModifierKeys != Keys.Control)
                {
                    // when clicked on non-selected row
                    dgvListView.ClearSelection();
                    // A right click on an unselected row without Ctrl replaces the selection; on
                    // an already selected row the multi-selection is kept so the context menu acts
                    // on all of it.
                    dgvListView.Rows[e.RowIndex].Selected = true;
                }
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        #endregion

        #region conditional search
        public void StartUpdate()
        {
        }

        void txbSearch_TextChanged(object sender, EventArgs e)
        {
            // Ids are saved before filtering because the filter change replaces the grid's rows
            // and the row selection with them.
            List<string> selections = GetSelectedItemIds();

            // set search criteria
            quickSearchCriteria = GenerateQuickSearchCriteria(txbSearch.Text);
            // The clear button is only enabled while there is text to clear.
            tsbSearch.Enabled = txbSearch.Text.Length > 0;

            ResetRowFilter();
                        
            // restore selections
            SetSelectedItems(selections);
        }

        void tsbSearch_Click(object sender, EventArgs e)
        {
            // Emptying the text raises TextChanged, which recomputes the criteria from an empty
            // input and refilters.
            this.CleanQuickSearchText();
        }

        protected void CleanQuickSearchText()
        {
            this.txbSearch.Text = "";
        }

        protected void ClearQuickSearch()
        {
            this.quickSearchCriteria = string.Empty;
        }

        protected void ClearManualView()
        {
            this.manualViewCriteria = string.Empty;
        }

        /// <summary>
        /// Combines the two criteria; each part is parenthesised so an OR inside one cannot escape
        /// the AND. Example: "Id IN ('a')" and "Name LIKE '*x*'" give "(Id IN ('a')) AND (Name LIKE
        /// '*x*')". When both are empty the filter is cleared and every row shows; nothing is
        /// filtered unless the grid is bound to a DataTable.
        /// </summary>
        protected void ResetRowFilter()
        {   
            string template = string.Empty;
            // construct the filter
            if (this.manualViewCriteria.Length > 0 && this.quickSearchCriteria.Length > 0)
            {
                template = "(" + this.manualViewCriteria + ") AND (" + this.quickSearchCriteria + ")";
            }
            else if (this.manualViewCriteria.Length > 0)
            {
                template = this.manualViewCriteria;
            }
            else
            {
                // can be empty
                if(this.quickSearchCriteria.Length > 0)
                {
                    template = this.quickSearchCriteria;
                }
            }

            DataTable dt = dgvListView.DataSource as DataTable;
            if (dt != null)
            {
                dt.DefaultView.RowFilter = template;
            }


            ShowSelectionString();
        }

        /// <summary>
        /// Escapes a value for use inside a quoted LIKE pattern: wildcard and bracket characters
        /// are wrapped in brackets and single quotes doubled. Example: 50%'s becomes 50[%]''s; the
        /// caller adds its own wildcards and quotes.
        /// </summary>
        protected string EscapeLikeValue(string valueWithoutWildcards)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < valueWithoutWildcards.Length; i++)
            {
                char c = valueWithoutWildcards[i];
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sb.Append("[").Append(c).Append("]");
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Base yields no quick-search restriction; derived views build the expression from the
        /// typed text.
        /// </summary>
        protected virtual string GenerateQuickSearchCriteria(string input)
        {
            return String.Empty;
        }
        #endregion

        #region Grid column

        /// <summary>
        /// Compose a string for the content of the list
        /// </summary>
        /// <returns></returns>
        protected String ListToString(List<string> theList)
        {
            // Joins with ';' and no trailing separator; an empty list gives "". Items must not
            // contain ';', since readers split on it.
            StringBuilder sb = new StringBuilder();
            foreach (string id in theList)
            {
                if (sb.Length > 0)
                {
                    sb.Append(";");
                }
                sb.Append(id);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Get a list of visible columns sorted by display order
        /// </summary>
        /// <returns></returns>
        protected List<string> GetVisibleColumns()
        {
            // Insertion sort by DisplayIndex while scanning the collection. Example: A, B, C with
            // display indices 2, 0, 1 give [A], then [B, A], then [B, C, A].
            List<string> cols = new List<string>();
            foreach (DataGridViewColumn col in dgvListView.Columns)
            {
                if (!col.Visible)
                {
                    continue;
                }
                bool added = false;
                int displayIndex = col.DisplayIndex;
                for (int i = 0; i < cols.Count; i++)
                {
                    if (dgvListView.Columns[cols[i]].DisplayIndex > displayIndex)
                    {
                        cols.Insert(i, col.Name);
                        added = true;
                        break;
                    }
                }

                if (!added)
                {
                    cols.Add(col.Name);
                }
            }

            return cols;
        }

        /// <summary>
        /// Widths as strings, in the order given; hidden names are skipped, so the result matches
        /// GetVisibleColumns output one to one.
        /// </summary>
        protected List<string> GetVisibleColumnSizes(List<string> cols)
        {
            List<string> colSizes = new List<string>();
            foreach (string col in cols)
            {
                if (dgvListView.Columns[col].Visible)
                {
                    colSizes.Add(dgvListView.Columns[col].Width.ToString());
                }
            }

            return colSizes;
        }

        protected string GetSortedColumn()
        {
            // An unsorted grid gives "", which ShowView treats as no sort.
            if (dgvListView.SortedColumn != null)
            {
                return dgvListView.SortedColumn.Name;
            }
            return "";
        }

        protected string GetSortOrder()
        {
            if (dgvListView.SortOrder == SortOrder.Ascending)
            {
                return "ASC";
            }

            return "DES";
        }

        /// <summary>
        /// Width changes made by SetupColumnProperties also land here; ShowView marks the view
        /// unchanged after applying them.
        /// </summary>
        private void dgvListView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            WorkbenchForm.Instance.SetQuickViewChanged(true);
            UpdateToolbar();
        }

        private void dgvListView_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Only reorders made with the mouse on the grid count; DisplayIndex assignments made
            // in code do not.
            if (isMouseDownOnGridHeader)
            {
                WorkbenchForm.Instance.SetQuickViewChanged(true);
                UpdateToolbar(); 
            }
        }

        private void dgvListView_SelectionChanged(object sender, EventArgs e)
        {
            // The status line and the toolbar item states both depend on the selection.
            ShowSelectionString();
            UpdateToolbar();
        }


        /// <summary>
        /// Shows the string "1 of 100 rows selected" in the status strip
        /// </summary>
        public void ShowSelectionString()
        {
            // Only the workbench's active content view writes the status line, so hidden views do
            // not overwrite it.
            if ((object)WorkbenchForm.Instance.ActiveManagerView.ContentView == (object)this)
            {
                // update showing string
                DataTable dt = dgvListView.DataSource as DataTable;
                if (dt != null)
                {
                    // Selected rows against DefaultView.Count, the number of rows passing the
                    // current filter.
                    string str = GetSelectionString(dgvListView.SelectedRows.Count, dt.DefaultView.Count);
                    WorkbenchForm.Instance.WriteStatusMessage(str);
                }
            }
        }

        /// <summary>
        /// Base gives an empty status message.
        /// </summary>
        protected virtual string GetSelectionString(int selectionCount, int totalCount)
        {
            return String.Empty;
        }


        /// <summary>
        /// Any sort mode change marks the view as changed, with no mouse check.
        /// </summary>
        private void dgvListView_ColumnSortModeChanged(object sender, DataGridViewColumnEventArgs e)
        {
            WorkbenchForm.Instance.SetQuickViewChanged(true);
        }

        private void dgvListView_Sorted(object sender, EventArgs e)
        {
            // Only sorts from a header click count; ShowView's programmatic sort is ignored.
            if (isMouseDownOnGridHeader)
            {
                WorkbenchForm.Instance.SetQuickViewChanged(true);
                UpdateToolbar();
            }
        }

        public void UpdateToolbar()
        {
            // Refreshes the state of the toolbar items.
            ToolbarService.UpdateToolbar(this.tspMain);
        }

        #endregion

        #region Export view
        /// <summary>
        /// Derived views may export a different column set; each name must exist in the grid.
        /// </summary>
        protected virtual List<string> GetExportViewColumns()
        {
            // Default, export visible colums
            return GetVisibleColumns();
        }

        /// <summary>
        /// Convert the DataGrid data into CSV
        /// </summary>
        /// <returns>String the CSV</returns>
        public string ExportToCsv(string delimeter)
        {
			// Header and rows are written in export-column order, and every field, the last
			// included, is followed by the delimiter. Cell values pass through LocalizeManager,
			// quotes are doubled, and a value is quoted only when it contains the delimiter.
			// Example with ",": a "b", c becomes "a ""b"", c".
			StringBuilder csv = new StringBuilder();
			List<int> colIndex = new List<int>();

			// Add export column header
			List<string> exportCols = GetExportViewColumns();
			foreach (string col in exportCols)
			{
				// The collection Index is kept because the grid's cell indexer takes it, not the
				// display position.
				colIndex.Add(dgvListView.Columns[col].Index);
				csv.Append(dgvListView.Columns[col].HeaderText);
				csv.Append(delimeter);
			}
			csv.Append(Environment.NewLine);

			// Add export rows
			for (int i = 0; i < dgvListView.Rows.Count; i++)
			{
				foreach (int col in colIndex)
				{
					string value = "";
					if (dgvListView[col, i] != null && dgvListView[col, i].Value != null)
					{
						value = LocalizeManager.GetLocalized(dgvListView[col, i].Value.ToString());
						value = value.Replace("\"", "\"\"");
						if (value.Contains(delimeter))
						{
							value = "\"" + value + "\"";
						}
					}
					csv.Append(value);
					csv.Append(delimeter);
				}
				csv.Append(Environment.NewLine);
			}

			return csv.ToString();
		}


		/// <summary>
		/// Convert the DataGrid data into MS-Excel XML format.
		/// </summary>
		/// <returns>String xml</returns>
		public string ExportToXml()
		{
			// Writes an Excel XML spreadsheet with one worksheet named after the selected quick
			// view, else the selected manager view, else the application. Every cell is typed
			// String, values are XML-escaped with SecurityElement.Escape, and unlike the CSV
			// export they are not localised.
			StringBuilder xml = new StringBuilder();
			xml.Append(ExcelHeader());
			xml.Append(ExcelWorkSheetOptions());

			// Sheet name information
			string sheetName;
			if (WorkbenchForm.Instance.SelectedQuickView != null)
			{
				sheetName = WorkbenchForm.Instance.SelectedQuickView.ViewName;
			}
			else if (WorkbenchForm.Instance.SelectedManagerView != null)
			{
				sheetName = WorkbenchForm.Instance.SelectedManagerView.ViewName;
			}
			else
			{
				// no open view
				sheetName = WorkbenchForm.Instance.ApplicationName;
			}
			xml.Append("<Worksheet ss:Name=\"" + SecurityElement.Escape(sheetName) + "\">");
			xml.Append("<Table>");

			// Get export columns
			List<int> colIndex = new List<int>();
			List<string> exportCols = GetExportViewColumns();

			for (int i = 0; i < exportCols.Count; i++)
			{
				// One column definition per export column, each with the same fixed width and
				// auto-fit set.
				xml.Append("<Column ss:autoFitWidth=\"1\" ss:Width=\"100\">");
				xml.Append("</Column>");
			}


			// Add export column header
			xml.Append("<Row ss:AutoFitHeight=\"1\" >\n");
			foreach (string col in exportCols)
			{
				colIndex.Add(dgvListView.Columns[col].Index);
				xml.Append("<Cell><Data ss:Type=\"String\">");
				xml.Append(SecurityElement.Escape(dgvListView.Columns[col].HeaderText));
				xml.Append("</Data></Cell>\n");

			}
			xml.Append("</Row>\n");

			// Add export rows
			for (int i = 0; i < dgvListView.Rows.Count; i++)
			{
				xml.Append("<Row ss:AutoFitHeight=\"1\" >\n");
				foreach (int col in colIndex)
				{
					string value = "";
					if (dgvListView[col, i] != null && dgvListView[col, i].Value != null)
					{
						value = dgvListView[col, i].Value.ToString();
						value = SecurityElement.Escape(value);
					}
					xml.Append("<Cell><Data ss:Type=\"String\">");
					xml.Append(value);
					xml.Append("</Data></Cell>\n");

				}
				xml.Append("</Row>\n");
			}

			xml.Append("</Table>");
			xml.Append("</Worksheet>");
			// Closes the Workbook element that ExcelHeader leaves open.
			xml.Append("</Workbook>\n");
			return xml.ToString();
		}

		/// <summary>
		/// Create a MS-Excel xml format string for EXCEL header information.
		/// </summary>
		/// <returns>String</returns>
		private string ExcelHeader()
		{
			// Returns the XML declaration, the Excel processing instruction and the opening
			// Workbook tag with its namespaces, plus document and workbook properties; the
			// Workbook element is left open for ExportToXml to close.
			StringBuilder xmlx = new StringBuilder();

			xmlx.Append("<?xml version=\"1.0\"?>\n");
			xmlx.Append("<?mso-application progid=\"Excel.Sheet\"?>\n");
			xmlx.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" ");
			xmlx.Append("xmlns:o=\"urn:schemas-microsoft-com:office:office\" ");
			xmlx.Append("xmlns:x=\"urn:schemas-microsoft-com:office:excel\" ");
			xmlx.Append("xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\" ");
			xmlx.Append("xmlns:html=\"http://www.w3.org/TR/REC-html40\">\n");
			xmlx.Append("<DocumentProperties xmlns=\"urn:schemas-microsoft-com:office:office\">");
			xmlx.Append("<Author>ExampleVendor</Author>");
			xmlx.Append("</DocumentProperties>");
			xmlx.Append("<ExcelWorkbook xmlns=\"urn:schemas-microsoft-com:office:excel\">\n");
			xmlx.Append("<ProtectStructure>False</ProtectStructure>\n");
			xmlx.Append("<ProtectWindows>False</ProtectWindows>\n");
			xmlx.Append("</ExcelWorkbook>\n");

			return xmlx.ToString();
		}

		/// <summary>
		/// Create a MS-Excel xml format string for EXCEL work sheet option.
		/// </summary>
		/// <returns>String</returns>
		private string ExcelWorkSheetOptions()
		{
			StringBuilder option = new StringBuilder();
			// Placed between the header and the worksheet; marks the sheet as selected.
			option.Append("\n<WorksheetOptions xmlns=\"urn:schemas-microsoft-com:office:excel\">\n<Selected/>\n </WorksheetOptions>\n");
			return option.ToString();
		}

        #endregion
        #region Remove Selected Items From QuickView

        public void RemoveFromView()
        {
            // check current view type

            QuickView qv = WorkbenchForm.Instance.SelectedQuickView;

            // Only a selected manual quick view has an id list to remove from.
            if (qv == null || qv.ViewType != 2)
            {
                return;
            }

            List<string> data = new List<string>(qv.Properties["Data"].Split(';'));
            
            foreach (string id in GetSelectedItemIds())
            {
                // Whole ids only: from "a;b;c", removing b gives "a;c"; removing "PC1" leaves "PC10".
                data.RemoveAll(delegate (string entry) { return entry == id; });
            }

            qv.Properties["Data"] = ListToString(data);
            // The manual filter is rebuilt from the shortened list and applied, so removed rows
            // disappear at once.
            manualViewCriteria = GenerateManualViewCriteria(qv.Properties["Data"]);

            ResetRowFilter();
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Having this handler stops the grid from showing its default error dialog; errors are
        /// dropped.
        /// </summary>
        void dgvListView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // no data error handling
        }

        private void F1Pressed(Object sender, EventArgs e)
        {
            // Help opens only when F1 comes from a DefaultHostManagerView; the new, unshown Form
            // only serves as the help window's parent, and the topic is a fixed page in the
            // workbench help file.
            DefaultHostManagerView view = sender as DefaultHostManagerView;
            if (view != null)
            {
                System.Windows.Forms.Form hlpTest = new Form();
                Help.ShowHelp(hlpTest, WorkbenchForm.Instance.HelpFilePath, HelpNavigator.Topic, "76270.html");
            }
        }

        void dgvListView_MouseDown(object sender, MouseEventArgs e)
        {
            isMouseDownOnGridHeader = true;

            // A press outside any row (RowIndex -1, such as on a header) records the selection so
            // CellMouseUp can restore it after a sort.
            int rowIndex = dgvListView.HitTest(e.X, e.Y).RowIndex;
            if (rowIndex == -1)
            {
                selectedItemsBeforeSort = GetSelectedItemIds();
            }
        }

        void dgvListView_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDownOnGridHeader = false;
        }
        #endregion
        #region String utils
        /// <summary>
        /// Doubles single quotes for string literals in filter expressions; unlike EscapeLikeValue
        /// it leaves wildcard characters alone, and null comes back as null.
        /// </summary>
        protected string AddEscape(string s)
        {
            if (s != null)
            {
                // Check for instance of a ' since this is a single-quote character and is used for delimiting
                // character constants.  Need a quotation to determine if check matches exactly.  Ex: can't will return can''t
                return s.Replace("'", "''");
            }
            return s;
        }
        #endregion

        #region Make Listview work when after column sorted
        private void dgvListView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row index -1 is the header row, so a left-button release there follows a possible
            // sort.
            if (e.RowIndex == -1 && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Restore the selection lost after sorting.
                SetSelectedItems(selectedItemsBeforeSort);
            }
        }
        #endregion

        private delegate void EventDelegate(object sender, EventArgs e);

        private void dgvListView_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete on a host view runs DeleteHostCommand; on driver and queue views it runs a
            // command from a loaded assembly whose name contains PrinterUnInstallationWizard, and
            // does nothing if no such assembly is loaded.
            if (e.KeyCode == Keys.Delete)
            {
                if (this is HostViewControl)
                {
                    var cmd = new DeleteHostCommand();
                    cmd.Run();
                }
                else if (this is DriverViewControl || this is QueueViewControl)
                {
                    Assembly ass = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.FullName.Contains("PrinterUnInstallationWizard"));
                    if (ass != null)
                    {
                        string cmdname = this is DriverViewControl ? "DriverUnInstallPrinterToolCommand" : "DeleteQueueToolCommand";
                        // The command type is created by assembly and type name and its public Run
                        // method invoked through reflection, so the assembly needs no compile-time
                        // reference.
                        ObjectHandle objectHandle = System.Activator.CreateInstance(ass.FullName, "Fenvevo.Host.Applications.PrinterUnInstallationWizard." + cmdname);
                        Type t = objectHandle.Unwrap().GetType();
                        t.GetMethod("Run").Invoke(objectHandle.Unwrap(), null);
                    }
                }
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Protected so derived views can bind their DataTable and columns; the filter and status
        /// code only act when DataSource is a DataTable.
        /// </summary>
        protected ExtDataGridView dgvListView;
        protected System.Windows.Forms.ToolStrip tspMain;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        protected System.Windows.Forms.ContextMenuStrip cmsHeader;
        private System.Windows.Forms.ImageList iglSearch;
        private System.Windows.Forms.ToolStripButton tsbSearch;
        private System.Windows.Forms.ToolStripTextBox txbSearch;

        /// <summary>
        /// components owns cmsHeader and iglSearch, so disposing it releases both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only with full-row selection and no user-added or deleted rows; users
        /// may reorder columns, which raises ColumnDisplayIndexChanged. Layout values such as
        /// docking and sizes come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseViewControl));
            this.dgvListView = new ExtDataGridView();
            this.tspMain = new System.Windows.Forms.ToolStrip();
            this.tsbSearch = new System.Windows.Forms.ToolStripButton();
            this.txbSearch = new System.Windows.Forms.ToolStripTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cmsHeader = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.iglSearch = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvListView)).BeginInit();
            this.tspMain.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvListView
            // 
            this.dgvListView.AllowUserToAddRows = false;
            this.dgvListView.AllowUserToDeleteRows = false;
            this.dgvListView.AllowUserToOrderColumns = true;
            this.dgvListView.AllowUserToResizeRows = false;
            this.dgvListView.BackgroundColor = System.Drawing.Color.White;
            this.dgvListView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvListView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GrayText;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvListView.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dgvListView, "dgvListView");
            this.dgvListView.GridColor = System.Drawing.Color.LightGray;
            this.dgvListView.Name = "dgvListView";
            this.dgvListView.ReadOnly = true;
            this.dgvListView.RowHeadersVisible = false;
            this.dgvListView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvListView.StandardTab = true;
            this.dgvListView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvListView_CellFormatting);
            this.dgvListView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListView_CellMouseUp);
            this.dgvListView.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvListView_ColumnDisplayIndexChanged);
            this.dgvListView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListView_ColumnHeaderMouseClick);
            this.dgvListView.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvListView_ColumnWidthChanged);
            this.dgvListView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvListView_DataError);
            this.dgvListView.SelectionChanged += new System.EventHandler(this.dgvListView_SelectionChanged);
            this.dgvListView.Sorted += new System.EventHandler(this.dgvListView_Sorted);
            this.dgvListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvListView_KeyDown);
            this.dgvListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvListView_MouseDown);
            this.dgvListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvListView_MouseUp);
            // 
            // tspMain
            // 
            resources.ApplyResources(this.tspMain, "tspMain");
            this.tspMain.GripMargin = new System.Windows.Forms.Padding(0);
            this.tspMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tspMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSearch,
            this.txbSearch});
            this.tspMain.Name = "tspMain";
            this.tspMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tspMain.TabStop = true;
            // 
            // tsbSearch
            // 
            this.tsbSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbSearch, "tsbSearch");
            this.tsbSearch.Name = "tsbSearch";
            this.tsbSearch.Click += new System.EventHandler(this.tsbSearch_Click);
            // 
            // txbSearch
            // 
            this.txbSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.txbSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbSearch.Margin = new System.Windows.Forms.Padding(1, 3, 1, 0);
            resources.ApplyResources(this.txbSearch, "txbSearch");
            this.txbSearch.Name = "txbSearch";
            this.txbSearch.TextChanged += new System.EventHandler(this.txbSearch_TextChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.tspMain);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.dgvListView);
            this.panel3.Name = "panel3";
            // 
            // cmsHeader
            // 
            this.cmsHeader.Name = "cmsHeader";
            resources.ApplyResources(this.cmsHeader, "cmsHeader");
            // 
            // iglSearch
            // 
            this.iglSearch.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iglSearch.ImageStream")));
            this.iglSearch.TransparentColor = System.Drawing.Color.Transparent;
            this.iglSearch.Images.SetKeyName(0, "Start_Quick_Search.png");
            this.iglSearch.Images.SetKeyName(1, "Clear_Quick_Search.png");
            // 
            // BaseViewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Name = "BaseViewControl";
            ((System.ComponentModel.ISupportInitialize)(this.dgvListView)).EndInit();
            this.tspMain.ResumeLayout(false);
            this.tspMain.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        
    }
}
