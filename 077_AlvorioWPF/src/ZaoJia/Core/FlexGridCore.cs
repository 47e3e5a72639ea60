/*
 * Groups static helper code for C1FlexGrid controls from the C1.WPF.FlexGrid library, called
 * without creating an instance.
 */
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Core
{
    public class FlexGridCore
    {
        #region 更新FlexGrid组件字体信息
        /// <summary>
        ///     更新FlexGrid组件字体信息
        /// </summary>
        /// <param name="fg"></param>
        public static void SetFgFont(C1FlexGrid fg)
        {
        }
        #endregion
    }
}
