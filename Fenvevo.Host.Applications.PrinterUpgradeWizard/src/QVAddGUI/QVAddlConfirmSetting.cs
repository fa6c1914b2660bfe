/*
 * Shows a read-only summary of every queue, driver and host chosen for additional-driver
 * installation, and on Next checks the hosts on a worker thread before the wizard may continue.
 * Load fills the text box through BeginInvoke and focuses the parent's buttonNext. Next starts
 * buttonNextExecute on a new thread. That method shows lbMsg, whose VisibleChanged handler
 * disables buttonNext while it is visible, then checks each host's RPC support and each driver's
 * INF path. It reports AllowProceed through the parent BaseQVAddlDlg's NextClickExecuted, and on
 * the first failed check it shows an error, disables and closes the parent form, and stops.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Fenvevo.Host.Applications.Commonctrl;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Applications.DeviceInfo;
using System.Threading;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.QVAddGUI
{
    /// <summary>
    /// Confirms the additional driver settings before installation
    /// </summary>
    internal partial class QVAddlConfirmSetting : PrinterUpgradeControl
    {
        /// <summary>
        /// Lets the worker thread post buttonNextClickExecuted to the UI thread with BeginInvoke.
        /// </summary>
        private delegate void NextClickExecutedDelegate(object sender, NextClickEventArgs args);
        /// <summary>
        /// Confirmation dialog
        /// </summary>
        public QVAddlConfirmSetting()
        {
            InitializeComponent();
            // Next is handled on a worker thread (see buttonNext_Click) so the UI stays responsive
            // during the host checks; Back needs no work on this step.
            this.NextClick += new EventHandler<NextClickEventArgs>(buttonNext_Click);
            this.BackClick += new EventHandler<EventArgs>(buttonBack_Click);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
       
        }

        /// <summary>
        /// To call next dialog
        /// </summary>
        private void buttonNextClickExecuted(object sender, NextClickEventArgs e)
        {
            ((BaseQVAddlDlg)this.ParentForm).NextClickExecuted(this, e);
        }
        /// <summary>
        /// Hide error messgae
        /// </summary>
        public void HideLabelToUI()
        {
            
            // Hiding the label fires lbMsg_VisibleChanged, which re-enables the parent's
            // buttonNext; callers reach this through Invoke so it runs on the UI thread.
            this.lbMsg.Visible = false;
        }
        /// <summary>
        /// Displays Error message
        /// </summary>
        public void AddLabelToUI()
        {
            // Setting Visible to true fires lbMsg_VisibleChanged, which disables the parent's
            // buttonNext while the checks run.
            this.lbMsg.Visible = true;
            this.lbMsg.Show();
        }


        /// <summary>
        /// Signature used to marshal AddLabelToUI and HideLabelToUI onto the UI thread with Invoke.
        /// </summary>
        public delegate void AddLabel();

        /// <summary>
        /// To check if the rpc supported and inf file exist
        /// </summary>
        private void buttonNextExecute()
        {
            // Runs on the thread started by buttonNext_Click, so every control access goes through
            // Invoke or BeginInvoke. Invoke blocks until the UI thread has run the call, so the
            // label is shown before any check starts.
            try
            {

                this.Invoke(new AddLabel(AddLabelToUI));
                // Hosts are checked in list order and the first failure ends the method; with
                // hosts A and B where A lacks RPC support, B is never checked.
                for (int i = 0; i < parameters.HostPropertyList.Count; i++)
                {
                    // A host without RPC support stops the whole step: the label is hidden, the
                    // parent form is disabled, the error is shown, AllowProceed=false is posted
                    // and the form is closed.
                    if (!puc.IsRPCsupported(parameters.HostPropertyList[i].HostName))
                    {
                        Form invokeForm = ((BaseQVAddlDlg)this.ParentForm);
                        lbMsg.Invoke(new AddLabel(HideLabelToUI));
                        invokeForm.Invoke(new MethodInvoker(delegate { invokeForm.Enabled = false; }));
                        ShowErrorMessage();
                        // The result is raised only when the parent has subscribers; BeginInvoke
                        // queues it on the UI thread without waiting for it.
                        if (((BaseQVAddlDlg)this.ParentForm).NextClickExecuted != null)
                        {
                            NextClickEventArgs nextClickEventArgs = new NextClickEventArgs();
                            nextClickEventArgs.AllowProceed = false;
                                    this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), new object[] { this, nextClickEventArgs });

                        }
                        invokeForm.Invoke(new MethodInvoker(invokeForm.Close));
                        return;
                    }
                    // Each driver's INF path must exist as a file; FileInfo.Exists is false both
                    // for a missing path and for a path that names a directory.
                    for (int j = 0; j < parameters.HostPropertyList[i].Printer_DriverParam.Count; j++)
                    {
                        FileInfo file1 = new FileInfo(parameters.HostPropertyList[i].Printer_DriverParam[j].Inf_Filepath);
                        if (!file1.Exists)
                        {
                            // Same failure path as the RPC check above, taken for the first
                            // missing INF file.
                            lbMsg.Invoke(new AddLabel(HideLabelToUI));
                            Form invokeForm = ((BaseQVAddlDlg)this.ParentForm);
                            invokeForm.Invoke(new MethodInvoker(delegate { invokeForm.Enabled = false; }));
                            ShowErrorMessage();
                            if (((BaseQVAddlDlg)this.ParentForm).NextClickExecuted != null)
                            {
                                NextClickEventArgs nextClickEventArgs = new NextClickEventArgs();
                                nextClickEventArgs.AllowProceed = false;
                                        this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), new object[] { this, nextClickEventArgs });

                            }
                            invokeForm.Invoke(new MethodInvoker(invokeForm.Close));
                            return;
                        }
                    }
                }
                // Every host and INF file passed: hiding the label re-enables buttonNext and
                // AllowProceed=true is posted to the parent.
                lbMsg.Invoke(new AddLabel(HideLabelToUI));
                if (((BaseQVAddlDlg)this.ParentForm).NextClickExecuted != null)
                {
                    NextClickEventArgs nextClickEventArgs = new NextClickEventArgs();
                    nextClickEventArgs.AllowProceed = true;
                            this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), new object[] { this, nextClickEventArgs });
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the step with AllowProceed=false. IsDisposed and
                // IsHandleCreated are checked because BeginInvoke needs a live window handle, and
                // the parent is looked up with as, so a parent that is not a BaseQVAddlDlg skips
                // the callback instead of throwing.
                if (!this.IsDisposed && this.IsHandleCreated)
                {
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        HideLabelToUI();
                        BaseQVAddlDlg parentDlg = this.ParentForm as BaseQVAddlDlg;
                        if (parentDlg != null && parentDlg.NextClickExecuted != null)
                        {
                            NextClickEventArgs nextClickEventArgs = new NextClickEventArgs();
                            nextClickEventArgs.AllowProceed = false;
                            buttonNextClickExecuted(this, nextClickEventArgs);
                        }
                    }));
                }
            }
        }



        private void buttonNext_Click(object sender, NextClickEventArgs e)
        {
            // A new thread per click; both cultures are copied so localized strings and formatting
            // on it match the UI thread.
            System.Threading.Thread th = new System.Threading.Thread(buttonNextExecute);
            th.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            th.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            th.Start();
        }

        /// <summary>
        /// Returns null, so this control names no following step type.
        /// </summary>
        public override System.Type NextStepType
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Back leads to the QVSelectAddlINF step.
        /// </summary>
        public override System.Type PrevStepType
        {
            get
            {
                return typeof(QVSelectAddlINF);
            }
        }

        private void QVAddlConfirmSetting_Load(object sender, EventArgs e)
        {
            try
            {
                MethodInvoker addlInvoker;
                // For each queue of each driver of each host, appends a block with the queue name,
                // the driver name with its bit type, and the host name. For example, one host with
                // one driver serving two queues yields two blocks that repeat the same driver and
                // host.
                addlInvoker = delegate
                {
                    StringBuilder stridr = new StringBuilder();
                    for (int j = 0; j < parameters.HostPropertyList.Count; j++)
                    {
                        for (int k = 0; k < parameters.HostPropertyList[j].Printer_DriverParam.Count; k++)
                        {
                            for (int i = 0; i < parameters.HostPropertyList[j].Printer_DriverParam[k].QueueList.Count; i++)
                            {
                                stridr.Append(Environment.NewLine);
                                stridr.Append(StringResources.queuename);
                                stridr.Append("  ");
                                stridr.Append(parameters.HostPropertyList[j].Printer_DriverParam[k].QueueList[i]);
                                stridr.Append(Environment.NewLine);
                                stridr.Append("       ");
                                stridr.Append(StringResources.drivername);
                                stridr.Append(Environment.NewLine);
                                stridr.Append("       ");
                                stridr.Append(parameters.HostPropertyList[j].Printer_DriverParam[k].DriverName + " (" +  parameters.HostPropertyList[j].Printer_DriverParam[k].Driver_Bit_Type + ")");
                                stridr.Append(Environment.NewLine);
                                stridr.Append("       ");
                                stridr.Append(StringResources.hostname);
                                stridr.Append(Environment.NewLine);
                                stridr.Append("       ");
                                stridr.Append(parameters.HostPropertyList[j].HostName);
                                stridr.Append(Environment.NewLine);
                            }
                        }
                    }
                    txbConfirm.Text = stridr.ToString();
                };
                // BeginInvoke runs the text fill on the UI thread after Load has returned.
                this.BeginInvoke(addlInvoker);
                // Focus goes to the parent form's control named buttonNext; if there is no parent
                // form or no such control, the resulting NullReferenceException is caught and
                // ignored.
                Control.ControlCollection cntrl = this.ParentForm.Controls;
                cntrl["buttonNext"].Select();
            }
            catch (NullReferenceException ex)
            {
            }
        }
        /// <summary>
        /// To disable next button
        /// </summary>
        private void lbMsg_VisibleChanged(object sender, EventArgs e)
        {
            // Ties the parent's Next button to lbMsg: disabled while the label is shown, enabled
            // once it is hidden.
            Control.ControlCollection cntrl = this.ParentForm.Controls;
            if (lbMsg.Visible == true)
            {
                cntrl["buttonNext"].Enabled = false;

            }
            else
            {
                cntrl["buttonNext"].Enabled = true;
            }
        }
    }
}
