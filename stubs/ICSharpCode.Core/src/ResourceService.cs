// Stand-in for ICSharpCode.Core.ResourceService: the strings and images that the workbench and its
// plug-ins register, looked up by name (the last registered resource that holds a name wins).
namespace ICSharpCode.Core
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    public static class ResourceService
    {
        private static readonly List<ResourceManager> strings = new List<ResourceManager>();
        private static readonly List<ResourceManager> images = new List<ResourceManager>();

        /// <summary>Registers culture-neutral strings: they are read with the invariant culture.</summary>
        public static void RegisterNeutralStrings(ResourceManager manager)
        {
            lock (strings) strings.Add(manager);
        }

        public static void RegisterNeutralImages(ResourceManager manager)
        {
            lock (images) images.Add(manager);
        }

        public static string GetString(string name)
        {
            lock (strings)
            {
                for (int i = strings.Count - 1; i >= 0; i--)
                {
                    string text = strings[i].GetString(name, CultureInfo.InvariantCulture);
                    if (text != null)
                        return text;
                }
            }
            throw new MissingManifestResourceException("String resource not found: " + name);
        }

        public static Bitmap GetBitmap(string name)
        {
            lock (images)
            {
                for (int i = images.Count - 1; i >= 0; i--)
                {
                    Bitmap bitmap = images[i].GetObject(name, CultureInfo.InvariantCulture) as Bitmap;
                    if (bitmap != null)
                        return bitmap;
                }
            }
            throw new MissingManifestResourceException("Image resource not found: " + name);
        }
    }
}
