using System;
using System.Data;

namespace SELLELOR.Applications.DistributionSettings.GUI
{
    /// <summary>
    /// Typed DataSet behind the rule grid: one row per distribution rule, keyed by DistributionID.
    /// The column order is the order DistributionSettingsDlg reads the grid cells in.
    /// </summary>
    public class DistrubutionSettingsDataSet : DataSet
    {
        private DataTable1DataTable tableDataTable1;

        public DistrubutionSettingsDataSet()
        {
            this.DataSetName = "DistrubutionSettingsDataSet";
            this.tableDataTable1 = new DataTable1DataTable();
            this.Tables.Add(this.tableDataTable1);
        }

        public DataTable1DataTable DataTable1
        {
            get { return this.tableDataTable1; }
        }

        public class DataTable1DataTable : DataTable
        {
            public DataTable1DataTable()
                : base("DataTable1")
            {
                DataColumn id = this.Columns.Add("DistributionID", typeof(int));
                this.Columns.Add("DisplayName", typeof(string));
                // DeleteFile is stored as text while the other flags are bool, so the cast below
                // is to string.
                this.Columns.Add("DeleteFile", typeof(string));
                this.Columns.Add("MonitoringFolder", typeof(string));
                this.Columns.Add("AttachedFile", typeof(bool));
                this.Columns.Add("Overwrite", typeof(bool));
                this.Columns.Add("Extension", typeof(string));
                this.Columns.Add("User_name", typeof(string));
                this.Columns.Add("Host_name", typeof(string));
                this.Columns.Add("StartDate", typeof(DateTime));
                this.Columns.Add("EndDate", typeof(DateTime));
                this.Columns.Add("Daily", typeof(bool));
                this.Columns.Add("Date", typeof(bool));
                // As the primary key, DistributionID cannot be null, and a second row with the
                // same id throws ConstraintException.
                this.PrimaryKey = new DataColumn[] { id };
            }

            public DataTable1Row AddDataTable1Row(int DistributionID, string DisplayName, string DeleteFile, string MonitoringFolder, bool AttachedFile, bool Overwrite,
                string Extension, string User_name, string Host_name, DateTime StartDate, DateTime EndDate, bool Daily, bool Date)
            {
                DataTable1Row row = (DataTable1Row)this.NewRow();
                // Values are positional and must follow the column order set in the constructor,
                // so a new column needs adding in both places. A value that does not convert to
                // its column's type throws ArgumentException.
                row.ItemArray = new object[] { DistributionID, DisplayName, DeleteFile, MonitoringFolder, AttachedFile, Overwrite,
                    Extension, User_name, Host_name, StartDate, EndDate, Daily, Date };
                this.Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(DataTable1Row);
            }

            /// <summary>
            /// Makes NewRow return DataTable1Row, which the cast in AddDataTable1Row relies on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DataTable1Row(builder);
            }
        }

        public class DataTable1Row : DataRow
        {
            internal DataTable1Row(DataRowBuilder rb)
                : base(rb)
            {
            }

            /// <summary>
            /// Each getter casts the stored object directly. A column left as DBNull, which every
            /// column except DistributionID allows, throws InvalidCastException on read.
            /// </summary>
            public int DistributionID { get { return (int)this["DistributionID"]; } set { this["DistributionID"] = value; } }
            public string DisplayName { get { return (string)this["DisplayName"]; } set { this["DisplayName"] = value; } }
            public string DeleteFile { get { return (string)this["DeleteFile"]; } set { this["DeleteFile"] = value; } }
            public string MonitoringFolder { get { return (string)this["MonitoringFolder"]; } set { this["MonitoringFolder"] = value; } }
            public bool AttachedFile { get { return (bool)this["AttachedFile"]; } set { this["AttachedFile"] = value; } }
            public bool Overwrite { get { return (bool)this["Overwrite"]; } set { this["Overwrite"] = value; } }
            public string Extension { get { return (string)this["Extension"]; } set { this["Extension"] = value; } }
            public string User_name { get { return (string)this["User_name"]; } set { this["User_name"] = value; } }
            public string Host_name { get { return (string)this["Host_name"]; } set { this["Host_name"] = value; } }
            public DateTime StartDate { get { return (DateTime)this["StartDate"]; } set { this["StartDate"] = value; } }
            public DateTime EndDate { get { return (DateTime)this["EndDate"]; } set { this["EndDate"] = value; } }
            public bool Daily { get { return (bool)this["Daily"]; } set { this["Daily"] = value; } }
            public bool Date { get { return (bool)this["Date"]; } set { this["Date"] = value; } }
        }
    }
}
