/*
 * Turns stored report settings into Quartz jobs that run ReportSendMailJob, and reacts to views
 * being added or removed. Start reads every report and advances the due time of any report inside
 * its unsent window, then saves it. It schedules a cron job for each report and then tells the
 * user which reports were unsent. Job names begin with a fixed prefix and carry the report ID and
 * a tick count, and the Stop methods find jobs by matching those parts of the name. Attachments
 * are written through the shared export component, and counter resets run on copies of the
 * reports.
 */
using System;
using Quartz;
using Fenvevo.Core.Services.Scheduler;
using Fenvevo.Account.Applications.CounterReport.Data;
using System.Collections;
using System.Collections.Generic; 
using System.Data;
using System.Windows.Forms;
using Fenvevo.Core.Services.Messaging;
using System.Text;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Account.Applications.AccountInfoExport.Export;
using System.Globalization;
using Fenvevo.Core.Services.Configuration;

namespace Fenvevo.Account.Applications.CounterReport
{
   public class ExportData
   {
       #region constants
       public static log4net.ILog logger = log4net.LogManager.GetLogger("fenvevo.log");
       public const string ACCOUNTS = "Accounts";
       public const string ACCOUNTING_DEVICES = "AccountingDevices";

       /// <summary>
       /// Filled with the report ID and DateTime.Now.Ticks, so each call yields a fresh job name.
       /// The Stop methods rely on the literal CounterReportSchedule prefix and on the ID appearing
       /// in the name.
       /// </summary>
       internal static string COUNTER_REPORT_SCHEDULE_NAME = "CounterReportSchedule : ReportID {0} : UniqueKey: {1}";

        #endregion

        #region Methods for pooling process

        public static void Start()
        {

            Int32 countUnsent = 0;
            StringBuilder sb = new StringBuilder();
            sb.Append(Environment.NewLine);
            // An exception for one report is swallowed, so the remaining reports are still
            // handled.
            foreach (ReportSettingsValue record in ReportMemoryDB.GetReports())
            {
                try
                {
                    if (true == record.IsUnsentReport())
                    {
                        countUnsent++;
                        sb.AppendLine(string.Format(LocalizeManager.GetLocalized("report_view"), record.ReportName, ReportSettingsValue.GetViewName(record.ReportId)));
                        DateTime dtNow = DateTime.Now;
                        // Example: a Time of 09:30 gives today at 09:30. A Daily report then gets
                        // LastReport tomorrow at 09:30, a Weekly one seven days on, and a Monthly
                        // one a calendar month on. Once saved, the report is no longer in its
                        // unsent window.
                        DateTime dtJobTime = dtNow.Date.AddHours(record.Time.Hour).AddMinutes(record.Time.Minute);
                        switch (record.ReportMode)
                        {
                            case CounterReportMode.Daily:
                                record.LastReport = dtJobTime.AddDays(1);
                                break;
                            case CounterReportMode.Weekly:
                                record.LastReport = dtJobTime.AddDays(7);
                                break;
                            case CounterReportMode.Monthly:
                                record.LastReport = dtJobTime.AddMonths(1);
                                break;
                        }
                        ReportMemoryDB.SaveReportSettings(record);
                    }
                    // Runs for every report, unsent or not.
                    AddSchedule(record);
                }
                catch (Exception)
                { }
            }
            if (countUnsent > 0)
            {
                string message = string.Format(LocalizeManager.GetLocalized(countUnsent == 1 ? "singleReport" : "multipleReport"), sb);
                // Right-to-left UI cultures get right-aligned, right-to-left text in the box.
                if (System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
                {
                    MessageBox.Show(message, LocalizeManager.GetLocalized("header_counter_reports"),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                }
                else
                {
                    MessageBox.Show(message, LocalizeManager.GetLocalized("header_counter_reports"),
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// Schedules one stored report. An unknown ID does nothing, and scheduling errors are only
        /// logged.
        /// </summary>
        internal static void Start(string reportID)
        {
            ReportSettingsValue record = ReportMemoryDB.GetReportSettings(reportID);
            if (null == record)
            {
                return;
            }
            try
            {
                AddSchedule(record);
            }
            catch (Exception err)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.Error("AccountPolling.Start: Caught exception.", err);
                }
            }
        }

        /// <summary>
        /// Deletes every job in the default group whose name contains the prefix; Wait blocks until
        /// each deletion finishes. Any error ends the loop and is logged.
        /// </summary>
        public static void Stop()
        {
            try
            {
                IScheduler sd = SchedulerManagerFactory.GetSchedulerManager().GetDefaultScheduler();
                List<string> jobNames = SchedulerManagerUtility.GetJobNames("default");
                foreach (string jobName in jobNames)
                {
                    if (jobName.Contains("CounterReportSchedule"))
                    {
                        logger.DebugFormat("ExportData.Stop: Start to stop schedule-{0}", jobName);
                        sd.DeleteJob(new JobKey(jobName, "default")).Wait();
                        logger.DebugFormat("ExportData.Stop: End to stop schedule-{0}", jobName);
                    }
                }
            }
            catch (Exception err)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.Error("AccountPolling.Stop: Caught exception.", err);
                }
            }
        }

        /// <summary>
        /// Deletes only the first job whose name holds both the prefix and reportID, since the loop
        /// breaks after one match.
        /// </summary>
        internal static void Stop(string reportID)
        {
            try
            {
                IScheduler sd = SchedulerManagerFactory.GetSchedulerManager().GetDefaultScheduler();
                List<string> jobNames = SchedulerManagerUtility.GetJobNames("default");
                foreach (string jobName in jobNames)
                {
                    if (jobName.Contains("CounterReportSchedule") && jobName.Contains(reportID))
                    {
                        logger.DebugFormat("ExportData.Stop: Start to stop schedule for reportID-{0}", reportID);
                        sd.DeleteJob(new JobKey(jobName, "default")).Wait();
                        logger.DebugFormat("ExportData.Stop: End to stop schedule for reportID-{0}", reportID);
                        break;
                    }
                }
            }
            catch (Exception err)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.Error("CounterReports.Stop", err);
                }
            }
        }

