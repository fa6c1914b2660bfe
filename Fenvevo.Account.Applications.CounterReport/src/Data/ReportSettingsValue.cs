/*
 * Holds one report's schedule and mail settings and converts them to and from an
 * ACC_REPORT_SETTINGS row. A value built from a row is a detached copy; edits reach the table only
 * when ConvertPollingEntryValue writes all eleven columns back. A new report's defaults take
 * localized text for the name and subject, and the name also includes the quick view with the same
 * ID. Two checks decide whether a report is unsent: one against a cron calendar, and one against a
 * window that starts at LastReport and lasts one report period.
 */
using System;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Core.Workbench;
using Quartz.Impl.Calendar;

namespace Fenvevo.Account.Applications.CounterReport.Data
{
    public class ReportSettingsValue
    {
        #region Members

        /// <summary>
        /// The Oem setting picks which of these two fills the localized default subject.
        /// </summary>
        public const string EMAIL_SUBJECT = "JALROVIK Net Viewer";
        public const string EMAIL_SUBJECT_OEM = "NETWORK PRINT MONITOR";

        string reportId;
        string reportName;
        DateTime lastReport;
        CounterReportMode reportMode;
        DateTime time;
        DayOfWeek weekday;
        /// <summary>
        /// Starts at 1, so a value built from a row with a null MONTH_DAY keeps a usable day.
        /// </summary>
        int monthDay = 1;
        string emailAddresses;
        FileFormat fileFormat;
        string emailSubject;
        bool automaticReset;
        #endregion

        /// <summary>
        /// Defaults for a new report: daily at the current time, first due one day from now, CSV, no
        /// recipients, no reset,
        /// and a subject chosen by the Oem setting.
        /// </summary>
        public ReportSettingsValue(string reportId):
            this(reportId, GetDefaultReportName(reportId), DateTime.Now.AddDays(1), CounterReportMode.Daily,DateTime.Now, DayOfWeek.Sunday, 1, null, FileFormat.CSV, String.Format(LocalizeManager.GetLocalized("default_email_subject"), Fenvevo.Core.Services.Configuration.Configuration.Oem ? EMAIL_SUBJECT_OEM : EMAIL_SUBJECT), false)
        {
        }
        /// <summary>
        /// Builds the default name as the view's name followed by the localized word for report;
        /// with no ID, only the localized word is returned. If no view matches, GetViewName gives
        /// null, which string.Join treats as empty, so the result starts with a space.
        /// </summary>
        private static string GetDefaultReportName(string reportId)
        {
            string result = LocalizeManager.GetLocalized("report");
            if (string.IsNullOrEmpty(reportId))
            {
                return result;
            }
            string viewName = GetViewName(reportId);
            result = string.Join(" ", new string[]{ viewName, result});
            return result;
        }
        /// <summary>
        /// Returns null when the workbench has no quick view with this ID.
        /// </summary>
        public static string GetViewName(string reportId)
        {
            QuickView qv = WorkbenchForm.Instance.FindQvById(reportId);
            if (qv == null)
                return null;
            return qv.ViewName;
        }
        public static QuickView GetView(string reportId)
        {
            return WorkbenchForm.Instance.FindQvById(reportId);
        }
        public ReportSettingsValue(string reportId, string reportName, DateTime lastReport,  CounterReportMode interval,  DateTime time, DayOfWeek weekday, int monthDay, string emailes, FileFormat fileFormat, string emailSubject, bool automaticReset)
        {
            this.ReportId = reportId;
            this.reportName = reportName;
            this.lastReport = lastReport;
            this.MonthDay = monthDay;
            this.EmailAddresses = emailes;
            this.WeekDay = weekday;
            this.AutomaticReset = automaticReset;
            this.EmailSubject = emailSubject;
            this.FileFormat = fileFormat;
            this.Time = time;
            this.ReportMode = interval;
        }

        #region Properties

        public FileFormat FileFormat
        {
            get { return fileFormat; }
            set { fileFormat = value; }
        }

        public string ReportId
        {
            get { return reportId; }
            set { reportId = value; }
        }

        public string ReportName
        {
            get { return reportName; }
            set { reportName = value; }
        }

        public CounterReportMode ReportMode
        {
            get { return reportMode; }
            set { reportMode = value; }
        }

        public DateTime LastReport
        {
            get {
                // Drops seconds and smaller parts: a stored 09:30:45.5 reads as 09:30:00 on the
                // same date. Every caller of the getter, including the copy constructor, sees the
                // truncated time.
                DateTime date = this.lastReport.Date;
                return date.AddHours((double)this.lastReport.Hour).AddMinutes((double)this.lastReport.Minute);
            }
            set { lastReport = value; }
        }

        public DateTime Time
        {
            get { return time; }
            set { time = value; }
        }

        public DayOfWeek WeekDay
        {
            get { return weekday; }
            set { weekday = value; }
        }

        public int MonthDay
        {
            get { return monthDay; }
            set { monthDay = value; }
        }

        public string EmailAddresses
        {
            get { return emailAddresses; }
            set { emailAddresses = value; }
        }

