using System.Configuration;

namespace AlvorioWinLib.Common
{
    /// <summary>
    /// Settings of the running program (written from its callers): the
    /// appSettings of the executable's .config, and the skin chosen at start.
    /// </summary>
    public class AppSetting
    {
        /// <summary>界面名称</summary>
        public static string SkinName = string.Empty;

        /// <summary>
        /// 从config中获取指定 AppKey 的值; null for a key that is not there.
        /// </summary>
        public static string ConfigGetValue(string appKey)
        {
            return ConfigurationManager.AppSettings[appKey];
        }
    }
}
