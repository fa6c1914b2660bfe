using System.Collections.Generic;
using System.Data;
using Fenvevo.Account.Data.AccountInfoData;
using Fenvevo.Device.Applications.CommonDeviceProperties;

namespace Fenvevo.Account.Applications.AccountInfo.AddRemove
{
    /// <summary>
    /// An account in an add, remove or reset operation.
    /// </summary>
    public class AccountContent
    {
        public AccountContent()
        {
        }

        public AccountContent(bool isChecked, string accountId, string accountName, string accountSubName)
        {
            IsChecked = isChecked;
            AccountId = accountId;
            AccountName = accountName;
            AccountSubName = accountSubName;
        }

        public string AccountId { get; set; }

        public string AccountName { get; set; }

        public string AccountSubName { get; set; }

        public bool IsChecked { get; set; }

        public bool IsChanged { get; set; }

        public bool IsVisisble { get; set; }
    }

    /// <summary>
    /// A device in an operation; Accounts, when set, are the accounts the operation applies to on
    /// this device (else the operation's account list).
    /// </summary>
    public class DeviceContent
    {
        public DeviceContent(bool isChecked, string deviceId, string displayName, string ipAddress, string hostName)
        {
            IsChecked = isChecked;
            DeviceId = deviceId;
            DisplayName = displayName;
            IPAddress = ipAddress;
            HostName = hostName;
        }

        public string DeviceId { get; set; }

        public string DisplayName { get; set; }

        public string IPAddress { get; set; }

        public string HostName { get; set; }

        public bool IsChecked { get; set; }

        public ICollection<AccountContent> Accounts { get; set; }
    }

    /// <summary>
    /// Checks a value against the accounts already stored: given a table, its rows; given device
    /// ids, the accounts of those devices.
    /// </summary>
    public abstract class AccountTextBoxValueChecker : TextBoxValueChecker
    {
        private readonly DataTable accountsTable;
        private readonly List<string> deviceIds;

        protected AccountTextBoxValueChecker(DataTable accountsTable)
        {
            this.accountsTable = accountsTable;
        }

        protected AccountTextBoxValueChecker(List<string> deviceIds)
        {
            this.deviceIds = deviceIds;
        }

        /// <summary>The stored rows the value is compared with.</summary>
        protected IEnumerable<DataRow> AccountRows()
        {
            if (accountsTable != null)
            {
                foreach (DataRow row in accountsTable.Rows)
                {
                    yield return row;
                }
            }
            else if (deviceIds != null)
            {
                foreach (string deviceId in deviceIds)
                {
                    foreach (DataRow row in AccountInfoMemoryDB.GetDeviceCounters(deviceId).Rows)
                    {
                        yield return row;
                    }
                }
            }
        }

        /// <summary>True when no stored account has this value in the column.</summary>
        protected bool IsUniqueIn(string column, string value)
        {
            foreach (DataRow row in AccountRows())
            {
                if (row.RowState == DataRowState.Deleted || !row.Table.Columns.Contains(column))
                {
                    continue;
                }
                if (value.Equals(row[column] as string))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// An account ID: digits only (the devices number their accounts). Existing IDs are allowed: the
    /// account is then written again.
    /// </summary>
    public class AccountIdTextBoxValueChecker : AccountTextBoxValueChecker
    {
        public AccountIdTextBoxValueChecker(DataTable accountsTable) : base(accountsTable)
        {
        }

        public AccountIdTextBoxValueChecker(List<string> deviceIds) : base(deviceIds)
        {
        }

        public override string ValueDescription
        {
            get { return LocalizeManager.GetLocalized("account_id_format"); }
        }

        public override bool CheckValue(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }
            foreach (char c in s)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// An account name that no other account of the devices has.
    /// </summary>
    public class AccountNameTextBoxValueChecker : AccountTextBoxValueChecker
    {
        public AccountNameTextBoxValueChecker(DataTable accountsTable) : base(accountsTable)
        {
        }

        public AccountNameTextBoxValueChecker(List<string> deviceIds) : base(deviceIds)
        {
        }

        public override string ValueDescription
        {
            get { return LocalizeManager.GetLocalized("account_name_not_unique"); }
        }

        public override bool CheckValue(string s)
        {
            return string.IsNullOrEmpty(s) || IsUniqueIn("ACCOUNT_NAME", s.Trim());
        }
    }

    /// <summary>
    /// An account sub-name that no other account of the devices has.
    /// </summary>
    public class AccountSubNameTextBoxValueChecker : AccountTextBoxValueChecker
    {
        public AccountSubNameTextBoxValueChecker(DataTable accountsTable) : base(accountsTable)
        {
        }

        public AccountSubNameTextBoxValueChecker(List<string> deviceIds) : base(deviceIds)
        {
        }

        public override string ValueDescription
        {
            get { return LocalizeManager.GetLocalized("account_subname_not_unique"); }
        }

        public override bool CheckValue(string s)
        {
            return string.IsNullOrEmpty(s) || IsUniqueIn("ACCOUNT_SUBNAME", s.Trim());
        }
    }

    /// <summary>
    /// A sub-name (the reading of the name): at most 32 characters, no control characters.
    /// </summary>
    public class SubnameChecker : TextBoxValueChecker
    {
        public override string ValueDescription
        {
            get { return LocalizeManager.GetLocalized("incorrectValue"); }
        }

        public override bool CheckValue(string s)
        {
            if (s == null || s.Length > 32)
            {
                return false;
            }
            foreach (char c in s)
            {
                if (char.IsControl(c))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
