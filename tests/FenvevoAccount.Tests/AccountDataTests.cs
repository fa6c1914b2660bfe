/*
 * Tests the account memory DB and the notification settings against the host's workspace tables.
 * Each database test first reads AccountHost.Workbench and adds a random GUID suffix to its device
 * ids, so rows from other tests or earlier runs in the same workspace do not match its queries.
 * Entries go in through AccountInfoMemoryDB and are checked both with raw SQL through
 * AccountHost.Scalar and with the DB's own read methods. The restriction test builds an Account in
 * memory and checks the limits GetAccountsValue derives from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Fenvevo.Account.Applications.Notification;
using Fenvevo.Account.Controllers.AccountController;
using Fenvevo.Account.Controllers.AccountController.ValueObjects;
using Fenvevo.Account.Data.AccountInfoData;
using Xunit;

namespace FenvevoAccount.Tests
{
    /// <summary>024 account DB over the workspace tables, and 010 notification settings.</summary>
    public class AccountDataTests
    {
        /// <summary>
        /// Builds the nested object that InsertUpdateAccountingEntry takes: an ACC_DEVICE object
        /// keyed by the device, holding one ACC_COUNTERS and one ACC_RESTRICTIONS object keyed by
        /// device and account. PRINT_TOTAL is -1 so the tests can check that it is neither reset
        /// nor summed. copyLimit goes into COPY_TOTAL_R as given.
        /// </summary>
        private static ObjectE DeviceEntry(string deviceId, string accountId, decimal copies, string copyLimit)
        {
            ObjectE device = new ObjectE(deviceId);
            device.TableName = "ACC_DEVICE";
            device.Properties.Add("NUMBER_ACCOUNTS", 1);
            device.Properties.Add("COPY_COUNTER", 0);
            ObjectE counters = new ObjectE(deviceId, accountId);
            counters.TableName = "ACC_COUNTERS";
            counters.Properties.Add("ACCOUNT_NAME", "Name " + accountId);
            counters.Properties.Add("COPY_TOTAL", copies);
            counters.Properties.Add("PRINT_TOTAL", -1);
            counters.Properties.Add("PRINT_FULLCOLOR_LEVEL1", 3);
            counters.Properties.Add("ACCOUNT_STATUS_INT", 1);
            device.InnerObjects.Add(counters);
            ObjectE restrictions = new ObjectE(deviceId, accountId);
            restrictions.TableName = "ACC_RESTRICTIONS";
            restrictions.Properties.Add("COPY_TOTAL_R", copyLimit);
            device.InnerObjects.Add(restrictions);
            return device;
        }

        [Fact]
        public void EntriesAreStoredInTheWorkspaceAndReadBack()
        {
            // Reads the Workbench property and discards the result, so whatever its getter sets up
            // is in place before the account tables are used.
            AccountHost.Workbench.ToString();
            string deviceId = "db-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            AccountInfoMemoryDB.InsertUpdateAccountingEntry(deviceId, DeviceEntry(deviceId, "100", 5, "1(500)"), true);
            Assert.Equal(3m, Convert.ToDecimal(AccountHost.Scalar("SELECT PRINT_FULLCOLOR_LEVEL1 FROM ACC_COUNTERS WHERE DEVICE_ID = ? AND ACCOUNT_ID = ?", deviceId, "100")));
            Assert.Equal(5m, Convert.ToDecimal(AccountHost.Scalar("SELECT COPY_TOTAL FROM ACC_COUNTERS WHERE DEVICE_ID = ? AND ACCOUNT_ID = ?", deviceId, "100")));
            // MANAGE is not among the properties DeviceEntry sets, so this expects the insert
            // itself, called with true, to mark the device as managed.
            Assert.Equal(1, Convert.ToInt32(AccountHost.Scalar("SELECT MANAGE FROM ACC_DEVICE WHERE DEVICE_ID = ?", deviceId)));

            // Reloads before the object reads, so the account, restriction and device values below
            // are checked as they read back after a reload.
            AccountInfoMemoryDB.Reload();
            Account account = AccountInfoMemoryDB.GetAccountObject(deviceId, "100");
            Assert.Equal("Name 100", account.AccountName);
            Assert.Equal("1(500)", account.CopyTotalR);
            // NumberAccounts comes back as the text "1", although DeviceEntry stored the integer
            // 1.
            Assert.Equal("1", AccountInfoMemoryDB.GetDeviceAccountObject(deviceId, true, false).NumberAccounts);
            Assert.True(AccountInfoMemoryDB.IsAccountExistOnDevice(deviceId, "100"));

            // Resetting clears the copy total from 5 to 0 but leaves the print total at -1.
            AccountInfoMemoryDB.ResetCounters(new List<string> { deviceId });
            Assert.Equal(0m, Convert.ToDecimal(AccountHost.Scalar("SELECT COPY_TOTAL FROM ACC_COUNTERS WHERE DEVICE_ID = ? AND ACCOUNT_ID = ?", deviceId, "100")));
            Assert.Equal(-1m, Convert.ToDecimal(AccountHost.Scalar("SELECT PRINT_TOTAL FROM ACC_COUNTERS WHERE DEVICE_ID = ? AND ACCOUNT_ID = ?", deviceId, "100")));

            // Deleting the account also removes its ACC_RESTRICTIONS row, so the count for the
            // device drops to 0.
            AccountInfoMemoryDB.DeleteAccounts(deviceId, new List<string> { "100" });
            Assert.False(AccountInfoMemoryDB.IsAccountExistOnDevice(deviceId, "100"));
            Assert.Equal(0, Convert.ToInt32(AccountHost.Scalar("SELECT COUNT(*) FROM ACC_RESTRICTIONS WHERE DEVICE_ID = ?", deviceId)));
        }

        [Fact]
        public void AccountsViewSumsAnAccountOverItsDevices()
        {
            AccountHost.Workbench.ToString();
            // A numeric account id, 9 followed by four digits (e.g. 94321), so that ACCOUNT_ID_INT
            // can be compared with int.Parse.
            string account = "9" + new Random().Next(1000, 9999);
            string first = "sum-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string second = "sum-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // DEV_DEVICE_INFO rows for both devices; GetAccountingDevices takes DISPLAY_NAME from
            // them, as the last assertion checks.
            foreach (string deviceId in new[] { first, second })
                AccountHost.Execute("INSERT INTO DEV_DEVICE_INFO (DEVICE_ID, DEVICE_STATUS, DISPLAY_NAME) VALUES (?, ?, ?)", deviceId, "READY", "Device " + deviceId);
            AccountInfoMemoryDB.InsertUpdateAccountingEntry(first, DeviceEntry(first, account, 5, "0(9999999)"), true);
            AccountInfoMemoryDB.InsertUpdateAccountingEntry(second, DeviceEntry(second, account, 7, "0(9999999)"), true);
            DataRow row = AccountInfoMemoryDB.GetAccounts().Rows.Cast<DataRow>().Single(r => (string)r["ACCOUNT_ID"] == account);
            // The view sums the copy totals over both devices, 5 + 7 = 12, while the print totals
            // of -1 on each device give -1, not -2.
            Assert.Equal(12m, row["COPY_TOTAL"]);
            Assert.Equal(-1m, row["PRINT_TOTAL"]);
            Assert.Equal(int.Parse(account), row["ACCOUNT_ID_INT"]);
            Assert.Equal(2, AccountInfoMemoryDB.GetDataByAccountID(account).Rows.Count);
            Assert.Equal("Device " + first, AccountInfoMemoryDB.GetAccountingDevices().Rows.Cast<DataRow>().Single(r => (string)r["DEVICE_ID"] == first)["DISPLAY_NAME"]);
        }

        [Fact]
        public void StoredRestrictionsGiveTheAccountsLimits()
        {
            Account stored = new Account { AccountID = "100", AccountName = "Sales", CopyTotalR = "1(500)", ScanTotalR = "0(9999999)", PrintTotalR = "-1(-1)", FAXTransmissionPortR = "2" };
            // Expected results: "1(500)" gives CounterLimit with 500 copies, "0(9999999)" gives
            // OFF and "-1(-1)" gives Unknown for print. The fax send limit, which is never set, is
            // Unknown, and FAXTransmissionPortR "2" gives Inhibition_Port1.
            AccountsValue value = AccountUtilites.GetAccountsValue(stored, false, null);
            Assert.Equal(balanceLimits.CounterLimit, value.BalLimitValue.BalLim_CopyTotal);
            Assert.Equal(500, value.BalItemValue.BalItem_CopyTotal);
            Assert.Equal(balanceLimits.OFF, value.BalLimitValue.BalLim_ScanTotal);
            Assert.Equal(balanceLimits.Unknown, value.BalLimitValue.BalLim_PrinterTotal);
            Assert.Equal(balanceLimits.Unknown, value.BalLimitValue.BalLim_FaxSend);
            Assert.Equal(faxPortRestrictions.Inhibition_Port1, value.FaxPortRestriction);
        }

        [Fact]
        public void NotificationSettingsAreSavedExportedAndImported()
        {
            AccountHost.Workbench.ToString();
            string deviceId = "notif-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            NotifSettingsDataSet settings = new NotifSettingsDataSet();
            // Saves through one instance and looks up through a fresh one, so the setting must be
            // kept in the workspace, not only in the instance that saved it.
            settings.SetSettings(new[] { new NotifSettingsDetail { DeviceId = deviceId, NotificationType = 2, Email1 = "a@example.com", MonitoredErrors = 5 } });
            NotifSettingsDetail found = new NotifSettingsDataSet().FindSetting(deviceId);
            Assert.Equal("a@example.com", found.Email1);
            Assert.Equal(5, found.MonitoredErrors);

            string xml = Path.Combine(Path.GetTempPath(), deviceId + ".xml");
            settings.WriteXml(xml);
            // After the delete, FindSetting still returns an object, with a null Email1, rather
            // than null.
            settings.deleteSettings(deviceId);
            Assert.Null(new NotifSettingsDataSet().FindSetting(deviceId).Email1);
            new NotifSettingsDataSet().ReadXml(xml);
            Assert.Equal(2, new NotifSettingsDataSet().FindSetting(deviceId).NotificationType);
            // Stores type 3 for the device and then imports the file again. The sum of TYPE is 2,
            // so the import left one row with the file's type 2; keeping both rows would give 5.
            new NotifSettingsDataSet().SetSettings(new[] { new NotifSettingsDetail { DeviceId = deviceId, NotificationType = 3 } });
            new NotifSettingsDataSet().ReadXml(xml);
            Assert.Equal(2, Convert.ToInt32(AccountHost.Scalar("select sum(TYPE) from ACC_NOTIF_SETTINGS where DEVICE_ID = ?", deviceId)));
            File.Delete(xml);
        }
    }
}
