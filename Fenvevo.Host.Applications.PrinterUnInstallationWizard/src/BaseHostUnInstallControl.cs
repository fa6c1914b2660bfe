using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard
{
	/// <summary>
	/// Base control for the dialogs of the printer uninstallation wizard.
	/// </summary>
	class BaseHostUnInstallControl : UserControl
	{
		/// <summary>
		/// Indicator for finish dialog.
		/// </summary>
		bool isFinishDialog;
		bool btnNext;
		bool btnBack;

		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.Panel panelBaseTop;
		protected System.Windows.Forms.Label labelBaseTopDescription;
		protected System.Windows.Forms.Label labelBaseTopCaption;
		protected System.Windows.Forms.Panel panelBaseCenter;
		protected System.Windows.Forms.Label labelBasePanelDescription;

		/// <summary>
		/// User32 imports for editing a window's system menu.
		/// </summary>
		[DllImport("User32", EntryPoint = "RemoveMenu")]
		private static extern int NativeRemoveMenu(IntPtr hMenu, int nPosition, int wFlags);

		[DllImport("User32", EntryPoint = "GetSystemMenu")]
		private static extern IntPtr NativeGetSystemMenu(IntPtr hWnd, bool bRevert);

		[DllImport("User32", EntryPoint = "GetMenuItemCount")]
		private static extern int NativeGetMenuItemCount(IntPtr hWnd);

		// Mono step: user32 has no system menu there (EntryPointNotFoundException); the window then keeps its Close item.
		public static int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags)
		{
			try { return NativeRemoveMenu(hMenu, nPosition, wFlags); }
			catch (EntryPointNotFoundException) { return 0; }
			catch (DllNotFoundException) { return 0; }
		}

		public static IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert)
		{
			try { return NativeGetSystemMenu(hWnd, bRevert); }
			catch (EntryPointNotFoundException) { return IntPtr.Zero; }
			catch (DllNotFoundException) { return IntPtr.Zero; }
		}

		public static int GetMenuItemCount(IntPtr hWnd)
		{
			try { return NativeGetMenuItemCount(hWnd); }
			catch (EntryPointNotFoundException) { return 0; }
			catch (DllNotFoundException) { return 0; }
		}

		public const int MF_BYPOSITION = 0x400;

		/// <summary>
		/// Event Finish Dailog is enabled.
		/// </summary>
		public event EventHandler EnabeleFinishThread;
		/// <summary>
		/// This property returns the status where this dialog is the last one or not.
		/// </summary>
		public bool IsFinishDialog {
			get { return isFinishDialog; }
			set { isFinishDialog = value; }
		}
		
		/// <summary>
		/// The backing delegate is protected so that derived dialogs can raise NextQuery, because
		/// an event can only be raised inside its declaring class.
		/// </summary>
		protected EventHandler<EventArgs> nextQuery;

		/// <summary>
		/// The event is issued if the dialog wants to know if it can got to the next one.
		/// </summary>
		public event EventHandler<EventArgs> NextQuery {
			add { nextQuery += value; }
			remove { nextQuery -= value; }
		}
		
		/// <summary>
		/// Protected for the same reason, so derived dialogs can raise EnableNext with a
		/// BoolEventArgs.
		/// </summary>
		protected EventHandler<BoolEventArgs> enableNext;

		/// <summary>
		/// The event can be used to enable/disable navigatation to the next dialog.
		/// </summary>
		public event EventHandler<BoolEventArgs> EnableNext {
			add { enableNext += value; }
			remove { enableNext -= value; }
		}
		
		/// <summary>
		/// A general object to transfer host inforamtion between dialogs.
		/// </summary>
		protected UnInstallationParam parameters;

		/// <summary>
		/// HostInfo access interface.
		/// </summary>

		protected PrinterUnInstallController huc = new PrinterUnInstallController();
		
		#region Constructors
		/// <summary>
		/// Default constructor for UserControl.
		/// </summary>
		public BaseHostUnInstallControl()
		{
			InitializeComponent();
		}
		#endregion
		/// <summary>
		/// Raised on the caller's thread. It does nothing when no handler is attached.
		/// </summary>
		public void TriggerEnableFinishThread() {
			if(EnabeleFinishThread!=null){
				EnabeleFinishThread(this,System.EventArgs.Empty);
			}
		}
		/// <summary>
		/// Owned by the parent form and captioned with the workbench application name. It must be
		/// called on the UI thread.
		/// </summary>
		public void ShowErrorMessage() {

			System.Windows.Forms.MessageBox.Show(this.ParentForm, LocalizeManager.GetLocalized("error_case_check"), WorkbenchForm.Instance.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
		}

		#region Events

		protected event EventHandler<EventArgs> BackClick;

		protected event EventHandler<NextClickEventArgs> NextClick;
		#endregion

		#region Methods

		/// <summary>
		/// ea must be a NextClickEventArgs. Otherwise the cast throws, but only when a handler is
		/// attached.
		/// </summary>
		public void buttonNext_click(object sender, System.EventArgs ea)
		{
			if (NextClick != null) {
				NextClick(sender, (NextClickEventArgs)ea);
			}
		}

		public void buttonBack_click(object sender, System.EventArgs ea)
		{
			if (BackClick != null) {
				BackClick(sender, ea);
			}
		}

		/// <summary>
		/// This property returns the status whether the "Next" button should be enabled or not.
		/// </summary>
		/// <remarks>Should be overrided in each derived dialog.</remarks>
		public virtual bool NextButtonEnable
		{
			get { return true;}
			set { btnNext = value;
			}
		}

		/// <summary>
		/// This property returns the target dialog type when navigating to next dialog in the wizard.
		/// </summary>
		/// <remarks>Should be overrided in each derived dialog.</remarks>
		public virtual Type NextStepType
		{
			get { return null; }
		}

		/// <summary>
		/// This property returns the target dialog type when navigating to previous one in the wizard.
		/// </summary>
		/// <remarks>Should be overrided in each derived dialog.</remarks>
		public virtual Type PrevStepType
		{
			get { return null; }
		}
		#endregion
		public UnInstallationParam Parameters
		{
			get { return parameters; }
			set { parameters = value; }
		}

		/// <summary>
		/// The base dialog always reports true. A derived dialog overrides this to disable Back.
		/// </summary>
		public virtual bool BackButton
		{
			get { return true;}
			set {
				btnBack = value;
			}
		}
		/// <summary>
		/// The base dialog always shows the navigation buttons. A derived dialog overrides this to
		/// hide them.
		/// </summary>
		public virtual bool NavigationButtonsVisible {
			get { return true; }
		}

		
		/// <summary>
		/// Disposes resources for the BaseHostUnInstallControl.
		/// </summary>
		/// <param name="disposing">
		/// True if Managed and Unmanaged resources are to be disposed,
		/// False if only Unmanaged resources are to be disposed.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on explicit disposal, not from the finalizer
			// path.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseHostUnInstallControl));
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
			resources.ApplyResources(this.panelBaseTop, "panelBaseTop");
			this.panelBaseTop.Name = "panelBaseTop";
			// 
			// labelBaseTopDescription
			// 
			resources.ApplyResources(this.labelBaseTopDescription, "labelBaseTopDescription");
			this.labelBaseTopDescription.Name = "labelBaseTopDescription";
			// 
			// labelBaseTopCaption
			// 
			resources.ApplyResources(this.labelBaseTopCaption, "labelBaseTopCaption");
			this.labelBaseTopCaption.Name = "labelBaseTopCaption";
			// 
			// panelBaseCenter
			// 
			resources.ApplyResources(this.panelBaseCenter, "panelBaseCenter");
			this.panelBaseCenter.Controls.Add(this.labelBasePanelDescription);
			this.panelBaseCenter.Name = "panelBaseCenter";
			// 
			// labelBasePanelDescription
			// 
			resources.ApplyResources(this.labelBasePanelDescription, "labelBasePanelDescription");
			this.labelBasePanelDescription.Name = "labelBasePanelDescription";
			// 
			// BaseHostUnInstallControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelBaseCenter);
			this.Controls.Add(this.panelBaseTop);
			this.Name = "BaseHostUnInstallControl";
			this.panelBaseTop.ResumeLayout(false);
			this.panelBaseCenter.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
	/// <summary>
	/// Carries the on/off flag for EnableNext. Trigger is settable, so a handler can change it.
	/// </summary>
	public class BoolEventArgs : EventArgs 
	{ 
		private bool trigger; 

		public BoolEventArgs( bool trigger ) 
		{ 
			this.trigger = trigger; 
		} 

		public bool Trigger 
		{ 
			get 
			{ 
				return trigger; 
			} 
			set 
			{ 
				trigger = value; 
			} 
		} 
	} 

	/// <summary>
	/// AllowProceed starts true. A NextClick handler sets it to false to keep the current step.
	/// </summary>
	public class NextClickEventArgs : EventArgs
	{
		public bool AllowProceed = true;
		public NextClickEventArgs()
		{
		}
	}
}
