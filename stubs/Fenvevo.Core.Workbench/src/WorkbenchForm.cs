// Stand-in for the workbench window (Fenvevo.Core.Workbench.WorkbenchForm): one window with the main
// menu and toolbar of the add-in files, the manager views they name, the
// active view's content, a status bar with the version text, and F1 help.
namespace Fenvevo.Core.Workbench
{
    using System;
    using System.IO;
    using System.Windows.Forms;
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

        public static WorkbenchForm Instance { get; private set; }

        public WorkbenchForm(string title)
        {
            Instance = this;
            Text = title;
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
            if (viewTree.Nodes.Count > 0)
                viewTree.SelectedNode = viewTree.Nodes[0];
        }

        /// <summary>The view shown now; null before one is selected.</summary>
        public IManagerView ActiveManagerView { get; private set; }

        /// <summary>The workbench's help file, in Help beside the program.</summary>
        public string HelpFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", "Fenvevo.chm"); }
        }

        public void ShowHelp()
        {
            Help.ShowHelp(this, HelpFilePath);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1)
            {
                ShowHelp();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void viewTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            IManagerView view = (IManagerView)e.Node.Tag;
            ActiveManagerView = view;
            view.Select(null);
            contentPanel.Controls.Clear();
            Control content = view.ContentView;
            if (content != null)
            {
                content.Dock = DockStyle.Fill;
                contentPanel.Controls.Add(content);
            }
            ToolbarService.UpdateToolbar(toolStrip);
        }
    }
}
