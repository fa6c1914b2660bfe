// Stand-in for the workbench's database migration helper (Fenvevo.Core.Workspace.Migration): SQL statements
// are queued with PrepareSQL and run on the workspace database in one transaction by RunSQL.
using System.Collections.Generic;
using System.Data.Common;
using Fenvevo.Core.Services.DbController;

namespace Fenvevo.Core.Workspace.Migration
{
    /// <summary>One module's migration steps, queued into the shared UpdateDatabase.</summary>
    public interface IWSModuleMigration
    {
        void PrepareMigrationSQL(UpdateDatabase updateDatabase, string oldVersion);

        void MigrateXmlData(string oldVersion);
    }

    public class UpdateDatabase
    {
        private readonly List<string> preparedSQL = new List<string>();

        /// <summary>Queues a statement for the next RunSQL().</summary>
        public void PrepareSQL(string sql)
        {
            preparedSQL.Add(sql);
        }

        /// <summary>Runs the queued statements in the order they were prepared, then empties the queue.</summary>
        public void RunSQL()
        {
            RunSQL(preparedSQL.ToArray());
            preparedSQL.Clear();
        }

        /// <summary>Runs the statements in order; all of them are committed, or none when one fails.</summary>
        public void RunSQL(string[] sqls)
        {
            using (DbConnection connection = DbControllerFactory.GetDbController().CreateConnection())
            {
                connection.Open();
                using (DbTransaction transaction = connection.BeginTransaction())
                {
                    foreach (string sql in sqls)
                    {
                        using (DbCommand command = connection.CreateCommand())
                        {
                            command.Transaction = transaction;
                            command.CommandText = sql;
                            command.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                }
            }
        }
    }
}
