using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Fenvevo.Account.Applications.DeviceAccounts.Gui;
using Fenvevo.Account.Applications.MultiSet.Copiers;
using Fenvevo.Account.Controllers.AccountController;
using Fenvevo.Account.Controllers.AccountController.ValueObjects;
using Fenvevo.Account.Data.AccountInfoData;
using Fenvevo.Account.Services.AccountInfoPolling;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Applications.CommonMultiSet.Copiers;
using Fenvevo.Device.Services.DeviceConnection;
using Fenvevo.Device.Services.DeviceConnection.ValueObjects;
using FenvevoAccountDevice;
using Xunit;

namespace FenvevoAccount.Tests
{
    /// <summary>031 account-list copier as the multi-set wizard drives it: from a device or a file to devices
    /// (stand-ins) and files, the list viewed and edited before, the source file checks.</summary>
    public class AccountListCopierTests
    {
        [Fact]
        public void DeviceListIsEditedAndCopiedToTwoDevices()
        {
            // Device a is the source and b and c receive the list. Dialogs starts last, so it is
            // already polling before the copier shows any window.
            using (CopierDevice a = new CopierDevice())
            using (CopierDevice b = new CopierDevice())
            using (CopierDevice c = new CopierDevice())
            using (Dialogs dialogs = new Dialogs())
            {
                // Account 102 is the one the edit renames and 103 the one it removes, so the
                // expected result is 101 plus a renamed 102.
                a.AddAccounts(AccountHost.Account("101", "Sales", 2000), AccountHost.Account("102", "Design", 0), AccountHost.Account("103", "Support", 300));
                // Runs on each watcher pass while the account-list dialog is visible. Clicking OK
                // at the end closes the dialog, so later passes, which check Visible, skip it.
                dialogs.Edit = delegate (DeviceAccounts form)
                {
                    DataGridView grid = form.Controls.OfType<DataGridView>().Single();
                    // Rows are found by their ACCOUNT_ID cell value, not by position in the grid.
                    DataGridViewRow design = grid.Rows.Cast<DataGridViewRow>().Single(r => "102".Equals(r.Cells["ACCOUNT_ID"].Value));
                    design.Cells["ACCOUNT_NAME"].Value = "Design Team";
                    grid.ClearSelection();
                    // The selection is cleared first so that only row 103 is selected when
                    // remove_accounts is clicked.
                    grid.Rows.Cast<DataGridViewRow>().Single(r => "103".Equals(r.Cells["ACCOUNT_ID"].Value)).Selected = true;
                    // Buttons are matched by their localized text, so the lookup follows whatever
                    // LocalizeManager returns for each key.
                    form.Controls.OfType<Button>().Single(c => c.Text == LocalizeManager.GetLocalized("remove_accounts")).PerformClick();
                    form.Controls.OfType<Button>().Single(c => c.Text == LocalizeManager.GetLocalized("OK")).PerformClick();
                };

                AccountListCopier copier = new AccountListCopier();
                // The calls run in the wizard's order: source, edit, destination type, destination
                // devices, then PreCopy before Copy.
                AccountHost.OnUi(delegate
                {
                    copier.SetSourceDevice(a.Id);
                    copier.ViewAndEdit();
                    copier.SetDestinationType(CopierDevice.Model);
                    copier.SetDestinationDevices(new[] { b.Id, c.Id });
                    copier.PreCopy();
                    copier.Copy();
                });

                // Both destinations must end up the same: 101 unchanged, 102 with the edited name,
                // and no 103.
                foreach (CopierDevice target in new[] { b, c })
                {
                    AccountsListValue copied = target.Accounts();
                    // Each list is sorted before comparing, so the device's own ordering does not
                    // matter.
                    Assert.Equal(new[] { "101:Sales", "102:Design Team" }, copied.Accounts.Select(x => x.AccountID + ":" + x.AccountName).OrderBy(x => x));
                    AccountsValue sales = copied.Accounts.Single(x => x.AccountID == "101");
                    // The seeded balance of 2000 on account 101 must travel with the account.
                    Assert.Equal(2000, sales.BalItemValue.BalItem_CopyTotal);
                    Assert.Equal(balanceLimits.CounterLimit, sales.BalLimitValue.BalLim_CopyTotal);
                    // The refresh after the copy stored the device's new list.
                    Assert.Equal("Design Team", AccountInfoMemoryDB.GetAccountObject(target.Id, "102").AccountName);
                }
                // Expects one successful "written to device" row per destination, two in all,
                // taken from the progress window that Dialogs recorded and closed.
                Assert.Equal(2, dialogs.Rows.Count(r => r.Contains(LocalizeManager.GetLocalized("dateWroteToDevice") + "|" + LocalizeManager.GetLocalized("Success"))));
            }
        }

