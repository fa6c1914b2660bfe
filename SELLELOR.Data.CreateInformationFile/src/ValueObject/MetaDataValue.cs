/*
 * Holds the values that CreateInformationFile saves and loads: first and last file names, a file
 * count, an IP address and nested structs for the user's input. InputData and UserData are
 * structs, so assigning them copies their fields, while the lists inside stay shared between the
 * copies.
 */
using System;
using System.Collections.Generic;

namespace SELLELOR.Data.CreateInformationFile.ValueObject
{
    public class MetaDataValue
    {
        private string sIPAddress;
        private int iFileNumber;
        private string sLastFileName;
        private InputData inputData;
        private string sSourceMFP;
        private string sFirstFileName;
        private string sScanResult;
        private string sJobName;

        // contructor
        public MetaDataValue()
        {
        }

        // define properties
        public string IPAddress
        {
            get { return sIPAddress; }
            set { sIPAddress = value; }
        }

        public int FileNumber
        {
            get { return iFileNumber; }
            set { iFileNumber = value; }
        }

        public string FirstFileName
        {
            get { return sFirstFileName; }
            set { sFirstFileName = value; }
        }

        public string LastFileName
        {
            get { return sLastFileName; }
            set { sLastFileName = value; }
        }

        public InputData InputValue
        {
            get { return inputData; }
            set { inputData = value; }
        }

        public string SourceMFP
        {
            get { return sSourceMFP; }
            set { sSourceMFP = value; }
        }

        public string ScanResult
        {
            get { return sScanResult; }
            set { sScanResult = value; }
        }

        public string JobName
        {
            get { return sJobName; }
            set { sJobName = value; }
        }

        /// <summary>
        /// Being a struct, it always exists inside a MetaDataValue; when never set, its strings and
        /// list are null.
        /// </summary>
        public struct InputData
        {
            public string sUserName;
            public string sSendingUserName;
            public string sDeviceName;
            public List<UserData> userInputData;
        }

        /// <summary>
        /// Each entry carries one value: the writers check non-empty text first, then selections,
        /// then fall back to the date.
        /// </summary>
        public struct UserData
        {
            public string sData;
            /// <summary>
            /// DateTime cannot be null; an unset date is DateTime.MinValue, which the CSV writer
            /// treats as no date.
            /// </summary>
            public DateTime dateTime;   // if sData is null, it is datetime
            /// <summary>
            /// CreateFile writes these selections to CSV; SaveMetaDataToFile keeps them in place of
            /// the date.
            /// </summary>
            public List<string> itemSelections;   // if sData and dateTime are null, whis is itemSelections
        }
    }
}
