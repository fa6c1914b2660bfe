using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.Core;
using Fenvevo.Core.Services.Configuration;
using Fenvevo.Core.Workbench;

namespace Fenvevo.Host.Applications.HostInfo {
	/// <summary>
	/// Description of ExportHostsCommand.
	/// </summary>
	public class ExportHostsCommand : AbstractKMMenuCommand {
		/// <summary>
		/// The export runs on a separate thread, so the UI stays responsive while the file is
		/// written.
		/// </summary>
		public override void Run() {
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = ResourceService.GetString("title_export_hosts");
			dlg.Filter = ResourceService.GetString("xml_file_filter") + "|*.xml|" + ResourceService.GetString("csv_file_filter") + "|*.csv";
			dlg.FilterIndex = 0;
			dlg.RestoreDirectory = true;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// The thread is started only after the dialog returns OK; the chosen file name is
				// read inside the lambda.
				Thread thread = new Thread ( () => AcyncExport(dlg.FileName) );
                thread.Start();
            }
		}
				
		/// <summary>
		/// Picks the format from the file extension, compared upper-cased so ".csv" and ".CSV"
		/// match. Any other extension exports nothing and is reported as an error.
		/// Message boxes are shown from this worker thread.
		/// </summary>
		private void AcyncExport(string fileName) {
			try {
				switch(Path.GetExtension(fileName).ToUpper()){
						case ".CSV":
						HostInfoManager.Instance.ExportHost.StartExportHostsCsv(fileName);
						break;
					case ".XML":
						HostInfoManager.Instance.ExportHost.StartExportHosts(fileName);
						break;
					default:
						throw new NotSupportedException(Path.GetExtension(fileName));
				}
				
				MessageBox.Show(ResourceService.GetString("export_success"), Configuration.ProductLabel, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			} catch(Exception ex) {
				MessageBox.Show(ResourceService.GetString("export_error") + Environment.NewLine + ex.Message, Configuration.ProductLabel);
			}
		}
	}
}
