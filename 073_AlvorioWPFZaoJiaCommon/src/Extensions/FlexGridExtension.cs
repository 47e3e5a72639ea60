/*
 * Static helpers that set up and drive C1FlexGrid controls: default grid settings, a custom drawn
 * column-header layer, row search and scrolling, right-click row selection, conditional cell
 * merging for account lists, and row/column auto-sizing from cell text. The static fields are
 * shared by every grid: headerFont and headerTypeface are built from the first grid passed to
 * SetFgHeaderVisiual and reused afterwards, and DefaultText feeds ChangeData. SetFgDefault calls
 * BeginUpdate and leaves it open, while AccountFlexGridInit calls EndUpdate without opening one,
 * so calling the two in that order brackets their settings in a single update.
 */
using C1.WPF;
using C1.WPF.FlexGrid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Text;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using SelectionMode = C1.WPF.FlexGrid.SelectionMode;

namespace Alvorio.WPF.ZaoJia.Common.Extensions
{
    public partial class FlexGridExtension
    {
        /// <summary>
        /// Value that ChangeData assigns as the grid's ItemsSource.
        /// </summary>
        public static string DefaultText;
        /// <summary>
        /// Created once, from the header font of the first grid drawn by SetFgHeaderVisiual, and
        /// then kept for every later call.
        /// </summary>
        private static System.Drawing.Font headerFont;
        /// <summary>
        /// Cached together with headerFont; every header label drawn by SetFgHeaderVisiual uses
        /// this typeface.
        /// </summary>
        private static System.Windows.Media.Typeface headerTypeface;
        public static void SetFgDefault(C1FlexGrid fg, SelectionMode sm = SelectionMode.MultiRange, bool IsCursorSame = false)
        {
            HelperParameter.AutoDeleteRecord(fg);
            fg.BeginUpdate();
            fg.HeadersVisibility = HeadersVisibility.All;
            fg.IsReadOnly = true;
            fg.AllowResizing = AllowResizing.Rows;
            fg.ShowErrors = true;
            fg.SelectionMode = sm;
            // Replaces the All value set a few lines above, so only column and row headers end up
            // visible.
            fg.HeadersVisibility = HeadersVisibility.Column | HeadersVisibility.Row;
            fg.AllowDragging = AllowDragging.None;
            fg.AutoGenerateColumns = true;
            fg.FrozenColumns = 0;
            fg.FrozenTopRows = 0;
            fg.IsSelectionHidden = false;
            fg.ShowClipboardCopyHeaders = true;
            fg.GridLinesVisibility = GridLinesVisibility.All;
            fg.BorderVisibility = Visibility.Visible;
            fg.BorderThickness = new Thickness(0.5);
            fg.BorderColor = HelperParameter.GridBorderBrush;
            if(IsCursorSame)
            {
                // Removing the handler before adding it keeps at most one fg_CursorMove
                // subscription, even when SetFgDefault is called on the same grid more than once.
                fg.CursorMove -= fg_CursorMove ;
                fg.CursorMove += fg_CursorMove;
            }
        }
        /// <summary>
        /// Lets Ctrl+X, C, V, A, F and Z reach the grid by leaving them unhandled, and marks every
        /// key that has no case of its own as handled so it is suppressed. With Left or Right the
        /// current cell moves one column to the opposite side when the column's sort order is
        /// Descending or Ascending. With any other sort order the key keeps its default move.
        /// </summary>
        private static void fg_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            C1FlexGrid fg = sender as C1FlexGrid;

            switch (e.Key)
            {
                case Key.X:
                case Key.C:
                case Key.V:
                case Key.A:
                case Key.F:
                case Key.Z:
                    {
                        if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                        {
                            e.Handled = false;
                        }
                        break;
                    }
                case Key.Left:
                    {
                        if (fg.CurrentCell.Column.SortOrder == SortOrder.Descending)
                        {
                            e.Handled = true; //阻止默认方向键移动单元格
                            fg.CurrentCell = fg.Rows[fg.CurrentCell.Row.Index][fg.CurrentCell.Column.Index + 1];
                        }
                        break;
                    }
                case Key.Right:
                    {
                        if (fg.CurrentCell.Column.SortOrder == SortOrder.Ascending)
                        {
                            e.Handled = true; //阻止默认方向键移动单元格
                            fg.CurrentCell = fg.Rows[fg.CurrentCell.Row.Index][fg.CurrentCell.Column.Index - 1];
                        }
                        break;
                    }
                default:
                    {
                        e.Handled = true;

                        break;
                    }
            }
        }

