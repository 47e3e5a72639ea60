/*
 * A FlexGrid subclass whose CreateBoundRow override returns null instead of a row for every bound
 * data item.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class RcjTreeFlexGrid : C1FlexGrid
    {
        public RcjTreeFlexGrid()
        { }

        protected override C1.WPF.FlexGrid.Row CreateBoundRow(object dataItem)
        { 
            return null;
        }


    }
}
