// Stand-in for ComponentOne C1.WPF.FlexGrid RowCol, Row, GroupRow, Column and their collections.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace C1.WPF.FlexGrid
{
    public abstract class RowCol : DependencyObject, INotifyPropertyChanged
    {
        internal C1FlexGrid _grid;
        internal int _index = -1;

        public C1FlexGrid Grid { get { return _grid; } }
        /// <summary>The grid that holds this row or column (the name older callers use for Grid).</summary>
        public C1FlexGrid Owner { get { return _grid; } }
        public int Index { get { return _index; } }
        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.Register("Visibility", typeof(Visibility), typeof(RowCol), new PropertyMetadata(Visibility.Visible));

        public Visibility Visibility { get { return (Visibility)GetValue(VisibilityProperty); } set { SetValue(VisibilityProperty, value); } }
        public bool Visible { get { return Visibility == Visibility.Visible; } set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; } }
        public bool IsVisible { get { return Visible; } set { Visible = value; } }
        public bool IsReadOnly { get; set; }
        public bool IsSelected { get; set; }
        public object Tag { get; set; }
        /// <summary>Whether the row's or column's cells merge; the stand-in draws no cells.</summary>
        public bool AllowMerging { get; set; }
        public double ActualSize { get; protected set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler h = PropertyChanged;
            if (h != null) h(this, new PropertyChangedEventArgs(name));
        }
    }

    public class Row : RowCol
    {
        private readonly Dictionary<int, object> _unbound = new Dictionary<int, object>();
        private double _height = -1;

        public Row() { }
        public Row(object dataItem) { DataItem = dataItem; }
        /// <summary>A name the caller gives the row (e.g. "head" for a header row).</summary>
        public string Name { get; set; }

        public object DataItem { get; set; }
        /// <summary>The style of the row's cells (null: the grid's).</summary>
        public Style Style { get; set; }
        /// <summary>Layout data of the row that a caller may attach (null until set).</summary>
        public RowData Data { get; set; }
        /// <summary>The table the row's item comes from (a DataRowView's table), else the grid's ItemsSource.</summary>
        public object DataSource { get { return DataItem is System.Data.DataRowView drv ? drv.Row.Table : (_grid != null ? _grid.ItemsSource : null); } }
        public double Height { get { return _height; } set { _height = value; ActualSize = value < 0 ? 0 : value; } }
        public double ActualHeight { get { return ActualSize; } }
        public Brush Foreground { get; set; }
        public Brush Background { get; set; }

        /// <summary>The value of the cell in the given column (bound through the column's Binding, or kept in the row).</summary>
        public object this[int col]
        {
            get { return GetDataRaw(_grid.Columns[col]); }
            set { SetDataRaw(_grid.Columns[col], value); }
        }

        public object this[string colName]
        {
            get { return GetDataRaw(_grid.Columns[colName]); }
            set { SetDataRaw(_grid.Columns[colName], value); }
        }

        public object this[Column col]
        {
            get { return GetDataRaw(col); }
            set { SetDataRaw(col, value); }
        }

        public virtual object GetDataRaw(Column col)
        {
            string path = col == null ? null : col.BindingPath;
            if (DataItem != null && !string.IsNullOrEmpty(path))
                return PathValue.Get(DataItem, path);
            object v;
            return col != null && _unbound.TryGetValue(col.Index, out v) ? v : null;
        }

        public virtual void SetDataRaw(Column col, object value)
        {
            string path = col == null ? null : col.BindingPath;
            if (DataItem != null && !string.IsNullOrEmpty(path))
                PathValue.Set(DataItem, path, value);
            else if (col != null)
                _unbound[col.Index] = value;
            OnPropertyChanged("Item[]");
        }
    }

    /// <summary>A row bound to an item of the grid's ItemsSource.</summary>
    public class BoundRow : Row
    {
        public BoundRow() { }
        public BoundRow(object dataItem) : base(dataItem) { }
        /// <summary>Whether the row's text shows bold.</summary>
        public bool IsBold { get; set; }

        /// <summary>The bound item changed: the row's cells are shown again.</summary>
        protected internal virtual void OnPropertyChanged(object dataItem)
        {
            OnPropertyChanged("Item[]");
        }
    }

    /// <summary>Layout data attached to a row: the width its content takes, in characters.</summary>
    public class RowData
    {
        public float CharacterWidth { get; set; }
    }

    /// <summary>The row the grid makes for each item of ItemsSource; its visibility can be set.</summary>
    public class C1FlexGridRow : BoundRow
    {
        public C1FlexGridRow(object dataItem) : base(dataItem) { }
    }

    public class GroupRow : Row
    {
        public int Level { get; set; }
        public bool IsCollapsed { get; set; }
    }

    public class Column : RowCol
    {

        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.Register("Width", typeof(GridLength), typeof(Column), new PropertyMetadata(GridLength.Auto, (d, e) => ((Column)d).ActualSize = ((GridLength)e.NewValue).IsAbsolute ? ((GridLength)e.NewValue).Value : ((Column)d).ActualSize));

        public object Header { get; set; }
        public string ColumnName { get; set; }

        /// <summary>The column's name (its ColumnName).</summary>
        public string Name { get { return ColumnName; } set { ColumnName = value; } }
        public DataTemplate CellTemplate { get; set; }
        public DataTemplate CellEditingTemplate { get; set; }
        public DataMapCollection DataMap { get; set; }
        public string PickListMember { get; set; }
        public string SelectedValuePath { get; set; }
        public FontWeight FontWeight { get; set; } = FontWeights.Normal;
        public Binding Binding { get; set; }
        public string BindingPath { get { return Binding != null && Binding.Path != null ? Binding.Path.Path : ColumnName; } }
        public Type DataType { get; set; } = typeof(object);
        public string Format { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public HorizontalAlignment HeaderHorizontalAlignment { get; set; }
        public bool TextWrapping { get; set; }

        /// <summary>The name of the item property the column is bound to (its binding path).</summary>
        public string BoundPropertyName { get { return Binding != null && Binding.Path != null ? Binding.Path.Path : null; } }
        public double MinWidth { get; set; }
        public double MaxWidth { get; set; } = double.PositiveInfinity;

        public GridLength Width
        {
            get { return (GridLength)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); OnPropertyChanged("Width"); }
        }

        public double ActualWidth { get { return ActualSize; } }
    }

    public abstract class RowColCollection<T> : ObservableCollection<T> where T : RowCol
    {
        internal C1FlexGrid _grid;

        protected RowColCollection(C1FlexGrid grid) { _grid = grid; }

        protected override void InsertItem(int index, T item) { item._grid = _grid; base.InsertItem(index, item); Renumber(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Renumber(); }
        protected override void ClearItems() { base.ClearItems(); }
        protected override void MoveItem(int oldIndex, int newIndex) { base.MoveItem(oldIndex, newIndex); Renumber(); }

        private void Renumber()
        {
            for (int i = 0; i < Count; i++) this[i]._index = i;
        }

        public double DefaultSize { get; set; } = -1;

        /// <summary>Runs the action on each row/column in order.</summary>
        public void ForEach(Action<T> action)
        {
            foreach (T item in this.ToList()) action(item);
        }

        /// <summary>Removes count rows/columns from index on.</summary>
        public void RemoveRange(int index, int count)
        {
            if (index < 0 || count < 0 || index + count > Count) throw new ArgumentOutOfRangeException("count");
            for (int i = 0; i < count; i++) RemoveAt(index);
        }
    }

    public class RowCollection : RowColCollection<Row>
    {
        public RowCollection(C1FlexGrid grid) : base(grid) { }

        /// <summary>The header rows above the data rows: none here, the column headers are a panel of their own.</summary>
        public int FixedTop { get { return 0; } }

        /// <summary>The older name of FixedTop (046's TreeGridEditorWindow starts its data rows there).</summary>
        public int Fixed { get { return FixedTop; } }

        /// <summary>Adds a new unbound row at the end and returns it.</summary>
        public Row Add()
        {
            Row row = new Row();
            Add(row);
            return row;
        }
    }

    public class ColumnCollection : RowColCollection<Column>
    {
        public ColumnCollection(C1FlexGrid grid) : base(grid) { }

        /// <summary>The column with this ColumnName (or binding path); null if none.</summary>
        public Column this[string name]
        {
            get { return this.FirstOrDefault(c => c.ColumnName == name || c.BindingPath == name); }
        }

        public bool Contains(string name) { return this[name] != null; }
    }

    /// <summary>The choices a column's cells offer (Column.DataMap); the stand-in draws no cells, so it keeps none.</summary>
    public class DataMapCollection
    {
        public void Add(object key, object value, object display, Color foreColor, Color backColor)
        {
        }
    }

    /// <summary>Reads/writes a dotted property path on an item (the stand-in's binding engine).</summary>
    internal static class PathValue
    {
        public static object Get(object item, string path)
        {
            object o = item;
            foreach (string part in path.Split('.'))
            {
                if (o == null) return null;
                System.Data.DataRowView drv = o as System.Data.DataRowView;
                if (drv != null) { o = drv.Row.Table.Columns.Contains(part) ? drv[part] : null; continue; }
                PropertyDescriptor pd = TypeDescriptor.GetProperties(o).Find(part, false);
                o = pd == null ? null : pd.GetValue(o);
            }
            return o == DBNull.Value ? null : o;
        }

        public static void Set(object item, string path, object value)
        {
            int dot = path.LastIndexOf('.');
            object target = dot < 0 ? item : Get(item, path.Substring(0, dot));
            string name = dot < 0 ? path : path.Substring(dot + 1);
            if (target == null) return;
            System.Data.DataRowView drv = target as System.Data.DataRowView;
            if (drv != null) { drv[name] = value ?? DBNull.Value; return; }
            PropertyDescriptor pd = TypeDescriptor.GetProperties(target).Find(name, false);
            if (pd == null || pd.IsReadOnly) return;
            pd.SetValue(target, value == null || pd.PropertyType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType));
        }
    }
}
