 /*
  * Reads and writes single key-value pairs of an INI file through the Win32 kernel32
  * profile-string functions.
  */
 using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Alvorio.WPF.ZaoJia.Common.Helpers    
{    
   public class RWIniHelper    
    {        
        [DllImport("kernel32")]        
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);//声明写入ini方法API         
        [DllImport("kernel32")]        
        private static extern int GetPrivateProfileString(String section, string key, string evdebex, StringBuilder retVal, int size, string filePath);//声明API读取ini方法                     

        #region 写入key-value
        /// <summary>
        /// 写入key-value        
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="sPath"></param>
        public static void WriteValue(string section, string key, string value, string sPath)
        {
            // sPath names the INI file by full path, and the section and key are created there if
            // they are absent.
            WritePrivateProfileString(section, key, value, sPath);
        }
        #endregion

        #region 读取key-value
        /// <summary>
        /// A missing section or key yields the empty default passed to the API. Values longer than
        /// the 255-character buffer come back truncated.
        /// </summary>
        public static string ReadValue(string section, string key, string sPath)
        {
            int size = 255;
            StringBuilder temp = new StringBuilder(size);
            int i = GetPrivateProfileString(section, key, "", temp, size, sPath);//调用ini读取操作API
            return temp.ToString();
        }
        #endregion
    }    
}
