/*
 * Edits the distribution rules that send received files on to output folders. On load every stored
 * rule is read, output folders whose directory no longer exists are dropped, and each rule is
 * either deleted from the store, when it has no folder left and does not delete files, or saved
 * back and listed. The main grid holds one summary row per rule, and the five hashtables keyed by
 * the rule ID string hold the lists a row cannot (folders, user names, passwords, file names,
 * user-defined values). Selecting a row copies the row and those lists into the tab controls.
 * Apply validates the controls, writes the rule to the store and refreshes the row and hashtables.
 * bChangedItem records unsaved edits, and the user is asked about them before switching rows,
 * adding, deleting or closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using SELLELOR.Data.EnvironmentData;
using SELLELOR.Data.EnvironmentData.ValueObject;
using log4net;
using System.Resources;
using System.Reflection;

namespace SELLELOR.Applications.DistributionSettings.GUI
{

    public partial class DistributionSettingsDlg : Form
    {
        /// <summary>
        /// Holds the culture that a worker thread reads, so footerButtons_size_adjust can collect
        /// it after Join.
        /// </summary>
        public class State
        {
            /// <summary>
            /// Written by the worker thread and read by the caller only after Join has returned.
            /// </summary>
            public System.Globalization.CultureInfo Result
            {
                get;
                set;
            }
        }
        /// <summary>
        /// Replaces the ErrorProvider that InitializeComponent created with a
        /// MainDialog.CustomErrorProvider registered in the same components container, so the
        /// form's Dispose releases it. This must follow InitializeComponent, or the designer's
        /// assignment would overwrite it. Setting ContainerControl to the form lets the provider
        /// draw its icons on the form, and RightToLeft follows the form's mirrored layout.
        /// </summary>
        public DistributionSettingsDlg()
        {
            InitializeComponent();
            errorProvider1 = new MainDialog.CustomErrorProvider(components);
            errorProvider1.ContainerControl = this;
            errorProvider1.RightToLeft = this.RightToLeftLayout;

        }

        /// <summary>
        /// Reads CurrentCulture on a newly started thread rather than on the UI thread, then waits
        /// for that thread, so the call is synchronous. When the LCID is one of the six listed
        /// values, both footer buttons size to their text and move 4 pixels left of where
        /// distributionSettingsDlg_Load placed them: 355 becomes 351 and 437 becomes 433.
        /// </summary>
        void footerButtons_size_adjust()
        {

            // The lambda receives the State object passed to Start and stores the new thread's
            // culture in it.
            Thread newthread = new Thread((s) =>
           {
               DistributionSettingsDlg.State state = ((DistributionSettingsDlg.State)s);
               state.Result = System.Threading.Thread.CurrentThread.CurrentCulture;
           });


            DistributionSettingsDlg.State Param = new DistributionSettingsDlg.State();
            newthread.Start(Param);
            // Join blocks until the lambda has run, so Param.Result is set when it is read on the
            // next line.
            newthread.Join();
            System.Globalization.CultureInfo info = Param.Result;

            // A culture whose LCID is not in this array leaves the buttons at the size and
            // position set in Load.
            int[] njpnids = { 7, 3079, 1031, 5127, 4103, 2055 };
            bool isjpids = njpnids.Contains(info.LCID);
            if (isjpids)
            {
                buttonApplyToList.AutoSize = true;
                button_Close.AutoSize = true;


                // Both buttons keep the y position 535 used in Load; only x changes.
                buttonApplyToList.Location = new Point(351, 535);
                button_Close.Location = new Point(433, 535);
               
            }
        }
        #region Event handler
        #region Form
        /// <summary>
        /// Runs after the folder dialog closes with OK in buttonAddDistributionFolder_Click, and
        /// reads the destination, user name and password that folderDlg holds. The row is refused
        /// when the table already has 10 folders or holds the same three values. Otherwise it is
        /// appended, selected and scrolled into view, folderDlg is refreshed from it, and the rule
        /// is marked as changed.
        /// </summary>
        private void button_AddDestination_Click(object sender, EventArgs e)
        {
            try
            {
                logger.Debug("DistributionSettings : button_AddDestination_Click() was called...");
                DataRowCollection dataRows = distributionSettingsOutputDataSet1.Tables[0].Rows;

                // Ten output folders is the limit per rule. The Add button is also disabled at 10
                // by disableAddFolder, so this check covers other callers.
                if (dataRows.Count >= 10)
                {
                    MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("exc_list_max"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                foreach (DistributionSettingsOutputDataSet.DataTable1Row ldr in dataRows)
                {
                    // A duplicate needs all three fields to match, so the same destination with
                    // different credentials is accepted as a separate row.
                    if (ldr.Destination == folderDlg.Destination && ldr.UserName == folderDlg.Username && ldr.Password == folderDlg.Password)
                    {
                        logger.Error("DistributionSettings : button_AddDestination_Click : Overlap");
                        MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("exc_list_ovewrite"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // The grid is bound to this table through DataMember "DataTable1", so the new row
                // appears in the grid at once.
                distributionSettingsOutputDataSet1.DataTable1.AddDataTable1Row(folderDlg.Destination, folderDlg.Username, folderDlg.Password);
                if (dataGridView_OutputCondition.Rows.Count > 0)
                {
                    // Clears every row's selection and then selects the last row, which is the one
                    // just added, so the click handler below loads that row.
                    foreach (DataGridViewRow dr in dataGridView_OutputCondition.Rows)
                    {
                        dr.Selected = false;
                    }

                    dataGridView_OutputCondition.Rows[dataGridView_OutputCondition.Rows.Count - 1].Selected = true;
                }
                else
                {
                    folderDlg.Destination = folderDlg.Username = folderDlg.Password = "";
                }

                // Loads the selected row back into folderDlg and records its destination in
                // m_CurrentDistination, which the duplicate test in button_ApplyDestination_Click
                // uses later.
                dataGridViewOutputCondition_Click(sender, e);
                dataGridView_OutputCondition.FirstDisplayedScrollingRowIndex = dataGridView_OutputCondition.Rows.Count - 1;
                // Disables the Add folder button once the grid has reached 10 rows.
                disableAddFolder();
                bChangedItem = true;
            }
            catch (Exception ex)
            {
                logger.Error("DistributionSettings : button1_Click() : ex :" + ex.Message);
                MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_INSTALL_REASON_UNKNOWN"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enables the output grid's context menu item only while at least one output row is
        /// selected.
        /// </summary>
        private void mouseClick_dataGridView2(object sender, MouseEventArgs e)
        {
            if (dataGridView_OutputCondition.SelectedRows.Count <= 0)
            {
                fToolStripMenuItem.Enabled = false;
                return;
            }
            else
            {
                fToolStripMenuItem.Enabled = true;
            }
        }
        /// <summary>
        /// Shared by several handlers to hold the last answer to the save-changes prompt.
        /// </summary>
        DialogResult result = DialogResult.None;
        /// <summary>
        /// Starts a new rule. If there are unsaved edits, OK in the prompt discards them (nothing
        /// is saved) and Cancel aborts. The handler then clears the selection, enables the editors,
        /// chooses the lowest ID from 1 to 10 that is not a key of m_hashOutputconditionList, and
        /// resets every control to its default. For example, with rules 1, 2 and 4 present the new
        /// rule gets ID 3.
        /// </summary>
        private void button_AddDistribution_Click(object sender, EventArgs e)
        {
            try
            {
                if (bChangedItem == true)
                {
                    // OK here continues without saving, so the pending edits are lost once
                    // toUIdefault runs.
                    result = MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_SAVE_LIST_CHANGE_OK"), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                    // Brings the user back to the first tab, where the display name is entered.
                    tabControl_Condition.SelectedTab = tabPage_Input;
                    bChangedItem = false;
                }

                logger.Debug("DistributionSettings : button_AddDistribution_Click() called...");

                // ClearSelection raises SelectionChanged, whose handler calls all_Disable when no
                // row is selected; all_Enable on the next line turns the tab control and Apply
                // back on for the new rule.
                dataGridView_DistributionMain.ClearSelection();

                all_Enable();

                textBox_DistinationID.Text = "";
                // Empties the output folder table so the new rule starts with no destinations.
                distributionSettingsOutputDataSet1.Clear();

                // IDs are stored as strings in the hashtables, so the candidate number is
                // converted before the lookup. The first free number wins and the loop stops.
                for (int i = 1; i <= 10; i++)
                {
                    if (!m_hashOutputconditionList.Contains((i).ToString()))
                    {
                        textBox_DistinationID.Text = i.ToString();
                        break;
                    }
                   
                }

                // The text stays empty when all ten IDs are taken. The row count is tested as
                // well, so 10 listed rules also block adding.
                if (textBox_DistinationID.Text.Equals("") || distrubutionSettingsDataSet.DataTable1.Rows.Count >= 10)
                {
                    MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("exc_list_max"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Resets all condition controls, then focuses the display name so typing can start
                // at once.
                toUIdefault();
                textBox_DisplayName.Select();
                // Resetting the controls raises their change handlers, which set bChangedItem; it
                // is cleared afterwards so an untouched new rule does not count as edited.
                bChangedItem = false;
            }
            catch (Exception ex)
            {
                logger.Error("DistributionSettings : button_AddDistribution_Click() : ex :" + ex.Message);
                MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_INSTALL_REASON_UNKNOWN"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Puts every editor into the state of a new, empty rule: texts cleared, action combo at
        /// its first item, both lists and the output table cleared, all filter checkboxes off with
        /// their controls disabled, the attached-information box on, and the date pickers back to
        /// the values captured at load. folderDlg's three fields are cleared too. Many of these
        /// assignments raise change handlers that set bChangedItem, so callers reset that flag
        /// afterwards.
        /// </summary>
        private void toUIdefault()
        {
            logger.Info("DistributionSettings : toUIdefault() called...");
            // A chained assignment: every target on the line, including folderDlg's three fields,
            // receives the empty string.
            textBox_DisplayName.Text = folderDlg.Destination = folderDlg.Username = folderDlg.Password = textBox_Receiving_folder_ID.Text = textBoxExtension.Text = textBoxHostName.Text = textBox_Receiving_folder_ID.Text = textBoxExtension.Text = textBoxUserName.Text = textBoxHostName.Text = "";
            // If the index really changes, comboBox_Actions_SelectedIndexChanged runs and
            // re-enables the folder controls for the default action.
            comboBox_Actions.SelectedIndex = 0;

            listBoxFileName.Items.Clear();
            listBoxUserDefined.Items.Clear();
            distributionSettingsOutputDataSet1.Clear();

            // One chained assignment sets every listed Checked and Enabled property to false, so
            // each filter is both unchecked and locked.
            checkBox_Receiving_folder_ID.Checked = checkBox_File_name.Checked = checkBox_User_name.Checked = checkBox_Host_name.Checked = checkBox_User_defined.Checked = checkBox_Date.Checked =
            checkBox_Receiving_folder_ID.Checked = checkBox_Extension.Checked = checkBox_File_name.Checked = checkBox_User_name.Checked = checkBox_Host_name.Checked = checkBox_User_defined.Checked =
            checkBox_Date.Checked = textBox_Receiving_folder_ID.Enabled = textBoxExtension.Enabled = buttonAddFileName.Enabled = buttonEditFileName.Enabled = listBoxFileName.Enabled =
            buttonDeleteFileName.Enabled = textBoxHostName.Enabled = textBoxUserName.Enabled = buttonAddUserDefined.Enabled = buttonEditUserDefined.Enabled = listBoxUserDefined.Enabled =
            button_UserDefined_Delete.Enabled = false;

            // With no output row selected, editing or deleting a folder has nothing to work on.
            buttonEditDistributionFolder.Enabled = button_DeleteDestination.Enabled = false;

            // The attached information file option defaults to on for a new rule, which matches
            // the designer's initial state.
            checkBox_AttachedInformationfile.Checked = true;

            checkBox_Daily.Checked = false;
            // checkBox_Date was just unchecked, so date_Disable turns all date and time controls
            // off.
            date_Disable();

            // m_CurrentDate is today at midnight and m_CurrentTime the moment of load, both
            // captured in distributionSettingsDlg_Load.
            dateTime_Start_Date.Value = dateTime_End_Date.Value = m_CurrentDate;
            dateTime_Start_Time.Value = dateTime_End_Time.Value = m_CurrentTime;
            clearErrorIcons();
        }
        /// <summary>
        /// Passing an empty string to SetError removes the icon, so every control that a validator
        /// can flag is cleared here. Called on each main grid selection change and on reset.
        /// </summary>
        private void clearErrorIcons()
        {
            this.errorProvider1.SetError(textBox_Receiving_folder_ID, "");
            this.errorProvider1.SetError(textBoxExtension, "");
            this.errorProvider1.SetError(listBoxFileName, "");
            this.errorProvider1.SetError(textBoxUserName, "");
            this.errorProvider1.SetError(textBoxHostName, "");
            this.errorProvider1.SetError(listBoxUserDefined, "");
            this.errorProvider1.SetError(label_Start_Date, "");
            this.errorProvider1.SetError(dateTime_Start_Time, "");
            this.errorProvider1.SetError(dateTime_Start_Date, "");
            this.errorProvider1.SetError(label_End_Date, "");
            this.errorProvider1.SetError(dateTime_End_Time, "");
            this.errorProvider1.SetError(dateTime_End_Date, "");
            this.errorProvider1.SetError(labelFilter, "");
            this.errorProvider1.SetError(labelDistributionFolder, "");
            this.errorProvider1.SetError(textBox_DisplayName, "");
        }

        /// <summary>
        /// Deletes the selected rules, from the Delete button or from the main grid's context menu.
        /// Unsaved edits are discarded on OK and the deletion goes on, or Cancel aborts. After a
        /// Yes/No confirmation, each selected rule is deleted from the store by ID, and on success
        /// its dataset row and hashtable entries are removed. Afterwards the first remaining rule
        /// is selected, or the editors are reset and disabled when none is left.
        /// </summary>
        private void button_DeleteDistribution_Click(object sender, EventArgs e)
        {
            try
            {
                logger.Debug("DistributionSettings : button_DeleteDistibution_Click() called...");

                if (bChangedItem == true)
                {
                    result = MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_SAVE_LIST_CHANGE_OK"), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                    bChangedItem = false;
                    // Clearing and reselecting the row with bChangedItem already false makes
                    // SelectionChanged reload the row from the grid, which throws away the edits
                    // shown in the controls. Only SelectedRows[0] stays selected.
                    int temp = dataGridView_DistributionMain.SelectedRows[0].Index;
                    dataGridView_DistributionMain.ClearSelection();
                    dataGridView_DistributionMain.Rows[temp].Selected = true;
                }

                // The grid uses full-row selection, so nothing selected means there is no rule to
                // delete.
                if (dataGridView_DistributionMain.SelectedRows.Count <= 0)
                {
                    MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_SELECT_ITEMS"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_REMOVE_SURE_ITEM"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
                // bformClosing is set by DistributionSettingsDlg_FormClosing once closing is
                // allowed, and then no deletion is made.
                if (bformClosing)
                {
                    return;
                }
                foreach (DataGridViewRow dataGridViewRow in dataGridView_DistributionMain.SelectedRows)
                {
                    // Cell 0 is the DistributionID column, and its value is the only key the store
                    // needs for deletion.
                    int iDistributionID = Convert.ToInt32(dataGridViewRow.Cells[0].Value);
                    SELLELOR.Data.EnvironmentData.DistributionSettings distributionSettings = new SELLELOR.Data.EnvironmentData.DistributionSettings();
                    DistributionSettingsValue distributionSettingsValue = new DistributionSettingsValue();
                    distributionSettingsValue.DistributionID = iDistributionID;

                    // The value object carries only the ID; every other field keeps its default.
                    if (distributionSettings.DeleteDistributionSettings(distributionSettingsValue) == true)
                    {
                        DataRowCollection dataRows = distrubutionSettingsDataSet.Tables[0].Rows;
                        // Scans the bound table for the row with the same ID. Delete marks it
                        // removed, so the bound grid stops showing it, and the loop ends at the
                        // first match.
                        foreach (DistrubutionSettingsDataSet.DataTable1Row ldr in dataRows)
                        {
                            if (ldr.DistributionID == iDistributionID)
                            {
                                ldr.Delete();
                                break;
                            }
                        }

                        // Removing the lists frees the ID, so the next
                        // button_AddDistribution_Click search can hand it out again.
                        m_hashFileName.Remove(iDistributionID.ToString());
                        m_hashUserName.Remove(iDistributionID.ToString());
                        m_hashPassword.Remove(iDistributionID.ToString());
                        m_hashOutputconditionList.Remove(iDistributionID.ToString());
                        m_UserDefined.Remove(iDistributionID.ToString());
                    }
                    else
                    {
                        // A failed store call leaves the row and its lists in place and reports
                        // the error; the loop goes on with the next selected row.
                        logger.Error("DistributionSettings : button_DeleteDistibution_Click(): settings.UpdateDistributionSettings()");
                        MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("exc_cannot_access_data"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // Selecting row 0 raises SelectionChanged, which reloads the editors for that
                // rule.
                dataGridView_DistributionMain.ClearSelection();
                if (dataGridView_DistributionMain.Rows.Count > 0)
                {
                    dataGridView_DistributionMain.Rows[0].Selected = true;
                }
                else
                {
                    // With no rules left, the editors are reset, locked and marked as unchanged.
                    toUIdefault();
                    all_Disable();
                    bChangedItem = false;
                }
                // Reloads the editors from the selected row, or just disables the context item
                // when no row is selected.
                dataGridViewDistirivutionMain_Click(sender, e);
                // Re-enables Add Distribution when deletion brought the count under 10.
                disableNewButton();
            }
            catch (Exception ex)
            {
                logger.Error("DistributionSettings : button_DeleteDistibution_Click() : ex :" + ex.Message);
                MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_INSTALL_REASON_UNKNOWN"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets every date control's Enabled state to checkBox_Date.Checked, so they are disabled
        /// only while the Date filter is off; checkBox_Date itself is not touched.
        /// </summary>
        void date_Disable()
        {
            label_Start_Date.Enabled = dateTime_End_Date.Enabled = dateTime_End_Time.Enabled = dateTime_Start_Date.Enabled = dateTime_Start_Time.Enabled = label_End_Date.Enabled = checkBox_Daily.Enabled = checkBox_Date.Checked;
        }

        /// <summary>
        /// Same as date_Disable, but first enables checkBox_Date itself so the user can turn the
        /// Date filter on.
        /// </summary>
        void date_Enable()
        {
            checkBox_Date.Enabled = true;
            label_Start_Date.Enabled = dateTime_End_Date.Enabled = dateTime_End_Time.Enabled = dateTime_Start_Date.Enabled = dateTime_Start_Time.Enabled = label_End_Date.Enabled = checkBox_Daily.Enabled = checkBox_Date.Checked;

        }

        /// <summary>
        /// Locks the tab control and Apply and clears the ID, display name and folder ID texts. The
        /// output folder table is cleared only when no single rule is selected (no rows, no
        /// selection, or several selected), so a single selected rule keeps its folder list.
        /// bChangedItem is reset because clearing the texts raises TextChanged handlers that set
        /// it.
        /// </summary>
        void all_Disable()
        {
            tabControl_Condition.Enabled = buttonApplyToList.Enabled = false;
            textBox_DisplayName.Text = textBox_DistinationID.Text = textBox_Receiving_folder_ID.Text = "";

            if (dataGridView_DistributionMain.RowCount < 1 || dataGridView_DistributionMain.SelectedRows.Count < 1 || dataGridView_DistributionMain.SelectedRows.Count > 1)
            {
                distributionSettingsOutputDataSet1.DataTable1.Clear();
            }

            bChangedItem = false;
        }

        /// <summary>
        /// Unlocks the condition tabs and Apply; it changes no values.
        /// </summary>
        void all_Enable()
        {
            tabControl_Condition.Enabled = buttonApplyToList.Enabled = true;
        }

        /// <summary>
        /// Loads all rules once when the form opens. It captures today's date and time, fixes sizes
        /// and footer positions, reads the rule list from the store, rebuilds the grid and
        /// hashtables while removing missing destinations and rules left empty, creates the file
        /// name and user-defined dialogs, and selects the first rule. Any exception is logged and
        /// reported with one generic message.
        /// </summary>
        private void distributionSettingsDlg_Load(object sender, EventArgs e)
        {

            try
            {
                // While firstLoad is true, the Ctrl+click prompts in the SelectionChanged and
                // Click handlers are suppressed, so filling the grid asks nothing.
                firstLoad = true;
                logger.Debug("DistributionSettings : DistributionSettingsDlg_Load() called...");
                // Editors stay locked until a rule is selected at the end of the load.
                all_Disable();
                // Today gives a midnight value; Now keeps the current time for the time pickers.
                m_CurrentDate = System.DateTime.Today;
                m_CurrentTime = System.DateTime.Now;
                dateTime_Start_Date.Value = dateTime_End_Date.Value = m_CurrentDate;
                dateTime_Start_Time.Value = dateTime_End_Time.Value = m_CurrentTime;

                // The sizes repeat the designer's minimum and maximum sizes, so the grids stay
                // fixed.
                dataGridView_DistributionMain.Size = new Size(509, 145);
                dataGridView_OutputCondition.Size = new Size(383, 175);
                // Default footer positions; footerButtons_size_adjust may move both 4 pixels left,
                // and a right-to-left layout replaces them with the left-edge positions below.
                buttonApplyToList.Location = new Point(355, 535);
                button_Close.Location = new Point(437, 535);

                footerButtons_size_adjust();
                if (RightToLeftLayout)
                {
                    buttonApplyToList.Location = new Point(82, 535);
                    button_Close.Location = new Point(0, 535);
                }
                SELLELOR.Data.EnvironmentData.DistributionSettings distsettings = new SELLELOR.Data.EnvironmentData.DistributionSettings();
                List<DistributionSettingsValue> distributionSettings = new List<DistributionSettingsValue>();

                // IDS_ALL is the grid text that means no monitoring-folder-ID filter.
                string sFileList = DistributionSettingsDlg.resmgr.GetString("IDS_ALL");
               
                // Returns null when no list is available, and that case skips the loading block
                // below.
                distributionSettings = distsettings.GetDistributionSettingsList();
                
                // Places the error icons at the bottom-left of each validated control.
                errorProvider1.SetIconAlignment(textBox_Receiving_folder_ID, ErrorIconAlignment.BottomLeft);
                errorProvider1.SetIconAlignment(textBoxExtension, ErrorIconAlignment.BottomLeft);
                errorProvider1.SetIconAlignment(listBoxFileName, ErrorIconAlignment.BottomLeft);
                errorProvider1.SetIconAlignment(textBoxUserName, ErrorIconAlignment.BottomLeft);
                errorProvider1.SetIconAlignment(textBoxHostName, ErrorIconAlignment.BottomLeft);
                errorProvider1.SetIconAlignment(listBoxUserDefined, ErrorIconAlignment.BottomLeft);
                errorProvider1.SetIconAlignment(label_Start_Date, ErrorIconAlignment.BottomLeft);
                errorProvider1.SetIconAlignment(dateTime_Start_Time, ErrorIconAlignment.BottomLeft);
                errorProvider1.SetIconAlignment(dateTime_Start_Date, ErrorIconAlignment.BottomLeft);
                errorProvider1.SetIconAlignment(label_End_Date, ErrorIconAlignment.BottomLeft);
                errorProvider1.SetIconAlignment(dateTime_End_Time, ErrorIconAlignment.BottomLeft);
                errorProvider1.SetIconAlignment(dateTime_End_Date, ErrorIconAlignment.BottomLeft);

                //load the value from datasource.
                if (distributionSettings != null)
                {
                    // Clears the summary table before refilling it, so the grid holds only what
                    // the store returned.
                    all_Enable();
                    distrubutionSettingsDataSet.DataTable1.Clear();

                    // Each stored rule is flattened into one grid row plus five lists held in the
                    // hashtables.
                    foreach (DistributionSettingsValue distsettingValue in distributionSettings)
                    {
                        List<string> lstExtfoldernames = new List<string>();
                        List<string> lstExtusernames = new List<string>();
                        List<string> lstExtpassword = new List<string>();
                        List<string> lstFileName = new List<string>();
                        List<string> lstUserDefinedValue = new List<string>();
                        string sExtensionValue = string.Empty;
                        string sUserNameValue = string.Empty;
                        string sHostNameValue = string.Empty;
                        bool bOnlyTime = false;
                        bool bIsDate = false;
                        // Without a Date condition, both ends default to today at midnight.
                        DateTime overallStartDateTimeValue = m_CurrentDate;
                        DateTime overallEndDateTimeValue = m_CurrentDate;
                        // Reset for every rule, so a rule without a MonitoringFolderID condition shows
                        // the IDS_ALL text.
                        sFileList = DistributionSettingsDlg.resmgr.GetString("IDS_ALL");

                        // FileName and UserDefined conditions accumulate into lists. For the other types,
                        // a later condition of the same type replaces an earlier one.
                        foreach (DistributionSettingsValue.InputCondition cond in distsettingValue.InputConditionList)
                        {

                            switch (cond.conditionType)
                            {
                                case DistributionSettingsValue.ConditionType.MonitoringFolderID:
                                    sFileList = cond.sValue;
                                    break;
                                case DistributionSettingsValue.ConditionType.FileName:
                                    lstFileName.Add(cond.sValue);
                                    break;
                                case DistributionSettingsValue.ConditionType.Extension:
                                    sExtensionValue = cond.sValue;
                                    break;
                                case DistributionSettingsValue.ConditionType.UserDefined:
                                    lstUserDefinedValue.Add(cond.sValue);
                                    break;
                                case DistributionSettingsValue.ConditionType.UserName:
                                    sUserNameValue = cond.sValue;
                                    break;
                                case DistributionSettingsValue.ConditionType.SourceMFP:
                                    sHostNameValue = cond.sValue;
                                    break;
                                case DistributionSettingsValue.ConditionType.Date:
                                    bOnlyTime = cond.bOnlyTime;  // true if checkebox daily is true
                                    bIsDate = true;
                                    overallStartDateTimeValue = cond.startDateTime;
                                    overallEndDateTimeValue = cond.endDateTime;
                                    break;
                            }
                        }

                        // DeleteFile takes precedence over OverWrite. The chosen resource text
                        // goes into grid column 2, and dataGridViewDistirivutionMain_Click maps it
                        // back to a combo index by comparing it with the same three strings.
                        string sOverWrite;
                        if (distsettingValue.DeleteFile == true)
                        {
                            sOverWrite = DistributionSettingsDlg.resmgr.GetString("IDS_DELETE");
                        }
                        else if (distsettingValue.OverWrite == true)
                        {
                            sOverWrite = DistributionSettingsDlg.resmgr.GetString("IDS_OVERWRITE");
                        }
                        else
                        {
                            sOverWrite = DistributionSettingsDlg.resmgr.GetString("IDS_DEFAULT");
                        }
                        // count records how many destinations still exist. Only the first existing
                        // one is added to the output table here; the table is rebuilt from the
                        // hashtables whenever a rule is selected.
                        int count = 0;
                        List<DistributionSettingsValue.OutputCondition> lstInvalidCondition = new List<DistributionSettingsValue.OutputCondition>();
                        // The output table is cleared for each rule, so it never mixes folders of
                        // two rules.
                        distributionSettingsOutputDataSet1.DataTable1.Clear();
                        foreach (DistributionSettingsValue.OutputCondition cond in distsettingValue.OutputConditionList)
                        {
                            // Destinations whose directory is not found are collected for removal;
                            // Directory.Exists also returns false for a null or empty path.
                            if (Directory.Exists(cond.sDestination))
                            {
                                lstExtfoldernames.Add(cond.sDestination);
                                // A null user name or password is stored as an empty string, so
                                // the three lists keep the same length and can be indexed together
                                // later.
                                if (cond.sUserName != null)
                                {
                                    lstExtusernames.Add(cond.sUserName);
                                }
                                else
                                {
                                    lstExtusernames.Add(string.Empty);
                                }
                                if (cond.sPassword != null)
                                {
                                    lstExtpassword.Add(cond.sPassword);
                                }
                                else
                                {
                                    lstExtpassword.Add(string.Empty);
                                }
                                if (count == 0)
                                {
                                    distributionSettingsOutputDataSet1.DataTable1.AddDataTable1Row(lstExtfoldernames[count], lstExtusernames[count], lstExtpassword[count]);
                                }
                                count++;
                            }
                            else
                            {
                                lstInvalidCondition.Add(cond);
                            }
                        }
                        // Removal happens after the loop, because changing OutputConditionList
                        // while it is being enumerated would throw.
                        foreach (DistributionSettingsValue.OutputCondition cond in lstInvalidCondition)
                        {
                            distsettingValue.OutputConditionList.Remove(cond);

                        }

                        // A rule with no existing destination is deleted unless its action is to
                        // delete files, which needs no destination. For example, a Default rule
                        // whose two folders are both missing is removed from the store and never
                        // listed, while the same rule with the Delete action is kept.
                        if (count <= 0 && distsettingValue.DeleteFile == false)
                        {
                            if (!distsettings.DeleteDistributionSettings(distsettingValue))
                            {
                                logger.Error("DistributionSettings : DistributionSettingsDlg_Load : DeleteDistributionSettings ERROR");
                            }
                        }
                        else
                        {
                            // Writes the rule back with the missing destinations removed.
                            if (!distsettings.UpdateDistributionSettings(distsettingValue))
                            {
                                logger.Error("DistributionSettings : DistributionSettingsDlg_Load : UpdateDistributionSettings ERROR = " + distsettingValue.DistributionID.ToString());
                                // The rule is still listed below, so the remaining rules, the
                                // grid selection and the input-dialog setup all proceed.
                            }

                            // All five lists are keyed by the rule ID as a string. Hashtable.Add
                            // throws ArgumentException if the ID is already a key, and that ends
                            // the load in the catch block.
                            m_hashUserName.Add(distsettingValue.DistributionID.ToString(), lstExtusernames);
                            m_hashPassword.Add(distsettingValue.DistributionID.ToString(), lstExtpassword);
                            m_hashOutputconditionList.Add(distsettingValue.DistributionID.ToString(), lstExtfoldernames);
                            m_hashFileName.Add(distsettingValue.DistributionID.ToString(), lstFileName);
                            m_UserDefined.Add(distsettingValue.DistributionID.ToString(), lstUserDefinedValue);

                            // The thirteen values follow the main grid's column order: ID, name,
                            // action text, folder ID or IDS_ALL, attach flag, overwrite flag,
                            // extension, user name, host name, start, end, daily, date.
                            distrubutionSettingsDataSet.DataTable1.AddDataTable1Row(distsettingValue.DistributionID, distsettingValue.DisplayName, sOverWrite, sFileList, distsettingValue.AttachInfoFile, distsettingValue.OverWrite, sExtensionValue,
                            sUserNameValue, sHostNameValue, overallStartDateTimeValue, overallEndDateTimeValue, bOnlyTime, bIsDate);

                        }
                    }
                }

                // The dialogs are built from the list boxes as they are at this point; the add and
                // edit handlers assign fresh lists before each use.
                filenameDlg = new FileNameDlg(Filenames);
                userDefinedDlg = new UserDefinedDlg(UserDefinedValues);

                // Selecting row 0 raises SelectionChanged; with no rows the editors and the Delete
                // button are disabled.
                if (dataGridView_DistributionMain.Rows.Count > 0)
                {
                    dataGridView_DistributionMain.Rows[0].Selected = true;
                }
                else
                {
                    all_Disable();
                    button_DeleteDistibution.Enabled = false;
                }
                // Called directly so the editors and the context item match the selection even if
                // SelectionChanged did not reload them.
                dataGridViewDistirivutionMain_Click(sender, e);
                disableNewButton();
                // Loading raised many change handlers, so the flag is cleared and firstLoad ends
                // the suppression of prompts.
                bChangedItem = false;
                firstLoad = false;
            }
            catch (Exception ex)
            {
                logger.Error("DistributionSettings : DistributionSettingsDlg_Load() : ex :" + ex.Message);
                MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_INSTALL_REASON_UNKNOWN"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Returns a new list of the file name list box's string items, which is handed to
        /// filenameDlg as the values that already exist.
        /// </summary>
        public List<string> Filenames
        {           
            get
            {
                
                return (from string item in (listBoxFileName.Items.OfType<string>()) select item).ToList(); ;
            }
        }

        /// <summary>
        /// Same as Filenames, for the user-defined values list box and userDefinedDlg.
        /// </summary>
        public List<string> UserDefinedValues
        {    
            get
            {

                return (from string item in (listBoxUserDefined.Items.OfType<string>()) select item).ToList(); ;
            }
        }

        /// <summary>
        /// Builds the upper-cased destination of every output grid row (cell 1) and gives it to
        /// FolderDlg before adding or editing. The upper-casing lets those paths be compared
        /// without regard to case.
        /// </summary>
        public List<string> FolderListValues
        {
            get
            {
                List<string> folderListValues = new List<string>();

                foreach (DataGridViewRow s in dataGridView_OutputCondition.Rows)
                {
                    folderListValues.Add(s.Cells[1].Value.ToString().ToUpper());
                }
                return folderListValues;
            }
        }

        /// <summary>
        /// When any of the six non-date filters is checked, date_Disable is called, which only sets
        /// the date controls to follow checkBox_Date. Otherwise date_Enable also makes
        /// checkBox_Date itself enabled.
        /// </summary>
        private void radioButton_FolderID_CheckedChanged(object sender, EventArgs e)
        {
            if ((checkBox_Receiving_folder_ID.Checked == true) || (checkBox_Extension.Checked == true) || (checkBox_File_name.Checked == true) || (checkBox_User_defined.Checked == true) || (checkBox_User_name.Checked == true) || (checkBox_Host_name.Checked == true))
            {
                date_Disable();
            }
            else
            {
                date_Enable();
            }
        }

        /// <summary>
        /// Same test and result as radioButton_FolderID_CheckedChanged.
        /// </summary>
        private void radioButton_extention_CheckedChanged(object sender, EventArgs e)
        {
            if ((checkBox_Receiving_folder_ID.Checked == true) || (checkBox_Extension.Checked == true) || (checkBox_File_name.Checked == true) || (checkBox_User_defined.Checked == true) || (checkBox_User_name.Checked == true) || (checkBox_Host_name.Checked == true))
            {
                date_Disable();
            }
            else
            {
                date_Enable();
            }
        }

        /// <summary>
        /// Same test and result as radioButton_FolderID_CheckedChanged.
        /// </summary>
        private void radioButton_FileName_CheckedChanged(object sender, EventArgs e)
        {
            if ((checkBox_Receiving_folder_ID.Checked == true) || (checkBox_Extension.Checked == true) || (checkBox_File_name.Checked == true) || (checkBox_User_defined.Checked == true) || (checkBox_User_name.Checked == true) || (checkBox_Host_name.Checked == true))
            {
                date_Disable();
            }
            else
            {
                date_Enable();
            }
        }

        /// <summary>
        /// Same test and result as radioButton_FolderID_CheckedChanged.
        /// </summary>
        private void radioButton_UserDefined_CheckedChanged(object sender, EventArgs e)
        {
            if ((checkBox_Receiving_folder_ID.Checked == true) || (checkBox_Extension.Checked == true) || (checkBox_File_name.Checked == true) || (checkBox_User_defined.Checked == true) || (checkBox_User_name.Checked == true) || (checkBox_Host_name.Checked == true))
            {
                date_Disable();
            }
            else
            {
                date_Enable();
            }
        }

        /// <summary>
        /// Same test and result as radioButton_FolderID_CheckedChanged.
        /// </summary>
        private void radioButton_UserName_CheckedChanged(object sender, EventArgs e)
        {
            if ((checkBox_Receiving_folder_ID.Checked == true) || (checkBox_Extension.Checked == true) || (checkBox_File_name.Checked == true) || (checkBox_User_defined.Checked == true) || (checkBox_User_name.Checked == true) || (checkBox_Host_name.Checked == true))
            {
                date_Disable();
            }
            else
            {
                date_Enable();
            }
        }

        /// <summary>
        /// Same test and result as radioButton_FolderID_CheckedChanged.
        /// </summary>
        private void radioButton_SourceMFP_CheckedChanged(object sender, EventArgs e)
        {
            if ((checkBox_Receiving_folder_ID.Checked == true) || (checkBox_Extension.Checked == true) || (checkBox_File_name.Checked == true) || (checkBox_User_defined.Checked == true) || (checkBox_User_name.Checked == true) || (checkBox_Host_name.Checked == true))
            {
                date_Disable();
            }
            else
            {
                date_Enable();
            }
        }

        /// <summary>
        /// Enables the date controls when the Date filter is on. Daily then locks the two date-part
        /// pickers, so only the time pickers stay editable.
        /// </summary>
        private void radioButton_DateTime_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_Date.Checked)
            {
                date_Enable();
            }

            if (checkBox_Daily.Checked)
            {
                dateTime_Start_Date.Enabled = dateTime_End_Date.Enabled = false;
            }
            else
            {
                dateTime_Start_Date.Enabled = dateTime_End_Date.Enabled = true;
            }
        }

        /// <summary>
        /// The date-part pickers are editable only when Date is on and Daily is off; the time
        /// pickers are not touched here. For example, Date on and Daily on leaves only the start
        /// and end times editable.
        /// </summary>
        private void checkBox_Daily_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_Daily.Checked || !checkBox_Date.Checked)
            {
                dateTime_Start_Date.Enabled = dateTime_End_Date.Enabled = false;
            }
            else
            {
                dateTime_Start_Date.Enabled = dateTime_End_Date.Enabled = true;
            }
            bChangedItem = true;
        }
        #region Button

        /// <summary>
        /// Saves the rule in the editors. Every validator is run, even after one fails, so all
        /// error icons show at once. When all pass, a DistributionSettingsValue is built from the
        /// controls and the output table. It is updated in the store if its ID is already listed,
        /// or added otherwise, and on success the hashtables and the grid row are refreshed.
        /// bErrorSettings reports the outcome to DistributionSettingsDlg_FormClosing.
        /// </summary>
        private void button_ApplyToList_Click(object sender, EventArgs e)
        {

            try
            {
                logger.Debug("DistributionSettings : button_ApplyToList_Click() called...");
                // Start values for the grid texts: the default action and no folder-ID filter.
                string sOption = DistributionSettingsDlg.resmgr.GetString("IDS_DEFAULT");
                string sIDValue = DistributionSettingsDlg.resmgr.GetString("IDS_ALL");
                bool bAttachInfoFile;
                bool bIsError = false;
                // Without a Date filter, both ends stay today at midnight, and that value is
                // stored in the grid row.
                DateTime startDate = m_CurrentDate;
                DateTime endDate = m_CurrentDate;

                List<string> lstFileName = new List<string>();
                List<string> lstUserDefinedValue = new List<string>();

                SELLELOR.Data.EnvironmentData.DistributionSettings distsettings = new SELLELOR.Data.EnvironmentData.DistributionSettings();
                DistributionSettingsValue distsettingValue = new DistributionSettingsValue();
                DistributionSettingsValue.InputCondition inpVal = new DistributionSettingsValue.InputCondition();
                List<DistributionSettingsValue.InputCondition> lstInputVal = new List<DistributionSettingsValue.InputCondition>();
                DistributionSettingsValue.OutputCondition outputfolderVal = new DistributionSettingsValue.OutputCondition();
                List<DistributionSettingsValue.OutputCondition> OutputConditionList = new List<DistributionSettingsValue.OutputCondition>();

                // At least one filter must be chosen; otherwise an icon appears on labelFilter and
                // tab 1 is shown.
                if (!checkBox_Receiving_folder_ID.Checked && !checkBox_Extension.Checked && !checkBox_User_name.Checked && !checkBox_Host_name.Checked && !checkBox_Date.Checked && !checkBox_File_name.Checked && !checkBox_User_defined.Checked)
                {
                    this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                    this.errorProvider1.SetError(labelFilter, DistributionSettingsDlg.resmgr.GetString("exc_required_item"));
                    tabControl_Condition.SelectedIndex = 1;
                    bIsError = true;
                }
                else
                {
                    this.errorProvider1.SetError(labelFilter, "");
                    bErrorSettings = false;
                }

                // A destination folder is required unless the action at index 1 (delete) is
                // chosen.
                if (dataGridView_OutputCondition.RowCount <= 0 && comboBox_Actions.SelectedIndex != 1)
                {
                    this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                    this.errorProvider1.SetError(labelDistributionFolder, DistributionSettingsDlg.resmgr.GetString("exc_required_item"));
                    tabControl_Condition.SelectedIndex = 0;
                    bIsError = true;
                }
                else
                {
                    this.errorProvider1.SetError(labelDistributionFolder, "");
                    bErrorSettings = false;
                }

                // Each check clears its own icon first and may set it again. Because every check
                // runs, the last failing check decides the visible tab. For example, an empty
                // extension (tab 1) plus an empty host name (tab 2) leaves tab 2 shown.
                if (!textBox_Receiving_folder_ID_Check())
                {
                    bIsError = true;
                }
                if (!textBox_Extension_Check())
                {
                    bIsError = true;
                }
                if (!listBox_FileName_checked())
                {
                    bIsError = true;
                }
                if (!checkBox_User_name_checked())
                {
                    bIsError = true;
                }
                if (!textBox_Host_name_checked())
                {
                    bIsError = true;
                }
                if (!listBox_Userdefined_checked())
                {
                    bIsError = true;
                }

                if (!date_checked())
                {
                    bIsError = true;
                }
                // Any failure stops the save here; bErrorSettings lets FormClosing keep the form
                // open.
                if (bIsError == true)
                {
                    bErrorSettings = true;
                    return;
                }

                // All validations passed, so every error icon is removed before saving.
                this.errorProvider1.SetError(textBox_DisplayName, "");
                this.errorProvider1.SetError(labelFilter, "");
                this.errorProvider1.SetError(labelDistributionFolder, "");
                this.errorProvider1.SetError(textBox_Receiving_folder_ID, "");
                this.errorProvider1.SetError(textBoxExtension, "");
                this.errorProvider1.SetError(listBoxFileName, "");
                this.errorProvider1.SetError(textBoxUserName, "");
                this.errorProvider1.SetError(textBoxHostName, "");
                this.errorProvider1.SetError(listBoxUserDefined, "");
                this.errorProvider1.SetError(label_Start_Date, "");
                this.errorProvider1.SetError(dateTime_Start_Time, "");
                this.errorProvider1.SetError(dateTime_Start_Date, "");
                this.errorProvider1.SetError(label_End_Date, "");
                this.errorProvider1.SetError(dateTime_End_Time, "");
                this.errorProvider1.SetError(dateTime_End_Date, "");


                // The grid shows the folder ID when that filter is on, and the IDS_ALL text
                // otherwise.
                if (checkBox_Receiving_folder_ID.Checked == true)
                {
                    sIDValue = textBox_Receiving_folder_ID.Text;
                }
                else
                {
                    sIDValue = DistributionSettingsDlg.resmgr.GetString("IDS_ALL");
                }
                // Combo index mapping: 0 is the default action, 1 deletes the file, and 2
                // overwrites. That makes DeleteFile and OverWrite mutually exclusive, and sOption
                // gets the matching grid text.
                if (comboBox_Actions.SelectedIndex == 1)
                {
                    sOption = DistributionSettingsDlg.resmgr.GetString("IDS_DELETE");
                    distsettingValue.DeleteFile = true;
                }
                else
                {
                    distsettingValue.DeleteFile = false;
                }
                bAttachInfoFile = checkBox_AttachedInformationfile.Checked;
                if (comboBox_Actions.SelectedIndex == 2)
                {
                    sOption = DistributionSettingsDlg.resmgr.GetString("IDS_OVERWRITE");
                    distsettingValue.OverWrite = true;
                }
                else
                {
                    distsettingValue.OverWrite = false;
                }

                distsettingValue.DisplayName = textBox_DisplayName.Text;
                // The ID comes from the selected row or from the free number that
                // button_AddDistribution_Click chose.
                distsettingValue.DistributionID = Convert.ToInt32(textBox_DistinationID.Text);
                bAttachInfoFile = distsettingValue.AttachInfoFile = checkBox_AttachedInformationfile.Checked;

                inpVal = new DistributionSettingsValue.InputCondition();

                // Each checked filter adds one InputCondition of its type with the control's text
                // as its value.
                if (checkBox_Receiving_folder_ID.Checked == true)
                {
                    inpVal.conditionType = DistributionSettingsValue.ConditionType.MonitoringFolderID;
                    inpVal.sValue = textBox_Receiving_folder_ID.Text;
                    lstInputVal.Add(inpVal);
                }
                if (checkBox_Extension.Checked == true)
                {
                    inpVal.conditionType = DistributionSettingsValue.ConditionType.Extension;
                    inpVal.sValue = textBoxExtension.Text;
                    lstInputVal.Add(inpVal);
                }
                // Each file name becomes its own FileName condition. The same names are kept in
                // lstFileName for the hashtable.
                if (checkBox_File_name.Checked == true)
                {
                    for (int i = 0; i < listBoxFileName.Items.Count; i++)
                    {
                        inpVal.conditionType = DistributionSettingsValue.ConditionType.FileName;
                        inpVal.sValue = listBoxFileName.Items[i].ToString();
                        lstInputVal.Add(inpVal);
                        lstFileName.Add(listBoxFileName.Items[i].ToString());
                    }
                }

                if (checkBox_User_name.Checked == true)
                {
                    inpVal.conditionType = DistributionSettingsValue.ConditionType.UserName;
                    inpVal.sValue = textBoxUserName.Text;
                    lstInputVal.Add(inpVal);
                }

                if (checkBox_Host_name.Checked == true)
                {
                    inpVal.conditionType = DistributionSettingsValue.ConditionType.SourceMFP;
                    inpVal.sValue = textBoxHostName.Text;
                    lstInputVal.Add(inpVal);
                }
                // Each user-defined value becomes its own UserDefined condition, mirroring the file names
                // above.
                if (checkBox_User_defined.Checked == true)
                {
                    for (int i = 0; i < listBoxUserDefined.Items.Count; i++)
                    {
                        inpVal.conditionType = DistributionSettingsValue.ConditionType.UserDefined;
                        inpVal.sValue = listBoxUserDefined.Items[i].ToString();
                        lstInputVal.Add(inpVal);
                        lstUserDefinedValue.Add(listBoxUserDefined.Items[i].ToString());
                    }
                }
                // The date condition has an empty sValue; its range is built from the date pickers
                // and time pickers.
                if (checkBox_Date.Checked == true)
                {
                    inpVal.conditionType = DistributionSettingsValue.ConditionType.Date;
                    inpVal.sValue = "";

                    // Starts from the date pickers' full values, which may carry a time of day.
                    startDate = dateTime_Start_Date.Value;
                    endDate = dateTime_End_Date.Value;
                    #region starttime
                    // Subtracting the pickers' own hours, minutes and seconds brings each value to
                    // midnight of its day, so a date picker value of 14:30:15 becomes 00:00:00 on
                    // the same day.
                    startDate = startDate.AddHours(-1 * this.dateTime_Start_Date.Value.Hour);
                    startDate = startDate.AddMinutes(-1 * this.dateTime_Start_Date.Value.Minute);
                    startDate = startDate.AddSeconds(-1 * this.dateTime_Start_Date.Value.Second);

                    endDate = endDate.AddHours(-1 * this.dateTime_End_Date.Value.Hour);
                    endDate = endDate.AddMinutes(-1 * this.dateTime_End_Date.Value.Minute);
                    endDate = endDate.AddSeconds(-1 * this.dateTime_End_Date.Value.Second);

                    // Adds the time picker's hours, minutes and seconds to that midnight, so a
                    // start time of 09:05:00 gives 09:05:00 on the chosen start day.
                    startDate = startDate.AddHours(this.dateTime_Start_Time.Value.Hour);
                    startDate = startDate.AddMinutes(this.dateTime_Start_Time.Value.Minute);
                    startDate = startDate.AddSeconds(this.dateTime_Start_Time.Value.Second);

                    inpVal.startDateTime = startDate;
                    #endregion

                    #region endtime

                    // The end value is built the same way, from the end date picker's day and the
                    // end time picker's time.
                    endDate = endDate.AddHours(this.dateTime_End_Time.Value.Hour);
                    endDate = endDate.AddMinutes(this.dateTime_End_Time.Value.Minute);
                    endDate = endDate.AddSeconds(this.dateTime_End_Time.Value.Second);

                    inpVal.endDateTime = endDate;
                    #endregion


                    // bOnlyTime carries the Daily option, and the Load handler reads it back into
                    // the grid's Daily column.
                    if (checkBox_Daily.Checked == true)
                    {
                        inpVal.bOnlyTime = true;
                    }
                    else
                    {
                        inpVal.bOnlyTime = false;
                    }

                    lstInputVal.Add(inpVal);
                }

                // Each output row becomes one OutputCondition. Its three fields also go into
                // parallel lists for the hashtables, at the same index.
                DataRowCollection outputDateRows = distributionSettingsOutputDataSet1.Tables[0].Rows;
                List<string> folderListValues = new List<string>();
                List<string> lstExtusernames = new List<string>();
                List<string> lstExtpassword = new List<string>();
                foreach (DistributionSettingsOutputDataSet.DataTable1Row outputldr in outputDateRows)
                {
                    outputfolderVal = new DistributionSettingsValue.OutputCondition();
                    outputfolderVal.sDestination = outputldr.Destination;
                    outputfolderVal.sUserName = outputldr.UserName;
                    outputfolderVal.sPassword = outputldr.Password;
                    OutputConditionList.Add(outputfolderVal);
                    folderListValues.Add(outputldr.Destination);
                    lstExtusernames.Add(outputldr.UserName);
                    lstExtpassword.Add(outputldr.Password);
                }

                distsettingValue.InputConditionList = lstInputVal;
                distsettingValue.OutputConditionList = OutputConditionList;

                // A rule whose ID already has a grid row is updated; any other ID is added as a
                // new rule.
                bool bMatchingDistinationtId = false;
                foreach (DataRow ldr in distrubutionSettingsDataSet.DataTable1.Rows)
                {
                    if (ldr[0].ToString() == textBox_DistinationID.Text)
                    {
                        bMatchingDistinationtId = true;
                        break;
                    }
                }

                if (bMatchingDistinationtId == true)
                {

                    // The hashtable entries are removed and then added again, because
                    // Hashtable.Add throws when the key already exists.
                    if (distsettings.UpdateDistributionSettings(distsettingValue))
                    {
                        m_hashUserName.Remove(textBox_DistinationID.Text);
                        m_hashPassword.Remove(textBox_DistinationID.Text);
                        m_hashOutputconditionList.Remove(textBox_DistinationID.Text);
                        m_hashFileName.Remove(textBox_DistinationID.Text);
                        m_UserDefined.Remove(textBox_DistinationID.Text);

                        m_hashUserName.Add(textBox_DistinationID.Text, lstExtusernames);
                        m_hashPassword.Add(textBox_DistinationID.Text, lstExtpassword);
                        m_hashOutputconditionList.Add(textBox_DistinationID.Text, folderListValues);
                        m_hashFileName.Add(textBox_DistinationID.Text, lstFileName);
                        m_UserDefined.Add(textBox_DistinationID.Text, lstUserDefinedValue);
                        bChangedItem = false;

                        // Rows.Find looks the summary row up by primary key using the ID text.
                        DistrubutionSettingsDataSet.DataTable1Row rowToUpdate =
                        (DistrubutionSettingsDataSet.DataTable1Row)this.distrubutionSettingsDataSet.Tables[0].Rows.Find(textBox_DistinationID.Text);
                        // BeginEdit and EndEdit group the field changes into one edit of the row.
                        rowToUpdate.BeginEdit();
                        rowToUpdate.DistributionID = Convert.ToInt32(textBox_DistinationID.Text);
                        rowToUpdate.DisplayName = textBox_DisplayName.Text;
                        rowToUpdate.DeleteFile = sOption;
                        rowToUpdate.MonitoringFolder = sIDValue;
                        rowToUpdate.AttachedFile = checkBox_AttachedInformationfile.Checked;
                        rowToUpdate.Overwrite = distsettingValue.OverWrite;

                        // Unchecked filters are stored as empty strings, which
                        // dataGridViewDistirivutionMain_Click reads back as unchecked.
                        rowToUpdate.Extension = checkBox_Extension.Checked ? textBoxExtension.Text : "";
                        rowToUpdate.User_name = checkBox_User_name.Checked ? textBoxUserName.Text : "";
                        rowToUpdate.Host_name = checkBox_Host_name.Checked ? textBoxHostName.Text : "";
                        rowToUpdate.StartDate = startDate;
                        rowToUpdate.EndDate = endDate;
                        rowToUpdate.Daily = checkBox_Daily.Checked;
                        rowToUpdate.Date = checkBox_Date.Checked;

                        rowToUpdate.EndEdit();


                        // An update always concerns the selected rule, so SelectedRows[0] is the
                        // row that was just saved.
                        dataGridView_DistributionMain.FirstDisplayedScrollingRowIndex = dataGridView_DistributionMain.SelectedRows[0].Index;
                        MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_NOTIFY_MSG"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        logger.Error("DistributionSettings : button_ApplyToList_Click(): settings.UpdateDistributionSettings()");
                        MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("exc_cannot_access_data"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        bErrorSettings = true;
                    }
                }
                else if (distsettings.AddDistributionSettings(distsettingValue))
                {
                    m_hashUserName.Add(textBox_DistinationID.Text, lstExtusernames);
                    m_hashPassword.Add(textBox_DistinationID.Text, lstExtpassword);
                    m_hashOutputconditionList.Add(textBox_DistinationID.Text, folderListValues);
                    m_hashFileName.Add(textBox_DistinationID.Text, lstFileName);
                    m_UserDefined.Add(textBox_DistinationID.Text, lstUserDefinedValue);

                    bChangedItem = false;

                    // The new row gets the same thirteen column values as the update path, in the
                    // grid's column order.
                    distrubutionSettingsDataSet.DataTable1.AddDataTable1Row(Convert.ToInt32(textBox_DistinationID.Text), textBox_DisplayName.Text, sOption, sIDValue, bAttachInfoFile, distsettingValue.OverWrite, checkBox_Extension.Checked ? textBoxExtension.Text : "",
                    checkBox_User_name.Checked ? textBoxUserName.Text : "", checkBox_Host_name.Checked ? textBoxHostName.Text : "", startDate, endDate, checkBox_Daily.Checked, checkBox_Date.Checked);



                    // Selects and scrolls to the last row, which is the one just added.
                    if (dataGridView_DistributionMain.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow dr in dataGridView_DistributionMain.Rows)
                        {

                            dr.Selected = false;

                        }
                        dataGridView_DistributionMain.Rows[dataGridView_DistributionMain.Rows.Count - 1].Selected = true;

                        dataGridView_DistributionMain.FirstDisplayedScrollingRowIndex = dataGridView_DistributionMain.Rows.Count - 1;
                    }
                    else
                    {
                        all_Disable();
                    }

                    // Reloads the editors from the newly selected row.
                    dataGridViewDistirivutionMain_Click(sender, e);
                    MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_NOTIFY_MSG"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    logger.Error("DistributionSettings : button_ApplyToList_Click(): settings.AddDistributionSettings()");
                    MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("exc_cannot_access_data"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bErrorSettings = true;
                }
                // Runs after either path, so Add Distribution is disabled once 10 rules exist.
                disableNewButton();
            }
            catch (Exception ex)
            {
                logger.Error("DistributionSettings : button_ApplyToList_Click() : ex :" + ex.Message);
                MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_INSTALL_REASON_UNKNOWN"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes the selected output folders from the current rule's table. Each selected grid
        /// row is looked up by its destination (cell 1) with Rows.Find and deleted, and
        /// AcceptChanges then commits the deletions. Afterwards the first remaining row is
        /// selected, or folderDlg is cleared and the edit and delete buttons are disabled.
        /// </summary>
        private void button_DeleteDestination_Click(object sender, EventArgs e)
        {
            try
            {
                logger.Debug("DistributionSettings : button_DeleteDestination_Click() called...");
                if (dataGridView_OutputCondition.SelectedRows.Count <= 0)
                {
                    MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_SELECT_ITEMS"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                foreach (DataGridViewRow dataGridViewRow in dataGridView_OutputCondition.SelectedRows)
                {
                    string destinationValue = dataGridViewRow.Cells[1].Value.ToString();
                    DataRow row = distributionSettingsOutputDataSet1.Tables[0].Rows.Find(destinationValue);
                    row.Delete();
                }
                // AcceptChanges removes the rows marked deleted from the table; without it they
                // would stay in Rows with the Deleted state.
                distributionSettingsOutputDataSet1.Tables[0].AcceptChanges();

                dataGridView_OutputCondition.ClearSelection();
                if (dataGridView_OutputCondition.Rows.Count > 0)
                {
                    dataGridView_OutputCondition.Rows[0].Selected = true;
                    enableFolderListButtons(true);
                }
                else
                {
                    folderDlg.Destination = folderDlg.Username = folderDlg.Password = "";
                    enableFolderListButtons(false);
                }
                // Refreshes folderDlg and the buttons from the new selection, and re-enables Add
                // folder when the count dropped under 10.
                dataGridViewOutputCondition_Click(sender, e);
                disableAddFolder();
                bChangedItem = true;
            }
            catch (Exception ex)
            {
                logger.Error("DistributionSettings : button_DeleteDestination_Click() : ex :" + ex.Message);
                MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_INSTALL_REASON_UNKNOWN"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs after the folder dialog closes in edit mode. It rejects destinations of two
        /// characters or fewer and destinations that match, ignoring case, any monitoring folder,
        /// the error folder or the recycle bin folder. When the destination itself was changed it
        /// also rejects an exact duplicate row. The selected row is then overwritten with
        /// folderDlg's three values.
        /// </summary>
        private void button_ApplyDestination_Click(object sender, EventArgs e)
        {
            try
            {
                logger.Debug("DistributionSettings : button_ApplyDestination_Click() called...");
                int cRowIndex = 0;
                if (dataGridView_OutputCondition.SelectedRows.Count <= 0)
                {
                    MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_SELECT_ITEMS"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                cRowIndex = dataGridView_OutputCondition.SelectedRows[0].Index;

                // A destination must be longer than two characters; for example, "C:" is refused
                // and "C:\" passes this test.
                if (folderDlg.Destination.Equals("") || folderDlg.Destination.Length <= 2)
                {
                    this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                    this.errorProvider1.SetError(labelDistributionFolder, DistributionSettingsDlg.resmgr.GetString("IDS_Input_value"));
                    return;
                }
                else
                {
                    this.errorProvider1.SetError(labelDistributionFolder, "");
                }

                #region FolderOverlap
                // A monitored folder cannot also be a destination; the comparison upper-cases both
                // paths.
                MonitoringFolderSettings monitor = new MonitoringFolderSettings();
                List<MonitoringFolderValue> monitorList = monitor.GetMonitoringFolderList();

                if (monitorList != null)
                {
                    foreach (MonitoringFolderValue mdr in monitorList)
                    {
                        if (mdr.FolderPath.ToUpper() == folderDlg.Destination.ToUpper())
                        {
                            MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_PathErrorForDestination"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                #endregion


                // The configured error folder cannot be used as a destination.
                ErrorFolderSettings errorFolderSettings = new ErrorFolderSettings();
                ErrorFolderSettingValue errorFolderValue = new ErrorFolderSettingValue();
                errorFolderValue = errorFolderSettings.GetErrorFolderSettings();
                if (errorFolderValue != null && folderDlg.Destination != "")
                {
                    if (folderDlg.Destination.ToUpper() == errorFolderValue.ErrorFolderPath.ToUpper())
                    {
                        MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_PathDuplication"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // The configured recycle bin folder cannot be used as a destination.
                RecycleBinSettings recycleBinSettings = new RecycleBinSettings();
                RecycleBinValue recycleBinValue = new RecycleBinValue();
                recycleBinValue = recycleBinSettings.GetRecycleBinSettings();

                if (recycleBinValue != null && folderDlg.Destination != "")
                {
                    if (folderDlg.Destination.ToUpper() == recycleBinValue.FolderPath.ToUpper())
                    {
                        MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_PathDuplication"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // m_CurrentDistination holds the destination of the row as it was loaded, so
                // editing only the user name or password of a row skips the duplicate test.
                if (m_CurrentDistination != folderDlg.Destination)
                {
                    DataRowCollection dataRows = distributionSettingsOutputDataSet1.Tables[0].Rows;
                    foreach (DistributionSettingsOutputDataSet.DataTable1Row oldr in dataRows)
                    {
                        if (oldr.Destination == folderDlg.Destination && oldr.UserName == folderDlg.Username && oldr.Password == folderDlg.Password)
                        {
                            logger.Error("DistributionSettings : button_ApplyDestination_Click : Overlap");
                            MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("exc_list_ovewrite"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    m_CurrentDistination = folderDlg.Destination;
                }

                // Overwrites the three columns of the first table row for which row[0] == the
                // selected grid row's destination cell value holds, then commits with
                // AcceptChanges and stops.
                DataGridViewRow dr = dataGridView_OutputCondition.SelectedRows[0];
                foreach (DataRow row in distributionSettingsOutputDataSet1.DataTable1.Rows)
                {
                    if (row[0] == dr.Cells[1].Value)
                    {
                        row[0] = folderDlg.Destination;
                        row[1] = folderDlg.Username;
                        row[2] = folderDlg.Password;
                        distributionSettingsOutputDataSet1.DataTable1.AcceptChanges();
                        break;
                    }
                }

                // Selects the edited row again by its saved index and scrolls to it.
                dataGridView_OutputCondition.ClearSelection();
                dataGridView_OutputCondition.Rows[cRowIndex].Selected = true;
                dataGridView_OutputCondition.FirstDisplayedScrollingRowIndex = cRowIndex;
            }
            catch (Exception ex)
            {
                logger.Error("DistributionSettings : button_ApplyDestination_Click() : ex :" + ex.Message);
                MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_INSTALL_REASON_UNKNOWN"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the selected summary row and its hashtable lists into every editor. It reads
        /// these cells: 0 ID, 1 name, 2 action text, 3 folder ID or IDS_ALL, 4 attach flag, 6
        /// extension, 7 user name, 8 host name, 9 and 10 start and end, 11 daily, 12 date. The
        /// action combo is set from cell 2. It ends with bChangedItem false, because the
        /// assignments fire change handlers that set it.
        /// </summary>
        private void dataGridViewDistirivutionMain_Click(object sender, EventArgs e)
        {
            try
            {
                logger.Debug("DistributionSettings : dataGridViewDestirivutionMain_Click() called...");

                // With nothing selected, only the context item is disabled and the editors keep
                // their contents.
                if (dataGridView_DistributionMain.SelectedRows.Count <= 0)
                {
                    testToolStripMenuItem.Enabled = false;
                    return;
                }
                else
                {
                    testToolStripMenuItem.Enabled = true;
                }
                string distributionID = dataGridView_DistributionMain.SelectedRows[0].Cells[0].Value.ToString();

                textBox_DistinationID.Text = distributionID;
                textBox_DisplayName.Text = dataGridView_DistributionMain.SelectedRows[0].Cells[1].Value.ToString();

                // IDS_ALL means no folder-ID filter, so the box is emptied and locked along with
                // its select button.
                if ((dataGridView_DistributionMain.SelectedRows[0].Cells[3].Value.ToString()).Equals(DistributionSettingsDlg.resmgr.GetString("IDS_ALL")))
                {
                    textBox_Receiving_folder_ID.Text = string.Empty;
                    checkBox_Receiving_folder_ID.Checked = textBox_Receiving_folder_ID.Enabled = button_select.Enabled = false;
                }
                else
                {
                    textBox_Receiving_folder_ID.Text = dataGridView_DistributionMain.SelectedRows[0].Cells[3].Value.ToString();
                    checkBox_Receiving_folder_ID.Checked = textBox_Receiving_folder_ID.Enabled = button_select.Enabled = true;
                }
                if (Convert.ToBoolean(dataGridView_DistributionMain.SelectedRows[0].Cells[4].Value))
                {
                    checkBox_AttachedInformationfile.Checked = true;
                }
                else
                {
                    checkBox_AttachedInformationfile.Checked = false;
                }

                // An empty extension means the extension filter is off.
                if (dataGridView_DistributionMain.SelectedRows[0].Cells[6].Value.ToString() != "")
                {
                    textBoxExtension.Text = dataGridView_DistributionMain.SelectedRows[0].Cells[6].Value.ToString();
                    checkBox_Extension.Checked = textBoxExtension.Enabled = true;
                }
                else
                {
                    textBoxExtension.Text = string.Empty;
                    checkBox_Extension.Checked = textBoxExtension.Enabled = false;
                }

                if (dataGridView_DistributionMain.SelectedRows[0].Cells[7].Value.ToString() != "")
                {
                    textBoxUserName.Text = dataGridView_DistributionMain.SelectedRows[0].Cells[7].Value.ToString();
                    checkBox_User_name.Checked = textBoxUserName.Enabled = true;
                }
                else
                {
                    textBoxUserName.Text = string.Empty;
                    checkBox_User_name.Checked = textBoxUserName.Enabled = false;
                }

                if (dataGridView_DistributionMain.SelectedRows[0].Cells[8].Value.ToString() != "")
                {
                    textBoxHostName.Text = dataGridView_DistributionMain.SelectedRows[0].Cells[8].Value.ToString();
                    checkBox_Host_name.Checked = textBoxHostName.Enabled = true;
                }
                else
                {
                    textBoxHostName.Text = string.Empty;
                    checkBox_Host_name.Checked = textBoxHostName.Enabled = false;
                }

                // Each pair of pickers gets the same full value; one shows the date and the other
                // the time, and button_ApplyToList_Click combines them again.
                dateTime_Start_Time.Value = dateTime_Start_Date.Value = (System.DateTime)dataGridView_DistributionMain.SelectedRows[0].Cells[9].Value;
                dateTime_End_Time.Value = dateTime_End_Date.Value = (System.DateTime)dataGridView_DistributionMain.SelectedRows[0].Cells[10].Value;
                checkBox_Daily.Checked = (bool)dataGridView_DistributionMain.SelectedRows[0].Cells[11].Value;
                checkBox_Date.Checked = (bool)dataGridView_DistributionMain.SelectedRows[0].Cells[12].Value;

                // Called directly because CheckedChanged fires only when the value actually
                // changes, and the dependent controls must match either way.
                checkBox_Date_CheckedChanged(sender, e);
                checkBox_Daily_CheckedChanged(sender, e);

                List<string> outputfolderlist = new List<string>();
                List<string> Usernames = new List<string>();
                List<string> Passwords = new List<string>();
                List<string> FileName = new List<string>();
                List<string> UserDefined = new List<string>();

                // Every listed rule has an entry in all five hashtables, added in Load or in
                // Apply.
                outputfolderlist = (List<string>)m_hashOutputconditionList[distributionID];
                Usernames = (List<string>)m_hashUserName[distributionID];
                Passwords = (List<string>)m_hashPassword[distributionID];
                FileName = (List<string>)m_hashFileName[distributionID];
                UserDefined = (List<string>)m_UserDefined[distributionID];

                listBoxFileName.Items.Clear();
                // The file name filter starts off and locked; each added name turns it on. For
                // example, zero names leave it unchecked and two names leave it checked.
                buttonAddFileName.Enabled = buttonEditFileName.Enabled = listBoxFileName.Enabled = buttonDeleteFileName.Enabled = checkBox_File_name.Checked = false;

                foreach (string name in FileName)
                {
                    listBoxFileName.Items.Add(name);
                    buttonAddFileName.Enabled = buttonEditFileName.Enabled = listBoxFileName.Enabled = buttonDeleteFileName.Enabled = checkBox_File_name.Checked = true;
                }

                // Brings the buttons and the 10-item Add limit in line with the refilled list.
                checkBox_File_name_CheckedChanged(sender, e);

                listBoxUserDefined.Items.Clear();
                buttonAddUserDefined.Enabled = buttonEditUserDefined.Enabled = listBoxUserDefined.Enabled = button_UserDefined_Delete.Enabled = checkBox_User_defined.Checked = false;

                foreach (string value in UserDefined)
                {
                    listBoxUserDefined.Items.Add(value);
                    buttonAddUserDefined.Enabled = buttonEditUserDefined.Enabled = listBoxUserDefined.Enabled = button_UserDefined_Delete.Enabled = checkBox_User_defined.Checked = true;
                }

                checkBox_User_defined_CheckedChanged(sender, e);

                // Rebuilds the output table from the three parallel lists by index, so they must
                // have the same length.
                distributionSettingsOutputDataSet1.DataTable1.Clear();

                for (int i = 0; i < outputfolderlist.Count; i++)
                {
                    distributionSettingsOutputDataSet1.DataTable1.AddDataTable1Row(outputfolderlist[i], Usernames[i], Passwords[i]);
                }

                // Maps the action text back to a combo index; text matching none of the three
                // leaves the index unchanged.
                if (dataGridView_DistributionMain.SelectedRows[0].Cells[2].Value.ToString().Equals(DistributionSettingsDlg.resmgr.GetString("IDS_DEFAULT")))
                {
                    comboBox_Actions.SelectedIndex = 0;
                }
                else if (dataGridView_DistributionMain.SelectedRows[0].Cells[2].Value.ToString().Equals(DistributionSettingsDlg.resmgr.GetString("IDS_DELETE")))
                {
                    comboBox_Actions.SelectedIndex = 1;
                }
                else if (dataGridView_DistributionMain.SelectedRows[0].Cells[2].Value.ToString().Equals(DistributionSettingsDlg.resmgr.GetString("IDS_OVERWRITE")))
                {
                    comboBox_Actions.SelectedIndex = 2;
                }

                // Called directly so the folder controls follow the action even when the index did
                // not change.
                comboBox_Actions_SelectedIndexChanged(sender, e);
                dataGridViewOutputCondition_Click(sender, e);
                disableAddFolder();
                disableAddFileName();
                disableAddUserDefine();

                // For the delete action, disableAddFolder has just re-enabled Add folder, so the
                // folder controls are disabled again.
                if (comboBox_Actions.SelectedIndex == 1)
                {
                    distribution_enable(false);
                }
                bChangedItem = false;
            }
            catch (Exception ex)
            {
                logger.Error("DistributionSettings : dataGridView1_Click() : ex :" + ex.Message);
                MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_INSTALL_REASON_UNKNOWN"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the selected output row's destination, user name and password (cells 1 to 3; cell
        /// 0 shows the row number) into folderDlg. It also records the destination in
        /// m_CurrentDistination for the duplicate test in button_ApplyDestination_Click and updates
        /// the folder buttons.
        /// </summary>
        private void dataGridViewOutputCondition_Click(object sender, EventArgs e)
        {
            try
            {
                logger.Debug("DistributionSettings : dataGridViewOutputCondition_Click() called...");

                if (dataGridView_OutputCondition.SelectedRows.Count <= 0)
                {
                    fToolStripMenuItem.Enabled = false;
                    return;
                }
                else
                {
                    fToolStripMenuItem.Enabled = true;
                }

                folderDlg.Destination = dataGridView_OutputCondition.SelectedRows[0].Cells[1].Value.ToString();
                folderDlg.Username = dataGridView_OutputCondition.SelectedRows[0].Cells[2].Value.ToString();
                folderDlg.Password = dataGridView_OutputCondition.SelectedRows[0].Cells[3].Value.ToString();
                m_CurrentDistination = folderDlg.Destination;
                updateListOfFoldersButtonState();
            }
            catch (Exception ex)
            {
                logger.Error("DistributionSettings : dataGridView2_Click() : ex :" + ex.Message);
                MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_INSTALL_REASON_UNKNOWN"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The main grid's context menu item reuses the Delete Distribution handler.
        /// </summary>
        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            button_DeleteDistribution_Click(sender, e);
        }

        /// <summary>
        /// Disables Add Distribution once the grid lists 10 rules.
        /// </summary>
        void disableNewButton()
        {
            if (dataGridView_DistributionMain.Rows.Count >= 10)
            {
                button_AddDistribution.Enabled = false;
            }
            else
            {
                button_AddDistribution.Enabled = true;
            }
        }

        /// <summary>
        /// Disables Add folder once the current rule has 10 destinations.
        /// </summary>
        void disableAddFolder()
        {
            if (dataGridView_OutputCondition.RowCount >= 10)
            {
                buttonAddDistributionFolder.Enabled = false;
            }
            else
            {
                buttonAddDistributionFolder.Enabled = true;
            }
        }

        /// <summary>
        /// Add file name is enabled only while the file name filter is on and the list has fewer
        /// than 10 names.
        /// </summary>
        private void disableAddFileName()
        {
            if (checkBox_File_name.Checked)
            {
                if (listBoxFileName.Items.Count >= 10)
                {
                    buttonAddFileName.Enabled = false;
                }
                else
                {
                    buttonAddFileName.Enabled = true;
                }
            }
            else
            {
                buttonAddFileName.Enabled = false;
            }
        }

        /// <summary>
        /// Add user-defined value is enabled only while that filter is on and the list has fewer
        /// than 10 values.
        /// </summary>
        private void disableAddUserDefine()
        {
            if (checkBox_User_defined.Checked)
            {
                if (listBoxUserDefined.Items.Count >= 10)
                {
                    buttonAddUserDefined.Enabled = false;
                }
                else
                {
                    buttonAddUserDefined.Enabled = true;
                }
            }
            else
            {
                buttonAddUserDefined.Enabled = false;
            }
        }

        /// <summary>
        /// On a right click, selects the rule under the pointer unless it already belongs to the
        /// current selection, and shows the context menu. With unsaved edits, moving to a different
        /// row asks first; Cancel sets fromRtoL and returns without a menu.
        /// </summary>
        private void dataGridViewDistributionMain_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo info = dataGridView_DistributionMain.HitTest(e.X, e.Y);

            if (e.Button == MouseButtons.Right)
            {
                bool temp = false;
                // Clicks on headers or empty space hit no row and are ignored.
                if (info.RowIndex < 0 || info.RowIndex >= dataGridView_DistributionMain.Rows.Count)
                {
                    return;
                }
                if (bChangedItem == true)
                {
                    // The prompt appears only when the clicked row is not the first selected row.
                    if (dataGridView_DistributionMain.SelectedRows.Count == 0 || info.RowIndex != dataGridView_DistributionMain.SelectedRows[0].Index)
                    {
                        DialogResult result = MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_SAVE_LIST_CHANGE_OK"), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (result == DialogResult.Cancel)
                        {
                            // fromRtoL is read by dataGridView_DistributionMain_Click.
                            fromRtoL = true;
                            return;
                        }
                        temp = true;
                    }
                }
                // With no selection, or one other row selected, the selection moves to the clicked
                // row. bRightClick is true during ClearSelection and then takes the value of temp.
                if (dataGridView_DistributionMain.SelectedRows.Count == 0 || (dataGridView_DistributionMain.SelectedRows.Count == 1 && info.RowIndex != dataGridView_DistributionMain.SelectedRows[0].Index))
                {
                    bRightClick = true;
                    dataGridView_DistributionMain.ClearSelection();
                    bRightClick = temp;
                    dataGridView_DistributionMain.Rows[info.RowIndex].Selected = true;

                }
                else if (dataGridView_DistributionMain.SelectedRows.Count > 1)
                {
                    // With several rows selected, the loop checks whether the clicked row is one
                    // of them. If it is, the multi-selection is kept, so the menu's delete applies
                    // to all of those rows.
                    bool bClearSelection = false;
                    for (int i = 0; i < dataGridView_DistributionMain.SelectedRows.Count; i++)
                    {
                        if (info.RowIndex != dataGridView_DistributionMain.SelectedRows[i].Index)
                        {
                            bClearSelection = true;
                        }
                        else
                        {
                            bClearSelection = false;
                            break;
                        }
                    }

                    if (bClearSelection == true)
                    {
                        bRightClick = true;
                        dataGridView_DistributionMain.ClearSelection();
                        bRightClick = temp;
                        dataGridView_DistributionMain.Rows[info.RowIndex].Selected = true;
                    }
                }

                contextMenuStrip1.Show(dataGridView_DistributionMain, e.Location);
                if (dataGridView_DistributionMain.SelectedRows.Count <= 0)
                {
                    testToolStripMenuItem.Enabled = false;
                    return;
                }
                else
                {
                    testToolStripMenuItem.Enabled = true;
                }
                // Records the right-clicked row, which dataGridView_DistributionMain_Click
                // compares with index.
                prevIndex = info.RowIndex;
            }

        }
        /// <summary>
        /// The output grid's context menu item reuses the delete destination handler.
        /// </summary>
        private void fToolStripMenuItem_Click(object sender, EventArgs e)
        {
            button_DeleteDestination_Click(sender, e);
        }

        /// <summary>
        /// Edit is enabled only when a folder row is selected. With no selection, Edit and Delete
        /// are disabled and the reload is skipped; otherwise the click handler reloads folderDlg
        /// and sets both buttons.
        /// </summary>
        private void dataGridView_OutputCondition_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridView_OutputCondition.SelectedRows.Count > 0)
            {
                buttonEditDistributionFolder.Enabled = true;
            }
            else
            {
                buttonEditDistributionFolder.Enabled = button_DeleteDestination.Enabled = false;
                return;
            }

            dataGridViewOutputCondition_Click(sender, e);
        }

        /// <summary>
        /// Central handler for main grid selection changes. It records the current row, clears
        /// error icons, and, for a Ctrl-modified change with unsaved edits, asks first. It then
        /// locks or unlocks the editors by selection count and reloads the editors for a single
        /// selection. With several rows selected, only deletion stays available.
        /// </summary>
        private void dataGridView_DistributionMain_SelectionChanged(object sender, EventArgs e)
        {
            // bShowChangesWarning, when set, skips exactly one selection change and is then
            // cleared.
            if (bShowChangesWarning == true)
            {
                bShowChangesWarning = false;
                return;
            }

            if (this.dataGridView_DistributionMain.CurrentCell != null)
            {
                // index is the row that a cancelled prompt restores.
                index = dataGridView_DistributionMain.CurrentCell.RowIndex;
            }

            clearErrorIcons();

            // Only Ctrl-modified changes, outside loading, are prompted here; plain row changes
            // are prompted in dataGridView_DistributionMain_RowValidating.
            if ((ModifierKeys == Keys.Control) && (bChangedItem == true) && (!firstLoad))
            {
                if (dataGridView_DistributionMain.RowCount > 0 || dataGridView_DistributionMain.SelectedRows.Count == 0)
                {
                    if (bChangedItem == true)
                    {
                        result = MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_SAVE_LIST_CHANGE_OK"), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (result == DialogResult.Cancel)
                        {
                            // InitFlag stops the reload at the end of this handler so the edits
                            // stay in the controls, and the earlier row is selected again.
                            InitFlag = true;
                            dataGridView_DistributionMain.Rows[index].Selected = true;
                            bChangedItem = true;
                            return;
                        }
                        InitFlag = false;
                        bChangedItem = false;
                    }
                }
            }

            // No rows or no selection locks the editors, and nothing can be deleted.
            if (dataGridView_DistributionMain.RowCount < 1 || dataGridView_DistributionMain.SelectedRows.Count < 1)
            {
                all_Disable();
                button_DeleteDistibution.Enabled = false;
            }
            else
            {
                // A multi-selection locks the editors but keeps Delete enabled, and nothing is
                // reloaded.
                if (dataGridView_DistributionMain.SelectedRows.Count > 1)
                {
                    all_Disable();
                    button_DeleteDistibution.Enabled = true;

                    return;
                }
                all_Enable();
                button_DeleteDistibution.Enabled = true;
            }



            // InitFlag stays true after a cancelled prompt until a later OK answer clears it, and
            // until then no selection reloads the editors.
            if (InitFlag)
            {
                return;
            }

            dataGridViewDistirivutionMain_Click(sender, e);
        }

        /// <summary>
        /// Removes every character outside U+0001 to U+FFFF, which among UTF-16 units means the NUL
        /// character. For example, "ab\0c" becomes "abc". Assigning Text inside the handler raises
        /// TextChanged again before the outer loop continues. Any text change marks the rule as
        /// edited.
        /// </summary>
        private void textBox_DisplayName_TextChanged(object sender, EventArgs e)
        {
            Regex reg = new Regex(@"^[\u0001-\uFFFF]*$");

            for (int index = 0; index < ((TextBox)sender).TextLength; index++)
            {
                if (!reg.IsMatch(((TextBox)sender).Text[index].ToString()))
                {
                    ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(index, 1);
                    ((TextBox)sender).SelectionStart = index;
                }
            }
            bChangedItem = true;


        }
        /// <summary>
        /// The same NUL-removal filter as textBox_DisplayName_TextChanged, without marking the rule
        /// as changed.
        /// </summary>
        private void textBox_UserName_TextChanged(object sender, EventArgs e)
        {
            Regex reg = new Regex(@"^[\u0001-\uFFFF]*$");

            for (int index = 0; index < ((TextBox)sender).TextLength; index++)
            {
                if (!reg.IsMatch(((TextBox)sender).Text[index].ToString()))
                {
                    ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(index, 1);
                    ((TextBox)sender).SelectionStart = index;
                }
            }
        }

        private void button_Help_Click(object sender, EventArgs e)
        {

            showHELP();

        }

        /// <summary>
        /// KeyPreview is on, so F1 reaches the form before the focused control and opens help from
        /// anywhere in the dialog.
        /// </summary>
        private void DistributionSettingsDlg_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                showHELP();
            }
        }

        /// <summary>
        /// Builds the help file path from the application's base directory plus the help_path
        /// resource string, and opens the topic "108743.html" with a new Form as parent. Errors are
        /// only logged.
        /// </summary>
        void showHELP()
        {
            try
            {
                string sUserGuide = AppDomain.CurrentDomain.BaseDirectory + DistributionSettingsDlg.resmgr.GetString("help_path");
                Help.ShowHelp(new Form(), sUserGuide, HelpNavigator.Topic, "108743.html");

            }
            catch (Exception ex)
            {
                logger.Error("DistributionSettings: button_Help_Click : ex = " + ex.Message);
            }
        }

        /// <summary>
        /// Removes the character to the left of the caret, one at a time, until the text takes 255
        /// bytes or fewer in Shift-JIS. For example, 256 bytes ending in a two-byte character drop
        /// to 254 after one removal. The -= and += pair acts on the form's own TextChanged event
        /// (this), before and after the loop.
        /// </summary>
        private void textBox_Value_TextChanged(object sender, EventArgs e)
        {
            this.TextChanged -= new EventHandler(textBox_Value_TextChanged);
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("shift-jis");
            while (255 < enc.GetByteCount(((TextBox)sender).Text))
            {
                int index = ((TextBox)sender).SelectionStart - 1;
                if (index < 0) { index = 0; }
                ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(index, 1);
                ((TextBox)sender).SelectionStart = index;

            }
            this.TextChanged += new EventHandler(textBox_Value_TextChanged);
        }

        /// <summary>
        /// The folder ID box and its select button follow the checkbox. Unchecking also removes
        /// that box's error icon, since an unused filter is not validated.
        /// </summary>
        private void checkBox_Receiving_folder_ID_CheckedChanged(object sender, EventArgs e)
        {
            textBox_Receiving_folder_ID.Enabled = button_select.Enabled = checkBox_Receiving_folder_ID.Checked;
            bChangedItem = true;
            if (!(checkBox_Receiving_folder_ID.Checked))
            {
                this.errorProvider1.SetError(textBox_Receiving_folder_ID, "");
            }
        }

        /// <summary>
        /// The extension box follows the checkbox, and unchecking removes its error icon.
        /// </summary>
        private void checkBox_Extension_CheckedChanged(object sender, EventArgs e)
        {
            textBoxExtension.Enabled = checkBox_Extension.Checked;
            bChangedItem = true;
            if (!(checkBox_Extension.Checked))
            {
                this.errorProvider1.SetError(textBoxExtension, "");
            }
        }

        /// <summary>
        /// The list and Add follow the checkbox. Edit and Delete also need a selected item
        /// (updateFilenameButtonState), and when the filter is on, Add is limited to 10 names.
        /// </summary>
        private void checkBox_File_name_CheckedChanged(object sender, EventArgs e)
        {
            buttonAddFileName.Enabled = listBoxFileName.Enabled = checkBox_File_name.Checked;
            updateFilenameButtonState();
            bChangedItem = true;
            if (!(checkBox_File_name.Checked))
            {
                this.errorProvider1.SetError(listBoxFileName, "");
            }
            else
            {
                disableAddFileName();
            }
        }

        /// <summary>
        /// The user name box follows the checkbox, and unchecking removes its error icon.
        /// </summary>
        private void checkBox_User_name_CheckedChanged(object sender, EventArgs e)
        {
            textBoxUserName.Enabled = checkBox_User_name.Checked;
            bChangedItem = true;
            if (!(checkBox_User_name.Checked))
            {
                this.errorProvider1.SetError(textBoxUserName, "");
            }

        }

        /// <summary>
        /// The host name box follows the checkbox, and unchecking removes its error icon.
        /// </summary>
        private void checkBox_Host_name_CheckedChanged(object sender, EventArgs e)
        {
            textBoxHostName.Enabled = checkBox_Host_name.Checked;
            bChangedItem = true;
            if (!(checkBox_Host_name.Checked))
            {
                this.errorProvider1.SetError(textBoxHostName, "");
            }
        }

        /// <summary>
        /// The list and Add follow the checkbox. Edit and Delete need a selected item, and when the
        /// filter is on, Add is limited to 10 values.
        /// </summary>
        private void checkBox_User_defined_CheckedChanged(object sender, EventArgs e)
        {
            buttonAddUserDefined.Enabled = listBoxUserDefined.Enabled = checkBox_User_defined.Checked;
            updateUserDefinedButtonState();
            bChangedItem = true;
            if (!(checkBox_User_defined.Checked))
            {
                this.errorProvider1.SetError(listBoxUserDefined, "");
            }
            else
            {
                disableAddUserDefine();
            }
        }

        /// <summary>
        /// Every date control follows the Date checkbox. Daily then locks the two date-part pickers
        /// again; with Daily off, the start and end label icons are cleared.
        /// </summary>
        private void checkBox_Date_CheckedChanged(object sender, EventArgs e)
        {
            label_Start_Date.Enabled = dateTime_Start_Time.Enabled = checkBox_Daily.Enabled = dateTime_Start_Date.Enabled = label_End_Date.Enabled = dateTime_End_Time.Enabled = dateTime_End_Date.Enabled = checkBox_Date.Checked;
            bChangedItem = true;

            if (checkBox_Daily.Checked)
            {
                dateTime_Start_Date.Enabled = dateTime_End_Date.Enabled = false;
            }
            else
            {
                this.errorProvider1.SetError(label_Start_Date, "");
                this.errorProvider1.SetError(label_End_Date, "");
            }
            bChangedItem = true;

        }

        /// <summary>
        /// Index 1 deletes the file and needs no destination, and button_ApplyToList_Click skips
        /// the folder requirement for it, so the folder controls are locked. Any other action
        /// unlocks them and applies the 10-folder limit to Add.
        /// </summary>
        private void comboBox_Actions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_Actions.SelectedIndex == 1)
            {
                distribution_enable(false);
            }
            else
            {
                distribution_enable(true);
                disableAddFolder();
            }
            bChangedItem = true;
        }

        /// <summary>
        /// Sets the folder label, the Add, Edit and Delete buttons, the output grid and the grid's
        /// first two child controls to the same enabled state.
        /// </summary>
        private void distribution_enable(bool enabled)
        {
            labelDistributionFolder.Enabled = buttonAddDistributionFolder.Enabled = dataGridView_OutputCondition.Enabled
            = dataGridView_OutputCondition.Controls[0].Enabled
            = dataGridView_OutputCondition.Controls[1].Enabled
            = button_DeleteDestination.Enabled = buttonEditDistributionFolder.Enabled = enabled;
        }

        /// <summary>
        /// Removes the selected file name, selects the first remaining one, and gives filenameDlg
        /// the updated list. With nothing selected, no name is removed, but the rule is still
        /// marked as changed.
        /// </summary>
        private void buttonDeleteFileName_Click(object sender, EventArgs e)
        {
            try
            {

                if (listBoxFileName.SelectedIndex >= 0)
                {
                    listBoxFileName.Items.RemoveAt(listBoxFileName.SelectedIndex);
                }

                if (listBoxFileName.Items.Count > 0)
                {
                    listBoxFileName.SelectedIndex = 0;
                }

                filenameDlg.InputValuesList = Filenames;

                updateFilenameButtonState();
                disableAddFileName();
                bChangedItem = true;
            }
            catch (Exception ex)
            {
                logger.Error("DistributionSettings: button_FileName_Delete_Click : ex = " + ex.Message);
            }
        }

        /// <summary>
        /// Keeps Edit and Delete for user-defined values in step with the selection.
        /// </summary>
        private void listBox_UserDefined_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listBoxUserDefined.SelectedItem != null)
                {
                    listBoxUserDefined.SelectedItem.ToString();
                }

                updateUserDefinedButtonState();
            }

            catch (Exception ex)
            {
                logger.Error("DistributionSettings: listBox_UserDefined_SelectedIndexChanged : ex = " + ex.Message);
            }
        }

        /// <summary>
        /// Removes the selected user-defined value, selects the first remaining one, and gives
        /// userDefinedDlg the updated list.
        /// </summary>
        private void button_UserDefined_Delete_Click(object sender, EventArgs e)
        {
            try
            {

                if (listBoxUserDefined.SelectedIndex >= 0)
                {
                    listBoxUserDefined.Items.RemoveAt(listBoxUserDefined.SelectedIndex);
                }
                if (listBoxUserDefined.Items.Count > 0)
                {
                    listBoxUserDefined.SelectedIndex = 0;
                }

                userDefinedDlg.InputValuesList = UserDefinedValues;

                updateUserDefinedButtonState();
                disableAddUserDefine();
                bChangedItem = true;
            }

            catch (Exception ex)
            {
                logger.Error("DistributionSettings: button_UserDefined_Delete_Click : ex = " + ex.Message);
            }
        }

        /// <summary>
        /// Validates the folder ID filter when it is on: the box must not be empty, its number must
        /// be from 1 to 10, and it must equal the FolderID of a configured monitoring folder. For
        /// example, "0" and "11" fail, and "3" passes only if some monitoring folder has ID 3. When
        /// the monitoring folder list is null, the check fails without setting an icon.
        /// </summary>
        private bool textBox_Receiving_folder_ID_Check()
        {
            this.errorProvider1.SetError(textBox_Receiving_folder_ID, string.Empty);

            if (checkBox_Receiving_folder_ID.Checked)
            {
                if (textBox_Receiving_folder_ID.Text.Equals(string.Empty))
                {
                    if (checkBox_Receiving_folder_ID.Checked == true)
                    {
                        this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                        this.errorProvider1.SetError(textBox_Receiving_folder_ID, DistributionSettingsDlg.resmgr.GetString("IDS_Input_value"));
                        tabControl_Condition.SelectedIndex = 1;
                        return false;
                    }
                }
                else
                {
                    // The TextChanged filter leaves only digits, but a digit string beyond the int
                    // range makes Convert.ToInt32 throw OverflowException, which reaches
                    // button_ApplyToList_Click's catch.
                    if (((Convert.ToInt32(textBox_Receiving_folder_ID.Text) <= 0) || (Convert.ToInt32(textBox_Receiving_folder_ID.Text) > 10)))
                    {
                        this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                        this.errorProvider1.SetError(textBox_Receiving_folder_ID, DistributionSettingsDlg.resmgr.GetString("IDS_Input_value"));
                        tabControl_Condition.SelectedIndex = 1;
                        return false;

                    }
                    else
                    {
                        MonitoringFolderSettings monitor = new MonitoringFolderSettings();
                        List<MonitoringFolderValue> monitorList = monitor.GetMonitoringFolderList();
                        bool bMonitorfolder = false;
                        if (monitorList != null)
                        {
                            foreach (MonitoringFolderValue mdr in monitorList)
                            {
                                if (mdr.FolderID.ToString().Equals(textBox_Receiving_folder_ID.Text))
                                {
                                    bMonitorfolder = true;
                                    break;
                                }
                            }
                            if (bMonitorfolder == false)
                            {
                                this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                                this.errorProvider1.SetError(textBox_Receiving_folder_ID,DistributionSettingsDlg.resmgr.GetString("IDS_INVALID_ID"));
                                tabControl_Condition.SelectedIndex = 1;
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }

                }
            }
            return true;
        }


        /// <summary>
        /// An enabled extension filter must not be empty; the error shows on tab 1.
        /// </summary>
        private bool textBox_Extension_Check()
        {

            this.errorProvider1.SetError(textBoxExtension, string.Empty);
            if (checkBox_Extension.Checked == true)
            {
                if (textBoxExtension.Text.Equals(string.Empty))
                {
                    if (checkBox_Extension.Checked == true)
                    {
                        this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                        this.errorProvider1.SetError(textBoxExtension,DistributionSettingsDlg.resmgr.GetString("IDS_Input_value"));
                        tabControl_Condition.SelectedIndex = 1;
                        return false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// An enabled file name filter needs at least one name; the error shows on tab 1.
        /// </summary>
        private bool listBox_FileName_checked()
        {

            this.errorProvider1.SetError(listBoxFileName, string.Empty);

            if (checkBox_File_name.Checked == true)
            {
                if (listBoxFileName.Items.Count <= 0)
                {
                    if (checkBox_File_name.Checked == true)
                    {
                        this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                        this.errorProvider1.SetError(listBoxFileName,DistributionSettingsDlg.resmgr.GetString("IDS_Input_value"));
                        tabControl_Condition.SelectedIndex = 1;
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// An enabled user name filter must not be empty; the error shows on tab 2.
        /// </summary>
        private bool checkBox_User_name_checked()
        {

            this.errorProvider1.SetError(textBoxUserName, string.Empty);
            if (checkBox_User_name.Checked == true)
            {

                if (textBoxUserName.Text.Equals(string.Empty))
                {
                    if (checkBox_User_name.Checked == true)
                    {
                        this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                        this.errorProvider1.SetError(textBoxUserName,DistributionSettingsDlg.resmgr.GetString("IDS_Input_value"));
                        tabControl_Condition.SelectedIndex = 2;
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// An enabled user-defined filter needs at least one value; the error shows on tab 2.
        /// </summary>
        private bool listBox_Userdefined_checked()
        {

            this.errorProvider1.SetError(listBoxUserDefined, string.Empty);
            if (checkBox_User_defined.Checked == true)
            {
                if (listBoxUserDefined.Items.Count <= 0)
                {
                       this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                       this.errorProvider1.SetError(listBoxUserDefined, DistributionSettingsDlg.resmgr.GetString("IDS_Input_value"));
                        tabControl_Condition.SelectedIndex = 2;
                        return false;

                }
            }
            return true;
        }
        /// <summary>
        /// An enabled host name filter must not be empty; the error shows on tab 2.
        /// </summary>
        private bool textBox_Host_name_checked()
        {
            this.errorProvider1.SetError(textBoxHostName, string.Empty);

            if (checkBox_Host_name.Checked == true)
            {
                if (textBoxHostName.Text.Equals(string.Empty))
                {
                    if (checkBox_Host_name.Checked == true)
                    {
                        this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                        this.errorProvider1.SetError(textBoxHostName, DistributionSettingsDlg.resmgr.GetString("IDS_Input_value"));
                        tabControl_Condition.SelectedIndex = 2;
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Validates the Date filter and flags both labels on failure. With Daily, the start time
        /// must be strictly earlier than the end time. Without Daily, the three tests together
        /// accept only a start date and time strictly earlier than the end date and time. For
        /// example, 10:00 to 09:00 on the same day fails, and the same times across two days pass.
        /// </summary>
        private bool date_checked()
        {
            this.errorProvider1.SetError(label_Start_Date, string.Empty);
            this.errorProvider1.SetError(label_End_Date, string.Empty);
            if (checkBox_Date.Checked == true)
            {
                if (checkBox_Daily.Checked)
                {
                    if ((dateTime_Start_Time.Value.TimeOfDay) >= (dateTime_End_Time.Value.TimeOfDay))
                    {
                        this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                        this.errorProvider1.SetError(label_Start_Date, DistributionSettingsDlg.resmgr.GetString("IDS_Input_value"));
                        this.errorProvider1.SetError(label_End_Date, DistributionSettingsDlg.resmgr.GetString("IDS_Input_value"));
                        tabControl_Condition.SelectedIndex = 2;
                        return false;
                    }
                }
                else
                {
                    if ((dateTime_Start_Date.Value.Date) > (dateTime_End_Date.Value.Date))
                    {
                        this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                        this.errorProvider1.SetError(label_Start_Date, DistributionSettingsDlg.resmgr.GetString("IDS_Input_value"));
                        this.errorProvider1.SetError(label_End_Date, DistributionSettingsDlg.resmgr.GetString("IDS_Input_value"));
                        tabControl_Condition.SelectedIndex = 2;
                        return false;
                    }

                    if ((dateTime_Start_Time.Value.TimeOfDay) == (dateTime_End_Time.Value.TimeOfDay))
                    {
                        if ((dateTime_Start_Date.Value.Date) >= (dateTime_End_Date.Value.Date))
                        {
                            this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                            this.errorProvider1.SetError(label_Start_Date, DistributionSettingsDlg.resmgr.GetString("IDS_Input_value"));
                            this.errorProvider1.SetError(label_End_Date, DistributionSettingsDlg.resmgr.GetString("IDS_Input_value"));
                            tabControl_Condition.SelectedIndex = 2;
                            return false;
                        }

                    }

                    if ((dateTime_Start_Time.Value.TimeOfDay) > (dateTime_End_Time.Value.TimeOfDay))
                    {
                        if ((dateTime_Start_Date.Value.Date) == (dateTime_End_Date.Value.Date))
                        {
                            this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                            this.errorProvider1.SetError(label_Start_Date, DistributionSettingsDlg.resmgr.GetString("IDS_Input_value"));
                            this.errorProvider1.SetError(label_End_Date, DistributionSettingsDlg.resmgr.GetString("IDS_Input_value"));
                            tabControl_Condition.SelectedIndex = 2;
                            return false;
                        }

                    }

                }
            }
            return true;
        }


        /// <summary>
        /// Keeps only digits 0 to 9 in the folder ID box and marks the rule as changed.
        /// </summary>
        private void textBox_Receiving_folder_ID_TextChanged(object sender, EventArgs e)
        {

            Regex reg = new Regex(@"^[0-9]*$");
            for (int index = 0; index < ((TextBox)sender).TextLength; index++)
            {
                if (!reg.IsMatch(((TextBox)sender).Text[index].ToString()))
                {
                    ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(index, 1);
                    ((TextBox)sender).SelectionStart = index;

                }
            }

            bChangedItem = true;
        }

        /// <summary>
        /// Keeps only ASCII letters and digits, so ".pdf" becomes "pdf".
        /// </summary>
        private void textBox_Extension_TextChanged(object sender, EventArgs e)
        {

            Regex reg = new Regex(@"^[A-Za-z0-9]*$");
            for (int index = 0; index < ((TextBox)sender).TextLength; index++)
            {
                if (!reg.IsMatch(((TextBox)sender).Text[index].ToString()))
                {
                    ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(index, 1);
                    ((TextBox)sender).SelectionStart = index;

                }
            }


            bChangedItem = true;
        }

        /// <summary>
        /// Keeps ASCII letters, digits, the hyphen and the dot (\x2e), and then limits the text to
        /// 255 Shift-JIS bytes. Every character that is left takes one byte, so the limit is 255
        /// characters.
        /// </summary>
        private void textBox_Host_name_TextChanged(object sender, EventArgs e)
        {

            Regex reg = new Regex(@"^[a-zA-Z0-9\-\x2e]*$");


            for (int index = 0; index < ((TextBox)sender).TextLength; index++)
            {
                if (!reg.IsMatch(((TextBox)sender).Text[index].ToString()))
                {
                    ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(index, 1);
                    ((TextBox)sender).SelectionStart = index;

                }
            }


            // The -= and += pair acts on the form's own TextChanged event (this), before and after
            // the length loop.
            this.TextChanged -= new EventHandler(textBox_UserName_TextChanged);
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("shift-jis");
            while (255 < enc.GetByteCount(((TextBox)sender).Text))
            {
                int index = ((TextBox)sender).SelectionStart - 1;
                if (index < 0) { index = 0; }
                ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(index, 1);
                ((TextBox)sender).SelectionStart = index;

            }
            this.TextChanged += new EventHandler(textBox_UserName_TextChanged);


            bChangedItem = true;
        }

        /// <summary>
        /// Shows SelectDlg modally and, on OK, puts the chosen ID into the read-only folder ID box.
        /// That raises its TextChanged filter and marks the rule as changed.
        /// </summary>
        private void button_select_Click(object sender, EventArgs e)
        {
            SelectDlg dlg = new SelectDlg();
            DialogResult result = dlg.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                textBox_Receiving_folder_ID.Text = dlg.RecevingID;
            }
        }

        /// <summary>
        /// Only records that the rule was edited.
        /// </summary>
        private void checkBox_AttachedInformationfile_CheckedChanged(object sender, EventArgs e)
        {
            bChangedItem = true;
        }

        private void dateTime_Start_Time_ValueChanged(object sender, EventArgs e)
        {
            bChangedItem = true;
        }

        private void dateTime_Start_Date_ValueChanged(object sender, EventArgs e)
        {
            bChangedItem = true;
        }

        private void dateTime_End_Time_ValueChanged(object sender, EventArgs e)
        {
            bChangedItem = true;
        }

        private void dateTime_End_Date_ValueChanged(object sender, EventArgs e)
        {
            bChangedItem = true;
        }

        /// <summary>
        /// With unsaved edits, ConfirmationDlg asks whether to save. Yes runs Apply and cancels the
        /// close if validation or the store failed. No discards the edits and closes, and any other
        /// answer cancels the close. bformClosing is set whenever closing goes ahead.
        /// </summary>
        private void DistributionSettingsDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bChangedItem == true)
            {
                MainDialog.Application.ConfirmationDlg quitConf = new MainDialog.Application.ConfirmationDlg(DistributionSettingsDlg.resmgr.GetString("IDS_SAVE_DIST_SETTINGS"), this.Text);
                DialogResult res = quitConf.ShowDialog(this);
                if (res == DialogResult.Yes)
                {
                    button_ApplyToList_Click(sender, e);
                    if (bErrorSettings == true)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        bformClosing = true;
                    }
                }
                else if (res == DialogResult.No)
                {
                    bChangedItem = false;
                    bformClosing = true;
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                bformClosing = true;
            }
        }

        /// <summary>
        /// Runs when the grid is about to leave the current row. It acts only while the grid has
        /// focus, so selection changes made from code in other handlers are not prompted here.
        /// Cancel keeps the current row and its edits.
        /// </summary>
        private void dataGridView_DistributionMain_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (this.ActiveControl != dataGridView_DistributionMain)
            {
                return;
            }

            if (bChangedItem == true)
            {
                result = MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_SAVE_LIST_CHANGE_OK"), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                bChangedItem = false;
            }
        }

        /// <summary>
        /// Prepares the shared folder dialog for adding: the current user's full name, empty
        /// destination and password, and the existing destinations for its comparisons. On OK,
        /// button_AddDestination_Click reads the values from folderDlg.
        /// </summary>
        private void buttonAddDistributionFolder_Click(object sender, EventArgs e)
        {
            folderDlg.Mode = FolderDlg.mode.ADD_FOLDER;
            folderDlg.Username = FolderDlg.getFullUsername();
            folderDlg.Destination = folderDlg.Password = "";
            folderDlg.DialogTitle = DistributionSettingsDlg.resmgr.GetString("IDS_ADD_FOLDER");
            folderDlg.FolderLists = FolderListValues;
            folderDlg.DialogMode = FolderDialogMode.AddFolder;

            DialogResult result = folderDlg.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                button_AddDestination_Click(sender, e);
            }
        }
        /// <summary>
        /// Only a single selected folder can be edited. Any dialog result except Cancel goes
        /// through button_ApplyDestination_Click's checks; Cancel only scrolls back to the row.
        /// </summary>
        private void buttonEditDistributionFolder_Click(object sender, EventArgs e)
        {
            if (dataGridView_OutputCondition.SelectedRows.Count == 1)
            {
                int cRowIndex = 0;
                cRowIndex = dataGridView_OutputCondition.SelectedRows[0].Index;

                folderDlg.Mode = FolderDlg.mode.EDIT_FOLDER;
                folderDlg.FolderLists = FolderListValues;
                folderDlg.Destination = dataGridView_OutputCondition.SelectedRows[0].Cells[1].Value.ToString();
                folderDlg.Username = dataGridView_OutputCondition.SelectedRows[0].Cells[2].Value.ToString();
                folderDlg.Password = dataGridView_OutputCondition.SelectedRows[0].Cells[3].Value.ToString();
                folderDlg.DialogTitle = DistributionSettingsDlg.resmgr.GetString("IDS_EDIT_FOLDER");
                folderDlg.DialogMode = FolderDialogMode.EditFolder;

                DialogResult result = folderDlg.ShowDialog(this);
                if (result != DialogResult.Cancel)
                {
                    button_ApplyDestination_Click(sender, e);
                }
                else
                {
                    dataGridView_OutputCondition.FirstDisplayedScrollingRowIndex = cRowIndex;
                }

                // The dialog's ValueChanged marks the rule as edited even if the change was not
                // applied.
                if (folderDlg.ValueChanged)
                {
                    bChangedItem = true;
                }
            }
        }
        /// <summary>
        /// Masks password text with '*' while cell 3 is being edited.
        /// </summary>
        private void dataGridView_OutputCondition_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dataGridView_OutputCondition.CurrentCell.ColumnIndex == 3)
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.PasswordChar = '*';
                }
            }
        }
        /// <summary>
        /// Column 0 shows the 1-based row number, so row 0 shows 1. Column 3 always shows five
        /// asterisks whatever the password's length; only the displayed text changes, not the
        /// stored value.
        /// </summary>
        private void dataGridView_OutputCondition_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.Value = e.RowIndex + 1;
            }
            else if (e.ColumnIndex == 3)
            {

                if (e.Value != null)
                {
                    e.Value = new string('*', 5);
                }
            }
        }

        /// <summary>
        /// The dialog gets the current names before it opens; on OK the name is appended and the
        /// buttons and the 10-name limit are updated.
        /// </summary>
        private void buttonAddFileName_Click(object sender, EventArgs e)
        {
            filenameDlg.Mode = MainDialog.Application.InputDlg.mode.ADD;
            filenameDlg.DialogTitle = DistributionSettingsDlg.resmgr.GetString("IDS_ADD_FILENAME");
            filenameDlg.DialogLabel = DistributionSettingsDlg.resmgr.GetString("IDS_FILENAME");
            filenameDlg.InputValuesList = Filenames;
            filenameDlg.InputValue = "";

            DialogResult result = filenameDlg.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                addFilename(filenameDlg.InputValue);
                updateFilenameButtonState();
                disableAddFileName();
            }
        }

        /// <summary>
        /// Edits the first selected name in place when the dialog returns OK; ValueChanged marks
        /// the rule as edited.
        /// </summary>
        private void buttonEditFileName_Click(object sender, EventArgs e)
        {

            if (listBoxFileName.SelectedItems.Count > 0)
            {
                filenameDlg.Mode = MainDialog.Application.InputDlg.mode.EDIT;
                filenameDlg.DialogTitle = DistributionSettingsDlg.resmgr.GetString("IDS_EDIT_FILENAME");
                filenameDlg.DialogLabel = DistributionSettingsDlg.resmgr.GetString("IDS_FILENAME");
                filenameDlg.InputValuesList = Filenames;
                filenameDlg.InputValue = listBoxFileName.SelectedItems[0].ToString();

                DialogResult result = filenameDlg.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    editFilename(filenameDlg.InputValue);
                }
                if (filenameDlg.ValueChanged)
                {
                    bChangedItem = true;
                }
            }
        }

        /// <summary>
        /// Appends the value when fewer than 10 names exist, selects it, and updates the dialog's
        /// list; it makes no empty or duplicate test of its own.
        /// </summary>
        private void addFilename(string filenameVal)
        {
            try
            {

                if (listBoxFileName.Items.Count >= 10)
                {
                    MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("exc_list_max"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    listBoxFileName.Items.Add(filenameVal);
                    listBoxFileName.SelectedIndex = listBoxFileName.Items.Count - 1;
                    filenameDlg.InputValuesList = Filenames;
                    bChangedItem = true;
                }
            }
            catch (Exception e)
            {
                logger.Error("DistributionSettings: addFilename : ex = " + e.Message);
            }
        }

        /// <summary>
        /// Replaces the selected name by removing it and inserting the new value at the same index,
        /// so the order is kept.
        /// </summary>
        private void editFilename(string filenameVal)
        {
            try
            {

                int selectedIndex = listBoxFileName.SelectedIndex;
                listBoxFileName.Items.RemoveAt(selectedIndex);
                listBoxFileName.Items.Insert(selectedIndex, filenameVal);
                listBoxFileName.SelectedIndex = selectedIndex;
                filenameDlg.InputValuesList = Filenames;
            }
            catch (Exception e)
            {
                logger.Error("DistributionSettings: editFilename: ex.Message" + e.Message);
                MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_INSTALL_REASON_UNKNOWN"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Ignores an empty value, refuses a value already in the list and refuses an eleventh
        /// value; otherwise appends and selects it.
        /// </summary>
        private void addUserDefinedValue(string userDefinedVal)
        {
            try
            {
                if (!userDefinedVal.Equals(""))
                {
                    if (listBoxUserDefined.Items.Contains(userDefinedVal))
                    {
                        MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("exc_list_ovewrite"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (listBoxUserDefined.Items.Count >= 10)
                    {
                        MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("exc_list_max"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        listBoxUserDefined.Items.Add(userDefinedVal);
                        listBoxUserDefined.SelectedIndex = listBoxUserDefined.Items.Count - 1;
                        bChangedItem = true;
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("DistributionSettings: addUserDefinedValue() : ex = " + e.Message);
            }
        }

        /// <summary>
        /// Replaces the selected value at the same index, or reports that nothing is selected; an
        /// empty value is ignored.
        /// </summary>
        private void editUserDefinedValue(string userDefinedVal)
        {
            try
            {
                if (!userDefinedVal.Equals("") && !userDefinedVal.Equals(null))
                {
                    if (listBoxUserDefined.SelectedItems.Count <= 0)
                    {
                        MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_SELECT_ITEMS"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    int selectedIndex = listBoxUserDefined.SelectedIndex;
                    listBoxUserDefined.Items.RemoveAt(selectedIndex);
                    listBoxUserDefined.Items.Insert(selectedIndex, userDefinedVal);
                    listBoxUserDefined.SelectedIndex = selectedIndex;
                }
            }
            catch (Exception e)
            {
                logger.Error("editUserDefinedValue(): ex.Message" + e.Message);
                MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_INSTALL_REASON_UNKNOWN"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the user-defined dialog in add mode with the current values; on OK the value is
        /// added, the dialog's list is updated, and the buttons and the 10-value limit are
        /// refreshed.
        /// </summary>
        private void buttonAddUserDefined_Click(object sender, EventArgs e)
        {
            userDefinedDlg.Mode = MainDialog.Application.InputDlg.mode.ADD;
            userDefinedDlg.DialogTitle = DistributionSettingsDlg.resmgr.GetString("IDS_ADD_VALUE");
            userDefinedDlg.DialogLabel = DistributionSettingsDlg.resmgr.GetString("IDS_USER_DEFINED_VALUE");
            userDefinedDlg.InputValuesList = UserDefinedValues;
            userDefinedDlg.InputValue = "";

            DialogResult result = userDefinedDlg.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                addUserDefinedValue(userDefinedDlg.InputValue);
                userDefinedDlg.InputValuesList = UserDefinedValues;
                updateUserDefinedButtonState();
                disableAddUserDefine();
            }
        }

        /// <summary>
        /// Opens the dialog in edit mode for the first selected value; ValueChanged marks the rule
        /// as edited.
        /// </summary>
        private void buttonEditUserDefined_Click(object sender, EventArgs e)
        {

            if (listBoxUserDefined.SelectedItems.Count > 0)
            {
                userDefinedDlg.Mode = MainDialog.Application.InputDlg.mode.EDIT;
                userDefinedDlg.DialogTitle = DistributionSettingsDlg.resmgr.GetString("IDS_EDIT_VALUE");
                userDefinedDlg.DialogLabel = DistributionSettingsDlg.resmgr.GetString("IDS_USER_DEFINED_VALUE");
                userDefinedDlg.InputValuesList = UserDefinedValues;
                userDefinedDlg.InputValue = listBoxUserDefined.SelectedItems[0].ToString();

                DialogResult result = userDefinedDlg.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    editUserDefinedValue(userDefinedDlg.InputValue);
                    userDefinedDlg.InputValuesList = UserDefinedValues;
                }
                if (userDefinedDlg.ValueChanged)
                {
                    bChangedItem = true;
                }

            }

        }

        /// <summary>
        /// Removes the character left of the caret until the user name takes 385 Shift-JIS bytes or
        /// fewer, then marks the rule as changed. The -= and += pair acts on the form's own
        /// TextChanged event.
        /// </summary>
        private void textBoxUserName_TextChanged(object sender, EventArgs e)
        {
            this.TextChanged -= new EventHandler(textBox_UserName_TextChanged);
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("shift-jis");
            while (385 < enc.GetByteCount(((TextBox)sender).Text))
            {
                int index = ((TextBox)sender).SelectionStart - 1;
                if (index < 0) { index = 0; }
                ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(index, 1);
                ((TextBox)sender).SelectionStart = index;

            }
            this.TextChanged += new EventHandler(textBox_UserName_TextChanged);
            bChangedItem = true;
        }

        /// <summary>
        /// Edit and Delete for output folders are switched together.
        /// </summary>
        private void enableFolderListButtons(bool enable)
        {
            buttonEditDistributionFolder.Enabled = button_DeleteDestination.Enabled = enable;
        }

        /// <summary>
        /// Edit and Delete for file names need the filter on, a non-empty list and a selected item.
        /// </summary>
        private void updateFilenameButtonState()
        {
            if (checkBox_File_name.Checked && listBoxFileName.Items.Count > 0 && listBoxFileName.SelectedItems.Count > 0)
            {
                buttonEditFileName.Enabled = buttonDeleteFileName.Enabled = true;
            }
            else
            {
                buttonEditFileName.Enabled = buttonDeleteFileName.Enabled = false;
            }
        }

        /// <summary>
        /// Edit and Delete for user-defined values need the filter on, a non-empty list and a
        /// selected item.
        /// </summary>
        private void updateUserDefinedButtonState()
        {
            if (checkBox_User_defined.Checked && listBoxUserDefined.Items.Count > 0 && listBoxUserDefined.SelectedItems.Count > 0)
            {
                buttonEditUserDefined.Enabled = button_UserDefined_Delete.Enabled = true;

            }
            else
            {
                buttonEditUserDefined.Enabled = button_UserDefined_Delete.Enabled = false;
            }
        }

        /// <summary>
        /// Several selected folders can be deleted together but not edited, so Edit is disabled for
        /// a multi-selection; an empty grid disables both.
        /// </summary>
        private void updateListOfFoldersButtonState()
        {
            if (dataGridView_OutputCondition.Rows.Count > 0)
            {
                if (dataGridView_OutputCondition.SelectedRows.Count > 1)
                {
                    buttonEditDistributionFolder.Enabled = false;
                    button_DeleteDestination.Enabled = true;
                }
                else
                {
                    buttonEditDistributionFolder.Enabled = button_DeleteDestination.Enabled = true;
                }
            }
            else
            {
                buttonEditDistributionFolder.Enabled = button_DeleteDestination.Enabled = false;
            }
        }

        private void listBoxFileName_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateFilenameButtonState();
        }

        /// <summary>
        /// The title-bar help button opens the same help topic as F1.
        /// </summary>
        private void DistributionSettingsDlg_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            showHELP();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonDeleteFileName_Click(sender, e);
        }

        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            button_UserDefined_Delete_Click(sender, e);
        }

        /// <summary>
        /// Disables the whole file name context menu when no name is selected;
        /// listBoxFileName_MouseDown selects the item under the pointer first.
        /// </summary>
        private void contextMenuStrip2_Opened(object sender, EventArgs e)
        {
            if (listBoxFileName.SelectedItems.Count > 0)
            {
                contextMenuStrip2.Enabled = true;
            }
            else
            {
                contextMenuStrip2.Enabled = false;
            }
        }

        /// <summary>
        /// Disables the whole user-defined context menu when no value is selected.
        /// </summary>
        private void contextMenuStrip4_Opened(object sender, EventArgs e)
        {
            if (listBoxUserDefined.SelectedItems.Count > 0)
            {
                contextMenuStrip4.Enabled = true;
            }
            else
            {
                contextMenuStrip4.Enabled = false;
            }
        }

        private void tabPage_Output1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A right click selects the name under the pointer, so the context menu's delete removes
        /// that name.
        /// </summary>
        private void listBoxFileName_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                int index = listBoxFileName.IndexFromPoint(e.X, e.Y);
                if ((index >= 0) && (index < listBoxFileName.Items.Count))
                {
                    listBoxFileName.SetSelected(index, true);
                }
            }
        }

        /// <summary>
        /// A right click selects the value under the pointer, so the context menu's delete removes
        /// that value.
        /// </summary>
        private void listBoxUserDefined_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                int index = listBoxUserDefined.IndexFromPoint(e.X, e.Y);
                if ((index >= 0) && (index < listBoxUserDefined.Items.Count))
                {
                    listBoxUserDefined.SetSelected(index, true);
                }
            }
        }

        /// <summary>
        /// A right click on a folder row makes it the only selected row, so the context menu's
        /// delete removes just that row.
        /// </summary>
        private void dataGridView_OutputCondition_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo info = dataGridView_OutputCondition.HitTest(e.X, e.Y);

            if (e.Button == MouseButtons.Right)
            {
                if (info.RowIndex < 0 || info.RowIndex >= dataGridView_OutputCondition.Rows.Count)
                {
                    return;
                }

                dataGridView_OutputCondition.ClearSelection();
                dataGridView_OutputCondition.Rows[info.RowIndex].Selected = true;
            }
        }


        /// <summary>
        /// For a Ctrl-modified click with unsaved edits, asks first. Cancel selects the row at
        /// index again, and OK deselects it and locks the editors. After a cancelled right-click
        /// prompt (fromRtoL), clicking a row other than prevIndex asks again.
        /// </summary>
        private void dataGridView_DistributionMain_Click(object sender, EventArgs e)
        {
            if ((ModifierKeys == Keys.Control) && (bChangedItem == true) && (!firstLoad))
            {
                if (dataGridView_DistributionMain.RowCount > 0 || dataGridView_DistributionMain.SelectedRows.Count == 0)
                {
                    if (bChangedItem == true)
                    {

                        result = MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_SAVE_LIST_CHANGE_OK"), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (result == DialogResult.Cancel)
                        {
                            dataGridView_DistributionMain.Rows[index].Selected = true;
                            bChangedItem = true;
                            return;

                        }
                        dataGridView_DistributionMain.Rows[index].Selected = false;
                        all_Disable();
                        button_DeleteDistibution.Enabled = false;
                        InitFlag = false;
                        bChangedItem = false;
                    }
                }
            }
            if (fromRtoL)
            {
                if (index == prevIndex)
                {
                    return;
                }

                if (bChangedItem == true)
                {
                    result = MessageBox.Show(this, DistributionSettingsDlg.resmgr.GetString("IDS_SAVE_LIST_CHANGE_OK"), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.Cancel)
                    {
                        fromRtoL = false;
                        return;

                    }
                    bChangedItem = false;
                }
            }
        }

        #endregion
        #endregion
        #endregion

        #region variable declaration
        /// <summary>
        /// Keyed by rule ID string, each value a List&lt;string&gt; of destinations; m_hashUserName
        /// and m_hashPassword hold lists of the same length, matched by index.
        /// </summary>
        Hashtable m_hashOutputconditionList = new Hashtable();
        Hashtable m_hashUserName = new Hashtable();
        Hashtable m_hashPassword = new Hashtable();
        /// <summary>
        /// File name and user-defined value lists per rule ID, shown in the two list boxes when a
        /// rule is selected.
        /// </summary>
        Hashtable m_hashFileName = new Hashtable();
        Hashtable m_UserDefined = new Hashtable();

        /// <summary>
        /// True while the editors hold changes that are not saved; change handlers set it, and
        /// loading or saving clears it.
        /// </summary>
        bool bChangedItem = false;
        /// <summary>
        /// True when the last Apply failed validation or the store call, and read by FormClosing to
        /// keep the form open.
        /// </summary>
        bool bErrorSettings = false;
        /// <summary>
        /// True only during distributionSettingsDlg_Load, where it suppresses the Ctrl+click
        /// prompts.
        /// </summary>
        bool firstLoad = false;
        bool bShowChangesWarning = false;
        bool bRightClick = false;

        /// <summary>
        /// True after a cancelled Ctrl prompt in SelectionChanged; it blocks reloading the editors
        /// until an OK answer clears it.
        /// </summary>
        bool InitFlag;
        /// <summary>
        /// Set once closing is allowed; button_DeleteDistribution_Click does nothing afterwards.
        /// </summary>
        bool bformClosing = false;
        /// <summary>
        /// Set when the save prompt of a right click is cancelled, and read by
        /// dataGridView_DistributionMain_Click.
        /// </summary>
        bool fromRtoL = false;

        /// <summary>
        /// index is the row of the current cell at the last selection change; prevIndex is the last
        /// right-clicked row.
        /// </summary>
        int index = 0;
        int prevIndex = 0;

        /// <summary>
        /// Today at midnight and the time of load, captured in distributionSettingsDlg_Load and
        /// used as picker defaults and as the default date range.
        /// </summary>
        private DateTime m_CurrentDate = new DateTime();
        private DateTime m_CurrentTime = new DateTime();
        /// <summary>
        /// Destination of the output row as last loaded into folderDlg, used to tell whether an
        /// edit changed the destination.
        /// </summary>
        private String m_CurrentDistination = string.Empty;

        /// <summary>
        /// One folder dialog is reused for every add and edit, and its Destination, Username and
        /// Password carry values between the grid and the apply handlers.
        /// </summary>
        FolderDlg folderDlg = new FolderDlg();
        /// <summary>
        /// Both input dialogs are created in distributionSettingsDlg_Load.
        /// </summary>
        FileNameDlg filenameDlg;
        UserDefinedDlg userDefinedDlg;

        /// <summary>
        /// Looks up every message and label string in this dialog from the StringResources
        /// resources of the executing assembly.
        /// </summary>
        public static ResourceManager resmgr = new ResourceManager("SELLELOR.Applications.DistributionSettings.Resources.StringResources", Assembly.GetExecutingAssembly());

        internal static ILog logger = LogManager.GetLogger("SELLELOR.log");
        static ParameterizedThreadStart l;
        #endregion



    }
}
