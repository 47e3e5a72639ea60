/*
 * Styles C1FlexGrid header cells by centering their text whenever the cell's content is a
 * TextBlock; the top-left corner and ordinary data cells are left as they are.
 */
namespace Alvorio.WPF.ZaoJia.Common.Extensions
{
    #region 命名空间...

    using C1.WPF.FlexGrid;
    using System.Windows;
    using System.Windows.Controls;

    #endregion

    public class FlexGridTopLeftCellsFactory : FlexGridRowHeaderFactory
    {
        #region 覆写方法

        #region ApplyCellStyles(设置grid列头样式)

        /// <summary>
        /// ApplyCellStyles
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="cellType"></param>
        /// <param name="rng"></param>
        /// <param name="bdr"></param>
        public override void ApplyCellStyles(C1FlexGrid grid, CellType cellType, CellRange rng, Border bdr)
        {
            // Only cell types other than TopLeft and Cell reach the centering, and content other
            // than a TextBlock is left untouched.
            if (cellType != CellType.TopLeft && cellType != CellType.Cell)
            {
                //普通列
                if (bdr.Child is TextBlock)
                {
                    ((TextBlock)bdr.Child).TextAlignment = TextAlignment.Center;
                }
            }
        }

        #endregion

        #endregion
    }
}
