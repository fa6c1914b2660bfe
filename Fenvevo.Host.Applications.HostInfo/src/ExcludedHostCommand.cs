/*
 * Menu command that shows the excluded-hosts dialog modally and disposes it when it closes; its
 * result is not used.
 */
using Fenvevo.Core.Workbench;
using Fenvevo.Host.Applications.HostInfo.Gui;

namespace Fenvevo.Host.Applications.HostInfo{
	/// <summary>
	/// Description of ExcludedHostCommand.
	/// </summary>
	public class ExcludedHostCommand : AbstractKMMenuCommand	{
		public override void Run() {
			using(ExcludedHostsDialog dlg = new ExcludedHostsDialog()){
				dlg.ShowDialog();
			}
		}
	}
}
