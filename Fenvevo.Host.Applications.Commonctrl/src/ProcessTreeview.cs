using System.Windows.Forms;

namespace Fenvevo.Host.Applications.Commonctrl
{
    /// <summary>
    /// The result tree of the upgrade process windows: one node per host with its result nodes,
    /// drawn with the window's status images (0 done, 1 error, 2 host/driver).
    /// </summary>
    public class ProcessTreeview : TreeView
    {
        public ProcessTreeview(ImageList imageList)
        {
            ImageList = imageList;
            LineColor = System.Drawing.SystemColors.GrayText;
        }
    }
}
