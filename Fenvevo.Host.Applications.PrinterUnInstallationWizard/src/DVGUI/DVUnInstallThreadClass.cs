/*
 * Uninstalls one host's printers and printer drivers and records the results both in a tree view
 * and in a log file. DVUnInstallThreadClass is built with the shared wizard parameters, a host
 * index, the tree's top-level nodes and a log path. Its PrinterUnInstall runs as a worker: it
 * matches driver nodes and host nodes against that host's data and calls
 * PrinterUnInstallController for each printer and then for the driver. Status child nodes are
 * posted to the tree's own thread, and the whole text goes to LogWriter once. CheckThread is
 * raised at the end, and LogWriter uses a static lock so that appends from different threads do
 * not interleave.
 */
using System;
using System.Windows.Forms;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.PrinterUnInstallationWizard.Resources;

namespace Fenvevo.Host.Applications.PrinterUnInstallationWizard.DVGUI
{
	/// <summary>
	/// Uninstalls the printers and printer drivers of one host and reports the results.
	/// </summary>
	class DVUnInstallThreadClass
	{
		/// <summary>
		/// Only the entry at hostindex in HostPropertyList is ever read.
		/// </summary>
		UnInstallationParam parameters;
		
		int hostindex = 0;
		
		/// <summary>
		/// Top-level nodes are driver nodes whose children are host nodes; AddSubNode looks up
		/// nodes[nc].Nodes[temp] when it runs, so the node order must stay the same while posted
		/// work is pending.
		/// </summary>
		TreeNodeCollection nodes;
		
		ProgressBar dv_uninstallbar;
		
		/// <summary>
		/// Bound to this host's name at construction and used for every printer and driver call.
		/// </summary>
		PrinterUnInstallController huc;
		
		string file;
		
		/// <summary>
		/// The host entry is read here to build the controller, so hostindex must already be valid
		/// when the object is created.
		/// </summary>
		public DVUnInstallThreadClass(UnInstallationParam param, int hostindex, TreeNodeCollection nodes, ProgressBar dv_uninstallbar,string _file)
		{
			parameters = param;
			this.hostindex = hostindex;
			this.nodes = nodes;
			this.dv_uninstallbar = dv_uninstallbar;
			huc = new PrinterUnInstallController(parameters.HostPropertyList[hostindex].HostName);
			file = _file;
		}
			/// <summary>
			/// Raised once on the worker thread at the very end of PrinterUnInstall, whether the
			/// walk succeeded or failed.
			/// </summary>
			public event EventHandler CheckThread;
		
