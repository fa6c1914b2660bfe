/*
 * Toolbar command that opens the workbench's help file at a fixed topic page, with a new,
 * never-shown Form as the help owner.
 */
using System.Windows.Forms;
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.HostInfo{
	/// <summary>
	/// Description of HelpToolCommand.
	/// </summary>
	public class HelpToolCommand : AbstractKMToolCommand {
		public override void Run() {
			Form frmOwner = new Form();
			
			Help.ShowHelp(frmOwner, WorkbenchForm.Instance.HelpFilePath, HelpNavigator.Topic, "76270.html");
		}
	}
}
