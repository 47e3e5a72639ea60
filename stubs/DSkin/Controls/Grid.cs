// Stands in for DSkin.Controls.DSkinGridList and its columns, rows, cells and cell templates (DSkin
// skin library, not served). Rows are built from DataSource (a list or a DataTable/DataView); each
// cell shows its column's CellTemplate, or its value as text. With EnablePage the rows are shown a
// page at a time, switched by the page buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public class DSkinGridListColumn
    {
        private readonly DuiLabel item = new DuiLabel { TextAlign = ContentAlignment.MiddleCenter };

        public DSkinGridListColumn() { Width = 100; Visible = true; }

        /// <summary>The header element.</summary>
        public DuiLabel Item { get { return item; } }
        public string HeaderText { get { return item.Text; } set { item.Text = value; } }
        public string Name { get; set; }
        public string DataPropertyName { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        /// <summary>DSkin's own spelling of Visible (052's bill forms use it).</summary>
        public bool Visble { get { return Visible; } set { Visible = value; } }
        /// <summary>Whether a header click sorts by this column; kept for the callers (the stand-in does not sort).</summary>
        public bool EnabledOrder { get; set; }
        public DockStyle DockStyle { get; set; }
        public Type CellTemplate { get; set; }
        public object Tag { get; set; }
    }

    public class DSkinGridListColumnCollection : DSkin.Common.Collection<DSkinGridListColumn>
    {
        private readonly DSkinGridList grid;

        internal DSkinGridListColumnCollection(DSkinGridList grid) { this.grid = grid; }

        protected override void InsertItem(int index, DSkinGridListColumn c) { base.InsertItem(index, c); grid.Rebuild(); }
        protected override void ClearItems() { base.ClearItems(); grid.Rebuild(); }
    }

    public class DSkinGridListCell
    {
        public DSkinGridListCell(DSkinGridListRow row, DSkinGridListColumn column) { DSkinGridListRow = row; Column = column; }

        public object Value { get; set; }
        public object Tag { get; set; }
        /// <summary>Text colour of the cell (052's frmHWCompare marks differing values).</summary>
        public Color ForeColor { get { return CellControl == null ? Color.Empty : CellControl.ForeColor; } set { if (CellControl != null) CellControl.ForeColor = value; } }
        public DSkinGridListRow DSkinGridListRow { get; private set; }
        public DSkinGridListColumn Column { get; private set; }
        /// <summary>The cell's container element (holds the template or text label).</summary>
        public DuiBaseControl CellControl { get; internal set; }
        public Size ContentSize { get { return CellControl == null ? Size.Empty : CellControl.Size; } }
        /// <summary>The column's template element shown in this cell (null when the cell shows text).</summary>
        public DSkinGirdListCellTemplate Template { get; internal set; }
        /// <summary>The text the cell shows; setting it sets Value and the shown text.</summary>
        public string Text
        {
            get { return Convert.ToString(Value); }
            set
            {
                Value = value;
                if (Template == null && CellControl != null)
                    foreach (DuiBaseControl c in CellControl.Controls)
                        if (c is DuiLabel) c.Text = value;
            }
        }
    }

    public class DSkinGridListRow
    {
        public DSkinGridListRow() { Cells = new DSkinGridListCellCollection(); Item = new DuiBaseControl(); Item.Tag = this; }

        public DSkinGridListCellCollection Cells { get; private set; }
        public object RowData { get; set; }
        public object Tag { get; set; }
        /// <summary>The row element.</summary>
        public DuiBaseControl Item { get; private set; }
    }

    public class DSkinGridListRowCollection : DSkin.Common.Collection<DSkinGridListRow> { }

    /// <summary>The cells of a row; InnerList is the list itself (081's CtrQBResult reads cells by position through it).</summary>
    public class DSkinGridListCellCollection : List<DSkinGridListCell>
    {
        public List<DSkinGridListCell> InnerList { get { return this; } }
    }

    /// <summary>Base of cell templates: an element shown in a cell, with the cell it shows.</summary>
    public class DSkinGirdListCellTemplate : DuiBaseControl
    {
        public DSkinGridListCell Cell { get; set; }
        public DSkinGridList DSkinGridList { get; set; }

        /// <summary>The value of the cell shown.</summary>
        public object Value
        {
            get { return Cell == null ? null : Cell.Value; }
            set { if (Cell != null) Cell.Value = value; }
        }

        /// <summary>Whether the template takes the focus when clicked (061's NumericTemplate/TxtTemplate set it).</summary>
        public bool CanFocus { get; set; }

        /// <summary>Whether the template draws a border (061's TxtTemplate turns it off).</summary>
        public bool ShowBorder { get; set; }
    }

    public class DSkinGridListCellTemplate : DSkinGirdListCellTemplate { }

    public class DSkinGridListMouseEventArgs : EventArgs
    {
        public DSkinGridListMouseEventArgs(DSkinGridListRow item, int cellIndex) { Item = item; CellIndex = cellIndex; }

        public DSkinGridListRow Item { get; private set; }
        public int CellIndex { get; private set; }
    }

    /// <summary>The row area of a DSkinGridList; Value is its scroll position in pixels.</summary>
    public class DSkinGridListInnerListBox
    {
        private readonly DSkinGridList grid;

        internal DSkinGridListInnerListBox(DSkinGridList grid) { this.grid = grid; }

        public double Value
        {
            get { return grid.ScrollOffset; }
            set { grid.ScrollOffset = (int)value; }
        }
    }

    public partial class DSkinGridList : DSkinBaseControl, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private object dataSource;
        private int pageIndex;
        private int scroll;
        private DSkinGridListRow selected;
        private readonly DuiBaseControl pager = new DuiBaseControl { Height = 30 };

        public DSkinGridList()
        {
            Columns = new DSkinGridListColumnCollection(this);
            Rows = new DSkinGridListRowCollection();
            SelectedItems = new List<DSkinGridListRow>();
            ColumnHeight = 30;
            RowHeight = 30;
            PageSize = 20;
            ColumnHeadersVisible = true;
            FirstPageButton = PageButton("|<", delegate { PageIndex = 0; });
            BackPageButton = PageButton("<", delegate { PageIndex--; });
            NextPageButton = PageButton(">", delegate { PageIndex++; });
            LastPageButton = PageButton(">|", delegate { PageIndex = PageCount - 1; });
            GoPageButton = PageButton("Go", delegate { });
            VScrollBar = new DuiScrollBar();
            HScrollBar = new DuiScrollBar { Orientation = Orientation.Horizontal };
        }

        private DuiButton PageButton(string text, EventHandler<DuiMouseEventArgs> click)
        {
            DuiButton b = new DuiButton { Text = text, Size = new Size(40, 24) };
            b.MouseClick += click;
            pager.Controls.Add(b);
            return b;
        }

        public DSkinGridListColumnCollection Columns { get; private set; }
        public DSkinGridListRowCollection Rows { get; private set; }
        public List<DSkinGridListRow> SelectedItems { get; private set; }
        public DuiButton FirstPageButton { get; private set; }
        public DuiButton BackPageButton { get; private set; }
        public DuiButton NextPageButton { get; private set; }
        public DuiButton LastPageButton { get; private set; }
        public DuiButton GoPageButton { get; private set; }
        public DuiScrollBar VScrollBar { get; private set; }
        public DuiScrollBar HScrollBar { get; private set; }
        public int ColumnHeight { get; set; }
        public int RowHeight { get; set; }
        public bool ColumnHeadersVisible { get; set; }
        public Font HeaderFont { get; set; }
        public Color HeaderForeColor { get; set; }
        public Color HeaderBackColor { get; set; }
        public Color SingleItemsBackColor { get; set; }
        public Color DoubleItemsBackColor { get; set; }
        public Color HoverItemsBackColor { get; set; }
        public Color SelectedItemsBackColor { get; set; }
        public Color GridLineColor { get; set; }
        public GridLineShowModes GridLineShowMode { get; set; }
        public bool EnabledOrder { get; set; }
        public bool EnablePage { get; set; }
        public int PageSize { get; set; }

        public int RowCount { get { return Rows.Count; } }

        public DSkinGridListInnerListBox InnerListBox { get { return new DSkinGridListInnerListBox(this); } }

        internal int ScrollOffset
        {
            get { return scroll; }
            set { scroll = Math.Max(0, value); LayoutRows(); }
        }

        public int PageCount { get { return Rows.Count == 0 ? 1 : (Rows.Count + PageSize - 1) / PageSize; } }

        /// <summary>The page shown (from 0), kept within the pages there are.</summary>
        public int PageIndex
        {
            get { return pageIndex; }
            set { pageIndex = Math.Max(0, Math.Min(PageCount - 1, value)); scroll = 0; LayoutRows(); }
        }

        public event EventHandler<DSkinGridListMouseEventArgs> ItemClick;

        public DSkinGridListRow SelectedItem
        {
            get { return selected; }
            set
            {
                if (selected != null) selected.Item.IsSelected = false;
                selected = value;
                SelectedItems.Clear();
                if (value != null) { value.Item.IsSelected = true; SelectedItems.Add(value); }
                Recolor(Rows);
            }
        }

        /// <summary>A list (IEnumerable) or a DataTable/DataView; each entry becomes a row.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Rebuild(); }
        }

        private static object ValueOf(object data, string property)
        {
            if (string.IsNullOrEmpty(property) || data == null) return null;
            DataRowView v = data as DataRowView;
            if (v != null) return v.Row.Table.Columns.Contains(property) ? v[property] : null;
            DataRow r = data as DataRow;
            if (r != null) return r.Table.Columns.Contains(property) ? r[property] : null;
            PropertyDescriptor p = TypeDescriptor.GetProperties(data).Find(property, false);
            return p == null ? null : p.GetValue(data);
        }

        internal void Rebuild()
        {
            foreach (DSkinGridListRow old in Rows) old.Item.Dispose();
            Rows.Clear();
            selected = null;
            SelectedItems.Clear();
            IEnumerable items = dataSource is DataTable ? ((DataTable)dataSource).DefaultView : dataSource as IEnumerable;
            if (items != null && !(items is string))
                foreach (object data in items) AddRow(data);
            pageIndex = 0;
            scroll = 0;
            LayoutRows();
        }

        private void AddRow(object data)
        {
            DSkinGridListRow row = new DSkinGridListRow { RowData = data };
            row.Item.MouseClick += Row_MouseClick;
            foreach (DSkinGridListColumn col in Columns)
            {
                DSkinGridListCell cell = new DSkinGridListCell(row, col) { Value = ValueOf(data, col.DataPropertyName) };
                DuiBaseControl box = new DuiBaseControl();
                cell.CellControl = box;
                DuiBaseControl content;
                if (col.CellTemplate != null)
                {
                    DSkinGirdListCellTemplate t = (DSkinGirdListCellTemplate)Activator.CreateInstance(col.CellTemplate);
                    t.Cell = cell;
                    t.DSkinGridList = this;
                    cell.Template = t;
                    content = t;
                }
                else content = new DuiLabel { Text = Convert.ToString(cell.Value), TextAlign = ContentAlignment.MiddleCenter, AutoEllipsis = true };
                content.Dock = DockStyle.Fill;
                box.Controls.Add(content);
                row.Cells.Add(cell);
                row.Item.Controls.Add(box);
            }
            Rows.Add(row);
        }

        private void Row_MouseClick(object sender, DuiMouseEventArgs e)
        {
            DSkinGridListRow row = (DSkinGridListRow)((DuiBaseControl)sender).Tag;
            int index = -1;
            for (int i = 0; i < row.Cells.Count; i++)
                if (row.Cells[i].CellControl.Bounds.Contains(e.Location)) index = i;
            SelectedItem = row;
            ItemClick?.Invoke(this, new DSkinGridListMouseEventArgs(row, index));
        }

        /// <summary>Column widths: fixed widths first, Fill columns share what is left.</summary>
        private int[] Widths()
        {
            int[] w = new int[Columns.Count];
            int fixedWidth = 0, fills = 0;
            for (int i = 0; i < w.Length; i++)
            {
                if (!Columns[i].Visible) continue;
                if (Columns[i].DockStyle == DockStyle.Fill) fills++;
                else { w[i] = Columns[i].Width; fixedWidth += w[i]; }
            }
            for (int i = 0; i < w.Length; i++)
                if (Columns[i].Visible && Columns[i].DockStyle == DockStyle.Fill) w[i] = Math.Max(0, (ClientSize.Width - fixedWidth) / fills);
            return w;
        }

        /// <summary>Places header, the rows of the shown page and the page buttons.</summary>
        private void LayoutRows()
        {
            DUIControls.Clear();
            int[] w = Widths();
            int y = 0;
            if (ColumnHeadersVisible)
            {
                int x = 0;
                for (int i = 0; i < Columns.Count; i++)
                {
                    DuiLabel h = Columns[i].Item;
                    h.Visible = Columns[i].Visible;
                    h.SetBounds(new Rectangle(x, 0, w[i], ColumnHeight), false);
                    if (HeaderFont != null) h.Font = HeaderFont;
                    if (!HeaderForeColor.IsEmpty) h.ForeColor = HeaderForeColor;
                    DUIControls.Add(h);
                    x += w[i];
                }
                y = ColumnHeight;
            }
            int first = EnablePage ? pageIndex * PageSize : 0;
            int last = EnablePage ? Math.Min(Rows.Count, first + PageSize) : Rows.Count;
            y -= scroll;
            for (int r = first; r < last; r++)
            {
                DSkinGridListRow row = Rows[r];
                int x = 0;
                for (int i = 0; i < row.Cells.Count && i < w.Length; i++)
                {
                    row.Cells[i].CellControl.Visible = Columns[i].Visible;
                    row.Cells[i].CellControl.SetBounds(new Rectangle(x, 0, w[i], RowHeight), false);
                    x += w[i];
                }
                row.Item.SetBounds(new Rectangle(0, y, ClientSize.Width, RowHeight), false);
                DUIControls.Add(row.Item);
                y += RowHeight;
            }
            if (EnablePage)
            {
                pager.SetBounds(new Rectangle(0, ClientSize.Height - pager.Height, ClientSize.Width, pager.Height), false);
                int x = 4;
                foreach (DuiBaseControl b in pager.Controls) { b.Location = new Point(x, 3); x += b.Width + 4; }
                DUIControls.Add(pager);
            }
            Recolor(Rows);
        }

        private void Recolor(IList<DSkinGridListRow> rows)
        {
            for (int r = 0; r < rows.Count; r++)
            {
                DSkinGridListRow row = rows[r];
                row.Item.BackColor = row == selected && !SelectedItemsBackColor.IsEmpty ? SelectedItemsBackColor
                    : (r % 2 == 0 ? SingleItemsBackColor : DoubleItemsBackColor);
                if (row.Item.BackColor.IsEmpty) row.Item.BackColor = Color.Transparent;
                if (GridLineShowMode != GridLineShowModes.None && !GridLineColor.IsEmpty)
                {
                    row.Item.Borders.BottomColor = GridLineColor;
                    row.Item.Borders.BottomWidth = 1;
                }
            }
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); LayoutRows(); }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int shown = (EnablePage ? Math.Min(PageSize, Rows.Count - pageIndex * PageSize) : Rows.Count) * RowHeight;
            int room = ClientSize.Height - (ColumnHeadersVisible ? ColumnHeight : 0) - (EnablePage ? pager.Height : 0);
            scroll = Math.Max(0, Math.Min(Math.Max(0, shown - room), scroll - Math.Sign(e.Delta) * RowHeight));
            LayoutRows();
        }
    }
}
