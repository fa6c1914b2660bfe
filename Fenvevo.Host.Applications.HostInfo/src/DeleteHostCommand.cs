/*
 * Menu command that asks for confirmation and deletes the hosts currently selected through the
 * shared HostInfoManager only when the answer is Yes.
 */
using System.Windows.Forms;
using ICSharpCode.Core;
using System.Globalization;
using Fenvevo.Core.Services.Configuration;
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.HostInfo {
	/// <summary>
	/// Description of DeleteHostCommand.
	/// </summary>
	public class DeleteHostCommand : AbstractKMMenuCommand {
		public override void Run() {
			// Right-to-left UI cultures get the same Yes/No prompt with right alignment and RTL
			// reading added. In both branches Yes is the default button, and any other answer
			// leaves the hosts untouched.
			if(CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft){
				if(MessageBox.Show(ResourceService.GetString("confirm_delete_host"), Configuration.ProductLabel, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading) == DialogResult.Yes){
					HostInfoManager.Instance.DeleteSelectedHosts();
				}
			} else {
				if(MessageBox.Show(ResourceService.GetString("confirm_delete_host"), Configuration.ProductLabel, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes){
					HostInfoManager.Instance.DeleteSelectedHosts();
				}
			}
		}
	}
}
