/*
 * Carries the input for one poll: the host to reach, and the credentials passed to every
 * HostController call PollHost makes. It also holds the poll type that decides how the session
 * counter treats the poll, the session key returned by StartPollingSession, and a previously known
 * IP address that is preferred when it still matches DNS.
 */
using System;

namespace Fenvevo.Host.Services.HostPolling
{
    public class PollingParam
    {
        /// <summary>
        /// Types 1, 2 and 4 are counted against their session. Type 3, like any other value, ends
        /// the session after its one poll.
        /// </summary>
        public const int POLLING_TYPE_DISCOVERY = 1;
        public const int POLLING_TYPE_REFRESH = 2;
        public const int POLLING_TYPE_REFRESH_EXTRA = 3;
        public const int POLLING_TYPE_REFRESH_EXPORT = 4;

        private String hostNameOrIP;
        private String userName;
        private String password;
        private String domain;
        private int pollingType;
        private String session;
        private String previousIPaddress;

        public String HostNameOrIP
        {
            get { return hostNameOrIP; }
            set { hostNameOrIP = value; }
        }
        public String UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        public String Password
        {
            get { return password; }
            set { password = value; }
        }
        public String Domain
        {
            get { return domain; }
            set { domain = value; }
        }

        public int PollingType
        {
            get { return pollingType; }
            set { pollingType = value; }
        }

        public String Session
        {
            get { return session; }
            set { session = value; }
        }

        /// <summary>
        /// When it parses and DNS still lists it, it is preferred over the first resolved address.
        /// </summary>
        public String PreviousIPaddress
        {
            get { return previousIPaddress; }
            set { previousIPaddress = value; }
        }
    }
}
