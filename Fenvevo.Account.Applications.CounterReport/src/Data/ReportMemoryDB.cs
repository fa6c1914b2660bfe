/*
 * Keeps every report-settings row in one static in-memory data set and writes changes through to
 * the Firebird database. The first read of ReportDataSet fills the table, and later reads, edits
 * and saves all use that shared copy. Saves and deletes run under datasetLock. A save or delete
 * first changes the row in memory, then pushes all pending changes in one transaction. It accepts
 * them on commit and rejects them on failure, so memory matches the database. After a successful
 * save or delete, an event carrying the settings value is fired asynchronously, outside the lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Fenvevo.Core.Services.DbController;
using Fenvevo.Core.Services.Messaging;
using FirebirdSql.Data.FirebirdClient;

namespace Fenvevo.Account.Applications.CounterReport.Data
{
    public class ReportMemoryDB
    {
        #region Members

        /// <summary>
        /// Shared by all callers. The ReportDataSet getter creates and fills it once, and
        /// afterwards it is only edited in place.
        /// </summary>
        static ReportDataSet reportDataSet = null;
        /// <summary>
        /// Volatile, so a thread that sees true outside the lock also sees the filled data set. The
        /// getter checks it before the lock and again inside it, so only one thread runs the fill.
        /// </summary>
        private static volatile bool reportDataSetLoaded = false;
        private static log4net.ILog logger = log4net.LogManager.GetLogger("fenvevo.log");
        #endregion

        #region Properties

        /// <summary>
        /// Filled lazily on first access; the load runs under datasetLock.
        /// </summary>
        public static DataSet ReportDataSet
        {
            get
            {
                if (!reportDataSetLoaded)
                {
                    lock (datasetLock)
                    {
                        if (!reportDataSetLoaded)
                        {
                            reportDataSet = new ReportDataSet();
                            // The loaded flag is set only after the fill, so a fill that throws
                            // is tried again on the next access.
                            FillDataSetFromDB();
                            reportDataSetLoaded = true;
                        }
                    }
                }
                return reportDataSet;
            }
        }

        #endregion

        #region FillDataSetFromDB

        /// <summary>
        /// Fills ACC_REPORT_SETTINGS from the database through the shared table adapter. It is
        /// called from the ReportDataSet getter while datasetLock is held; taking the lock again
        /// here works because a thread may re-enter a Monitor it already owns. On failure the error
        /// is logged and rethrown, so the getter leaves the loaded flag unset.
        /// </summary>
        internal static void FillDataSetFromDB()
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("ReportMemoryDB: starting FillDataSetFromDB");
            }

            try
            {
                lock (datasetLock)
                {
                    // Loaded rows are marked unchanged, so HasChanges later reports only edits
                    // made after the fill.
                    adaptorReportSett.Adapter.AcceptChangesDuringFill = true;
                    {
                        adaptorReportSett.Fill(reportDataSet.ACC_REPORT_SETTINGS);
                    }
                }
            }
            catch (Exception err)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.Error("ReportMemoryDB:FillDataSetFromDB from Table: " + err.Message);
                    logger.Error("ReportMemoryDB:FillDataSetFromDB from Table: " + err.StackTrace);
                }
                // Rethrowing with throw err restarts the stack trace at this line, so the trace
                // logged above is the record of where the failure began.
                throw err;
            }

            if (logger.IsDebugEnabled)
            {
                logger.Debug("ReportMemoryDB: End of FillDataSetFromDB");
            }
        }

        /// <summary>
        /// Guards edits of the shared data set. SaveReportSettings and DeleteReportSettings hold it
        /// across the whole find, edit and write-through.
        /// </summary>
        internal static object datasetLock = new object();
        /// <summary>
        /// One adapter serves the fill and every write. Its connection and command transactions are
        /// set for each write and cleared again in finally.
        /// </summary>
        private static ReportDataSetTableAdapters.ACC_REPORT_SETTINGSTableAdapter adaptorReportSett = new ReportDataSetTableAdapters.ACC_REPORT_SETTINGSTableAdapter();
       #endregion

        #region InsertUpdateToDB
        
        /// <summary>
        /// Pushes every pending insert, update and delete in ACC_REPORT_SETTINGS to the database in
        /// one transaction on a fresh connection; callers hold datasetLock. On success the data
        /// set's changes are accepted. On failure the transaction is rolled back, the in-memory
        /// changes are rejected and the error is rethrown.
        /// </summary>
        internal static void InsertUpdateToDB()
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("ReportMemoryDB: starting InsertUpdateToDB");
            }

            IDbController dbController = DbControllerFactory.GetDbController();
            using (FbConnection FirebirdConn = (FbConnection)dbController.CreateConnection())
            {
               FirebirdConn.Open();
               FbTransaction scopedTransaction = null;
               try
               {
                   // All three commands get the same transaction, so every row change commits or
                   // rolls back together.
                   adaptorReportSett.Connection = FirebirdConn;
                   //Begin a transaction
                   scopedTransaction = FirebirdConn.BeginTransaction();
                   //Sets the Transaction to the adapter's commands
                   adaptorReportSett.Adapter.InsertCommand.Transaction = scopedTransaction;
                   adaptorReportSett.Adapter.UpdateCommand.Transaction = scopedTransaction;
                   adaptorReportSett.Adapter.DeleteCommand.Transaction = scopedTransaction;

                   // Row states stay Added, Modified or Deleted after Update, so RejectChanges can
                   // still undo them if Commit fails. They are accepted only after Commit.
                   adaptorReportSett.Adapter.AcceptChangesDuringUpdate = false;

                   //perform the update
                   adaptorReportSett.Update(reportDataSet.ACC_REPORT_SETTINGS);

                   //commit the transaction
                   scopedTransaction.Commit();
                   //persist the dataset
                   ReportDataSet.AcceptChanges();
               }
               catch (Exception err)
               {
                   // An error occurred, the transaction isn't going to
                   // be committed, thus all the changes wont be persisted
                   scopedTransaction.Rollback();
                   // You can reset the dataset since no one of the changes
                   // was persisted to the database.
                   ReportDataSet.RejectChanges();

                   if (logger.IsErrorEnabled)
                   {
                       logger.Error("ReportMemoryDB:SaveDataSet to Table: " + err.Message);
                       logger.Error("ReportMemoryDB:SaveDataSet to Table: " + err.StackTrace);
                   }

                   throw err;
               }
                finally
               {
                    // Detaching the connection and transactions leaves the shared adapter free of
                    // this connection, so the next fill or write supplies its own.
                    adaptorReportSett.Connection = null;
                   FirebirdConn.Close();
                   adaptorReportSett.Adapter.InsertCommand.Transaction = null;
                   adaptorReportSett.Adapter.UpdateCommand.Transaction = null;
                   adaptorReportSett.Adapter.DeleteCommand.Transaction = null;

               }
            }
            if (logger.IsDebugEnabled)
            {
                logger.Debug("ReportMemoryDB: End of InsertUpdateToDB");
            }
        }

        #endregion

        #region DeleteFromDB

        /// <summary>
        /// Does the same work as InsertUpdateToDB. Update sends all pending changes, so the row
        /// marked deleted by DeleteReportSettings is removed here together with any other pending
        /// edit. Only the log text differs.
        /// </summary>
        internal static void DeleteFromDB()
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("ReportMemoryDB: starting DeleteFromDB");
            }

            IDbController dbController = DbControllerFactory.GetDbController();
            using (FbConnection FirebirdConn = (FbConnection)dbController.CreateConnection())
            {
              FirebirdConn.Open();
               FbTransaction scopedTransaction = null;
               try
               {
                   adaptorReportSett.Connection = FirebirdConn;
                   //Begin a transaction
                   scopedTransaction = FirebirdConn.BeginTransaction();
                   //Sets the Transaction to the adapter's commands
                   adaptorReportSett.Adapter.InsertCommand.Transaction = scopedTransaction;
                   adaptorReportSett.Adapter.UpdateCommand.Transaction = scopedTransaction;
                   adaptorReportSett.Adapter.DeleteCommand.Transaction = scopedTransaction;

                   adaptorReportSett.Adapter.AcceptChangesDuringUpdate = false;

                   //perform the update
                   adaptorReportSett.Update(reportDataSet.ACC_REPORT_SETTINGS);

                   //commit the transaction
                   scopedTransaction.Commit();
                   //persist the dataset
                   ReportDataSet.AcceptChanges();
               }
               catch (Exception err)
               {
                   // An error occurred, the transaction isn't going to
                   // be committed, thus all the changes wont be persisted
                   scopedTransaction.Rollback();
                   // You can reset the dataset since no one of the changes
                   // was persisted to the database.
                   ReportDataSet.RejectChanges();

                   if (logger.IsErrorEnabled)
                   {
                       logger.Error("ReportMemoryDB:SaveDataSet to Table: " + err.Message);
                       logger.Error("ReportMemoryDB:SaveDataSet to Table: " + err.StackTrace);
                   }

                   throw err;
               }
                finally
               {
                    adaptorReportSett.Connection = null;
                   FirebirdConn.Close();
                   adaptorReportSett.Adapter.InsertCommand.Transaction = null;
                   adaptorReportSett.Adapter.UpdateCommand.Transaction = null;
                   adaptorReportSett.Adapter.DeleteCommand.Transaction = null;

               }
            }
            if (logger.IsDebugEnabled)
            {
                logger.Debug("ReportMemoryDB: End of DeleteFromDB");
            }
        }
        #endregion

        #region GetReportSettings

        /// <summary>
        /// Looks up one row by REPORT_ID and wraps it in a new ReportSettingsValue, so edits to the
        /// returned value do not touch the row. Returns null for a null or empty ID or when no row
        /// matches. If several rows match, the first is used.
        /// </summary>
        public static ReportSettingsValue GetReportSettings(string reportId)
        {
            if (string.IsNullOrEmpty(reportId))
            {
                return null;
            }
            // Single quotes are doubled, so an ID like ab'c becomes REPORT_ID='ab''c' and stays
            // one literal in the filter expression.
            string filter = ReportDBConstant.COL_REPORT_ID + "='" + reportId.Replace("'", "''") + "'";

            DataRow[] queryRows = ReportDataSet.Tables[ReportDBConstant.TBL_ACC_REPORT_SETTINGS].Select(filter);
            if (queryRows.Length < 1 ||
                queryRows[0] == null)
            {
                return null;
            }

            return new ReportSettingsValue((ReportDataSet.ACC_REPORT_SETTINGSRow)queryRows[0]);
        }

        #endregion

        #region SaveReportSettings
       
        /// <summary>
        /// Inserts or overwrites the row for pev.ReportId, writes all pending changes to the
        /// database, then announces the save. A null pev does nothing. If the database write
        /// throws, the in-memory changes are rejected, the exception propagates and no event is
        /// fired.
        /// </summary>
        public static void SaveReportSettings(ReportSettingsValue pev)
        {
            if (pev == null)
            {
                return;
            }
            lock (datasetLock)
            {
                ExportData.logger.DebugFormat("ReportSendMailJob.SaveReportSettings: Start save report settings for reportID {0}", pev.ReportId);
                // A null ReportId is filtered as an empty string.
                string filter = ReportDBConstant.COL_REPORT_ID + "='" + (pev.ReportId ?? string.Empty).Replace("'", "''") + "'";

                DataRow[] queryRows = ReportDataSet.Tables[ReportDBConstant.TBL_ACC_REPORT_SETTINGS].Select(filter);
                DataRow dataRow = null;
                if (queryRows.Length < 1 || queryRows[0] == null)
                {
                    // insert new
                    dataRow = ReportDataSet.Tables[ReportDBConstant.TBL_ACC_REPORT_SETTINGS].NewRow();

                    // Every column, REPORT_ID included, is written from pev, so the row matches
                    // the value in full.
                    pev.ConvertPollingEntryValue((ReportDataSet.ACC_REPORT_SETTINGSRow)dataRow);
                    
                    ReportDataSet.Tables[ReportDBConstant.TBL_ACC_REPORT_SETTINGS].Rows.Add(dataRow);
                }
                else
                {
                    // update
                    dataRow = (DataRow)queryRows[0];

                    pev.ConvertPollingEntryValue((ReportDataSet.ACC_REPORT_SETTINGSRow)dataRow);
                }

                // Skips the database round trip when nothing is pending.
                if (true == ReportDataSet.HasChanges())
                {
                    InsertUpdateToDB();
                }
                    ExportData.logger.DebugFormat("ReportSendMailJob.SaveReportSettings: End save report settings for reportID {0}", pev.ReportId);
            }

            // Fired after the lock is released. The event carries the same pev object the caller
            // passed.
            GlobalEventArgs ev = new GlobalEventArgs(ReportDBConstant.EVENT_TYPE_DID_INSERT_UPDATE_REPORT);
            ev[ReportDBConstant.EVENT_PARAM_DID_VALUE] = pev;
            Fenvevo.Core.Services.Messaging.EventManagerFactory.GetEventManager().FireAsynchronizedEvent(ev.EventType, null, ev);
        }

        #endregion

        #region DeleteReportSettings
        
        /// <summary>
        /// Removes the row for reportId from memory and the database, then fires the delete event.
        /// A null or empty ID, or an ID with no row, returns without any event.
        /// </summary>
        public static void DeleteReportSettings(string reportId)
        {
            if (string.IsNullOrEmpty(reportId))
            {
                return ;
            }
            ReportSettingsValue pev;
            lock (datasetLock)
            {
                ExportData.logger.DebugFormat("ReportSendMailJob.SaveReportSettings: Start to delete report settings for reportID {0}", reportId);
                // Read before the delete so the event can carry the removed settings.
                pev = GetReportSettings(reportId);
                string filter = ReportDBConstant.COL_REPORT_ID + "='" + reportId.Replace("'", "''") + "'";

                DataRow[] queryRows = ReportDataSet.Tables[ReportDBConstant.TBL_ACC_REPORT_SETTINGS].Select(filter);
                if (queryRows.Length < 1 ||queryRows[0] == null)
                {
                    return ;
                }
                // Only the first matching row is marked deleted. It leaves the table when the
                // change is accepted after commit.
                queryRows[0].Delete();

                if (true == ReportDataSet.HasChanges())
                {
                    DeleteFromDB();
                }
                ExportData.logger.DebugFormat("ReportSendMailJob.SaveReportSettings: End to delete report settings for reportID {0}", reportId);
            }
            
            GlobalEventArgs ev = new GlobalEventArgs(ReportDBConstant.EVENT_TYPE_DID_DELETE_REPORT);
            ev[ReportDBConstant.EVENT_PARAM_DID_VALUE] = pev;
            Fenvevo.Core.Services.Messaging.EventManagerFactory.GetEventManager().FireAsynchronizedEvent(ev.EventType, null, ev);
        }

        #endregion
        #region  GetReports

        /// <summary>
        /// Builds a value for each row by looking it up again by REPORT_ID. With duplicate IDs,
        /// every entry for that ID is the first matching row.
        /// </summary>
        public static List<ReportSettingsValue> GetReports()
        {
            List<ReportSettingsValue> reports = new List<ReportSettingsValue>();
            foreach (DataRow dr in ReportDataSet.Tables[ReportDBConstant.TBL_ACC_REPORT_SETTINGS].Rows)
            {
                reports.Add(GetReportSettings(dr[ReportDBConstant.COL_REPORT_ID].ToString()));
            }

            return reports;
        }
        #endregion

        /// <summary>
        /// Counts the rows in the in-memory table. ExportData uses this count to cap how many
        /// reports are created.
        /// </summary>
        public static int GetRowsCount()
        {
            return ReportDataSet.Tables[ReportDBConstant.TBL_ACC_REPORT_SETTINGS].Rows.Count;
        }
    }
}
