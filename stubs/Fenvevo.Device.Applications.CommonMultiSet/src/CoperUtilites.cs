// Stand-in for the multi-set framework's progress helpers (CommonMultiSet.Copiers.CoperUtilites,
// GuiCheckLogin): the progress window lists one row per device or file step (device or file, operation,
// status, reason), a device is logged in to with the credentials stored for it, a settings file is
// validated against its XML schema, and a copier's XML file carries a checksum of its content (an XML
// comment at its end) that is checked when the file is read back.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using log4net;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Controllers.DeviceController;
using Fenvevo.Device.Controllers.LoginController;
using Fenvevo.Device.Data.DeviceInfoData;
using Fenvevo.Device.Services.DeviceConnection;
using Fenvevo.Device.Services.DeviceConnection.ValueObjects;

namespace Fenvevo.Device.Applications.CommonMultiSet.Copiers
{
    public static class CoperUtilites
    {
        private static readonly ILog log = LogManager.GetLogger("fenvevo.log");
        private const string ChecksumStart = "<!--checksum ";
        private const string ChecksumEnd = "-->";

        public static void WriteLog(string message)
        {
            log.Info(message);
        }

        public static void WriteErrorLog(string message)
        {
            log.Error(message);
        }

        public static void WriteDebugLog(string message)
        {
            log.Debug(message);
        }

        /// <summary>The message columns of a progress window that writes or reads a file: file, operation, status, reason.</summary>
        public static void SetProgressFileColumns(LoadingWindow window)
        {
            window.SetColumns(new string[]
            {
                LocalizeManager.GetLocalized("file"), LocalizeManager.GetLocalized("operation"),
                LocalizeManager.GetLocalized("status"), LocalizeManager.GetLocalized("reason")
            });
        }

