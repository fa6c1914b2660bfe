using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using log4net;
using Quartz;
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Core.Services.Scheduler;
using Fenvevo.Account.Services.AccountInfoPolling.Api;
using Fenvevo.Account.Services.AccountInfoPolling.Data;

namespace Fenvevo.Account.Services.AccountInfoPolling
{
    /// <summary>Called when a device's polling has ended (Progress 100) or made progress.</summary>
    public delegate void DeviceHasRefreshedHandler(AccountPollingResult result);

    /// <summary>
    /// Refreshes the account data of devices from the devices themselves, and keeps each device's
    /// polling schedule as a job of the workbench scheduler. A refresh blocks until every device has
    /// been polled; meanwhile each device's result and the batch's total progress are announced with
    /// ACCOUNT_POLLING_RESULT, and ACCOUNT_POLLING_CANCLE_EVENT cancels the devices still running.
    /// </summary>
    public static class AccountPolling
    {
        [Flags]
        public enum AccountPollingProperties
        {
            /// <summary>Device monitoring status.</summary>
            DevicePolling = 1,
            /// <summary>Device accounting settings and media lists.</summary>
            DeviceAccountingSettings = 2,
            /// <summary>Accounts with counters and limits.</summary>
            AccountList = 4,
            AllData = DeviceAccountingSettings | AccountList,
            All = DevicePolling | AllData,
            DEVICE = DevicePolling,
            COPY = DeviceAccountingSettings,
            ACCOUNT = AccountList,
            ReportReasons = DevicePolling,
            ReportCnt = DeviceAccountingSettings,
            ReportAcc = AccountList,
        }

        public const string JOB_NAME_PREFIX = "ACCOUNT_POLLING_";
        public const string JOB_DATA_DEVICE_ID = "DEVICE_ID";

        public static readonly ILog logger = LogManager.GetLogger("fenvevo.log");

        /// <summary>Whether the user was already asked to stop the running refresh.</summary>
        public static bool WasNotifiedAboutStopRefresh { get; set; }

        /// <summary>Set while the user is asked whether to stop the refresh.</summary>
        public static bool BStopRefresh { get; set; }

        /// <summary>Whether the user stopped the refresh.</summary>
        public static bool CanceledRefresh { get; set; }

        /// <summary>Polls everything of the device.</summary>
        public static void RefreshDevice(string deviceId)
        {
            RefreshDevices(new List<string> { deviceId }, AccountPollingProperties.All);
        }

        public static void RefreshDeviceImmediate(string deviceId, AccountPollingProperties properties)
        {
            RefreshDevices(new List<string> { deviceId }, properties);
        }

        /// <summary>Polls the accounts of the device; a REFRESH_ACCOUNT_RESULT event per account.</summary>
        public static void RefreshAccounts(string deviceId, List<string> accountIds)
        {
            PollingManager.Instance.StartPollingAccounts(deviceId, accountIds);
        }

