/*
 * Holds string constants that name table columns. Each value is spelled exactly like its
 * identifier, so code can refer to a column without repeating the literal.
 */
namespace Fenvevo.Host.Applications.HostInfo.Model
{
    /// <summary>
    /// Column names of the host, driver and queue view tables (the workspace tables' columns).
    /// </summary>
    public static class DataField
    {
        /// <summary>
        /// Changing a value here changes the column that every user of the constant looks up, so
        /// the values must stay in step with the tables.
        /// </summary>
        public const string HOST_NAME = "HOST_NAME";
        public const string IP_ADDRESS = "IP_ADDRESS";
        public const string IP_ADDRESS_FOR_SORT = "IP_ADDRESS_FOR_SORT";
        public const string OS_INFO = "OS_INFO";
        public const string BIT_TYPE = "BIT_TYPE";
        public const string MAC_ADDRESS = "MAC_ADDRESS";
        public const string STATUS = "STATUS";
        public const string MEMORY = "MEMORY";
        public const string DRIVER_NAME = "DRIVER_NAME";
        public const string DRIVER_VERSION = "DRIVER_VERSION";
        public const string QUEUE_NAME = "QUEUE_NAME";
        public const string SHARE_NAME = "SHARE_NAME";
    }
}
