/*
 * Shows a dialog that edits a ReportSettingsValue: the Shown handler copies the settings into the
 * controls, and btOk_Click writes them back, checks the text boxes and works out the next report
 * time for daily, weekly or monthly mode. Changing cbInterval enables either the weekday list or
 * the month-day list. btOk_Click sets DialogResult to OK only after both checkers pass and the
 * view-has-no-items prompt, if shown, is answered Yes. Two checker classes follow: one accepts
 * digit strings below 29, the other accepts up to three separated e-mail addresses and remembers
 * whether its last check failed on the count.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Core.Workbench;
using Fenvevo.Device.Applications.CommonDeviceProperties.CharSets;
using Fenvevo.Device.Applications.CommonDeviceProperties.WindowManager;
using Fenvevo.Account.Applications.CounterReport.Data;

namespace Fenvevo.Account.Applications.CounterReport
{
    public partial class CounterReportSettings : Form
    {
#region
        private bool IsNewReport = true;
        /// <summary>
        /// Checks tbEmail as comma-separated addresses, at most three of them.
        /// </summary>
        private readonly MultiMailTextBoxCheker mailChecker = new MultiMailTextBoxCheker(',');
        /// <summary>
        /// Checks both the e-mail subject and the report name against the U2 character pattern.
        /// </summary>
        private readonly TextBoxValueCharSetChecker U2Checker = new TextBoxValueCharSetChecker(CharPatterns.U2);

        /// <param name = "reportSettings">reportSettings</param>
        public CounterReportSettings(ReportSettingsValue reportSettings) : this(reportSettings, false)
        {
        }

        /// <param name = "reportSettings">reportSettings</param>
        /// <param name = "isNew">isNew</param>
        public CounterReportSettings(ReportSettingsValue reportSettings, bool isNew)
        {
            InitializeComponent();
            // With the Custom format set in the designer, the picker shows the current culture's
            // short time pattern.
            tPTime.CustomFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern;
            WindowManager.SetFormIcon(this);
            WindowManager.Instance().CenterFormTo(this, WorkbenchForm.Instance);
            if (reportSettings == null)
            {
                throw new ArgumentNullException("The ReportSettingsValue object can't be null.");
            }
            else
            {
                ReportSettings = reportSettings;

                // Days 1 to 31 take indexes 0 to 30 and the last-day entry takes index 31.
                // MonthDay, which is the index plus one, is therefore 32 for the last day, and the
                // monthly branch of btOk_Click resolves that value.
                for (int i = 1; i < 32; i++)
                    cbDate.Items.Add(i.ToString());
                cbDate.Items.Add(LocalizeManager.GetLocalized("last_day_of_the_month"));


                mailChecker.RegisterTextBox(tbEmail);
                U2Checker.RegisterTextBox(tbEmailSubject);
                U2Checker.RegisterTextBox(tbReportName);
                Text = isNew
                                  ? LocalizeManager.GetLocalized("add_counter_report_dialog")
                                  : LocalizeManager.GetLocalized("edit_counter_report_dialog");
                Text += "-" + ReportSettingsValue.GetViewName(reportSettings.ReportId);
            }
        }

        #endregion
        /// <summary>
        /// Set once the auto-reset question is asked. From then on it stops HelpRequested from
        /// opening the help topic for the rest of the form's life.
        /// </summary>
        private bool isAutomaticHelp;
        /// <summary>
        /// Parametry raportu
        /// </summary>
        public ReportSettingsValue ReportSettings
        {
            get { return reportSettings; }
            set { reportSettings = value; }
        }

        private ReportSettingsValue reportSettings;

        private void btOk_Click(object sender, EventArgs e)
        {
            // Any exception thrown in here is swallowed, so the dialog stays open and no message
            // is shown.
            try
            {

                // These fields are written before validation. They stay changed on ReportSettings
                // even when a checker fails or a prompt returns early. The cbInterval index maps
                // directly onto CounterReportMode.
                ReportSettings.ReportMode = (CounterReportMode)cbInterval.SelectedIndex;
                ReportSettings.Time = tPTime.Value;
                // DayOfWeek numbers Sunday as 0, so cbDay index 0 becomes Sunday.
                ReportSettings.WeekDay = (DayOfWeek)cbDay.SelectedIndex;
                // Index 31 (the last-day entry) becomes 32.
                ReportSettings.MonthDay = cbDate.SelectedIndex + 1;
                ReportSettings.EmailSubject = tbEmailSubject.Text;
                ReportSettings.FileFormat = (FileFormat)cbFormat.SelectedIndex;
                ReportSettings.AutomaticReset = chbAutoReset.Checked;

                // The && skips the U2 checker when the mail checker has already failed.
                if (mailChecker.CheckAllAndAlarm(false)
                  && U2Checker.CheckAllAndAlarm(false))
                {

                    ReportSettings.ReportName = tbReportName.Text;
                    ReportSettings.EmailAddresses = tbEmail.Text;
                    ReportSettings.EmailSubject = tbEmailSubject.Text;

                    int timeDiffrence = 0;
                    DateTime lastReport = DateTime.Now;
                    switch (ReportSettings.ReportMode)
                    {
                        // The chosen hour and minute on today's date move to tomorrow once that
                        // time has passed. At 14:30 a 09:00 report gives tomorrow 09:00, and a
                        // 16:00 report gives today 16:00.
                        case CounterReportMode.Daily:
                            ReportSettings.LastReport
                                =
                                DateTime.Now.Date.AddHours(ReportSettings.Time.Hour).AddMinutes(ReportSettings.Time.Minute).
                                    AddDays(ReportSettings.Time.TimeOfDay < DateTime.Now.TimeOfDay ? 1 : 0);

                            break;
                            // wybieram dzien raportu
                        case CounterReportMode.Weekly:

                            // Renumbers Sunday from 0 to 7, so Monday to Sunday run 1 to 7 and
                            // days ahead can be found by subtraction.
                            int reportDay = (int)ReportSettings.WeekDay == 0
                                                ? 7
                                                : (int)ReportSettings.WeekDay;
                            int currentDay = DateTime.Now.DayOfWeek == DayOfWeek.Sunday
                                                 ? 7
                                                 : (int)DateTime.Now.DayOfWeek;
                            if (reportDay > currentDay)
                            {
                                timeDiffrence = reportDay - currentDay;
                            }
                            else if (reportDay == currentDay)
                            {
                                // On the report day itself, a time still ahead gives 0 days.
                                // Otherwise it gives 7 - c + c = 7, the same weekday next week.
                                timeDiffrence
                                    =
                                    ReportSettings.Time.TimeOfDay > DateTime.Now.TimeOfDay
                                        ? 0
                                        : 7 - currentDay + reportDay;
                            }
                            else
                            {
                                // A weekday already past this week wraps round. On Friday (5), a
                                // Tuesday report (2) gives 7 - 5 + 2 = 4 days.
                                timeDiffrence = 7 - currentDay + reportDay;
                            }
                            lastReport = DateTime.Now.AddDays(timeDiffrence);
                            // Seconds are set to zero, so only the picker's hour and minute count.
                            ReportSettings.LastReport = new DateTime(lastReport.Year, lastReport.Month, lastReport.Day,
                                                                     ReportSettings.Time.Hour, ReportSettings.Time.Minute, 0);
                            break;
                        case CounterReportMode.Monthly:
                            // wybor ostatniego dnia miesiaca
                            timeDiffrence = ReportSettings.MonthDay;
                            if (timeDiffrence == 32)
                            {
                                // The last-day entry resolves in the current month, for example 30
                                // in April.
                                timeDiffrence = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month);
                            }

                            // A day already past this month, or today with the time already past,
                            // moves to next month. On 20 January, day 10 gives 10 February, and day
                            // 25 gives 25 January.
                            lastReport = DateTime.Now.AddMonths(timeDiffrence < DateTime.Now.Day
                                || (timeDiffrence == DateTime.Now.Day && ReportSettings.Time.TimeOfDay < DateTime.Now.TimeOfDay) ? 1 : 0);
                            // Clamps to the target month's length. Day 31 chosen on 31 January,
                            // with the time already past, moves to February, and Min(31, 28) gives
                            // 28 in a non-leap year.
                            timeDiffrence = Math.Min(timeDiffrence, DateTime.DaysInMonth(lastReport.Year, lastReport.Month));
                            ReportSettings.LastReport = new DateTime(lastReport.Year, lastReport.Month, timeDiffrence,
                                                                     ReportSettings.Time.Hour, ReportSettings.Time.Minute, 0);
                            break;
                    }

                    // A Yes keeps the automatic reset. A No clears both the setting and the check
                    // box.
                    if (chbAutoReset.Checked)
                    {
                        isAutomaticHelp = true;
                        if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
                        {
                            // In right-to-left cultures the same question is shown right-aligned
                            // with RTL reading.
                            if (MessageBox.Show(this, LocalizeManager.GetLocalized("resetMessage"), Text,
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
                                                MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading) == DialogResult.No)
                            {
                                ReportSettings.AutomaticReset = chbAutoReset.Checked = false;
                            }
                        }
                        else if (MessageBox.Show(this, LocalizeManager.GetLocalized("resetMessage"), Text,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            ReportSettings.AutomaticReset = chbAutoReset.Checked = false;
                        }
                    }
                    // A null view skips the empty-view warning.
                    QuickView view = ReportSettingsValue.GetView(ReportSettings.ReportId);
                    if (view != null && view.ManagerView.DisplayItemTotalCount < 1)
                    {
                        if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
                        {
                            if (MessageBox.Show(this, LocalizeManager.GetLocalized("message_view_have_no_items"),
                                LocalizeManager.GetLocalized("warning"),
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
                                                MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading) == DialogResult.No)
                            {
                                // Returning without setting DialogResult leaves the dialog open,
                                // with the fields above already written.
                                return;
                            }
                        }
                        else if (MessageBox.Show(this, LocalizeManager.GetLocalized("message_view_have_no_items"),
                            LocalizeManager.GetLocalized("warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // Setting DialogResult closes the modal dialog and hands OK back to the
                    // caller.
                    DialogResult = DialogResult.OK;
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the settings into the controls each time the form is shown. Setting cbInterval's
        /// index also fires its change handler. MonthDay must be 1 to 32 and the enum values must
        /// be valid indexes, or the SelectedIndex setters throw.
        /// </summary>
        private void CounterReportSettings_Shown(object sender, EventArgs e)
        {
            tbReportName.Text = ReportSettings.ReportName;
            cbInterval.SelectedIndex = (int)ReportSettings.ReportMode;
            try
            {
                tPTime.Text = ReportSettings.Time.ToString();
            }
            catch (FormatException)
            {
                // Mono's time picker reads its text in the picker's own format only.
                tPTime.Value = ReportSettings.Time;
            }
            cbDay.SelectedIndex = (int)ReportSettings.WeekDay;
            // MonthDay 32 selects the last-day entry at index 31.
            cbDate.SelectedIndex = ReportSettings.MonthDay - 1;
            tbEmail.Text = ReportSettings.EmailAddresses;
            cbFormat.SelectedIndex = (int)ReportSettings.FileFormat;
            tbEmailSubject.Text = ReportSettings.EmailSubject;
            chbAutoReset.Checked = ReportSettings.AutomaticReset;
            UpdateControls();
        }

        /// <summary>
        /// Index 1 (weekly) enables only the weekday list, and index 2 (monthly) enables only the
        /// date list. Index 0 or no selection disables both.
        /// </summary>
        private void UpdateControls()
        {
            cbDay.Enabled = cbInterval.SelectedIndex == 1;
            cbDate.Enabled = cbInterval.SelectedIndex == 2;
        }

        private void cbInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // btCancel also carries DialogResult.Cancel from the designer, so either path closes
            // the form with Cancel.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Wyswietla pomoc
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void CounterReportSettings_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The help topic opens with a new, unshown Form as its owner.
            if (!isAutomaticHelp)
                Help.ShowHelp(new Form(), WorkbenchForm.Instance.HelpFilePath, HelpNavigator.Topic, "66232.html");
        }
    }

    /// <summary>
    /// Accepts only non-empty strings of ASCII digits whose value is below 29.
    /// </summary>
    public class MonthChecker : TextBoxValueChecker
    {
        #region
        /// <summary>
        ///  Opis wartsi
        /// </summary>
        public override string ValueDescription
        {
            get { return LocalizeManager.GetLocalized("incorrectValue"); }
        }
        #endregion

        private Regex patternMonth = new Regex("^[0-9]*$");

        /// <summary>
        /// Sprawdza miesiac 
        /// </summary>
        /// <param name="s">s</param>
        /// <returns>true if s</returns>
        public override bool CheckValue(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }
            Match matche = patternMonth.Match(s);
            // "28" passes and "29" fails. A digit string beyond the int range makes int.Parse
            // throw OverflowException.
            return matche.Success && int.Parse(s) < 29;

        }
    }

    /// <summary>
    /// Sprawdznie wieloczesciowej poczty
    /// </summary>
    public class MultiMailTextBoxCheker : MailTextBoxCheker
    {
        /// <summary>
        /// The separator given here replaces the field's default of a space.
        /// </summary>
        public MultiMailTextBoxCheker(char separator)
        {
            Separator = separator;
        }

        public char Separator
        {
            get { return separator; }
            set { separator = value; }
        }

        private char separator = ' ';

        /// <summary>
        /// Opis wartsci
        /// </summary>
        public override string ValueDescription
        {
            get
            {
                // Reports the too-many-addresses message only when the most recent CheckValue call
                // failed on the count. This state makes the text depend on the order of calls.
                if (isMax)
                    return LocalizeManager.GetLocalized("maxEmails");
                return base.ValueDescription;
            }
        }

        /// <summary>
        /// Written by every CheckValue call and read by ValueDescription.
        /// </summary>
        private bool isMax=false;

        /// <summary>
        /// Sprawdza wartosc
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public override bool CheckValue(string s)
        {
            // Empty input fails and clears the count flag, so the base description is used.
            if(string.IsNullOrEmpty(s)) 
                return isMax=false;
            string[] arr = s.Trim().Split(Separator);
            isMax = arr.Length > 3;
            if (isMax)
                return false; 
            foreach (string item in arr)
            {
                // Each part is trimmed and checked by the base mail check. An empty part, as from
                // a trailing separator, fails the whole value.
                bool b =!string.IsNullOrEmpty(item.Trim())&& base.CheckValue(item.Trim());
                if(!b)
                    return false; 
            }
            return true;
        }                             
    }  
}
