// Stand-in for the multi-set framework's progress helpers (CommonMultiSet.Copiers.CoperUtilites,
// GuiCheckLogin): the progress window lists one row per device step (device, operation, status, reason),
// and a device is logged in to with the credentials stored for it.
using System;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Controllers.LoginController;
using Fenvevo.Device.Data.DeviceInfoData;
using Fenvevo.Device.Services.DeviceConnection;
using Fenvevo.Device.Services.DeviceConnection.ValueObjects;

namespace Fenvevo.Device.Applications.CommonMultiSet.Copiers
{
    public static class CoperUtilites
    {
        /// <summary>The message columns of a progress window: device, operation, status, reason.</summary>
        public static void SetProgressStandardColumns(LoadingWindow window)
        {
            window.SetColumns(new string[]
            {
                LocalizeManager.GetLocalized("device"), LocalizeManager.GetLocalized("operation"),
                LocalizeManager.GetLocalized("status"), LocalizeManager.GetLocalized("reason")
            });
        }

        /// <summary>A row for a step on the device (or, with isFile, on the file of that name).</summary>
        public static void AddExtendedMessage(IProgressSender sender, string id, string message, string status, string reason, ProgressSenderIconList icon, bool isFile)
        {
            sender.SendMessage(new string[] { isFile ? id : GetShortDeviceInformation(id), message, status, reason }, icon);
        }

        public static void AddExtendedMessage(IProgressSender sender, string id, string message, string status, string reason, ProgressSenderIconList icon)
        {
            AddExtendedMessage(sender, id, message, status, reason, icon, false);
        }

        /// <summary>A row for a step on the device, the device named with its address and host name.</summary>
        public static void AddExtendedDeviceMessage(IProgressSender sender, string deviceId, string message, string status, string reason, ProgressSenderIconList icon)
        {
            sender.SendMessage(new string[] { GetDeviceInformation(deviceId), message, status, reason }, icon);
        }

        /// <summary>"display name (IP address)"; the id when the device is unknown.</summary>
        public static string GetShortDeviceInformation(string deviceId)
        {
            string name = DeviceInfoMemoryDB.GetPropertyByColumnName(deviceId, "DISPLAY_NAME") as string;
            string ip = DeviceInfoMemoryDB.GetPropertyByColumnName(deviceId, "IP_ADDRESS") as string;
            return name == null ? deviceId : name + " (" + ip + ")";
        }

        /// <summary>"display name (IP address, host name)"; the id when the device is unknown.</summary>
        public static string GetDeviceInformation(string deviceId)
        {
            string name = DeviceInfoMemoryDB.GetPropertyByColumnName(deviceId, "DISPLAY_NAME") as string;
            string ip = DeviceInfoMemoryDB.GetPropertyByColumnName(deviceId, "IP_ADDRESS") as string;
            string host = DeviceInfoMemoryDB.GetPropertyByColumnName(deviceId, "HOST_NAME") as string;
            return name == null ? deviceId : string.Format("{0} ({1}, {2})", name, ip, host);
        }
    }

    public static class GuiCheckLogin
    {
        public enum LoginLevel
        {
            nvram,
            Admin
        }

        /// <summary>
        /// Logs in to the device at the level with its stored credentials. On failure sender.Result holds
        /// the reason: a string key, or the exception.
        /// </summary>
        public static bool Login(IProgressSender sender, string deviceId, LoginLevel level)
        {
            try
            {
                ConnectionInfo connection = DeviceConnection.Instance.GetPrimaryConnection(deviceId);
                if (connection == null)
                {
                    sender.Result = "deviceStatusErrorConnectionFailed";
                    return false;
                }
                LoginController.LoginLevel deviceLevel = level == LoginLevel.Admin ? LoginController.LoginLevel.Admin : LoginController.LoginLevel.nvram;
                ILoginController login = LoginController.GetLoginController(connection.GetAdaptorParams(), connection.ModelName, deviceId);
                if (login.Login(deviceLevel, deviceLevel))
                {
                    return true;
                }
                sender.Result = "auth_fail";
                return false;
            }
            catch (Exception e)
            {
                sender.Result = e;
                return false;
            }
        }
    }
}
