/*
 * Runs the host-view uninstall wizard as a dialog that shows one step control at a time. Every
 * step shares one UnInstallationParam object. Next first lets the current step validate or veto.
 * It then either builds a fresh instance of the step's NextStepType or, when that type is null,
 * hides the dialog and runs UnInstallationProcessWizard modally. Back builds a fresh PrevStepType
 * instance. Finish and Cancel both close the dialog and then raise Finished.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard
{
    /// <summary>
    /// Frame of the host-view uninstall wizard, built like BaseDVUnInstallationDlg: one step shown
    /// at a time, steps swapped by NextStepType/PrevStepType, and Finish on the last step opens
    /// UnInstallationProcessWizard with the shared parameters.
    /// </summary>
    class BaseHostUnInstallDlg : Form
    {
        private UnInstallationParam parameters = new UnInstallationParam();
        private BaseHostUnInstallControl hostStep;
        private Button buttonBack = new Button();
        private Button buttonNext = new Button();
        private Button buttonCancel = new Button();

        /// <summary>
        /// Raised after Close on both Finish and Cancel, so listeners should read DialogResult to
        /// tell which one happened.
        /// </summary>
        public EventHandler<EventArgs> Finished;

        /// <summary>
        /// Starts at SelectRemotePrinter with empty parameters.
        /// </summary>
        public BaseHostUnInstallDlg()
            : this(new SelectRemotePrinter(), new UnInstallationParam())
        {
        }

        public BaseHostUnInstallDlg(BaseHostUnInstallControl firstStep, UnInstallationParam param)
        {
            // Uses the workbench application name as the title, or an empty title when no
            // workbench instance exists.
            Text = WorkbenchForm.Instance != null ? WorkbenchForm.Instance.ApplicationName : "";
            ClientSize = new Size(520, 400);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            buttonBack.Name = "buttonBack";
            buttonBack.Text = "< Back";
            buttonBack.SetBounds(250, 365, 80, 25);
            buttonBack.Click += buttonBack_Click;
            buttonNext.Name = "buttonNext";
            buttonNext.SetBounds(335, 365, 80, 25);
            buttonNext.Click += buttonNext_Click;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Cancel";
            buttonCancel.SetBounds(430, 365, 80, 25);
            buttonCancel.Click += buttonCancel_Click;
            Controls.Add(buttonBack);
            Controls.Add(buttonNext);
            Controls.Add(buttonCancel);
            // Pressing Enter acts as Next, so it also goes through the step's veto.
            AcceptButton = buttonNext;
            HelpRequested += BaseHostUnInstallDlg_HelpRequested;
            parameters = param;
            ShowStep(firstStep);
        }

        public UnInstallationParam Parameters
        {
            get { return parameters; }
        }

        /// <summary>
        /// Removes the old step, hands the new one the shared parameters and sets the buttons from
        /// the new step's properties. The button reads Finish when the step has no NextStepType.
        /// </summary>
        private void ShowStep(BaseHostUnInstallControl step)
        {
            if (hostStep != null)
                Controls.Remove(hostStep);
            hostStep = step;
            hostStep.Parameters = parameters;
            hostStep.Location = new Point(0, 0);
            hostStep.NextQuery += hostStep_NextQuery;
            hostStep.EnableNext += hostStep_EnableNext;
            Controls.Add(hostStep);
            buttonNext.Text = (hostStep.NextStepType == null) ? Resources.StringResources.finish : Resources.StringResources.next;
            buttonNext.Enabled = hostStep.NextButtonEnable;
            buttonNext.Visible = hostStep.NavigationButtonsVisible;
            buttonBack.Visible = hostStep.NavigationButtonsVisible;
            buttonBack.Enabled = hostStep.PrevStepType != null && hostStep.BackButton;
        }

        private void hostStep_EnableNext(object sender, BoolEventArgs e)
        {
            buttonNext.Enabled = e.Trigger;
        }

        private void hostStep_NextQuery(object sender, EventArgs e)
        {
            buttonNext_Click(sender, e);
        }

        /// <summary>
        /// The step's buttonNext_click may clear AllowProceed to keep the user on the step. The
        /// IsDisposed check stops work when that handler has already closed the form.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            NextClickEventArgs nce = new NextClickEventArgs();
            hostStep.buttonNext_click(sender, nce);
            if (!nce.AllowProceed || IsDisposed)
                return;
            // Takes back the step's parameters before moving on, so the next step or the process
            // wizard sees its changes.
            parameters = hostStep.Parameters;
            if (hostStep.NextStepType == null)
            {
                DialogResult = DialogResult.OK;
                UnInstallationProcessWizard Dlg = new UnInstallationProcessWizard(parameters);
                // Hidden rather than closed so it can own the modal process wizard. Close runs
                // only after that wizard returns.
                Hide();
                Dlg.ShowDialog(this);
                Close();
                if (Finished != null)
                    Finished(this, new EventArgs());
                return;
            }
            // A new instance is built on every move, so each step rebuilds its view from the
            // parameters.
            ShowStep((BaseHostUnInstallControl)System.Activator.CreateInstance(hostStep.NextStepType));
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (hostStep.PrevStepType == null)
                return;
            // The step's back handler runs before it is replaced. Nothing can veto a move back.
            hostStep.buttonBack_click(sender, e);
            ShowStep((BaseHostUnInstallControl)System.Activator.CreateInstance(hostStep.PrevStepType));
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
            if (Finished != null)
                Finished(this, new EventArgs());
        }

        private void BaseHostUnInstallDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(new Form(), WorkbenchForm.Instance.HelpFilePath, HelpNavigator.Topic, "76305.html");
        }
    }
}
