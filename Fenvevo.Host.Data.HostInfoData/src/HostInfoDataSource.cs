/*
 * Loads host, queue and driver data through HostInfoDataSet and builds flat tables for display
 * from them. The constructor turns colons in MAC addresses into hyphens and links the three tables
 * by host name, and by driver plus host. It then builds the joined queue, driver and search tables
 * through DataSetHelper and copies the host table. The Refresh methods later clear one joined
 * table and refill it while holding a lock on that table object. A host search fills a queue-level
 * scratch table and reduces it to one row per host.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace Fenvevo.Host.Data.HostInfoData
{

	public class HostInfoDataSource
	{
		private HostInfoDataSet hostDataSet;
		private DataSetHelper helper;

		private DataTable joinedHostTable;
		private DataTable joinedQueueTable;
		private DataTable joinedDriverTable;
		private DataTable joinedAllTable;

		public HostInfoDataSource(HostInfoDataSet hostDataSet)
		{
			this.hostDataSet = hostDataSet;
			hostDataSet.InitCommands();
			hostDataSet.InitData();
			
			// Runs before the host table is copied, so the copy and any later host refresh both
			// see hyphen-separated addresses.
			foreach (DataRow dr in hostDataSet.HostTable.Rows)
			{
				string macAddress = dr["MAC_ADDRESS"].ToString();
				if (macAddress.Contains(":"))
				{
					dr["MAC_ADDRESS"] = macAddress.Replace(":", "-");
				}
			}

			DataSet dataSet = hostDataSet.HostDataSet;
			helper = new DataSetHelper(ref dataSet);

			// The relation names are used as prefixes in the column lists below, such as
			// HostQueue.OS_INFO, so they must be added first. Adding the same name twice to one
			// DataSet throws, so only one instance can be built over a given HostInfoDataSet.
			hostDataSet.HostDataSet.Relations.Add("HostQueue",
				hostDataSet.HostTable.Columns["HOST_NAME"], hostDataSet.QueueTable.Columns["HOST_NAME"]);
			hostDataSet.HostDataSet.Relations.Add("HostDriver",
				hostDataSet.HostTable.Columns["HOST_NAME"], hostDataSet.DriverTable.Columns["HOST_NAME"]);
			// The key has two parts, so a queue only matches a driver with the same name on its
			// own host.
			hostDataSet.HostDataSet.Relations.Add("DriverQueue", 
				new DataColumn[] { hostDataSet.DriverTable.Columns["DRIVER_NAME"], hostDataSet.DriverTable.Columns["HOST_NAME"] },
				new DataColumn[] { hostDataSet.QueueTable.Columns["DRIVER_NAME"], hostDataSet.QueueTable.Columns["HOST_NAME"] } );

			// These calls build empty tables from the column lists, and the Refresh methods below
			// fill them.
			joinedQueueTable = helper.CreateJoinTable("JOINED_QUEUE", hostDataSet.QueueTable,
				"QUEUE_NAME, SHARE_NAME, DRIVER_NAME, HOST_NAME, HostQueue.OS_INFO, HostQueue.BIT_TYPE");
			
			joinedDriverTable = helper.CreateJoinTable("JOINED_DRIVER", hostDataSet.DriverTable,
				"DRIVER_NAME, DRIVER_VERSION, HOST_NAME, HostDriver.OS_INFO, HostDriver.BIT_TYPE");

			joinedAllTable = helper.CreateJoinTable("JOINED_ALL", hostDataSet.QueueTable,
				"QUEUE_NAME, SHARE_NAME, DRIVER_NAME, DriverQueue.DRIVER_VERSION, HOST_NAME, " +
				"HostQueue.OS_INFO, HostQueue.BIT_TYPE, HostQueue.IP_ADDRESS, HostQueue.IP_ADDRESS_FOR_SORT, " +
				"HostQueue.MAC_ADDRESS, HostQueue.STATUS, HostQueue.MEMORY");

			// Copy takes the schema and the current rows, so this table no longer tracks HostTable
			// and has to be refilled through RefreshHostData.
			joinedHostTable = hostDataSet.HostTable.Copy();

			RefreshDriverData();

			RefreshQueueData();
		}

		public DataView GetExcludedHostViewData()
		{
			return hostDataSet.ExcludedHostTable.DefaultView;
		}

		public DataTable GetHostViewData()
		{
			return joinedHostTable;
		}
		public DataTable GetQueueViewData()
		{
			return joinedQueueTable;
		}

		public DataTable GetDriverViewData()
		{
			return joinedDriverTable;
		}

		public void Refresh()
		{
			
		}

		public void RefreshHostData(string searchCriteria)
		{
			lock (joinedHostTable)
			{
				joinedHostTable.Rows.Clear();

				// A null or empty criteria string imports every host row without using the search
				// table.
				if(searchCriteria == null || searchCriteria.Length < 1)
				{
					foreach(DataRow dr in hostDataSet.HostTable.Rows)
					{
						this.joinedHostTable.ImportRow(dr);
					}
				}
				else
				{
					List<string> list = new List<string>();

					// The search table is scratch space with one row per queue, so a host can
					// appear many times. For example, three matching rows for host A and one for B
					// give two host rows. The list keeps only the first row seen for each
					// HOST_NAME.
					joinedAllTable.Rows.Clear();
					list.Clear();
					hostDataSet.GetHostsBySearchCriteria(joinedAllTable, searchCriteria);

					foreach (DataRow dr in joinedAllTable.Rows)
					{
						string hostName = dr["HOST_NAME"].ToString();

						if (!list.Contains(hostName))
						{
							DataRow newDr = joinedHostTable.NewRow();

							newDr["HOST_NAME"] = dr["HOST_NAME"];
							newDr["IP_ADDRESS"] = dr["IP_ADDRESS"];
							newDr["IP_ADDRESS_FOR_SORT"] = dr["IP_ADDRESS_FOR_SORT"];
							newDr["MAC_ADDRESS"] = dr["MAC_ADDRESS"];
							newDr["OS_INFO"] = dr["OS_INFO"];
							newDr["BIT_TYPE"] = dr["BIT_TYPE"];
							newDr["MEMORY"] = dr["MEMORY"];
							newDr["STATUS"] = dr["STATUS"];

							joinedHostTable.Rows.Add(newDr);
							list.Add(hostName);
						}
					}
				}
			}
		}

		public void RefreshDriverData()
		{
			lock (joinedDriverTable)
			{
				joinedDriverTable.Rows.Clear();

				// The empty filter and sort strings copy every driver row into the joined table.
				helper.InsertJoinInto(joinedDriverTable, hostDataSet.DriverTable,
					"DRIVER_NAME, DRIVER_VERSION, HOST_NAME, HostDriver.OS_INFO, HostDriver.BIT_TYPE", "", "");
			}
		}

		public void RefreshQueueData()
		{
			lock (joinedQueueTable)
			{
				joinedQueueTable.Rows.Clear();

				helper.InsertJoinInto(joinedQueueTable, hostDataSet.QueueTable,
					"QUEUE_NAME, SHARE_NAME, DRIVER_NAME, HOST_NAME, HostQueue.OS_INFO, HostQueue.BIT_TYPE", "", "");
			}
		}

		public void WriteXml(String xmlName)
		{
			hostDataSet.WriteXml(xmlName);
		}

		public void ReadXml(String xmlName)
		{
			// The joined tables keep their old rows until a Refresh method is called after this.
			hostDataSet.ReadXml(xmlName);
		}
	}
}
