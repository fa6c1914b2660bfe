// Stand-in for ICSharpCode.Core.PropertyService: the workbench's settings, loaded from a plain XML
// properties file at start and saved there at exit (the format of Properties.WriteXml).
namespace ICSharpCode.Core
{
    using System.IO;

    public static class PropertyService
    {
        private static Properties properties = new Properties();
        private static string propertiesFile;

        public static T Get<T>(string key, T defaultValue)
        {
            return properties.Get(key, defaultValue);
        }

        public static void Set<T>(string key, T value)
        {
            properties.Set(key, value);
        }

        /// <summary>Reads the settings from the file, which Save writes back; a missing file gives none.</summary>
        public static void Load(string fileName)
        {
            propertiesFile = fileName;
            properties = Properties.Load(fileName) ?? new Properties();
        }

        public static void Save()
        {
            if (propertiesFile == null)
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(propertiesFile)));
            properties.Save(propertiesFile);
        }
    }
}
