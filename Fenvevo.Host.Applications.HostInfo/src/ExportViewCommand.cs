/*
 * Menu command that saves the current view to a file chosen in a save dialog, as XML or CSV,
 * through the HostInfoManager's export helper. It then reports success or failure in a message
 * box.
 */
using System;
using System.Windows.Forms;
using ICSharpCode.Core;
using Fenvevo.Core.Services.Configuration;
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.HostInfo{
	/// <summary>
	/// Description of ExportViewCommand.
	/// </summary>
	public class ExportViewCommand : AbstractKMMenuCommand {
		public override void Run() {
			using(SaveFileDialog dlg = new SaveFileDialog()){
				dlg.Title = ResourceService.GetString("title_export_view");
				dlg.Filter = ResourceService.GetString("xml_file_filter") + "|*.xml|" + ResourceService.GetString("csv_file_filter") + "|*.csv";
				dlg.FilterIndex = 0;
				dlg.RestoreDirectory = true;
				if(dlg.ShowDialog() == DialogResult.OK){
					try {
						// The format follows the filter the user picked, not the extension typed.
						// The index is one-based, so 1 is XML and 2 is CSV.
						switch(dlg.FilterIndex){
							case 1:
								HostInfoManager.Instance.ExportHost.ExportViewXml(dlg.FileName);
								break;
							case 2:
								HostInfoManager.Instance.ExportHost.ExportViewCsv(dlg.FileName);
								break;
						}
						
						MessageBox.Show(ResourceService.GetString("export_success"), Configuration.ProductLabel, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					} catch(Exception){
						MessageBox.Show(ResourceService.GetString("export_error") + " The process cannot access the file '" + dlg.FileName + "' because it is being used by another process.", Configuration.ProductLabel);
					}
				}
			}
		}
	}
}
