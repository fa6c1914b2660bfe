/*
 * Four kinds of host dialogs: a list of excluded hosts, a login dialog for the selected hosts, and
 * per-host list windows of drivers and of print queues. The excluded hosts dialog binds its grid
 * to the data view from HostInfoManager and, on Remove, deletes the selected names from the
 * exclusion list. The login dialog copies the same user name, password and domain into a separate
 * HostLoginInfo for each host selected in the host view. The two list windows share
 * HostItemsDialog, which builds a detail ListView from column resource keys; each subclass adds
 * one row per item that HostDataManager returns for the host.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.Core;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Applications.CommonDeviceProperties.WindowManager;
using Fenvevo.Host.Data.HostInfoData;

namespace Fenvevo.Host.Applications.HostInfo.Gui
{
    /// <summary>
    /// The hosts that were deleted and are left out of discovery and polling; removing one from the
    /// list lets discovery add it again.
    /// </summary>
    public class ExcludedHostsDialog : Form
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly Button btnRemove = new Button();
        private readonly Button btnClose = new Button();

        public ExcludedHostsDialog()
        {
            // The menu text is reused as the title with its trailing dots removed, for example
            // "Excluded hosts..." becomes "Excluded hosts".
            Text = ResourceService.GetString("menu_excluded_hosts").TrimEnd('.');
            ClientSize = new Size(520, 320);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            grid.SetBounds(10, 10, 500, 265);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.DataSource = HostInfoManager.Instance.GetExcludedHostViewData();
            btnRemove.SetBounds(350, 285, 75, 25);
            btnRemove.Text = "Remove";
            btnRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnRemove.Click += btnRemove_Click;
            btnClose.SetBounds(435, 285, 75, 25);
            btnClose.Text = "Close";
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.Cancel;
            CancelButton = btnClose;
            Controls.AddRange(new Control[] { grid, btnRemove, btnClose });
            WindowManager.SetFormIcon(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The grid's columns come from the bound data, so headers are localized only after the
            // form has loaded, looking each up by its column name.
            foreach (DataGridViewColumn column in grid.Columns)
                column.HeaderText = LocalizeManager.GetLocalized(column.Name);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            List<string> hostNames = new List<string>();
            // Names are read from every selected row before any host is deleted; the data must
            // have a HOST_NAME column.
            foreach (DataGridViewRow row in grid.SelectedRows)
                hostNames.Add(row.Cells["HOST_NAME"].Value.ToString());
            foreach (string hostName in hostNames)
                HostInfoManager.Instance.DeleteExcludedHost(hostName);
        }
    }

    /// <summary>Credentials for the selected hosts; OK stores them for each of those hosts.</summary>
    public class HostAdminLoginDialog : Form
    {
        private readonly TextBox txbUser = new TextBox();
        private readonly TextBox txbPassword = new TextBox();
        private readonly TextBox txbDomain = new TextBox();

        public HostAdminLoginDialog()
        {
            Text = ResourceService.GetString("title_multiple_host_login");
            ClientSize = new Size(340, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            AddRow("User name:", txbUser, 15);
            AddRow("Password:", txbPassword, 45);
            AddRow("Domain:", txbDomain, 75);
            // The password box shows masked characters.
            txbPassword.UseSystemPasswordChar = true;
            Button btnOK = new Button();
            btnOK.SetBounds(170, 112, 75, 25);
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button();
            btnCancel.SetBounds(255, 112, 75, 25);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            // Enter triggers OK and Escape cancels.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            WindowManager.SetFormIcon(this);
        }

        private void AddRow(string label, TextBox box, int y)
        {
            Label text = new Label();
            text.SetBounds(15, y + 3, 90, 20);
            text.Text = label;
            box.SetBounds(110, y, 220, 20);
            Controls.Add(text);
            Controls.Add(box);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the user name is required; an empty password or domain is stored as entered.
            if (txbUser.Text.Length < 1)
            {
                MessageBox.Show(this, ResourceService.GetString("user_name_empty"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // With no host selected nothing is stored, but the dialog still closes with OK.
            foreach (HostValue host in HostInfoManager.Instance.GetSelectedHosts())
            {
                // A new object per host, so each host gets its own entry in HostInfoManager.
                HostLoginInfo info = new HostLoginInfo();
                info.UserName = txbUser.Text;
                info.Password = txbPassword.Text;
                info.Domain = txbDomain.Text;
                HostInfoManager.Instance.SetHostLoginInfo(host.HostName, info);
            }
            // Setting DialogResult closes the dialog when it is shown modally.
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>One host's items in a list window that the window manager keeps under its key.</summary>
    public abstract class HostItemsDialog : Form
    {
        protected readonly ListView list = new ListView();

        protected HostItemsDialog(string hostName, string title, string[] columns)
        {
            Text = title + " - " + hostName;
            ClientSize = new Size(560, 300);
            list.Dock = DockStyle.Fill;
            list.View = View.Details;
            list.FullRowSelect = true;
            foreach (string column in columns)
                list.Columns.Add(ResourceService.GetString(column), 540 / columns.Length);
            Controls.Add(list);
            WindowManager.SetFormIcon(this);
        }

        protected void AddRow(params string[] values)
        {
            // Values fill the columns in the order they were given to the constructor.
            list.Items.Add(new ListViewItem(values));
        }
    }

    /// <summary>The drivers installed on a host, as last polled.</summary>
    public class DriverInfoDialog : HostItemsDialog
    {
        public DriverInfoDialog(string hostName, string key)
            : base(hostName, ResourceService.GetString("installed_drivers"), new string[] { "driver_name", "driver_version" })
        {
            // Rows are name then version, matching the column keys passed to the base.
            foreach (DriverValue driver in HostDataManager.Instance.GetDriversByHost(hostName))
                AddRow(driver.DriverName, driver.DriverVersion);
        }
    }

    /// <summary>The print queues of a host, as last polled.</summary>
    public class QueueInfoDialog : HostItemsDialog
    {
        public QueueInfoDialog(string hostName, string key)
            : base(hostName, ResourceService.GetString("print_queues"), new string[] { "queue_name", "driver_name", "share_name" })
        {
            // Rows are queue name, driver name and share name, in column order.
            foreach (QueueValue queue in HostDataManager.Instance.GetQueuesByHost(hostName))
                AddRow(queue.QueueName, queue.DriverName, queue.ShareName);
        }
    }
}
