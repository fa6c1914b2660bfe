/*
 * Builds the typed DataSet that caches the account tables: eight tables are created in the
 * constructor and registered with the DataSet under their table names. ACC_DEVICE, ACC_COUNTERS
 * and the three plain DataTables get their columns from compact "NAME type" strings parsed by
 * AddColumns. ACC_DEVICE and ACC_COUNTERS also get primary keys so that Rows.Find works on them.
 * The two aggregate view tables copy ACC_VIEW's column names and types and add three more columns.
 * CounterNames is the single list of counters: CounterColumns is built from it, and
 * AccountInfoMemoryDB loops over it to sum and reset counters.
 */
using System;
using System.Data;

namespace Fenvevo.Account.Data.AccountInfoData {

    /// <summary>
    /// The rest of the typed DataSet behind the account DB: the tables' constructors, the ACC_VIEW row
    /// and its events, and the tables of the workspace's account tables and of the two account views.
    /// </summary>
    public partial class AccountInfoDataSet {

        /// <summary>
        /// Each field is set once in the constructor and returned unchanged by the matching
        /// property.
        /// </summary>
        private ACC_VIEWDataTable tableACC_VIEW;
        private ACC_DEVICEDataTable tableACC_DEVICE;
        private ACC_COUNTERSDataTable tableACC_COUNTERS;
        private ACCOUNTSDataTable tableACCOUNTS;
        private ACCOUNTING_DEVICESDataTable tableACCOUNTING_DEVICES;
        /// <summary>
        /// These three tables are untyped, so callers read and write their cells by column name;
        /// their columns all come from the strings passed to NewTable.
        /// </summary>
        private DataTable tableACC_RESTRICTIONS;
        private DataTable tableACC_MEDIA;
        private DataTable tableACC_MEDIA_LIST;

        /// <summary>
        /// Every table is fully built before it is added, so each one joins the DataSet with its
        /// name and columns already in place.
        /// </summary>
        public AccountInfoDataSet() {
            this.DataSetName = "AccountInfoDataSet";
            this.tableACC_VIEW = new ACC_VIEWDataTable();
            this.tableACC_DEVICE = new ACC_DEVICEDataTable();
            this.tableACC_COUNTERS = new ACC_COUNTERSDataTable();
            this.tableACCOUNTS = new ACCOUNTSDataTable();
            this.tableACCOUNTING_DEVICES = new ACCOUNTING_DEVICESDataTable();
            this.tableACC_RESTRICTIONS = NewTable("ACC_RESTRICTIONS", RestrictionColumns);
            this.tableACC_MEDIA = NewTable("ACC_MEDIA", "DEVICE_ID s,MEDIA_ID s,PAPER_SIZE s,MEDIA_TYPE s");
            this.tableACC_MEDIA_LIST = NewTable("ACC_MEDIA_LIST", "DEVICE_ID s,MEDIA_TYPE i,MEDIA_NAME s");
            // Adding each table to Tables is what lets ds.Tables[name] find it by TableName;
            // AccountInfoMemoryDB relies on that when an inner entry names its table.
            foreach (DataTable table in new DataTable[] { tableACC_VIEW, tableACC_DEVICE, tableACC_COUNTERS, tableACCOUNTS, tableACCOUNTING_DEVICES, tableACC_RESTRICTIONS, tableACC_MEDIA, tableACC_MEDIA_LIST }) {
                this.Tables.Add(table);
            }
        }

        public ACC_VIEWDataTable ACC_VIEW { get { return this.tableACC_VIEW; } }
        public ACC_DEVICEDataTable ACC_DEVICE { get { return this.tableACC_DEVICE; } }
        public ACC_COUNTERSDataTable ACC_COUNTERS { get { return this.tableACC_COUNTERS; } }
        public ACCOUNTSDataTable ACCOUNTS { get { return this.tableACCOUNTS; } }
        public ACCOUNTING_DEVICESDataTable ACCOUNTING_DEVICES { get { return this.tableACCOUNTING_DEVICES; } }
        public DataTable ACC_RESTRICTIONS { get { return this.tableACC_RESTRICTIONS; } }
        public DataTable ACC_MEDIA { get { return this.tableACC_MEDIA; } }
        public DataTable ACC_MEDIA_LIST { get { return this.tableACC_MEDIA_LIST; } }

