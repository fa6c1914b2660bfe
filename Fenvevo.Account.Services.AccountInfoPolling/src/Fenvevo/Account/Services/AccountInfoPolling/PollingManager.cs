/*
 * Reads accounting data from a device, stores it in the in-memory accounting database, pauses or
 * resumes the scheduled polling jobs, and keeps polling schedule records. The reads share one
 * order: RequestAccess for exclusive access, GetController, Unlock through UnlockSecurity, read
 * the settings and accounts, build an ObjectE tree through SaveAccount, LockSecurity, then
 * AccountInfoMemoryDB.InsertUpdateAccountingEntry. StartPollingAccounts and DoPolling register a
 * handler for ACCOUNT_POLLING_DEVICE_CANCEL that sets a captured isCanceled flag; the run checks
 * that flag between steps, and once it is set the database write is skipped. Results reach
 * listeners as REFRESH_ACCOUNT_RESULT events from StartPollingAccounts, and through
 * PollingExecutiveContext.Instance.Finishid from DoPolling. The default schedule record lives in
 * the PropertyService under POLLING_SETTINGS/ACCOUNT_POLLING, and per-device records go through
 * AccountPollingConnectionDB.
 */
using System;
using Quartz;
using System.Threading;
using System.Collections.Generic;
using log4net;
using ICSharpCode.Core;
using Fenvevo.Device.Services.DeviceConnection;
using Fenvevo.Device.Services.DeviceConnection.ValueObjects;
using Fenvevo.Device.Data.DeviceInfoData;
using Fenvevo.Core.Security.Protection;
using Fenvevo.Core.Adaptors;
using Fenvevo.Core.Services.Scheduler;
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Account.Controllers.AccountController;
using Fenvevo.Account.Controllers.AccountController.ModelHandling;
using Fenvevo.Account.Controllers.AccountController.ValueObjects;
using Fenvevo.Account.Controllers.AccountController.Exceptions;
using Fenvevo.Account.Data.AccountInfoData;
using Fenvevo.Account.Services.AccountInfoPolling.Api;
using Fenvevo.Account.Services.AccountInfoPolling.Data;
using Fenvevo.Device.Services.DeviceInfoPolling;
using Fenvevo.Device.Controllers.DeviceController;
using Fenvevo.Device.Controllers.LoginController;

namespace Fenvevo.Account.Services.AccountInfoPolling
{
    /// <summary>
    /// Manager of polling of account information.
    /// </summary>
    public class PollingManager
    {
        #region Constant declaration

        /// <summary>
        /// The Event name of earlier Accounting information interval updates.
        /// </summary>
        public const string EVENT_ACCOUNT_POLLING = "ACCOUNT_POLLING";

        /// <summary>
        /// The Section name of the workspace.(For global setting)
        /// </summary>
        private const string WORKSPACE_POLLING_SETTINGS = "POLLING_SETTINGS";

        /// <summary>
        /// The job name.(Default)
        /// </summary>
        public const string ACCOUNT_POLLING_DEFAULT = "ACCOUNT_POLLING";
        /// <summary>
        /// The Event name of cancelling the account polling of a device.
        /// </summary>
        internal const string ACCOUNT_POLLING_DEVICE_CANCEL = "ACCOUNT_POLLING_DEVICE_CANCEL";
        /// <summary>
        /// Polling ID
        /// </summary>
        private const string ACCOUNT_POLLING_ID = "PID_ACCOUNT";

        /// <summary>
        /// Monitring Manager values that display "NOT CONNECTED" when device has no obtainable in device monitoring.
        /// </summary>
        private const string STATUS_NOT_CONNECTED = "NOT CONNECTED";
        /// <summary>
        /// Monitring Manager values that display "UPGRADING" when device doing firmware update in device monitoring.
        /// </summary>
        private const string STATUS_UPGRADING = "UPGRADING";
        /// <summary>
        /// Monitring Manager values that display "CONFIGURING" when device doing Configuration update in device monitoring.
        /// </summary>
        private const string STATUS_CONFIGURING = "CONFIGURING";


        #endregion


        #region Constructor and member variables.

        /// <summary>
        /// Shared log4net logger for the settings methods and the DoPolling debug messages; other
        /// messages go to AccountPolling.logger and AccountUtilites.Logger.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("fenvevo.log");
        /// <summary>
        /// The single instance handed out by Instance; it is created on first access and never
        /// replaced afterwards.
        /// </summary>
        private static PollingManager instance = null;

