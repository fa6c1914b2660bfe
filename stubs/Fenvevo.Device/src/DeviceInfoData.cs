// Stand-in for the device plug-in's device store (Fenvevo.Device.Data.DeviceInfoData): the managed devices
// are the rows of DEV_DEVICE_INFO in the workspace database (the table account management's ACC_VIEW joins).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Fenvevo.Core.Services.DbController;

namespace Fenvevo.Device.Data.DeviceInfoData
{
    public static class DeviceInfoMemoryDB
    {
        /// <summary>DEV_DEVICE_INFO: the columns ACC_VIEW selects, and how the device is reached.</summary>
        public const string CreateTableSQL = @"CREATE TABLE DEV_DEVICE_INFO (
    DEVICE_ID               VARCHAR(64) NOT NULL PRIMARY KEY,
    DEVICE_STATUS           VARCHAR(64),
    DISPLAY_NAME            VARCHAR(128),
    IP_ADDRESS              VARCHAR(64),
    IP_ADDRESS_FOR_SORTING  VARCHAR(64),
    HOST_NAME               VARCHAR(128),
    MODEL_NAME              VARCHAR(128),
    BASE_MODEL_NAME         VARCHAR(128),
    COLOR_MONO              VARCHAR(16),
    PRINTED_PAGE_TOTAL      DECIMAL(16,0),
    SCANNED_PAGE_TOTAL      DECIMAL(16,0),
    SOAP_URI                VARCHAR(256),
    LOGIN_NAME              VARCHAR(64),
    LOGIN_PASSWORD          VARCHAR(64) )";

        /// <summary>The device's value of the DEV_DEVICE_INFO column, or null.</summary>
        public static object GetPropertyByColumnName(string deviceId, string columnName)
        {
            object value;
            return Read(deviceId).TryGetValue(columnName, out value) ? value : null;
        }

        public static string GetCorrectModelName(string deviceId)
        {
            return GetPropertyByColumnName(deviceId, "MODEL_NAME") as string;
        }

        /// <summary>All columns of the device's row; empty when the device is unknown.</summary>
        internal static Dictionary<string, object> Read(string deviceId)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            Execute("SELECT * FROM DEV_DEVICE_INFO WHERE DEVICE_ID = ?", command =>
            {
                using (DbDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            row[reader.GetName(i).ToUpperInvariant()] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        }
                    }
                }
            }, deviceId);
            return row;
        }

        /// <summary>Sets the device's column and announces it with EVENT_DEVICE_INFO_DATA_UPDATE_DEVICE.</summary>
        internal static void SetProperty(string deviceId, string columnName, object value)
        {
            Execute("UPDATE DEV_DEVICE_INFO SET " + columnName + " = ? WHERE DEVICE_ID = ?", command => command.ExecuteNonQuery(), value, deviceId);
            ObjectEntry entry = new ObjectEntry(deviceId);
            entry.Properties[DeviceInfoDBConstant.GetPropertyName(columnName)] = value;
            Fenvevo.Core.Services.Messaging.GlobalEventArgs args = new Fenvevo.Core.Services.Messaging.GlobalEventArgs("EVENT_DEVICE_INFO_DATA_UPDATE_DEVICE");
            args["DeviceInfoDataNewValue"] = entry;
            Fenvevo.Core.Services.Messaging.EventManagerFactory.GetEventManager().FireAsynchronizedEvent("EVENT_DEVICE_INFO_DATA_UPDATE_DEVICE", null, args);
        }

        internal static void Execute(string sql, Action<DbCommand> run, params object[] values)
        {
            IDbController controller = DbControllerFactory.GetDbController();
            using (DbConnection connection = controller.CreateConnection())
            {
                connection.Open();
                DbCommand command = controller.CreateCommand();
                command.Connection = connection;
                command.CommandText = sql;
                foreach (object value in values)
                {
                    DbParameter parameter = controller.CreateParameter();
                    parameter.Value = value ?? DBNull.Value;
                    command.Parameters.Add(parameter);
                }
                run(command);
            }
        }
    }

    public static class DeviceInfoDBConstant
    {
        public const string DEV_STATUS = "DEVICE_STATUS";

        /// <summary>The property name of a DEV_DEVICE_INFO column in an ObjectEntry.</summary>
        public static string GetPropertyName(string columnName)
        {
            return columnName;
        }
    }

    /// <summary>A changed device and its changed properties.</summary>
    public class ObjectEntry
    {
        public ObjectEntry(string id)
        {
            this.ID = id;
            this.Properties = new Hashtable();
        }

        public string ID { get; private set; }
        public Hashtable Properties { get; private set; }
    }
}
