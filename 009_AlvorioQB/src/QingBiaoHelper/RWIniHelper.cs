/*
 * Reads and writes single key values in INI files through the Win32 private-profile functions;
 * each call names the section, key and file path, and no state is kept between calls.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Alvorio.QB.QingBiaoHelper
{
    public class RWIniHelper
    {
     
        /// <summary>
        /// 导入系统api的方法
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// evdebexVal is the default text copied into retVal when the section or key is not found.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string evdebexVal,
            StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// 写ini文件
        /// </summary>
        /// <param name="section">节点名称</param>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <param name="sPath">路径</param>
        public static void WriteValue(string section, string key, string value, string sPath)
        {
            WritePrivateProfileString(section, key, value, sPath);
        }


        /// <summary>
        /// 从ini文件中读取数据
        /// </summary>
        /// <param name="section">节点</param>
        /// <param name="key">键</param>
        /// <param name="sPath">路径</param>
        /// <returns>返回键名所对应的值</returns>
        public static string ReadValue(string section, string key,string sPath)
        {
            StringBuilder temp = new StringBuilder(255);
            // The buffer holds 255 characters, so a longer value comes back cut short; a missing
            // section, key or file yields the empty default passed here.
            GetPrivateProfileString(section, key, "", temp, 255, sPath);
            return temp.ToString();
        }

    }
}
