// The application settings the writers read (no part holds this class): a value of the program's
// config file <appSettings>, by key; a key that is not set gives null.
using System.Configuration;

namespace Alvorio.AlvorioConfig
{
    public static class AppConfig
    {
        public static string GetAppConfigValue(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
