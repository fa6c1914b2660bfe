/*
 * Carries the outcome of polling one device: a success flag, reason text, a timeout flag, progress
 * out of a total, and the account ID. Clone gives a separate object, so later changes to one copy
 * do not reach the other.
 */
using System;

namespace Fenvevo.Account.Services.AccountInfoPolling.Api
{
    public class AccountPollingResult : ICloneable
    {

        #region Constants
        /// <summary>
        /// String keys for polling-result, refresh-result and cancel notifications; each one equals
        /// its own name.
        /// </summary>
        public const string ACCOUNT_POLLING_RESULT = "ACCOUNT_POLLING_RESULT";
        public const string REFRESH_ACCOUNT_RESULT = "REFRESH_ACCOUNT_RESULT";
        public const string ACCOUNT_POLLING_CANCLE_EVENT = "ACCOUNT_POLLING_CANCLE_EVENT";
        #endregion

        #region Members

        private string deviceID;
        private bool result;
        private string reason;
        private int progress;
        /// <summary>
        /// Neither counter is checked, so Progress may exceed TotalProgress or go negative.
        /// </summary>
        private int totalProgress;
        private bool isTimeout;
        private string accountID;
        #endregion

        #region Properties

        public string DeviceID
        {
            get { return deviceID; }
            set { deviceID = value; }
        }
        public bool Result
        {
            get { return result; }
            set { result = value; }
        }
        public string Reason
        {
            get { return reason; }
            set { reason = value; }
        }
        public bool IsTimeout
        {
            get { return isTimeout; }
            set { isTimeout = value; }
        }
        public int Progress
        {
            get { return progress; }
            set { progress = value; }
        }
        public int TotalProgress
        {
            get { return totalProgress; }
            set { totalProgress = value; }
        }
        public string AccountID
        {
            get { return accountID; }
            set { accountID = value; }
        }
        #endregion

        /// <summary>
        /// Copies all seven fields into a new instance; the string fields point to the same
        /// immutable string objects.
        /// </summary>
        public object Clone()
        {
            return new AccountPollingResult()
            {
                DeviceID = this.DeviceID,
                AccountID = this.AccountID,
                IsTimeout = this.IsTimeout,
                Progress = this.Progress,
                TotalProgress = this.TotalProgress,
                Reason = this.Reason,
                Result = this.Result
            };
        }
    }
}
