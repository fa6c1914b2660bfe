/*
 * Creates an account device object and records it in DEV_DEVICE_INFO under a random id, with its
 * address as SOAP_URI and an Admin login, so account code can find it; Dispose disposes the
 * device.
 */
using System;
using Fenvevo.Account.Data.AccountInfoData;
using FenvevoAccountDevice;

namespace FenvevoAccount.Tests
{
    /// <summary>A stand-in accounting device on 127.0.0.1, registered in the host's workspace as a device of
    /// the model the account model data knows.</summary>
    internal sealed class AccountDevice : IDisposable
    {
        public const string Model = "Stand-in Account MFP";

        /// <summary>
        /// The device's Admin user always gets the password "secret". The password argument only
        /// sets the stored LOGIN_PASSWORD, so any other value gives a workspace login that does not
        /// match the device.
        /// </summary>
        public AccountDevice(string password = "secret")
        {
            AccountHost.Workbench.ToString();
            Id = "dev-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Device = new AccountDeviceStandIn();
            Device.AddUser("Admin", "secret");
            AccountHost.Execute("INSERT INTO DEV_DEVICE_INFO (DEVICE_ID, DEVICE_STATUS, DISPLAY_NAME, MODEL_NAME, SOAP_URI, LOGIN_NAME, LOGIN_PASSWORD) VALUES (?, ?, ?, ?, ?, ?, ?)",
                Id, "READY", "Device " + Id, Model, Device.Address.ToString(), "Admin", password);
        }

        public string Id { get; private set; }

        public AccountDeviceStandIn Device { get; private set; }

        public void Dispose()
        {
            Device.Dispose();
        }
    }
}
