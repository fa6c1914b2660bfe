/*
 * Base class for pages of the device-view uninstall wizard, shaped like the driver-view page base.
 * It exposes NextQuery and EnableNext for a hosting dialog, and NextStepType and PrevStepType for
 * chaining, both null by default, meaning no further page. It also shares an UnInstallationParam
 * through Parameters and keeps protected fields for subclasses.
 */
using System;
using System.Windows.Forms;
using Fenvevo.Device.Applications.DeviceInfo;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Core.Workbench;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard.DVGUI;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard.HVGUI.FromDeviceView
{
    partial class BaseDeviceUnInstallControl : UserControl
    {

        bool btnNext = true;
        /// <summary>
        /// Unlike the driver-view base, nextQuery and enableNext are field-like events. C# lets
        /// only this class invoke them; subclasses can only add or remove handlers.
        /// </summary>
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
        protected PrinterUnInstallController huc = new PrinterUnInstallController();

        public BaseDeviceUnInstallControl()
        {
            InitializeComponent();
        }
        protected event EventHandler<EventArgs> BackClick;
        protected event EventHandler<EventArgs> nextQuery;
        protected event EventHandler<BoolEventArgs> enableNext;
        protected event EventHandler<NextClickEventArgs> NextClick;
        /// <summary>
        /// Uses the same NextClickEventArgs cast as the driver-view base: with subscribers, any
        /// other EventArgs type throws InvalidCastException.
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
        public void ShowErrorMessage()
        {
            MessageBox.Show(this.ParentForm, LocalizeManager.GetLocalized("error_case_check"), Fenvevo.Core.Workbench.WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// The getter returns true unless a subclass overrides it; btnNext starts as true.
        /// </summary>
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
        /// <summary>
        /// Virtual here, so a subclass can intercept the shared parameter set when it is assigned.
        /// </summary>
        public virtual UnInstallationParam Parameters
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
        /// <summary>
        /// Left for subclasses to fill; this class never assigns it.
        /// </summary>
        protected DeviceInfoParameters[] devices;
        protected UnInstallationParam parameters;


    }

}
