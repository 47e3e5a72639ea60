/*
 * Displays compliance-check results. PropNodeItem is the bindable node (name, icon, children,
 * expanded state) read from the tree selection, and WelrimexView is the window that shows a result
 * table in fg. Whenever fg's ItemsSource changes, the generated columns are aligned, formatted and
 * sized by their names, and rows holding a failed check are painted red. The export button passes
 * fg to ExcelHelper, with the selected node's Mc as both title and file name. Resizing a column
 * re-measures row heights because cells wrap.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common.Extensions;
using PririNia.Model;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PririNia.QingBiao
{
    public class PropNodeItem : GlobalZaoJia.ModelBase
    {
        private string _Icon;
        public string Icon { get { return _Icon; } set { _Icon = value; OnPropertyChanged("Icon"); } }

        private string _Mc;
        public string Mc { get { return _Mc; } set { _Mc = value; OnPropertyChanged("Mc"); } }

        private ObservableCollection<PropNodeItem> _Children;
        public ObservableCollection<PropNodeItem> Children { get { return _Children; } set { _Children = value; OnPropertyChanged("Children"); } }

        /// <summary>
        /// Nodes start expanded.
        /// </summary>
        private bool _IsExpanded = true;
        public bool IsExpanded { get { return _IsExpanded; } set { _IsExpanded = value; OnPropertyChanged("IsExpanded"); } }

        public PropNodeItem()
        {
            // Children starts as an empty collection, so a new node can take child nodes without a
            // null check.
            Children = new ObservableCollection<PropNodeItem>();
        }
    }
    /// <summary>
    /// WelrimexView.xaml 的交互逻辑
    /// </summary>
    public partial class WelrimexView : Window
    {
        public WelrimexView()
        {
            InitializeComponent();
            GlobalZaoJia.FlexGridExtension.SetFgDefault(fg, C1.WPF.FlexGrid.SelectionMode.CellRange, false);
            // Columns are generated from the ItemsSource, so fg_ItemsSourceChanged restyles them
            // each time the source changes.
            fg.AutoGenerateColumns = true;
            GlobalZaoJia.FlexGridExtension.SetFgHeaderVisiual(fg, 0);
            fg.CellFactory = new FlexGridRowHeaderFactory();
            ShuoMing.Foreground = Brushes.Red;
        }

        private void fg_ItemsSourceChanged(object sender, EventArgs e)
        {
            foreach (var column in fg.Columns)
            {
                column.HeaderHorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                // Order matters: 单位工程名称 also contains 名称 and would be left-aligned if this test
                // came second.
                if (column.ColumnName == "单位工程编号" || column.ColumnName == "单位工程名称")
                {
                    column.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                }
                else if (column.ColumnName.IndexOf("名称") >= 0 || column.ColumnName.IndexOf("项") >= 0 || column.ColumnName == "不符合原因")
                {
                    column.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                }
                else
                {
                    column.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                }

                // Formats are chosen in order. 费率 or % gets up to eight decimals with no trailing
                // zeros (0.125 shows 0.125). 金额, or a name ending in 价 or 费, gets fixed-point f
                // with the culture's default digits. 数量 gets three decimals (12.5 shows 12.500). A
                // name like 管理费率 matches the first test.
                if (column.ColumnName.Contains("费率") || column.ColumnName.Contains("%"))
                {
                    column.Format = "{0:0.########}";
                }
                else if (column.ColumnName.Contains("金额") || column.ColumnName.Last() == '价' || column.ColumnName.Last() == '费')
                {
                    column.Format = "{0:f}";
                }
                else if (column.ColumnName.Contains("数量"))
                {
                    column.Format = "{0:f3}";
                }
                column.TextWrapping = true;
                column.Visible = true;

            }
            // The last column gets a 200 minimum width and all columns are auto-sized. Any column
            // wider than 300 is capped at 300, then the last column is set to star width to fill
            // the remaining space.
            if (fg.Columns.Count > 0 && fg.Rows.Count > 0)
            {
                fg.Columns[fg.Columns.Count - 1].MinWidth = 200;
                fg.AutoSizeColumns(0, fg.Columns.Count - 1, 5, true, true);
                fg.Columns.ForEach(o => { if (o.ActualWidth > 300) { o.Width = new GridLength(300); } });
                fg.Columns[fg.Columns.Count - 1].Width = new GridLength(1, GridUnitType.Star);
            }
            if (fg.Rows.Count > 0)
            {
                fg.AutoSizeRows(0, fg.Rows.Count - 1, 7, true);
            }
            // The colouring passes run only for a DataView source. They index fg.Rows by DataTable
            // row position, so they rely on the grid showing table rows in table order.
            System.Data.DataView _dt = fg.ItemsSource as System.Data.DataView;
            if (_dt != null && _dt.Table.Columns.Contains("是否正确"))
            {
                for (int i = 0; i < _dt.Table.Rows.Count; i++)
                {
                    try
                    {
                        // Any value other than 正确, including an empty one, marks the row red. A
                        // failure reading the cell is logged and also marks the row red.
                        if (_dt.Table.Rows[i]["是否正确"].ToString() != "正确")
                        {
                            fg.Rows[i].Foreground = Brushes.Red;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        PririNia.Model.GlobalZaoJia.WriteLog("符合性检查-显示取费：" + ex.Message.ToString());
                        fg.Rows[i].Foreground = Brushes.Red;
                    }
                }
            }
            if (_dt != null && _dt.Table.Columns.Contains("差额"))
            {
                for (int i = 0; i < _dt.Table.Rows.Count; i++)
                {
                    // An empty or unparsable value parses to 0 and leaves the row unmarked. The
                    // three passes only ever set red, so one failed test is enough to mark a row.
                    decimal 差额; decimal.TryParse(_dt.Table.Rows[i]["差额"].ToString(), out 差额);
                    if (差额 != 0)
                    {
                        fg.Rows[i].Foreground = Brushes.Red;
                    }
                }
            }
            if (_dt != null && _dt.Table.Columns.Contains("错误数"))
            {
                for (int i = 0; i < _dt.Table.Rows.Count; i++)
                {
                    decimal 错误数; decimal.TryParse(_dt.Table.Rows[i]["错误数"].ToString(), out 错误数);
                    if (错误数 != 0)
                    {
                        fg.Rows[i].Foreground = Brushes.Red;
                    }
                }
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Clearing both data contexts drops the bindings to the results when the window
            // closes.
            fg.DataContext = null;
            this.DataContext = null;
        }

        private void ExportExcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (fg.Visibility != Visibility.Visible)
                {
                    MessageBox.Show(this, "此表不能导出到Excel文件！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                if (Tree.SelectedItem == null)
                {
                    MessageBox.Show(this, "请选择需要导出的清标结果！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                ExcelHelper excelHelper = new ExcelHelper();
                string Title = string.Empty;
                // SelectedItem is cast to FrameworkElement; if it is not one, the cast throws and
                // the catch below only logs it. A node without a PropNodeItem context gives an
                // empty title and default file name.
                PropNodeItem obj = ((FrameworkElement)Tree.SelectedItem).DataContext as PropNodeItem;
                if (obj != null)
                {
                    Title = obj.Mc;
                }
                // The three-argument Save shows the result boxes; the path it returns is not used
                // here.
                excelHelper.Save(fg, Title, Title);
            }
            catch (Exception ex)
            {
                PririNia.Model.GlobalZaoJia.WriteLog("符合性检查导出excel：" + ex.Message.ToString());
            }
        }

        private void fg_ResizedColumn(object sender, CellRangeEventArgs e)
        {
            if (fg.Rows.Count > 0)
            {
                // Columns wrap text, so changing a width changes the row heights that are needed.
                fg.AutoSizeRows(0, fg.Rows.Count - 1, 7, true);
            }
        }
    }
}
