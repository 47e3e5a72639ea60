/*
 * Supplies a C1FlexGrid cell factory that writes a centered 1-based row number into the first
 * row-header column only, leaving the borders of any other header columns without a child.
 */
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Common.Extensions
{
    /// <summary>
    /// FlexGrid 行标题
    /// </summary>
    public class FlexGridRowHeaderFactory : CellFactory
    {
        public override void CreateRowHeaderContent(C1FlexGrid grid, Border bdr, CellRange range)
        {
            // With several row-header columns, only column 0 gets the number; for example, row
            // index 4 shows 5 there and the other header cells stay empty.
            if (range.Column == 0)
            {
                var tb = new TextBlock();
                tb.HorizontalAlignment = HorizontalAlignment.Center;
                tb.VerticalAlignment = VerticalAlignment.Center;
                tb.Text = (range.Row + 1).ToString();
                tb.TextAlignment = TextAlignment.Center;
                bdr.Child = tb;
            }
        }
    }
}
