/*
 * Holds one distribution history entry as plain get/set properties, with no checks or defaults
 * beyond the field types. DistributionHistoryData writes each property as its own XML element and
 * reads them back into a new instance per stored entry.
 */
using System;
using SELLELOR;

namespace SELLELOR.Data.DistributionHistoryData.ValueObject
{
    public class DistributionHistoryDataValue
    {
        /// <summary>
        /// Each value is stored as its name text through ToString() and read back by matching that
        /// text against the result constants in DistributionHistoryData.
        /// </summary>
        public enum SendingResult
        {
            Success, Fail, Delete, RecycleBin
        }
        private SendingResult bResult;
        public SendingResult Result
        {
            get { return bResult; }
            set { bResult = value; }
        }
        private String sReason;
        public String Reason
        {
            get { return sReason; }
            set { sReason = value; }
        }

        private int iMonitoringFolderID;
        public int MonitoringFolderID
        {
            get { return iMonitoringFolderID; }
            set { iMonitoringFolderID = value; }
        }

        /// <summary>
        /// Also serves as the key for deleting a single entry, compared to the second.
        /// </summary>
        private DateTime distributionDate;
        public DateTime DistributionDate
        {
            get { return distributionDate; }
            set { distributionDate = value; }
        }

        private String sFileName;
        public String FileName
        {
            get { return sFileName; }
            set { sFileName = value; }
        }

        private String sUserName;
        public String UserName
        {
            get { return sUserName; }
            set { sUserName = value; }
        }

        private String sSourceMFP;
        public String SourceMFP
        {
            get { return sSourceMFP; }
            set { sSourceMFP = value; }
        }

        private int iDistributionConditionID;
        public int DistributionConditionID
        {
            get { return iDistributionConditionID; }
            set { iDistributionConditionID = value; }
        }

        private String sDestination;
        public String Destination
        {
            get { return sDestination; }
            set { sDestination = value; }
        }

        /// <summary>
        /// Stored as "True"/"False" text and parsed with Boolean.Parse on read.
        /// </summary>
        private Boolean bInformationFile;
        public Boolean InformationFile
        {
            get { return bInformationFile; }
            set { bInformationFile = value; }
        }

        private String sInformationFileName;
        public String InformationFileName
        {
            get { return sInformationFileName; }
            set { sInformationFileName = value; }
        }
    }
}
