#pragma warning disable 1591

namespace Fenvevo.Account.Data.AccountInfoData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AccountInfoDataSet : global::System.Data.DataSet {
        
        public partial class ACC_VIEWDataTable : global::System.Data.TypedTableBase<AccountInfoDataSet.ACC_VIEWRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnDEVICE_ID = new global::System.Data.DataColumn("DEVICE_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDEVICE_ID);
                this.columnDEVICE_STATUS = new global::System.Data.DataColumn("DEVICE_STATUS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDEVICE_STATUS);
                this.columnDISPLAY_NAME = new global::System.Data.DataColumn("DISPLAY_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISPLAY_NAME);
                this.columnIP_ADDRESS = new global::System.Data.DataColumn("IP_ADDRESS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIP_ADDRESS);
                this.columnIP_ADDRESS_FOR_SORTING = new global::System.Data.DataColumn("IP_ADDRESS_FOR_SORTING", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIP_ADDRESS_FOR_SORTING);
                this.columnHOST_NAME = new global::System.Data.DataColumn("HOST_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHOST_NAME);
                this.columnMODEL_NAME = new global::System.Data.DataColumn("MODEL_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMODEL_NAME);
                this.columnBASE_MODEL_NAME = new global::System.Data.DataColumn("BASE_MODEL_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBASE_MODEL_NAME);
                this.columnCOLOR_MONO = new global::System.Data.DataColumn("COLOR_MONO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOLOR_MONO);
                this.columnPRINTED_PAGE_TOTAL = new global::System.Data.DataColumn("PRINTED_PAGE_TOTAL", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRINTED_PAGE_TOTAL);
                this.columnSCANNED_PAGE_TOTAL = new global::System.Data.DataColumn("SCANNED_PAGE_TOTAL", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCANNED_PAGE_TOTAL);
                this.columnMANAGE = new global::System.Data.DataColumn("MANAGE", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMANAGE);
                this.columnNUMBER_ACCOUNTS = new global::System.Data.DataColumn("NUMBER_ACCOUNTS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNUMBER_ACCOUNTS);
                this.columnLIMIT_COUNTER_UNIT = new global::System.Data.DataColumn("LIMIT_COUNTER_UNIT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLIMIT_COUNTER_UNIT);
                this.columnLIMITCOUNTER_MAX = new global::System.Data.DataColumn("LIMITCOUNTER_MAX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLIMITCOUNTER_MAX);
                this.columnACCOUNT_MODE_MAIN = new global::System.Data.DataColumn("ACCOUNT_MODE_MAIN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACCOUNT_MODE_MAIN);
                this.columnACCOUNT_MODE = new global::System.Data.DataColumn("ACCOUNT_MODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACCOUNT_MODE);
                this.columnERROR_REPORT = new global::System.Data.DataColumn("ERROR_REPORT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERROR_REPORT);
                this.columnLIMIT_REPORT = new global::System.Data.DataColumn("LIMIT_REPORT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLIMIT_REPORT);
                this.columnJOB_ERROR = new global::System.Data.DataColumn("JOB_ERROR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJOB_ERROR);
                this.columnJOB_LIMMIT = new global::System.Data.DataColumn("JOB_LIMMIT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJOB_LIMMIT);
                this.columnPRINT_PERMITTION = new global::System.Data.DataColumn("PRINT_PERMITTION", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRINT_PERMITTION);
                this.columnCOPY_COUNTER = new global::System.Data.DataColumn("COPY_COUNTER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOPY_COUNTER);
                this.columnACCOUNT_ID = new global::System.Data.DataColumn("ACCOUNT_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACCOUNT_ID);
                this.columnACCOUNT_STATUS = new global::System.Data.DataColumn("ACCOUNT_STATUS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACCOUNT_STATUS);
                this.columnACCOUNT_STATUS_INT = new global::System.Data.DataColumn("ACCOUNT_STATUS_INT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACCOUNT_STATUS_INT);
                this.columnACCOUNT_NAME = new global::System.Data.DataColumn("ACCOUNT_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACCOUNT_NAME);
                this.columnACCOUNT_SUBNAME = new global::System.Data.DataColumn("ACCOUNT_SUBNAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACCOUNT_SUBNAME);
                this.columnPRINT_TOTAL = new global::System.Data.DataColumn("PRINT_TOTAL", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRINT_TOTAL);
                this.columnPRINT_FULLCOLOR = new global::System.Data.DataColumn("PRINT_FULLCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRINT_FULLCOLOR);
                this.columnPRINT_FULLCOLOR_LEVEL1 = new global::System.Data.DataColumn("PRINT_FULLCOLOR_LEVEL1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRINT_FULLCOLOR_LEVEL1);
                this.columnPRINT_FULLCOLOR_LEVEL2 = new global::System.Data.DataColumn("PRINT_FULLCOLOR_LEVEL2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRINT_FULLCOLOR_LEVEL2);
                this.columnPRINT_FULLCOLOR_LEVEL3 = new global::System.Data.DataColumn("PRINT_FULLCOLOR_LEVEL3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRINT_FULLCOLOR_LEVEL3);
                this.columnPRINT_SINGLECOLOR = new global::System.Data.DataColumn("PRINT_SINGLECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRINT_SINGLECOLOR);
                this.columnPRINT_MONOCOLOR = new global::System.Data.DataColumn("PRINT_MONOCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRINT_MONOCOLOR);
                this.columnCOPY_TOTAL = new global::System.Data.DataColumn("COPY_TOTAL", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOPY_TOTAL);
                this.columnCOPY_FULLCOLOR = new global::System.Data.DataColumn("COPY_FULLCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOPY_FULLCOLOR);
                this.columnCOPY_FULLCOLOR_LEVEL1 = new global::System.Data.DataColumn("COPY_FULLCOLOR_LEVEL1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOPY_FULLCOLOR_LEVEL1);
                this.columnCOPY_FULLCOLOR_LEVEL2 = new global::System.Data.DataColumn("COPY_FULLCOLOR_LEVEL2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOPY_FULLCOLOR_LEVEL2);
                this.columnCOPY_FULLCOLOR_LEVEL3 = new global::System.Data.DataColumn("COPY_FULLCOLOR_LEVEL3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOPY_FULLCOLOR_LEVEL3);
                this.columnCOPY_SINGLECOLOR = new global::System.Data.DataColumn("COPY_SINGLECOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOPY_SINGLECOLOR);
                this.columnCOPY_MONOCOLOR = new global::System.Data.DataColumn("COPY_MONOCOLOR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOPY_MONOCOLOR);
                this.columnFAX_RECEIVE = new global::System.Data.DataColumn("FAX_RECEIVE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFAX_RECEIVE);
                this.columnSCAN_TOTAL = new global::System.Data.DataColumn("SCAN_TOTAL", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCAN_TOTAL);
                this.columnSCAN_COPY = new global::System.Data.DataColumn("SCAN_COPY", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCAN_COPY);
                this.columnSCAN_FAX = new global::System.Data.DataColumn("SCAN_FAX", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCAN_FAX);
                this.columnFAX_TRANSMISSION_PAGES = new global::System.Data.DataColumn("FAX_TRANSMISSION_PAGES", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFAX_TRANSMISSION_PAGES);
                this.columnFAX_TRANSMISSION_TIME = new global::System.Data.DataColumn("FAX_TRANSMISSION_TIME", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFAX_TRANSMISSION_TIME);
                this.columnDUPLEX_1_SIDED = new global::System.Data.DataColumn("DUPLEX_1_SIDED", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDUPLEX_1_SIDED);
                this.columnDUPLEX_2_SIDED = new global::System.Data.DataColumn("DUPLEX_2_SIDED", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDUPLEX_2_SIDED);
                this.columnCOMBINE_NONE = new global::System.Data.DataColumn("COMBINE_NONE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOMBINE_NONE);
                this.columnCOMBINE_2_IN_1 = new global::System.Data.DataColumn("COMBINE_2_IN_1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOMBINE_2_IN_1);
                this.columnCOMBINE_4_IN_1 = new global::System.Data.DataColumn("COMBINE_4_IN_1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOMBINE_4_IN_1);
                this.columnPS_1 = new global::System.Data.DataColumn("PS_1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPS_1);
                this.columnPS_2 = new global::System.Data.DataColumn("PS_2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPS_2);
                this.columnPS_3 = new global::System.Data.DataColumn("PS_3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPS_3);
                this.columnPS_4 = new global::System.Data.DataColumn("PS_4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPS_4);
                this.columnPS_5 = new global::System.Data.DataColumn("PS_5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPS_5);
                this.columnPS_OTHER = new global::System.Data.DataColumn("PS_OTHER", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPS_OTHER);
                this.columnPRINT_TOTAL_R = new global::System.Data.DataColumn("PRINT_TOTAL_R", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRINT_TOTAL_R);
                this.columnPRINT_FULLCOLOR_R = new global::System.Data.DataColumn("PRINT_FULLCOLOR_R", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRINT_FULLCOLOR_R);
                this.columnPRINT_SINGLECOLOR_R = new global::System.Data.DataColumn("PRINT_SINGLECOLOR_R", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRINT_SINGLECOLOR_R);
                this.columnCOPY_TOTAL_R = new global::System.Data.DataColumn("COPY_TOTAL_R", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOPY_TOTAL_R);
                this.columnCOPY_FULLCOLOR_R = new global::System.Data.DataColumn("COPY_FULLCOLOR_R", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOPY_FULLCOLOR_R);
                this.columnCOPY_SINGLECOLOR_R = new global::System.Data.DataColumn("COPY_SINGLECOLOR_R", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOPY_SINGLECOLOR_R);
                this.columnSCAN_TOTAL_R = new global::System.Data.DataColumn("SCAN_TOTAL_R", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCAN_TOTAL_R);
                this.columnSCAN_OTHER_R = new global::System.Data.DataColumn("SCAN_OTHER_R", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCAN_OTHER_R);
                this.columnFAX_TRANSMISSION_R = new global::System.Data.DataColumn("FAX_TRANSMISSION_R", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFAX_TRANSMISSION_R);
                this.columnFAX_TRANSMISSION_PORT_R = new global::System.Data.DataColumn("FAX_TRANSMISSION_PORT_R", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFAX_TRANSMISSION_PORT_R);
                this.columnTOTAL_COUNTER = new global::System.Data.DataColumn("TOTAL_COUNTER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTOTAL_COUNTER);
                this.columnDEVICE_ID.MaxLength = 64;
                this.columnDEVICE_STATUS.MaxLength = 32;
                this.columnDISPLAY_NAME.MaxLength = 64;
                this.columnIP_ADDRESS.MaxLength = 128;
                this.columnIP_ADDRESS_FOR_SORTING.MaxLength = 128;
                this.columnHOST_NAME.MaxLength = 64;
                this.columnMODEL_NAME.MaxLength = 64;
                this.columnBASE_MODEL_NAME.MaxLength = 64;
                this.columnCOLOR_MONO.MaxLength = 16;
                this.columnNUMBER_ACCOUNTS.MaxLength = 64;
                this.columnLIMIT_COUNTER_UNIT.MaxLength = 64;
                this.columnLIMITCOUNTER_MAX.MaxLength = 64;
                this.columnACCOUNT_MODE_MAIN.MaxLength = 64;
                this.columnACCOUNT_MODE.MaxLength = 64;
                this.columnERROR_REPORT.MaxLength = 64;
                this.columnLIMIT_REPORT.MaxLength = 64;
                this.columnJOB_ERROR.MaxLength = 64;
                this.columnJOB_LIMMIT.MaxLength = 64;
                this.columnPRINT_PERMITTION.MaxLength = 64;
                this.columnCOPY_COUNTER.MaxLength = 64;
                this.columnACCOUNT_ID.MaxLength = 16;
                this.columnACCOUNT_STATUS.MaxLength = 32;
                this.columnACCOUNT_NAME.MaxLength = 32;
                this.columnACCOUNT_SUBNAME.MaxLength = 64;
                this.columnPRINT_TOTAL_R.MaxLength = 64;
                this.columnPRINT_FULLCOLOR_R.MaxLength = 64;
                this.columnPRINT_SINGLECOLOR_R.MaxLength = 64;
                this.columnCOPY_TOTAL_R.MaxLength = 64;
                this.columnCOPY_FULLCOLOR_R.MaxLength = 64;
                this.columnCOPY_SINGLECOLOR_R.MaxLength = 64;
                this.columnSCAN_TOTAL_R.MaxLength = 64;
                this.columnSCAN_OTHER_R.MaxLength = 64;
                this.columnFAX_TRANSMISSION_R.MaxLength = 64;
                this.columnFAX_TRANSMISSION_PORT_R.MaxLength = 64;
                this.columnTOTAL_COUNTER.MaxLength = 64;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public AccountInfoDataSet.ACC_VIEWRow NewACC_VIEWRow() {
                return ((AccountInfoDataSet.ACC_VIEWRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AccountInfoDataSet.ACC_VIEWRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(AccountInfoDataSet.ACC_VIEWRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ACC_VIEWRowChanged != null)) {
                    this.ACC_VIEWRowChanged(this, new ACC_VIEWRowChangeEvent(((AccountInfoDataSet.ACC_VIEWRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ACC_VIEWRowChanging != null)) {
                    this.ACC_VIEWRowChanging(this, new ACC_VIEWRowChangeEvent(((AccountInfoDataSet.ACC_VIEWRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ACC_VIEWRowDeleted != null)) {
                    this.ACC_VIEWRowDeleted(this, new ACC_VIEWRowChangeEvent(((AccountInfoDataSet.ACC_VIEWRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ACC_VIEWRowDeleting != null)) {
                    this.ACC_VIEWRowDeleting(this, new ACC_VIEWRowChangeEvent(((AccountInfoDataSet.ACC_VIEWRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemoveACC_VIEWRow(AccountInfoDataSet.ACC_VIEWRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                AccountInfoDataSet ds = new AccountInfoDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "ACC_VIEWDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ACC_DEVICERow : global::System.Data.DataRow {
            
            private ACC_DEVICEDataTable tableACC_DEVICE;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal ACC_DEVICERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableACC_DEVICE = ((ACC_DEVICEDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string DEVICE_ID {
                get {
                    return ((string)(this[this.tableACC_DEVICE.DEVICE_IDColumn]));
                }
                set {
                    this[this.tableACC_DEVICE.DEVICE_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string NUMBER_ACCOUNTS {
                get {
                    try {
                        return ((string)(this[this.tableACC_DEVICE.NUMBER_ACCOUNTSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NUMBER_ACCOUNTS\' in table \'ACC_DEVICE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACC_DEVICE.NUMBER_ACCOUNTSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string LIMIT_COUNTER_UNIT {
                get {
                    try {
                        return ((string)(this[this.tableACC_DEVICE.LIMIT_COUNTER_UNITColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LIMIT_COUNTER_UNIT\' in table \'ACC_DEVICE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACC_DEVICE.LIMIT_COUNTER_UNITColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string LIMITCOUNTER_MAX {
                get {
                    try {
                        return ((string)(this[this.tableACC_DEVICE.LIMITCOUNTER_MAXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LIMITCOUNTER_MAX\' in table \'ACC_DEVICE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACC_DEVICE.LIMITCOUNTER_MAXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ACCOUNT_MODE_MAIN {
                get {
                    try {
                        return ((string)(this[this.tableACC_DEVICE.ACCOUNT_MODE_MAINColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACCOUNT_MODE_MAIN\' in table \'ACC_DEVICE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACC_DEVICE.ACCOUNT_MODE_MAINColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ACCOUNT_MODE {
                get {
                    try {
                        return ((string)(this[this.tableACC_DEVICE.ACCOUNT_MODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACCOUNT_MODE\' in table \'ACC_DEVICE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACC_DEVICE.ACCOUNT_MODEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ERROR_REPORT {
                get {
                    try {
                        return ((string)(this[this.tableACC_DEVICE.ERROR_REPORTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ERROR_REPORT\' in table \'ACC_DEVICE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACC_DEVICE.ERROR_REPORTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string LIMIT_REPORT {
                get {
                    try {
                        return ((string)(this[this.tableACC_DEVICE.LIMIT_REPORTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LIMIT_REPORT\' in table \'ACC_DEVICE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACC_DEVICE.LIMIT_REPORTColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