		/// <summary>
		/// Worker entry point; state is not read. For each top-level node whose text matches one of
		/// this host's driver names, and each child node whose text matches the host name, it
		/// uninstalls every printer of that driver and then the driver. It writes one log record,
		/// raises CheckThread, and returns null, or the exception that ended the walk.
		/// </summary>
		public object PrinterUnInstall(object state)
		{
			// Collects the whole record: each printer, or each driver with no printers, adds a
			// tab-led segment whose parts are joined by backslashes. For host H (32-bit), printer
			// P and driver D with result 0, the segment is tab, H, the localized 32-bit label, P,
			// D, and then the driver status is appended.
			string data="";
			Exception failure = null;
			try
			{
				for (int k = 0; k < nodes.Count; k++)//each driver node
				{
					for (int l = 0; l < parameters.HostPropertyList[hostindex].PrinterDriverProperties.Count; l++) { //each driver
						if (nodes[k].Text == parameters.HostPropertyList[hostindex].PrinterDriverProperties[l].DriverName) {
							for (int q = 0; q < nodes[k].Nodes.Count; q++) { //Every Host
								if (nodes[k].Nodes[q].Text == parameters.HostPropertyList[hostindex].HostName) {

									// A driver with no printers still gets a segment and a
									// no_printers node with image 2, and the driver uninstall
									// below still runs for it.
									if (parameters.HostPropertyList[hostindex].PrinterDriverProperties[l].PrinterNames.Count == 0) {
										data = data +"\t"+ parameters.HostPropertyList[hostindex].HostName;
										if (parameters.HostPropertyList[hostindex].Bit_Type) {
											data = data + "\\" + LocalizeManager.GetLocalized("x_thirtytwo_bit") ;
										} else {
											data = data + "\\" + LocalizeManager.GetLocalized("x_sixtyfour_bit") ;
										}
										data = data + "\\" + parameters.HostPropertyList[hostindex].PrinterDriverProperties[l].DriverName + "\\" + StringResources.no_printers;
										TreeNode temp_child_nnode = new TreeNode(StringResources.no_printers, 2, 2);
										// The node is posted only when called from a thread other
										// than the tree's. BeginInvoke does not wait, so the walk
										// continues while the UI thread adds the node.
										if (nodes[k].Nodes[q].TreeView.InvokeRequired) {
											nodes[k].Nodes[q].TreeView.BeginInvoke (new AddToTreeNode (AddSubNode), new
											                                        object[] { temp_child_nnode, k, q });
										}
									}
									for (int ni = 0; ni < parameters.HostPropertyList[hostindex].PrinterDriverProperties[l].PrinterNames.Count;ni++) {
										data = data + "\t"+ parameters.HostPropertyList[hostindex].HostName;
										if (parameters.HostPropertyList[hostindex].Bit_Type) {
											data = data  + "\\" + LocalizeManager.GetLocalized("x_thirtytwo_bit") ;
										} else {
											data = data + "\\" + LocalizeManager.GetLocalized("x_sixtyfour_bit") ;
										}
										data = data	+ "\\" + parameters.HostPropertyList[hostindex].PrinterDriverProperties[l].PrinterNames[ni] + "\\" + parameters.HostPropertyList[hostindex].PrinterDriverProperties[l].DriverName;
										// A result of 0 adds nothing beyond the base segment, 9999
										// marks the printer busy, and any other value marks it
										// failed.
										int Printerresult = huc.printerUnInstallation(parameters.HostPropertyList[hostindex].HostName, parameters.HostPropertyList[hostindex].PrinterDriverProperties[l].PrinterNames[ni],false);
										if (Printerresult == 0) {
										}else if (Printerresult == 9999) {
											// The printer and driver names are repeated after the
											// base segment, followed by the busy text.
											data = data +"\\" + parameters.HostPropertyList[hostindex].PrinterDriverProperties[l].PrinterNames[ni] + "\\" + parameters.HostPropertyList[hostindex].PrinterDriverProperties[l].DriverName + "\\" + LocalizeManager.GetLocalized("busystatus") ;
											TreeNode temp_child_nnode = new TreeNode(LocalizeManager.GetLocalized("busystatus") + " - " +  parameters.HostPropertyList[hostindex].PrinterDriverProperties[l].PrinterNames[ni], 1, 1);
											if (nodes[k].Nodes[q].TreeView.InvokeRequired) {
												nodes[k].Nodes[q].TreeView.BeginInvoke (new AddToTreeNode (AddSubNode), new
												                                        object[] { temp_child_nnode, k, q });
											}
										} else {
											data = data +"\\" + parameters.HostPropertyList[hostindex].PrinterDriverProperties[l].PrinterNames[ni] + "\\" + parameters.HostPropertyList[hostindex].PrinterDriverProperties[l].DriverName + "\\"	+ StringResources.un_Installed_printerfailed ;
											TreeNode temp_child_nnode = new TreeNode(StringResources.un_Installed_printerfailed,1, 1);
											if (nodes[k].Nodes[q].TreeView.InvokeRequired){
												nodes[k].Nodes[q].TreeView.BeginInvoke (new AddToTreeNode (AddSubNode), new object[] { temp_child_nnode, k, q });
											}
										}
									}//end of printers
									// Printer --> Driver
									string driverstatus = huc.dv_UnInstallation(parameters.HostPropertyList[hostindex].PrinterDriverProperties[l].DriverName, parameters.HostPropertyList[hostindex].HostName);
									string status = "";
									string status_addl = "";
									// The driver reply is split on commas: the first field is the
									// main driver status and an optional second field is the
									// additional driver status. For "0,9999", status is "0" and
									// status_addl is "9999". With more than two fields, both stay
									// empty and no driver result is recorded.
									string[] karray = driverstatus.Split(',');
									if (parameters.HostPropertyList[hostindex].Bit_Type) {
										if(karray.Length == 1) {
											status = karray[0];
										} else if(karray.Length == 2) {
											status = karray[0];
											status_addl = karray[1];

										}
									} else {
										if(karray.Length==1) {
											status = karray[0];
										} else if(karray.Length==2) {
											status = karray[0];
											status_addl = karray[1];
										}
									}
									// The main status codes are "0" for uninstalled, "9999" for
									// busy and "3001" for in use; any other non-empty value counts
									// as failed.
									if (status != ""){
										if (status.Equals("0")) {
											data = data + "\\"	+ StringResources.un_installed_driver;
											TreeNode driver_node = new TreeNode(StringResources.un_installed_driver, 0, 0);
											if (nodes[k].TreeView.InvokeRequired) {
												nodes[k].TreeView.BeginInvoke (new AddToTreeNode (AddSubNode), new object[] { driver_node, k, q });
											}
										}else if (status.Equals("9999")) {
											data = data + "\\" + LocalizeManager.GetLocalized("busystatus");
											TreeNode driver_node = new TreeNode(LocalizeManager.GetLocalized("busystatus"), 1, 1);
											if(nodes[k].TreeView.InvokeRequired) {
												nodes[k].TreeView.BeginInvoke (new AddToTreeNode(AddSubNode), new object[] { driver_node,k,q });
											}
										} else if (status.Equals("3001")) {
											data = data + "\\" + LocalizeManager.GetLocalized("driver_in_use");
											// Adds one extra tab-led segment for each printer name
											// from the second one onward. In these segments
											// Bit_Type is written as its bool text, not as the
											// localized bit label.
											for (int ni=1; ni < parameters.HostPropertyList[hostindex].PrinterDriverProperties[l].PrinterNames.Count; ni++) {
												data = data +"\t"+ parameters.HostPropertyList[hostindex].HostName + "\\" + parameters.HostPropertyList[hostindex].Bit_Type+"\\"+parameters.HostPropertyList[hostindex].PrinterDriverProperties[l].PrinterNames[ni] +"\\"+parameters.HostPropertyList[hostindex].PrinterDriverProperties[l].DriverName+"\\" + LocalizeManager.GetLocalized("driver_in_use");
											}
											TreeNode driver_node = new TreeNode(StringResources.driver_in_use, 1, 1);
											if (nodes[k].TreeView.InvokeRequired) {
												nodes[k].TreeView.BeginInvoke (new AddToTreeNode (AddSubNode), new object[] {driver_node,k,q});
											}
										}else{
											data = data +"\\"	+ StringResources.un_Installed_driverfailed ;
											TreeNode driver_node = new TreeNode(StringResources.un_Installed_driverfailed, 1, 1);
											nodes[k].TreeView.BeginInvoke(new AddToTreeNode(AddSubNode), new object[] { driver_node,k,q });
										}
									}//DriverFirst Closed
									// The additional driver status uses the same codes except
									// 3001, and its nodes are created without image indexes.
									if (status_addl != "") {
										if (status_addl.Equals("0")) {
											data = data + "\\"	+ StringResources.un_installed_addldriver;
											TreeNode driver_node = new TreeNode(StringResources.un_installed_addldriver);
											if (nodes[k].TreeView.InvokeRequired) {
												nodes[k].TreeView.BeginInvoke (new AddToTreeNode (AddSubNode), new object[] { driver_node, k, q });
											}
										}else if(status_addl.Equals("9999")) {
											data = data + "\\" + LocalizeManager.GetLocalized("busystatus");
											TreeNode driver_node = new TreeNode(LocalizeManager.GetLocalized("busystatus"));
											if (nodes[k].TreeView.InvokeRequired) {
												nodes[k].TreeView.BeginInvoke (new AddToTreeNode (AddSubNode), new object[] { driver_node, k, q });
											}
										} else {
											data = data + "\\" + StringResources.un_installed_addldriverfailed;
											TreeNode driver_node = new TreeNode(StringResources.un_installed_addldriverfailed);
											if (nodes[k].TreeView.InvokeRequired) {
												nodes[k].TreeView.BeginInvoke (new AddToTreeNode (AddSubNode), new object[] { driver_node, k, q });
											}
											
										}
									}//DriverSecond Closed
								}//end of check of host
							}//end of for loop(Host)
						}//end of check of driver
					}//end of for loop(driver)
				}//end of for loop(driver node)
				// The log is written once, after all drivers. Any exception ends the walk; the
				// collected text is then logged with the exception message, and the exception is returned.
				LogWriter.WriteLog(file,data);
			} catch (Exception ex)
			{
				// Kept so the caller receives the exception that ended the walk; on success it
				// stays null.
				failure = ex;
				// The fallback write is guarded so that a logging error inside the handler cannot
				// escape and skip CheckThread.
				try {
					LogWriter.WriteLog(file, data + "\t" + ex.Message);
				} catch (Exception) {
				}
			}
			if(CheckThread!=null){
				CheckThread(this, System.EventArgs.Empty);
			}

