// Stand-in for the workbench's workspace manager (Fenvevo.Core.Workspace.WorkspaceManager): opens the
// workspace folder and its database (held attached while it is open); a new workspace's database is created
// and each plug-in's migration builds its tables in it.
using System;
using System.ComponentModel;
using System.IO;
using Fenvevo.Core.Services.DbController;
using Fenvevo.Core.Workspace.ExtensionPoints;
using FirebirdSql.Data.FirebirdClient;

namespace Fenvevo.Core.Workspace
{
    public class WorkspaceManager
    {
        /// <summary>
        /// Version a new workspace is migrated from: the oldest one the plug-ins' migrations name, whose
        /// database holds none of their tables, so each migration creates all of them.
        /// </summary>
        public const string NewWorkspaceVersion = "1.0";

        private static readonly WorkspaceManager instance = new WorkspaceManager();

        public static WorkspaceManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Opens the workspace in the folder. Where its database does not exist yet, the folder and the
        /// database are created and each migration runs from NewWorkspaceVersion; if one fails, the new
        /// database is dropped again and the error is thrown. Returns true for a new workspace.
        /// </summary>
        public bool OpenWorkspace(string directory, IWSMigration[] migrations)
        {
            Directory.CreateDirectory(directory);
            Services.Configuration.Configuration.WorkspaceDirectory = Path.GetFullPath(directory);

            FbDbController controller = (FbDbController)DbControllerFactory.GetDbController();
            if (File.Exists(controller.DatabasePath))
            {
                controller.HoldAttachment();
                return false;
            }

            FbConnection.CreateDatabase(controller.ConnectionString, 16384, true, false);
            try
            {
                BackgroundWorker progress = new BackgroundWorker();
                progress.WorkerReportsProgress = true;
                int share = 100 / Math.Max(1, migrations.Length);
                for (int i = 0; i < migrations.Length; i++)
                {
                    migrations[i].MigrateWSData(NewWorkspaceVersion, progress, i * share, (i + 1) * share);
                }
            }
            catch
            {
                FbConnection.DropDatabase(controller.ConnectionString);
                throw;
            }
            controller.HoldAttachment();
            return true;
        }
    }
}
