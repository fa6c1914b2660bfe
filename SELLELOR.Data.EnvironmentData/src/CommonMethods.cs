/*
 * Provides a file-existence check for the settings classes that logs any exception the check
 * raises and reports it as false, so callers only ever get true or false back.
 */
using System;
using System.IO;
using log4net;

using SELLELOR.Data.EnvironmentData.ValueObject;
using SELLELOR.Controller.EncryptFile;

namespace SELLELOR.Data.EnvironmentData
{
    class CommonMethods
    {
        internal static ILog logger = LogManager.GetLogger("SELLELOR.log");
        public static bool CheckFileExist(String sFilePath)
        {
            bool chcekFile = false;
            try
            {
                chcekFile = File.Exists(sFilePath);
            }
            catch (Exception ex)
            {
                logger.Error("EnvironmentData CheckFileExist(): ex.Message:" + ex.Message);
                return false;
            }
            return chcekFile;
        }
    }
}
