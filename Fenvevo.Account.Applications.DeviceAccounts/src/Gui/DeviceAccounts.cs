/*
 * Shows a device's account list in a grid bound directly to the caller's ACC_COUNTERS table, with
 * the ID read-only and the name and sub-name editable. The constructor first accepts any pending
 * changes on the table. That fixes the baseline to which OnFormClosed returns with RejectChanges
 * unless the dialog ends with OK, in which case it commits with AcceptChanges. Add runs the
 * NewAccount dialog and either updates the live row with the same ID or appends a row stamped with
 * the table's device ID. Remove marks the selected grid rows deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Fenvevo.Account.Applications.AccountInfo.AddRemove;
using Fenvevo.Account.Controllers.AccountController;
using Fenvevo.Account.Controllers.AccountController.ModelHandling;
using Fenvevo.Account.Data.AccountInfoData;
using Fenvevo.Device.Applications.CommonDeviceProperties;

namespace Fenvevo.Account.Applications.DeviceAccounts.Gui
{
    /// <summary>
    /// The account list of a device or file, to be copied to other devices: ID, name and sub-name of each
    /// account. The user renames accounts in the grid, adds accounts (the new-account dialog, checked for the
    /// target model) and removes them; OK keeps the changes in the table, Cancel takes them back. Limits are
    /// not edited here: they stay with the accounts list and go with the account of the same ID (the controller
    /// and that list are the caller's).
    /// </summary>
    public class DeviceAccounts : Form
    {
        private readonly AccountModel model;
        private readonly AccountInfoDataSet.ACC_COUNTERSDataTable accountsTable;
        /// <summary>
        /// Fallback device ID for new rows, used only when the table has no rows; otherwise the
        /// constructor replaces it with the first row's DEVICE_ID.
        /// </summary>
        private readonly string deviceId = "DeviceID";
        private readonly DataGridView dgvAccounts = new DataGridView();

        public DeviceAccounts(UIController controller, string model, AccountInfoDataSet.ACC_COUNTERSDataTable accountsTable,
            string caption, List<Account.Data.AccountInfoData.Account> accounts)
        {
            // Null for a model the model data does not list; a null model leaves the Add button
            // disabled.
            this.model = AccountController.GetDeviceModel(model);
            this.accountsTable = accountsTable;
            // Makes the current contents the state that Cancel returns to; without it, changes
            // already pending in the caller's table would also be rolled back on Cancel or
            // committed on OK.
            accountsTable.AcceptChanges();
            if (accountsTable.Rows.Count > 0)
                deviceId = ((AccountInfoDataSet.ACC_COUNTERSRow)accountsTable.Rows[0]).DEVICE_ID;

            Text = caption;
            ClientSize = new Size(520, 360);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Fenvevo.Device.Applications.CommonDeviceProperties.WindowManager.WindowManager.SetFormIcon(this);

            dgvAccounts.SetBounds(10, 10, 500, 300);
            dgvAccounts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvAccounts.AutoGenerateColumns = false;
            dgvAccounts.AllowUserToAddRows = false;
            dgvAccounts.AllowUserToDeleteRows = true;
            dgvAccounts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvAccounts.Columns.Add(Column("ACCOUNT_ID", "account_id", true));
            dgvAccounts.Columns.Add(Column("ACCOUNT_NAME", "account_name", false));
            DataGridViewColumn subName = Column("ACCOUNT_SUBNAME", "account_subname", false);
            // A hidden column stays bound, so sub-names still travel with the rows where the
            // locale does not show them.
            subName.Visible = LocaleChecker.IsSubnameAvailable;
            dgvAccounts.Columns.Add(subName);
            // Grid edits and deletions go straight into the caller's table as unaccepted row
            // changes; nothing is copied.
            dgvAccounts.DataSource = accountsTable;

            Button btAdd = Button("add_acc", 10, delegate { AddAccount(); });
            btAdd.Enabled = this.model != null;
            Button btRemove = Button("remove_accounts", 120, delegate { RemoveAccounts(); });
            Button btOK = Button("OK", 320, delegate
            {
                // Pushes a cell still being edited into its DataRow before the form closes;
                // otherwise that last value might not reach the table before AcceptChanges runs.
                dgvAccounts.EndEdit();
                BindingContext[accountsTable].EndCurrentEdit();
                DialogResult = DialogResult.OK;
            });
            Button btCancel = Button("Cancel", 430, delegate { DialogResult = DialogResult.Cancel; });
            btOK.Anchor = btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.Add(dgvAccounts);
            // Esc acts as Cancel, which ends in RejectChanges; there is no AcceptButton, so Enter
            // does not confirm.
            CancelButton = btCancel;
        }

        private static DataGridViewColumn Column(string column, string header, bool readOnly)
        {
            DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
            c.DataPropertyName = column;
            c.Name = column;
            c.HeaderText = LocalizeManager.GetLocalized(header);
            c.ReadOnly = readOnly;
            c.Width = 160;
            return c;
        }

        private Button Button(string text, int left, EventHandler click)
        {
            Button button = new Button();
            button.Text = LocalizeManager.GetLocalized(text);
            // Every button sits on one row at y=322 inside the 360-pixel-high client area; only
            // the left edge differs.
            button.SetBounds(left, 322, 100, 26);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        /// <summary>The new-account dialog for the target model; its account is added to the list.</summary>
        private void AddAccount()
        {
            using (NewAccount dialog = new NewAccount(model, accountsTable, true))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                AccountContent content = dialog.AccountContent;
                AccountInfoDataSet.ACC_COUNTERSRow row = null;
                // Deleted rows are skipped because reading ACCOUNT_ID from a deleted row throws.
                // If the ID belongs to a row deleted earlier in this dialog, a fresh row is added
                // rather than reviving the old one. When several live rows match, the last one
                // wins.
                foreach (AccountInfoDataSet.ACC_COUNTERSRow existing in accountsTable.Rows)
                {
                    if (existing.RowState != DataRowState.Deleted && existing.ACCOUNT_ID == content.AccountId)
                        row = existing;
                }
                if (row == null)
                {
                    row = (AccountInfoDataSet.ACC_COUNTERSRow)accountsTable.NewRow();
                    row.DEVICE_ID = deviceId;
                    row.ACCOUNT_ID = content.AccountId;
                    accountsTable.Rows.Add(row);
                }
                row.ACCOUNT_NAME = content.AccountName;
                row.ACCOUNT_SUBNAME = content.AccountSubName;
            }
        }

        private void RemoveAccounts()
        {
            // DataRowView.Delete marks an existing row Deleted and drops a row added in this
            // dialog outright; either way RejectChanges on Cancel restores the starting state.
            foreach (DataGridViewRow row in dgvAccounts.SelectedRows)
            {
                ((DataRowView)row.DataBoundItem).Delete();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Only OK commits; Cancel, Esc and the window's close box all roll back.
            if (DialogResult == DialogResult.OK)
                accountsTable.AcceptChanges();
            else
                accountsTable.RejectChanges();
            base.OnFormClosed(e);
        }
    }
}
