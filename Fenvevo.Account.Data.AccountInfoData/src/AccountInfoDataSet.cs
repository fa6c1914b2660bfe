/*
 * Defines a strongly typed in-memory table, ACC_VIEWDataTable, nested in the AccountInfoDataSet
 * DataSet. Its 70 columns cover device details, account settings and page counters. Each column is
 * cached in a private DataColumn field, which InitVars fills by looking the column up by name in
 * base.Columns. The ...Column properties then return those cached fields. Rows enter either as an
 * already built ACC_VIEWRow or through an overload that takes all 70 values and maps them onto the
 * columns by position. Clone calls InitVars again so that a copied table also has its fields set.
 */
using System;

namespace Fenvevo.Account.Data.AccountInfoData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("AccountInfoDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class AccountInfoDataSet : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ACC_VIEWDataTable : global::System.Data.TypedTableBase<ACC_VIEWRow> {
            
            /// <summary>
            /// Each column field holds a reference to one column in base.Columns and is set only by
            /// InitVars. Until InitVars runs, or if no column has the matching name, the field is
            /// null and its ...Column property returns null. There are 70 such fields, one for each
            /// value taken by the row-building AddACC_VIEWRow overload.
            /// </summary>
            private global::System.Data.DataColumn columnDEVICE_ID;

            private global::System.Data.DataColumn columnDEVICE_STATUS;

            private global::System.Data.DataColumn columnDISPLAY_NAME;

            private global::System.Data.DataColumn columnIP_ADDRESS;

            private global::System.Data.DataColumn columnIP_ADDRESS_FOR_SORTING;

            private global::System.Data.DataColumn columnHOST_NAME;

            private global::System.Data.DataColumn columnMODEL_NAME;

            private global::System.Data.DataColumn columnBASE_MODEL_NAME;

            /// <summary>
            /// The row-building overload takes COLOR_MONO as a string, PRINTED_PAGE_TOTAL and
            /// SCANNED_PAGE_TOTAL as decimal, and MANAGE as int. The column's DataType must accept
            /// the value in that position.
            /// </summary>
            private global::System.Data.DataColumn columnCOLOR_MONO;

            private global::System.Data.DataColumn columnPRINTED_PAGE_TOTAL;

            private global::System.Data.DataColumn columnSCANNED_PAGE_TOTAL;

            private global::System.Data.DataColumn columnMANAGE;

            private global::System.Data.DataColumn columnNUMBER_ACCOUNTS;

            private global::System.Data.DataColumn columnLIMIT_COUNTER_UNIT;

            private global::System.Data.DataColumn columnLIMITCOUNTER_MAX;

            private global::System.Data.DataColumn columnACCOUNT_MODE_MAIN;

            private global::System.Data.DataColumn columnACCOUNT_MODE;

            private global::System.Data.DataColumn columnERROR_REPORT;

            private global::System.Data.DataColumn columnLIMIT_REPORT;

            private global::System.Data.DataColumn columnJOB_ERROR;

            private global::System.Data.DataColumn columnJOB_LIMMIT;

            private global::System.Data.DataColumn columnPRINT_PERMITTION;

            private global::System.Data.DataColumn columnCOPY_COUNTER;
            
            /// <summary>
            /// ACCOUNT_STATUS is passed to the row-building overload as a string and
            /// ACCOUNT_STATUS_INT as a decimal, so the two columns store values of different types.
            /// </summary>
            private global::System.Data.DataColumn columnACCOUNT_ID;
            
            private global::System.Data.DataColumn columnACCOUNT_STATUS;
            
            private global::System.Data.DataColumn columnACCOUNT_STATUS_INT;
            
            private global::System.Data.DataColumn columnACCOUNT_NAME;
            
            private global::System.Data.DataColumn columnACCOUNT_SUBNAME;
            
            private global::System.Data.DataColumn columnPRINT_TOTAL;
            
            private global::System.Data.DataColumn columnPRINT_FULLCOLOR;
            
            private global::System.Data.DataColumn columnPRINT_FULLCOLOR_LEVEL1;
            
            private global::System.Data.DataColumn columnPRINT_FULLCOLOR_LEVEL2;
            
            private global::System.Data.DataColumn columnPRINT_FULLCOLOR_LEVEL3;
            
            private global::System.Data.DataColumn columnPRINT_SINGLECOLOR;
            
            private global::System.Data.DataColumn columnPRINT_MONOCOLOR;
            
            private global::System.Data.DataColumn columnCOPY_TOTAL;
            
            private global::System.Data.DataColumn columnCOPY_FULLCOLOR;
            
            private global::System.Data.DataColumn columnCOPY_FULLCOLOR_LEVEL1;
            
            private global::System.Data.DataColumn columnCOPY_FULLCOLOR_LEVEL2;
            
            private global::System.Data.DataColumn columnCOPY_FULLCOLOR_LEVEL3;
            
            private global::System.Data.DataColumn columnCOPY_SINGLECOLOR;
            
            private global::System.Data.DataColumn columnCOPY_MONOCOLOR;
            
            private global::System.Data.DataColumn columnFAX_RECEIVE;
            
            private global::System.Data.DataColumn columnSCAN_TOTAL;
            
            private global::System.Data.DataColumn columnSCAN_COPY;
            
            private global::System.Data.DataColumn columnSCAN_FAX;
            
            private global::System.Data.DataColumn columnFAX_TRANSMISSION_PAGES;
            
            private global::System.Data.DataColumn columnFAX_TRANSMISSION_TIME;
            
            private global::System.Data.DataColumn columnDUPLEX_1_SIDED;
            
            private global::System.Data.DataColumn columnDUPLEX_2_SIDED;
            
            private global::System.Data.DataColumn columnCOMBINE_NONE;
            
            private global::System.Data.DataColumn columnCOMBINE_2_IN_1;
            
            private global::System.Data.DataColumn columnCOMBINE_4_IN_1;
            
            private global::System.Data.DataColumn columnPS_1;
            
            private global::System.Data.DataColumn columnPS_2;
            
            private global::System.Data.DataColumn columnPS_3;
            
            private global::System.Data.DataColumn columnPS_4;
            
            private global::System.Data.DataColumn columnPS_5;
            
            private global::System.Data.DataColumn columnPS_OTHER;
            
            /// <summary>
            /// The columns ending in _R are passed as strings. The counters without that suffix,
            /// such as PRINT_TOTAL and COPY_TOTAL, are passed as decimals, so the two families
            /// cannot be compared directly without a conversion.
            /// </summary>
            private global::System.Data.DataColumn columnPRINT_TOTAL_R;
            
            private global::System.Data.DataColumn columnPRINT_FULLCOLOR_R;
            
            private global::System.Data.DataColumn columnPRINT_SINGLECOLOR_R;
            
            private global::System.Data.DataColumn columnCOPY_TOTAL_R;
            
            private global::System.Data.DataColumn columnCOPY_FULLCOLOR_R;
            
            private global::System.Data.DataColumn columnCOPY_SINGLECOLOR_R;
            
            private global::System.Data.DataColumn columnSCAN_TOTAL_R;
            
            private global::System.Data.DataColumn columnSCAN_OTHER_R;
            
            private global::System.Data.DataColumn columnFAX_TRANSMISSION_R;
            
            private global::System.Data.DataColumn columnFAX_TRANSMISSION_PORT_R;
            
            /// <summary>
            /// TOTAL_COUNTER is the last field and fills the final slot of the value array in
            /// AddACC_VIEWRow. A column added after it would have to be appended there as well.
            /// </summary>
            private global::System.Data.DataColumn columnTOTAL_COUNTER;

            /// <summary>
            /// Returns the cached column reference without a name lookup on each call. The result
            /// is null if InitVars has not run on this instance. Use the returned column with
            /// DataRow indexers to read or write COPY_SINGLECOLOR_R without hard-coding its name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn COPY_SINGLECOLOR_RColumn {
                get {
                    return this.columnCOPY_SINGLECOLOR_R;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SCAN_TOTAL_RColumn {
                get {
                    return this.columnSCAN_TOTAL_R;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SCAN_OTHER_RColumn {
                get {
                    return this.columnSCAN_OTHER_R;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FAX_TRANSMISSION_RColumn {
                get {
                    return this.columnFAX_TRANSMISSION_R;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FAX_TRANSMISSION_PORT_RColumn {
                get {
                    return this.columnFAX_TRANSMISSION_PORT_R;
                }
            }

            /// <summary>
            /// Like the other column properties, this one only returns the field that InitVars set.
            /// Changing the column's name in the schema without changing the lookup string in
            /// InitVars makes it return null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TOTAL_COUNTERColumn {
                get {
                    return this.columnTOTAL_COUNTER;
                }
            }
            
            /// <summary>
            /// Count reports Rows.Count, so it includes rows marked Deleted that have not been
            /// accepted yet. For example, adding three rows and then deleting one without calling
            /// AcceptChanges still leaves Count at 3.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            /// Indexes Rows by position, from 0 to Count - 1, and casts the row to ACC_VIEWRow. An
            /// index outside that range makes DataRowCollection throw. A row that is not an
            /// ACC_VIEWRow would make the cast throw InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ACC_VIEWRow this[int index] {
                get {
                    return ((ACC_VIEWRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// All four row events share the delegate type ACC_VIEWRowChangeEventHandler, so one
            /// handler method can be attached to any of them.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event ACC_VIEWRowChangeEventHandler ACC_VIEWRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event ACC_VIEWRowChangeEventHandler ACC_VIEWRowChanged;

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event ACC_VIEWRowChangeEventHandler ACC_VIEWRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event ACC_VIEWRowChangeEventHandler ACC_VIEWRowDeleted;

            /// <summary>
            /// Adds a row the caller has already built, normally taken from NewRow on this table.
            /// DataRowCollection.Add throws if the row belongs to another table or is already in
            /// this one. It also throws if the row's values break a column constraint such as
            /// AllowDBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void AddACC_VIEWRow(ACC_VIEWRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Builds and adds a row in one call from 70 values, one for each column. It gets a
            /// detached row from NewRow, copies the values into it by position through ItemArray,
            /// and only then adds it to Rows. It returns that same row, so the caller can keep
            /// editing it or use it as the key for later lookups.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ACC_VIEWRow AddACC_VIEWRow(string DEVICE_ID, string DEVICE_STATUS, string DISPLAY_NAME, string IP_ADDRESS, string IP_ADDRESS_FOR_SORTING, string HOST_NAME, string MODEL_NAME, string BASE_MODEL_NAME, string COLOR_MONO, decimal PRINTED_PAGE_TOTAL, decimal SCANNED_PAGE_TOTAL, int MANAGE, string NUMBER_ACCOUNTS, string LIMIT_COUNTER_UNIT, string LIMITCOUNTER_MAX, string ACCOUNT_MODE_MAIN, string ACCOUNT_MODE, string ERROR_REPORT, string LIMIT_REPORT, string JOB_ERROR, string JOB_LIMMIT, string PRINT_PERMITTION, string COPY_COUNTER, string ACCOUNT_ID, string ACCOUNT_STATUS, decimal ACCOUNT_STATUS_INT, string ACCOUNT_NAME, string ACCOUNT_SUBNAME, decimal PRINT_TOTAL, decimal PRINT_FULLCOLOR, decimal PRINT_FULLCOLOR_LEVEL1, decimal PRINT_FULLCOLOR_LEVEL2, decimal PRINT_FULLCOLOR_LEVEL3, decimal PRINT_SINGLECOLOR, decimal PRINT_MONOCOLOR, decimal COPY_TOTAL, decimal COPY_FULLCOLOR, decimal COPY_FULLCOLOR_LEVEL1, decimal COPY_FULLCOLOR_LEVEL2, decimal COPY_FULLCOLOR_LEVEL3, decimal COPY_SINGLECOLOR, decimal COPY_MONOCOLOR, decimal FAX_RECEIVE, decimal SCAN_TOTAL, decimal SCAN_COPY, decimal SCAN_FAX, decimal FAX_TRANSMISSION_PAGES, decimal FAX_TRANSMISSION_TIME, decimal DUPLEX_1_SIDED, decimal DUPLEX_2_SIDED, decimal COMBINE_NONE, decimal COMBINE_2_IN_1, decimal COMBINE_4_IN_1, decimal PS_1, decimal PS_2, decimal PS_3, decimal PS_4, decimal PS_5, decimal PS_OTHER, string PRINT_TOTAL_R, string PRINT_FULLCOLOR_R, string PRINT_SINGLECOLOR_R, string COPY_TOTAL_R, string COPY_FULLCOLOR_R, string COPY_SINGLECOLOR_R, string SCAN_TOTAL_R, string SCAN_OTHER_R, string FAX_TRANSMISSION_R, string FAX_TRANSMISSION_PORT_R, string TOTAL_COUNTER) {
                // NewRow creates a detached row that already has this table's schema and column
                // defaults. The cast assumes NewRow produces an ACC_VIEWRow for this table; any
                // other row type would throw InvalidCastException here.
                ACC_VIEWRow rowACC_VIEWRow = ((ACC_VIEWRow)(this.NewRow()));
                // ItemArray maps values strictly by position: element 0 goes to the first column
                // in base.Columns, element 1 to the second, and so on. This order must match the
                // order of the columns in the table's schema, not the order of the fields or
                // parameters. Swapping two entries silently writes each value into the other
                // column, or fails if the types do not convert.
                object[] columnValuesArray = new object[] {
                        DEVICE_ID,
                        DEVICE_STATUS,
                        DISPLAY_NAME,
                        IP_ADDRESS,
                        IP_ADDRESS_FOR_SORTING,
                        HOST_NAME,
                        MODEL_NAME,
                        BASE_MODEL_NAME,
                        COLOR_MONO,
                        PRINTED_PAGE_TOTAL,
                        SCANNED_PAGE_TOTAL,
                        MANAGE,
                        NUMBER_ACCOUNTS,
                        LIMIT_COUNTER_UNIT,
                        LIMITCOUNTER_MAX,
                        ACCOUNT_MODE_MAIN,
                        ACCOUNT_MODE,
                        ERROR_REPORT,
                        LIMIT_REPORT,
                        JOB_ERROR,
                        JOB_LIMMIT,
                        PRINT_PERMITTION,
                        COPY_COUNTER,
                        ACCOUNT_ID,
                        ACCOUNT_STATUS,
                        ACCOUNT_STATUS_INT,
                        ACCOUNT_NAME,
                        ACCOUNT_SUBNAME,
                        PRINT_TOTAL,
                        PRINT_FULLCOLOR,
                        PRINT_FULLCOLOR_LEVEL1,
                        PRINT_FULLCOLOR_LEVEL2,
                        PRINT_FULLCOLOR_LEVEL3,
                        PRINT_SINGLECOLOR,
                        PRINT_MONOCOLOR,
                        COPY_TOTAL,
                        COPY_FULLCOLOR,
                        COPY_FULLCOLOR_LEVEL1,
                        COPY_FULLCOLOR_LEVEL2,
                        COPY_FULLCOLOR_LEVEL3,
                        COPY_SINGLECOLOR,
                        COPY_MONOCOLOR,
                        FAX_RECEIVE,
                        SCAN_TOTAL,
                        SCAN_COPY,
                        SCAN_FAX,
                        FAX_TRANSMISSION_PAGES,
                        FAX_TRANSMISSION_TIME,
                        DUPLEX_1_SIDED,
                        DUPLEX_2_SIDED,
                        COMBINE_NONE,
                        COMBINE_2_IN_1,
                        COMBINE_4_IN_1,
                        PS_1,
                        PS_2,
                        PS_3,
                        PS_4,
                        PS_5,
                        PS_OTHER,
                        PRINT_TOTAL_R,
                        PRINT_FULLCOLOR_R,
                        PRINT_SINGLECOLOR_R,
                        COPY_TOTAL_R,
                        COPY_FULLCOLOR_R,
                        COPY_SINGLECOLOR_R,
                        SCAN_TOTAL_R,
                        SCAN_OTHER_R,
                        FAX_TRANSMISSION_R,
                        FAX_TRANSMISSION_PORT_R,
                        TOTAL_COUNTER};
                // Setting ItemArray converts each value to its column's DataType and throws
                // ArgumentException if a value cannot be converted. It also throws if the array
                // holds more values than the table has columns. All values are set while the row
                // is still detached, so the row enters the table fully populated.
                rowACC_VIEWRow.ItemArray = columnValuesArray;
                // Constraints are checked here against the complete set of values. If Add throws,
                // the row stays detached and Count does not change.
                this.Rows.Add(rowACC_VIEWRow);
                return rowACC_VIEWRow;
            }
            
            /// <summary>
            /// base.Clone builds the new table through CreateInstance and copies the schema but no
            /// rows. The copy's cached column fields start out null, so InitVars has to run on it
            /// before its ...Column properties are usable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                // The cast works only because CreateInstance returns an ACC_VIEWDataTable. Without
                // that override the base class would create a plain DataTable and this cast would
                // throw.
                ACC_VIEWDataTable cln = ((ACC_VIEWDataTable)(base.Clone()));
                // Refreshes the copy's column fields from its own Columns collection, so they
                // point at the copy's columns and not at the ones in this table.
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// DataTable calls this whenever it needs a new empty instance of the same type, as in
            /// Clone above, so that copies keep the typed class and its members.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ACC_VIEWDataTable();
            }
            
            /// <summary>
            /// Fills every cached column field by looking up the column by name in base.Columns. It
            /// must run after the columns exist in that collection, and again after any operation
            /// that replaces them. Running it more than once only re-reads the same references.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                // Each lookup string must match a column name in the schema. A name that is not
                // found returns null instead of throwing, so a typo or a renamed column shows up
                // later as a null ...Column property or a null reference.
                this.columnDEVICE_ID = base.Columns["DEVICE_ID"];
                this.columnDEVICE_STATUS = base.Columns["DEVICE_STATUS"];
                this.columnDISPLAY_NAME = base.Columns["DISPLAY_NAME"];
                this.columnIP_ADDRESS = base.Columns["IP_ADDRESS"];
                this.columnIP_ADDRESS_FOR_SORTING = base.Columns["IP_ADDRESS_FOR_SORTING"];
                this.columnHOST_NAME = base.Columns["HOST_NAME"];
                this.columnMODEL_NAME = base.Columns["MODEL_NAME"];
                this.columnBASE_MODEL_NAME = base.Columns["BASE_MODEL_NAME"];
                this.columnCOLOR_MONO = base.Columns["COLOR_MONO"];
                this.columnPRINTED_PAGE_TOTAL = base.Columns["PRINTED_PAGE_TOTAL"];
                this.columnSCANNED_PAGE_TOTAL = base.Columns["SCANNED_PAGE_TOTAL"];
                // MANAGE is the only column that the row-building overload fills with an int; the
                // other numeric values there are decimals.
                this.columnMANAGE = base.Columns["MANAGE"];
                this.columnNUMBER_ACCOUNTS = base.Columns["NUMBER_ACCOUNTS"];
                this.columnLIMIT_COUNTER_UNIT = base.Columns["LIMIT_COUNTER_UNIT"];
                this.columnLIMITCOUNTER_MAX = base.Columns["LIMITCOUNTER_MAX"];
                this.columnACCOUNT_MODE_MAIN = base.Columns["ACCOUNT_MODE_MAIN"];
                this.columnACCOUNT_MODE = base.Columns["ACCOUNT_MODE"];
                this.columnERROR_REPORT = base.Columns["ERROR_REPORT"];
                this.columnLIMIT_REPORT = base.Columns["LIMIT_REPORT"];
                this.columnJOB_ERROR = base.Columns["JOB_ERROR"];
                this.columnJOB_LIMMIT = base.Columns["JOB_LIMMIT"];
                this.columnPRINT_PERMITTION = base.Columns["PRINT_PERMITTION"];
                this.columnCOPY_COUNTER = base.Columns["COPY_COUNTER"];
                this.columnACCOUNT_ID = base.Columns["ACCOUNT_ID"];
                this.columnACCOUNT_STATUS = base.Columns["ACCOUNT_STATUS"];
                this.columnACCOUNT_STATUS_INT = base.Columns["ACCOUNT_STATUS_INT"];
                this.columnACCOUNT_NAME = base.Columns["ACCOUNT_NAME"];
                this.columnACCOUNT_SUBNAME = base.Columns["ACCOUNT_SUBNAME"];
                this.columnPRINT_TOTAL = base.Columns["PRINT_TOTAL"];
                this.columnPRINT_FULLCOLOR = base.Columns["PRINT_FULLCOLOR"];
                this.columnPRINT_FULLCOLOR_LEVEL1 = base.Columns["PRINT_FULLCOLOR_LEVEL1"];
                this.columnPRINT_FULLCOLOR_LEVEL2 = base.Columns["PRINT_FULLCOLOR_LEVEL2"];
                this.columnPRINT_FULLCOLOR_LEVEL3 = base.Columns["PRINT_FULLCOLOR_LEVEL3"];
                this.columnPRINT_SINGLECOLOR = base.Columns["PRINT_SINGLECOLOR"];
                this.columnPRINT_MONOCOLOR = base.Columns["PRINT_MONOCOLOR"];
                this.columnCOPY_TOTAL = base.Columns["COPY_TOTAL"];
                this.columnCOPY_FULLCOLOR = base.Columns["COPY_FULLCOLOR"];
                this.columnCOPY_FULLCOLOR_LEVEL1 = base.Columns["COPY_FULLCOLOR_LEVEL1"];
                this.columnCOPY_FULLCOLOR_LEVEL2 = base.Columns["COPY_FULLCOLOR_LEVEL2"];
                this.columnCOPY_FULLCOLOR_LEVEL3 = base.Columns["COPY_FULLCOLOR_LEVEL3"];
                this.columnCOPY_SINGLECOLOR = base.Columns["COPY_SINGLECOLOR"];
                this.columnCOPY_MONOCOLOR = base.Columns["COPY_MONOCOLOR"];
                this.columnFAX_RECEIVE = base.Columns["FAX_RECEIVE"];
                this.columnSCAN_TOTAL = base.Columns["SCAN_TOTAL"];
                this.columnSCAN_COPY = base.Columns["SCAN_COPY"];
                this.columnSCAN_FAX = base.Columns["SCAN_FAX"];
                this.columnFAX_TRANSMISSION_PAGES = base.Columns["FAX_TRANSMISSION_PAGES"];
                this.columnFAX_TRANSMISSION_TIME = base.Columns["FAX_TRANSMISSION_TIME"];
                this.columnDUPLEX_1_SIDED = base.Columns["DUPLEX_1_SIDED"];
                this.columnDUPLEX_2_SIDED = base.Columns["DUPLEX_2_SIDED"];
                this.columnCOMBINE_NONE = base.Columns["COMBINE_NONE"];
                this.columnCOMBINE_2_IN_1 = base.Columns["COMBINE_2_IN_1"];
                this.columnCOMBINE_4_IN_1 = base.Columns["COMBINE_4_IN_1"];
                this.columnPS_1 = base.Columns["PS_1"];
                this.columnPS_2 = base.Columns["PS_2"];
                this.columnPS_3 = base.Columns["PS_3"];
                this.columnPS_4 = base.Columns["PS_4"];
                this.columnPS_5 = base.Columns["PS_5"];
                this.columnPS_OTHER = base.Columns["PS_OTHER"];
                // The _R columns are looked up by their full names, so PRINT_TOTAL_R and
                // PRINT_TOTAL are separate columns with separate fields.
                this.columnPRINT_TOTAL_R = base.Columns["PRINT_TOTAL_R"];
                this.columnPRINT_FULLCOLOR_R = base.Columns["PRINT_FULLCOLOR_R"];
                this.columnPRINT_SINGLECOLOR_R = base.Columns["PRINT_SINGLECOLOR_R"];
                this.columnCOPY_TOTAL_R = base.Columns["COPY_TOTAL_R"];
                this.columnCOPY_FULLCOLOR_R = base.Columns["COPY_FULLCOLOR_R"];
                this.columnCOPY_SINGLECOLOR_R = base.Columns["COPY_SINGLECOLOR_R"];
                this.columnSCAN_TOTAL_R = base.Columns["SCAN_TOTAL_R"];
                this.columnSCAN_OTHER_R = base.Columns["SCAN_OTHER_R"];
                this.columnFAX_TRANSMISSION_R = base.Columns["FAX_TRANSMISSION_R"];
                this.columnFAX_TRANSMISSION_PORT_R = base.Columns["FAX_TRANSMISSION_PORT_R"];
                // TOTAL_COUNTER is the last lookup, which matches its place as the final field and
                // the final value passed to AddACC_VIEWRow.
                this.columnTOTAL_COUNTER = base.Columns["TOTAL_COUNTER"];
            }
        }
    }
}

#pragma warning restore 1591
