/*
 * Shows a Yes/No confirmation for adding devices to an account. The constructor puts the localized
 * prompt, formatted with the account ID, into the label and adds one row per device with display
 * name, IP address and host name. The designer gives the Yes and No buttons their dialog results,
 * so the caller reads the choice from ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using Fenvevo.Device.Applications.CommonDeviceProperties;

namespace Fenvevo.Account.Applications.AccountInfo.AddRemove
{
    public partial class AddDevicesConfirmationDialog : Form
    {
        public AddDevicesConfirmationDialog(string accountId, List<DeviceContent> devices)
        {
            InitializeComponent();
            labelDescription.Text = String.Format(LocalizeManager.GetLocalized("add_devices_confirmation"), accountId);

            foreach (var content in devices)
            {
                List<string> tmp = new List<string>();
                tmp.Add(content.DisplayName);
                tmp.Add(content.IPAddress);
                tmp.Add(content.HostName);
                var item = new ListViewItem(tmp.ToArray());
                listViewDetails.Items.Add(item);
            }
            // Splits the list width into three columns, leaving a few pixels spare. A 300-pixel
            // list gives columns of 98, 98 and 99, which sum to 295.
            listViewDetails.Columns[0].Width = (listViewDetails.Width / 3) - 2;
            listViewDetails.Columns[1].Width = (listViewDetails.Width / 3) - 2;
            listViewDetails.Columns[2].Width = (listViewDetails.Width / 3) - 1;
        }
    }
}
