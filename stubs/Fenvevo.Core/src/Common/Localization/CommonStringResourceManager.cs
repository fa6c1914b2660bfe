// Stand-in for the workbench's common strings (Fenvevo.Core.Common.Localization.CommonStringResourceManager):
// a resource manager over the strings registered with the ResourceService; a name none of them holds
// gives null.
using System.Globalization;
using System.Resources;
using ICSharpCode.Core;

namespace Fenvevo.Core.Common.Localization
{
    public static class CommonStringResourceManager
    {
        private static readonly ResourceManager stringResourceManager = new RegisteredStringsManager();

        public static ResourceManager StringResourceManager
        {
            get { return stringResourceManager; }
        }

        private sealed class RegisteredStringsManager : ResourceManager
        {
            public override string GetString(string name)
            {
                return GetString(name, null);
            }

            public override string GetString(string name, CultureInfo culture)
            {
                try
                {
                    return ResourceService.GetString(name);
                }
                catch (MissingManifestResourceException)
                {
                    return null;
                }
            }
        }
    }
}
