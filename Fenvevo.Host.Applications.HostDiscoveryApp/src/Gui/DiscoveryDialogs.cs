/*
 * Two discovery dialogs. DiscoveryProgressDialog is updated by the discovery worker from its own
 * thread: every label and button change goes through OnUiThread, which moves it onto the form's
 * thread. Stop hands the dialog's polling session to DiscoveryController. ScheduledDiscoveryDialog
 * reads the controller's scheduled discoveries and shows each one's mode and schedule in words.
 * Delete removes an entry by its row index and then rebuilds the list, so rows and list entries
 * stay in the same order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.Core;
using Fenvevo.Core.Services.Scheduler;
using Fenvevo.Host.Services.HostDiscovery;

namespace Fenvevo.Host.Applications.HostDiscoveryApp.Gui
{
    /// <summary>
    /// Shows the status of a running discovery; Stop ends its polling session. The discovery worker
    /// writes to it from its own thread.
    /// </summary>
    public class DiscoveryProgressDialog : Form
    {
        private readonly Label lblStatus = new Label();
        private readonly ProgressBar progress = new ProgressBar();
        private readonly Button btnStop = new Button();

        public DiscoveryProgressDialog()
        {
            Text = ResourceService.GetString("discovery_progress");
            ClientSize = new Size(360, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // With no control box the user cannot close the dialog from the title bar, so it stays
            // open until the code that shows it closes it.
            ControlBox = false;
            ShowInTaskbar = false;
            lblStatus.SetBounds(15, 10, 330, 20);
            progress.SetBounds(15, 40, 330, 18);
            progress.Style = ProgressBarStyle.Marquee;
            btnStop.SetBounds(270, 72, 75, 25);
            btnStop.Text = ResourceService.GetString("stop");
            // Stop starts disabled; the owner turns it on through StopEnabled once there is
            // something to stop.
            btnStop.Enabled = false;
            btnStop.Click += btnStop_Click;
            Controls.AddRange(new Control[] { lblStatus, progress, btnStop });
        }

        /// <summary>The polling session of the discovery; null until its polling starts.</summary>
        public string PollingSession { get; set; }

        /// <summary>
        /// Only the setter is marshalled to the UI thread; the getter reads the button directly.
        /// </summary>
        public bool StopEnabled
        {
            get { return btnStop.Enabled; }
            set { OnUiThread(delegate { btnStop.Enabled = value; }); }
        }

        public void ShowStatus(string status)
        {
            OnUiThread(delegate { lblStatus.Text = status; });
        }

        /// <summary>
        /// Disabling the button first keeps a second click from sending the stop again. With no
        /// session yet, nothing is stopped and the button stays disabled.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            btnStop.Enabled = false;
            if (PollingSession != null)
                DiscoveryController.Instance.StopPolling(PollingSession);
        }

        /// <summary>
        /// A disposed form is skipped, because its controls can no longer be updated. BeginInvoke
        /// queues the change without blocking the calling worker thread; on the UI thread the
        /// action runs at once.
        /// </summary>
        private void OnUiThread(MethodInvoker action)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }
    }

    /// <summary>The scheduled discoveries with their schedule; Delete removes one from the scheduler and the workspace file.</summary>
    public class ScheduledDiscoveryDialog : Form
    {
        private readonly ListView lstJobs = new ListView();

        public ScheduledDiscoveryDialog()
        {
            Text = ResourceService.GetString("scheduled_discoveries");
            ClientSize = new Size(520, 300);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            lstJobs.SetBounds(10, 10, 500, 245);
            lstJobs.View = View.Details;
            lstJobs.FullRowSelect = true;
            lstJobs.MultiSelect = false;
            lstJobs.Columns.Add(ResourceService.GetString("discovery_mode"), 240);
            lstJobs.Columns.Add(ResourceService.GetString("discovery_schedule"), 250);
            Button btnDelete = new Button();
            btnDelete.SetBounds(350, 265, 75, 25);
            btnDelete.Text = ResourceService.GetString("delete");
            btnDelete.Click += btnDelete_Click;
            Button btnClose = new Button();
            btnClose.SetBounds(435, 265, 75, 25);
            btnClose.Text = ResourceService.GetString("close");
            btnClose.DialogResult = DialogResult.Cancel;
            CancelButton = btnClose;
            Controls.AddRange(new Control[] { lstJobs, btnDelete, btnClose });
            FillList();
        }

        private void FillList()
        {
            lstJobs.Items.Clear();
            // Rows are added in the list's own order, and the ListView is unsorted, so a row's
            // index equals its entry's index in ScheduledDiscoveryList.
            foreach (DiscoveryParam param in DiscoveryController.Instance.ScheduledJobs.ScheduledDiscoveryList)
                lstJobs.Items.Add(new ListViewItem(new string[] { DescribeMode(param), DescribeSchedule(param.Schedule) }));
        }

        private static string DescribeMode(DiscoveryParam param)
        {
            switch (param.DiscoveryMode)
            {
                case DiscoveryParam.MODE_DOMAIN:
                    return ResourceService.GetString("mode_domain") + " " + param.Domain;
                case DiscoveryParam.MODE_AD:
                    return ResourceService.GetString("mode_ad") + " " + param.SelectedAdGroup;
                case DiscoveryParam.MODE_IP_RANGE:
                    // Several ranges or addresses are joined with commas, for example "range1,
                    // range2".
                    return ResourceService.GetString("mode_ip_range") + " " + string.Join(", ", param.IpRangeList.ToArray());
                default:
                    return ResourceService.GetString("mode_ip") + " " + string.Join(", ", param.IpAddressList.ToArray());
            }
        }

        /// <summary>The cron schedule in words, as the wizard's confirmation step words it.</summary>
        internal static string DescribeSchedule(string cronExpression)
        {
            CronSchedule cron = new CronSchedule(cronExpression);
            // The fixed date only carries the hour and minute; ToShortTimeString drops it. For
            // hour "9" and minute "5" this gives the local short form of 9:05.
            string time = new DateTime(2009, 7, 31, int.Parse(cron.GetSelectedHour()), int.Parse(cron.GetSelectedMinute()), 0).ToShortTimeString();
            // A day of week other than "?" means a weekly schedule. The cron day number runs from
            // 1 for Sunday, so "2" maps to days[1], "monday".
            if (!cron.GetSelectedDayOfWeek().Equals("?"))
            {
                string[] days = { "sunday", "monday", "tuesday", "wednesday", "thursday", "friday", "saturday" };
                return string.Format(ResourceService.GetString("start_weekly"), ResourceService.GetString(days[int.Parse(cron.GetSelectedDayOfWeek()) - 1]), time);
            }
            // "*" or "?" in the day of month means no particular day, which falls through to
            // daily.
            if (!cron.GetSelectedDayOfMonth().Equals("?") && !cron.GetSelectedDayOfMonth().Equals("*"))
            {
                // "L" is the cron mark for the month's last day and is shown as the "last" text;
                // any other value is shown as the day number.
                string day = cron.GetSelectedDayOfMonth().Equals("L") ? ResourceService.GetString("last") : cron.GetSelectedDayOfMonth();
                return string.Format(ResourceService.GetString("start_monthly"), day, time);
            }
            return string.Format(ResourceService.GetString("start_daily"), time);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstJobs.SelectedIndices.Count == 0)
                return;
            // MultiSelect is off, so at most one row is selected, and its index addresses the
            // matching scheduled discovery.
            DiscoveryController.Instance.ScheduledJobs.DeleteScheduledDiscovery(lstJobs.SelectedIndices[0]);
            // The list is rebuilt from the controller, so the rows after the deleted one move up
            // and their indices stay aligned.
            FillList();
        }
    }
}
