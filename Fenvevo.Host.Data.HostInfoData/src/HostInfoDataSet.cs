/*
 * Keeps the host, queue, driver and excluded-host tables in one data set and builds each table's
 * SQL from that table's own schema. The constructor creates the tables with their column types and
 * primary keys. InitCommands must then run before InitData or any Update, because the adapters are
 * null until it does. InitData fills all four tables over one connection. GetHostsBySearchCriteria
 * runs a separate joined query into a table the caller supplies, and WriteXml and ReadXml save and
 * restore the whole data set.
 */
using System;
using System.Data;
using System.Data.Common;
using Fenvevo.Core.Services.DbController;

namespace Fenvevo.Host.Data.HostInfoData
{
	/// <summary>
	/// The four host tables of the workspace database (created by the host's workspace migration)
	/// cached in one data set, with one adapter per table. The adapters' commands get their
	/// connection and transaction from the caller for each use; row states are kept through
	/// Update (AcceptChangesDuringUpdate is off), so the caller accepts or rejects them after
	/// commit or rollback.
	/// </summary>
	public class HostInfoDataSet
	{
		private DataSet hostDataSet;
		private DataTable hostTable;
		private DataTable queueTable;
		private DataTable driverTable;
		private DataTable excludedHostTable;

		private DbDataAdapter hostAdapter;
		private DbDataAdapter queueAdapter;
		private DbDataAdapter driverAdapter;
		private DbDataAdapter excludedHostAdapter;

		public HostInfoDataSet()
		{
			hostDataSet = new DataSet("Host Info");

			// Column order here sets the order of the SELECT and INSERT column lists and of the
			// insert parameters. HOST_DRIVER_INFO has a two-column key, so a driver row is
			// identified by driver name and host name together.
			hostTable = CreateTable("HOST_HOST_INFO", new string[] { "HOST_NAME" },
				"HOST_NAME", "IP_ADDRESS", "IP_ADDRESS_FOR_SORT", "OS_INFO", "BIT_TYPE", "MAC_ADDRESS", "STATUS", "MEMORY");
			queueTable = CreateTable("HOST_QUEUE_INFO", new string[] { "QUEUE_ID" },
				"QUEUE_ID", "QUEUE_NAME", "DRIVER_NAME", "HOST_NAME", "SHARE_NAME", "PLUGIN");
			driverTable = CreateTable("HOST_DRIVER_INFO", new string[] { "DRIVER_NAME", "HOST_NAME" },
				"DRIVER_NAME", "DRIVER_VERSION", "HOST_NAME", "CATEGORY");
			excludedHostTable = CreateTable("HOST_EXCLUDED_HOST", new string[] { "HOST_NAME" },
				"HOST_NAME", "OS_INFO", "BIT_TYPE", "MAC_ADDRESS");
		}

		public DataSet HostDataSet
		{
			get { return hostDataSet; }
		}

		public DataTable HostTable
		{
			get { return hostTable; }
		}

		public DataTable QueueTable
		{
			get { return queueTable; }
		}

		public DataTable DriverTable
		{
			get { return driverTable; }
		}

		public DataTable ExcludedHostTable
		{
			get { return excludedHostTable; }
		}

		public DbDataAdapter HostAdapter
		{
			get { return hostAdapter; }
		}

		public DbDataAdapter QueueAdapter
		{
			get { return queueAdapter; }
		}

		public DbDataAdapter DriverAdapter
		{
			get { return driverAdapter; }
		}

		public DbDataAdapter ExcludedHostAdapter
		{
			get { return excludedHostAdapter; }
		}

		public void InitCommands()
		{
			hostAdapter = CreateAdapter(hostTable);
			queueAdapter = CreateAdapter(queueTable);
			driverAdapter = CreateAdapter(driverTable);
			excludedHostAdapter = CreateAdapter(excludedHostTable);
		}

