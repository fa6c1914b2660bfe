/*
 * Queues creation of the counter report settings table and its key for workspaces from version 1.0
 * or 1.1; every other version queues nothing, and the XML step is empty.
 */
using Fenvevo.Core.Workspace.Migration;

namespace Fenvevo.Account.Data.WorkspaceMigration
{
    internal class MigrateCounterReportData : IWSModuleMigration
    {
        #region IWSModuleMigration Members

        public void PrepareMigrationSQL(UpdateDatabase migrateDatabase, string oldVersion)
        {
            switch (oldVersion)
            {
                case "1.0":
                case "1.1":
                    // AUTOMATIC_RESET is NOT NULL with a default of 0, so inserts that omit it
                    // still succeed. TIME is quoted because it is an SQL keyword.
                    migrateDatabase.PrepareSQL(@"CREATE TABLE ACC_REPORT_SETTINGS (
    REPORT_ID        VARCHAR(64) NOT NULL,
    REPORT_NAME      VARCHAR(128),
    LAST_REPORT      TIMESTAMP,
    REPORT_MODE      INTEGER,
    MONTH_DAY        INTEGER,
    WEEK_DAY         INTEGER,
    ""TIME""           TIMESTAMP,
    EMAIL_ADDRESSES  VARCHAR(512),
    FILE_FORMAT      INTEGER,
    EMAIL_SUBJECT    VARCHAR(128),
    AUTOMATIC_RESET  INTEGER DEFAULT 0 NOT NULL )");

                    // Reports are keyed by REPORT_ID alone, so each report id may hold only one
                    // settings row.
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_REPORT_SETTINGS ADD CONSTRAINT PK_ACC_REPORT_SETTINGS PRIMARY KEY (REPORT_ID); ");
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
    }
}
