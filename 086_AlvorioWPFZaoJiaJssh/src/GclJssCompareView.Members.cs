// Own code written for the build: what the quantity comparison window (GclJssCompareView) calls and hooks up and no
// part holds: the insertion of an entry's parent row, the grids' one-time setting, and its mouse and selection
// handlers (nothing gives what they do; like the window's other handlers they do nothing).
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public partial class GclJssCompareView
    {
        /// <summary>Inserts the entry as a parent row at row (the first row after the fixed rows), shown in the given
        /// brush; index is the entry's place in MainModel.ListIndex.</summary>
        private void AddGridParent(C1FlexGrid grid, ZaoJia_GC_Gcljss item, int index, int columns, int row, int nextRow, bool isParent, FontWeight fontWeight, Brush foreground)
        {
            Row parent = new Row(item);
            parent.Tag = index;
            parent.Foreground = foreground;
            parent.AllowMerging = isParent;
            grid.Rows.Insert(row, parent);
        }

        /// <summary>The grid's rows keep their order: parent rows stand before their detail rows.</summary>
        private void InitializeOne(C1FlexGrid grid)
        {
            grid.AllowSorting = false;
        }

        private void FlexGrid_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void fgGcl_SelectionChanging(object sender, CellRangeEventArgs e)
        {
        }

        private void fgGclBf_SelectionChanging(object sender, CellRangeEventArgs e)
        {
        }
    }
}
