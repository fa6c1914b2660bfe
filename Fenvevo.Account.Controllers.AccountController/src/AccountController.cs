/*
 * Declares the account operations of one device, plus an abstract base whose static GetController
 * picks the implementation for a model by reflection. It looks up the model, builds a namespace
 * from the model's Controller name and loads "<namespace>.<Controller>AccountController" from the
 * assembly of that same name. It then invokes that type's static GetController with the adaptor
 * parameters, model name and device ID. A model the data does not know, or one without a
 * controller name, yields null rather than an exception. ControllerHelper simply forwards to the
 * shared localisation helper.
 */
using System;
using System.Reflection;
using log4net;
using Fenvevo.Core.Adaptors;
using Fenvevo.Account.Controllers.AccountController.ModelHandling;
using Fenvevo.Account.Controllers.AccountController.ValueObjects;

namespace Fenvevo.Account.Controllers.AccountController
{
    /// <summary>Account management of one device.</summary>
    public interface IAccountController
    {
        AccountsDeviceValue GetDeviceAccountSettings();
        void EditDeviceAccountSettings(AccountsDeviceValue value);
        void ChangeAdministratorCode(string oldAdminCode, string newAdminCode);
        void AddAccount(AccountsValue account);
        void AddAccounts(AccountsValue[] accounts);
        void EditAccount(AccountsValue account);
        void EditAccounts(AccountsValue[] accounts);
        void RemoveAccount(AccountsValue account);
        void RemoveAccounts(AccountsValue[] accounts);
        void RemoveAllAccounts();
        void ResetAllAccountCounters();
        void ResetAccountCounter(AccountsValue account);
        int GetAccountCount();
        AccountsValue GetAccount(string accountCode);
        AccountsListValue GetAccountList();
        bool UnlockSecurity();
        bool LockSecurity();
        AccountModel GetModelInfo();
    }

    /// <summary>
    /// Base of the account controllers of the device generations, and the factory that picks the
    /// controller of a device's model: the model data names the controller (e.g. BRAVALIA), whose
    /// assembly Fenvevo.Account.Controllers.AccountController.&lt;name&gt; is loaded by name.
    /// </summary>
    public abstract class AccountController : IAccountController
    {
        /// <summary>
        /// One logger shared by the base class and its static factory.
        /// </summary>
        protected static readonly ILog Log = LogManager.GetLogger("fenvevo.log");

        /// <summary>The model of the device, from the model data.</summary>
        protected AccountModel accountMdoel;

        protected AccountController(AdaptorParams adaptorParams, string modelName)
        {
            // May be null when the model name is not in the model data.
            this.accountMdoel = GetDeviceModel(modelName);
        }

        /// <summary>The model data of the model, or null for a model account management does not know.</summary>
        public static AccountModel GetDeviceModel(string modelName)
        {
            return AccountModel.GetModel(modelName);
        }

        /// <summary>The account controller of the device, or null when its model has none.</summary>
        public static IAccountController GetController(AdaptorParams adaptorParams, string modelName, string deviceId)
        {
            AccountModel model = GetDeviceModel(modelName);
            // An empty controller attribute counts the same as an unknown model: no controller,
            // null result.
            if (model == null || string.IsNullOrEmpty(model.Controller))
            {
                Log.Debug("AccountController.GetController: no account controller for model " + modelName);
                return null;
            }
            // Example: Controller "BRAVALIA" gives namespace
            // Fenvevo.Account.Controllers.AccountController.BRAVALIA and the type name
            // "...BRAVALIA.BRAVALIAAccountController,
            // Fenvevo.Account.Controllers.AccountController.BRAVALIA". The part after the comma is
            // the assembly name.
            string ns = typeof(AccountController).Namespace + "." + model.Controller;
            // With throwOnError true, a missing assembly or type throws here instead of returning
            // null, so a model with a controller name that cannot be loaded fails loudly.
            Type type = Type.GetType(ns + "." + model.Controller + "AccountController, " + ns, true);
            // The target type must declare a static GetController, public or not, taking exactly
            // these three arguments.
            MethodInfo factory = type.GetMethod("GetController", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                return (IAccountController)factory.Invoke(null, new object[] { adaptorParams, modelName, deviceId });
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the controller's own exception, such as an AccountControllerException,
                // so callers can catch it by type instead of receiving the reflection wrapper.
                throw e.InnerException;
            }
        }

        public abstract AccountsDeviceValue GetDeviceAccountSettings();
        public abstract void EditDeviceAccountSettings(AccountsDeviceValue value);
        public abstract void ChangeAdministratorCode(string oldAdminCode, string newAdminCode);
        public abstract void AddAccount(AccountsValue account);
        public abstract void AddAccounts(AccountsValue[] accounts);
        public abstract void EditAccount(AccountsValue account);
        public abstract void EditAccounts(AccountsValue[] accounts);
        public abstract void RemoveAccount(AccountsValue account);
        public abstract void RemoveAccounts(AccountsValue[] accounts);
        public abstract void RemoveAllAccounts();
        public abstract void ResetAllAccountCounters();
        public abstract void ResetAccountCounter(AccountsValue account);
        public abstract int GetAccountCount();
        public abstract AccountsValue GetAccount(string accountCode);
        public abstract AccountsListValue GetAccountList();
        public abstract bool UnlockSecurity();
        public abstract bool LockSecurity();
        public abstract AccountModel GetModelInfo();
    }

    public static class ControllerHelper
    {
        public static string GetLocalized(string key)
        {
            return AccountUtilites.GetLocalized(key);
        }
    }
}