        /// <summary>
        /// Validates the XML file against the schema file; false, with a message row for the first error,
        /// when the file does not match it or the schema can't be read.
        /// </summary>
        public static bool ValidateXml(string fileName, string schemaFileName, IProgressSender sender)
        {
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.XmlResolver = null;
                settings.ValidationType = ValidationType.Schema;
                using (XmlReader schema = XmlReader.Create(schemaFileName))
                {
                    settings.Schemas.Add(null, schema);
                }
                using (XmlReader reader = XmlReader.Create(fileName, settings))
                {
                    while (reader.Read())
                    {
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                WriteErrorLog("MultiSet: ValidateXml: " + fileName + ": " + e.Message);
                sender.SetHeaderText(LocalizeManager.GetLocalized("error"));
                AddExtendedMessage(sender, fileName, LocalizeManager.GetLocalized("valideteSourceFile"),
                    LocalizeManager.GetLocalized("Failed"), e.Message, ProgressSenderIconList.Error, true);
                return false;
            }
        }

        /// <summary>Appends the checksum of the file's content to the file.</summary>
        public static void AddChecksum(string fileName)
        {
            string content = File.ReadAllText(fileName, Encoding.UTF8);
            File.AppendAllText(fileName, ChecksumStart + Checksum(content) + ChecksumEnd, new UTF8Encoding(false));
        }

        /// <summary>
        /// Checks the checksum at the end of the file against the content before it. A missing or wrong
        /// checksum gets a message row and an InvalidDataException.
        /// </summary>
        public static void CheckChecksum(string fileName, IProgressSender sender)
        {
            string content = File.ReadAllText(fileName, Encoding.UTF8).TrimEnd();
            int start = content.LastIndexOf(ChecksumStart, StringComparison.Ordinal);
            if (start < 0 || !content.EndsWith(ChecksumEnd, StringComparison.Ordinal)
                || content.Substring(start + ChecksumStart.Length, content.Length - start - ChecksumStart.Length - ChecksumEnd.Length) != Checksum(content.Substring(0, start)))
            {
                WriteErrorLog("MultiSet: CheckChecksum: wrong checksum in " + fileName);
                AddExtendedMessage(sender, fileName, LocalizeManager.GetLocalized("valideteSourceFile"),
                    LocalizeManager.GetLocalized("Failed"), LocalizeManager.GetLocalized("wrongChecksum"), ProgressSenderIconList.Error, true);
                throw new InvalidDataException("wrongChecksum");
            }
        }

        private static string Checksum(string content)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(content))).Replace("-", string.Empty);
            }
        }

        /// <summary>
        /// Logs in to the device at the level; when that fails, a row (device, connecting, Failed, reason)
        /// in the standard device columns.
        /// </summary>
        public static bool CheckLoginWithStandardDeviceColumns(IProgressSender sender, string deviceId, GuiCheckLogin.LoginLevel level)
        {
            if (GuiCheckLogin.Login(sender, deviceId, level))
            {
                return true;
            }
            string reason = sender.Result as string;
            Exception error = sender.Result as Exception;
            if (error != null)
            {
                reason = error is ConnectException || error is DeviceControllerTimeoutException || error is System.Net.WebException
                    ? "deviceStatusErrorConnectionFailed" : error.Message;
            }
            AddExtendedMessage(sender, deviceId, LocalizeManager.GetLocalized("connectingToDevice"),
                LocalizeManager.GetLocalized("Failed"), LocalizeManager.GetLocalized(reason), ProgressSenderIconList.Error);
            sender.OpenDetails();
            return false;
        }

        /// <summary>The message columns of a progress window: device, operation, status, reason.</summary>
        public static void SetProgressStandardColumns(LoadingWindow window)
        {
            window.SetColumns(new string[]
            {
                LocalizeManager.GetLocalized("device"), LocalizeManager.GetLocalized("operation"),
                LocalizeManager.GetLocalized("status"), LocalizeManager.GetLocalized("reason")
            });
        }

        /// <summary>A row for a step on the device (or, with isFile, on the file of that name). The callers give
        /// the status and reason as keys ("Failed", "UnknownError") or as texts: each is looked up, and a text is
        /// kept as it is.</summary>
        public static void AddExtendedMessage(IProgressSender sender, string id, string message, string status, string reason, ProgressSenderIconList icon, bool isFile)
        {
            sender.SendMessage(new string[] { isFile ? id : GetShortDeviceInformation(id), message, LocalizeManager.GetLocalized(status), LocalizeManager.GetLocalized(reason) }, icon);
        }

        public static void AddExtendedMessage(IProgressSender sender, string id, string message, string status, string reason, ProgressSenderIconList icon)
        {
            AddExtendedMessage(sender, id, message, status, reason, icon, false);
        }

        /// <summary>A row for a step on the device, the device named with its address and host name; the status and
        /// reason looked up as in AddExtendedMessage.</summary>
        public static void AddExtendedDeviceMessage(IProgressSender sender, string deviceId, string message, string status, string reason, ProgressSenderIconList icon)
        {
            sender.SendMessage(new string[] { GetDeviceInformation(deviceId), message, LocalizeManager.GetLocalized(status), LocalizeManager.GetLocalized(reason) }, icon);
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
        /// the reason: its text (001 shows a string as it is), or the exception.
        /// </summary>
        public static bool Login(IProgressSender sender, string deviceId, LoginLevel level)
        {
            try
            {
                ConnectionInfo connection = DeviceConnection.Instance.GetPrimaryConnection(deviceId);
                if (connection == null)
                {
                    sender.Result = LocalizeManager.GetLocalized("deviceStatusErrorConnectionFailed");
                    return false;
                }
                LoginController.LoginLevel deviceLevel = level == LoginLevel.Admin ? LoginController.LoginLevel.Admin : LoginController.LoginLevel.nvram;
                ILoginController login = LoginController.GetLoginController(connection.GetAdaptorParams(), connection.ModelName, deviceId);
                if (login.Login(deviceLevel, deviceLevel))
                {
                    return true;
                }
                sender.Result = LocalizeManager.GetLocalized("auth_fail");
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
