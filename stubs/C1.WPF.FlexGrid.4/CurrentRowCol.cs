// Stand-in (C1.WPF.FlexGrid): the current row and column as 089's GridSelectionView reads them from the grid
// (Row, Col): those of the selection's active cell, -1 when nothing is selected.
namespace C1.WPF.FlexGrid
{
    public static class CurrentRowCol
    {
        extension(C1FlexGrid grid)
        {
            public int Row => grid.Selection.Row;
            public int Col => grid.Selection.Column;
        }
    }
}
