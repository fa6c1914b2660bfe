/*
 * Holds one device's polling schedule: a daily, weekly or monthly mode with the time, weekday or
 * day of month to run on, an on/off switch and a warning level. A new record starts as daily,
 * enabled, Monday, day 1 and Warm80. The data layer stores each field as an integer column.
 */
using System;

namespace Fenvevo.Account.Services.AccountInfoPolling.Api
{
    public class AccountPollingRecord
    {
        public enum AccountPollingMode { Daily, Weekly, Monthly };
        public enum WarningLevels { Warm60 = 0, Warm80 = 1 };
        /// <summary>
        /// Values run from 0 for Sunday to 6 for Saturday and are stored as those integers.
        /// </summary>
        public enum Weekdays : int { Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday };

        private string deviceID;
        private AccountPollingMode mode;
        private DateTime time;
        private Weekdays weekday;
        private int monthDay;
        private bool enable;
        private WarningLevels warningLevel;

        public AccountPollingRecord()
        {
            monthDay = 1;
            mode = AccountPollingMode.Daily;
            // This assigns the field directly and bypasses the Time setter, so a new record keeps
            // today's date and seconds until Time is set.
            time = DateTime.Now;
            weekday = Weekdays.Monday;
            enable = true;
            warningLevel = WarningLevels.Warm80;
        }
        public string DeviceID
        {
            get { return deviceID; }
            set { deviceID = value; }
        }
        public AccountPollingMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }
        public DateTime Time
        {
            get { return time; }
            set
            {
                // Only the hour and minute survive, on a fixed date, so 14:37:52 is stored as
                // 14:37:00.
                time = new DateTime(2010, 1, 1);
                time = time.AddMinutes(value.Minute);
                time = time.AddHours(value.Hour);
            }
        }
        public Weekdays Weekday
        {
            get { return weekday; }
            set { weekday = value; }
        }
        public int MonthDay
        {
            get { return monthDay; }
            set { monthDay = value; }
        }
        public bool Enable
        {
            get { return enable; }
            set { enable = value; }
        }
        public WarningLevels WarningLevel
        {
            get { return warningLevel; }
            set { warningLevel = value; }
        }
    }
}
