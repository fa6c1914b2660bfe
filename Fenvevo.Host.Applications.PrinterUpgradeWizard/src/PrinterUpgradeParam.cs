/*
 * Holds the wizard state that the steps share, as plain data holders with no logic.
 * PrinterUpgradeParam keeps the HostProperties list that the confirm step walks. Each
 * HostProperties carries a host name, the Bit_Type flag and two driver lists, and the confirm step
 * reads only PrinterDriverParam entries from them. The lists start empty, so readers can loop over
 * them without null checks unless a setter assigns null.
 */
using System.Collections.Generic;

using System.Security.Permissions;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard
{
	/// <summary>
	/// Wizard state shared by the steps. SourceType picks which parent form type the confirm step
	/// casts to.
	/// </summary>
	class PrinterUpgradeParam
    {
        /// <summary>
        /// The confirm step acts only on DeviceView and HostView. For any other value its check
        /// ends without posting a result to a parent form.
        /// </summary>
        SourceType sourcetype;
        /// <summary>
        /// Reads and writes the public field hostPropertyList, so both names refer to the same
        /// list.
        /// </summary>
        public List<HostProperties> HostPropertyList
        {
            get { return hostPropertyList; }
            // This replaces the list rather than copying into it. A step that kept the old
            // reference does not see later changes.
            set { hostPropertyList = value; }
        }

        public SourceType SourceType
        {
            get { return sourcetype; }
            set { sourcetype = value; }
        }

	    public bool NotSupported_Driver
	    {
	    	get { return not_supporteddrivers; }
	    	set { not_supporteddrivers = value; }
	    }

        /// <summary>
        /// Starts empty and stays separate from HostPropertyList.
        /// </summary>
        private List<HostProperties> availablehostlist = new List<HostProperties>();

        public List<HostProperties> AvailableHosts
        {
            get { return availablehostlist; }
            set { availablehostlist = value; }
        }

        bool not_supporteddrivers;

        /// <summary>
        /// With this list left empty, the confirm step's host loop runs zero times and it posts
        /// AllowProceed true.
        /// </summary>
        public List<HostProperties> hostPropertyList = new List<HostProperties>();

        public PrinterUpgradeParam()
        { }
    }

    /// <summary>
    /// Stores its bit type as a string, unlike the bool Bit_Type on HostProperties. The confirm
    /// step reads none of its members.
    /// </summary>
    public class AddtionalDriverParam
    {
        string addldrivername;
        string addl_bit_type;
        string addldriver_version;
		string inf_filepath;
        bool driverSupported;

        public string AddlDriverName
        {
            get { return addldrivername; }
            set { addldrivername = value; }
        }

        public string Addl_Bit_Type
        {
            get { return addl_bit_type; }
            set { addl_bit_type = value; }
        }

        public string AddlDriver_Version
        {
            get { return addldriver_version; }
            set { addldriver_version = value; }
        }

        public bool IsDriverSupported
        {
            get { return driverSupported; }
            set { driverSupported = value; }
        }

        public string Inf_Filepath
        {
            get { return inf_filepath; }
            set { inf_filepath = value; }
        }
    }

    /// <summary>
    /// One selected driver on a host. The confirm step reads DriverName, Inf_Filepath and
    /// Inf_Filepath64.
    /// </summary>
    public class PrinterDriverParam
    {
        bool is32bitpresent;
        bool is64bitpresent;
        string drivername;
        string driver_bit_type;
        string driver_version;
        string INF_driver_version32bit;
        string INF_driver_version64bit;
        string new_inf_driver_version64bit;
        string new_inf_driver_version32bit;
        /// <summary>
        /// Read by the confirm step only when the host's Bit_Type is true. If it is null then,
        /// FileInfo throws and the check ends through PostCheckFailed with AllowProceed false.
        /// </summary>
        string inf_filepath;
        /// <summary>
        /// Read by the confirm step only when the host's Bit_Type is false, with the same null rule
        /// as inf_filepath. For each host, only the path that Bit_Type picks is checked, so the
        /// other may stay unset.
        /// </summary>
        string inf_filepath_64bit;
        bool driverSupported;

        Host.HostController.HostController.EDriverCategory drivercategory;

        /// <summary>
        /// Starts empty, so it is null only if set to null.
        /// </summary>
        private List<string> queuelist = new List<string>();

        public Host.HostController.HostController.EDriverCategory DriverCategory
        {
            get { return drivercategory; }
            set { drivercategory = value; }
        }

	    /// <summary>
	    /// The setter accepts null, which replaces the initial empty list.
	    /// </summary>
	    public List<string> QueueList
        {
            get { return queuelist; }
            set { queuelist = value; }
        }

        /// <summary>
        /// Compared with each printer's DriverName using string ==, which is ordinal and
        /// case-sensitive. For example, "Driver A" does not match "driver a", so that host fails
        /// the check.
        /// </summary>
        public string DriverName
        {
            get { return drivername; }
            set { drivername = value; }
        }

        public string Driver_Bit_Type
        {
            get { return driver_bit_type; }
            set { driver_bit_type = value; }
        }

        public string Driver_Version
        {
            get { return driver_version; }
            set { driver_version = value; }
        }

        public string INF_Driver_Version32bit
        {
            get { return INF_driver_version32bit; }
            set { INF_driver_version32bit = value; }
        }

        public string INF_Driver_Version64bit
        {
            get { return INF_driver_version64bit; }
            set { INF_driver_version64bit = value; }
        }

        public string New_INF_Driver_Version_32
        {
            get { return new_inf_driver_version32bit; }
            set { new_inf_driver_version32bit = value; }
        }

        public string New_INF_Driver_Version_64
        {
            get { return new_inf_driver_version64bit; }
            set { new_inf_driver_version64bit = value; }
        }

        public string Inf_Filepath
        {
            get { return inf_filepath; }
            set { inf_filepath = value; }
        }

        public string Inf_Filepath64
        {
            get { return inf_filepath_64bit; }
            set { inf_filepath_64bit = value; }
        }

        public bool Is32BitDriverPresent
        {
            get { return is32bitpresent; }
            set { is32bitpresent = value; }
        }

        public bool IsDriverSupported
        {
            get { return driverSupported; }
            set { driverSupported = value; }
        }

        public bool Is64BitDriverPresent
        {
            get { return is64bitpresent; }
            set { is64bitpresent = value; }
        }
    }

    public class HostProperties
    {
		/// <summary>
		/// Passed to IsRPCsupported, PrinterList and IsDriverInstalled, and shown after the
		/// hostname label in the confirm text.
		/// </summary>
		string hostname;
		bool bit_type;

		List<AddtionalDriverParam> additionaldriverparam = new List<AddtionalDriverParam>();

        /// <summary>
        /// When this list is empty, the host passes the check after only the remote-access call and
        /// the printer listing. No driver or file lookups are made for it.
        /// </summary>
        List<PrinterDriverParam> printerdriverparam = new List<PrinterDriverParam>();

        /// <summary>
        /// Both driver lists start empty.
        /// </summary>
        public HostProperties(string hostname)
        {
            this.HostName = hostname;
        }

        public string HostName
        {
            get { return hostname; }
            set { hostname = value; }
        }

        /// <summary>
        /// Defaults to false. The confirm step then uses Inf_Filepath64 and passes false to
        /// IsDriverInstalled.
        /// </summary>
        public bool Bit_Type
        {
            get { return bit_type; }
            set { bit_type = value; }
        }

        public List<AddtionalDriverParam> AddlDriverParam
        {
        	get { return additionaldriverparam; }
        	set { additionaldriverparam = value; }
        }

        /// <summary>
        /// Assigning a new list here replaces the one the confirm step loops over. A null value
        /// makes its Count access throw, which ends the check through PostCheckFailed.
        /// </summary>
        public List<PrinterDriverParam> Printer_DriverParam
        {
            get { return printerdriverparam; }
            set { printerdriverparam = value; }
        }
    }
}
