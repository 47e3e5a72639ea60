using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Controls.Navigation;

namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
    /// <summary>
    /// 转换项帮助类
    /// </summary>
    public static class ConvertItemHelper
    {
        /// <summary>
        /// 获取当前项的 Path
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string GetPath(object item)
        {
            // Reads the "Path" value from the item's data context, so the item's data context must
            // carry a Path member.
            return ClientUtility.GetStringDataContextValue(item, "Path");
        }
    }
}
