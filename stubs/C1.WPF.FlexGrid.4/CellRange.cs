// Stand-in for ComponentOne C1.WPF.FlexGrid.CellRange: a block of cells (row, column, row2, column2).
using System;

namespace C1.WPF.FlexGrid
{
    public struct CellRange : IEquatable<CellRange>
    {
        private int _row, _col, _row2, _col2;
        // The grid whose Selection handed out this range (null for a range built by new): Rows reads its rows.
        internal C1FlexGrid _grid;

        public CellRange(int row, int column) : this(row, column, row, column) { }

        public CellRange(int row, int column, int row2, int column2)
        {
            _row = row; _col = column; _row2 = row2; _col2 = column2;
        }

        public static readonly CellRange Empty = new CellRange(-1, -1, -1, -1);

        public int Row { get { return _row; } set { _row = value; } }
        public int Column { get { return _col; } set { _col = value; } }
        /// <summary>The first column (the name some callers use for Column).</summary>
        public int Col { get { return _col; } set { _col = value; } }
        public int Row2 { get { return _row2; } set { _row2 = value; } }
        public int Column2 { get { return _col2; } set { _col2 = value; } }
        public int TopRow { get { return Math.Min(_row, _row2); } }
        public int BottomRow { get { return Math.Max(_row, _row2); } }
        public int LeftColumn { get { return Math.Min(_col, _col2); } }
        public int RightColumn { get { return Math.Max(_col, _col2); } }
        public bool IsValid { get { return _row > -1 && _col > -1 && _row2 > -1 && _col2 > -1; } }
        /// <summary>The rows of the grid this selection belongs to, indexed as the grid's rows; null for a range built by new.</summary>
        public RowCollection Rows { get { return _grid != null ? _grid.Rows : null; } }

        public bool Contains(int row, int col)
        {
            return IsValid && row >= TopRow && row <= BottomRow && col >= LeftColumn && col <= RightColumn;
        }

        public bool Contains(CellRange rng)
        {
            return rng.IsValid && Contains(rng.TopRow, rng.LeftColumn) && Contains(rng.BottomRow, rng.RightColumn);
        }

        public bool Equals(CellRange other)
        {
            return _row == other._row && _col == other._col && _row2 == other._row2 && _col2 == other._col2;
        }

        public override bool Equals(object obj) { return obj is CellRange && Equals((CellRange)obj); }
        public override int GetHashCode() { return _row ^ (_col << 8) ^ (_row2 << 16) ^ (_col2 << 24); }
        public override string ToString() { return string.Format("({0},{1})-({2},{3})", _row, _col, _row2, _col2); }
    }
}
