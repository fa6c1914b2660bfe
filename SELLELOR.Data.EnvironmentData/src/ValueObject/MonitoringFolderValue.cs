using System.Collections.Generic;

namespace SELLELOR.Data.EnvironmentData.ValueObject
{
    /// <summary>
    /// This class store monitoring setting.
    /// </summary>
    public class MonitoringFolderValue
    {
        /// <summary>
        /// The default value of the interval
        /// </summary>
        public const int INTEVAL_DEFAULT = 60;

        /// <summary>
        /// Folder ID
        /// </summary>
        public int FolderID
        {
            get { return iFolderID; }
            set { iFolderID = value; }
        }

        /// <summary>
        /// Folder path of monitored folder
        /// </summary>
        public string FolderPath
        {
            get { return sFolderPath; }
            set { sFolderPath = value; }
        }

        /// <summary>
        /// Folder share name of monitored folder
        /// </summary>
        public string ShareName
        {
            get { return sShareName; }
            set { sShareName = value; }
        }

        /// <summary>
        /// Interval value of monitoring (Unit : sec)
        /// </summary>
        public int IntervalValue
        {
            get { return iInterval; }
            set { iInterval = value; }
        }

        /// <summary>
        /// Filter
        /// </summary>
        public FilterParam FilterInfo
        {
            get { return filterparam; }
            set { filterparam = value; }
        }

        /// <summary>
        /// User name
        /// </summary>
        public List<UserNameParam> UserName
        {
            get { return sUserNameList; }
            set { sUserNameList = value; }
        }
        
        /// <summary>
        /// Whether will hiden the monitoring folder or not 
        /// </summary>
        public bool HidenFolder
        {
            get { return bHiddenFolder; }
            set { bHiddenFolder = value; }
        }

        /// <summary>
        /// Whether will display pop up message or not.
        /// </summary>
        public bool DisplayPopup
        {
            get { return bDisplayPopup; }
            set { bDisplayPopup = value; }
        }

        /// <summary>
        /// This struct store filter information 
        /// </summary>
        public struct FilterParam
        {
            /// <summary>
            /// Filter type
            /// </summary>
            public FilterType filterType;
            /// <summary>
            /// Filter list
            /// </summary>
            public List<string> sFilterList;
        }

        /// <summary>
        /// Filter type
        /// </summary>
        public enum FilterType
        {
            /// <summary>
            /// Permit type
            /// </summary>
            Permit = 0,
            /// <summary>
            /// Individual setting type
            /// </summary>
            IndividualSetting
        }

        /// <summary>
        /// This struct store user information
        /// </summary>
        public struct UserNameParam
        {
            /// <summary>
            /// User name
            /// </summary>
            public string sUserName;
            /// <summary>
            /// Domain name
            /// </summary>
            public string sDomainName;
        }

        private int iFolderID;
        private string sFolderPath;
        private string sShareName;
        /// <summary>
        /// Starts at 60 seconds so a folder read without an interval still polls at the default.
        /// </summary>
        private int iInterval = INTEVAL_DEFAULT;
        /// <summary>
        /// A struct, so FilterInfo returns a copy; changing sFilterList on it still changes the
        /// shared list, but setting filterType does not stick.
        /// </summary>
        private FilterParam filterparam;
        /// <summary>
        /// Null until assigned; callers must check before enumerating.
        /// </summary>
        private List<UserNameParam> sUserNameList;
        private bool bHiddenFolder;
        private bool bDisplayPopup;
    }
}
