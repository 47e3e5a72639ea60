// Own code written for the build: the grid members that the Excel import window (GetZbExcelView) calls on its
// C1FlexGrids, written from those calls: focus a grid on its selected row, delete a row of the bound table,
// rebind after a delete, and the per-row edit lock that BeginningEdit/PrepareCellForEdit consult.
using System.Data;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    internal static class ImportGridExtensions
    {
        /// <summary>Focuses the grid and brings its selected row into view.</summary>
        public static void FocusDataGrid(this C1FlexGrid grid)
        {
            grid.Focus();
            if (grid.Selection.Row >= 0)
            {
                grid.ScrollIntoView(grid.Selection.Row, grid.Selection.Column < 0 ? 0 : grid.Selection.Column);
            }
        }

        /// <summary>Deletes row <paramref name="row"/> of the bound table (none when it is out of range).</summary>
        public static void DelRows(this C1FlexGrid grid, DataTable table, int row)
        {
            if (table != null && row >= 0 && row < table.Rows.Count)
            {
                table.Rows[row].Delete();
                table.AcceptChanges();
            }
        }

        /// <summary>Rebinds the grid to its source so that its rows show the source as it is now.</summary>
        public static void FullRefresh(this C1FlexGrid grid)
        {
            object source = grid.ItemsSource;
            grid.ItemsSource = null;
            grid.ItemsSource = source;
        }

        /// <summary>True when the row is locked against editing.</summary>
        public static bool FullGridDisableEdit(this C1FlexGrid grid, int row)
        {
            return grid.IsReadOnly || (row >= 0 && row < grid.Rows.Count && grid.Rows[row].IsReadOnly);
        }

        /// <summary>Opens the edited cell's row for editing again.</summary>
        public static void UnDisableRowIndex(this C1FlexGrid grid, CellEditEventArgs e)
        {
            if (e.Row >= 0 && e.Row < grid.Rows.Count)
            {
                grid.Rows[e.Row].IsReadOnly = false;
            }
        }
    }
}
