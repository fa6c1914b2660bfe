/*
 * Loads the add-in's bitmaps by name from the assembly's embedded resources, through one resource
 * manager built on first use.
 */
namespace Fenvevo.Account.Applications.AccountInfo.Properties {
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The add-in's images (Properties/Resources.resx).
    /// </summary>
    internal class Resources {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager {
            get {
                // Built once and reused; a base name that matches no embedded resource makes
                // lookups throw MissingManifestResourceException.
                if (resourceMan == null) {
                    resourceMan = new ResourceManager("Fenvevo.Account.Applications.AccountInfo.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap quick_search_clear {
            get { return (Bitmap)ResourceManager.GetObject("quick_search_clear"); }
        }
    }
}
