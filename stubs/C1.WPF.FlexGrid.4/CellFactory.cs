// Stand-in for ComponentOne C1.WPF.FlexGrid.ICellFactory / CellFactory: builds the element shown in each cell.
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.FlexGrid
{
    public interface ICellFactory
    {
        FrameworkElement CreateCell(C1FlexGrid grid, CellType cellType, CellRange range);
        void DisposeCell(C1FlexGrid grid, CellType cellType, FrameworkElement cell);
    }

    public class CellFactory : ICellFactory
    {
        /// <summary>An alignment kept on the factory (callers set it; the stand-in reads it nowhere).</summary>
        public HorizontalAlignment HorizontalAlignment { get; set; }
        /// <summary>A Border holding the cell's content, with the cell styles applied.</summary>
        public virtual FrameworkElement CreateCell(C1FlexGrid grid, CellType cellType, CellRange range)
        {
            Border bdr = CreateCellBorder(grid, cellType, range);
            switch (cellType)
            {
                case CellType.Cell: CreateCellContent(grid, bdr, range); break;
                case CellType.ColumnHeader: CreateColumnHeaderContent(grid, bdr, range); break;
                case CellType.RowHeader: CreateRowHeaderContent(grid, bdr, range); break;
                case CellType.TopLeft: CreateTopLeftContent(grid, bdr, range); break;
            }
            ApplyCellStyles(grid, cellType, range, bdr);
            return bdr;
        }

        public virtual Border CreateCellBorder(C1FlexGrid grid, CellType cellType, CellRange range)
        {
            return new Border();
        }

        public virtual void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange range)
        {
            bdr.Child = new TextBlock { Text = grid.GetCellDisplayValue(range.Row, range.Column) };
        }

        public virtual void CreateColumnHeaderContent(C1FlexGrid grid, Border bdr, CellRange range)
        {
            object h = grid.Columns[range.Column].Header;
            bdr.Child = new TextBlock { Text = h == null ? grid.Columns[range.Column].ColumnName : h.ToString() };
        }

        public virtual void CreateRowHeaderContent(C1FlexGrid grid, Border bdr, CellRange range) { }

        public virtual void CreateTopLeftContent(C1FlexGrid grid, Border bdr, CellRange range) { }

        public virtual void ApplyCellStyles(C1FlexGrid grid, CellType cellType, CellRange range, Border bdr) { }

        public virtual void DisposeCell(C1FlexGrid grid, CellType cellType, FrameworkElement cell) { }
    }
}
