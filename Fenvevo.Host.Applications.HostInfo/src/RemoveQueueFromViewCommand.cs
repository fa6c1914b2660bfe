/*
 * Calls RemoveFromView on the active view only when it is a queue view. If the view is null or of
 * another type, the as-cast gives null and nothing happens.
 */
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.HostInfo{
	/// <summary>
	/// Description of RemoveQueueFromViewCommand.
	/// </summary>
	public class RemoveQueueFromViewCommand : AbstractKMMenuCommand {
		public override void Run() {
			QueueManagerView queueManagerView = WorkbenchForm.Instance.ActiveManagerView as QueueManagerView;
            if(queueManagerView != null) {
            	queueManagerView.RemoveFromView();
            }
		}
	}
}