        /// <summary>
        /// Gives enum-typed columns a C1EnumComboBox editor, then looks up the combo named
        /// PART_EnumEditor under the grid's parent ScrollViewer. If no combo is found the method
        /// returns, which stops the column loop. If one is found it is reconfigured once per
        /// column, so after the loop it holds the last column's DataType.
        /// </summary>
        private static void fg_PrepareCellForEdit(object sender, RoutedEventArgs e)
        {
            C1FlexGrid flexGrid = sender as C1FlexGrid;

            foreach (Column column in flexGrid.Columns)
            {
                if (column.DataType.IsEnum)
                {
                    column.EditorType = typeof(C1EnumComboBox);
                }
                C1EnumComboBox c1EnumComboBox = flexGrid.Parent<ScrollViewer>().GetChildObjects<C1EnumComboBox>("PART_EnumEditor").FirstOrDefault();
                if (c1EnumComboBox == null)
                {
                    return;
                }
                c1EnumComboBox.EnumType = column.DataType;
                c1EnumComboBox.FilterText = string.Empty;
                c1EnumComboBox.LoadItemsSource();
            }
        }

        /// <summary>
        /// A double-click puts the grid back into multi-range selection.
        /// </summary>
        private static void fg_DoubleClick(object sender, EventArgs e)
        {
            C1FlexGrid flexGrid = sender as C1FlexGrid;

            flexGrid.SelectionMode = SelectionMode.MultiRange;
        }

