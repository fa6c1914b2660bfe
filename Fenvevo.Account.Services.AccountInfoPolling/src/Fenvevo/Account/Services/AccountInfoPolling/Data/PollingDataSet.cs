/*
 * Holds an in-memory copy of the ACC_POLLING_ENTRY table and moves it to and from a Firebird
 * database. Queries go through the adapter and come back as typed tables. Edits made to those rows
 * are written back by Update(table), which issues one insert, update or delete per changed row.
 * Every query or command opens the shared connection and closes it again in a finally block. The
 * connection starts with no connection string, so one must be set on Connection before the first
 * call.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

/// <summary>
/// Holds the ACC_POLLING_ENTRY table and row types that AccountPollingConnectionDB reads and
/// writes.
/// </summary>
internal class PollingDataSet : DataSet
{
    public PollingDataSet()
    {
        this.DataSetName = "PollingDataSet";
        this.Tables.Add(new ACC_POLLING_ENTRYDataTable());
    }

    internal class ACC_POLLING_ENTRYDataTable : TypedTableBase<ACC_POLLING_ENTRYRow>
    {
        public ACC_POLLING_ENTRYDataTable()
        {
            this.TableName = "ACC_POLLING_ENTRY";
            this.Columns.Add("DEVICE_ID", typeof(string));
            this.Columns.Add("SCHEDULE_INDEX", typeof(int));
            this.Columns.Add("ENABLE", typeof(int));
            this.Columns.Add("MODE", typeof(int));
            this.Columns.Add("MONTH_DAY", typeof(int));
            this.Columns.Add("WEEK_DAY", typeof(int));
            this.Columns.Add("TIME", typeof(DateTime));
            this.Columns.Add("WARNING_LEVEL", typeof(int));
            // DEVICE_ID and SCHEDULE_INDEX together must be unique, so adding a second row with
            // the same pair raises a ConstraintException.
            this.PrimaryKey = new DataColumn[] { this.Columns["DEVICE_ID"], this.Columns["SCHEDULE_INDEX"] };
        }

        public int Count
        {
            get { return this.Rows.Count; }
        }

        public ACC_POLLING_ENTRYRow this[int index]
        {
            get { return (ACC_POLLING_ENTRYRow)this.Rows[index]; }
        }

        /// <summary>
        /// These overrides make the table build ACC_POLLING_ENTRYRow objects, including for copies,
        /// so the casts in the indexer and in Update(table) hold.
        /// </summary>
        protected override DataTable CreateInstance() { return new ACC_POLLING_ENTRYDataTable(); }
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ACC_POLLING_ENTRYRow(builder); }
        protected override Type GetRowType() { return typeof(ACC_POLLING_ENTRYRow); }
    }

    internal class ACC_POLLING_ENTRYRow : DataRow
    {
        internal ACC_POLLING_ENTRYRow(DataRowBuilder rb) : base(rb) { }
        /// <summary>
        /// Each getter casts the raw cell, so a NULL column value (DBNull) throws
        /// InvalidCastException instead of returning a default.
        /// </summary>
        public string DEVICE_ID { get { return (string)this["DEVICE_ID"]; } }
        public int ENABLE { get { return (int)this["ENABLE"]; } }
        public int MODE { get { return (int)this["MODE"]; } }
        public int MONTH_DAY { get { return (int)this["MONTH_DAY"]; } }
        public int WEEK_DAY { get { return (int)this["WEEK_DAY"]; } }
        public DateTime TIME { get { return (DateTime)this["TIME"]; } }
        public int WARNING_LEVEL { get { return (int)this["WARNING_LEVEL"]; } }
    }
}

namespace PollingDataSetTableAdapters
{
    /// <summary>Reads and writes ACC_POLLING_ENTRY of the workspace database.</summary>
    internal class ACC_POLLING_ENTRYTableAdapter
    {
        /// <summary>
        /// TIME is quoted so Firebird reads it as the column name rather than the SQL type keyword.
        /// </summary>
        private const string SelectSQL = "SELECT DEVICE_ID, SCHEDULE_INDEX, ENABLE, MODE, MONTH_DAY, WEEK_DAY, \"TIME\", WARNING_LEVEL FROM ACC_POLLING_ENTRY";

        public ACC_POLLING_ENTRYTableAdapter()
        {
            // The connection is created without a connection string and is reused by every call of
            // this adapter.
            this.Connection = new FbConnection();
        }

        public FbConnection Connection { get; private set; }

        public PollingDataSet.ACC_POLLING_ENTRYDataTable GetData()
        {
            return Fill(SelectSQL);
        }

        public PollingDataSet.ACC_POLLING_ENTRYDataTable GetDataByDeviceID(string deviceId)
        {
            return Fill(SelectSQL + " WHERE DEVICE_ID = ?", deviceId);
        }

        public int Insert(string deviceId, int scheduleIndex, int enable, int mode, int monthDay, int weekDay, DateTime time, int warningLevel)
        {
            return Execute("INSERT INTO ACC_POLLING_ENTRY (DEVICE_ID, SCHEDULE_INDEX, ENABLE, MODE, MONTH_DAY, WEEK_DAY, \"TIME\", WARNING_LEVEL) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                deviceId, scheduleIndex, enable, mode, monthDay, weekDay, time, warningLevel);
        }

        public int Update(int scheduleIndex, int enable, int mode, int monthDay, int weekDay, DateTime time, int warningLevel, string originalDeviceId)
        {
            // The WHERE clause matches on DEVICE_ID alone, so every row of that device receives
            // these values, SCHEDULE_INDEX included.
            return Execute("UPDATE ACC_POLLING_ENTRY SET SCHEDULE_INDEX = ?, ENABLE = ?, MODE = ?, MONTH_DAY = ?, WEEK_DAY = ?, \"TIME\" = ?, WARNING_LEVEL = ? WHERE DEVICE_ID = ?",
                scheduleIndex, enable, mode, monthDay, weekDay, time, warningLevel, originalDeviceId);
        }

        /// <summary>Writes the table's changed rows.</summary>
        public int Update(PollingDataSet.ACC_POLLING_ENTRYDataTable table)
        {
            int count = 0;
            foreach (PollingDataSet.ACC_POLLING_ENTRYRow row in table.Rows)
            {
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        // SCHEDULE_INDEX has no typed getter on the row, so it is read through the
                        // indexer.
                        count += Insert(row.DEVICE_ID, (int)row["SCHEDULE_INDEX"], row.ENABLE, row.MODE, row.MONTH_DAY, row.WEEK_DAY, row.TIME, row.WARNING_LEVEL);
                        break;
                    case DataRowState.Modified:
                        count += Update((int)row["SCHEDULE_INDEX"], row.ENABLE, row.MODE, row.MONTH_DAY, row.WEEK_DAY, row.TIME, row.WARNING_LEVEL, row.DEVICE_ID);
                        break;
                    case DataRowState.Deleted:
                        // A deleted row's current values can no longer be read, so the device ID
                        // comes from the Original version.
                        count += Delete((string)row["DEVICE_ID", DataRowVersion.Original]);
                        break;
                }
            }
            // Added and modified rows become Unchanged and deleted rows are dropped, so a second
            // call writes nothing again; if a command throws first, this is skipped and the row
            // states remain.
            table.AcceptChanges();
            return count;
        }

        public int Delete(string deviceId)
        {
            // Removes every schedule row of the device, not a single schedule index.
            return Execute("DELETE FROM ACC_POLLING_ENTRY WHERE DEVICE_ID = ?", deviceId);
        }

        /// <summary>The command with one positional parameter per value, in order.</summary>
        private FbCommand Command(string sql, object[] values)
        {
            FbCommand command = new FbCommand(sql, this.Connection);
            // Parameters are unnamed and bind to the ? markers by position, so values must follow
            // the SQL's marker order and match its count.
            foreach (object value in values)
            {
                FbParameter parameter = new FbParameter();
                parameter.Value = value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        private PollingDataSet.ACC_POLLING_ENTRYDataTable Fill(string sql, params object[] values)
        {
            PollingDataSet.ACC_POLLING_ENTRYDataTable table = new PollingDataSet.ACC_POLLING_ENTRYDataTable();
            this.Connection.Open();
            try
            {
                using (FbDataAdapter adapter = new FbDataAdapter(Command(sql, values)))
                {
                    // The filled rows start Unchanged, so Update(table) writes only what the
                    // caller changes afterwards.
                    adapter.Fill(table);
                }
            }
            finally
            {
                // Closing in finally keeps the connection from staying open when the query fails.
                this.Connection.Close();
            }
            return table;
        }

        private int Execute(string sql, params object[] values)
        {
            this.Connection.Open();
            try
            {
                // Returns the number of rows the statement affected; Update(table) adds these
                // counts together.
                return Command(sql, values).ExecuteNonQuery();
            }
            finally
            {
                this.Connection.Close();
            }
        }
    }
}
