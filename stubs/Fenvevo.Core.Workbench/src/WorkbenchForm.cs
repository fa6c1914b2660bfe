// Stand-in for the workbench window (Fenvevo.Core.Workbench.WorkbenchForm): one window with the main
// menu and toolbar of the add-in files, the manager views they name, the
// active view's content, a status bar with the version text, and F1 help. The quick views of the open
// workspace are kept in QuickViews.xml in the workspace folder.
namespace Fenvevo.Core.Workbench
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using Fenvevo.Core.Services.Messaging;
    using Fenvevo.Versioning;
    using ICSharpCode.Core;

    public class WorkbenchForm : Form
    {
        private const string MainMenuPath = "/Fenvevo/Workbench/MainMenu";
        private const string ToolbarPath = "/Fenvevo/Workbench/Toolbar";
        private const string ManagerViewsPath = "/Fenvevo/Workbench/ManagerViews";

        private readonly MenuStrip menuStrip = new MenuStrip();
        private readonly ToolStrip toolStrip = new ToolStrip();
        private readonly TreeView viewTree = new TreeView();
        private readonly Panel contentPanel = new Panel();
        private readonly StatusStrip statusStrip = new StatusStrip();
        private readonly ToolStripStatusLabel statusMessage = new ToolStripStatusLabel();

        public static WorkbenchForm Instance { get; private set; }

        /// <summary>Global events fired when a quick view is added or deleted; the event's "Id" is the quick view's id.</summary>
        public const string EVENT_QUICK_VIEW_ADDED = "EVENT_WORKBENCH_QUICK_VIEW_ADDED";
        public const string EVENT_QUICK_VIEW_DELETED = "EVENT_WORKBENCH_QUICK_VIEW_DELETED";

        /// <summary>F1 in the workbench: a view that subscribes shows its own help topic, else the help file opens.</summary>
        public event EventHandler F1Pressed;

        private bool quickViewChanged;

        /// <summary>The views' contents shown so far; they are disposed with the window.</summary>
        private readonly System.Collections.Generic.List<Control> shownContents = new System.Collections.Generic.List<Control>();

        public WorkbenchForm(string title)
        {
            Instance = this;
            Text = title;
            ApplicationName = title;
            Width = 900;
            Height = 600;

            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.FixedPanel = FixedPanel.Panel1;
            viewTree.Dock = DockStyle.Fill;
            viewTree.HideSelection = false;
            viewTree.AfterSelect += viewTree_AfterSelect;
            split.Panel1.Controls.Add(viewTree);
            contentPanel.Dock = DockStyle.Fill;
            split.Panel2.Controls.Add(contentPanel);

            MenuService.AddItemsToMenu(menuStrip.Items, this, MainMenuPath);
            toolStrip.Items.AddRange(ToolbarService.CreateToolStripItems(this, AddInTree.GetTreeNode(ToolbarPath)));
            ToolStripStatusLabel versionLabel = new ToolStripStatusLabel(VersionProvider.AssemblyInformationalVersion);
            statusStrip.Items.Add(versionLabel);
            statusStrip.Items.Add(statusMessage);

            Controls.Add(split);
            Controls.Add(toolStrip);
            Controls.Add(menuStrip);
            Controls.Add(statusStrip);
            MainMenuStrip = menuStrip;
            split.SplitterDistance = 200;

            foreach (Codon codon in AddInTree.GetTreeNode(ManagerViewsPath).Codons)
            {
                IManagerView view = (IManagerView)codon.BuildItem(this);
                view.ViewId = codon.Id;
                view.ViewName = ResourceService.GetString(codon.Properties["label"]);
                viewTree.Nodes.Add(view.ViewName).Tag = view;
            }
            LoadQuickViews();
            if (viewTree.Nodes.Count > 0)
                viewTree.SelectedNode = viewTree.Nodes[0];
        }

        private static string QuickViewsFile
        {
            get
            {
                string workspace = Fenvevo.Core.Services.Configuration.Configuration.WorkspaceDirectory;
                return workspace == null ? null : Path.Combine(workspace, "QuickViews.xml");
            }
        }

        /// <summary>The workspace's quick views, each under the view with its "view" id.</summary>
        private void LoadQuickViews()
        {
            if (QuickViewsFile == null || !File.Exists(QuickViewsFile))
                return;
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(QuickViewsFile);
            foreach (XmlElement element in document.DocumentElement.SelectNodes("QuickView"))
            {
                foreach (TreeNode viewNode in viewTree.Nodes)
                {
                    IManagerView view = (IManagerView)viewNode.Tag;
                    if (view.ViewId == element.GetAttribute("view"))
                        viewNode.Nodes.Add(element.GetAttribute("name")).Tag = new QuickView(element.GetAttribute("name"), Properties.ReadXml(element), view);
                }
            }
        }

        private void SaveQuickViews()
        {
            if (QuickViewsFile == null)
                return;
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(QuickViewsFile, settings))
            {
                writer.WriteStartElement("QuickViews");
                foreach (TreeNode viewNode in viewTree.Nodes)
                {
                    foreach (TreeNode node in viewNode.Nodes)
                    {
                        QuickView quickView = (QuickView)node.Tag;
                        writer.WriteStartElement("QuickView");
                        writer.WriteAttributeString("view", quickView.ManagerView.ViewId);
                        writer.WriteAttributeString("name", quickView.ViewName);
                        quickView.Properties.WriteXml(writer);
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>The view shown now; null before one is selected.</summary>
        public IManagerView ActiveManagerView { get; private set; }

        /// <summary>The active view's content once the view has made it; null while the view is being selected.</summary>
        public Control ActiveContent { get; private set; }

        public IManagerView SelectedManagerView
        {
            get { return ActiveManagerView; }
        }

        /// <summary>The quick view selected under the active view; null when the view itself is selected.</summary>
        public QuickView SelectedQuickView
        {
            get { return viewTree.SelectedNode == null ? null : viewTree.SelectedNode.Tag as QuickView; }
        }

        public string ApplicationName { get; private set; }

        /// <summary>The innermost control that has the focus.</summary>
        public Control FocusControl
        {
            get
            {
                Control control = ActiveControl;
                while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
                    control = ((ContainerControl)control).ActiveControl;
                return control;
            }
        }

        /// <summary>Adds a quick view of the type (1 dynamic, 2 manual) under the active view, from what it shows, and selects it.</summary>
        public void AddQuickView(int nQVType)
        {
            DefaultManagerView view = ActiveManagerView as DefaultManagerView;
            Properties properties = view == null ? null : view.AddQuickView(nQVType);
            if (properties == null)
                return;
            TreeNode viewNode = viewTree.SelectedNode.Parent ?? viewTree.SelectedNode;
            if (!properties.Contains("Id"))
                properties.Set("Id", Guid.NewGuid().ToString());
            QuickView quickView = new QuickView(view.ViewName + " " + (viewNode.Nodes.Count + 1), properties, view);
            TreeNode node = viewNode.Nodes.Add(quickView.ViewName);
            node.Tag = quickView;
            viewTree.SelectedNode = node;
            SaveQuickViews();
            FireQuickViewEvent(EVENT_QUICK_VIEW_ADDED, quickView);
        }

        /// <summary>Deletes the selected quick view, if the view agrees.</summary>
        public void DeleteQuickView()
        {
            QuickView quickView = SelectedQuickView;
            DefaultManagerView view = ActiveManagerView as DefaultManagerView;
            if (quickView == null || view == null || !view.DeleteQuickView(quickView.Properties))
                return;
            viewTree.SelectedNode.Remove();
            SaveQuickViews();
            FireQuickViewEvent(EVENT_QUICK_VIEW_DELETED, quickView);
        }

        private static void FireQuickViewEvent(string eventType, QuickView quickView)
        {
            GlobalEventArgs e = new GlobalEventArgs(eventType);
            e["Id"] = quickView.Id;
            EventManagerFactory.GetEventManager().FireEvent(eventType, quickView, e);
        }

        /// <summary>The quick view with the id; null when there is none.</summary>
        public QuickView FindQvById(string id)
        {
            foreach (TreeNode viewNode in viewTree.Nodes)
            {
                foreach (TreeNode node in viewNode.Nodes)
                {
                    QuickView quickView = node.Tag as QuickView;
                    if (quickView != null && quickView.Id == id)
                        return quickView;
                }
            }
            return null;
        }

        /// <summary>Marks the selected quick view as changed since it was stored (its columns, order or sort).</summary>
        public void SetQuickViewChanged(bool changed)
        {
            quickViewChanged = changed && SelectedQuickView != null;
        }

        public bool IsSelQuickViewChanged()
        {
            return quickViewChanged;
        }

        /// <summary>Shows the text in the status bar.</summary>
        public void WriteStatusMessage(string message)
        {
            statusMessage.Text = message;
        }

        /// <summary>Stores what the active view shows now in the selected quick view.</summary>
        public void UpdateQuickView()
        {
            QuickView quickView = SelectedQuickView;
            DefaultManagerView view = ActiveManagerView as DefaultManagerView;
            if (quickView == null || view == null)
                return;
            Properties properties = view.UpdateQuickView(quickView.ViewType);
            if (properties != null)
            {
                properties.Set("Id", quickView.Id);
                viewTree.SelectedNode.Tag = new QuickView(quickView.ViewName, properties, view);
                quickViewChanged = false;
                SaveQuickViews();
            }
        }

        /// <summary>The workbench's help file, in Help beside the program.</summary>
        public string HelpFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", "Fenvevo.chm"); }
        }

        public void ShowHelp()
        {
            Help.ShowHelp(this, HelpFilePath);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Quick views are also changed by their views in place (items added or removed).
            SaveQuickViews();
            // On this thread, not later by the finalizer (Mono lays a tool strip out again when its text box goes).
            foreach (Control content in shownContents)
                content.Dispose();
            base.OnFormClosed(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1)
            {
                if (F1Pressed != null)
                    F1Pressed(ActiveManagerView, EventArgs.Empty);
                else
                    ShowHelp();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void viewTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            QuickView quickView = e.Node.Tag as QuickView;
            IManagerView view = quickView != null ? quickView.ManagerView : (IManagerView)e.Node.Tag;
            ActiveManagerView = view;
            ActiveContent = null;
            quickViewChanged = false;
            view.Select(quickView != null ? quickView.Properties : null);
            contentPanel.Controls.Clear();
            Control content = view.ContentView;
            ActiveContent = content;
            if (content != null)
            {
                content.Dock = DockStyle.Fill;
                contentPanel.Controls.Add(content);
                if (!shownContents.Contains(content))
                    shownContents.Add(content);
            }
            ToolbarService.UpdateToolbar(toolStrip);
        }
    }
}
