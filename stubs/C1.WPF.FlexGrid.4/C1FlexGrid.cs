// Stand-in for ComponentOne C1.WPF.FlexGrid.C1FlexGrid: a data grid. Here a Control that keeps rows, columns,
// the selection and cell values (bound to ItemsSource items or held unbound); it draws nothing of its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace C1.WPF.FlexGrid
{
    public class C1FlexGrid : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(object), typeof(C1FlexGrid), new PropertyMetadata(null, (d, e) => ((C1FlexGrid)d).OnItemsSourceChanged(e.NewValue)));

        public static readonly DependencyProperty SelectionModeProperty =
            DependencyProperty.Register("SelectionMode", typeof(SelectionMode), typeof(C1FlexGrid), new PropertyMetadata(SelectionMode.Cell));
        private CellRange _selection = CellRange.Empty;

        public C1FlexGrid()
        {
            _rows = new RowCollection(this);
            _columns = new ColumnCollection(this);
            Cells = new GridPanel(this, Rows, Columns);
            ColumnHeaders = new GridPanel(this, new RowCollection(this), Columns);
            ColumnFooters = new GridPanel(this, new RowCollection(this), Columns);
            RowHeaders = new GridPanel(this, Rows, new ColumnCollection(this));
            BottomLeftCornerCells = new GridPanel(this, ColumnFooters.Rows, RowHeaders.Columns);
            ColumnHeaders.Rows.Add(new Row());
            RowHeaders.Columns.Add(new Column());
            CellFactory = new CellFactory();
        }

        private readonly RowCollection _rows;
        private readonly ColumnCollection _columns;

        public RowCollection Rows { get { return _rows; } }
        public ColumnCollection Columns { get { return _columns; } }
        public GridPanel Cells { get; private set; }
        public GridPanel ColumnHeaders { get; private set; }
        public GridPanel RowHeaders { get; private set; }
        public GridPanel ColumnFooters { get; private set; }
        public GridPanel BottomLeftCornerCells { get; private set; }
        public IMergeManager MergeManager { get; set; }
        public FrameworkElement ActiveEditor { get; protected set; }
        /// <summary>The active editor when it is a text cell editor (null otherwise).</summary>
        public GridCellEditor CurrentEditor { get { return ActiveEditor as GridCellEditor; } }
        public Point ScrollPosition { get; set; }
        public Brush SelectionBackground { get; set; }
        public Brush CursorBackground { get; set; }
        public double TreeIndent { get; set; }
        /// <summary>What the group rows show of their rows' values; the stand-in draws no group rows.</summary>
        public GroupRowAggregateTypeEnum GroupRowAggregateType { get; set; }
        public KeyAction KeyActionEnter { get; set; }
        public KeyAction KeyActionTab { get; set; }
        public ClipboardCopyMode ClipboardPasteMode { get; set; }
        public bool IsSynchronizedWithCurrentItem { get; set; }
        public bool AllowSorting { get; set; } = true;
        /// <summary>Whether Ctrl+wheel zooms the grid.</summary>
        public bool MouseWheelZoomEnabled { get; set; } = true;
        public int FrozenBottomRows { get; set; }
        public bool AreRowGroupHeadersFrozen { get; set; }

        /// <summary>The data items of the selected rows.</summary>
        public System.Collections.IList SelectedItems { get; } = new List<object>();

        /// <summary>The selected rows.</summary>
        public IList<Row> SelectedRows { get; } = new List<Row>();

        public System.ComponentModel.ICollectionView CollectionView { get; private set; }
        /// <summary>The grid's collection view under its older name (046 DwppView reads it).</summary>
        public System.ComponentModel.ICollectionView Collection { get { return CollectionView; } }
        public ICellFactory CellFactory { get; set; }

        public bool AutoGenerateColumns { get; set; } = true;
        public bool IsReadOnly { get; set; }
        /// <summary>Whether cells may be edited (the opposite of IsReadOnly).</summary>
        public bool AllowEditing { get { return !IsReadOnly; } set { IsReadOnly = !value; } }
        public bool ShowErrors { get; set; }
        public HeadersVisibility HeadersVisibility { get; set; } = HeadersVisibility.All;
        public SelectionMode SelectionMode
        {
            get { return (SelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }
        public AllowResizing AllowResizing { get; set; }
        public AllowDragging AllowDragging { get; set; }
        public AllowMerging AllowMerging { get; set; }
        public GridLinesVisibility GridLinesVisibility { get; set; }
        public ClipboardCopyMode ClipboardCopyMode { get; set; }
        public int FrozenTopRows { get; set; }
        /// <summary>The frozen rows at the top (the same count as FrozenTopRows).</summary>
        public int FrozenRows { get { return FrozenTopRows; } set { FrozenTopRows = value; } }
        public bool AllowAddNew { get; set; }
        public bool AllowDelete { get; set; }
        public ControlDragMode DragMode { get; set; }
        public ScrollBarVisibility HorizontalScrollBarVisibility { get; set; } = ScrollBarVisibility.Auto;
        public ScrollBarVisibility VerticalScrollBarVisibility { get; set; } = ScrollBarVisibility.Auto;
        /// <summary>The rule that merges cells (the same object as MergeManager).</summary>
        public IMergeManager MergedRange { get { return MergeManager; } set { MergeManager = value; } }
        public object SelectedItem { get; set; }
        /// <summary>The row of the selection (-1 when none); setting it selects that row.</summary>
        public int SelectedIndex { get { return Selection.Row; } set { Select(value, 0); } }

        /// <summary>The items shown, one row each; columns are generated from the first item's properties when AutoGenerateColumns.</summary>
        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        private void OnItemsSourceChanged(object value)
        {
            EventHandler<CellRangeEventArgs> loading = LoadingRows;
            if (loading != null) loading(this, new CellRangeEventArgs(Cells, new CellRange(0, 0, Rows.Count - 1, Columns.Count - 1)));
            Rows.Clear();
            IEnumerable items = value as IEnumerable;
            CollectionView = items == null || value is string ? null : System.Windows.Data.CollectionViewSource.GetDefaultView(items);
            if (items != null && !(value is string))
            {
                if (items is System.Data.DataTable) items = ((System.Data.DataTable)items).DefaultView;
                foreach (object item in items)
                {
                    if (AutoGenerateColumns && Columns.Count == 0) GenerateColumns(item);
                    Rows.Add(CreateBoundRow(item));
                }
            }
            OnLoadedRows(EventArgs.Empty);
            OnItemsSourceChanged(EventArgs.Empty);
        }

        /// <summary>Raises ItemsSourceChanged once the rows of a new ItemsSource are made.</summary>
        protected virtual void OnItemsSourceChanged(EventArgs e)
        {
            EventHandler h = ItemsSourceChanged;
            if (h != null) h(this, e);
        }

        /// <summary>Raises LoadedRows (over all cells) after the rows are made from ItemsSource.</summary>
        protected virtual void OnLoadedRows(EventArgs e)
        {
            EventHandler<CellRangeEventArgs> h = LoadedRows;
            if (h != null) h(this, new CellRangeEventArgs(Cells, new CellRange(0, 0, Rows.Count - 1, Columns.Count - 1)));
        }

        /// <summary>Called before a group row opens or closes; this stand-in shows no group rows, so nothing calls it.</summary>
        protected virtual void OnGroupCollapsedChanging(CellRangeEventArgs e)
        {
        }

        /// <summary>The row made for each item of ItemsSource; derived grids return their own row type.</summary>
        protected virtual Row CreateBoundRow(object dataItem)
        {
            return new C1FlexGridRow(dataItem);
        }

        private void GenerateColumns(object item)
        {
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(item))
                Columns.Add(new Column { ColumnName = pd.Name, Header = pd.DisplayName, DataType = pd.PropertyType, Binding = new Binding(pd.Name) });
        }

        public CellRange Selection
        {
            get { CellRange s = _selection; s._grid = this; return s; }
            set
            {
                _selection = value; _selection._grid = null;
                EventHandler<CellRangeEventArgs> h = SelectionChanged;
                if (h != null) h(this, new CellRangeEventArgs(Cells, value));
            }
        }

        public Row CurrentRow { get { return _selection.IsValid && _selection.Row < Rows.Count ? Rows[_selection.Row] : null; } }
        /// <summary>The selection's active cell (its Row and Column, null when nothing is selected).</summary>
        public GridCurrentCell CurrentCell { get { return new GridCurrentCell(CurrentRow, CurrentColumn); } }
        public Column CurrentColumn { get { return _selection.IsValid && _selection.Column < Columns.Count ? Columns[_selection.Column] : null; } }

        public void Select(int row, int col) { Selection = new CellRange(row, col); }
        /// <summary>Adds the range's rows to the selected rows and widens Selection to cover it.</summary>
        public void AddToSelection(CellRange rng)
        {
            for (int r = rng.TopRow; r <= rng.BottomRow && r < Rows.Count; r++)
                if (r >= 0 && !SelectedRows.Contains(Rows[r])) { Rows[r].IsSelected = true; SelectedRows.Add(Rows[r]); }
            Selection = _selection.IsValid ? new CellRange(Math.Min(_selection.TopRow, rng.TopRow), Math.Min(_selection.LeftColumn, rng.LeftColumn), Math.Max(_selection.BottomRow, rng.BottomRow), Math.Max(_selection.RightColumn, rng.RightColumn)) : rng;
        }
        public void Select(CellRange rng, bool scrollIntoView = true) { Selection = rng; }
        public void Select(int row, int col, bool scrollIntoView) { Selection = new CellRange(row, col); }
        /// <summary>Selects the range from (row, col) to (row2, col2), negative starts meaning the first; in ListBox mode its rows become the selected rows.</summary>
        public void Select(int row, int col, int row2, int col2, bool scrollIntoView)
        {
            CellRange rng = new CellRange(Math.Max(row, 0), Math.Max(col, 0), row2, col2);
            if (SelectionMode == SelectionMode.ListBox)
                AddToSelection(rng);
            else
                Selection = rng;
        }

        public object this[int row, int col]
        {
            get { return Rows[row][col]; }
            set { Rows[row][col] = value; }
        }

        public object this[int row, string colName]
        {
            get { return Rows[row][colName]; }
            set { Rows[row][colName] = value; }
        }

        public object GetCellData(int row, int col) { return this[row, col]; }
        /// <summary>Whether the grid scrolls the selected cell into view when the selection changes.</summary>
        public bool AutoScrollIntoView { get; set; }
        /// <summary>The cell's value; the stand-in keeps no display formats, so the raw value either way.</summary>
        public object GetCellData(int row, int col, bool raw) { return this[row, col]; }
        public void SetCellData(int row, int col, object value) { this[row, col] = value; }

        /// <summary>How a cell is selected: the cursor cell, inside the selection, or not.</summary>
        public SelectedState GetSelectedState(CellRange rng)
        {
            if (_selection.IsValid && rng.Row == _selection.Row && rng.Column == _selection.Column) return SelectedState.Cursor;
            return _selection.Contains(rng.Row, rng.Column) ? SelectedState.Selected : SelectedState.None;
        }

        /// <summary>No layout is drawn by the stand-in, so nothing lies under the pointer.</summary>
        public HitTestInfo HitTest(Point pt) { return new HitTestInfo(-1, -1); }
        public HitTestInfo HitTest(System.Windows.Input.MouseEventArgs e) { return HitTest(e.GetPosition(this)); }

        public bool StartEditing() { return StartEditing(true); }
        public bool StartEditing(bool fullEdit) { return !IsReadOnly && _selection.IsValid; }
        public bool StartEditing(bool fullEdit, int row, int col) { Select(row, col); return StartEditing(fullEdit); }
        public bool FinishEditing() { ActiveEditor = null; return true; }
        public bool FinishEditing(bool cancel) { ActiveEditor = null; return true; }
        public void Refresh() { }
        public void InvalidateCellsLayout() { }

        public string GetCellDisplayValue(int row, int col)
        {
            object v = this[row, col];
            if (v == null) return "";
            string fmt = Columns[col].Format;
            IFormattable f = v as IFormattable;
            return f != null && !string.IsNullOrEmpty(fmt) ? f.ToString(fmt, null) : v.ToString();
        }

        /// <summary>Writes the visible columns (a header row, then the shown text of each row) as an .xlsx workbook, whatever the file's extension.</summary>
        public void Save(string fileName, FileFormat format)
        {
            C1.WPF.Excel.C1XLBook book = new C1.WPF.Excel.C1XLBook();
            C1.WPF.Excel.XLSheet sheet = book.Sheets[0];
            int x = 0;
            foreach (Column col in Columns)
            {
                if (!col.Visible) continue;
                sheet[0, x].Value = col.Header ?? col.ColumnName;
                for (int r = 0; r < Rows.Count; r++)
                    if (Rows[r].Visible) sheet[r + 1, x].Value = GetCellDisplayValue(r, col.Index);
                x++;
            }
            using (System.IO.FileStream fs = System.IO.File.Create(fileName))
                book.Save(fs);
        }

        public void ScrollIntoView(int row, int col) { }
        public void AutoSizeColumns(int col, int col2, double extraSpace, bool allowShrink, bool includeColumnHeaders) { }
        public void AutoSizeRows(int row, int row2, double extraSpace, bool allowShrink) { }
        public void Invalidate() { }

        public event System.Windows.Input.MouseButtonEventHandler DoubleClick;
        public event EventHandler<CellRangeEventArgs> SelectionChanged;
        public event EventHandler<CellRangeEventArgs> SelectionChanging;
        public event EventHandler<CellEditEventArgs> BeginningEdit;
        public event EventHandler<CellEditEventArgs> PrepareCellForEdit;
        public event EventHandler<CellEditEventArgs> CellEditEnded;
        /// <summary>Raised before the rows of a new ItemsSource are made.</summary>
        public event EventHandler<CellRangeEventArgs> LoadingRows;
        public event EventHandler<CellRangeEventArgs> LoadedRows;
        public event EventHandler ItemsSourceChanged;
        public event EventHandler ScrollPositionChanged;
        public event EventHandler ScrollPositionChanging;
        public event EventHandler SelectedItemChanged;
        public event EventHandler<CellRangeEventArgs> ResizedColumn;
        public event EventHandler<CellRangeEventArgs> DraggedColumn;
    }

    public class CellRangeEventArgs : EventArgs
    {
        public CellRangeEventArgs(GridPanel panel, CellRange rng) { Panel = panel; CellRange = rng; }
        public GridPanel Panel { get; private set; }
        public CellRange CellRange { get; private set; }
        /// <summary>The row's index; read as an int. Code written against the row object reads its DataItem through it.</summary>
        public CellRow Row { get { return new CellRow(Panel, CellRange.Row); } }
        /// <summary>The column's index; read as an int. Code written against the column object reads its Name through it.</summary>
        public CellColumn Column { get { return new CellColumn(Panel, CellRange.Column); } }
        /// <summary>The cell of the event: its row and column indexes and its Column object.</summary>
        public EventCell Cell { get { return new EventCell(Panel, CellRange); } }
        public bool Cancel { get; set; }
    }

    /// <summary>The cell of an event (CellRangeEventArgs.Cell): Row and Col are indexes, Column is the column object.</summary>
    public struct EventCell
    {
        private readonly GridPanel _panel;
        private readonly CellRange _range;
        public EventCell(GridPanel panel, CellRange range) { _panel = panel; _range = range; }
        public int Row { get { return _range.Row; } }
        public int Col { get { return _range.Column; } }
        public Column Column { get { return _panel != null && _range.Column >= 0 && _range.Column < _panel.Columns.Count ? _panel.Columns[_range.Column] : null; } }
    }

    /// <summary>A column index of an event, converting to int; Name is the name of the column at that index.</summary>
    public struct CellColumn
    {
        private readonly GridPanel _panel;
        private readonly int _index;
        public CellColumn(GridPanel panel, int index) { _panel = panel; _index = index; }
        public static implicit operator int(CellColumn c) { return c._index; }
        public string Name { get { return _panel != null && _index >= 0 && _index < _panel.Columns.Count ? _panel.Columns[_index].Name : null; } }
        /// <summary>The column's place among the columns (its index).</summary>
        public int DisplayIndex { get { return _index; } }
        /// <summary>The width of the column at that index (Auto when there is none).</summary>
        public GridLength Width { get { return _panel != null && _index >= 0 && _index < _panel.Columns.Count ? _panel.Columns[_index].Width : GridLength.Auto; } }
        public override string ToString() { return _index.ToString(); }
        /// <summary>The column's header as its header cell shows it (Content).</summary>
        public ContentControl HeaderPresenter { get { return new ContentControl { Content = _panel != null && _index >= 0 && _index < _panel.Columns.Count ? _panel.Columns[_index].Header : null }; } }
    }

    /// <summary>A row index of an event, converting to int; DataItem is the item bound to the row at that index.</summary>
    public struct CellRow
    {
        private readonly GridPanel _panel;
        private readonly int _index;
        public CellRow(GridPanel panel, int index) { _panel = panel; _index = index; }
        public static implicit operator int(CellRow r) { return r._index; }
        public int Index { get { return _index; } }
        public object DataItem { get { return _panel != null && _index >= 0 && _index < _panel.Rows.Count ? _panel.Rows[_index].DataItem : null; } }
        public override string ToString() { return _index.ToString(); }
    }

    public class CellEditEventArgs : CellRangeEventArgs
    {
        public CellEditEventArgs(GridPanel panel, CellRange rng) : base(panel, rng) { }
        public FrameworkElement Editor { get; set; }
    }

    /// <summary>One area of the grid (cells, row headers, column headers, top-left corner).</summary>
    public class GridPanel : Control
    {
        public GridPanel(C1FlexGrid grid, RowCollection rows, ColumnCollection cols)
        {
            Rows = rows; Columns = cols;
            rows._grid = grid; cols._grid = grid;
        }

        public RowCollection Rows { get; private set; }
        public ColumnCollection Columns { get; private set; }

        public object this[int row, int col]
        {
            get { return Rows[row][Columns[col]]; }
            set { Rows[row][Columns[col]] = value; }
        }
    }

    public enum SelectedState { None, Selected, Cursor }

    /// <summary>Where a point lies in the grid.</summary>
    public class HitTestInfo
    {
        public HitTestInfo(int row, int column)
        {
            Row = row; Column = column;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        public CellRange CellRange { get { return new CellRange(Row, Column); } }
    }

    /// <summary>Decides which cells show merged (C1FlexGrid.MergeManager).</summary>
    public interface IMergeManager
    {
        CellRange GetMergedRange(C1FlexGrid grid, CellType cellType, CellRange range);
    }

    /// <summary>A combo box used as a cell editor.</summary>
    public class C1FlexComboBox : ComboBox
    {
    }
}
