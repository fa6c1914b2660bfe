/*
 * Shows a read-only summary of the pending upgrade and, when Next is clicked, checks each target
 * host before letting the wizard finish. On Load, a callback queued on the UI thread fills
 * txbConfirm with one block per queue, naming the queue, its driver with the INF display version,
 * and its host. Next starts a worker thread that shows lbMsg, which through its VisibleChanged
 * handler disables the parent form's Next button. The worker then checks RPC support for each host
 * and, for each driver, the install state and the INF file. The first failed check shows an error,
 * disables and closes the parent form and posts AllowProceed false to the form's NextClickExecuted
 * when that is set; if every check passes, lbMsg is hidden again and AllowProceed true is posted.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.HostController;
using System.Resources;
using System.IO;
using System.Threading;


namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.QVGUI
{
    //Wizard step that shows the settings of the current upgrade for confirmation.
    internal class QVUpgradeConfirmSetting : PrinterUpgradeControl
    {
        /// <summary>
        /// Holds designer components; Dispose releases them only when this is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txbConfirm;
        /// <summary>
        /// Busy label whose visibility drives the parent's buttonNext through lbMsg_VisibleChanged,
        /// so while it shows a second Next click cannot start another check.
        /// </summary>
        private System.Windows.Forms.Label lbMsg;

        /// <summary>
        /// Parameterless signature used to marshal AddLabelToUI and HideLabelToUI onto the UI
        /// thread.
        /// </summary>
        public delegate void AddLabel();
        /// <summary>
        /// Matches buttonNextClickExecuted so the worker can queue that method on the UI thread
        /// with BeginInvoke and its two arguments.
        /// </summary>
        private delegate void NextClickExecutedDelegate(object sender, NextClickEventArgs args);
        public QVUpgradeConfirmSetting()
        {
            InitializeComponent();
            // The Next handler only starts the checks; whether the wizard may proceed arrives
            // later through buttonNextClickExecuted.
            this.NextClick += new EventHandler<NextClickEventArgs>(this.buttonNext_Click);
            this.BackClick += new EventHandler<EventArgs>(this.buttonBack_Click);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on the UI thread, queued by the worker; the cast requires ParentForm to be a
        /// BaseQueueViewUpgradeDlg.
        /// </summary>
        private void buttonNextClickExecuted(object sender, NextClickEventArgs e)
        {
            //Passes the result of the checks to the parent form's NextClickExecuted
            ((BaseQueueViewUpgradeDlg)ParentForm).NextClickExecuted(this, e);
        }

        /// <summary>
        /// Hiding lbMsg re-enables the parent's buttonNext through lbMsg_VisibleChanged; it must
        /// run on the UI thread.
        /// </summary>
        public void HideLabelToUI()
        {
            lbMsg.Visible = false;
        }
        /// <summary>
        /// Showing lbMsg disables the parent's buttonNext through lbMsg_VisibleChanged.
        /// </summary>
        public void AddLabelToUI()
        {
            lbMsg.Visible = true;
        }

        //Runs on a worker thread after Next is clicked and checks the hosts and driver files.
        private void buttonNextExecute()
        {
            // Any exception ends the check without posting a result. The error is shown and lbMsg
            // is hidden, so Next can be clicked again.
            try
            {
                // Invoke blocks until lbMsg is shown, so Next is already disabled before any
                // remote check starts.
                this.Invoke(new AddLabel(AddLabelToUI));
                // Hosts are checked in list order, and each host's RPC check comes before its
                // drivers, so the first failure stops all later checks. An empty host list skips
                // straight to the success result.
                for (int hpindex = 0; hpindex < parameters.HostPropertyList.Count; hpindex++)
                {
                    if (!puc.IsRPCsupported(parameters.HostPropertyList[hpindex].HostName))
                    {
                        // Failure path, the same for every check: the false result is queued with
                        // BeginInvoke before the blocking Close call, so the UI thread handles
                        // AllowProceed false before the form closes.
                        ShowErrorMessage();
                        this.Invoke(new MethodInvoker(() => ((BaseQueueViewUpgradeDlg)ParentForm).Enabled = false));
                        if (((BaseQueueViewUpgradeDlg)ParentForm).NextClickExecuted != null)
                        {
                            NextClickEventArgs e = new NextClickEventArgs();
                            e.AllowProceed = false;
                            this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), this, e);
                        }
                        this.Invoke(new MethodInvoker(() => ((BaseQueueViewUpgradeDlg)ParentForm).Close()));
                        return;
                    }
                    for (int dpIndex = 0; dpIndex < parameters.HostPropertyList[hpindex].Printer_DriverParam.Count; dpIndex++)
                    {
                        DriverObject driverInfo = new DriverObject();
                        // Bit_Type true selects Inf_Filepath and passes true to IsDriverInstalled;
                        // false selects Inf_Filepath64 and passes false. The same flag picks the
                        // version shown on Load.
                        if (parameters.HostPropertyList[hpindex].Bit_Type == true)
                        {
                            // The install query runs before the INF existence check, but its
                            // result is only tested after that check passes.
                            driverInfo = puc.IsDriverInstalled(parameters.HostPropertyList[hpindex].HostName, parameters.HostPropertyList[hpindex].Printer_DriverParam[dpIndex].DriverName, true);
                            FileInfo pahInfo32 = new FileInfo(parameters.HostPropertyList[hpindex].Printer_DriverParam[dpIndex].Inf_Filepath);
                            if (!(pahInfo32.Exists))
                            {
                                ShowErrorMessage();
                                this.Invoke(new MethodInvoker(() => ((BaseQueueViewUpgradeDlg)ParentForm).Enabled = false));
                                if (((BaseQueueViewUpgradeDlg)ParentForm).NextClickExecuted != null)
                                {
                                    NextClickEventArgs e = new NextClickEventArgs();
                                    e.AllowProceed = false;
                                    this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), this, e);
                                }
                                this.Invoke(new MethodInvoker(() => ((BaseQueueViewUpgradeDlg)ParentForm).Close()));
                                return;
                            }
                        }
                        else
                        {
                            driverInfo = puc.IsDriverInstalled(parameters.HostPropertyList[hpindex].HostName, parameters.HostPropertyList[hpindex].Printer_DriverParam[dpIndex].DriverName, false);
                            FileInfo pahInfo64 = new FileInfo(parameters.HostPropertyList[hpindex].Printer_DriverParam[dpIndex].Inf_Filepath64);
                            if (!(pahInfo64.Exists))
                            {
                                ShowErrorMessage();
                                this.Invoke(new MethodInvoker(() => ((BaseQueueViewUpgradeDlg)ParentForm).Enabled = false));
                                if (((BaseQueueViewUpgradeDlg)ParentForm).NextClickExecuted != null)
                                {
                                    NextClickEventArgs e = new NextClickEventArgs();
                                    e.AllowProceed = false;
                                    this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), this, e);
                                }
                                this.Invoke(new MethodInvoker(() => ((BaseQueueViewUpgradeDlg)ParentForm).Close()));
                                return;
                            }
                        }
                        // A null result from IsDriverInstalled fails the step in the same way as a
                        // missing INF file.
                        if (driverInfo == null)
                        {
                            ShowErrorMessage();
                            this.Invoke(new MethodInvoker(() => ((BaseQueueViewUpgradeDlg)ParentForm).Enabled = false));
                            if (((BaseQueueViewUpgradeDlg)ParentForm).NextClickExecuted != null)
                            {
                                NextClickEventArgs e = new NextClickEventArgs();
                                e.AllowProceed = false;
                                this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), this, e);
                            }
                            this.Invoke(new MethodInvoker(() => ((BaseQueueViewUpgradeDlg)ParentForm).Close()));
                            return;
                        }
                    }
                }
                // Reached only when all hosts and drivers passed; this Invoke is synchronous, so
                // Next is enabled again before the result is posted.
                lbMsg.Invoke(new AddLabel(HideLabelToUI));
                if (((BaseQueueViewUpgradeDlg)ParentForm).NextClickExecuted != null)
                {
                    NextClickEventArgs e = new NextClickEventArgs();
                    e.AllowProceed = true;
                    // BeginInvoke returns at once, so the worker thread ends while the UI thread
                    // delivers AllowProceed true.
                    this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), this, e);
                }
            }
            catch (Exception)
            {
                // BeginInvoke needs a live window handle, so the error is shown only while the
                // control still has one; otherwise the exception ends the thread with nothing
                // shown.
                if (IsHandleCreated && !IsDisposed)
                {
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        ShowErrorMessage();
                        HideLabelToUI();
                    }));
                }
            }
        }

        /// <summary>
        /// Running the checks off the UI thread keeps the wizard responsive during remote RPC and
        /// driver queries; the new thread is a foreground thread by default, so it runs to its end.
        /// </summary>
        private void buttonNext_Click(object sender, NextClickEventArgs e)
        {
            //A seperate thread is created and the same function - buttonNextExecute is called on the thread.
            Thread th = new Thread(new ThreadStart(buttonNextExecute));
            // Copying both cultures makes resource strings and formatting on the worker follow the
            // same language as the UI thread.
            th.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            th.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            th.Start();
            
        }

        //Getter function for NextStepType
        public override Type NextStepType
        {
            get
            {
                return null; //null as it is the final step
            }
        }

        //Getter function for PrevStepType
        public override Type PrevStepType
        {
            get
            {
                // Back returns to the QVSelectDriverINF step.
                return typeof(QVSelectDriverINF);
            }
        }

        
        private int GetQueueNode(string QueueName)
        {
            // Always returns -1 without reading QueueName.
            return -1;
        }

        //Lists the queues, drivers and hosts of the current upgrade in txbConfirm
        private void QVUpgradeConfirmSetting_Load(object sender, EventArgs e)
        {
            MethodInvoker methodInvokerDelegate = null;
            try
            {

                if (methodInvokerDelegate == null)
                {
                    // The text is built in a callback queued with BeginInvoke, so it runs on the
                    // UI thread after Load returns; exceptions it throws fall outside this try
                    // block.
                    methodInvokerDelegate = () =>
                    {
                        StringBuilder sb = new StringBuilder();
                        // Example: one host H with one driver D whose INF shows version 1.2, and
                        // queues Q1 and Q2, gives two blocks. Each holds the queuename label and
                        // the queue, then indented lines for the drivername label, "D (1.2)", the
                        // hostname label and "H".
                        for (int hpindex = 0; hpindex < parameters.HostPropertyList.Count; hpindex++)
                        {
                            for (int dpIndex = 0; dpIndex < parameters.HostPropertyList[hpindex].Printer_DriverParam.Count; dpIndex++)
                            {
                                for (int qindex = 0; qindex < parameters.HostPropertyList[hpindex].Printer_DriverParam[dpIndex].QueueList.Count; qindex++)
                                {
                                    sb.Append(StringResources.queuename);
                                    sb.Append("  ");
                                    sb.Append(parameters.HostPropertyList[hpindex].Printer_DriverParam[dpIndex].QueueList[qindex]);
                                    sb.Append(System.Environment.NewLine);
                                    sb.Append("       ");
                                    sb.Append(StringResources.drivername);
                                    sb.Append(System.Environment.NewLine);
                                    sb.Append("       ");
                                    // Bit_Type picks which INF path supplies the displayed
                                    // version, the same path that is checked when Next is clicked.
                                    if (parameters.HostPropertyList[hpindex].Bit_Type)
                                    {
                                        sb.Append(parameters.HostPropertyList[hpindex].Printer_DriverParam[dpIndex].DriverName + " (" + Fenvevo.Host.HostController.HostController.Instance.GetInfDisplayVersion(parameters.HostPropertyList[hpindex].Printer_DriverParam[dpIndex].Inf_Filepath) + ")");
                                    }
                                    else
                                    {
                                        sb.Append(parameters.HostPropertyList[hpindex].Printer_DriverParam[dpIndex].DriverName + " (" + Fenvevo.Host.HostController.HostController.Instance.GetInfDisplayVersion(parameters.HostPropertyList[hpindex].Printer_DriverParam[dpIndex].Inf_Filepath64) + ")");
                                    }
                                    sb.Append(System.Environment.NewLine);
                                    sb.Append("       ");
                                    sb.Append(StringResources.hostname);
                                    sb.Append(System.Environment.NewLine);
                                    sb.Append("       ");
                                    sb.Append(parameters.HostPropertyList[hpindex].HostName);
                                    sb.Append(System.Environment.NewLine);
                                }
                            }
                        }
                        this.txbConfirm.Text = sb.ToString();
                        // Looks up the parent's Next button by its name key and gives it the
                        // focus.
                        Control.ControlCollection cc = ParentForm.Controls;
                        cc["buttonNext"].Select();
                    };
                    this.BeginInvoke(methodInvokerDelegate);
                }
            }
            catch(NullReferenceException)
            {}
        }

        /// <summary>
        /// Ties buttonNext to lbMsg: it is disabled while the busy label is visible and enabled
        /// when the label is hidden.
        /// </summary>
        private void lbMsg_VisibleChanged(object sender, EventArgs e)
        {
            Control.ControlCollection cc = ParentForm.Controls;
            if (lbMsg.Visible == true)
            {
                cc["buttonNext"].Enabled = false;
            }
            else
            {
                cc["buttonNext"].Enabled = true;
            }
        }

        /// <summary>
        /// Releases designer components only on explicit disposal, then lets the base class free
        /// its own resources.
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
        /// Designer layout: text and placement come from resources, txbConfirm is read-only, and
        /// lbMsg is moved to the front of panelBaseCenter's z-order above txbConfirm. The Load and
        /// VisibleChanged handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QVUpgradeConfirmSetting));
            this.txbConfirm = new System.Windows.Forms.TextBox();
            this.lbMsg = new System.Windows.Forms.Label();
            this.panelBaseTop.SuspendLayout();
            this.panelBaseCenter.SuspendLayout();
            this.SuspendLayout();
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
            // QVUpgradeConfirmSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "QVUpgradeConfirmSetting";
            this.Load += new System.EventHandler(this.QVUpgradeConfirmSetting_Load);
            this.panelBaseTop.ResumeLayout(false);
            this.panelBaseCenter.ResumeLayout(false);
            this.panelBaseCenter.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
