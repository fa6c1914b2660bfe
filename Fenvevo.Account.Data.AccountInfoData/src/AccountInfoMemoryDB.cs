/*
 * Keeps the workspace's five account tables in an in-memory AccountInfoDataSet and mirrors every
 * write to the workspace database. The cache is read lazily through Data under the sync lock, and
 * Reload discards it. Readers build model objects, or detached copies of rows, from the cache.
 * GetView joins the cache with DEV_DEVICE_INFO, which is read fresh on each call, and GetAccounts
 * and GetAccountingDevices aggregate that view. Writers change a cached row and then issue one SQL
 * statement per row on a new connection. Events are collected while the lock is held and fired by
 * Fire after it is released. Save needs dbColumns, which Load fills, so writers touch Data first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using log4net;
using Fenvevo.Core.Services.DbController;
using Fenvevo.Core.Services.Messaging;

namespace Fenvevo.Account.Data.AccountInfoData
{
    /// <summary>
    /// The account DB: the workspace's ACC_DEVICE, ACC_COUNTERS, ACC_RESTRICTIONS, ACC_MEDIA and
    /// ACC_MEDIA_LIST tables, cached in an AccountInfoDataSet. Every change is written through to the
    /// workspace database and announced with the EVENT_ACCOUNTING_* events.
    /// </summary>
    public static class AccountInfoMemoryDB
    {
        /// <summary>
        /// Event names passed to the event manager; every fired event carries a DEVICE_ID argument.
        /// </summary>
        public const string EVENT_ALL_OPERATIONS = "EVENT_ACCOUNTING_DATA_ALL_OPERATIONS";
        public const string EVENT_NEW_DEVICE = "EVENT_ACCOUNTING_SETTINGS_DATA_NEW_DEVICE";
        public const string EVENT_NEW_ACCOUNT = "EVENT_ACCOUNTING_SETTINGS_DATA_NEW_ACCOUNT";
        public const string EVENT_UPDATE_ACCOUNT = "EVENT_ACCOUNTING_SETTINGS_DATA_UPDATE_ACCOUNT";
        public const string EVENT_DELETE_ACCOUNT = "EVENT_ACCOUNTING_SETTINGS_DATA_DELETE_ACCOUNT";

        private static readonly ILog logger = LogManager.GetLogger("fenvevo.log");
        /// <summary>
        /// Guards data, dbColumns and the rows of the cache. A C# lock is re-entrant, so methods
        /// that already hold it can still read Data without deadlocking.
        /// </summary>
        private static readonly object sync = new object();
        /// <summary>
        /// Null means not loaded yet: either before the first use or after Reload.
        /// </summary>
        private static AccountInfoDataSet data;
        /// <summary>The columns each table has in the workspace database (older workspaces lack some).</summary>
        private static Dictionary<string, List<string>> dbColumns;

        /// <summary>The key columns of each table, in the order of an entry's IDs.</summary>
        private static readonly Dictionary<string, string[]> KeyColumns = new Dictionary<string, string[]>
        {
            { "ACC_DEVICE", new[] { "DEVICE_ID" } },
            { "ACC_COUNTERS", new[] { "DEVICE_ID", "ACCOUNT_ID" } },
            { "ACC_RESTRICTIONS", new[] { "DEVICE_ID", "ACCOUNT_ID" } },
            { "ACC_MEDIA", new[] { "DEVICE_ID", "MEDIA_ID" } },
            { "ACC_MEDIA_LIST", new[] { "DEVICE_ID", "MEDIA_TYPE", "MEDIA_NAME" } },
        };

        /// <summary>The cache, read from the workspace database on first use.</summary>
        private static AccountInfoDataSet Data
        {
            get
            {
                lock (sync)
                {
                    if (data == null)
                    {
                        // Load assigns data only after every table has been read, so if a query
                        // throws, data stays null and the next access tries again.
                        Load();
                    }
                    return data;
                }
            }
        }

        /// <summary>Drops the cache; the next call reads the workspace database again.</summary>
        public static void Reload()
        {
            lock (sync)
            {
                // Only the cache is dropped here; dbColumns is replaced by the next Load.
                data = null;
            }
        }

        private static void Load()
        {
            // Rows are collected in a fresh DataSet and published at the end, so readers never see
            // a half-loaded cache.
            AccountInfoDataSet loaded = new AccountInfoDataSet();
            dbColumns = new Dictionary<string, List<string>>();
            IDbController controller = DbControllerFactory.GetDbController();
            using (DbConnection connection = controller.CreateConnection())
            {
                connection.Open();
                foreach (DataTable table in new DataTable[] { loaded.ACC_DEVICE, loaded.ACC_COUNTERS, loaded.ACC_RESTRICTIONS, loaded.ACC_MEDIA, loaded.ACC_MEDIA_LIST })
                {
                    DbCommand command = controller.CreateCommand();
                    command.Connection = connection;
                    // SELECT * returns whatever columns the workspace table has; those missing
                    // from the DataSet are ignored below, and DataSet columns missing from the
                    // result stay null.
                    command.CommandText = "SELECT * FROM " + table.TableName;
                    List<string> columns = new List<string>();
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            // Names are upper-cased so they match the DataSet's column names and
                            // the names Save checks against.
                            columns.Add(reader.GetName(i).ToUpperInvariant());
                        }
                        while (reader.Read())
                        {
                            DataRow row = table.NewRow();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                string name = reader.GetName(i).ToUpperInvariant();
                                // Null database values are skipped, so the cell keeps its DBNull
                                // default.
                                if (table.Columns.Contains(name) && !reader.IsDBNull(i))
                                {
                                    // Each value is converted to the DataSet column's type; for
                                    // example, an integer read as long 1 for MANAGE is stored as
                                    // int 1.
                                    row[name] = Convert.ChangeType(reader.GetValue(i), table.Columns[name].DataType);
                                }
                            }
                            // Adding to a typed table enforces its primary key, so a duplicate key
                            // in the workspace table makes the load fail.
                            table.Rows.Add(row);
                        }
                    }
                    // Records the columns the workspace actually has, so Save only writes those.
                    dbColumns[table.TableName] = columns;
                }
            }
            // Marks every loaded row as Unchanged.
            loaded.AcceptChanges();
            data = loaded;
        }

        #region Reading

        private static DataRow FindDevice(string deviceId)
        {
            foreach (DataRow row in Data.ACC_DEVICE.Rows)
            {
                // Linear scan comparing DEVICE_ID as a string; a row with a null DEVICE_ID never
                // matches.
                if (deviceId == row["DEVICE_ID"] as string) return row;
            }
            return null;
        }

        /// <summary>
        /// Returns a separate list, so callers may remove the matched rows from the table while
        /// walking the list. Cells are compared after Convert.ToString, so an int column such as
        /// MEDIA_TYPE can be matched by its text.
        /// </summary>
        private static List<DataRow> Select(DataTable table, string column, string value)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in table.Rows)
            {
                if (value == Convert.ToString(row[column])) rows.Add(row);
            }
            return rows;
        }

        /// <summary>The device's accounting settings; with onlyDevice set (its accounts left out), null when the
        /// device is not in the account DB, else a device not in it yet has no stored accounts.
        /// Its media are read when withMedias is set.</summary>
        public static AccountingDevice GetDeviceAccountObject(string deviceId, bool onlyDevice, bool withMedias)
        {
            lock (sync)
            {
                DataRow row = FindDevice(deviceId);
                // With onlyDevice set, an unknown device gives null. Without it, an unknown device
                // gives an object that carries only the ID and an empty account list.
                if (row == null && onlyDevice) return null;
                AccountingDevice device = new AccountingDevice();
                device.DeviceId = deviceId;
                if (row != null)
                {
                    // MANAGE is read with a hard int cast, which matches the int type it has in
                    // DeviceColumns.
                    device.Manage = row.IsNull("MANAGE") ? 0 : (int)row["MANAGE"];
                    device.NumberAccounts = row["NUMBER_ACCOUNTS"] as string;
                    device.CopyCounter = row["COPY_COUNTER"] as string;
                }
                device.AccountsCounters = new List<Account>();
                if (!onlyDevice)
                {
                    // Each account is rebuilt through GetAccountObject, which re-enters the lock.
                    // Because the counter row exists, the account is never null here.
                    foreach (DataRow counters in Select(Data.ACC_COUNTERS, "DEVICE_ID", deviceId))
                    {
                        device.AccountsCounters.Add(GetAccountObject(deviceId, (string)counters["ACCOUNT_ID"]));
                    }
                }
                if (withMedias)
                {
                    device.Medias = new List<DeviceMedia>();
                    List<DataRow> medias = Select(Data.ACC_MEDIA, "DEVICE_ID", deviceId);
                    // Media are sorted by MEDIA_ID with an ordinal comparison, so "10" comes
                    // before "9".
                    medias.Sort((a, b) => string.CompareOrdinal(a["MEDIA_ID"] as string, b["MEDIA_ID"] as string));
                    foreach (DataRow media in medias)
                    {
                        DeviceMedia deviceMedia = new DeviceMedia();
                        deviceMedia.MediaId = media["MEDIA_ID"] as string;
                        deviceMedia.PaperSize = media["PAPER_SIZE"] as string;
                        deviceMedia.MediaType = media["MEDIA_TYPE"] as string;
                        device.Medias.Add(deviceMedia);
                    }
                }
                return device;
            }
        }

        /// <summary>The account of the device with its restrictions; null when it is not stored.</summary>
        public static Account GetAccountObject(string deviceId, string accountId)
        {
            lock (sync)
            {
                // Finds the row through the ACC_COUNTERS primary key, with the values in the order
                // (device, account).
                DataRow counters = Data.ACC_COUNTERS.Rows.Find(new object[] { deviceId, accountId });
                if (counters == null) return null;
                Account account = new Account();
                account.AccountID = accountId;
                account.AccountName = counters["ACCOUNT_NAME"] as string;
                account.AccountSubName = counters["ACCOUNT_SUBNAME"] as string;
                // The loop does not stop at the first match, so if more than one restriction row
                // matched, the last one's values would remain. With no match, every restriction
                // field is left unset.
                foreach (DataRow r in Select(Data.ACC_RESTRICTIONS, "DEVICE_ID", deviceId))
                {
                    if (accountId != r["ACCOUNT_ID"] as string) continue;
                    account.PrintTotalR = r["PRINT_TOTAL_R"] as string;
                    account.PrintFullColorR = r["PRINT_FULLCOLOR_R"] as string;
                    account.PrintSingleColorR = r["PRINT_SINGLECOLOR_R"] as string;
                    account.CopyTotalR = r["COPY_TOTAL_R"] as string;
                    account.CopyFullColorR = r["COPY_FULLCOLOR_R"] as string;
                    account.CopySinglecolorR = r["COPY_SINGLECOLOR_R"] as string;
                    account.ScanTotalR = r["SCAN_TOTAL_R"] as string;
                    account.ScanOtherR = r["SCAN_OTHER_R"] as string;
                    account.FAXTransmissionR = r["FAX_TRANSMISSION_R"] as string;
                    account.FAXTransmissionPortR = r["FAX_TRANSMISSION_PORT_R"] as string;
                }
                return account;
            }
        }

        public static DeviceMediaList GetDeviceMediaList(string deviceId)
        {
            lock (sync)
            {
                DeviceMediaList list = new DeviceMediaList();
                List<DataRow> rows = Select(Data.ACC_MEDIA_LIST, "DEVICE_ID", deviceId);
                // Sorts ascending by MEDIA_TYPE so that both lists come out in type order.
                rows.Sort((a, b) => ((int)a["MEDIA_TYPE"]).CompareTo((int)b["MEDIA_TYPE"]));
                // Types below 200 go to MediaSizes and the rest to MediaTypes. For example, types
                // 3, 5 and 210 put the names for 3 and 5 in MediaSizes and the name for 210 in
                // MediaTypes.
                foreach (DataRow row in rows)
                {
                    ((int)row["MEDIA_TYPE"] < 200 ? list.MediaSizes : list.MediaTypes).Add(row["MEDIA_NAME"] as string);
                }
                return list;
            }
        }

        public static bool IsAccountExistOnDevice(string deviceId, string accountId)
        {
            lock (sync)
            {
                // Uses the same primary-key lookup as GetAccountObject, but without building the
                // object.
                return Data.ACC_COUNTERS.Rows.Find(new object[] { deviceId, accountId }) != null;
            }
        }

        public static int GetAccountsCount(string deviceId)
        {
            lock (sync)
            {
                // Counts ACC_COUNTERS rows for the device, which means one per stored account.
                return Select(Data.ACC_COUNTERS, "DEVICE_ID", deviceId).Count;
            }
        }

        /// <summary>The counter rows of the device (typed ACC_COUNTERS rows).</summary>
        public static AccountInfoDataSet.ACC_COUNTERSDataTable GetDeviceCounters(string deviceId)
        {
            lock (sync)
            {
                // ImportRow copies each row into a new typed table, so callers cannot change the
                // cache through the result.
                AccountInfoDataSet.ACC_COUNTERSDataTable table = new AccountInfoDataSet.ACC_COUNTERSDataTable();
                foreach (DataRow row in Select(Data.ACC_COUNTERS, "DEVICE_ID", deviceId)) table.ImportRow(row);
                return table;
            }
        }

        /// <summary>The counter rows of the account on every device.</summary>
        public static DataTable GetCountersByAccountID(string accountId)
        {
            lock (sync)
            {
                AccountInfoDataSet.ACC_COUNTERSDataTable table = new AccountInfoDataSet.ACC_COUNTERSDataTable();
                // Matches on ACCOUNT_ID only, so the result has one row per device that stores the
                // account.
                foreach (DataRow row in Select(Data.ACC_COUNTERS, "ACCOUNT_ID", accountId)) table.ImportRow(row);
                return table;
            }
        }

        /// <summary>The ACC_VIEW rows of the account, one per device that has it.</summary>
        public static DataTable GetDataByAccountID(string accountId)
        {
            // GetView takes the lock and queries DEV_DEVICE_INFO itself, so this method does not
            // lock.
            DataTable view = GetView();
            // Clone copies only the schema; the matching rows are imported afterwards.
            DataTable result = view.Clone();
            foreach (DataRow row in Select(view, "ACCOUNT_ID", accountId)) result.ImportRow(row);
            return result;
        }

        /// <summary>ACC_VIEW: each accounting device that DEV_DEVICE_INFO holds, with its columns there, joined to
        /// its counters and restrictions.</summary>
        public static AccountInfoDataSet.ACC_VIEWDataTable GetView()
        {
            // DEV_DEVICE_INFO is read before the lock is taken, so that query does not hold up
            // other callers.
            DataTable deviceInfo = ReadDeviceInfo();
            lock (sync)
            {
                AccountInfoDataSet.ACC_VIEWDataTable view = new AccountInfoDataSet.ACC_VIEWDataTable();
                foreach (DataRow device in Data.ACC_DEVICE.Rows)
                {
                    string deviceId = (string)device["DEVICE_ID"];
                    // Find works because ReadDeviceInfo sets DEVICE_ID as the primary key.
                    DataRow info = deviceInfo.Rows.Find(deviceId);
                    // Devices that DEV_DEVICE_INFO does not hold are left out of the view.
                    if (info == null) continue;
                    List<DataRow> counters = Select(Data.ACC_COUNTERS, "DEVICE_ID", deviceId);
                    // A device with no accounts still gets one row. The null placeholder produces
                    // a row with only the device-info and device columns filled.
                    if (counters.Count == 0) counters.Add(null);
                    foreach (DataRow counter in counters)
                    {
                        DataRow row = view.NewRow();
                        // Copy order matters: each later source overwrites same-named columns, so
                        // counter and restriction values win over device and device-info values.
                        Copy(info, row);
                        Copy(device, row);
                        if (counter != null)
                        {
                            Copy(counter, row);
                            DataRow restriction = FindRestriction(deviceId, (string)counter["ACCOUNT_ID"]);
                            if (restriction != null) Copy(restriction, row);
                        }
                        view.Rows.Add(row);
                    }
                }
                // The view is detached from the cache; AcceptChanges marks its rows as Unchanged.
                view.AcceptChanges();
                return view;
            }
        }

        /// <summary>The workspace's DEV_DEVICE_INFO rows, keyed by DEVICE_ID.</summary>
        private static DataTable ReadDeviceInfo()
        {
            IDbController controller = DbControllerFactory.GetDbController();
            DataTable table = new DataTable();
            using (DbConnection connection = controller.CreateConnection())
            {
                // Fill opens the closed connection itself and closes it when done, so there is no
                // Open call here.
                DbDataAdapter adapter = controller.CreateDataApdaper();
                adapter.SelectCommand = controller.CreateCommand();
                adapter.SelectCommand.Connection = connection;
                adapter.SelectCommand.CommandText = "SELECT * FROM DEV_DEVICE_INFO";
                adapter.Fill(table);
            }
            // Requires DEV_DEVICE_INFO to have a DEVICE_ID column, and its values must be unique
            // to serve as the key.
            table.PrimaryKey = new[] { table.Columns["DEVICE_ID"] };
            return table;
        }

        /// <summary>
        /// Returns the first restriction row of the account on the device, or null if there is
        /// none.
        /// </summary>
        private static DataRow FindRestriction(string deviceId, string accountId)
        {
            foreach (DataRow r in Select(Data.ACC_RESTRICTIONS, "DEVICE_ID", deviceId))
            {
                if (accountId == r["ACCOUNT_ID"] as string) return r;
            }
            return null;
        }

        private static void Copy(DataRow from, DataRow to)
        {
            foreach (DataColumn column in from.Table.Columns)
            {
                // Columns missing from the target and null source cells are skipped, so a null
                // never overwrites a value copied earlier.
                if (to.Table.Columns.Contains(column.ColumnName) && !from.IsNull(column))
                {
                    // Converts to the target column's type; a value that cannot be converted
                    // throws.
                    to[column.ColumnName] = Convert.ChangeType(from[column], to.Table.Columns[column.ColumnName].DataType);
                }
            }
        }

        /// <summary>The "Accounts" view: one row per account ID, counters summed over its devices
        /// (values below zero mean "not applicable" and are left out), statuses OR-ed.</summary>
        public static DataTable GetAccounts()
        {
            return Aggregate(new AccountInfoDataSet.ACCOUNTSDataTable(), "ACCOUNT_ID");
        }

        /// <summary>The "Accounting Devices" view: one row per device, its accounts' counters summed.</summary>
        public static DataTable GetAccountingDevices()
        {
            return Aggregate(new AccountInfoDataSet.ACCOUNTING_DEVICESDataTable(), "DEVICE_ID");
        }

        /// <summary>
        /// Groups the rows of GetView by keyColumn. The first row for a key is copied as it is;
        /// every later row adds its counters into it and ORs its status into it.
        /// </summary>
        private static DataTable Aggregate(DataTable result, string keyColumn)
        {
            Dictionary<string, DataRow> byKey = new Dictionary<string, DataRow>();
            foreach (DataRow viewRow in GetView().Rows)
            {
                // Rows without a key are skipped; in the accounts view, that is a device row with
                // no accounts.
                if (viewRow.IsNull(keyColumn)) continue;
                string key = (string)viewRow[keyColumn];
                DataRow row;
                if (!byKey.TryGetValue(key, out row))
                {
                    row = result.NewRow();
                    Copy(viewRow, row);
                    // Every aggregate row is marked as not being a total row.
                    row["SORT_TOTAL_ROW"] = 0;
                    int id;
                    // ACCOUNT_ID_INT is filled only when the ID parses as an int: "0042" gives 42,
                    // and "A1" leaves it null.
                    if (int.TryParse(row["ACCOUNT_ID"] as string, out id)) row["ACCOUNT_ID_INT"] = id;
                    result.Rows.Add(row);
                    byKey.Add(key, row);
                    continue;
                }
                foreach (string counter in AccountInfoDataSet.CounterNames)
                {
                    // A counter is skipped when either table lacks it, or when the view value is
                    // null or negative.
                    if (!result.Columns.Contains(counter) || !viewRow.Table.Columns.Contains(counter) || viewRow.IsNull(counter) || (decimal)viewRow[counter] < 0) continue;
                    // A negative or null running value counts as zero. For example, -1 then 5
                    // gives 5, and 3 then -1 stays 3. A negative value in the first row stays as
                    // it is until a later row adds to it.
                    row[counter] = (row.IsNull(counter) || (decimal)row[counter] < 0 ? 0 : (decimal)row[counter]) + (decimal)viewRow[counter];
                }
                if (!viewRow.IsNull("ACCOUNT_STATUS_INT"))
                {
                    // ORs the statuses; for example, 1 and 4 give 5. The casts require the cells
                    // to hold decimals, as ACCOUNT_STATUS_INT does in ACC_COUNTERS.
                    int status = (int)(decimal)viewRow["ACCOUNT_STATUS_INT"] | (row.IsNull("ACCOUNT_STATUS_INT") ? 0 : (int)(decimal)row["ACCOUNT_STATUS_INT"]);
                    row["ACCOUNT_STATUS_INT"] = status;
                    row["ACCOUNT_STATUS"] = AccountInfoDBConstant.GetAccountStatusByInt(status);
                }
            }
            // The result is detached from the cache; AcceptChanges marks its rows as Unchanged.
            result.AcceptChanges();
            return result;
        }

        #endregion

        #region Writing

        /// <summary>
        /// Writes the entry: the ACC_DEVICE row of the device from entry.Properties (a new device is
        /// managed), then each inner entry into the table it names, keyed by its IDs. The rows are
        /// written to the workspace database; with notify, the change events are fired.
        /// </summary>
        public static void InsertUpdateAccountingEntry(string deviceId, ObjectE entry, bool notify)
        {
            // Events are collected while the lock is held and fired only after it is released.
            List<string> events = new List<string>();
            lock (sync)
            {
                AccountInfoDataSet ds = Data;
                DataRow device = FindDevice(deviceId);
                if (device == null)
                {
                    device = ds.ACC_DEVICE.NewRow();
                    device["DEVICE_ID"] = deviceId;
                    // Sets MANAGE on a new device before SetValues runs, so a MANAGE value in
                    // entry.Properties overrides it.
                    device["MANAGE"] = 1;
                    ds.ACC_DEVICE.Rows.Add(device);
                    events.Add(EVENT_NEW_DEVICE);
                }
                SetValues(device, entry.Properties);
                // Writes the device row before its inner rows, so the device row reaches the
                // database even when the entry has no inner objects.
                Save(device);
                foreach (ObjectE inner in entry.InnerObjects)
                {
                    // inner.TableName must name one of the DataSet's tables and have an entry in
                    // KeyColumns, or the key lookups fail.
                    DataTable table = ds.Tables[inner.TableName];
                    // The IDs must be a List<object> in KeyColumns order; for ACC_COUNTERS, that
                    // is device ID first, then account ID.
                    List<object> ids = (List<object>)inner.IDs;
                    DataRow row = FindByIds(table, ids);
                    if (row == null)
                    {
                        row = table.NewRow();
                        // Fills the key columns from the IDs before the row is added, so the typed
                        // tables' primary keys are set when they are checked.
                        for (int i = 0; i < ids.Count; i++) row[KeyOf(table, i)] = ids[i];
                        table.Rows.Add(row);
                        // Only ACC_COUNTERS rows count as accounts; a new row there adds
                        // NEW_ACCOUNT and an existing one adds UPDATE_ACCOUNT.
                        if (inner.TableName == "ACC_COUNTERS") events.Add(EVENT_NEW_ACCOUNT);
                    }
                    else if (inner.TableName == "ACC_COUNTERS")
                    {
                        events.Add(EVENT_UPDATE_ACCOUNT);
                    }
                    SetValues(row, inner.Properties);
                    Save(row);
                }
                // Marks every changed row as Unchanged once all of them have been written.
                ds.AcceptChanges();
            }
            // Without notify, no event is fired, not even NEW_DEVICE.
            if (notify)
            {
                events.Add(EVENT_ALL_OPERATIONS);
                Fire(deviceId, events);
            }
        }

        /// <summary>Deletes the accounts of the device, with their restrictions.</summary>
        public static void DeleteAccounts(string deviceId, List<string> accountIds)
        {
            lock (sync)
            {
                foreach (string accountId in accountIds)
                {
                    foreach (DataTable table in new DataTable[] { Data.ACC_COUNTERS, Data.ACC_RESTRICTIONS })
                    {
                        // The key is looked up by its text, so the IDs may be given as strings.
                        DataRow row = FindByIds(table, new List<object> { deviceId, accountId });
                        // Rows.Remove drops the row outright rather than marking it Deleted, so no
                        // AcceptChanges is needed.
                        if (row != null) table.Rows.Remove(row);
                        // The DELETE runs even when the cache has no row, so database rows missing
                        // from the cache are removed as well.
                        Execute("DELETE FROM " + table.TableName + " WHERE DEVICE_ID = ? AND ACCOUNT_ID = ?", deviceId, accountId);
                    }
                }
            }
            // Fired every time, even if no account matched.
            Fire(deviceId, new List<string> { EVENT_DELETE_ACCOUNT, EVENT_ALL_OPERATIONS });
        }

        public static void DeleteDeviceMediaList(string deviceId)
        {
            lock (sync)
            {
                // Select returns a separate list, so rows can be removed from the table during
                // this loop.
                foreach (DataRow row in Select(Data.ACC_MEDIA_LIST, "DEVICE_ID", deviceId)) Data.ACC_MEDIA_LIST.Rows.Remove(row);
                // Unlike the other deletes, this one fires no event.
                Execute("DELETE FROM ACC_MEDIA_LIST WHERE DEVICE_ID = ?", deviceId);
            }
        }

        /// <summary>Deletes the device and all its account data (accounts, restrictions, media) from the
        /// workspace; the device itself is not changed.</summary>
        public static void DeleteDevice(string deviceId)
        {
            lock (sync)
            {
                // Each table is cleared in the cache and in the database, one DELETE per table, in
                // this order, with ACC_DEVICE last.
                foreach (string tableName in new string[] { "ACC_RESTRICTIONS", "ACC_COUNTERS", "ACC_MEDIA", "ACC_MEDIA_LIST", "ACC_DEVICE" })
                {
                    DataTable table = Data.Tables[tableName];
                    foreach (DataRow row in Select(table, "DEVICE_ID", deviceId)) table.Rows.Remove(row);
                    Execute("DELETE FROM " + tableName + " WHERE DEVICE_ID = ?", deviceId);
                }
            }
            Fire(deviceId, new List<string> { EVENT_ALL_OPERATIONS });
        }

        /// <summary>Sets every counter of every account of the devices to zero.</summary>
        public static void ResetCounters(List<string> deviceIds)
        {
            // Collects the account IDs under the lock, then hands them to the dictionary overload,
            // which takes the lock again.
            Dictionary<string, List<string>> accounts = new Dictionary<string, List<string>>();
            lock (sync)
            {
                foreach (string deviceId in deviceIds)
                {
                    accounts[deviceId] = new List<string>();
                    foreach (DataRow row in Select(Data.ACC_COUNTERS, "DEVICE_ID", deviceId)) accounts[deviceId].Add((string)row["ACCOUNT_ID"]);
                }
            }
            ResetCounters(accounts);
        }

        /// <summary>Sets the counters of the given accounts of each device to zero; counters that do not
        /// apply to the device (below zero) stay as they are.</summary>
        public static void ResetCounters(Dictionary<string, List<string>> accountsByDevice)
        {
            lock (sync)
            {
                foreach (KeyValuePair<string, List<string>> pair in accountsByDevice)
                {
                    foreach (string accountId in pair.Value)
                    {
                        DataRow row = FindByIds(Data.ACC_COUNTERS, new List<object> { pair.Key, accountId });
                        // Accounts without a counter row are skipped, and no row is created for
                        // them.
                        if (row == null) continue;
                        foreach (string counter in AccountInfoDataSet.CounterNames)
                        {
                            // Only positive counters are set to zero; null, zero and negative
                            // values are left as they are.
                            if (!row.IsNull(counter) && (decimal)row[counter] > 0) row[counter] = 0m;
                        }
                        // Writes the whole row, including the counters left unchanged.
                        Save(row);
                    }
                }
                Data.AcceptChanges();
            }
            // Events go out after the lock is released, one set per device key, even for devices
            // where nothing matched.
            foreach (string deviceId in accountsByDevice.Keys)
            {
                Fire(deviceId, new List<string> { EVENT_UPDATE_ACCOUNT, EVENT_ALL_OPERATIONS });
            }
        }

        private static void SetValues(DataRow row, Dictionary<string, object> values)
        {
            foreach (KeyValuePair<string, object> value in values)
            {
                // Keys that are not columns of the row's table are ignored.
                if (!row.Table.Columns.Contains(value.Key)) continue;
                // A null value clears the cell; any other value is converted to the column type,
                // so "5" stored in an int column becomes 5.
                row[value.Key] = value.Value == null ? DBNull.Value : Convert.ChangeType(value.Value, row.Table.Columns[value.Key].DataType);
            }
        }

        private static string KeyOf(DataTable table, int index)
        {
            // Maps an ID's position to its key column; for example, index 1 of ACC_MEDIA is
            // MEDIA_ID.
            return KeyColumns[table.TableName][index];
        }

        private static DataRow FindByIds(DataTable table, List<object> ids)
        {
            foreach (DataRow row in table.Rows)
            {
                bool match = true;
                // Only the first ids.Count key columns are compared, and the loop stops at the
                // first mismatch.
                for (int i = 0; i < ids.Count && match; i++)
                {
                    // Both sides are compared as text, so the int 3 matches a MEDIA_TYPE cell
                    // holding 3.
                    match = Convert.ToString(row[KeyOf(table, i)]) == Convert.ToString(ids[i]);
                }
                if (match) return row;
            }
            return null;
        }

        /// <summary>Writes the row to its table in the workspace database (UPDATE OR INSERT on its key
        /// columns), with the columns that table has there.</summary>
        private static void Save(DataRow row)
        {
            DataTable table = row.Table;
            List<string> columns = new List<string>();
            List<object> values = new List<object>();
            List<string> keys = new List<string>();
            foreach (DataColumn column in table.Columns)
            {
                // Skips columns the workspace table lacks, as recorded by Load; Load must have run
                // first.
                if (!dbColumns[table.TableName].Contains(column.ColumnName)) continue;
                columns.Add(column.ColumnName);
                values.Add(row[column]);
                // Key columns are listed in the DataTable's column order, not in KeyColumns order.
                if (Array.IndexOf(KeyColumns[table.TableName], column.ColumnName) >= 0) keys.Add(column.ColumnName);
            }
            // For an ACC_MEDIA row this gives "UPDATE OR INSERT INTO ACC_MEDIA (DEVICE_ID,
            // MEDIA_ID, ...) VALUES (?, ?, ...) MATCHING (DEVICE_ID, MEDIA_ID)": the row with
            // those keys is updated, or inserted if there is none.
            string sql = "UPDATE OR INSERT INTO " + table.TableName + " (" + string.Join(", ", columns) + ") VALUES ("
                + string.Join(", ", columns.ConvertAll(c => "?")) + ") MATCHING (" + string.Join(", ", keys) + ")";
            Execute(sql, values.ToArray());
        }

        /// <summary>
        /// Runs one statement on its own connection. There is no transaction, so each call commits
        /// on its own terms.
        /// </summary>
        private static void Execute(string sql, params object[] values)
        {
            IDbController controller = DbControllerFactory.GetDbController();
            using (DbConnection connection = controller.CreateConnection())
            {
                connection.Open();
                DbCommand command = controller.CreateCommand();
                command.Connection = connection;
                command.CommandText = sql;
                // Parameters are positional, so values must appear in the same order as the "?"
                // markers.
                foreach (object value in values)
                {
                    DbParameter parameter = controller.CreateParameter();
                    // A C# null is sent as DBNull; the DataRow values Save passes are already
                    // DBNull where empty.
                    parameter.Value = value ?? DBNull.Value;
                    command.Parameters.Add(parameter);
                }
                command.ExecuteNonQuery();
            }
        }

        private static void Fire(string deviceId, List<string> events)
        {
            IEventManager eventManager = EventManagerFactory.GetEventManager();
            // The HashSet drops repeated names, so two NEW_ACCOUNT entries fire only once. Its
            // enumeration order is not guaranteed.
            foreach (string name in new HashSet<string>(events))
            {
                GlobalEventArgs args = new GlobalEventArgs(name);
                args["DEVICE_ID"] = deviceId;
                // A failure is logged and the remaining events are still fired; callers never see
                // the exception.
                try
                {
                    eventManager.FireAsynchronizedEvent(name, null, args);
                }
                catch (Exception e)
                {
                    logger.Error("AccountInfoMemoryDB: event " + name + " failed.", e);
                }
            }
        }

        #endregion
    }
}
