/*
 * Checks the host and account workspace migrations against a real Firebird database. Each test
 * opens a workspace through the base-class helpers and sometimes reshapes it by hand into an older
 * layout, by dropping columns or creating a table and view. It then runs Migrate with an old
 * version string and inspects the table list, the columns and query results. The clear-out test
 * fills every table first, and the failure test checks that a throwing step leaves the columns as
 * they were.
 */
using System;
using System.Collections.Generic;
using Fenvevo.Account.Data.WorkspaceMigration;
using Fenvevo.Host.Data.WorkspaceMigration;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace FenvevoServices.Tests
{
    /// <summary>021 and 032 on a real Firebird workspace database: creation, migration steps per old version, clear-out.</summary>
    public class WorkspaceMigrationTests : WorkspaceTest
    {
        /// <summary>
        /// Assert.Equal compares lists element by element, so these names stay in alphabetical
        /// order to match the order Tables() is compared in.
        /// </summary>
        private static readonly string[] HostTables = { "HOST_DRIVER_INFO", "HOST_EXCLUDED_HOST", "HOST_HOST_INFO", "HOST_QUEUE_INFO" };

        /// <summary>
        /// Alphabetical as well; the new-workspace test puts these ahead of HostTables because ACC_
        /// sorts before HOST_.
        /// </summary>
        private static readonly string[] AccountTables =
        {
            "ACC_COUNTERS", "ACC_DEVICE", "ACC_MEDIA", "ACC_MEDIA_LIST", "ACC_NOTIF_SETTINGS", "ACC_POLLING_ENTRY", "ACC_REPORT_SETTINGS", "ACC_RESTRICTIONS"
        };

        /// <summary>
        /// The six columns dropped to imitate older account layouts; each one must be back in
        /// ACC_COUNTERS and ACC_VIEW after migrating.
        /// </summary>
        private static readonly string[] LevelCounters =
        {
            "COPY_FULLCOLOR_LEVEL1", "COPY_FULLCOLOR_LEVEL2", "COPY_FULLCOLOR_LEVEL3", "PRINT_FULLCOLOR_LEVEL1", "PRINT_FULLCOLOR_LEVEL2", "PRINT_FULLCOLOR_LEVEL3"
        };

        [Fact]
        public void NewWorkspaceGetsTheHostAndAccountTables()
        {
            // A fresh workspace with both migrations makes Open return true.
            Assert.True(Open(new HostWSMigration(), new AccountWSMigration()));

            List<string> expected = new List<string>(AccountTables);
            expected.AddRange(HostTables);
            Assert.Equal(expected, Tables());
            Execute("insert into HOST_HOST_INFO (HOST_NAME, IP_ADDRESS, MEMORY) values (?, ?, ?)", "PC1", "127.0.0.1", 2048);
            // Reopening the same workspace returns false, and the row written in between must
            // survive, so MEMORY is still 2048.
            Assert.False(Open(new HostWSMigration(), new AccountWSMigration()));
            Assert.Equal(2048, Scalar("select MEMORY from HOST_HOST_INFO where HOST_NAME = ?", "PC1"));
        }

        [Fact]
        public void ClearOutEmptiesTheHostAndAccountTables()
        {
            Open(new HostWSMigration(), new AccountWSMigration());
            Execute("insert into HOST_HOST_INFO (HOST_NAME) values (?)", "PC1");
            Execute("insert into HOST_QUEUE_INFO (QUEUE_ID, QUEUE_NAME, DRIVER_NAME, HOST_NAME) values (?, ?, ?, ?)", "q1", "Queue", "Driver", "PC1");
            Execute("insert into HOST_DRIVER_INFO (DRIVER_NAME, HOST_NAME) values (?, ?)", "Driver", "PC1");
            Execute("insert into HOST_EXCLUDED_HOST (HOST_NAME) values (?)", "PC2");
            Execute("insert into ACC_DEVICE (DEVICE_ID, MANAGE) values (?, ?)", "dev1", 1);
            Execute("insert into ACC_MEDIA_LIST (DEVICE_ID, MEDIA_TYPE, MEDIA_NAME) values (?, ?, ?)", "dev1", 100, "A4");
            Execute("insert into ACC_MEDIA (DEVICE_ID, MEDIA_ID) values (?, ?)", "dev1", "m1");
            Execute("insert into ACC_COUNTERS (DEVICE_ID, ACCOUNT_ID) values (?, ?)", "dev1", "0001");
            Execute("insert into ACC_RESTRICTIONS (DEVICE_ID, ACCOUNT_ID) values (?, ?)", "dev1", "0001");
            Execute("insert into ACC_POLLING_ENTRY (DEVICE_ID, SCHEDULE_INDEX) values (?, ?)", "dev1", 0);
            Execute("insert into ACC_NOTIF_SETTINGS (DEVICE_ID) values (?)", "dev1");
            Execute("insert into ACC_REPORT_SETTINGS (REPORT_ID) values (?)", "r1");

            // Both clear-outs run, because each one only covers its own plug-in's tables.
            new HostWSClearOut().ClearOutWSData();
            new AccountWSClearOut().ClearOutWSData();

            // Every table the workspace holds is checked, and the table name is the failure
            // message, so the table that still has rows is named.
            foreach (string table in Tables())
            {
                Assert.True(Count(table) == 0, table);
            }
        }

        [Fact]
        public void WorkspaceOf22NeedsNoMigration()
        {
            // Open with no migrations creates neither the host tables nor the account tables.
            Open();

            // 2.2 is treated as current: neither migration reports anything and no table appears.
            Assert.Empty(Migrate(new HostWSMigration(), "2.2"));
            Assert.Empty(Migrate(new AccountWSMigration(), "2.2"));
            Assert.Empty(Tables());
        }

        [Fact]
        public void WorkspaceOf12GetsTheHostTables()
        {
            Open();

            // From 1.2 the host migration reports 25, 50, 75, 100 and creates all four host
            // tables.
            Assert.Equal(new[] { 25, 50, 75, 100 }, Migrate(new HostWSMigration(), "1.2"));
            Assert.Equal(HostTables, Tables());
        }

        [Fact]
        public void WorkspaceOfAVersionWithoutStepsKeepsItsTables()
        {
            Open();

            // The same four values come back from 2.0 with no table created, so the reported
            // values do not show whether any step ran.
            Assert.Equal(new[] { 25, 50, 75, 100 }, Migrate(new HostWSMigration(), "2.0"));
            Assert.Empty(Tables());
        }

        [Theory]
        [InlineData("1.2")]
        [InlineData("1.4")]
        public void WorkspaceOf12To14GetsManagementTypeLevelCountersAndTheNewView(string version)
        {
            OpenAccountWorkspaceOf15();
            // Dropping MANAGEMENT_TYPE turns the 1.5 layout into the older one, which the 1.2 and
            // 1.4 paths must add the column back to.
            Execute("alter table ACC_DEVICE drop MANAGEMENT_TYPE");

            Migrate(new AccountWSMigration(), version);

            Assert.Contains("MANAGEMENT_TYPE", Columns("ACC_DEVICE"));
            AssertLevelCountersAndView();
        }

        [Fact]
        public void WorkspaceOf15GetsLevelCountersAndTheNewView()
        {
            OpenAccountWorkspaceOf15();

            Migrate(new AccountWSMigration(), "1.7");

            AssertLevelCountersAndView();
        }

        [Fact]
        public void FailedMigrationStepThrowsAndLeavesTheTablesAsTheyWere()
        {
            // This layout has no ACC_VIEW, so the 1.5 step that drops the view throws.
            OpenAccountTablesWithoutLevelCounters();

            // No ACC_VIEW to drop.
            Assert.Throws<FbException>(() => Migrate(new AccountWSMigration(), "1.5"));
            // The step that adds the level counters must not have taken effect.
            Assert.DoesNotContain("PRINT_FULLCOLOR_LEVEL1", Columns("ACC_COUNTERS"));
        }

        /// <summary>The account tables as 1.0 creates them (with MANAGEMENT_TYPE), without the level counters.</summary>
        private void OpenAccountTablesWithoutLevelCounters()
        {
            Open();
            // Migrating from 1.0 is used here to create the account tables in their full current
            // form.
            Migrate(new AccountWSMigration(), "1.0");
            foreach (string column in LevelCounters)
            {
                // The column name is concatenated into the statement because a column name cannot
                // be passed as a parameter.
                Execute("alter table ACC_COUNTERS drop " + column);
            }
        }

        /// <summary>
        /// The account tables without level counters, the device plug-in's DEV_DEVICE_INFO and an older ACC_VIEW;
        /// one device with one account.
        /// </summary>
        private void OpenAccountWorkspaceOf15()
        {
            OpenAccountTablesWithoutLevelCounters();
            Execute("create table DEV_DEVICE_INFO (DEVICE_ID varchar(64) not null primary key, DEVICE_STATUS integer, DISPLAY_NAME varchar(64), "
                + "IP_ADDRESS varchar(128), IP_ADDRESS_FOR_SORTING varchar(128), HOST_NAME varchar(64), MODEL_NAME varchar(64), "
                + "BASE_MODEL_NAME varchar(64), COLOR_MONO integer, PRINTED_PAGE_TOTAL integer, SCANNED_PAGE_TOTAL integer)");
            // An older two-column view that the migration has to replace.
            Execute("create view ACC_VIEW (DEVICE_ID, MANAGE) as select DEVICE_ID, MANAGE from ACC_DEVICE");
            Execute("insert into DEV_DEVICE_INFO (DEVICE_ID, DISPLAY_NAME) values (?, ?)", "dev1", "Printer 1");
            Execute("insert into ACC_DEVICE (DEVICE_ID, MANAGE) values (?, ?)", "dev1", 1);
            // PRINT_TOTAL 42 identifies this row when it is read back through the new view.
            Execute("insert into ACC_COUNTERS (DEVICE_ID, ACCOUNT_ID, PRINT_TOTAL) values (?, ?, ?)", "dev1", "0001", 42);
        }

        private static void AssertLevelCountersAndView()
        {
            List<string> counters = Columns("ACC_COUNTERS");
            List<string> view = Columns("ACC_VIEW");
            foreach (string column in LevelCounters)
            {
                Assert.Contains(column, counters);
                Assert.Contains(column, view);
            }
            // The value 7 is written to the table and read through the view, which shows the view
            // exposes the new column and not only its name.
            Execute("update ACC_COUNTERS set PRINT_FULLCOLOR_LEVEL2 = ? where DEVICE_ID = ?", 7, "dev1");
            Assert.Equal("Printer 1", Scalar("select DISPLAY_NAME from ACC_VIEW where ACCOUNT_ID = ? and PRINT_TOTAL = ?", "0001", 42));
            // Converted to decimal so the check holds whatever numeric type the provider returns
            // for the column.
            Assert.Equal(7m, Convert.ToDecimal(Scalar("select PRINT_FULLCOLOR_LEVEL2 from ACC_VIEW where DEVICE_ID = ?", "dev1")));
        }
    }
}
