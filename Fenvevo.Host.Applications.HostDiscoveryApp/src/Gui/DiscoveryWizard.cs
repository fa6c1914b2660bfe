/*
 * Runs a four-step host discovery wizard: choose a discovery mode, enter the domain, directory
 * group, address ranges or addresses, pick a schedule, then confirm. Each step is a control
 * implementing IDiscoveryStep and is shown inside one panel; SetData fills it from the shared
 * DiscoveryParam and GetData writes it back, and a false result keeps the wizard on that step.
 * Next pushes the current step on a stack and Back pops it, so Back returns the same control
 * instance the user left. After the confirmation, Finish records the entered addresses and host
 * names for auto-completion, closes the form and hands the parameters to DiscoveryController.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.Core;
using Fenvevo.Core.Common.Util;
using Fenvevo.Core.Services.Scheduler;
using Fenvevo.Host.Services.HostDiscovery;

namespace Fenvevo.Host.Applications.HostDiscoveryApp.Gui
{
    /// <summary>
    /// The host discovery wizard: how to find the hosts (domain, directory folder, address range, addresses),
    /// the hosts or folder, when to run, a confirmation; Finish hands the parameters to the controller.
    /// </summary>
    public class DiscoveryWizard : Form
    {
        /// <summary>
        /// Shared by every step: each step reads its fields from this object on display and writes
        /// them back on Next, so going Back shows what was entered before.
        /// </summary>
        private readonly DiscoveryParam param = new DiscoveryParam();
        private readonly Label lblInstruction1 = new Label();
        private readonly Label lblInstruction2 = new Label();
        private readonly Panel pnlStep = new Panel();
        private readonly Button btnBack = new Button();
        private readonly Button btnNext = new Button();
        private readonly Button btnCancel = new Button();
        /// <summary>
        /// Steps already passed, most recent on top; Back is enabled only while this holds at least
        /// one step.
        /// </summary>
        private readonly Stack<Control> previousSteps = new Stack<Control>();
        private readonly DiscoveryModeStep modeStep = new DiscoveryModeStep();
        private readonly DiscoveryScheduleStep scheduleStep = new DiscoveryScheduleStep();
        private readonly DiscoveryConfirmControl confirmStep = new DiscoveryConfirmControl();
        /// <summary>
        /// Created on first use and then reused, unlike the domain, range and address steps, which
        /// are created anew each time Next leaves the mode step.
        /// </summary>
        private DiscoverySelAdGroupControl adStep;
        private Control currentStep;

        public DiscoveryWizard()
        {
            Text = ResourceService.GetString("host_discovery_wizard");
            ClientSize = new Size(480, 360);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            lblInstruction1.SetBounds(20, 10, 440, 20);
            lblInstruction1.Font = new Font(Font, FontStyle.Bold);
            lblInstruction2.SetBounds(20, 30, 440, 30);
            pnlStep.SetBounds(20, 65, 440, 240);
            btnBack.SetBounds(215, 320, 75, 25);
            btnBack.Text = ResourceService.GetString("back");
            btnBack.Click += btnBack_Click;
            btnNext.SetBounds(295, 320, 75, 25);
            btnNext.Click += btnNext_Click;
            btnCancel.SetBounds(385, 320, 75, 25);
            btnCancel.Text = ResourceService.GetString("cancel");
            btnCancel.Click += delegate { Close(); };
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblInstruction1, lblInstruction2, pnlStep, btnBack, btnNext, btnCancel });
            // The mode step is the first step shown and has nothing under it on the stack, so Back
            // starts disabled.
            ShowStep(modeStep);
        }

        /// <summary>The parameters the steps fill in.</summary>
        public DiscoveryParam Param
        {
            get { return param; }
        }

        /// <summary>
        /// Lets a step, such as the directory group step given ParentWizard, turn Next off while
        /// its input is incomplete.
        /// </summary>
        public void EnableNextButton(bool enable)
        {
            btnNext.Enabled = enable;
        }

        /// <summary>
        /// The step must implement IDiscoveryStep, or the cast throws.
        /// </summary>
        private void ShowStep(Control step)
        {
            currentStep = step;
            step.Dock = DockStyle.Fill;
            pnlStep.Controls.Clear();
            pnlStep.Controls.Add(step);
            IDiscoveryStep discoveryStep = (IDiscoveryStep)step;
            // Next is re-enabled before SetData so a step that disables it in SetData keeps it
            // disabled.
            btnNext.Enabled = true;
            discoveryStep.SetData(param);
            lblInstruction1.Text = discoveryStep.GetInstruction1();
            lblInstruction2.Text = discoveryStep.GetInstruction2();
            btnBack.Enabled = previousSteps.Count > 0;
            // Only the confirmation step labels the button Finish; btnNext_Click then ends the
            // wizard because NextStep returns null there.
            btnNext.Text = ResourceService.GetString(step == confirmStep ? "finish" : "next");
        }

        /// <summary>The step after the current one; null after the confirmation.</summary>
        private Control NextStep()
        {
            // The mode step branches on the mode GetData just stored; for example, the address
            // range mode leads to a new DiscoveryIpRangeStep, and any unmatched mode value falls
            // to the address list step.
            if (currentStep == modeStep)
            {
                switch (param.DiscoveryMode)
                {
                    case DiscoveryParam.MODE_DOMAIN:
                        return new DiscoveryDomainStep();
                    case DiscoveryParam.MODE_AD:
                        if (adStep == null)
                        {
                            adStep = new DiscoverySelAdGroupControl();
                            adStep.ParentWizard = this;
                        }
                        return adStep;
                    case DiscoveryParam.MODE_IP_RANGE:
                        return new DiscoveryIpRangeStep();
                    default:
                        return new DiscoveryIpStep();
                }
            }
            if (currentStep == scheduleStep)
                return confirmStep;
            if (currentStep == confirmStep)
                return null;
            // Any step other than mode, schedule and confirmation, that is, each mode-specific
            // input step, leads to the schedule step.
            return scheduleStep;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // A step that rejects its input returns false here, and the wizard stays where it is
            // without pushing anything.
            if (!((IDiscoveryStep)currentStep).GetData(param))
                return;
            Control next = NextStep();
            // Null comes only after the confirmation step, so this is the Finish click.
            if (next == null)
            {
                Finish();
                return;
            }
            // The current step is pushed before switching so Back can show this exact control
            // again.
            previousSteps.Push(currentStep);
            ShowStep(next);
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // ShowStep calls SetData on the popped step, so it shows the current parameters rather
            // than its own last state.
            if (previousSteps.Count > 0)
                ShowStep(previousSteps.Pop());
        }

        /// <summary>Keeps the entered addresses and names for auto-completion, then starts or schedules the discovery.</summary>
        private void Finish()
        {
            // Only the two address-based modes keep history; domain and directory group
            // discoveries leave it unchanged.
            if (param.DiscoveryMode == DiscoveryParam.MODE_IP || param.DiscoveryMode == DiscoveryParam.MODE_IP_RANGE)
            {
                // IpRangeList holds single endpoint addresses, two per range, so each endpoint is
                // recorded individually next to the plain addresses.
                List<string> entries = new List<string>(param.IpAddressList);
                entries.AddRange(param.IpRangeList);
                foreach (string entry in entries)
                {
                    // Entries that NetUtil.ValidateIpAddress accepts go to the address history and
                    // the rest, host names, to the host history; each is added only if not already
                    // present.
                    AutoCompleteStringCollection history = NetUtil.ValidateIpAddress(entry)
                        ? DiscoveryController.Instance.PreviousIPs : DiscoveryController.Instance.PreviousHosts;
                    if (!history.Contains(entry))
                        history.Add(entry);
                }
                DiscoveryController.Instance.SavePreviousIPs();
                DiscoveryController.Instance.SavePreviousHosts();
            }
            // The form closes before discovery starts, so StartDiscovery receives param after the
            // wizard is gone.
            Close();
            DiscoveryController.Instance.StartDiscovery(param);
        }
    }

    /// <summary>Base of the wizard's own steps: a text for the two instruction lines.</summary>
    public abstract class DiscoveryStepControl : UserControl, IDiscoveryStep
    {
        private readonly string instruction1;
        private readonly string instruction2;

        /// <summary>
        /// Both arguments are resource keys; the second may be null for a step with only one
        /// instruction line.
        /// </summary>
        protected DiscoveryStepControl(string instruction1, string instruction2)
        {
            this.instruction1 = instruction1;
            this.instruction2 = instruction2;
        }

        public abstract void SetData(DiscoveryParam param);

        public abstract bool GetData(DiscoveryParam param);

        public string GetInstruction1()
        {
            return ResourceService.GetString(instruction1);
        }

        public string GetInstruction2()
        {
            // A null key yields an empty second line instead of a resource lookup.
            return instruction2 == null ? string.Empty : ResourceService.GetString(instruction2);
        }

        public bool ShowingExcludedHost()
        {
            return false;
        }

        protected static string[] Lines(TextBox box)
        {
            List<string> lines = new List<string>();
            foreach (string line in box.Lines)
                if (line.Trim().Length > 0)
                    lines.Add(line.Trim());
            return lines.ToArray();
        }

        /// <summary>
        /// Always returns false so a GetData can reject input and report it in one statement, as in
        /// return Invalid(line).
        /// </summary>
        protected bool Invalid(string entry)
        {
            MessageBox.Show(this, string.Format(ResourceService.GetString("invalid_address"), entry),
                ResourceService.GetString("host_discovery_wizard"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }

    public class DiscoveryModeStep : DiscoveryStepControl
    {
        /// <summary>
        /// Index i stands for mode i + 1, matching the order of the labels below and the i + 1
        /// written in GetData.
        /// </summary>
        private readonly RadioButton[] modes = new RadioButton[4];

        public DiscoveryModeStep() : base("mode_instruction_1", "mode_instruction_2")
        {
            string[] labels = { "mode_domain", "mode_ad", "mode_ip_range", "mode_ip" };
            for (int i = 0; i < modes.Length; i++)
            {
                modes[i] = new RadioButton();
                modes[i].SetBounds(10, 10 + 30 * i, 400, 24);
                modes[i].Text = ResourceService.GetString(labels[i]);
                Controls.Add(modes[i]);
            }
        }

        public override void SetData(DiscoveryParam param)
        {
            // A mode outside MODE_DOMAIN to MODE_IP falls back to MODE_IP, so modes[mode - 1]
            // always stays within the four buttons and exactly one is checked.
            int mode = param.DiscoveryMode >= DiscoveryParam.MODE_DOMAIN && param.DiscoveryMode <= DiscoveryParam.MODE_IP ? param.DiscoveryMode : DiscoveryParam.MODE_IP;
            modes[mode - 1].Checked = true;
        }

        public override bool GetData(DiscoveryParam param)
        {
            // The radio buttons share one container and are mutually exclusive, so at most one
            // sets the mode; with none checked the previous mode stays.
            for (int i = 0; i < modes.Length; i++)
                if (modes[i].Checked)
                    param.DiscoveryMode = i + 1;
            return true;
        }
    }

    public class DiscoveryDomainStep : DiscoveryStepControl
    {
        private readonly ComboBox cbxDomain = new ComboBox();

        public DiscoveryDomainStep() : base("domain_instruction_1", null)
        {
            Label label = new Label();
            label.SetBounds(10, 13, 100, 20);
            label.Text = ResourceService.GetString("mode_domain") + ":";
            cbxDomain.SetBounds(110, 10, 300, 21);
            // FindDomains runs in the constructor, so the domain list is read again each time the
            // wizard creates this step.
            cbxDomain.Items.AddRange(DiscoveryManager.Instance.FindDomains().ToArray());
            Controls.Add(label);
            Controls.Add(cbxDomain);
        }

        public override void SetData(DiscoveryParam param)
        {
            // A null domain shows as empty text; the user may type a domain that is not in the
            // list.
            cbxDomain.Text = param.Domain ?? string.Empty;
        }

        public override bool GetData(DiscoveryParam param)
        {
            // Stored trimmed and never rejected, so an empty domain passes this step.
            param.Domain = cbxDomain.Text.Trim();
            return true;
        }
    }

    /// <summary>Addresses or host names, added one by one with auto-completion from earlier discoveries.</summary>
    public class DiscoveryIpStep : DiscoveryStepControl
    {
        private readonly TextBox txbHost = new TextBox();
        private readonly ListBox lstHosts = new ListBox();

        public DiscoveryIpStep() : base("ip_instruction_1", "mode_instruction_2")
        {
            txbHost.SetBounds(10, 10, 320, 20);
            txbHost.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            txbHost.AutoCompleteSource = AutoCompleteSource.CustomSource;
            // Suggestions combine both histories that Finish in DiscoveryWizard extends.
            foreach (string ip in DiscoveryController.Instance.PreviousIPs)
                txbHost.AutoCompleteCustomSource.Add(ip);
            foreach (string host in DiscoveryController.Instance.PreviousHosts)
                txbHost.AutoCompleteCustomSource.Add(host);
            Button btnAdd = new Button();
            btnAdd.SetBounds(340, 8, 90, 24);
            btnAdd.Text = "Add";
            btnAdd.Click += delegate { AddHost(); };
            lstHosts.SetBounds(10, 40, 320, 190);
            lstHosts.SelectionMode = SelectionMode.MultiExtended;
            Button btnRemove = new Button();
            btnRemove.SetBounds(340, 40, 90, 24);
            btnRemove.Text = ResourceService.GetString("delete");
            btnRemove.Click += delegate
            {
                // SelectedItems shrinks with each removal, so the first selected item is taken
                // every time until none are left.
                while (lstHosts.SelectedItems.Count > 0)
                    lstHosts.Items.Remove(lstHosts.SelectedItems[0]);
            };
            // Enter in the text box adds the entry just as the Add button does.
            txbHost.KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) AddHost(); };
            Controls.AddRange(new Control[] { txbHost, btnAdd, lstHosts, btnRemove });
        }

        /// <summary>
        /// Empty text is ignored, text that is neither an address nor a host name gets an error
        /// message and stays in the box, and a duplicate is not listed twice; an accepted entry
        /// clears the box.
        /// </summary>
        private void AddHost()
        {
            string host = txbHost.Text.Trim();
            if (host.Length == 0)
                return;
            if (!NetUtil.ValidateIpAddress(host) && !NetUtil.ValidateHostName(host))
            {
                Invalid(host);
                return;
            }
            if (!lstHosts.Items.Contains(host))
                lstHosts.Items.Add(host);
            txbHost.Clear();
        }

        public override void SetData(DiscoveryParam param)
        {
            lstHosts.Items.Clear();
            foreach (string host in param.IpAddressList)
                lstHosts.Items.Add(host);
        }

        public override bool GetData(DiscoveryParam param)
        {
            // Text still in the box is added first, so a host typed but not added yet counts when
            // Next is clicked.
            AddHost();
            // An empty list keeps the wizard on this step without a message.
            if (lstHosts.Items.Count == 0)
                return false;
            // The existing list is cleared and refilled rather than replaced.
            param.IpAddressList.Clear();
            foreach (object host in lstHosts.Items)
                param.IpAddressList.Add(host.ToString());
            return true;
        }
    }

    /// <summary>Address ranges, one "first - last" a line.</summary>
    public class DiscoveryIpRangeStep : DiscoveryStepControl
    {
        private readonly TextBox txbRanges = new TextBox();

        public DiscoveryIpRangeStep() : base("ip_range_instruction_1", "mode_instruction_2")
        {
            txbRanges.SetBounds(10, 10, 420, 220);
            txbRanges.Multiline = true;
            txbRanges.ScrollBars = ScrollBars.Vertical;
            Controls.Add(txbRanges);
        }

        public override void SetData(DiscoveryParam param)
        {
            List<string> lines = new List<string>();
            for (int i = 0; i + 1 < param.IpRangeList.Count; i += 2)
                lines.Add(param.IpRangeList[i] + " - " + param.IpRangeList[i + 1]);
            txbRanges.Lines = lines.ToArray();
        }

        public override bool GetData(DiscoveryParam param)
        {
            List<string> ranges = new List<string>();
            foreach (string line in Lines(txbRanges))
            {
                string[] ends = line.Split('-');
                if (ends.Length != 2 || !NetUtil.ValidateIpAddress(ends[0].Trim()) || !NetUtil.ValidateIpAddress(ends[1].Trim()))
                    return Invalid(line);
                ranges.Add(ends[0].Trim());
                ranges.Add(ends[1].Trim());
            }
            if (ranges.Count == 0)
                return false;
            // Endpoints are stored flat, first then last for each range, which is the pairing
            // SetData reads back.
            param.IpRangeList = ranges;
            return true;
        }
    }

    /// <summary>At once, or daily, weekly or monthly at a time (a cron schedule).</summary>
    public class DiscoveryScheduleStep : DiscoveryStepControl
    {
        private readonly RadioButton rdbNow = new RadioButton();
        private readonly RadioButton rdbDaily = new RadioButton();
        private readonly RadioButton rdbWeekly = new RadioButton();
        private readonly RadioButton rdbMonthly = new RadioButton();
        private readonly DateTimePicker dtpTime = new DateTimePicker();
        private readonly ComboBox cbxWeekday = new ComboBox();
        private readonly ComboBox cbxDay = new ComboBox();

        public DiscoveryScheduleStep() : base("schedule_instruction_1", "schedule_instruction_2")
        {
            rdbNow.SetBounds(10, 10, 300, 24);
            rdbNow.Text = ResourceService.GetString("start_immediately");
            rdbNow.Checked = true;
            rdbDaily.SetBounds(10, 40, 120, 24);
            rdbDaily.Text = "Daily";
            rdbWeekly.SetBounds(10, 70, 120, 24);
            rdbWeekly.Text = "Weekly";
            rdbMonthly.SetBounds(10, 100, 120, 24);
            rdbMonthly.Text = "Monthly";
            cbxWeekday.SetBounds(140, 70, 150, 21);
            cbxWeekday.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (string day in new string[] { "sunday", "monday", "tuesday", "wednesday", "thursday", "friday", "saturday" })
                cbxWeekday.Items.Add(ResourceService.GetString(day));
            // Index 1 is the second entry of the list above, so Monday is preselected.
            cbxWeekday.SelectedIndex = 1;
            cbxDay.SetBounds(140, 100, 150, 21);
            cbxDay.DropDownStyle = ComboBoxStyle.DropDownList;
            for (int day = 1; day <= 31; day++)
                cbxDay.Items.Add(day.ToString());
            // The entry after day 31 has index 31 and is turned into the cron value "L" in
            // GetData.
            cbxDay.Items.Add(ResourceService.GetString("last"));
            cbxDay.SelectedIndex = 0;
            Label label = new Label();
            label.SetBounds(10, 143, 120, 20);
            label.Text = ResourceService.GetString("start_time");
            dtpTime.SetBounds(140, 140, 150, 20);
            dtpTime.Format = DateTimePickerFormat.Time;
            dtpTime.ShowUpDown = true;
            Controls.AddRange(new Control[] { rdbNow, rdbDaily, rdbWeekly, rdbMonthly, cbxWeekday, cbxDay, label, dtpTime });
        }

        public override void SetData(DiscoveryParam param)
        {
        }

        public override bool GetData(DiscoveryParam param)
        {
            // Immediate start is shown by a null Schedule.
            if (rdbNow.Checked)
            {
                param.Schedule = null;
                return true;
            }
            CronSchedule schedule = new CronSchedule();
            // Only the hour and minute of the picker are used; for example, 14:05 gives hour "14"
            // and minute "5", and a daily schedule sets nothing more.
            schedule.SetSelectedHour(dtpTime.Value.Hour.ToString());
            schedule.SetSelectedMinute(dtpTime.Value.Minute.ToString());
            if (rdbWeekly.Checked)
                schedule.SetSelectedDayOfWeek((cbxWeekday.SelectedIndex + 1).ToString());
            else if (rdbMonthly.Checked)
                schedule.SetSelectedDayOfMonth(cbxDay.SelectedIndex == 31 ? "L" : (cbxDay.SelectedIndex + 1).ToString());
            param.Schedule = schedule.ToString();
            return true;
        }
    }
}
