/*
 * Gives each test a fresh workspace folder name that Open hands to WorkspaceManager.Instance along
 * with the given migrations. The helpers then query the database that DbControllerFactory connects
 * to. Scalar, Execute and Names each open their own connection and share Command for positional
 * parameter binding. Tables and Columns read Firebird's RDB$ system tables, and Dispose deletes
 * the folder if it exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using Fenvevo.Core.Services.DbController;
using Fenvevo.Core.Workspace;
using Fenvevo.Core.Workspace.ExtensionPoints;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenvevoServices.Tests
{
    /// <summary>A workspace folder of its own for each test, with its Firebird database; deleted afterwards.</summary>
    public abstract class WorkspaceTest : IDisposable
    {
        /// <summary>
        /// The folder is not created in the constructor; Dispose deletes it only if it exists.
        /// Because this field hides System.IO.Directory, the class writes that type's full name.
        /// </summary>
        protected readonly string Directory;

        protected WorkspaceTest()
        {
            // FIREBIRD_LOCK defaults to /tmp/firebird-lock when it is unset, and the folder it
            // names is created in either case.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("FIREBIRD_LOCK")))
            {
                Environment.SetEnvironmentVariable("FIREBIRD_LOCK", "/tmp/firebird-lock");
            }
            System.IO.Directory.CreateDirectory(Environment.GetEnvironmentVariable("FIREBIRD_LOCK"));
            Directory = Path.Combine(Path.GetTempPath(), "fenvevo-ws-" + Guid.NewGuid().ToString("N"));
        }

        public void Dispose()
        {
            if (System.IO.Directory.Exists(Directory))
            {
                System.IO.Directory.Delete(Directory, true);
            }
        }

        /// <summary>Opens the workspace with these migrations; without any, an empty database stands for an older workspace.</summary>
        protected bool Open(params IWSMigration[] migrations)
        {
            // Returns whatever OpenWorkspace reports for this test's folder.
            return WorkspaceManager.Instance.OpenWorkspace(Directory, migrations);
        }

        /// <summary>Runs the migration from oldVersion over 0 to 100 and returns the progress it reported.</summary>
        protected static List<int> Migrate(IWSMigration migration, string oldVersion)
        {
            List<int> progress = new List<int>();
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            // Each ReportProgress call from the migration appends its percentage. The worker is
            // never started, so MigrateWSData runs on the calling thread.
            worker.ProgressChanged += delegate(object sender, ProgressChangedEventArgs e) { progress.Add(e.ProgressPercentage); };
            migration.MigrateWSData(oldVersion, worker, 0, 100);
            return progress;
        }

        protected static object Scalar(string sql, params object[] values)
        {
            using (DbConnection connection = DbControllerFactory.GetDbController().CreateConnection())
            {
                connection.Open();
                using (DbCommand command = Command(connection, sql, values))
                {
                    return command.ExecuteScalar();
                }
            }
        }

        /// <summary>Runs each statement in its own transaction; "?" marks take the values in order.</summary>
        protected static void Execute(string sql, params object[] values)
        {
            using (DbConnection connection = DbControllerFactory.GetDbController().CreateConnection())
            {
                connection.Open();
                using (DbCommand command = Command(connection, sql, values))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Parameters get no names, so they bind by position to the "?" marks: the first value to
        /// the first mark, and so on.
        /// </summary>
        private static DbCommand Command(DbConnection connection, string sql, object[] values)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            foreach (object value in values)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.Value = value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        protected static int Count(string table)
        {
            // The table name is concatenated into the SQL, so callers pass fixed names.
            return Convert.ToInt32(Scalar("select count(*) from " + table));
        }

        protected static List<string> Tables()
        {
            // RDB$SYSTEM_FLAG = 0 keeps user tables only, and trim removes the blank padding
            // stored in these name columns.
            return Names("select trim(RDB$RELATION_NAME) from RDB$RELATIONS where RDB$SYSTEM_FLAG = 0 order by 1");
        }

        protected static List<string> Columns(string table)
        {
            // The name must match as stored. Ordering by RDB$FIELD_POSITION returns the columns in
            // the table's own order.
            return Names("select trim(RDB$FIELD_NAME) from RDB$RELATION_FIELDS where RDB$RELATION_NAME = ? order by RDB$FIELD_POSITION", table);
        }

        private static List<string> Names(string sql, params object[] values)
        {
            List<string> names = new List<string>();
            using (DbConnection connection = DbControllerFactory.GetDbController().CreateConnection())
            {
                connection.Open();
                using (DbCommand command = Command(connection, sql, values))
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Only the first column of each row is read.
                        names.Add(reader.GetString(0));
                    }
                }
            }
            return names;
        }
    }
}
