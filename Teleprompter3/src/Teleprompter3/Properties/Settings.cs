namespace Teleprompter3.Properties
{
    /// <summary>
    /// The user settings the editor stores between runs.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one shared instance so that it can be read and written from
        /// several threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("13")]
        public int FontSize
        {
            // The stored value comes back as an object, and the "13" default is turned into an int
            // before this cast.
            get { return ((int)(this["FontSize"])); }
            set { this["FontSize"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("White")]
        public System.Drawing.Color BackgroundColor
        {
            // The "White" default is turned into a Color from its name.
            get { return ((System.Drawing.Color)(this["BackgroundColor"])); }
            set { this["BackgroundColor"] = value; }
        }
    }
}
