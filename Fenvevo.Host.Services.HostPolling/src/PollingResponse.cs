/*
 * Holds one poll's result: the host record plus the drivers and queues found on it.
 */
using System.Collections.Generic;
using Fenvevo.Host.Data.HostInfoData;
namespace Fenvevo.Host.Services.HostPolling
{
    public class PollingResponse
    {
        private HostValue hostValue;
        private List<DriverValue> driverList;
        private List<QueueValue> queueList;

        /// <summary>
        /// Starts with an empty host and empty lists, so PollHost can set fields and add items
        /// without null checks.
        /// </summary>
        public PollingResponse() {
            this.hostValue = new HostValue();
            this.driverList = new List<DriverValue>();
            this.queueList = new List<QueueValue>();
        }
        public HostValue HostValue
        {
            get { return hostValue; }
            set { hostValue = value; }
        }
        public List<DriverValue> DriverList
        {
            get { return driverList; }
            set { driverList = value; }
        }
        public List<QueueValue> QueueList
        {
            get { return queueList; }
            set { queueList = value; }
        }
    }
}
