// Stand-in for the device plug-ins' localisation helper (CommonDeviceProperties.LocalizeManager): a key is
// looked up in the strings the plug-ins registered with the ResourceService; an unknown key is shown as is.
// The device plug-ins' own strings (Resources/StringResources.resx: their message texts that the parts ask
// for) are registered with the ResourceService once: at the device plug-in's start (DeviceStringsActivator), or
// else before the first look-up.
using System.Collections.Generic;
using System.Resources;
using ICSharpCode.Core;

namespace Fenvevo.Device.Applications.CommonDeviceProperties
{
    public class LocalizeManager
    {
        private static readonly LocalizeManager instance = new LocalizeManager();

        private static bool stringsRegistered;

        static LocalizeManager()
        {
            RegisterStrings();
        }

        /// <summary>Registers the device plug-ins' strings with the ResourceService, once.</summary>
        public static void RegisterStrings()
        {
            lock (instance)
            {
                if (stringsRegistered)
                {
                    return;
                }
                stringsRegistered = true;
                // Read ignoring case: the parts ask for both UnknownError and unknownError, which one resource can't hold.
                ResourceManager strings = new ResourceManager("Fenvevo.Device.Applications.CommonDeviceProperties.Resources.StringResources", typeof(LocalizeManager).Assembly);
                strings.IgnoreCase = true;
                ResourceService.RegisterNeutralStrings(strings);
            }
        }

        public static LocalizeManager Instance
        {
            get { return instance; }
        }

        public static string GetLocalized(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return key;
            }
            try
            {
                return ResourceService.GetString(key);
            }
            catch (MissingManifestResourceException)
            {
                return key;
            }
        }

        public string getLocalized(string key)
        {
            return GetLocalized(key);
        }

        /// <summary>Each key with its localised text, in the keys' order.</summary>
        public IList<LocalizedString> getLocalizedObjectsList(IEnumerable<string> keys)
        {
            List<LocalizedString> list = new List<LocalizedString>();
            foreach (string key in keys)
            {
                list.Add(new LocalizedString(key));
            }
            return list;
        }
    }

    /// <summary>A key (Original) and the text shown for it (Localized); list controls bind to both.</summary>
    public class LocalizedString
    {
        public LocalizedString(string original)
        {
            Original = original;
            Localized = LocalizeManager.GetLocalized(original);
        }

        public string Original { get; private set; }

        public string Localized { get; set; }

        public override string ToString()
        {
            return Localized;
        }
    }
}
