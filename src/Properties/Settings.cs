using System.Configuration;

namespace Schedule_Shutdown_2.Properties
{
    /// <summary>
    /// The user's settings, kept per user across restarts by the settings provider.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Lead time of the tray warning before a task runs; the settings tests call its control
        /// seconds.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("30")]
        public int NotifyTime
        {
            get { return (int)this["NotifyTime"]; }
            set { this["NotifyTime"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool NotifySound
        {
            get { return (bool)this["NotifySound"]; }
            set { this["NotifySound"] = value; }
        }

        /// <summary>
        /// True until the first start has asked about starting with Windows; that start sets it
        /// false.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool FirstLoad
        {
            get { return (bool)this["FirstLoad"]; }
            set { this["FirstLoad"] = value; }
        }
    }
}
