/*
 * Lets a discovery wizard step pick an Active Directory container from a tree that loads lazily,
 * one level at a time, on background workers. Expanding a node clears its children, appends a
 * loading marker to its text and starts a BackgroundWorker keyed by the node's directory path.
 * That worker enumerates the entry's children and reports each one that itself has children; the
 * progress handler then adds it as a node with a placeholder child so it shows an expand box.
 * Completion strips the marker and drops the path key, while collapsing cancels any worker for
 * that path and restores the placeholder. GetData writes the selected entry's Path into the
 * discovery parameters.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.DirectoryServices;
using ICSharpCode.Core;

using Fenvevo.Host.Services.HostDiscovery;


namespace Fenvevo.Host.Applications.HostDiscoveryApp.Gui
{
	public class DiscoverySelAdGroupControl : System.Windows.Forms.UserControl, IDiscoveryStep
	{
	    /// <summary>
	    /// Appended to a node's text while its children load and removed by cutting exactly its
	    /// length off the end, so "Users ..." becomes "Users" again.
	    /// </summary>
	    private const string LOADING_MARKER = " ...";

	    private bool adTreeInitialized = false; // whether InitTreeView has succeeded
	    private DiscoveryWizard parentWizard;

        private log4net.ILog logger = log4net.LogManager.GetLogger("fenvevo.log");
        /// <summary>
        /// Maps a directory entry's Path string to the BackgroundWorker loading that entry's
        /// children; LoadNodeAsync starts no second load for a path that is still present, and the
        /// key is removed on completion or collapse.
        /// </summary>
        Hashtable hashBWInsertNodes = new Hashtable();
        /// <summary>
        /// Counts calls to checkNext; only calls after the first rebuild the tree.
        /// </summary>
        int loadNum = 0;
        /// <summary>
        /// Set around the programmatic Expand in the progress handler so tView_BeforeExpand does
        /// not clear the node and start another load while children are being added.
        /// </summary>
        bool lockExpander = false;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TreeView tView;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;




		public DiscoverySelAdGroupControl()
		{
			InitializeComponent();

            // A failing directory load is logged, not thrown, so the control is still created and
            // AdInitialized stays false.
            try
            {
                InitTreeView();
                adTreeInitialized = true;
            }
            catch (Exception e)
            {
                logger.Warn("DiscoverySelAdGroupControl failed to init AD groups... " + e);
                logger.Warn(e.StackTrace);
            }
            // On disposal, running workers are asked to cancel; InsertNodes and the progress
            // handler check CancellationPending and stop adding nodes.
            this.Disposed += new EventHandler(DiscoverySelAdGroupControl_Disposed);

		}

        void DiscoverySelAdGroupControl_Disposed(object sender, EventArgs e)
        {
            try
            {
            if(hashBWInsertNodes != null)
            {
                // CancelAsync only requests a stop; any failure while walking the workers is
                // ignored.
                foreach (BackgroundWorker bw in hashBWInsertNodes.Values)
                {
                    if (bw != null && bw.IsBusy)
                    {
                        bw.CancelAsync();
                    }
                }
            }
            }
            catch
            {
            }
        }

        public DiscoveryWizard ParentWizard
        {
            get { return parentWizard; }
            set { parentWizard = value; }
        }

        public bool AdInitialized
        {
            get { return adTreeInitialized; }
        }

        private void InitTreeView()
        {
            logger.Debug("DiscoverySelAdGroupControl start to load active directory...");

            // The parameterless DirectoryEntry binds to the current domain's default naming
            // context; binding happens when a property is first read, so a missing domain surfaces
            // as an exception from GetEntryProperty, which the caller catches.
            DirectoryEntry root = new DirectoryEntry();
            if (root != null)
            {
                tView.Nodes.Clear();
                tView.BeginUpdate();
                try
                {
                    logger.Debug("DiscoverySelAdGroupControl insert root node...");
                    TreeNode node = tView.Nodes.Add(this.GetEntryProperty(root, "name"));
                    node.Tag = root;
                    logger.Debug("DiscoverySelAdGroupControl insert child nodes...");
                    // Only the root's direct children are queued here; deeper levels load when the
                    // user expands a node.
                    LoadNodeAsync(node);
                }
                finally
                {
                    tView.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread and only enumerates; tree nodes are touched solely in
        /// bwInsertNodes_ProgressChanged, which ReportProgress runs on the UI thread. Cancellation
        /// is checked before enumeration and before each report.
        /// </summary>
        private void InsertNodes(BackgroundWorker bw, TreeNode node)
        {
            // insert one level child only

            try
            {
                if (bw.CancellationPending)
                    return;

                DirectoryEntry parentEntry = (DirectoryEntry)node.Tag;
                if (parentEntry != null && parentEntry.Path != null)
                    logger.Debug("DiscoverySelAdGroupControl start to insert children of " + parentEntry.Path);

                foreach (DirectoryEntry childEntry in parentEntry.Children)
                {
                    // Children without children of their own are skipped, so leaf objects never
                    // appear and every added node gets an expand box.
                    if (this.HasChild(childEntry))
                    {
                        logger.Debug("DiscoverySelAdGroupControl found child " + childEntry.Path);
                        string entryName = this.GetEntryProperty(childEntry, "name");

                        if (bw.CancellationPending)
                            return;

                        // The array is unpacked by position in bwInsertNodes_ProgressChanged:
                        // parent node, display name, child entry.
                        bw.ReportProgress(0, new object[] { node, entryName, childEntry });
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("DiscoverySelAdGroupControl.InsertNodes ", e);
                // bwInsertNodes_DoWork catches this, so the worker still completes normally.
                throw e;
            }
        }

       /// <summary>
       /// Returns true as soon as enumeration yields a first child, so at most one child is read
       /// per entry.
       /// </summary>
       private bool HasChild(DirectoryEntry entry)
        {
            if (entry != null && entry.Path != null)
                logger.Debug("DiscoverySelAdGroupControl.HasChild: " + entry.Path);

            foreach (Object child in entry.Children)
            {
                DirectoryEntry childEntry = (DirectoryEntry)child;
                return true;
            }
            return false;
        }        

        

        /// <summary>
        /// Only the first value of the named property is used.
        /// </summary>
        private string GetEntryProperty(DirectoryEntry entry, string name)
        {
            return entry.Properties[name][0].ToString();
        }

		/// <summary>
		/// The param is not read; Next is enabled only while a node is selected.
		/// </summary>
		public void SetData(DiscoveryParam param)
		{
			this.parentWizard.EnableNextButton(tView.SelectedNode != null);
			tView.Focus();
		}


        // find the node whose fully distinguisghed name is exactly the same as group
        private bool FindMatchedNode(TreeNode node, string group)
        {
            DirectoryEntry de = (DirectoryEntry)(tView.SelectedNode.Tag);
            if (group == de.Path)
            {
                tView.SelectedNode = node;
                return true;
            }
            // Depth-first search through the subtree, stopping at the first match.
            foreach(TreeNode childNode in node.Nodes)
            {
                if (this.FindMatchedNode(childNode, group))
                    return true;
            }
            return false;
        }

   		public bool GetData(DiscoveryParam param)
		{
			// Without a selection a message box is shown and false is returned.
			if(tView.SelectedNode == null)
			{
				System.Windows.Forms.MessageBox.Show(this, ResourceService.GetString("select_ad_msg"), parentWizard.Text,
									MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
            DirectoryEntry de = (DirectoryEntry)(tView.SelectedNode.Tag);
            // The discovery receives the selected entry's full ADSI path string.
            param.SelectedAdGroup = de.Path;
            return true;
		}

		public string GetInstruction1()
        {
			return ResourceService.GetString("ad_instruction_1"); 
		}

		public string GetInstruction2()
		{
			return ResourceService.GetString("ad_instruction_2"); 
		}

		public bool ShowingExcludedHost() // only for IP range control
		{
			return false;
		}

		private void tView_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
            if (this.lockExpander)
                return;

            // Drops the placeholder or previously loaded children so each expand reloads the
            // level; LoadNodeAsync ignores the request if a load for this path is still
            // registered.
            e.Node.Nodes.Clear();
            e.Node.Text +=  LOADING_MARKER;
            this.LoadNodeAsync(e.Node);
		}


		private void tView_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
            // Cancelling the worker and removing its key here lets a later expand start a new load
            // for the same path.
            string nodePath = ((DirectoryEntry)e.Node.Tag).Path;
            if (this.hashBWInsertNodes.ContainsKey(nodePath))
            {
                BackgroundWorker bw = (BackgroundWorker)this.hashBWInsertNodes[nodePath];
                bw.CancelAsync();
                this.hashBWInsertNodes.Remove(nodePath);
            }

            TreeNode node = e.Node;
            if (node != null && node.Text.EndsWith(LOADING_MARKER))
            {
                node.Text = node.Text.Substring(0, node.Text.Length - LOADING_MARKER.Length);
            }

            node.Nodes.Clear();
            // The "dump" placeholder keeps the expand box visible until tView_BeforeExpand clears
            // it.
            node.Nodes.Add(new TreeNode("dump"));
		}

		private void tView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
            this.parentWizard.EnableNextButton(tView.SelectedNode != null);
		}


        private void LoadNodeAsync(TreeNode node)
        {
            BackgroundWorker bw = new BackgroundWorker();
            // The worker is registered under this path before it starts, so expanding the same
            // node again while it loads does nothing.
            string nodePath = ((DirectoryEntry)node.Tag).Path;
            if(this.hashBWInsertNodes.ContainsKey(nodePath))
                return;
            this.hashBWInsertNodes.Add(nodePath, bw);

            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;
            bw.ProgressChanged += new ProgressChangedEventHandler(this.bwInsertNodes_ProgressChanged);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwInsertNodes_RunWorkerCompleted);
            bw.DoWork += new DoWorkEventHandler(this.bwInsertNodes_DoWork);
            bw.RunWorkerAsync(node);
        }

        private void bwInsertNodes_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = (BackgroundWorker)sender;
            if (bw.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            TreeNode node = (TreeNode)e.Argument;
            try
            {
                this.InsertNodes(bw, node);
            }
            catch (Exception)
            {
                // InsertNodes has logged the failure; the load still completes so the marker and
                // path key of the node are cleared.
            }
            // Checked again after enumeration: a cancelled load ends as Cancelled, so the
            // completed handler leaves the node and the map to the collapse handler, which has
            // already reset them.
            if (bw.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            e.Result = node;
        }

        private void bwInsertNodes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                return;

            try
            {
                TreeNode node = (TreeNode)e.Result;
                if(node != null && node.Text.EndsWith(LOADING_MARKER))
                {
                    node.Text = node.Text.Substring(0, node.Text.Length - LOADING_MARKER.Length);
                }
                // Removal happens only while this worker is still in the map, so a newer worker
                // registered for the same path after a collapse is not dropped.
                if (this.hashBWInsertNodes.ContainsValue((BackgroundWorker)sender))
                {
                    this.hashBWInsertNodes.Remove(((DirectoryEntry)node.Tag).Path);
                }
            }
            catch
            {
            }
        }

        private void bwInsertNodes_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Progress queued before a cancel can still arrive and is dropped here.
                if (((BackgroundWorker)sender).CancellationPending)
                    return;

                TreeNode node = (TreeNode)((object[])e.UserState)[0];
                string entryName = (string)((object[])e.UserState)[1];
                DirectoryEntry childEntry = (DirectoryEntry)((object[])e.UserState)[2];

                logger.Debug("DiscoverySelAdGroupControl.bwInsertNodes_ProgressChanged() insert child: " + entryName);
                TreeNode childNode = node.Nodes.Add(entryName);
                childNode.Tag = childEntry;
                // Each new child gets its own placeholder so it can be expanded and loaded in
                // turn.
                childNode.Nodes.Add(new TreeNode("dump"));
                this.lockExpander = true;
                // Expand shows the children as they arrive; lockExpander keeps tView_BeforeExpand
                // from clearing them and starting another load.
                node.Expand();
                this.lockExpander = false;
            }
            catch
            {}
        }

        public void checkNext()
        {
            // The first call only updates the Next button because the constructor already loaded
            // the tree; each later call rebuilds it from the domain root, which clears the nodes
            // and thus the current selection before the button state is set.
            if (loadNum > 0)
            {
                try
                {
                    InitTreeView();
                    adTreeInitialized = true;
                }
                catch (Exception e)
                {
                    logger.Warn("DiscoverySelAdGroupControl failed to init AD groups... " + e);
                    logger.Warn(e.StackTrace);
                }
                this.Disposed += new EventHandler(DiscoverySelAdGroupControl_Disposed);
            }
            loadNum++;
            this.parentWizard.EnableNextButton(tView.SelectedNode != null);
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; running workers are cancelled from the
			// Disposed event handler.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fenvevo.Host.Applications.HostDiscoveryApp.Gui.DiscoverySelAdGroupControl));
            this.label1 = new System.Windows.Forms.Label();
            this.tView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tView
            // 
            resources.ApplyResources(this.tView, "tView");
            this.tView.Name = "tView";
            this.tView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tView.Nodes")))});
            this.tView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tView_BeforeExpand);
            this.tView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.tView_BeforeCollapse);
            this.tView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tView_AfterSelect);
            // 
            // DiscoverySelAdGroupControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tView);
            this.Controls.Add(this.label1);
            this.Name = "DiscoverySelAdGroupControl";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
