/*
 * Menu command that forwards to the host, driver or queue refresh command according to the active
 * view's type, checked in that order. Any other view, or none, does nothing.
 */
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.HostInfo{
	/// <summary>
	/// Description of RefreshHdqCommand.
	/// </summary>
	public class RefreshHdqCommand : AbstractKMMenuCommand {
		public override void Run() {
			if (WorkbenchForm.Instance.ActiveManagerView is HostManagerView) {
				new RefreshHostCommand().Run();
			} else if (WorkbenchForm.Instance.ActiveManagerView is DriverManagerView) {
				new RefreshDriverCommand().Run();
			} else if (WorkbenchForm.Instance.ActiveManagerView is QueueManagerView) {
				new RefreshQueueCommand().Run();
			}
		}
	}
}
