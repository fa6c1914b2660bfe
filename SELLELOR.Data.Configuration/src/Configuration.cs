/*
 * Reads the OemVersion app setting once and caches it in static fields as the app-wide Oem flag.
 */
using System;
using System.Collections;

namespace SELLELOR.Data.Configuration
{
    /// <summary>
    /// Configuration class.
    /// Contains generic settings available for all modules in the app.
    /// </summary>
    public class Configuration
    {
        static string homeDirectory = string.Empty, workspaceDirectory = string.Empty;
        /// <summary>
        /// True until Oem is first read; afterwards the cached isOem is returned without rereading
        /// configuration.
        /// </summary>
        static bool firstTimeReadOem = true;
        static bool isOem = false;
        static ArrayList featuresInstalled = new ArrayList();
        #region Properties
        /// <summary>
        /// Indicates that software is in OEM version
        /// </summary>
        public static bool Oem
        {
            get
            {
                if (firstTimeReadOem)
                {
                    try
                    {
                        Object read = System.Configuration.ConfigurationManager.AppSettings["OemVersion"];
                        // A missing or empty value leaves isOem false; text that Boolean.Parse
                        // rejects, like "yes", throws and is swallowed, also leaving false.
                        if (read != null && !read.ToString().Equals(""))
                            isOem = Boolean.Parse(read.ToString());

                    }
                    catch (Exception)
                    {
                    }
                    // Set even after a failure, so a bad setting is never retried.
                    firstTimeReadOem = false;
                }
                return isOem;
            }
        }

        #endregion
    }
}
