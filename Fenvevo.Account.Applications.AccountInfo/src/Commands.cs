using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ICSharpCode.Core;
using Fenvevo.Account.Applications.AccountInfo.AddRemove;
using Fenvevo.Account.Applications.AccountInfo.Resources;
using Fenvevo.Account.Controllers.AccountController;
using Fenvevo.Account.Controllers.AccountController.ModelHandling;
using Fenvevo.Account.Data.AccountInfoData;
using Fenvevo.Account.Services.AccountInfoPolling;
using Fenvevo.Core.Workbench;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Data.DeviceInfoData;

namespace Fenvevo.Account.Applications.AccountInfo
{
    /// <summary>
    /// Registers the add-in's strings with the workbench and starts the account polling schedules. (Not named
    /// Activator: MainForm's Activator.CreateInstance means System.Activator.)
    /// </summary>
    public class AccountInfoActivator : Fenvevo.Core.Extension.IActivator
    {
        public event System.EventHandler OwnerChanged;

        public object Owner { get; set; }

        public void Initialize(Dictionary<string, string[]> args)
        {
            ResourceService.RegisterNeutralStrings(StringResource.ResourceManager);
        }

        /// <summary>Schedules each device's account polling again, from its stored polling record.</summary>
        public void Start(Dictionary<string, string[]> args)
        {
            AccountPolling.Start();
        }

        public void Stop(Dictionary<string, string[]> args)
        {
        }
    }

    /// <summary>
    /// The ids the grid has selected, leaving out the total row.
    /// </summary>
    internal static class Selection
    {
        public static List<string> SelectedIds
        {
            get
            {
                List<string> ids = new List<string>(AccountInfo.Instance.SelectedIds);
                ids.Remove(FlowController.TOTAL);
                return ids;
            }
        }

        public static bool IsAccountsView
        {
            get { return AccountInfo.TypeListView == TypeListView.Accounts; }
        }

        /// <summary>The devices that hold the accounts, each with its own accounts among them.</summary>
        public static List<DeviceContent> DevicesOfAccounts(List<AccountContent> accounts)
        {
            Dictionary<string, DeviceContent> devices = new Dictionary<string, DeviceContent>();
            foreach (AccountContent account in accounts)
            {
                foreach (DataRow row in AccountInfoMemoryDB.GetDataByAccountID(account.AccountId).Rows)
                {
                    string deviceId = row["DEVICE_ID"] as string;
                    DeviceContent device;
                    if (!devices.TryGetValue(deviceId, out device))
                    {
                        device = NewDeviceContent(deviceId);
                        device.Accounts = new List<AccountContent>();
                        devices.Add(deviceId, device);
                    }
                    device.Accounts.Add(account);
                }
            }
            return new List<DeviceContent>(devices.Values);
        }

        /// <summary>The selected accounts; an account operation adds the checked ones and removes the others.</summary>
        public static List<AccountContent> SelectedAccounts(bool isChecked)
        {
            List<AccountContent> accounts = new List<AccountContent>();
            foreach (string id in SelectedIds)
            {
                accounts.Add(new AccountContent(isChecked, id, AccountInfo.Instance.GetPropertyById(id, "ACCOUNT_NAME"),
                    AccountInfo.Instance.GetPropertyById(id, "ACCOUNT_SUBNAME")));
            }
            return accounts;
        }

        public static DeviceContent NewDeviceContent(string deviceId)
        {
            return new DeviceContent(true, deviceId,
                DeviceInfoMemoryDB.GetPropertyByColumnName(deviceId, "DISPLAY_NAME") as string,
                DeviceInfoMemoryDB.GetPropertyByColumnName(deviceId, "IP_ADDRESS") as string,
                DeviceInfoMemoryDB.GetPropertyByColumnName(deviceId, "HOST_NAME") as string);
        }
    }

