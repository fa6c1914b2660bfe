/*
 * Holds the details of one host in plain properties. XML serialization skips the sort-form IP
 * address and the derived connection flag.
 */
using System;
using System.Xml.Serialization;

namespace Fenvevo.Host.Data.HostInfoData
{

	/// <summary>
	/// Summary description for HostValue.
	/// </summary>
	public class HostValue
	{
		private string hostName = String.Empty;
		private string ipAddress = String.Empty;
		private string ipAddressForSort = String.Empty;
		private string osInfo = String.Empty;
		private string bitType = String.Empty;
		private string macAddress = String.Empty;
		private string status = String.Empty;
		/// <summary>
		/// Left unset, this is 0.
		/// </summary>
		private int memory; 

		public string HostName
		{
			set{hostName = value;}
			get{return hostName;}
		}

		public string IpAddress
		{
			set{ipAddress = value;}
			get{return ipAddress;}
		}

		[XmlIgnore]
		public string IpAddressForSort
		{
			set{ipAddressForSort = value;}
			get{return ipAddressForSort;}
		}

		public string OsInfo
		{
			set{osInfo = value;}
			get{return osInfo;}
		}

		public string BitType
		{
			set{bitType = value;}
			get{return bitType;}
		}

		public string MacAddress
		{
			set{macAddress = value;}
			get{return macAddress;}
		}

		public string Status
		{
			set{status = value;}
			get{return status;}
		}

		public int Memory
		{
			set{memory = value;}
			get{return memory;}
		}

		[XmlIgnore]
		public bool IsConnected
		{
			get
			{
				// The match is exact and case-sensitive, so the starting empty status gives false.
				// A null status set through the property makes this throw.
				return status.Equals("Connected");
			}
		}
	}
}
