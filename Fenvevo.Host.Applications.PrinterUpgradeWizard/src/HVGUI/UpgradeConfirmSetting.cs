/*
 * Runs the final confirmation step of the printer driver upgrade wizard. On load it fills a
 * read-only text box with each host and its drivers, including the INF display version. On Next it
 * starts a worker thread that checks each host in turn. A host must answer RPC, each requested
 * driver must appear in the host's printer list, the chosen INF file must exist, and
 * IsDriverInstalled must return an object. The first failure shows an error, reports AllowProceed
 * false to the parent form and closes it; if every check passes, it reports AllowProceed true.
 * While the checks run, the visible message label keeps the parent's Next button disabled.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Fenvevo.Host.HostController;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.HVGUI.FromDeviceView;
using System.Drawing;
using System.Security.Principal;


namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.HVGUI
{
	/// <summary>
	/// Wizard page whose parent form is a BaseDeviceViewUpgrade or a BaseHostUpgradeDlg, chosen by
	/// parameters.SourceType; the casts below assume this pairing.
	/// </summary>
	class UpgradeConfirmSetting : PrinterUpgradeControl
    {
        /// <summary>
        /// Designer container; released in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Read-only summary box that UpgradeConfirmSetting_Load fills.
        /// </summary>
        private TextBox txbConfirm;
        /// <summary>
        /// Busy message label; its visibility drives whether the parent's Next button is enabled.
        /// </summary>
        private Label lbMsg;

        public UpgradeConfirmSetting()
        {
            InitializeComponent();
            // Next runs the checks on a worker thread; Back has an empty handler.
            this.NextClick += buttonNext_Click;
            this.BackClick += buttonBack_Click;
        }
        void buttonBack_Click(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Forwards the check result to the parent form's NextClickExecuted. It is queued through
        /// BeginInvoke from the worker, so it runs on the UI thread. If SourceType matches neither
        /// value, no result is sent.
        /// </summary>
        void buttonNextClickExecuted(Object sender, NextClickEventArgs args)
        {
            if (this.parameters.SourceType == SourceType.DeviceView)
            {
                ((BaseDeviceViewUpgrade)ParentForm).NextClickExecuted(this, args);
            }

            if (this.parameters.SourceType == SourceType.HostView)
            {
                ((BaseHostUpgradeDlg)ParentForm).NextClickExecuted(this, args);
            }
        }
        /// <summary>
        /// Parameterless delegate used to marshal both label show and hide calls onto the UI
        /// thread.
        /// </summary>
        public delegate void AddLabel();

        /// <summary>
        /// Lets buttonNextClickExecuted be queued with BeginInvoke together with its sender and
        /// event arguments.
        /// </summary>
        private delegate void NextClickExecutedDelegate(Object sender, NextClickEventArgs args);

        public void HideLabelToUI()
        {
            lbMsg.Visible = false;
        }

        /// <summary>
        /// Making the label visible raises VisibleChanged, which disables the parent's Next button
        /// while checks run.
        /// </summary>
        public void AddLabelToUI()
        {
            lbMsg.Visible = true;
            lbMsg.Show();
        }

	    /// <summary>
	    /// Worker-thread body. Each failure branch returns right after reporting, so at most one
	    /// result is sent per run and later hosts are not checked.
	    /// </summary>
	    private void buttonNextExecute()
	    {
			try
			{
	    		// Invoke blocks until the label is shown, so Next is disabled before any check
	    		// starts.
	    		this.Invoke(new AddLabel(AddLabelToUI));
		    	for (int index = 0; index < parameters.HostPropertyList.Count; index++)
		    	{
		    		// A host that fails the RPC check stops the whole run before its printer list
		    		// is read.
		    		if (!puc.IsRPCsupported(parameters.HostPropertyList[index].HostName))
		    		{
		    			if (this.parameters.SourceType == SourceType.DeviceView)
		    			{
		    				BaseDeviceViewUpgrade frm = (BaseDeviceViewUpgrade)this.ParentForm;
		    				this.Invoke((MethodInvoker)delegate { frm.Enabled = false; });
		    				this.ShowErrorMessage();
		    				if (((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
		    				{
		    					NextClickEventArgs e = new NextClickEventArgs();
		    					e.AllowProceed = false;
		    					NextClickExecutedDelegate dlg = new NextClickExecutedDelegate(this.buttonNextClickExecuted);
		    					this.BeginInvoke(dlg, new object[] { this, e });
		    				}
		    				this.BeginInvoke((MethodInvoker)delegate { frm.Close(); });
		    			}
		    			if (this.parameters.SourceType == SourceType.HostView)
		    			{
		    				BaseHostUpgradeDlg frm = (BaseHostUpgradeDlg)this.ParentForm;
		    				frm.Enabled = false;
		    				this.ShowErrorMessage();
		    				if (((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null)
		    				{
		    					NextClickEventArgs e = new NextClickEventArgs();
		    					e.AllowProceed = false;
		    					NextClickExecutedDelegate dlg = new NextClickExecutedDelegate(this.buttonNextClickExecuted);
		    					this.BeginInvoke(dlg, new object[] { this, e });
		    				}
		    				frm.Close();
		    			}
		    			return;
		    		}

		    		// Fetched once per host and reused for every driver match below.
		    		PrinterList printerlist = puc.PrinterList(parameters.HostPropertyList[index].HostName);

		    		foreach (var printerDriverParam in parameters.HostPropertyList[index].Printer_DriverParam)
		    		{
		    			// Set when any printer on the host uses this driver name; the loop does
		    			// not stop early. For example, requested "A" against printers using "B"
		    			// then "A" ends true.
		    			bool drivercount = false;
		    			for (int driverindex = 0; driverindex < printerlist.Count; driverindex++)
		    			{
		    				PrinterObject printerObject = printerlist[driverindex];
		    				if (printerDriverParam.DriverName == printerObject.DriverName)
		    				{
		    					drivercount = true;
		    				}
		    			}

		    			// No printer on the host uses this driver name, so the upgrade cannot
		    			// target it.
		    			if (!drivercount)
		    			{
		    				if (this.parameters.SourceType == SourceType.DeviceView)
		    				{
		    					BaseDeviceViewUpgrade frm = (BaseDeviceViewUpgrade)this.ParentForm;
		    					frm.Enabled = false;
		    					this.ShowErrorMessage();
		    					if (((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
		    					{
		    						NextClickEventArgs e = new NextClickEventArgs();
		    						e.AllowProceed = false;
		    						NextClickExecutedDelegate dlg = new NextClickExecutedDelegate(this.buttonNextClickExecuted);
		    						this.BeginInvoke(dlg, new object[] { this, e });
		    					}
		    					frm.Close();
		    				}
		    				if (this.parameters.SourceType == SourceType.HostView)
		    				{
		    					BaseHostUpgradeDlg frm = (BaseHostUpgradeDlg)this.ParentForm;
		    					frm.Enabled = false;
		    					this.ShowErrorMessage();
		    					if (((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null)
		    					{
		    						NextClickEventArgs e = new NextClickEventArgs();
		    						e.AllowProceed = false;
		    						NextClickExecutedDelegate dlg = new NextClickExecutedDelegate(this.buttonNextClickExecuted);
		    						this.BeginInvoke(dlg, new object[] { this, e });
		    					}
		    					frm.Close();
		    				}
		    				return;
		    			}
		    		}
		    		// Second pass over the same drivers, run only after every driver name has
		    		// matched a printer.
		    		for (int driverindex = 0; driverindex < parameters.HostPropertyList[index].Printer_DriverParam.Count; driverindex++)
		    		{
		    			DriverObject driverObject = new DriverObject();
		    			// When Bit_Type is true, Inf_Filepath is checked and IsDriverInstalled
		    			// gets true; otherwise Inf_Filepath64 is checked and it gets false.
		    			// UpgradeConfirmSetting_Load makes the same choice for its version text.
		    			if (parameters.HostPropertyList[index].Bit_Type == true)
		    			{
		    				driverObject = puc.IsDriverInstalled(parameters.HostPropertyList[index].HostName, parameters.HostPropertyList[index].Printer_DriverParam[driverindex].DriverName, true);
		    				// The INF path is checked on the local file system, not on the remote
		    				// host.
		    				FileInfo file = new FileInfo(parameters.HostPropertyList[index].Printer_DriverParam[driverindex].Inf_Filepath);
		    				if (!file.Exists)
		    				{
		    					if (this.parameters.SourceType == SourceType.DeviceView)
		    					{
		    						BaseDeviceViewUpgrade frm = (BaseDeviceViewUpgrade)this.ParentForm;
		    						frm.Enabled = false;
		    						this.ShowErrorMessage();
		    						if (((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
		    						{
		    							NextClickEventArgs e = new NextClickEventArgs();
		    							e.AllowProceed = false;
		    							NextClickExecutedDelegate dlg = new NextClickExecutedDelegate(this.buttonNextClickExecuted);
		    							this.BeginInvoke(dlg, new object[] { this, e });
		    						}
		    						frm.Close();
		    					}
		    					if (this.parameters.SourceType == SourceType.HostView)
		    					{
		    						BaseHostUpgradeDlg frm = (BaseHostUpgradeDlg)this.ParentForm;
		    						frm.Enabled = false;
		    						this.ShowErrorMessage();
		    						if (((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null)
		    						{
		    							NextClickEventArgs e = new NextClickEventArgs();
		    							e.AllowProceed = false;
		    							NextClickExecutedDelegate dlg = new NextClickExecutedDelegate(this.buttonNextClickExecuted);
		    							this.BeginInvoke(dlg, new object[] { this, e });
		    						}
		    						frm.Close();
		    					}
		    					return;
		    				}
		    			}
		    			else
		    			{
		    				driverObject = puc.IsDriverInstalled(parameters.HostPropertyList[index].HostName, parameters.HostPropertyList[index].Printer_DriverParam[driverindex].DriverName, false);
		    				FileInfo file = new FileInfo(parameters.HostPropertyList[index].Printer_DriverParam[driverindex].Inf_Filepath64);
		    				if (!file.Exists)
		    				{
		    					if (this.parameters.SourceType == SourceType.DeviceView)
		    					{
		    						BaseDeviceViewUpgrade frm = (BaseDeviceViewUpgrade)this.ParentForm;
		    						frm.Enabled = false;
		    						this.ShowErrorMessage();
		    						if (((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
		    						{
		    							NextClickEventArgs e = new NextClickEventArgs();
		    							e.AllowProceed = false;
		    							NextClickExecutedDelegate dlg = new NextClickExecutedDelegate(this.buttonNextClickExecuted);
		    							this.BeginInvoke(dlg, new object[] { this, e });
		    						}
		    						frm.Close();
		    					}
		    					if (this.parameters.SourceType == SourceType.HostView)
		    					{
		    						BaseHostUpgradeDlg frm = (BaseHostUpgradeDlg)this.ParentForm;
		    						frm.Enabled = false;
		    						this.ShowErrorMessage();
		    						if (((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null)
		    						{
		    							NextClickEventArgs e = new NextClickEventArgs();
		    							e.AllowProceed = false;
		    							NextClickExecutedDelegate dlg = new NextClickExecutedDelegate(this.buttonNextClickExecuted);
		    							this.BeginInvoke(dlg, new object[] { this, e });
		    						}
		    						frm.Close();
		    					}
		    					return;
		    				}
		    			}
		    			// Tested only after the INF file was found; a null result means the driver
		    			// query failed for this host.
		    			if (null == driverObject)
		    			{
		    				if (this.parameters.SourceType == SourceType.DeviceView)
		    				{
		    					BaseDeviceViewUpgrade frm = (BaseDeviceViewUpgrade)this.ParentForm;
		    					frm.Enabled = false;
		    					this.ShowErrorMessage();
		    					if (((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
		    					{
		    						NextClickEventArgs e = new NextClickEventArgs();
		    						e.AllowProceed = false;
		    						NextClickExecutedDelegate dlg = new NextClickExecutedDelegate(this.buttonNextClickExecuted);
		    						this.BeginInvoke(dlg, new object[] { this, e });
		    					}
		    					frm.Close();
		    				}
		    				if (this.parameters.SourceType == SourceType.HostView)
		    				{
		    					BaseHostUpgradeDlg frm = (BaseHostUpgradeDlg)this.ParentForm;
		    					frm.Enabled = false;
		    					this.ShowErrorMessage();
		    					if (((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null)
		    					{
		    						NextClickEventArgs e = new NextClickEventArgs();
		    						e.AllowProceed = false;
		    						NextClickExecutedDelegate dlg = new NextClickExecutedDelegate(this.buttonNextClickExecuted);
		    						this.BeginInvoke(dlg, new object[] { this, e });
		    					}
		    					frm.Close();
		    				}
		    				return;
		    			}
		    		}
		    	}
		    	// Every host passed. Hiding the label re-enables Next before the success result is
		    	// queued.
		    	this.lbMsg.Invoke(new AddLabel(HideLabelToUI));
		    	if (this.parameters.SourceType == SourceType.DeviceView)
		    	{
		    		if (((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
		    		{
		    			NextClickEventArgs e = new NextClickEventArgs();
		    			e.AllowProceed = true;
		    			NextClickExecutedDelegate dlg = new NextClickExecutedDelegate(this.buttonNextClickExecuted);
		    			this.BeginInvoke(dlg, new object[] { this, e });
		    		}
		    	}
		    	if (this.parameters.SourceType == SourceType.HostView)
		    	{
		    		if (((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null)
		    		{
		    			NextClickEventArgs e = new NextClickEventArgs();
		    			e.AllowProceed = true;
		    			NextClickExecutedDelegate dlg = new NextClickExecutedDelegate(this.buttonNextClickExecuted);
		    			this.BeginInvoke(dlg, new object[] { this, e });
		    		}
		    	}
		    }

			catch (NullReferenceException)
			{
				// Any exception, including one raised if ParentForm is already closed, ends in the
				// same failure report.
				PostCheckFailed();
			}
			catch (Exception)
			{
				PostCheckFailed();
			}
        }

        /// <summary>
        /// Failure report for exceptions from the worker thread. It returns at once if the page has
        /// no parent, is disposed, or has no window handle, because BeginInvoke needs a live
        /// handle.
        /// </summary>
        private void PostCheckFailed()
        {
            if (this.ParentForm == null || this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }
            try
            {
                // Uses BeginInvoke, not Invoke, so the worker never blocks on a UI thread that may
                // be closing.
                this.BeginInvoke(new AddLabel(HideLabelToUI));
                this.ShowErrorMessage();
                // Reports only when the parent form matching SourceType has a NextClickExecuted
                // handler.
                if ((this.parameters.SourceType == SourceType.DeviceView && ((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
                    || (this.parameters.SourceType == SourceType.HostView && ((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null))
                {
                    NextClickEventArgs e = new NextClickEventArgs();
                    e.AllowProceed = false;
                    this.BeginInvoke(new NextClickExecutedDelegate(this.buttonNextClickExecuted), new object[] { this, e });
                }
            }
            catch (Exception)
            {
                // The wizard was closed meanwhile.
            }
        }

        void buttonNext_Click(Object sender, NextClickEventArgs e)
        {
			// Runs the checks off the UI thread so the window stays responsive during remote
			// queries.
			Thread t = new Thread(new ThreadStart(buttonNextExecute));
			// Copies both cultures so culture-dependent resource lookups and formatting on the
			// worker match the UI thread.
			t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			t.CurrentCulture = Thread.CurrentThread.CurrentCulture;
			t.Start();
        }

        public override Type NextStepType
        {
            // Returns null, so no step type is named after this one.
            get { return null; }
        }

        public override Type PrevStepType
        {
            // Going back returns to the driver INF selection step.
            get { return typeof(HVSelectDriverINF); }
        }

        /// <summary>
        /// Builds one block per host. Example: for host H with driver D and Bit_Type true, the text
        /// is the hostname label, two spaces and "H". Then come 7 spaces and the drivername label,
        /// then 10 spaces and "D (" plus the version of Inf_Filepath plus ")", then a blank line.
        /// </summary>
        void UpgradeConfirmSetting_Load(object sender, EventArgs e)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int index = 0; index < parameters.HostPropertyList.Count; index++)
            {
                sb.Append(StringResources.hostname);
                sb.Append("  ");
                sb.Append(parameters.HostPropertyList[index].HostName);
                sb.Append(Environment.NewLine);
                sb.Append("       ");
                sb.Append(StringResources.drivername);
                sb.Append(Environment.NewLine);
                for (int driverindex = 0; driverindex < parameters.HostPropertyList[index].Printer_DriverParam.Count; driverindex++)
                {
                    sb.Append("          ");
                    if (parameters.HostPropertyList[index].Bit_Type == true)
                    {
                        sb.Append(parameters.HostPropertyList[index].Printer_DriverParam[driverindex].DriverName + " (" + Fenvevo.Host.HostController.HostController.Instance.GetInfDisplayVersion(parameters.HostPropertyList[index].Printer_DriverParam[driverindex].Inf_Filepath) + ")");
                    }
                    else
                    {
                        sb.Append(parameters.HostPropertyList[index].Printer_DriverParam[driverindex].DriverName + " (" + Fenvevo.Host.HostController.HostController.Instance.GetInfDisplayVersion(parameters.HostPropertyList[index].Printer_DriverParam[driverindex].Inf_Filepath64) + ")");
                    }
                    sb.Append(Environment.NewLine);
                }
                sb.Append(Environment.NewLine);
            }
            this.txbConfirm.Text = sb.ToString();
            // After the summary is filled, focus moves to the parent form's control named
            // "buttonNext".
            Control.ControlCollection s = this.ParentForm.Controls;
            s["buttonNext"].Select();
        }

        /// <summary>
        /// Ties the parent's Next button to the label, so Next is disabled exactly while the busy
        /// message is visible.
        /// </summary>
        private void lbMsg_VisibleChanged(object sender, EventArgs e)
        {
            Control.ControlCollection s = this.ParentForm.Controls;
            if (lbMsg.Visible)
            {
                s["buttonNext"].Enabled = false;
            }
            else
            {
                s["buttonNext"].Enabled = true;
            }
        }

        /// <summary>
        /// Releases the designer container before the base class disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each SetChildIndex(…, 0) moves a control to the front, so the final
        /// order is lbMsg, then txbConfirm, then labelBasePanelDescription, putting the message on
        /// top of the summary box.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpgradeConfirmSetting));
            this.txbConfirm = new System.Windows.Forms.TextBox();
            this.lbMsg = new System.Windows.Forms.Label();
            this.panelBaseTop.SuspendLayout();
            this.panelBaseCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelBaseTopCaption
            // 
            resources.ApplyResources(this.labelBaseTopCaption, "labelBaseTopCaption");
            // 
            // panelBaseCenter
            // 
            this.panelBaseCenter.Controls.Add(this.lbMsg);
            this.panelBaseCenter.Controls.Add(this.txbConfirm);
            this.panelBaseCenter.Controls.SetChildIndex(this.labelBasePanelDescription, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.txbConfirm, 0);
            this.panelBaseCenter.Controls.SetChildIndex(this.lbMsg, 0);
            // 
            // labelBasePanelDescription
            // 
            resources.ApplyResources(this.labelBasePanelDescription, "labelBasePanelDescription");
            // 
            // txbConfirm
            // 
            resources.ApplyResources(this.txbConfirm, "txbConfirm");
            this.txbConfirm.Name = "txbConfirm";
            this.txbConfirm.ReadOnly = true;
            // 
            // lbMsg
            // 
            resources.ApplyResources(this.lbMsg, "lbMsg");
            this.lbMsg.BackColor = System.Drawing.SystemColors.Control;
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.VisibleChanged += new System.EventHandler(this.lbMsg_VisibleChanged);
            // 
            // UpgradeConfirmSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UpgradeConfirmSetting";
            this.Load += new System.EventHandler(this.UpgradeConfirmSetting_Load);
            this.panelBaseTop.ResumeLayout(false);
            this.panelBaseCenter.ResumeLayout(false);
            this.panelBaseCenter.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
