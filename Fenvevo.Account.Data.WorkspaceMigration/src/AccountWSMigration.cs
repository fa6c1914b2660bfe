/*
 * Upgrades the account module's workspace database from an older workspace version in three
 * phases. Four module migrators each queue their SQL into one shared UpdateDatabase. The whole
 * batch then runs in a single RunSQL call, and after that each migrator gets its XML step.
 * Progress is reported to the BackgroundWorker after every step. The order of the array is the
 * order in which statements are queued and run.
 */
using System;
using System.ComponentModel;

using Fenvevo.Core.Workspace;
using Fenvevo.Core.Workspace.ExtensionPoints;
using Fenvevo.Core.Workspace.Migration;

namespace Fenvevo.Account.Data.WorkspaceMigration
{
    public class AccountWSMigration : IWSMigration
    {
        #region IWSModuleMigration Members

        public string FeatureName { get; set; }

        /// <summary>
        /// The caller owns the progress range; the method only reports values inside it and never
        /// reports nStartProgress itself.
        /// </summary>
        public void MigrateWSData(string oldWSVersion, BackgroundWorker bgwImport, int nStartProgress, int nEndProgress)
        {
            // No need to migrate from version 2.2
            if (oldWSVersion == "2.2")
            {
                // Returning here reports no progress at all, so the caller's bar stays where it
                // was.
                return;
            }
            
            UpdateDatabase updateDatabase = new UpdateDatabase();
            // The order is important: Have to create account_view
            IWSModuleMigration[] moduleToMigrate = { new MigrateAccountInfoData(), new MigrateAccountPollingData(), new MigrateAccountNotifData(), new MigrateCounterReportData() };
            // The range is split into one step per module for the SQL phase, two steps for running
            // the batch and one step per module for the XML phase. For example, 0 to 100 gives 100
            // / 10 = 10 per step, and the bar ends exactly at 100. Integer division can stop
            // short: 0 to 95 gives 9 per step and the bar ends at 90.
            int nStepProgress = (nEndProgress - nStartProgress) / (moduleToMigrate.Length * 2 + 2);

            int nAccumulatedProgress = nStartProgress;

            try
            {
                //First: Load all sql to updatabase
                for (int i = 0; i < moduleToMigrate.Length; ++i)
                {
                    IWSModuleMigration moduleMigration = moduleToMigrate[i];
                    moduleMigration.PrepareMigrationSQL(updateDatabase, oldWSVersion);
                    nAccumulatedProgress += nStepProgress;
                    bgwImport.ReportProgress(nAccumulatedProgress);
                }

                //Second Run all SQL
                updateDatabase.RunSQL();
                nAccumulatedProgress += nStepProgress;
                bgwImport.ReportProgress(nAccumulatedProgress);

                // This second report after RunSQL uses up the other of the two steps reserved for
                // running the batch, so the step count in the division matches the reports made.
                nAccumulatedProgress += nStepProgress;
                bgwImport.ReportProgress(nAccumulatedProgress);

                //Third: run all xml migration
                for (int i = 0; i < moduleToMigrate.Length; ++i)
                {
                    IWSModuleMigration moduleMigration = moduleToMigrate[i];
                    moduleMigration.MigrateXmlData(oldWSVersion);
                    nAccumulatedProgress += nStepProgress;
                    bgwImport.ReportProgress(nAccumulatedProgress);
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

        #endregion
    }
}
