/*
 * Implements IWSLoadUnload with empty load and unload callbacks, so the workspace can call both
 * for this module without any work being done.
 */
using Fenvevo.Core.Services.Messaging;
using System.Windows.Forms;
using Fenvevo.Account.Applications.AccountInfo.AddRemove;
using Fenvevo.Core.Workspace;
using log4net;

namespace Fenvevo.Account.Applications.CounterReport
{
    class WSLoadUnload : IWSLoadUnload
    {
        #region IWSLoadUnload Members
        /// <summary>
        /// raised on Loaded
        /// </summary>
        public void OnLoaded()
        {
        }

        /// <summary>
        /// raised on Unload
        /// </summary>
        public void OnUnload()
        {
        }
        #endregion
    }
}
