using System;
using System.Collections.Generic;

namespace Fenvevo.Host.Services.HostDiscovery
{
    /// <summary>
    /// What to discover and when. Mode 1 is the domain, 2 a directory container, 3 address ranges,
    /// any other value a list of addresses or host names. Scheduled runs are kept in the workspace
    /// by XML serialization, so every member is a public read/write property.
    /// </summary>
    [Serializable]
    public class DiscoveryParam
    {
        public const int MODE_DOMAIN = 1;
        public const int MODE_AD = 2;
        public const int MODE_IP_RANGE = 3;
        public const int MODE_IP = 4;

        private List<string> ipAddressList = new List<string>();
        private List<string> ipRangeList = new List<string>();

        public int DiscoveryMode { get; set; }

        /// <summary>Domain to enumerate in mode 1; empty for the domain of this machine.</summary>
        public string Domain { get; set; }

        /// <summary>Directory path (LDAP://...) of the container chosen in mode 2; empty for the root.</summary>
        public string SelectedAdGroup { get; set; }

        /// <summary>Start and end addresses as consecutive pairs.</summary>
        public List<string> IpRangeList
        {
            get { return ipRangeList; }
            set { ipRangeList = value; }
        }

        public List<string> IpAddressList
        {
            get { return ipAddressList; }
            set { ipAddressList = value; }
        }

        /// <summary>Cron expression of a scheduled run; null runs at once.</summary>
        public string Schedule { get; set; }

        public string JobId { get; set; }

        public string PollingSession { get; set; }
    }

    public class DiscoveryResult
    {
        private readonly List<string> discoveredHostList = new List<string>();

        /// <summary>Host names or addresses found, each once.</summary>
        public List<string> DiscoveredHostList
        {
            get { return discoveredHostList; }
        }
    }

    /// <summary>Polling type that discovery asks for: the discovery poll (PollingParam.POLLING_TYPE_DISCOVERY).</summary>
    public static class PollingType
    {
        public const int Wmi = 1;
    }
}
