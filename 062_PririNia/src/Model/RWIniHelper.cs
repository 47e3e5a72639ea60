/*
 * Reads and writes single key values in INI files through the Win32 profile-string functions in
 * kernel32. Nothing is cached, so each call goes to the file.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace PririNia.Model
{
    /// <summary>
    /// 操作INI文件类
    /// </summary>
    public class RWIniHelper
    {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string evdebex, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// 写入Ini文件
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="sPath"></param>
        public static void WriteValue(string section, string key, string value, string sPath)
        {
            // Under Win32 rules a null value deletes the key, and a path without a directory
            // refers to the Windows directory. The returned status is dropped.
            WritePrivateProfileString(section, key, value, sPath);
        }
        /// <summary>
        /// 读取Ini文件
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public static string ReadValue(string section, string key, string sPath)
        {
            StringBuilder stringBuilder = new StringBuilder(255);
            // The buffer holds 255 characters including the terminating null, so longer values
            // come back cut to 254. A missing section or key yields the empty default.
            GetPrivateProfileString(section, key, "", stringBuilder, 255, sPath);
            return stringBuilder.ToString();
        }
    }
}