        /// <summary>
        /// Get the instance of this class.
        /// </summary>
        public static PollingManager Instance
        {
            get
            {
                // Lazy creation without a lock: the first call to Instance creates the object and
                // later calls return that same object. The class has no instance fields, so all
                // state of a run lives in locals of the polling methods.
                if (instance == null)
                {
                    instance = new PollingManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Private constructor for avoiding instantiation.
        /// </summary>
        private PollingManager()
        {
        }

        #endregion


        #region Method of internal use.

        /// <summary>
        /// Perform polling of accounting information.
        /// </summary>
        /// <param name="deviceId">ID of the device for which to perform polling.</param>
        internal void StartPolling(string deviceId)
        {
            // Uses AccountPollingProperties.All as the flag set; DoPolling tests it for
            // DevicePolling, DeviceAccountingSettings and AccountList to choose which steps run.
            StartPolling(deviceId, AccountPolling.AccountPollingProperties.All);
        }

        /// <summary>
        /// Perform polling of accounting information.
        /// </summary>
        /// <param name="deviceId">ID of the device for which to perform polling.</param>
        /// <param name="properties">Properties of needed polling</param>
        internal void StartPolling(string deviceId, AccountPolling.AccountPollingProperties properties)
        {
            // Runs DoPolling on the calling thread and drops its return value, so callers learn
            // the outcome only through the AccountPollingResult that DoPolling hands to
            // PollingExecutiveContext.Instance.Finishid.
            this.DoPolling(deviceId, properties);
        }

        #endregion


        #region API

        /// <summary>
        /// Perform polling of accounting information.
        /// </summary>
        /// <param name="deviceId">ID of the device for which to perform polling.</param>
        public string StartPollingAccount(string deviceId, string accountId)
        {
            // Stays null unless an exception is caught, so a null return covers success and also
            // the early returns for a missing controller, a failed unlock or an unknown account;
            // only the outer catch writes a message into it.
            string result = null;
            try
            {
                // Exclusive access to the device for the whole read; StartPollingAccounts and
                // DoPolling open their runs the same way.
                AccessHandle accessHandle = DeviceConnection.Instance.RequestAccess(deviceId, AccessMode.Exclusive);
                IAccountController accountController = this.GetController(accessHandle);
                if (accountController == null) { return result; }
                // A failed unlock returns without calling LockSecurity; LockSecurity is only
                // called once UnlockSecurity has succeeded.
                if (!this.Unlock(accessHandle.ConnInfo, accountController)) { return result; }
                bool isTotal = false;
                // Unlike StartPollingAccounts, missing settings are tolerated here: isTotal stays
                // false, so SaveAccount stores the account with separate copy and printer
                // counters.
                AccountsDeviceValue accountSettings = accountController.GetDeviceAccountSettings();
                if (accountSettings != null)
                {
                    isTotal = accountSettings.BalancePattern == balancePatterns.enable_total;
                }
                AccountModel modelInfo = accountController.GetModelInfo();

                // Reads one account by ID; a null answer ends the call after locking the device
                // again, and nothing is written to the database.
                AccountsValue accountInfo = accountController.GetAccount(accountId);
                if (accountInfo == null)
                {
                    try { accountController.LockSecurity(); } catch { }
                    return result;
                }
                // Root entry keyed by the device ID; SaveAccount adds an ACC_COUNTERS child and
                // possibly an ACC_RESTRICTIONS child to it and sets its table to ACC_DEVICE.
                ObjectE deviceEntry = new ObjectE(deviceId);
                this.SaveAccount(deviceEntry, accountInfo, isTotal, modelInfo);
                // The device is locked again before the database write, and a failed lock is
                // ignored so the account already read is still stored.
                try
                {
                    accountController.LockSecurity();
                }
                catch { }
                // Writes the device entry with its account children to the in-memory database in
                // one call.
                AccountInfoMemoryDB.InsertUpdateAccountingEntry(deviceId, deviceEntry, true);
            }
            catch (Exception e)
            {
                // Any exception, whether from the connection, the controller or the save, is
                // logged, and its message becomes the return value.
                AccountPolling.logger.Error("PollingManager.StartPollingAccount().", e);
                result = e.Message;
            }

            return result;
        }

        /// <summary>
        /// Perform polling of accounting information.
        /// </summary>
        /// <param name="deviceId">ID of the device for which to perform polling.</param>
        public void StartPollingAccounts(string deviceId, List<string> accountIds)
        {
            AccountUtilites.Logger.Debug("StartPollingAccounts(): Account polling started: device ID = "+ deviceId);
            // Overall result for the whole call. Result starts true and turns false only for
            // failures that stop the run; a failure on a single account is reported through that
            // account's own result instead.
            AccountPollingResult result = new AccountPollingResult();
            result.DeviceID = deviceId;
            result.Result = true;

            bool isCanceled = false;
            IEventManager eventManager = EventManagerFactory.GetEventManager();
            // Cancel handler: when ACCOUNT_POLLING_DEVICE_CANCEL is fired with a device ID under
            // the same key that equals deviceId, it sets the captured isCanceled flag. The flag is
            // only read at checkpoints between device calls, so a cancel during a call takes
            // effect at the next check.
            GlobalEventHandler ha = (sender, gea) =>
            {
                string canceledDeviceID = gea[PollingManager.ACCOUNT_POLLING_DEVICE_CANCEL] as string;
                if (canceledDeviceID != null && canceledDeviceID.Equals(deviceId))
                {
                    isCanceled = true;
                }
            };
            // Registered before any device access and removed in the finally block, so the handler
            // lives exactly as long as this call.
            eventManager.AddHandler(PollingManager.ACCOUNT_POLLING_DEVICE_CANCEL, ha);

            try
            {
                AccessHandle accessHandle = DeviceConnection.Instance.RequestAccess(deviceId, AccessMode.Exclusive);
                IAccountController accountController = this.GetController(accessHandle);
                // A cancel seen here returns before unlocking, so nothing has to be locked again;
                // Result is still true, so the finally block fires no event.
                if (isCanceled) return;
                // A null controller, from a missing handle or missing connection info (see
                // GetController), fails the whole call with UNEXPECTED_RESPONSE, which the finally
                // block reports once.
                if (accountController == null)
                {
                    if (AccountPolling.logger.IsErrorEnabled)
                    {
                        AccountPolling.logger.Error("PollingManager.StartPollingAccounts(). Cannot get account controller.");
                    }
                    result.Result = false;
                    result.Reason = AccountUtilites.GetLocalized("UNEXPECTED_RESPONSE");
                    return;
                }

                if (isCanceled) return;

                // An unlock failure is handled like a missing controller, with the same log text
                // and the same reason.
                if (!this.Unlock(accessHandle.ConnInfo, accountController))
                {
                    if (AccountPolling.logger.IsErrorEnabled)
                    {
                        AccountPolling.logger.Error("PollingManager.StartPollingAccounts(). Cannot get account controller.");
                    }
                    result.Result = false;
                    result.Reason = AccountUtilites.GetLocalized("UNEXPECTED_RESPONSE");
                    return;
                }

                // From here on the device is unlocked, so every early exit calls LockSecurity
                // first and ignores any failure of that call.
                if (isCanceled)
                {
                    try { accountController.LockSecurity(); } catch { }
                    return;
                }

                // isTotal is true when the device's BalancePattern is enable_total; for MFP models
                // SaveAccount then stores the combined print counters and marks the copy columns
                // as -1.
                bool isTotal = false;
                AccountsDeviceValue accountSettings = accountController.GetDeviceAccountSettings();
                if (accountSettings != null)
                {
                    isTotal = accountSettings.BalancePattern == balancePatterns.enable_total;
                }
                else
                {
                    // Missing settings abort the whole call through the outer handler as
                    // UNEXPECTED_RESPONSE, before any account is read; the device is locked again.
                    try { accountController.LockSecurity(); } catch { }
                    throw new Exception("UNEXPECTED_RESPONSE");
                }

                // Model info and the device entry are shared by all accounts in the loop, so every
                // account read successfully is collected under one ACC_DEVICE entry and written in
                // a single call after the loop.
                AccountModel modelInfo = accountController.GetModelInfo();
                ObjectE deviceEntry = new ObjectE(deviceId);

                // Declared outside the loop's try so that the catch and finally blocks can reach
                // the result of the current account.
                AccountPollingResult accountResult = null;
                // Each account gets its own AccountPollingResult and its own try block, so a
                // failed account is reported and the loop moves on to the next ID. An empty
                // accountIds list reads nothing, and the write below is then skipped because the
                // entry has no children.
                foreach (string accountId in accountIds)
                {
                    try
                    {
                        if (isCanceled) break;

                        // Created before the device call, so a failing GetAccount still has a
                        // result with DeviceID and AccountID to report.
                        accountResult = new AccountPollingResult();
                        accountResult.DeviceID = deviceId;
                        accountResult.AccountID = accountId;
                        accountResult.Result = true;
                        // A null account is turned into an exception so that the catch below marks
                        // only this account as failed, with UNEXPECTED_RESPONSE.
                        AccountsValue accountInfo = accountController.GetAccount(accountId);
                        if (accountInfo == null)
                        {
                            throw new Exception("UNEXPECTED_RESPONSE");
                        }

                        this.SaveAccount(deviceEntry, accountInfo, isTotal, modelInfo);
                    }
                    catch (Exception e)
                    {
                        AccountPolling.logger.Error("PollingManager.StartPollingAccounts().", e);
                        accountResult.Result = false;
                        // AccountControllerException messages are used as localization keys; any
                        // other exception is reported as UNEXPECTED_RESPONSE.
                        if (e is AccountControllerException)
                        {
                            accountResult.Reason = AccountUtilites.GetLocalized(e.Message);
                        }
                        else
                        {
                            accountResult.Reason = AccountUtilites.GetLocalized("UNEXPECTED_RESPONSE");
                        }
                        AccountUtilites.Logger.DebugFormat("StartPollingAccounts(): Can't get account {0} for deviceID {1}:",accountId, deviceId);
                    }
                    finally
                    {
                        // Fires REFRESH_ACCOUNT_RESULT for this account whether it succeeded or
                        // failed, so listeners see each account's outcome as soon as it is known.
                        GlobalEventArgs ea = new GlobalEventArgs("REFRESH_ACCOUNT_RESULT");
                        ea["REFRESH_ACCOUNT_RESULT"] = accountResult;
                        EventManagerFactory.GetEventManager().FireEvent("REFRESH_ACCOUNT_RESULT", this, ea);
                    }
                }
                // The device is locked after the loop whatever the per-account outcomes were; a
                // failed lock does not stop the write.
                try
                {
                    accountController.LockSecurity();
                }
                catch { }
                // Writes only when the run was not canceled and at least one account was saved.
                // Each successful SaveAccount adds at least the ACC_COUNTERS child, so a run in
                // which every account failed writes nothing.
                if (!isCanceled && deviceEntry.InnerObjects != null && deviceEntry.InnerObjects.Count > 0)
                {
                    AccountInfoMemoryDB.InsertUpdateAccountingEntry(deviceId, deviceEntry, true);
                }
            }
            catch (Exception e)
            {
                // Default reason for failures outside the per-account loop, including the
                // UNEXPECTED_RESPONSE thrown for missing settings.
                result.Reason = AccountUtilites.GetLocalized("UNEXPECTED_RESPONSE");
                // Timeouts and connection errors replace the reason with the localized connection
                // failure text and set IsTimeout.
                if (e is DeviceControllerTimeoutException || e is ConnectException)
                {
                    result.IsTimeout = true;
                    result.Reason = AccountUtilites.GetLocalized("deviceStatusErrorConnectionFailed");
                }
                result.Result = false;
                if (AccountPolling.logger.IsErrorEnabled)
                {
                    AccountPolling.logger.Error("PollingManager.StartPollingAccounts().", e);
                }
            }
            finally
            {
                // Runs on every exit path. On success only Progress is set to 100 and no overall
                // event is fired, so the per-account events are the only ones sent; on failure one
                // REFRESH_ACCOUNT_RESULT event carries the overall result, whose AccountID is not
                // set.
                eventManager.RemoveHandler(PollingManager.ACCOUNT_POLLING_DEVICE_CANCEL, ha);
                if (result.Result)
                {
                    result.Progress = 100;
                }
                else
                {
                    GlobalEventArgs ea = new GlobalEventArgs("REFRESH_ACCOUNT_RESULT");
                    ea["REFRESH_ACCOUNT_RESULT"] = result;
                    EventManagerFactory.GetEventManager().FireEvent("REFRESH_ACCOUNT_RESULT", this, ea);
                }
            }
        }

        /// <summary>
        /// Suspend the polling of accounting information.
        /// </summary>
        /// <param name="deviceIdList">IDs of the devices whose polling has to be suspended.</param>
        public void Suspend(IEnumerable<string> deviceIdList)
        {
            // Job names are looked up in the "default" group, and GetJobNamesFor narrows them
            // using deviceIdList.
            List<string> jobNames = SchedulerManagerUtility.GetJobNames("default");
            List<string> jobNamesFor = SchedulerManagerUtility.GetJobNamesFor(jobNames, deviceIdList);
            IScheduler scheduler = SchedulerManagerFactory.GetSchedulerManager().GetDefaultScheduler();
            foreach (string jobName in jobNamesFor)
            {
                // Quartz returns a Task for PauseJob; Wait blocks until the pause has been
                // applied, so each selected job is paused by the time Suspend returns.
                scheduler.PauseJob(new JobKey(jobName, "default")).Wait();
            }
        }

        /// <summary>
        /// Suspend all polling.
        /// </summary>
        public void SuspendAll()
        {
            // PauseAll pauses all triggers in the default scheduler, so jobs other than account
            // polling stop too; Wait blocks until it completes.
            SchedulerManagerFactory.GetSchedulerManager().GetDefaultScheduler().PauseAll().Wait();
        }

        /// <summary>
        /// Resume polling of accounting information.
        /// </summary>
        /// <param name="deviceId">ID of the device whose polling has to be resumed.</param>
        /// <param name="pollingId">polling ID for job to be resumed</param>
        public void Resume(string deviceId, string pollingId)
        {
            IScheduler scheduler = SchedulerManagerFactory.GetSchedulerManager().GetDefaultScheduler();
            string[] jobNames = SchedulerManagerUtility.GetJobNames("default").ToArray();
            if (jobNames != null)
            {
                foreach (string jobName in jobNames)
                {
                    // A job is resumed when its name contains deviceId anywhere. This is a
                    // substring test, so every job in the "default" group whose name holds
                    // deviceId is resumed.
                    if (jobName.Contains(deviceId))
                    {
                        scheduler.ResumeJob(new JobKey(jobName, "default")).Wait();
                    }
                }
            }
        }

        /// <summary>
        /// Resume all polling.
        /// </summary>
        public void ResumeAll()
        {
            // Counterpart of SuspendAll: resumes all paused triggers of the default scheduler and
            // blocks until that is done.
            SchedulerManagerFactory.GetSchedulerManager().GetDefaultScheduler().ResumeAll().Wait();
        }

        #endregion


        #region Polling API

        /// <summary>
        /// Get defaul Account Polling Record from property.
        /// </summary>
        /// <returns>AccountPollingRecord object.</returns>
        public AccountPollingRecord GetDefaulAccountPollingRecord()
        {
            // Starts from the record's own defaults; each field read below that fails leaves its
            // default in place.
            AccountPollingRecord record = new AccountPollingRecord();

            try
            {
                // A missing POLLING_SETTINGS section or ACCOUNT_POLLING subsection returns a fresh
                // default record without reading any key.
                Properties settings = PropertyService.Get<Properties>(WORKSPACE_POLLING_SETTINGS, null);
                if (settings == null) 
                    return new AccountPollingRecord();
                
                Properties recordSetter = settings.Get<Properties>(ACCOUNT_POLLING_DEFAULT, null);
                if (recordSetter == null) 
                    return new AccountPollingRecord();
                
                // Each key is read in its own try block, so one unreadable value does not stop the
                // remaining keys from loading. The fallbacks for absent keys are Mode 0, MonthDay
                // 1, Weekday 0, Enable true and WarningLevel 1.
                try
                {
                    record.Mode = (AccountPollingRecord.AccountPollingMode)recordSetter.Get<int>("Mode", 0);
                }
                catch { }

                try
                {
                    record.MonthDay = recordSetter.Get<int>("MonthDay", 1);
                }
                catch { }

                try
                {
                    record.Weekday = (AccountPollingRecord.Weekdays)recordSetter.Get<int>("Weekday", 0);
                }
                catch { }

                try
                {
                    // Time is stored as DateTime ticks; the fallback is the ticks of the record's
                    // current Time, so an absent key keeps the constructor's value.
                    record.Time = new DateTime(recordSetter.Get<long>("Time", record.Time.Ticks));
                }
                catch { }

                try
                {
                    record.Enable = recordSetter.Get<bool>("Enable", true);
                }
                catch { }

                try
                {
                    record.WarningLevel = (AccountPollingRecord.WarningLevels)recordSetter.Get<int>("WarningLevel", 1);
                }
                catch { }
               
            }
            catch (Exception e)
            {
                // Errors outside the per-key blocks are logged, and the record built so far is
                // returned.
                logger.Error("AccountPollingManager.GetDefaulAccountPollingRecord.Exception.Message: " + e.Message);
                logger.Error("AccountPollingManager.GetDefaulAccountPollingRecord.Exception.StackTrace: " + e.StackTrace);
            }

            return record;
        }

        /// <summary>
        /// Set default Account Polling Record to property.
        /// </summary>
        /// <param name="record">AccountPollingRecord object.</param>
        public void SetDefaulAccountPollingRecord(AccountPollingRecord record)
        {
            try
            {
                // A null record is ignored, and nothing is stored.
                if (record == null)
                    return;
                
                // Existing sections are read with a new Properties as fallback, so other keys
                // already in them are kept and only the six keys below are overwritten.
                Properties settings = PropertyService.Get(WORKSPACE_POLLING_SETTINGS, new Properties());
                if (settings == null)
                    settings = new Properties();
                Properties recordSetter = settings.Get(ACCOUNT_POLLING_DEFAULT, new Properties());
                if (recordSetter == null)
                    recordSetter = new Properties();

                // These keys and types match the reads in GetDefaulAccountPollingRecord: enums are
                // stored as int and Time as ticks. Changing one side needs the same change on the
                // other.
                recordSetter.Set<int>("Mode", (int)record.Mode);
                recordSetter.Set<int>("MonthDay", record.MonthDay);
                recordSetter.Set<int>("Weekday", (int)record.Weekday);
                recordSetter.Set<long>("Time", record.Time.Ticks);
                recordSetter.Set<bool>("Enable", record.Enable);
                recordSetter.Set<int>("WarningLevel", (int)record.WarningLevel);
                
                // The inner section is stored back into the outer one, and the outer one into the
                // PropertyService.
                settings.Set<Properties>(ACCOUNT_POLLING_DEFAULT, recordSetter);
                PropertyService.Set<Properties>(WORKSPACE_POLLING_SETTINGS, settings);
            }
            catch (Exception e)
            {
                logger.Error("AccountPollingManager.SetDefaulAccountPollingRecord.Exception.Message: " + e.Message);
                logger.Error("AccountPollingManager.SetDefaulAccountPollingRecord.Exception.StackTrace: " + e.StackTrace);
            }
        }

        /// <summary>
        /// Set Device Account Polling Record.
        /// </summary>
        /// <param name="record">AccountPollingRecord object.</param>
        public void SetAccountPollingRecord(AccountPollingRecord record)
        {
            // The record is stored first, and the same record is then passed to
            // AccountPolling.UpdateSchedule.
            AccountPollingConnectionDB.SetPollingReccord(record);

            AccountPolling.UpdateSchedule(record);
        }

        /// <summary>
        /// Gets Device Account Polling Record.
        /// </summary>
        /// <param name="deviceID ">Device ID</param>
        /// <returns>AccountPollingRecord object.</returns>
        public AccountPollingRecord GetAccountPollingRecord(string deviceID)
        {
            // Reads the per-device record from AccountPollingConnectionDB; the default record in
            // the PropertyService is not consulted here.
            return AccountPollingConnectionDB.GetPollingRecord(deviceID);
        }

        /// <summary>
        /// Gets Device Account Polling Record.
        /// </summary>
        /// <returns>AccountPollingRecord object.</returns>
        public List<AccountPollingRecord> GetAccountPollingRecords()
        {
            List<AccountPollingRecord> list = AccountPollingConnectionDB.GetPollingRecords();
            return list;
        }

        /// <summary>
        /// Deletes Device Account Polling Record.
        /// </summary>
        /// <param name="deviceID ">Device ID</param>
        public void DeleteAccountPollingRecord(string deviceID)
        {
            // Removes only the stored record; this method does not touch the scheduled jobs.
            AccountPollingConnectionDB.DeletePollingReccord(deviceID);
        }

        #endregion
        
        
        #region Polling thread

        /// <summary>
        /// Do polling.
        /// </summary>
        /// <param name="deviceID">ID of the device for which to perform polling.</param>
        /// <param name="properties">Properties of needed polling</param>
        /// <returns>Kind of string that shows the result of polling.
        /// null : No problem.
        /// Except null : Error string.</returns>
        private object DoPolling(string deviceID, AccountPolling.AccountPollingProperties properties)
        {
            AccountUtilites.Logger.Debug("DoPolling(): Account polling started: device ID = " + deviceID);

            // Result handed to PollingExecutiveContext.Instance.Finishid at the end; Result starts
            // true, and each failure path sets it to false with a localized Reason.
            AccountPollingResult result = new AccountPollingResult();
            result.DeviceID = deviceID;
            result.Result = true;

            bool isCanceled = false;
            IEventManager eventManager = EventManagerFactory.GetEventManager();
            // Cancel handler: on a matching device ID it sets the captured isCanceled flag, and it
            // also fires ACCOUNT_CONTROLLER_CANCLE_EVENT with the ID stored under device_id. The
            // polling code reads isCanceled only at its checkpoints between device calls.
            GlobalEventHandler ha = delegate(object sender, GlobalEventArgs gea)
            {
                string canceledDeviceID = gea[PollingManager.ACCOUNT_POLLING_DEVICE_CANCEL] as string;
                if ((canceledDeviceID != null) && canceledDeviceID.Equals(deviceID))
                {
                    isCanceled = true;
                    AccountUtilites.Logger.Debug("DoPolling(): Polling has canceled. Device ID: " + deviceID);
                    GlobalEventArgs e = new GlobalEventArgs("ACCOUNT_CONTROLLER_CANCLE_EVENT");
                    e["device_id"] = deviceID;
                    EventManagerFactory.GetEventManager().FireEvent("ACCOUNT_CONTROLLER_CANCLE_EVENT", this, e);
                }
            };
            // Registered before the status check. The early return after that check removes the
            // handler itself, and every other path removes it in the outer finally.
            eventManager.AddHandler(PollingManager.ACCOUNT_POLLING_DEVICE_CANCEL, ha);

            // Device status step, run only with the DevicePolling flag: it refreshes device info
            // under PID_ACCOUNT and reads DEVICE_STATUS from DeviceInfoMemoryDB. For example, a
            // status of "Upgrading" upper-cases to UPGRADING and fails the run with the localized
            // deviceStatusError text while IsTimeout stays false; only NOT CONNECTED sets
            // IsTimeout.
            if ((properties & AccountPolling.AccountPollingProperties.DevicePolling) != 0)
            {
                try
                {
                    DevicePolling.Manager.Refresh(deviceID, ACCOUNT_POLLING_ID);
                    // A null DEVICE_STATUS makes ToString throw, and the catch below turns that
                    // into UNEXPECTED_RESPONSE.
                    String Monitoring_status = DeviceInfoMemoryDB.GetPropertyByColumnName(deviceID, "DEVICE_STATUS").ToString();
                    if ((Monitoring_status.ToUpper() == STATUS_NOT_CONNECTED) ||
                        (Monitoring_status.ToUpper() == STATUS_UPGRADING) ||
                        (Monitoring_status.ToUpper() == STATUS_CONFIGURING))
                    {
                        result.Result = false;
                        result.Reason = string.Format(AccountUtilites.GetLocalized("deviceStatusError"), 
                            AccountUtilites.GetLocalized(Monitoring_status));
                        if (Monitoring_status.ToUpper() == STATUS_NOT_CONNECTED)
                        {
                            result.IsTimeout = true;                            
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.Debug("AccountInfoPolling.PollingManager.DoPolling(" + deviceID + ", PID_ACCOUNT): Exception caught.", e);
                    result.Result = false;
                    result.Reason = AccountUtilites.GetLocalized("UNEXPECTED_RESPONSE");
                }
                // This return lies outside the main try, so the outer finally does not run for it;
                // the handler removal and the Finishid call are done here by hand.
                if (!result.Result)
                {
                    eventManager.RemoveHandler(PollingManager.ACCOUNT_POLLING_DEVICE_CANCEL, ha);
                    PollingExecutiveContext.Instance.Finishid(result, properties);
                    return null;
                }
            }

            try
            {
                // With neither AccountList nor DeviceAccountingSettings set, the run ends here
                // without opening the device, and the finally block still reports it as a success
                // with progress 100. For example, a flag set holding only DevicePolling just
                // refreshes the device status.
                if ((properties & AccountPolling.AccountPollingProperties.AccountList) == 0
                    && (properties & AccountPolling.AccountPollingProperties.DeviceAccountingSettings) == 0)
                {
                    return null;
                }

                AccessHandle accessHandle = DeviceConnection.Instance.RequestAccess(
                    deviceID, AccessMode.Exclusive);
                // Connection info is only logged after passing through LogProtector.Protect.
                AccountUtilites.Logger.Debug("DoPolling(): accessHandle.ConnInfo = "+LogProtector.Protect(accessHandle.ConnInfo.ToString()));
                // Logs in at user level with the stored credentials before the controller is
                // created. A non-null result is a localized authentication error, and it ends the
                // run as both the Reason and the return value.
                string resultLogin = LoginWithoutAuthDialog(deviceID, LoginController.LoginLevel.User, LoginController.LoginLevel.User);
                if (resultLogin != null)
                {
                    result.Result = false;
                    result.Reason = resultLogin;
                    if (AccountPolling.logger.IsErrorEnabled)
                    {
                        AccountPolling.logger.Error("PollingManager.DoPolling().AuthenticationError");
                    }
                    return resultLogin;
                }
                IAccountController accountController = this.GetController(accessHandle);
                // A cancel this early returns before unlocking, so no LockSecurity call is needed.
                if (isCanceled) return null;

                if (accountController != null)
                {
                    if (isCanceled) return null;
                    if (this.Unlock(accessHandle.ConnInfo, accountController))
                    {
                        AccountModel modelInfo = accountController.GetModelInfo();
                        bool isTotal = false;
                        // Root entry for the device: the settings block adds ACC_DEVICE properties
                        // and media children to it, and SaveAccount adds one ACC_COUNTERS child,
                        // and possibly one ACC_RESTRICTIONS child, per account.
                        ObjectE deviceEntry = new ObjectE(deviceID);

                        // First phase, the device accounting settings. A failure here sets Result
                        // to false but does not stop the account list phase below; the final write
                        // is then skipped because Result is false.
                        try
                        {
                            if (isCanceled)
                            {
                                try { accountController.LockSecurity(); } catch { }
                                return null;
                            }

                            // Here a model counts as an MFP only when it is TP generation and
                            // reports IsMFP; SaveAccount uses IsMFP alone.
                            bool isMFPModel = modelInfo.DeviceGeneration == AccountModel.DeviceGenerations.TP && modelInfo.IsMFP;

                            AccountsDeviceValue accountSettings = accountController.GetDeviceAccountSettings();
                            // isTotal is read from the settings even when the
                            // DeviceAccountingSettings flag is off, because SaveAccount uses it
                            // for every account in the list phase.
                            if (accountSettings != null)
                            {
                                isTotal = accountSettings.BalancePattern == balancePatterns.enable_total;

                                // The device settings become properties of the device entry only
                                // with the DeviceAccountingSettings flag. Any failure inside is
                                // logged and rethrown as UNEXPECTED_RESPONSE to the phase catch.
                                if ((properties & AccountPolling.AccountPollingProperties.DeviceAccountingSettings) != 0)
                                {
                                    try
                                    {
                                        logger.DebugFormat("AccountInfoPolling.PollingManager.DoPolling. Start save device accounting settings for {0} to database.", accessHandle.ConnInfo.ModelName);
                                        AccountUtilites.AddLogForAccountsDeviceValue(accountSettings);
                                        // Counts and limits are stored as read; the mode and type
                                        // enums are stored as their int values.
                                        deviceEntry.Properties.Add("NUMBER_ACCOUNTS", accountSettings.AccountsNum);
                                        deviceEntry.Properties.Add("LIMIT_COUNTER_UNIT", accountSettings.CountLimit_Base);
                                        deviceEntry.Properties.Add("LIMITCOUNTER_MAX", accountSettings.CountLimit_Max);
                                        deviceEntry.Properties.Add("ACCOUNT_MODE_MAIN", (int)accountSettings.AccountModeMain);
                                        deviceEntry.Properties.Add("ACCOUNT_MODE", (int)accountSettings.AccountMode);
                                        deviceEntry.Properties.Add("MANAGEMENT_TYPE", (int)accountSettings.ManagementType);

                                        // ErrorReport becomes two flags, ERROR_REPORT and
                                        // LIMIT_REPORT, and for two of its values LIMIT_REPORT
                                        // depends on isMFPModel. For example, notifyAll gives 1
                                        // and 1 on a TP MFP but 1 and 0 otherwise, while notifyMFP
                                        // gives 0 and 0 on a TP MFP but 0 and 1 otherwise. An
                                        // unknown value stores -1 in both.
                                        switch (accountSettings.ErrorReport)
                                        {
                                            case errorReports.notifyNone:
                                                deviceEntry.Properties.Add("ERROR_REPORT", 0);
                                                deviceEntry.Properties.Add("LIMIT_REPORT", 0);
                                                break;
                                            case errorReports.notifyAll:
                                                deviceEntry.Properties.Add("ERROR_REPORT", 1);
                                                deviceEntry.Properties.Add("LIMIT_REPORT", isMFPModel ? (1) : 0);
                                                break;
                                            case errorReports.notifyMFP:
                                                deviceEntry.Properties.Add("ERROR_REPORT", 0);
                                                deviceEntry.Properties.Add("LIMIT_REPORT", isMFPModel ? (0) : 1);
                                                break;
                                            case errorReports.notifyMFPAndPrinter:
                                                deviceEntry.Properties.Add("ERROR_REPORT", 1);
                                                deviceEntry.Properties.Add("LIMIT_REPORT", 1);
                                                break;
                                            default:
                                                deviceEntry.Properties.Add("LIMIT_REPORT", -1);
                                                deviceEntry.Properties.Add("ERROR_REPORT", -1);
                                                break;
                                        }

                                        // ErrorCancel becomes JOB_ERROR and JOB_LIMMIT. The All
                                        // variants set JOB_ERROR to 1, the MFP variants set it to
                                        // 1 only when isMFPModel, and the suffix sets JOB_LIMMIT
                                        // to 0 for none, 1 for CopyOnLimit and 2 for AllOnLimit.
                                        // For example, printlMFP_AllOnLimit on a non-MFP model
                                        // stores 0 and 2; an unknown value stores -1 and -1.
                                        switch (accountSettings.ErrorCancel)
                                        {
                                            case errorCancels.printlMFP:
                                                deviceEntry.Properties.Add("JOB_ERROR", isMFPModel ? (1) : 0);
                                                deviceEntry.Properties.Add("JOB_LIMMIT", 0);
                                                break;
                                            case errorCancels.printlAll:
                                                deviceEntry.Properties.Add("JOB_ERROR", 1);
                                                deviceEntry.Properties.Add("JOB_LIMMIT", 0);
                                                break;
                                            case errorCancels.printlMFP_CopyOnLimit:
                                                deviceEntry.Properties.Add("JOB_ERROR", isMFPModel ? (1) : 0);
                                                deviceEntry.Properties.Add("JOB_LIMMIT", 1);
                                                break;
                                            case errorCancels.printlALL_CopyOnLimit:
                                                deviceEntry.Properties.Add("JOB_ERROR", 1);
                                                deviceEntry.Properties.Add("JOB_LIMMIT", 1);
                                                break;
                                            case errorCancels.printlMFP_AllOnLimit:
                                                deviceEntry.Properties.Add("JOB_ERROR", isMFPModel ? (1) : 0);
                                                deviceEntry.Properties.Add("JOB_LIMMIT", 2);
                                                break;
                                            case errorCancels.printlALL_AllOnLimit:
                                                deviceEntry.Properties.Add("JOB_ERROR", 1);
                                                deviceEntry.Properties.Add("JOB_LIMMIT", 2);
                                                break;
                                            default:
                                                deviceEntry.Properties.Add("JOB_ERROR", -1);
                                                deviceEntry.Properties.Add("JOB_LIMMIT", -1);
                                                break;
                                        }

                                        deviceEntry.Properties.Add("PRINT_PERMITTION", (int)accountSettings.PrintPermittion);
                                        // COPY_COUNTER holds BalancePattern as an int, the same
                                        // value that decides isTotal.
                                        deviceEntry.Properties.Add("COPY_COUNTER", (int)accountSettings.BalancePattern);

                                        // Paper slots: one ACC_MEDIA child per MediaSize entry,
                                        // with a 1-based MEDIA_ID, stopping at the first null
                                        // size. MediaType is read with the same index, so it must
                                        // hold at least as many entries as the sizes read;
                                        // otherwise the index error ends this block as
                                        // UNEXPECTED_RESPONSE.
                                        if (accountSettings.MediaSize != null && accountSettings.MediaType != null)
                                        {
                                            for (int i = 0; i < accountSettings.MediaSize.Count; i++)
                                            {
                                                if (accountSettings.MediaSize[i] == null) break;
                                                ObjectE mediaEntry = new ObjectE(deviceID, (i + 1).ToString());
                                                mediaEntry.Properties.Add("MEDIA_ID", (i + 1).ToString());
                                                string paperSize = accountSettings.MediaSize[i];
                                                mediaEntry.Properties.Add("PAPER_SIZE", paperSize);
                                                string paperType = accountSettings.MediaType[i];
                                                mediaEntry.Properties.Add("MEDIA_TYPE", paperType);
                                                mediaEntry.TableName = "ACC_MEDIA";
                                                deviceEntry.InnerObjects.Add(mediaEntry);
                                            }
                                        }
                                        // Clears the device's stored media list at once. The new
                                        // ACC_MEDIA_LIST children built below are written only by
                                        // the final insert, which runs only if the whole run
                                        // succeeds and is not canceled.
                                        AccountInfoMemoryDB.DeleteDeviceMediaList(deviceID);

                                        if (accountSettings.MediaSizeList != null)
                                        {
                                            for (int i = 0; i < accountSettings.MediaSizeList.Count; i++)
                                            {
                                                // Paper size names get IDs from 100 upward in list
                                                // order; for example, the third name gets 102.
                                                ObjectE mediaEntry = new ObjectE(deviceID, 100 + i, accountSettings.MediaSizeList[i]);
                                                mediaEntry.Properties.Add("MEDIA_TYPE", 100 + i);
                                                mediaEntry.Properties.Add("MEDIA_NAME", accountSettings.MediaSizeList[i]);
                                                mediaEntry.TableName = "ACC_MEDIA_LIST";
                                                deviceEntry.InnerObjects.Add(mediaEntry);
                                            }
                                        }

                                        if (accountSettings.MediaTypeList != null)
                                        {
                                            // Paper type names get IDs from 200 upward. When
                                            // Japan_Metric is set, entries named ROUGH in any case
                                            // are skipped, and the following IDs close the gap:
                                            // for [Plain, Rough, Thick], Plain gets 200 and Thick
                                            // gets 201 (i of 2 minus rough_count of 1).
                                            int rough_count = 0;
                                            for (int i = 0; i < accountSettings.MediaTypeList.Count; i++)
                                            {
                                                if (accountSettings.MediaTypeList[i].ToUpper() == "ROUGH" && accountSettings.Japan_Metric)
                                                {
                                                    rough_count++;
                                                    continue;
                                                }
                                                ObjectE mediaEntry = new ObjectE(deviceID, 200 + i - rough_count, accountSettings.MediaTypeList[i]);
                                                mediaEntry.Properties.Add("MEDIA_TYPE", 200 + i - rough_count);
                                                mediaEntry.Properties.Add("MEDIA_NAME", accountSettings.MediaTypeList[i]);
                                                mediaEntry.TableName = "ACC_MEDIA_LIST";
                                                deviceEntry.InnerObjects.Add(mediaEntry);
                                            }
                                        }
                                        // The device entry's table is set to ACC_DEVICE here, and
                                        // again by each SaveAccount call.
                                        deviceEntry.TableName = "ACC_DEVICE";
                                        logger.DebugFormat("AccountInfoPolling.PollingManager.DoPolling. End save device accounting settings for {0} to database.", accessHandle.ConnInfo.ModelName);
                                    }
                                    catch (Exception e)
                                    {
                                        if (AccountPolling.logger.IsErrorEnabled)
                                        {
                                            AccountPolling.logger.Error("PollingManager.DoPolling().", e);
                                        }
                                        throw new Exception("UNEXPECTED_RESPONSE");
                                    }
                                }
                            }
                            else
                            {
                                // Missing settings fail the settings phase even when only the
                                // account list was requested, so nothing is written in that run.
                                throw new Exception("UNEXPECTED_RESPONSE");
                            }
                        }
                        catch (Exception e)
                        {
                            // Logs the settings failure; the account list phase below still runs.
                            AccountPolling.logger.Error("PollingManager.DoPolling().", e);
                            result.Result = false;
                            result.Reason = AccountUtilites.GetLocalized("UNEXPECTED_RESPONSE");
                        }

                        // Second phase, the account list, run only with the AccountList flag. An
                        // exception here sets Result to false, with the controller's localized
                        // message or UNEXPECTED_RESPONSE as the reason.
                        try
                        {
                            if (isCanceled)
                            {
                                try { accountController.LockSecurity(); } catch { }
                                return null;
                            }
                            
                            if ((properties & AccountPolling.AccountPollingProperties.AccountList) != 0)
                            {
                                // The progress denominator is the account count plus one. For
                                // example, 49 accounts give 50, and after results totaling 25
                                // accounts the progress is (25 / 50) * 100 = 50. Values of 100 or
                                // more are capped at 99, which leaves 100 for the finally block on
                                // success.
                                int totalAccountsCount = accountController.GetAccountCount() + 1;
                                int returnedAccountCount = 0;
                                // Adds up ACCOUNT_CONTROLLER_RESULT events for this device while
                                // GetAccountList runs and sends the progress through
                                // PollingExecutiveContext; events that arrive after a cancel, or
                                // for other devices, are ignored.
                                GlobalEventHandler handler = delegate(object senderE, GlobalEventArgs e)
                                {
                                    AccountsControllerResult response = e["ACCOUNT_CONTROLLER_RESULT"] as AccountsControllerResult;
                                    if ((response != null) && (!isCanceled) && ((response.DeviceID).Equals(deviceID)))
                                    {
                                        returnedAccountCount += response.Count;
                                        int progress = (int)(((double)returnedAccountCount / totalAccountsCount) * 100);
                                        if (progress >= 100) progress = 99;
                                        result.Progress = progress;
                                        PollingExecutiveContext.Instance.FireProgressEvent(result);
                                    }
                                };
                                // The handler is removed in a finally block, so it does not
                                // outlive GetAccountList even if that call throws.
                                eventManager.AddHandler("ACCOUNT_CONTROLLER_RESULT", handler);
                                AccountsListValue accountInfo;
                                try
                                {
                                    accountInfo = accountController.GetAccountList();
                                }
                                finally
                                {
                                    eventManager.RemoveHandler("ACCOUNT_CONTROLLER_RESULT", handler);
                                }
                                // A null account list fails the account phase with
                                // UNEXPECTED_RESPONSE.
                                if (accountInfo == null)
                                {
                                    throw new Exception("UNEXPECTED_RESPONSE");
                                }

                                if (isCanceled)
                                {
                                    try { accountController.LockSecurity(); } catch { }
                                    return null;
                                }

                                // Current database accounts for the device, compared below with
                                // the device's list so that accounts the device no longer has are
                                // removed.
                                AccountingDevice deviceAccountInfo = AccountInfoMemoryDB.GetDeviceAccountObject(deviceID, false, false);
                                List<Fenvevo.Account.Data.AccountInfoData.Account> dataBaseAccounts = deviceAccountInfo.AccountsCounters;

                                AccountUtilites.Logger.Debug("DoPolling(): Point №0 before write to DB. isCanceled: " + isCanceled.ToString());
                                // Pauses one second and then checks isCanceled again, so a cancel
                                // that arrives during that second stops the run before any
                                // database rows are deleted.
                                Thread.Sleep(TimeSpan.FromSeconds(1));
                                AccountUtilites.Logger.Debug("DoPolling(): Point №1 before write to DB. isCanceled: " + isCanceled.ToString());
                                if (isCanceled)
                                {
                                    try { accountController.LockSecurity(); } catch { }
                                    return null;
                                }

                                // DeleteAccounts changes the database at once; unlike the insert
                                // at the end, it is not held back when the settings phase failed.
                                this.DeleteAccounts(deviceID, accountInfo, dataBaseAccounts);

                                // A cancel in the middle of the list stops adding accounts; the
                                // write below is then skipped, so a partial list is not stored.
                                foreach (AccountsValue value in accountInfo)
                                {
                                    if (isCanceled) break;
                                    this.SaveAccount(deviceEntry, value, isTotal, modelInfo);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            AccountPolling.logger.Error("PollingManager.DoPolling().", e);
                            result.Result = false;
                            if (e is AccountControllerException)
                            {
                                result.Reason = AccountUtilites.GetLocalized(e.Message);
                            }
                            else
                            {
                                result.Reason = AccountUtilites.GetLocalized("UNEXPECTED_RESPONSE");
                            }
                        }

                        AccountUtilites.Logger.Debug("DoPolling(): Point №2 before write to DB. isCanceled: " + isCanceled.ToString());
                        // Times only the insert. The write itself needs the run to be neither
                        // canceled nor failed, so a failure in either phase discards all the
                        // collected settings and accounts.
                        DateTime startWriteTime = DateTime.Now;
                        if (!isCanceled && result.Result)
                        {
                            AccountInfoMemoryDB.InsertUpdateAccountingEntry(deviceID, deviceEntry, true);
                        }
                        // Elapsed ticks are wrapped in a DateTime so that Minute, Second and
                        // Millisecond give the parts of the duration; whole hours are not shown.
                        DateTime diff = new DateTime(DateTime.Now.Ticks - startWriteTime.Ticks);
                        logger.Debug(String.Format("PollingManager.DoPolling: Save to DB time {0}:{1}:{2}", diff.Minute, diff.Second, diff.Millisecond));
                    }
                    else
                    {
                        // An unlock failure ends the run without LockSecurity; the returned text
                        // goes to the dropped return value, while Finishid gets the localized
                        // reason.
                        if (AccountPolling.logger.IsErrorEnabled)
                        {
                            AccountPolling.logger.Error("PollingManager.DoPolling(). Cannot Unlock account table.");
                        }
                        result.Result = false;
                        result.Reason = AccountUtilites.GetLocalized("UNEXPECTED_RESPONSE");
                        return "PollingManager.HandleThreadPoolCallback(). Cannot Unlock account table.";
                    }

                    // Normal end of both phases: the device is locked again, ignoring errors,
                    // whether or not the phases succeeded.
                    try
                    {
                        accountController.LockSecurity();
                    }
                    catch
                    { }
                }
                else
                {
                    // No controller: the run fails with UNEXPECTED_RESPONSE.
                    if (AccountPolling.logger.IsErrorEnabled)
                    {
                        AccountPolling.logger.Error("PollingManager.DoPolling(). Cannot get account controller.");
                    }
                    result.Result = false;
                    result.Reason = AccountUtilites.GetLocalized("UNEXPECTED_RESPONSE");
                    return "PollingManager.DoPolling(). Cannot get account controller.";
                }
            }
            catch (Exception e)
            {
                // Catches failures of access, controller creation and anything rethrown above.
                // Timeout and connection errors are marked IsTimeout and given the connection
                // failure text.
                result.Reason = AccountUtilites.GetLocalized("UNEXPECTED_RESPONSE");
                if (e is DeviceControllerTimeoutException || e is ConnectException)
                {
                    result.IsTimeout = true;
                    result.Reason = AccountUtilites.GetLocalized("deviceStatusErrorConnectionFailed");
                }
                result.Result = false;
                if (AccountPolling.logger.IsErrorEnabled)
                {
                    AccountPolling.logger.Error("PollingManager.DoPolling().", e);
                }

                // The exception message becomes the return value, which StartPolling drops.
                return e.Message;
            }
            finally
            {
                // Runs on every exit from the main try, including the early returns: it removes
                // the cancel handler, sets Progress to 100 on success and hands the result to
                // Finishid.
                eventManager.RemoveHandler(PollingManager.ACCOUNT_POLLING_DEVICE_CANCEL, ha);
                if (result.Result)
                {
                    result.Progress = 100;
                }                
                PollingExecutiveContext.Instance.Finishid(result, properties);
            }
            
            return null;
        }

        #endregion
        
        
        #region Common method

        /// <summary>
        /// Status of one counter. Only an enabled limit is checked, and any other restriction value
        /// gives NoLimit. For example, with limit 1000 and warningLevel 0.8, a count of 1000 or
        /// more gives CounterLimitExceeded, 800 to 999 gives WarningLevelExceeded, and below 800
        /// gives Normal.
        /// </summary>
        private int GetCounterStatus(int counter, int counterLimit,
            balanceLimits restriction, decimal warningLevel)
        {
            if (restriction == balanceLimits.enable)
            {
                if (counter >= counterLimit)
                {
                    return (int)AccountsValue.Status.CounterLimitExceeded;
                }
                if (counter >= Math.Floor(counterLimit * warningLevel))
                {
                    return (int)AccountsValue.Status.WarningLevelExceeded;
                }
                return (int)AccountsValue.Status.Normal;
            }
            return (int)AccountsValue.Status.NoLimit;
        }

        /// <summary>
        /// Combines the statuses of eleven counters with bitwise OR, each checked against its limit
        /// item and restriction. The warning level is read from the default polling record on every
        /// call, so SaveAccount reads the PropertyService once per account.
        /// </summary>
        public int GetAccountStatus(string deviceId, AccountsValue account)
        {
            int status = 0;
            AccountPollingRecord record = Instance.GetDefaulAccountPollingRecord();
            // The decimal arguments are (lo, mid, hi, negative, scale): 10 with scale 1 is 1.0, 6
            // is 0.6 and 8 is 0.8. With the 1.0 fallback the warning threshold equals the limit,
            // and because the limit test comes first, WarningLevelExceeded is never returned.
            decimal warningLevel = new decimal(10, 0, 0, false, 1);
            if (record.WarningLevel == AccountPollingRecord.WarningLevels.Warm60)
            {
                warningLevel = new decimal(6, 0, 0, false, 1);
            }
            else if (record.WarningLevel == AccountPollingRecord.WarningLevels.Warm80)
            {
                warningLevel = new decimal(8, 0, 0, false, 1);
            }
            else
            {
                logger.Debug("AccountInfoPolling.PollingManager.UpdateAccountStatus  (1)  Incorrect Warning Level for device deviceID = " + deviceId);
            }

            // If either balance object is missing or of another type, no counter is checked and
            // the status stays 0.
            AccountsBalanceItemValue balanceItem = account.BalItemValue as AccountsBalanceItemValue;
            AccountsBalanceLimitValue balanceLimit = account.BalLimitValue as AccountsBalanceLimitValue;
            if (null != balanceItem && null != balanceLimit)
            {
                status = status | GetCounterStatus(
                    account.Count_PrinterTotal, balanceItem.BalItem_PrinterTotal,
                    balanceLimit.BalLim_PrinterTotal, warningLevel);
                status = status | GetCounterStatus(
                    account.Count_TotalPrint, balanceItem.BalItem_TotalPrint,
                    balanceLimit.BalLim_TotalPrint, warningLevel);
                status = status | GetCounterStatus(
                    account.Count_PrinterFullColor, balanceItem.BalItem_PrinterColor,
                    balanceLimit.BalLim_PrinterFullColor, warningLevel);
                status = status | GetCounterStatus(
                    account.Count_TotalFullColorPrint, balanceItem.BalItem_TotalFullColorPrint,
                    balanceLimit.BalLim_TotalFullColorPrint, warningLevel);
                status = status | GetCounterStatus(
                    account.Count_TotalMonoColorPrint, balanceItem.BalItem_TotalMonoColorPrint,
                    balanceLimit.BalLim_TotalMonoColorPrint, warningLevel);
                status = status | GetCounterStatus(
                    account.Count_CopyTotal, balanceItem.BalItem_CopyTotal,
                    balanceLimit.BalLim_CopyTotal, warningLevel);
                status = status | GetCounterStatus(
                    account.Count_CopyFullColor, balanceItem.BalItem_CopyFullColor,
                    balanceLimit.BalLim_CopyFullColor, warningLevel);
                status = status | GetCounterStatus(
                    account.Count_CopyMonoColor, balanceItem.BalItem_CopyMonoColor,
                    balanceLimit.BalLim_CopyMonoColor, warningLevel);
                status = status | GetCounterStatus(
                    account.Count_ScanTotal, balanceItem.BalItem_ScanTotal,
                    balanceLimit.BalLim_ScanTotal, warningLevel);
                status = status | GetCounterStatus(
                    account.Count_ScanOther, balanceItem.BalItem_ScanOther,
                    balanceLimit.BalLim_ScanOther, warningLevel);
                status = status | GetCounterStatus(
                    account.Count_FaxSend, balanceItem.BalItem_FaxSend,
                    balanceLimit.BalLim_FaxSend, warningLevel);
            }

            return status;
        }

        /// <summary>
        /// Remove account from database that isn't exist into controller
        /// </summary>
        /// <param name="deviceId">Device unical id</param>
        /// <param name="existList">List of accounts that has exist into controller</param>
        /// <param name="dataBaseAccounts">List of accounts that has exist into database</param>
        private void DeleteAccounts(string deviceId, AccountsListValue existList, IEnumerable<Fenvevo.Account.Data.AccountInfoData.Account> dataBaseAccounts)
        {
            // Collects the IDs of database accounts that have no account with an equal ID in the
            // device's list, using an exact, case-sensitive string comparison; the nested loops
            // compare each database account with each device account.
            List<string> deleteIdList = new List<string>();
            foreach (Fenvevo.Account.Data.AccountInfoData.Account dbAccount in dataBaseAccounts)
            {
                bool isExist = false;
                foreach (AccountsValue existValue in existList)
                {
                    if (existValue.AccountID == dbAccount.AccountID)
                    {
                        isExist = true;
                        break;
                    }
                }

                if (!isExist)
                {
                    deleteIdList.Add(dbAccount.AccountID);
                }
            }

            // The database is only called when there is something to delete.
            if (deleteIdList.Count != 0)
            {
                AccountInfoMemoryDB.DeleteAccounts(deviceId, deleteIdList);
            }
        }

        /// <summary>
        /// Add/Updates the object data in the RecordSet
        /// </summary>
        /// <param name="entry">Instance of ObjectE inner class.</param>
        /// <param name="value">Instance of AccountsValue class which contain account information.</param>
        private void SaveAccount(ObjectE entry, AccountsValue value, bool isTotal, AccountModel model)
        {
            // A null entry or value is skipped, and nothing is added.
            if ((null == entry) || (null == value))
            {
                return;
            }

            // Normalizes any casing of OTHER to "Other" on the passed value itself, so later
            // checks and the stored ACCOUNT_ID use that spelling.
            if (value.AccountID.ToUpper() == "OTHER")
            {
                value.AccountID = "Other";
            }
            
            bool isMFPModel = false;
            bool isTP = false;
            // The device ID is the first ID of the root entry, which the callers create with new
            // ObjectE(deviceId).
            string deviceId = ((List<object>)entry.IDs)[0] as string;
            // With no model both flags stay false, so separate copy and printer counters are
            // stored and the TP limit substitution is skipped.
            if (null != model)
            {
                isMFPModel = model.IsMFP;
                isTP = model.DeviceGeneration == AccountModel.DeviceGenerations.TP;
            }

            #region Get account status

            // Status is computed before the TP substitution below, so it sees the raw -1 items;
            // those items belong to disabled limits, and GetCounterStatus returns NoLimit for any
            // restriction other than enable.
            int accountStatus = Instance.GetAccountStatus(deviceId, value);

            #endregion

            #region COUNTERS

            // Counters row keyed by device ID and account ID.
            ObjectE entryCounters = new ObjectE(deviceId, value.AccountID);

            logger.DebugFormat("AccountInfoPolling.PollingManager.SaveAccount. Start save account to database.");
            logger.DebugFormat("AccountInfoPolling.PollingManager.SaveAccount: Is Copy counter settings total - {0}", isTotal);
            logger.DebugFormat("AccountInfoPolling.PollingManager.SaveAccount: Is MFP device  - {0}", isMFPModel);

            AccountUtilites.AddLogForAccountsValue(deviceId, value);
            entryCounters.Properties.Add("ACCOUNT_ID", value.AccountID);
            entryCounters.Properties.Add("ACCOUNT_STATUS_INT", accountStatus);
            // ACCOUNT_STATUS_INT keeps the numeric combination, and ACCOUNT_STATUS keeps its text
            // form from AccountInfoDBConstant.
            string accountStatusString = AccountInfoDBConstant.GetAccountStatusByInt(accountStatus);
            entryCounters.Properties.Add("ACCOUNT_STATUS", accountStatusString);
            // Models with Caption take the names from the device and fall back to the account ID
            // when a name is empty; in this branch Other gets an empty sub-name.
            if (null != model && model.Caption)
            {
                if (string.IsNullOrEmpty(value.AccountName))
                {
                    entryCounters.Properties.Add("ACCOUNT_NAME", value.AccountID);
                }
                else
                {
                    entryCounters.Properties.Add("ACCOUNT_NAME", value.AccountName);
                }
                if (value.AccountID == "Other")
                {
                    entryCounters.Properties.Add("ACCOUNT_SUBNAME", string.Empty);
                }
                else
                {
                    if (string.IsNullOrEmpty(value.AccountSubName))
                    {
                        entryCounters.Properties.Add("ACCOUNT_SUBNAME", value.AccountID);
                    }
                    else
                    {
                        entryCounters.Properties.Add("ACCOUNT_SUBNAME", value.AccountSubName);
                    }
                }
            }
            else
            {
                // Without Caption, names already stored in the database are kept. An account not
                // yet stored gets its ID as name and sub-name, or an empty sub-name if it is
                // Other.
                Fenvevo.Account.Data.AccountInfoData.Account account = AccountInfoMemoryDB.GetAccountObject(deviceId, value.AccountID);
                if (account != null && account.AccountID != null)
                {
                    entryCounters.Properties.Add("ACCOUNT_NAME", account.AccountName);
                    entryCounters.Properties.Add("ACCOUNT_SUBNAME", account.AccountSubName);
                }
                else
                {
                    entryCounters.Properties.Add("ACCOUNT_NAME", value.AccountID);
                    if (value.AccountID == "Other")
                    {
                        entryCounters.Properties.Add("ACCOUNT_SUBNAME", string.Empty);
                    }
                    else
                    {
                        entryCounters.Properties.Add("ACCOUNT_SUBNAME", value.AccountID);
                    }
                }
            }

            // With the total balance pattern on an MFP, the copy columns are stored as -1 and the
            // print columns take the combined Total counters. Otherwise copy and printer counters
            // are stored separately and PRINT_SINGLECOLOR is -1. The copy level columns are added
            // only in the second case.
            if (isTotal && isMFPModel)
            {
                entryCounters.Properties.Add("COPY_TOTAL", -1);
                entryCounters.Properties.Add("COPY_FULLCOLOR", -1);
                entryCounters.Properties.Add("COPY_MONOCOLOR", -1);
                entryCounters.Properties.Add("COPY_SINGLECOLOR", -1);

                entryCounters.Properties.Add("PRINT_TOTAL", value.Count_TotalPrint);
                entryCounters.Properties.Add("PRINT_FULLCOLOR", value.Count_TotalFullColorPrint);
                entryCounters.Properties.Add("PRINT_MONOCOLOR", value.Count_TotalBlackWhite);
                entryCounters.Properties.Add("PRINT_SINGLECOLOR", value.Count_TotalMonoColorPrint);
                entryCounters.Properties.Add("PRINT_FULLCOLOR_LEVEL1", value.Count_TotalFullColor1);
                entryCounters.Properties.Add("PRINT_FULLCOLOR_LEVEL2", value.Count_TotalFullColor2);
                entryCounters.Properties.Add("PRINT_FULLCOLOR_LEVEL3", value.Count_TotalFullColor3);
            }
            else
            {
                entryCounters.Properties.Add("COPY_TOTAL", value.Count_CopyTotal);
                entryCounters.Properties.Add("COPY_FULLCOLOR", value.Count_CopyFullColor);
                entryCounters.Properties.Add("COPY_MONOCOLOR", value.Count_CopyBlackWhite);
                entryCounters.Properties.Add("COPY_SINGLECOLOR", value.Count_CopyMonoColor);
                entryCounters.Properties.Add("COPY_FULLCOLOR_LEVEL1", value.Count_CopyFullColor1);
                entryCounters.Properties.Add("COPY_FULLCOLOR_LEVEL2", value.Count_CopyFullColor2);
                entryCounters.Properties.Add("COPY_FULLCOLOR_LEVEL3", value.Count_CopyFullColor3);

                entryCounters.Properties.Add("PRINT_TOTAL", value.Count_PrinterTotal);
                entryCounters.Properties.Add("PRINT_FULLCOLOR", value.Count_PrinterFullColor);
                entryCounters.Properties.Add("PRINT_MONOCOLOR", value.Count_PrinterBlackWhite);
                entryCounters.Properties.Add("PRINT_FULLCOLOR_LEVEL1", value.Count_PrinterFullColor1);
                entryCounters.Properties.Add("PRINT_FULLCOLOR_LEVEL2", value.Count_PrinterFullColor2);
                entryCounters.Properties.Add("PRINT_FULLCOLOR_LEVEL3", value.Count_PrinterFullColor3);
                entryCounters.Properties.Add("PRINT_SINGLECOLOR", -1);
            }
            // Scan, fax, N-up, duplex and paper source counters are stored the same way in both
            // cases.
            entryCounters.Properties.Add("SCAN_COPY", value.Count_ScanCopy);
            entryCounters.Properties.Add("SCAN_FAX", value.Count_ScanFax);
            entryCounters.Properties.Add("SCAN_OTHER", value.Count_ScanOther);
            entryCounters.Properties.Add("SCAN_TOTAL", value.Count_ScanTotal);
            entryCounters.Properties.Add("FAX_RECEIVE", value.Count_FaxReceivePrint);
            entryCounters.Properties.Add("FAX_TRANSMISSION_PAGES", value.Count_FaxSend);
            entryCounters.Properties.Add("FAX_TRANSMISSION_TIME", value.FaxSendTime);
            entryCounters.Properties.Add("COMBINE_4_IN_1", value.Count_NupFourInOne);
            entryCounters.Properties.Add("COMBINE_2_IN_1", value.Count_NupTwoInOne);
            entryCounters.Properties.Add("COMBINE_NONE", value.Count_NupNone);
            entryCounters.Properties.Add("DUPLEX_2_SIDED", value.Count_Duplex);
            entryCounters.Properties.Add("DUPLEX_1_SIDED", value.Count_Simplex);
            entryCounters.Properties.Add("PS_1", value.Count_Media1);
            entryCounters.Properties.Add("PS_2", value.Count_Media2);
            entryCounters.Properties.Add("PS_3", value.Count_Media3);
            entryCounters.Properties.Add("PS_4", value.Count_Media4);
            entryCounters.Properties.Add("PS_5", value.Count_Media5);
            entryCounters.Properties.Add("PS_OTHER", value.Count_MediaOther);

            // Local time of this save.
            entryCounters.Properties.Add("UPDATED", DateTime.Now);

            entryCounters.TableName = "ACC_COUNTERS";
            // The counters row becomes a child of the device entry and is written with it by the
            // caller's InsertUpdateAccountingEntry.
            entry.InnerObjects.Add(entryCounters);

            #endregion

            #region RESTRICTIONS

            // Restrictions are stored only when the account carries both balance items and balance
            // limits.
            if (null != value.BalItemValue && null != value.BalLimitValue)
            {
                // On TP models, a disabled limit whose item is -1 gets the item 999999, set on the
                // passed value itself; this is done for each of the eleven limit pairs, and
                // enabled limits and other items are left unchanged.
                if (isTP)
                {
                    if (value.BalLimitValue.BalLim_CopyFullColor == balanceLimits.disenable
                        && value.BalItemValue.BalItem_CopyFullColor == -1)
                    {
                        value.BalItemValue.BalItem_CopyFullColor = 999999;
                    }
                    if (value.BalLimitValue.BalLim_CopyMonoColor == balanceLimits.disenable
                        && value.BalItemValue.BalItem_CopyMonoColor == -1)
                    {
                        value.BalItemValue.BalItem_CopyMonoColor = 999999;
                    }
                    if (value.BalLimitValue.BalLim_CopyTotal == balanceLimits.disenable
                        && value.BalItemValue.BalItem_CopyTotal == -1)
                    {
                        value.BalItemValue.BalItem_CopyTotal = 999999;
                    }
                    if (value.BalLimitValue.BalLim_FaxSend == balanceLimits.disenable
                        && value.BalItemValue.BalItem_FaxSend == -1)
                    {
                        value.BalItemValue.BalItem_FaxSend = 999999;
                    }
                    if (value.BalLimitValue.BalLim_PrinterFullColor == balanceLimits.disenable
                        && value.BalItemValue.BalItem_PrinterColor == -1)
                    {
                        value.BalItemValue.BalItem_PrinterColor = 999999;
                    }
                    if (value.BalLimitValue.BalLim_PrinterTotal == balanceLimits.disenable
                        && value.BalItemValue.BalItem_PrinterTotal == -1)
                    {
                        value.BalItemValue.BalItem_PrinterTotal = 999999;
                    }
                    if (value.BalLimitValue.BalLim_ScanOther == balanceLimits.disenable
                        && value.BalItemValue.BalItem_ScanOther == -1)
                    {
                        value.BalItemValue.BalItem_ScanOther = 999999;
                    }
                    if (value.BalLimitValue.BalLim_ScanTotal == balanceLimits.disenable
                        && value.BalItemValue.BalItem_ScanTotal == -1)
                    {
                        value.BalItemValue.BalItem_ScanTotal = 999999;
                    }
                    if (value.BalLimitValue.BalLim_TotalFullColorPrint == balanceLimits.disenable
                        && value.BalItemValue.BalItem_TotalFullColorPrint == -1)
                    {
                        value.BalItemValue.BalItem_TotalFullColorPrint = 999999;
                    }
                    if (value.BalLimitValue.BalLim_TotalMonoColorPrint == balanceLimits.disenable
                        && value.BalItemValue.BalItem_TotalMonoColorPrint == -1)
                    {
                        value.BalItemValue.BalItem_TotalMonoColorPrint = 999999;
                    }
                    if (value.BalLimitValue.BalLim_TotalPrint == balanceLimits.disenable
                        && value.BalItemValue.BalItem_TotalPrint == -1)
                    {
                        value.BalItemValue.BalItem_TotalPrint = 999999;
                    }
                }
                // Restrictions row, keyed by device ID and account ID like the counters row.
                ObjectE entryRestricts = new ObjectE(deviceId, value.AccountID);
                // Each restriction is text made of the limit as an int followed by the item in
                // parentheses; for example, a limit that casts to 1 with item 500 gives "1(500)".
                // Columns that do not apply to the chosen counter layout hold "-1(-1)", matching
                // the -1 counters above.
                if (isTotal && isMFPModel)
                {
                    entryRestricts.Properties.Add("PRINT_TOTAL_R", 
                        ((int)value.BalLimitValue.BalLim_TotalPrint).ToString() 
                        + "(" + value.BalItemValue.BalItem_TotalPrint.ToString() + ")");
                    entryRestricts.Properties.Add("PRINT_FULLCOLOR_R", 
                        ((int)value.BalLimitValue.BalLim_TotalFullColorPrint).ToString() 
                        + "(" + value.BalItemValue.BalItem_TotalFullColorPrint.ToString() + ")");
                    entryRestricts.Properties.Add("PRINT_SINGLECOLOR_R", 
                        ((int)value.BalLimitValue.BalLim_TotalMonoColorPrint).ToString() 
                        + "(" + value.BalItemValue.BalItem_TotalMonoColorPrint.ToString() + ")");
                    entryRestricts.Properties.Add("COPY_TOTAL_R", "-1(-1)");
                    entryRestricts.Properties.Add("COPY_FULLCOLOR_R", "-1(-1)");
                    entryRestricts.Properties.Add("COPY_SINGLECOLOR_R", "-1(-1)");
                }
                else
                {
                    entryRestricts.Properties.Add("PRINT_TOTAL_R", 
                        ((int)value.BalLimitValue.BalLim_PrinterTotal).ToString() 
                        + "(" + value.BalItemValue.BalItem_PrinterTotal.ToString() + ")");
                    entryRestricts.Properties.Add("PRINT_FULLCOLOR_R", 
                        ((int)value.BalLimitValue.BalLim_PrinterFullColor).ToString() 
                        + "(" + value.BalItemValue.BalItem_PrinterColor.ToString() + ")");
                    entryRestricts.Properties.Add("PRINT_SINGLECOLOR_R", "-1(-1)");
                    entryRestricts.Properties.Add("COPY_TOTAL_R", 
                        ((int)value.BalLimitValue.BalLim_CopyTotal).ToString() 
                        + "(" + value.BalItemValue.BalItem_CopyTotal.ToString() + ")");
                    entryRestricts.Properties.Add("COPY_FULLCOLOR_R", 
                        ((int)value.BalLimitValue.BalLim_CopyFullColor).ToString() 
                        + "(" + value.BalItemValue.BalItem_CopyFullColor.ToString() + ")");
                    entryRestricts.Properties.Add("COPY_SINGLECOLOR_R", 
                        ((int)value.BalLimitValue.BalLim_CopyMonoColor).ToString() 
                        + "(" + value.BalItemValue.BalItem_CopyMonoColor.ToString() + ")");
                }
                entryRestricts.Properties.Add("SCAN_TOTAL_R", 
                    ((int)value.BalLimitValue.BalLim_ScanTotal).ToString() 
                    + "(" + value.BalItemValue.BalItem_ScanTotal.ToString() + ")");
                entryRestricts.Properties.Add("SCAN_OTHER_R", 
                    ((int)value.BalLimitValue.BalLim_ScanOther).ToString() 
                    + "(" + value.BalItemValue.BalItem_ScanOther.ToString() + ")");
                entryRestricts.Properties.Add("FAX_TRANSMISSION_R", 
                    ((int)value.BalLimitValue.BalLim_FaxSend).ToString() 
                    + "(" + value.BalItemValue.BalItem_FaxSend.ToString() + ")");
                // The fax port restriction is stored as its int value alone, without an item.
                entryRestricts.Properties.Add("FAX_TRANSMISSION_PORT_R", ((int)value.FaxPortRestriction).ToString());

                entryRestricts.TableName = "ACC_RESTRICTIONS";
                entry.InnerObjects.Add(entryRestricts);
            }
            
            #endregion

            // Marks the root entry as an ACC_DEVICE row, even when the settings block in DoPolling
            // did not run.
            entry.TableName = "ACC_DEVICE";
            logger.DebugFormat("AccountInfoPolling.PollingManager.SaveAccount. End save account to database.");
        }

        /// <summary>
        /// Gets an instance of IAccountController.
        /// </summary>
        /// <param name="accessHandle">A handle for access device.</param>
        /// <returns>An instance of IAccountController.</returns>
        private IAccountController GetController(AccessHandle accessHandle)
        {
            // Null when the handle or its connection info is missing; otherwise AccountController
            // builds a controller from the handle's parameters and the connection's model name and
            // device ID.
            IAccountController controller = null;

            if ((null != accessHandle) && (null != accessHandle.ConnInfo))
            {
                ConnectionInfo connInfo = accessHandle.ConnInfo as ConnectionInfo;
                controller = AccountController.GetController(accessHandle.Params, connInfo.ModelName, connInfo.DeviceId);
            }

            return controller;
        }

        /// <summary>
        /// Unlock of the account settings.
        /// </summary>
        /// <param name="connInfo">An instance of ConnectionInfo class.</param>
        /// <param name="controller">An instance of IAccountController.</param>
        /// <returns>Whether it possessed lock.</returns>
        private bool Unlock(ConnectionInfo connInfo, IAccountController controller)
        {
            // False when either argument is null; otherwise the result of UnlockSecurity.
            // GetModelInfo is called first, and its result is discarded.
            bool canUnlock = false;

            if ((null != connInfo) && (null != controller))
            {
                controller.GetModelInfo();
                canUnlock = controller.UnlockSecurity();
            }

            return canUnlock;
        }

        /// <summary>
        /// Returns null when the login succeeds, and the localized authenticationError text when
        /// Login returns false.
        /// </summary>
        public string LoginWithoutAuthDialog(string deviceID, LoginController.LoginLevel loginLevel, LoginController.LoginLevel wsdlLoginLevel)
        {
            string loginResult = null;
            try
            {
                var connInfo =
                    DeviceConnection.Instance.GetPrimaryConnection(deviceID);

                // Copies the stored login name and password into the user access fields before the
                // adaptor parameters are built from the connection, so the login uses the stored
                // credentials without asking the user.
                connInfo.Login.UserAccessLogin = connInfo.Login.GetLogin;
                connInfo.Login.UserAccessPassword = connInfo.Login.GetPassword;
                AdaptorParams adaptorParams = connInfo.GetAdaptorParams();
                // The login controller is built from the primary connection's parameters, model
                // name and device ID, separately from the access handle that DoPolling holds.
                ILoginController loginController = LoginController.GetLoginController(adaptorParams, connInfo.ModelName, connInfo.DeviceId);

                if (!loginController.Login(loginLevel, wsdlLoginLevel))
                {
                    loginResult = AccountUtilites.GetLocalized("authenticationError");
                }
            }
            catch (Exception)
            {
                loginResult = null;
            }

            return loginResult;
        }

        #endregion
    }
}
