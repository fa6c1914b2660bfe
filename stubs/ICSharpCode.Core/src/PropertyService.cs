// Stand-in for ICSharpCode.Core.PropertyService: the workbench's settings for the current session.
namespace ICSharpCode.Core
{
    public static class PropertyService
    {
        private static readonly Properties properties = new Properties();

        public static T Get<T>(string key, T defaultValue)
        {
            return properties.Get(key, defaultValue);
        }

        public static void Set<T>(string key, T value)
        {
            properties.Set(key, value);
        }
    }
}
