// Stand-in (C1.WPF.FlexGrid): C1FlexGrid.CurrentCell in the grid's older form, as 046's AutoMbgjView and DwppView read it.
namespace C1.WPF.FlexGrid
{
    /// <summary>The selection's active cell: its row and column (null when nothing is selected).</summary>
    public class GridCurrentCell
    {
        public GridCurrentCell(Row row, Column column) { Row = row; Column = column; }
        public Row Row { get; private set; }
        public Column Column { get; private set; }
    }
}
