using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELLELOR.Data.EnvironmentData;
using SELLELOR.Data.EnvironmentData.ValueObject;

namespace SELLELOR.Applications.DistributionSettings.GUI
{
    /// <summary>
    /// Child dialog of the distribution settings dialog: lists the monitored folders and returns
    /// the ID of the one chosen. OK is enabled only while a folder is selected.
    /// </summary>
    public partial class SelectDlg : Form
    {
        public SelectDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The FolderID of the selected monitored folder, as text.
        /// </summary>
        public string RecevingID
        {
            get
            {
                if (this.listViewFolders.SelectedItems.Count <= 0)
                {
                    return string.Empty;
                }
                return this.listViewFolders.SelectedItems[0].Text;
            }
        }

        private void SelectDlg_Load(object sender, EventArgs e)
        {
            List<MonitoringFolderValue> monitorList = new MonitoringFolderSettings().GetMonitoringFolderList();
            if (monitorList != null)
            {
                foreach (MonitoringFolderValue monitor in monitorList)
                {
                    this.listViewFolders.Items.Add(new ListViewItem(new string[] { monitor.FolderID.ToString(), monitor.FolderPath }));
                }
            }
            this.buttonOk.Enabled = false;
        }

        private void listViewFolders_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.buttonOk.Enabled = this.listViewFolders.SelectedItems.Count > 0;
        }
    }
}
