/*
 * Drives the distribution-rule dialog through its private click handlers and named fields. A
 * callback fills in each modal child dialog. The tests check both the controls and what
 * DistributionSettings later reads back from the store. Each test starts with Reset and makes its
 * folders with NewFolder. NewRule is the usual starting point: it saves a rule with one
 * destination and a pdf extension filter. Saving goes through button_ApplyToList_Click. The
 * messages Answer returns are compared with texts from the dialog's own resource manager, so the
 * assertions follow whatever language those resources hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SELLELOR.Applications.DistributionSettings.GUI;
using SELLELOR.Applications.MainDialog.Application;
using SELLELOR.Data.EnvironmentData;
using SELLELOR.Data.EnvironmentData.ValueObject;
using Xunit;
using static SellelorDialogs.Tests.Dialogs;

namespace SellelorDialogs.Tests
{
    public class DistributionSettingsTests
    {
        /// <summary>
        /// GetString on the dialog's resource manager resolves the key for the current UI culture,
        /// so expected texts match what the dialog itself shows.
        /// </summary>
        private static string Res(string key)
        {
            return DistributionSettingsDlg.resmgr.GetString(key);
        }

        /// <summary>
        /// Answers the add-destination handler's FolderDlg with the given folder and password. The
        /// cast fails the test if the handler opens any other kind of form.
        /// </summary>
        private static void AddDestination(DistributionSettingsDlg dlg, string folder, string password)
        {
            Answer(() => Call(dlg, "buttonAddDistributionFolder_Click"), DialogResult.OK, form =>
            {
                FolderDlg folderDlg = (FolderDlg)form;
                folderDlg.Destination = folder;
                folderDlg.Password = password;
                // Setting DialogResult on a modal WinForms form closes it with that result, which
                // is what lets the handler go on and read the two values.
                form.DialogResult = DialogResult.OK;
            });
        }

        /// <summary>
        /// Serves both the file-name and the user-defined add buttons: the handler name picks the
        /// list. The returned messages let callers check refusals such as duplicates.
        /// </summary>
        private static List<string> AddInput(DistributionSettingsDlg dlg, string handler, string value)
        {
            return Answer(() => Call(dlg, handler), DialogResult.OK, form =>
            {
                ((InputDlg)form).InputValue = value;
                form.DialogResult = DialogResult.OK;
            });
        }

        /// <summary>
        /// An empty result means validation stopped the save without a message box, leaving only an
        /// error icon. The notify text means the rule was stored, as the later tests rely on.
        /// </summary>
        private static List<string> Save(DistributionSettingsDlg dlg)
        {
            return Answer(() => Call(dlg, "button_ApplyToList_Click"));
        }

        /// <summary>A new rule with one destination and an extension filter; Save reports it stored.</summary>
        private static DistributionSettingsDlg NewRule(string name, string destination)
        {
            DistributionSettingsDlg dlg = Show<DistributionSettingsDlg>();
            Call(dlg, "button_AddDistribution_Click");
            Field<TextBox>(dlg, "textBox_DisplayName").Text = name;
            AddDestination(dlg, destination, "pw");
            Field<CheckBox>(dlg, "checkBox_Extension").Checked = true;
            Field<TextBox>(dlg, "textBoxExtension").Text = "pdf";
            // Asserting here means every caller begins from a rule that is already saved, so later
            // edits are judged against stored data.
            Assert.Equal(new[] { Res("IDS_NOTIFY_MSG") }, Save(dlg));
            return dlg;
        }

        /// <summary>
        /// Writes a monitoring folder straight into its store, so the folder-ID filter and the
        /// destination checks have an ID and path to find. The filter and user lists are set
        /// explicitly to empty lists.
        /// </summary>
        private static void AddMonitoredFolder(int id, string path)
        {
            MonitoringFolderValue value = new MonitoringFolderValue();
            value.FolderID = id;
            value.FolderPath = path;
            MonitoringFolderValue.FilterParam filter = new MonitoringFolderValue.FilterParam();
            filter.sFilterList = new List<string>();
            value.FilterInfo = filter;
            value.UserName = new List<MonitoringFolderValue.UserNameParam>();
            Assert.True(new MonitoringFolderSettings().AddMonitoringFolder(value));
        }

        /// <summary>
        /// Closing and reopening makes the second dialog load the rule from the store. So the grid,
        /// the filter controls and the destination cells must all come from saved data, not from
        /// the first dialog's state.
        /// </summary>
        [Fact]
        public void SavedRuleComesBackAfterRestart()
        {
            Reset();
            string dest = NewFolder("dest-a");
            CloseDropping(NewRule("Invoices", dest));

            DistributionSettingsDlg again = Show<DistributionSettingsDlg>();
            DataGridView rules = Field<DataGridView>(again, "dataGridView_DistributionMain");
            Assert.Equal(1, rules.Rows.Count);
            Assert.Equal("Invoices", rules.Rows[0].Cells[1].Value);
            Assert.True(Field<CheckBox>(again, "checkBox_Extension").Checked);
            Assert.Equal("pdf", Field<TextBox>(again, "textBoxExtension").Text);
            DataGridView destinations = Field<DataGridView>(again, "dataGridView_OutputCondition");
            // The asserts rely on column 1 of the destination grid holding the path and column 3
            // the password.
            Assert.Equal(dest, destinations.Rows[0].Cells[1].Value);
            Assert.Equal("pw", destinations.Rows[0].Cells[3].Value);
            CloseDropping(again);
        }

        /// <summary>
        /// Turns on every filter the dialog offers, then reads the stored rule directly.
        /// ToDictionary throws on a repeated key, so this also requires each condition type to be
        /// stored exactly once.
        /// </summary>
        [Fact]
        public void EveryFilterIsStoredUnderTheConditionTypeTheDistributorReads()
        {
            Reset();
            string monitored = NewFolder("monitored");
            AddMonitoredFolder(1, monitored);
            DistributionSettingsDlg dlg = Show<DistributionSettingsDlg>();
            Call(dlg, "button_AddDistribution_Click");
            Field<TextBox>(dlg, "textBox_DisplayName").Text = "All filters";
            AddDestination(dlg, NewFolder("dest-b"), "");
            Field<CheckBox>(dlg, "checkBox_Receiving_folder_ID").Checked = true;
            // The folder picker lists the monitored folder added above. Selecting item 0 must
            // store that folder's ID, 1, as the condition value.
            Answer(() => Call(dlg, "button_select_Click"), DialogResult.OK, form =>
            {
                Field<ListView>(form, "listViewFolders").Items[0].Selected = true;
                form.DialogResult = DialogResult.OK;
            });
            Field<CheckBox>(dlg, "checkBox_File_name").Checked = true;
            AddInput(dlg, "buttonAddFileName_Click", "scan*");
            Field<CheckBox>(dlg, "checkBox_User_name").Checked = true;
            Field<TextBox>(dlg, "textBoxUserName").Text = "alice";
            Field<CheckBox>(dlg, "checkBox_Host_name").Checked = true;
            Field<TextBox>(dlg, "textBoxHostName").Text = "mfp01";
            Field<CheckBox>(dlg, "checkBox_User_defined").Checked = true;
            AddInput(dlg, "buttonAddUserDefined_Click", "Project X");
            Field<CheckBox>(dlg, "checkBox_Date").Checked = true;
            Field<CheckBox>(dlg, "checkBox_Daily").Checked = true;
            // With Daily checked, the stored condition must have bOnlyTime true, and only the time
            // parts 8:00 and 17:00 are compared below.
            Field<DateTimePicker>(dlg, "dateTime_Start_Time").Value = DateTime.Today.AddHours(8);
            Field<DateTimePicker>(dlg, "dateTime_End_Time").Value = DateTime.Today.AddHours(17);
            Assert.Equal(new[] { Res("IDS_NOTIFY_MSG") }, Save(dlg));
            CloseDropping(dlg);

            DistributionSettingsValue rule = new DistributionSettings().GetDistributionSettingsList().Single();
            Dictionary<DistributionSettingsValue.ConditionType, DistributionSettingsValue.InputCondition> conditions =
                rule.InputConditionList.ToDictionary(c => c.conditionType);
            Assert.Equal("1", conditions[DistributionSettingsValue.ConditionType.MonitoringFolderID].sValue);
            Assert.Equal("scan*", conditions[DistributionSettingsValue.ConditionType.FileName].sValue);
            Assert.Equal("alice", conditions[DistributionSettingsValue.ConditionType.UserName].sValue);
            Assert.Equal("mfp01", conditions[DistributionSettingsValue.ConditionType.SourceMFP].sValue);
            Assert.Equal("Project X", conditions[DistributionSettingsValue.ConditionType.UserDefined].sValue);
            DistributionSettingsValue.InputCondition date = conditions[DistributionSettingsValue.ConditionType.Date];
            Assert.True(date.bOnlyTime);
            Assert.Equal(new TimeSpan(8, 0, 0), date.startDateTime.TimeOfDay);
            Assert.Equal(new TimeSpan(17, 0, 0), date.endDateTime.TimeOfDay);
            Assert.False(rule.OutputConditionList.Single().bIsMapFolder);
        }

        /// <summary>
        /// Checks that unchecking a filter and saving removes it, in both directions: first the
        /// extension filter goes while user name is added, then the reverse.
        /// </summary>
        [Fact]
        public void UncheckedFilterStaysOffAfterSaving()
        {
            Reset();
            DistributionSettingsDlg dlg = NewRule("Filters", NewFolder("dest-c"));
            Field<CheckBox>(dlg, "checkBox_User_name").Checked = true;
            Field<TextBox>(dlg, "textBoxUserName").Text = "bob";
            Field<CheckBox>(dlg, "checkBox_Extension").Checked = false;
            Save(dlg);
            // The test relies on a click on the rule grid reloading the filter controls from the
            // saved rule, so the checkbox shows the stored state rather than the last edit.
            Call(dlg, "dataGridViewDistirivutionMain_Click");
            Assert.False(Field<CheckBox>(dlg, "checkBox_Extension").Checked);

            Field<CheckBox>(dlg, "checkBox_Extension").Checked = true;
            Field<TextBox>(dlg, "textBoxExtension").Text = "tif";
            Field<CheckBox>(dlg, "checkBox_User_name").Checked = false;
            Save(dlg);
            Call(dlg, "dataGridViewDistirivutionMain_Click");
            Assert.False(Field<CheckBox>(dlg, "checkBox_User_name").Checked);
            CloseDropping(dlg);
            // After both saves, only the extension condition with its new value may remain. Single
            // fails if the user-name condition was kept.
            DistributionSettingsValue.InputCondition only = new DistributionSettings().GetDistributionSettingsList().Single().InputConditionList.Single();
            Assert.Equal(DistributionSettingsValue.ConditionType.Extension, only.conditionType);
            Assert.Equal("tif", only.sValue);
        }

        /// <summary>
        /// Delete asks for confirmation first. Answering Yes must empty both the grid and the
        /// store.
        /// </summary>
        [Fact]
        public void DeletedRuleIsRemovedFromTheStore()
        {
            Reset();
            DistributionSettingsDlg dlg = NewRule("Gone", NewFolder("dest-d"));
            List<string> asked = Answer(() => Call(dlg, "button_DeleteDistribution_Click"), DialogResult.Yes);
            Assert.Equal(new[] { Res("IDS_REMOVE_SURE_ITEM") }, asked);
            Assert.Equal(0, Field<DataGridView>(dlg, "dataGridView_DistributionMain").Rows.Count);
            CloseDropping(dlg);
            Assert.Empty(new DistributionSettings().GetDistributionSettingsList());
        }

        /// <summary>
        /// The close prompt is a ConfirmationDlg with three outcomes. Cancel keeps the dialog open.
        /// Yes saves, producing the notify message, and then closes. No closes and drops the edit.
        /// </summary>
        [Fact]
        public void ClosingWithUnsavedChangesAsksToSave()
        {
            Reset();
            DistributionSettingsDlg dlg = NewRule("Before", NewFolder("dest-e"));
            TextBox name = Field<TextBox>(dlg, "textBox_DisplayName");
            // Builds one callback per answer. The IsType check makes sure it was the close prompt,
            // not some other dialog, that received the answer.
            Func<DialogResult, Action<Form>> confirm = result => form =>
            {
                Assert.IsType<ConfirmationDlg>(form);
                form.DialogResult = result;
            };

            name.Text = "Cancelled";
            Answer(() => dlg.Close(), DialogResult.OK, confirm(DialogResult.Cancel));
            Assert.True(dlg.Visible);

            name.Text = "Saved";
            Assert.Equal(new[] { Res("IDS_NOTIFY_MSG") }, Answer(() => dlg.Close(), DialogResult.OK, confirm(DialogResult.Yes)));
            Assert.False(dlg.Visible);
            Assert.Equal("Saved", new DistributionSettings().GetDistributionSettingsList().Single().DisplayName);

            // A fresh dialog loads the rule saved as "Saved". Renaming it is an unsaved edit that
            // No must discard, leaving the store unchanged.
            dlg = Show<DistributionSettingsDlg>();
            Field<TextBox>(dlg, "textBox_DisplayName").Text = "Dropped";
            Answer(() => dlg.Close(), DialogResult.OK, confirm(DialogResult.No));
            Assert.False(dlg.Visible);
            Assert.Equal("Saved", new DistributionSettings().GetDistributionSettingsList().Single().DisplayName);
        }

        [Fact]
        public void EleventhRuleIsRefused()
        {
            Reset();
            // Ten rules are written straight to the store, bypassing the dialog. With that many,
            // the dialog must refuse an eleventh.
            for (int id = 1; id <= 10; id++)
            {
                DistributionSettingsValue rule = new DistributionSettingsValue();
                rule.DistributionID = id;
                rule.DisplayName = "Rule " + id;
                rule.DeleteFile = true;
                Assert.True(new DistributionSettings().AddDistributionSettings(rule));
            }
            DistributionSettingsDlg dlg = Show<DistributionSettingsDlg>();
            Assert.False(Field<Button>(dlg, "button_AddDistribution").Enabled);
            // Even when called with the button disabled, the handler must show the list-full
            // message and must not fill in a new ID.
            Assert.Equal(new[] { Res("exc_list_max") }, Answer(() => Call(dlg, "button_AddDistribution_Click")));
            Assert.Equal("", Field<TextBox>(dlg, "textBox_DistinationID").Text);
            CloseDropping(dlg);
        }

        /// <summary>
        /// The first edit points the only destination at a monitored folder, which must be refused
        /// and leave the row unchanged. The second adds the same path again, which is refused as a
        /// duplicate. Finally the grid's context menu deletes the row.
        /// </summary>
        [Fact]
        public void DestinationsRefuseMonitoredAndDuplicateFoldersAndDeleteFromTheMenu()
        {
            Reset();
            string monitored = NewFolder("monitored-2");
            AddMonitoredFolder(1, monitored);
            string dest = NewFolder("dest-f");
            DistributionSettingsDlg dlg = NewRule("Destinations", dest);
            DataGridView destinations = Field<DataGridView>(dlg, "dataGridView_OutputCondition");

            // Edit acts on the selected row, so a row is selected before the handler runs.
            destinations.Rows[0].Selected = true;
            List<string> refused = Answer(() => Call(dlg, "buttonEditDistributionFolder_Click"), DialogResult.OK, form =>
            {
                ((FolderDlg)form).Destination = monitored;
                form.DialogResult = DialogResult.OK;
            });
            Assert.Equal(new[] { Res("IDS_PathErrorForDestination") }, refused);
            Assert.Equal(dest, destinations.Rows[0].Cells[1].Value);

            List<string> duplicate = Answer(() => Call(dlg, "buttonAddDistributionFolder_Click"), DialogResult.OK, form =>
            {
                ((FolderDlg)form).Destination = dest;
                ((FolderDlg)form).Password = "pw";
                form.DialogResult = DialogResult.OK;
            });
            Assert.Equal(new[] { Res("exc_list_ovewrite") }, duplicate);
            Assert.Equal(1, destinations.Rows.Count);

            destinations.Rows[0].Selected = true;
            // Item 0 of the grid's context menu is the delete entry. PerformClick runs it without
            // opening the menu.
            ToolStripItem delete = destinations.ContextMenuStrip.Items[0];
            delete.PerformClick();
            Assert.Equal(0, destinations.Rows.Count);
            CloseDropping(dlg);
        }

        [Fact]
        public void FileNamesAndUserValuesAreCheckedAndDeletedFromTheirMenus()
        {
            Reset();
            DistributionSettingsDlg dlg = NewRule("Names", NewFolder("dest-g"));
            Field<CheckBox>(dlg, "checkBox_File_name").Checked = true;
            AddInput(dlg, "buttonAddFileName_Click", "a*");

            bool okForDuplicate = true;
            string typed = null;
            // Inside the input dialog, typing a value already in the list disables OK, and the
            // characters < | > are stripped as typed, leaving b*. The dialog is then cancelled, so
            // neither value is added.
            Answer(() => Call(dlg, "buttonAddFileName_Click"), DialogResult.OK, form =>
            {
                TextBox box = Field<TextBox>(form, "textBoxValue");
                box.Text = "a*";
                okForDuplicate = Field<Button>(form, "buttonOk").Enabled;
                box.Text = "b<|>*";
                typed = box.Text;
                form.DialogResult = DialogResult.Cancel;
            });
            Assert.False(okForDuplicate);
            Assert.Equal("b*", typed);

            Field<CheckBox>(dlg, "checkBox_User_defined").Checked = true;
            AddInput(dlg, "buttonAddUserDefined_Click", "v1");
            // A repeated user value gets through the input dialog but is refused with the
            // overwrite message once OK is pressed.
            List<string> refused = AddInput(dlg, "buttonAddUserDefined_Click", "v1");
            Assert.Equal(new[] { Res("exc_list_ovewrite") }, refused);

            ListBox names = Field<ListBox>(dlg, "listBoxFileName");
            names.SelectedIndex = 0;
            Answer(() => Call(dlg, "buttonEditFileName_Click"), DialogResult.OK, form =>
            {
                Field<TextBox>(form, "textBoxValue").Text = "c*";
                form.DialogResult = DialogResult.OK;
            });
            Assert.Equal("c*", names.Items[0]);
            // Index 0, now c*, is still selected, so the first menu item deletes it.
            names.ContextMenuStrip.Items[0].PerformClick();
            ListBox values = Field<ListBox>(dlg, "listBoxUserDefined");
            // Only one user value is listed, because the duplicate was refused.
            Assert.Single(values.Items);
            values.SelectedIndex = 0;
            values.ContextMenuStrip.Items[0].PerformClick();
            Assert.Empty(names.Items);
            Assert.Empty(values.Items);
            CloseDropping(dlg);
        }

        /// <summary>
        /// Each save below must fail with no message box and an error icon on the offending
        /// control, until the last one.
        /// </summary>
        [Fact]
        public void SaveRefusesMissingFiltersUnknownFolderIdsAndEmptyTimeWindows()
        {
            Reset();
            AddMonitoredFolder(2, NewFolder("monitored-3"));
            DistributionSettingsDlg dlg = NewRule("Checks", NewFolder("dest-h"));
            ErrorProvider errors = Field<ErrorProvider>(dlg, "errorProvider1");

            Field<CheckBox>(dlg, "checkBox_Extension").Checked = false;
            Assert.Empty(Save(dlg));
            Assert.Equal(Res("exc_required_item"), errors.GetError(Field<Label>(dlg, "labelFilter")));

            Field<CheckBox>(dlg, "checkBox_Receiving_folder_ID").Checked = true;
            // Only folder ID 2 was added, so ID 3 is rejected with IDS_INVALID_ID on the text box.
            Field<TextBox>(dlg, "textBox_Receiving_folder_ID").Text = "3";
            Assert.Empty(Save(dlg));
            Assert.Equal(Res("IDS_INVALID_ID"), errors.GetError(Field<TextBox>(dlg, "textBox_Receiving_folder_ID")));
            Field<CheckBox>(dlg, "checkBox_Receiving_folder_ID").Checked = false;

            Field<CheckBox>(dlg, "checkBox_Date").Checked = true;
            Field<CheckBox>(dlg, "checkBox_Daily").Checked = true;
            Field<DateTimePicker>(dlg, "dateTime_Start_Time").Value = DateTime.Today.AddHours(9);
            // A daily window from 9:00 to 9:00 is empty and is refused.
            Field<DateTimePicker>(dlg, "dateTime_End_Time").Value = DateTime.Today.AddHours(9);
            Assert.Empty(Save(dlg));
            Assert.Equal(Res("IDS_Input_value"), errors.GetError(Field<Label>(dlg, "label_Start_Date")));

            // With Daily off, the dates count: a start day after the end day is refused too.
            Field<CheckBox>(dlg, "checkBox_Daily").Checked = false;
            Field<DateTimePicker>(dlg, "dateTime_Start_Date").Value = DateTime.Today.AddDays(1);
            Field<DateTimePicker>(dlg, "dateTime_End_Date").Value = DateTime.Today;
            Assert.Empty(Save(dlg));

            Field<DateTimePicker>(dlg, "dateTime_End_Date").Value = DateTime.Today.AddDays(2);
            // This combination is accepted: with Daily off, an end time of 8:00, earlier than the
            // 9:00 start time, is allowed when the end date is later.
            Field<DateTimePicker>(dlg, "dateTime_End_Time").Value = DateTime.Today.AddHours(8);
            Assert.Equal(new[] { Res("IDS_NOTIFY_MSG") }, Save(dlg));
            CloseDropping(dlg);
        }

        /// <summary>
        /// A new rule with no destination is refused, with the error on the destination label,
        /// while action index 0 is selected. Choosing action index 1 lets it save without a
        /// destination, stored with DeleteFile true and OverWrite false.
        /// </summary>
        [Fact]
        public void DeleteActionNeedsNoDestination()
        {
            Reset();
            DistributionSettingsDlg dlg = Show<DistributionSettingsDlg>();
            Call(dlg, "button_AddDistribution_Click");
            Field<CheckBox>(dlg, "checkBox_Extension").Checked = true;
            Field<TextBox>(dlg, "textBoxExtension").Text = "tmp";
            Assert.Empty(Save(dlg));
            Assert.Equal(Res("exc_required_item"), Field<ErrorProvider>(dlg, "errorProvider1").GetError(Field<Label>(dlg, "labelDistributionFolder")));

            Field<ComboBox>(dlg, "comboBox_Actions").SelectedIndex = 1;
            Assert.Equal(new[] { Res("IDS_NOTIFY_MSG") }, Save(dlg));
            CloseDropping(dlg);
            DistributionSettingsValue rule = new DistributionSettings().GetDistributionSettingsList().Single();
            Assert.True(rule.DeleteFile);
            Assert.False(rule.OverWrite);
        }
    }
}
