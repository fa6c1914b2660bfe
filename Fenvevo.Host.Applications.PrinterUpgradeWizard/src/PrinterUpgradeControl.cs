/*
 * Implements the shared base for the printer-upgrade wizard steps and the final confirmation step
 * built on it. The base class supplies a docked header panel and a body panel, plus virtual
 * navigation properties that each step overrides. It forwards the host dialog's Back and Next
 * clicks into protected events, and wraps three user32 menu calls so they still return when that
 * library is absent. The confirmation step fills a read-only text box with each driver/host pair
 * on load. On Next it checks every host and driver on a worker thread, marshals all UI work back
 * through Invoke/BeginInvoke, and reports AllowProceed to the hosting BaseDVUpgradeDlg's
 * NextClickExecuted.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using Fenvevo.Host.HostController;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard
{
	internal class PrinterUpgradeControl : UserControl
	{
        private bool isFinishDialog = false;
        private bool btnNext;
        /// <summary>
        /// Backing delegate for the public NextQuery event; it is protected so derived steps can
        /// raise it directly.
        /// </summary>
        protected EventHandler<EventArgs> nextQuery;
        /// <summary>
        /// Backing delegate for the public EnableNext event, raised by derived steps with a
        /// BoolEventArgs payload.
        /// </summary>
        protected EventHandler<BoolEventArgs> enableNext;
        /// <summary>
        /// Wizard state shared by the steps through the Parameters property; the confirmation step
        /// reads its HostPropertyList and has no null check, so it must be assigned before that
        /// step loads or Next is clicked.
        /// </summary>
        protected PrinterUpgradeParam parameters;
        private System.ComponentModel.IContainer components = null;
		protected System.Windows.Forms.Panel panelBaseTop;
		protected System.Windows.Forms.Label labelBaseTopDescription;
		protected System.Windows.Forms.Label labelBaseTopCaption;
		protected System.Windows.Forms.Panel panelBaseCenter;
		protected System.Windows.Forms.Label labelBasePanelDescription;

        /// <summary>
        /// Raised only through TriggerEnableFinishThread.
        /// </summary>
        public event EventHandler EnabeleFinishThread;
        public event EventHandler DisableBackBtnThread;

        /// <summary>
        /// Raw imports; callers use the wrapper methods below, which turn a missing library or
        /// entry point into a zero result.
        /// </summary>
        [DllImport("User32", EntryPoint = "RemoveMenu", ExactSpelling=true)]
        private static extern int NativeRemoveMenu(IntPtr hMenu, int nPosition, int wFlags);

        [DllImport("User32", EntryPoint = "GetSystemMenu", ExactSpelling = true)]
        private static extern IntPtr NativeGetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("User32", EntryPoint = "GetMenuItemCount", ExactSpelling = true)]
        private static extern int NativeGetMenuItemCount(IntPtr hWnd);

        // Mono step: user32 has no system menu there (EntryPointNotFoundException); the window then keeps its Close item.
        public static int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags)
        {
            // A return of 0 here means either the native call reported failure or user32 could not
            // be reached; callers cannot tell the two apart.
            try { return NativeRemoveMenu(hMenu, nPosition, wFlags); }
            catch (EntryPointNotFoundException) { return 0; }
            catch (DllNotFoundException) { return 0; }
        }

        public static IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert)
        {
            // IntPtr.Zero stands for "no menu", both from the native call and when user32 is
            // unavailable.
            try { return NativeGetSystemMenu(hWnd, bRevert); }
            catch (EntryPointNotFoundException) { return IntPtr.Zero; }
            catch (DllNotFoundException) { return IntPtr.Zero; }
        }

        public static int GetMenuItemCount(IntPtr hWnd)
        {
            // Yields 0 items when user32 is unavailable, so a loop bounded by this count does not
            // run.
            try { return NativeGetMenuItemCount(hWnd); }
            catch (EntryPointNotFoundException) { return 0; }
            catch (DllNotFoundException) { return 0; }
        }

        /// <summary>
        /// One controller per step instance; the confirmation step uses it for the RPC and driver
        /// checks on its worker thread.
        /// </summary>
        protected PrinterUpgradeController puc = new PrinterUpgradeController();

		/// <summary>
		/// Builds the header and body panels first; a derived constructor runs its own
		/// InitializeComponent afterwards and adds to these panels.
		/// </summary>
		public PrinterUpgradeControl() : base()
		{
			InitializeComponent();
		}


		/// <summary>
		/// True, if the donot check bit was set
		/// </summary>
		public bool IsFinishDialog
		{
			get { return isFinishDialog; }
			set { isFinishDialog = value; }
		}

		public event EventHandler<EventArgs> NextQuery
		{
			add { nextQuery += value; }
			remove { nextQuery -= value; }
		}

		public event EventHandler<BoolEventArgs> EnableNext
		{
			add { enableNext += value; }
			remove { enableNext -= value; }
		}

        /// <summary>
        /// The null check means nothing happens when no handler is attached.
        /// </summary>
        public void TriggerDisableBtnThread()
        {
            if (this.DisableBackBtnThread != null)
            {
                this.DisableBackBtnThread(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same pattern as TriggerDisableBtnThread: EnabeleFinishThread is raised only when a
        /// handler is attached.
        /// </summary>
        public void TriggerEnableFinishThread()
        {
            if (this.EnabeleFinishThread != null)
            {
                this.EnabeleFinishThread(this, EventArgs.Empty);
            }
        }

        public void ShowErrorMessage()
        {
            // The text comes from the device LocalizeManager, while ShowNotSupportedErrorMessage
            // uses this assembly's StringResources; both are owned by ParentForm and titled with
            // the workbench application name.
            MessageBox.Show(this.ParentForm, Fenvevo.Device.Applications.CommonDeviceProperties.LocalizeManager.GetLocalized("error_case_check"), WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowNotSupportedErrorMessage()
        {
            MessageBox.Show(this.ParentForm, StringResources.upgradenotsupported, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

		protected event EventHandler<EventArgs> BackClick;

		protected event EventHandler<NextClickEventArgs> NextClick;

        /// <summary>
        /// Raises [next click].
        /// </summary>
        public void buttonNext_click(object sender, EventArgs ea)

        {
            // The cast requires callers to pass a NextClickEventArgs even though the parameter is
            // typed EventArgs; any other EventArgs throws InvalidCastException.
            if (this.NextClick != null)
                this.NextClick(sender, (NextClickEventArgs)ea);
            
        }


        /// <summary>
        /// Raises [back click].
        /// </summary>
        public void buttonBack_click(object sender, EventArgs ea)
         {
            // Passes the original sender and args through unchanged.
            if (this.BackClick != null)
                this.BackClick(sender, ea);
        
        }

		/// <summary>
		/// True, if the next button is enabled
		/// </summary>
		public virtual bool NextButtonEnable
		{
			// The base getter always reports true; steps that need another answer override it.
			get { return true; }
            set { this.btnNext = value; }
		}

		/// <summary>
		/// The type of the next Dialog step. Null, if this is the last step
		/// </summary>
		public virtual Type NextStepType
		{
			// Null marks this as the final step unless a derived step overrides it.
			get { return null; }
		}

		/// <summary>
		/// The type of the previous Dialog step. Null, if this is the first step
		/// </summary>
		public virtual Type PrevStepType
		{
			get { return null; }
		}

		public PrinterUpgradeParam Parameters
		{
			get { return parameters; }
            set { parameters = value; }
		}

		/// <summary>
		/// True if the back button is visible
		/// </summary>
		public virtual bool BackButtonEnable
		{
			get { return true; }
		}

		/// <summary>
		/// False, if the controller hides this panel
		/// </summary>
		public virtual bool NavigationButtonsVisible
		{
			get { return true; }
		}

		/// <summary>
		/// Disposes only this level's components; DVUpgradeConfirmSetting has its own components
		/// field and disposes it before calling here.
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
		/// Lays out a 58-pixel header docked to the top and a fill-docked, auto-scrolling body
		/// beneath it in a 624x307 control; derived steps place their content in panelBaseCenter.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelBaseTop = new System.Windows.Forms.Panel();
			this.labelBaseTopDescription = new System.Windows.Forms.Label();
			this.labelBaseTopCaption = new System.Windows.Forms.Label();
			this.panelBaseCenter = new System.Windows.Forms.Panel();
			this.labelBasePanelDescription = new System.Windows.Forms.Label();
			this.panelBaseTop.SuspendLayout();
			this.panelBaseCenter.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBaseTop
			// 
			this.panelBaseTop.BackColor = System.Drawing.SystemColors.Window;
			this.panelBaseTop.Controls.Add(this.labelBaseTopDescription);
			this.panelBaseTop.Controls.Add(this.labelBaseTopCaption);
			this.panelBaseTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBaseTop.Location = new System.Drawing.Point(0, 0);
			this.panelBaseTop.Name = "panelBaseTop";
			this.panelBaseTop.Padding = new System.Windows.Forms.Padding(18, 11, 11, 6);
			this.panelBaseTop.Size = new System.Drawing.Size(624, 58);
			this.panelBaseTop.TabIndex = 1;
			// 
			// labelBaseTopDescription
			// 
			this.labelBaseTopDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelBaseTopDescription.Location = new System.Drawing.Point(27, 23);
			this.labelBaseTopDescription.Name = "labelBaseTopDescription";
			this.labelBaseTopDescription.Size = new System.Drawing.Size(594, 23);
			this.labelBaseTopDescription.TabIndex = 2;
			// 
			// labelBaseTopCaption
			// 
			this.labelBaseTopCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelBaseTopCaption.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelBaseTopCaption.Location = new System.Drawing.Point(9, 2);
			this.labelBaseTopCaption.Name = "labelBaseTopCaption";
			this.labelBaseTopCaption.Size = new System.Drawing.Size(612, 22);
			this.labelBaseTopCaption.TabIndex = 1;
			this.labelBaseTopCaption.Text = "<step caption>";
			// 
			// panelBaseCenter
			// 
			this.panelBaseCenter.AutoScroll = true;
			this.panelBaseCenter.Controls.Add(this.labelBasePanelDescription);
			this.panelBaseCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBaseCenter.Location = new System.Drawing.Point(0, 58);
			this.panelBaseCenter.Name = "panelBaseCenter";
			this.panelBaseCenter.Size = new System.Drawing.Size(624, 249);
			this.panelBaseCenter.TabIndex = 2;
			// 
			// labelBasePanelDescription
			// 
			this.labelBasePanelDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelBasePanelDescription.Location = new System.Drawing.Point(26, 10);
			this.labelBasePanelDescription.Name = "labelBasePanelDescription";
			this.labelBasePanelDescription.Size = new System.Drawing.Size(455, 26);
			this.labelBasePanelDescription.TabIndex = 4;
			// 
			// PrinterUpgradeControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelBaseCenter);
			this.Controls.Add(this.panelBaseTop);
			this.Name = "PrinterUpgradeControl";
			this.Size = new System.Drawing.Size(624, 307);
			this.panelBaseTop.ResumeLayout(false);
			this.panelBaseCenter.ResumeLayout(false);
			this.ResumeLayout(false);
		}

	}

	/// <summary>
	/// Confirmation step of the DVUpgradeWizardDlg
	/// </summary>
	internal class DVUpgradeConfirmSetting : PrinterUpgradeControl
	{
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lbMsg;
        
        private System.Windows.Forms.TextBox txbConfirm;

		public DVUpgradeConfirmSetting()
		{
			InitializeComponent();
            // Subscribes to the protected events, so clicks forwarded through buttonNext_click and
            // buttonBack_click reach this step's handlers.
            NextClick += new EventHandler<NextClickEventArgs>(buttonNext_Click);
            BackClick += new EventHandler<EventArgs>(buttonBack_Click);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Matches buttonNextClickExecuted's signature so the result can be queued with BeginInvoke
        /// along with its sender and args.
        /// </summary>
        private delegate void NextClickExecutedDelegate(object sender, NextClickEventArgs args);

        /// <summary>
        /// Requires ParentForm to be a BaseDVUpgradeDlg; the hard cast throws otherwise.
        /// </summary>
        private void buttonNextClickExecuted(object sender, NextClickEventArgs e)
        {
            ((BaseDVUpgradeDlg)this.ParentForm).NextClickExecuted(this, e);
        }

        /// <summary>
        /// Parameterless delegate used to marshal HideLabelToUI and AddLabelToUI onto the UI
        /// thread.
        /// </summary>
        public delegate void AddLabel();

        public void HideLabelToUI()
        {         
            lbMsg.Visible = false;
        }

        /// <summary>
        /// Making lbMsg visible fires lbMsg_VisibleChanged, which disables the parent's buttonNext
        /// until the label is hidden again.
        /// </summary>
        public void AddLabelToUI()
        {
            lbMsg.Visible = true;
            lbMsg.Show();

        }

        /// <summary>
        /// Expects Parameters to be set and the step to be hosted in a BaseDVUpgradeDlg, because
        /// ParentForm is cast to that type. Any exception ends the check with an error message and
        /// reports AllowProceed = false.
        /// </summary>
        private void buttonNextExecute()
        {
            try
            {

                
                // Runs on the worker thread, so the label is shown synchronously through the UI
                // thread; the visible label keeps Next disabled while the checks run.
                this.Invoke((AddLabel)AddLabelToUI);
                // Hosts are checked in list order, and the first failing host or driver stops the
                // whole check.
                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {

                    // This blocking call runs off the UI thread, so the dialog keeps repainting
                    // while hosts are contacted.
                    if (!puc.IsRPCsupported(parameters.HostPropertyList[i].HostName))
                    { 
                        // Invoke blocks the worker until the UI thread has shown the error,
                        // disabled the dialog, queued the AllowProceed = false report and closed
                        // the dialog. The report is queued with BeginInvoke, so it runs only after
                        // this delegate, including dlg.Close, has returned.
                        this.Invoke(new MethodInvoker(() =>
                        {
                        BaseDVUpgradeDlg dlg = (BaseDVUpgradeDlg)this.ParentForm;
                        ShowErrorMessage();
                        dlg.Enabled = false;

                        if (((BaseDVUpgradeDlg)this.ParentForm).NextClickExecuted != null)
                        {
                            NextClickEventArgs ne = new NextClickEventArgs();
                            ne.AllowProceed = false;
                            NextClickExecutedDelegate nce = new NextClickExecutedDelegate(buttonNextClickExecuted);

                            this.BeginInvoke(nce, this, ne);
                        }

                        dlg.Close();
                        }));
                        // Ends the worker thread without reaching the success path, so lbMsg is
                        // never hidden here.
                        return;
                    }

                    for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                    {
                        DriverObject PrinterDrv = new DriverObject();
                        // Bit_Type picks the INF path and the flag passed to IsDriverInstalled.
                        // When it is true, the check uses Inf_Filepath with true; when false, it
                        // uses Inf_Filepath64 with false.
                        if (parameters.HostPropertyList[i].Bit_Type)
                        {
                            PrinterDrv = puc.IsDriverInstalled(parameters.HostPropertyList[i].HostName, parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, true);
                            // Existence is tested on the local file system, after the driver query
                            // has already been made.
                            System.IO.FileInfo inffile = new System.IO.FileInfo(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);
                            if (!inffile.Exists)
                            {
                                this.Invoke(new MethodInvoker(() =>
                                {
                                BaseDVUpgradeDlg dlg = (BaseDVUpgradeDlg)this.ParentForm;
                                dlg.Enabled = false;
                                ShowErrorMessage();
                                if (((BaseDVUpgradeDlg)this.ParentForm).NextClickExecuted != null)
                                {
                                    NextClickEventArgs ne = new NextClickEventArgs();
                                    ne.AllowProceed = false;
                                    NextClickExecutedDelegate nce = new NextClickExecutedDelegate(buttonNextClickExecuted);

                                    this.BeginInvoke(nce, this, ne);
                                }
                                dlg.Close();
                                }));
                                return;

                            }

                        }
                        else
                        {
                            PrinterDrv = puc.IsDriverInstalled(parameters.HostPropertyList[i].HostName, parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName, false);
                            System.IO.FileInfo inffile = new System.IO.FileInfo(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64);
                            if (!inffile.Exists)
                            {
                                this.Invoke(new MethodInvoker(() =>
                                {
                                BaseDVUpgradeDlg dlg = (BaseDVUpgradeDlg)this.ParentForm;
                                dlg.Enabled = false;
                                ShowErrorMessage();
                                if (((BaseDVUpgradeDlg)this.ParentForm).NextClickExecuted != null)
                                {
                                    NextClickEventArgs ne = new NextClickEventArgs();
                                    ne.AllowProceed = false;
                                    NextClickExecutedDelegate nce = new NextClickExecutedDelegate(buttonNextClickExecuted);

                                    this.BeginInvoke(nce, this, ne);
                                }
                                dlg.Close();
                                }));
                                return;

                            }
                        }
                        // A null DriverObject counts as a failure, but only after the INF check
                        // passed, so a missing INF file is reported first.
                        if (PrinterDrv == null)
                        {
                            this.Invoke(new MethodInvoker(() =>
                            {
                            BaseDVUpgradeDlg dlg = (BaseDVUpgradeDlg)this.ParentForm;
                            dlg.Enabled = false;
                            ShowErrorMessage();
                            if (((BaseDVUpgradeDlg)this.ParentForm).NextClickExecuted != null)
                            {
                                NextClickEventArgs ne = new NextClickEventArgs();
                                ne.AllowProceed = false;
                                NextClickExecutedDelegate nce = new NextClickExecutedDelegate(buttonNextClickExecuted);

                                this.BeginInvoke(nce, this, ne);
                            }
                            dlg.Close();
                            }));
                            return;
                        }
                    }
                }



                // Reached only after every host passed RPC and every driver passed both checks.
                // Hiding the label re-enables Next, and only then is AllowProceed = true posted to
                // the dialog.
                lbMsg.Invoke((AddLabel)HideLabelToUI);
                if (((BaseDVUpgradeDlg)this.ParentForm).NextClickExecuted != null)
                {
                    NextClickEventArgs ne = new NextClickEventArgs();
                    ne.AllowProceed = true;
                    NextClickExecutedDelegate nce = new NextClickExecutedDelegate(buttonNextClickExecuted);

                    this.BeginInvoke(nce, this, ne);
                }






            }
            catch (Exception)
            {
                // BeginInvoke needs a live window handle, so if the step is already disposed the
                // error is dropped silently. The report is called directly because the queued
                // delegate already runs on the UI thread, and `as` skips it when the parent is not
                // a BaseDVUpgradeDlg.
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        ShowErrorMessage();
                        HideLabelToUI();
                        BaseDVUpgradeDlg dlg = this.ParentForm as BaseDVUpgradeDlg;
                        if (dlg != null && dlg.NextClickExecuted != null)
                        {
                            NextClickEventArgs ne = new NextClickEventArgs();
                            ne.AllowProceed = false;
                            buttonNextClickExecuted(this, ne);
                        }
                    }));
                }


            }
        }

		private void buttonNext_Click(object sender, NextClickEventArgs e)
		{
			// Each Next click starts a new foreground thread running buttonNextExecute.
			Thread t = new Thread(new ThreadStart(buttonNextExecute));
			// New threads start with the process default culture, so the UI thread's cultures are
			// copied to keep any culture-dependent work on the worker consistent with the UI.
			t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			t.CurrentCulture = Thread.CurrentThread.CurrentCulture;
			t.Start();
		}

		public override Type NextStepType
		{
			get { return null; }
		}

		public override Type PrevStepType
		{
			// Back returns to the SelectDriverINF step, and this is the final step because
			// NextStepType is null.
			get { return typeof(SelectDriverINF); }
		}

		private void DVUpgradeConfirmSetting_Load(object sender, EventArgs e)
		{
			// The work is posted so it runs after Load returns. By then ParentForm and its
			// buttonNext must exist, and parameters must already be assigned.
			this.BeginInvoke(new MethodInvoker(() =>
				{



					// For one host "PC1" with driver "D" whose INF displays version "v", one entry
					// is the drivername resource, two spaces, "D (v)", a newline, then seven
					// spaces with the hostname resource and a newline, then seven spaces with
					// "PC1" and a newline.
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					for (int i = 0; i < parameters.HostPropertyList.Count; i++)
					{
						for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
						{
							sb.Append(StringResources.drivername);
							sb.Append("  ");
							if (parameters.HostPropertyList[i].Bit_Type)
							{
								// This uses the same Bit_Type choice of INF path as the check in
								// buttonNextExecute.
								sb.Append(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName + " (" + HostController.HostController.Instance.GetInfDisplayVersion(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath) + ")");
							}
							else
							{
								sb.Append(parameters.HostPropertyList[i].Printer_DriverParam[j].DriverName + " (" + HostController.HostController.Instance.GetInfDisplayVersion(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath64) + ")");
							}
							sb.Append(Environment.NewLine);
							sb.Append("       ");
							sb.Append(StringResources.hostname);
							sb.Append(Environment.NewLine);
							sb.Append("       ");
							sb.Append(parameters.HostPropertyList[i].HostName);
							sb.Append(Environment.NewLine);
						}
					}

					txbConfirm.Text = sb.ToString();
					Control.ControlCollection c = this.ParentForm.Controls;
					// Looks the button up by name in the parent form; a missing "buttonNext"
					// control makes this throw NullReferenceException.
					c["buttonNext"].Select();

					return;
				}));
		}

		/// <summary>
		/// Ties Next availability to label visibility, so AddLabelToUI and HideLabelToUI double as
		/// disable and enable switches for the parent's buttonNext.
		/// </summary>
		private void lbMsg_VisibleChanged(object sender, EventArgs e)
		{
			Control.ControlCollection c = this.ParentForm.Controls;
			if (lbMsg.Visible == true)
			{

				c["buttonNext"].Enabled = false;

			}
			else
			{
				c["buttonNext"].Enabled = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout and text come from this class's resources. The SetChildIndex calls end with lbMsg
		/// front-most, so it covers txbConfirm while visible. The Load and VisibleChanged handlers
		/// are attached here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DVUpgradeConfirmSetting));
			this.txbConfirm = new System.Windows.Forms.TextBox();
			this.lbMsg = new System.Windows.Forms.Label();
			this.panelBaseTop.SuspendLayout();
			this.panelBaseCenter.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBaseTop
			// 
			resources.ApplyResources(this.panelBaseTop, "panelBaseTop");
			// 
			// labelBaseTopDescription
			// 
			resources.ApplyResources(this.labelBaseTopDescription, "labelBaseTopDescription");
			// 
			// labelBaseTopCaption
			// 
			resources.ApplyResources(this.labelBaseTopCaption, "labelBaseTopCaption");
			// 
			// panelBaseCenter
			// 
			this.panelBaseCenter.Controls.Add(this.lbMsg);
			this.panelBaseCenter.Controls.Add(this.txbConfirm);
			resources.ApplyResources(this.panelBaseCenter, "panelBaseCenter");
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
			// DVUpgradeConfirmSetting
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "DVUpgradeConfirmSetting";
			this.Load += new System.EventHandler(this.DVUpgradeConfirmSetting_Load);
			this.panelBaseTop.ResumeLayout(false);
			this.panelBaseCenter.ResumeLayout(false);
			this.panelBaseCenter.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
