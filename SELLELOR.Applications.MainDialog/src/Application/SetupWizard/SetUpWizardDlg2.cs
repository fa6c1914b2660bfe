/*
 * Walks a first-run user through three steps on one form that reuses a single path box: a
 * monitored folder, a distribution rule, then the error folder. Each press of Next checks and
 * saves the current step's input at once through MainList's shared static helpers. Whatever an
 * earlier step stored therefore stays stored even if the wizard is closed before the end. The
 * static count and check methods read the stores afresh on every call and turn a null store result
 * into zero or false.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;

using SELLELOR.Applications.MainDialog.GUI;
using SELLELOR.Data.DeviceInfoData;
using SELLELOR.Data.EnvironmentData;
using SELLELOR.Data.EnvironmentData.ValueObject;

namespace SELLELOR.Applications.MainDialog.Application.SetupWizard
{
    /// <summary>
    /// Setup wizard of a first run: a monitored folder, a distribution rule, the error folder, in turn.
    /// The counts tell the tray program whether anything is configured yet.
    /// </summary>
    public partial class SetUpWizardDlg2 : Form
    {
        internal static log4net.ILog logger = log4net.LogManager.GetLogger("SELLELOR.log");
        private static ResourceManager resmgr = new ResourceManager(typeof(SetUpWizardDlg2));

        /// <summary>
        /// Step indexes must stay consecutive from zero, because ShowStep builds the resource keys
        /// IDS_STEP1 to IDS_STEP3 by adding one to them.
        /// </summary>
        private const int stepMonitoringFolder = 0;
        private const int stepDistribution = 1;
        private const int stepErrorFolder = 2;
        private int nStep = stepMonitoringFolder;

        public SetUpWizardDlg2()
        {
            InitializeComponent();
            ShowStep();
        }

        /// <summary>
        /// A new settings object is built on each call, so the count reflects the store as it is
        /// now; a null list counts as zero.
        /// </summary>
        public static int getMonitoringFolderCount()
        {
            List<MonitoringFolderValue> list = new MonitoringFolderSettings().GetMonitoringFolderList();
            return (list == null) ? 0 : list.Count;
        }

        public static int getDistributionCount()
        {
            List<DistributionSettingsValue> list = new DistributionSettings().GetDistributionSettingsList();
            return (list == null) ? 0 : list.Count;
        }

        public static int getDeviceListCount()
        {
            var list = new DeviceInfoData().GetDeviceInfoList();
            return (list == null) ? 0 : list.Count;
        }

        /// <summary>
        /// False both when no setting is stored and when the stored path is null or empty.
        /// </summary>
        public static bool errorFolderSet()
        {
            ErrorFolderSettingValue value = new ErrorFolderSettings().GetErrorFolderSettings();
            return (value != null) && !String.IsNullOrEmpty(value.ErrorFolderPath);
        }

        /// <summary>
        /// Resets the form for the step in nStep. The path box is cleared so the folder typed in
        /// step one doesn't reappear as the error folder. On the middle step the path box and
        /// Browse give way to the distribution button. On the last step Next reads as Finish; on
        /// the others it takes back the designer's own text key.
        /// </summary>
        private void ShowStep()
        {
            label_Step.Text = resmgr.GetString("IDS_STEP" + (nStep + 1));
            textBox_FolderPath.Text = "";
            textBox_FolderPath.Visible = (nStep != stepDistribution);
            button_Browse.Visible = (nStep != stepDistribution);
            button_Distribution.Visible = (nStep == stepDistribution);
            button_Next.Text = resmgr.GetString((nStep == stepErrorFolder) ? "IDS_FINISH" : "button_Next.Text");
        }

        /// <summary>
        /// Keys are looked up in MainList's resources because the refusal keys come from MainList's
        /// helpers.
        /// </summary>
        private void ShowMessage(string sKey)
        {
            MessageBox.Show(this, MainList.resmgr.GetString(sKey), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void button_Next_Click(object sender, EventArgs e)
        {
            string sError = null;
            // The distribution step has no case, so sError stays null and Next moves on whether or
            // not a rule was added.
            switch (nStep)
            {
                case stepMonitoringFolder:
                    sError = MainList.AddMonitoringFolder(textBox_FolderPath.Text, true);
                    break;
                case stepErrorFolder:
                    sError = SetErrorFolder(textBox_FolderPath.Text);
                    break;
            }
            if (sError != null)
            {
                ShowMessage(sError);
                return;
            }
            // Setting DialogResult closes the modal form, so nStep never passes the last step.
            if (nStep == stepErrorFolder)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            nStep++;
            ShowStep();
        }

        /// <summary>
        /// Saves the error folder: an existing folder that is not monitored. Returns the message key of a refusal, or null.
        /// </summary>
        private static string SetErrorFolder(string sFolderPath)
        {
            // The same emptiness and existence checks as for a monitored folder.
            string sError = MainList.CheckFolderPath(sFolderPath);
            if (sError != null)
            {
                return sError;
            }
            List<MonitoringFolderValue> list = new MonitoringFolderSettings().GetMonitoringFolderList();
            // Whole paths are compared ordinally, ignoring case, so C:\Data and c:\data count as
            // the same folder.
            if ((list != null) && list.Exists(v => String.Equals(v.FolderPath, sFolderPath, StringComparison.OrdinalIgnoreCase)))
            {
                return "IDS_PATH_DUPLICATION";
            }
            ErrorFolderSettingValue value = new ErrorFolderSettingValue();
            value.ErrorFolderPath = sFolderPath;
            if (!new ErrorFolderSettings().SetErrorFolderSettings(value))
            {
                return "IDS_SAVE_FAILED";
            }
            return null;
        }

        private void button_Browse_Click(object sender, EventArgs e)
        {
            // Cancelling the browser leaves the typed path as it was.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBox_FolderPath.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// MainList shows a warning instead of failing when the rule dialog's assembly can't be
        /// loaded.
        /// </summary>
        private void button_Distribution_Click(object sender, EventArgs e)
        {
            MainList.OpenSettingsDialog(this, MainList.sDistributionSettingsDlg);
        }
    }
}
