using Microsoft.Win32;

namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
    /// <summary>
    /// 扩展名帮助类
    /// </summary>
    public static class ExtensionHelper
    {
        /// <summary>
        /// 获取扩展名的描述
        /// </summary>
        public static string GetFileDescription(string extension)
        {
            // Always returns null, so callers must handle a missing description.
            return null;
        }

        /// <summary>
        /// 扩展名注册表子项
        /// </summary>
        /// <param name="extension">扩展名</param>
        /// <returns></returns>
        private static string RegistryKey(string extension)
        {
            // Always returns null.
            return null;
        }

        /// <summary>
        /// 获取注册表中扩展名的描述
        /// </summary>
        /// <param name="extension">扩展名</param>
        /// <returns></returns>
        public static string RegFileDescription(string extension)
        {
            // Always returns null for every extension.
            return null;
        }
    }
}
