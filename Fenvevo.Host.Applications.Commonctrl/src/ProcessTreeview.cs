using System.Windows.Forms;

namespace Fenvevo.Host.Applications.Commonctrl
{
    /// <summary>
    /// The result tree of the upgrade process windows: one node per host with its result nodes,
    /// drawn with the window's status images (0 done, 1 error, 2 host/driver), also where a window sets
    /// TreeViewDrawMode.OwnerDrawAll.
    /// </summary>
    public class ProcessTreeview : TreeView
    {
        public ProcessTreeview(ImageList imageList)
        {
            ImageList = imageList;
            LineColor = System.Drawing.SystemColors.GrayText;
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawNode(e);
        }
    }
}
