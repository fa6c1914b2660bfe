/*
 * Calls RemoveFromView on the active view only when it is a host view. If the view is null or of
 * another type, the as-cast gives null and nothing happens.
 */
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.HostInfo{
	/// <summary>
	/// Description of RemoveHostFromViewCommand.
	/// </summary>
	public class RemoveHostFromViewCommand : AbstractKMMenuCommand {
		public override void Run() {
			HostManagerView hostManagerView = WorkbenchForm.Instance.ActiveManagerView as HostManagerView;
            if(hostManagerView != null) {
            	hostManagerView.RemoveFromView();
            }
		}
	}
}
