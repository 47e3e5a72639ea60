// Stand-in (C1.WPF.FlexGrid): the cell access of code written against the grid's row/column-index API
// (065 QdxmViewModel_Hun): an edit event's column as Col, and a cell's value by row and column index.
namespace C1.WPF.FlexGrid
{
    public static class CellByIndex
    {
        extension(CellRangeEventArgs e)
        {
            public int Col => e.CellRange.Column;
        }

        public static object GetValue(this C1FlexGrid grid, int row, int col)
        {
            return grid[row, col];
        }
    }
}
