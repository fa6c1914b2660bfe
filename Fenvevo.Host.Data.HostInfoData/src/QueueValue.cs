/*
 * Holds the settings of one print queue. Three plugin options are packed as bits in one int, and
 * each bool property sets, clears or tests its own bit. The raw int and the id are not serialized,
 * so XML carries the plugins only through the three bool properties.
 */
using System.Xml.Serialization;

namespace Fenvevo.Host.Data.HostInfoData
{
	/// <summary>
	/// Summary description for QueueValue.
	/// </summary>
	public class QueueValue
	{
		//Plugin Constants
		public const int PLUGIN_OUTPUT_PDF		= 0x0001;
		public const int PLUGIN_SECURITY_PACK	= 0x0002;
		public const int PLUGIN_COLOR_OPTIMIZER	= 0x0004;
		/// <summary>
		/// This is the union of the three bits (1|2|4).
		/// </summary>
		public const int PLUGIN_ALL				= 0x0007;

		private string queueId;
		private string queueName;
		private string driverName;
		private string hostName;
		private string shareName;
		private string portName;
		private string comments;
		private bool isDefault;
		private int plugin;

		[XmlIgnore]
		public string QueueId
		{
			set{queueId = value;}
			get{return queueId;}
		}

		public string QueueName
		{
			set{queueName = value;}
			get{return queueName;}
		}

		public string DriverName
		{
			set{driverName = value;}
			get{return driverName;}
		}

		public string HostName
		{
			set{hostName = value;}
			get{return hostName;}
		}

		public string ShareName
		{
			set{shareName = value;}
			get{return shareName;}
		}

		public string PortName
		{
			set{portName = value;}
			get{return portName;}
		}

		public string Comments
		{
			set{comments = value;}
			get{return comments;}
		}

		[XmlIgnore]
		public bool Default
		{
			set{isDefault = value;}
			get{return isDefault;}
		}

		public bool OutputPdf
		{
			set
			{
				if (value)
					plugin |= PLUGIN_OUTPUT_PDF;
				else
					plugin &= (PLUGIN_ALL - PLUGIN_OUTPUT_PDF);
			}
			// The test is true whenever the bit is set, whatever the other bits are.
			get{ return (plugin & PLUGIN_OUTPUT_PDF) > 0; }
		}

		public bool SecurityPack
		{
			set
			{
				if (value)
					plugin |= PLUGIN_SECURITY_PACK;
				else
					plugin &= (PLUGIN_ALL -PLUGIN_SECURITY_PACK);
			}
			get{ return (plugin & PLUGIN_SECURITY_PACK) > 0; }
		}

		public bool ColorOptimizer
		{
			set
			{
				if (value)
					plugin |= PLUGIN_COLOR_OPTIMIZER;
				else
					plugin &= (PLUGIN_ALL - PLUGIN_COLOR_OPTIMIZER);
			}
			get{ return (plugin & PLUGIN_COLOR_OPTIMIZER) > 0; }
		}

		[XmlIgnore]
		public int Plugin
		{
			// Setting this replaces all three flags at once. For example, 5 turns on OutputPdf and
			// ColorOptimizer.
			set{plugin = value;}
			get{return plugin;}
		}
	}
}
