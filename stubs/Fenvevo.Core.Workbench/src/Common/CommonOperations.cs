// Stand-in for the workbench's GUI helpers (Fenvevo.Core.Common.Gui.CommonOperations): a plug-in's
// toolbar gets its first enabled item selected when the keyboard focus enters it.
namespace Fenvevo.Core.Common.Gui
{
    using System.Windows.Forms;

    public static class CommonOperations
    {
        public static void RegisterToolStripForHighlightingOnEnter(ToolStrip toolStrip)
        {
            toolStrip.Enter += delegate
            {
                foreach (ToolStripItem item in toolStrip.Items)
                {
                    if (item.Enabled && item.Visible && item.CanSelect)
                    {
                        item.Select();
                        break;
                    }
                }
            };
        }
    }
}
