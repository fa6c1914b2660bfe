// Stand-in for the device plug-in's connection service (Fenvevo.Device.Services.DeviceConnection): the
// connection data of a device comes from its DEV_DEVICE_INFO row, and exclusive access is a lock per device.
using System;
using System.Collections.Generic;
using System.Threading;
using Fenvevo.Core.Adaptors;
using Fenvevo.Core.Adaptors.Soap;
using Fenvevo.Device.Data.DeviceInfoData;
using Fenvevo.Device.Services.DeviceConnection.ValueObjects;

namespace Fenvevo.Device.Services.DeviceConnection.ValueObjects
{
    public enum AccessMode { AccessToUseDevice, ReadWrite, Exclusive }

    public class AccessLevel
    {
        public AccessLevel(string statusMsg, AccessMode mode)
        {
            this.StatusMsg = statusMsg;
            this.Mode = mode;
        }

        public string StatusMsg { get; set; }
        public AccessMode Mode { get; private set; }
    }

    public class LoginInfo
    {
        public string GetLogin { get; internal set; }
        public string GetPassword { get; internal set; }
        public string UserAccessLogin { get; set; }
        public string UserAccessPassword { get; set; }
    }

    public class ConnectionInfo
    {
        public string DeviceId { get; internal set; }
        public string ModelName { get; internal set; }
        public string SoapUri { get; internal set; }
        public LoginInfo Login { get; internal set; }

        /// <summary>How the device is reached: its SOAP address, with the user access login.</summary>
        public AdaptorParams GetAdaptorParams()
        {
            SoapParams soap = new SoapParams();
            soap.Uri = SoapUri;
            soap.SoapTimeout = 30000;
            AdaptorParams adaptorParams = new AdaptorParams(soap);
            adaptorParams.Login = Login.UserAccessLogin;
            adaptorParams.Password = Login.UserAccessPassword;
            return adaptorParams;
        }

        public override string ToString()
        {
            return DeviceId + " " + ModelName + " " + SoapUri;
        }
    }

    public class AccessHandle
    {
        public ConnectionInfo ConnInfo { get; internal set; }
        public AdaptorParams Params { get; internal set; }
        public AccessLevel AccessLevel { get; internal set; }
    }
}

namespace Fenvevo.Device.Services.DeviceConnection
{
    public class DeviceConnection
    {
        private static readonly DeviceConnection instance = new DeviceConnection();
        private readonly Dictionary<string, SemaphoreSlim> exclusive = new Dictionary<string, SemaphoreSlim>();

        public static DeviceConnection Instance
        {
            get { return instance; }
        }

        /// <summary>The connection data of the device; an exception when the device is unknown.</summary>
        public ConnectionInfo GetPrimaryConnection(string deviceId)
        {
            Dictionary<string, object> row = DeviceInfoMemoryDB.Read(deviceId);
            if (row.Count == 0)
            {
                throw new ArgumentException("Unknown device " + deviceId);
            }
            ConnectionInfo info = new ConnectionInfo();
            info.DeviceId = deviceId;
            info.ModelName = row["MODEL_NAME"] as string;
            info.SoapUri = row["SOAP_URI"] as string;
            info.Login = new LoginInfo();
            info.Login.GetLogin = info.Login.UserAccessLogin = row["LOGIN_NAME"] as string;
            info.Login.GetPassword = info.Login.UserAccessPassword = row["LOGIN_PASSWORD"] as string;
            return info;
        }

        public AccessHandle RequestAccess(string deviceId, AccessMode mode)
        {
            AccessHandle handle = new AccessHandle();
            handle.ConnInfo = GetPrimaryConnection(deviceId);
            handle.Params = handle.ConnInfo.GetAdaptorParams();
            handle.AccessLevel = new AccessLevel(string.Empty, mode);
            return handle;
        }

        /// <summary>Takes the device for this caller alone, waiting up to timeout ms (0: as long as it
        /// takes); the device's status shows the access level's message until it is released.</summary>
        public AccessHandle RequestExclusiveAccess(string deviceId, AccessLevel level, int timeout)
        {
            SemaphoreSlim gate;
            lock (exclusive)
            {
                if (!exclusive.TryGetValue(deviceId, out gate))
                {
                    exclusive[deviceId] = gate = new SemaphoreSlim(1, 1);
                }
            }
            if (!gate.Wait(timeout <= 0 ? Timeout.Infinite : timeout))
            {
                throw new TimeoutException("Device " + deviceId + " is in use.");
            }
            AccessHandle handle = RequestAccess(deviceId, level.Mode);
            handle.AccessLevel = level;
            return handle;
        }

        public void ReleaseExclusiveAccess(AccessHandle handle)
        {
            lock (exclusive)
            {
                exclusive[handle.ConnInfo.DeviceId].Release();
            }
        }
    }
}
