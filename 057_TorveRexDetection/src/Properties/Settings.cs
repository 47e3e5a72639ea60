// The part's settings class: the one setting the code reads, the argument
// prefix the check server gets before a check method's name (CheckOrFixUserControlsNew). Its
// value is not known; set it in the program's .config (userSettings/applicationSettings).
using System.Configuration;

namespace TorveRex.Detection.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string DetectionIPCAddress
        {
            get { return (string)this["DetectionIPCAddress"]; }
        }
    }
}
