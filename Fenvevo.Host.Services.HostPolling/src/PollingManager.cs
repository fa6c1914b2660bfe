/*
 * Polls remote hosts on a shared thread pool and reports what it finds through global events. A
 * caller opens a session with StartPollingSession, which puts a counter for it in the shared
 * ongoingTasks table, then queues one poll per host with StartPolling. Discovery, refresh and
 * refresh-export polls raise that counter when they are queued and lower it when their worker
 * ends, and HOST_POLLING_FINISHED fires once the counter falls below 1. Each worker runs PollHost,
 * which checks RPC support, authorization and system info through the HostController singleton, or
 * falls back to a disconnected host record built from the input or from DNS. A non-null
 * PollingResponse is published as HOST_POLLING_RESPONSE, tagged with the session, while polls
 * whose session has already been removed by StopPollingSession end without polling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Amib.Threading;
using Fenvevo.Host.HostController;
using Fenvevo.Core.Common.Util;
using Fenvevo.Core.Services.Messaging;
using System.Net;
using Fenvevo.Core.Security.Protection;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Core.Services.DataCollection;
namespace Fenvevo.Host.Services.HostPolling
{
    public class PollingManager
    {
       
        /// <summary>
        /// Each name is used both as the GlobalEventArgs name and as the key it is fired under.
        /// RESPONSE carries the keys "host", "driver-list", "queue-list" and "session", and
        /// FINISHED carries only "session".
        /// </summary>
        public const String EVENT_HOST_POLLING_RESPONSE = "HOST_POLLING_RESPONSE";
        public const String EVENT_HOST_POLLING_FINISHED = "HOST_POLLING_FINISHED";

        /// <summary>
        /// Created on the first read of Instance and returned on every later read.
        /// </summary>
        private static PollingManager instance;
        /// <summary>
        /// Every StartPolling call queues its work item on this one pool, so polls from all
        /// sessions share its threads.
        /// </summary>
        private SmartThreadPool smartThreadPool;

        private log4net.ILog logger = log4net.LogManager.GetLogger("fenvevo.log");
        /// <summary>
        /// Maps a session key string to a boxed int: the number of counted polls queued or running
        /// for it. The mere presence of a key marks the session as live, so
        /// HandleThreadPoolCallback and the count methods act only on sessions found here.
        /// </summary>
        private Hashtable ongoingTasks = new Hashtable();

        public static PollingManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PollingManager();
                }
                return instance;
            }
        }

        public PollingManager() {
            // SmartThreadPool arguments: idle timeout of 60,000 ms (one minute), at most 30 worker
            // threads and at least 5.
            smartThreadPool = new SmartThreadPool(60*1000, 30, 5);
        }

        private void IncreasePollingCount(PollingParam param)
        {
            lock (ongoingTasks)
            {
                // A poll for a session that was never started or has been stopped is not counted.
                // Its callback later finds no key and returns "-1" without polling.
                if (ongoingTasks.ContainsKey(param.Session))
                {
                    ongoingTasks[param.Session] = (int)ongoingTasks[param.Session] + 1;
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("HostPolling " + param.Session + " increase count to " + ongoingTasks[param.Session]);
                    }
                }
            }
        }

        /// <summary>
        /// Fires HOST_POLLING_FINISHED each time the count falls below 1. A work item is counted
        /// when it is queued, so the count reaches 0 only after every queued poll has ended.
        /// </summary>
        private void DecreasePollingCount(PollingParam param)
        {
            lock (ongoingTasks)
            {
                if (ongoingTasks.ContainsKey(param.Session))
                {
                    // Example: two counted polls queued gives 2. The first to finish leaves 1 and
                    // no event fires. The second leaves 0, which fires FINISHED with this session.
                    ongoingTasks[param.Session] = (int)ongoingTasks[param.Session] - 1;
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("HostPolling " + param.Session + " decrease count to " + ongoingTasks[param.Session]);
                    }
                    // The event is fired while the table lock is held. Because it is asynchronous,
                    // listeners run after this method returns.
                    if ((int)ongoingTasks[param.Session] < 1)
                    {
                        GlobalEventArgs eventArgs = new GlobalEventArgs(EVENT_HOST_POLLING_FINISHED);
                        eventArgs["session"] = param.Session;
                        EventManagerFactory.GetEventManager().FireAsynchronizedEvent(EVENT_HOST_POLLING_FINISHED, this, eventArgs);
                    }
                }
            }
        }

        /// <summary>
        /// True only while the session exists and has at least one counted poll queued or running.
        /// Unknown, stopped and freshly started sessions return false.
        /// </summary>
        public bool HasOngoingPolling(String session)
        {
            lock (ongoingTasks)
            {
                if (ongoingTasks.ContainsKey(session))
                {
                    int count = (int)ongoingTasks[session];
                    return count > 0;
                }
            }
            return false;
        }

        public String StartPollingSession()
        {
            // The session key is the current tick count as a decimal string. Callers pass it back
            // through PollingParam.Session.
            String session = DateTime.Now.Ticks.ToString();
            lock (ongoingTasks)
            {
                // The count starts at 0. No FINISHED event can fire until a counted poll has been
                // queued for this key and has ended.
                ongoingTasks[session] = 0;
            }
            if (logger.IsDebugEnabled)
            {
                logger.Debug("HostPolling " + session + " started");
            }
            return session;
        }

        public void StopPollingSession(String session)
        {
            lock (ongoingTasks)
            {
                if (ongoingTasks.ContainsKey(session))
                {
                    // Removing the key makes queued polls for this session return "-1" without
                    // polling. A poll already running still publishes its response, but its
                    // decrement finds no key, so no FINISHED event follows.
                    ongoingTasks.Remove(session);
                }
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("HostPolling " + session + " stop");
                }
            }
        }

        public void StartPolling(PollingParam param)
        {
            // Counting happens before queuing so the count cannot reach 0 between queuing and the
            // worker starting. Types outside these three are never counted.
            if (param != null &&
                (param.PollingType == PollingParam.POLLING_TYPE_DISCOVERY ||
                param.PollingType == PollingParam.POLLING_TYPE_REFRESH_EXPORT ||
                param.PollingType == PollingParam.POLLING_TYPE_REFRESH))
            {
                IncreasePollingCount(param);
            }
            // A null param is queued as well. Its callback returns "-1" at once.
            smartThreadPool.QueueWorkItem(new WorkItemCallback(HandleThreadPoolCallback), param);
        }

        /// <summary>
        /// Pool callback for one poll. It returns "0" when a response was published and "-1" when
        /// there was no param, no live session or no response.
        /// </summary>
        public object HandleThreadPoolCallback(object state)
        {
            PollingParam param = state as PollingParam;

            if (param == null)
            {
                return "-1";
            }
            else
            {
                // This guards against a session stopped between StartPolling and the worker
                // running. Without it, the host would be polled for a session no one is tracking.
                if (!ongoingTasks.ContainsKey(param.Session))
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("HostPolling " + param.Session + " not exist, will not start");
                    }
                    return "-1";
                }

                PollingResponse response = null;

                // Any exception from PollHost, including a failed DNS lookup, is logged and
                // treated as a null response. The counter is still adjusted below.
                try
                {
                    response = PollHost(param);
                }
                catch (Exception ex)
                {
                    logger.Warn("HostPolling fails to poll host... ", ex);
                }
                if (param.PollingType == PollingParam.POLLING_TYPE_DISCOVERY ||
                    param.PollingType == PollingParam.POLLING_TYPE_REFRESH_EXPORT || 
                    param.PollingType == PollingParam.POLLING_TYPE_REFRESH)
                {
                    // Counted types lower the session count. Any other type, such as
                    // POLLING_TYPE_REFRESH_EXTRA, ends the whole session after this single poll.
                    DecreasePollingCount(param);
                }
                else
                {
                    StopPollingSession(param.Session);
                }

                // The counter has already been adjusted at this point, so a host that yields no
                // response still lets the session reach FINISHED.
                if (response == null)
                {
                    logger.DebugFormat("PollingManager: HandleThreadPoolCallback: response == null. param.HostNameOrIP: \"{0}\"", param.HostNameOrIP);
                    return "-1";
                }

                // The count is lowered before this event is fired, and both events are
                // asynchronous. A listener cannot assume FINISHED arrives after the last RESPONSE
                // of a session.
                GlobalEventArgs eventArgs = new GlobalEventArgs(EVENT_HOST_POLLING_RESPONSE);
                eventArgs["host"] = response.HostValue;
                eventArgs["driver-list"] = response.DriverList;
                eventArgs["queue-list"] = response.QueueList;
                eventArgs["session"] = param.Session;
                EventManagerFactory.GetEventManager().FireAsynchronizedEvent(EVENT_HOST_POLLING_RESPONSE, this, eventArgs);

                // One data-collection event is recorded per published response, whether the host
                // turned out connected or disconnected.
                TrackPollingManagerEvents(DataCollectionProperty.EL_DISCOVERED_HOST);

                return "0";
            }
        }

        private void TrackPollingManagerEvents(String label)
        {

            // Every record uses the host-management category and supported-host action with a
            // count of 1. Only the label varies with the caller.
            String category = DataCollectionProperty.EC_HOST_MANAGEMENT;
            String action = DataCollectionProperty.EA_NUMBER_OF_SUPPORTED_HOST;
            DataCollectionMngr.AddEvent(new DataInfo(category, action, label, 1));
        }

        /// <summary>
        /// Builds the record for one host. It returns null when the host is excluded or cannot be
        /// named, and otherwise returns a response whose Status is "Connected" only on the fully
        /// authorized path. Exceptions from HostController or DNS propagate to the caller.
        /// </summary>
        public PollingResponse PollHost(PollingParam param)
        {
            HostController.HostController hostController = HostController.HostController.Instance;
            PollingResponse response = new PollingResponse();
            String message = String.Format("PollingManager: PollHost: param.HostNameOrIP \"{0}\", param.UserName \"{1}\", param.Password \"{2}\", param.Domain \"{3}\"", param.HostNameOrIP, param.UserName, param.Password, param.Domain);
            // The whole message, credentials included, goes through LogProtector.Protect before it
            // is logged.
            logger.Debug(LogProtector.Protect(message));
            
            HostController.HostResult rpcResult = hostController.IsServerSupportRPC(param.HostNameOrIP, param.UserName, param.Password, param.Domain);
            // When the RPC check fails with error code 5, the host is named through DNS. Any other
            // RPC failure just echoes the input string.
            if (rpcResult.LastErrorCode == 5 && !rpcResult.Status)
            {
                logger.DebugFormat("PollingManager: PollHost: rpcResult.LastErrorCode == 5 && !rpcResult.Status. param.HostNameOrIP: \"{0}\"", param.HostNameOrIP);
                // Excluded hosts are dropped before any DNS lookup is made.
                if (HostDataManager.Instance.IsHostExcluded(param.HostNameOrIP))
                {
                    return null;
                }
                // A null entry means DNS gave only an address for an address input, so no name can
                // be reported.
                IPHostEntry hostEntry = this.GetHostEntry(param);
                if (hostEntry == null)
                {
                    return null;
                }
                // The name is cut at the first dot, and the IP comes from GetIpAddress.
                response.HostValue.HostName = TrimHostName(hostEntry.HostName);
                response.HostValue.IpAddress = this.GetIpAddress(hostEntry, param);
                response.HostValue.Status = "Disconnected";
                logger.DebugFormat("PollingManager: PollHost: hostname: \"{0}\"; ip: \"{1}\"", response.HostValue.HostName, response.HostValue.IpAddress);
                logger.DebugFormat("PollingManager: PollHost: Ends. param.HostNameOrIP: \"{0}\"", param.HostNameOrIP);
                return response;
            }
            else if (!rpcResult.Status)
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("HostPolling check RPC not support for " + param.HostNameOrIP);
                }
                IPAddress ip;
                if (IPAddress.TryParse(param.HostNameOrIP, out ip))
                {
                    response.HostValue.IpAddress = param.HostNameOrIP;
                }
                else
                {
                    response.HostValue.HostName = param.HostNameOrIP;
                }
                response.HostValue.Status = "Disconnected";
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("HostPolling " + param.HostNameOrIP + " status to not connected");
                }
            }
            else
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("HostPolling check RPC OK for " + param.HostNameOrIP);
                }
                // Runs only once RPC is available. Its Status decides between the full inventory
                // and the disconnected DNS record.
                HostResult result = hostController.IsAuthorized(param.HostNameOrIP, param.UserName, param.Password, param.Domain);
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("HostPolling checked authorized for " + param.HostNameOrIP);
                }

                if (result.Status)
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("HostPolling check authorized OK for " + param.HostNameOrIP);
                    }
                    OSINFO osInfo = new OSINFO();
                    // The previous IP is seeded into osInfo before the call. Whatever ipAddress
                    // holds after GetSystemInfo is what gets reported.
                    osInfo.ipAddress = param.PreviousIPaddress;

                    HostResult opResult = hostController.GetSystemInfo(param.HostNameOrIP, param.UserName, param.Password, param.Domain, osInfo);
                    if (!opResult.Status)
                    {
                        logger.DebugFormat("PollingManager: PollHost: GetSystemInfo failed. param.HostNameOrIP \"{0}\"", param.HostNameOrIP);
                        IPAddress ip;
                        // With no system info, an address input leaves nothing to use as a name,
                        // so the host is dropped. A name input is kept as a disconnected host.
                        if (IPAddress.TryParse(param.HostNameOrIP, out ip))
                        {
                            return null;
                        }
                        if (HostDataManager.Instance.IsHostExcluded(param.HostNameOrIP))
                        {
                            return null;
                        }
                        response.HostValue.HostName = param.HostNameOrIP;
                        response.HostValue.Status = "Disconnected";
                        logger.DebugFormat("PollingManager: PollHost: Ends. param.HostNameOrIP: \"{0}\"", param.HostNameOrIP);
                        return response;
                    }
                    else
                    {
                        logger.Debug("HostPolling finished getting system info for " + param.HostNameOrIP);
                        // The exclusion check uses the name the host reported about itself, not
                        // the input string.
                        if (HostDataManager.Instance.IsHostExcluded(osInfo.sHostName))
                        {
                            return null;
                        }
                        response.HostValue.HostName = osInfo.sHostName;
                        response.HostValue.IpAddress = osInfo.ipAddress;
                        response.HostValue.OsInfo = osInfo.osInfo + " " + osInfo.osServicePack;
                        response.HostValue.MacAddress = osInfo.macAddress;
                        response.HostValue.Memory = (int)osInfo.memory;
                        // The OS type string becomes "32" or "64", and that choice selects the
                        // driver environment below.
                        response.HostValue.BitType = ConvertBitType(osInfo.sOsType);
                        response.HostValue.Status = "Connected";

                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("HostPolling got host value " + response.HostValue.HostName + " " + response.HostValue.IpAddress + " " + response.HostValue.OsInfo + " " + response.HostValue.MacAddress + " " + response.HostValue.Memory + " " + response.HostValue.BitType);
                        }

                        // A response with neither a name nor an IP is dropped here, before any
                        // drivers or printers are listed.
                        if (string.IsNullOrEmpty(response.HostValue.HostName) && string.IsNullOrEmpty(response.HostValue.IpAddress))
                        {
                            return null;
                        }

                        DriverList dl = new DriverList();
                        // Is32Bit only matches "32" exactly, so every other bit type lists x64
                        // drivers.
                        if (this.Is32Bit(response.HostValue.BitType))
                        {
                            hostController.EnumDrivers(param.HostNameOrIP, param.UserName, param.Password, param.Domain, HostController.HostController.EEnvironment.x86, ref dl);
                        }
                        else
                        {
                            hostController.EnumDrivers(param.HostNameOrIP, param.UserName, param.Password, param.Domain, HostController.HostController.EEnvironment.x64, ref dl);
                        }
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("HostPolling getting driver list... ");
                        }
                        List<String> driverNameList = new List<String>();

                        // Drivers are de-duplicated by name, and the first entry of a name wins.
                        // Only these entries get a Category from dl.
                        for (int i = 0; i < dl.Count; i++)
                        {
                            if (!driverNameList.Contains(dl[i].DriverName))
                            {
                                DriverValue dv = new DriverValue();
                                dv.DriverName = dl[i].DriverName;
                                dv.DriverVersion = dl[i].DisplayVersion;
                                dv.HostName = osInfo.sHostName;
                                dv.Category = (int)dl[i].DriverCategory;
                                response.DriverList.Add(dv);
                                driverNameList.Add(dl[i].DriverName);

                                if (logger.IsDebugEnabled)
                                {
                                    logger.Debug("HostPolling got driver ... " + dv.DriverName + " " + dv.DriverVersion + " " + dv.HostName + " " + dv.Category);
                                }
                            }
                        }

                        PrinterList pl = new PrinterList();
                        hostController.EnumPrinters(param.HostNameOrIP, param.UserName, param.Password, param.Domain, ref pl);
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("HostPolling getting queue list... ");
                        }

                        // One QueueValue is made per printer. Each one costs an extra
                        // GetPrinterInfo call, plus up to three plugin calls.
                        for (int i = 0; i < pl.Count; i++)
                        {
                            QueueValue qv = new QueueValue();
                            qv.DriverName = pl[i].DriverName;
                            qv.HostName = osInfo.sHostName;
                            qv.QueueName = pl[i].PrinterName;

                            PrinterObject poPrinterObject = new PrinterObject();
                            hostController.GetPrinterInfo(param.HostNameOrIP, param.UserName, param.Password, param.Domain, pl[i].PrinterName, ref poPrinterObject);

                            qv.PortName = poPrinterObject.PortName;
                            qv.Comments = poPrinterObject.Comment;
                            qv.Default = poPrinterObject.Default;
                            qv.ShareName = poPrinterObject.ShareName;

                            // A driver seen only on a printer is added with name and version, but
                            // no Category is set here.
                            if (!driverNameList.Contains(pl[i].DriverName))
                            {
                                DriverValue dv = new DriverValue();
                                dv.DriverName = pl[i].DriverName;
                                dv.DriverVersion = pl[i].DisplayVersion;
                                dv.HostName = osInfo.sHostName;
                                response.DriverList.Add(dv);
                                driverNameList.Add(pl[i].DriverName);
                            }

                            // A failing plugin query is logged, and the queue is still added with
                            // whatever flags were set before the failure.
                            try
                            {
                                // Plugin flags are queried only when the queue's driver is in the
                                // list with Category 0. Otherwise they stay at their default
                                // value.
                                if (IsKxDriver(response.DriverList, pl[i].DriverName))
                                {
                                    if (hostController.IsPlugInOn(param.HostNameOrIP, param.UserName, param.Password, param.Domain, pl[i].PrinterName, HostController.HostController.EPLUGIN.OUTPUT_TO_PDF).Status)
                                    {
                                        if (logger.IsDebugEnabled)
                                        {
                                            logger.Debug("HostPolling got plugin output_pdf true for " + qv.HostName);
                                        }
                                        qv.OutputPdf = true;
                                    }

                                    if (hostController.IsPlugInOn(param.HostNameOrIP, param.UserName, param.Password, param.Domain, pl[i].PrinterName, HostController.HostController.EPLUGIN.SECURITY_PACKAGE).Status)
                                    {
                                        if (logger.IsDebugEnabled)
                                        {
                                            logger.Debug("HostPolling got plugin security_package true for " + qv.HostName);
                                        }
                                        qv.SecurityPack = true;
                                    }

                                    if (hostController.IsPlugInOn(param.HostNameOrIP, param.UserName, param.Password, param.Domain, pl[i].PrinterName, HostController.HostController.EPLUGIN.COLOR_OPTIMIZER).Status)
                                    {
                                        if (logger.IsDebugEnabled)
                                        {
                                            logger.Debug("HostPolling got plugin color_optimizer true for " + qv.HostName);
                                        }
                                        qv.ColorOptimizer = true;
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                logger.Error("PollHost exception caught: ", e);
                            }

                            response.QueueList.Add(qv);
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug("HostPolling got queue ... " + qv.QueueName + " " + qv.HostName + " " + qv.DriverName + " " + qv.ShareName + " " + qv.PortName + " " + qv.Comments + " " + qv.Default + " " + qv.OutputPdf + " " + qv.SecurityPack + " " + qv.ColorOptimizer);
                            }
                        }
                    }
                }
                else
                {
                    // An unauthorized host is reported as disconnected, named through DNS.
                    logger.Debug("HostPolling check authorized false for " + param.HostNameOrIP);
                    // If the lookup cannot resolve the input, it throws. The exception ends
                    // PollHost and is caught by HandleThreadPoolCallback.
                    IPHostEntry hostEntry = Dns.GetHostEntry(param.HostNameOrIP);
                    logger.DebugFormat("PollingManager: PollHost: hostEntry.HostName: \"{0}\"", hostEntry == null ? "hostEntry == null" : hostEntry.HostName);
                    if (hostEntry != null)
                    {
                        IPAddress ip;
                        // A host name that parses as an address means DNS returned no real name.
                        if(IPAddress.TryParse(hostEntry.HostName, out ip))
                        {
                            // For an address input, a reverse lookup is tried. If it also yields
                            // only an address, the host is dropped.
                            if (IPAddress.TryParse(param.HostNameOrIP, out ip))
                            {
                                hostEntry = Dns.GetHostEntry(ip);
                                logger.DebugFormat("PollingManager: PollHost: hostEntry.HostName by IP address: \"{0}\"", hostEntry == null ? "hostEntry == null" : hostEntry.HostName);
                                if (hostEntry == null || IPAddress.TryParse(hostEntry.HostName, out ip))
                                {
                                    return null;
                                }
                            }
                            else
                            {
                                // For a name input, the input itself replaces the address-like
                                // name.
                                hostEntry.HostName = param.HostNameOrIP;
                            }
                        }

                        response.HostValue.HostName = TrimHostName(hostEntry.HostName);
                    }
                    else
                    {
                        // With no entry, only a refresh keeps the input as the name. Every other
                        // type drops the host.
                        if (param.PollingType == PollingParam.POLLING_TYPE_REFRESH)
                        {
                            response.HostValue.HostName = param.HostNameOrIP;
                        }
                        else
                        {
                            return null;
                        }
                    }

                    // IP choice: an address input is used as is. Otherwise the previous IP is used
                    // if DNS still lists it, else the first listed address. An empty list leaves
                    // the IP unset.
                    if (NetUtil.ValidateIpAddress(param.HostNameOrIP))
                    {
                        response.HostValue.IpAddress = param.HostNameOrIP;
                    }
                    else if(hostEntry != null)
                    {
                        bool ipFound = false;
                        IPAddress ip;
                        if (!String.IsNullOrEmpty(param.PreviousIPaddress))
                        {
                            if (IPAddress.TryParse(param.PreviousIPaddress, out ip))
                            {
                                foreach (IPAddress ipA in hostEntry.AddressList)
                                {
                                    if (ipA.Equals(ip))
                                    {
                                        response.HostValue.IpAddress = param.PreviousIPaddress;
                                        ipFound = true;
                                        break;
                                    }
                                }
                            }
                        }

                        if (hostEntry.AddressList.Length > 0 && !ipFound)
                        {
                            response.HostValue.IpAddress = hostEntry.AddressList[0].ToString();
                        }
                    }
                    response.HostValue.Status = "Disconnected";
                }
            }
            // Common end for the two paths that do not return early: the fully inventoried host
            // and the disconnected host.
            logger.DebugFormat("PollingManager: PollHost: Ends. param.HostNameOrIP: \"{0}\"", param.HostNameOrIP);
            return response;
        }

        /// <summary>
        /// Returns true when any driver with this exact name has Category 0. It returns false for
        /// an unknown name or when the matching entries have another category.
        /// </summary>
        private bool IsKxDriver(List<DriverValue> drivers, String checkedDriverName)
        {
            foreach (DriverValue driverValue in drivers)
            {
                if (driverValue.DriverName == checkedDriverName
                        && driverValue.Category == 0)
                {
                    return true;
                }
            }
            return false;
        }

       
        /// <summary>
        /// Picks the address to report. Example: for a name input whose DNS entry lists the
        /// previous IP second, the previous IP is returned. If the previous IP is absent or
        /// unlisted, the first listed address is returned. With no entry or no addresses, the
        /// result is String.Empty.
        /// </summary>
        private String GetIpAddress(IPHostEntry hostEntry, PollingParam param)
        {
            if (NetUtil.ValidateIpAddress(param.HostNameOrIP))
            {
                return param.HostNameOrIP;
            }
            
            if (hostEntry != null)
            {
                if (!String.IsNullOrEmpty(param.PreviousIPaddress))
                {
                    IPAddress ip;
                    if (IPAddress.TryParse(param.PreviousIPaddress, out ip))
                    {
                        foreach (IPAddress ipA in hostEntry.AddressList)
                        {
                            if (ipA.Equals(ip))
                            {
                                return param.PreviousIPaddress;
                            }
                        }
                    }
                }

                if (hostEntry.AddressList.Length > 0)
                {
                    return hostEntry.AddressList[0].ToString();
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Resolves the input through DNS. If the entry's name is only an address, it is replaced
        /// by a reverse-lookup name for an address input or by the input for a name input. It
        /// returns null when the reverse lookup still gives only an address.
        /// </summary>
        private IPHostEntry GetHostEntry(PollingParam param)
        {
            IPHostEntry hostEntry = Dns.GetHostEntry(param.HostNameOrIP);
            logger.DebugFormat("PollingManager: GetHostEntry: hostEntry.HostName: \"{0}\"", hostEntry == null ? "hostEntry == null" : hostEntry.HostName);
            IPAddress ip;
            if (hostEntry != null && IPAddress.TryParse(hostEntry.HostName, out ip))
            {
                if (IPAddress.TryParse(param.HostNameOrIP, out ip))
                {
                    hostEntry = Dns.GetHostByAddress(ip);
                    logger.DebugFormat("PollingManager: GetHostEntry: hostEntry.HostName by IP address: \"{0}\"", hostEntry == null ? "hostEntry == null" : hostEntry.HostName);
                    if (hostEntry != null && IPAddress.TryParse(hostEntry.HostName, out ip))
                    {
                        return null;
                    }
                }
                else
                {
                    hostEntry.HostName = param.HostNameOrIP;
                }
            }
            return hostEntry;
        }

        /// <summary>
        /// Example: "x86" contains "86" and gives "32", while "x64" or any string without "86"
        /// gives "64".
        /// </summary>
        private String ConvertBitType(String s)
        {
            if (s.Contains("86"))
            {
                return "32";
            }
            return "64";
        }

        private bool Is32Bit(String s)
        {
            return s.Equals("32");
        }

        /// <summary>
        /// Keeps the part before the first dot. Example: "alpha.beta.gamma" becomes "alpha", and a
        /// name without a dot is returned unchanged.
        /// </summary>
        private String TrimHostName(String s)
        {
            int i = s.IndexOf('.');
            if (i > -1)
            {
                return s.Substring(0, i);
            }
            return s;
        }

        /// <summary>
        /// Stops the shared pool that every StartPolling call queues on.
        /// </summary>
        public void Shutdown()
        {
            smartThreadPool.Shutdown();
        }
    }
}
