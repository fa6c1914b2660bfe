/*
 * Runs a scheduled host discovery inside Quartz: each firing shows a popup notification, takes the
 * DiscoveryParam stored under "discovery-param" in the job's data map, and hands it to the
 * controller singleton's DiscoverHosts with the default-login fallback turned on.
 */
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Core.Services.Scheduler;
using Fenvevo.Host.Services.HostDiscovery;
using Quartz;

namespace Fenvevo.Host.Applications.HostDiscoveryApp
{
    /// <summary>
    /// A job to execute the discovery parameter given.
    /// </summary>
    internal class DiscoveryJob : IJob
    {
        /// <summary>
        /// Send notification.
        /// </summary>
        /// <param name="PopupMessage"></param>
        /// <param name="PopupLinkedMessage"></param>
        private void ShowNotification(string PopupMessage, string PopupLinkedMessage)
        {
            NotificationDetail notification = new NotificationDetail(1);
            notification.PopupMessage = PopupMessage;
            notification.PopupLinkedMessage = PopupLinkedMessage;

            new PopupNotificationHandler().Handle(notification);
        }

        // implement IJob.Execute
        public System.Threading.Tasks.Task Execute(IJobExecutionContext context)
        {
            ShowNotification(ICSharpCode.Core.ResourceService.GetString("automatic_host_discovery_msg"), string.Empty);
            DiscoveryParam param = (DiscoveryParam)context.JobDetail.JobDataMap["discovery-param"];
            // Passing true means that when no domain login is available, the hosts are still
            // polled with a new empty HostLoginInfo instead of the call returning 0.
            DiscoveryController.Instance.DiscoverHosts(param, true);
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