        /// <summary>Polls the devices, one thread each, and returns when all have ended. A device that
        /// is already being polled for these properties is not polled twice: its running poll is awaited.</summary>
        public static void RefreshDevices(List<string> deviceIds, AccountPollingProperties properties)
        {
            if (deviceIds == null || deviceIds.Count == 0) return;
            object sync = new object();
            Dictionary<string, int> progress = new Dictionary<string, int>();
            foreach (string id in deviceIds) progress[id] = 0;
            CountdownEvent finished = new CountdownEvent(progress.Count);
            WasNotifiedAboutStopRefresh = false;
            CanceledRefresh = false;

            DeviceHasRefreshedHandler refreshed = delegate(AccountPollingResult result)
            {
                AccountPollingResult announced;
                lock (sync)
                {
                    int previous;
                    if (!progress.TryGetValue(result.DeviceID, out previous) || previous == 100) return;
                    // A failed poll ends there, whatever progress it had made.
                    progress[result.DeviceID] = result.Result ? result.Progress : 100;
                    int total = 0;
                    foreach (int p in progress.Values) total += p;
                    announced = (AccountPollingResult)result.Clone();
                    announced.TotalProgress = total / progress.Count;
                }
                GlobalEventArgs args = new GlobalEventArgs(AccountPollingResult.ACCOUNT_POLLING_RESULT);
                args[AccountPollingResult.ACCOUNT_POLLING_RESULT] = announced;
                EventManagerFactory.GetEventManager().FireEvent(AccountPollingResult.ACCOUNT_POLLING_RESULT, null, args);
                if (announced.Progress == 100 || !announced.Result) finished.Signal();
            };
            GlobalEventHandler cancel = delegate(object sender, GlobalEventArgs e)
            {
                List<string> running = new List<string>();
                lock (sync)
                {
                    foreach (KeyValuePair<string, int> p in progress) if (p.Value < 100) running.Add(p.Key);
                }
                foreach (string id in running)
                {
                    GlobalEventArgs args = new GlobalEventArgs(PollingManager.ACCOUNT_POLLING_DEVICE_CANCEL);
                    args[PollingManager.ACCOUNT_POLLING_DEVICE_CANCEL] = id;
                    EventManagerFactory.GetEventManager().FireEvent(PollingManager.ACCOUNT_POLLING_DEVICE_CANCEL, null, args);
                }
            };
            PollingExecutiveContext.Instance.DeviceHasRefreshed += refreshed;
            EventManagerFactory.GetEventManager().AddHandler(AccountPollingResult.ACCOUNT_POLLING_CANCLE_EVENT, cancel);
            try
            {
                foreach (string id in progress.Keys)
                {
                    if (PollingExecutiveContext.Instance.IsExecute(id, properties)) continue;
                    string deviceId = id;
                    Thread worker = new Thread(() =>
                    {
                        try
                        {
                            PollingManager.Instance.StartPolling(deviceId, properties);
                        }
                        catch (Exception e)
                        {
                            logger.Error("AccountPolling.RefreshDevices: polling of " + deviceId + " failed.", e);
                            AccountPollingResult failed = new AccountPollingResult();
                            failed.DeviceID = deviceId;
                            failed.Reason = e.Message;
                            failed.Progress = 100;
                            PollingExecutiveContext.Instance.Finishid(failed, properties);
                        }
                    });
                    worker.IsBackground = true;
                    worker.Start();
                }
                finished.Wait();
            }
            finally
            {
                PollingExecutiveContext.Instance.DeviceHasRefreshed -= refreshed;
                EventManagerFactory.GetEventManager().RemoveHandler(AccountPollingResult.ACCOUNT_POLLING_CANCLE_EVENT, cancel);
            }
        }

        /// <summary>Schedules the polling of every device that has a polling record.</summary>
        public static void Start()
        {
            List<AccountPollingRecord> records = AccountPollingConnectionDB.GetPollingRecords();
            if (records == null) return;
            foreach (AccountPollingRecord record in records) UpdateSchedule(record);
        }

        /// <summary>Replaces the device's polling job by one on the record's schedule; none when the
        /// record is disabled.</summary>
        public static void UpdateSchedule(AccountPollingRecord record)
        {
            SchedulerManager manager = SchedulerManagerFactory.GetSchedulerManager();
            string jobName = JOB_NAME_PREFIX + record.DeviceID;
            manager.DeleteJob(jobName);
            if (!record.Enable) return;
            CronSchedule schedule = new CronSchedule();
            schedule.SetSelectedMinute(record.Time.Minute.ToString());
            schedule.SetSelectedHour(record.Time.Hour.ToString());
            if (record.Mode == AccountPollingRecord.AccountPollingMode.Weekly)
            {
                schedule.SetSelectedDayOfWeek(((int)record.Weekday + 1).ToString());
            }
            else if (record.Mode == AccountPollingRecord.AccountPollingMode.Monthly)
            {
                schedule.SetSelectedDayOfMonth(record.MonthDay > 31 ? "L" : record.MonthDay.ToString());
            }
            Hashtable data = new Hashtable();
            data[JOB_DATA_DEVICE_ID] = record.DeviceID;
            manager.ScheduleCronJob(jobName, typeof(AccountPollingJob), data, schedule);
        }
    }

    /// <summary>The scheduled polling of one device.</summary>
    public class AccountPollingJob : IJob
    {
        public Task Execute(IJobExecutionContext context)
        {
            string deviceId = context.MergedJobDataMap[AccountPolling.JOB_DATA_DEVICE_ID] as string;
            AccountPolling.RefreshDevice(deviceId);
            return Task.CompletedTask;
        }
    }
}
