using System.Configuration;

namespace SR300.Properties
{
    /// <summary>
    /// User settings kept between runs.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// The culture of the user interface; empty until Program.Main detects it.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Lang
        {
            get { return (string)this["Lang"]; }
            set { this["Lang"] = value; }
        }

        /// <summary>
        /// When on, every write of the configuration also leaves Input.txt and Output.txt beside
        /// the program.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool KonfiguracjaPlik
        {
            get { return (bool)this["KonfiguracjaPlik"]; }
            set { this["KonfiguracjaPlik"] = value; }
        }
    }
}