        /// <summary>Columns of ACC_DEVICE, in the order of its DDL.</summary>
        internal const string DeviceColumns = "DEVICE_ID s,MANAGE i,NUMBER_ACCOUNTS s,LIMIT_COUNTER_UNIT s,LIMITCOUNTER_MAX s,ACCOUNT_MODE_MAIN s,ACCOUNT_MODE s,ERROR_REPORT s,LIMIT_REPORT s,JOB_ERROR s,JOB_LIMMIT s,PRINT_PERMITTION s,COPY_COUNTER s,MANAGEMENT_TYPE s";

        /// <summary>The counters of ACC_COUNTERS (all DECIMAL(16,0)).</summary>
        internal static readonly string[] CounterNames = ("PRINT_TOTAL,PRINT_FULLCOLOR,PRINT_FULLCOLOR_LEVEL1,PRINT_FULLCOLOR_LEVEL2,PRINT_FULLCOLOR_LEVEL3,PRINT_SINGLECOLOR,PRINT_MONOCOLOR,"
            + "COPY_TOTAL,COPY_FULLCOLOR,COPY_FULLCOLOR_LEVEL1,COPY_FULLCOLOR_LEVEL2,COPY_FULLCOLOR_LEVEL3,COPY_SINGLECOLOR,COPY_MONOCOLOR,FAX_RECEIVE,SCAN_TOTAL,SCAN_COPY,SCAN_FAX,SCAN_OTHER,"
            + "FAX_TRANSMISSION_PAGES,FAX_TRANSMISSION_TIME,DUPLEX_1_SIDED,DUPLEX_2_SIDED,COMBINE_NONE,COMBINE_2_IN_1,COMBINE_4_IN_1,PS_1,PS_2,PS_3,PS_4,PS_5,PS_OTHER").Split(',');

        /// <summary>
        /// Every restriction column is a string, including TOTAL_COUNTER; DEVICE_ID and ACCOUNT_ID
        /// are the key that AccountInfoMemoryDB matches on.
        /// </summary>
        internal const string RestrictionColumns = "DEVICE_ID s,ACCOUNT_ID s,PRINT_TOTAL_R s,PRINT_FULLCOLOR_R s,PRINT_SINGLECOLOR_R s,COPY_TOTAL_R s,COPY_FULLCOLOR_R s,COPY_SINGLECOLOR_R s,SCAN_TOTAL_R s,SCAN_OTHER_R s,FAX_TRANSMISSION_R s,FAX_TRANSMISSION_PORT_R s,TOTAL_COUNTER s";

        /// <summary>
        /// The getter rebuilds the string on every read. Joining with " d," types every counter
        /// except the last, and the literal " d" that follows types PS_OTHER. For example, the
        /// names PRINT_TOTAL and PRINT_FULLCOLOR become "PRINT_TOTAL d,PRINT_FULLCOLOR d".
        /// ACCOUNT_STATUS_INT is decimal and UPDATED is a DateTime.
        /// </summary>
        internal static string CounterColumns {
            get { return "DEVICE_ID s,ACCOUNT_ID s,ACCOUNT_STATUS s,ACCOUNT_STATUS_INT d,ACCOUNT_NAME s,ACCOUNT_SUBNAME s," + string.Join(" d,", CounterNames) + " d,UPDATED t"; }
        }

        /// <summary>Adds columns given as "NAME type" pairs (s string, i int, d decimal, t DateTime).</summary>
        internal static void AddColumns(DataTable table, string columns) {
            // Entries are split on commas and then trimmed, so a space after a comma is allowed.
            // Each entry must contain a space before its type letter, because parts[1] is read
            // unconditionally.
            foreach (string column in columns.Split(',')) {
                string[] parts = column.Trim().Split(' ');
                // Any letter other than i, d or t falls through to string. For example,
                // "MEDIA_TYPE i" gives an int column and "MEDIA_NAME s" a string column.
                Type type = parts[1] == "i" ? typeof(int) : parts[1] == "d" ? typeof(decimal) : parts[1] == "t" ? typeof(DateTime) : typeof(string);
                // A name the table already has is skipped, so no duplicate-name exception is
                // raised and the existing column keeps its original type.
                if (!table.Columns.Contains(parts[0])) {
                    table.Columns.Add(parts[0], type);
                }
            }
        }

