// Stand-in for ICSharpCode.Core.MenuService: menu items built from the MenuItem codons of an add-in
// tree path. Codon properties: id, label (string resource name), icon (image resource name),
// class (an ICommand run on click), type="Separator"; child codons form a sub-menu.
namespace ICSharpCode.Core
{
    using System;
    using System.Windows.Forms;

    public static class MenuService
    {
        public static void AddItemsToMenu(ToolStripItemCollection collection, object owner, string addInTreePath)
        {
            collection.AddRange(CreateItems(owner, AddInTree.GetTreeNode(addInTreePath), addInTreePath));
        }

        /// <summary>A context menu of the MenuItem codons at the path; their conditions are tested each time it opens.</summary>
        public static object CreateContextMenu(object owner, string addInTreePath)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            AddItemsToMenu(menu.Items, owner, addInTreePath);
            menu.Opening += delegate { UpdateStatus(menu.Items); };
            return menu;
        }

        private static ToolStripItem[] CreateItems(object owner, AddInTreeNode node, string path)
        {
            ToolStripItem[] items = new ToolStripItem[node.Codons.Count];
            for (int i = 0; i < items.Length; i++)
            {
                Codon codon = node.Codons[i];
                // Only type Separator is told apart here, so every other codon becomes a plain
                // command item. ICSharpCode.Core's MenuService also builds CheckBox, Menu and
                // Builder items from this property.
                if (codon.Properties["type"] == "Separator")
                {
                    items[i] = new ToolStripSeparator();
                    continue;
                }
                MenuCommand item = new MenuCommand(owner, codon);
                AddInTreeNode subMenu = node.GetChild(codon.Id);
                if (subMenu != null)
                {
                    item.DropDownItems.AddRange(CreateItems(owner, subMenu, path + "/" + codon.Id));
                    item.DropDownOpening += delegate { UpdateStatus(item.DropDownItems); };
                }
                item.UpdateStatus();
                items[i] = item;
            }
            return items;
        }

        internal static void UpdateStatus(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                MenuCommand menuCommand = item as MenuCommand;
                if (menuCommand != null)
                    menuCommand.UpdateStatus();
            }
        }

        private sealed class MenuCommand : ToolStripMenuItem
        {
            private readonly object owner;
            private readonly Codon codon;

            public MenuCommand(object owner, Codon codon)
            {
                this.owner = owner;
                this.codon = codon;
                // The label is looked up directly as a string resource name in this stub.
                // ICSharpCode.Core passes the label through StringParser.Parse, so ${res:...} tags
                // and plain text both work there.
                Text = ResourceService.GetString(codon.Properties["label"]);
                if (codon.Properties["icon"] != null)
                    Image = ResourceService.GetBitmap(codon.Properties["icon"]);
            }

            public void UpdateStatus()
            {
                ConditionFailedAction action = Condition.GetFailedAction(codon.Conditions, owner);
                Visible = action != ConditionFailedAction.Exclude;
                Enabled = action == ConditionFailedAction.Nothing;
            }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                if (codon.Properties["class"] != null)
                    ((ICommand)codon.BuildItem(owner)).Run();
            }
        }
    }
}
