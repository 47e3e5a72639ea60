/*
 * Supplies the cell content, headers and styles for a FlexGrid laid out like a spreadsheet.
 * Columns 0 to 4 get the base content. A later column whose name matches a PrintField gets a
 * ComboBox picker, built when the grid gains focus. The picked item is stored in an attached
 * property on that ComboBox. Row headers show 1-based numbers and column headers show the letters
 * A to Z. Focus handlers are tracked per Border so that a recycled or disposed Border drops the
 * handler it had before.
 */
using System;
using System.Collections.Generic;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Print.ViewModels;
using System.Windows;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Print.Component;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    public class ExcelCellFactory : CellFactory
    {
        Dictionary<string, string> _sourceNameItems;
        /// <summary>
        /// Keyed by column name; a column gets a picker only when its name is a key here.
        /// </summary>
        Dictionary<string, PrintField> _fields;
        Dictionary<string, int> _colorMap;
        Dictionary<string, string> _nameMap;
        string SourceName;
        CellStyle ErrorStyle;
        /// <summary>
        /// Holds at most one GotFocus handler per Border, so the handler can be found again and
        /// detached from the grid.
        /// </summary>
        Dictionary<Border, RoutedEventHandler> _focusHandlers = new Dictionary<Border, RoutedEventHandler>();

        public event Action<object, CellRangeEventArgs, bool> SourceNameValueChanged;
        void CellFactory_SourceNameValueChanged(int row, int col, bool obj)
        {
        }

        public ExcelCellFactory(Dictionary<string, string> sourceNameItems, Dictionary<string, PrintField> fields, string sourceName)
        {
            _sourceNameItems = sourceNameItems;
            _fields = fields;

            SourceName = sourceName;
        }

        #region 重写基类方法
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            // The grid reuses Borders for other ranges. Detaching first stops an old handler from
            // placing a picker in a cell that now shows a different range.
            RemoveFocusHandler(grid, bdr);

            // Column 5 (header "F") is the first column that can get a picker. Columns 0 to 4
            // still had any old handler detached above.
            if (rng.Column <= 4)
            {
                base.CreateCellContent(grid, bdr, rng);
                return;
            }

            ComboBox comboBox = null;

            var column = grid.Columns[rng.Column];
            // An unnamed column, or one with no matching field, gets neither base content nor a
            // picker from this method.
            if (column.ColumnName != null && _fields.ContainsKey(column.ColumnName))
            {
                PrintField field = _fields[column.ColumnName];
                // The picker is built lazily when the grid gains focus, not when the cell is
                // created. The handler added for a cell replaces any earlier one and is removed
                // when the cell is disposed.
                RoutedEventHandler focusHandler = (sen, args) =>
                {
                    Point position = Mouse.GetPosition(grid);

                    // The hit test uses a point relative to the grid. The picker is only
                    // placed when the pointer is on this same range or the hit is invalid.
                    CellRange range = grid.HitTest(position).CellRange;
                    if (!range.IsValid || range.Equals(rng))
                    {
                        // Each qualifying focus builds a fresh ComboBox and replaces the Border's
                        // child. The new box starts with no selection, so comboBox_Loaded picks
                        // its first item again.
                        IEnumerable<string> types = null;
                        comboBox = new ComboBox();
                        // A List<String> value type supplies the items directly at width 140.
                        // Otherwise SourceType is split on commas with no trimming: "A,B" gives
                        // two items, but "A, B" gives "A" and " B".
                        if (field.ValueType is List<String>)
                        {
                            comboBox.Width = 140;
                            types = field.ValueType as List<String>;
                        }
                        else
                        {
                            comboBox.Width = 100;
                            types = field.SourceType.Split(',');
                        }
                        comboBox.ItemsSource = types;
                        comboBox.SelectionChanged += comboBox_SelectionChanged;
                        comboBox.Background = null;
                        // The Loaded handler makes a newly placed picker store a value even before
                        // the user chooses anything.
                        comboBox.Loaded += new RoutedEventHandler(comboBox_Loaded);

                        bdr.Child = comboBox;
                        CellFactory_SourceNameValueChanged(rng.Row, rng.Column, true);
                    }
                };
                grid.GotFocus += focusHandler;
                // The indexer overwrites any earlier entry for this Border; that entry's handler
                // was already detached at the top of the method.
                _focusHandlers[bdr] = focusHandler;
            }
        }

        void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection leaves AddedItems empty, so the value is null and StoreValue
            // keeps whatever was stored before.
            var value = e.AddedItems.Count > 0 ? e.AddedItems[0] : null;
            StoreValue(sender as FrameworkElement, value);
        }

        void comboBox_Loaded(object sender, RoutedEventArgs e)
        {
            var combobox = sender as ComboBox;

            // An unselected box with items defaults to its first item, so a value is stored as
            // soon as the box loads.
            if (combobox.SelectedIndex < 0 && combobox.ItemsSource != null)
            {
                combobox.SelectedIndex = 0;
            }
            StoreValue(combobox, combobox.SelectedItem);
        }

        /// <summary>
        /// The value is attached to the given element, normally the ComboBox itself. A null value
        /// is ignored rather than clearing the property.
        /// </summary>
        public static void StoreValue(FrameworkElement e, object value, bool DoEvent = false)
        {
            if (value == null) return;

            e.SetValue(SelectedItemClass.AttachValueProperty, value);
        }

        public override void CreateRowHeaderContent(C1FlexGrid grid, Border bdr, CellRange range)
        {
            TextBlock block = new TextBlock { TextAlignment = TextAlignment.Center, Padding = new Thickness(1, 1, 0, 0) };
            // Row indexes start at zero, so row 0 is labelled "1".
            block.Text = (range.Row + 1).ToString();

            bdr.Child = block;
        }

        public override void CreateColumnHeaderContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            TextBlock block = new TextBlock { TextAlignment = TextAlignment.Center, Padding = new Thickness(1, 1, 0, 0) };
            string text = GetColName(rng.Column);
            // Columns past index 25 get no name, so their header block stays empty.
            if (!String.IsNullOrEmpty(text))
            {
                block.Text = text;
            }

            bdr.Child = block;
        }

        /// <summary>
        /// Maps index 0 to 25 onto "A" to "Z"; for example, 5 gives "F". Any other index returns
        /// null, and there are no two-letter names.
        /// </summary>
        string GetColName(int col)
        {
            switch (col)
            {
                case 0:
                    return "A";
                case 1:
                    return "B";
                case 2:
                    return "C";
                case 3:
                    return "D";
                case 4:
                    return "E";
                case 5:
                    return "F";
                case 6:
                    return "G";
                case 7:
                    return "H";
                case 8:
                    return "I";
                case 9:
                    return "J";
                case 10:
                    return "K";
                case 11:
                    return "L";
                case 12:
                    return "M";
                case 13:
                    return "N";
                case 14:
                    return "O";
                case 15:
                    return "P";
                case 16:
                    return "Q";
                case 17:
                    return "R";
                case 18:
                    return "S";
                case 19:
                    return "T";
                case 20:
                    return "U";
                case 21:
                    return "V";
                case 22:
                    return "W";
                case 23:
                    return "X";
                case 24:
                    return "Y";
                case 25:
                    return "Z";
            }

            return null;
        }

        public override void DisposeCell(C1FlexGrid grid, CellType cellType, FrameworkElement cell)
        {
            cell.ClearValue(SelectedItemClass.AttachValueProperty);

            var border = cell as Border;
            if (border != null)
            {
                // Detaching here means a disposed Border no longer gets a picker built into it
                // when the grid is focused.
                RemoveFocusHandler(grid, border);
            }

            base.DisposeCell(grid, cellType, cell);
        }
        #endregion

        /// <summary>
        /// Detaches the focus handler that CreateCellContent added for this cell, if any.
        /// </summary>
        void RemoveFocusHandler(C1FlexGrid grid, Border bdr)
        {
            RoutedEventHandler focusHandler;
            if (_focusHandlers.TryGetValue(bdr, out focusHandler))
            {
                grid.GotFocus -= focusHandler;
                _focusHandlers.Remove(bdr);
            }
        }

        public override void ApplyCellStyles(C1FlexGrid grid, CellType cellType, CellRange range, Border bdr)
        {
            // Base styling runs first so the per-row style applied below can override it.
            base.ApplyCellStyles(grid, cellType, range, bdr);
            if (cellType != CellType.Cell)
                return;

            var row = grid.Rows[range.Row] as ExcelRow;
            // Rows that are not ExcelRow keep only the base styling.
            if (row == null)
                return;

            var style = row.GetCellStyle(grid.Columns[range.Column]);
            if (style != null)
            {
                // The selected state is passed so the style can differ for selected cells.
                style.Apply(bdr, grid.GetSelectedState(range));
            }
        }
    }
}
