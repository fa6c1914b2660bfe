/*
 * Queues the SQL that brings the account tables and the ACC_VIEW view up to the current schema,
 * chosen by the old workspace version string. Workspaces from 1.0 or 1.1 get every table created
 * along with its keys, then the columns that were added later. Workspaces from 1.2 to 1.7 get only
 * the columns they lack, and the view is rebuilt so that it exposes them. Statements are queued in
 * dependency order: a table before its key, a referenced key before the foreign key, and new
 * columns before the view that selects them. The XML step does nothing.
 */
using Fenvevo.Core.Workspace.Migration;

namespace Fenvevo.Account.Data.WorkspaceMigration
{
    internal class MigrateAccountInfoData : IWSModuleMigration
    {
        #region IWSModuleMigration Members

        public void PrepareMigrationSQL(UpdateDatabase migrateDatabase, string oldVersion)
        {
            // The version is matched as an exact string, so values such as "1.10" or "1.5.0" fall
            // through to default and queue nothing.
            switch (oldVersion)
            {
                case "1.0":
                case "1.1":
                    // Each table is queued just before its primary key, because ALTER TABLE needs
                    // the table to exist once the batch runs.
                    migrateDatabase.PrepareSQL(createAcc_CounterSQL);
                    migrateDatabase.PrepareSQL(createAcc_CounterPKSQL);
                    migrateDatabase.PrepareSQL(createAcc_DeviceSQL);
                    migrateDatabase.PrepareSQL(createAcc_DevicePKSQL);
                    migrateDatabase.PrepareSQL(createAcc_RestrictionsSQL);
                    migrateDatabase.PrepareSQL(createAcc_RestrictionsPKSQL);
                    migrateDatabase.PrepareSQL(createAcc_MediaSQL);
                    migrateDatabase.PrepareSQL(createAcc_MediaPKSQL);
                    migrateDatabase.PrepareSQL(createAcc_MediaListSQL);
                    migrateDatabase.PrepareSQL(createAcc_MediaListPKSQL);
                    // The foreign key is queued after ACC_DEVICE and its primary key, because a
                    // foreign key must reference an existing key.
                    migrateDatabase.PrepareSQL(createAcc_MediaListFKSQL);
                    // The CREATE TABLE texts lack MANAGEMENT_TYPE and the six fullcolor level
                    // columns, so they are added here. Freshly created tables then end with the
                    // same columns as upgraded ones.
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_DEVICE ADD MANAGEMENT_TYPE VARCHAR(64);");
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD COPY_FULLCOLOR_LEVEL1 DECIMAL(16,0);");
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD COPY_FULLCOLOR_LEVEL2 DECIMAL(16,0);");
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD COPY_FULLCOLOR_LEVEL3 DECIMAL(16,0);");
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD PRINT_FULLCOLOR_LEVEL1 DECIMAL(16,0);");
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD PRINT_FULLCOLOR_LEVEL2 DECIMAL(16,0);");
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD PRINT_FULLCOLOR_LEVEL3 DECIMAL(16,0);");
                    // ACC_VIEW is not created here: it joins the device plug-in's DEV_DEVICE_INFO,
                    // which a workspace new from this version does not hold yet.
                    break;
                // 1.2 to 1.4 already have the tables; they gain MANAGEMENT_TYPE plus the six
                // fullcolor level counters.
                case "1.2":
                case "1.3":
                case "1.4":
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_DEVICE ADD MANAGEMENT_TYPE VARCHAR(64);");
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD COPY_FULLCOLOR_LEVEL1 DECIMAL(16,0);");
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD COPY_FULLCOLOR_LEVEL2 DECIMAL(16,0);");
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD COPY_FULLCOLOR_LEVEL3 DECIMAL(16,0);");
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD PRINT_FULLCOLOR_LEVEL1 DECIMAL(16,0);");
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD PRINT_FULLCOLOR_LEVEL2 DECIMAL(16,0);");
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD PRINT_FULLCOLOR_LEVEL3 DECIMAL(16,0);");
                    // The view is dropped and recreated because CREATE VIEW does not replace an
                    // existing view, and the old view would not expose the new level columns.
                    migrateDatabase.PrepareSQL(dropAccView);
                    // The view is queued after the ALTERs because it selects the new level columns
                    // from ACC_COUNTERS, and those columns must exist before it is created.
                    migrateDatabase.PrepareSQL(CreateAcc_View());
                    break;
                // These versions already have MANAGEMENT_TYPE, so only the six fullcolor level
                // counters are added before the view is rebuilt.
                case "1.5":
                case "1.6":
                case "1.7":
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD COPY_FULLCOLOR_LEVEL1 DECIMAL(16,0);");
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD COPY_FULLCOLOR_LEVEL2 DECIMAL(16,0);");
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD COPY_FULLCOLOR_LEVEL3 DECIMAL(16,0);");

                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD PRINT_FULLCOLOR_LEVEL1 DECIMAL(16,0);");
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD PRINT_FULLCOLOR_LEVEL2 DECIMAL(16,0);");
                    migrateDatabase.PrepareSQL(@"ALTER TABLE ACC_COUNTERS ADD PRINT_FULLCOLOR_LEVEL3 DECIMAL(16,0);");

                    migrateDatabase.PrepareSQL(dropAccView);
                    migrateDatabase.PrepareSQL(CreateAcc_View());
                    break;
                default:
                    // Any other version queues nothing.
                    return;
            }
            
        }

