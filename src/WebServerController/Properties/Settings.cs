using System.Configuration;

namespace WebServerController.Properties
{
    /// <summary>
    /// User-scoped application settings: the application key and the random part it was made
    /// from.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string AppKey
        {
            get { return (string)this["AppKey"]; }
            set { this["AppKey"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int AppRnd
        {
            get { return (int)this["AppRnd"]; }
            set { this["AppRnd"] = value; }
        }
    }
}
