/*
 * Holds the counter report settings in memory and moves them to and from the ACC_REPORT_SETTINGS
 * table of the workspace Firebird database. ReportDataSet owns one typed table keyed by REPORT_ID,
 * whose rows expose each column as a typed property. The table adapter pairs that table with
 * SELECT, INSERT, UPDATE and DELETE commands whose parameters are bound to the same column names.
 * Fill loads rows and Update writes each added, changed or deleted row back according to its row
 * state. Fill can create its own connection, but Update needs one set beforehand.
 */
using System;
using System.Data;
using Fenvevo.Core.Services.DbController;
using FirebirdSql.Data.FirebirdClient;

namespace Fenvevo.Account.Applications.CounterReport.Data
{
    /// <summary>
    /// Typed data set of the counter report settings: one table, ACC_REPORT_SETTINGS, with the columns of
    /// the workspace table in their stored order.
    /// </summary>
    public class ReportDataSet : DataSet
    {
        /// <summary>
        /// Created once in the constructor and registered in Tables, so the property and Tables
        /// refer to the same instance.
        /// </summary>
        private readonly ACC_REPORT_SETTINGSDataTable tableACC_REPORT_SETTINGS;

        public ReportDataSet()
        {
            DataSetName = "ReportDataSet";
            tableACC_REPORT_SETTINGS = new ACC_REPORT_SETTINGSDataTable();
            // Adding the table to Tables makes it belong to this set; a DataTable can belong to
            // only one DataSet.
            Tables.Add(tableACC_REPORT_SETTINGS);
        }

        public ACC_REPORT_SETTINGSDataTable ACC_REPORT_SETTINGS
        {
            get { return tableACC_REPORT_SETTINGS; }
        }

        public class ACC_REPORT_SETTINGSDataTable : DataTable
        {
            public ACC_REPORT_SETTINGSDataTable() : base(ReportDBConstant.TBL_ACC_REPORT_SETTINGS)
            {
                // These column names must equal the SQL column names in the adapter, because Fill
                // matches result columns to them by name and the parameters read them through
                // SourceColumn.
                DataColumn id = Columns.Add(ReportDBConstant.COL_REPORT_ID, typeof(string));
                Columns.Add(ReportDBConstant.COL_REPORT_NAME, typeof(string));
                Columns.Add("LAST_REPORT", typeof(DateTime));
                Columns.Add(ReportDBConstant.COL_REPORT_MODE, typeof(int));
                Columns.Add(ReportDBConstant.COL_MONTH_DAY, typeof(int));
                Columns.Add(ReportDBConstant.COL_WEEK_DAY, typeof(int));
                Columns.Add(ReportDBConstant.COL_TIME, typeof(DateTime));
                Columns.Add(ReportDBConstant.COL_EMAIL_ADDRESSES, typeof(string));
                Columns.Add(ReportDBConstant.COL_FILE_FORMAT, typeof(int));
                Columns.Add(ReportDBConstant.COL_EMAIL_SUBJECT, typeof(string));
                // Only AUTOMATIC_RESET has a default, so NewRow fills it with 0 while the other
                // columns start as DBNull.
                Columns.Add(ReportDBConstant.COL_AUTOMATIC_RESET, typeof(int)).DefaultValue = 0;
                id.AllowDBNull = false;
                // The primary key also makes REPORT_ID unique, so adding a second row with the
                // same id throws ConstraintException, and Rows.Find looks rows up by id.
                PrimaryKey = new DataColumn[] { id };
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // Makes NewRow and Fill produce ACC_REPORT_SETTINGSRow instances, so rows of this
                // table can be cast to the typed row class.
                return new ACC_REPORT_SETTINGSRow(builder);
            }

            protected override Type GetRowType()
            {
                // Must agree with NewRowFromBuilder, since the table uses this type when it builds
                // arrays of its rows.
                return typeof(ACC_REPORT_SETTINGSRow);
            }
        }

