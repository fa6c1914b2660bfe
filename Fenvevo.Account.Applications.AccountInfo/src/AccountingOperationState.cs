/*
 * Holds one boolean flag, read and written through a property, that marks whether a manage or
 * unmanage operation was performed.
 */
#region Using Directives


#endregion

namespace Fenvevo.Account.Applications.AccountInfo
{
    internal sealed class AccountingOperationState
    {
        #region Fields

        private readonly object _lockObject = new object();

        private bool _isManageUnmanageOperationPerformed = false;

        #endregion

        #region Properties

        public bool IsManageUnmanageOperationPerformed
        {
            get { return _isManageUnmanageOperationPerformed; }
            set
            {
                // Writes take the private lock object, while the getter above reads the field
                // without it.
                lock (_lockObject)
                {
                    _isManageUnmanageOperationPerformed = value;
                }
            }
        }
        #endregion
    }
}
