/*
 * Base class for each page of the driver-view uninstall wizard. The hosting dialog reads
 * NextStepType and PrevStepType to decide which page type to create next, and hands every page the
 * same UnInstallationParam through Parameters. It listens to NextQuery, EnableNext and
 * EnabeleFinishThread, which pages raise to advance the wizard or change the Next button.
 */
using System;
using System.Windows.Forms;
using Fenvevo.Device.Applications.DeviceInfo;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Core.Workbench;
using Fenvevo.Device.Applications.CommonDeviceProperties;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard.DVGUI
{
    partial class BaseDVUnInstallControl : UserControl
    {
        /// <summary>
        /// Raised by TriggerEnableFinishThread; the dialog answers by enabling Next.
        /// </summary>
        public event EventHandler EnabeleFinishThread;
        bool isFinishDialog = false;
        public bool IsFinishDialog
        {
            get
            {
                return isFinishDialog;
            }
            set
            {
                isFinishDialog = value;
            }
        }
        bool btnNext;
        /// <summary>
        /// The public add and remove forward to the protected nextQuery delegate, so subclasses can
        /// invoke it directly to make the dialog act as if Next were pressed.
        /// </summary>
        public event EventHandler<EventArgs> NextQuery
        {
            add { nextQuery += value; }
            remove { nextQuery -= value; }
        }
        /// <summary>
        /// Uses the same forwarding as NextQuery; the dialog copies BoolEventArgs.Trigger into the
        /// Next button's Enabled state.
        /// </summary>
        public event EventHandler<BoolEventArgs> EnableNext
        {
            add { enableNext += value; }
            remove { enableNext -= value; }
        }
        protected PrinterUnInstallController huc = new PrinterUnInstallController();

        public BaseDVUnInstallControl()
        {
            InitializeComponent();
        }
        protected event EventHandler<EventArgs> BackClick;
        protected EventHandler<EventArgs> nextQuery;
        protected EventHandler<BoolEventArgs> enableNext;
        protected event EventHandler<NextClickEventArgs> NextClick;
        /// <summary>
        /// The dialog calls this with a NextClickEventArgs, and subclass handlers can set
        /// AllowProceed to keep the dialog on this page. When handlers exist and ea is any other
        /// EventArgs type, the cast throws InvalidCastException.
        /// </summary>
        public void buttonNext_click(Object sender, EventArgs ea)
        {
            if (NextClick != null)
                NextClick(sender, (NextClickEventArgs)ea);
        }
        public void buttonBack_click(Object sender, EventArgs ea)
        {
            if (BackClick != null)
                BackClick(sender, ea);
        }

        public void TriggerEnableFinishThread()
        {
            if (EnabeleFinishThread != null)
                EnabeleFinishThread(this, EventArgs.Empty);
        }
        public void ShowErrorMessage()
        {
            MessageBox.Show(this.ParentForm, LocalizeManager.GetLocalized("error_case_check"), Fenvevo.Core.Workbench.WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public virtual bool NextButtonEnable
        {
            get
            {
                return true;
            }
            set
            {
                btnNext = value;
            }
        }
        /// <summary>
        /// Null marks the last page: the dialog then labels its button Finish and launches the
        /// process wizard on the next click.
        /// </summary>
        public virtual Type NextStepType
        {
            get
            {
                return null;
            }
        }
        public virtual Type PrevStepType
        {
            get
            {
                return null;
            }
        }
        public UnInstallationParam Parameters
        {
            get
            {
                return parameters;
            }
            set
            {
                parameters = value;
            }
        }
        public virtual bool NavigationButtonsVisible
        {
            get
            {
                return true;
            }
        }
        protected UnInstallationParam parameters;
    }
}
