using System.Configuration;

namespace PowerScan.Properties
{
    /// <summary>
    /// Application settings.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Folder of the account databases, relative to the working folder.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("\\userdata")]
        public string UserdataPath => (string)this["UserdataPath"];
    }
}