        /// <summary>
        /// Replaces a report's job. Stop logs its own errors, so AddSchedule runs even if the old
        /// job could not be removed.
        /// </summary>
        internal static void UpdateSchedule(ReportSettingsValue record)
        {
            Stop(record.ReportId);
            try
            {
                AddSchedule(record);
            }
            catch (Exception err)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.Error("CounterReports.UpdateSchedule", err);
                }
            }
        }

       /// <summary>
       /// Runs the mail job once, right away, with the same job data a cron job gets. The tick
       /// count in the name keeps it apart from the scheduled job.
       /// </summary>
       public static void SendDataByReport(string reportId)
       {
           try
           {
               Hashtable ht = new Hashtable();
               ht.Add("report-id", reportId);
               ht.Add("properties", ExportType.All);
               Fenvevo.Core.Services.Scheduler.SchedulerManagerFactory.GetSchedulerManager().ScheduleImmediateJob(string.Format(COUNTER_REPORT_SCHEDULE_NAME, reportId, DateTime.Now.Ticks), typeof(ReportSendMailJob), ht);
           }
           catch (Exception err)
           {
               if (logger.IsErrorEnabled)
               {
                   logger.Error("AccountPolling.RefreshDevice: Caught exception.", err);
               }
           }
       }

       /// <summary>
       /// Builds a cron schedule from the report: minute and hour from Time, plus the day of week
       /// for Weekly or the day of month for Monthly. Daily sets only the time.
       /// </summary>
       public static void AddSchedule(ReportSettingsValue record)
       {
           if (null == record)
           {
               return;
           }
           logger.DebugFormat("ExportData.AddSchedule: Start to add schedule for reportID", record.ReportId);
           CronSchedule schedule = new CronSchedule();
           schedule.SetSelectedMinute(record.Time.Minute.ToString());
           schedule.SetSelectedHour(record.Time.Hour.ToString());
           if (record.ReportMode == CounterReportMode.Weekly)
           {
               // DayOfWeek counts Sunday as 0 while Quartz cron counts it as 1, so Wednesday (3)
               // becomes 4.
               schedule.SetSelectedDayOfWeek(((int)record.WeekDay + 1).ToString());
           }
           else if (record.ReportMode == CounterReportMode.Monthly)
           {
               // 32 means the last day of the month and is sent as the cron L token. Other values
               // are passed through as numbers.
               schedule.SetSelectedDayOfMonth( record.MonthDay == 32 ? "L":record.MonthDay.ToString());
           }
           Hashtable ht = new Hashtable();
           ht.Add("report-id", record.ReportId);
           ht.Add("properties", ExportType.All);
           try
           {
               Fenvevo.Core.Services.Scheduler.SchedulerManagerFactory.GetSchedulerManager().ScheduleCronJob(string.Format(COUNTER_REPORT_SCHEDULE_NAME, record.ReportId, DateTime.Now.Ticks), typeof(ReportSendMailJob), ht, schedule);
           }
           catch (ObjectAlreadyExistsException err)
           {
               // On a name clash the method calls itself, which builds the name again from a new
               // tick count.
               logger.Debug("ExportData.AddSchedule: Caught exception.", err);
               AddSchedule(record);
           }
           logger.DebugFormat("ExportData.AddSchedule: End to add schedule for reportID", record.ReportId);
       }

       #endregion
        #region PrepareAttachment

        /// <summary>
        /// Writes dataToWrite to filePath in the report's file format and returns true on success.
        /// Null inputs return false. Any exception, including a FileFormat with no matching export
        /// type, is logged and returns false.
        /// </summary>
        public static bool PrepareAttachment(DataTable dataToWrite, ReportSettingsValue record, string filePath)
        {
            if (dataToWrite == null || null == record)
            {
                return false;
            }

            bool result = false;

            try
            {
                // The export component's file type has a member with the same name as each FileFormat value.
                AccountInfoExport.Export.ExportType exportType = (AccountInfoExport.Export.ExportType)Enum.Parse(typeof(AccountInfoExport.Export.ExportType), record.FileFormat.ToString());
                // Adds an UPDATED column with the current time as its default, changing the
                // caller's table in place. If the table already has this column, Add throws and
                // the method returns false.
                DataColumn updateColumn = new DataColumn("UPDATED");
                updateColumn.DataType = typeof(System.DateTime);
                updateColumn.AllowDBNull = false;
                updateColumn.ColumnName = "UPDATED";
                updateColumn.DefaultValue = DateTime.Now;
                dataToWrite.Columns.Add(updateColumn);

                Dictionary<string, string> localizesHeadings = new Dictionary<string, string>();
                foreach (DataColumn dc in dataToWrite.Columns)
                {
                    // DEVICE_ID and MANAGE get no heading entry. Every other column's heading is
                    // its localized name.
                    if (dc.ColumnName != "DEVICE_ID" && dc.ColumnName != "MANAGE")
                        localizesHeadings.Add(dc.ColumnName, LocalizeManager.GetLocalized(dc.ColumnName));
                }

                Export.Instance.ExportToFile(exportType, filePath, new System.Collections.ArrayList(dataToWrite.Rows), localizesHeadings, record.ReportName);                
                result = true;
            }
            catch (Exception err)
            {
                logger.Error("ExportData.PrepareAttachment: Caught exception.", err);
                result = false;
            }
            return result;
        }
        #endregion
        #region EventHandler

        /// <summary>
        /// When a new-view event carries a non-empty Id, creates default settings for that view
        /// while there are fewer than six reports. It then saves them and schedules the job; errors
        /// are logged.
        /// </summary>
        public static void AddedNewMyView(object sender, GlobalEventArgs e)
        {
            Hashtable t = (Hashtable)e.GetProperties();
            if (t.Contains("Id"))
            {
                string id = null;
                if (!string.IsNullOrEmpty(id = t["Id"].ToString()))
                {
                    try
                    {
                        if(ReportMemoryDB.GetRowsCount() < 6)
                        {
                            ReportSettingsValue value = new ReportSettingsValue(id);
                            ReportMemoryDB.SaveReportSettings(value);
                            AddSchedule(value);
                        }
                    }
                    catch (Exception err)
                    {
                        if (logger.IsErrorEnabled)
                        {
                            logger.Error("ExportData.AddedNewMyVie: Caught exception.", err);
                        }
                    }
                }
            }
        }

        public static void DeletedMyView(object sender, GlobalEventArgs e)
        {
            Hashtable t = (Hashtable)e.GetProperties();
            if (t.Contains("Id"))
            {
                string id = null;
                if (!string.IsNullOrEmpty(id = t["Id"].ToString()))
                {
                    try
                    {
                        // The job is removed first, then the settings row is deleted and its
                        // delete event fires.
                        Stop(id);
                        ReportMemoryDB.DeleteReportSettings(id);
                    }
                    catch (Exception err)
                    {
                        if (logger.IsErrorEnabled)
                        {
                            logger.Error("ExportData.AddedNewMyVie: Caught exception.", err);
                        }
                    }
                }
            }
        }

        #endregion

       /// <summary>
       /// For each report, works on a copy with AutomaticReset forced on, so the records passed in
       /// are not changed, and hands the copy to ReportHelper to prepare data and reset counters.
       /// An exception stops the loop for the remaining reports.
       /// </summary>
       internal static void ResetCounters(List<ReportSettingsValue> reports)
       {
           ReportHelper helper = null;
           ReportSettingsValue newrecord = null;
           foreach (ReportSettingsValue record in reports)
           {
               newrecord = new ReportSettingsValue(record);
               newrecord.AutomaticReset = true;
               helper = new ReportHelper(newrecord);
               helper.PrepareDataToReport(true);
               helper.ResetCounters();
           }
       }
   }
}