		/// <summary>
		/// Fills the four tables from the workspace database.
		/// </summary>
		public void InitData()
		{
			DbConnection connection = DbControllerFactory.GetDbController().CreateConnection();
			DbDataAdapter[] adapters = { hostAdapter, queueAdapter, driverAdapter, excludedHostAdapter };
			DataTable[] tables = { hostTable, queueTable, driverTable, excludedHostTable };
			try
			{
				connection.Open();
				// adapters[i] and tables[i] must stay paired. Every fill shares the one connection
				// opened above.
				for (int i = 0; i < adapters.Length; i++)
				{
					adapters[i].SelectCommand.Connection = connection;
					adapters[i].Fill(tables[i]);
				}
				// Marks every loaded row Unchanged, so only edits made after loading reach a later
				// Update.
				hostDataSet.AcceptChanges();
			}
			finally
			{
				// The connection is detached in finally even when a fill throws, so each later use
				// of an adapter must attach its own connection.
				foreach (DbDataAdapter adapter in adapters)
				{
					adapter.SelectCommand.Connection = null;
				}
				connection.Close();
			}
		}

		/// <summary>
		/// Fills the joined table with every queue (with its driver's version) of the hosts that
		/// match the advanced search criteria; a host without queues gives one row of its own.
		/// </summary>
		public void GetHostsBySearchCriteria(DataTable joinedAllTable, string searchCriteria)
		{
			WhereConditionCreater creater = new WhereConditionCreater(searchCriteria);
			string condition = creater.GetWhereCondition();
			string sql =
				"SELECT q.QUEUE_NAME, q.SHARE_NAME, q.DRIVER_NAME, d.DRIVER_VERSION, h.HOST_NAME, h.OS_INFO, h.BIT_TYPE, " +
				"h.IP_ADDRESS, h.IP_ADDRESS_FOR_SORT, h.MAC_ADDRESS, h.STATUS, h.MEMORY " +
				"FROM HOST_HOST_INFO h " +
				"LEFT JOIN HOST_QUEUE_INFO q ON q.HOST_NAME = h.HOST_NAME " +
				"LEFT JOIN HOST_DRIVER_INFO d ON d.DRIVER_NAME = q.DRIVER_NAME AND d.HOST_NAME = q.HOST_NAME";
			// An empty condition selects every host. Otherwise the criteria pick hosts in a
			// subquery, so a matching host brings all of its queues, not only those that match the
			// criteria.
			if (condition.Length > 0)
			{
				sql += " WHERE h.HOST_NAME IN (SELECT host_host_info.HOST_NAME FROM HOST_HOST_INFO host_host_info WHERE " + condition + ")";
			}

			DbConnection connection = DbControllerFactory.GetDbController().CreateConnection();
			DbDataAdapter adapter = DbControllerFactory.GetDbController().CreateDataApdaper();
			adapter.SelectCommand = DbControllerFactory.GetDbController().CreateCommand();
			adapter.SelectCommand.CommandText = sql;
			adapter.SelectCommand.Connection = connection;
			// Each value binds, in order, to a positional placeholder in the condition, so the
			// order of creater.Values must match the order of the placeholders.
			foreach (string value in creater.Values)
			{
				DbParameter parameter = DbControllerFactory.GetDbController().CreateParameter();
				parameter.DbType = DbType.String;
				parameter.Value = value;
				adapter.SelectCommand.Parameters.Add(parameter);
			}
			try
			{
				connection.Open();
				// Fill adds to whatever joinedAllTable already holds, because the table is not
				// cleared here.
				adapter.Fill(joinedAllTable);
			}
			finally
			{
				connection.Close();
			}
		}

		public void WriteXml(string xmlName)
		{
			hostDataSet.WriteXml(xmlName, XmlWriteMode.WriteSchema);
		}

		public void ReadXml(string xmlName)
		{
			hostDataSet.ReadXml(xmlName);
		}

