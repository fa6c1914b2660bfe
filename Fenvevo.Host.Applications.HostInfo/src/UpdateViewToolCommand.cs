/*
 * Toolbar command that asks the workbench to update its quick view.
 */
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.HostInfo{
	/// <summary>
	/// Description of UpdateViewToolCommand.
	/// </summary>
	public class UpdateViewToolCommand : AbstractKMToolCommand {
		public override void Run() {
			WorkbenchForm.Instance.UpdateQuickView();
		}
	}
}