        /// <summary>
        /// Gives an untyped table its name and parsed columns. No primary key is set, so lookups on
        /// these tables need row scans.
        /// </summary>
        private static DataTable NewTable(string name, string columns) {
            DataTable table = new DataTable(name);
            AddColumns(table, columns);
            return table;
        }

        /// <summary>
        /// Handler signature for ACC_VIEW row change events; the event arguments carry the changed
        /// row and the DataRowAction.
        /// </summary>
        public delegate void ACC_VIEWRowChangeEventHandler(object sender, ACC_VIEWRowChangeEvent e);

        public partial class ACC_VIEWDataTable {
            /// <summary>
            /// TableName is set before InitClass runs. BeginInit and EndInit bracket the column
            /// setup so the table is only finalized once it is complete.
            /// </summary>
            public ACC_VIEWDataTable() {
                this.TableName = "ACC_VIEW";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
        }

        public partial class ACC_VIEWRow : DataRow {
            /// <summary>
            /// Keeps the row's table as its typed ACC_VIEWDataTable. The cast succeeds because the
            /// row is created through that table's builder.
            /// </summary>
            private ACC_VIEWDataTable tableACC_VIEW;

            internal ACC_VIEWRow(DataRowBuilder rb) : base(rb) {
                this.tableACC_VIEW = ((ACC_VIEWDataTable)(this.Table));
            }
        }

        /// <summary>
        /// Immutable event arguments: the row and the action are fixed at construction and exposed
        /// only through getters.
        /// </summary>
        public class ACC_VIEWRowChangeEvent : EventArgs {
            private ACC_VIEWRow eventRow;
            private DataRowAction eventAction;

            public ACC_VIEWRowChangeEvent(ACC_VIEWRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public ACC_VIEWRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }

        public partial class ACC_DEVICEDataTable : TypedTableBase<ACC_DEVICERow> {
            /// <summary>
            /// With DEVICE_ID as the primary key, a second row with the same ID, or with a null ID,
            /// is rejected when it is added, and Rows.Find(deviceId) can look up a device.
            /// </summary>
            public ACC_DEVICEDataTable() {
                this.TableName = "ACC_DEVICE";
                AddColumns(this, DeviceColumns);
                this.PrimaryKey = new DataColumn[] { this.Columns["DEVICE_ID"] };
            }
            /// <summary>
            /// These accessors look columns up by name on every call. Only some columns have one;
            /// MANAGE, for example, is read by name.
            /// </summary>
            public DataColumn DEVICE_IDColumn { get { return this.Columns["DEVICE_ID"]; } }
            public DataColumn NUMBER_ACCOUNTSColumn { get { return this.Columns["NUMBER_ACCOUNTS"]; } }
            public DataColumn LIMIT_COUNTER_UNITColumn { get { return this.Columns["LIMIT_COUNTER_UNIT"]; } }
            public DataColumn LIMITCOUNTER_MAXColumn { get { return this.Columns["LIMITCOUNTER_MAX"]; } }
            public DataColumn ACCOUNT_MODE_MAINColumn { get { return this.Columns["ACCOUNT_MODE_MAIN"]; } }
            public DataColumn ACCOUNT_MODEColumn { get { return this.Columns["ACCOUNT_MODE"]; } }
            public DataColumn ERROR_REPORTColumn { get { return this.Columns["ERROR_REPORT"]; } }
            public DataColumn LIMIT_REPORTColumn { get { return this.Columns["LIMIT_REPORT"]; } }
            /// <summary>
            /// These overrides make Clone and NewRow produce the typed table and typed rows instead
            /// of plain DataTable and DataRow objects.
            /// </summary>
            protected override DataTable CreateInstance() { return new ACC_DEVICEDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ACC_DEVICERow(builder); }
            protected override Type GetRowType() { return typeof(ACC_DEVICERow); }
        }