        [Fact]
        public void ListFilesAreWrittenCheckedAndCopiedToADevice()
        {
            // A unique temp folder for this run, removed at the end.
            string folder = Path.Combine(Path.GetTempPath(), "account-lists-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string xml = Path.Combine(folder, "accounts.xml");
            string csv = Path.Combine(folder, "accounts.csv");
            using (CopierDevice a = new CopierDevice())
            using (CopierDevice b = new CopierDevice())
            using (CopierDevice c = new CopierDevice())
            using (Dialogs dialogs = new Dialogs())
            {
                a.AddAccounts(AccountHost.Account("201", "North", 500), AccountHost.Account("202", "South", 0));
                // The same source device is copied twice; the two destination paths differ only in
                // their extension.
                foreach (string file in new[] { xml, csv })
                {
                    AccountListCopier toFile = new AccountListCopier();
                    AccountHost.OnUi(delegate
                    {
                        toFile.SetSourceDevice(a.Id);
                        toFile.SetDestinationFile(file);
                        toFile.Copy();
                    });
                }
                // The .csv output starts with a header row naming its columns, AccountName among
                // them.
                Assert.Contains("AccountID,AccountName,AccountSubName,PrintTotalR", File.ReadAllText(csv));

                // The XML file goes to b and the CSV file to c, and both must yield the same two
                // accounts with 201's balance of 500.
                CopyFile(xml, b);
                CopyFile(csv, c);
                foreach (CopierDevice target in new[] { b, c })
                {
                    AccountsListValue copied = target.Accounts();
                    Assert.Equal(new[] { "201:North", "202:South" }, copied.Accounts.Select(x => x.AccountID + ":" + x.AccountName).OrderBy(x => x));
                    Assert.Equal(500, copied.Accounts.Single(x => x.AccountID == "201").BalItemValue.BalItem_CopyTotal);
                }

                // Refused: a changed name (checksum), an element the schema doesn't have (checksum made again),
                // a CSV without the account name column. No device is written.
                string tampered = Path.Combine(folder, "tampered.xml");
                // Renaming an account leaves the old checksum in the file, so the two no longer
                // match.
                File.WriteAllText(tampered, File.ReadAllText(xml).Replace("North", "West"));
                string unknown = Path.Combine(folder, "unknown.xml");
                string body = File.ReadAllText(xml);
                // Cuts the text at its last "<!--" and adds a Colour element before every
                // AccountName element, since Replace hits every account. AddChecksum then gives
                // the file a matching checksum, so only the unknown element can cause the refusal.
                File.WriteAllText(unknown, body.Substring(0, body.LastIndexOf("<!--")).Replace("<AccountName ", "<Colour value=\"red\" /><AccountName "));
                CoperUtilites.AddChecksum(unknown);
                string unmapped = Path.Combine(folder, "unmapped.csv");
                // This header has AccountID and Name but no AccountName column.
                File.WriteAllText(unmapped, "AccountID,Name\n301,East\n");
                // Start of the progress row that reports a failed source-file validation; the
                // reason follows the last "|".
                string failed = LocalizeManager.GetLocalized("valideteSourceFile") + "|" + LocalizeManager.GetLocalized("Failed") + "|";
                // Rows is cleared before each refused copy, so the asserts see only that copy's
                // rows.
                dialogs.Rows.Clear();
                Assert.Throws<SourceCommunicationException>(() => CopyFile(tampered, b));
                Assert.Contains(failed + LocalizeManager.GetLocalized("wrongChecksum"), string.Join("\n", dialogs.Rows));
                // No row may carry the raw resource keys, so the reason must appear in localized
                // form.
                Assert.DoesNotContain(dialogs.Rows, r => r.Contains("wrongChecksum") || r.Contains("fileHasWrongFormate"));
                dialogs.Rows.Clear();
                Assert.Throws<SourceCommunicationException>(() => CopyFile(unknown, b));
                // The single failed row must name the unknown element.
                Assert.Contains("Colour", dialogs.Rows.Single(r => r.Contains(failed)));
                Assert.Throws<SourceCommunicationException>(() => CopyFile(unmapped, b));
                // b still holds only the two accounts from the earlier XML copy, so none of the
                // refused files reached it.
                Assert.Equal(new[] { "201", "202" }, b.Device.AccountCodes.OrderBy(x => x));
            }
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Copies one file to one device using the wizard's sequence. A refusal from SetSourceFile
        /// stops the copy before any destination is set.
        /// </summary>
        private static void CopyFile(string file, CopierDevice target)
        {
            AccountListCopier copier = new AccountListCopier();
            // The exception is caught inside the OnUi delegate and thrown again after it returns,
            // so Assert.Throws on the calling thread sees it.
            SourceCommunicationException refused = null;
            AccountHost.OnUi(delegate
            {
                try
                {
                    copier.SetSourceFile(file);
                }
                catch (SourceCommunicationException e)
                {
                    refused = e;
                    return;
                }
                copier.SetDestinationType(CopierDevice.Model);
                copier.SetDestinationDevices(new[] { target.Id });
                copier.PreCopy();
                copier.Copy();
            });
            if (refused != null)
                throw refused;
        }
    }

    /// <summary>A stand-in accounting device on 127.0.0.1 of the model the copier takes.</summary>
    internal sealed class CopierDevice : IDisposable
    {
        /// <summary>
        /// Written as MODEL_NAME in DEV_DEVICE_INFO and passed to SetDestinationType, so these
        /// devices match the chosen destination type.
        /// </summary>
        public const string Model = "Stand-in Account MP";

        public CopierDevice()
        {
            // Reads AccountHost.Workbench and discards the value. Only the access matters, and it
            // comes before the database insert below.
            AccountHost.Workbench.ToString();
            // Eight hex characters of a new Guid keep the ids apart when one test registers
            // several devices.
            Id = "copy-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Device = new AccountDeviceStandIn();
            Device.AddUser("Admin", "secret");
            // SOAP_URI points at the AccountDeviceStandIn's address, and the row stores the same
            // login that AddUser set, so DeviceConnection reaches this object.
            AccountHost.Execute("INSERT INTO DEV_DEVICE_INFO (DEVICE_ID, DEVICE_STATUS, DISPLAY_NAME, IP_ADDRESS, MODEL_NAME, SOAP_URI, LOGIN_NAME, LOGIN_PASSWORD) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                Id, "READY", "Device " + Id, "127.0.0.1", Model, Device.Address.ToString(), "Admin", "secret");
        }

        public string Id { get; private set; }

        public AccountDeviceStandIn Device { get; private set; }

        /// <summary>
        /// Each call requests access through DeviceConnection and builds a controller for the
        /// registered model name.
        /// </summary>
        public IAccountController Controller()
        {
            AccessHandle access = DeviceConnection.Instance.RequestAccess(Id, AccessMode.AccessToUseDevice);
            return AccountController.GetController(access.Params, access.ConnInfo.ModelName, Id);
        }

        /// <summary>The device's account list.</summary>
        public AccountsListValue Accounts()
        {
            // The list is read between UnlockSecurity and LockSecurity on the same controller.
            IAccountController controller = Controller();
            controller.UnlockSecurity();
            AccountsListValue list = controller.GetAccountList();
            controller.LockSecurity();
            return list;
        }

        /// <summary>Adds the accounts on the device and refreshes its account data.</summary>
        public void AddAccounts(params AccountsValue[] accounts)
        {
            IAccountController controller = Controller();
            controller.UnlockSecurity();
            controller.AddAccounts(accounts);
            controller.LockSecurity();
            // Refreshes all polled data at once, so AccountInfoMemoryDB already holds the seeded
            // accounts before the copier runs.
            AccountPolling.RefreshDeviceImmediate(Id, AccountPolling.AccountPollingProperties.AllData);
        }

        public void Dispose()
        {
            // Only the device object is disposed; the DEV_DEVICE_INFO row stays in the database.
            Device.Dispose();
        }
    }

    /// <summary>
    /// The user at the copier's windows: a progress window that has ended is read (its rows, "|"-joined) and
    /// closed with OK; the account-list dialog gets Edit.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Thread thread;
        /// <summary>
        /// Declared volatile so the watcher thread sees the value that Dispose sets.
        /// </summary>
        private volatile bool stop;

        public Dialogs()
        {
            // A background thread, so it does not keep the process alive if Dispose is never
            // reached.
            thread = new Thread(Watch) { IsBackground = true };
            thread.Start();
        }

        public List<string> Rows { get; } = new List<string>();

        public Action<DeviceAccounts> Edit { get; set; }

        /// <summary>
        /// Every 200 ms, scans the open forms inside AccountHost.OnUi.
        /// </summary>
        private void Watch()
        {
            while (!stop)
            {
                Thread.Sleep(200);
                AccountHost.OnUi(delegate
                {
                    // ToList copies the open forms first, because PerformClick can close a form
                    // and change Application.OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        LoadingWindow window = form as LoadingWindow;
                        Button button = form.Controls.OfType<Button>().FirstOrDefault();
                        // A visible LoadingWindow counts as finished once its first button reads
                        // "OK". Its ListView rows are stored with their subitems joined by "|",
                        // then OK is clicked.
                        if (window != null && window.Visible && button.Text == "OK")
                        {
                            foreach (ListViewItem item in window.Controls.OfType<ListView>().Single().Items)
                                Rows.Add(string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
                            button.PerformClick();
                        }
                        DeviceAccounts accounts = form as DeviceAccounts;
                        // Edit runs on every pass for as long as the dialog stays visible.
                        if (accounts != null && accounts.Visible && Edit != null)
                            Edit(accounts);
                    }
                });
            }
        }

        public void Dispose()
        {
            // The loop ends only after its current sleep and pass, so Dispose can wait about 200
            // ms plus one pass.
            stop = true;
            thread.Join();
        }
    }
}