        /// <summary>
        /// Because this is empty, the third phase of the module-wide migration does only progress
        /// reporting for this migrator.
        /// </summary>
        public void MigrateXmlData(string oldVersion)
        {
            //// Nothing to do            
        }

        #endregion

        #region Create tables, constraint
        /// <summary>
        /// The table holds one row per account per device. The fullcolor level columns are not
        /// listed here; they are added later by the ALTERs in the same version case.
        /// </summary>
        private const string createAcc_CounterSQL = @"CREATE TABLE ACC_COUNTERS (
    DEVICE_ID               VARCHAR(64) NOT NULL,
    ACCOUNT_ID              VARCHAR(16) NOT NULL,
    ACCOUNT_STATUS          VARCHAR(32),
    ACCOUNT_STATUS_INT      DECIMAL(16,0),
    ACCOUNT_NAME            VARCHAR(32),
    ACCOUNT_SUBNAME         VARCHAR(64),
    PRINT_TOTAL             DECIMAL(16,0),
    PRINT_FULLCOLOR         DECIMAL(16,0),
    PRINT_SINGLECOLOR       DECIMAL(16,0),
    PRINT_MONOCOLOR         DECIMAL(16,0),
    COPY_TOTAL              DECIMAL(16,0),
    COPY_FULLCOLOR          DECIMAL(16,0),
    COPY_SINGLECOLOR        DECIMAL(16,0),
    COPY_MONOCOLOR          DECIMAL(16,0),
    FAX_RECEIVE             DECIMAL(16,0),
    SCAN_TOTAL              DECIMAL(16,0),
    SCAN_COPY               DECIMAL(16,0),
    SCAN_FAX                DECIMAL(16,0),
    SCAN_OTHER              DECIMAL(16,0),
    FAX_TRANSMISSION_PAGES  DECIMAL(16,0),
    FAX_TRANSMISSION_TIME   DECIMAL(16,0),
    DUPLEX_1_SIDED          DECIMAL(16,0),
    DUPLEX_2_SIDED          DECIMAL(16,0),
    COMBINE_NONE            DECIMAL(16,0),
    COMBINE_2_IN_1          DECIMAL(16,0),
    COMBINE_4_IN_1          DECIMAL(16,0),
    PS_1                    DECIMAL(16,0),
    PS_2                    DECIMAL(16,0),
    PS_3                    DECIMAL(16,0),
    PS_4                    DECIMAL(16,0),
    PS_5                    DECIMAL(16,0),
    PS_OTHER                DECIMAL(16,0),
    UPDATED                 TIMESTAMP )";

        /// <summary>
        /// A composite key on device and account allows many accounts per device but only one
        /// counter row for each pair.
        /// </summary>
        private const string createAcc_CounterPKSQL = "ALTER TABLE ACC_COUNTERS ADD CONSTRAINT PK_ACC_COUNTERS PRIMARY KEY (DEVICE_ID, ACCOUNT_ID); ";

