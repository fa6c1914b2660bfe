// Stand-in for ICSharpCode.Core.ToolbarService: toolbar buttons built from the ToolbarItem codons of
// an add-in tree node (id, label = tooltip string name, icon = image name, class = ICommand,
// type="Separator"), enabled or hidden by their conditions.
namespace ICSharpCode.Core
{
    using System;
    using System.Windows.Forms;

    public static class ToolbarService
    {
        public static ToolStripItem[] CreateToolStripItems(object owner, AddInTreeNode treeNode)
        {
            ToolStripItem[] items = new ToolStripItem[treeNode.Codons.Count];
            for (int i = 0; i < items.Length; i++)
            {
                Codon codon = treeNode.Codons[i];
                if (codon.Properties["type"] == "Separator")
                    items[i] = new ToolStripSeparator();
                else
                    items[i] = new ToolbarCommand(owner, codon);
            }
            return items;
        }

        /// <summary>Tests the conditions of every button again.</summary>
        public static void UpdateToolbar(ToolStrip toolStrip)
        {
            foreach (ToolStripItem item in toolStrip.Items)
            {
                ToolbarCommand command = item as ToolbarCommand;
                if (command != null)
                    command.UpdateStatus();
            }
        }

        private sealed class ToolbarCommand : ToolStripButton
        {
            private readonly object owner;
            private readonly Codon codon;

            public ToolbarCommand(object owner, Codon codon)
            {
                this.owner = owner;
                this.codon = codon;
                // In this stub the label gives the tooltip of an icon button. ICSharpCode.Core's
                // ToolbarService reads the tooltip from its own tooltip property and parses label
                // and tooltip with StringParser.Parse, instead of looking them up as resource
                // names.
                string text = ResourceService.GetString(codon.Properties["label"]);
                if (codon.Properties["icon"] != null)
                {
                    Image = ResourceService.GetBitmap(codon.Properties["icon"]);
                    DisplayStyle = ToolStripItemDisplayStyle.Image;
                    ToolTipText = text;
                }
                else
                {
                    Text = text;
                }
                UpdateStatus();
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
                ((ICommand)codon.BuildItem(owner)).Run();
            }
        }
    }
}
