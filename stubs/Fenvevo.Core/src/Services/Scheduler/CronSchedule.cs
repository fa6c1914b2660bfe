// Stand-in for the workbench's cron schedule (Fenvevo.Core.Services.Scheduler.CronSchedule): the fields of a
// Quartz cron expression "sec min hour day-of-month month day-of-week"; day-of-week 1 is Sunday.
namespace Fenvevo.Core.Services.Scheduler
{
    public class CronSchedule
    {
        private string second = "0";
        private string minute = "0";
        private string hour = "0";
        private string dayOfMonth = "*";
        private string month = "*";
        private string dayOfWeek = "?";

        /// <summary>Every day at midnight until a field is set.</summary>
        public CronSchedule()
        {
        }

        public CronSchedule(string cronExpression)
        {
            string[] fields = cronExpression.Trim().Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            second = fields[0];
            minute = fields[1];
            hour = fields[2];
            dayOfMonth = fields[3];
            month = fields[4];
            dayOfWeek = fields[5];
        }

        public void SetSelectedMinute(string value) { minute = value; }
        public void SetSelectedHour(string value) { hour = value; }

        /// <summary>Fires on that weekday only (1 = Sunday).</summary>
        public void SetSelectedDayOfWeek(string value)
        {
            dayOfWeek = value;
            dayOfMonth = "?";
        }

        /// <summary>Fires on that day of the month only ("L" is the last day).</summary>
        public void SetSelectedDayOfMonth(string value)
        {
            dayOfMonth = value;
            dayOfWeek = "?";
        }

        public string GetSelectedMinute() { return minute; }
        public string GetSelectedHour() { return hour; }
        public string GetSelectedDayOfWeek() { return dayOfWeek; }
        public string GetSelectedDayOfMonth() { return dayOfMonth; }

        public override string ToString()
        {
            return string.Join(" ", second, minute, hour, dayOfMonth, month, dayOfWeek);
        }
    }
}
