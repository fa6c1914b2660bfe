/*
 * Checks HostDataManager against the database: storing a poll result for a host, deleting and
 * excluding hosts, and the advanced search and joined views. The Rows helper reads the tables with
 * its own connection, so the tests compare what SetHost and DeleteHost wrote with what the manager
 * later reports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Fenvevo.Core.Services.DbController;
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Host.Data.HostInfoData;
using Xunit;

namespace FenvevoHost.Tests
{
    [Collection("Host")]
    public class HostDataTests
    {
        /// <summary>
        /// A host with fixed OS, 64-bit type, MAC, status and 4096 memory; only the name and
        /// address vary.
        /// </summary>
        private static HostValue Host(string name, string ip)
        {
            HostValue host = new HostValue();
            host.HostName = name;
            host.IpAddress = ip;
            host.OsInfo = "Windows Server";
            host.BitType = "64";
            host.MacAddress = "00-11-22-33-44-55";
            host.Status = "Connected";
            host.Memory = 4096;
            return host;
        }

        private static DriverValue Driver(string host, string name, string version)
        {
            DriverValue driver = new DriverValue();
            driver.HostName = host;
            driver.DriverName = name;
            driver.DriverVersion = version;
            return driver;
        }

        private static QueueValue Queue(string host, string name, string driver, string share)
        {
            QueueValue queue = new QueueValue();
            queue.HostName = host;
            queue.QueueName = name;
            queue.DriverName = driver;
            queue.ShareName = share;
            return queue;
        }

        /// <summary>
        /// Runs the query with the values bound as positional parameters in order, and returns each
        /// row as its fields joined by |.
        /// </summary>
        private static List<string> Rows(string sql, params object[] values)
        {
            List<string> rows = new List<string>();
            using (DbConnection connection = DbControllerFactory.GetDbController().CreateConnection())
            {
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = sql;
                foreach (object value in values)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.Value = value;
                    command.Parameters.Add(parameter);
                }
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i)))));
                    }
                }
            }
            return rows;
        }

        [Fact]
        public void ANewPollResultReplacesTheHostsDriversAndQueuesInTheDatabase()
        {
            HostDataManager data = HostDataManager.Instance;
            // The first poll stores two drivers and two queues for the host.
            data.SetHost(Host("PC-DIFF", "10.0.0.7"),
                new List<DriverValue> { Driver("PC-DIFF", "D1", "1.0"), Driver("PC-DIFF", "D2", "1.0") },
                new List<QueueValue> { Queue("PC-DIFF", "Q1", "D1", "q1"), Queue("PC-DIFF", "Q2", "D2", "") });

            // The second poll runs inside WaitFor, and the result must be a driver-update event,
            // so replacing the host's drivers has to raise one.
            GlobalEventArgs driverEvent = HostWorkspace.WaitFor(HostDataManager.EVENT_HOST_UPDATE_DRIVER, e => true, () =>
                data.SetHost(Host("PC-DIFF", "10.0.0.7"),
                    new List<DriverValue> { Driver("PC-DIFF", "D1", "2.0") },
                    new List<QueueValue> { Queue("PC-DIFF", "Q1", "D1", "shared") }));

            Assert.NotNull(driverEvent);
            // The second result replaces rather than merges: D2 and Q2 are gone, and D1 now has
            // version 2.0.
            Assert.Equal(new[] { "D1|2.0" }, Rows("select DRIVER_NAME, DRIVER_VERSION from HOST_DRIVER_INFO where HOST_NAME = ?", "PC-DIFF"));
            Assert.Equal(new[] { "Q1|D1|shared" }, Rows("select QUEUE_NAME, DRIVER_NAME, SHARE_NAME from HOST_QUEUE_INFO where HOST_NAME = ?", "PC-DIFF"));
            Assert.Equal(new[] { "10.0.0.7|010.000.000.007|4096" }, Rows("select IP_ADDRESS, IP_ADDRESS_FOR_SORT, MEMORY from HOST_HOST_INFO where HOST_NAME = ?", "PC-DIFF"));
            Assert.Equal(new[] { "D1" }, data.GetDriversByHost("PC-DIFF").Select(d => d.DriverName));
        }

        [Fact]
        public void ADeletedHostIsExcludedFromLaterPollsUntilItIsIncludedAgain()
        {
            HostDataManager data = HostDataManager.Instance;
            data.SetHost(Host("PC-DEL", "10.0.0.8"), new List<DriverValue> { Driver("PC-DEL", "D1", "1.0") },
                new List<QueueValue> { Queue("PC-DEL", "Q1", "D1", "") });

            // DeleteHost removes the host, its queues and drivers, and records it in
            // HOST_EXCLUDED_HOST with its bit type.
            data.DeleteHost(data.GetHostById("PC-DEL"));

            Assert.Empty(Rows("select HOST_NAME from HOST_HOST_INFO where HOST_NAME = ?", "PC-DEL"));
            Assert.Empty(Rows("select QUEUE_NAME from HOST_QUEUE_INFO where HOST_NAME = ?", "PC-DEL"));
            Assert.Empty(Rows("select DRIVER_NAME from HOST_DRIVER_INFO where HOST_NAME = ?", "PC-DEL"));
            Assert.Equal(new[] { "PC-DEL|64" }, Rows("select HOST_NAME, BIT_TYPE from HOST_EXCLUDED_HOST where HOST_NAME = ?", "PC-DEL"));
            Assert.True(data.IsHostExcluded("PC-DEL"));

            // A poll result for an excluded host is not stored.
            data.SetHost(Host("PC-DEL", "10.0.0.8"), new List<DriverValue>(), new List<QueueValue>());
            Assert.Null(data.GetHostById("PC-DEL"));

            // Removing the host from the excluded list lets the next poll store it again.
            data.DeleteExcludedHost("PC-DEL");
            Assert.False(data.IsHostExcluded("PC-DEL"));
            data.SetHost(Host("PC-DEL", "10.0.0.8"), new List<DriverValue>(), new List<QueueValue>());
            Assert.Equal("10.0.0.8", data.GetHostById("PC-DEL").IpAddress);
        }

        [Fact]
        public void AdvancedSearchKeepsTheHostsWithAMatchingDriverAndTheJoinedViewsFollowTheTables()
        {
            HostDataManager data = HostDataManager.Instance;
            data.SetHost(Host("PC-S1", "10.0.1.1"), new List<DriverValue> { Driver("PC-S1", "Alpha Driver", "1") },
                new List<QueueValue> { Queue("PC-S1", "QA", "Alpha Driver", "") });
            data.SetHost(Host("PC-S2", "10.0.1.2"), new List<DriverValue> { Driver("PC-S2", "Beta Driver", "1") },
                new List<QueueValue>());

            // Two criteria joined by the (|AND|) separator. The * wildcards and lower-case alpha
            // must still match Alpha Driver, so PC-S1 is kept and PC-S2, with only Beta Driver, is
            // not.
            data.RefreshHostData("DRIVER_NAME LIKE '*alpha*'(|AND|)DRIVER_NAME LIKE '*alpha*'");
            List<string> found = data.HostDataSource.GetHostViewData().Rows.Cast<DataRow>().Select(r => (string)r["HOST_NAME"]).ToList();
            // The queue view joins the host, so after a refresh its row carries the host's bit
            // type.
            data.RefreshQueueData();
            DataRow queue = data.HostDataSource.GetQueueViewData().Select("HOST_NAME = 'PC-S1'").Single();

            Assert.Contains("PC-S1", found);
            Assert.DoesNotContain("PC-S2", found);
            Assert.Equal("QA", queue["QUEUE_NAME"]);
            Assert.Equal("64", queue["BIT_TYPE"]);
        }
    }
}
