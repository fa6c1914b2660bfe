/*
 * Upgrades the printer drivers of one host, taken from a shared PrinterUpgradeParam by index, and
 * reports each outcome both as child nodes in a tree view and as lines in a status log. The
 * constructor captures the host entry, the tree's root nodes and the log writer, and builds a
 * PrinterUpgradeController for that host. PrinterUpgrade then walks the root nodes and matches
 * each one to a driver entry by name. For every match it installs the 32-bit and 64-bit packages
 * that are flagged present. Each result becomes a status fragment plus a TreeNode that is posted
 * to the UI thread through BeginInvoke and AddChildNode. At the end the collected text, or an
 * error line, goes to the writer and CheckThread is raised.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
using Fenvevo.Host.HostController;
using Fenvevo.Device.Applications.CommonDeviceProperties;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.HVGUI
{
    /// <summary>
    /// Class that is invoked when multiple host/printer upgrade happens.
    /// </summary>
    class HVUpgradeThreadClass
    {
        /// <summary>
        /// Index into parameters.HostPropertyList that selects the host this instance upgrades;
        /// every lookup goes through it, so it must be in range for that list.
        /// </summary>
        int hostpropertyindex;
        PrinterUpgradeParam parameters;
        /// <summary>
        /// Root nodes of the tree view. Each node's Text is compared with driver names, and its
        /// position is the index AddChildNode uses to find the node again on the UI thread.
        /// </summary>
        TreeNodeCollection rootnode;
        TreeNodeCollection addlnodes;
        /// <summary>
        /// Controller created for this host's name in the constructor and reused for every
        /// DriverInstallation call.
        /// </summary>
        PrinterUpgradeController puc;
        /// <summary>
        /// Writer supplied by the caller; PrinterUpgrade writes to it and flushes it from whatever
        /// thread runs the upgrade.
        /// </summary>
        StreamWriter file;


        /// <summary>
        /// Event raised when this host's upgrade has finished.
        /// </summary>
        public event EventHandler CheckThread;

        /// <summary>
        /// Reads HostName from the selected host entry right away, so HostPropertyList must already
        /// be filled and the index valid, or construction throws before any upgrade starts.
        /// </summary>
        public HVUpgradeThreadClass(int host_properytyindex,PrinterUpgradeParam param, TreeNodeCollection _rootnode, ProgressBar upgrade_progressbar, StreamWriter _file)
        {
            this.hostpropertyindex = host_properytyindex;
            this.parameters = param;
            this.rootnode = _rootnode;
            this.puc = new PrinterUpgradeController(parameters.HostPropertyList[hostpropertyindex].HostName);
             this.file = _file;
        }
        /// <summary>
        /// Function containing the actual upgrade logic
        /// </summary>
        public object PrinterUpgrade(object state)
        {
            // One try spans the whole loop, so an exception on one driver abandons the remaining
            // drivers for this host, and the statusString built so far is replaced by the single
            // error line written in the catch.
            try
            {
                // Collects one fragment per installed package; it is written to the log in a
                // single call after all drivers are handled.
                string statusString = "";

                // Outer loop over tree roots, inner loop over this host's driver entries. With 2
                // roots and 3 entries there are 6 name comparisons, and a root whose text equals
                // several entries' names is processed once per match.
                for (int i = 0; i < rootnode.Count; i++)
                {
                    // Roots labelled with the additional-driver resource text are skipped
                    // entirely, so they never receive upgrade result nodes from this method.
                    if (rootnode[i].Text !=StringResources.addl_driver)
                        for (int j = 0; j < parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam.Count; j++)
                        {
                            if (rootnode[i].Text ==  parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[j].DriverName)
                            {
                                int result; int result64;
                                AddToTreeNode addtreenodedelegate = new AddToTreeNode(AddChildNode);
                                // The 32-bit package comes from Inf_Filepath and the 64-bit one
                                // below from Inf_Filepath64. A driver with both flags set is
                                // installed twice, 32-bit first, and each install is judged on its
                                // own result.
                                if (parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[j].Is32BitDriverPresent == true)
                                {
                                    result = puc.DriverInstallation(parameters.hostPropertyList[hostpropertyindex].HostName, parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[j].DriverName, parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[j].Inf_Filepath, StringResources.x_thirtytwo_bit, true);
                                    // Only when the first root matches the first driver (i == 0, j
                                    // == 0) does the fragment start without "\n". Every other
                                    // 32-bit fragment is separated by "\n\t". The layout is tab,
                                    // host name, architecture label and driver name joined by
                                    // backslashes.
                                    if (i == 0 && j == 0)
                                        statusString = statusString + "\t" + parameters.HostPropertyList[hostpropertyindex].HostName + "\\" + StringResources.x_thirtytwo_bit + "\\" + parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[j].DriverName;
                                    else
                                        statusString = statusString + "\n\t" + parameters.HostPropertyList[hostpropertyindex].HostName + "\\" + StringResources.x_thirtytwo_bit + "\\" + parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[j].DriverName;
                                        // Maps the install result to the text shown. 0 is success
                                        // with a version change, 9999 uses the busystatus text, 18
                                        // or 578 use driver_upgrade_failed1, 2 uses
                                        // new_string_for_unsigned, and any other value uses the
                                        // generic failure string.
                                        if (result == 0)
                                        {
                                            // Each outcome fragment ends with "\r", not a newline,
                                            // and carries the architecture label in parentheses.
                                            statusString = statusString + '\\' + StringResources.driver_upgraded + "(" + StringResources.x_thirtytwo_bit + ")\r";
                                            // Success nodes use image index 0 and show the old
                                            // version from Driver_Version and the new one read
                                            // from the INF, as in "(1.0->2.0)". Every failure node
                                            // below uses image index 1.
                                            TreeNode subnode = new TreeNode(StringResources.driver_upgraded+" "+StringResources.x_thirtytwo_bit+" ("+parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[j].Driver_Version+"->"+HostController.HostController.Instance.GetInfDisplayVersion(parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[j].Inf_Filepath) + ")", 0, 0);
                                            // Tree changes have to be made on the UI thread, so
                                            // the node is posted with BeginInvoke. That call
                                            // queues AddChildNode with the node and root index and
                                            // returns without waiting.
                                            if (rootnode[i].TreeView.InvokeRequired)
                                            {
                                                addtreenodedelegate = new AddToTreeNode(AddChildNode);
                                                rootnode[i].TreeView.BeginInvoke(addtreenodedelegate, new object[] { subnode, i });
                                            }
                                        }
                                        else if (result == 9999)
                                        {
                                            statusString = statusString + '\\' + StringResources.driver_upgrade_failed + "(" + StringResources.x_thirtytwo_bit + ")\r";
                                            // For this result the node text comes from the
                                            // localized busystatus entry instead of the string
                                            // resources class.
                                            TreeNode subnode = new TreeNode(LocalizeManager.GetLocalized("busystatus") + " " + StringResources.x_thirtytwo_bit, 1, 1);
                                            if (rootnode[i].TreeView.InvokeRequired)
                                            {
                                                addtreenodedelegate = new AddToTreeNode(AddChildNode);
                                                rootnode[i].TreeView.BeginInvoke(addtreenodedelegate, new object[] { subnode, i });
                                            }
                                        }
                                        else if (result == 18 || result == 578)
                                        {
                                            statusString = statusString + '\\' + StringResources.driver_upgrade_failed + "(" + StringResources.x_thirtytwo_bit + ")\r";
                                            // Result 18 and result 578 share one branch and one
                                            // localized message.
                                            TreeNode subnode = new TreeNode(LocalizeManager.GetLocalized("driver_upgrade_failed1") + " " + StringResources.x_thirtytwo_bit, 1, 1);
                                            if (rootnode[i].TreeView.InvokeRequired)
                                            {
                                                addtreenodedelegate = new AddToTreeNode(AddChildNode);
                                                rootnode[i].TreeView.BeginInvoke(addtreenodedelegate, new object[] { subnode, i });
                                            }
                                        }
                                        else if (result == 2)
                                        {
                                            // For result 2 both the log fragment and the node use
                                            // the new_string_for_unsigned text instead of the
                                            // failure marker.
                                            statusString = statusString + '\\' + LocalizeManager.GetLocalized("new_string_for_unsigned")+"(" + StringResources.x_thirtytwo_bit + ")\r";
                                            TreeNode subnode = new TreeNode(LocalizeManager.GetLocalized("new_string_for_unsigned") + " " + StringResources.x_thirtytwo_bit, 1, 1);
                                            if (rootnode[i].TreeView.InvokeRequired)
                                            {
                                                addtreenodedelegate = new AddToTreeNode(AddChildNode);
                                                rootnode[i].TreeView.BeginInvoke(addtreenodedelegate, new object[] { subnode, i });
                                            }
                                        }
                                        else
                                        {
                                            // Fallback for every code not handled above, logged
                                            // with the generic failure text.
                                            statusString = statusString + '\\' + StringResources.driver_upgrade_failed + "(" + StringResources.x_thirtytwo_bit + ")\r";
                                            TreeNode subnode = new TreeNode(StringResources.driver_upgrade_failed + " " + StringResources.x_thirtytwo_bit, 1, 1);
                                            if (rootnode[i].TreeView.InvokeRequired)
                                            {
                                                addtreenodedelegate = new AddToTreeNode(AddChildNode);
                                                rootnode[i].TreeView.BeginInvoke(addtreenodedelegate, new object[] { subnode, i });
                                            }
                                        }

                                }

                                // The 64-bit install runs whatever the 32-bit outcome was; a
                                // 32-bit failure does not stop it.
                                if (parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[j].Is64BitDriverPresent == true)
                                {
                                    result64 = puc.DriverInstallation(parameters.HostPropertyList[hostpropertyindex].HostName, parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[j].DriverName, parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[j].Inf_Filepath64, StringResources.x_sixtyfour_bit, true);
                                    // Same fragment layout as the 32-bit one, with the 64-bit
                                    // architecture label in place of the 32-bit one.
                                    statusString = statusString + "\t" + parameters.HostPropertyList[hostpropertyindex].HostName + "\\" + StringResources.x_sixtyfour_bit + "\\" + parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[j].DriverName;
                                        // Same result-to-message mapping as the 32-bit block; only
                                        // the architecture label and INF path differ.
                                        if (result64 == 0)
                                        {
                                            statusString = statusString + '\\' + StringResources.driver_upgraded + "(" + StringResources.x_sixtyfour_bit + ")\r";
                                            // The new version shown for the 64-bit package is read
                                            // from Inf_Filepath64, not the 32-bit INF.
                                            TreeNode subnode = new TreeNode(StringResources.driver_upgraded+" "+StringResources.x_sixtyfour_bit+" ("+parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[j].Driver_Version+"->"+HostController.HostController.Instance.GetInfDisplayVersion(parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[j].Inf_Filepath64) + ")", 0, 0);
                                            if (rootnode[i].TreeView.InvokeRequired)
                                            {
                                                addtreenodedelegate = new AddToTreeNode(AddChildNode);
                                                rootnode[i].TreeView.BeginInvoke(addtreenodedelegate, new object[] { subnode, i });
                                            }
                                        }
                                        else if (result64 == 9999)
                                        {
                                            statusString = statusString + '\\' + StringResources.driver_upgrade_failed + "(" + StringResources.x_sixtyfour_bit + ")\r";
                                            TreeNode subnode = new TreeNode(LocalizeManager.GetLocalized("busystatus") + " " + StringResources.x_sixtyfour_bit, 1, 1);
                                            if (rootnode[i].TreeView.InvokeRequired)
                                            {
                                                addtreenodedelegate = new AddToTreeNode(AddChildNode);
                                                rootnode[i].TreeView.BeginInvoke(addtreenodedelegate, new object[] { subnode, i });
                                            }
                                        }
                                        else if (result64 == 18 || result64 == 578)
                                        {
                                            statusString = statusString + '\\' + StringResources.driver_upgrade_failed + "(" + StringResources.x_sixtyfour_bit + ")\r";
                                            TreeNode subnode = new TreeNode(LocalizeManager.GetLocalized("driver_upgrade_failed1") + " " + StringResources.x_sixtyfour_bit, 1, 1);
                                            if (rootnode[i].TreeView.InvokeRequired)
                                            {
                                                addtreenodedelegate = new AddToTreeNode(AddChildNode);
                                                rootnode[i].TreeView.BeginInvoke(addtreenodedelegate, new object[] { subnode, i });
                                            }
                                        }
                                        else if (result64 == 2)
                                        {
                                            statusString = statusString + '\\' + LocalizeManager.GetLocalized("new_string_for_unsigned") + "(" + StringResources.x_sixtyfour_bit + ")\r";
                                            TreeNode subnode = new TreeNode(LocalizeManager.GetLocalized("new_string_for_unsigned") + " " + StringResources.x_sixtyfour_bit, 1, 1);
                                            if (rootnode[i].TreeView.InvokeRequired)
                                            {
                                                addtreenodedelegate = new AddToTreeNode(AddChildNode);
                                                rootnode[i].TreeView.BeginInvoke(addtreenodedelegate, new object[] { subnode, i });
                                            }
                                        }
                                        else
                                        {
                                            statusString = statusString + '\\' + StringResources.driver_upgrade_failed + "(" + StringResources.x_sixtyfour_bit + ")\r";
                                            TreeNode subnode = new TreeNode(StringResources.driver_upgrade_failed + " " + StringResources.x_sixtyfour_bit, 1, 1);
                                            if (rootnode[i].TreeView.InvokeRequired)
                                            {
                                                addtreenodedelegate = new AddToTreeNode(AddChildNode);
                                                rootnode[i].TreeView.BeginInvoke(addtreenodedelegate, new object[] { subnode, i });
                                            }
                                        }
                            }
                            }
                        }
                }
                // Written once for the whole host after the loop, then flushed so the text reaches
                // the stream right away and does not sit in the writer's buffer.
                file.WriteLine(statusString);
                file.Flush();
            }
            catch (Exception ex)
            {
                // The inner try keeps a failing log write from escaping, so control still reaches
                // the CheckThread raise below.
                try
                {
                    // The error line holds only the host name, the failure text and the exception
                    // message, with no per-driver detail.
                    file.WriteLine("\t" + parameters.HostPropertyList[hostpropertyindex].HostName + "\\" + StringResources.driver_upgrade_failed + "(" + ex.Message + ")\r");
                    file.Flush();
                }
                catch (Exception)
                {
                }
            } 
            // Subscribers learn that this host is done only through this event, raised once. It is
            // raised on the worker thread, not the UI thread.
            if (CheckThread != null)
            {
                CheckThread(this, EventArgs.Empty);
            }
            // The return value carries nothing; results reach the caller only through the tree,
            // the log and CheckThread.
            return null;
        }


        /// <summary>
        /// Signature matches AddChildNode, so BeginInvoke can unpack the object array {node, index}
        /// into its two parameters.
        /// </summary>
        private delegate void AddToTreeNode(TreeNode tnode, int x);
        /// <summary>
        /// Runs on the UI thread, looks up the root again by index x, attaches the node and expands
        /// the whole branch so the new result is visible.
        /// </summary>
        private void AddChildNode(TreeNode tnode, int x)
        {
            rootnode[x].Nodes.Add(tnode);
            rootnode[x].ExpandAll();
        }
        /// <summary>
        /// Counterpart of AddChildNode that targets the addlnodes collection instead of the root
        /// nodes, using the same index-based lookup.
        /// </summary>
        private void AddSubChildNode(TreeNode tnode, int x)
        {
            addlnodes[x].Nodes.Add(tnode);
            addlnodes[x].ExpandAll();
        }

    }
}
