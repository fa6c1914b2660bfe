// Stand-in for the workbench's grid control (Fenvevo.Core.Common.Gui.ExtDataGridView): the list views of the
// plug-ins use it as a DataGridView.
namespace Fenvevo.Core.Common.Gui
{
    public class ExtDataGridView : System.Windows.Forms.DataGridView
    {
    }
}