        /// <summary>
        /// 递归查找指定名称的子元素
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static List<T> GetChildObjects<T>(DependencyObject obj, string name) where T : FrameworkElement
        {
            // Depth-first walk of the visual tree: a matching child is added before its own
            // descendants, and an element with no children gives an empty list.
            DependencyObject child = null;
            List<T> collection = new List<T>();
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);
                if (child is T && (((T)child).Name == name))
                {
                    collection.Add((T)child);
                }
                collection.AddRange(GetChildObjects<T>(child, name));
            }
            return collection;
        }
        /// <summary>
        /// Draws a header layer into one DrawingVisual. For each column it draws a rounded
        /// background, a white divider at the column's right edge (plus one at x = 0 for the first
        /// column) and the header text, then adds the visual to ColumnHeaders wrapped in a
        /// DrawnElement. Each call adds another element.
        /// </summary>
        public static void SetFgHeaderVisiual(C1FlexGrid fg, double length = 0)
        {
            fg.BeginUpdate();
            fg.HeadersVisibility = HeadersVisibility.All;

            DrawingVisual _ruler_H = new DrawingVisual();

            //begin 列标题可视化区
            DrawingContext dc = _ruler_H.RenderOpen();
            // Height is never below 30; a header of height 24 draws 30 high.
            double dc_height = fg.ColumnHeaders.Height > 30 ? fg.ColumnHeaders.Height : 30;
            // The background colour depends on the index. Column 0 gets RGB(20,80,20) and column 5
            // gets RGB(25,80,25); the byte cast wraps around from index 236 on.
            for (int i = 0; i < fg.Columns.Count; i++)
            {
                //begin 底层背景
                dc.DrawRoundedRectangle(
                    new SolidColorBrush(Color.FromRgb((byte)(i + 20), 80, (byte)(i + 20))),
                    new Pen(Brushes.White, 0.5),
                    new Rect(fg.Columns[i].ActualLength, 0, fg.Columns[i].ActualLength, dc_height),
                    1, 1);
                //end 底层背景
                //begin 垂直隔断线
                dc.DrawLine(
                    new Pen(Brushes.White, 0.5),
                    new System.Windows.Point(fg.Columns[i].ActualLength + fg.Columns[i].ActualWidth, 0),
                    new System.Windows.Point(fg.Columns[i].ActualLength + fg.Columns[i].ActualWidth, dc_height));
                if (i == 0)
                {
                    dc.DrawLine(
                        new Pen(Brushes.White, 0.5),
                        new System.Windows.Point(0, 0),
                        new System.Windows.Point(0, dc_height));
                }
                //end 垂直隔断线
                if (headerFont == null)
                {
                    headerFont = new System.Drawing.Font(
                    new System.Drawing.FontFamily(fg.ColumnHeaders.FontFamily.ToString()),//字体名
                    (float)fg.ColumnHeaders.FontSize,//字体大小
                    System.Drawing.FontStyle.Regular,//字体样式
                    System.Drawing.GraphicsUnit.Pixel);
                    headerTypeface = new Typeface(fg.ColumnHeaders.FontFamily, fg.ColumnHeaders.FontStyle, fg.ColumnHeaders.FontWeight, fg.ColumnHeaders.FontStretch);

                }
                // Text is placed at two thirds of ActualLength and centred vertically between the
                // header height and the first header row's size.
                System.Windows.Point point = new System.Windows.Point(
                    fg.Columns[i].ActualLength * 2 / 3,
                    (fg.ColumnHeaders.Height - fg.ColumnHeaders.Rows[0].ActualSize) / 2
                    );
                // Labels always use en-us culture and size 10, whatever the grid's header font
                // size is; MaxTextHeight clips them at 30.
                FormattedText FMR = new FormattedText(
        Convert.ToString(fg.Columns[i].Header),
            CultureInfo.GetCultureInfo("en-us"),
            FlowDirection.LeftToRight,
            headerTypeface,
            10,
            fg.ColumnHeaders.Foreground);
                FMR.MaxTextHeight = 30;
                dc.DrawText(FMR, point);
            }
            dc.Close();
            fg.ColumnHeaders.Children.Add(new DrawnElement(_ruler_H));
            //end 列标题可视化区
            fg.EndUpdate();
        }
        //在fg网格的任意行一条指定列查询出指定字符串的所在行（第一个出现的行值）
        public static int FindRow(C1FlexGrid Fg, string strTextFind, int StartRow, int Col, bool FullMatch = true, bool CaseSensitive = false, bool Wrap = true, bool IsDowm = true)
        {
            // Returns the grid's FindRow result, or 0 when that call throws, so a failed search
            // cannot be told apart from a hit on row 0.
            int Row = 0;
            try
            {
                Row = Fg.FindRow(strTextFind, StartRow, Col, FullMatch, CaseSensitive, Wrap, IsDowm);
            }
            catch (Exception)
            {
            }
            return Row;
        }
        public static void DingweiCollapsed(int introw, C1FlexGrid FgQdDe)
        {
            // -1 is taken to mean no row, so the grid does not scroll in that case.
            if (introw != -1)
            {
                FgQdDe.ScrollIntoView(introw, 0);
            }
        }
        public static void MouseRightSelectRow(MouseButtonEventArgs e, C1FlexGrid fgrid)
        {
            // A right-click inside the current selection leaves it alone. A right-click elsewhere
            // selects the whole row under the pointer, across all columns.
            if (e.RightButton == MouseButtonState.Pressed)
            {
                C1FlexGrid grid = fgrid;
                Point tpp = e.GetPosition(grid);
                CellRange cellRange = grid.GetCellRangeAtPoint(tpp);
                if (cellRange != null)
                {
                    int row = cellRange.BottomRow;
                    if (!grid.Selection.Contains(row, 0))
                    {
                        grid.Selection = new CellRange(cellRange.Row, 0, cellRange.Row, grid.Columns.Count - 1);
                    }
                }
            }
        }
        public static void AccountFlexGridInit(C1FlexGrid fg, Dictionary<string, string> MergeColumns)
        {
            // _T is both the row cap and the limit above which the merge condition returns null.
            int _T = 4096;
            fg.MaxRows = _T;
            fg.ClipboardCopyMode = ClipboardCopyMode.ExcludeHeader;
            // Rows 0 and 1 are merged across every column.
            fg.MergingRows = new Collection<CellRange> { new CellRange(0, 0, 1, fg.Columns.Count - 1) };
            fg.SelectionMode = SelectionMode.MultiRange;
            fg.SelectedItem = null;
            // MergeColumns maps a column binding to the name of a property on the row item; that
            // property's value is compared with column 1's raw value.
            foreach (var columnBinding in MergeColumns.Keys)
            {
                if (columnBinding.ToString() != "AccountingAmount" && columnBinding.ToString() != "AccountingWorkHours")
                {
                    fg.Columns[columnBinding].AllowMerging = AllowMerging.Cells | AllowMerging.CellsByCondition;
                    // Since C# 5 each foreach iteration has its own columnBinding, so each lambda
                    // reads its own key. Returns null once the grid has _T or more rows. When p is
                    // 0 it returns true if the item property equals column 1's raw text and false
                    // otherwise; for example, "A" against "A" gives true. For any other p it
                    // returns false when the display value differs from the row above. When the
                    // values match it returns true only if the property also equals column 1, and
                    // null otherwise. A null property value also gives null.
                    fg.Columns[columnBinding].MergingCondition = (p, r) =>
                    {
                        if (fg.Rows.Count < _T)
                        {
                            if (p == 0)
                            {
                                object binding = fg.GetRowItem(r).GetType().GetProperty(MergeColumns[columnBinding.ToString()]).GetValue(fg.GetRowItem(r), null);
                                if (binding != null)
                                {
                                    if (binding.ToString() == Convert.ToString(fg.GetCellRawValue(r, 1)))
                                    {
                                        if (p == 0)
                                        {
                                            return true;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                object binding0 = fg.GetRowItem(r).GetType().GetProperty(MergeColumns[columnBinding.ToString()]).GetValue(fg.GetRowItem(r), null);
                                if (binding0 != null)
                                {
                                    if (fg.GetCellDisplayValue(r - 1, p) == fg.GetCellDisplayValue(r, p))
                                    {
                                        if (binding0.ToString() == Convert.ToString(fg.GetCellRawValue(r, 1)))
                                        {
                                            return true;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        return null;
                    };
                }
            }
            fg.EndUpdate();
        }
        /// <summary>
        /// Covers rows from startRow up to endRow, not including endRow; when startRow &gt;= endRow
        /// nothing changes. Because every column is resized on every row, each column's final width
        /// comes from the last row in the range. A null cell sets width 0, and MaxWidth caps widths
        /// at 200.
        /// </summary>
        public static void AutoSizeRows(C1.WPF.FlexGrid.C1FlexGrid fg, int startRow, int endRow)
        {
            for (int r = startRow; r < endRow; r++)
            {
                fg.Rows[r].AllowMerging = AllowMerging.Cells;
                fg.Rows[r].Height = GridRow.HeightAuto;
                foreach (var col in fg.Columns)
                {
                    double w = 0;
                    var text = fg[r, col.Index];
                    if (text != null)
                    {
                        w = GetDesiredWidth(fg, text);
                    }
                    col.AllowResizing = AllowResizing.Both;
                    col.Width = new GridLength(w);
                    col.MaxWidth = 200;
                }
            }
        }
        /// <summary>
        /// Same sizing as the index-range overload, but over the given rows in enumeration order,
        /// so the last row listed sets the final column widths.
        /// </summary>
        public static void AutoSizeRows(C1.WPF.FlexGrid.C1FlexGrid fg, IEnumerable<Row> lstRow)
        {
            foreach (var r in lstRow)
            {
                r.AllowMerging = AllowMerging.Cells;
                r.Height = GridRow.HeightAuto;
                foreach (var col in fg.Columns)
                {
                    double w = 0;
                    var text = fg[r.Index, col.Index];
                    if (text != null)
                    {
                        w = GetDesiredWidth(fg, text);
                    }
                    col.AllowResizing = AllowResizing.Both;
                    col.Width = new GridLength(w);
                    col.MaxWidth = 200;
                }
            }
        }
        public static void AutoSizeRow(C1.WPF.FlexGrid.C1FlexGrid fg, Row row)
        {
            AutoSizeRows(fg, new Row[] { row });
        }
        public static void AutoSizeRow(C1.WPF.FlexGrid.C1FlexGrid fg, int rowIndex)
        {
            // The range [rowIndex, rowIndex + 1) holds exactly one row.
            AutoSizeRows(fg, rowIndex, rowIndex + 1);
        }
        /// <summary>
        /// Finds the column whose Editor is this TextBox. It first sets MaxWidth to the desired
        /// widths of the resizable columns at or after it, then overwrites that with a second
        /// total. The second total is the width of the first visible fixed column before it plus
        /// the desired widths of the visible resizable columns before it. Only this second total
        /// remains.
        /// </summary>
        static void tb_TextChanged(object sender, TextChangedEventArgs e, IEnumerable<Column> allcolumns)
        {
            var tb = (TextBox)sender;
            var lstCol = allcolumns.ToList();
            int idx = lstCol.FirstIndexOf(o => o.Editor == tb);
            //right
            double mw = 0;
            lstCol.Where(o => o.Index >= idx && o.AllowResizing != AllowResizing.None).ForEach(o => mw += GetDesiredWidth(o.Editor));
            tb.MaxWidth = mw;
            //left
            mw = 0;
            var rm = lstCol.FirstOrDefault(o => o.Visibility == Visibility.Visible && o.AllowResizing == AllowResizing.None && o.Index < idx);
            if (rm != null)
            {
                mw += rm.ActualWidth;
            }
            lstCol.Where(o => o.Index < idx && o.Visibility == Visibility.Visible && o.AllowResizing != AllowResizing.None).ForEach(o => mw += GetDesiredWidth(o.Editor));
            tb.MaxWidth = mw;
        }
        /// <summary>
        /// Adds the left and right thickness of the template's PART_Border (0 if there is none) to
        /// the scroll bar width, the control's own desired width and sw. For example, 17 + 100 + 4
        /// + (1 + 1) gives 123. The sender must be a Control.
        /// </summary>
        static double GetDesiredWidth(object sender, double scrollBarWidth, double sw)
        {
            double bw = 0;
            Border bd = (Border)((Control)sender).Template.FindName("PART_Border", (FrameworkElement)sender);
            if (bd != null)
            {
                bw = System.Convert.ToDouble(bd.BorderThickness.Left + bd.BorderThickness.Right);
            }
            return scrollBarWidth + GetDesiredWidth(sender) + sw + bw;
        }
        static double GetDesiredWidth(object sender, object scrollBarWidth, object sw)
        {
            return GetDesiredWidth(sender, System.Convert.ToDouble(scrollBarWidth), System.Convert.ToDouble(sw));
        }
        static bool CanBeNewLineChar(char c)
        {
            // Only carriage return, vertical tab and line feed count as line breaks here.
            return (c == '\r' || c == '\v' || c == '\n');
        }
        public static void AutoSizeRows(C1.WPF.FlexGrid.C1FlexGrid fg)
        {
            // Wrapping the full-range resize in one update lets the grid redo its layout once
            // instead of after each row.
            fg.BeginUpdate();
            AutoSizeRows(fg, 0, fg.Rows.Count);
            fg.EndUpdate();
        }
        public static void ChangeData(C1.WPF.FlexGrid.C1FlexGrid fg)
        {
            fg.ItemsSource = FlexGridExtension.DefaultText;
            // Queued at Background priority so the resizing runs after the grid has handled the
            // new ItemsSource. The delegate runs on the calling thread's dispatcher.
            Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (ThreadStart)delegate
            {
                if (fg.Columns.Count > 0)
                    fg.AutoSizeColumn(0);
                // Columns 1 to 10 are resized with the second argument set to true; only column 0
                // is checked against the column count.
                fg.AutoSizeColumn(1, true);
                fg.AutoSizeColumn(2, true);
                fg.AutoSizeColumn(3, true);
                fg.AutoSizeColumn(4, true);
                fg.AutoSizeColumn(5, true);
                fg.AutoSizeColumn(6, true);
                fg.AutoSizeColumn(7, true);
                fg.AutoSizeColumn(8, true);
                fg.AutoSizeColumn(9, true);
                fg.AutoSizeColumn(10, true);
            });
        }
        static TextBox GetTextBox(object sender)
        {
            // Assumes the sender is a RadioButton whose logical parent is a TextBox; other types
            // throw InvalidCastException.
            var i = (RadioButton)sender;
            return (TextBox)i.Parent;
        }
        public static void ChangeCursor(C1.WPF.FlexGrid.C1FlexGrid fg)
        {
            if (fg.Rows.Count > 0)
            {
                int i = fg.CurrentCell.Row.Index;
                // Selects columns 0 and 1 of the current row.
                fg.Selection = new CellRange(i, 0, i, 1);
                // Places the current row eight rows below the top; for current row 20, TopRow
                // becomes 12.
                fg.TopRow = i - 8;
            }
        }
    }
}