		private DataTable CreateTable(string tableName, string[] keys, params string[] columns)
		{
			DataTable table = new DataTable(tableName);
			foreach (string column in columns)
			{
				// Only MEMORY, PLUGIN and CATEGORY become int columns, and every other column,
				// STATUS and BIT_TYPE included, is a string. AddParameters picks each parameter's
				// DbType from this same column type.
				bool isInt = column == "MEMORY" || column == "PLUGIN" || column == "CATEGORY";
				table.Columns.Add(column, isInt ? typeof(int) : typeof(string));
			}
			DataColumn[] primaryKey = new DataColumn[keys.Length];
			for (int i = 0; i < keys.Length; i++)
			{
				primaryKey[i] = table.Columns[keys[i]];
			}
			table.PrimaryKey = primaryKey;
			hostDataSet.Tables.Add(table);
			return table;
		}

		/// <summary>
		/// An adapter with SELECT, INSERT, UPDATE and DELETE on the table; rows are found by the
		/// original values of the primary key.
		/// </summary>
		private DbDataAdapter CreateAdapter(DataTable table)
		{
			IDbController controller = DbControllerFactory.GetDbController();
			DbDataAdapter adapter = controller.CreateDataApdaper();
			adapter.AcceptChangesDuringUpdate = false;

			string[] columns = new string[table.Columns.Count];
			string[] marks = new string[table.Columns.Count];
			string[] sets = new string[table.Columns.Count];
			// For a table T with columns A, B and key A, this gives "INSERT INTO T (A, B) VALUES
			// (?, ?)", "UPDATE T SET A = ?, B = ? WHERE A = ?" and "DELETE FROM T WHERE A = ?".
			for (int i = 0; i < columns.Length; i++)
			{
				columns[i] = table.Columns[i].ColumnName;
				marks[i] = "?";
				sets[i] = columns[i] + " = ?";
			}
			string[] keys = new string[table.PrimaryKey.Length];
			for (int i = 0; i < keys.Length; i++)
			{
				keys[i] = table.PrimaryKey[i].ColumnName + " = ?";
			}
			string where = " WHERE " + string.Join(" AND ", keys);

			adapter.SelectCommand = controller.CreateCommand();
			adapter.SelectCommand.CommandText = "SELECT " + string.Join(", ", columns) + " FROM " + table.TableName;

			adapter.InsertCommand = controller.CreateCommand();
			adapter.InsertCommand.CommandText = "INSERT INTO " + table.TableName + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", marks) + ")";
			// The parameters are positional, so they are added in column order to line up with the
			// "?" marks.
			AddParameters(adapter.InsertCommand, table.Columns, DataRowVersion.Current);

			adapter.UpdateCommand = controller.CreateCommand();
			adapter.UpdateCommand.CommandText = "UPDATE " + table.TableName + " SET " + string.Join(", ", sets) + where;
			// The current values for the SET list are added first and the original key values for
			// the WHERE last, matching the order of the marks in the UPDATE text.
			AddParameters(adapter.UpdateCommand, table.Columns, DataRowVersion.Current);
			AddParameters(adapter.UpdateCommand, table.PrimaryKey, DataRowVersion.Original);

			adapter.DeleteCommand = controller.CreateCommand();
			adapter.DeleteCommand.CommandText = "DELETE FROM " + table.TableName + where;
			AddParameters(adapter.DeleteCommand, table.PrimaryKey, DataRowVersion.Original);
			return adapter;
		}

		private void AddParameters(DbCommand command, System.Collections.IEnumerable columns, DataRowVersion version)
		{
			foreach (DataColumn column in columns)
			{
				DbParameter parameter = DbControllerFactory.GetDbController().CreateParameter();
				// int columns get Int32 and every other column gets String, which covers the two
				// types CreateTable uses.
				parameter.DbType = column.DataType == typeof(int) ? DbType.Int32 : DbType.String;
				parameter.SourceColumn = column.ColumnName;
				parameter.SourceVersion = version;
				command.Parameters.Add(parameter);
			}
		}
	}
}
