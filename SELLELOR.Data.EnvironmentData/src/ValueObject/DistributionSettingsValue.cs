/*
 * Holds one distribution setting as plain mutable state: an ID and display name, three flags, and
 * lists of input and output conditions built from the nested structs. The constructor starts both
 * lists empty, so items can be added without creating the lists first.
 */
using System;
using System.Collections.Generic;

namespace SELLELOR.Data.EnvironmentData.ValueObject
{
    public class DistributionSettingsValue
    {
        private int iDistributionID;
        private string sDisplayName;
        private bool bAttachInfoFile;
        private List<InputCondition> inputConditionList;
        private List<OutputCondition> outputConditionList;
        private bool bDeleteFile;
        private bool bOverWrite;

        public DistributionSettingsValue()
        {
            inputConditionList = new List<InputCondition>();
            outputConditionList = new List<OutputCondition>();
        }

        public int DistributionID
        {
            get { return iDistributionID; }
            set { iDistributionID = value; }
        }

        public string DisplayName
        {
            get { return sDisplayName; }
            set { sDisplayName = value; }
        }

        public bool AttachInfoFile
        {
            get { return bAttachInfoFile; }
            set { bAttachInfoFile = value; }
        }

        /// <summary>
        /// The setter accepts any list, including null, which replaces the empty list the
        /// constructor made.
        /// </summary>
        public List<InputCondition> InputConditionList
        {
            get { return inputConditionList; }
            set { inputConditionList = value; }
        }

        public List<OutputCondition> OutputConditionList
        {
            get { return outputConditionList; }
            set { outputConditionList = value; }
        }

        public bool DeleteFile
        {
            get { return bDeleteFile; }
            set { bDeleteFile = value; }
        }

        public bool OverWrite
        {
            get { return bOverWrite; }
            set { bOverWrite = value; }
        }

        /// <summary>
        /// Nested, so outside code names it DistributionSettingsValue.ConditionType.
        /// </summary>
        public enum ConditionType
        {
            FileName,
            Extension,
            UserDefined,
            UserName,
            SourceMFP,
            Date,
            MonitoringFolderID
        }

        /// <summary>
        /// A struct, so list[i].sValue = x does not compile because the List indexer returns a
        /// copy; assign a whole modified copy back to list[i] instead.
        /// </summary>
        public struct InputCondition
        {
            public ConditionType conditionType;
            public string sValue;
            public DateTime startDateTime;
            public DateTime endDateTime;
            public bool bOnlyTime;
        }

        /// <summary>
        /// Also a struct, so changes to a copy taken from OutputConditionList do not reach the list
        /// until written back.
        /// </summary>
        public struct OutputCondition
        {
            public string sDestination;
            public string sUserName;
            public string sDomainName;
            public string sPassword;
            public string sUNCPath;
            public bool bIsMapFolder;
        }

    }
}
