/*
 * Provides a FlexGrid cell factory that creates cell content just as the base CellFactory does,
 * passing the grid, border and range straight through.
 */
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;
using System.Windows.Controls;
using System.Windows;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Ribbon.BianZhi
{
    public class HpbCellFactory:CellFactory
    {
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            base.CreateCellContent(grid, bdr, rng);
        }
    }
}