        public class ACC_REPORT_SETTINGSRow : DataRow
        {
            /// <summary>
            /// Internal, so outside the assembly rows are made only through the table's NewRow or
            /// by Fill.
            /// </summary>
            internal ACC_REPORT_SETTINGSRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// REPORT_ID cannot be null, so the direct cast holds; the DateTime and int getters
            /// below throw InvalidCastException on a DBNull column, while the string getters use
            /// 'as' and return null.
            /// </summary>
            public string REPORT_ID { get { return (string)this[ReportDBConstant.COL_REPORT_ID]; } }
            public string REPORT_NAME { get { return this[ReportDBConstant.COL_REPORT_NAME] as string; } }
            public DateTime LAST_REPORT { get { return (DateTime)this["LAST_REPORT"]; } }
            public int REPORT_MODE { get { return (int)this[ReportDBConstant.COL_REPORT_MODE]; } }
            public int MONTH_DAY { get { return (int)this[ReportDBConstant.COL_MONTH_DAY]; } }
            public int WEEK_DAY { get { return (int)this[ReportDBConstant.COL_WEEK_DAY]; } }
            public DateTime TIME { get { return (DateTime)this[ReportDBConstant.COL_TIME]; } }
            public string EMAIL_ADDRESSES { get { return this[ReportDBConstant.COL_EMAIL_ADDRESSES] as string; } }
            public int FILE_FORMAT { get { return (int)this[ReportDBConstant.COL_FILE_FORMAT]; } }
            public string EMAIL_SUBJECT { get { return this[ReportDBConstant.COL_EMAIL_SUBJECT] as string; } }
            /// <summary>
            /// Works on a new row before any value is set, because the column's DefaultValue
            /// supplies 0.
            /// </summary>
            public int AUTOMATIC_RESET { get { return (int)this[ReportDBConstant.COL_AUTOMATIC_RESET]; } }
        }
    }

    namespace ReportDataSetTableAdapters
    {
        /// <summary>
        /// Reads and writes ACC_REPORT_SETTINGS in the workspace database. Fill opens its own connection;
        /// Update uses the connection (and the commands' transaction) that the caller set.
        /// </summary>
        public class ACC_REPORT_SETTINGSTableAdapter
        {
            /// <summary>
            /// Order matches the table's columns and the INSERT's VALUES list; TIME is
            /// double-quoted because it is a reserved word in Firebird SQL.
            /// </summary>
            private const string Columns = "REPORT_ID, REPORT_NAME, LAST_REPORT, REPORT_MODE, MONTH_DAY, WEEK_DAY, \"TIME\", EMAIL_ADDRESSES, FILE_FORMAT, EMAIL_SUBJECT, AUTOMATIC_RESET";

            private readonly FbDataAdapter adapter = new FbDataAdapter();
            private FbConnection connection;

            public ACC_REPORT_SETTINGSTableAdapter()
            {
                adapter.SelectCommand = new FbCommand("SELECT " + Columns + " FROM ACC_REPORT_SETTINGS");
                adapter.InsertCommand = new FbCommand("INSERT INTO ACC_REPORT_SETTINGS (" + Columns + ") VALUES (@REPORT_ID, @REPORT_NAME, @LAST_REPORT, @REPORT_MODE, @MONTH_DAY, @WEEK_DAY, @TIME, @EMAIL_ADDRESSES, @FILE_FORMAT, @EMAIL_SUBJECT, @AUTOMATIC_RESET)");
                // The WHERE clause uses the id as it was read, so an update that changes REPORT_ID
                // still finds the stored row.
                adapter.UpdateCommand = new FbCommand("UPDATE ACC_REPORT_SETTINGS SET REPORT_ID = @REPORT_ID, REPORT_NAME = @REPORT_NAME, LAST_REPORT = @LAST_REPORT, REPORT_MODE = @REPORT_MODE, MONTH_DAY = @MONTH_DAY, WEEK_DAY = @WEEK_DAY, \"TIME\" = @TIME, EMAIL_ADDRESSES = @EMAIL_ADDRESSES, FILE_FORMAT = @FILE_FORMAT, EMAIL_SUBJECT = @EMAIL_SUBJECT, AUTOMATIC_RESET = @AUTOMATIC_RESET WHERE REPORT_ID = @Original_REPORT_ID");
                // A deleted row has no current values, so the DELETE binds only the original id.
                adapter.DeleteCommand = new FbCommand("DELETE FROM ACC_REPORT_SETTINGS WHERE REPORT_ID = @Original_REPORT_ID");
                AddColumnParameters(adapter.InsertCommand);
                AddColumnParameters(adapter.UpdateCommand);
                AddOriginalKey(adapter.UpdateCommand);
                AddOriginalKey(adapter.DeleteCommand);
            }