			return failure;
		}//PrinterUnInstall closed
		private delegate void AddToTreeNode(TreeNode tnode,int nc,int temp);
		/// <summary>
		/// Runs on the tree's thread via BeginInvoke. It adds the node under host node temp of
		/// driver node nc and then expands the whole tree.
		/// </summary>
		private void AddSubNode(TreeNode tnode,int nc,int temp) {
			nodes[nc].Nodes[temp].Nodes.Add(tnode);
			nodes[nc].Nodes[temp].TreeView.ExpandAll();
		}
		private delegate void AddToDriverNode(TreeNode tnode,int nc);
		/// <summary>
		/// Adds the node directly under driver node nc; temp is not used.
		/// </summary>
		private void AddingToDriverNode(TreeNode tnode,int nc,int temp) {
			nodes[nc].Nodes.Add(tnode);
			nodes[nc].TreeView.ExpandAll();
		}

	}
	class LogWriter
	{
		/// <summary>
		/// A single static lock is shared by all callers, so concurrent writers each append a whole
		/// record in turn.
		/// </summary>
		static object writer_Lock = new object();
		public static void WriteLog(string fileName,string log)
		{
			lock (writer_Lock){
			// Opens the file in append mode, creating it if missing. Flush and Close run before
			// the lock is released, so the next writer finds the file free.
			System.IO.StreamWriter sa = new System.IO.StreamWriter(fileName, true);
			sa.WriteLine(log);
			sa.Flush();
			sa.Close();
			}
		}
	} 
}
