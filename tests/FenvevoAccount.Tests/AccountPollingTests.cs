/*
 * Exercises the account controller and account polling against devices made per test with
 * AccountDevice, on the shared host from AccountHost. Controller opens a session on a device. The
 * tests change accounts through that session or directly on the device object, then refresh
 * through AccountPolling. They check the in-memory account DB, the results announced through the
 * event manager, or the progress window of the delete command run on the workbench's UI thread.
 * The last two tests set polling records on PollingManager and check the account status it
 * computes and the jobs it keeps in the scheduler's "default" group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fenvevo.Account.Controllers.AccountController;
using Fenvevo.Account.Controllers.AccountController.Exceptions;
using Fenvevo.Account.Controllers.AccountController.ValueObjects;
using Fenvevo.Account.Data.AccountInfoData;
using Fenvevo.Account.Services.AccountInfoPolling;
using Fenvevo.Account.Services.AccountInfoPolling.Api;
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Core.Services.Scheduler;
using Fenvevo.Core.Services.Soap.DeviceSettingManagement.AccountingManagement;
using Fenvevo.Device.Services.DeviceConnection;
using Xunit;

namespace FenvevoAccount.Tests
{
    /// <summary>019 account controller against the stand-in device, 027 polling of a device's accounts into
    /// the account DB, its status rules and schedules.</summary>
    public class AccountPollingTests
    {
        internal static IAccountController Controller(AccountDevice device)
        {
            // Access is requested in use-device mode, and its parameters and model name pick the
            // controller. A refused login throws AccountAuthenticationException from this chain,
            // as ControllerRefusesAWrongLogin checks.
            var access = DeviceConnection.Instance.RequestAccess(device.Id, Fenvevo.Device.Services.DeviceConnection.ValueObjects.AccessMode.AccessToUseDevice);
            return AccountController.GetController(access.Params, access.ConnInfo.ModelName, device.Id);
        }

        /// <summary>Refreshes the devices as 001 does (blocking, at most a minute) and returns every
        /// ACCOUNT_POLLING_RESULT it announced.</summary>
        private static List<AccountPollingResult> Refresh(List<string> deviceIds, AccountPolling.AccountPollingProperties properties)
        {
            List<AccountPollingResult> results = new List<AccountPollingResult>();
            // Events can arrive on other threads during the refresh, so every use of results holds
            // its lock.
            GlobalEventHandler handler = delegate(object sender, GlobalEventArgs e)
            {
                lock (results) results.Add((AccountPollingResult)e[AccountPollingResult.ACCOUNT_POLLING_RESULT]);
            };
            // Added before the refresh so no result is missed, and removed in finally so it stops
            // collecting for later tests.
            EventManagerFactory.GetEventManager().AddHandler(AccountPollingResult.ACCOUNT_POLLING_RESULT, handler);
            try
            {
                // Wait returns false when the refresh has not ended within 60 seconds, which fails
                // the test; the refresh itself keeps running.
                Assert.True(System.Threading.Tasks.Task.Run(() => AccountPolling.RefreshDevices(deviceIds, properties)).Wait(60000));
            }
            finally
            {
                EventManagerFactory.GetEventManager().RemoveHandler(AccountPollingResult.ACCOUNT_POLLING_RESULT, handler);
            }
            lock (results) return new List<AccountPollingResult>(results);
        }

        [Fact]
        public void ControllerAddsListsAndRemovesAccountsOnTheDevice()
        {
            using (AccountDevice device = new AccountDevice())
            {
                IAccountController controller = Controller(device);
                // Changes need the security unlocked first; true means the unlock succeeded.
                Assert.True(controller.UnlockSecurity());
                controller.AddAccounts(new[] { AccountHost.Account("100", "Sales", 500), AccountHost.Account("200", "Design", 0) });
                // The 42 copy pages counted for account 100 on the device show up as its
                // Count_TotalPrint below.
                device.Device.CountPages("100", COUNTER_KIND_TYPE.COPY, 42);
                AccountsListValue list = controller.GetAccountList();
                // Sorted first, since the order of the device's list is not asserted.
                Assert.Equal(new[] { "100", "200" }, list.Accounts.Select(a => a.AccountID).OrderBy(a => a));
                AccountsValue sales = list.Accounts.Single(a => a.AccountID == "100");
                Assert.Equal("Sales", sales.AccountName);
                Assert.Equal(42, sales.Count_TotalPrint);
                Assert.Equal(2, controller.GetAccountCount());
                controller.RemoveAccounts(new[] { sales });
                Assert.Equal(new[] { "200" }, device.Device.AccountCodes);
                controller.LockSecurity();
                // Locking ends the controller's session, leaving none open on the device.
                Assert.Equal(0, device.Device.SessionCount);
            }
        }

        [Fact]
        public void ControllerRefusesAWrongLogin()
        {
            using (AccountDevice device = new AccountDevice("wrong"))
            {
                Assert.Throws<AccountAuthenticationException>(() => Controller(device));
            }
        }

        [Fact]
        public void RefreshOfADeviceThatRefusesTheLoginEndsWithItsReason()
        {
            using (AccountDevice device = new AccountDevice("wrong"))
            {
                // The refresh reports the refused login as exactly one failing result for this
                // device and stores nothing for it.
                List<AccountPollingResult> results = Refresh(new List<string> { device.Id }, AccountPolling.AccountPollingProperties.All);
                Assert.Equal("The device refused the login.", results.Single(r => r.DeviceID == device.Id && !r.Result).Reason);
                Assert.Null(AccountInfoMemoryDB.GetDeviceAccountObject(device.Id, true, false));
            }
        }

        [Fact]
        public void RefreshOfTwoNewDevicesAtOnceStoresTheirAccounts()
        {
            using (AccountDevice first = new AccountDevice())
            using (AccountDevice second = new AccountDevice())
            {
                // Each device gets account 300 through its own session, which is locked again
                // before the refresh.
                foreach (AccountDevice device in new[] { first, second })
                {
                    IAccountController controller = Controller(device);
                    Assert.True(controller.UnlockSecurity());
                    controller.AddAccounts(new[] { AccountHost.Account("300", "Sales", 500) });
                    controller.LockSecurity();
                }
                List<AccountPollingResult> results = Refresh(new List<string> { first.Id, second.Id },
                    AccountPolling.AccountPollingProperties.ACCOUNT | AccountPolling.AccountPollingProperties.COPY | AccountPolling.AccountPollingProperties.DEVICE);
                Assert.True(AccountInfoMemoryDB.IsAccountExistOnDevice(first.Id, "300"));
                Assert.True(AccountInfoMemoryDB.IsAccountExistOnDevice(second.Id, "300"));
                // Only one successful result at 100 percent progress is required; the other
                // results are not checked.
                Assert.Contains(results, r => r.Result && r.TotalProgress == 100);
            }
        }

        [Fact]
        public void RemoveAccountsTakesTheSelectedAccountOffEveryDeviceAndGivesTheReasonOfADeviceThatLacksIt()
        {
            using (AccountDevice first = new AccountDevice())
            using (AccountDevice second = new AccountDevice())
            {
                // Next's upper bound is exclusive, so ids run from 10000 to 99998. A new id per
                // run keeps this account apart from accounts other tests put in the shared account
                // data, since the grid lookup below needs exactly one row.
                string accountId = new Random().Next(10000, 99999).ToString();
                foreach (AccountDevice device in new[] { first, second })
                {
                    IAccountController controller = Controller(device);
                    Assert.True(controller.UnlockSecurity());
                    controller.AddAccounts(new[] { AccountHost.Account(accountId, "Leaving", 0), AccountHost.Account("300", "Staying", 0) });
                    controller.LockSecurity();
                }
                // Called directly, it blocks until done, and no result events are collected.
                AccountPolling.RefreshDevices(new List<string> { first.Id, second.Id }, AccountPolling.AccountPollingProperties.ACCOUNT);
                // Removed from the second device behind the account data's back.
                IAccountController secondController = Controller(second);
                Assert.True(secondController.UnlockSecurity());
                secondController.RemoveAccounts(new[] { AccountHost.Account(accountId, "Leaving", 0) });
                secondController.LockSecurity();
                // BeginInvoke queues this on the UI thread and returns at once, so the test thread
                // can poll the progress window below while the delete command runs.
                AccountHost.Workbench.BeginInvoke((Action)delegate
                {
                    AccountHost.SelectView("accounts");
                    Fenvevo.Account.Applications.AccountInfo.AccountInfo.Instance.UpdateDisplay(Fenvevo.Account.Applications.AccountInfo.AccountInfo.Instance.GenerateQuickSearchCriteria(accountId), null, null, "ACCOUNT_ID", "ASC", 0);
                    // Searched by name through all nested controls; exactly one grid must exist.
                    DataGridView grid = (DataGridView)AccountHost.Workbench.Controls.Find("dgvDetail", true).Single();
                    // Cleared first so that only this account's row is selected when the delete
                    // command runs.
                    grid.ClearSelection();
                    grid.Rows.Cast<DataGridViewRow>().Single(row => accountId.Equals(row.Cells["ACCOUNT_ID"].Value)).Selected = true;
                    new Fenvevo.Account.Applications.AccountInfo.DeleteAccountCommand().Run();
                });
                // The progress window stays open for the failed device's row.
                string reason = null;
                DateTime end = DateTime.Now.AddSeconds(60);
                // Polls every 50 ms for up to 60 seconds; if nothing is found, reason stays null
                // and the assertion fails.
                while (reason == null && DateTime.Now < end)
                {
                    System.Threading.Thread.Sleep(50);
                    reason = AccountHost.OnUi(delegate
                    {
                        Form window = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "LoadingWindow");
                        // Column 2 holds a row's state and column 3 its reason; the first open
                        // form whose type is named LoadingWindow is used.
                        ListViewItem row = window == null ? null : window.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().FirstOrDefault(i => i.SubItems[2].Text == "Failed");
                        // Nothing is taken until a failed row exists and the single button reads
                        // OK; then the window is closed and the reason returned.
                        if (row == null || window.Controls.OfType<Button>().Single().Text != "OK")
                            return null;
                        window.Close();
                        return row.SubItems[3].Text;
                    });
                }
                Assert.Equal("The account does not exist on the device.", reason);
                // Both devices keep only 300, and the account data drops the removed account for
                // both, including the device whose removal failed.
                Assert.Equal(new[] { "300" }, first.Device.AccountCodes);
                Assert.Equal(new[] { "300" }, second.Device.AccountCodes);
                Assert.False(AccountInfoMemoryDB.IsAccountExistOnDevice(first.Id, accountId));
                Assert.False(AccountInfoMemoryDB.IsAccountExistOnDevice(second.Id, accountId));
            }
        }

        /// <summary>
        /// With a copy limit of 1000, Warm80 warns from 800 copies, so 799 stays Normal and 800
        /// exceeds the warning level. Warm60 warns from 600. At 1000 copies, equal to the limit,
        /// the account already counts as CounterLimitExceeded.
        /// </summary>
        [Theory]
        [InlineData(AccountPollingRecord.WarningLevels.Warm80, 799, (int)AccountsValue.Status.Normal)]
        [InlineData(AccountPollingRecord.WarningLevels.Warm80, 800, (int)AccountsValue.Status.WarningLevelExceeded)]
        [InlineData(AccountPollingRecord.WarningLevels.Warm60, 600, (int)AccountsValue.Status.WarningLevelExceeded)]
        [InlineData(AccountPollingRecord.WarningLevels.Warm80, 1000, (int)AccountsValue.Status.CounterLimitExceeded)]
        public void AccountStatusFollowsTheWarningLevel(AccountPollingRecord.WarningLevels level, int copies, int status)
        {
            // Reading Workbench only makes sure the host has started before PollingManager is
            // used.
            AccountHost.Workbench.ToString();
            PollingManager.Instance.SetDefaulAccountPollingRecord(new AccountPollingRecord { WarningLevel = level });
            AccountsValue account = AccountHost.Account("100", "Sales", 1000);
            account.Count_CopyTotal = copies;
            Assert.Equal(status, PollingManager.Instance.GetAccountStatus("dev", account));
            // The status maps to its DB constant: exceeded, normal, or else warning.
            Assert.Equal(status == (int)AccountsValue.Status.CounterLimitExceeded ? AccountInfoDBConstant.ACCOUNT_STATUS_EXCEEDED : status == (int)AccountsValue.Status.Normal ? AccountInfoDBConstant.ACCOUNT_STATUS_NORMAL : AccountInfoDBConstant.ACCOUNT_STATUS_WARNING,
                AccountInfoDBConstant.GetAccountStatusByInt(status));
        }

        [Fact]
        public void PollingRecordSchedulesTheDevicesJobAgainAtStart()
        {
            AccountHost.Workbench.ToString();
            // Six hex digits of a GUID give the test a device id, and so a job name, of its own.
            string deviceId = "sched-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            AccountPollingRecord record = new AccountPollingRecord { DeviceID = deviceId, Mode = AccountPollingRecord.AccountPollingMode.Weekly, Weekday = AccountPollingRecord.Weekdays.Friday, Time = new DateTime(2020, 1, 1, 6, 15, 0) };
            // Storing the record puts the device's job in the scheduler's "default" group at once.
            PollingManager.Instance.SetAccountPollingRecord(record);
            Assert.Contains(AccountPolling.JOB_NAME_PREFIX + deviceId, SchedulerManagerUtility.GetJobNames("default"));
            AccountPollingRecord stored = PollingManager.Instance.GetAccountPollingRecord(deviceId);
            Assert.Equal(AccountPollingRecord.Weekdays.Friday, stored.Weekday);
            Assert.Equal(15, stored.Time.Minute);
            // With the job deleted, starting the activator must schedule it again from the stored
            // record.
            SchedulerManagerFactory.GetSchedulerManager().DeleteJob(AccountPolling.JOB_NAME_PREFIX + deviceId);
            new Fenvevo.Account.Applications.AccountInfo.AccountInfoActivator().Start(null);
            Assert.Contains(AccountPolling.JOB_NAME_PREFIX + deviceId, SchedulerManagerUtility.GetJobNames("default"));

            // Storing the record disabled takes its job off the scheduler.
            record.Enable = false;
            PollingManager.Instance.SetAccountPollingRecord(record);
            Assert.DoesNotContain(AccountPolling.JOB_NAME_PREFIX + deviceId, SchedulerManagerUtility.GetJobNames("default"));
            // Deleting the record leaves none for the device.
            PollingManager.Instance.DeleteAccountPollingRecord(deviceId);
            Assert.Null(PollingManager.Instance.GetAccountPollingRecord(deviceId));
        }
    }
}
