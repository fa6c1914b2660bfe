using System;
using System.Collections.Generic;
using System.Data;

namespace Fenvevo.Host.Data.HostInfoData
{
	/// <summary>
	/// Builds flat tables from a table of the data set and the parent rows its relations lead to.
	/// A field list names columns of the source table ("DRIVER_NAME") or, through a relation of the
	/// data set, columns of the parent table ("HostQueue.OS_INFO"); the new column keeps the column's name.
	/// </summary>
	public class DataSetHelper
	{
		private DataSet dataSet;

		public DataSetHelper(ref DataSet dataSet)
		{
			this.dataSet = dataSet;
		}

		/// <summary>
		/// An empty table with one column per field of the list, typed like its source column.
		/// </summary>
		public DataTable CreateJoinTable(string tableName, DataTable sourceTable, string fieldList)
		{
			DataTable table = new DataTable(tableName);
			foreach (KeyValuePair<DataRelation, DataColumn> field in ParseFields(sourceTable, fieldList))
			{
				table.Columns.Add(field.Value.ColumnName, field.Value.DataType);
			}
			return table;
		}

		/// <summary>
		/// Adds one row to the destination for every source row that passes the filter, in the given
		/// order; a field of a parent table is empty when the row has no parent row.
		/// </summary>
		public void InsertJoinInto(DataTable destTable, DataTable sourceTable, string fieldList, string rowFilter, string sort)
		{
			List<KeyValuePair<DataRelation, DataColumn>> fields = ParseFields(sourceTable, fieldList);
			foreach (DataRow sourceRow in sourceTable.Select(rowFilter, sort))
			{
				DataRow row = destTable.NewRow();
				foreach (KeyValuePair<DataRelation, DataColumn> field in fields)
				{
					if (field.Key == null)
					{
						row[field.Value.ColumnName] = sourceRow[field.Value];
					}
					else
					{
						DataRow parentRow = sourceRow.GetParentRow(field.Key);
						row[field.Value.ColumnName] = parentRow == null ? DBNull.Value : parentRow[field.Value];
					}
				}
				destTable.Rows.Add(row);
			}
		}

		private List<KeyValuePair<DataRelation, DataColumn>> ParseFields(DataTable sourceTable, string fieldList)
		{
			List<KeyValuePair<DataRelation, DataColumn>> fields = new List<KeyValuePair<DataRelation, DataColumn>>();
			foreach (string item in fieldList.Split(','))
			{
				string field = item.Trim();
				int dot = field.IndexOf('.');
				if (dot < 0)
				{
					fields.Add(new KeyValuePair<DataRelation, DataColumn>(null, sourceTable.Columns[field]));
				}
				else
				{
					DataRelation relation = dataSet.Relations[field.Substring(0, dot)];
					fields.Add(new KeyValuePair<DataRelation, DataColumn>(relation, relation.ParentTable.Columns[field.Substring(dot + 1)]));
				}
			}
			return fields;
		}
	}
}
