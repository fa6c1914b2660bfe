/*
 * Drives the account grid and the media type section through their Windows Forms controls. The
 * grid tests add accounts with direct SQL and a Reload, then run on the UI thread through
 * AccountHost.OnUi. They quick-search the random account name, sort by print total and read the
 * rows as id:total strings. Non-public members of the account form and of Control are reached by
 * reflection to format a value, find the header menu and replay mouse clicks. The media tests
 * build a MediaTypeSection either filled from a registered device or with no device.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Fenvevo.Account.Applications.AccountInfo;
using Fenvevo.Account.Applications.AccountProperties;
using Fenvevo.Account.Applications.DeviceAccountingSettings.Gui;
using Fenvevo.Account.Data.AccountInfoData;
using Fenvevo.Account.Services.AccountInfoPolling;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Xunit;

namespace FenvevoAccount.Tests
{
    /// <summary>001's account grid in the host example and 002's media type section.</summary>
    public class AccountViewTests
    {
        /// <summary>
        /// Single throws unless exactly one control named dgvDetail exists under the workbench.
        /// </summary>
        private static DataGridView Grid()
        {
            return (DataGridView)AccountHost.Workbench.Controls.Find("dgvDetail", true).Single();
        }

        /// <summary>A device with two accounts named "name A" (print total 10) and "name B" (5), ids first and
        /// first + 1, in the account DB; a new name each call.</summary>
        private static string AddTwoAccounts(string prefix, int first)
        {
            AccountHost.Workbench.ToString();
            string device = "dev-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string name = prefix + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Inserts straight into the tables, then reloads the account DB so it sees rows it did
            // not write. The random name suffix makes the quick search match these two accounts
            // only.
            AccountHost.Execute("INSERT INTO DEV_DEVICE_INFO (DEVICE_ID, DEVICE_STATUS, DISPLAY_NAME) VALUES (?, ?, ?)", device, "READY", "Printer");
            AccountHost.Execute("INSERT INTO ACC_DEVICE (DEVICE_ID, MANAGE) VALUES (?, ?)", device, 1);
            AccountHost.Execute("INSERT INTO ACC_COUNTERS (DEVICE_ID, ACCOUNT_ID, ACCOUNT_NAME, ACCOUNT_STATUS, ACCOUNT_STATUS_INT, PRINT_TOTAL) VALUES (?, ?, ?, ?, ?, ?)", device, first.ToString(), name + " A", "Normal", 0, 10);
            AccountHost.Execute("INSERT INTO ACC_COUNTERS (DEVICE_ID, ACCOUNT_ID, ACCOUNT_NAME, ACCOUNT_STATUS, ACCOUNT_STATUS_INT, PRINT_TOTAL) VALUES (?, ?, ?, ?, ?, ?)", device, (first + 1).ToString(), name + " B", "Normal", 0, 5);
            AccountInfoMemoryDB.Reload();
            return name;
        }

        /// <summary>The "Accounts" view, quick-searched for the name and sorted by the print total (on the UI thread).</summary>
        private static DataGridView ShowAccounts(string name)
        {
            AccountHost.SelectView("accounts");
            // Quick search on the name, sorted ascending by PRINT_TOTAL. The third argument, which
            // carries the column widths in the status column test, is null here.
            AccountInfo.Instance.UpdateDisplay(AccountInfo.Instance.GenerateQuickSearchCriteria(name), null, null, "PRINT_TOTAL", "ASC", 0);
            return Grid();
        }

        /// <summary>"account id:print total" of each row.</summary>
        private static string[] Rows(DataGridView grid)
        {
            // The total row reads "Total" in its ACCOUNT_ID cell, e.g. "Total:15".
            return grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["ACCOUNT_ID"].Value + ":" + row.Cells["PRINT_TOTAL"].Value).ToArray();
        }

        [Fact]
        public void AccountsViewListsTheAccountsWithATotalRowAndQuickSearchFiltersThem()
        {
            string name = AddTwoAccounts("Team", 9101);

            // Runs on the UI thread and hands the row strings back to this thread for the
            // assertions.
            string[] shown = AccountHost.OnUi(() => Rows(ShowAccounts(name)));

            // Sorted by the print total; the total row stays last.
            Assert.Equal(new[] { "9102:5", "9101:10", "Total:15" }, shown);
            // The item count is 2 because the total row is not counted as an account.
            Assert.Equal(2, AccountHost.OnUi(() => AccountHost.Workbench.ActiveManagerView.DisplayItemTotalCount));
        }

        [Fact]
        public void FaxTransmissionTimeCountsWholeDaysInItsHours()
        {
            AccountHost.Workbench.ToString();

            string shown = AccountHost.OnUi(() =>
            {
                object form = typeof(AccountInfo).GetProperty("MainForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AccountInfo.Instance);
                // Calls the form's non-public formatter with the column name and the raw value
                // "90065" seconds.
                return (string)form.GetType().GetMethod("GetFormatedDataString", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { "FAX_TRANSMISSION_TIME", null, "90065" });
            });

            // 90065 s = 25 × 3600 + 65, and 65 s = 1 min 5 s, so the 25 hours stay as hours (three
            // digits) instead of becoming a day.
            Assert.Equal("025h01m05s", shown);
        }

        /// <summary>Raises the grid's own mouse handling (OnMouseDown, OnMouseUp, OnMouseClick) at the point.</summary>
        private static void Click(DataGridView grid, MouseButtons button, Point at)
        {
            // Builds a single click with no wheel delta. The three protected handlers are then
            // called directly, in the order a real click raises them.
            MouseEventArgs e = new MouseEventArgs(button, 1, at.X, at.Y, 0);
            foreach (string method in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            {
                typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { e });
            }
        }

        [Fact]
        public void HeaderRightClickOpensTheColumnMenuAndSortsNothingAndASecondClickOpensNoEditor()
        {
            string name = AddTwoAccounts("Crew", 9201);

            AccountHost.OnUi(delegate
            {
                DataGridView grid = ShowAccounts(name);
                // Rereads the grid on each call, so each check sees the rows after the latest
                // action.
                Func<string> rows = () => string.Join(" ", Rows(grid));
                object form = typeof(AccountInfo).GetProperty("MainForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AccountInfo.Instance);
                ContextMenuStrip menu = (ContextMenuStrip)form.GetType().GetField("cmenuDVHeader", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // Row index -1 gives the header cell's rectangle; 5 px in from its corner, the
                // right click lands on the ACCOUNT_NAME header.
                Click(grid, MouseButtons.Right, grid.GetCellDisplayRectangle(grid.Columns["ACCOUNT_NAME"].Index, -1, false).Location + new Size(5, 5));

                // The column menu is open; the rows keep the print total order, the total row last.
                Assert.True(menu.Visible);
                menu.Close();
                Assert.Equal("9202:5 9201:10 Total:15", rows());
                // A column added from the menu and taken away again; each row keeps its values.
                ToolStripMenuItem subName = (ToolStripMenuItem)menu.Items["ACCOUNT_SUBNAME"];
                // The first click adds the ACCOUNT_SUBNAME column; the second removes it from the
                // grid rather than only hiding it.
                subName.PerformClick();
                Assert.True(grid.Columns["ACCOUNT_SUBNAME"].Visible);
                Assert.Equal("9202:5 9201:10 Total:15", rows());
                subName.PerformClick();
                Assert.False(grid.Columns.Contains("ACCOUNT_SUBNAME"));
                Assert.Equal("9202:5 9201:10 Total:15", rows());
                // The view's own status column, ticked (the widths as a saved quick view holds them, the hidden
                // status column's 20 px among them): it shows, the other columns keep their headers and the
                // internal ones stay hidden; unticked, it is no longer shown.
                AccountInfo.Instance.UpdateDisplay(AccountInfo.Instance.GenerateQuickSearchCriteria(name), null, new[] { "ACCOUNT_STATUS:20" }, "PRINT_TOTAL", "ASC", 0);
                ToolStripMenuItem status = (ToolStripMenuItem)menu.Items["ACCOUNT_STATUS"];
                status.PerformClick();
                Assert.True(grid.Columns["ACCOUNT_STATUS"].Visible);
                Assert.Equal(new[] { "Account Status", "Account Name" }, new[] { grid.Columns["ACCOUNT_STATUS"].HeaderText, grid.Columns["ACCOUNT_NAME"].HeaderText });
                Assert.False(grid.Columns["SORT_TOTAL_ROW"].Visible);
                // Row 0 is account 9202, which was inserted with the status "Normal".
                Assert.Equal("Normal", grid.Rows[0].Cells["ACCOUNT_STATUS"].FormattedValue);
                Assert.Equal("9202:5 9201:10 Total:15", rows());
                status.PerformClick();
                // Passes whether the column is removed or only hidden.
                Assert.DoesNotContain(grid.Columns.Cast<DataGridViewColumn>(), c => c.Name == "ACCOUNT_STATUS" && c.Visible);

                // A second click on the selected row opens no cell editor.
                Point cell = grid.GetCellDisplayRectangle(grid.Columns["ACCOUNT_NAME"].Index, 0, false).Location + new Size(5, 5);
                // Two single clicks, each with a click count of 1, not one double click.
                Click(grid, MouseButtons.Left, cell);
                Click(grid, MouseButtons.Left, cell);
                Assert.False(grid.IsCurrentCellInEditMode);
            });
        }

        [Fact]
        public void MediaTypeSectionShowsTheDevicesMediaCountersAndReportsChanges()
        {
            using (AccountDevice device = new AccountDevice())
            using (SectionsDialog dialog = new SectionsDialog())
            using (MediaTypeSection section = new MediaTypeSection())
            {
                // Polls the registered device before Fill loads the section. The owner is the
                // dialog, whose ChangedProperties later receives the change.
                AccountPolling.RefreshDevice(device.Id);
                section.DeviceId = device.Id;
                section.Owner = dialog;
                dialog.Controls.Add(section);
                AccountDevices.Program.Fill(section, device.Id);
                dialog.Show();

                // The model has three of the five media counters.
                MediaTypePanel[] shown = section.Controls.Find("pnlMediaType", true).Single().Controls.Cast<MediaTypePanel>()
                    .Where(p => p.Visible).OrderBy(p => p.ConterIndex).ToArray();
                Assert.Equal(new[] { 1, 2, 3 }, shown.Select(p => p.ConterIndex));
                // Finds the named combo box inside the i-th visible panel.
                Func<int, string, ComboBox> box = (i, name) => (ComboBox)shown[i].Controls.Find(name, true).Single();
                Assert.Equal("A4", box(0, MediaTypePanel.PaperSizeControlName).SelectedValue);
                Assert.Equal("Plain", box(0, MediaTypePanel.MediaTypeControlName).SelectedValue);
                Assert.Equal("CUSTOM1", box(2, MediaTypePanel.MediaTypeControlName).SelectedValue);
                // The device's last eight media types are its custom ones.
                Assert.Equal(new[] { "Plain", "Recycled", "Thick", "Color", "CUSTOM1" },
                    ((IEnumerable<LocalizedString>)box(0, MediaTypePanel.MediaTypeControlName).DataSource).Take(5).Select(t => t.Original));

                // Index 2 of Plain, Recycled, Thick, ... selects "Thick" for the first counter.
                box(0, MediaTypePanel.MediaTypeControlName).SelectedIndex = 2;

                PropertyEntity types = section.GetPropertyById(AccountProperty.ID_MEDIA_TYPES_LIST);
                Assert.Contains(types, dialog.ChangedProperties);
                // The change is reported to the owner dialog, and the section's media type list
                // holds "Thick" first, as the first counter's type.
                Assert.Equal("Thick", ((List<string>)section.GetValue(types))[0]);
            }
        }

        [Fact]
        public void UnsupportedMediaCountersAreHiddenWithoutAnEmptyRow()
        {
            // A section with no device, shown in a plain form before anything is measured.
            using (Form form = new Form())
            using (MediaTypeSection section = new MediaTypeSection())
            {
                form.Controls.Add(section);
                form.Show();
                Panel counters = (Panel)section.Controls.Find("pnlMediaType", true).Single();
                // The height of one counter row, taken from the first panel before anything is
                // hidden.
                int rowHeight = counters.Controls[0].Height;

                section.HideUnsupportedMediaCounters(3);

                Assert.Equal(3, counters.Controls.Cast<MediaTypePanel>().Count(p => p.Visible));
                // The counter panel shrinks to the visible rows, e.g. 3 × 30 = 90 px if a row is
                // 30 px, with no gap left for the hidden counters.
                Assert.Equal(3 * rowHeight, counters.Height);
            }
        }
    }
}
