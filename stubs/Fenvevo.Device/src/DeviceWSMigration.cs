// Stand-in for the device plug-in's workspace migration: a workspace without the device table gets
// DEV_DEVICE_INFO (the table account management's ACC_VIEW joins).
using System.ComponentModel;
using Fenvevo.Core.Workspace.ExtensionPoints;
using Fenvevo.Device.Data.DeviceInfoData;

namespace Fenvevo.Device.Data.DeviceInfoData
{
    public class DeviceWSMigration : IWSMigration
    {
        public string FeatureName { get; set; }

        public void MigrateWSData(string oldVersion, BackgroundWorker bgwImport, int nStartProgress, int nEndProgress)
        {
            int tables = 0;
            DeviceInfoMemoryDB.Execute("SELECT COUNT(*) FROM RDB$RELATIONS WHERE RDB$RELATION_NAME = ?", command => tables = System.Convert.ToInt32(command.ExecuteScalar()), "DEV_DEVICE_INFO");
            if (tables == 0)
            {
                DeviceInfoMemoryDB.Execute(DeviceInfoMemoryDB.CreateTableSQL, command => command.ExecuteNonQuery());
            }
            bgwImport.ReportProgress(nEndProgress);
        }
    }
}