            public FbDataAdapter Adapter
            {
                get { return adapter; }
            }

            public FbConnection Connection
            {
                get { return connection; }
                // Sets the same connection on all four commands at once; assigning null detaches
                // them all.
                set
                {
                    connection = value;
                    adapter.SelectCommand.Connection = value;
                    adapter.InsertCommand.Connection = value;
                    adapter.UpdateCommand.Connection = value;
                    adapter.DeleteCommand.Connection = value;
                }
            }

            /// <summary>
            /// A connection already set is used as is; otherwise one is created for this call only.
            /// Because the table has a primary key, filling twice refreshes rows with the same
            /// REPORT_ID instead of adding duplicates. Returns the number of rows added or
            /// refreshed.
            /// </summary>
            public int Fill(ReportDataSet.ACC_REPORT_SETTINGSDataTable dataTable)
            {
                if (connection != null)
                {
                    return adapter.Fill(dataTable);
                }
                using (FbConnection own = (FbConnection)DbControllerFactory.GetDbController().CreateConnection())
                {
                    Connection = own;
                    try
                    {
                        return adapter.Fill(dataTable);
                    }
                    finally
                    {
                        // Cleared in finally, even when Fill throws, so the commands do not keep
                        // the connection disposed at the end of the using block.
                        Connection = null;
                    }
                }
            }

            public int Update(ReportDataSet.ACC_REPORT_SETTINGSDataTable dataTable)
            {
                // Runs INSERT, UPDATE or DELETE for each row by its RowState and returns the
                // number of rows affected; with no Connection set, the commands have nothing to
                // run on.
                return adapter.Update(dataTable);
            }

            /// <summary>
            /// Binds each column's current value; used for the INSERT and for the SET part of the
            /// UPDATE.
            /// </summary>
            private static void AddColumnParameters(FbCommand command)
            {
                AddParameter(command, "@REPORT_ID", FbDbType.VarChar, "REPORT_ID", DataRowVersion.Current);
                AddParameter(command, "@REPORT_NAME", FbDbType.VarChar, "REPORT_NAME", DataRowVersion.Current);
                AddParameter(command, "@LAST_REPORT", FbDbType.TimeStamp, "LAST_REPORT", DataRowVersion.Current);
                AddParameter(command, "@REPORT_MODE", FbDbType.Integer, "REPORT_MODE", DataRowVersion.Current);
                AddParameter(command, "@MONTH_DAY", FbDbType.Integer, "MONTH_DAY", DataRowVersion.Current);
                AddParameter(command, "@WEEK_DAY", FbDbType.Integer, "WEEK_DAY", DataRowVersion.Current);
                AddParameter(command, "@TIME", FbDbType.TimeStamp, "TIME", DataRowVersion.Current);
                AddParameter(command, "@EMAIL_ADDRESSES", FbDbType.VarChar, "EMAIL_ADDRESSES", DataRowVersion.Current);
                AddParameter(command, "@FILE_FORMAT", FbDbType.Integer, "FILE_FORMAT", DataRowVersion.Current);
                AddParameter(command, "@EMAIL_SUBJECT", FbDbType.VarChar, "EMAIL_SUBJECT", DataRowVersion.Current);
                AddParameter(command, "@AUTOMATIC_RESET", FbDbType.Integer, "AUTOMATIC_RESET", DataRowVersion.Current);
            }

            private static void AddOriginalKey(FbCommand command)
            {
                // Binds the original version of REPORT_ID, the value loaded by Fill or last
                // accepted, not the value edited since.
                AddParameter(command, "@Original_REPORT_ID", FbDbType.VarChar, "REPORT_ID", DataRowVersion.Original);
            }

            private static void AddParameter(FbCommand command, string name, FbDbType type, string column, DataRowVersion version)
            {
                // Maps the parameter to a column and a row version, so the adapter fills it from
                // each row as it runs the command.
                FbParameter parameter = command.Parameters.Add(name, type);
                parameter.SourceColumn = column;
                parameter.SourceVersion = version;
            }
        }
    }
}
