// Own code written for the build: the grid steps that GetExcelView_Qd calls on its Excel grid and no part holds
// (AutoRowReg, DelEmptyRow, DelAnotherRow, GetCellStyle). Written from those calls: find the header and last data
// rows by the header flags, delete empty rows and repeated header rows of the bound table, and a cell's text style.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Media;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    /// <summary>The text style of a grid cell (GetCellStyle).</summary>
    public class ExcelCellStyle
    {
        public Brush Foreground { get; set; }
    }

    internal static class ExcelGridExtensions
    {
        private static string Text(C1FlexGrid grid, int row, int col)
        {
            return ExcelOper.Text(grid.GetCellData(row, col));
        }

        /// <summary>行定位: the header row is the first row (from <paramref name="start"/>, else the top) holding one of the
        /// flags; the end row is the last row below it with a filled cell. -1 for a bound not found.</summary>
        public static void AutoRowReg(this C1FlexGrid grid, int start, int end, List<string> flags, out int indexStart, out int indexEnd)
        {
            indexStart = -1;
            indexEnd = -1;
            int cols = grid.Columns.Count;
            for (int i = Math.Max(start, grid.Rows.Fixed); i < grid.Rows.Count && indexStart < 0; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    string text = Text(grid, i, j);
                    if (text != string.Empty && flags.Any(f => text.Contains(f)))
                    {
                        indexStart = i;
                        break;
                    }
                }
            }
            if (indexStart < 0)
            {
                return;
            }
            for (int i = grid.Rows.Count - 1; i > indexStart; i--)
            {
                if (Enumerable.Range(0, cols).Any(j => Text(grid, i, j) != string.Empty))
                {
                    indexEnd = i;
                    break;
                }
            }
        }

        /// <summary>Deletes, from row <paramref name="start"/> on, the rows of the bound table whose first
        /// <paramref name="cols"/> cells are all empty (or read <paramref name="empty"/>).</summary>
        public static void DelEmptyRow(this C1FlexGrid grid, int start, int cols, string empty)
        {
            DelRows(grid, start, row => Enumerable.Range(0, Math.Min(cols, grid.Columns.Count))
                .All(j => Text(grid, row, j) == string.Empty || Text(grid, row, j) == empty));
        }

        /// <summary>Deletes, from row <paramref name="start"/> on, the rows that repeat the header row above
        /// <paramref name="start"/> in their first <paramref name="cols"/> cells (a sheet's header printed on each page).</summary>
        public static void DelAnotherRow(this C1FlexGrid grid, int start, int cols)
        {
            int head = start - 1;
            if (head < 0 || head >= grid.Rows.Count)
            {
                return;
            }
            int n = Math.Min(cols, grid.Columns.Count);
            DelRows(grid, start, row => Enumerable.Range(0, n).Any(j => Text(grid, head, j) != string.Empty)
                && Enumerable.Range(0, n).All(j => Text(grid, row, j) == Text(grid, head, j)));
        }

        private static void DelRows(C1FlexGrid grid, int start, Func<int, bool> matches)
        {
            var rows = new List<DataRow>();
            for (int i = Math.Max(start, grid.Rows.Fixed); i < grid.Rows.Count; i++)
            {
                DataRowView item = grid.Rows[i].DataItem as DataRowView;
                if (item != null && matches(i))
                {
                    rows.Add(item.Row);
                }
            }
            foreach (DataRow row in rows)
            {
                row.Table.Rows.Remove(row);
            }
        }

        /// <summary>The text style of the cell: its row's foreground, null when the row has none.</summary>
        public static ExcelCellStyle GetCellStyle(this C1FlexGrid grid, int row, int col)
        {
            if (row < 0 || row >= grid.Rows.Count || grid.Rows[row].Foreground == null)
            {
                return null;
            }
            return new ExcelCellStyle { Foreground = grid.Rows[row].Foreground };
        }
    }
}
