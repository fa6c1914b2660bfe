/*
 * Value objects passed between the account controllers, the UI and storage: one account's counters
 * and balance settings, a device's accounting settings, a device's account list, and the result of
 * one operation. Several enums give the same number several names, so names from different device
 * generations compare equal. Counters and limits default to -1 and modes to Unknown, meaning not
 * read or not applicable. A handful of device settings default to 0 or false instead.
 */
using System.Collections;
using System.Collections.Generic;

namespace Fenvevo.Account.Controllers.AccountController.ValueObjects
{
    /// <summary>Counter mode of a balance item. The member names of the device generations name the same values.</summary>
    public enum balanceLimits
    {
        /// <summary>
        /// OFF, disenable and BAL_LIM_NONE are one value, so comparisons across them are true.
        /// Enum.ToString of a shared value may return any of its names, so logged text such as
        /// Describe's output cannot tell them apart.
        /// </summary>
        OFF = 0,
        disenable = 0,
        BAL_LIM_NONE = 0,
        CounterLimit = 1,
        enable = 1,
        RejectUsage = 2,
        /// <summary>
        /// Values outside these members can still occur, because AccountUtilites.Parse casts any
        /// stored flag number.
        /// </summary>
        BAL_LIM_NOT_AVAILABLE = 3,
        Unknown = -1,
        BAL_LIM_UNKNOWN = -1,
    }

    /// <summary>How copy and print are counted: in total (1) or split (0).</summary>
    public enum balancePatterns
    {
        /// <summary>
        /// 0 means copy and print are counted separately and 1 means counted in total; enable_total
        /// and TOTAL are the same 1.
        /// </summary>
        Spilit = 0,
        Total = 1,
        enable_total = 1,
        TOTAL = 1,
        Unknown = -1,
    }

    public enum accountModes { OFF = 0, Print = 1, Unknown = -1 }

    public enum accountModesMain { OFF = 0, ON = 1, Unknown = -1 }

    public enum ManagementTypes { On_Device = 0, Job_Accounting_Server = 1 }

    /// <summary>The values of one account; -1 is an unknown or not applicable counter.</summary>
    public class AccountsValue
    {
        /// <summary>Account status flags, OR-ed over the counters.</summary>
        public enum Status { NoLimit = 0, Normal = 1, WarningLevelExceeded = 2, CounterLimitExceeded = 4 }

        /// <summary>
        /// Only the ID is set here; all other values keep their unknown defaults until filled in.
        /// </summary>
        public AccountsValue(string id)
        {
            this.AccountID = id;
        }

        public string AccountID { get; set; }
        public string AccountName { get; set; }
        public string AccountSubName { get; set; }
        public int AccountIndex { get; set; }
        /// <summary>
        /// Same default as GetAccountsValue uses for an unreadable port restriction.
        /// </summary>
        public faxPortRestrictions FaxPortRestriction { get; set; } = faxPortRestrictions.Unknouwn;
        public int FaxSendTime { get; set; } = -1;
        /// <summary>
        /// Both balance objects stay null until assigned, as GetAccountsValue does.
        /// </summary>
        public AccountsBalanceItemValue BalItemValue { get; set; }
        public AccountsBalanceLimitValue BalLimitValue { get; set; }

        /// <summary>
        /// -1 marks a counter as unknown or not applicable; SNMPAccountController.Counteradjust
        /// writes -1 for counters the device's settings rule out.
        /// </summary>
        public int Count_PrinterTotal { get; set; } = -1;
        public int Count_PrinterFullColor { get; set; } = -1;
        public int Count_PrinterFullColor1 { get; set; } = -1;
        public int Count_PrinterFullColor2 { get; set; } = -1;
        public int Count_PrinterFullColor3 { get; set; } = -1;
        public int Count_PrinterBlackWhite { get; set; } = -1;
        public int Count_CopyTotal { get; set; } = -1;
        public int Count_CopyFullColor { get; set; } = -1;
        public int Count_CopyFullColor1 { get; set; } = -1;
        public int Count_CopyFullColor2 { get; set; } = -1;
        public int Count_CopyFullColor3 { get; set; } = -1;
        public int Count_CopyMonoColor { get; set; } = -1;
        public int Count_CopyBlackWhite { get; set; } = -1;
        public int Count_TotalPrint { get; set; } = -1;
        public int Count_TotalFullColorPrint { get; set; } = -1;
        public int Count_TotalFullColor1 { get; set; } = -1;
        public int Count_TotalFullColor2 { get; set; } = -1;
        public int Count_TotalFullColor3 { get; set; } = -1;
        public int Count_TotalMonoColorPrint { get; set; } = -1;
        public int Count_TotalBlackWhite { get; set; } = -1;
        public int Count_ScanTotal { get; set; } = -1;
        public int Count_ScanCopy { get; set; } = -1;
        public int Count_ScanFax { get; set; } = -1;
        public int Count_ScanOther { get; set; } = -1;
        public int Count_FaxSend { get; set; } = -1;
        public int Count_FaxReceivePrint { get; set; } = -1;
        public int Count_Duplex { get; set; } = -1;
        public int Count_Simplex { get; set; } = -1;
        public int Count_NupNone { get; set; } = -1;
        public int Count_NupTwoInOne { get; set; } = -1;
        public int Count_NupFourInOne { get; set; } = -1;
        /// <summary>
        /// Media1 to Media5 match positions 0 to 4 of the media-size list; Counteradjust sets a
        /// counter to -1 when its position is missing or "None", and leaves Count_MediaOther alone.
        /// </summary>
        public int Count_Media1 { get; set; } = -1;
        public int Count_Media2 { get; set; } = -1;
        public int Count_Media3 { get; set; } = -1;
        public int Count_Media4 { get; set; } = -1;
        public int Count_Media5 { get; set; } = -1;
        public int Count_MediaOther { get; set; } = -1;
    }

