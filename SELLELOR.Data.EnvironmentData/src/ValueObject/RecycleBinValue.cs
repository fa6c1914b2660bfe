namespace SELLELOR.Data.EnvironmentData.ValueObject
{
    /// <summary>
    /// This class stores recycle bin settings.
    /// </summary>
    public class RecycleBinValue
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RecycleBinValue()
        {
        }

        /// <summary>
        /// Folder path of recycle bin
        /// </summary>
        public string FolderPath
        {
            get { return sFolderPath; }
            set { sFolderPath = value; }
        }

        /// <summary>
        /// Capacity size
        /// </summary>
        public int CapacitySize
        {
            get { return nCapacitySize; }
            set { nCapacitySize = value; }
        }

        /// <summary>
        /// Whether not to move the deleted file to recycle bin.
        /// </summary>
        public bool KeepDeletedFile
        {
            get { return bKeepDeletedFile; }
            set { bKeepDeletedFile = value; }
        }

        /// <summary>
        /// Whether specify limit of capacity or not.
        /// </summary>
        public bool Capacity
        {
            get { return bCapacity; }
            set { bCapacity = value; }
        }

        /// <summary>
        /// Plain fields with no checks; the owner of this object decides what a path or size means.
        /// </summary>
        private string sFolderPath;
        /// <summary>
        /// Not range checked here, so zero or a negative value is stored as given.
        /// </summary>
        private int nCapacitySize;
        private bool bKeepDeletedFile;
        /// <summary>
        /// Set false by default, so a new instance has no capacity limit set and keeps deleted
        /// files off.
        /// </summary>
        private bool bCapacity;
    }
}
