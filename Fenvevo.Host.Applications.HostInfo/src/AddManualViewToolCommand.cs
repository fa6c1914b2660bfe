/*
 * Toolbar command that asks the workbench to add a quick view, passing 2 where the dynamic-view
 * command passes 1.
 */
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.HostInfo{
	/// <summary>
	/// Description of AddManualViewToolCommand.
	/// </summary>
	public class AddManualViewToolCommand : AbstractKMToolCommand {
		public override void Run() {
			WorkbenchForm.Instance.AddQuickView(2);
		}
	}
}
