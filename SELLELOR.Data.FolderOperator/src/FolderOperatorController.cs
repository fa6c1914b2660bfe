using System;
using System.IO;
using log4net;

using SELLELOR.Data.EnvironmentData;
using SELLELOR.Data.EnvironmentData.ValueObject;

namespace SELLELOR.Data.FolderOperator
{
    /// <summary>
    /// Operations on the folders named in the settings.
    /// </summary>
    public class FolderOperatorController
    {
        internal static ILog logger = LogManager.GetLogger("SELLELOR.log");

        public FolderOperatorController()
        {
        }

        /// <summary>
        /// Empties the folder of the recycle bin settings: every file and subfolder in it is
        /// deleted, the folder itself stays. False when no folder is set, it does not exist or a
        /// delete fails.
        /// </summary>
        public bool DeleteRecyclebinFiles()
        {
            logger.Debug("FolderOperatorController DeleteRecyclebinFiles(): starting DeleteRecyclebinFiles");
            try
            {
                RecycleBinSettings recycleBinSettings = new RecycleBinSettings();
                RecycleBinValue recycleBinValue = recycleBinSettings.GetRecycleBinSettings();
                if (recycleBinValue == null || recycleBinValue.FolderPath == null || recycleBinValue.FolderPath.Length == 0 ||
                    !Directory.Exists(recycleBinValue.FolderPath))
                {
                    logger.Error("FolderOperatorController DeleteRecyclebinFiles(): recycle bin folder is not existing.");
                    return false;
                }

                DirectoryInfo recycleBinFolder = new DirectoryInfo(recycleBinValue.FolderPath);
                foreach (FileInfo fileInfo in recycleBinFolder.GetFiles())
                {
                    fileInfo.Delete();
                }
                foreach (DirectoryInfo dirInfo in recycleBinFolder.GetDirectories())
                {
                    dirInfo.Delete(true);
                }
            }
            catch (Exception ex)
            {
                logger.Error("FolderOperatorController DeleteRecyclebinFiles(): ex.Message:" + ex.Message);
                return false;
            }
            return true;
        }
    }
}
