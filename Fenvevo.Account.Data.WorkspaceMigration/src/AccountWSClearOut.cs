/*
 * Empties the account module's workspace tables by passing a fixed list of delete statements to
 * UpdateDatabase in a single RunSQL call.
 */
using System;

using Fenvevo.Core.Workspace.ExtensionPoints;
using Fenvevo.Core.Workspace.Migration;

namespace Fenvevo.Account.Data.WorkspaceMigration
{
    public class AccountWSClearOut : IWSClearOut
    {
        #region IWSClearOut Members

       public string FeatureName { get; set; }
       
       public void ClearOutWSData()
       {
           // ACC_MEDIA_LIST is emptied before ACC_DEVICE, the table its foreign key references, so
           // no list row is left pointing at a deleted device.
           string[] SQLs = {"delete from ACC_RESTRICTIONS", "delete from ACC_REPORT_SETTINGS", "delete from ACC_POLLING_ENTRY", "delete from ACC_NOTIF_SETTINGS", "delete from ACC_MEDIA_LIST", "delete from ACC_MEDIA", "delete from ACC_COUNTERS", "delete from ACC_DEVICE" };
            try
            {
                UpdateDatabase updateDatabase = new UpdateDatabase();
                updateDatabase.RunSQL(SQLs); ;
            }
            catch (Exception ex)
            {
                throw ex;
            }
       }

        #endregion
    }
}
