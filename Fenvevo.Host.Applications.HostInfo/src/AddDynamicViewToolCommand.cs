/*
 * Toolbar command that asks the workbench to add a quick view, passing 1 where the manual-view
 * command passes 2.
 */
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.HostInfo{
	/// <summary>
	/// Description of AddDynamicViewToolCommand.
	/// </summary>
	public class AddDynamicViewToolCommand : AbstractKMToolCommand {
		public override void Run() {
			WorkbenchForm.Instance.AddQuickView(1);
		}
	}
}