    /// <summary>
    /// New account on the selected accounting devices: the account dialog, then the account is
    /// written to each device that does not have it yet.
    /// </summary>
    public class NewAccountCommand : AbstractKMToolCommand
    {
        public override void Run()
        {
            Dictionary<string, AccountModel> devices = new Dictionary<string, AccountModel>();
            foreach (string deviceId in Selection.SelectedIds)
            {
                AccountModel model = AccountController.GetDeviceModel(DeviceInfoMemoryDB.GetCorrectModelName(deviceId));
                if (model != null)
                {
                    devices.Add(deviceId, model);
                }
            }
            if (devices.Count == 0)
            {
                return;
            }
            using (NewAccount dialog = new NewAccount(devices))
            {
                if (dialog.ShowDialog(WorkbenchForm.Instance) != DialogResult.OK || dialog.Devices.Count == 0)
                {
                    return;
                }
                List<DeviceContent> deviceContents = new List<DeviceContent>();
                foreach (string deviceId in dialog.Devices.Keys)
                {
                    deviceContents.Add(Selection.NewDeviceContent(deviceId));
                }
                new UIController(new List<AccountContent> { dialog.AccountContent }, deviceContents).DoOperation(UIController.AccountOperations.NewAccount);
            }
        }
    }

    /// <summary>
    /// Removes the selected accounts from every device that holds them.
    /// </summary>
    public class DeleteAccountCommand : AbstractKMToolCommand
    {
        public override void Run()
        {
            List<AccountContent> accounts = Selection.SelectedAccounts(false);
            List<DeviceContent> devices = Selection.DevicesOfAccounts(accounts);
            if (devices.Count == 0)
            {
                return;
            }
            new UIController(accounts, devices).DoOperation(UIController.AccountOperations.RemoveAccount);
        }
    }

    /// <summary>
    /// Resets the counters: of the selected accounts on their devices, or of all accounts of the
    /// selected devices.
    /// </summary>
    public class ResetCountersCommand : AbstractKMToolCommand
    {
        public override void Run()
        {
            if (Selection.IsAccountsView)
            {
                List<AccountContent> accounts = Selection.SelectedAccounts(true);
                List<DeviceContent> devices = Selection.DevicesOfAccounts(accounts);
                if (devices.Count > 0)
                {
                    new UIController(accounts, devices).DoOperation(UIController.AccountOperations.ResetAccountCounters);
                }
                return;
            }
            List<DeviceContent> selected = new List<DeviceContent>();
            foreach (string deviceId in Selection.SelectedIds)
            {
                selected.Add(Selection.NewDeviceContent(deviceId));
            }
            if (selected.Count > 0)
            {
                new UIController(new List<AccountContent>(), selected).DoOperation(UIController.AccountOperations.ResetDeviceCountersForAllAccounts);
            }
        }
    }

    /// <summary>
    /// Removes the selected devices and their accounts from the workspace's account data; the devices
    /// themselves are not changed.
    /// </summary>
    public class AccDeleteDeviceFromDBCommand : AbstractKMToolCommand
    {
        public override void Run()
        {
            List<string> deviceIds = Selection.SelectedIds;
            if (deviceIds.Count == 0
                || MessageBox.Show(WorkbenchForm.Instance, LocalizeManager.GetLocalized("remove_devices") + "?", LocalizeManager.GetLocalized("remove_devices"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            foreach (string deviceId in deviceIds)
            {
                AccountInfoMemoryDB.DeleteDevice(deviceId);
            }
        }
    }

    /// <summary>
    /// Holds when the selection is one or more managed accounting devices.
    /// </summary>
    public class SelectedManagedDeviceConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            if (Selection.IsAccountsView)
            {
                return false;
            }
            List<string> ids = Selection.SelectedIds;
            foreach (string id in ids)
            {
                if (AccountInfo.Instance.GetPropertyById(id, "MANAGE") != "1")
                {
                    return false;
                }
            }
            return ids.Count > 0;
        }
    }

    /// <summary>
    /// Holds when exactly one account is selected.
    /// </summary>
    public class SelectedSingleAccountConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            return Selection.IsAccountsView && Selection.SelectedIds.Count == 1;
        }
    }

    /// <summary>
    /// Holds when one or more accounts are selected.
    /// </summary>
    public class SelectedAccountsConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            return Selection.IsAccountsView && Selection.SelectedIds.Count > 0;
        }
    }

    /// <summary>
    /// Holds when one or more rows (accounts or devices) are selected.
    /// </summary>
    public class SelectedItemsConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object caller, Condition condition)
        {
            return Selection.SelectedIds.Count > 0;
        }
    }
}
