/*
 * Checks host discovery: how DiscoveryManager expands an address range or a plain address list
 * into the hosts it returns. It also checks how DiscoveryController keeps a scheduled discovery
 * both as a scheduler job and in the workspace file host-auto-discovery.xml, from which the job
 * can be rebuilt until the discovery is deleted.
 */
using System;
using System.IO;
using System.Linq;
using Fenvevo.Core.Services.Configuration;
using Fenvevo.Core.Services.Scheduler;
using Fenvevo.Host.Applications.HostDiscoveryApp;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Host.Services.HostDiscovery;
using Xunit;

namespace FenvevoHost.Tests
{
    [Collection("Host")]
    public class DiscoveryTests
    {
        [Fact]
        public void AnAddressRangeIsDiscoveredAddressByAddressAcrossOctetsAndAListWithoutRepeats()
        {
            DiscoveryParam range = new DiscoveryParam();
            range.DiscoveryMode = DiscoveryParam.MODE_IP_RANGE;
            range.IpRangeList.AddRange(new[] { "10.0.0.254", "10.0.1.1", "10.0.2.9", "10.0.2.8" });
            Assert.Equal(new[] { "10.0.0.254", "10.0.0.255", "10.0.1.0", "10.0.1.1" }, DiscoveryManager.Instance.DiscoverHosts(range).DiscoveredHostList);

            DiscoveryParam list = new DiscoveryParam();
            list.DiscoveryMode = DiscoveryParam.MODE_IP;
            // In list mode entries are trimmed and repeats dropped, keeping first-seen order.
            list.IpAddressList.AddRange(new[] { "host-a", " 10.0.0.1 ", "host-a" });
            Assert.Equal(new[] { "host-a", "10.0.0.1" }, DiscoveryManager.Instance.DiscoverHosts(list).DiscoveredHostList);
        }

        [Fact]
        public void AScheduledDiscoveryIsKeptInTheWorkspaceAndRegisteredWithTheSchedulerUntilDeleted()
        {
            HostLoginInfo saved = HostInfoManager.Instance.DomainLogin;
            // An empty domain login is set for the test, and the saved one is restored in finally
            // whatever happens.
            HostInfoManager.Instance.DomainLogin = new HostLoginInfo();
            try
            {
                DiscoveryParam param = new DiscoveryParam();
                param.DiscoveryMode = DiscoveryParam.MODE_IP;
                param.IpAddressList.Add("localhost");
                param.Schedule = "0 30 2 ? * 2";
                ScheduledDiscoveryJobs jobs = DiscoveryController.Instance.ScheduledJobs;

                // Starting a discovery that has a schedule assigns it a job id, registers the job
                // and writes the cron string to the workspace file.
                DiscoveryController.Instance.StartDiscovery(param);

                Assert.NotNull(param.JobId);
                Assert.Contains(param.JobId, SchedulerManagerUtility.GetJobNames(SchedulerManager.DefaultGroup));
                string file = Path.Combine(Configuration.WorkspaceDirectory, "host-auto-discovery.xml");
                Assert.Contains("0 30 2 ? * 2", File.ReadAllText(file));

                // With the job removed from the scheduler, reloading from the workspace file
                // registers it again under the same id.
                SchedulerManagerFactory.GetSchedulerManager().DeleteJob(param.JobId);
                jobs.LoadScheduledDiscoveries();
                Assert.Contains(param.JobId, SchedulerManagerUtility.GetJobNames(SchedulerManager.DefaultGroup));

                // Deleting by the discovery's index in the list removes both the scheduler job and
                // its entry in the file.
                jobs.DeleteScheduledDiscovery(jobs.ScheduledDiscoveryList.FindIndex(p => p.JobId == param.JobId));
                Assert.DoesNotContain(param.JobId, SchedulerManagerUtility.GetJobNames(SchedulerManager.DefaultGroup));
                Assert.DoesNotContain("0 30 2 ? * 2", File.ReadAllText(file));
            }
            finally
            {
                HostInfoManager.Instance.DomainLogin = saved;
            }
        }
    }
}
