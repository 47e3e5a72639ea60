/*
 * Supplies a C1FlexGrid cell factory whose row headers show row numbers: CreateRowHeaderContent
 * builds a centered TextBlock and sets it as the child of the header border the grid passes in.
 */
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Common.Extensions
{
    /// <summary>
    /// FlexGrid 行标题
    /// </summary>
    public partial class FlexGridAllRowHeaderFactory : CellFactory
    {
        public override void CreateRowHeaderContent(C1FlexGrid grid, Border bdr, CellRange range)
        {
            var tb = new TextBlock();
            tb.HorizontalAlignment = HorizontalAlignment.Center;
            tb.VerticalAlignment = VerticalAlignment.Center;
            // Row is zero-based, so the first row shows 1 and row index 9 shows 10.
            tb.Text = (range.Row + 1).ToString();
            tb.TextAlignment = TextAlignment.Center;
            bdr.Child = tb;
        }
    }
}
