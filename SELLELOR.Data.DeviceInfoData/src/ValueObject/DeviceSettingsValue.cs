/*
 * Holds the settings of one device as get/set properties over private fields, along with the enums
 * and the struct used for its support type, communication method and login data. DeviceInfoData
 * fills instances while reading its XML file and writes each property back as element text, with
 * enum values stored by their member names.
 */
namespace SELLELOR.Data.DeviceInfoData.ValueObject
{
    public class DeviceSettingsValue
    {
        internal static log4net.ILog logger = log4net.LogManager.GetLogger("SELLELOR.log");
        /// <summary>
        /// AuthenticationTypeEnum
        /// </summary>
        public enum AUTHENTICATION_TYPE
        {
            /// <summary>
            /// Only Local, Network and Off have fixed values and are recognized when read back from
            /// the data file. The later members take 3, 4 and 5 implicitly, and if they are written
            /// to the file they are not recognized on read.
            /// </summary>
            Local = 0,
            Network = 1,
            Off = 2,
            AUTHENTICATION_BASIC,
            AUTHENTICATION_GSSAPI,
            AUTHENTICATION_DEVICE,
        }
        /// <summary>
        /// CommunicationMethodEnum
        /// </summary>
        public enum COMMUNICATION_METHOD
        {
            None = 0,
            Http = 1,
            Https = 2
        }
        /// <summary>
        /// structure of communication information.
        /// </summary>
        public struct CommunicationSettings
        {
            /// <summary>
            /// Because CommunicationData returns a copy of this struct, setting a field through the
            /// property does not compile. Build a CommunicationSettings value and assign it whole.
            /// </summary>
            public string strUserName;
            public string strPassword;
            public DeviceSettingsValue.AUTHENTICATION_TYPE authtype;
        }
        /// <summary>
        /// supportType.
        /// </summary>
        public enum SUPPORT_TYPE
        {
            /// <summary>
            /// None is 0, so a new instance starts with SupportType None. HP through FAMILY_DA take
            /// 1 to 5.
            /// </summary>
            None = 0,
            HP,
            HPNotInstall,
            SE,
            FMAX,
            FAMILY_DA
        }
        //private fields
        private string sIPAddress;
        private string sHostName;
        private string sModelName;
        private string sMacAddress;
        private string sSerialNumber;
        private SUPPORT_TYPE support_Type;
        private string sBaseModelName;
        private COMMUNICATION_METHOD communication_Method;

        //public properties
        /// <summary>
        /// IPAddress of device.
        /// </summary>
        public string IPAddress
        {
            get { return sIPAddress; }
            set { sIPAddress = value; }
        }
        /// <summary>
        /// Host name of device.
        /// </summary>
        public string HostName
        {
            get { return sHostName; }
            set { sHostName = value; }
        }
        /// <summary>
        /// ModelName of device.
        /// </summary>
        public string ModelName
        {
            get { return sModelName; }
            set { sModelName = value; }
        }
        /// <summary>
        /// MacAddress of device.
        /// </summary>
        public string MacAddress
        {
            get { return sMacAddress; }
            set { sMacAddress = value; }
        }
        /// <summary>
        /// SerialNumber of device.
        /// </summary>
        public string SerialNumber
        {
            get { return sSerialNumber; }
            set { sSerialNumber = value; }
        }
        /// <summary>
        /// Communication authentication information.
        /// </summary>
        private CommunicationSettings communicationSettings;
        /// <summary>
        /// A new record holds a zero-valued struct: null username and password, and authtype Local.
        /// </summary>
        public CommunicationSettings CommunicationData
        {
            get { return communicationSettings; }
            set { communicationSettings = value; }
        }
        /// <summary>
        /// supportType.
        /// </summary>
        public SUPPORT_TYPE SupportType
        {
            get { return support_Type; }
            set { support_Type = value; }
        }
        /// <summary>
        /// sBaseModelName.
        /// </summary>
        public string BaseModelName
        {
            get { return sBaseModelName; }
            set { sBaseModelName = value; }
        }
        /// <summary>
        /// communicationmethod of device.
        /// </summary>
        public COMMUNICATION_METHOD CommunicationMethod
        {
            get { return communication_Method; }
            set { communication_Method = value; }
        }
    }
}
