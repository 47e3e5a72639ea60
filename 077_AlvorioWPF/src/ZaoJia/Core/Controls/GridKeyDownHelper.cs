// Own code written for the build: the shared key handling of an entry grid, which no part holds.
// 046's MyCLView hands its grid, the key event and the view model's writer to it.
using System;
using System.Windows.Input;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    public static class GridKeyDownHelper
    {
        /// <summary>
        /// Enter on a selected cell hands its row and column to setValue, which writes the entered value,
        /// and moves the selection one row down when there is one; other keys go on to the grid.
        /// </summary>
        public static void GridKeyDown(C1FlexGrid grid, KeyEventArgs e, Action<int, int> setValue)
        {
            if (grid == null || e.Key != Key.Enter) return;
            CellRange sel = grid.Selection;
            if (!sel.IsValid || sel.Row >= grid.Rows.Count) return;
            setValue(sel.Row, sel.Column);
            if (sel.Row + 1 < grid.Rows.Count)
                grid.Select(sel.Row + 1, sel.Column);
            e.Handled = true;
        }
    }
}
