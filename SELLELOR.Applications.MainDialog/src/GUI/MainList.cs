/*
 * Serves as the settings hub: one tab lists the monitored folders with an editor below, another
 * lists the distribution history, and the bottom buttons open the rule and option dialogs. Load
 * fills both lists from their stores. Every add, edit or delete writes to the store at once and
 * then rebuilds the list from the store, so the list view shows what was saved. Each folder row
 * carries its value object in Tag, which Edit and Delete act on. The static helpers and resmgr are
 * shared with the setup wizard, which validates and saves folders through the same code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using SELLELOR.Applications.MainDialog.Application.SetupWizard;
using SELLELOR.Data.DistributionHistoryData;
using SELLELOR.Data.DistributionHistoryData.ValueObject;
using SELLELOR.Data.EnvironmentData;
using SELLELOR.Data.EnvironmentData.ValueObject;

namespace SELLELOR.Applications.MainDialog.GUI
{
    /// <summary>
    /// The settings hub that the tray program opens: the monitored folders, the distribution history,
    /// and the distribution-rules and options dialogs.
    /// </summary>
    public partial class MainList : Form
    {
        internal static log4net.ILog logger = log4net.LogManager.GetLogger("SELLELOR.log");
        /// <summary>
        /// Public so that the setup wizard can show the message keys returned by the static helpers
        /// below.
        /// </summary>
        public static ResourceManager resmgr = new ResourceManager(typeof(MainList));

        /// <summary>True on the first start after installation (set by the tray program).</summary>
        public static bool freshInstalled = false;
        /// <summary>True once the tray program is exiting.</summary>
        public static bool bExitApp = false;

        // 007 and 029 reference this assembly, so their dialogs are loaded by name.
        internal const string sDistributionSettingsDlg = "SELLELOR.Applications.DistributionSettings.GUI.DistributionSettingsDlg, SELLELOR.Applications.DistributionSettings";
        internal const string sOptionSettingsDlg = "SELLELOR.Applications.OptionSettings.GUI.OptionSettingsDlg, SELLELOR.Applications.OptionSettings";
        // folder IDs run from 1 to 10, as the distribution rules select them
        private const int maxMonitoringFolder = 10;

        /// <summary>
        /// Global initialization before the tray program starts: the stores keep their files in Data\ next to the program.
        /// </summary>
        public static void InitializeForm()
        {
            // CreateDirectory does nothing when the folder already exists, so running this on
            // every start is fine.
            Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "Data");
        }

        /// <summary>
        /// Leads a first-run user through a monitored folder, a distribution rule and the error folder.
        /// </summary>
        public static void RunSetupWizard()
        {
            // The dialog result is not read here, because each wizard step has already saved its
            // own input.
            using (SetUpWizardDlg2 wizard = new SetUpWizardDlg2())
            {
                wizard.ShowDialog();
            }
        }

        public MainList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both lists are read from their stores each time the form loads, so changes made
        /// elsewhere since the last opening show up.
        /// </summary>
        private void MainList_Load(object sender, EventArgs e)
        {
            LoadFolderList();
            LoadHistoryList();
        }

        /// <summary>
        /// The message key of why a folder path can't be monitored, or null.
        /// </summary>
        internal static string CheckFolderPath(string sFolderPath)
        {
            // Null, empty and whitespace-only paths all give IDS_REQUIRED_FOLDER.
            if (String.IsNullOrEmpty(sFolderPath) || (sFolderPath.Trim().Length == 0))
            {
                return "IDS_REQUIRED_FOLDER";
            }
            // Directory.Exists is also false for a path naming a file or one that can't be
            // accessed.
            if (!Directory.Exists(sFolderPath))
            {
                return "IDS_FOLDER_NOT_FOUND";
            }
            return null;
        }

        /// <summary>
        /// Adds a monitored folder under the lowest free ID. Returns the message key of a refusal, or null when saved.
        /// </summary>
        internal static string AddMonitoringFolder(string sFolderPath, bool bDisplayPopup)
        {
            string sError = CheckFolderPath(sFolderPath);
            if (sError != null)
            {
                return sError;
            }
            MonitoringFolderSettings settings = new MonitoringFolderSettings();
            List<MonitoringFolderValue> list = settings.GetMonitoringFolderList();
            // A missing list is treated as empty, so the first folder gets ID 1.
            if (list == null)
            {
                list = new List<MonitoringFolderValue>();
            }
            // Takes the lowest free ID, so gaps left by deletions are reused. With IDs 1, 2 and 4
            // stored the loop stops at 3. With 1 to 10 all taken it reaches 11 and the add is
            // refused below.
            int nFolderID = 1;
            while (list.Exists(v => v.FolderID == nFolderID))
            {
                nFolderID++;
            }
            if (nFolderID > maxMonitoringFolder)
            {
                return "IDS_FOLDER_MAX";
            }

            MonitoringFolderValue value = new MonitoringFolderValue();
            value.FolderID = nFolderID;
            value.FolderPath = sFolderPath;
            value.DisplayPopup = bDisplayPopup;
            // A new folder starts with a Permit filter type, an empty filter list and no user
            // names.
            MonitoringFolderValue.FilterParam filter = new MonitoringFolderValue.FilterParam();
            filter.filterType = MonitoringFolderValue.FilterType.Permit;
            filter.sFilterList = new List<string>();
            value.FilterInfo = filter;
            value.UserName = new List<MonitoringFolderValue.UserNameParam>();
            // A false return from the store becomes IDS_SAVE_FAILED.
            if (!settings.AddMonitoringFolder(value))
            {
                return "IDS_SAVE_FAILED";
            }
            return null;
        }

        /// <summary>
        /// Opens the distribution-rules or options dialog, when its assembly is installed.
        /// </summary>
        internal static void OpenSettingsDialog(IWin32Window owner, string sTypeName)
        {
            // The name is assembly-qualified, and Type.GetType returns null when the type or its
            // assembly can't be found; the user is then warned and nothing opens.
            Type type = Type.GetType(sTypeName);
            if (type == null)
            {
                logger.Error("MainList : OpenSettingsDialog : can't load " + sTypeName);
                // The title comes from MainList's own resources because the owner may be the
                // wizard rather than this form.
                MessageBox.Show(owner, resmgr.GetString("IDS_DIALOG_NOT_AVAILABLE"), resmgr.GetString("$this.Text"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Activator needs a public parameterless constructor on the dialog type; the using
            // disposes the dialog once it closes.
            using (Form dialog = (Form)Activator.CreateInstance(type))
            {
                dialog.ShowDialog(owner);
            }
        }

        private void ShowMessage(string sKey)
        {
            MessageBox.Show(this, resmgr.GetString(sKey), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void LoadFolderList()
        {
            // Clearing first keeps a reload from doubling the rows; a null list leaves the view
            // empty.
            listView_Folders.Items.Clear();
            List<MonitoringFolderValue> list = new MonitoringFolderSettings().GetMonitoringFolderList();
            if (list == null)
            {
                return;
            }
            foreach (MonitoringFolderValue value in list)
            {
                ListViewItem item = new ListViewItem(new string[] {
                    value.FolderID.ToString(), value.FolderPath, resmgr.GetString(value.DisplayPopup ? "IDS_YES" : "IDS_NO") });
                // Tag keeps the stored value object so Edit and Delete work on it directly.
                item.Tag = value;
                listView_Folders.Items.Add(item);
            }
        }

        private void LoadHistoryList()
        {
            listView_History.Items.Clear();
            List<DistributionHistoryDataValue> list = new DistributionHistoryData().GetDistributionHistoryList();
            if (list == null)
            {
                return;
            }
            foreach (DistributionHistoryDataValue value in list)
            {
                // The date uses the general format of the current culture.
                listView_History.Items.Add(new ListViewItem(new string[] {
                    value.DistributionDate.ToString("G"), value.Result.ToString(), value.FileName, value.Destination, value.Reason }));
            }
        }

        private void listView_Folders_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a single selection fills the editor; deselecting leaves the last values in
            // place for a new Add.
            if (listView_Folders.SelectedItems.Count == 1)
            {
                MonitoringFolderValue value = (MonitoringFolderValue)listView_Folders.SelectedItems[0].Tag;
                textBox_FolderPath.Text = value.FolderPath;
                checkBox_DisplayPopup.Checked = value.DisplayPopup;
            }
        }

        private void button_Browse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The browser opens at the path already typed.
                dialog.SelectedPath = textBox_FolderPath.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBox_FolderPath.Text = dialog.SelectedPath;
                }
            }
        }

        private void button_Add_Click(object sender, EventArgs e)
        {
            string sError = AddMonitoringFolder(textBox_FolderPath.Text, checkBox_DisplayPopup.Checked);
            if (sError != null)
            {
                ShowMessage(sError);
                return;
            }
            // The list is rebuilt from the store, so the new row shows the ID chosen in
            // AddMonitoringFolder.
            LoadFolderList();
        }

        private void button_Edit_Click(object sender, EventArgs e)
        {
            if (listView_Folders.SelectedItems.Count != 1)
            {
                ShowMessage("IDS_SELECT_FOLDER");
                return;
            }
            // The new path gets the same checks as an added folder; the folder keeps its ID.
            string sError = CheckFolderPath(textBox_FolderPath.Text);
            if (sError != null)
            {
                ShowMessage(sError);
                return;
            }
            // The Tag object is changed before saving. If the save fails, the reload still
            // rebuilds the rows from the store.
            MonitoringFolderValue value = (MonitoringFolderValue)listView_Folders.SelectedItems[0].Tag;
            value.FolderPath = textBox_FolderPath.Text;
            value.DisplayPopup = checkBox_DisplayPopup.Checked;
            if (!new MonitoringFolderSettings().UpdateMonitoringFolder(value))
            {
                ShowMessage("IDS_SAVE_FAILED");
            }
            LoadFolderList();
        }

        private void button_Delete_Click(object sender, EventArgs e)
        {
            if (listView_Folders.SelectedItems.Count != 1)
            {
                ShowMessage("IDS_SELECT_FOLDER");
                return;
            }
            // Nothing is deleted unless the user confirms.
            if (MessageBox.Show(this, resmgr.GetString("IDS_REMOVE_SURE_FOLDER"), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            if (!new MonitoringFolderSettings().DeleteMonitoringFolder((MonitoringFolderValue)listView_Folders.SelectedItems[0].Tag))
            {
                ShowMessage("IDS_SAVE_FAILED");
            }
            // The editor is cleared and the list reloaded whether or not the delete succeeded.
            textBox_FolderPath.Text = "";
            LoadFolderList();
        }

        private void button_DeleteHistory_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, resmgr.GetString("IDS_REMOVE_SURE_HISTORY"), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // Clears the whole history, then reloads the view from the store.
            new DistributionHistoryData().DeleteAllDistributionHistoryData();
            LoadHistoryList();
        }

        private void button_Distribution_Click(object sender, EventArgs e)
        {
            OpenSettingsDialog(this, sDistributionSettingsDlg);
        }

        private void button_Options_Click(object sender, EventArgs e)
        {
            OpenSettingsDialog(this, sOptionSettingsDlg);
        }
    }
}
