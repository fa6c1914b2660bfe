/*
 * Exercises account counter reports end to end against the shared AccountHost. A quick view made
 * on the accounts view gets report settings that live in three places: ReportMemoryDB, the
 * ACC_REPORT_SETTINGS table, and a Quartz job in the scheduler's "default" group. The private
 * helpers build a quick view or a report with an 8:30 time, and read job names and cron strings
 * back from the scheduler, so tests can check that the three stores agree. Other tests call
 * ExportData directly for schedules, mailing and attachments. The rest cover the workspace
 * import/export type, created through reflection, and the missed-report and address-list rules.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fenvevo.Account.Applications.AccountInfo;
using Fenvevo.Account.Applications.CounterReport;
using Fenvevo.Account.Applications.CounterReport.Data;
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Core.Services.Scheduler;
using Fenvevo.Core.Workbench;
using ICSharpCode.Core;
using Quartz;
using Quartz.Impl.Matchers;
using Xunit;

namespace FenvevoAccount.Tests
{
    /// <summary>006 counter reports in the host example: a report per quick view, its store in the workspace,
    /// its schedule, its attachment, workspace export and import, and the settings dialog's rules.</summary>
    public class CounterReportTests
    {
        /// <summary>
        /// Adds a quick view on the UI thread and returns the workbench's selected quick view after
        /// the add, which the tests treat as the new view.
        /// </summary>
        private static QuickView AddAccountsQuickView()
        {
            return AccountHost.OnUi(delegate
            {
                AccountHost.SelectView("accounts");
                AccountHost.Workbench.AddQuickView(2);
                return AccountHost.Workbench.SelectedQuickView;
            });
        }

        /// <summary>
        /// The time is today at 8:30, so every schedule built from this report starts "0 30 8". The
        /// weekday and month day feed the Weekly and Monthly schedules. The file format is XML and
        /// the last flag is read back as AutomaticReset.
        /// </summary>
        private static ReportSettingsValue Report(string id, CounterReportMode mode, DayOfWeek weekDay, int monthDay)
        {
            DateTime time = DateTime.Today.AddHours(8).AddMinutes(30);
            return new ReportSettingsValue(id, "Report " + id, time.AddDays(1), mode, time, weekDay, monthDay,
                "a@example.com", FileFormat.XML, "Subject", true);
        }

        /// <summary>
        /// Lists the job names in the "default" group that belong to the report. The space after
        /// the id keeps one id from matching a longer id that starts with it. Result blocks on
        /// Quartz's asynchronous call.
        /// </summary>
        private static List<string> JobNames(string reportId)
        {
            IScheduler scheduler = SchedulerManagerFactory.GetSchedulerManager().GetDefaultScheduler();
            return scheduler.GetJobKeys(GroupMatcher<JobKey>.GroupEquals("default")).Result
                .Select(key => key.Name).Where(name => name.Contains("ReportID " + reportId + " ")).ToList();
        }

        /// <summary>
        /// Returns the cron string of the job's trigger. Single fails the test if the job has none
        /// or several, and the cast fails if the trigger is not a cron trigger.
        /// </summary>
        private static string CronOf(string jobName)
        {
            IScheduler scheduler = SchedulerManagerFactory.GetSchedulerManager().GetDefaultScheduler();
            return ((ICronTrigger)scheduler.GetTriggersOfJob(new JobKey(jobName, "default")).Result.Single()).CronExpressionString;
        }

        [Fact]
        public void QuickViewOfAnAccountViewGetsADailyReportThatGoesWithIt()
        {
            QuickView view = AddAccountsQuickView();

            // A new quick view gets default settings keyed by the view's id: daily, CSV, and a
            // name built from the view's name.
            ReportSettingsValue report = ReportMemoryDB.GetReportSettings(view.Id);
            Assert.Equal(view.ViewName + " Counter reports collected", report.ReportName);
            Assert.Equal(CounterReportMode.Daily, report.ReportMode);
            Assert.Equal(FileFormat.CSV, report.FileFormat);
            Assert.Equal("JALROVIK Net Viewer counter report of device", report.EmailSubject);
            // The same settings are written to the workspace table exactly once and registered as
            // one scheduler job.
            Assert.Equal(1, Convert.ToInt32(AccountHost.Scalar("select count(*) from ACC_REPORT_SETTINGS where REPORT_ID = ?", view.Id)));
            Assert.Single(JobNames(view.Id));

            // Deleting the selected quick view, which is the new one, must remove its settings
            // from memory, from the table and from the scheduler.
            AccountHost.OnUi(delegate { AccountHost.Workbench.DeleteQuickView(); });

            Assert.Null(ReportMemoryDB.GetReportSettings(view.Id));
            Assert.Equal(0, Convert.ToInt32(AccountHost.Scalar("select count(*) from ACC_REPORT_SETTINGS where REPORT_ID = ?", view.Id)));
            Assert.Empty(JobNames(view.Id));
        }

        [Fact]
        public void QuickViewAndItsWeeklyReportComeBackAfterARestart()
        {
            QuickView view = AddAccountsQuickView();
            ReportSettingsValue report = ReportMemoryDB.GetReportSettings(view.Id);
            // Switching to weekly on Tuesday and saving must persist, because the check after the
            // restart sees only what was reloaded.
            report.ReportMode = CounterReportMode.Weekly;
            report.WeekDay = DayOfWeek.Tuesday;
            ReportMemoryDB.SaveReportSettings(report);

            AccountHost.Restart();

            // After the restart the view must be found again by the same id with the same name and
            // type, and its job rebuilt with Tuesday.
            QuickView again = AccountHost.OnUi(delegate
            {
                AccountHost.SelectView("accounts");
                return AccountHost.Workbench.FindQvById(view.Id);
            });
            Assert.Equal(view.ViewName, again.ViewName);
            Assert.Equal(view.Properties["Type"], again.Properties["Type"]);
            Assert.EndsWith(" ? * 3", CronOf(JobNames(view.Id).Single()));
        }

        [Fact]
        public void SavedSettingsAreStoredInTheWorkspaceTable()
        {
            WorkbenchForm workbench = AccountHost.Workbench;
            string id = Guid.NewGuid().ToString("N");

            // Saves directly, without a quick view, under a fresh id so no other test's row
            // matches.
            ReportMemoryDB.SaveReportSettings(Report(id, CounterReportMode.Weekly, DayOfWeek.Tuesday, 1));

            // Enums and the flag are stored as integers: Weekly as 1, XML as 1, true as 1. Tuesday
            // is stored as 2, the .NET DayOfWeek value where Sunday is 0, not the cron number 3.
            Assert.Equal(1, Convert.ToInt32(AccountHost.Scalar("select REPORT_MODE from ACC_REPORT_SETTINGS where REPORT_ID = ?", id)));
            Assert.Equal(2, Convert.ToInt32(AccountHost.Scalar("select WEEK_DAY from ACC_REPORT_SETTINGS where REPORT_ID = ?", id)));
            Assert.Equal(1, Convert.ToInt32(AccountHost.Scalar("select FILE_FORMAT from ACC_REPORT_SETTINGS where REPORT_ID = ?", id)));
            Assert.Equal(1, Convert.ToInt32(AccountHost.Scalar("select AUTOMATIC_RESET from ACC_REPORT_SETTINGS where REPORT_ID = ?", id)));
            // Reading back goes through the memory store, which must hold the same values.
            ReportSettingsValue stored = ReportMemoryDB.GetReportSettings(id);
            Assert.Equal("Report " + id, stored.ReportName);
            Assert.Equal(DayOfWeek.Tuesday, stored.WeekDay);
            Assert.True(stored.AutomaticReset);

            // Deleting by id removes the row again.
            ReportMemoryDB.DeleteReportSettings(id);
            Assert.Equal(0, Convert.ToInt32(AccountHost.Scalar("select count(*) from ACC_REPORT_SETTINGS where REPORT_ID = ?", id)));
        }

        [Fact]
        public void ScheduleFiresOnTheReportsDayAndTime()
        {
            WorkbenchForm workbench = AccountHost.Workbench;
            string weekly = Guid.NewGuid().ToString("N");
            string monthly = Guid.NewGuid().ToString("N");

            // AddSchedule is given the settings alone, with no quick view behind them.
            ExportData.AddSchedule(Report(weekly, CounterReportMode.Weekly, DayOfWeek.Tuesday, 1));
            ExportData.AddSchedule(Report(monthly, CounterReportMode.Monthly, DayOfWeek.Sunday, 32));

            // Cron counts Sunday as 1, so Tuesday is 3; day 32 is the last day of the month.
            Assert.Equal("0 30 8 ? * 3", CronOf(JobNames(weekly).Single()));
            Assert.Equal("0 30 8 L * ?", CronOf(JobNames(monthly).Single()));

            // Stop unregisters every report job, so both lists come back empty.
            ExportData.Stop();
            Assert.Empty(JobNames(weekly));
            Assert.Empty(JobNames(monthly));
        }

        [Fact]
        public void ReportOverAccountsOnTwoDevicesIsExportedAndMailed()
        {
            using (AccountDevice first = new AccountDevice())
            using (AccountDevice second = new AccountDevice())
            using (SmtpListener smtp = new SmtpListener())
            {
                // A fresh five-digit account id lets the quick search below match only the account
                // added here.
                string accountId = new Random().Next(10000, 99999).ToString();
                // The same account is written to both devices. The unlock must succeed before the
                // write, and the device is locked again afterwards.
                foreach (AccountDevice device in new[] { first, second })
                {
                    Fenvevo.Account.Controllers.AccountController.IAccountController controller = AccountPollingTests.Controller(device);
                    Assert.True(controller.UnlockSecurity());
                    controller.AddAccounts(new[] { AccountHost.Account(accountId, "Reported", 0) });
                    controller.LockSecurity();
                }
                // Polls both devices for accounts so their rows exist before the view is searched.
                Fenvevo.Account.Services.AccountInfoPolling.AccountPolling.RefreshDevices(new List<string> { first.Id, second.Id },
                    Fenvevo.Account.Services.AccountInfoPolling.AccountPolling.AccountPollingProperties.ACCOUNT);
                QuickView view = AccountHost.OnUi(delegate
                {
                    AccountHost.SelectView("accounts");
                    // The accounts view is filtered to the new id before the quick view is added,
                    // so the quick view is made while only that account is shown.
                    AccountInfo.Instance.UpdateDisplay(AccountInfo.Instance.GenerateQuickSearchCriteria(accountId), null, null, "ACCOUNT_ID", "ASC", 0);
                    AccountHost.Workbench.AddQuickView(2);
                    return AccountHost.Workbench.SelectedQuickView;
                });
                // Replaces the view's default report with a daily XML one mailed to the single
                // recipient set in Report.
                ReportMemoryDB.SaveReportSettings(Report(view.Id, CounterReportMode.Daily, DayOfWeek.Sunday, 1));
                // The mail settings as the workbench reads them from its properties file.
                string file = Path.GetTempFileName();
                File.WriteAllText(file, "<Properties><Properties name=\"MAIL_SETTINGS_PROPERTY\">"
                    + "<Property key=\"Server\" value=\"127.0.0.1\" /><Property key=\"Port\" value=\"" + smtp.Port + "\" />"
                    + "<Property key=\"SenderAddress\" value=\"reports@example.com\" /><Property key=\"SenderName\" value=\"Reports\" />"
                    + "</Properties></Properties>");
                // Loading points the mail server at the local listener's port; the file is deleted
                // right after loading.
                PropertyService.Load(file);
                File.Delete(file);

                // Sends the report now instead of waiting for its schedule.
                ExportData.SendDataByReport(view.Id);

                // Waits up to 60 seconds for the listener to receive a message.
                Assert.True(smtp.Wait(TimeSpan.FromSeconds(60)));
                Assert.Contains("<a@example.com>", smtp.Recipients);
                // Line breaks are normalized to \n. The attachment is then cut from its part
                // header, past the blank line that ends the part headers, up to the next boundary
                // marker starting with --.
                string data = smtp.Data.Replace("\r", string.Empty);
                string attachment = data.Substring(data.IndexOf("attachment;", StringComparison.OrdinalIgnoreCase));
                attachment = attachment.Substring(attachment.IndexOf("\n\n") + 2);
                attachment = attachment.Substring(0, attachment.IndexOf("--")).Replace("\n", string.Empty);
                // The base64 lines are joined before decoding, and the XML attachment must hold
                // the account id as an ACCOUNT_ID element.
                Assert.Contains(">" + accountId + "</ACCOUNT_ID>", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(attachment)));
            }
        }

        [Fact]
        public void AttachmentIsWrittenInTheReportsFileFormat()
        {
            // A one-row table whose name value contains a comma, so the CSV output has to quote
            // it.
            System.Data.DataTable rows = new System.Data.DataTable("ACCOUNTS");
            rows.Columns.Add("ACCOUNT_ID", typeof(string));
            rows.Columns.Add("ACCOUNT_NAME", typeof(string));
            rows.Rows.Add("0001", "Sales, North");
            string file = Path.GetTempFileName();
            try
            {
                ReportSettingsValue report = Report("attachment", CounterReportMode.Daily, DayOfWeek.Sunday, 1);
                report.FileFormat = FileFormat.CSV;

                // PrepareAttachment writes the table to the file in the report's format and
                // returns true on success.
                Assert.True(ExportData.PrepareAttachment(rows, report, file));
                string[] lines = File.ReadAllLines(file);
                // The header has three fields, one more than the two columns. The CSV pass adds an
                // UPDATED column to the table itself, and the data row carries its value after the
                // quoted name.
                Assert.Equal(3, lines[0].Split(',').Length);
                Assert.StartsWith("0001,\"Sales, North\",", lines[1]);

                report.FileFormat = FileFormat.XML;
                // That added column is removed before the XML pass. Columns.Remove throws if the
                // column is absent, so this also relies on the CSV pass having added it.
                rows.Columns.Remove("UPDATED");
                Assert.True(ExportData.PrepareAttachment(rows, report, file));
                Assert.Contains("<ACCOUNT_NAME", File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ExportedReportsComeBackOnImport()
        {
            WorkbenchForm workbench = AccountHost.Workbench;
            string id = Guid.NewGuid().ToString("N");
            // Day 15 is used by no other report here, so finding it after import shows the row
            // came from the exported file.
            ReportMemoryDB.SaveReportSettings(Report(id, CounterReportMode.Monthly, DayOfWeek.Sunday, 15));
            string dir = Path.Combine(Path.GetTempPath(), "fenvevo-export-" + id);
            Directory.CreateDirectory(dir);
            try
            {
                IWSImportExportAdapter importExport = new IWSImportExportAdapter();
                // Export writes the report data into the directory and returns properties naming
                // the file and its data version.
                Properties exported = importExport.Target.GetExportData(dir);
                Assert.Equal("1.0.0.0", exported["AddInDataVersion"]);
                Assert.True(File.Exists(Path.Combine(dir, exported["AddInData"])));

                // An import goes into a workspace without reports.
                foreach (ReportSettingsValue report in ReportMemoryDB.GetReports())
                {
                    ReportMemoryDB.DeleteReportSettings(report.ReportId);
                }
                // Import reads the named file from the same directory and restores both the table
                // row and the memory entry.
                importExport.Target.ProcessImportData(exported, dir);

                Assert.Equal(15, Convert.ToInt32(AccountHost.Scalar("select MONTH_DAY from ACC_REPORT_SETTINGS where REPORT_ID = ?", id)));
                Assert.Equal(15, ReportMemoryDB.GetReportSettings(id).MonthDay);

                // An unknown data version that names a nonexistent file must be ignored without
                // throwing.
                Properties unknownVersion = new Properties();
                unknownVersion.Set("AddInDataVersion", "0.9");
                unknownVersion.Set("AddInData", "missing.xml");
                importExport.Target.ProcessImportData(unknownVersion, dir);
            }
            finally
            {
                // Cleanup runs even on failure; the directory is deleted with its contents.
                ReportMemoryDB.DeleteReportSettings(id);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>The add-in's workspace import/export, created as the workspace manager does.</summary>
        private sealed class IWSImportExportAdapter
        {
            /// <summary>
            /// The import/export type is not public, so it is created by name from ExportData's
            /// assembly. The true argument lets Activator use a non-public constructor.
            /// </summary>
            public readonly Fenvevo.Core.Workspace.IWSImportExport Target = (Fenvevo.Core.Workspace.IWSImportExport)System.Activator.CreateInstance(
                typeof(ExportData).Assembly.GetType("Fenvevo.Account.Applications.CounterReport.ImportExport"), true);
        }

        [Theory]
        [InlineData(CounterReportMode.Daily, -2, true)]
        [InlineData(CounterReportMode.Daily, -25, false)]
        [InlineData(CounterReportMode.Weekly, -24 * 6, true)]
        [InlineData(CounterReportMode.Monthly, 1, false)]
        public void ReportIsMissedWithinOnePeriodAfterItsDate(CounterReportMode mode, int hoursFromNow, bool missed)
        {
            ReportSettingsValue report = Report("missed", mode, DayOfWeek.Sunday, 1);
            // LastReport is placed relative to now. A daily report 2 hours ago counts as missed
            // and one 25 hours ago does not. A weekly one 6 days ago does, and a monthly one an
            // hour ahead does not.
            report.LastReport = DateTime.Now.AddHours(hoursFromNow);

            Assert.Equal(missed, report.IsUnsentReport());
        }

        [Theory]
        [InlineData("a@example.com", true)]
        [InlineData("a@example.com,b@example.com,c@example.com", true)]
        [InlineData("a@example.com,b@example.com,c@example.com,d@example.com", false)]
        [InlineData("a@example.com,", false)]
        [InlineData("a@example.com,not-an-address", false)]
        [InlineData("", false)]
        public void SettingsAcceptUpToThreeAddresses(string addresses, bool valid)
        {
            // Splits on the comma and accepts one to three valid addresses. It rejects an empty
            // string, an empty entry after a trailing comma, an entry that is not an address, and
            // a fourth address.
            MultiMailTextBoxCheker checker = new MultiMailTextBoxCheker(',');

            Assert.Equal(valid, checker.CheckValue(addresses));
        }

        [Fact]
        public void TooManyAddressesAreReportedAsSuch()
        {
            WorkbenchForm workbench = AccountHost.Workbench;
            MultiMailTextBoxCheker checker = new MultiMailTextBoxCheker(',');
            // After a failed check the checker keeps a description of why; four addresses give the
            // limit message.
            checker.CheckValue("a@x.com,b@x.com,c@x.com,d@x.com");

            Assert.Equal("Maximum number of e-mail addresses allowed is 3.", checker.ValueDescription);
        }
    }
}
