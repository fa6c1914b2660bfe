/*
 * Runs the printer driver upgrade for one host and reports each result in two places: as a child
 * node in a shared TreeView and as text in a shared log writer. The constructor fixes which host
 * is used and binds a PrinterUpgradeController to that host's name. PrinterUpgrade then looks for
 * tree nodes that match both the host and a driver. For each match it installs the driver's 32-bit
 * and 64-bit packages where present. It writes everything it gathered under a lock and finally
 * raises CheckThread. Tree nodes are added only through Control.Invoke, which happens only when
 * PrinterUpgrade runs off the thread that owns the tree.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
using Fenvevo.Host.HostController;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.PrinterUpgradeWizard;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard
{
    /// <summary>
    /// Each instance works on the single entry at hostpropertyindex in the host list, and its
    /// results go under that host's nodes in the tree.
    /// </summary>
    class DVUpgradeThreadClass
    {
         /// <summary>
         /// Holds the host list; this class reads the host name and per-driver install settings
         /// from it.
         /// </summary>
         PrinterUpgradeParam parameters;
         /// <summary>
         /// Index into parameters.HostPropertyList. Every host lookup in this class goes through
         /// it.
         /// </summary>
         int hostpropertyindex;
         ProgressBar upgradeprogressbar;
         /// <summary>
         /// Top nodes are matched against driver names by prefix, and their child nodes against
         /// host names; result nodes are added one level below those children.
         /// </summary>
         TreeNodeCollection rootnode;
         /// <summary>
         /// Created in the constructor for this host's name, and used for every install this
         /// instance runs.
         /// </summary>
         PrinterUpgradeController puc;
         /// <summary>
         /// May be shared with other instances, so every write locks on the writer itself.
         /// </summary>
         StreamWriter file;
        /// <summary>
        /// HostPropertyList[_hostpropertyindex] must exist at construction, because the controller
        /// is built from its host name here; a bad index throws before any upgrade starts.
        /// </summary>
        public DVUpgradeThreadClass( int _hostpropertyindex, PrinterUpgradeParam param, TreeNodeCollection _rootnode, ProgressBar dv_upgradeProgressbar, StreamWriter _file)
        {
            hostpropertyindex = _hostpropertyindex;
            parameters = param;
            rootnode = _rootnode;
            upgradeprogressbar = dv_upgradeProgressbar;
            puc=new PrinterUpgradeController(parameters.HostPropertyList[hostpropertyindex].HostName);
            file = _file;
           
        }
          /// <summary>
          /// Matches AddSubChildNode. The first int is the top-node index and the second the
          /// child-node index.
          /// </summary>
          delegate void AddToTreeNode(TreeNode tnode, int x, int y);
          /// <summary>
          /// Raised once, at the end of the run, also one that threw, so the caller can tell this
          /// host is done.
          /// </summary>
          public event EventHandler CheckThread;

        /// <summary>
        /// The state argument is never read, and the method returns null on every path. The only
        /// outputs are tree nodes, log text and the CheckThread event.
        /// </summary>
        public Object PrinterUpgrade(Object state)
        {
            // Declared outside the try so the catch can still write the partial log that was
            // gathered before a failure.
            string text = "";
            try
            {
            for (int n = 0; n < rootnode.Count; n++)
            {
                for (int nc = 0; nc < rootnode[n].Nodes.Count; nc++)
                {
                    // The match is exact and per child node, so if a top node has two children
                    // with this host's name, the drivers are installed once for each of them.
                    if (rootnode[n].Nodes[nc].Text == parameters.HostPropertyList[hostpropertyindex].HostName)
                    {
                        // Each driver of the host is tested against the current top node, so one
                        // top node can trigger installs for several drivers whose names are
                        // prefixes of its text.
                        for (int subnc = 0; subnc < parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam.Count; subnc++)
                        {
                            // A prefix match. Driver name "ABC" matches top nodes "ABC" and "ABC
                            // PCL6". A top node's text shorter than the driver name does not
                            // match.
                            if (rootnode[n].Text.StartsWith(parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[subnc].DriverName, StringComparison.Ordinal))
                            {
                                int returnstatus;
                                if (parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[subnc].Is32BitDriverPresent)
                                {
                                    // Only a match at the very first indexes (n, nc and subnc all
                                    // zero) starts without a newline. For host PC1 and driver ABC,
                                    // the entry reads "\tPC1\" then the 32-bit label, then "\ABC".
                                    if (nc == 0 && subnc == 0 && n==0)
                                        text = text + "\t" + parameters.HostPropertyList[hostpropertyindex].HostName + "\\" + StringResources.x_thirtytwo_bit + "\\" + parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[subnc].DriverName;
                                    else
                                        text = text + "\n\t" + parameters.HostPropertyList[hostpropertyindex].HostName + "\\" + StringResources.x_thirtytwo_bit + "\\" + parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[subnc].DriverName;
                                    // Installs from the 32-bit INF path with the 32-bit label. The
                                    // integer it returns picks which branch below builds the log
                                    // text and the tree node.
                                    returnstatus = puc.DriverInstallation(parameters.HostPropertyList[hostpropertyindex].HostName, parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[subnc].DriverName, parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[subnc].Inf_Filepath, StringResources.x_thirtytwo_bit,true);
                                    // Status 0 counts as success. It is the only branch that adds
                                    // the "upgraded" text.
                                    if (returnstatus == 0)
                                    {
                                        text = text + "\\" + StringResources.driver_upgraded + " " + StringResources.x_thirtytwo_bit + "\r";
                                         // The node reads the upgraded label, the bitness, then
                                         // "(Driver_Version->X)", where X is what
                                         // GetInfDisplayVersion returns for the same INF path. Its
                                         // image indexes are 0, while the failure nodes in this
                                         // 32-bit block use 1.
                                         TreeNode tnode = new TreeNode(StringResources.driver_upgraded + " " + StringResources.x_thirtytwo_bit + " (" + parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[subnc].Driver_Version+ "->"+HostController.HostController.Instance.GetInfDisplayVersion(parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[subnc].Inf_Filepath) + ")", 0, 0);
                                        // Invoke runs AddSubChildNode on the tree's owning thread
                                        // and blocks until it finishes, so nodes appear in the
                                        // order the results are produced.
                                        if (rootnode[n].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode d = new AddToTreeNode(AddSubChildNode);
                                            rootnode[n].TreeView.Invoke(d, new Object[] { tnode, n, nc });
                                        }
                                    }
                                    else if (returnstatus == 9999)
                                    {
                                        text = text + "\\" + StringResources.driver_upgrade_failed + " " + StringResources.x_thirtytwo_bit + "\r";
                                        TreeNode tnode = new TreeNode(LocalizeManager.GetLocalized("busystatus") + " " + StringResources.x_thirtytwo_bit, 1, 1);
                                        if (rootnode[n].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode d = new AddToTreeNode(AddSubChildNode);
                                            rootnode[n].TreeView.Invoke(d, new Object[] { tnode, n, nc });
                                        }
                                    }
                                    else if (returnstatus == 18 || returnstatus == 578)
                                    {
                                        text = text + "\\" + StringResources.driver_upgrade_failed + " " + StringResources.x_thirtytwo_bit + "\r";
                                        TreeNode tnode = new TreeNode(LocalizeManager.GetLocalized("driver_upgrade_failed1") + " " + StringResources.x_thirtytwo_bit, 1, 1);
                                        if (rootnode[n].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode d = new AddToTreeNode(AddSubChildNode);
                                            rootnode[n].TreeView.Invoke(d, new Object[] { tnode, n, nc });
                                        }
                                    }
                                    else if (returnstatus == 2)
                                    {
                                        text = text + "\\" + LocalizeManager.GetLocalized("new_string_for_unsigned") + "(" + StringResources.x_thirtytwo_bit + ")\r";
                                        TreeNode tnode = new TreeNode(LocalizeManager.GetLocalized("new_string_for_unsigned") + " " + StringResources.x_thirtytwo_bit, 1, 1);
                                        if (rootnode[n].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode d = new AddToTreeNode(AddSubChildNode);
                                            rootnode[n].TreeView.Invoke(d, new Object[] { tnode, n, nc });
                                        }
                                    }
                                    else
                                    {
                                        text = text + "\\" + StringResources.driver_upgrade_failed + " " + StringResources.x_thirtytwo_bit + "\r";
                                        TreeNode tnode = new TreeNode(StringResources.driver_upgrade_failed + " " + StringResources.x_thirtytwo_bit, 1, 1);
                                        if (rootnode[n].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode d = new AddToTreeNode(AddSubChildNode);
                                            rootnode[n].TreeView.Invoke(d, new Object[] { tnode, n, nc });
                                        }
                                    }
                                }

                                // This runs whether or not a 32-bit package was present or
                                // succeeded, so one driver can produce two result nodes under the
                                // same host node.
                                if (parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[subnc].Is64BitDriverPresent)
                                {
                                    returnstatus = puc.DriverInstallation(parameters.HostPropertyList[hostpropertyindex].HostName, parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[subnc].DriverName, parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[subnc].Inf_Filepath64, StringResources.x_sixtyfour_bit,true);
                                    // Unlike the 32-bit entry, this one gets its
                                    // host/bitness/driver prefix only after the install returns,
                                    // and it starts with a tab but no newline. When it follows a
                                    // 32-bit entry, it continues on the same log line after that
                                    // entry's "\r".
                                    text = text + "\t" + parameters.HostPropertyList[hostpropertyindex].HostName + "\\" + StringResources.x_sixtyfour_bit + "\\" + parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[subnc].DriverName;
                                    if (returnstatus == 0)
                                    {
                                        // Completes a 64-bit entry as "\", then the upgraded
                                        // label, a space, the 64-bit label and "\r".
                                        text = text + "\\" + StringResources.driver_upgraded + " " + StringResources.x_sixtyfour_bit + "\r";                                       
                                        // Same layout as the 32-bit success node, except the
                                        // version after the arrow is read from the 64-bit INF
                                        // path.
                                        TreeNode tnode = new TreeNode(StringResources.driver_upgraded + " " + StringResources.x_sixtyfour_bit + " (" + parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[subnc].Driver_Version + "->" + HostController.HostController.Instance.GetInfDisplayVersion(parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[subnc].Inf_Filepath64) + ")", 0, 0);
                                        if (rootnode[n].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode d = new AddToTreeNode(AddSubChildNode);
                                            rootnode[n].TreeView.Invoke(d, new Object[] { tnode, n, nc });
                                        }
                                    }
                                    else if (returnstatus == 9999)
                                    {
                                        text = text + "\\" + StringResources.driver_upgrade_failed + " " + StringResources.x_sixtyfour_bit + "\r";
                                        TreeNode tnode = new TreeNode(LocalizeManager.GetLocalized("busystatus") + " " + StringResources.x_sixtyfour_bit, 0, 0);
                                        if (rootnode[n].TreeView.InvokeRequired)
                                        { 
                                            AddToTreeNode d = new AddToTreeNode(AddSubChildNode);
                                            rootnode[n].TreeView.Invoke(d, new Object[] { tnode, n, nc });
                                        }
                                    }
                                    else if (returnstatus == 18 || returnstatus == 578)
                                    {
                                        text = text + "\\" + StringResources.driver_upgrade_failed + " " + StringResources.x_sixtyfour_bit + "\r";
                                        TreeNode tnode = new TreeNode(LocalizeManager.GetLocalized("driver_upgrade_failed1") + " " + StringResources.x_sixtyfour_bit, 1, 1);
                                        if (rootnode[n].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode d = new AddToTreeNode(AddSubChildNode);
                                            rootnode[n].TreeView.Invoke(d, new Object[] { tnode, n, nc });
                                        }
                                    }
                                    else if (returnstatus == 2)
                                    {
                                        text = text + "\\" + LocalizeManager.GetLocalized("new_string_for_unsigned") + "(" + StringResources.x_sixtyfour_bit + ")\r";
                                        TreeNode tnode = new TreeNode(LocalizeManager.GetLocalized("new_string_for_unsigned") + " " + StringResources.x_sixtyfour_bit, 1, 1);
                                        if (rootnode[n].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode d = new AddToTreeNode(AddSubChildNode);
                                            rootnode[n].TreeView.Invoke(d, new Object[] { tnode, n, nc });
                                        }
                                    }
                                    else
                                    {
                                        text = text + "\\" + StringResources.driver_upgrade_failed + " " + StringResources.x_sixtyfour_bit+ "\r";
                                        TreeNode tnode = new TreeNode(StringResources.driver_upgrade_failed + " " + StringResources.x_sixtyfour_bit, 1, 1);
                                        if (rootnode[n].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode d = new AddToTreeNode(AddSubChildNode);
                                            rootnode[n].TreeView.Invoke(d, new Object[] { tnode, n, nc });
                                        }
                                    }
                                }

                            } //Driver name confirmation close
                        }//for subnc close
                    } //hostname confirmation close
                }//for nc close
            }//for n close
                // Everything for this host is written and flushed together, so lines from
                // different hosts sharing the file do not interleave. If the loop throws, the catch
                // writes what was gathered with the failure.
                lock (file)
                {
                    // The whole accumulated text goes out in one WriteLine, so the log gets
                    // nothing for this host until every install has returned.
                    file.WriteLine(text);
                    file.Flush();
                }

            }
            catch (Exception ex)
            {
                // A failure while writing the error line is swallowed. This keeps the method from
                // throwing and lets CheckThread still be raised.
                try
                {
                    lock (file)
                    {
                        // The error line is the text gathered so far, then a tab, the host name,
                        // the failed label and the exception message in parentheses.
                        file.WriteLine(text + "\t" + parameters.HostPropertyList[hostpropertyindex].HostName + "\\" + StringResources.driver_upgrade_failed + "(" + ex.Message + ")\r");
                        file.Flush();
                    }
                }
                catch (Exception)
                {
                }
            }
            // The event is raised after the flush, so a listener can read a log that is complete
            // for this host, and raised once whether the host's upgrade ended or failed.
            if (CheckThread != null)
            {
                // Handlers run on the thread that called PrinterUpgrade, not necessarily the UI
                // thread, so a handler that touches controls must marshal itself.
                CheckThread(this, EventArgs.Empty);
            }
            return null;

        }
        /// <summary>
        /// Runs on the tree's owning thread. The indexes nc and snc are the n and nc values
        /// captured in PrinterUpgrade, so they locate the host node under the matched driver node.
        /// </summary>
        private void AddSubChildNode(TreeNode tnode, int nc, int snc)
        {
            rootnode[nc].Nodes[snc].Nodes.Add(tnode);
            // Expands the host node and everything under it, so the new result is visible without
            // a click.
            rootnode[nc].Nodes[snc].ExpandAll();
        }//AddSubChildNode close
       
        }
}
