/*
 * Shows the last page of the discovery wizard: a read-only text box that summarises the chosen
 * DiscoveryParam, first its mode and targets and then its schedule. SetData builds the whole text
 * in one StringBuilder and replaces the box's contents on each call. GetData leaves the parameter
 * unchanged and returns true, and the two instruction methods return resource strings. The weekday
 * names are read from string resources when the control is constructed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using Fenvevo.Host.Applications.HostDiscoveryApp.Gui;
using Fenvevo.Host.Applications.HostDiscoveryApp.Resources;
using Fenvevo.Core.Services.Scheduler;
using Fenvevo.Host.Services.HostDiscovery;
using ICSharpCode.Core;

namespace Fenvevo.Host.Applications.HostDiscoveryApp.Gui
{
    /// <summary>
    /// Final confirmation at the end of discovery wizard
    /// </summary>
    public class DiscoveryConfirmControl : System.Windows.Forms.UserControl, IDiscoveryStep
    {
        /// <summary>
        /// Indexed from Sunday at 0, so a cron day-of-week value minus one picks the name: "1"
        /// gives sunday and "7" gives saturday.
        /// </summary>
        string[] weekdays = { 
				ResourceService.GetString("sunday"),
				ResourceService.GetString("monday"),
				ResourceService.GetString("tuesday"),
				ResourceService.GetString("wednesday"),
				ResourceService.GetString("thursday"),
				ResourceService.GetString("friday"),
				ResourceService.GetString("saturday")
			};

        #region Controls

        private System.ComponentModel.IContainer components = null;
        private TextBox txbConfirm;
        private Label lblWarning;

        #endregion

        #region Constructor and Implementation of IDiscoveryStep

        public DiscoveryConfirmControl()
        {
            InitializeComponent();
        }

        public void SetData(DiscoveryParam param)
        {
            StringBuilder sbInfo = new StringBuilder();
            sbInfo.Append(ResourceService.GetString("discovery_mode"));
            sbInfo.Append(" ");

            // Mode 1 adds only the domain mode string; mode 2 adds the AD folder, or the root
            // group string when none is selected; mode 3 lists IP ranges; any other value falls
            // through to the list of single addresses.
            if (param.DiscoveryMode == 1)
            {
                sbInfo.Append(ResourceService.GetString("mode_domain"));	// i18n
            }
			else if (param.DiscoveryMode == 2)
			{
				sbInfo.Append(ResourceService.GetString("mode_ad"));	// i18n
				sbInfo.Append(Environment.NewLine);
				sbInfo.Append(Environment.NewLine);
				sbInfo.Append(ResourceService.GetString("sel_ad_folder"));	// i18n
				sbInfo.Append(" ");
				if (string.IsNullOrEmpty(param.SelectedAdGroup))
				{
					sbInfo.Append(ResourceService.GetString("root_group"));	// i18n
				}
				else
				{
					sbInfo.Append(param.SelectedAdGroup);
				}
			}
            else if(param.DiscoveryMode == 3)
            {
                sbInfo.Append(ResourceService.GetString("mode_ip_range"));	// i18n
                sbInfo.Append(Environment.NewLine);
                sbInfo.Append(Environment.NewLine);
                sbInfo.Append(ResourceService.GetString("sel_ip_range"));	// i18n
                // Range entries come in pairs, with the start at i and the end at i+1, so the list
                // is expected to hold an even count; with entries a, b, c, d this prints the lines
                // "a - b" and "c - d".
                for (int i = 0; i < param.IpRangeList.Count; i+=2)
                {
                    sbInfo.Append(Environment.NewLine);
                    sbInfo.Append("        ");
                    sbInfo.Append(param.IpRangeList[i] + " - " + param.IpRangeList[i + 1]);
                }
            }
            else
            {
                sbInfo.Append(ResourceService.GetString("mode_ip"));	// i18n
                sbInfo.Append(Environment.NewLine);
                sbInfo.Append(Environment.NewLine);
                sbInfo.Append(ResourceService.GetString("sel_ip"));	// i18n
                foreach (object obj in param.IpAddressList)
                {
                    sbInfo.Append(Environment.NewLine);
                    sbInfo.Append("        ");
                    sbInfo.Append(obj.ToString());
                }
            }

            sbInfo.Append(Environment.NewLine);
            sbInfo.Append(Environment.NewLine);
            sbInfo.Append(ResourceService.GetString("discovery_schedule"));	// i18n
            sbInfo.Append(" ");

            if (param.Schedule == null)
            {
                sbInfo.Append(ResourceService.GetString("start_immediately"));	// i18n
            }
            else
            {
                CronSchedule cron = new CronSchedule(param.Schedule);
                // Only the hour and minute of this DateTime reach the text, through
                // ToShortTimeString, so the time is formatted in the current culture and the date
                // part plays no role.
                DateTime dtTarget = new DateTime(2009, 7, 31, int.Parse(cron.GetSelectedHour()),
                    int.Parse(cron.GetSelectedMinute()), 0);

                // Day of week is checked first, and any value other than "?" makes the schedule
                // weekly; for example "3" gives index 2, which is tuesday.
                if (!cron.GetSelectedDayOfWeek().Equals("?"))
                {
                    int wd = int.Parse(cron.GetSelectedDayOfWeek()) - 1;
                    sbInfo.Append(string.Format(ResourceService.GetString("start_weekly"),	// i18n
                        this.weekdays[wd], dtTarget.ToShortTimeString()));
                }
                else if (!cron.GetSelectedDayOfMonth().Equals("?") && !cron.GetSelectedDayOfMonth().Equals("*"))
                {
                    // Monthly applies only when day of month is neither "?" nor "*"; "L" shows the
                    // last-day string and any other value is printed as it is, while every
                    // remaining schedule is shown as daily.
                    string strL = cron.GetSelectedDayOfMonth().Equals("L") ? ResourceService.GetString("last") : cron.GetSelectedDayOfMonth();	// i18n
                    sbInfo.Append(string.Format(ResourceService.GetString("start_monthly"), strL, dtTarget.ToShortTimeString()));	// i18n
                }
                else
                {
                    sbInfo.Append(string.Format(ResourceService.GetString("start_daily"), dtTarget.ToShortTimeString()));	// i18n
                }
            }

            this.txbConfirm.Text = sbInfo.ToString();
        }

        /// <summary>
        /// Nothing is read back from this page, so param is left unchanged and the step always
        /// reports success.
        /// </summary>
        public bool GetData(DiscoveryParam param)
        {
            return true;
        }

        public string GetInstruction1()
        {
            return ResourceService.GetString("confirm_instruction_1");	// i18n
        }

        public string GetInstruction2()
        {
            return ResourceService.GetString("confirm_instruction_2");	// i18n
        }

        public bool ShowingExcludedHost()
        {
            return false;
        }
        #endregion

        #region Component Designer generated code
        
		/// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only on an explicit Dispose are the designer components released; the UserControl
            // base handles the child controls themselves.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscoveryConfirmControl));
            this.txbConfirm = new System.Windows.Forms.TextBox();
			this.lblWarning = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txbConfirm
			// 
			this.txbConfirm.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.txbConfirm, "txbConfirm");
			this.txbConfirm.Name = "txbConfirm";
			this.txbConfirm.ReadOnly = true;
			// 
			// lblWarning
			// 
			this.lblWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			resources.ApplyResources(this.lblWarning, "lblWarning");
			this.lblWarning.Name = "lblWarning";
			// 
			// DiscoveryConfirmControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblWarning);
			this.Controls.Add(this.txbConfirm);
			this.Name = "DiscoveryConfirmControl";
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

    }
}
