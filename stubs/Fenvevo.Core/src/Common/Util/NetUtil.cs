// Stand-in for the workbench's network helpers (Fenvevo.Core.Common.Util.NetUtil).
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace Fenvevo.Core.Common.Util
{
    public static class NetUtil
    {
        /// <summary>True for a dotted IPv4 address of four numbers 0-255.</summary>
        public static bool ValidateIpAddress(string text)
        {
            IPAddress address;
            return text != null && Regex.IsMatch(text, @"^\d{1,3}(\.\d{1,3}){3}$")
                && IPAddress.TryParse(text, out address) && address.AddressFamily == AddressFamily.InterNetwork;
        }

        /// <summary>True for a host name of letters, digits, hyphens and dots (labels of 1-63 characters).</summary>
        public static bool ValidateHostName(string text)
        {
            return text != null && text.Length <= 255
                && Regex.IsMatch(text, @"^[A-Za-z0-9]([A-Za-z0-9\-_]{0,61}[A-Za-z0-9])?(\.[A-Za-z0-9]([A-Za-z0-9\-_]{0,61}[A-Za-z0-9])?)*$");
        }
    }
}
