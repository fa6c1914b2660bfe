/*
 * Drives the main settings form and its static AddMonitoringFolder helper against the data
 * directory. The tests cover adding and editing a folder through the form's private controls, the
 * refusal codes, ID assignment and the limit of ten folders, the history tab's view of the log,
 * and the three steps of the setup wizard. Controls are reached by field name through
 * TestData.Field. A form is reopened to check what was stored rather than what was on screen.
 * AddMonitoringFolder returns null on success and a resource key when it refuses.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SELLELOR.Applications.MainDialog.Application.SetupWizard;
using SELLELOR.Applications.MainDialog.GUI;
using SELLELOR.Data.DistributionHistoryData;
using SELLELOR.Data.DistributionHistoryData.ValueObject;
using SELLELOR.Data.EnvironmentData;
using Xunit;

namespace Sellelor.Tests
{
    public class MainListTests
    {
        /// <summary>
        /// Shows the form, not only constructs it, so its Load event has fired before a test works
        /// its controls.
        /// </summary>
        private static MainList Open()
        {
            MainList form = new MainList();
            form.Show();
            return form;
        }

        [Fact]
        public void FoldersAddedAndEditedAreStoredEncryptedAndShownAfterRestart()
        {
            TestData.Reset();
            string first = TestData.NewFolder("first");
            string second = TestData.NewFolder("second");
            MainList form = Open();
            TestData.Field<TextBox>(form, "textBox_FolderPath").Text = first;
            TestData.Field<Button>(form, "button_Add").PerformClick();
            ListView list = TestData.Field<ListView>(form, "listView_Folders");
            // The only row is selected before Edit is clicked. Edit then replaces that folder's
            // path with the second folder and turns the popup option off.
            list.Items[0].Selected = true;
            TestData.Field<TextBox>(form, "textBox_FolderPath").Text = second;
            TestData.Field<CheckBox>(form, "checkBox_DisplayPopup").Checked = false;
            TestData.Field<Button>(form, "button_Edit").PerformClick();
            form.Close();

            // The stored settings file must not contain the new path as plain text.
            Assert.DoesNotContain(second, File.ReadAllText(Path.Combine(TestData.DataDir, "MonitoringFolderSettings")));
            // A new form reads the stored settings back. Its one row shows ID 1, the edited path,
            // and the resource text for No, because the popup box was unchecked.
            ListView shown = TestData.Field<ListView>(Open(), "listView_Folders");
            Assert.Equal(1, shown.Items.Count);
            Assert.Equal(new[] { "1", second, MainList.resmgr.GetString("IDS_NO") },
                new[] { shown.Items[0].SubItems[0].Text, shown.Items[0].SubItems[1].Text, shown.Items[0].SubItems[2].Text });
        }

        [Fact]
        public void EmptyOrMissingFolderIsRefused()
        {
            TestData.Reset();
            // A path of one space is refused as required and a missing directory as not found.
            // Neither writes the store, so the list reads back as null, not as an empty list.
            Assert.Equal("IDS_REQUIRED_FOLDER", MainList.AddMonitoringFolder(" ", true));
            Assert.Equal("IDS_FOLDER_NOT_FOUND", MainList.AddMonitoringFolder("/no/such/folder", true));
            Assert.Null(new MonitoringFolderSettings().GetMonitoringFolderList());
        }

        [Fact]
        public void NewFolderTakesTheLowestFreeIdUpToTen()
        {
            TestData.Reset();
            string folder = TestData.NewFolder("ids");
            for (int i = 0; i < 3; i++)
            {
                Assert.Null(MainList.AddMonitoringFolder(folder, true));
            }
            var store = new MonitoringFolderSettings();
            // Three adds take IDs 1 to 3. Removing the second leaves 1 and 3, so the next add
            // fills the free ID 2.
            store.DeleteMonitoringFolder(store.GetMonitoringFolderList()[1]);
            Assert.Null(MainList.AddMonitoringFolder(folder, true));
            Assert.Contains(store.GetMonitoringFolderList(), v => v.FolderID == 2);
            // Seven more adds bring the count to ten, and the eleventh is refused with
            // IDS_FOLDER_MAX. The same path is accepted every time.
            for (int i = 0; i < 7; i++)
            {
                Assert.Null(MainList.AddMonitoringFolder(folder, true));
            }
            Assert.Equal("IDS_FOLDER_MAX", MainList.AddMonitoringFolder(folder, true));
            Assert.Equal(10, SetUpWizardDlg2.getMonitoringFolderCount());
        }

        [Fact]
        public void HistoryTabListsTheDistributionLog()
        {
            TestData.Reset();
            new DistributionHistoryData().AddDistributionHistory(new DistributionHistoryDataValue
            {
                Result = DistributionHistoryDataValue.SendingResult.Fail, FileName = "scan1.pdf", Destination = "/tmp/out", Reason = "full",
                DistributionDate = new DateTime(2026, 12, 14, 6, 15, 0)
            });
            // The second column shows the result's name and the third shows the file name.
            ListView history = TestData.Field<ListView>(Open(), "listView_History");
            Assert.Equal(1, history.Items.Count);
            Assert.Equal("Fail", history.Items[0].SubItems[1].Text);
            Assert.Equal("scan1.pdf", history.Items[0].SubItems[2].Text);
        }

        [Fact]
        public void SetupWizardLeadsThroughFolderRuleAndErrorFolder()
        {
            TestData.Reset();
            // After Reset there are no folders, rules or devices, and no error folder is set.
            Assert.Equal(0, SetUpWizardDlg2.getMonitoringFolderCount() + SetUpWizardDlg2.getDistributionCount() + SetUpWizardDlg2.getDeviceListCount());
            Assert.False(SetUpWizardDlg2.errorFolderSet());
            SetUpWizardDlg2 wizard = new SetUpWizardDlg2();
            wizard.Show();
            TextBox path = TestData.Field<TextBox>(wizard, "textBox_FolderPath");
            Button next = TestData.Field<Button>(wizard, "button_Next");

            // The first Next stores the scan folder and shows the distribution button. The second
            // Next passes the rule step without adding a rule. The third takes the error folder
            // and closes the wizard with OK.
            path.Text = TestData.NewFolder("scans");
            next.PerformClick();
            Assert.True(TestData.Field<Button>(wizard, "button_Distribution").Visible);
            next.PerformClick();
            path.Text = TestData.NewFolder("errors");
            next.PerformClick();

            Assert.Equal(DialogResult.OK, wizard.DialogResult);
            Assert.Equal(1, SetUpWizardDlg2.getMonitoringFolderCount());
            Assert.True(SetUpWizardDlg2.errorFolderSet());
            // NewFolder gives the same path for the same name, so calling it again yields the
            // expected error folder.
            Assert.Equal(TestData.NewFolder("errors"), new ErrorFolderSettings().GetErrorFolderSettings().ErrorFolderPath);
        }
    }
}
