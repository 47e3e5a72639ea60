/*
 * Subclasses the FlexGrid CellFactory and overrides CreateCellContent with an empty body that
 * never calls the base, so cells built through this factory get no content.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Ribbon.VModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class YssCellFactory : CellFactory
    {

        public override void CreateCellContent(C1.WPF.FlexGrid.C1FlexGrid grid, Border bdr, CellRange rng)
        {
        }

    }

}
