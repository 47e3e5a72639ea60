/*
 * Shared model and grid support for the views. A static wrapper forwards messages to the daily
 * log. ModelBase is a bindable base class: per-property error messages reach WPF validation
 * through the IDataErrorInfo indexer, and changes are announced through PropertyChanged or a
 * second FastSmartWeakEvent. FlexGridExtension applies one standard setup to C1FlexGrid controls
 * and attaches shared static handlers. They copy a cell, block Ctrl+Z, restore text on Escape and
 * place the caret on double-click, passing the pre-edit text through one static field. Flxx is a
 * plain record of rates and amounts whose string members show placeholders when empty.
 */
using PririNia.Common;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Interface;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace PririNia.Model
{
    public static class GlobalZaoJia
    {
        /// <summary>
        /// The logger's boolean result is discarded here.
        /// </summary>
        public static void WriteLog(string str)
        {
            ClassLog.getInstance().WriteLog(str);
        }
        /// <summary>
        /// Derived models call SetError and ClearError for validation and OnChanged or OnChangedEx
        /// to announce changes; ClearBinding detaches every subscriber of both events.
        /// </summary>
        public class ModelBase : System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.IDataErrorInfo
        {
            /// <summary>
            /// Kept out of serialization so subscribers are not serialized with the model.
            /// </summary>
            [NonSerialized]
            public FastSmartWeakEvent<EventHandler<DataEventArgs>> PropertyChangedEx;

            /// <summary>
            /// Browsable(false) hides the member from property grids; HasErrors is true while any
            /// message is stored.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public virtual bool HasErrors { get { return _errors.Count > 0; } }


            /// <summary>
            /// Overwrites any earlier message for the same name, then raises PropertyChanged so
            /// bindings re-read the property and its error text.
            /// </summary>
            public void SetError(string propertyName, string errorMessage) { _errors[propertyName] = errorMessage; OnPropertyChanged(propertyName); }
            public void OnChanged(string propertyName)
            {
                OnPropertyChanged(propertyName);
            }
            public void OnChangedEx(string propertyName)
            {
                OnPropertyChangedEx(propertyName);
            }
            public void ClearBinding()
            {
                // Setting the event fields to null from inside the class removes all their
                // handlers at once.
                PropertyChanged = null;
                PropertyChangedEx = null;
            }
            protected void OnPropertyChanged(string propertyName)
            {
                // With no subscribers nothing is raised.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
            protected void OnPropertyChangedEx(string propertyName)
            {
                if (PropertyChangedEx != null)
                {
                    // Subscribers receive a DataEventArgs carrying the property name and
                    // enumDataType.Default.
                    PropertyChangedEx.Raise(this, new DataEventArgs(propertyName, enumDataType.Default));
                }
            }


            /// <summary>
            /// Only removes the message and raises nothing, so a caller that wants bindings to
            /// refresh calls OnChanged afterwards.
            /// </summary>
            protected void ClearError(string propertyName)
            {
                _errors.Remove(propertyName);

            }
            protected void ClearAllErrors()
            {
                // Names are copied first because the dictionary is cleared before notifying; each
                // handler that re-reads the indexer then already gets an empty string.
                System.Collections.Generic.List<string> propertyNames = new System.Collections.Generic.List<string>();
                foreach (var item in _errors)
                {
                    propertyNames.Add(item.Key);
                }
                _errors.Clear();
                foreach (string p in propertyNames)
                {
                    OnPropertyChanged(p);
                }
            }
            /// <summary>
            /// The field: target applies NonSerialized to the event's backing delegate field,
            /// keeping subscribers out of serialization.
            /// </summary>
            [field: NonSerialized]
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            [System.ComponentModel.Browsable(false)]
            public string Error { get { return null; } }

            private System.Collections.Generic.Dictionary<string, string> _errors = new System.Collections.Generic.Dictionary<string, string>();
            public string this[string columnName]
            {
                get
                {
                    // Recreates the dictionary if it is null, so this lookup does not throw for
                    // that reason.
                    if (_errors == null)
                        _errors = new System.Collections.Generic.Dictionary<string, string>();

                    if (_errors.ContainsKey(columnName))
                        return _errors[columnName];
                    // An empty string tells WPF the property is valid, which is also the answer
                    // for a name never passed to SetError.
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Grid helpers with static state: the handlers attached by SetFgDefault are shared by
        /// every configured grid.
        /// </summary>
        public class FlexGridExtension
        {


            /// <summary>
            /// Text of the cell most recently put into edit mode, shared by all grids; Escape
            /// writes it back into the editor.
            /// </summary>
            public static string ob;
            //FlexGrid扩展
            public static void SetFgDefault(C1.WPF.FlexGrid.C1FlexGrid fg,
                C1.WPF.FlexGrid.SelectionMode sm = C1.WPF.FlexGrid.SelectionMode.CellRange, bool IsCursorSame = false)
            {
                // Applies the shared behaviour: column-only resizing, no sorting or dragging, Tab
                // moving across, Enter cycling out, manually defined columns and the chosen
                // selection mode.
                fg.AllowResizing = C1.WPF.FlexGrid.AllowResizing.Columns;
                fg.SelectionMode = sm;
                fg.HeadersVisibility = C1.WPF.FlexGrid.HeadersVisibility.Column;


                fg.AllowSorting = false;
                fg.AllowDragging = C1.WPF.FlexGrid.AllowDragging.None;
                fg.AreRowGroupHeadersFrozen = false;

                fg.KeyActionTab = C1.WPF.FlexGrid.KeyAction.MoveAcross;
                fg.KeyActionEnter = C1.WPF.FlexGrid.KeyAction.CycleOut;

                fg.AutoGenerateColumns = false;
                fg.ShowErrors = false;

                fg.GridLinesVisibility = C1.WPF.FlexGrid.GridLinesVisibility.All;
                fg.TreeIndent = 12;
                fg.SelectionBackground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 144));
                // Built-in clipboard copy and paste are turned off; fg_PreviewKeyDown handles
                // Ctrl+C instead and copies a single cell.
                fg.ClipboardCopyMode = C1.WPF.FlexGrid.ClipboardCopyMode.None;
                fg.ClipboardPasteMode = C1.WPF.FlexGrid.ClipboardCopyMode.None;
                fg.IsSynchronizedWithCurrentItem = true;
                if (IsCursorSame)
                {
                    // When requested, the current cell is drawn with the same background as the
                    // selection.
                    fg.CursorBackground = fg.SelectionBackground;
                }

                // Each call adds the handlers again, so calling this twice on one grid makes every
                // handler run twice per event.
                fg.DoubleClick += new System.Windows.Input.MouseButtonEventHandler(fg_DoubleClick);
                fg.PrepareCellForEdit += fg_PrepareCellForEdit;
                fg.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(fg_PreviewKeyDown);
            }

            [System.Reflection.Obfuscation]
            private static void fg_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
            {
                try
                {
                    C1.WPF.FlexGrid.C1FlexGrid fg = sender as C1.WPF.FlexGrid.C1FlexGrid;
                    if (e.KeyboardDevice.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || e.KeyboardDevice.IsKeyDown(System.Windows.Input.Key.RightCtrl))
                    {
                        switch (e.Key)
                        {
                            case System.Windows.Input.Key.C:
                                try
                                {
                                    // Copies the cell at Selection.Row and Selection.Column, not
                                    // the whole selected range.
                                    object value = fg.Cells[fg.Selection.Row, fg.Selection.Column] as object;
                                    if (value == null) return;
                                    string txt = string.Empty;
                                    // Decimal values are formatted with "G0"; every other type
                                    // uses ToString.
                                    if (value.GetType() == typeof(decimal))
                                    {
                                        txt = ((decimal)value).ToString("G0");
                                    }
                                    else
                                    {
                                        txt = value.ToString();
                                    }
                                    // The true flag keeps the text on the clipboard after the
                                    // application exits.
                                    Clipboard.SetDataObject(txt, true);
                                }
                                catch { }
                                break;
                            case System.Windows.Input.Key.Z:
                                // Marking Ctrl+Z handled stops it from reaching the grid and its
                                // editor, so undo is blocked.
                                e.Handled = true;
                                break;
                        }
                    }
                    // Escape is checked with or without Ctrl; the editor text is reset to ob, the
                    // value saved when editing began, before the grid handles the key.
                    if (e.Key == System.Windows.Input.Key.Escape)
                    {
                        if (fg.ActiveEditor == null) return;
                        // The editor is expected as a Border whose child is either a TextBox or a
                        // container holding one; anything else is left alone.
                        Border border = fg.ActiveEditor as Border;
                        if (border == null) return;
                        if (border.Child is System.Windows.Controls.TextBox)
                        {
                            System.Windows.Controls.TextBox text = border.Child as System.Windows.Controls.TextBox;
                            if (text == null) return;
                            text.Text = ob;
                        }
                        else
                        {
                            if (border.Child == null) return;
                            // The first TextBox in depth-first order is used, and only when it is
                            // visible.
                            var ColLine = FlexGridExtension.GetChildObjects<System.Windows.Controls.TextBox>(border.Child, "");
                            if (ColLine.Count == 0) return;
                            if (ColLine[0].Visibility != Visibility.Visible) return;
                            ColLine[0].Text = ob;
                        }
                    }
                }
                catch { }
            }

            [System.Reflection.Obfuscation]
            private static void fg_PrepareCellForEdit(object sender, C1.WPF.FlexGrid.CellEditEventArgs e)
            {
                C1.WPF.FlexGrid.C1FlexGrid fg = sender as C1.WPF.FlexGrid.C1FlexGrid;
                // Saves the cell's text before editing begins so Escape can restore it; a null
                // cell leaves the previous ob in place.
                if (fg[e.Row, e.Column] != null)
                {
                    ob = fg[e.Row, e.Column].ToString();
                }
            }

            [System.Reflection.Obfuscation]
            private static void fg_DoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
            {
                C1.WPF.FlexGrid.C1FlexGrid fg = sender as C1.WPF.FlexGrid.C1FlexGrid;
                // Acts only while an editor is open.
                if (fg.ActiveEditor == null) return;
                Border border = fg.ActiveEditor as Border;
                if (border == null) return;
                if (border.Child is System.Windows.Controls.TextBox)
                {
                    System.Windows.Controls.TextBox text = border.Child as System.Windows.Controls.TextBox;
                    if (text == null) return;
                    // After capturing the mouse, the caret moves to the index equal to the old
                    // selection length and the selection collapses, so with "1234" fully selected
                    // the caret ends at 4, the end of the text.
                    text.CaptureMouse();
                    text.SelectionStart = text.SelectionLength;
                    text.SelectionLength = 0;
                    return;
                }
                else
                {
                    if (border.Child == null) return;
                    var ColLine = FlexGridExtension.GetChildObjects<System.Windows.Controls.TextBox>(border.Child, "");
                    if (ColLine.Count == 0) return;
                    if (ColLine[0].Visibility != Visibility.Visible) return;
                    // For nested editors the caret change is queued on the dispatcher at Loaded
                    // priority, so it runs after this handler returns rather than immediately.
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new Action(() =>
                    {
                        ColLine[0].CaptureMouse();
                        ColLine[0].SelectionStart = ColLine[0].SelectionLength;
                        ColLine[0].SelectionLength = 0;
                    }));
                }
            }

            /// <summary>
            /// Depth-first, each match before its descendants; the name filter applies only to
            /// direct children of obj, because deeper levels are searched with an empty name that
            /// matches every T. An empty name returns every T in the subtree.
            /// </summary>
            static public System.Collections.Generic.List<T> GetChildObjects<T>(System.Windows.DependencyObject obj, string name) where T : System.Windows.FrameworkElement
            {
                System.Windows.DependencyObject child = null;
                System.Collections.Generic.List<T> childList = new System.Collections.Generic.List<T>();
                for (int i = 0; i <= System.Windows.Media.VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
                {
                    child = System.Windows.Media.VisualTreeHelper.GetChild(obj, i);
                    if (child is T && (((T)child).Name == name || string.IsNullOrEmpty(name)))
                    {
                        childList.Add((T)child);
                    }
                    childList.AddRange(GetChildObjects<T>(child, ""));
                }
                return childList;
            }


            public static void SetFgHeaderVisiual(C1.WPF.FlexGrid.C1FlexGrid fg,double length=0)
            {
                // Shows row headers as well as column headers, replacing the column-only setting
                // made by SetFgDefault.
                fg.HeadersVisibility = C1.WPF.FlexGrid.HeadersVisibility.All;
                fg.RowHeaders.Columns[0].HorizontalAlignment = HorizontalAlignment.Center;
                // Zero or a negative length keeps the current row-header width.
                if (length > 0)
                {
                    fg.RowHeaders.Columns[0].Width = new GridLength(length);
                }
            }



            /// <summary>
            /// Returns the first visible TextBox in depth-first order; a hidden TextBox is skipped
            /// without searching inside it.
            /// </summary>
            private static System.Windows.Controls.TextBox FindVisualTextBox(System.Windows.DependencyObject obj)
            {
                for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    System.Windows.DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(obj, i);
                    if (child != null && child is System.Windows.Controls.TextBox)
                    {
                        System.Windows.Controls.TextBox text = child as System.Windows.Controls.TextBox;
                        if (text.Visibility == Visibility.Visible)
                            return (System.Windows.Controls.TextBox)child;
                    }
                    else
                    {
                        System.Windows.Controls.TextBox childItem = FindVisualTextBox(child);
                        if (childItem != null) return childItem;

                    }
                }
                return null;
            }

            /// <summary>
            /// Hit-tests the mouse point against the row heights and column widths, then moves the
            /// selection to the cell found.
            /// </summary>
            public static void MouseRightSelectRow(System.Windows.Input.MouseButtonEventArgs e,C1.WPF.FlexGrid.C1FlexGrid fgrid)
            {
                try
                {
                    int Row = fgrid.Selection.Row, Col = fgrid.Selection.Column;
                    int Row2 = -1, Col2 = -1;
                    // Running edges start after the header band, so a point inside the column
                    // header falls in row 0. With a 20-high header, 25-high rows and no scroll, Y
                    // = 60 fails row 0 (edge 45) and stops at row 1 (edge 70).
                    double Y = fgrid.ColumnHeaders.ActualHeight, X = fgrid.RowHeaders.ActualWidth;
                    Point ZuoBiao = e.GetPosition(fgrid);
                    for (int ir = 0; ir < fgrid.Rows.Count; ir++)
                    {
                        Y += fgrid.Rows[ir].ActualHeight;
                        if (ZuoBiao.Y - fgrid.ScrollPosition.Y < Y)
                        {
                            Row2 = ir;
                            break;
                        }
                    }
                    for (int ir = 0; ir < fgrid.Columns.Count; ir++)
                    {
                        X += fgrid.Columns[ir].ActualWidth;

                        if (ZuoBiao.X - fgrid.ScrollPosition.X < X)
                        {
                            Col2 = ir;
                            break;
                        }


                    }
                    // Selects only when both row and column were found and the cell differs from
                    // the current one; points past the last row or column leave the selection
                    // unchanged.
                    if ((Row != Row2 || Col != Col2) && Row2 != -1 && Col2 != -1)
                    {


                        fgrid.Select(Row2, Col2, true);
                    }
                }
                catch (Exception)
                {


                }
            }
        }

        /// <summary>
        /// Plain data holder: setters skip assignment when the value is unchanged and raise no
        /// notifications, and several string getters substitute "---" for missing values.
        /// </summary>
        public class Flxx
        {

            private string _Gcmc;
            /// <summary>
            /// 工程分部分项名称
            /// </summary>
            public string Gcmc
            {
                get { return _Gcmc; }
                set
                {
                    if (_Gcmc != value)
                    {

                        _Gcmc = value;

                    }
                }
            }


            private bool zyfl;
            /// <summary>
            /// 是否专业分量
            /// </summary>
            public bool Zyfl
            {
                get { return zyfl; }
                set
                {
                    if (zyfl != value)
                    {

                        zyfl = value;

                    }
                }
            }


            private int _Lb;
            /// <summary>
            /// 工程分部分项类别
            /// </summary>
            public int Lb
            {
                get { return _Lb; }
                set
                {
                    _Lb = value;
                }
            }

            private string _Glf;
            /// <summary>
            /// 管理费率
            /// </summary>
            public string Glf
            {
                get
                {
                    // Both null and "0" display as "---"; Lr follows the same rule.
                    return _Glf == null ? "---" : _Glf == "0" ? "---" : _Glf;
                }
                set
                {
                    if (_Glf != value)
                    {

                        _Glf = value;

                    }
                }
            }

            private string _Lr;
            /// <summary>
            /// 利润率
            /// </summary>
            public string Lr
            {
                get { return _Lr == null ? "---" : _Lr == "0" ? "---" : _Lr; }
                set
                {
                    if (_Lr != value)
                    {

                        _Lr = value;

                    }
                }
            }

            private decimal _Yjsg;
            /// <summary>
            /// 预计水费
            /// </summary>
            public decimal Yjsg
            {
                get { return _Yjsg; }
                set
                {
                    if (_Yjsg != value)
                    {

                        _Yjsg = value;

                    }
                }
            }

            private decimal _Ecby;
            /// <summary>
            /// 二次搬运费
            /// </summary>
            public decimal Ecby
            {
                get { return _Ecby; }
                set
                {
                    if (_Ecby != value)
                    {

                        _Ecby = value;

                    }
                }
            }

            private decimal _Djsg;
            /// <summary>
            /// 动迁水费
            /// </summary>
            public decimal Djsg
            {
                get { return _Djsg; }
                set
                {
                    if (_Djsg != value)
                    {

                        _Djsg = value;

                    }
                }
            }

            private decimal _Sbbh;
            /// <summary>
            /// 社保保费
            /// </summary>
            public decimal Sbbh
            {
                get { return _Sbbh; }
                set
                {
                    if (_Sbbh != value)
                    {

                        _Sbbh = value;

                    }
                }
            }

            private decimal _Dwfc;
            /// <summary>
            /// 定位复测费
            /// </summary>
            public decimal Dwfc
            {
                get { return _Dwfc; }
                set
                {
                    if (_Dwfc != value)
                    {

                        _Dwfc = value;

                    }
                }
            }

            private string _Fyjsg;
            /// <summary>
            /// 非预计水费
            /// </summary>
            public string Fyjsg
            {
                // Only null becomes "---" here, as in Xrxc and Zzcs; "0" is returned as is.
                get { return _Fyjsg == null ? "---" : _Fyjsg; }
                set
                {
                    if (_Fyjsg != value)
                    {

                        _Fyjsg = value;

                    }
                }
            }

            private decimal _Lsbh;
            /// <summary>
            /// 临时保护
            /// </summary>
            public decimal Lsbh
            {
                get { return _Lsbh; }
                set
                {
                    if (_Lsbh != value)
                    {

                        _Lsbh = value;

                    }
                }
            }

            private decimal _Ggcs;
            /// <summary>
            /// 工程超深
            /// </summary>
            public decimal Ggcs
            {
                get { return _Ggcs; }
                set
                {
                    if (_Ggcs != value)
                    {

                        _Ggcs = value;

                    }
                }
            }

            private string _Xrxc;
            /// <summary>
            /// 哨兵巷道
            /// </summary>
            public string Xrxc
            {
                get { return _Xrxc == null ? "---" : _Xrxc; }
                set
                {
                    if (_Xrxc != value)
                    {

                        _Xrxc = value;

                    }
                }
            }

            private string _Zzcs;
            /// <summary>
            /// 自装自卸车数
            /// </summary>
            public string Zzcs
            {
                get { return _Zzcs == null ? "---" : _Zzcs; }
                set
                {
                    if (_Zzcs != value)
                    {

                        _Zzcs = value;

                    }
                }
            }

            /// <summary>
            /// Auto-properties with no placeholder, so null stays null.
            /// </summary>
            public string JjcxMc { get; set; }

            public string JsMark { get; set; }
            private decimal _Hjbh;
            /// <summary>
            /// 环境保护
            /// </summary>
            public decimal Hjbh
            {
                get { return _Hjbh; }
                set
                {
                    if (_Hjbh != value)
                    {

                        _Hjbh = value;

                    }
                }
            }

            private decimal _Wmsg;
            /// <summary>
            /// 文明施工
            /// </summary>
            public decimal Wmsg
            {
                get { return _Wmsg; }
                set
                {
                    if (_Wmsg != value)
                    {

                        _Wmsg = value;

                    }
                }
            }

            private decimal _Aqsg;
            /// <summary>
            /// 安全施工
            /// </summary>
            public decimal Aqsg
            {
                get { return _Aqsg; }
                set
                {
                    if (_Aqsg != value)
                    {

                        _Aqsg = value;

                    }
                }
            }

            private decimal _Lsss;
            /// <summary>
            /// 临时设施
            /// </summary>
            public decimal Lsss
            {
                get { return _Lsss; }
                set
                {
                    if (_Lsss != value)
                    {

                        _Lsss = value;

                    }
                }
            }

            private decimal _Gcpw;
            /// <summary>
            /// 工程排污
            /// </summary>
            public decimal Gcpw
            {
                get { return _Gcpw; }
                set
                {
                    if (_Gcpw != value)
                    {

                        _Gcpw = value;

                    }
                }
            }

            /// <summary>
            /// 清费ID
            /// </summary>
            public int Qfid { get; set; }

            /// <summary>
            /// Another Flxx of the same type, so records can nest; it may be null.
            /// </summary>
            public Flxx Flxxlst { get; set; }
        }
    }

}
