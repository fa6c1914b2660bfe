/*
 * Queues creation of the notification settings table only for workspaces from version 1.0 or 1.1;
 * every other version queues nothing, and the XML step is empty.
 */
using Fenvevo.Core.Workspace.Migration;

namespace Fenvevo.Account.Data.WorkspaceMigration
{
    internal class MigrateAccountNotifData : IWSModuleMigration
    {
        #region IWSModuleMigration Members

        public void PrepareMigrationSQL(UpdateDatabase migrateDatabase, string oldVersion)
        {
            switch (oldVersion)
            {
                case "1.0":
                case "1.1":
                    // Only CREATE TABLE is queued here, with no key constraint, so rows are not
                    // checked for uniqueness by device.
                    migrateDatabase.PrepareSQL(@"CREATE TABLE ACC_NOTIF_SETTINGS (
                 DEVICE_ID varchar(64) NOT NULL,
                TYPE integer,
                EMAIL_1 varchar(64),
                EMAIL_2 varchar(64),
                EMAIL_3 varchar(64),
                MONITORED_STATUS integer )");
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
