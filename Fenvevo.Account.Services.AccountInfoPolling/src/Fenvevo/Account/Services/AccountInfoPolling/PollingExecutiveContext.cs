/*
 * Tracks which refresh kinds are in progress for each device, so duplicate requests can be skipped
 * and listeners learn when a device's work ends. IsExecute records the requested flags before work
 * starts. Finishid clears flags as work completes and raises DeviceHasRefreshed once none remain,
 * while FireProgressEvent raises it for intermediate results. All three share one dictionary,
 * reached through the single Instance, and each runs under a lock on that dictionary.
 */
using System.Collections.Generic;
using Fenvevo.Account.Services.AccountInfoPolling.Api;

namespace Fenvevo.Account.Services.AccountInfoPolling
{
    internal class PollingExecutiveContext
    {
        #region Constructors

        private PollingExecutiveContext()
        {
            currentExecutiveContext = new Dictionary<string, AccountPolling.AccountPollingProperties>();
        }

        #endregion

        #region Events

        internal event DeviceHasRefreshedHandler DeviceHasRefreshed;

        #endregion

        #region Properties

        public static PollingExecutiveContext Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PollingExecutiveContext();
                }

                return instance;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns true, meaning the work is already running, only when every requested flag is
        /// already stored for the device; otherwise it adds the flags and returns false. With 3
        /// stored, a request for 1 returns true. With 1 stored, a request for 2 or 3 returns false
        /// and leaves 3 stored. A device with no entry gets the request stored as it is.
        /// </summary>
        public bool IsExecute(string deviceID, AccountPolling.AccountPollingProperties properties)
        {
            lock (currentExecutiveContext)
            {
                if (!currentExecutiveContext.ContainsKey(deviceID))
                {
                    currentExecutiveContext[deviceID] = properties;

                    return false;
                }
                else
                {
                    AccountPolling.AccountPollingProperties preProperties = currentExecutiveContext[deviceID];

                    // Together the two tests hold exactly when properties is a subset of
                    // preProperties, either strict or equal.
                    if (((preProperties & properties) != preProperties &&
                        (preProperties & properties) == properties) || preProperties == properties)
                    {
                        return true;
                    }

                    currentExecutiveContext[deviceID] = preProperties | properties;

                    return false;
                }
            }
        }

        /// <summary>
        /// Finished flags are cleared bitwise from the stored value; flags already cleared are
        /// ignored. Listeners are notified only when nothing remains. For example, clearing 1
        /// from 3 keeps 2 silently, and clearing 2 from 2 leaves 0, removes the entry and notifies.
        /// </summary>
        public void Finishid(AccountPollingResult result, AccountPolling.AccountPollingProperties properties)
        {
            lock (currentExecutiveContext)
            {
                if (currentExecutiveContext.ContainsKey(result.DeviceID))
                {
                    AccountPolling.AccountPollingProperties preProperties = currentExecutiveContext[result.DeviceID];
                    int temp = (int)preProperties & ~(int)properties;

                    if (temp <= 0)
                    {
                        currentExecutiveContext.Remove(result.DeviceID);

                        if (DeviceHasRefreshed != null)
                        {
                            // Handlers run while the lock is held, so other threads calling these
                            // methods wait until every handler returns.
                            DeviceHasRefreshed(result);
                        }
                    }
                    else
                    {
                        currentExecutiveContext[result.DeviceID] = (AccountPolling.AccountPollingProperties)temp;
                    }
                }
                else
                {
                    // A result for a device with no entry is still passed to listeners.
                    if (DeviceHasRefreshed != null)
                    {
                        DeviceHasRefreshed(result);
                    }
                }
            }
        }

        public void FireProgressEvent(AccountPollingResult result)
        {
            lock (currentExecutiveContext)
            {
                if (DeviceHasRefreshed != null)
                {
                    DeviceHasRefreshed(result);
                }
            }
        }
        #endregion

        #region Fields

        private static PollingExecutiveContext instance;
        private Dictionary<string, AccountPolling.AccountPollingProperties> currentExecutiveContext;
        #endregion
    }
}
