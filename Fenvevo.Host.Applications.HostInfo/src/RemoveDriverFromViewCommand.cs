/*
 * Calls RemoveFromView on the active view only when it is a driver view. If the view is null or of
 * another type, the as-cast gives null and nothing happens.
 */
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.HostInfo{
	/// <summary>
	/// Description of RemoveDriverFromViewCommand.
	/// </summary>
	public class RemoveDriverFromViewCommand : AbstractKMMenuCommand {
		public override void Run() {
			DriverManagerView driverManagerView = WorkbenchForm.Instance.ActiveManagerView as DriverManagerView;
            if(driverManagerView != null) {
            	driverManagerView.RemoveFromView();
            }
		}
	}
}
