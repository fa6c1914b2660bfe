/*
 * Collects host names or addresses for a discovery run and returns them in a DiscoveryResult.
 * DiscoverHosts picks one source by mode: computer objects from a directory search, every IPv4
 * address in each start/end pair, or the listed entries trimmed. Every host passes through Add,
 * which drops empty and repeated values and keeps first-seen order. Directory errors are logged
 * and leave a partial or empty result, while a malformed address in a range throws to the caller.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Net;
using log4net;

namespace Fenvevo.Host.Services.HostDiscovery
{
    /// <summary>
    /// Finds the hosts that a discovery asks for: the computers of a domain or of a directory
    /// container (through the directory service), the addresses of address ranges, or the listed
    /// addresses and names themselves. Polling the hosts is left to the caller.
    /// </summary>
    public class DiscoveryManager
    {
        private static readonly DiscoveryManager instance = new DiscoveryManager();
        private readonly ILog logger = LogManager.GetLogger("fenvevo.log");

        public static DiscoveryManager Instance
        {
            get { return instance; }
        }

        public DiscoveryResult DiscoverHosts(DiscoveryParam param)
        {
            DiscoveryResult result = new DiscoveryResult();
            switch (param.DiscoveryMode)
            {
                case DiscoveryParam.MODE_DOMAIN:
                    AddComputers(result, string.IsNullOrEmpty(param.Domain) ? new DirectoryEntry() : new DirectoryEntry("LDAP://" + param.Domain));
                    break;
                case DiscoveryParam.MODE_AD:
                    AddComputers(result, string.IsNullOrEmpty(param.SelectedAdGroup) ? new DirectoryEntry() : new DirectoryEntry(param.SelectedAdGroup));
                    break;
                case DiscoveryParam.MODE_IP_RANGE:
                    // Entries are read as start/end pairs. With five entries, pairs (0,1) and
                    // (2,3) are expanded and the fifth is ignored.
                    for (int i = 0; i + 1 < param.IpRangeList.Count; i += 2)
                    {
                        foreach (string ip in ExpandRange(param.IpRangeList[i], param.IpRangeList[i + 1]))
                            Add(result, ip);
                    }
                    break;
                default:
                    // This branch handles MODE_IP and any mode value not matched above.
                    foreach (string host in param.IpAddressList)
                        Add(result, host.Trim());
                    break;
            }
            return result;
        }

        /// <summary>Names of the domains of the forest this machine belongs to; empty outside a domain.</summary>
        public List<string> FindDomains()
        {
            List<string> domains = new List<string>();
            try
            {
                AddForestDomains(domains);
            }
            catch (Exception ex)
            {
                logger.Debug("DiscoveryManager.FindDomains: no domain", ex);
            }
            return domains;
        }

        // Apart, so that a runtime without the directory classes fails inside FindDomains' try.
        private static void AddForestDomains(List<string> domains)
        {
            foreach (Domain domain in Forest.GetCurrentForest().Domains)
                domains.Add(domain.Name);
        }

        /// <summary>Every address from start to end, both included; none when end is before start.</summary>
        public static List<string> ExpandRange(string start, string end)
        {
            List<string> addresses = new List<string>();
            // IPAddress.Parse throws FormatException on malformed text, and nothing here catches
            // it.
            uint first = ToNumber(IPAddress.Parse(start.Trim()));
            uint last = ToNumber(IPAddress.Parse(end.Trim()));
            for (ulong n = first; n <= last; n++)
            {
                uint value = (uint)n;
                addresses.Add(new IPAddress(new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value }).ToString());
            }
            return addresses;
        }

        private static uint ToNumber(IPAddress address)
        {
            byte[] b = address.GetAddressBytes();
            return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
        }

        private void AddComputers(DiscoveryResult result, DirectoryEntry root)
        {
            try
            {
                using (DirectorySearcher searcher = new DirectorySearcher(root, "(objectCategory=computer)", new string[] { "dNSHostName", "cn" }))
                {
                    // A nonzero page size makes FindAll fetch results in pages, so large
                    // directories are not cut off at one server page.
                    searcher.PageSize = 500;
                    foreach (SearchResult entry in searcher.FindAll())
                    {
                        // Prefers the DNS name and falls back to cn when the entry has no
                        // dNSHostName.
                        string name = entry.Properties.Contains("dNSHostName") ? entry.Properties["dNSHostName"][0].ToString()
                            : entry.Properties["cn"][0].ToString();
                        Add(result, name);
                    }
                }
            }
            catch (Exception ex)
            {
                // Hosts added before the failure stay in the result.
                logger.Warn("DiscoveryManager: directory search failed", ex);
            }
        }

        private static void Add(DiscoveryResult result, string host)
        {
            // The duplicate check is case-sensitive, so "SRV01" and "srv01" are both kept.
            if (host.Length > 0 && !result.DiscoveredHostList.Contains(host))
                result.DiscoveredHostList.Add(host);
        }
    }
}
