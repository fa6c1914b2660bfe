/*
 * Tests host polling against the spooler description that HostWorkspace.SetSpooler writes to
 * KmHostInst.xml. Each test writes that description, starts a polling session and waits through
 * HostWorkspace.WaitFor for the messaging event whose "session" argument matches. The results come
 * from the event's named arguments: "host", "driver-list" and "queue-list". A refresh of this
 * machine reports and stores its values, a host that does not answer comes back Disconnected, and
 * a session ends once its polls are done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Host.Services.HostPolling;
using Xunit;

namespace FenvevoHost.Tests
{
    /// <summary>
    /// Joins the collection whose HostWorkspace fixture opens one workspace for the run and shuts
    /// the host controller down at its end.
    /// </summary>
    [Collection("Host")]
    public class HostPollingTests
    {
        /// <summary>
        /// Two drivers, one port and one printer. The test expects only the first driver to be
        /// reported, and the printer's plugins value to surface as OutputPdf true and SecurityPack
        /// false.
        /// </summary>
        private const string Spooler =
            "<Driver name='Fenvevo P1' manufacturer='Fenvevo' environment='Windows x64' inf='p1.inf' version='3' dataFile='p1.dll' displayVersion='2.1.0.0' />" +
            "<Driver name='Other Maker X' manufacturer='Other' environment='Windows x64' version='3' />" +
            "<Port name='IP_127.0.0.1' monitor='Standard TCP/IP Port' address='127.0.0.1' />" +
            "<Printer name='Office' driver='Fenvevo P1' port='IP_127.0.0.1' share='office' default='1' comment='2nd floor' plugins='CPdlPdf' />";

        /// <summary>
        /// Returns the first polling response for a fresh refresh session with empty credentials,
        /// or null if none arrives within WaitFor's 60-second wait. Matching on the session id
        /// keeps a response from another session from being taken.
        /// </summary>
        private static GlobalEventArgs Poll(string host)
        {
            PollingManager manager = PollingManager.Instance;
            // The session id is taken before the parameters are built, because both param.Session
            // and the event filter compare against it.
            string session = manager.StartPollingSession();
            PollingParam param = new PollingParam();
            param.HostNameOrIP = host;
            param.UserName = "";
            param.Password = "";
            param.Domain = "";
            param.PollingType = PollingParam.POLLING_TYPE_REFRESH;
            param.Session = session;
            return HostWorkspace.WaitFor(PollingManager.EVENT_HOST_POLLING_RESPONSE, e => (string)e["session"] == session,
                () => manager.StartPolling(param));
        }

        [Fact]
        public void PollingThisMachineReportsItsSupportedDriversAndQueuesAndStoresThem()
        {
            HostWorkspace.SetSpooler(Spooler);

            GlobalEventArgs response = Poll("localhost");

            Assert.NotNull(response);
            HostValue host = (HostValue)response["host"];
            List<DriverValue> drivers = (List<DriverValue>)response["driver-list"];
            List<QueueValue> queues = (List<QueueValue>)response["queue-list"];
            // The host is polled as "localhost" but reported under the machine name in upper case.
            Assert.Equal(Environment.MachineName.ToUpperInvariant(), host.HostName);
            Assert.Equal("Connected", host.Status);
            Assert.Equal(Environment.Is64BitOperatingSystem ? "64" : "32", host.BitType);
            Assert.Equal(new[] { "Fenvevo P1" }, drivers.Select(d => d.DriverName));
            Assert.Equal("2.1.0.0", drivers[0].DriverVersion);
            QueueValue queue = Assert.Single(queues);
            Assert.Equal("Office", queue.QueueName);
            Assert.Equal("office", queue.ShareName);
            Assert.True(queue.Default);
            Assert.True(queue.OutputPdf);
            Assert.False(queue.SecurityPack);

            // SetHost stores the polled values, and the test waits for the update event with any
            // arguments before reading them back. The lookups take the driver or queue name
            // together with the reported host name.
            GlobalEventArgs update = HostWorkspace.WaitFor(HostDataManager.EVENT_HOST_UPDATE_HOST, e => true,
                () => HostDataManager.Instance.SetHost(host, drivers, queues));

            Assert.NotNull(update);
            Assert.Equal("Fenvevo P1", HostDataManager.Instance.GetDriverById("Fenvevo P1", host.HostName).DriverName);
            Assert.Equal("office", HostDataManager.Instance.GetQueueById("Office", host.HostName).ShareName);
        }

        [Fact]
        public void AHostWhoseHelperDoesNotAnswerIsReportedDisconnectedUnderItsName()
        {
            HostWorkspace.SetSpooler(Spooler);

            // An unknown host keeps the name it was polled under, with no upper-casing, and comes
            // back with an empty driver list.
            GlobalEventArgs response = Poll("otherhost");

            HostValue host = (HostValue)response["host"];
            Assert.Equal("otherhost", host.HostName);
            Assert.Equal("Disconnected", host.Status);
            Assert.Empty((List<DriverValue>)response["driver-list"]);
        }

        [Fact]
        public void ARefreshSessionFinishesWhenItsPollEndsAndAnExtraRefreshEndsItsSession()
        {
            HostWorkspace.SetSpooler(Spooler);
            PollingManager manager = PollingManager.Instance;
            string session = manager.StartPollingSession();
            PollingParam refresh = new PollingParam { HostNameOrIP = "otherhost", UserName = "", Password = "", Domain = "",
                PollingType = PollingParam.POLLING_TYPE_REFRESH, Session = session };

            // Waits for the finished event rather than the response, so by the time it arrives the
            // session should no longer count as ongoing.
            GlobalEventArgs finished = HostWorkspace.WaitFor(PollingManager.EVENT_HOST_POLLING_FINISHED, e => (string)e["session"] == session,
                () => manager.StartPolling(refresh));

            Assert.NotNull(finished);
            Assert.False(manager.HasOngoingPolling(session));

            string extraSession = manager.StartPollingSession();
            PollingParam extra = new PollingParam { HostNameOrIP = "otherhost", UserName = "", Password = "", Domain = "",
                PollingType = PollingParam.POLLING_TYPE_REFRESH_EXTRA, Session = extraSession };
            Assert.NotNull(HostWorkspace.WaitFor(PollingManager.EVENT_HOST_POLLING_RESPONSE, e => (string)e["session"] == extraSession,
                () => manager.StartPolling(extra)));

            // Even a refresh-extra poll with its own session produces a response, and feeding its
            // parameters to the callback again is expected to give "-1".
            Assert.Equal("-1", manager.HandleThreadPoolCallback(extra));
        }
    }
}
