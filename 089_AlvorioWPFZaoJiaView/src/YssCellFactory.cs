using Alvorio.WPF.ZaoJia.Common.Extensions;
using C1.WPF.FlexGrid;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.View
{
    public class YssCellFactory : FlexGridAllRowHeaderFactory
    {
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            base.CreateCellContent(grid, bdr, rng);
            // Row -1 is skipped so only data rows in the hzflShow column grow.
            if (rng.Row != -1 && rng.Column == grid.Columns["hzflShow"].Index)
            {
                var cell = Cell(bdr);
                cell.TextWrapping = TextWrapping.Wrap;
                // The height is set to the 22 base plus the cell height plus 4 of padding,
                // so repeated content creation gives the same height.
                grid.Rows[rng.Row].Height = 22 + cell.ActualHeight + 4;
            }
        }
    }
}
