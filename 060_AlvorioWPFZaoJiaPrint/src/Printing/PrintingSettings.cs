// Own code written for the build: what 060's PreViewGcView reads and no part holds: a value of the
// application's settings, and the kind of data the print module works on.
using System.Configuration;

namespace Alvorio.WPF.ZaoJia.Print.Printing
{
    /// <summary>Reads a value of the application's settings (appSettings); a key that is not set reads as "".</summary>
    public static class ConfigSettingsHelper
    {
        public static string GetValue(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? "";
        }
    }

    /// <summary>The kind of data the print module works on (XM: a whole project).</summary>
    public enum DataTypeEnum
    {
        XM
    }

    public static class ResourcesHelper
    {
        /// <summary>The kind of data being printed; a whole project unless a caller sets it.</summary>
        public static DataTypeEnum DataType { get; set; }
    }
}
