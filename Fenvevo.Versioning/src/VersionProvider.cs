/*
 * Builds a display version string once, when the class is first used: the executing assembly's
 * informational version (or its numeric version if that attribute is absent), plus an optional app
 * setting, is placed into a resource format string. Any exception leaves the result empty.
 */
using ICSharpCode.Core;
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Configuration;

namespace Fenvevo.Versioning
{
    public static class VersionProvider
    {
        private const string SubversionAppSettingsKey = "subversion";

        /// <summary>
        /// Written only by the static constructor, so callers never see a partly built value.
        /// </summary>
        public static string AssemblyInformationalVersion { get; private set; }

        static VersionProvider()
        {
            try
            {
                String format = ResourceService.GetString("version");
                String version = String.Empty;
                var currentAssembly = Assembly.GetExecutingAssembly();
                
                var informationalAttributes = currentAssembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
                
                // Null when the assembly carries no informational version attribute, which selects
                // the numeric version below.
                AssemblyInformationalVersionAttribute informationalVersion = informationalAttributes.SingleOrDefault() as AssemblyInformationalVersionAttribute;
                
                if (informationalVersion == null)
                {
                    version = currentAssembly.GetName().Version.ToString();
                }
                else
                {
                    version = informationalVersion.InformationalVersion;
                }

                if (ConfigurationManager.AppSettings != null 
                    && ConfigurationManager.AppSettings[SubversionAppSettingsKey] != null)
                {
                    // Example: version "1.2.0" with setting "beta" becomes "1.2.0 beta".
                    version = String.Format("{0} {1}", 
                        version, 
                        ConfigurationManager.AppSettings[SubversionAppSettingsKey]);
                }
                
                // The version fills the format's {0}; with format "Version {0}" this yields
                // "Version 1.2.0 beta".
                AssemblyInformationalVersion = String.Format(format, version);
            }
            catch
            {
                // A missing resource or a malformed format string both end here.
                AssemblyInformationalVersion = String.Empty;
            }
        }
    }
}
