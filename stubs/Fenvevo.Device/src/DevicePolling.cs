// Stand-in for the device plug-in's device monitoring (Fenvevo.Device.Services.DeviceInfoPolling): a refresh
// checks that the device's SOAP address answers and sets DEVICE_STATUS to READY or NOT CONNECTED.
using System;
using System.Net.Sockets;
using Fenvevo.Device.Data.DeviceInfoData;

namespace Fenvevo.Device.Services.DeviceInfoPolling
{
    public class DevicePolling
    {
        private static readonly DevicePolling manager = new DevicePolling();

        public static DevicePolling Manager
        {
            get { return manager; }
        }

        public void Refresh(string deviceId, string pollingId)
        {
            string status = "NOT CONNECTED";
            string address = DeviceInfoMemoryDB.GetPropertyByColumnName(deviceId, "SOAP_URI") as string;
            if (address != null)
            {
                Uri uri = new Uri(address);
                try
                {
                    using (TcpClient client = new TcpClient())
                    {
                        if (client.ConnectAsync(uri.Host, uri.Port).Wait(3000) && client.Connected)
                        {
                            status = "READY";
                        }
                    }
                }
                catch (Exception)
                {
                    status = "NOT CONNECTED";
                }
            }
            if (!status.Equals(DeviceInfoMemoryDB.GetPropertyByColumnName(deviceId, "DEVICE_STATUS")))
            {
                DeviceInfoMemoryDB.SetProperty(deviceId, "DEVICE_STATUS", status);
            }
        }
    }
}
