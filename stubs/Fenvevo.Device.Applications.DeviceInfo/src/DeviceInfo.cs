// Stand-in for the device plug-in's device list (Fenvevo.Device.Applications.DeviceInfo.DeviceInfo): the
// properties (MODEL_NAME, IP_ADDRESS, ...) of each device the device view shows, by device id.
using System.Collections.Generic;

namespace Fenvevo.Device.Applications.DeviceInfo
{
    public class DeviceInfo
    {
        private static readonly DeviceInfo instance = new DeviceInfo();
        private readonly Dictionary<string, Dictionary<string, object>> devices = new Dictionary<string, Dictionary<string, object>>();

        public static DeviceInfo Instance
        {
            get { return instance; }
        }

        /// <summary>Records a property of a device (what the device plug-in does when it finds one).</summary>
        public void SetDeviceProperty(string deviceId, string property, object value)
        {
            lock (devices)
            {
                if (!devices.ContainsKey(deviceId))
                    devices[deviceId] = new Dictionary<string, object>();
                devices[deviceId][property] = value;
            }
        }

        /// <summary>The property's value; null for an unknown device or property.</summary>
        public object GetDevicePropertyByDeviceId(string deviceId, string property)
        {
            lock (devices)
            {
                Dictionary<string, object> properties;
                object value;
                if (devices.TryGetValue(deviceId, out properties) && properties.TryGetValue(property, out value))
                    return value;
                return null;
            }
        }
    }
}
