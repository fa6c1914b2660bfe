/*
 * A wizard step shows each remote host's printer drivers as a checkable tree and validates the
 * user's choice before the wizard moves on. In host view, Load fills the host list from the
 * selected hosts, authorizes them in a modal loading window through HostAuthorizationProcess, and
 * then starts BackgroundThread. BackgroundThread builds the tree with DisplayTree, pre-checks
 * drivers already recorded in parameters, and sets the Next button. Next starts buttonNextExecute
 * on a worker thread, which marshals all validation back to the UI thread and posts the result to
 * the parent form's NextClickExecuted. The static drivercount and the visibility of lbMsg together
 * decide whether the parent's "buttonNext" is enabled.
 */
namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.HVGUI
{
	using FromDeviceView;
	using Fenvevo.Core.Workbench;
	using Fenvevo.Device.Applications.CommonDeviceProperties;
	using Fenvevo.Host.Applications.HostInfo;
	using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
	using Fenvevo.Host.Data.HostInfoData;
	using Fenvevo.Host.HostController;
	using log4net;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Reflection;
	using System.Threading;
	using System.Windows.Forms;
	
	/// <summary>
	/// Wizard page whose shared state lives in the inherited parameters object; the inherited puc
	/// member answers host queries such as RPC support, authorization and driver lists.
	/// </summary>
	internal class SelectRemotePrinterDriver : PrinterUpgradeControl
	{
		ILog logger = LogManager.GetLogger("fenvevo.log");
		/// <summary>
		/// Static, so every instance shares it: the number of checked driver nodes.
		/// BackgroundThread resets it, and treeView_upgrade_AfterCheck adjusts it on each user
		/// click; the Next button is disabled whenever it is at or below zero.
		/// </summary>
		public static int drivercount;
		
		/// <summary>
		/// Host names that failed IsHostAuthorized; HostAuthorizationProcess compares its count
		/// with the host count to tell partial denial from total denial.
		/// </summary>
		private List<string> authcount = new List<string>();
		
		/// <summary>
		/// These parameterless delegates only wrap UI methods for Invoke/BeginInvoke; the name of
		/// the delegate type does not limit which method it wraps (ShowLabel is used for
		/// HideLoading too).
		/// </summary>
		public delegate void ShowLabel();
		public delegate void HideLabel();
		public delegate void AddLabel();
		public delegate void InvokeProgressDelegate();
		/// <summary>
		/// Matches buttonNextClickExecuted so the validation outcome can be posted to the UI queue
		/// with BeginInvoke.
		/// </summary>
		private delegate void NextClickExecutedDelegate(object sender, NextClickEventArgs args);
		
		
		#region constructor
		public SelectRemotePrinterDriver()
		{
			InitializeComponent();
			// Next validation runs on its own thread (see buttonNext_Click); Back has no logic of
			// its own.
			this.NextClick += new EventHandler<NextClickEventArgs>(buttonNext_Click);
			this.BackClick += new EventHandler<System.EventArgs>(buttonBack_Click);
			
		}
		#endregion
		
		#region buttonBack_click
		void buttonBack_Click(object sender, EventArgs e)
		{
		}
		#endregion
		
		/// <summary>
		/// Forwards a validation outcome to the parent form, casting ParentForm according to
		/// SourceType. A parent of the other form type throws InvalidCastException, and a
		/// SourceType that is neither value reports nothing.
		/// </summary>
		void buttonNextClickExecuted(object sender, NextClickEventArgs e)
		{
			
			if (this.parameters.SourceType == SourceType.DeviceView)
			{
				((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted(this, e);
			}
			
			if (this.parameters.SourceType == SourceType.HostView)
			{
				((BaseHostUpgradeDlg)ParentForm).NextClickExecuted(this, e);
			}
		}

	/// <summary>
	/// Clears the check on host nodes and their direct children only. Because these are
	/// programmatic changes, AfterCheck fires with TreeViewAction.Unknown and the handler leaves
	/// drivercount untouched.
	/// </summary>
	private void UncheckAllNodes()
	{
		foreach (TreeNode Node in treeView_upgrade.Nodes)
		{
			if (Node.GetNodeCount(true) > 0)
			{
				foreach (TreeNode subNode in Node.Nodes)
				{
					subNode.Checked = false;
				}
			}
			Node.Checked = false;
		}
	}
	/// <summary>
	/// Runs on the worker thread, but every step sits inside Invoke, so it executes on the UI
	/// thread while the worker waits. It runs three checks in order: each host has a checked
	/// driver, each host supports RPC, and getCheckedList finds every checked driver usable. The
	/// first failure reports AllowProceed false and stops. Only a full pass reports true.
	/// </summary>
	private void buttonNextExecute()
	{    
		
		    // Gives the worker thread a UI culture equal to its culture.
		    System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
		    try
	         {
				
			// Shows lbMsg synchronously; making it visible disables Next through
			// lbMsg_VisibleChanged, so Next cannot be clicked again mid-validation.
			this.Invoke(new AddLabel(this.AddLabelToUI));
			// Runs on the UI thread because it reads tree nodes and shows owned message boxes. Any
			// exception inside is rethrown by Invoke on the worker thread and lands in the catch
			// blocks below.
			this.Invoke((MethodInvoker)delegate {
			
				// For each host, looks for a checked node among its children and grandchildren,
				// stopping at the first hit.
				for (int i = 0; i < treeView_upgrade.Nodes.Count; i++)
				{
					bool atleaseoneNode = false;
					for (int j = 0; j < treeView_upgrade.Nodes[i].Nodes.Count; j++)
					{
						if (treeView_upgrade.Nodes[i].Nodes[j].Checked)
						{
							atleaseoneNode = true;
							break;
						}
						else
						{
							for (int k = 0; k < treeView_upgrade.Nodes[i].Nodes[j].Nodes.Count; k++)
							{
								if (treeView_upgrade.Nodes[i].Nodes[j].Nodes[k].Checked)
								{
									atleaseoneNode = true;
									break;
								}
							}
						}
						if (atleaseoneNode)
							break;
					}
					// The label is hidden first, which re-enables Next, and Next is disabled
					// afterwards. Reversing these two steps would leave Next enabled.
					if (!atleaseoneNode)
					{
						
						lbMsg.Invoke(new AddLabel(this.HideLabelToUI));
						
						// Looks the button up by name among the parent form's top-level controls;
						// a missing key yields null and the resulting NullReferenceException is
						// caught below.
						System.Windows.Forms.Control.ControlCollection coll = ParentForm.Controls;
						coll["buttonNext"].Enabled = false;
						
						if (this.parameters.SourceType == SourceType.DeviceView)
						{
							BaseDeviceViewUpgrade baseDevForm = (FromDeviceView.BaseDeviceViewUpgrade)ParentForm;
							// The parent is disabled while the modal message is up and re-enabled
							// afterwards; the message names the host node that has nothing
							// checked.
							baseDevForm.Enabled = false;
							string errMsg = string.Format( StringResources.pls_select_printerdriver,treeView_upgrade.Nodes[i].Text );
							MessageBox.Show(baseDevForm,errMsg, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							baseDevForm.Enabled = true;
							if (((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
							{
								NextClickEventArgs args = new NextClickEventArgs();
								args.AllowProceed = false;
								// BeginInvoke queues the report, so the parent receives it only
								// after this Invoke delegate has finished.
								this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), new object[] {this, args});							
							}
						}
						if (this.parameters.SourceType == SourceType.HostView)
						{
							BaseHostUpgradeDlg baseHostForm = (BaseHostUpgradeDlg)ParentForm;							
							baseHostForm.Enabled = false;
							string errMsg = string.Format( StringResources.pls_select_printerdriver,treeView_upgrade.Nodes[i].Text );
							MessageBox.Show(baseHostForm,errMsg, WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							baseHostForm.Enabled = true;
							if (((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null)
							{
								NextClickEventArgs args = new NextClickEventArgs();
								args.AllowProceed = false;
								this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), new object[] {this, args});
							}
							baseHostForm.Focus();							
						}
						// Leaves the validation delegate only; later hosts are not examined and
						// the worker thread ends.
						return;
					}
					
				}

				// Second check: the first host without RPC support gets an error, a negative
				// report, and the wizard form is closed rather than kept open.
				for (int i = 0; i < parameters.HostPropertyList.Count; i++)
				{
					if (!puc.IsRPCsupported(parameters.HostPropertyList[i].HostName))
					{
						lbMsg.Invoke(new AddLabel(this.HideLabelToUI));
						
						if(this.parameters.SourceType == SourceType.DeviceView)
						{
						BaseDeviceViewUpgrade baseDevForm = (FromDeviceView.BaseDeviceViewUpgrade)ParentForm;
						baseDevForm.Enabled = false;
						ShowErrorMessage();
						if (((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
							{
								NextClickEventArgs args = new NextClickEventArgs();
								args.AllowProceed = false;
								this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), new object[] {this, args});
							}
						baseDevForm.Close();
						}
						
						if(this.parameters.SourceType == SourceType.HostView)
						{
							BaseHostUpgradeDlg baseHostForm = (BaseHostUpgradeDlg)ParentForm;
							baseHostForm.Enabled = false;
							ShowErrorMessage();
							
							if (((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null)
							{
								NextClickEventArgs args = new NextClickEventArgs();
								args.AllowProceed = false;
								this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), new object[] {this, args});
							}
							baseHostForm.Close();
						}
						
						return;
					}

				}

				// Cleared before the walk because getCheckedList only ever sets it to true.
				parameters.NotSupported_Driver = false;
				// Starts at host index 0; getCheckedList recurses through the remaining hosts
				// itself. With an empty tree, Nodes[0] throws and the outer catch reports failure.
				getCheckedList(treeView_upgrade.Nodes[0], 0);
				
				
				
				// Unsupported driver: after the message every check is cleared and a negative
				// report is sent, but the wizard stays open so the user can choose again.
				if (parameters.NotSupported_Driver)
				{
				
					if (this.parameters.SourceType == SourceType.DeviceView)
					{
						BaseDeviceViewUpgrade baseDevForm = (FromDeviceView.BaseDeviceViewUpgrade)ParentForm;
						ShowNotSupportedErrorMessage();
						UncheckAllNodes();					
						
						if (((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
						{
							NextClickEventArgs args = new NextClickEventArgs();
							args.AllowProceed = false;
							this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), new object[] {this, args});
						}
						
						return;
					}
					
					if (this.parameters.SourceType == SourceType.HostView)
					{
						BaseHostUpgradeDlg baseHostForm = (BaseHostUpgradeDlg)ParentForm;
						ShowNotSupportedErrorMessage();
						
						UncheckAllNodes();
						
						if (((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null)
						{
							NextClickEventArgs args = new NextClickEventArgs();
							args.AllowProceed = false;
							this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), new object[] {this, args});
						}
						
						return;
					}	
				}
				
					// All checks passed: hiding the label re-enables Next, then AllowProceed true
					// is posted to the parent.
					lbMsg.Invoke(new AddLabel(this.HideLabelToUI));
					
					if (this.parameters.SourceType == SourceType.DeviceView)
					{
						
						if (((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
						{
							NextClickEventArgs args = new NextClickEventArgs();
							args.AllowProceed = true;
							this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), new object[] {this, args});
						}
					}
					
					if (this.parameters.SourceType == SourceType.HostView)
					{
						if (((BaseHostUpgradeDlg)ParentForm).NextClickExecuted != null)
						{
							NextClickEventArgs args = new NextClickEventArgs();
							args.AllowProceed = true;							
							this.BeginInvoke(new NextClickExecutedDelegate(buttonNextClickExecuted), new object[] {this, args});
						}
					}
			});
		   }
           catch (NullReferenceException ex) 
		  {
        	// Invoke rethrows exceptions from the UI-thread delegate here. The handle and disposal
        	// test keeps BeginInvoke from being called on a control that can no longer receive
        	// messages.
        	logger.Debug("HM printerupgrade next validation exception " + ex.Message);
			if (this.IsHandleCreated && !this.IsDisposed)
				this.BeginInvoke(new ShowLabel(this.NextFailedOnUI));
		  }
           catch (Exception ex) 
		  {
			logger.Debug("HM printerupgrade next validation exception " + ex.Message);
			if (this.IsHandleCreated && !this.IsDisposed)
				this.BeginInvoke(new ShowLabel(this.NextFailedOnUI));
		  }
		
	}
	/// <summary>
	/// Runs on the UI thread: hides the label and reports AllowProceed false, but only if a parent
	/// form of the right kind exists and has a handler.
	/// </summary>
	private void NextFailedOnUI()
	{
		HideLabelToUI();
		bool hasHandler = (this.parameters.SourceType == SourceType.DeviceView && this.ParentForm != null && ((BaseDeviceViewUpgrade)this.ParentForm).NextClickExecuted != null)
			|| (this.parameters.SourceType == SourceType.HostView && this.ParentForm != null && ((BaseHostUpgradeDlg)this.ParentForm).NextClickExecuted != null);
		if (hasHandler)
		{
			NextClickEventArgs args = new NextClickEventArgs();
			args.AllowProceed = false;
			buttonNextClickExecuted(this, args);
		}
	}
	/// <summary>
	/// The worker inherits the caller's culture and UI culture. Hiding lbMsg here normally happens
	/// before the worker's Invoke can show it, because the UI thread is still inside this handler.
	/// </summary>
	void buttonNext_Click(object sender, NextClickEventArgs e)
	{
		Thread pwizard = new Thread(new ThreadStart(buttonNextExecute));
		pwizard.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
		pwizard.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
		pwizard.Start();
		lbMsg.Visible = false;
	}
			
			/// <summary>
			/// Back is offered only in device view, where the previous step is HostList.
			/// </summary>
			public override bool BackButtonEnable
			{
				get 
				{
					if (this.parameters.SourceType != SourceType.DeviceView)
					{
						return false;
					}
					return true;
					
				}
			}
			/// <summary>
			/// The next step is always HVSelectDriverINF, whatever the source.
			/// </summary>
			public override Type NextStepType
			{
				get
				{
					return typeof(HVSelectDriverINF);
					
				}
			}

			/// <summary>
			/// Host view returns null because this page is that flow's first step.
			/// </summary>
			public override Type PrevStepType
			{
				get
				{
					if (this.parameters.SourceType == SourceType.DeviceView)
					{
						return typeof(HostList);
					}
					return null;
				}
			}

			/// <summary>
			/// Each of these label helpers changes lbMsg.Visible, which also toggles Next through
			/// lbMsg_VisibleChanged.
			/// </summary>
			public void HideLabelToUI()
			{
				lbMsg.Visible = false;
			}
			public void AddLabelToUI()
			{
				lbMsg.Visible = true;
				lbMsg.Show();
			}
	
	public void ShowLoading()
	{
		lbMsg.Visible = true;
	}

	public void HideLoading()
			{
		lbMsg.Visible = false;
	}

	/// <summary>
	/// For one host node, reconciles that host's Printer_DriverParam list with the checked driver
	/// nodes, then recurses to the next host node while advancing the progress bar. It sets
	/// NotSupported_Driver and returns at once, ending the recursion, when a driver is UPD_Printer
	/// or is missing from the host's installed list.
	/// </summary>
	public void getCheckedList(TreeNode hostnodes, int hostindex)
	{
		if (hostnodes != null)
		{
			for (int i = 0; i < hostnodes.Nodes.Count; i++)
			{
				PrinterDriverParam printdriv = new PrinterDriverParam();
				int m = 0;
				m = 0;
				// Finds the host entry by name. If none matches, m equals Count and the indexing
				// below throws ArgumentOutOfRangeException to the caller.
				for (; m < parameters.HostPropertyList.Count; m++)
				{
					if (parameters.HostPropertyList[m].HostName == hostnodes.Text)
					{
						break;
					}
				}
				int arrayhostlist = m;
				int countarraylist = parameters.HostPropertyList.Count;
				bool PrinterDriverinlist = false;
				// For a driver already recorded: a checked node keeps the entry, while an
				// unchecked node removes it. The loop breaks right after RemoveAt, so the index
				// shift does not matter.
				for (int pd = 0; pd < parameters.HostPropertyList[m].Printer_DriverParam.Count; pd++)
				{
					if (hostnodes.Nodes[i].Text == parameters.HostPropertyList[m].Printer_DriverParam[pd].DriverName)
					{
						logger.Debug("HM printerupgrade from host view selected list" +
						             hostnodes.Nodes[i].Text);
						// to check if the selected driver exists in the devicview drivercollection
						PrinterDriverinlist = true;
						if (hostnodes.Nodes[i].Checked)
						{
							break;
						}
						else
						{
							parameters.HostPropertyList[m].Printer_DriverParam.RemoveAt(pd);
							break;
						}
					}
				}
				// Device view only: a recorded driver whose category is UPD_Printer, compared here
				// against HostController's enum, marks the selection unsupported.
				if (parameters.SourceType == SourceType.DeviceView)
				{
					if (PrinterDriverinlist == true)
					{
						for (int k = 0; k < parameters.HostPropertyList[m].Printer_DriverParam.Count; k++)
						{
							if (hostnodes.Nodes[i].Text == parameters.HostPropertyList[m].Printer_DriverParam[k].DriverName)
							{
								if (parameters.HostPropertyList[m].Printer_DriverParam[k].DriverCategory == Fenvevo.Host.HostController.HostController.EDriverCategory.UPD_Printer)
								{
									parameters.NotSupported_Driver = true;
									return;
								}
								
							}
						}
					}
				}
				
				// Only checked drivers not yet recorded get a new entry. Bit_Type true yields x86
				// with the 32-bit flag set; false yields x64 with the 64-bit flag set.
				if (hostnodes.Nodes[i].Checked)
				{
					if (PrinterDriverinlist)
						continue;
					printdriv.DriverName = hostnodes.Nodes[i].Text;
					bool AssignBit = parameters.HostPropertyList[m].Bit_Type;
					if (AssignBit)
					{
						printdriv.Driver_Bit_Type = DriverType.x86.ToString();
						printdriv.Is32BitDriverPresent = true;
						logger.Debug("HM printerupgrade from host view selected list Is32BitDriverPresent present");
					}
					else
					{
						printdriv.Is64BitDriverPresent = true;
						printdriv.Driver_Bit_Type = DriverType.x64.ToString();
						logger.Debug("HM printerupgrade from host view selected list Is64BitDriverPresent present");
					}
					
					                    
					logger.Debug("HM printerupgrade from host view selected list" + printdriv.Driver_Bit_Type
					             + "  " +printdriv.DriverName);
					
					// Both lists are queried for this host and architecture string, for example
					// "x86" when Bit_Type is true.
					DriverList installeddriver = puc.DriverList(hostnodes.Text, printdriv.Driver_Bit_Type);
					DriverList additionaldriver = puc.AdditionalDriverList(hostnodes.Text, printdriv.Driver_Bit_Type);
					bool driverpistentornot = false;
					// Copies version and category from the matching installed driver. UPD_Printer,
					// here DriverObject's enum, rejects the selection. OEMfullfeatr, WHQLandOEM
					// and WHQL clear the flag for the other architecture.
					for (int t = 0; t < installeddriver.Count; t++)
					{
						if (printdriv.DriverName == installeddriver[t].DriverName)
						{
							driverpistentornot = true;
							printdriv.Driver_Version = installeddriver[t].DisplayVersion;
							printdriv.INF_Driver_Version32bit = installeddriver[t].Version;
							printdriv.DriverCategory = installeddriver[t].DriverCategory;
							
							if (installeddriver[t].DriverCategory == DriverObject.EDriverCategory.UPD_Printer)
							{
								parameters.NotSupported_Driver = true;
								
								return;
							}
							
							
							
							if (installeddriver[t].DriverCategory == DriverObject.EDriverCategory.OEMfullfeatr ||
							   installeddriver[t].DriverCategory == DriverObject.EDriverCategory.WHQLandOEM ||
							   installeddriver[t].DriverCategory == DriverObject.EDriverCategory.WHQL)
							{
								if (AssignBit)
								{
									printdriv.Is64BitDriverPresent = false;
								}
								else
								{
									printdriv.Is32BitDriverPresent = false;
								}
							}
							logger.Debug("HM printerupgrade from host view selected list" + printdriv.Driver_Version
							             + "  " +printdriv.INF_Driver_Version32bit
							             + "  " +printdriv.DriverCategory);
							break;
						}
					}
					
					// A checked driver that is not installed on the host also marks the selection
					// unsupported.
					if (!driverpistentornot)
					{
						parameters.NotSupported_Driver = true;
						
						return;
					}
					
					
					// A match in the additional list sets the other architecture's flag. For
					// example, an x86 host whose driver is also listed there ends with both
					// Is32BitDriverPresent and Is64BitDriverPresent true.
					for (int l = 0; l < additionaldriver.Count; l++)
					{
						if (printdriv.DriverName == additionaldriver[l].DriverName)
						{
							
							if (AssignBit)
							{
								printdriv.Is64BitDriverPresent = true;
							}
							else
							{
								printdriv.Is32BitDriverPresent = true;
							}
							break;
						}
					}
					
					
				}
				// Only the new-driver branch above assigns DriverName, so unchecked and already
				// recorded drivers add nothing here.
				if ((printdriv.DriverName != null) && (printdriv.DriverName != ""))
				{
					parameters.HostPropertyList[m].Printer_DriverParam.Add(printdriv);
				}
			}
		}
		// Recursion depth equals the host count. The progress position follows the host index, and
		// after the last host the loading style is set to None.
		hostindex++;
		if (hostindex < treeView_upgrade.Nodes.Count)
		{
			progress.SetProgressPosition(hostindex);
			getCheckedList(treeView_upgrade.Nodes[hostindex], hostindex);
		}
		else
		{
			progress.SetLoadingStyle(ProgressLoadingStyle.None);
		}
		
	}
	/// <summary>
	/// Builds one host node per host, with one child per printer entry labelled by DriverName.
	/// Hosts with no printers are dropped from the list. For example, with hosts A(3), B(0) and
	/// C(2), B is removed and i steps back so C, now at index 1, is processed next. A warning
	/// follows, and if every host is dropped the wizard closes.
	/// </summary>
	public void DisplayTree ()
	{
		try
		{
		bool display = false;
			
			for (int i = 0; i < parameters.HostPropertyList.Count; i++)
			{
				PrinterList list = puc.PrinterList(parameters.HostPropertyList[i].HostName);
				if (list.Count == 0)
				{
					display = true;
					parameters.hostPropertyList.Remove(parameters.hostPropertyList[i]);
					i --;
					continue;
				}
				TreeNode host = new TreeNode(parameters.HostPropertyList[i].HostName);
				treeView_upgrade.Nodes.Add(host);
				for (int j = 0; j < list.Count; j++)
				{
					TreeNode printers = new TreeNode(list[j].DriverName);
					host.Nodes.Add(printers);
				}
			}
			
			// No host is left: the error is shown with the parent as owner, then the parent form
			// is closed.
			if (parameters.hostPropertyList.Count == 0)
			{
				if(this.parameters.SourceType == SourceType.DeviceView)
				{
					BaseDeviceViewUpgrade baseDevForm = (FromDeviceView.BaseDeviceViewUpgrade)ParentForm;
					baseDevForm.Enabled = false;
					MessageBox.Show(baseDevForm,
					                LocalizeManager.GetLocalized("no_printers_for_some_host1"), WorkbenchForm.Instance.ApplicationName,
					                MessageBoxButtons.OK, MessageBoxIcon.Error);
					baseDevForm.Close();
				}
				
				if (this.parameters.SourceType == SourceType.HostView)
				{
					BaseHostUpgradeDlg baseHostForm = (BaseHostUpgradeDlg)ParentForm;
					baseHostForm.Enabled = false;
					MessageBox.Show(baseHostForm,
					                LocalizeManager.GetLocalized("no_printers_for_some_host1"), WorkbenchForm.Instance.ApplicationName,
					                MessageBoxButtons.OK, MessageBoxIcon.Error);
					baseHostForm.Close();
				}
				return;
			}	
			
			if (display == true)
			{
				MessageBox.Show(LocalizeManager.GetLocalized("no_printers_for_some_host"), WorkbenchForm.Instance.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			
		}
		catch (Exception ex)
		{
			logger.Debug("HM printerupgrade from host view selected list exception thrown" + ex.Message);
		}
	}
	/// <summary>
	/// Runs as the loading window's process routine and sets its Result. Every host authorized
	/// gives Successful; some unauthorized gives UserCancel; all unauthorized gives OSXCodeError; a
	/// NullReferenceException gives ExceptionCancel. For example, 1 denied out of 3 gives
	/// UserCancel, and 3 out of 3 gives OSXCodeError.
	/// </summary>
	public void HostAuthorizationProcess(Fenvevo.Device.Applications.CommonDeviceProperties.IProgressSender progress)
	{
		System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
		
		for (int i = 0; i < parameters.HostPropertyList.Count; i++)
		{
			try
			{
				if (!puc.IsHostAuthorized(parameters.HostPropertyList[i].HostName))
				{
					authcount.Add(parameters.HostPropertyList[i].HostName);
					logger.Debug("HM printerupgrade from host view host not authorized"
					             + parameters.HostPropertyList[i].HostName);
				}
			}
			catch (NullReferenceException ex)
			{
				progress.Result = ThreadExitCode.ExceptionCancel;
				progress.CloseProgress();

				return;
			}
		}
		
		if (authcount.Count > 0)
		{
			string s = "";
			for (int i = 0; i < authcount.Count; i++)
			{
				s = s + " " + authcount[i];
				
			}
			
			if (authcount.Count == parameters.HostPropertyList.Count)
			{
				// HideLoading goes through BeginInvoke so it runs on the UI thread whatever thread
				// calls this routine.
				this.BeginInvoke(new ShowLabel(this.HideLoading));
				progress.Result = ThreadExitCode.OSXCodeError;
				progress.CloseProgress();
			}
			else
			{
				this.BeginInvoke(new ShowLabel(this.HideLoading));
				progress.Result = ThreadExitCode.UserCancel;
				progress.CloseProgress();
			}
		}
		
		else
		{
			progress.Result = ThreadExitCode.Successful;
			progress.CloseProgress();
		}
		
		
	}
	private void SelectRemotePrinterDriver_Load(object sender, System.EventArgs e)
	{
		try
		{
			MethodInvoker InvokeMethod = delegate
			{
				lbMsg.Visible = true;
				
				lbMsg.Invoke(new ShowLabel(this.ShowLoading));
				
				treeView_upgrade.CheckBoxes = true;
				
				// Host-view start-up happens only when no hosts were supplied and the source is
				// not device view; device-view callers arrive with HostPropertyList already filled
				// and skip authorization.
				if ((parameters.HostPropertyList.Count == 0) && (parameters.SourceType != SourceType.DeviceView))
				{
					parameters.SourceType = SourceType.HostView;
					List<HostValue> list = new List<HostValue>();
					list = HostInfoManager.Instance.GetSelectedHosts();
					List<string> listwithoutBits = new List<string>();
					for (int i = 0; i < list.Count; i++)
					{
						parameters.HostPropertyList.Add(new HostProperties(list[i].HostName));
						// Index i lines up with the entry just added because the list was empty
						// beforehand. A BitType matching neither resource string leaves Bit_Type
						// at its default.
						if (list[i].BitType == StringResources.thirtytwo)
						{
							parameters.HostPropertyList[i].Bit_Type = true;
						}
						if (list[i].BitType == StringResources.sixtyfour)
						{
							parameters.HostPropertyList[i].Bit_Type = false;
						}
					}
					// Authorization runs in a modal marquee window while the parent is disabled;
					// each result other than Successful closes the wizard before BackgroundThread
					// is started.
					Fenvevo.Device.Applications.CommonDeviceProperties.LoadingWindow StaticProgress = new LoadingWindow();
					try
					{
						StaticProgress.SetWindowCaption(LocalizeManager.GetLocalized("authorization"));
						StaticProgress.SetHeaderText(StringResources.wait_while_host_authorizing);
						StaticProgress.EnanleCancel = false;
						StaticProgress.ProcessDelegate = new Fenvevo.Device.Applications.CommonDeviceProperties.ProgressRoutineDelegate(HostAuthorizationProcess);
						StaticProgress.SetProgressType(ProgressBarStyle.Marquee);
						string columns = "MsProgressColumns";
						// The progress window looks the key up; its text names the columns, separated by ';'.
						StaticProgress.SetColumns(columns.Split(';'));
						BaseHostUpgradeDlg baseHostForm = (BaseHostUpgradeDlg)ParentForm;
						baseHostForm.Enabled = false;
						StaticProgress.ShowDialog();
						baseHostForm.Enabled = true;
						if (StaticProgress.Result == null)
						{
							this.ShowErrorMessage();

							BaseHostUpgradeDlg baseHostForms = (BaseHostUpgradeDlg)ParentForm;							
							baseHostForms.Close();							
							return;
						}
						if (StaticProgress.Result != null && (Fenvevo.Device.Applications.CommonDeviceProperties.ThreadExitCode)StaticProgress.Result == Fenvevo.Device.Applications.CommonDeviceProperties.ThreadExitCode.UserCancel)
						{
							baseHostForm.Enabled = false;
							MessageBox.Show(LocalizeManager.GetLocalized("acess_denied"), WorkbenchForm.Instance.ApplicationName,
							                MessageBoxButtons.OK, MessageBoxIcon.Error);
							BaseHostUpgradeDlg baseHostForms = (BaseHostUpgradeDlg)ParentForm;
							baseHostForms.Close();

							return;
						}
						// In this branch the parent is closed before the all-denied message, which
						// is shown without an owner.
						if (StaticProgress.Result != null && (Fenvevo.Device.Applications.CommonDeviceProperties.ThreadExitCode)StaticProgress.Result == Fenvevo.Device.Applications.CommonDeviceProperties.ThreadExitCode.OSXCodeError)
						{
							baseHostForm.Enabled = false;
							BaseHostUpgradeDlg baseHostForms = (BaseHostUpgradeDlg)ParentForm;
							baseHostForms.Close();
							MessageBox.Show(StringResources.access_denied_to_all , WorkbenchForm.Instance.ApplicationName,
							                MessageBoxButtons.OK, MessageBoxIcon.Error);

							return;
						}
						if (StaticProgress.Result != null && (Fenvevo.Device.Applications.CommonDeviceProperties.ThreadExitCode)StaticProgress.Result == Fenvevo.Device.Applications.CommonDeviceProperties.ThreadExitCode.ExceptionCancel)
						{
							BaseHostUpgradeDlg baseHostForms = (BaseHostUpgradeDlg)ParentForm;
							baseHostForms.Close();

							return;							
						}
						
						if (StaticProgress.Result != null && (Fenvevo.Device.Applications.CommonDeviceProperties.ThreadExitCode)StaticProgress.Result == Fenvevo.Device.Applications.CommonDeviceProperties.ThreadExitCode.Successful)
						{
							StaticProgress.CloseProgress();
						}
					}
					catch (NullReferenceException ex)
					{
						this.BeginInvoke(new ShowLabel(this.HideLoading));
						StaticProgress.CloseProgress();
						BaseHostUpgradeDlg baseHostForms = (BaseHostUpgradeDlg)ParentForm;
						baseHostForms.Close();

						return;
					}
					
					
					
				}

				
				
				lbMsg.Visible = true;
				
				try
				{
					// Tree building runs on a separate thread that marshals every tree change back
					// with Invoke.
					Thread background = new Thread(this.BackgroundThread);
					background.Start();
				}
				catch (NullReferenceException ex)
				{
					ShowNotSupportedErrorMessage();
					
					BaseHostUpgradeDlg baseHostForms = (BaseHostUpgradeDlg)ParentForm;
					baseHostForms.Close();
				}
				catch (Exception ex)
				{
				}
			};
			
			this.BeginInvoke(InvokeMethod);

			lbMsg.Visible = false;
			
		}
		catch (Exception ex)
		{
			logger.Debug("HM printerupgrade from host view host exception from load"+ex.Message);
		}
	}
			
	/// <summary>
	/// Order: show loading, build the tree, check recorded drivers and fully checked hosts, expand,
	/// hide loading, then recount drivercount and set Next. Each of these UI steps is marshalled
	/// onto the UI thread.
	/// </summary>
	public void BackgroundThread()
	{
		if (this.InvokeRequired)
		{
			this.BeginInvoke(new ShowLabel(this.ShowLoading));
		}
		try
		{
			InvokeProgressDelegate displayTree = new InvokeProgressDelegate(DisplayTree);
			this.Invoke(displayTree);
			this.Invoke((MethodInvoker)delegate {
			for (int i = 0; i < treeView_upgrade.Nodes.Count; i++)
			{
				// Pairs tree node i with host entry i by position. This works because DisplayTree
				// adds nodes in list order and removes printerless hosts from the list; the name
				// test skips a pair that does not match.
				if (treeView_upgrade.Nodes[i].Text == parameters.HostPropertyList[i].HostName)
				{
					for (int j = 0; j < treeView_upgrade.Nodes[i].Nodes.Count; j++)
					{
						for (int k = 0; k < parameters.HostPropertyList[i].Printer_DriverParam.Count; k++)
						{
							if (treeView_upgrade.Nodes[i].Nodes[j].Text == parameters.HostPropertyList[i].Printer_DriverParam[k].DriverName)
							{
								treeView_upgrade.Nodes[i].Nodes[j].Checked = true;
							}
						}
					}
				}
			}
			
			for (int i = 0; i < treeView_upgrade.Nodes.Count; i++)
			{
				// atleastone stays true only when every child is checked, so a host node is
				// checked only if all its drivers are.
				bool atleastone = true;
				for (int j = 0; j < treeView_upgrade.Nodes[i].Nodes.Count; j++)
				{
					if (!treeView_upgrade.Nodes[i].Nodes[j].Checked)
					{
						atleastone = false;
					}
				}
				if (atleastone)
				{
					treeView_upgrade.Nodes[i].Checked = true;
				}
			}
			
			for (int i = 0; i < parameters.HostPropertyList.Count; i++)
			{
				int getcount = parameters.HostPropertyList[i].Printer_DriverParam.Count;
				int getaddlcount = parameters.HostPropertyList[i].AddlDriverParam.Count;
			}
			treeView_upgrade.ExpandAll();
			});
			
			// Posted before the Invoke below, so HideLoading, which enables Next, runs first and
			// the recount then decides the final state.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new ShowLabel(this.HideLoading));
			}
			
			this.Invoke((MethodInvoker)delegate {
			// Recomputed from scratch because the programmatic checks above raise AfterCheck with
			// TreeViewAction.Unknown, which the handler ignores. A checked driver also checks its
			// host.
			drivercount = 0;
			System.Windows.Forms.Control.ControlCollection coll = ParentForm.Controls;
			
			foreach (TreeNode Node in treeView_upgrade.Nodes)
			{
				foreach (TreeNode childNode in Node.Nodes)
				{
					
					if (childNode.Checked)
					{
						childNode.Parent.Checked = true;
						drivercount++;
					}
				}
			}
			
			if (drivercount <= 0)
			{
				coll["buttonNext"].Enabled = false;
			}
			else
			{
				coll["buttonNext"].Enabled = true;
				coll["buttonNext"].Focus();
			}
			});
			
			
		}
		catch (Exception ex)
		{
			logger.Debug("HM printerupgrade pre-check of recorded drivers exception " + ex.Message);
		}
		
	}

	/// <summary>
	/// Reacts only to mouse or keyboard changes, so the programmatic Checked assignments inside it
	/// do not re-enter it. Level 1 is a driver node: it counts itself and any children whose state
	/// flips, then sets its host to the same state. The host therefore mirrors the driver toggled
	/// last; unchecking one of three checked drivers drops drivercount from 3 to 2 and unchecks the
	/// host.
	/// </summary>
	void treeView_upgrade_AfterCheck(object sender, TreeViewEventArgs e)
	{
		if (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard)
		{
			System.Windows.Forms.Control.ControlCollection coll = this.ParentForm.Controls;
			if (e.Node.Level == 1)
			{
				if (e.Node.Checked)
				{
					drivercount++;
					
					coll["buttonNext"].Enabled = true;
					foreach (TreeNode node in e.Node.Nodes)
					{
						if (!node.Checked)
						{
							drivercount++;
						}
						node.Checked = e.Node.Checked;
					}
				}
				
				
				else if (!e.Node.Checked)
				{
					drivercount--;
					foreach (TreeNode node in e.Node.Nodes)
					{
						if (node.Checked)
						{
							drivercount--;
						}
						
						node.Checked = e.Node.Checked;
					}
					
					if (drivercount <= 0)
					{
						coll["buttonNext"].Enabled = false;
					}
				}
				e.Node.Parent.Checked = e.Node.Checked;
				
			}
			else
			{
				
				// Host node or deeper: every child takes this node's state, and drivercount
				// changes by the number that flipped. Checking a host with 4 drivers, 1 already
				// checked, adds 3.
				foreach (TreeNode node in e.Node.Nodes)
				{
					if (node.Checked && !e.Node.Checked)
					{
						drivercount--;
					}
					else
					if (!node.Checked && e.Node.Checked)
					{
						drivercount++;
					}
					node.Checked = e.Node.Checked;
				}
				
				if (drivercount <= 0)
				{
					
					coll["buttonNext"].Enabled = false;
				}
				
				else
				{
					
					coll["buttonNext"].Enabled = true;
				}
				
			}
			
		}
	}
	/// <summary>
	/// Next is disabled while lbMsg is visible and enabled and selected when it is hidden, whatever
	/// drivercount is; code that needs Next disabled must do so after hiding the label.
	/// </summary>
	void lbMsg_VisibleChanged(object sender, System.EventArgs e)
	{
		System.Windows.Forms.Control.ControlCollection coll = this.ParentForm.Controls;
		if (lbMsg.Visible)
		{
			coll["buttonNext"].Enabled = false;
		}
		else
		{
			coll["buttonNext"].Enabled = true;
			coll["buttonNext"].Select();
		}
		
	}
			
			/// <summary>
			/// Releases designer components before the base class disposes the control.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (disposing) 
				{
					if (components != null)
						components.Dispose();
				}
				base.Dispose(disposing);
			}
			/// <summary>
			/// Designer-created controls; the progress bar sits in the top panel, and the tree and
			/// message label sit in the center panel.
			/// </summary>
			private System.ComponentModel.IContainer components;
			private System.Windows.Forms.TreeView treeView_upgrade;
			private Fenvevo.Device.Applications.CommonDeviceProperties.SimpleProgress progress;
			private System.Windows.Forms.Label lbMsg;
			
			/// <summary>
			/// Creates the controls, applies localized resources by control name, and wires
			/// AfterCheck, VisibleChanged and Load; layout is suspended until setup is complete.
			/// </summary>
			void InitializeComponent()
			{
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectRemotePrinterDriver));
				this.treeView_upgrade = new System.Windows.Forms.TreeView();
				this.progress = new Fenvevo.Device.Applications.CommonDeviceProperties.SimpleProgress();
				this.lbMsg = new System.Windows.Forms.Label();
				this.panelBaseTop.SuspendLayout();
				this.panelBaseCenter.SuspendLayout();
				this.SuspendLayout();
				// 
				// panelBaseTop
				// 
				this.panelBaseTop.Controls.Add(this.progress);
				this.panelBaseTop.Controls.SetChildIndex(this.labelBaseTopCaption, 0);
				this.panelBaseTop.Controls.SetChildIndex(this.labelBaseTopDescription, 0);
				this.panelBaseTop.Controls.SetChildIndex(this.progress, 0);
				resources.ApplyResources(this.labelBaseTopDescription, "labelBaseTopDescription");
				resources.ApplyResources(this.labelBaseTopCaption, "labelBaseTopCaption");
				// 
				// panelBaseCenter
				// 
				this.panelBaseCenter.Controls.Add(this.lbMsg);
				this.panelBaseCenter.Controls.Add(this.treeView_upgrade);
				this.panelBaseCenter.Controls.SetChildIndex(this.labelBasePanelDescription, 0);
				this.panelBaseCenter.Controls.SetChildIndex(this.treeView_upgrade, 0);
				this.panelBaseCenter.Controls.SetChildIndex(this.lbMsg, 0);
				resources.ApplyResources(this.labelBasePanelDescription, "labelBasePanelDescription");
				// 
				// treeView_upgrade
				// 
				resources.ApplyResources(this.treeView_upgrade, "treeView_upgrade");
				this.treeView_upgrade.Name = "treeView_upgrade";
				this.treeView_upgrade.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_upgrade_AfterCheck);
				// 
				// progress
				// 
				this.progress.BackColor = System.Drawing.Color.Transparent;
				resources.ApplyResources(this.progress, "progress");
				this.progress.Name = "progress";
				// 
				// lbMsg
				// 
				resources.ApplyResources(this.lbMsg, "lbMsg");
				this.lbMsg.BackColor = System.Drawing.SystemColors.Control;
				this.lbMsg.Name = "lbMsg";
				this.lbMsg.VisibleChanged += new System.EventHandler(this.lbMsg_VisibleChanged);
				// 
				// SelectRemotePrinterDriver
				// 
				resources.ApplyResources(this, "$this");
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.Name = "SelectRemotePrinterDriver";
				this.Load += new System.EventHandler(this.SelectRemotePrinterDriver_Load);
				this.panelBaseTop.ResumeLayout(false);
				this.panelBaseCenter.ResumeLayout(false);
				this.panelBaseCenter.PerformLayout();
				this.ResumeLayout(false);
				
			}
	}
}