        public string EmailSubject
        {
            get { return emailSubject; }
            set { emailSubject = value; }
        }

        public bool AutomaticReset
        {
            get { return automaticReset; }
            set { automaticReset = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Copies field by field. LastReport goes through the getter, so the copy loses the
        /// seconds.
        /// </summary>
        public ReportSettingsValue(ReportSettingsValue otherValue)
        {
            this.ReportId = otherValue.ReportId;
            this.ReportName = otherValue.ReportName;
            this.LastReport = otherValue.LastReport;
            this.ReportMode = otherValue.ReportMode;
            this.Time = otherValue.Time;
            this.WeekDay = otherValue.WeekDay;
            this.MonthDay = otherValue.MonthDay;
            this.EmailAddresses = otherValue.EmailAddresses;
            this.FileFormat = otherValue.FileFormat;
            this.AutomaticReset = otherValue.AutomaticReset;
            this.EmailSubject = otherValue.EmailSubject;
        }
        /// <summary>
        /// A null column keeps its default; the other columns are still read. A null row leaves
        /// every default.
        /// </summary>
        public ReportSettingsValue(ReportDataSet.ACC_REPORT_SETTINGSRow value)
        {
            if (value != null)
            {
                try
                {
                    // The ID, name, email address and subject reads are not null-checked. If any
                    // read throws, the empty catch ends the copy, leaving the fields set so far
                    // and defaults for the rest.
                    ReportId = value.REPORT_ID;
                    ReportName = value.REPORT_NAME;
                    if (!value.IsNull("LAST_REPORT")) LastReport = value.LAST_REPORT;
                    if (!value.IsNull(ReportDBConstant.COL_REPORT_MODE)) ReportMode = (CounterReportMode)value.REPORT_MODE;
                    if (!value.IsNull(ReportDBConstant.COL_WEEK_DAY)) WeekDay = (DayOfWeek)value.WEEK_DAY;
                    if (!value.IsNull(ReportDBConstant.COL_MONTH_DAY)) MonthDay = value.MONTH_DAY;
                    if (!value.IsNull(ReportDBConstant.COL_TIME)) Time = value.TIME;
                    EmailAddresses = value.EMAIL_ADDRESSES;
                    if (!value.IsNull(ReportDBConstant.COL_FILE_FORMAT)) fileFormat = (FileFormat)value.FILE_FORMAT;
                    EmailSubject = value.EMAIL_SUBJECT;
                    // The column holds 1 for true; any other value, or none, reads as false.
                    AutomaticReset = !value.IsNull(ReportDBConstant.COL_AUTOMATIC_RESET) && value.AUTOMATIC_RESET == 1;
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Overwrites the whole row through ItemArray, so the array order must match the table's
        /// column order; note that MONTH_DAY comes before WEEK_DAY here. Enums are stored as their
        /// int values and AutomaticReset as 1 or 0, the form the row constructor reads back. A null
        /// row is ignored.
        /// </summary>
        public void ConvertPollingEntryValue(ReportDataSet.ACC_REPORT_SETTINGSRow dataRow)
        {
            if (dataRow != null)
            {
                object[] items = new object[11];
                items[0] = ReportId;
                items[1] = ReportName;
                // Written through the getter, so the stored time has no seconds.
                items[2] = LastReport;
                items[3] = (int)ReportMode;
                items[4] = MonthDay;
                items[5] = (int)WeekDay;
                items[6] = Time;
                items[7] = EmailAddresses;
                items[8] = (int)FileFormat;
                items[9] = EmailSubject;
                items[10] = AutomaticReset ? 1 : 0;

                dataRow.ItemArray = items;
            }
        }

        /// <summary>
        /// Unsent means the calendar does not include LastReport. Without a calendar the result is
        /// false.
        /// </summary>
        public bool IsUnsentReport(CronCalendar calendar)
        {
            bool isUnsentReport = false;
            if (null != calendar)
            {
                isUnsentReport = !calendar.IsTimeIncluded(this.LastReport);
            }
            return isUnsentReport;
        }

        /// <summary>
        /// True when now lies strictly after LastReport and before LastReport plus one period of
        /// the report mode. Example: Daily with LastReport today at 08:00 gives true at 10:00,
        /// false at 07:59, and false again from tomorrow at 08:00. Any other mode gives false.
        /// </summary>
        public bool IsUnsentReport()
        {
            bool isUnsentReport = false;
            DateTime dtNow = DateTime.Now;
            switch (ReportMode)
            {
                case CounterReportMode.Daily:
                    isUnsentReport = (dtNow.Ticks > LastReport.Ticks) && (dtNow.Ticks < LastReport.AddDays(1).Ticks);
                    break;
                case CounterReportMode.Weekly:
                    isUnsentReport = (dtNow.Ticks > LastReport.Ticks) && (dtNow.Ticks < LastReport.AddDays(7).Ticks);
                    break;
                case CounterReportMode.Monthly:
                    isUnsentReport = (dtNow.Ticks > LastReport.Ticks) && (dtNow.Ticks < LastReport.AddMonths(1).Ticks);
                    break;
            }
            return isUnsentReport;
        }
        #endregion
    }
}
