/*
 * Gives the tray program one shared, synchronized set of user-scoped settings through Default.
 * FirstRun reads and writes the "FirstRun" entry, which is true while no stored value exists.
 */
namespace SELLELOR.Main.Properties
{
    /// <summary>
    /// User settings of the tray program (app.config, userSettings section).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized returns a wrapper that serializes access, so threads can share the one
        /// instance.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FirstRun
        {
            get { return ((bool)(this["FirstRun"])); }
            set { this["FirstRun"] = value; }
        }
    }
}
