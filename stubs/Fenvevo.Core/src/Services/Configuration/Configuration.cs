// Stand-in for the workbench's configuration service (Fenvevo.Core.Services.Configuration.Configuration):
// the settings of the running workbench that the plug-ins read.
namespace Fenvevo.Core.Services.Configuration
{
    public static class Configuration
    {
        /// <summary>Folder of the open workspace; its database file lies in it. Set when the workspace is opened.</summary>
        public static string WorkspaceDirectory { get; set; }

        /// <summary>The product's name, shown as the caption of the plug-ins' message boxes.</summary>
        public static string ProductLabel { get; set; } = "Fenvevo";

        /// <summary>Names of the features whose plug-ins are installed (the host fills it from the add-in files).</summary>
        public static System.Collections.Generic.List<string> FeaturesInstalled { get; } = new System.Collections.Generic.List<string>();

        /// <summary>True when the workbench runs under a reseller's (OEM) name.</summary>
        public static bool Oem { get; set; }
    }
}
