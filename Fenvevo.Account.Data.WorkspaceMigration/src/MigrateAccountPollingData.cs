/*
 * Queues creation of the polling schedule table and its key for workspaces from version 1.0 or
 * 1.1; every other version queues nothing, and there is no XML work.
 */
using Fenvevo.Core.Workspace.Migration;

namespace Fenvevo.Account.Data.WorkspaceMigration
{
    internal class MigrateAccountPollingData : IWSModuleMigration
    {
        #region IWSModuleMigration Members

        public void PrepareMigrationSQL(UpdateDatabase migrateDatabase, string oldVersion)
        {
            switch (oldVersion)
            {
                case "1.0":
                case "1.1":
                    migrateDatabase.PrepareSQL(createSQL);
                    // The two-column key lets a device hold several schedules, one per
                    // SCHEDULE_INDEX. It must be queued after the CREATE TABLE above.
                    migrateDatabase.PrepareSQL(createPKSQL);
                    break;
                default:
                    return;
            }
            
        }

        public void MigrateXmlData(string oldVersion)
        {
            //// Nothing to do
        }


        #endregion

        #region sqls

        /// <summary>
        /// TIME is written as a quoted identifier because TIME is an SQL type keyword; the doubled
        /// quotes in the verbatim string produce "TIME" in the SQL.
        /// </summary>
        private const string createSQL = @"CREATE TABLE ACC_POLLING_ENTRY (
    DEVICE_ID       VARCHAR(64) NOT NULL,
    SCHEDULE_INDEX  INTEGER NOT NULL,
    ENABLE          INTEGER,
    MODE            INTEGER,
    MONTH_DAY       INTEGER,
    WEEK_DAY        INTEGER,
    ""TIME""          TIMESTAMP,
    WARNING_LEVEL   INTEGER )";

        /// <summary>
        /// Unlike the other account keys, this constraint name ends in _PK instead of starting with
        /// PK_.
        /// </summary>
        private const string createPKSQL = "ALTER TABLE ACC_POLLING_ENTRY ADD CONSTRAINT ACC_POLLING_ENTRY_PK PRIMARY KEY (DEVICE_ID, SCHEDULE_INDEX)";
        #endregion

    }
}