        /// <summary>
        /// One row per device; MANAGEMENT_TYPE is added later by an ALTER in the version switch.
        /// </summary>
        private const string createAcc_DeviceSQL = @"CREATE TABLE ACC_DEVICE (
    DEVICE_ID           VARCHAR(64) NOT NULL,
    MANAGE              INTEGER NOT NULL,
    NUMBER_ACCOUNTS     VARCHAR(64),
    LIMIT_COUNTER_UNIT  VARCHAR(64),
    LIMITCOUNTER_MAX    VARCHAR(64),
    ACCOUNT_MODE_MAIN   VARCHAR(64),
    ACCOUNT_MODE        VARCHAR(64),
    ERROR_REPORT        VARCHAR(64),
    LIMIT_REPORT        VARCHAR(64),
    JOB_ERROR           VARCHAR(64),
    JOB_LIMMIT          VARCHAR(64),
    PRINT_PERMITTION    VARCHAR(64),
    COPY_COUNTER        VARCHAR(64) )";

        /// <summary>
        /// This key is the target of the ACC_MEDIA_LIST foreign key, so it must be queued before
        /// that constraint.
        /// </summary>
        private const string createAcc_DevicePKSQL = "ALTER TABLE ACC_DEVICE ADD CONSTRAINT PK_ACC_DEVICE PRIMARY KEY (DEVICE_ID)";

        private const string createAcc_MediaSQL = @"CREATE TABLE ACC_MEDIA (
    DEVICE_ID   VARCHAR(64) NOT NULL,
    MEDIA_ID    VARCHAR(32) NOT NULL,
    PAPER_SIZE  VARCHAR(64),
    MEDIA_TYPE  VARCHAR(64) )";

        /// <summary>
        /// One row for each media id on each device.
        /// </summary>
        private const string createAcc_MediaPKSQL = "ALTER TABLE ACC_MEDIA ADD CONSTRAINT PK_ACC_MEDIA PRIMARY KEY (DEVICE_ID, MEDIA_ID)";

        private const string createAcc_MediaListSQL = @"CREATE TABLE ACC_MEDIA_LIST (
   DEVICE_ID   VARCHAR(64) NOT NULL,
   MEDIA_TYPE  INTEGER NOT NULL,
   MEDIA_NAME  VARCHAR(64) NOT NULL )";

        /// <summary>
        /// The key spans all three columns, so the same device may list the same name under
        /// different MEDIA_TYPE values but not twice under one.
        /// </summary>
        private const string createAcc_MediaListPKSQL = "ALTER TABLE ACC_MEDIA_LIST ADD CONSTRAINT PK_ACC_MEDIA_LIST PRIMARY KEY (DEVICE_ID, MEDIA_TYPE, MEDIA_NAME)";

        /// <summary>
        /// ON DELETE CASCADE removes a device's media list rows when its ACC_DEVICE row is deleted.
        /// </summary>
        private const string createAcc_MediaListFKSQL = "ALTER TABLE ACC_MEDIA_LIST ADD CONSTRAINT FK_ACC_MEDIA_LIST FOREIGN KEY (DEVICE_ID) REFERENCES ACC_DEVICE (DEVICE_ID) ON DELETE CASCADE";

        /// <summary>
        /// The restriction limits are stored as VARCHAR rather than numbers, and rows share the
        /// counters' device and account key, which the view uses to join them.
        /// </summary>
        private const string createAcc_RestrictionsSQL = @"CREATE TABLE ACC_RESTRICTIONS (
    DEVICE_ID                VARCHAR(64) NOT NULL,
    ACCOUNT_ID               VARCHAR(16) NOT NULL,
    PRINT_TOTAL_R            VARCHAR(64),
    PRINT_FULLCOLOR_R        VARCHAR(64),
    PRINT_SINGLECOLOR_R      VARCHAR(64),
    COPY_TOTAL_R             VARCHAR(64),
    COPY_FULLCOLOR_R         VARCHAR(64),
    COPY_SINGLECOLOR_R       VARCHAR(64),
    SCAN_TOTAL_R             VARCHAR(64),
    SCAN_OTHER_R             VARCHAR(64),
    FAX_TRANSMISSION_R       VARCHAR(64),
    FAX_TRANSMISSION_PORT_R  VARCHAR(64),
    TOTAL_COUNTER            VARCHAR(64) )";

        /// <summary>
        /// This key matches the ACC_COUNTERS key, so each counter row can match at most one
        /// restriction row in the view.
        /// </summary>
        private const string createAcc_RestrictionsPKSQL = "ALTER TABLE ACC_RESTRICTIONS ADD CONSTRAINT PK_ACC_RESTRICTIONS PRIMARY KEY (DEVICE_ID, ACCOUNT_ID)";

        /// <summary>
        /// This is queued only on the 1.2 to 1.7 paths, which expect ACC_VIEW to exist already.
        /// </summary>
        private const string dropAccView = @"DROP VIEW ACC_VIEW";

        /// <summary>
        /// Builds the view text as one string. Device rows need both DEV_DEVICE_INFO and ACC_DEVICE
        /// because of the inner join. Counters and restrictions are left-joined, so a device with
        /// three accounts gives three rows, and a device with no counters gives one row whose
        /// account columns are null. A device that is only in ACC_DEVICE does not appear. Names in
        /// the parenthesized list pair with the select items by position, so a new column must be
        /// added to both lists at the same place.
        /// </summary>
        private string CreateAcc_View()
        {
            string accView = " CREATE VIEW ACC_VIEW" +
                @"(DEVICE_ID,DEVICE_STATUS,DISPLAY_NAME,IP_ADDRESS,IP_ADDRESS_FOR_SORTING,HOST_NAME,MODEL_NAME,BASE_MODEL_NAME,COLOR_MONO,PRINTED_PAGE_TOTAL,SCANNED_PAGE_TOTAL,MANAGE,NUMBER_ACCOUNTS,LIMIT_COUNTER_UNIT,LIMITCOUNTER_MAX,ACCOUNT_MODE_MAIN,ACCOUNT_MODE,ERROR_REPORT,LIMIT_REPORT,JOB_ERROR,JOB_LIMMIT,PRINT_PERMITTION,COPY_COUNTER,ACCOUNT_ID,ACCOUNT_STATUS,ACCOUNT_STATUS_INT," +
                @"ACCOUNT_NAME,ACCOUNT_SUBNAME,PRINT_TOTAL,PRINT_FULLCOLOR,PRINT_FULLCOLOR_LEVEL1,PRINT_FULLCOLOR_LEVEL2,PRINT_FULLCOLOR_LEVEL3,PRINT_SINGLECOLOR,PRINT_MONOCOLOR,COPY_TOTAL,COPY_FULLCOLOR,COPY_FULLCOLOR_LEVEL1,COPY_FULLCOLOR_LEVEL2,COPY_FULLCOLOR_LEVEL3,COPY_SINGLECOLOR,COPY_MONOCOLOR,FAX_RECEIVE,SCAN_TOTAL,SCAN_COPY,SCAN_FAX,FAX_TRANSMISSION_PAGES,FAX_TRANSMISSION_TIME,DUPLEX_1_SIDED,DUPLEX_2_SIDED,COMBINE_NONE,COMBINE_2_IN_1,COMBINE_4_IN_1,PS_1,PS_2,PS_3,PS_4,PS_5,PS_OTHER,PRINT_TOTAL_R,PRINT_FULLCOLOR_R,PRINT_SINGLECOLOR_R,COPY_TOTAL_R,COPY_FULLCOLOR_R,COPY_SINGLECOLOR_R,SCAN_TOTAL_R,SCAN_OTHER_R,FAX_TRANSMISSION_R,FAX_TRANSMISSION_PORT_R,TOTAL_COUNTER)" +
                " AS " +
            @"select DEV_DEVICE_INFO.DEVICE_ID, DEV_DEVICE_INFO.DEVICE_STATUS, DEV_DEVICE_INFO.DISPLAY_NAME, DEV_DEVICE_INFO.IP_ADDRESS, DEV_DEVICE_INFO.IP_ADDRESS_FOR_SORTING, DEV_DEVICE_INFO.HOST_NAME, DEV_DEVICE_INFO.MODEL_NAME, DEV_DEVICE_INFO.BASE_MODEL_NAME," +
            @"DEV_DEVICE_INFO.COLOR_MONO, DEV_DEVICE_INFO.PRINTED_PAGE_TOTAL, DEV_DEVICE_INFO.SCANNED_PAGE_TOTAL," +
            @"ACC_DEVICE.manage,  ACC_DEVICE.number_accounts, ACC_DEVICE.limit_counter_unit, ACC_DEVICE.limitcounter_max, ACC_DEVICE.account_mode_main, ACC_DEVICE.account_mode, ACC_DEVICE.error_report, ACC_DEVICE.limit_report, ACC_DEVICE.job_error, ACC_DEVICE.job_limmit," +
            @"ACC_DEVICE.print_permittion, ACC_DEVICE.copy_counter," +
            @"ACC_COUNTERS.account_id,ACC_COUNTERS.account_status,ACC_COUNTERS.account_status_int,ACC_COUNTERS.account_name,ACC_COUNTERS.account_subname,ACC_COUNTERS.PRINT_TOTAL,ACC_COUNTERS.PRINT_FULLCOLOR,ACC_COUNTERS.print_fullcolor_level1,ACC_COUNTERS.print_fullcolor_level2,ACC_COUNTERS.print_fullcolor_level3,ACC_COUNTERS.PRINT_SINGLECOLOR,ACC_COUNTERS.PRINT_MONOCOLOR,ACC_COUNTERS.COPY_TOTAL,ACC_COUNTERS.COPY_FULLCOLOR,ACC_COUNTERS.copy_fullcolor_level1,ACC_COUNTERS.copy_fullcolor_level2,ACC_COUNTERS.copy_fullcolor_level3,ACC_COUNTERS.COPY_SINGLECOLOR,ACC_COUNTERS.COPY_MONOCOLOR,ACC_COUNTERS.FAX_RECEIVE,ACC_COUNTERS.SCAN_TOTAL,ACC_COUNTERS.SCAN_COPY,ACC_COUNTERS.SCAN_FAX,ACC_COUNTERS.FAX_TRANSMISSION_PAGES,ACC_COUNTERS.FAX_TRANSMISSION_TIME,ACC_COUNTERS.DUPLEX_1_SIDED,ACC_COUNTERS.DUPLEX_2_SIDED,ACC_COUNTERS.COMBINE_NONE,ACC_COUNTERS.COMBINE_2_IN_1,ACC_COUNTERS.COMBINE_4_IN_1,ACC_COUNTERS.PS_1,ACC_COUNTERS.PS_2,ACC_COUNTERS.PS_3,ACC_COUNTERS.PS_4,ACC_COUNTERS.PS_5,ACC_COUNTERS.PS_OTHER," +
            @"ACC_RESTRICTIONS.PRINT_TOTAL_R,ACC_RESTRICTIONS.PRINT_FULLCOLOR_R,ACC_RESTRICTIONS.PRINT_SINGLECOLOR_R,ACC_RESTRICTIONS.COPY_TOTAL_R,ACC_RESTRICTIONS.COPY_FULLCOLOR_R,ACC_RESTRICTIONS.COPY_SINGLECOLOR_R,ACC_RESTRICTIONS.SCAN_TOTAL_R,ACC_RESTRICTIONS.SCAN_OTHER_R,ACC_RESTRICTIONS.FAX_TRANSMISSION_R,ACC_RESTRICTIONS.FAX_TRANSMISSION_PORT_R,ACC_RESTRICTIONS.TOTAL_COUNTER" +
            @" from DEV_DEVICE_INFO INNER JOIN ACC_DEVICE ON  DEV_DEVICE_INFO.DEVICE_ID=ACC_DEVICE.DEVICE_ID LEFT OUTER JOIN acc_counters ON " +
            @" ACC_DEVICE.DEVICE_ID=acc_counters.DEVICE_ID LEFT OUTER JOIN acc_restrictions ON " +
            @" (acc_counters.DEVICE_ID=acc_restrictions.device_id AND acc_counters.account_id=acc_restrictions.account_id)";
            return accView;
        }
        
        #endregion
    }
}