    /// <summary>The limits of an account's balance items.</summary>
    public class AccountsBalanceItemValue
    {
        /// <summary>
        /// Index is fixed at construction; GetAccountsValue always passes 0.
        /// </summary>
        public AccountsBalanceItemValue(int index)
        {
            this.Index = index;
        }

        public int Index { get; private set; }
        /// <summary>
        /// -1 also results when the stored restriction was malformed, since Parse returns -1 then.
        /// </summary>
        public int BalItem_PrinterTotal { get; set; } = -1;
        public int BalItem_PrinterColor { get; set; } = -1;
        public int BalItem_TotalPrint { get; set; } = -1;
        public int BalItem_TotalFullColorPrint { get; set; } = -1;
        public int BalItem_TotalMonoColorPrint { get; set; } = -1;
        public int BalItem_CopyTotal { get; set; } = -1;
        public int BalItem_CopyFullColor { get; set; } = -1;
        public int BalItem_CopyMonoColor { get; set; } = -1;
        public int BalItem_ScanTotal { get; set; } = -1;
        public int BalItem_ScanOther { get; set; } = -1;
        public int BalItem_FaxSend { get; set; } = -1;
    }

    /// <summary>The counter modes of an account's balance items.</summary>
    public class AccountsBalanceLimitValue
    {
        public AccountsBalanceLimitValue(int index)
        {
            this.Index = index;
        }

        public int Index { get; private set; }
        /// <summary>
        /// Unknown is -1, the same value Parse returns for a malformed restriction.
        /// </summary>
        public balanceLimits BalLim_PrinterTotal { get; set; } = balanceLimits.Unknown;
        public balanceLimits BalLim_PrinterFullColor { get; set; } = balanceLimits.Unknown;
        public balanceLimits BalLim_TotalPrint { get; set; } = balanceLimits.Unknown;
        public balanceLimits BalLim_TotalFullColorPrint { get; set; } = balanceLimits.Unknown;
        public balanceLimits BalLim_TotalMonoColorPrint { get; set; } = balanceLimits.Unknown;
        public balanceLimits BalLim_CopyTotal { get; set; } = balanceLimits.Unknown;
        public balanceLimits BalLim_CopyFullColor { get; set; } = balanceLimits.Unknown;
        public balanceLimits BalLim_CopyMonoColor { get; set; } = balanceLimits.Unknown;
        public balanceLimits BalLim_ScanTotal { get; set; } = balanceLimits.Unknown;
        public balanceLimits BalLim_ScanOther { get; set; } = balanceLimits.Unknown;
        public balanceLimits BalLim_FaxSend { get; set; } = balanceLimits.Unknown;
    }

    /// <summary>A device's accounting settings.</summary>
    public class AccountsDeviceValue
    {
        public accountModes AccountMode { get; set; } = accountModes.Unknown;
        public accountModesMain AccountModeMain { get; set; } = accountModesMain.Unknown;
        public int AccountsNum { get; set; } = -1;
        public balancePatterns BalancePattern { get; set; } = balancePatterns.Unknown;
        public int CountLimit_Base { get; set; } = -1;
        public int CountLimit_Max { get; set; } = -1;
        public errorCancels ErrorCancel { get; set; } = errorCancels.Unknown;
        public errorReports ErrorReport { get; set; } = errorReports.Unknown;
        /// <summary>
        /// Unlike the fields above, FaxPortNum, Japan_Metric and ManagementType have no unknown
        /// default: they start at 0, false and On_Device. An unset value therefore looks like a
        /// real "no fax ports" or "managed on the device".
        /// </summary>
        public int FaxPortNum { get; set; }
        public bool Japan_Metric { get; set; }
        public ManagementTypes ManagementType { get; set; }
        /// <summary>The paper size of each media counter.</summary>
        public List<string> MediaSize { get; set; }
        /// <summary>The media type of each media counter.</summary>
        public List<string> MediaType { get; set; }
        /// <summary>The paper sizes the device offers.</summary>
        public List<string> MediaSizeList { get; set; }
        /// <summary>The media types the device offers.</summary>
        public List<string> MediaTypeList { get; set; }
        /// <summary>
        /// Defaults to false, indistinguishable from a non-MFP model until set.
        /// </summary>
        public bool MfpModel { get; set; }
        public printPermittions PrintPermittion { get; set; } = printPermittions.Unknown;
    }

    /// <summary>The accounts of a device.</summary>
    public class AccountsListValue : IEnumerable<AccountsValue>
    {
        /// <summary>
        /// Accounts hands out this same list, so callers can change it directly; AddAccount does
        /// not reject a duplicate ID.
        /// </summary>
        private readonly List<AccountsValue> accounts = new List<AccountsValue>();

        public List<AccountsValue> Accounts
        {
            get { return accounts; }
        }

        public void AddAccount(AccountsValue account)
        {
            accounts.Add(account);
        }

        public bool IsUserExists(string accountId)
        {
            // Ordinal, case-sensitive comparison of the IDs.
            return accounts.Exists(a => a.AccountID == accountId);
        }

        /// <summary>
        /// Changing the list while it is being enumerated makes List's enumerator throw
        /// InvalidOperationException.
        /// </summary>
        public IEnumerator<AccountsValue> GetEnumerator()
        {
            return accounts.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return accounts.GetEnumerator();
        }
    }

    /// <summary>The result of one account operation, sent with ACCOUNT_CONTROLLER_RESULT.</summary>
    public class AccountsControllerResult
    {
        public string DeviceID { get; set; }
        public bool Result { get; set; }
        public string Reason { get; set; }
        public int Count { get; set; }
        public AccountsValue Account { get; set; }
    }
}
