using C1.WPF;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Extensions;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>
    /// 单元格样式类
    /// </summary>
    public class YunzjCellFactory : FlexGridRowHeaderFactory
    {
        /// <summary>
        /// 设置单元格的内容
        /// </summary>
        /// <param name="grid">容器</param>
        /// <param name="bdr">边框</param>
        /// <param name="rng">单元格区域</param>
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {

        }
    }
}
