namespace SELLELOR.Data.EnvironmentData.ValueObject
{
    /// <summary>
    /// This class store error folder information
    /// </summary>
    public class ErrorFolderSettingValue
    {
        /// <summary>
        /// Folder path of error folder
        /// </summary>
        public string ErrorFolderPath
        {
            get { return sErrorFolderPath; }
            set { sErrorFolderPath = value; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public ErrorFolderSettingValue()
        {
        }

        /// <summary>
        /// Null until set; nothing here checks that the folder exists.
        /// </summary>
        private string sErrorFolderPath;
    }
}
