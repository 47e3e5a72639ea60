// Stand-in (C1.WPF.FlexGrid): the column-layout members 086's review-submission views (CsxmJiaoshenView,
// QdxmJiaoshenView) use: a column's DisplayIndex (setting it moves the column), the grid's DataLocations.LocateAt
// (whether a screen point lies on a column border in the header) and the mouse pointer's screen position (Cursor.Pos).
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace C1.WPF.FlexGrid
{
    public static class ColumnLocations
    {
        extension(Column column)
        {
            /// <summary>The column's place among the grid's columns; setting it moves the column there.</summary>
            public int DisplayIndex
            {
                get { return column.Index; }
                set
                {
                    ColumnCollection cols = column.Grid == null ? null : column.Grid.Columns;
                    if (cols != null && column.Index >= 0 && value >= 0 && value < cols.Count && value != column.Index)
                        cols.Move(column.Index, value);
                }
            }
        }

        extension(C1FlexGrid grid)
        {
            public GridDataLocations DataLocations => new GridDataLocations(grid);
        }

        extension(Cursor cursor)
        {
            /// <summary>The mouse pointer's position on the screen (NaN when it is over no shown element).</summary>
            public Point Pos
            {
                get
                {
                    Visual over = Mouse.DirectlyOver as Visual;
                    if (over == null || PresentationSource.FromVisual(over) == null)
                        return new Point(double.NaN, double.NaN);
                    return over.PointToScreen(Mouse.GetPosition((IInputElement)over));
                }
            }
        }
    }

    /// <summary>Tells which area of a grid a screen point lies in.</summary>
    public class GridDataLocations
    {
        private const double SplitTolerance = 3;
        private readonly C1FlexGrid _grid;

        public GridDataLocations(C1FlexGrid grid) { _grid = grid; }

        /// <summary>HeaderSplit when the point is in the column-header band within a few pixels of a column's right edge; else None.</summary>
        public DataAreas LocateAt(Point screenPoint)
        {
            if (double.IsNaN(screenPoint.X) || PresentationSource.FromVisual(_grid) == null)
                return DataAreas.None;
            Point p = _grid.PointFromScreen(screenPoint);
            double headerHeight = 0;
            foreach (Row r in _grid.ColumnHeaders.Rows) headerHeight += r.ActualSize > 0 ? r.ActualSize : 24;
            if (p.Y < 0 || p.Y > headerHeight)
                return DataAreas.None;
            double x = 0;
            foreach (Column c in _grid.RowHeaders.Columns) x += c.ActualWidth;
            foreach (Column c in _grid.Columns)
            {
                if (c.Visible == false) continue;
                x += c.ActualWidth;
                if (System.Math.Abs(p.X - x) <= SplitTolerance)
                    return DataAreas.HeaderSplit;
            }
            return DataAreas.None;
        }
    }
}
