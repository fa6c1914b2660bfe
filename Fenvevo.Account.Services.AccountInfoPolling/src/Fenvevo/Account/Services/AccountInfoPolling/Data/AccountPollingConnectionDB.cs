/*
 * Reads and writes device polling schedules in the ACC_POLLING_ENTRY table through one shared
 * table adapter. Each operation takes a lock on that adapter, refreshes its connection string
 * through InitConnection, and runs its query. It then turns rows into AccountPollingRecord objects
 * with GetPollingRecordByRow, or writes record fields back as integer columns. Failures never
 * propagate: each is logged and becomes null, false or nothing. GetPollingRecordsTable and
 * SetPollingRecordsTable let a caller fetch the raw table, edit it and write the changed rows
 * back.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using Fenvevo.Account.Services.AccountInfoPolling.Api;
using System.Data;
using System.Data.OleDb;
using Fenvevo.Core.Services.DbController;
using log4net;

namespace Fenvevo.Account.Services.AccountInfoPolling.Data
{
    public static class AccountPollingConnectionDB
    {
        /// <summary>
        /// The data table's adapter used to communicate with database
        /// </summary>
        internal static PollingDataSetTableAdapters.ACC_POLLING_ENTRYTableAdapter pollingAdaptor = null;
        private static readonly ILog logger;

        /// <summary>
        /// Class constructor
        /// </summary>
        static AccountPollingConnectionDB()
        {
            logger = LogManager.GetLogger("fenvevo.log.");

            // Created once here; each method below also uses this object as its lock, so database
            // calls from different threads run one at a time.
            pollingAdaptor = new PollingDataSetTableAdapters.ACC_POLLING_ENTRYTableAdapter();           
        }

        /// <summary>
        /// Init the adaptor's connection string
        /// </summary>
        internal static void InitConnection()
        {
            // Runs before each query under the caller's lock, so the adapter uses the connection
            // string the controller returns at that moment.
            IDbController dbController = DbControllerFactory.GetDbController();
            string connstring = dbController.GetConnectionString();

            pollingAdaptor.Connection.ConnectionString = connstring;
        }

        public static AccountPollingRecord GetPollingRecord(string deviceID)
        {
            lock (pollingAdaptor)
            {
                AccountPollingRecord accountRecord = null;
                try
                {
                    InitConnection();

                    PollingDataSet.ACC_POLLING_ENTRYDataTable table = pollingAdaptor.GetDataByDeviceID(deviceID);

                    // An empty table leaves accountRecord null, which is also the value returned
                    // on error, so a caller cannot tell a missing device from a failed read. Only
                    // the first row is used if several match.
                    if(table.Count != 0)
                    {
                        PollingDataSet.ACC_POLLING_ENTRYRow row = table[0];

                        accountRecord = GetPollingRecordByRow(row);
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e.Message, e);

                    return null;
                }
                return accountRecord;
            }
        }

        /// <summary>
        /// Get polling record from database
        /// </summary>
        internal static List<AccountPollingRecord> GetPollingRecords()
        {
            lock (pollingAdaptor)
            {
                List<AccountPollingRecord> accountRecords = new List<AccountPollingRecord>();

                try
                {
                    InitConnection();

                    PollingDataSet.ACC_POLLING_ENTRYDataTable table = pollingAdaptor.GetData();

                    // No rows gives an empty list; only an exception gives null.
                    if (table.Count != 0)
                    {
                        foreach (PollingDataSet.ACC_POLLING_ENTRYRow row in table)
                        {
                            accountRecords.Add(GetPollingRecordByRow(row));

                        }
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e.Message, e);

                    return null;
                }

                return accountRecords;
            }
        }

        internal static PollingDataSet.ACC_POLLING_ENTRYDataTable GetPollingRecordsTable()
        {
            lock (pollingAdaptor)
            {
                try
                {
                    InitConnection();

                    return pollingAdaptor.GetData();
                }
                catch (Exception e)
                {
                    logger.Error(e.Message, e);

                    return null;
                }
            }
        }

        internal static bool SetPollingRecordsTable(PollingDataSet.ACC_POLLING_ENTRYDataTable table)
        {
            lock (pollingAdaptor)
            {
                try
                {
                    InitConnection();

                    // Writes back the rows the caller added, changed or deleted in the table,
                    // based on the row states the table keeps.
                    pollingAdaptor.Update(table);

                    return true;
                }
                catch (Exception e)
                {
                    logger.Error(e.Message, e);

                    return false;
                }
            }
        }

        /// <summary>
        /// Update a polling record in database
        /// </summary>
        /// <param name="record">The polling record to be update</param>
        internal static void SetPollingReccord(AccountPollingRecord record)
        {
            lock (pollingAdaptor)
            {
                try
                {
                    InitConnection();

                    PollingDataSet.ACC_POLLING_ENTRYDataTable table = pollingAdaptor.GetDataByDeviceID(record.DeviceID);

                    // Updates the existing row for this device, or inserts one if none exists.
                    // Enable is stored as 1 or 0, and each enum is stored as its integer value.
                    if (table.Count != 0)
                    {
                        pollingAdaptor.Update(0, record.Enable ? 1 : 0, (int)record.Mode, record.MonthDay,
                            (int)record.Weekday, record.Time, (int)record.WarningLevel, record.DeviceID);
                    }
                    else
                    {
                        pollingAdaptor.Insert(record.DeviceID, 0, record.Enable ? 1 : 0, (int)record.Mode, record.MonthDay,
                            (int)record.Weekday, record.Time, (int)record.WarningLevel);
                    }
                }
                catch (Exception e)
                {
                    // Errors are only logged, so the caller gets no signal that the save failed.
                    logger.Error(e.Message, e);
                }
            }
        }

        /// <summary>
        /// Delete a polling record from database
        /// </summary>
        internal static void DeletePollingReccord(string deviceID)
        {
            lock (pollingAdaptor)
            {
                try
                {
                    InitConnection();

                    pollingAdaptor.Delete(deviceID);
                }
                catch (Exception e)
                {
                    // As with saving, a failed delete is only logged.
                    logger.Error(e.Message, e);
                }
            }
        }

        /// <summary>
        /// Get a <see cref="AccountPollingRecord"/> instances througth a table row
        /// </summary>
        private static AccountPollingRecord GetPollingRecordByRow(PollingDataSet.ACC_POLLING_ENTRYRow row)
        {
            // Enable is true only when the column holds exactly 1. Time passes through the
            // property setter, so its date and seconds are dropped. The integer casts to the enums
            // are not range-checked, so an unknown stored value becomes an enum value with no
            // name.
            return new AccountPollingRecord()
            {
                DeviceID = row.DEVICE_ID,
                Enable = (row.ENABLE == 1),
                Mode = (AccountPollingRecord.AccountPollingMode)row.MODE,
                MonthDay = row.MONTH_DAY,
                Time = row.TIME,
                WarningLevel = (AccountPollingRecord.WarningLevels)row.WARNING_LEVEL,
                Weekday = (AccountPollingRecord.Weekdays)row.WEEK_DAY
            };
        }
    }
}
