/*
 * Keeps host, driver, queue and excluded-host records in one shared HostInfoDataSet and turns its
 * rows into HostValue, DriverValue and QueueValue objects. The read methods filter the in-memory
 * tables with DataTable.Select. SetHost, DeleteHost and DeleteExcludedHost change those rows, then
 * push them through the data set's adapters inside one database transaction, and after a commit
 * fire named events through the event manager. Every method that touches the adapters locks
 * hostDataSet, attaches a fresh connection (and for writes a transaction) to the adapter commands
 * it needs, and detaches them in finally, so the adapters carry no connection between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using Fenvevo.Core.Services.DbController;
using Fenvevo.Core.Services.Messaging;
using log4net;
using Fenvevo.Core.Services.DataCollection;

namespace Fenvevo.Host.Data.HostInfoData
{
    public class HostDataManager
    {
        /// <summary>
        /// Event names passed to FireAsynchronizedEvent; SetHost and DeleteHost pick which of them
        /// to fire from the flags that say which tables changed.
        /// </summary>
        public const string EVENT_HOST_UPDATE_HOST = "HOST_UPDATE_HOST";
        public const string EVENT_HOST_UPDATE_DRIVER = "HOST_UPDATE_DRIVER";
        public const string EVENT_HOST_UPDATE_QUEUE = "HOST_UPDATE_QUEUE";
        public const string EVENT_HOST_UPDATE_EXCLUDED_HOST = "HOST_UPDATE_EXCLUDED_HOST";
        private ILog logger = LogManager.GetLogger("fenvevo.log");

        #region constructors
        /// <summary>
        /// Lazily created shared instance; the constructor is public as well, so any extra instance
        /// built with new has its own data set and its own lock object.
        /// </summary>
        private static HostDataManager instance;
        public static HostDataManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new HostDataManager();
                }
                return instance;
            }
        }
        private HostInfoDataSet hostDataSet;
        private HostInfoDataSource hostDataSource;
        /// <summary>
        /// Builds the data set first because HostInfoDataSource receives it and works on that same
        /// object.
        /// </summary>
        public HostDataManager()
        {
            hostDataSet = new HostInfoDataSet();
            hostDataSource = new HostInfoDataSource(hostDataSet);
        }
        public HostInfoDataSource HostDataSource
        {
            get { return hostDataSource; }
        }
        /// <summary>
        /// Pass-throughs to HostInfoDataSource, which was built over the same hostDataSet and so
        /// works on the tables this class reads.
        /// </summary>
        public void RefreshHostData(string s)
        {
            hostDataSource.RefreshHostData(s);
        }
        public void RefreshDriverData()
        {
            hostDataSource.RefreshDriverData();
        }
        public void RefreshQueueData()
        {
            hostDataSource.RefreshQueueData();
        }
        #endregion 

        #region public methods
        
        /// <summary>
        /// Looks the name up in the in-memory excluded-host table; the connection is attached and
        /// opened, but rows come from what the table already holds, not from a query run here.
        /// </summary>
        public bool IsHostExcluded(string hostName)
        {
            lock (hostDataSet)
            {
                DbConnection curCon = Fenvevo.Core.Services.DbController.DbControllerFactory.GetDbController().CreateConnection();
                hostDataSet.ExcludedHostAdapter.SelectCommand.Connection = curCon;
                try
                {
                    curCon.Open();
                    // AddEscape doubles single quotes so a name such as O'Neil becomes the filter
                    // literal 'O''Neil' instead of ending the string early.
                    DataRow[] rows = hostDataSet.ExcludedHostTable.Select(string.Format("HOST_NAME = '{0}'", AddEscape(hostName)));

                    return rows.Length > 0;
                }
                catch (Exception e)
                {
                }
                finally
                {
                    // Detaches the connection before closing it, so the shared adapter is left
                    // with no connection for the next caller.
                    hostDataSet.ExcludedHostAdapter.SelectCommand.Connection = null;
                    curCon.Close();
                }
                // Reached only when an exception is swallowed above, so a failed lookup is
                // reported as excluded, and SetHost then skips the host.
                return true;
            }
        }

        /// <summary>
        /// Returns every driver row of the host, with HostName taken from the argument rather than
        /// the row; an empty list means no match or an error.
        /// </summary>
        public List<DriverValue> GetDriversByHost(string hostName)
        {
            List<DriverValue> result = new List<DriverValue>();
            lock (hostDataSet)
            {
                DbConnection curCon = Fenvevo.Core.Services.DbController.DbControllerFactory.GetDbController().CreateConnection();
                hostDataSet.DriverAdapter.SelectCommand.Connection = curCon;
                try
                {
                    curCon.Open();
                    DataRow[] rows = hostDataSet.DriverTable.Select(
                        string.Format("HOST_NAME = '{0}'", AddEscape(hostName)));
                    if (rows.Length > 0)
                    {
                        foreach (DataRow row in rows)
                        {
                            DriverValue value = new DriverValue(); ;
                            value.HostName = hostName;
                            value.DriverName = row["DRIVER_NAME"].ToString();
                            value.DriverVersion = row["DRIVER_VERSION"].ToString();
                            // int.Parse throws on an empty or non-numeric CATEGORY; the catch
                            // below then ends the loop and the rows already added are still
                            // returned.
                            value.Category = int.Parse(row["CATEGORY"].ToString());
                            result.Add(value);
                        }
                    }
                }
                catch (Exception e)
                {
                }
                finally
                {
                    hostDataSet.DriverAdapter.SelectCommand.Connection = null;
                    curCon.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Same pattern as GetDriversByHost over the queue table; on a parse failure the caller
        /// gets the queues built before the failing row.
        /// </summary>
        public List<QueueValue> GetQueuesByHost(string hostName)
        {
            List<QueueValue> result = new List<QueueValue>();
            lock (hostDataSet)
            {
                DbConnection curCon = Fenvevo.Core.Services.DbController.DbControllerFactory.GetDbController().CreateConnection();
                hostDataSet.QueueAdapter.SelectCommand.Connection = curCon;
                try
                {
                    curCon.Open();
                    DataRow[] rows = hostDataSet.QueueTable.Select(string.Format("HOST_NAME = '{0}'", AddEscape(hostName)));
                    if (rows.Length > 0)
                    {
                        foreach (DataRow row in rows)
                        {
                            QueueValue value = new QueueValue();
                            value.QueueId = row["QUEUE_ID"].ToString();
                            value.HostName = hostName;
                            value.QueueName = row["QUEUE_NAME"].ToString();
                            value.DriverName = row["DRIVER_NAME"].ToString();
                            value.ShareName = row["SHARE_NAME"].ToString();
                            value.Plugin = int.Parse(row["PLUGIN"].ToString());
                            result.Add(value);
                        }
                    }
                }
                catch (Exception e)
                {
                }
                finally
                {
                    hostDataSet.QueueAdapter.SelectCommand.Connection = null;
                    curCon.Close();
                }
            }
            return result;
        }


        /// <summary>
        /// Copies every host row into a HostValue; the connection is created before taking the
        /// lock, unlike the other readers, but is only opened inside it.
        /// </summary>
        public List<HostValue> GetAllHosts()
        {
            DbConnection dbCon = Fenvevo.Core.Services.DbController.DbControllerFactory.GetDbController().CreateConnection();
            List<HostValue> result = new List<HostValue>();

            lock (hostDataSet)
            {
                hostDataSet.HostAdapter.SelectCommand.Connection = dbCon;
                try
                {
                    dbCon.Open();
                    DataRow[] rows = hostDataSet.HostTable.Select();

                    foreach (DataRow row in rows)
                    {
                        HostValue value = new HostValue();
                        value.HostName = row["HOST_NAME"].ToString();
                        value.IpAddress = row["IP_ADDRESS"].ToString();
                        value.IpAddressForSort = row["IP_ADDRESS_FOR_SORT"].ToString();
                        value.OsInfo = row["OS_INFO"].ToString();
                        value.BitType = row["BIT_TYPE"].ToString();
                        value.MacAddress = row["MAC_ADDRESS"].ToString();
                        value.Status = row["STATUS"].ToString();
                        // MEMORY must parse as an int; a row where it does not stops the loop and
                        // the partial list is returned.
                        value.Memory = int.Parse(row["MEMORY"].ToString());
                        result.Add(value);
                    }
                }
                catch (Exception e)
                {
                }
                finally
                {
                    hostDataSet.HostAdapter.SelectCommand.Connection = null;
                    dbCon.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the first host row whose HOST_NAME matches, or null when there is no match or
        /// any step throws.
        /// </summary>
        public HostValue GetHostById(string hostName)
        {
            lock(hostDataSet)
            {
                DbConnection curCon = Fenvevo.Core.Services.DbController.DbControllerFactory.GetDbController().CreateConnection();
                hostDataSet.HostAdapter.SelectCommand.Connection = curCon;
                try
                {
                    curCon.Open();
                    DataRow[] rows = hostDataSet.HostTable.Select(string.Format("HOST_NAME = '{0}'", AddEscape(hostName)));
                    if (rows.Length > 0)
                    {
                        HostValue value = new HostValue();
                        value.HostName = hostName;
                        value.IpAddress = rows[0]["IP_ADDRESS"].ToString();
                        value.IpAddressForSort = rows[0]["IP_ADDRESS_FOR_SORT"].ToString();
                        value.OsInfo = rows[0]["OS_INFO"].ToString();
                        value.BitType = rows[0]["BIT_TYPE"].ToString();
                        value.MacAddress = rows[0]["MAC_ADDRESS"].ToString();
                        value.Status = rows[0]["STATUS"].ToString();
                        value.Memory = int.Parse(rows[0]["MEMORY"].ToString());
                        // Returning inside try still runs finally, so the adapter is detached and
                        // the connection closed on this path too.
                        return value;
                    }
                }
                catch (Exception e)
                {
                }
                finally
                {
                    hostDataSet.HostAdapter.SelectCommand.Connection = null;
                    curCon.Close();
                }
            }
            return null;
        }
        /// <summary>
        /// Matches on both driver and host name; only rows[0] is used if several match, and null
        /// means not found or failed.
        /// </summary>
        public DriverValue GetDriverById(string driverName, string hostName)
        {
            lock(hostDataSet)
            {
                DbConnection curCon = Fenvevo.Core.Services.DbController.DbControllerFactory.GetDbController().CreateConnection();
                hostDataSet.DriverAdapter.SelectCommand.Connection = curCon;
                try
                {
                    curCon.Open();
                    DataRow[] rows = 
                        hostDataSet.DriverTable.Select(
                        string.Format("DRIVER_NAME = '{0}' AND HOST_NAME = '{1}'", AddEscape(driverName), AddEscape(hostName)));
                    if (rows.Length > 0)
                    {
                        DriverValue value = new DriverValue();
                        value.HostName = hostName;
                        value.DriverName = driverName;
                        value.DriverVersion = rows[0]["DRIVER_VERSION"].ToString();
                        value.Category = int.Parse(rows[0]["CATEGORY"].ToString());
                        return value;
                    }
                }
                catch (Exception e)
                {
                }
                finally
                {
                    hostDataSet.DriverAdapter.SelectCommand.Connection = null;
                    curCon.Close();
                }
            }
            return null;
        }

        /// <summary>
        /// Like GetDriverById, keyed by queue name and host name; QueueId comes from the stored
        /// row, which CreateQueueId filled when the row was added.
        /// </summary>
        public QueueValue GetQueueById(string queueName, string hostName)
        {
            lock(hostDataSet)
            {
                DbConnection curCon = Fenvevo.Core.Services.DbController.DbControllerFactory.GetDbController().CreateConnection();
                hostDataSet.QueueAdapter.SelectCommand.Connection = curCon;
                try
                {
                    curCon.Open();
                    DataRow[] rows = hostDataSet.QueueTable.Select(
                        string.Format("QUEUE_NAME = '{0}' AND HOST_NAME = '{1}'", AddEscape(queueName), AddEscape(hostName)));
                    if (rows.Length > 0)
                    {
                        QueueValue value = new QueueValue();
                        value.QueueId = rows[0]["QUEUE_ID"].ToString();
                        value.HostName = hostName;
                        value.QueueName = queueName;
                        value.DriverName = rows[0]["DRIVER_NAME"].ToString();
                        value.ShareName = rows[0]["SHARE_NAME"].ToString();
                        value.Plugin = int.Parse(rows[0]["PLUGIN"].ToString());
                        return value;
                    }
                }
                catch (Exception e)
                {
                }
                finally
                {
                    hostDataSet.QueueAdapter.SelectCommand.Connection = null;
                    curCon.Close();
                }
            }
            return null;
        }

        /// <summary>
        /// Lists every driver of every host; an exception leaves the list holding the rows
        /// converted so far.
        /// </summary>
        public List<DriverValue> GetAllDrivers()
        {
            List<DriverValue> result = new List<DriverValue>();
            lock (hostDataSet)
            {
                DbConnection curCon = Fenvevo.Core.Services.DbController.DbControllerFactory.GetDbController().CreateConnection();
                hostDataSet.DriverAdapter.SelectCommand.Connection = curCon;
                try
                {
                    curCon.Open();
                    DataRow[] rows = hostDataSet.DriverTable.Select();
                    if (rows.Length > 0)
                    {
                        foreach (DataRow row in rows)
                        {
                            DriverValue value = new DriverValue();
                            value.HostName = row["HOST_NAME"].ToString();
                            value.DriverName = row["DRIVER_NAME"].ToString();
                            value.DriverVersion = row["DRIVER_VERSION"].ToString();
                            value.Category = int.Parse(row["CATEGORY"].ToString());
                            result.Add(value);
                        }
                    }
                }
                catch (Exception e)
                {
                }
                finally
                {
                    hostDataSet.DriverAdapter.SelectCommand.Connection = null;
                    curCon.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Lists every queue of every host in table order.
        /// </summary>
        public List<QueueValue> GetAllQueues()
        {
            List<QueueValue> result = new List<QueueValue>();

            lock (hostDataSet)
            {
                DbConnection curCon = Fenvevo.Core.Services.DbController.DbControllerFactory.GetDbController().CreateConnection();
                hostDataSet.QueueAdapter.SelectCommand.Connection = curCon;
                try
                {
                    curCon.Open();
                    DataRow[] rows = hostDataSet.QueueTable.Select();
                    if (rows.Length > 0)
                    {
                        foreach (DataRow row in rows)
                        {
                            QueueValue value = new QueueValue();
                            value.QueueId = row["QUEUE_ID"].ToString();
                            value.HostName = row["HOST_NAME"].ToString();
                            value.DriverName = row["DRIVER_NAME"].ToString();
                            value.QueueName = row["QUEUE_NAME"].ToString();
                            value.ShareName = row["SHARE_NAME"].ToString();
                            value.Plugin = int.Parse(row["PLUGIN"].ToString());
                            result.Add(value);
                        }
                    }
                }
                catch (Exception e)
                {
                }
                finally
                {
                    hostDataSet.QueueAdapter.SelectCommand.Connection = null;
                    curCon.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Merges one reported host with its drivers and queues into the tables and saves all
        /// changes in one transaction; nothing is written for a host IsHostExcluded reports.
        /// </summary>
        public void SetHost(HostValue hostValue, List<DriverValue> driverList, List<QueueValue> queueList)
        {
            logger.Debug("HostDataManager.SetHost() start to set host: " + hostValue.HostName);
            logger.Debug("HostDataManager.SetHost() is [driverList] NULL = " + (driverList == null));
            logger.Debug("HostDataManager.SetHost() is [queueList] NULL = " + (queueList == null));

            // Runs before this method takes the lock; IsHostExcluded takes the same lock itself,
            // and the Monitor lock would allow re-entry anyway.
            if (IsHostExcluded(hostValue.HostName))
            {
                return;
            }
            DbConnection dbCon = Fenvevo.Core.Services.DbController.DbControllerFactory.GetDbController().CreateConnection();
            logger.Debug("HostDataManager.SetHost() is [con] NULL = " + (dbCon == null));
            // These flags outlive the lock so the events after it can be fired from them; on an
            // exception they keep whatever was set before the failure.
            bool isHostUpdate = false;
            bool isDriverUpdate = false;
            bool isQueueUpdate = false;
            DbTransaction transaction = null;
            lock (hostDataSet)
            {
                // All twelve adapter commands get the same connection so the selects and the
                // inserts, updates and deletes of three tables share one transaction.
                hostDataSet.HostAdapter.SelectCommand.Connection = dbCon;
                hostDataSet.HostAdapter.InsertCommand.Connection = dbCon;
                hostDataSet.HostAdapter.UpdateCommand.Connection = dbCon;
                hostDataSet.HostAdapter.DeleteCommand.Connection = dbCon;
                hostDataSet.QueueAdapter.SelectCommand.Connection = dbCon;
                hostDataSet.QueueAdapter.InsertCommand.Connection = dbCon;
                hostDataSet.QueueAdapter.UpdateCommand.Connection = dbCon;
                hostDataSet.QueueAdapter.DeleteCommand.Connection = dbCon;
                hostDataSet.DriverAdapter.SelectCommand.Connection = dbCon;
                hostDataSet.DriverAdapter.InsertCommand.Connection = dbCon;
                hostDataSet.DriverAdapter.UpdateCommand.Connection = dbCon;
                hostDataSet.DriverAdapter.DeleteCommand.Connection = dbCon;

                transaction = null;
                try
                {
                    logger.Debug("HostDataManager.SetHost() openning connection...  ");
                    dbCon.Open();
                    logger.Debug("HostDataManager.SetHost() BeginTransaction...  ");
                    transaction = dbCon.BeginTransaction();
                    logger.Debug("HostDataManager.SetHost() is [transaction] NULL = " + (transaction == null));
                    // Transactions must be set on each command after BeginTransaction; a command
                    // on a connection with an open transaction but without the transaction set is
                    // rejected by ADO.NET providers.
                    hostDataSet.HostAdapter.SelectCommand.Transaction = transaction;
                    hostDataSet.HostAdapter.InsertCommand.Transaction = transaction;
                    hostDataSet.HostAdapter.UpdateCommand.Transaction = transaction;
                    hostDataSet.HostAdapter.DeleteCommand.Transaction = transaction;
                    hostDataSet.QueueAdapter.SelectCommand.Transaction = transaction;
                    hostDataSet.QueueAdapter.InsertCommand.Transaction = transaction;
                    hostDataSet.QueueAdapter.UpdateCommand.Transaction = transaction;
                    hostDataSet.QueueAdapter.DeleteCommand.Transaction = transaction;
                    hostDataSet.DriverAdapter.SelectCommand.Transaction = transaction;
                    hostDataSet.DriverAdapter.InsertCommand.Transaction = transaction;
                    hostDataSet.DriverAdapter.UpdateCommand.Transaction = transaction;
                    hostDataSet.DriverAdapter.DeleteCommand.Transaction = transaction;

                    // Each Set*Rows call only edits in-memory rows and reports whether it changed
                    // anything; the matching adapter Update is run only then, which is what writes
                    // to the database.
                    isHostUpdate = SetHostRow(hostValue);
                    if (isHostUpdate)
                    {
                        hostDataSet.HostAdapter.Update(hostDataSet.HostTable);

                    }
                    // A null driverList or queueList makes the foreach in SetDriverRows or
                    // SetQueueRows throw, which lands in the catch below and rolls everything
                    // back.
                    isDriverUpdate = SetDriverRows(hostValue.HostName, driverList);
                    if (isDriverUpdate)
                    {
                        hostDataSet.DriverAdapter.Update(hostDataSet.DriverTable);
                    }
                    isQueueUpdate = SetQueueRows(hostValue.HostName, queueList);
                    // The queue table is also saved when only drivers changed; any pending queue
                    // rows are pushed in that case.
                    if (isDriverUpdate || isQueueUpdate)
                    {
                        hostDataSet.QueueAdapter.Update(hostDataSet.QueueTable);
                    }
                    logger.Debug("HostDataManager.SetHost() transaction.Commit... ");
                    transaction.Commit();
                    // AcceptChanges marks the saved rows unchanged and drops deleted ones, so a
                    // later Update does not send them again.
                    hostDataSet.HostDataSet.AcceptChanges();
                }
                catch (Exception e)
                {
                    logger.Error("HostDataManager.SetHost() failed to set host...", e);
                    if (transaction != null)
                    {
                        // After a rollback RejectChanges undoes the pending in-memory edits in
                        // every table of the data set, restoring the rows as they were before this
                        // call.
                        transaction.Rollback();
                    }
                    hostDataSet.HostDataSet.RejectChanges();
                }
                finally
                {
                    hostDataSet.HostAdapter.SelectCommand.Connection = null;
                    hostDataSet.HostAdapter.InsertCommand.Connection = null;
                    hostDataSet.HostAdapter.UpdateCommand.Connection = null;
                    hostDataSet.HostAdapter.DeleteCommand.Connection = null;
                    hostDataSet.QueueAdapter.SelectCommand.Connection = null;
                    hostDataSet.QueueAdapter.InsertCommand.Connection = null;
                    hostDataSet.QueueAdapter.UpdateCommand.Connection = null;
                    hostDataSet.QueueAdapter.DeleteCommand.Connection = null;
                    hostDataSet.DriverAdapter.SelectCommand.Connection = null;
                    hostDataSet.DriverAdapter.InsertCommand.Connection = null;
                    hostDataSet.DriverAdapter.UpdateCommand.Connection = null;
                    hostDataSet.DriverAdapter.DeleteCommand.Connection = null;

                    // Connections are detached before Close and transactions cleared after it;
                    // both happen whether the commit ran or not.
                    if (dbCon != null)
                    {
                        dbCon.Close();
                    }

                    hostDataSet.HostAdapter.SelectCommand.Transaction = null;
                    hostDataSet.HostAdapter.InsertCommand.Transaction = null;
                    hostDataSet.HostAdapter.UpdateCommand.Transaction = null;
                    hostDataSet.HostAdapter.DeleteCommand.Transaction = null;
                    hostDataSet.QueueAdapter.SelectCommand.Transaction = null;
                    hostDataSet.QueueAdapter.InsertCommand.Transaction = null;
                    hostDataSet.QueueAdapter.UpdateCommand.Transaction = null;
                    hostDataSet.QueueAdapter.DeleteCommand.Transaction = null;
                    hostDataSet.DriverAdapter.SelectCommand.Transaction = null;
                    hostDataSet.DriverAdapter.InsertCommand.Transaction = null;
                    hostDataSet.DriverAdapter.UpdateCommand.Transaction = null;
                    hostDataSet.DriverAdapter.DeleteCommand.Transaction = null;
                }
            }
            // Events are fired after leaving the lock and only for changes that were committed,
            // since a failed transaction leaves all flags as they were when the exception hit; a
            // failure in firing is logged and does not undo the save.
            try
            {
                if (isHostUpdate)
                {
                    EventManagerFactory.GetEventManager().FireAsynchronizedEvent(EVENT_HOST_UPDATE_HOST,
                        this, new GlobalEventArgs(EVENT_HOST_UPDATE_HOST));
                }

                // Fired when drivers or queues changed, mirroring the condition that saved the
                // queue table.
                if (isDriverUpdate || isQueueUpdate)
                {
                    EventManagerFactory.GetEventManager().FireAsynchronizedEvent(EVENT_HOST_UPDATE_QUEUE,
                        this, new GlobalEventArgs(EVENT_HOST_UPDATE_QUEUE));
                }

                if (isDriverUpdate)
                {
                    EventManagerFactory.GetEventManager().FireAsynchronizedEvent(EVENT_HOST_UPDATE_DRIVER,
                        this, new GlobalEventArgs(EVENT_HOST_UPDATE_DRIVER));
                }
            }
            catch (Exception e)
            {
                logger.Error("HostDataManager.SetHost() failed to fire events", e);
            }
            logger.Debug("HostDataManager.SetHost() ended.");
            // Recorded for every host that was not excluded, whether or not the save succeeded.
            TrackHostDataManagerEvents(DataCollectionProperty.EL_ADDED_NEW_HOST);
        }

        /// <summary>
        /// Adds one data-collection event with count 1 under the host-management category and
        /// supported-host action; only the label varies.
        /// </summary>
        private void TrackHostDataManagerEvents(string label)
        {
            string category = DataCollectionProperty.EC_HOST_MANAGEMENT;
            string action = DataCollectionProperty.EA_NUMBER_OF_SUPPORTED_HOST;

            DataCollectionMngr.AddEvent(new DataInfo(category, action, label, 1));
        }

        /// <summary>
        /// Chooses among three cases: new name and new IP inserts a row; new name but a known IP
        /// only updates STATUS on the rows with that IP; a known name updates that row when any
        /// field differs.
        /// </summary>
        private bool SetHostRow(HostValue hostValue)
        {
            DataRow[] rows = hostDataSet.HostTable.Select(string.Format("HOST_NAME = '{0}'", AddEscape(hostValue.HostName)));
            // Filters on the IP exactly as given, while stored IPs went through GetUniformedIp, so
            // an address with a %suffix is looked up with the suffix still on.
            DataRow[] rowsWithSameIp = hostDataSet.HostTable.Select(string.Format("IP_ADDRESS = '{0}'",
            AddEscape(hostValue.IpAddress)));

            if (rows.Length < 1 && rowsWithSameIp.Length < 1)
            {
                DataRow row = hostDataSet.HostTable.NewRow();
                row["HOST_NAME"] = hostValue.HostName;
                row["IP_ADDRESS"] = GetUniformedIp(hostValue.IpAddress);
                row["IP_ADDRESS_FOR_SORT"] = GetUniformedIpAddress(hostValue.IpAddress);
                row["OS_INFO"] = hostValue.OsInfo;
                row["BIT_TYPE"] = hostValue.BitType;
                row["MAC_ADDRESS"] = hostValue.MacAddress;
                row["STATUS"] = hostValue.Status;
                row["MEMORY"] = hostValue.Memory;
                hostDataSet.HostTable.Rows.Add(row);
                return true;
            }
            else if (rows.Length < 1 && rowsWithSameIp.Length > 0)
            {
                foreach (DataRow row in rowsWithSameIp)
                {
                    row["STATUS"] = hostValue.Status;
                }
                return true;
            }
            else
            {
                // The compare uses the raw incoming values against the stored row values; a
                // difference in any of the six fields rewrites all of them and returns true.
                if (!hostValue.IpAddress.Equals(rows[0]["IP_ADDRESS"]) ||
                    !hostValue.OsInfo.Equals(rows[0]["OS_INFO"]) ||
                    !hostValue.BitType.Equals(rows[0]["BIT_TYPE"]) ||
                    !hostValue.MacAddress.Equals(rows[0]["MAC_ADDRESS"]) ||
                    !hostValue.Status.Equals(rows[0]["STATUS"]) ||
                    !hostValue.Memory.Equals(rows[0]["MEMORY"]))
                {
                    rows[0]["IP_ADDRESS"] = GetUniformedIp(hostValue.IpAddress);
                    rows[0]["IP_ADDRESS_FOR_SORT"] = GetUniformedIpAddress(hostValue.IpAddress);
                    rows[0]["OS_INFO"] = hostValue.OsInfo;
                    rows[0]["BIT_TYPE"] = hostValue.BitType;
                    rows[0]["MAC_ADDRESS"] = hostValue.MacAddress;
                    rows[0]["STATUS"] = hostValue.Status;
                    rows[0]["MEMORY"] = hostValue.Memory;
                    return true;
                }
            }
            // Reached only when the host row exists and nothing differs, which tells SetHost to
            // skip the host table Update and the host event.
            return false;
        }

        /// <summary>
        /// Syncs the host's queue rows with queueList: each entry is matched by name and updated or
        /// added, then every existing row whose name is absent from the list is deleted.
        /// </summary>
        private bool SetQueueRows(string hostName, List<QueueValue> queueList)
        {
            // The snapshot is taken before any additions, so rows added by SetQueueRow are not
            // checked by the delete pass below.
            DataRow[] rows = hostDataSet.QueueTable.Select(string.Format("HOST_NAME = '{0}'", AddEscape(hostName)));
            bool isUpdate = false;
            foreach (QueueValue value in queueList)
            {
                bool result = SetQueueRow(rows, value);
                if (result)
                {
                    isUpdate = true;
                }
            }

            // Example: stored queues P1 and P2, list holds P2 and P3; P3 is added, P2 is kept or
            // updated, P1 is marked deleted and the result is true.
            foreach (DataRow row in rows)
            {
                if (!ContainsQueueName(row["QUEUE_NAME"].ToString(), queueList))
                {
                    row.Delete();
                    isUpdate = true;
                }
            }

            return isUpdate;
        }

        /// <summary>
        /// Exact, case-sensitive name match against the incoming list.
        /// </summary>
        private bool ContainsQueueName(string queueName, List<QueueValue> queueList)
        {
            foreach (QueueValue value in queueList)
            {
                if (queueName.Equals(value.QueueName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks for a row with the queue's name; when found it updates DRIVER_NAME, SHARE_NAME and
        /// PLUGIN if any differs and returns true, else returns false; when not found it adds a new
        /// row and returns true.
        /// </summary>
        private bool SetQueueRow(DataRow[] rows, QueueValue queueValue)
        {
            bool contains = false;
            foreach (DataRow row in rows)
            {
                if (row["QUEUE_NAME"].Equals(queueValue.QueueName))
                {
                    // Object.Equals on the boxed column values, so a column type different from
                    // the property type compares as unequal.
                    if (!row["DRIVER_NAME"].Equals(queueValue.DriverName) ||
                        !row["SHARE_NAME"].Equals(queueValue.ShareName) ||
                        !row["PLUGIN"].Equals(queueValue.Plugin))
                    {
                        row["DRIVER_NAME"] = queueValue.DriverName;
                        row["SHARE_NAME"] = queueValue.ShareName;
                        row["PLUGIN"] = queueValue.Plugin;
                        return true;
                    }
                    else
                    {
                        contains = true;
                        // Stops at the first matching name, so only one row per queue name is ever
                        // compared or updated.
                        break;
                    }
                }
            }

            if (!contains)
            {
                // A new row gets a generated QUEUE_ID, and its HOST_NAME comes from the
                // QueueValue, not from the host name SetQueueRows filtered on.
                DataRow row = hostDataSet.QueueTable.NewRow();
                row["QUEUE_ID"] = CreateQueueId(queueValue);
                row["QUEUE_NAME"] = queueValue.QueueName;
                row["DRIVER_NAME"] = queueValue.DriverName;
                row["HOST_NAME"] = queueValue.HostName;
                row["SHARE_NAME"] = queueValue.ShareName;
                row["PLUGIN"] = queueValue.Plugin;
                hostDataSet.QueueTable.Rows.Add(row);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same sync as SetQueueRows for the host's driver rows: match by DRIVER_NAME, update or
        /// add, then delete rows missing from driverList.
        /// </summary>
        private bool SetDriverRows(string hostName, List<DriverValue> driverList)
        {
            DataRow[] rows = hostDataSet.DriverTable.Select(
                string.Format("HOST_NAME = '{0}'", AddEscape(hostName)));
            bool isUpdate = false;
            foreach (DriverValue value in driverList)
            {
                bool result = SetDriverRow(rows, value);
                if (result)
                {
                    isUpdate = true;
                }
            }

            foreach (DataRow row in rows)
            {
                if (!ContainsDriverName(row["DRIVER_NAME"].ToString(), driverList))
                {
                    row.Delete();
                    isUpdate = true;
                }
            }
            return isUpdate;
        }

        private bool ContainsDriverName(string driverName, List<DriverValue> driverList)
        {
            foreach (DriverValue value in driverList)
            {
                if (driverName.Equals(value.DriverName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A version change rewrites both version and category; a category change with an unchanged
        /// version returns false and leaves the row as it is.
        /// </summary>
        private bool SetDriverRow(DataRow[] rows, DriverValue driverValue)
        {
            bool contains = false;

            foreach (DataRow row in rows)
            {
                if (row["DRIVER_NAME"].Equals(driverValue.DriverName))
                {
                    if (!row["DRIVER_VERSION"].Equals(driverValue.DriverVersion))
                    {
                        row["DRIVER_VERSION"] = driverValue.DriverVersion;
                        row["CATEGORY"] = driverValue.Category;
                        return true;
                    }
                    else
                    {
                        contains = true;
                        break;
                    }
                }
            }
            if (!contains)
            {
                // New driver rows take HOST_NAME from the DriverValue itself.
                DataRow row = hostDataSet.DriverTable.NewRow();
                row["DRIVER_NAME"] = driverValue.DriverName;
                row["HOST_NAME"] = driverValue.HostName;
                row["DRIVER_VERSION"] = driverValue.DriverVersion;
                row["CATEGORY"] = driverValue.Category;
                hostDataSet.DriverTable.Rows.Add(row);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes a host and records it as excluded in one transaction, so SetHost will skip it
        /// from then on; only the commands this needs get the connection.
        /// </summary>
        public void DeleteHost(HostValue hostValue)
        {
            DbConnection dbCon = Fenvevo.Core.Services.DbController.DbControllerFactory.GetDbController().CreateConnection();
            DbTransaction transaction;
            bool isHostUpdate;
            bool isExcludedHostUpdate;
            lock (hostDataSet)
            {
                hostDataSet.HostAdapter.SelectCommand.Connection = dbCon;
                hostDataSet.HostAdapter.DeleteCommand.Connection = dbCon;
                hostDataSet.QueueAdapter.SelectCommand.Connection = dbCon;
                hostDataSet.QueueAdapter.DeleteCommand.Connection = dbCon;
                hostDataSet.DriverAdapter.SelectCommand.Connection = dbCon;
                hostDataSet.DriverAdapter.DeleteCommand.Connection = dbCon;
                hostDataSet.ExcludedHostAdapter.SelectCommand.Connection = dbCon;
                hostDataSet.ExcludedHostAdapter.InsertCommand.Connection = dbCon;

                transaction = null;
                try
                {
                    dbCon.Open();
                    transaction = dbCon.BeginTransaction();
                    hostDataSet.HostAdapter.SelectCommand.Transaction = transaction;
                    hostDataSet.HostAdapter.DeleteCommand.Transaction = transaction;
                    hostDataSet.QueueAdapter.SelectCommand.Transaction = transaction;
                    hostDataSet.QueueAdapter.DeleteCommand.Transaction = transaction;
                    hostDataSet.DriverAdapter.SelectCommand.Transaction = transaction;
                    hostDataSet.DriverAdapter.DeleteCommand.Transaction = transaction;
                    hostDataSet.ExcludedHostAdapter.SelectCommand.Transaction = transaction;
                    hostDataSet.ExcludedHostAdapter.InsertCommand.Transaction = transaction;

                    // Marks the host row deleted in memory; queue and driver tables are then saved
                    // as well, sending whatever changes they hold pending.
                    isHostUpdate = DeleteHostRow(hostValue.HostName);
                    if (isHostUpdate)
                    {
                        hostDataSet.HostAdapter.Update(hostDataSet.HostTable);
                        hostDataSet.QueueAdapter.Update(hostDataSet.QueueTable);
                        hostDataSet.DriverAdapter.Update(hostDataSet.DriverTable);
                    }

                    // Adds the excluded row only when none exists for the name, so repeated
                    // deletes of one host do not duplicate it.
                    isExcludedHostUpdate = AddExcludedHostRow(hostValue);
                    if (isExcludedHostUpdate)
                    {
                        hostDataSet.ExcludedHostAdapter.Update(hostDataSet.ExcludedHostTable);
                    }
                    transaction.Commit();
                    // Events are fired inside the lock and try here, after the commit, so an
                    // exception while firing reaches the catch and calls Rollback on a committed
                    // transaction.
                    hostDataSet.HostDataSet.AcceptChanges();

                    if (isHostUpdate)
                    {
                        EventManagerFactory.GetEventManager().FireAsynchronizedEvent(EVENT_HOST_UPDATE_HOST,
                            this, new GlobalEventArgs(EVENT_HOST_UPDATE_HOST));
                        EventManagerFactory.GetEventManager().FireAsynchronizedEvent(EVENT_HOST_UPDATE_QUEUE,
                            this, new GlobalEventArgs(EVENT_HOST_UPDATE_QUEUE));
                        EventManagerFactory.GetEventManager().FireAsynchronizedEvent(EVENT_HOST_UPDATE_DRIVER,
                            this, new GlobalEventArgs(EVENT_HOST_UPDATE_DRIVER));
                    }
                    if (isExcludedHostUpdate)
                    {
                        EventManagerFactory.GetEventManager().FireAsynchronizedEvent(EVENT_HOST_UPDATE_EXCLUDED_HOST,
                            this, new GlobalEventArgs(EVENT_HOST_UPDATE_EXCLUDED_HOST));
                    }
                }
                catch (Exception e)
                {
                    // Any exception is swallowed after the rollback; the caller gets no signal
                    // that the delete failed.
                    if (transaction != null)
                    {
                        transaction.Rollback();
                    }
                    hostDataSet.HostDataSet.RejectChanges();
                }
                finally
                {
                    hostDataSet.HostAdapter.SelectCommand.Connection = null;
                    hostDataSet.HostAdapter.DeleteCommand.Connection = null;
                    hostDataSet.QueueAdapter.SelectCommand.Connection = null;
                    hostDataSet.QueueAdapter.DeleteCommand.Connection = null;
                    hostDataSet.DriverAdapter.SelectCommand.Connection = null;
                    hostDataSet.DriverAdapter.DeleteCommand.Connection = null;
                    hostDataSet.ExcludedHostAdapter.SelectCommand.Connection = null;
                    hostDataSet.ExcludedHostAdapter.InsertCommand.Connection = null;
                    dbCon.Close();

                    hostDataSet.HostAdapter.SelectCommand.Transaction = null;
                    hostDataSet.HostAdapter.DeleteCommand.Transaction = null;
                    hostDataSet.QueueAdapter.SelectCommand.Transaction = null;
                    hostDataSet.QueueAdapter.DeleteCommand.Transaction = null;
                    hostDataSet.DriverAdapter.SelectCommand.Transaction = null;
                    hostDataSet.DriverAdapter.DeleteCommand.Transaction = null;
                    hostDataSet.ExcludedHostAdapter.SelectCommand.Transaction = null;
                    hostDataSet.ExcludedHostAdapter.InsertCommand.Transaction = null;
                }
            }
        }

        /// <summary>
        /// Removes one name from the excluded table so a later SetHost accepts that host again; the
        /// event fires only when a row was actually deleted.
        /// </summary>
        public void DeleteExcludedHost(string hostName)
        {
            DbConnection dbCon = Fenvevo.Core.Services.DbController.DbControllerFactory.GetDbController().CreateConnection();
            DbTransaction transaction;
            bool isUpdate;
            lock (hostDataSet)
            {
                hostDataSet.ExcludedHostAdapter.SelectCommand.Connection = dbCon;
                hostDataSet.ExcludedHostAdapter.DeleteCommand.Connection = dbCon;

                transaction = null;
                try
                {
                    dbCon.Open();
                    transaction = dbCon.BeginTransaction();
                    hostDataSet.ExcludedHostAdapter.SelectCommand.Transaction = transaction;
                    hostDataSet.ExcludedHostAdapter.DeleteCommand.Transaction = transaction;

                    isUpdate = DeleteExcludedHostRow(hostName);
                    if (isUpdate)
                    {
                        hostDataSet.ExcludedHostAdapter.Update(hostDataSet.ExcludedHostTable);
                    }
                    transaction.Commit();
                    hostDataSet.HostDataSet.AcceptChanges();

                    if (isUpdate)
                    {
                        EventManagerFactory.GetEventManager().FireAsynchronizedEvent(EVENT_HOST_UPDATE_EXCLUDED_HOST,
                            this, new GlobalEventArgs(EVENT_HOST_UPDATE_EXCLUDED_HOST));
                    }
                }
                catch (Exception e)
                {
                    if (transaction != null)
                    {
                        transaction.Rollback();
                    }
                    hostDataSet.HostDataSet.RejectChanges();
                }
                finally
                {
                    hostDataSet.ExcludedHostAdapter.SelectCommand.Connection = null;
                    hostDataSet.ExcludedHostAdapter.DeleteCommand.Connection = null;
                    dbCon.Close();

                    hostDataSet.ExcludedHostAdapter.SelectCommand.Transaction = null;
                    hostDataSet.ExcludedHostAdapter.DeleteCommand.Transaction = null;
                }
            }
        }

        /// <summary>
        /// Copies only name, OS, bit type and MAC into the excluded table; returns false when the
        /// name is already present.
        /// </summary>
        private bool AddExcludedHostRow(HostValue hostValue)
        {
            DataRow[] rows = hostDataSet.ExcludedHostTable.Select(
                string.Format("HOST_NAME = '{0}'", AddEscape(hostValue.HostName)));
            if (rows.Length < 1)
            {
                DataRow row = hostDataSet.ExcludedHostTable.NewRow();
                row["HOST_NAME"] = hostValue.HostName;
                row["OS_INFO"] = hostValue.OsInfo;
                row["BIT_TYPE"] = hostValue.BitType;
                row["MAC_ADDRESS"] = hostValue.MacAddress;
                hostDataSet.ExcludedHostTable.Rows.Add(row);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Marks only the first matching row deleted; the row stays in the table with Deleted state
        /// until the adapter Update and AcceptChanges.
        /// </summary>
        private bool DeleteExcludedHostRow(string hostName)
        {
            DataRow[] rows = hostDataSet.ExcludedHostTable.Select(
                string.Format("HOST_NAME = '{0}'", AddEscape(hostName)));
            if (rows.Length > 0)
            {
                rows[0].Delete();
                return true;
            }
            return false;

        }

        /// <summary>
        /// Same first-match delete for the host table; false tells DeleteHost not to run the host,
        /// queue and driver Updates.
        /// </summary>
        private bool DeleteHostRow(string hostName)
        {
            DataRow[] rows = hostDataSet.HostTable.Select(string.Format("HOST_NAME = '{0}'", AddEscape(hostName)));
            if (rows.Length > 0)
            {
                rows[0].Delete();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted DataTable.Select literal;
        /// a null input is returned as null.
        /// </summary>
        private string AddEscape(string s)
        {
            if (s != null)
            {
                return s.Replace("'", "''");
            }
            return s;
        }

        /// <summary>
        /// Strips the %suffix from an IPv6 address, e.g. fe80::1%12 becomes fe80::1; IPv4 and
        /// addresses without % pass through, and a null input throws on Contains.
        /// </summary>
        public string GetUniformedIp(string ipAddress)
        {
            if (ipAddress.Contains(":") && ipAddress.Contains("%"))
            {
                //remove the string after %, that sting is like %xx
                ipAddress = ipAddress.Remove(ipAddress.IndexOf("%"),
                    ipAddress.Length - ipAddress.IndexOf("%"));
            }
            return ipAddress;
        }

        /// <summary>
        /// Builds a fixed-width key so that a string sort orders addresses numerically; IPv6 keys
        /// start with A and IPv4 keys with a digit, and null is returned for null or malformed
        /// input.
        /// </summary>
        public string GetUniformedIpAddress(string ipAddress)
        {
            if (ipAddress == null)
            {
                return null;
            }
            StringBuilder builder = new StringBuilder();

            if (ipAddress.Contains("."))
            {
                char[] splitter = { '.' };
                string[] splittedIp = ipAddress.Split(splitter);
                if (splittedIp.Length != 4)
                {
                    return null;
                }
                builder.AppendFormat("{0}.{1}.{2}.{3}", 
                    splittedIp[0].PadLeft(3, '0'), 
                    splittedIp[1].PadLeft(3, '0'),
                    splittedIp[2].PadLeft(3, '0'),
                    splittedIp[3].PadLeft(3, '0'));
                return builder.ToString();
            }
            else if (ipAddress.Contains(":"))
            {
                // The %suffix is stripped here too, because the zone text would otherwise end up
                // inside the last group.
                if (ipAddress.Contains("%"))
                {
                    //remove the string after %, that sting is like %xx
                    ipAddress = ipAddress.Remove(ipAddress.IndexOf("%"),
                        ipAddress.Length - ipAddress.IndexOf("%"));
                }
                char[] splitter = { ':' };

                int indexOfDoubleColon = ipAddress.IndexOf("::");
                // Without :: an address must have exactly eight groups, each padded to four
                // characters; 2001:db8:0:0:0:0:0:1 becomes
                // A2001:0db8:0000:0000:0000:0000:0000:0001.
                if (indexOfDoubleColon == -1)
                {
                    //split ip like 2001:0DB8:85A3:0000:0000:8A2E:0370:7334, the "0000" could not be ommitted.
                    string[] splittedIp = ipAddress.Split(splitter);
                    if (splittedIp.Length != 8)
                    {
                        return null;
                    }
                    builder.AppendFormat("A{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}",
                    splittedIp[0].PadLeft(4, '0'),
                    splittedIp[1].PadLeft(4, '0'),
                    splittedIp[2].PadLeft(4, '0'),
                    splittedIp[3].PadLeft(4, '0'),
                    splittedIp[4].PadLeft(4, '0'),
                    splittedIp[5].PadLeft(4, '0'),
                    splittedIp[6].PadLeft(4, '0'),
                    splittedIp[7].PadLeft(4, '0'));
                    return builder.ToString();
                }
                else
                {
                    //deal with ip having '::'
                    string front = ipAddress.Substring(0, indexOfDoubleColon);
                    // The text after :: is split like the text before it; an empty side still
                    // splits into one empty part, which pads to 0000.
                    string isFin = ipAddress.Substring(indexOfDoubleColon + 2);
                    string[] frontStrings = front.Split(splitter);
                    string[] finStrings = isFin.Split(splitter);
                    builder.Append("A");
                    for (int i = 0; i < frontStrings.Length; ++i)
                    {
                        builder.AppendFormat("{0}:", frontStrings[i].PadLeft(4, '0'));
                    }
                    // Fills the groups elided by ::; for fe80::1 one front and one back group
                    // leave six 0000 groups, giving Afe80:0000:0000:0000:0000:0000:0000:0001.
                    for (int i = 0; i < (8 - frontStrings.Length - finStrings.Length); ++i)
                    {
                        builder.Append("0000:");
                    }
                    for (int i = 0; i < finStrings.Length; ++i)
                    {
                        builder.AppendFormat("{0}:", finStrings[i].PadLeft(4, '0'));
                    }
                    // Removes the trailing colon left by the last appended group.
                    builder.Remove(builder.Length - 1, 1);
                    return builder.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Builds an id from the queue name cut to 64 characters, the current tick count, a comma
        /// and a running counter, e.g. Q + ticks + ,1 for the first queue created.
        /// </summary>
        private string CreateQueueId(QueueValue value)
        {
            string name = value.QueueName;
            if (name.Length > 64)
            {
                name = name.Substring(0, 64);
            }
            // The counter is static, so it is shared by all instances and grows for the life of
            // the process.
            autoIncreNum++;
            name = name + DateTime.Now.Ticks.ToString() + "," + autoIncreNum;
            logger.Debug("HostDataManager generated queue id " + name);
            return name;
        }

        private static long autoIncreNum = 0;
        #endregion
    }
}
