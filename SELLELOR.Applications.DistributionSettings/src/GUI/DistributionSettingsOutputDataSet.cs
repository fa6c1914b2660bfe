using System;
using System.Data;

namespace SELLELOR.Applications.DistributionSettings.GUI
{
    /// <summary>
    /// Typed DataSet behind the destination grid of one rule, keyed by Destination.
    /// </summary>
    public class DistributionSettingsOutputDataSet : DataSet
    {
        private DataTable1DataTable tableDataTable1;

        public DistributionSettingsOutputDataSet()
        {
            this.DataSetName = "DistributionSettingsOutputDataSet";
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
                DataColumn destination = this.Columns.Add("Destination", typeof(string));
                this.Columns.Add("UserName", typeof(string));
                this.Columns.Add("Password", typeof(string));
                // As the primary key, Destination cannot be null, and adding a second row with the
                // same value throws ConstraintException.
                this.PrimaryKey = new DataColumn[] { destination };
            }

            public DataTable1Row AddDataTable1Row(string Destination, string UserName, string Password)
            {
                DataTable1Row row = (DataTable1Row)this.NewRow();
                // Values are positional and must follow the column order Destination, UserName,
                // Password.
                row.ItemArray = new object[] { Destination, UserName, Password };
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

            public string Destination { get { return (string)this["Destination"]; } set { this["Destination"] = value; } }
            /// <summary>
            /// The getter casts directly, so a row whose UserName or Password is DBNull throws
            /// InvalidCastException.
            /// </summary>
            public string UserName { get { return (string)this["UserName"]; } set { this["UserName"] = value; } }
            public string Password { get { return (string)this["Password"]; } set { this["Password"] = value; } }
        }
    }
}
