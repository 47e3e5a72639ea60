using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Alvorio.Minonor.Api.MinonorSaas.util
{
    /// <summary>
    /// Thin wrapper over the Win32 private-profile functions. Every public method requires the INI
    /// file to already exist, so none of them ever creates a new file.
    /// </summary>
    public class IniUtil
    {
        /// <param name="section">节点名称[如[TypeName]]</param>
        /// <param name="key">键</param>
        /// <param name="evdebex">值</param>
        /// <param name="retVal">stringbulider对象</param>
        /// <param name="size">字节大小</param>
        /// <param name="filePath">文件路径</param>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key,
            string evdebex, StringBuilder retVal, int size, string filePath);
        /// <summary>
        /// 续写INI文件方法  
        /// </summary>
        /// <param name="lpApplicationName"> 节点名称</param>
        /// <param name="lpKeyName">键名</param>
        /// <param name="lpString">新的键值</param>
        /// <param name="lpFileName">INI文件完全路径</param>
        /// <returns>非零表示操作成功，0表示失败，获取错误信息，请调用GetLastError函数</returns>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// 读Ini文件
        /// </summary>
        /// <param name="section">节点名称</param>
        /// <param name="key">键</param>
        /// <param name="evdebex">值</param>
        /// <param name="filePath">文件路径</param>
        /// <returns>string</returns>
        public static string Read(string section, string key, string evdebex, string filePath)
        {
            CheckIniError(filePath);
            // Values longer than 1023 characters come back cut short, because the buffer holds
            // 1024 characters including the terminator.
            StringBuilder temp = new StringBuilder(1024);
            // When the section or key is missing, the buffer receives evdebex instead.
            int i = GetPrivateProfileString(section, key, evdebex, temp, 1024, filePath);
            return temp.ToString();
        }

        /// <summary>
        /// 写Ini文件方法,value为空时删除该字段
        /// </summary>
        /// <param name="section">节点名称</param>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <param name="filePath">文件路径</param>
        /// <returns>int</returns>
        public static int Write(string section, string key, string value, string filePath)
        {
            // The existence check runs before writing, so writing into a file that does not exist
            // yet throws.
            CheckIniError(filePath);
            // A null value removes the key, and a null key removes the whole section; both are
            // Win32 profile rules.
            return WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// 删除INI Section
        /// </summary>
        /// <param name="section">节[点名称]</param>
        /// <param name="filePath">文件路径</param>
        public static int DeleteSection(string section, string filePath)
        {
            CheckIniError(filePath);
            // Passing a null key and value makes Windows drop the section with all its keys.
            return Write(section, null, null, filePath);
        }

        /// <summary>
        /// 删除INI SectionKey
        /// </summary>
        /// <param name="section">[节点名称]</param>
        /// <param name="key">键值</param>
        /// <param name="filePath">文件路径</param>
        public static int DeleteKey(string section, string key, string filePath)
        {
            CheckIniError(filePath);
            // A null value removes only this key and leaves the rest of the section in place.
            return Write(section, key, null, filePath);
        }

        /// <summary>
        /// INI文件路径判断 
        /// </summary>
        /// <param name="filePath">文件路径</param>
        private static void CheckIniError(string filePath)
        {
            // A null path, an empty path and a path to a missing file all raise the same
            // exception.
            if (string.IsNullOrEmpty(filePath) || !System.IO.File.Exists(filePath))
            {
                throw new ArgumentNullException("ini文件不存在" + filePath);
            }
        }
    }
}