        public partial class ACC_COUNTERSDataTable : TypedTableBase<ACC_COUNTERSRow> {
            public ACC_COUNTERSDataTable() {
                this.TableName = "ACC_COUNTERS";
                AddColumns(this, CounterColumns);
                // Composite key in the order DEVICE_ID, ACCOUNT_ID. Rows.Find must get its values
                // in that order, as in new object[] { deviceId, accountId }.
                this.PrimaryKey = new DataColumn[] { this.Columns["DEVICE_ID"], this.Columns["ACCOUNT_ID"] };
            }
            protected override DataTable CreateInstance() { return new ACC_COUNTERSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ACC_COUNTERSRow(builder); }
            protected override Type GetRowType() { return typeof(ACC_COUNTERSRow); }
        }

        public partial class ACC_COUNTERSRow : DataRow {
            internal ACC_COUNTERSRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The key getters use a hard cast, which the primary key keeps from failing on null in
            /// rows of this table. The name getters use "as", so an empty cell reads as null.
            /// </summary>
            public string DEVICE_ID { get { return (string)this["DEVICE_ID"]; } set { this["DEVICE_ID"] = value; } }
            public string ACCOUNT_ID { get { return (string)this["ACCOUNT_ID"]; } set { this["ACCOUNT_ID"] = value; } }
            public string ACCOUNT_NAME { get { return this["ACCOUNT_NAME"] as string; } set { this["ACCOUNT_NAME"] = value; } }
            public string ACCOUNT_SUBNAME { get { return this["ACCOUNT_SUBNAME"] as string; } set { this["ACCOUNT_SUBNAME"] = value; } }
        }

        /// <summary>The "Accounts" view: one row per account, its counters summed over its devices.</summary>
        public partial class ACCOUNTSDataTable : TypedTableBase<ACCOUNTSRow> {
            public ACCOUNTSDataTable() {
                this.TableName = "ACCOUNTS";
                // Same column set as ACCOUNTING_DEVICES; the two tables differ only in name and
                // row type.
                AddViewColumns(this);
            }
            protected override DataTable CreateInstance() { return new ACCOUNTSDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ACCOUNTSRow(builder); }
            protected override Type GetRowType() { return typeof(ACCOUNTSRow); }
        }

        public partial class ACCOUNTSRow : DataRow {
            internal ACCOUNTSRow(DataRowBuilder rb) : base(rb) { }
        }

        /// <summary>The "Accounting Devices" view: one row per device, its accounts' counters summed.</summary>
        public partial class ACCOUNTING_DEVICESDataTable : TypedTableBase<ACCOUNTING_DEVICESRow> {
            public ACCOUNTING_DEVICESDataTable() {
                this.TableName = "ACCOUNTING_DEVICES";
                AddViewColumns(this);
            }
            protected override DataTable CreateInstance() { return new ACCOUNTING_DEVICESDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ACCOUNTING_DEVICESRow(builder); }
            protected override Type GetRowType() { return typeof(ACCOUNTING_DEVICESRow); }
        }

        public partial class ACCOUNTING_DEVICESRow : DataRow {
            internal ACCOUNTING_DEVICESRow(DataRowBuilder rb) : base(rb) { }
        }

        /// <summary>The two views have ACC_VIEW's columns, plus the numeric account ID and the
        /// total-row flag the grid sorts by.</summary>
        private static void AddViewColumns(DataTable table) {
            // A throwaway ACC_VIEWDataTable is created only to read its column names and types.
            // Keys and constraints are not copied.
            foreach (DataColumn column in new ACC_VIEWDataTable().Columns) {
                table.Columns.Add(column.ColumnName, column.DataType);
            }
            // AddColumns skips SCAN_OTHER when the view already has a column of that name;
            // otherwise it is added as a decimal.
            AddColumns(table, "SCAN_OTHER d,ACCOUNT_ID_INT i,SORT_TOTAL_ROW i");
        }
    }
}
