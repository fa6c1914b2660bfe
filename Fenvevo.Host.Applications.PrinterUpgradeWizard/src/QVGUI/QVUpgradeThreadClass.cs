/*
 * Upgrades printer drivers on one host and reports each result twice: as a node in a queue, driver
 * and host tree, and as log text. The constructor binds the host by its index in the parameter
 * list and creates a controller for that host's name. PrinterUpgrade walks every driver of the
 * host and every queue node of the tree, finding the driver node labelled with the driver's name
 * and current version and then the host node under it. For each match it installs the 32-bit and
 * 64-bit drivers as flagged. Each return code becomes a status node added under the host node on
 * the tree's UI thread and a status appended to the log text; after the loops the text is written
 * to the given StreamWriter and CheckThread is raised, also when an exception ends the loops
 * early.
 */
using System;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
using System.IO;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.HostController;
using System.Windows.Forms;


namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.QVGUI
{
    /// <summary>
    /// Each instance serves one host. The tree and writer come from the caller, so every tree
    /// change is marshaled to the TreeView's thread.
    /// </summary>
    internal class QVUpgradeThreadClass
    {
        /// <summary>
        /// Matches AddSubChildNode so it can be invoked on the TreeView's thread with the new node
        /// and the queue, driver and host indexes.
        /// </summary>
        private delegate void AddToTreeNode(TreeNode tnode, int x, int y, int z);
        /// <summary>
        /// Index into parameters.HostPropertyList of the single host that this instance upgrades.
        /// </summary>
        int hostpropertyindex;
        PrinterUpgradeParam parameters;
        ProgressBar upgradeprogressbar;
        /// <summary>
        /// Top-level queue nodes. Each holds driver nodes labelled "name (version)", and each
        /// driver node holds host nodes labelled with the host name.
        /// </summary>
        TreeNodeCollection rootnode;
        /// <summary>
        /// Controller created for this host's name in the constructor and used for every install.
        /// </summary>
        PrinterUpgradeController puc;
        /// <summary>
        /// Log writer supplied by the caller; PrinterUpgrade writes one block of text to it and
        /// flushes.
        /// </summary>
        private StreamWriter file;
        /// <summary>
        /// Raised once PrinterUpgrade has tried to write its log text, whether the loops finished
        /// or an exception came before logging.
        /// </summary>
        public event System.EventHandler CheckThread;
        public event System.EventHandler DisableBackBtn;

        public QVUpgradeThreadClass(int _hostpropertyindex, PrinterUpgradeParam param, TreeNodeCollection _rootnode, ProgressBar qv_upgradeProgressbar, StreamWriter _file)
        {
            hostpropertyindex = _hostpropertyindex;
            parameters = param;
            rootnode = _rootnode;
            upgradeprogressbar = qv_upgradeProgressbar;
            puc = new PrinterUpgradeController(parameters.HostPropertyList[hostpropertyindex].HostName);
            file = _file;
        }

        /// <summary>
        /// Returns the index of the first root node whose text equals QueueName under the
        /// culture-sensitive CompareTo, or -1 when none matches.
        /// </summary>
        private int GetQueueNode(string QueueName)
        {
            for (int queueIndex = 0; queueIndex < rootnode.Count; queueIndex++)
            {
                if (rootnode[queueIndex].Text.CompareTo(QueueName) == 0)
                {
                    return queueIndex;
                }
            }
            return -1;
        }
        /// <summary>
        /// Looks under queue node index for the driver node whose text is DriverName followed by
        /// the version in parentheses; for example "D" and "2.0" give "D (2.0)". Any exception,
        /// such as an index outside rootnode, is swallowed and returns -1, the same as no match.
        /// </summary>
        private int GetDriverNode(string DriverName, int index, string version)
        {
            try
            {
                for (int driverindex = 0; driverindex < rootnode[index].Nodes.Count; driverindex++)
                {
                    string drivernamewithversion = DriverName +" (" + version + ")";
                    if (rootnode[index].Nodes[driverindex].Text.CompareTo(drivernamewithversion) == 0)
                    {
                        return driverindex;
                    }
                }
            }
            catch (Exception)
            {
            }
            return -1;
        }
        /// <summary>
        /// The same search one level lower: the host node under driver node driverIndex of queue
        /// node index. Errors and misses both return -1.
        /// </summary>
        private int GetHostNode(string HostName, int index, int driverIndex)
        {
            try
            {
                for (int hostindex = 0; hostindex < rootnode[index].Nodes[driverIndex].Nodes.Count; hostindex++)
                {
                    if (rootnode[index].Nodes[driverIndex].Nodes[hostindex].Text.CompareTo(HostName) == 0)
                    {
                        return hostindex;
                    }
                }
            }
            catch (Exception)
            {
            }
            return -1;
        }
        /// <summary>
        /// Written for a caller off the UI thread, since tree changes go through the TreeView's
        /// Invoke or BeginInvoke. The state argument is not read, and the return value is always
        /// null.
        /// </summary>
        public object PrinterUpgrade(object state)
        {
            // res gathers the log text for this host; logged records whether that text already
            // reached the file, so the catch block does not write it a second time.
            string res = "";
            bool logged = false;
            try
            {
                // linefeed stays false until the first entry, so only the first entry lacks a
                // leading newline. Example: host H and driver D with both bitnesses upgraded give
                // a tab, then H, the x_thirtytwo_bit text, D and the driver_upgraded text joined
                // by backslashes, then a newline, a tab and the same four parts with the
                // x_sixtyfour_bit text.
                bool linefeed = false;
                for (int dpIndex = 0; dpIndex < parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam.Count; dpIndex++)
                {
                    // Reset for each driver; a value of -1 adds no status node and no status text.
                    int retVal32 = -1;
                    int retVal64 = -1;

                    // Every queue node is searched, so a driver and host listed under two queues
                    // are installed twice and logged twice.
                    for (int queueIndex = 0; queueIndex < rootnode.Count; queueIndex++)
                    {
                        // Driver nodes are matched by name plus the driver's current
                        // Driver_Version, not by the INF version being installed.
                        int driverIndex = GetDriverNode(parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[dpIndex].DriverName, queueIndex, parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[dpIndex].Driver_Version);
                        if (driverIndex != -1)
                        {
                            int hostindex = GetHostNode(parameters.HostPropertyList[hostpropertyindex].HostName, queueIndex, driverIndex);
                            // Installs run only when this host is listed under this driver in this
                            // queue.
                            if (hostindex != -1)
                            {
                                if (parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[dpIndex].Is32BitDriverPresent == true)
                                {
                                    // The 32-bit install uses Inf_Filepath and the x_thirtytwo_bit
                                    // label; the 64-bit block below mirrors it with Inf_Filepath64
                                    // and x_sixtyfour_bit.
                                    retVal32 = puc.DriverInstallation(parameters.HostPropertyList[hostpropertyindex].HostName, parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[dpIndex].DriverName,
                                    parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[dpIndex].Inf_Filepath, StringResources.x_thirtytwo_bit, true);

                                    // Each install appends host, bitness label and driver name
                                    // before its status, so the status text ends up at the end of
                                    // the entry.
                                    if (linefeed == true)
                                        res = res + "\n\t" + parameters.HostPropertyList[hostpropertyindex].HostName + "\\" + StringResources.x_thirtytwo_bit + "\\" + parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[dpIndex].DriverName;
                                    else
                                    {
                                        res = res + "\t" + parameters.HostPropertyList[hostpropertyindex].HostName + "\\" + StringResources.x_thirtytwo_bit + "\\" + parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[dpIndex].DriverName;
                                        linefeed = true;
                                    }

                                    // Return codes: 0 adds a success node with image index 0
                                    // showing the old version, "->" and the INF display version;
                                    // 9999, 18 or 578, 2 and any other value except -1 add failure
                                    // nodes with image index 1, each with its own text. The test
                                    // for 0 stands apart from the else-if chain, and that chain's
                                    // last branch excludes 0, so each code adds exactly one node.
                                    if (retVal32 == 0)
                                    {
                                        TreeNode tnode = new TreeNode(StringResources.driver_upgraded + " " + StringResources.x_thirtytwo_bit + " (" + parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[dpIndex].Driver_Version + "->" + Fenvevo.Host.HostController.HostController.Instance.GetInfDisplayVersion(parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[dpIndex].Inf_Filepath) + ")", 0, 0);
                                        if (rootnode[queueIndex].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode del = new AddToTreeNode(this.AddSubChildNode);
                                            // Invoke waits until the node has been added on the UI
                                            // thread; the other results use BeginInvoke and do not
                                            // wait.
                                            rootnode[queueIndex].TreeView.Invoke(del, new object[] { tnode, queueIndex, driverIndex, hostindex });
                                        }
                                        // For success the log receives the plain driver_upgraded
                                        // text, without the version pair that the tree node shows.
                                        res = res + "\\" + StringResources.driver_upgraded;
                                    }
                                    if (retVal32 == 9999)
                                    {
                                        TreeNode tnode = new TreeNode(LocalizeManager.GetLocalized("busystatus") + " " + StringResources.x_thirtytwo_bit, 1, 1);
                                        if (rootnode[queueIndex].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode del = new AddToTreeNode(this.AddSubChildNode);
                                            rootnode[queueIndex].TreeView.BeginInvoke(del, new object[] { tnode, queueIndex, driverIndex, hostindex });
                                        }
                                        // For failure codes the log receives the same text as the
                                        // tree node, bitness label included.
                                        res = res + "\\" + tnode.Text;
                                    }
                                    else if (retVal32 == 18 || retVal32 == 578)
                                    {
                                        TreeNode tnode = new TreeNode(LocalizeManager.GetLocalized("driver_upgrade_failed1") + " " + StringResources.x_thirtytwo_bit, 1, 1);
                                        if (rootnode[queueIndex].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode del = new AddToTreeNode(this.AddSubChildNode);
                                            rootnode[queueIndex].TreeView.BeginInvoke(del, new object[] { tnode, queueIndex, driverIndex, hostindex });
                                        }
                                        res = res + "\\" + tnode.Text;
                                    }
                                    else if (retVal32 == 2)
                                    {
                                        TreeNode tnode = new TreeNode(LocalizeManager.GetLocalized("new_string_for_unsigned") + " " + StringResources.x_thirtytwo_bit, 1, 1);
                                        if (rootnode[queueIndex].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode del = new AddToTreeNode(this.AddSubChildNode);
                                            rootnode[queueIndex].TreeView.BeginInvoke(del, new object[] { tnode, queueIndex, driverIndex, hostindex });
                                        }
                                        res = res + "\\" + tnode.Text;
                                    }
                                    else if (retVal32 != -1 && retVal32 != 0)
                                    {
                                        // Any code not handled above, apart from -1 and 0, gets
                                        // the generic failure text.
                                        TreeNode tnode = new TreeNode(StringResources.driver_upgrade_failed + " " + StringResources.x_thirtytwo_bit, 1, 1);
                                        if (rootnode[queueIndex].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode del = new AddToTreeNode(this.AddSubChildNode);
                                            rootnode[queueIndex].TreeView.BeginInvoke(del, new object[] { tnode, queueIndex, driverIndex, hostindex });
                                        }
                                        res = res + "\\" + tnode.Text;
                                    }
                                }
                                // Runs regardless of the 32-bit result, so a failed 32-bit install
                                // does not skip the 64-bit one.
                                if (parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[dpIndex].Is64BitDriverPresent == true)
                                {
                                    retVal64 = puc.DriverInstallation(parameters.HostPropertyList[hostpropertyindex].HostName, parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[dpIndex].DriverName,
                                    parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[dpIndex].Inf_Filepath64, StringResources.x_sixtyfour_bit, true);
                                    if (linefeed == true)
                                        res = res + "\n\t" + parameters.HostPropertyList[hostpropertyindex].HostName + "\\" + StringResources.x_sixtyfour_bit + "\\" + parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[dpIndex].DriverName;
                                    else
                                    {
                                        res = res + "\t" + parameters.HostPropertyList[hostpropertyindex].HostName + "\\" + StringResources.x_sixtyfour_bit + "\\" + parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[dpIndex].DriverName;
                                        linefeed = true;
                                    }

                                    if (retVal64 == 0)
                                    {
                                        TreeNode tnode = new TreeNode(StringResources.driver_upgraded + " " + StringResources.x_sixtyfour_bit + " (" + parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[dpIndex].Driver_Version + "->" + Fenvevo.Host.HostController.HostController.Instance.GetInfDisplayVersion(parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[dpIndex].Inf_Filepath64) + ")", 0, 0);
                                        if (rootnode[queueIndex].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode del = new AddToTreeNode(this.AddSubChildNode);
                                            // The 64-bit success node is queued with BeginInvoke,
                                            // so this thread does not wait for it to appear.
                                            rootnode[queueIndex].TreeView.BeginInvoke(del, new object[] { tnode, queueIndex, driverIndex, hostindex });
                                        }
                                        res = res + "\\" + StringResources.driver_upgraded;
                                    }
                                    // As in the 32-bit block, 9999 is tested after the separate
                                    // test for 0 and starts the chain of failure codes.
                                    if (retVal64 == 9999)
                                    {
                                        TreeNode tnode = new TreeNode(LocalizeManager.GetLocalized("busystatus") + " " + StringResources.x_sixtyfour_bit, 1, 1);
                                        if (rootnode[queueIndex].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode del = new AddToTreeNode(this.AddSubChildNode);
                                            rootnode[queueIndex].TreeView.BeginInvoke(del, new object[] { tnode, queueIndex, driverIndex, hostindex });
                                        }
                                        res = res + "\\" + tnode.Text;
                                    }
                                    else if (retVal64 == 18 || retVal64 == 578)
                                    {
                                        TreeNode tnode = new TreeNode(LocalizeManager.GetLocalized("driver_upgrade_failed1") + " " + StringResources.x_sixtyfour_bit, 1, 1);
                                        if (rootnode[queueIndex].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode del = new AddToTreeNode(this.AddSubChildNode);
                                            rootnode[queueIndex].TreeView.BeginInvoke(del, new object[] { tnode, queueIndex, driverIndex, hostindex });
                                        }
                                        res = res + "\\" + tnode.Text;

                                    }
                                    else if (retVal64 == 2)
                                    {
                                        TreeNode tnode = new TreeNode(LocalizeManager.GetLocalized("new_string_for_unsigned") + " " + StringResources.x_sixtyfour_bit, 1, 1);
                                        if (rootnode[queueIndex].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode del = new AddToTreeNode(this.AddSubChildNode);
                                            rootnode[queueIndex].TreeView.BeginInvoke(del, new object[] { tnode, queueIndex, driverIndex, hostindex });
                                        }
                                        res = res + "\\" + tnode.Text;
                                    }
                                    else if (retVal64 != -1 && retVal64 != 0)
                                    {
                                        TreeNode tnode = new TreeNode(StringResources.driver_upgrade_failed + " " + StringResources.x_sixtyfour_bit, 1, 1);
                                        if (rootnode[queueIndex].TreeView.InvokeRequired)
                                        {
                                            AddToTreeNode del = new AddToTreeNode(this.AddSubChildNode);
                                            rootnode[queueIndex].TreeView.BeginInvoke(del, new object[] { tnode, queueIndex, driverIndex, hostindex });
                                        }
                                        res = res + "\\" + tnode.Text;
                                    }
                                }

                            }
                        }
                    }
                }

                // The host's log text is written in one call after all installs. It is flushed so
                // the text is in the file before CheckThread fires. An exception anywhere above
                // is handled below, which still writes the text gathered so far and raises
                // CheckThread.
                file.WriteLine(res);
                // Flush pushes the buffered text to the underlying stream before any CheckThread
                // handler runs.
                file.Flush();
                logged = true;
                // CheckThread handlers run on this thread, not on the UI thread.
                if (CheckThread != null)
                {
                    CheckThread(this, EventArgs.Empty);
                }
            }
            catch (Exception)
            {
                // When logged is already true, the exception came from a CheckThread handler after
                // logging, so neither the text nor the event is repeated.
                if (!logged)
                {
                    // Write errors here are swallowed so that CheckThread is still raised.
                    try
                    {
                        file.WriteLine(res);
                        file.Flush();
                    }
                    catch (Exception)
                    {
                    }
                    if (CheckThread != null)
                    {
                        CheckThread(this, EventArgs.Empty);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// nc, snc and hn are the queue, driver and host indexes found by the node searches. The
        /// new node is appended under that host node, and the whole tree is expanded so it is
        /// visible. It runs on the TreeView's thread.
        /// </summary>
        private void AddSubChildNode(TreeNode tnode, int nc, int snc, int hn)
        {
            rootnode[nc].Nodes[snc].Nodes[hn].Nodes.Add(tnode);
            rootnode[nc].TreeView.ExpandAll();
        }
    }
}
