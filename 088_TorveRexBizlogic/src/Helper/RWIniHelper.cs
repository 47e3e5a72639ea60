/*
 * Wraps the Win32 private profile functions from kernel32 to read and write key values in the INI
 * file at the given path. Writes pass straight through. Reads copy into a fixed-size StringBuilder
 * buffer and return an empty string when the key or file is missing, because the default value
 * passed in is "".
 */
using System.Text;
using System.Runtime.InteropServices;

namespace TorveRex.Bizlogic.Helper
{
    public class RWIniHelper
    {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string evdebex, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// 写INI文件
        /// 如：WriteValue("dwgName", "name", "示例名称", sDefbkPath);
        /// </summary>
        /// <param name="section">名</param>
        /// <param name="key">名</param>
        /// <param name="value">值</param>
        /// <param name="sPath">INI的文件路径</param>
        public static void WriteValue(string section, string key, string value, string sPath)
        {
            WritePrivateProfileString(section, key, value, sPath);
        }
        /// <summary>
        /// 读取Ini配置文档
        /// 如：ReadValue("dwgName", "name", Server.MapPath(" ") + @"\dwgZj\defbk\initConlsPara.ini");
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="sPath">INI的文件路径</param>
        /// <returns></returns>
        public static string ReadValue(string section, string key, string sPath)
        {
            // The 255-character buffer holds at most 254 characters plus the terminator, so longer
            // values come back truncated.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(section, key, "", temp, 255, sPath);
            return temp.ToString();
        }

        public static string ReadAllValue(string section, string key, string sPath)
        {
            StringBuilder temp = new StringBuilder(5000);
            // GetPrivateProfileString returns size minus one when the value does not fit, so 4999
            // signals truncation. That triggers one reread with a 10000-character buffer, which
            // can still truncate at 9999 characters.
            if (GetPrivateProfileString(section, key, "", temp, 5000, sPath) == 4999)
            {
                temp = new StringBuilder(10000);
                GetPrivateProfileString(section, key, "", temp, 10000, sPath);
            }
            return temp.ToString();
        }
    }
}
