/*
 * Menu command that shows the domain admin login dialog modally and disposes it when it closes;
 * the dialog result is not used here.
 */
using Fenvevo.Core.Workbench;
using Fenvevo.Host.Applications.HostInfo.Gui;

namespace Fenvevo.Host.Applications.HostInfo{
	/// <summary>
	/// Description of DomainAdminCommand.
	/// </summary>
	public class DomainAdminCommand : AbstractKMMenuCommand	{
		public override void Run() {
			using(DomainAdminLoginDialog dlg = new DomainAdminLoginDialog()){
				dlg.ShowDialog();
			}
		}
	}
}
