/*
 * Keeps an in-memory copy of the ACC_NOTIF_SETTINGS table, one row per device ID, and offers
 * lookup, upsert, delete, and XML import and export over it. The table is filled on the first
 * public call by InitData, which also builds the one data adapter whose SELECT, INSERT, UPDATE and
 * DELETE commands every later write reuses. Each public operation creates its own connection and,
 * inside a lock on the data set, attaches it to the adapter's commands. Writes also attach a
 * transaction, push row changes with Update, and detach everything in finally. Writes accept the
 * in-memory changes only after the transaction commits; on any exception they roll back, reject
 * the changes and log instead of throwing.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

using log4net;

using Fenvevo.Core.Services.DbController;

namespace Fenvevo.Account.Applications.Notification {
	public class NotifSettingsDataSet {
        /// <summary>
        /// Set only after a successful Fill, so while it stays false every public call tries the
        /// load again.
        /// </summary>
        private bool dataInitialized = false;

        /// <summary>
        /// Also serves as the lock object, because the adapter's commands carry per-call Connection
        /// and Transaction state that two threads must not share.
        /// </summary>
        private DataSet settingsDataSet;
        /// <summary>
        /// The cache every lookup reads; writes change it first and then send the changes to the
        /// database.
        /// </summary>
        private DataTable settingsTable;

        /// <summary>
        /// Null until InitData runs, which is why each public method calls InitData before touching
        /// it.
        /// </summary>
        private DbDataAdapter dAdapter;

        /// <summary>
        /// Every instance logs to the shared "fenvevo.log" logger.
        /// </summary>
        private ILog logger = LogManager.GetLogger("fenvevo.log"); 

		/// <summary>
		/// Builds only the empty schema; no database access happens until the first public call.
		/// </summary>
		public NotifSettingsDataSet() {
			this.InitDataSet();
		}

        private void InitDataSet() {
            //Create data set
            settingsDataSet = new DataSet("Notif Settings");
            settingsTable = new DataTable("ACC_NOTIF_SETTINGS");
            settingsDataSet.Tables.Add(settingsTable);

            //Define all columns for the notification settings table
            DataColumn c1 = new DataColumn("DEVICE_ID", typeof(string));
            c1.AllowDBNull = false;
            // Unique makes the table reject a second row with the same device ID, so the lookups
            // below can treat the first match as the only one.
            c1.Unique = true;
            
            // TYPE and MONITORED_STATUS are read back with (int) casts in FindSettingOp, so a
            // DBNull in either throws there.
            DataColumn c2 = new DataColumn("TYPE", typeof(int));
            DataColumn c3 = new DataColumn("EMAIL_1", typeof(string));
            DataColumn c4 = new DataColumn("EMAIL_2", typeof(string));
            DataColumn c5 = new DataColumn("EMAIL_3", typeof(string));
            DataColumn c6 = new DataColumn("MONITORED_STATUS", typeof(int));

            settingsTable.Columns.AddRange(new DataColumn[] { c1, c2, c3, c4, c5, c6 });
        }

        private void InitCommand() {
            //Create data adapter
            dAdapter = DbControllerFactory.GetDbController().CreateDataApdaper();
            // With this off, rows keep their Added, Modified or Deleted state after Update. The
            // callers then call AcceptChanges only after Commit, or RejectChanges after a failure,
            // so the cache matches what the transaction did.
            dAdapter.AcceptChangesDuringUpdate = false;
            
            //Create select command
            DbCommand cSelect  = DbControllerFactory.GetDbController().CreateCommand();
            // Only Fill in InitData runs this; the other methods attach a connection to it but
            // read the cached table.
            cSelect.CommandText = "SELECT * FROM ACC_NOTIF_SETTINGS";
            dAdapter.SelectCommand = cSelect;

            //Create insert command
            DbCommand cInsert = DbControllerFactory.GetDbController().CreateCommand();
            cInsert.CommandText = "INSERT INTO ACC_NOTIF_SETTINGS(DEVICE_ID, TYPE, EMAIL_1, EMAIL_2, EMAIL_3, MONITORED_STATUS) VALUES(?, ?, ?, ?, ?, ?)";

            DbParameter pDeviceId = DbControllerFactory.GetDbController().CreateParameter();
            pDeviceId.DbType = DbType.String;
            pDeviceId.ParameterName = "DEVICE_ID";
            pDeviceId.SourceColumn = "DEVICE_ID"; //used only for batch update

            DbParameter pType = DbControllerFactory.GetDbController().CreateParameter();
            pType.DbType = DbType.Int32;
            pType.ParameterName = "TYPE";
            pType.SourceColumn = "TYPE"; //used only for batch update

            DbParameter pEmail1 = DbControllerFactory.GetDbController().CreateParameter();
            pEmail1.DbType = DbType.String;
            pEmail1.ParameterName = "EMAIL_1";
            pEmail1.SourceColumn = "EMAIL_1"; //used only for batch update

            DbParameter pEmail2 = DbControllerFactory.GetDbController().CreateParameter();
            pEmail2.DbType = DbType.String;
            pEmail2.ParameterName = "EMAIL_2";
            pEmail2.SourceColumn = "EMAIL_2"; //used only for batch update

            DbParameter pEmail3 = DbControllerFactory.GetDbController().CreateParameter();
            pEmail3.DbType = DbType.String;
            pEmail3.ParameterName = "EMAIL_3";
            pEmail3.SourceColumn = "EMAIL_3"; //used only for batch update

            DbParameter pMonitoredStatus = DbControllerFactory.GetDbController().CreateParameter();
            pMonitoredStatus.DbType = DbType.Int32;
            pMonitoredStatus.ParameterName = "MONITORED_STATUS";
            pMonitoredStatus.SourceColumn = "MONITORED_STATUS"; //used only for batch update

            // Placeholders are positional, so parameters must be added in the same order as the
            // "?" marks in the SQL text. The update and delete commands get their own copies,
            // because a parameter belongs to one command's collection only.
            cInsert.Parameters.Add(pDeviceId);
            cInsert.Parameters.Add(pType);
            cInsert.Parameters.Add(pEmail1);
            cInsert.Parameters.Add(pEmail2);
            cInsert.Parameters.Add(pEmail3);
            cInsert.Parameters.Add(pMonitoredStatus); 
            
            dAdapter.InsertCommand = cInsert;

            //Create update command
            DbCommand cUpdate  = DbControllerFactory.GetDbController().CreateCommand();
            // DEVICE_ID is added last because its placeholder is last, in the WHERE clause, after
            // the five SET values.
            cUpdate.CommandText = "UPDATE ACC_NOTIF_SETTINGS SET TYPE = ?, EMAIL_1 = ?, EMAIL_2 = ?, EMAIL_3 = ?, MONITORED_STATUS = ? WHERE DEVICE_ID = ?";
            cUpdate.Parameters.Add(((ICloneable)pType).Clone());
            cUpdate.Parameters.Add(((ICloneable)pEmail1).Clone());
            cUpdate.Parameters.Add(((ICloneable)pEmail2).Clone());
            cUpdate.Parameters.Add(((ICloneable)pEmail3).Clone());
            cUpdate.Parameters.Add(((ICloneable)pMonitoredStatus).Clone());
            cUpdate.Parameters.Add(((ICloneable)pDeviceId).Clone());
            
            dAdapter.UpdateCommand = cUpdate;

            //Create delete command
            DbCommand cDelete = DbControllerFactory.GetDbController().CreateCommand();
            cDelete.CommandText = "DELETE FROM ACC_NOTIF_SETTINGS WHERE DEVICE_ID = ?";
            // The delete command needs only the device ID, since that column is unique.
            cDelete.Parameters.Add(((ICloneable)pDeviceId).Clone());
            
            dAdapter.DeleteCommand = cDelete;
        }
		
        private void InitData() {
            // The flag is checked inside the lock so that concurrent first calls fill the table
            // once.
            lock (settingsDataSet) {
                if (!dataInitialized) {
                    DbConnection conn = DbControllerFactory.GetDbController().CreateConnection();

                    // The commands are rebuilt on each attempt, so a retry after a failed fill
                    // starts from a fresh adapter.
                    InitCommand();

                    dAdapter.SelectCommand.Connection = conn;

                    try {
                        conn.Open();

                        dAdapter.Fill(settingsTable);
                        dataInitialized = true;
                    } catch (Exception e) {
                        logger.Error("NotifSettingsDataSet failed to fill settings table..." + e);
                        logger.Error(e.StackTrace);
                    } finally {
                        // Detached in finally so a failed fill does not leave the closed
                        // connection on the shared command.
                        dAdapter.SelectCommand.Connection = null;
                        conn.Close();                     
                    }
                }
            }
        }

        /// <summary>
        /// Example: O'Neil becomes O''Neil, giving the filter DEVICE_ID = 'O''Neil'. A null input
        /// stays null, and string concatenation then yields DEVICE_ID = ''.
        /// </summary>
        private static string EscapeFilterValue(string value) {
            //Quote characters must be doubled inside a filter expression literal
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The cache is loaded first, so the file shows the database contents from the last fill
        /// plus the writes made since.
        /// </summary>
        public void WriteXml(string xmlName) {
            InitData();
            
            //Notification settings table write XML
            settingsDataSet.WriteXml(xmlName);
        }
		
        /// <summary>
        /// Replaces the whole table with the file's rows in one transaction. On failure, both
        /// database and cache keep their previous contents.
        /// </summary>
        public void ReadXml(string xmlName) {
            InitData();
            
            DbConnection conn = DbControllerFactory.GetDbController().CreateConnection();

            lock (settingsDataSet) {
                dAdapter.SelectCommand.Connection = conn;
                dAdapter.InsertCommand.Connection = conn;
                dAdapter.UpdateCommand.Connection = conn;
                dAdapter.DeleteCommand.Connection = conn;

                DbTransaction ts = null;
                try {
                    conn.Open();
                    ts = conn.BeginTransaction();

                    //Apply transaction to all commands
                    dAdapter.SelectCommand.Transaction = ts;
                    dAdapter.InsertCommand.Transaction = ts;
                    dAdapter.UpdateCommand.Transaction = ts;
                    dAdapter.DeleteCommand.Transaction = ts;
                    
                    // The cached rows are marked Deleted, so Update issues their DELETEs before
                    // the rows read from the XML, which arrive in Added state, are sent as
                    // INSERTs; RejectChanges brings them back after a failure.
                    foreach (DataRow row in settingsTable.Select())
                    {
                        row.Delete();
                    }
                    //Notification settings table read XML
                    settingsDataSet.ReadXml(xmlName);
                    // Example: with A and B cached and the file holding B and C, Update sends two
                    // DELETEs and two INSERTs. B is removed and inserted again, not updated.
                    dAdapter.Update(settingsTable);

                    ts.Commit();
                    // Drops the Deleted rows from the cache and marks the inserted ones Unchanged.
                    // This is done only after the commit succeeds.
                    settingsDataSet.AcceptChanges();
                } catch (Exception e) {
                    if(ts != null) {
                        ts.Rollback();
                    }
                    
                    // Brings back the rows marked Deleted and discards those read from the file,
                    // restoring the cache to match the rolled-back database.
                    settingsDataSet.RejectChanges();
                    logger.Error("NotifSettingsDataSet failed to read xml..." + e);
                    logger.Error(e.StackTrace);
                } finally {
                    dAdapter.SelectCommand.Connection = null;
                    dAdapter.InsertCommand.Connection = null;
                    dAdapter.UpdateCommand.Connection = null;
                    dAdapter.DeleteCommand.Connection = null;

	                conn.Close();

                    //Reset transactions for all commands
                    dAdapter.SelectCommand.Transaction = null;
                    dAdapter.InsertCommand.Transaction = null;
                    dAdapter.UpdateCommand.Transaction = null;
                    dAdapter.DeleteCommand.Transaction = null;
                }
            }
        }

        /// <summary>
        /// Returns null if anything throws. An unknown device ID does not count as an error: it
        /// yields a detail carrying only that ID.
        /// </summary>
        public NotifSettingsDetail FindSetting(string deviceId) {
            InitData();

            DbConnection conn = DbControllerFactory.GetDbController().CreateConnection();

            lock (settingsDataSet) {
                dAdapter.SelectCommand.Connection = conn;

                try {
                    conn.Open();

                    // The finally block still detaches and closes the connection after this
                    // return.
                    return FindSettingOp(deviceId);
                } catch (Exception e) {
                    logger.Error("NotifSettingsDataSet failed to find setting..." + e);
                    logger.Error(e.StackTrace);
                } finally {
                    dAdapter.SelectCommand.Connection = null;
                    conn.Close(); 
                }
            }

            return null;
        }
        
        /// <summary>
        /// Reads only the cached table. Callers hold the data set lock while calling it.
        /// </summary>
        private NotifSettingsDetail FindSettingOp(string deviceId) {
            NotifSettingsDetail ret = new NotifSettingsDetail();

            // EscapeFilterValue keeps a quote in the ID from ending the filter literal early.
            DataRow[] settingsRows = settingsTable.Select("DEVICE_ID = '" + EscapeFilterValue(deviceId) + "'");
            
            // Not found: only DeviceId is set, and the other fields keep whatever
            // NotifSettingsDetail gives a new instance.
            if (settingsRows.Length < 1) {
                ret.DeviceId = deviceId;
            } else {
                // Only the first match is read; the unique DEVICE_ID column allows no other.
                ret.DeviceId = settingsRows[0]["DEVICE_ID"].ToString();
                // A DBNull here throws InvalidCastException. FindSetting catches it and returns
                // null; FindSettings stops its loop at that ID.
                ret.NotificationType = (int)settingsRows[0]["TYPE"];
                ret.Email1 = settingsRows[0]["EMAIL_1"].ToString();
                ret.Email2 = settingsRows[0]["EMAIL_2"].ToString();
                ret.Email3 = settingsRows[0]["EMAIL_3"].ToString();
                ret.MonitoredErrors = (int)settingsRows[0]["MONITORED_STATUS"];
            }

            return ret;
        }

        /// <summary>
        /// Returns one detail per input ID, in input order, unknown IDs included. After an
        /// exception it returns only the details built before it, and a null array yields an empty
        /// result.
        /// </summary>
        public NotifSettingsDetail[] FindSettings(string[] deviceIds) {
            List<NotifSettingsDetail> ret = new List<NotifSettingsDetail>();

            InitData();

            DbConnection conn = DbControllerFactory.GetDbController().CreateConnection();

            lock (settingsDataSet) {
                dAdapter.SelectCommand.Connection = conn;

                try {
                    conn.Open();
                    
                    for (int i = 0; i < deviceIds.Length; i++) {
                        NotifSettingsDetail set = FindSettingOp(deviceIds[i]);

                        if (set != null) {
                            ret.Add(set);
                        }
                    }
                } catch (Exception e) {
                    logger.Error("NotifSettingsDataSet failed to find settings..." + e);
                    logger.Error(e.StackTrace); 
                } finally {
                    dAdapter.SelectCommand.Connection = null;
                
                    conn.Close();
                }
            }

            return ret.ToArray();
        }

        /// <summary>
        /// Removes at most one row. The database delete and the cache removal both happen only if
        /// the transaction commits.
        /// </summary>
        public void deleteSettings(string deviceId) {
            InitData();

            DbConnection conn = DbControllerFactory.GetDbController().CreateConnection();

            lock (settingsDataSet) {
                dAdapter.SelectCommand.Connection = conn;
                dAdapter.DeleteCommand.Connection = conn;

                DbTransaction ts = null;

                try {
                    conn.Open();
                    ts = conn.BeginTransaction();

                    dAdapter.SelectCommand.Transaction = ts;
                    dAdapter.DeleteCommand.Transaction = ts;

                    // The same escaping as the lookups, so an ID containing a quote matches its
                    // row.
                    DataRow[] settingsRows = settingsTable.Select("DEVICE_ID = '" + EscapeFilterValue(deviceId) + "'");

                    // When the ID is absent, nothing is sent and an empty transaction is
                    // committed.
                    if (settingsRows.Length > 0) {
                        settingsRows[0].Delete();
                        dAdapter.Update(settingsTable);
                    }

                    ts.Commit();
                    // Removes the Deleted row from the cache for good now that the database delete
                    // is committed.
                    settingsDataSet.AcceptChanges();
                } catch (Exception e) {
                    if(ts != null) {
                        ts.Rollback();
                    }
                    
                    // Restores the row marked Deleted, so the cache keeps it when the database
                    // delete was rolled back.
                    settingsDataSet.RejectChanges();
                    logger.Error("NotifSettingsDataSet failed to delete setting..." + e);
                    logger.Error(e.StackTrace);
                } finally {
                    dAdapter.SelectCommand.Connection = null;
                    dAdapter.DeleteCommand.Connection = null;

	                conn.Close();

                    dAdapter.SelectCommand.Transaction = null;
                    dAdapter.DeleteCommand.Transaction = null;
                }
            }
        }

        /// <summary>
        /// Inserts or updates one row per given detail, all in one transaction, so either every
        /// detail is stored or none is.
        /// </summary>
        public void SetSettings(NotifSettingsDetail[] settings) {
            InitData();

            DbConnection conn = DbControllerFactory.GetDbController().CreateConnection();

            lock (settingsDataSet) {
                dAdapter.SelectCommand.Connection = conn;
                dAdapter.InsertCommand.Connection = conn;
                dAdapter.UpdateCommand.Connection = conn;

                DbTransaction ts = null;

                try {
                    conn.Open();
                    ts = conn.BeginTransaction();

                    dAdapter.SelectCommand.Transaction = ts;
                    dAdapter.InsertCommand.Transaction = ts;
                    dAdapter.UpdateCommand.Transaction = ts;

                    for (int i = 0; i < settings.Length; i++) {
                        // Select also sees rows added earlier in this loop. For example, two
                        // details for device D first add D and then overwrite that same Added row,
                        // so one INSERT with the second detail's values is sent.
                        DataRow[] settingsRows = settingsTable.Select("DEVICE_ID = '" + EscapeFilterValue(settings[i].DeviceId) + "'");
                        
                        DataRow row = null;
                        if (settingsRows != null && settingsRows.Length > 0) {
                            row = settingsRows[0];
                        }

                        bool newAdded = false;
                        if (row == null) {
                            // NewRow gives a detached row with this table's schema; it joins the
                            // table only at Rows.Add below, once every field is set.
                            row = settingsTable.NewRow();
                            row["DEVICE_ID"] = settings[i].DeviceId;
                            newAdded = true;
                        }

                        row["TYPE"] = settings[i].NotificationType;
                        row["EMAIL_1"] = settings[i].Email1;
                        row["EMAIL_2"] = settings[i].Email2;
                        row["EMAIL_3"] = settings[i].Email3;
                        row["MONITORED_STATUS"] = settings[i].MonitoredErrors;

                        if (newAdded) {
                            settingsTable.Rows.Add(row);
                        }
                    }

                    // One call sends INSERTs for Added rows and UPDATEs for Modified ones, binding
                    // each parameter from the row column named by its SourceColumn.
                    dAdapter.Update(settingsTable);

                    ts.Commit();
                    // Marks the inserted and updated rows Unchanged so a later Update does not
                    // send them again.
                    settingsDataSet.AcceptChanges();
                } catch (Exception e) {
                    if(ts != null) {
                        ts.Rollback();
                    }
                    
                    // Removes the rows added in this call and restores the prior values of those
                    // modified, matching the rolled-back database.
                    settingsDataSet.RejectChanges();
                    logger.Error("NotifSettingsDataSet failed to set setting..." + e);
                    logger.Error(e.StackTrace);
                } finally {
                    dAdapter.SelectCommand.Connection = null;
                    dAdapter.InsertCommand.Connection = null;
                    dAdapter.UpdateCommand.Connection = null;

	                conn.Close();

                    dAdapter.SelectCommand.Transaction = null;
                    dAdapter.InsertCommand.Transaction = null;
                    dAdapter.UpdateCommand.Transaction = null;
                }
            }
        }
	}
}
