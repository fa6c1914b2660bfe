/*
 * HostLoginInfo holds one set of credentials, turning null fields into empty strings.
 * HostInfoManager is a singleton that the host, driver and queue views register with through their
 * properties; it forwards their data requests to HostDataManager and turns their selected row ids
 * back into host, driver and queue values. It keeps per-host credentials under a lock, with the
 * domain administrator's credentials as the fallback, and passes them into the refresh polls it
 * starts through PollingManager. Its event handlers store polling results and reload a view's
 * table on the workbench window's thread, keeping the user's selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.Core;
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Core.Workbench;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.HostInfo.Gui;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Host.Services.HostPolling;

namespace Fenvevo.Host.Applications.HostInfo
{
    /// <summary>
    /// User name, password and domain used to reach a host; empty fields mean the current login.
    /// </summary>
    public class HostLoginInfo
    {
        /// <summary>
        /// The setters replace null with an empty string, so none of the three values is ever null.
        /// </summary>
        private string userName = string.Empty;
        private string password = string.Empty;
        private string domain = string.Empty;

        public string UserName
        {
            get { return userName; }
            set { userName = value ?? string.Empty; }
        }

        public string Password
        {
            get { return password; }
            set { password = value ?? string.Empty; }
        }

        public string Domain
        {
            get { return domain; }
            set { domain = value ?? string.Empty; }
        }
    }

    /// <summary>
    /// The Host feature's hub: the three list views register here, it hands the views their data from
    /// the host data manager, keeps the credentials (domain administrator and per host) for this session,
    /// stores polling results and starts refresh polls.
    /// </summary>
    public class HostInfoManager
    {
        private static readonly HostInfoManager instance = new HostInfoManager();
        /// <summary>
        /// Host names are matched without regard to case, so "SRV01" and "srv01" share one entry;
        /// every access goes through a lock on this dictionary.
        /// </summary>
        private readonly Dictionary<string, HostLoginInfo> hostLogins = new Dictionary<string, HostLoginInfo>(StringComparer.OrdinalIgnoreCase);
        private readonly ExportHost exportHost = new ExportHost();
        private log4net.ILog logger = log4net.LogManager.GetLogger("fenvevo.log");
        /// <summary>
        /// Never null; the setter turns null into an empty string.
        /// </summary>
        private string advancedSearchCriteria = string.Empty;

        public static HostInfoManager Instance
        {
            get { return instance; }
        }

        public HostManagerView HostView { get; set; }

        public DriverManagerView DriverView { get; set; }

        public QueueManagerView QueueView { get; set; }

        public ExportHost ExportHost
        {
            get { return exportHost; }
        }

        /// <summary>The host view's advanced search; empty shows every host.</summary>
        public string AdvancedSearchCriteria
        {
            get { return advancedSearchCriteria; }
            set { advancedSearchCriteria = value ?? string.Empty; }
        }

        /// <summary>Domain administrator credentials; null until the user gives them.</summary>
        public HostLoginInfo DomainLogin { get; set; }

        #region View data
        public DataTable GetHostViewData()
        {
            return HostDataManager.Instance.HostDataSource.GetHostViewData();
        }

        public DataTable GetDriverViewData()
        {
            return HostDataManager.Instance.HostDataSource.GetDriverViewData();
        }

        public DataTable GetQueueViewData()
        {
            return HostDataManager.Instance.HostDataSource.GetQueueViewData();
        }

        public DataView GetExcludedHostViewData()
        {
            return HostDataManager.Instance.HostDataSource.GetExcludedHostViewData();
        }

        public List<HostValue> GetAllHosts()
        {
            return HostDataManager.Instance.GetAllHosts();
        }

        public List<DriverValue> GetAllDrivers()
        {
            return HostDataManager.Instance.GetAllDrivers();
        }

        public List<QueueValue> GetAllQueues()
        {
            return HostDataManager.Instance.GetAllQueues();
        }
        #endregion

        #region Selection
        /// <summary>
        /// Returns an empty list when no host view is registered; ids whose host is no longer found
        /// are skipped.
        /// </summary>
        public List<HostValue> GetSelectedHosts()
        {
            List<HostValue> hosts = new List<HostValue>();
            if (HostView == null)
                return hosts;
            foreach (string id in HostView.SelectedItemIds)
            {
                HostValue host = HostDataManager.Instance.GetHostById(id);
                if (host != null)
                    hosts.Add(host);
            }
            return hosts;
        }

        /// <summary>The driver view's ids are "driver name,host name".</summary>
        public List<DriverValue> GetSelectedDrivers()
        {
            List<DriverValue> drivers = new List<DriverValue>();
            if (DriverView == null)
                return drivers;
            foreach (string id in DriverView.SelectedItemIds)
            {
                // The last comma separates the host, so a driver name with commas stays whole; for
                // example, "Driver A, v2,srv01" gives driver "Driver A, v2" and host "srv01".
                int comma = id.LastIndexOf(',');
                DriverValue driver = HostDataManager.Instance.GetDriverById(id.Substring(0, comma), id.Substring(comma + 1));
                if (driver != null)
                    drivers.Add(driver);
            }
            return drivers;
        }

        /// <summary>The queue view's ids are "queue name,host name".</summary>
        public List<QueueValue> GetSelectedQueues()
        {
            List<QueueValue> queues = new List<QueueValue>();
            if (QueueView == null)
                return queues;
            foreach (string id in QueueView.SelectedItemIds)
            {
                // Split at the last comma, as for drivers.
                int comma = id.LastIndexOf(',');
                QueueValue queue = HostDataManager.Instance.GetQueueById(id.Substring(0, comma), id.Substring(comma + 1));
                if (queue != null)
                    queues.Add(queue);
            }
            return queues;
        }
        #endregion

        #region Credentials
        /// <summary>The host's own credentials, else the domain administrator's; null when there are none.</summary>
        public HostLoginInfo GetHostLoginInfo(string hostName)
        {
            HostLoginInfo info;
            lock (hostLogins)
            {
                // A null host name skips the lookup and falls back to the domain credentials.
                if (hostName != null && hostLogins.TryGetValue(hostName, out info))
                    return info;
            }
            // Null when the host has no entry and no domain credentials have been given.
            return DomainLogin;
        }

        public void SetHostLoginInfo(string hostName, HostLoginInfo info)
        {
            lock (hostLogins)
                hostLogins[hostName] = info;
        }

        /// <summary>The domain credentials, asking the user for them first when there are none yet.</summary>
        public HostLoginInfo GetDomainLoginInfo()
        {
            return GetDomainLoginInfo(true);
        }

        public HostLoginInfo GetDomainLoginInfo(bool askUser)
        {
            // The dialog is shown only while no domain credentials exist; afterwards DomainLogin
            // is returned as it stands, still null unless something set it.
            if (DomainLogin == null && askUser)
            {
                using (DomainAdminLoginDialog dlg = new DomainAdminLoginDialog())
                    dlg.ShowDialog();
            }
            return DomainLogin;
        }
        #endregion

        #region Delete
        /// <summary>Deletes the selected hosts with their drivers and queues; they go to the excluded hosts.</summary>
        public void DeleteSelectedHosts()
        {
            foreach (HostValue host in GetSelectedHosts())
                HostDataManager.Instance.DeleteHost(host);
        }

        public void DeleteExcludedHost(string hostName)
        {
            HostDataManager.Instance.DeleteExcludedHost(hostName);
        }
        #endregion

        #region Refresh
        /// <summary>Polls one host again in the background; the result is stored when it comes.</summary>
        public void RefreshHost(string hostName)
        {
            // Wraps the single host in a list; the session id is not kept.
            RefreshHosts(new List<string>(new string[] { hostName }));
        }

        /// <summary>Starts a refresh poll of each host in one polling session and returns the session.</summary>
        public string RefreshHosts(List<string> hostNames)
        {
            // All hosts share one session so their polls can be awaited together through
            // HasOngoingPolling.
            string session = PollingManager.Instance.StartPollingSession();
            foreach (string hostName in hostNames)
            {
                PollingParam param = new PollingParam();
                param.HostNameOrIP = hostName;
                param.PollingType = PollingParam.POLLING_TYPE_REFRESH;
                param.Session = session;
                // With no credentials at all, an empty HostLoginInfo is used, so the poll gets
                // empty strings.
                HostLoginInfo login = GetHostLoginInfo(hostName) ?? new HostLoginInfo();
                param.UserName = login.UserName;
                param.Password = login.Password;
                param.Domain = login.Domain;
                // The host's last known address is passed along when the host is already stored.
                HostValue previous = HostDataManager.Instance.GetHostById(hostName);
                if (previous != null)
                    param.PreviousIPaddress = previous.IpAddress;
                PollingManager.Instance.StartPolling(param);
            }
            return session;
        }

        /// <summary>Refreshes the hosts behind a progress window that closes when their polling has ended.</summary>
        public void RefreshHostsWithProgress(List<string> hostNames)
        {
            // An empty list returns without showing the progress window.
            if (hostNames.Count == 0)
                return;
            using (LoadingWindow window = new LoadingWindow())
            {
                window.SetWindowCaption(ResourceService.GetString("menu_refresh_host"));
                window.SetHeaderText(ResourceService.GetString("tool_refresh"));
                window.SetProgressType(ProgressBarStyle.Marquee);
                // The delegate starts the polls, checks every 200 ms until the session has none
                // left, then closes the progress window.
                window.ProcessDelegate = delegate (IProgressSender sender)
                {
                    string session = RefreshHosts(hostNames);
                    while (PollingManager.Instance.HasOngoingPolling(session))
                        Thread.Sleep(200);
                    sender.CloseProgress();
                };
                // Blocks until the delegate closes the window.
                window.ShowDialog();
            }
        }
        #endregion

        #region Event handlers
        /// <summary>HOST_POLLING_RESPONSE: stores the polled host with its drivers and queues.</summary>
        public void HandlePollingResponse(object sender, GlobalEventArgs e)
        {
            // A missing or non-HostValue "host" entry ignores the event; the driver and queue
            // lists are passed as null when missing or of another type.
            HostValue host = e["host"] as HostValue;
            if (host == null)
                return;
            try
            {
                HostDataManager.Instance.SetHost(host, e["driver-list"] as List<DriverValue>, e["queue-list"] as List<QueueValue>);
            }
            catch (Exception ex)
            {
                // Storage failures are logged and not rethrown, so one bad response does not break
                // the event's handling.
                logger.Warn("HostInfoManager failed to store the polled host " + host.HostName, ex);
            }
        }

        public void HandleUpdateHost(object sender, GlobalEventArgs e)
        {
            // Host data is reloaded with the current advanced search, so the filter survives every
            // update.
            RefreshView(HostView, delegate { HostDataManager.Instance.RefreshHostData(AdvancedSearchCriteria); });
        }

        public void HandleUpdateDriver(object sender, GlobalEventArgs e)
        {
            RefreshView(DriverView, delegate { HostDataManager.Instance.RefreshDriverData(); });
        }

        public void HandleUpdateQueue(object sender, GlobalEventArgs e)
        {
            RefreshView(QueueView, delegate { HostDataManager.Instance.RefreshQueueData(); });
        }

        /// <summary>Reloads a view's table on the workbench window's thread (the grids are bound to it), keeping the selection.</summary>
        private void RefreshView(DefaultHostManagerView view, MethodInvoker refresh)
        {
            MethodInvoker update = delegate
            {
                // The selection is saved only when the view exists and has content, then restored
                // after the reload by item id.
                List<string> selection = view != null && view.HasContent ? view.SelectedItemIds : null;
                refresh();
                if (selection != null)
                {
                    view.SetSelectedItems(selection);
                    view.ShowSelectionString();
                }
            };
            Control window = WorkbenchForm.Instance;
            // From another thread the update is queued to the window's thread; otherwise, or when
            // there is no window or handle yet, it runs directly.
            if (window != null && window.IsHandleCreated && window.InvokeRequired)
                window.BeginInvoke(update);
            else
                update();
        }
        #endregion
    }
}
