/*
 * Static helpers for the account parts: localised text with a fallback to the key, reflective
 * debug logging of the value objects, and conversion of a stored Account into an AccountsValue.
 * GetAccountsValue reads each stored restriction, written as "flag(limit)", through Parse. It
 * places print and copy restrictions in either the total or the split slots, depending on the
 * counting pattern and on whether the model is an MFP. Scan and fax restrictions are read in both
 * layouts.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using ICSharpCode.Core;
using Fenvevo.Account.Controllers.AccountController.ModelHandling;
using Fenvevo.Account.Controllers.AccountController.ValueObjects;
using Fenvevo.Account.Data.AccountInfoData;

namespace Fenvevo.Account.Controllers.AccountController
{
    /// <summary>Helpers of the account parts: logging of account values, localised texts, and the
    /// account values of a stored account.</summary>
    public static class AccountUtilites
    {
        public static readonly ILog Logger = LogManager.GetLogger("fenvevo.log");

        /// <summary>The host's localised text of the key, or the key itself where the host has none.</summary>
        public static string GetLocalized(string key)
        {
            // The key is returned both when the host has no text for it and when the resource
            // lookup throws MissingManifestResourceException.
            try
            {
                string text = ResourceService.GetString(key);
                return string.IsNullOrEmpty(text) ? key : text;
            }
            catch (System.Resources.MissingManifestResourceException)
            {
                return key;
            }
        }

        public static void AddLogForAccountsDeviceValue(AccountsDeviceValue value)
        {
            Logger.Debug("AccountsDeviceValue: " + Describe(value));
        }

        public static void AddLogForAccountsValue(string deviceId, AccountsValue value)
        {
            // The value itself must not be null, because its balance objects are read here; null
            // balance objects are logged as "null" by Describe.
            Logger.Debug("AccountsValue of device " + deviceId + ": " + Describe(value) + " " + Describe(value.BalItemValue) + " " + Describe(value.BalLimitValue));
        }

        public static void AddLogForAccountsValueList(AccountsListValue list)
        {
            AddLogForAccountsValueList(list == null ? null : list.Accounts);
        }

        public static void AddLogForAccountsValueList(List<AccountsValue> list)
        {
            if (list == null) return;
            // Account lists carry no device, so each entry is logged with an empty device ID.
            foreach (AccountsValue value in list) AddLogForAccountsValue(string.Empty, value);
        }

        private static string Describe(object value)
        {
            if (value == null) return "null";
            List<string> parts = new List<string>();
            // Lists every public property as Name=value joined by "; ", for example "Index=0;
            // BalItem_PrinterTotal=-1; ...". Collections other than strings are skipped so that
            // lists such as MediaSize are not printed as type names.
            foreach (PropertyInfo property in value.GetType().GetProperties())
            {
                object v = property.GetValue(value, null);
                if (v is System.Collections.IEnumerable && !(v is string)) continue;
                parts.Add(property.Name + "=" + v);
            }
            return string.Join("; ", parts);
        }

        /// <summary>
        /// The account values of a stored account: its ID and names, and its restrictions, stored as
        /// "flag(limit)", as balance modes and limits. With total counting on an MFP the print
        /// restrictions are the total ones, as the polling stores them.
        /// </summary>
        public static AccountsValue GetAccountsValue(Fenvevo.Account.Data.AccountInfoData.Account dbAccount, bool isTotal, AccountModel model)
        {
            AccountsValue value = new AccountsValue(dbAccount.AccountID);
            value.AccountName = dbAccount.AccountName;
            value.AccountSubName = dbAccount.AccountSubName;
            // Both balance objects get index 0.
            AccountsBalanceItemValue items = new AccountsBalanceItemValue(0);
            AccountsBalanceLimitValue limits = new AccountsBalanceLimitValue(0);
            // Total layout only when total counting is asked for and the model is known and is an
            // MFP; with a null model the split layout is used.
            bool total = isTotal && model != null && model.IsMFP;
            int limit;
            balanceLimits mode;
            if (total)
            {
                // In the total layout PrintSingleColorR fills the mono slot and the copy
                // restrictions are not read at all. The split layout reads the copy fields instead
                // and leaves PrintSingleColorR out.
                Parse(dbAccount.PrintTotalR, out mode, out limit); limits.BalLim_TotalPrint = mode; items.BalItem_TotalPrint = limit;
                Parse(dbAccount.PrintFullColorR, out mode, out limit); limits.BalLim_TotalFullColorPrint = mode; items.BalItem_TotalFullColorPrint = limit;
                Parse(dbAccount.PrintSingleColorR, out mode, out limit); limits.BalLim_TotalMonoColorPrint = mode; items.BalItem_TotalMonoColorPrint = limit;
            }
            else
            {
                Parse(dbAccount.PrintTotalR, out mode, out limit); limits.BalLim_PrinterTotal = mode; items.BalItem_PrinterTotal = limit;
                Parse(dbAccount.PrintFullColorR, out mode, out limit); limits.BalLim_PrinterFullColor = mode; items.BalItem_PrinterColor = limit;
                Parse(dbAccount.CopyTotalR, out mode, out limit); limits.BalLim_CopyTotal = mode; items.BalItem_CopyTotal = limit;
                Parse(dbAccount.CopyFullColorR, out mode, out limit); limits.BalLim_CopyFullColor = mode; items.BalItem_CopyFullColor = limit;
                Parse(dbAccount.CopySinglecolorR, out mode, out limit); limits.BalLim_CopyMonoColor = mode; items.BalItem_CopyMonoColor = limit;
            }
            Parse(dbAccount.ScanTotalR, out mode, out limit); limits.BalLim_ScanTotal = mode; items.BalItem_ScanTotal = limit;
            Parse(dbAccount.ScanOtherR, out mode, out limit); limits.BalLim_ScanOther = mode; items.BalItem_ScanOther = limit;
            Parse(dbAccount.FAXTransmissionR, out mode, out limit); limits.BalLim_FaxSend = mode; items.BalItem_FaxSend = limit;
            int port;
            // Any integer is cast to the enum, even one outside its members; an empty or
            // non-numeric text gives Unknouwn.
            value.FaxPortRestriction = int.TryParse(dbAccount.FAXTransmissionPortR, out port) ? (faxPortRestrictions)port : faxPortRestrictions.Unknouwn;
            value.BalItemValue = items;
            value.BalLimitValue = limits;
            return value;
        }

        /// <summary>Reads "flag(limit)"; anything else is an unknown mode and limit.</summary>
        private static void Parse(string stored, out balanceLimits mode, out int limit)
        {
            // These defaults are the result for an empty or malformed text.
            mode = balanceLimits.Unknown;
            limit = -1;
            if (string.IsNullOrEmpty(stored)) return;
            int open = stored.IndexOf('(');
            int flag;
            // Example "1(500)": '(' is at 1, the flag text is "1", and the limit text is
            // Substring(2, 6-1-2 = 3), "500", giving CounterLimit and 500. "2()" fails on the
            // empty limit, "(5)" on the empty flag, and "abc" on the missing parenthesis.
            if (open < 0 || !stored.EndsWith(")") || !int.TryParse(stored.Substring(0, open), out flag)
                || !int.TryParse(stored.Substring(open + 1, stored.Length - open - 2), out limit))
            {
                // A failed int.TryParse leaves 0 in limit, so -1 is restored here to keep
                // malformed text distinguishable from a real limit of 0.
                limit = -1;
                return;
            }
            // Any flag number is cast as it is; "7(10)" yields mode 7, which no member names.
            mode = (balanceLimits)flag;
        }
    }
}
