namespace Fenvevo.Host.Data.HostInfoData
{
	/// <summary>
	/// One printer driver installed on a host: a row of HOST_DRIVER_INFO.
	/// </summary>
	public class DriverValue
	{
		private string hostName;
		private string driverName;
		private string driverVersion;
		private int category;

		public string HostName
		{
			set{hostName = value;}
			get{return hostName;}
		}

		public string DriverName
		{
			set{driverName = value;}
			get{return driverName;}
		}

		public string DriverVersion
		{
			set{driverVersion = value;}
			get{return driverVersion;}
		}

		public int Category
		{
			set{category = value;}
			get{return category;}
		}
	}
}
