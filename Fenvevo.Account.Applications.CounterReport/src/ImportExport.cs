using System;
using System.IO;
using System.Data;

using ICSharpCode.Core;
using log4net;
using Fenvevo.Core.Workspace;
using Fenvevo.Account.Applications.CounterReport.Data;

namespace Fenvevo.Account.Applications.CounterReport
{
    class ImportExport : IWSImportExport
    {
        private static readonly ILog logger = LogManager.GetLogger("fenvevo.log");

        /// <summary>
        /// Version written on export. An import carrying any other version string is skipped with a
        /// warning, so changing this value without adding a matching case leaves files exported
        /// under the old value unimportable.
        /// </summary>
        const string CURRENT_COUNTER_REPORT_VERSION = "1.0.0.0";
        const string COUNTER_REPORTFILE_NAME = "CounterReport.xml";

        public ICSharpCode.Core.Properties GetExportData(string exportDir)
        {
            string dataFileName = Path.Combine(exportDir, COUNTER_REPORTFILE_NAME);
            ICSharpCode.Core.Properties wsData;

            // Holding the lock keeps other lock holders from changing the data set while it is
            // serialized.
            lock (ReportMemoryDB.datasetLock)
            {
                ReportMemoryDB.ReportDataSet.WriteXml(dataFileName, XmlWriteMode.WriteSchema);
            }
            wsData = new ICSharpCode.Core.Properties();
            wsData.Set<String>("Description", "Counter Report");
            wsData.Set<String>("AddInDataVersion", CURRENT_COUNTER_REPORT_VERSION);
            // AddInData holds only the file name, not a path; import joins it with its own import
            // directory.
            wsData.Set<String>("AddInData", COUNTER_REPORTFILE_NAME);
            return wsData;
        }

        public void ProcessImportData(ICSharpCode.Core.Properties wsData, string importDir)
        {            
            // Falls back to CounterReport.xml when the properties have no AddInData entry.
            string dataFileName = Path.Combine(importDir, wsData.Get<string>("AddInData", COUNTER_REPORTFILE_NAME));
            string version = wsData["AddInDataVersion"];
            // With no version entry, nothing is read, a warning is logged and no exception reaches
            // the caller.
            if (version == null)
            {
                logger.WarnFormat("CounterReport.ImportExport.ProcessImportData: Counter report importing skipped due to missing data version number. Data file name: {0}", dataFileName);
                return;
            }
            try
            {                
                switch (version)
                {
                    case CURRENT_COUNTER_REPORT_VERSION:
                        ImportCurrentVersion(dataFileName);
                        break;
                    default:
                        logger.WarnFormat("CounterReport.ImportExport.ProcessImportData: Unsupported counter report version number: {0}. Data importing skipped.", version);
                        break;
                }
            }
            catch (Exception e)
            {
                // Logs, then rethrows, so the caller still sees the failure.
                logger.Error("CounterReport.ImportExport.ProcessImportData: Exception catch:", e);                                        
                throw e;
            }            
        }

        private void ImportCurrentVersion(string counterReportXml)
        {
            try
            {
                lock(ReportMemoryDB.datasetLock)
                {
                    DateTime start;
                    TimeSpan t;
                    start = DateTime.Now;
                    // IgnoreSchema skips the schema written on export and reads rows into the
                    // tables the data set already defines; data that matches none of them is
                    // dropped.
                    ReportMemoryDB.ReportDataSet.ReadXml(counterReportXml, XmlReadMode.IgnoreSchema);                    
                    // HasChanges is true when the read added or changed rows, and only then is the
                    // database written.
                    if (ReportMemoryDB.ReportDataSet.HasChanges())
                    {
                        ReportMemoryDB.InsertUpdateToDB();
                        t = DateTime.Now.Subtract(start);
                        // The count logged is every row in ACC_REPORT_SETTINGS after the merge,
                        // including rows that were there before.
                        logger.DebugFormat("CounterReport.ImportExport.ImportCurrentVersion:\n {0} reports (ACC_DEVICE) imported.\n Time used: {1} ms.",
                                            ReportMemoryDB.ReportDataSet.Tables["ACC_REPORT_SETTINGS"].Rows.Count, t.TotalMilliseconds);
                    }
                    else
                    {
                        t = DateTime.Now.Subtract(start);
                        logger.DebugFormat("CounterReport.ImportExport.ImportCurrentVersion: No data imported. Time used: {0} ms.", t.TotalMilliseconds);
                    }                    
                }
            }
            catch (Exception e)
            {
                
                logger.Error("CounterReport.ImportExport.ImportCurrentVersion: Exception catch:", e);
                throw e;
            }
        }
    }
}
