/*
 * Runs the driver-view uninstall wizard as a chain of pages inside one form, starting with
 * DVUnInstallConfirmSetting. On each Next click the current page can stop the move. Otherwise the
 * page is replaced with a new instance of its NextStepType, or, on the last page, the form hides
 * itself and runs DVUnInstallationProcessWizard with the shared parameters. Finished is raised
 * after the form closes, both on completion and on cancel.
 */
using System;
using System.Windows.Forms;
using Fenvevo.Device.Applications.DeviceInfo;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard.DVGUI
{
    partial class BaseDVUnInstallationDlg : System.Windows.Forms.Form
    {
        private UnInstallationParam parameters;
        private BaseDVUnInstallControl hostStep;

        public BaseDVUnInstallationDlg()
        {
            InitializeComponent();
            // This is the parameter set pages read and fill; each later page receives whatever the
            // previous page's Parameters returns.
            parameters = new UnInstallationParam();

            hostStep = new DVUnInstallConfirmSetting();
            hostStep.Parameters = parameters;

            hostStep.NextQuery += new EventHandler<EventArgs>(baseDVUnInstallationDlg_NextQuery);
            hostStep.EnableNext += new EventHandler<BoolEventArgs>(baseDVUnInstallationDlglg_EnableNext);
            Fenvevo.Device.Applications.CommonDeviceProperties.WindowManager.WindowManager.SetFormIcon(this);
            this.Controls.Add(hostStep);          
            // With a single-page chain the button reads Finish from the start.
            buttonNext.Text = (hostStep.NextStepType == null) ? Resources.StringResources.finish : Resources.StringResources.next;     
        }
       
        public void baseDVUnInstallationDlglg_EnableNext(object sender, BoolEventArgs e)
        {
            buttonNext.Enabled = e.Trigger;
        }
        public void hostStep_EnableFinishThread(object sender, EventArgs e)
        {
            buttonNext.Enabled = true;
        }
        public UnInstallationParam Parameters
        {
            get
            {
                return parameters;
            }
        }

        public void baseDVUnInstallationDlg_NextQuery(object sender, EventArgs e)
        {
            buttonNext_Click(sender, e);
        }
        protected bool NavigationButtonsVisible
        {
            get
            {
                return buttonNext.Visible;
            }
            set
            {
                buttonNext.Visible = value;
                
            }
        }
        /// <summary>
        /// If the current page has a null NextStepType, one click sets OK, hides this form, shows
        /// the process wizard modally with this form as owner, then closes and raises Finished.
        /// Otherwise the new page is wired as in the constructor, plus EnabeleFinishThread.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            NextClickEventArgs nce = new NextClickEventArgs();
            hostStep.buttonNext_click(sender, nce);
            if (!nce.AllowProceed)
                return;
            // Reading Parameters back from the page lets a page that replaced the object pass the
            // new one on.
            parameters = hostStep.Parameters;
            
            
            if (hostStep.NextStepType == null)
            {
                 
                DialogResult = DialogResult.OK;
                DVUnInstallationProcessWizard Dlg = new DVUnInstallationProcessWizard(hostStep.Parameters); 
                this.Hide();
                Dlg.ShowDialog(this);
                Close();
                if (this.Finished != null)
                    Finished(this, new EventArgs());
                return;
            }
            this.Controls.Remove(hostStep);

            try
            {
                // CreateInstance needs a public parameterless constructor on the page type. If it
                // throws, the stack trace is shown and the code continues with the current
                // hostStep.
                hostStep = (BaseDVUnInstallControl)System.Activator.CreateInstance(hostStep.NextStepType);
            }
            catch(Exception Ex)
            {
                MessageBox.Show(Ex.StackTrace,"error");
            }
            hostStep.Parameters = parameters;
            hostStep.NextQuery += new EventHandler<EventArgs>(baseDVUnInstallationDlg_NextQuery);
            hostStep.EnableNext += new EventHandler<BoolEventArgs>(baseDVUnInstallationDlglg_EnableNext);
            hostStep.EnabeleFinishThread += new EventHandler(hostStep_EnableFinishThread);

            this.Controls.Add(hostStep);
            NavigationButtonsVisible = hostStep.NavigationButtonsVisible;
            buttonNext.Text = (hostStep.NextStepType == null) ? Resources.StringResources.finish : Resources.StringResources.next;
            // Unlike going back, here the new page decides whether Next starts enabled.
            buttonNext.Enabled = hostStep.NextButtonEnable;
            if (hostStep.NextStepType == null)
            {
                // Once the last page is shown, Cancel stays hidden for the rest of the wizard.
                buttonCancel.Visible = false;
            }

        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Back does nothing on the first page. Otherwise the page is notified first, then
            // swapped for a new PrevStepType instance with the same parameters, and Next is
            // re-enabled unconditionally.
            if (hostStep.PrevStepType != null)
            {
                hostStep.buttonBack_click(sender, e);
                this.Controls.Remove(hostStep);
                hostStep = (BaseDVUnInstallControl)System.Activator.CreateInstance(hostStep.PrevStepType);
                hostStep.Parameters = parameters;
                hostStep.NextQuery += new EventHandler<EventArgs>(baseDVUnInstallationDlg_NextQuery);
                hostStep.EnableNext += new EventHandler<BoolEventArgs>(baseDVUnInstallationDlglg_EnableNext);
                buttonNext.Text = (hostStep.NextStepType == null) ? Resources.StringResources.finish : Resources.StringResources.next;
                this.Controls.Add(hostStep);
                buttonNext.Enabled = true;
                NavigationButtonsVisible = hostStep.NavigationButtonsVisible;
            }
        }

        /// <summary>
        /// This is a public delegate field rather than an event, so assigning to it replaces
        /// existing handlers.
        /// </summary>
        public EventHandler<EventArgs> Finished;
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
            if (this.Finished != null)
                Finished(this, new EventArgs());
        }

        private void BaseDVUnInstallationDlg_Load(object sender, EventArgs e)
        {

        }

        private void BaseDVUnInstallationDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the help topic from the workbench help file, parented to a new Form.
            Help.ShowHelp(new Form(), WorkbenchForm.Instance.HelpFilePath, HelpNavigator.Topic, "76305.html");
        }
    }
}
