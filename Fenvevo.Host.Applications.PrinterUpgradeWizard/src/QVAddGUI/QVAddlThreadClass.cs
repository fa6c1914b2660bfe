/*
 * Installs the additional drivers of one host on a pool thread and reports each result both in the
 * shared log and in the progress tree. PrinterAddl calls driverInstallation for every driver
 * parameter of the host picked by hostpropertyindex and builds a log line from the result. It then
 * posts a status leaf under each matching queue > driver > host node through the tree's
 * BeginInvoke, and writes the line under a lock on the shared writer. A failure for one driver is
 * swallowed so the next driver still runs, and the finally block raises CheckThread once per call
 * so the owning form can count finished hosts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.QVAddGUI
{
    /// <summary>
    /// Thread helper for progress bar and treeview to update installation status for each thread
    /// </summary>
    internal class QVAddlThreadClass
    {
        /// <summary>
        /// Image indexes for the status leaf: 0 on success, 1 on failure or busy.
        /// </summary>
        private const int imagestate_success = 0;
        private const int imagestate_fail = 1;

        int hostpropertyindex = 0;
        PrinterUpgradeParam parameters;
        /// <summary>
        /// Root node collection of the tree, one node per queue, shared with the UI thread and
        /// every other work item.
        /// </summary>
        TreeNodeCollection rootnode;
        /// <summary>
        /// Writer shared with the other work items; each write is done under lock(file).
        /// </summary>
        StreamWriter file;
        /// <summary>
        /// Each instance, and so each host's work item, creates its own controller.
        /// </summary>
        PrinterUpgradeController puc = new PrinterUpgradeController();

        public QVAddlThreadClass(int host_properytyindex, PrinterUpgradeParam param, TreeNodeCollection _rootnode, ProgressBar upgrade_progressbar, StreamWriter _file)
        {
            hostpropertyindex = host_properytyindex;
            parameters = param;
            rootnode = _rootnode;
            file = _file;
        }

        private EventHandler checkThreadHandler;
        private EventHandler disableBackBtnHandler;
        /// <summary>
        /// Lock-free add: Combine on a snapshot, then CompareExchange publishes the result only if
        /// the field still holds that snapshot, retrying otherwise so concurrent subscribers are
        /// not lost.
        /// </summary>
        public event EventHandler CheckThread
        {
            add
            {

                EventHandler prev;
                EventHandler curr = checkThreadHandler;
                do
                {
                    prev = curr;
                    EventHandler next = (EventHandler)Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref checkThreadHandler, next, prev);
                } while (curr != prev);
            }
            // Same retry loop, using Delegate.Remove.
            remove
            {
                EventHandler prev;
                EventHandler curr = checkThreadHandler;
                do
                {
                    prev = curr;
                    EventHandler next = (EventHandler)Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref checkThreadHandler, next, prev);
                } while (curr != prev);
            }
        }
        /// <summary>
        /// Same lock-free accessor pattern as CheckThread, applied to disableBackBtnHandler.
        /// </summary>
        public event EventHandler DisableBackBtn
        {
            add
            {
                EventHandler prev;
                EventHandler curr = disableBackBtnHandler;
                do
                {
                    prev = curr;
                    EventHandler next = (EventHandler)Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref disableBackBtnHandler, next, prev);
                } while (curr != prev);
            }
            remove
            {
                EventHandler prev;
                EventHandler curr = disableBackBtnHandler;
                do
                {
                    prev = curr;
                    EventHandler next = (EventHandler)Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref disableBackBtnHandler, next, prev);
                } while (curr != prev);
            }
        }
        /// <summary>
        /// Gets the QueueName node
        /// </summary>
        private int GetQueueNode(string QueueName)
        {
            // Returns the index of the queue node whose text equals QueueName, or -1.
            try
            {
                for (int i = 0; i < rootnode.Count; i++)
                {
                    if (rootnode[i].Text.CompareTo(QueueName) == 0)
                        return i;
                }
            }
            catch (Exception ex)
            { 
            
            }
            return -1;
        }

        /// <summary>
        /// Gets the DriverName node
        /// </summary>
        private int GetDriverNode(string DriverName, int index)
        {
            // Returns the index of the driver node under queue node index, or -1; an exception
            // such as a bad index is swallowed and also gives -1.
            try
            {
                for (int i = 0; i < rootnode[index].Nodes.Count; i++)
                {
                    if (rootnode[index].Nodes[i].Text.CompareTo(DriverName) == 0)
                    {
                        return i;
                    }

                }
            }
            catch (Exception ex)
            { 
            
            }
            return -1;
        }
       /// <summary>
        /// Gets the host node
       /// </summary>
        private int GetHostNode(string HostName, int index,int driverIndex)
        {
            // No try here: an out-of-range index throws to the caller, where the per-driver catch
            // in PrinterAddl ends that driver's processing.
            for (int i = 0; i < rootnode[index].Nodes[driverIndex].Nodes.Count; i++)
            {
                if (rootnode[index].Nodes[driverIndex].Nodes[i].Text.CompareTo(HostName) == 0)
                {
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Signature for marshalling AddChildNode to the UI thread: queue, driver and host indexes,
        /// the leaf text, and its two image indexes.
        /// </summary>
        delegate void AddToTreeNode(int x, int y, int j, string text, int img, int def_img);

        /// <summary>
        /// Install printer addl. driver
        /// </summary>
        public object PrinterAddl(object state)
        {
            try
            {
                // The drivers of this host are installed one after another on this work item.
                for (int i = 0; i < parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam.Count; i++)
                {
                    try
                    {
                    int x = -1;
                    int y = -1;
                    string val = "";
                    // Bit_Type picks the first argument of driverInstallation and the bit label in
                    // the log; only one of x or y is set, and the other stays -1.
                    if (parameters.HostPropertyList[hostpropertyindex].Bit_Type)
                    {
                        x = puc.driverInstallation(true, parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[i].DriverName, parameters.HostPropertyList[hostpropertyindex].HostName, parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[i].Inf_Filepath, false);
                        // Log line shape: a tab, then host, bit label, driver name and status text
                        // joined by backslashes.
                        val = "\t" + parameters.HostPropertyList[hostpropertyindex].HostName + "\\" + StringResources.x_thirtytwo_bit  + "\\" + parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[i].DriverName;
                        // 0 is logged as installed, 9999 as busy, and anything else as failed.
                        if (x == 0)
                        {

                            val = val + "\\" + StringResources.installed_addl_driver;

                        }
                        else if (x == 9999)
                        {
                            val = val + "\\" + LocalizeManager.GetLocalized("busystatus");
                        }
                        else
                        {
                            val = val + "\\" + StringResources.failed_addl_driver;

                        }
                    }
                    else
                    {
                        y = puc.driverInstallation(false, parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[i].DriverName, parameters.HostPropertyList[hostpropertyindex].HostName, parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[i].Inf_Filepath, false);
                        val = "\t" + parameters.HostPropertyList[hostpropertyindex].HostName + "\\" + StringResources.x_sixtyfour_bit + "\\" + parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[i].DriverName;
                        if (y == 0)
                        {
                            val = val + "\\" + StringResources.installed_addl_driver;

                        }
                        else if (y == 9999)
                        {
                            val = val + "\\" + LocalizeManager.GetLocalized("busystatus");
                        }
                        else
                        {
                            val = val + "\\" + StringResources.failed_addl_driver;

                        }
                    }
                    // Every queue node is scanned because one driver can sit under several queues;
                    // each queue holding a node for this driver and host gets its own status leaf.
                    for (int queue = 0; queue < rootnode.Count; queue++)
                    {
                        int driver = this.GetDriverNode(parameters.HostPropertyList[hostpropertyindex].Printer_DriverParam[i].DriverName, queue);
                        if (driver != -1)
                        {
                            int host = this.GetHostNode(parameters.HostPropertyList[hostpropertyindex].HostName, queue, driver);
                            if (host != -1)
                            {
                                // Because the unused result stays -1, testing x or y covers both
                                // bit types. For example, with Bit_Type false and y = 0, x is -1
                                // and the success branch is taken.
                                if (x == 0 || y == 0)
                                {
                                    rootnode[queue].TreeView.BeginInvoke(new AddToTreeNode(this.AddChildNode), queue, driver, host, StringResources.installed_addl_driver, imagestate_success, imagestate_success);
                                }
                                else if (x == 9999 || y == 9999)
                                {
                                    rootnode[queue].TreeView.BeginInvoke(new AddToTreeNode(this.AddChildNode), queue, driver, host, LocalizeManager.GetLocalized("busystatus"), imagestate_fail, imagestate_fail);
                                }
                                else
                                {
                                    rootnode[queue].TreeView.BeginInvoke(new AddToTreeNode(this.AddChildNode), queue, driver, host, StringResources.failed_addl_driver, imagestate_fail, imagestate_fail);
                                }
                                

                            }
                        }
                    }
                    // Locking on the writer itself keeps lines from parallel hosts from
                    // interleaving; Flush pushes each line to the temp file right away.
                    lock (file)
                    {
                        file.WriteLine(val);
                        file.Flush();
                    }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception ex)
            { 
                
            }
            finally
            {
                // Raised in finally so the form's completion count gets one call per PrinterAddl
                // run even when installation throws.
                if (checkThreadHandler != null)
                    checkThreadHandler(this, EventArgs.Empty);
            }
            return null;
        }
        /// <summary>
        /// Runs on the UI thread via BeginInvoke: x, y and j pick the queue, driver and host nodes,
        /// the status leaf goes under the host node, and the whole tree is expanded.
        /// </summary>
        private void AddChildNode(int x, int y, int j, string text, int img, int def_img)
        {
            TreeNode newnode = new System.Windows.Forms.TreeNode(text, img, def_img);
            rootnode[x].Nodes[y].Nodes[j].Nodes.Add(newnode);
            rootnode[x].TreeView.ExpandAll();
        }
    }
}
