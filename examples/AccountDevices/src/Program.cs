// Example: the device plug-in's part for account management, which the host example leaves out.
//   AccountDevices.exe <workspace folder> add <device id> <SOAP address> <user> <password>
//     puts a stand-in accounting device in the workspace's device list (DEV_DEVICE_INFO) and refreshes it
//     as 001 does (AccountPolling.RefreshDevices); the host's account views then show it and its accounts.
//     A failed refresh is printed with its reason.
//   AccountDevices.exe <workspace folder> settings <device id>
//     shows the device's accounting-settings dialog (SectionsDialog) with 002's media-type section, filled
//     from the account data, and prints each change the section reports; a device the account data lacks is
//     reported as unknown.
namespace AccountDevices
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Windows.Forms;
    using Fenvevo.Account.Applications.AccountProperties;
    using Fenvevo.Account.Applications.DeviceAccountingSettings.Gui;
    using Fenvevo.Account.Data.AccountInfoData;
    using Fenvevo.Account.Services.AccountInfoPolling;
    using Fenvevo.Account.Services.AccountInfoPolling.Api;
    using Fenvevo.Core.Extension;
    using Fenvevo.Core.Services.DbController;
    using Fenvevo.Core.Services.Messaging;
    using Fenvevo.Device.Applications.CommonDeviceProperties;

    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            List<IActivator> activators = FenvevoHost.Program.Start(args[0]);
            if (args[1] == "add")
                Add(args[2], args[3], args[4], args[5]);
            else
                ShowSettings(args[2]);
            foreach (IActivator activator in activators)
                activator.Stop(new Dictionary<string, string[]>());
        }

        private static void Add(string deviceId, string address, string user, string password)
        {
            using (DbConnection connection = DbControllerFactory.GetDbController().CreateConnection())
            {
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = "UPDATE OR INSERT INTO DEV_DEVICE_INFO (DEVICE_ID, DISPLAY_NAME, IP_ADDRESS, MODEL_NAME, SOAP_URI, LOGIN_NAME, LOGIN_PASSWORD) VALUES (?, ?, ?, ?, ?, ?, ?) MATCHING (DEVICE_ID)";
                foreach (object value in new object[] { deviceId, deviceId, new Uri(address).Host, "Stand-in Account MFP", address, user, password })
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.Value = value;
                    command.Parameters.Add(parameter);
                }
                command.ExecuteNonQuery();
            }
            AccountPollingResult failed = null;
            GlobalEventHandler onResult = delegate(object sender, GlobalEventArgs e)
            {
                AccountPollingResult result = (AccountPollingResult)e[AccountPollingResult.ACCOUNT_POLLING_RESULT];
                if (!result.Result)
                    failed = result;
            };
            EventManagerFactory.GetEventManager().AddHandler(AccountPollingResult.ACCOUNT_POLLING_RESULT, onResult);
            AccountPolling.RefreshDevices(new List<string> { deviceId }, AccountPolling.AccountPollingProperties.All);
            EventManagerFactory.GetEventManager().RemoveHandler(AccountPollingResult.ACCOUNT_POLLING_RESULT, onResult);
            if (failed != null)
                Console.WriteLine("{0}: refresh failed: {1}", deviceId, failed.Reason);
            else
                Console.WriteLine("{0}: {1} accounts", deviceId, AccountInfoMemoryDB.GetAccountsCount(deviceId));
        }

        /// <summary>The device's media lists and its media counters' paper sizes and types in the section.</summary>
        public static void Fill(MediaTypeSection section, string deviceId)
        {
            DeviceMediaList lists = AccountInfoMemoryDB.GetDeviceMediaList(deviceId);
            List<DeviceMedia> medias = AccountInfoMemoryDB.GetDeviceAccountObject(deviceId, true, true).Medias;
            Render(section, AccountProperty.ID_MEDIA_TYPES_LIST, lists.MediaTypes, medias.ConvertAll(m => m.MediaType));
            Render(section, AccountProperty.ID_MEDIA_SIZES_LIST, lists.MediaSizes, medias.ConvertAll(m => m.PaperSize));
        }

        private static void Render(MediaTypeSection section, int propertyId, List<string> values, List<string> value)
        {
            ListPropertyEntity property = (ListPropertyEntity)section.GetPropertyById(propertyId);
            property.Values = values;
            property.Value = value;
            section.Render(property);
        }

        private static void ShowSettings(string deviceId)
        {
            if (AccountInfoMemoryDB.GetDeviceAccountObject(deviceId, true, true) == null)
            {
                Console.WriteLine("{0}: unknown device", deviceId);
                return;
            }
            using (SectionsDialog dialog = new SectionsDialog())
            using (MediaTypeSection section = new MediaTypeSection())
            {
                section.DeviceId = deviceId;
                section.Owner = dialog;
                dialog.Text = deviceId;
                dialog.Controls.Add(section);
                Fill(section, deviceId);
                section.NormalizeSize();
                dialog.ClientSize = section.Size;
                dialog.PropertyChanged += delegate
                {
                    foreach (PropertyEntity property in dialog.ChangedProperties)
                        Console.WriteLine("{0}: {1}", property.PropertyID == AccountProperty.ID_MEDIA_TYPES_LIST ? "media types" : "paper sizes",
                            string.Join(", ", (List<string>)section.GetValue(property)));
                };
                dialog.ShowDialog();
            }
        }
    }
}
