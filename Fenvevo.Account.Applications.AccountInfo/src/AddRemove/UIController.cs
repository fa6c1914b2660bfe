/*
 * Runs account and device add/remove and counter-reset operations on one or more devices behind a
 * progress window, then brings the in-memory account database in line with the result. DoOperation
 * hands the window the operation, the account list and the device list. DoOperationThread checks
 * each device's connection and login, queues one PerformingSpecificOperations work item per
 * authenticated device with its own State, and waits on all of them. It then refreshes from the
 * devices, writes changes straight to the database, or resets stored counters. Devices without
 * their own account list use the shared list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using log4net;
using ICSharpCode.Core;
using Fenvevo.Device.Services.DeviceConnection;
using Fenvevo.Device.Services.DeviceConnection.ValueObjects;
using Fenvevo.Account.Controllers.AccountController;
using Fenvevo.Account.Controllers.AccountController.ValueObjects;
using Fenvevo.Account.Controllers.AccountController.Exceptions;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Applications.CommonMultiSet.Copiers;
using System.Threading;
using Fenvevo.Account.Services.AccountInfoPolling;
using Fenvevo.Account.Services.AccountInfoPolling.Api;
using Fenvevo.Core.Services.Messaging;

using Fenvevo.Device.Data.DeviceInfoData;
using Fenvevo.Account.Data.AccountInfoData;
using Fenvevo.Account.Controllers.AccountController.ModelHandling;

namespace Fenvevo.Account.Applications.AccountInfo.AddRemove
{
    /// <summary>
    /// UIController class
    /// </summary>
    public class UIController
    {
        #region Constants
        /// <summary>
        /// Value PropertyService.Get falls back to when nothing is stored under
        /// ACCOUNT_CRITICAL_UPDATE_COUNT. Only IsRefreshDbFromDevice reads either constant.
        /// </summary>
        private const int DEFAULT_ACCOUNT_UPDATE = 50;
        /// <summary>
        /// Property key whose stored integer takes the place of DEFAULT_ACCOUNT_UPDATE.
        /// </summary>
        private const string ACCOUNT_CRITICAL_UPDATE_COUNT = "AccountCriticalCountUpdate";
        #endregion

        #region Fields
        /// <summary>
        /// Static logger shared by every instance and by the static helpers. AccountManager creates
        /// its own logger under the same name, so both write to the same log4net logger.
        /// </summary>
        private static ILog logger = LogManager.GetLogger("fenvevo.log");
        /// <summary>
        /// Shared account list, read for every device whose Accounts is null. DoOperationThread
        /// declares a local of the same name taken from its parameters, which shadows this field
        /// there. PerformingSpecificOperations, ResetCounters, GetOperationCount, AddAccountToDB
        /// and DeleteAccountFromDB read the field directly, and it can be null.
        /// </summary>
        private ICollection<AccountContent> accContL;
        /// <summary>
        /// Device list that every operation walks. GetOperationCount, ResetCounters and
        /// CheckForLoginOrConnectionErrs read this field directly, while DoOperationThread reads
        /// the same list from its parameter array.
        /// </summary>
        private ICollection<DeviceContent> devContL;
        #endregion
        
        #region Constructors
        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        /// <param name="accContL">accContL</param>
        /// <param name="devContL">devContL</param>
        public UIController(ICollection<AccountContent> accContL, ICollection<DeviceContent> devContL)
        {
            // Both references are stored through the properties as given. Null is accepted here,
            // and each later reader decides how to treat it.
            AccountContentL = accContL;
            DeviceContentL = devContL;
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Static method for retrieving the Account controller for a specified device
        /// </summary>
        /// <param name="deviceId">device id for which we want the corresponding account controller</param>
        /// <returns>the account controller or throws an exception</returns>
        public static IAccountController GetController(String deviceId)
        {
            // Requests use access for the device, then picks the controller from the handle's
            // parameters and the connection's model name and device id. A null handle or null
            // connection info gives a null result rather than an exception. Exceptions thrown by
            // RequestAccess or by the controller lookup reach the caller.
            AccessHandle accessHandle = DeviceConnection.Instance.RequestAccess(deviceId, AccessMode.AccessToUseDevice);            
            IAccountController controller = null;
            if (accessHandle != null)
            {
                ConnectionInfo connectionInfo = null;
                if (accessHandle.ConnInfo != null)
                {
                    connectionInfo = accessHandle.ConnInfo;
                    controller = AccountController.GetController(accessHandle.Params, connectionInfo.ModelName, connectionInfo.DeviceId);
                }
            }
            return controller;
        }
        #endregion

        #region Instance Methods

        /// <summary>
        /// Returns the account controller that corresponds to a specified device connection AccessHandle
        /// </summary>
        /// <param name="accessHandle">device connection AccessHandle</param>
        /// <returns>IAccountController object</returns>
        public IAccountController GetController(AccessHandle accessHandle)
        {
            // Same lookup as the static overload, but for a handle the caller has already
            // requested. Every caller in this class calls RequestAccess itself just before this. A
            // null handle or null ConnInfo returns null.
            IAccountController controller = null;
            if (accessHandle != null)
            {
                ConnectionInfo connectionInfo = null;
                if (accessHandle.ConnInfo != null)
                {
                    connectionInfo = accessHandle.ConnInfo;
                    controller = AccountController.GetController(accessHandle.Params, connectionInfo.ModelName, connectionInfo.DeviceId);
                }
            }
            return controller;
        }

        #region Properties
        /// <summary>
        /// Gets or sets accContL
        /// </summary>
        public ICollection<AccountContent> AccountContentL
        {
            get { return accContL; }
            set { accContL = value; }
        }
        /// <summary>
        /// Gets or sets devContL
        /// </summary>
        public ICollection<DeviceContent> DeviceContentL
        {
            get { return devContL; }
            set { devContL = value; }
        }
        #endregion
        
        /// <summary>
        /// Does add/remove accounts and add/remove devices
        /// </summary>
        /// <param name="operation"></param>
        public void DoOperation(AccountOperations operation)
        {
            // With these defaults a cancel leaves the window open and waiting, and
            // DoOperationThread can still ask its refresh question afterwards. Only the two reset
            // cases below switch both settings, so that a cancel closes the window at once.
            LoadingWindow lw = new LoadingWindow();
            lw.IsCloseOnCancel(false);
            lw.IsWaitAfterCancel(true);
            lw.SetProgressType(ProgressBarStyle.Continuous);
            // The switch sets only the caption and the header text. An operation without a case
            // keeps the window's defaults.
            switch (operation)
            {
                case AccountOperations.NewAccount:
                    lw.SetWindowCaption(LocalizeManager.GetLocalized("tool_new_account"));
                    lw.SetHeaderText(LocalizeManager.GetLocalized("creating_account") + "...");
                    break;
                case AccountOperations.AddAccount:
                    lw.SetWindowCaption(LocalizeManager.GetLocalized("add_accounts"));
                    lw.SetHeaderText(LocalizeManager.GetLocalized("adding_accounts") + "...");
                    break;
                case AccountOperations.RemoveAccount:
                    lw.SetWindowCaption(LocalizeManager.GetLocalized("remove_accounts"));
                    lw.SetHeaderText(LocalizeManager.GetLocalized("removing_accounts") + "...");
                    break;
                case AccountOperations.AddRemAccount:
                    lw.SetWindowCaption(LocalizeManager.GetLocalized("add_remove_accounts"));
                    lw.SetHeaderText(LocalizeManager.GetLocalized("add_remove_accounts") + "...");
                    break;

                case AccountOperations.AddDevice:
                    lw.SetWindowCaption("Add Devices");
                    lw.SetHeaderText(LocalizeManager.GetLocalized("mes_add_devices") + "...");
                    break;
                case AccountOperations.RemoveDevice:
                    lw.SetWindowCaption(LocalizeManager.GetLocalized("remove_devices"));
                    lw.SetHeaderText(LocalizeManager.GetLocalized("remove_devices") + "...");
                    break;
                case AccountOperations.AddRemDevice:
                    lw.SetWindowCaption(LocalizeManager.GetLocalized("add_remove_devices"));
                    lw.SetHeaderText(LocalizeManager.GetLocalized("add_remove_devices") + "...");
                    break;

                case AccountOperations.ResetAccountCounters:
                    lw.SetWindowCaption(LocalizeManager.GetLocalized("mes_reset_counters"));
                    lw.SetHeaderText(LocalizeManager.GetLocalized("mes_reset_counters") + "...");
                    lw.IsCloseOnCancel(true);
                    lw.IsWaitAfterCancel(false);
                    break;
                case AccountOperations.ResetDeviceCountersForAllAccounts:
                    lw.SetWindowCaption(LocalizeManager.GetLocalized("mes_reset_counters"));
                    lw.SetHeaderText(LocalizeManager.GetLocalized("mes_reset_counters") + "...");
                    lw.IsCloseOnCancel(true);
                    lw.IsWaitAfterCancel(false);
                    break;
            }
            // The bar is sized at twice the operation count. Per-device work increments in units
            // of 100 per account, and the refresh phase adds up to about the same amount again.
            // Example: two devices with three accounts each give a count of 600 and a maximum of
            // 1200.
            lw.SetProgressMaximum(GetOperationCount(operation) * 2);
            // The window calls DoOperationThread with the parameters added below, in the order
            // they are added. That method checks indexes 0 to 2 against exactly this order.
            lw.ProcessParamsDelegate = new ProgressRoutineDelegateParams(DoOperationThread);
            lw.IsProgressAfterCancel = true;
            lw.AddParameter(operation);
            // A null shared list is replaced by an empty one only in the parameters. The reason is
            // that null fails the "is ICollection<AccountContent>" test, and DoOperationThread
            // would then close the window without doing anything. The field itself stays null.
            if (AccountContentL == null)
            {
                lw.AddParameter(new List<AccountContent>());
            }
            else
            {
                lw.AddParameter(AccountContentL);
            }
            // A null device list never reaches this line, because GetOperationCount above already
            // enumerates it and throws.
            lw.AddParameter(DeviceContentL);
            CoperUtilites.SetProgressStandardColumns(lw);
            lw.ShowDialog();

        }

        /// <summary>
        /// Returns 100 progress units per account per device. The unit matches the
        /// IncrementProgress(100) calls made after each account or device step. For a whole-device
        /// reset, each device counts once, whatever its accounts.
        /// </summary>
        private int GetOperationCount(AccountOperations operation)
        {
            int count = 0;
            if (operation == AccountOperations.ResetDeviceCountersForAllAccounts)
            {
                // Here count is the number of devices, so each device is worth 100 units. This
                // matches the single IncrementProgress(100) in ResetDeviceAllAccountCounters.
                count = devContL.Count;
            }
            else
            {
                foreach (DeviceContent devCont in devContL)
                {
                    var accsCont = devCont.Accounts;
                    // A device with no account list of its own uses the shared account list. The
                    // same fallback is repeated wherever per-device accounts are read.
                    if (accsCont == null)
                    {
                        accsCont = accContL;
                    }
                    // When both the device's own list and the shared list are null, the device
                    // adds nothing to the count.
                    if (accsCont != null)
                    {
                        count += accsCont.Count;
                    }
                }
            }
            // Example: three devices, two of them with their own lists of 2 accounts and one
            // falling back to a shared list of 5, give (2 + 2 + 5) * 100 = 900.
            return count * 100;
        }

        /// <summary>
        /// Call of reset counters by account. Starts in a new stream
        /// </summary>
        /// <param name="operation">Call operation</param>
        public void ResetCounters(AccountOperations operation)
        {
            // The caller returns as soon as the work item is queued. No progress window is
            // involved, and results appear only in the log.
            ThreadPool.QueueUserWorkItem(new WaitCallback(ResetCounters), operation);
        }

        /// <summary>
        /// Reset counters by account. Waiting for the stream to be running
        /// </summary>
        /// <param name="obj">Call operation</param>
        private void ResetCounters(object obj)
        {
            // The method returns early when the device list is null or the argument is not an
            // AccountOperations. A null shared account list is treated as empty below.
            if (devContL == null || !(obj is AccountOperations))
            {
                return;
            }
            string devID = null;
            AccountOperations operation = (AccountOperations)obj;
            // Devices are handled one after another on this pool thread. An exception on one
            // device is logged and the loop moves on to the next device.
            foreach (DeviceContent devCont in devContL)
            {
                try
                {
                    devID = devCont.DeviceId;
                    // Each device gets its own access request and controller. A null controller is
                    // logged as an error, and the loop moves to the next device without any lock
                    // attempt.
                    AccessHandle accHand = DeviceConnection.Instance.RequestAccess(devID, AccessMode.AccessToUseDevice);
                    IAccountController controller = GetController(accHand);
                    if (controller != null)
                    {
                        // An exception thrown by UnlockSecurity skips the relock after this block
                        // and lands in the per-device catch at the end of the loop.
                        if (Unlock(controller))
                        {
                            if (operation == AccountOperations.ResetDeviceCountersForAllAccounts)
                            {
                                try
                                {
                                    logger.Debug("UIController.ResetCounters() (1) Starting to reset all counters on deviceID = " + devID);
                                    // RefreshDevice below is given only the device id, so the
                                    // whole device is polled rather than a list of accounts.
                                    controller.ResetAllAccountCounters();
                                    logger.Debug("UIController.ResetCounters() (2) Reset is done. Starting to refresh deviceID = " + devID);
                                    // Security is relocked before polling so the refresh runs
                                    // against a locked account table. A failed lock here is
                                    // ignored, and the method tries to lock again after this
                                    // branch.
                                    try
                                    {
                                        controller.LockSecurity();
                                    }
                                    catch
                                    {
                                    }
                                    AccountPolling.RefreshDevice(devID);
                                }
                                catch (Exception ex)
                                {
                                    // A failure in the reset or the refresh is logged at debug
                                    // level only. The LockSecurity call that follows this branch
                                    // still runs.
                                    logger.Debug("UIController.ResetCounters(). (1)", ex);
                                }
                            }
                            else if (operation == AccountOperations.ResetAccountCounters)
                            {
                                // A failure on one account is logged and does not stop the reset
                                // of the remaining accounts on this device.
                                IEnumerable<AccountContent> accsCont = devCont.Accounts;
                                // With neither a device list nor a shared list there is nothing to
                                // reset. The empty list lets both loops below run zero times, and
                                // RefreshAccounts is still called with an empty id list.
                                if (accsCont == null)
                                {
                                    accsCont = accContL ?? new List<AccountContent>();
                                }
                                foreach (AccountContent accCont in accsCont)
                                {
                                    try
                                    {
                                        // Each AccountContent becomes an AccountsValue carrying
                                        // id, name and subname, the form the controller methods
                                        // take. The same conversion recurs in AddRemoveAccounts
                                        // and ResetAccountCounters.
                                        AccountsValue accVal = new AccountsValue(accCont.AccountId);
                                        accVal.AccountName = accCont.AccountName;
                                        accVal.AccountSubName = accCont.AccountSubName;
                                        logger.Debug("UIController.ResetCounters() (1) Starting to reset counters on deviceID = " + devID + " for accountID = " + accCont.AccountId);
                                        controller.ResetAccountCounter(accVal);
                                        logger.Debug("UIController.ResetCounters() (2) Reset is done on deviceID = " + devID + " for accountID = " + accCont.AccountId);
                                    }
                                    catch (Exception ex)
                                    {
                                        logger.Debug("UIController.ResetCounters(). (1)", ex);
                                    }
                                }
                                try
                                {
                                    controller.LockSecurity();
                                }
                                catch
                                {
                                }
                                // The id list covers every account in accsCont, including those
                                // whose reset threw above, so all of them are refreshed.
                                List<string> accIds = new List<string>();
                                foreach (AccountContent accCont in accsCont)
                                {
                                    accIds.Add(accCont.AccountId);
                                }
                                // The handler only logs refresh results. It is registered just for
                                // the duration of RefreshAccounts and removed right after, so
                                // results fired after that call returns are not logged.
                                IEventManager eventMan = EventManagerFactory.GetEventManager();
                                GlobalEventHandler handler = delegate(object senderE, GlobalEventArgs e)
                                {
                                    // The argument is looked up under the same key as the event
                                    // name. Anything that is not an AccountPollingResult is
                                    // ignored.
                                    AccountPollingResult pollingResult = e["REFRESH_ACCOUNT_RESULT"] as AccountPollingResult;
                                    if (pollingResult != null)
                                    {
                                        if (pollingResult.Result)
                                        {
                                            logger.DebugFormat("UIController.ResetCounters(): Refreshing accountID={0} on deviceID={1} was successfully", pollingResult.AccountID, pollingResult.DeviceID);
                                        }
                                        else if (pollingResult.IsTimeout)
                                        {
                                            logger.DebugFormat("UIController.ResetCounters(): Can not refresh accountID={0} on deviceID={1} because was timed out", pollingResult.AccountID, pollingResult.DeviceID);
                                        }
                                        else
                                        {
                                            logger.DebugFormat("UIController.ResetCounters(): Can not refresh accountID={0} on deviceID={1}", pollingResult.AccountID, pollingResult.DeviceID);
                                        }
                                    }
                                };
                                eventMan.AddHandler("REFRESH_ACCOUNT_RESULT", handler);
                                AccountPolling.RefreshAccounts(devID, accIds);
                                eventMan.RemoveHandler("REFRESH_ACCOUNT_RESULT", handler);
                            }
                        }
                        else
                        {
                            logger.Error("UIController.ResetCounters(). Cannot Unlock account table.");
                        }
                        // The table is locked again for every device that got a controller,
                        // whether or not the unlock and reset succeeded.
                        if (!controller.LockSecurity())
                        {
                            logger.Error("UIController.ResetCounters(). Cannot Lock account table.");
                        }
                    }
                    else
                    {
                        logger.Error("UIController.ResetCounters(). Cannot get account controller.");
                    }
                }
                catch (Exception e)
                {
                    // Any exception for this device ends up here at debug level, including one
                    // from RequestAccess or from the unlock. The loop then continues with the next
                    // device.
                    logger.Debug("UIController.ResetCounters(). (1)", e);
                }
            }
        }

        /// <summary>
        /// Shows an OK/Cancel question and returns the button pressed. DoOperationThread and
        /// RefreshDevices call it through sender.InvokeMethod with cancelMessageDelegate rather
        /// than directly.
        /// </summary>
        private DialogResult InvokeCancelDialog(string message, string caption)
        {
            DialogResult result;
            // Right-to-left UI cultures get right-aligned, right-to-left reading text. Other
            // cultures use the plain overload, whose default button is also the first one.
            if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                result = MessageBox.Show(message, caption,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            else
            {
                result = MessageBox.Show(message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            }
            // The refresh flag is set to the opposite of OK, so choosing OK means "don't refresh
            // from the device". The confirmation text has to keep that meaning.
            AccountInfo.RefreshFromDevice = (result != DialogResult.OK);
            return result;
        }

        /// <summary>
        /// The method is to perform the specified operation
        /// </summary>
        /// <param name="sender">The handle of the progress indicator window object</param>
        /// <param name="prms">The array of parameters</param>
        private void DoOperationThread(IProgressSender sender, object[] prms)
        {
            try
            {
                // The flag collects failures from every phase: the login checks, the per-device
                // work and the refresh. At the end it decides whether CloseProgress is called.
                bool wasErrors = false;
                String message = string.Empty;
                String deviceId = null;
                AccountOperations operation;
                ICollection<AccountContent> accContL = null;
                ICollection<DeviceContent> devContL = null;
                // Only devices that pass both the connection test and the login land in this list,
                // and only they get per-device work.
                List<DeviceContent> devContWithAutL = new List<DeviceContent>();
                List<String> deviceIDs = new List<String>();

                // The parameters must arrive in the order DoOperation adds them: operation,
                // account list, device list.
                if (prms != null && prms.Length > 2 &&
                      prms[0] is AccountOperations &&
                      prms[1] is ICollection<AccountContent> &&
                      prms[2] is ICollection<DeviceContent>)
                {

                    // After the type check these casts cannot fail. From here on, accContL and
                    // devContL are the locals taken from the parameters, not the fields.
                    operation = (AccountOperations)prms[0];
                    accContL = (ICollection<AccountContent>)prms[1];
                    devContL = (ICollection<DeviceContent>)prms[2];
                }
                else
                {
                    // Malformed parameters close the window at once, without calling
                    // ThreadFinished.
                    sender.CloseProgress();
                    return;
                }

                // A null result means the user cancelled during the login checks. Otherwise the
                // result is the boxed error flag. The ref lists are filled only with the devices
                // that passed.
                object obj = CheckForLoginOrConnectionErrs
                                (sender, ref devContWithAutL, ref deviceIDs, deviceId, wasErrors);
                // Neither this return nor the cancel return just below calls ThreadFinished or
                // CloseProgress from this method.
                if (obj == null)
                {
                    return;
                }
                wasErrors = (bool)obj;
                if (sender.IsCanceled)
                {
                    return;
                }
                // One event per device lets WaitAll block until every device has finished. Each
                // State carries that device's own error flag back.
                List<ManualResetEvent> resEvents = new List<ManualResetEvent>();
                List<State> states = new List<State>();
                foreach (DeviceContent devCont in devContWithAutL)
                {
                    // Each event starts unsignalled, and its work item sets it when it finishes.
                    ManualResetEvent resEv = new ManualResetEvent(false);
                    resEvents.Add(resEv);
                    State state = new State(sender, devCont, operation, resEv);
                    states.Add(state);
                    // Work items for different devices can run at the same time on the pool and
                    // share the same sender. Detail rows and progress increments can therefore
                    // arrive from several threads at once.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(PerformingSpecificOperations), state);
                }
                // WaitHandle.WaitAll throws when given an empty array or more than 64 handles.
                // With no authenticated devices, or with more than 64, the exception reaches the
                // outer catch, which only logs it and marks the thread finished.
                WaitHandle.WaitAll(resEvents.ToArray());

                // A device's flag is true if any step for it failed. OR-ing the flags keeps an
                // earlier login failure set as well.
                foreach (State state in states)
                {
                    wasErrors |= state.WasErrors;
                }

                // The dialog is shown through the sender, which is why InvokeCancelDialog is
                // wrapped in a delegate.
                cancelMessageDelegate showMessageDelegate = new cancelMessageDelegate(InvokeCancelDialog);
                List<String> noresetDeviceIDs = new List<String>();
                List<String> resetDeviceIDs = new List<String>();
                Dictionary<String, List<String>> resetAccountIdsDeviceDic = new Dictionary<string, List<string>>();
                // Devices that reset without errors are queued for a database counter reset. Every
                // other device, including every add/remove operation and any device that failed,
                // goes to the refresh list.
                foreach (State state in states)
                {
                    if ((operation == AccountOperations.ResetDeviceCountersForAllAccounts)
                            && (!state.WasErrors))
                    {
                        resetDeviceIDs.Add(state.DeviceContent.DeviceId);
                    }
                    else
                        if ((operation == AccountOperations.ResetAccountCounters)
                                && (!state.WasErrors))
                    {
                        // Account ids are recorded per device for the database reset. Assigning
                        // through the indexer means a device id listed twice keeps only its last
                        // list.
                        List<String> resetAccountIDs = new List<string>();
                        IEnumerable<AccountContent> accsCont = state.DeviceContent.Accounts;
                        if (accsCont == null)
                        {
                            accsCont = accContL;
                        }
                        // accContL here is the local parameter, which DoOperation never lets be
                        // null. So when a device has no list of its own, the shared list always
                        // stands in.
                        foreach (AccountContent accCont in accsCont)
                        {
                            resetAccountIDs.Add(accCont.AccountId);
                        }
                        resetAccountIdsDeviceDic[state.DeviceContent.DeviceId] = resetAccountIDs;
                    }
                    else
                    {
                        noresetDeviceIDs.Add(state.DeviceContent.DeviceId);
                    }
                }
                // After a cancel the user picks between refreshing and not refreshing. A Cancel
                // answer means the counters are still refreshed from the devices.
                if (sender.IsCanceled)
                {
                    // A single space is the caption when the sender is not a LoadingWindow.
                    string caption = " ";
                    if (sender is LoadingWindow)
                    {
                        caption = ((LoadingWindow)sender).Text;
                    }
                    // InvokeCancelDialog already sets the same flag inside this call, and this
                    // line sets it again from the returned button. For an OK/Cancel box the two
                    // agree: Cancel means refresh.
                    AccountInfo.RefreshFromDevice =
                        sender.InvokeMethod(showMessageDelegate,
                        LocalizeManager.GetLocalized("dont_refresh_counters_confirmation"), caption
                        ).Equals(DialogResult.Cancel);
                }
                if (noresetDeviceIDs.Count != 0)
                {
                    // Without a cancel in this run, the flag keeps whatever value it had before.
                    // So an earlier answer still decides between polling the devices and writing
                    // the database directly.
                    if (AccountInfo.RefreshFromDevice )
                    {
                        sender.SetHeaderText(LocalizeManager.GetLocalized("refreshing_counters"));
                        // The refresh share of the bar is scaled by the fraction of devices being
                        // refreshed. Example: an operation count of 600 with 1 of 3 devices being
                        // refreshed adds at most 200.
                        int progressMaximum =
                                GetOperationCount(operation) * noresetDeviceIDs.Count / devContL.Count;
                        // RefreshDevices polls the account, copy and device data for all listed
                        // devices. It can set wasErrors through ref when a device reports a
                        // failure.
                        RefreshDevices(sender, noresetDeviceIDs,
                        AccountPolling.AccountPollingProperties.ACCOUNT |
                        AccountPolling.AccountPollingProperties.COPY |
                        AccountPolling.AccountPollingProperties.DEVICE, ref wasErrors,
                        progressMaximum);
                    }
                    else
                    {
                        // UpdateDbWithNoRefreshFromDevice walks every State, not only the ids in
                        // noresetDeviceIDs, and skips only the devices with errors.
                        UpdateDbWithNoRefreshFromDevice(states, sender);
                    }
                }
                // A cancel at any point before this check ends the run here. The window closes
                // only if nothing failed, and the account-name write-back further down does not
                // happen.
                if (sender.IsCanceled)
                {
                    sender.ThreadFinished();
                    if (!wasErrors)
                    {
                        sender.CloseProgress();
                    }
                    return;
                }
                if (resetDeviceIDs.Count != 0)
                {
                    // The database reset runs only after the refresh step and only if the
                    // operation was not cancelled, so a cancelled run leaves the stored counters
                    // as they were.
                    AccountInfoMemoryDB.ResetCounters(resetDeviceIDs);
                }
                // Whole-device and per-account resets are written separately. A given operation
                // fills at most one of the two collections.
                if (resetAccountIdsDeviceDic.Count != 0)
                {
                    AccountInfoMemoryDB.ResetCounters(resetAccountIdsDeviceDic);
                }

                // A cancel that arrives during the database reset returns here without calling
                // ThreadFinished.
                if (sender.IsCanceled)
                {
                    return;
                }
                // Names are written back only for error-free devices. Each device has its own try
                // block, so one failing device is logged and the loop continues.
                foreach (State state in states)
                {
                    if (!state.WasErrors)
                    {
                        deviceId = state.DeviceContent.DeviceId;

                        try
                        {
                            // The model is looked up through the model name the device database
                            // gives for this device. A null model skips the device.
                            AccountModel accMod =
                                    AccountController.GetDeviceModel(DeviceInfoMemoryDB.GetCorrectModelName(deviceId));
                            // Account names are written back only for devices whose model has
                            // Caption set to false, and only for checked accounts that already
                            // exist in the database.
                            if (accMod != null && !accMod.Caption)
                            {
                                // One ACC_DEVICE object per device carries one ACC_COUNTERS child
                                // per matching account. All of them are written in a single
                                // InsertUpdateAccountingEntry call.
                                ObjectE objE = new ObjectE(deviceId);
                                objE.TableName = "ACC_DEVICE";
                                IEnumerable<AccountContent> accsCont = state.DeviceContent.Accounts;
                                if (accsCont == null)
                                {
                                    accsCont = accContL;
                                }
                                foreach (AccountContent accCont in accsCont)
                                {
                                    try
                                    {
                                        // Only NewAccount, AddAccount and AddRemAccount write
                                        // names. Every other operation takes the default branch
                                        // and adds nothing, so no write follows for it.
                                        switch (operation)
                                        {
                                            case AccountOperations.AddAccount:
                                            case AccountOperations.AddRemAccount:
                                            case AccountOperations.NewAccount:
                                                if (accCont.IsChecked)
                                                {
                                                    Fenvevo.Account.Data.AccountInfoData.Account account =
                                                                AccountInfoMemoryDB.GetAccountObject(deviceId, accCont.AccountId);
                                                    if (account != null && account.AccountID != null)
                                                    {
                                                        ObjectE objEi = new ObjectE(deviceId, account.AccountID);
                                                        objEi.Properties.Add("ACCOUNT_NAME", accCont.AccountName);
                                                        objEi.Properties.Add("ACCOUNT_SUBNAME", accCont.AccountSubName);
                                                        objEi.TableName = "ACC_COUNTERS";
                                                        objE.InnerObjects.Add(objEi);
                                                    }
                                                }
                                                break;
                                            default:
                                                break;
                                        }

                                    }
                                    catch { }
                                }
                                if (objE.InnerObjects.Count > 0)
                                {
                                    AccountInfoMemoryDB.InsertUpdateAccountingEntry(deviceId, objE, true);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            logger.Error("UIController.DoOperationThread(). (internal arror) (1) Exception catch : ", e);
                        }

                    }
                }
                // The window stays open when any device reported an error, so the user can read
                // the details.
                sender.ThreadFinished();
                if (!wasErrors)
                {
                    sender.CloseProgress();
                }
            }
            catch (Exception e)
            {
                // After an unexpected exception the thread is marked finished, but CloseProgress
                // is not called, so the window stays open for the user to close.
                logger.Error("UIController.DoOperationThread(). (global try catch) Exception catch : ", e);
                sender.ThreadFinished();
            }
        }

        /// <summary>
        /// The wasErrors and deviceId parameters are passed by value, so they are only local
        /// working values here. The error state goes back to the caller through the return value:
        /// null means cancelled, otherwise a boxed bool.
        /// </summary>
        private object CheckForLoginOrConnectionErrs(IProgressSender sender, ref List<DeviceContent> devContWithAuthL,
            ref List<String> deviceIDs, String deviceId, bool wasErrors)
        {
            // devContL here is the field, not the local of DoOperationThread. DoOperation passed
            // this same list as the thread's device parameter.
            foreach (DeviceContent devCont in devContL)
            {
                if (sender.IsCanceled)
                {
                    // Null tells the caller that the user cancelled. Devices checked so far stay
                    // in the ref lists.
                    return null;
                }
                deviceId = devCont.DeviceId;

                bool resultConnecting = true;
                bool resultLogin = false;
                resultConnecting = CheckDeviceConnected(deviceId);

                // A device that is not connected never gets a login attempt, so resultLogin stays
                // false and the device is reported as failed.
                if (resultConnecting)
                {
                    // Login runs at the nvram level through the shared progress sender.
                    resultLogin = GuiCheckLogin.Login(sender, deviceId, GuiCheckLogin.LoginLevel.nvram);
                }
                if (!resultLogin)
                {
                    wasErrors = true;
                    // A failed device gets a detail row and the loop continues, so every device is
                    // checked even after a failure.
                    DeviceConnectionFailed(sender, deviceId);
                    continue;
                }
                devContWithAuthL.Add(devCont);
                deviceIDs.Add(devCont.DeviceId);
            }
            // The flag is true if any device failed here. Returning it boxed lets null stand for a
            // cancel.
            return wasErrors;
        }

        /// <summary>
        /// When the login attempt left Cancel in sender.Result, the run is ended:
        /// ThreadFinished(false) and CloseProgress are called and no detail row is added. The
        /// caller's loop still continues and checks IsCanceled on its next iteration.
        /// </summary>
        private void DeviceConnectionFailed(IProgressSender sender, String deviceId)
        {
            // The operation has been canceled by the user
            if (sender.Result is DialogResult && (DialogResult)sender.Result == DialogResult.Cancel)
            {
                sender.ThreadFinished(false);
                sender.CloseProgress();
                return;
            }

            String reason = LocalizeManager.GetLocalized("deviceStatusErrorConnectionFailed");
            // The reason comes from sender.Result as left by the login attempt. An exception
            // message is used as a localization key, and a string is used as given.
            if (sender.Result is Exception)
            {
                reason = LocalizeManager.GetLocalized(((Exception)sender.Result).Message);
            }
            else if (sender.Result is String)
            {
                reason = (String)sender.Result;
            }
            // The row holds the device id, the localized connecting step, Failed and the reason,
            // with an error icon.
            CoperUtilites.AddExtendedMessage(sender, deviceId,
                LocalizeManager.GetLocalized("connectingToDevice"),
                LocalizeManager.GetLocalized("Failed"), reason,
                ProgressSenderIconList.Error);
            // The details pane is opened and the header switched, so the failure stays visible
            // while the remaining devices are checked.
            sender.OpenDetails();
            sender.SetHeaderText(LocalizeManager.GetLocalized("error_has_occurred"));
        }

        private bool CheckDeviceConnected(string deviceId)
        {
            // Only a failure whose message contains "Cannot connect to the device" counts as
            // disconnected. Any other exception, including the null-controller case, still returns
            // true so the login step can report it.
            IAccountController controller = null;
            try
            {
                AccessHandle accessHandle =
                        DeviceConnection.Instance.RequestAccess(deviceId, AccessMode.AccessToUseDevice);
                // The controller obtained here serves only as a reachability test and is not kept.
                // PerformingSpecificOperations requests access and a controller again.
                controller = GetController(accessHandle);
                if (controller == null)
                {
                    throw new Exception("Could not retrieve the AccountController corresponding to the device connection AccessHandle");
                }
            }
            catch (Exception e)
            {
                logger.Debug("AccountInfo.AddRemove.UIController.DoOperationThread(): Device connection test: Exception catch : ", e);
                if (e.Message.Contains("Cannot connect to the device"))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Device refresh use an account polling 
        /// </summary>
        /// <param name="sender">Call progress window</param>
        /// <param name="deviceID">Device ID for polling</param>
        /// <param name="pollingType">Account polling</param>
        /// <param name="wasErrors">Call progress window</param>
        /// <param name="refreshMaxProgress">Max progress to add</param>
        private void RefreshDevice(IProgressSender sender, String deviceID,
            AccountPolling.AccountPollingProperties pollingType, ref bool wasErrors, int refreshMaxProgress)
        {

            // addedPercents and addedPoints make sure only the increase since the last event is
            // added to the bar. At 100 the remainder is added in full, so the total is exactly
            // refreshMaxProgress despite truncation.
            int addedPercents = 0;
            int addedPoints = 0;
            // Results are not filtered by device id here, unlike in RefreshDevices. Any
            // ACCOUNT_POLLING_RESULT fired while the call runs is counted.
            IEventManager eventMan = EventManagerFactory.GetEventManager();
            // Starting from the caller's flag means a successful poll never clears an earlier
            // error.
            bool isError = wasErrors;
            GlobalEventHandler pollHandler = delegate(object senderE, GlobalEventArgs e)
            {
                AccountPollingResult pollingResult =
                    e["ACCOUNT_POLLING_RESULT"] as AccountPollingResult;
                if (pollingResult != null)
                {
                    if (pollingResult.Result)
                    {
                        int addpro = 0;
                        // On completion the success row is added and the rest of the share is
                        // added at once. Example: a maximum of 300 with 285 already added gives
                        // 15.
                        if (pollingResult.Progress == 100)
                        {
                            CoperUtilites.AddExtendedMessage(sender,
                                deviceID, LocalizeManager.GetLocalized("readingAccountList"),
                                LocalizeManager.GetLocalized("Success"), string.Empty,
                                ProgressSenderIconList.Success);

                            addpro = refreshMaxProgress - addedPoints;
                        }
                        else
                        {
                            // Example: refreshMaxProgress 300, previous 10%, now 15% gives
                            // (int)(300 * 5 / 100) = 15. When the share truncates to 0,
                            // addedPercents is not moved forward, so the small steps add up until
                            // they give at least one point.
                            addpro = (int)(refreshMaxProgress
                                * (double)(pollingResult.Progress - addedPercents)/ 100);
                            if (addpro != 0)
                            {
                                addedPercents = pollingResult.Progress;
                            }
                            addedPoints += addpro;
                        }
                        sender.IncrementProgress(addpro);
                    }
                    else
                    {
                        CoperUtilites.AddExtendedMessage(sender,
                            deviceID, LocalizeManager.GetLocalized("readingAccountList"),
                            LocalizeManager.GetLocalized("Failed"), pollingResult.Reason,
                            ProgressSenderIconList.Error);
                        // A failed result marks the error, opens the details and sets
                        // sender.Result to false. No progress is added for it.
                        isError = true;
                        sender.OpenDetails();
                        sender.Result = false;
                    }
                }
            };
            eventMan.AddHandler("ACCOUNT_POLLING_RESULT", pollHandler);
            // While polling runs, a cancel of the window is passed on as a polling cancel event
            // fired on the same global manager.
            GlobalEventHandler handler = delegate(object senderE, GlobalEventArgs e)
            {
                if (sender.IsCanceled)
                {
                    eventMan.FireEvent("ACCOUNT_POLLING_CANCLE_EVENT",
                        this, new GlobalEventArgs("ACCOUNT_POLLING_CANCLE_EVENT"));
                }
            };
            eventMan.AddHandler("LOADING_WINDOW_CANCELED", handler);
            // This call is expected to block until polling ends, because the handlers are removed
            // straight after it and wasErrors is copied from the flag the handler sets.
            AccountPolling.RefreshDeviceImmediate(deviceID, pollingType);
            wasErrors = isError;
            eventMan.RemoveHandler("ACCOUNT_POLLING_RESULT", pollHandler);
            eventMan.RemoveHandler("LOADING_WINDOW_CANCELED", handler);
        }

        /// <summary>
        /// Devices refresh use an account polling 
        /// </summary>
        /// <param name="sender">Call progress window</param>
        /// <param name="deviceIDs">Device IDs for polling</param>
        /// <param name="pollingType">Account polling</param>
        /// <param name="wasErrors">Call progress window</param>
        /// <param name="refreshMaxProgress">Max progress to add</param>
        private void RefreshDevices(IProgressSender sender, List<String> deviceIDs,
            AccountPolling.AccountPollingProperties pollingType, ref bool wasErrors, int refreshMaxProgress)
        {
            int addedPercents = 0;
            int addedPoints = 0;
            IEventManager eventMan = EventManagerFactory.GetEventManager();
            // As in RefreshDevice, the error flag starts from the caller's value and is copied
            // back only after the polling call returns.
            bool isError = wasErrors;
            // The stop question further down runs through the sender with this delegate.
            cancelMessageDelegate messageDelegate = new cancelMessageDelegate(InvokeCancelDialog);

            GlobalEventHandler handler = delegate(object senderE, GlobalEventArgs e)
            {
                AccountPollingResult pollingResult =
                    e["ACCOUNT_POLLING_RESULT"] as AccountPollingResult;
                // Results for devices outside this batch are ignored, because the event manager is
                // global.
                if (pollingResult != null && deviceIDs.Contains(pollingResult.DeviceID))
                {
                    if (pollingResult.Result)
                    {
                        if (pollingResult.Progress == 100)
                        {
                            // A success row appears only when a device's own Progress reaches 100.
                            // Earlier successful results only move the bar.
                            CoperUtilites.AddExtendedDeviceMessage(
                                sender, pollingResult.DeviceID,
                                LocalizeManager.GetLocalized("Refresh device"),
                                LocalizeManager.GetLocalized("Success"), "",
                                ProgressSenderIconList.Success);
                        }
                    }
                    else
                    {
                        // Unlike RefreshDevice, a failed result here adds a row and sets the error
                        // flag, but neither opens the details nor changes sender.Result.
                        CoperUtilites.AddExtendedDeviceMessage(
                                sender, pollingResult.DeviceID,
                                LocalizeManager.GetLocalized("Refresh device"),
                                LocalizeManager.GetLocalized("Failed"), pollingResult.Reason,
                                ProgressSenderIconList.Error);
                        isError = true;
                    }
                    // Every result in the batch moves the bar, failed or not. Example: with a
                    // maximum of 400, TotalProgress 25 adds 100, then 50 adds 400 * 25 / 100 = 100
                    // more, and at 100 the remaining 200 is added.
                    int addpro = 0;
                    // This uses TotalProgress across all polled devices, not per-device Progress,
                    // so the bar moves once for the whole batch.
                    if (pollingResult.TotalProgress == 100)
                    {
                        addpro = refreshMaxProgress - addedPoints;
                    }
                    else
                    {
                        addpro = (int)(refreshMaxProgress
                            * (double)(pollingResult.TotalProgress - addedPercents) / 100);
                        if (addpro != 0)
                        {
                            addedPercents = pollingResult.TotalProgress;
                        }
                        addedPoints += addpro;
                    }

                    sender.IncrementProgress(addpro);


                }
            };
            eventMan.AddHandler("ACCOUNT_POLLING_RESULT", handler);
            GlobalEventHandler handler2 = delegate(object senderE, GlobalEventArgs e)
            {
                if (sender.IsCanceled)
                {
                    eventMan.FireEvent("ACCOUNT_POLLING_CANCLE_EVENT",
                        this, new GlobalEventArgs("ACCOUNT_POLLING_CANCLE_EVENT"));
                    // The stop confirmation is asked only once per refresh run. BStopRefresh is
                    // raised while the dialog is open and cleared afterwards on both paths.
                    if (!AccountPolling.WasNotifiedAboutStopRefresh)
                    {

                        AccountPolling.BStopRefresh = true;
                        string caption = " ";
                        if (sender is LoadingWindow)
                        {
                            caption = ((LoadingWindow)sender).Text;
                        }
                        sender.SetHeaderText(LocalizeManager.GetLocalized("refreshing_counters"));
                        DialogResult result =
                            (DialogResult)sender.InvokeMethod(messageDelegate,
                            LocalizeManager.GetLocalized("stop_refresh_counters_confirmation"), caption);
                        // Pressing OK stops the refresh. InvokeCancelDialog also sets
                        // RefreshFromDevice to false on OK, so both flags then say no refresh.
                        AccountPolling.CanceledRefresh =
                            result.Equals(DialogResult.OK);
                        AccountPolling.BStopRefresh = false;
                    }
                    else
                    {
                        AccountPolling.BStopRefresh = false;
                    }
                }
            };
            eventMan.AddHandler("LOADING_WINDOW_CANCELED", handler2);

            // The handlers are removed as soon as this returns, so only results fired during the
            // call are shown and counted.
            AccountPolling.RefreshDevices(deviceIDs, pollingType);
            wasErrors = isError;
            eventMan.RemoveHandler("ACCOUNT_POLLING_RESULT", handler);
            eventMan.RemoveHandler("LOADING_WINDOW_CANCELED", handler2);
        }

        /// <summary>
        /// Per-device work item for PerformingSpecificOperations. It carries that device's inputs
        /// and the event to signal, and receives the device's error flag back.
        /// </summary>
        private class State
        {
            readonly IProgressSender sender;
            readonly DeviceContent deviceContent;
            readonly AccountOperations operation;
            readonly ManualResetEvent resEv;
            /// <summary>
            /// Written by the work item in its outer finally just before ResEv is set.
            /// DoOperationThread reads it only after WaitAll returns.
            /// </summary>
            bool wasErrors;

            public State(IProgressSender sender, DeviceContent deviceContent, AccountOperations operation,
                ManualResetEvent resEv)
            {
                this.sender = sender;
                this.deviceContent = deviceContent;
                this.operation = operation;
                this.resEv = resEv;
            }
            public IProgressSender Sender
            {
                get
                {
                    return sender;
                }
            }

            public DeviceContent DeviceContent
            {
                get
                {
                    return deviceContent;
                }
            }

            public AccountOperations Operation
            {
                get
                {
                    return operation;
                }
            }

            public ManualResetEvent ResEv
            {
                get
                {
                    return resEv;
                }
            }

            public bool WasErrors
            {
                get
                {
                    return wasErrors;
                }
                set
                {
                    wasErrors = value;
                }
            }
        }

        /// <summary>
        /// Each of these runs on a pool thread for one device. The outer finally always sets ResEv,
        /// including on cancel and on early returns, otherwise WaitAll in DoOperationThread would
        /// never return.
        /// </summary>
        private void PerformingSpecificOperations(object state)
        {
            State myState = state as State;
            IProgressSender sender = myState.Sender;
            DeviceContent devCont = myState.DeviceContent;
            AccountOperations operation = myState.Operation;
            // Errors from every step are collected in this local and copied to the State only in
            // the outer finally.
            bool wasErrors = false;
            string message = String.Empty;
            // A cancel before any work sets the event without writing WasErrors, which then stays
            // false. DoOperationThread therefore treats such a device as error-free.
            if (sender.IsCanceled)
            {
                myState.ResEv.Set();
                return;
            }
            string deviceId = devCont.DeviceId;
            try
            {
                IAccountController controller = null;

                IEventManager eventMan = EventManagerFactory.GetEventManager();

                // While this device is being processed, a cancel from the loading window is
                // forwarded as a controller cancel event tagged with this device id.
                GlobalEventHandler cancelHandler = delegate(object senderE, GlobalEventArgs e)
                {
                    if (sender.IsCanceled)
                    {
                        GlobalEventArgs ge = new GlobalEventArgs("ACCOUNT_CONTROLLER_CANCLE_EVENT");
                        ge["device_id"] = deviceId;
                        EventManagerFactory.GetEventManager().FireEvent("ACCOUNT_CONTROLLER_CANCLE_EVENT",
                            this, ge);
                    }
                };
                // The handler is registered before the controller is fetched and removed in the
                // inner finally, so it covers every controller call for this device.
                eventMan.AddHandler("LOADING_WINDOW_CANCELED", cancelHandler);
                try
                {

                    // These early returns pass through both finally blocks, so the handler is
                    // removed and the event is still set.
                    if (sender.IsCanceled)
                    {
                        return;
                    }
                    // The message names the current step and becomes the step text of the failure
                    // row if this step fails.
                    message = LocalizeManager.GetLocalized("mes_getting_account_controller");
                    try
                    {
                        AccessHandle accHand =
                                DeviceConnection.Instance.RequestAccess(deviceId, AccessMode.AccessToUseDevice);
                        controller = GetController(accHand);
                        if (controller == null)
                        {
                            throw new Exception("UnknownError");
                        }
                    }
                    catch (Exception e)
                    {
                        logger.Debug("UIController.DoOperationThread(). (getting account controller) Exception catch : ", e);
                        string error = "UnknownError";
                        // A connection failure maps to the localized connection-failed text, and
                        // an AccountControllerException passes its own message. Anything else
                        // reports "UnknownError", including the null-controller exception thrown
                        // above.
                        if(e.Message.Contains("Cannot connect to the device")){
                            error = LocalizeManager.GetLocalized("deviceStatusErrorConnectionFailed");
                        }else if (e is AccountControllerException)
                        {
                            error = e.Message;
                        }
                        CoperUtilites.AddExtendedDeviceMessage(sender, deviceId, message, 
                            "Failed", error, ProgressSenderIconList.Error);
                        controller = null;
                        wasErrors = true;
                        return;
                    }
                    if (sender.IsCanceled)
                    {
                        return;
                    }

                    message = LocalizeManager.GetLocalized("mes_connecting_to_device");
                    try
                    {
                        // A false unlock is turned into an AccountControllerException, so the
                        // catch below shows its localized authentication message instead of
                        // "UnknownError".
                        if (!Unlock(controller))
                        {
                            throw new AccountControllerException
                                (LocalizeManager.GetLocalized("authenticationError"));
                        }
                    }
                    catch (Exception e)
                    {
                        logger.Debug("UIController.DoOperationThread(). (connecting to device ) Exception catch : ", e);
                        string error = e is AccountControllerException ? e.Message : "UnknownError";
                        CoperUtilites.AddExtendedDeviceMessage(sender, deviceId, message,
                        "Failed", error, ProgressSenderIconList.Error);
                        wasErrors = true;
                        return;
                    }
                    if (sender.IsCanceled)
                    {
                        return;
                    }

                    switch (operation)
                    {
                        case AccountOperations.ResetDeviceCountersForAllAccounts:
                            try
                            {
                                // ResetDeviceAllAccountCounters has already added the failure row
                                // before rethrowing, so this catch only logs and flags the device.
                                ResetDeviceAllAccountCounters(controller, devCont, sender);
                            }
                            catch (Exception ex)
                            {
                                logger.Debug("UIController.DoOperationThread(). (1)", ex);
                                wasErrors = true;
                            }
                            break;
                        default:
                            // This fallback reads the field accContL. If both lists are null,
                            // accsCont is null and the loop or AddRemoveAccounts below throws,
                            // which the outer catch reports as an internal error.
                            IEnumerable<AccountContent> accsCont = devCont.Accounts;
                            if (accsCont == null)
                            {
                                accsCont = accContL;
                            }
                            if (operation == AccountOperations.ResetAccountCounters)
                            {
                                // A failure on one account flags the device but does not stop the
                                // others. A cancel breaks out of the loop, and the lock below is
                                // still attempted.
                                foreach (AccountContent accCont in accsCont)
                                {
                                    try
                                    {
                                        if (sender.IsCanceled)
                                        {
                                            break;
                                        }
                                        ResetAccountCounters(controller, devCont, accCont, sender);
                                    }
                                    catch (Exception ex)
                                    {
                                        logger.Debug("UIController.DoOperationThread(). (2)", ex);
                                        wasErrors = true;
                                    }
                                }
                            }
                            // The ResetAccountCounters path does not reach AddRemoveAccounts,
                            // because IsAccountOperation and IsDeviceOperation are both false for
                            // it.
                            if (IsAccountOperation(operation) || IsDeviceOperation(operation))
                            {
                                // A false result flags the device. AddRemoveAccounts has already
                                // added its own failure rows.
                                wasErrors |= !AddRemoveAccounts(controller, operation, devCont, accsCont, sender);
                            }
                            break;
                    }
                    // Locking is attempted after every completed operation. A failure here is only
                    // logged and does not mark the device as failed.
                    try
                    {
                        if (!controller.LockSecurity())
                        {
                            logger.Error("UIController.DoOperationThread(). Cannot Lock account table.");
                        }
                    }
                    catch (Exception e)
                    {
                        logger.Error("UIController.DoOperationThread(). (locking controller) Exception catch : ", e);
                    }
                }
                finally
                {
                    eventMan.RemoveHandler("LOADING_WINDOW_CANCELED", cancelHandler);
                }
            }
            catch (Exception e)
            {
                // Anything a step did not catch itself lands here. The device gets a generic
                // failure row whose reason text is the key "err_internal_error" as given, and it
                // is flagged.
                logger.Error("UIController.DoOperationThread(). (internal arror) Exception catch : ", e);
                message = LocalizeManager.GetLocalized("mes_performing_operation");
                CoperUtilites.AddExtendedDeviceMessage(sender, deviceId, message,
                "Failed", "err_internal_error", ProgressSenderIconList.Error);
                wasErrors = true;
            }
            finally
            {
                myState.WasErrors = wasErrors;
                myState.ResEv.Set();
            }
            return;
        }

        /// <summary>
        /// True for the four operations that add or remove each account according to that account's
        /// own checkbox.
        /// </summary>
        private static bool IsAccountOperation(AccountOperations operation)
        {
            return (operation == AccountOperations.AddAccount)
                        || (operation == AccountOperations.RemoveAccount)
                        || (operation == AccountOperations.AddRemAccount)
                        || (operation == AccountOperations.NewAccount);
        }
        /// <summary>
        /// True for the three operations where the device's checkbox decides for all of its
        /// accounts. Neither helper is true for the two reset operations.
        /// </summary>
        private static bool IsDeviceOperation(AccountOperations operation)
        {
            return (operation == AccountOperations.AddDevice)
                        || (operation == AccountOperations.RemoveDevice)
                        || (operation == AccountOperations.AddRemDevice);
        }

        /// <summary>
        /// Add or remove accounts in device
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <param name="operation">Operation</param>
        /// <param name="deviceContent">device content</param>
        /// <param name="accountContents">account content</param>
        /// <param name="sender">Indicator operation execute</param>
        /// <returns>True is added successfully otherwise a false</returns>
        private static bool AddRemoveAccounts(IAccountController controller, AccountOperations operation,
            DeviceContent deviceContent, IEnumerable<AccountContent> accountContents, IProgressSender sender)
        {
            // Null inputs are logged and thrown, and the message goes through GetLocalized as its
            // own key. The outer catch of PerformingSpecificOperations reports it.
            if (controller == null || deviceContent == null || accountContents == null)
            {
                logger.Error("UIController.AddRemoveAccount(). Controller or device content or account content is null.");
                throw new Exception(LocalizeManager.GetLocalized("UIController.AddRemoveAccount(). Controller or device content or account content is null."));
            }
            bool isSucceeded = true;
            IEventManager eventMan = EventManagerFactory.GetEventManager();

            string deviceId = deviceContent.DeviceId;
            // For account and device operations each account lands in exactly one of these lists.
            // For any other operation both lists stay empty, and the method returns true without
            // calling the controller.
            List<AccountsValue> accountsToAdd = new List<AccountsValue>();
            List<AccountsValue> accountsToRemove = new List<AccountsValue>();
            foreach (AccountContent accCont in accountContents)
            {
                AccountsValue accVal = new AccountsValue(accCont.AccountId);
                accVal.AccountName = accCont.AccountName;
                accVal.AccountSubName = accCont.AccountSubName;
                // For account operations the account's own checkbox decides add or remove. For
                // device operations the device's checkbox decides for all of its accounts at once.
                if (IsAccountOperation(operation))
                {
                    if (accCont.IsChecked)
                    {
                        logger.Debug(string.Format("UIController.AddRemoveAccounts() account to add : ID {0} Name {1}", accVal.AccountID, accVal.AccountName));
                        accountsToAdd.Add(accVal);
                    }
                    else
                    {
                        accountsToRemove.Add(accVal);
                    }
                }
                else if (IsDeviceOperation(operation))
                {
                    if (deviceContent.IsChecked)
                    {
                        accountsToAdd.Add(accVal);
                    }
                    else
                    {
                        accountsToRemove.Add(accVal);
                    }
                }
            }
            GlobalEventHandler handler = delegate(object senderE, GlobalEventArgs e)
            {
                AccountsControllerResult result = e["ACCOUNT_CONTROLLER_RESULT"]
                                                            as AccountsControllerResult;
                // The handler reacts only to results for this device and ignores them after a
                // cancel. A cancelled run therefore stops adding rows and progress even if the
                // controller keeps reporting.
                if (result == null)
                {
                    return;
                }
                if (!result.DeviceID.Equals(deviceId))
                {
                    return;
                }
                if (sender.IsCanceled)
                {
                    return;
                }
                AccountsValue acc = result.Account;
                // The message text picks "removing" whenever anything is queued for removal, even
                // for results of accounts being added in the same run.
                CoperUtilites.AddExtendedMessage(sender, result.DeviceID,
                    string.Format((accountsToRemove.Count > 0 ?
                        LocalizeManager.GetLocalized("mes_removing_account_id") :
                        LocalizeManager.GetLocalized("mes_adding_account_id")),
                        (acc != null ? acc.AccountID : "")),
                    result.Result ? LocalizeManager.GetLocalized("Success") : LocalizeManager.GetLocalized("Failed"),
                    result.Reason,
                    result.Result ? ProgressSenderIconList.Success : ProgressSenderIconList.Error);
                // Each result advances the bar by 100 per account reported, matching the
                // per-account units in GetOperationCount.
                sender.IncrementProgress(result.Count * 100);
            };
            eventMan.AddHandler("ACCOUNT_CONTROLLER_RESULT", handler);
            try
            {
                string message = string.Empty;
                // Additions run before removals. A failure in one still lets the other run, and
                // either failure makes the method return false.
                if (accountsToAdd.Count > 0)
                {
                    try
                    {
                        logger.Debug("UIController.AddRemoveAccounts() controller.AddAccounts called");
                        // Progress for these calls comes only from the ACCOUNT_CONTROLLER_RESULT
                        // events handled above. The calls themselves add none.
                        controller.AddAccounts(accountsToAdd.ToArray());
                    }
                    catch (AccountControllerException e)
                    {
                        logger.Error("UIController.AddRemoveAccounts(). Can't add accounts.", e);
                        CoperUtilites.AddExtendedMessage(sender, deviceId,
                        string.Format(LocalizeManager.GetLocalized("mes_adding_account_id"), ""),
                            LocalizeManager.GetLocalized("Failed"), LocalizeManager.GetLocalized(e.Message),
                            ProgressSenderIconList.Error);
                        isSucceeded = false;
                    }
                    catch (Exception e)
                    {
                        logger.Error("UIController.AddRemoveAccounts(). Can't add accounts.", e);
                        CoperUtilites.AddExtendedMessage(sender, deviceId,
                            LocalizeManager.GetLocalized("dateWroteToDevice"),
                            LocalizeManager.GetLocalized("Failed"), LocalizeManager.GetLocalized(e.Message),
                            ProgressSenderIconList.Error);
                        isSucceeded = false;
                    }
                }
                if (accountsToRemove.Count > 0)
                {
                    try
                    {
                        controller.RemoveAccounts(accountsToRemove.ToArray());
                    }
                    catch (AccountControllerException e)
                    {
                        logger.Error("UIController.AddRemoveAccount(). Can't remove account.", e);
                        CoperUtilites.AddExtendedMessage(sender, deviceId,
                        string.Format(LocalizeManager.GetLocalized("mes_removing_account_id"), ""),
                            LocalizeManager.GetLocalized("Failed"), LocalizeManager.GetLocalized(e.Message),
                            ProgressSenderIconList.Error);
                        isSucceeded = false;
                    }
                    catch (Exception e)
                    {
                        logger.Error("UIController.AddRemoveAccount(). Can't remove account.", e);
                        CoperUtilites.AddExtendedMessage(sender, deviceId,
                            LocalizeManager.GetLocalized("dateWroteToDevice"),
                            LocalizeManager.GetLocalized("Failed"), LocalizeManager.GetLocalized(e.Message),
                            ProgressSenderIconList.Error);
                        isSucceeded = false;
                    }
                }
            }
            finally
            {
                // The handler is removed once both controller calls are done, so results reported
                // afterwards are not shown.
                eventMan.RemoveHandler("ACCOUNT_CONTROLLER_RESULT", handler);
            }

            return isSucceeded;


        }

        private static void ResetAccountCounters(IAccountController controller, DeviceContent deviceContent,
                        AccountContent accountContent, IProgressSender sender)
        {
            // Null inputs throw a generic exception with a localized internal-error message. The
            // caller counts it as an error for this account.
            if (controller == null || deviceContent == null || accountContent == null)
            {
                logger.Error("UIController.ResetAccountCounters() (0) Controller or device content or account content is null.");
                throw new Exception(LocalizeManager.GetLocalized("err_internal_error"));
            }
            String deviceId = deviceContent.DeviceId;
            AccountsValue accVal = new AccountsValue(accountContent.AccountId);
            accVal.AccountName = accountContent.AccountName;
            accVal.AccountSubName = accountContent.AccountSubName;
            // The status text is built once with the account id and used for both the success row
            // and the failure row.
            String status = string.Format(LocalizeManager.GetLocalized("mes_resetting_id_account_counters"), accountContent.AccountId);

            try
            {
                logger.Debug("UIController.ResetAccountCounters() (1) Starting to reset counters on deviceID = " + deviceId + " for accountID = " + accountContent.AccountId);
                controller.ResetAccountCounter(accVal);
                logger.Debug("UIController.ResetAccountCounters() (2) Reset is done. Starting to refresh accountID = " + accountContent.AccountId + " on deviceID = " + deviceId);
                CoperUtilites.AddExtendedDeviceMessage(sender, deviceId, status, "Success",
                    string.Empty, ProgressSenderIconList.Success);
                // One account reset is worth 100 units, matching the per-account count in
                // GetOperationCount.
                sender.IncrementProgress(100);
            }
            catch (AccountControllerException e)
            {
                // The failure row is added here and the exception is rethrown, so the caller only
                // logs and flags it.
                logger.Error("UIController.ResetAccountCounters() (3) Can't reset account.", e);
                CoperUtilites.AddExtendedDeviceMessage(sender, deviceId, status,
                "Failed", e.Message,
                ProgressSenderIconList.Error);
                throw e;
            }
            catch (Exception e)
            {
                logger.Error("UIController.ResetAccountCounters() (4) Can't reset account.", e);
                string message = e is AccountControllerException ? e.Message : "UnknownError";
                CoperUtilites.AddExtendedDeviceMessage(sender, deviceId, status,
                "Failed", message,
                ProgressSenderIconList.Error);
                throw e;
            }

        }

        private static void ResetDeviceAllAccountCounters(IAccountController controller, DeviceContent deviceContent,
            IProgressSender sender)
        {
            if (controller == null || deviceContent == null)
            {
                logger.Error("UIController.ResetDeviceAllAccountCounters() (0) Controller or device content is null.");
                throw new Exception(LocalizeManager.GetLocalized("err_internal_error"));
            }
            String deviceId = deviceContent.DeviceId;

            String status = LocalizeManager.GetLocalized("mes_resetting_all_account_counters");
            try
            {
                logger.Debug("UIController.ResetDeviceAllAccountCounters() (1) Starting to reset all counters on deviceID = " + deviceId);
                controller.ResetAllAccountCounters();
                logger.Debug("UIController.ResetDeviceAllAccountCounters() (2) Reset is done. Starting to refresh deviceID = " + deviceId);
                CoperUtilites.AddExtendedDeviceMessage(sender, deviceId, status,
                    "Success", string.Empty, ProgressSenderIconList.Success);
                // One whole-device reset is worth 100 units, matching the per-device count
                // GetOperationCount uses for this operation.
                sender.IncrementProgress(100);
            }
            catch (AccountControllerException e)
            {
                logger.Error("UIController.ResetDeviceAllAccountCounters() (3) Can't reset account.", e);
                CoperUtilites.AddExtendedDeviceMessage(sender, deviceId, status,
                    "Failed", e.Message,
                    ProgressSenderIconList.Error);
                // A bare throw keeps the original stack trace. AccountControllerException is
                // caught by the first clause, so the type check in the second clause always picks
                // "UnknownError".
                throw;
            }
            catch (Exception e)
            {
                logger.Error("UIController.ResetDeviceAllAccountCounters() (4) Can't reset account.", e);
                string message = e is AccountControllerException ? e.Message : "UnknownError";
                CoperUtilites.AddExtendedDeviceMessage(sender, deviceId, status,
                    "Failed", message,
                    ProgressSenderIconList.Error);
                throw;
            }

        }

        private bool Unlock(IAccountController controller)
        {
            // An exception from UnlockSecurity reaches the caller. ResetCounters logs it for the
            // device, and PerformingSpecificOperations reports it as a failure of the connecting
            // step.
            return controller.UnlockSecurity();
        }

        /// <summary>
        /// Writes the added accounts straight into the in-memory database when the user chose not
        /// to refresh from the device. Each account gets an ACC_COUNTERS row with zeroed counters
        /// and an ACC_RESTRICTIONS row with default limits.
        /// </summary>
        private void AddAccountToDB(State state)
        {
            logger.DebugFormat("UIController.UpdateDbWithNoRefreshFromDevice.AddAccountToDB()");
            if (state == null)
            {
                throw new ArgumentNullException("state", "state should be non null value");
            }
            // DeviceContent is read without a check; the argument check above covers only the
            // State itself.
            String deviceId = state.DeviceContent.DeviceId;

            try
            {
                AccountModel accMod =
                    AccountController.GetDeviceModel(DeviceInfoMemoryDB.GetCorrectModelName(deviceId));
                // With no model for the device nothing is written, yet the caller still adds its
                // 100 progress units.
                if (accMod != null)
                {
                    // The manager reads the device's stored data once. An exception from its
                    // constructor lands in the outer catch, and nothing is written.
                    Fenvevo.Account.Applications.AccountInfo.AddRemove.UIController.AccountManager accMngr = 
                        new Fenvevo.Account.Applications.AccountInfo.AddRemove.UIController.AccountManager(deviceId);
                    ObjectE objE = new ObjectE(deviceId);
                    objE.TableName = "ACC_DEVICE";
                    IEnumerable<AccountContent> accsCont = state.DeviceContent.Accounts;
                    if (accsCont == null)
                    {
                        accsCont = accContL;
                    }
                    int accCount = 0;
                    // If both account lists are null, this foreach throws, and the outer catch
                    // logs it.
                    foreach (AccountContent accCont in accsCont)
                    {
                        try
                        {
                            // Each account adds a counters row and then a restrictions row. If the
                            // second call throws, the counters row stays but accCount is not
                            // raised.
                            objE.InnerObjects.Add(accMngr.CreateObjectE(accCont));
                            objE.InnerObjects.Add(accMngr.CreataObjectR(accCont));
                            ++accCount;
                            logger.DebugFormat("UIController.UpdateDbWithNoRefreshFromDevice.AddAccountToDB() added Account {0}: {1}" , accCont.AccountId, accCont.AccountName);
                        }
                        catch (Exception e)
                        {
                            logger.Error("UIController.UpdateDbWithNoRefreshFromDevice.AddAccountToDB() added Account. Exception catch : ", e);
                        }
                    }
                    {
                        try
                        {
                            AccountingDevice accDevice =
                                AccountInfoMemoryDB.GetDeviceAccountObject(deviceId, false, true);
                            // NUMBER_ACCOUNTS is the stored count plus the accounts just added.
                            // Example: stored "12" plus 3 gives 15. If the stored value does not
                            // parse, the exception is logged and the property is left out, but the
                            // rows are still written.
                            int accN = accCount + int.Parse(accDevice.NumberAccounts);
                            logger.DebugFormat("UIController.UpdateDbWithNoRefreshFromDevice.AddAccountToDB() AccCount Old:{0}; New:{1}", accDevice.NumberAccounts, accN);
                            objE.Properties.Add("NUMBER_ACCOUNTS", accN);
                        }
                        catch (Exception e)
                        {
                            logger.Error("UIController.UpdateDbWithNoRefreshFromDevice.AddAccountToDB() AccCount. Exception catch : ", e);
                        }
                        // Rows are written only if at least one account produced an object.
                        // NUMBER_ACCOUNTS is never written on its own.
                        if (objE.InnerObjects.Count > 0)
                        {
                            AccountInfoMemoryDB.InsertUpdateAccountingEntry(deviceId, objE, true);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("UIController.UpdateDbWithNoRefreshFromDevice.AddAccountToDB(). Exception catch : ", e);
            }
        }

        private void DeleteAccountFromDB(State state)
        {
            logger.DebugFormat("UIController.UpdateDbWithNoRefreshFromDevice.DeleteAccountFromDB()");
            if (state == null)
            {
                throw new ArgumentNullException("state", "state should be non null value");
            }
            try
            {
                String deviceId = state.DeviceContent.DeviceId;

                
                ObjectE objE = new ObjectE(deviceId);
                objE.TableName = "ACC_DEVICE";
                List<string> acctobedel = new List<string>();
                IEnumerable<AccountContent> accsCont = state.DeviceContent.Accounts;
                if (accsCont == null)
                {
                    accsCont = accContL;
                }
                foreach (AccountContent accCont in accsCont)
                {
                    acctobedel.Add(accCont.AccountId);
                }

                // If anything throws after DeleteAccounts, the accounts are gone but
                // NUMBER_ACCOUNTS is left as it was.
                AccountInfoMemoryDB.DeleteAccounts(deviceId, acctobedel);
                AccountingDevice accDevice =
                                AccountInfoMemoryDB.GetDeviceAccountObject(deviceId, false, true);
                // Example: stored "12" minus 3 deleted gives 9. Accounts that were not present are
                // still subtracted.
                int accN = int.Parse(accDevice.NumberAccounts) - acctobedel.Count;
                objE.Properties.Add("NUMBER_ACCOUNTS", accN);
                // The ACC_DEVICE object carries only the new count, with no inner rows.
                AccountInfoMemoryDB.InsertUpdateAccountingEntry(deviceId, objE, true);
               
            }
            catch (Exception e)
            {
                logger.Error("UIController.UpdateDbWithNoRefreshFromDevice.DeleteAccountFromDB(). Exception catch : ", e);
            }
        }

        private void UpdateDbWithNoRefreshFromDevice(List<State> states, IProgressSender progressSender)
        {
            foreach (State state in states)
            {
                if (!state.WasErrors)
                {
                    // Only AddAccount, NewAccount and RemoveAccount are applied without a device
                    // refresh. Other operations leave the database untouched, and their progress
                    // is not advanced here.
                    switch (state.Operation)
                    {
                        
                        case AccountOperations.AddAccount:
                            AddAccountToDB(state);
                            // Each device adds 100 units whatever its number of accounts. The add
                            // and delete helpers catch their own errors, so progress advances even
                            // when nothing was written.
                            progressSender.IncrementProgress(100);
                            break;
                        case AccountOperations.NewAccount:
                            AddAccountToDB(state);
                            progressSender.IncrementProgress(100);
                            break;
                        case AccountOperations.RemoveAccount:
                            DeleteAccountFromDB(state);
                            progressSender.IncrementProgress(100);
                            break;

                        default:
                            break;
                    }
                }
            }
        }

        private bool IsRefreshDbFromDevice(IProgressSender sender, AccountOperations operation, ICollection<DeviceContent> devCon, ICollection<AccountContent> accCon)
        {
            // Answers whether a device poll should follow. Missing inputs, unsupported operations
            // and any exception all default to true, which means poll.
            if (devCon == null || accCon == null || sender == null)
            {
                return true;
            }
            try
            {
                logger.DebugFormat("UIController.IsRefreshDbFromDevice() {0} {1} {2}", operation, devCon.Count, accCon.Count);
            }
            catch { }
            try
            {
                int criticCount = PropertyService.Get<int>(ACCOUNT_CRITICAL_UPDATE_COUNT, DEFAULT_ACCOUNT_UPDATE);
                int accountCount = accCon.Count;
                // time holds the largest projected count and starts at 0. If every projection is
                // zero or negative, it stays 0 and polling runs without asking.
                int time = 0;
                logger.DebugFormat("UIController.IsRefreshDbFromDevice() Operation: {1}; CriticalCount: {0}", criticCount, operation);
                switch (operation)
                {
                    case AccountOperations.NewAccount:
                    case AccountOperations.AddAccount:
                        foreach (DeviceContent dev in devCon)
                        {
                            // Example: devices holding 40 and 30 accounts with 12 being added
                            // project 52 and 42. time becomes 52, which is not below the default
                            // 50, so the user is asked.
                            int count = AccountInfoMemoryDB.GetAccountsCount(dev.DeviceId);
                            // The result is the largest projected account count over all devices,
                            // counting adds as plus and removes as minus.
                            if (count + accountCount > time)
                            {
                                time = count + accountCount;
                            }
                        }
                        break;
                    case AccountOperations.RemoveAccount:
                    // AddDevice takes the subtracting branch together with RemoveAccount. Example:
                    // 40 stored minus 12 gives 28, which is below 50, so polling runs without
                    // asking.
                    case AccountOperations.AddDevice:
                        foreach (DeviceContent dev in devCon)
                        {
                            int count = AccountInfoMemoryDB.GetAccountsCount(dev.DeviceId);
                            if ((count - accountCount) > time)
                            {
                                time = count - accountCount;
                            }
                        }
                        break;
                    default:
                        return true;
                }

                // Below the configured threshold, 50 by default, polling runs without asking. At
                // or above it, the user is asked on the UI thread.
                if (time < criticCount)
                {
                    return true;
                }
                // The question runs through the sender. Yes means poll, and No means skip polling.
                bool result = (bool)sender.InvokeMethod(new DoPoolingDelegate(ShouldPoolingBeDone));
                logger.DebugFormat("UIController.IsRefreshDbFromDevice() Do pooling: {0}", result);
                return result;
            }
            catch (Exception e)
            {
                logger.DebugFormat("UIController.IsRefreshDbFromDevice() Exeption: {0}", e.ToString());
                logger.Debug("UIController.IsRefreshDbFromDevice() Do pooling (exeption): true");
                return true;
            }
        }

        /// <summary>
        /// Returns true only for Yes. Right-to-left cultures get the same box with right-aligned,
        /// right-to-left text.
        /// </summary>
        private bool ShouldPoolingBeDone()
        {
            if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                return MessageBox.Show(LocalizeManager.GetLocalized("msDoPooling"),
                            LocalizeManager.GetLocalized("msDoPoolingCap"),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading) == DialogResult.Yes;
            }
            return MessageBox.Show(LocalizeManager.GetLocalized("msDoPooling"),
                                        LocalizeManager.GetLocalized("msDoPoolingCap"),
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
        #endregion

        /// <summary>
        /// Operations on accounts and devices
        /// </summary>
        public enum AccountOperations
        {
            /// <summary>
            /// Values 0 to 3 are the per-account operations and 4 to 6 the device operations that
            /// AddRemoveAccounts handles. 7 and 8 are the two reset modes, which neither
            /// IsAccountOperation nor IsDeviceOperation accepts.
            /// </summary>
            NewAccount = 0,
            AddAccount = 1,
            RemoveAccount = 2,
            AddRemAccount = 3,
            AddDevice = 4,
            RemoveDevice = 5,
            AddRemDevice = 6,
            ResetAccountCounters = 7,
            ResetDeviceCountersForAllAccounts = 8
        }

        /// <summary>
        /// Matches ShouldPoolingBeDone, so that method can be run through sender.InvokeMethod.
        /// </summary>
        private delegate bool DoPoolingDelegate();

        /// <summary>
        /// Matches InvokeCancelDialog, so the OK/Cancel question can be run through
        /// sender.InvokeMethod.
        /// </summary>
        private delegate DialogResult cancelMessageDelegate(string message, string caption);

        /// <summary>
        /// Serves one device for AddAccountToDB. IsSupportedCounter answers from the cached device
        /// data, and the two Create methods turn an account into a default counters row and a
        /// default restrictions row.
        /// </summary>
        class AccountManager
        {
            /// <summary>
            /// These ids are the only keys IsSupportedCounter recognises. Values that share a
            /// number, such as ACCOUNT_ID_R and LIMIT_RANGE at 1537, take the same branch.
            /// </summary>
            public const int ACCOUNT_ID = 257;
            public const int ACCOUNT_NAME = 258;
            public const int ACCOUNT_SUBNAME = 259;

            public const int ACCOUNT_ID_R = 1537;
            public const int ACCOUNT_NAME_R = 1538;
            public const int ACCOUNT_SUBNAME_R = 1539;

            public const int PRINT_TOTAL = 513;
            public const int PRINT_FULLCOLOR = 514;
            public const int PRINT_SINGLECOLOR = 515;
            public const int PRINT_MONOCOLOR = 516;

            public const int COPY_TOTAL = 517;
            public const int COPY_FULLCOLOR = 518;
            public const int COPY_SINGLECOLOR = 519;
            public const int COPY_MONOCOLOR = 520;
            public const int FAX_RECEIVE = 521;

            public const int SCAN_TOTAL = 528;
            public const int SCAN_COPY = 529;
            public const int SCAN_FAX = 530;
            public const int SCAN_OTHER = 531;
            public const int FAX_TRANSMISSION_PAGES = 532;
            public const int FAX_TRANSMISSION_TIME = 533;

            public const int DUPLEX_1_SIDED = 769;
            public const int DUPLEX_2_SIDED = 770;
            public const int COMBINE_NONE = 771;
            public const int COMBINE_2_IN_1 = 772;
            public const int COMBINE_4_IN_1 = 773;

            public const int PS_1 = 1025;
            public const int PS_2 = 1026;
            public const int PS_3 = 1027;
            public const int PS_4 = 1028;
            public const int PS_5 = 1029;
            public const int PS_OTHER = 1030;
            public const int PS_MEDIAS = 1031;
            public const int PS_MEDIASIZE = 1032;
            public const int TIMESTAMP = 1033;

            public const int PS_MEDIALIST = 1040;

            public const int PRINT_TOTAL_ITEM = 1282;
            public const int PRINT_FULLCOLOR_ITEM = 1284;
            public const int PRINT_SINGLECOLOR_ITEM = 1286;

            public const int COPY_TOTAL_ITEM = 1288;
            public const int COPY_FULLCOLOR_ITEM = 1296;
            public const int COPY_SINGLECOLOR_ITEM = 1298;

            public const int SCAN_TOTAL_ITEM = 1300;
            public const int SCAN_OTHER_ITEM = 1302;
            public const int FAX_TRANSMISSION_ITEM = 1304;
            public const int FAX_TRANSMISSION_PORT = 1312;

            public const int PRINT_TOTAL_LIMIT = 1281;
            public const int PRINT_FULLCOLOR_LIMIT = 1283;
            public const int PRINT_SINGLECOLOR_LIMIT = 1285;

            public const int COPY_TOTAL_LIMIT = 1287;
            public const int COPY_FULLCOLOR_LIMIT = 1289;
            public const int COPY_SINGLECOLOR_LIMIT = 1297;

            public const int SCAN_TOTAL_LIMIT = 1299;
            public const int SCAN_OTHER_LIMIT = 1301;
            public const int FAX_TRANSMISSION_LIMIT = 1303;

            /// <summary>
            /// Value written into every restriction column that does not get "-1(-1)".
            /// </summary>
            public const string MAX_LIMIT_RESTRICTION = "0(9999999)";

            public const int LIMIT_RANGE = 1537;
                

            /// <summary>
            /// The device's stored accounting object, which may be null. Only the PS_MEDIAS and
            /// PS_MEDIALIST branches check it for null before use.
            /// </summary>
            AccountingDevice deviceToRead;
            AccountModel model;
            /// <summary>
            /// Consulted only in the PS_MEDIALIST branch, when the stored media list is missing or
            /// empty.
            /// </summary>
            DeviceMediaList deviceMediaList;
            String deviceId;
            /// <summary>
            /// All cached fields are set only in the constructor and never change afterwards.
            /// </summary>
            bool isSF;
            bool isMfp;
            bool isFaxSupport;
            bool isScanSupport;
            bool isTotal;

            ILog log = LogManager.GetLogger("fenvevo.log");
            /// <summary>
            /// Reads the device's stored accounting data, model, media list and fax/scanner flags
            /// once, so that later IsSupportedCounter calls only test these cached values.
            /// </summary>
            public AccountManager(string deviceId)
            {
                // An empty id is rejected with the same ArgumentNullException as a null one.
                if (String.IsNullOrEmpty(deviceId))
                {
                    throw new ArgumentNullException("deviceId",
                        "deviceId should be non null value");
                }
                this.deviceId = deviceId;
                deviceToRead = AccountInfoMemoryDB.GetDeviceAccountObject(deviceId, true, true);
                model = AccountController.GetDeviceModel(DeviceInfoMemoryDB.GetCorrectModelName(deviceId));
                deviceMediaList = AccountInfoMemoryDB.GetDeviceMediaList(deviceId);

                
                isTotal = false;
                int copyCounter;
                // isTotal is true only when the stored CopyCounter parses as 1. A missing or
                // unparsable value leaves it false.
                if ( (deviceToRead != null) && int.TryParse(deviceToRead.CopyCounter, out copyCounter))
                {
                   isTotal = copyCounter == 1;
                }

                // The model is used without a null check, so an unknown model makes the
                // constructor throw.
                isSF = model.DeviceGeneration == AccountModel.DeviceGenerations.SF;
                isMfp = model.IsMFP;
                isFaxSupport = false;
                isScanSupport = false;
                Object fax = DeviceInfoMemoryDB.GetPropertyByColumnName(deviceId, "SUPPORT_FAX");
                Object scanner = DeviceInfoMemoryDB.GetPropertyByColumnName(deviceId, "SUPPORT_SCANNER");
                // The fax and scanner properties count only when their text is "yes" in any letter
                // case. Missing or other values leave the flags false.
                if ((fax != null) && (fax.ToString().ToLower() == "yes"))
                {
                    isFaxSupport = true;
                }
                if ((scanner != null) && (scanner.ToString().ToLower() == "yes"))
                {
                    isScanSupport = true;
                }
                try
                {
                    log.DebugFormat("UIController.AccountManager.Constructor({0}): isTotal:{1}; isSF:{2}; isMfp:{3}; isFaxSup:{4}; isScanSup:{5}",
                        deviceId, isTotal, isSF, isMfp, isFaxSupport, isScanSupport);
                }
                catch { }
            }

            public bool IsSupportedCounter(int id)
            {
                bool result = false;
                try
                {
                    // The mono counters are not part of the else-if chain, so they are always true
                    // regardless of the later branches.
                    if (id == PRINT_MONOCOLOR)
                    {
                        result = true;
                    }
                    if (id == COPY_MONOCOLOR)
                    {
                        result = true;
                    }
                    // Any id outside the branches below, such as PS_MEDIASIZE, stays false.
                    if (id == ACCOUNT_ID)
                    {
                        result = true;
                    }
                    else if ((id == ACCOUNT_NAME) ||
                        (id == ACCOUNT_SUBNAME))
                    {
                        result = true;
                    }
                    else if (id == LIMIT_RANGE)
                    {
                        result = true;
                    }
                    else if ((id == ACCOUNT_NAME_R) ||
                        (id == ACCOUNT_SUBNAME_R))
                    {
                        result = true;
                    }
                    else if ((id == PRINT_TOTAL_ITEM) ||
                        (id == PRINT_TOTAL_LIMIT) ||
                        (id == PRINT_TOTAL)
                        )
                    {
                        // The condition groups as (isTotal && isMfp), because && binds tighter
                        // than ?:. Example: a total-counting MFP is checked for "TotalPrint",
                        // while any other device is checked for "PrinterTotal".
                        result = isTotal && isMfp ? model.Supportlist_balance.Contains("TotalPrint") : model.Supportlist_balance.Contains("PrinterTotal");
                    }
                    else if ((id == PRINT_FULLCOLOR_ITEM) ||
                        (id == PRINT_FULLCOLOR_LIMIT) ||
                        (id == PRINT_FULLCOLOR)
                        )
                    {
                        result = isTotal && isMfp ? model.Supportlist_balance.Contains("TotalFullColorPrint") : model.Supportlist_balance.Contains("PrinterFullColor");
                    }
                    else if ((id == PRINT_SINGLECOLOR_ITEM) ||
                        (id == PRINT_SINGLECOLOR_LIMIT) ||
                        (id == PRINT_SINGLECOLOR)
                        )
                    {
                        // Single-colour print counts only on total-counting MFPs, while the three
                        // copy branches below count only on MFPs that are not total-counting. An
                        // MFP gets one set or the other, never both.
                        result = isTotal && isMfp ? model.Supportlist_balance.Contains("TotalMonoColorPrint") : false;
                    }
                    else if ((id == COPY_TOTAL_ITEM) ||
                        (id == COPY_TOTAL_LIMIT) ||
                        (id == COPY_TOTAL)
                        )
                    {
                        result = !isTotal && isMfp ? model.Supportlist_balance.Contains("CopyTotal") : false;
                    }
                    else if ((id == COPY_FULLCOLOR_ITEM) ||
                        (id == COPY_FULLCOLOR_LIMIT) ||
                        (id == COPY_FULLCOLOR)
                        )
                    {
                        result = !isTotal && isMfp ? model.Supportlist_balance.Contains("CopyFullColor") : false;
                    }
                    else if ((id == COPY_SINGLECOLOR_ITEM) ||
                        (id == COPY_SINGLECOLOR_LIMIT)||
                        (id == COPY_SINGLECOLOR )
                        )
                    {
                        result = !isTotal && isMfp ? model.Supportlist_balance.Contains("CopyMonoColor") : false;
                    }
                    else if ((id == SCAN_OTHER_ITEM) ||
                        (id == SCAN_OTHER_LIMIT))
                    {
                        // These scan ids need both the model's support-list entry and the scanner
                        // flag. The plain SCAN_OTHER and SCAN_TOTAL ids below ignore the scanner
                        // flag.
                        result = (model.Supportlist_balance.Contains("ScanOther") && isScanSupport);
                    }
                    else if (id == SCAN_OTHER)
                    {
                        result = !isSF && isMfp;
                    }
                    else if ((id == SCAN_TOTAL_ITEM) ||
                        (id == SCAN_TOTAL_LIMIT))
                    {
                        result = (model.Supportlist_balance.Contains("ScanTotal") && isScanSupport);
                    }
                    else if (id == SCAN_TOTAL)
                    {
                        result = isMfp;
                    }
                    else if (id == SCAN_FAX)
                    {
                        // Needs a non-SF MFP with fax support whose DeviceGeneration value has its
                        // lowest two bits clear.
                        result = !isSF && isMfp && isFaxSupport && (((int)model.DeviceGeneration & 3) == 0);
                    }
                    else if (id == SCAN_COPY)
                    {
                        result = !isSF && isMfp;
                    }
                    else if ((id == FAX_TRANSMISSION_ITEM) ||
                        (id == FAX_TRANSMISSION_LIMIT) ||
                        (id == FAX_TRANSMISSION_PORT))
                    {
                        // Fax transmission item, limit and port are never supported, whatever the
                        // device.
                        result = false;
                    }
                    else if ((id == FAX_TRANSMISSION_PAGES) ||
                        (id == FAX_TRANSMISSION_TIME) ||
                        (id == FAX_RECEIVE))
                    {
                        result = isMfp && isFaxSupport;
                    }
                    else if ((id == DUPLEX_1_SIDED) ||
                        (id == DUPLEX_2_SIDED))
                    {
                        result = !isSF;
                    }
                    else if ((id == COMBINE_NONE) ||
                        (id == COMBINE_2_IN_1) ||
                        (id == COMBINE_4_IN_1))
                    {
                        // Combine counters depend only on the device generation being DC or MFP.
                        result = (model.DeviceGeneration == AccountModel.DeviceGenerations.DC) ||
                            (model.DeviceGeneration == AccountModel.DeviceGenerations.MFP);
                    }
                    else if (id == PS_MEDIAS)
                    {
                        if ((deviceToRead == null) || (deviceToRead.Medias == null) || (deviceToRead.Medias.Count == 0))
                        {
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else if (id == PS_1)
                    {
                        // These branches index Medias directly. A missing list or fewer entries
                        // throws, and the catch turns that into false.
                        result = deviceToRead.Medias[0].PaperSize.ToLower().Equals("none") == false;
                    }
                    else if (id == PS_2)
                    {
                        result = deviceToRead.Medias[1].PaperSize.ToLower().Equals("none") == false;
                    }
                    else if (id == PS_3)
                    {
                        result = deviceToRead.Medias[2].PaperSize.ToLower().Equals("none") == false;
                    }
                    else if (id == PS_4)
                    {
                        result = deviceToRead.Medias[3].PaperSize.ToLower().Equals("none") == false;
                    }
                    else if (id == PS_5)
                    {
                        result = deviceToRead.Medias[4].PaperSize.ToLower().Equals("none") == false;
                    }
                    else if (id == PS_OTHER)
                    {
                        // True when any media has a paper size other than "none". An empty list
                        // gives false, and a null list throws and ends up false in the catch.
                        result = deviceToRead.Medias.Any<DeviceMedia>((DeviceMedia m) => m.PaperSize.ToLower().Equals("none") == false);
                    }
                    else if(id == PS_MEDIALIST)
                    {
                        // The device's own media list decides first. Only when it is missing or
                        // empty does the separate media list decide.
                        if ((deviceToRead == null) || (deviceToRead.Medias == null) || (deviceToRead.Medias.Count == 0))
                        {
                            if ((deviceMediaList == null) || (deviceMediaList.MediaTypes == null) || deviceMediaList.MediaTypes.Count == 0)
                            {
                                result = false;
                            }
                            else
                            {
                                result = true;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else if (id == TIMESTAMP)
                    {
                        result = true;
                    }

                    log.DebugFormat("UIController.AccountManager.IsSupportedCounter({0}): {1}", id, result);
                }
                catch (Exception e)
                {
                    log.DebugFormat("UIController.AccountManager.IsSupportedCounter({0}): exception: {1}", id, e.ToString());
                    return false;
                }
                return result;
            }

            public ObjectE CreateObjectE(AccountContent accCon)
            {
                if (accCon == null)
                {
                    // Null content returns null rather than throwing, and AddAccountToDB adds
                    // whatever comes back.
                    return null;
                }
                try
                {
                    log.DebugFormat("UIController.AccountManager.CreateObjectE(): id:{0}; name:{1}; subname:{2};",
                        accCon.AccountId, accCon.AccountName, accCon.AccountSubName);
                }
                catch { }

                // A new account is stored with status 0, both as the integer and as the text
                // GetAccountStatusByInt maps it to.
                int status = 0;
                ObjectE objE = new ObjectE(deviceId, accCon.AccountId);
                objE.TableName = "ACC_COUNTERS";
                objE.Properties.Add("ACCOUNT_NAME", accCon.AccountName);
                objE.Properties.Add("ACCOUNT_SUBNAME", accCon.AccountSubName);
                objE.Properties.Add("ACCOUNT_STATUS_INT", status);
                objE.Properties.Add("ACCOUNT_STATUS", AccountInfoDBConstant.GetAccountStatusByInt(status));

                
                // Each counter column is present, with 0, only if IsSupportedCounter accepts it,
                // so the row's columns follow the device. PRINT_MONOCOLOR and COPY_MONOCOLOR are
                // always included.
                if (IsSupportedCounter(PRINT_TOTAL))
                {
                    objE.Properties.Add("PRINT_TOTAL", 0);
                }
                if (IsSupportedCounter(PRINT_FULLCOLOR))
                {
                    objE.Properties.Add("PRINT_FULLCOLOR", 0);
                }
                if (IsSupportedCounter(PRINT_SINGLECOLOR))
                {
                    objE.Properties.Add("PRINT_SINGLECOLOR", 0);
                }
                if (IsSupportedCounter(PRINT_MONOCOLOR))
                {
                    objE.Properties.Add("PRINT_MONOCOLOR", 0);
                }

                if (IsSupportedCounter(COPY_TOTAL))
                {
                    objE.Properties.Add("COPY_TOTAL", 0);
                }
                if (IsSupportedCounter(COPY_FULLCOLOR))
                {
                    objE.Properties.Add("COPY_FULLCOLOR", 0);
                }
                if (IsSupportedCounter(COPY_SINGLECOLOR))
                {
                    objE.Properties.Add("COPY_SINGLECOLOR", 0);
                }
                if (IsSupportedCounter(COPY_MONOCOLOR))
                {
                    objE.Properties.Add("COPY_MONOCOLOR", 0);
                }
                if (IsSupportedCounter(FAX_RECEIVE))
                {
                    objE.Properties.Add("FAX_RECEIVE", 0);
                }

                if (IsSupportedCounter(SCAN_TOTAL))
                {
                    objE.Properties.Add("SCAN_TOTAL", 0);
                }
                if (IsSupportedCounter(SCAN_COPY))
                {
                    objE.Properties.Add("SCAN_COPY", 0);
                }
                if (IsSupportedCounter(SCAN_FAX))
                {
                    objE.Properties.Add("SCAN_FAX", 0);
                }
                if (IsSupportedCounter(SCAN_OTHER))
                {
                    objE.Properties.Add("SCAN_OTHER", 0);
                }
                if (IsSupportedCounter(FAX_TRANSMISSION_PAGES))
                {
                    objE.Properties.Add("FAX_TRANSMISSION_PAGES", 0);
                }
                if (IsSupportedCounter(FAX_TRANSMISSION_TIME))
                {
                    objE.Properties.Add("FAX_TRANSMISSION_TIME", 0);
                }

                if (IsSupportedCounter(DUPLEX_1_SIDED))
                {
                    objE.Properties.Add("DUPLEX_1_SIDED", 0);
                }
                if (IsSupportedCounter(DUPLEX_2_SIDED))
                {
                    objE.Properties.Add("DUPLEX_2_SIDED", 0);
                }
                if (IsSupportedCounter(COMBINE_NONE))
                {
                    objE.Properties.Add("COMBINE_NONE", 0);
                }
                if (IsSupportedCounter(COMBINE_2_IN_1))
                {
                    objE.Properties.Add("COMBINE_2_IN_1", 0);
                }
                if (IsSupportedCounter(COMBINE_4_IN_1))
                {
                    objE.Properties.Add("COMBINE_4_IN_1", 0);
                }

                if (IsSupportedCounter(PS_1))
                {
                    objE.Properties.Add("PS_1", 0);
                }
                if (IsSupportedCounter(PS_2))
                {
                    objE.Properties.Add("PS_2", 0);
                }
                if (IsSupportedCounter(PS_3))
                {
                    objE.Properties.Add("PS_3", 0);
                }
                if (IsSupportedCounter(PS_4))
                {
                    objE.Properties.Add("PS_4", 0);
                }
                if (IsSupportedCounter(PS_5))
                {
                    objE.Properties.Add("PS_5", 0);
                }
                if (IsSupportedCounter(PS_OTHER))
                {
                    objE.Properties.Add("PS_OTHER", 0);
                }
                // UPDATED holds the local time at which the row was built.
                objE.Properties.Add("UPDATED", DateTime.Now);

                return objE;
            }

            /// <summary>
            /// Builds the default restriction row. "-1(-1)" marks limits that don't apply. Whether
            /// copy or print single-colour limits get the max value depends on the same isTotal and
            /// MFP split used by IsSupportedCounter.
            /// </summary>
            public ObjectE CreataObjectR(AccountContent accCon)
            {
                if (accCon == null)
                {
                    return null;
                }
                try
                {
                    log.DebugFormat("UIController.AccountManager.CreateObjectR(): id:{0}; name:{1}; subname:{2};",
                        accCon.AccountId, accCon.AccountName, accCon.AccountSubName);
                }
                catch { }
                // Unlike the counters row, every restriction column is written for every device.
                // Only the choice between the max value and "-1(-1)" varies.
                ObjectE objE = new ObjectE(deviceId, accCon.AccountId);
                objE.TableName = "ACC_RESTRICTIONS";
                if (isTotal && isMfp)
                {
                    objE.Properties.Add("PRINT_SINGLECOLOR_R", MAX_LIMIT_RESTRICTION);
                    objE.Properties.Add("COPY_TOTAL_R", "-1(-1)");
                    objE.Properties.Add("COPY_FULLCOLOR_R", "-1(-1)");
                    objE.Properties.Add("COPY_SINGLECOLOR_R", "-1(-1)");
                }
                else
                {
                    objE.Properties.Add("PRINT_SINGLECOLOR_R", "-1(-1)");
                    objE.Properties.Add("COPY_TOTAL_R", MAX_LIMIT_RESTRICTION);
                    objE.Properties.Add("COPY_FULLCOLOR_R", MAX_LIMIT_RESTRICTION);
                    objE.Properties.Add("COPY_SINGLECOLOR_R", MAX_LIMIT_RESTRICTION);

                }
                // The print total, print full-colour, scan and fax limits always get the max
                // value, whatever the fax and scanner flags say.
                objE.Properties.Add("PRINT_TOTAL_R", MAX_LIMIT_RESTRICTION);
                objE.Properties.Add("PRINT_FULLCOLOR_R", MAX_LIMIT_RESTRICTION);
                

                objE.Properties.Add("SCAN_TOTAL_R", MAX_LIMIT_RESTRICTION);
                objE.Properties.Add("SCAN_OTHER_R", MAX_LIMIT_RESTRICTION);
                objE.Properties.Add("FAX_TRANSMISSION_R", MAX_LIMIT_RESTRICTION);
                objE.Properties.Add("FAX_TRANSMISSION_PORT_R", MAX_LIMIT_RESTRICTION);
                return objE;
            }
        }
    }
}
