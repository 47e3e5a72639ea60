// Stand-in (C1.WPF.FlexGrid): C1FlexGrid.CurrentCell in the grid's older form, as 046's AutoMbgjView and DwppView read it
// and 044's DwppViewModel starts an edit through it (IsEditing = true).
namespace C1.WPF.FlexGrid
{
    /// <summary>The selection's active cell: its row and column (null when nothing is selected).</summary>
    public class GridCurrentCell
    {
        public GridCurrentCell(Row row, Column column) { Row = row; Column = column; }
        public Row Row { get; private set; }
        public Column Column { get; private set; }
        /// <summary>The cell's row and column index; -1 when there is none.</summary>
        public int RowIndex { get { return Row == null ? -1 : Row.Index; } }
        public int ColumnIndex { get { return Column == null ? -1 : Column.Index; } }
        /// <summary>Whether the cell is being edited; setting true starts the grid's edit of it, false finishes it.</summary>
        public bool IsEditing
        {
            get { return Row != null && Row.Grid != null && Row.Grid.ActiveEditor != null; }
            set
            {
                C1FlexGrid grid = Row == null ? null : Row.Grid;
                if (grid == null) return;
                if (value) grid.StartEditing(); else grid.FinishEditing();
            }
        }
    }
}
