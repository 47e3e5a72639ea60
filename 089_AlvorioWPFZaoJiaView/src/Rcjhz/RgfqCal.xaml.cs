/*
 * Hosts a dialog whose FlexGrid edits an array of FqRgData rows that the user then confirms or
 * cancels. Rows are added or deleted by copying the bound array to a list, changing the list and
 * assigning a new array back as ItemsSource. After that, the new row or the following row is
 * selected and scrolled into view. A separate command totals FqNum over all rows into the last
 * row. Editing is limited by each column's binding path, and the view model comes from the main
 * view model unless the designer is running.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;

namespace Alvorio.WPF.ZaoJia.View.Rcjhz
{
    /// <summary>
    /// RgfqCal.xaml 的交互逻辑
    /// </summary>
    public partial class RgfqCalView : Window, Alvorio.WPF.ZaoJia.Interface.IMessage
    {
        public RgfqCalViewModel VM { get; set; }

        public RgfqCalView()
        {
            // In the designer a new view model is built directly, so the window can render without
            // the running application's main view model.
            if (DesignerProperties.GetIsInDesignMode(this)) VM = new RgfqCalViewModel(); else
                VM = Core.App.MainViewModel.GetViewModel<RgfqCalViewModel>();
            // DataContext is set before InitializeComponent so the XAML bindings find VM from the
            // start.
            this.DataContext = VM;
            InitializeComponent();


            // Grid handlers are attached after InitializeComponent, because fgRgfq exists only
            // once the XAML has loaded.
            fgRgfq.MouseRightButtonUp += fgRgfq_MouseRightButtonUp;

            fgRgfq.BeginningEdit += fgRgfq_BeginningEdit;
            fgRgfq.CellEditEnded += fgRgfq_CellEditEnded;
        }
        public bool ReceiveMessage(Tuple<string, object> args)
        {
            // Every message is accepted and the window takes no action on it.
            return true;
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        private void cmDel_Click(object sender, RoutedEventArgs e)
        {
            // Delete acts only when the grid is bound to an FqRgData array; any other source
            // leaves the command doing nothing.
            if (fgRgfq.ItemsSource is FqRgData[] entitys)
            {
                if (!fgRgfq.Selection.IsValid) return;

                int index = fgRgfq.Selection.Row;
                if (index >= 0 && index < entitys.Length)
                {

                    Row ee = fgRgfq.Rows[index];
                    FqRgData ej = ee.DataItem as FqRgData;
                    if (ej != null)
                    {
                        if (MessageBox.Show("是否确定要删除该行数据?", "确认", MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.OK) == MessageBoxResult.OK)
                        {

                            var source = entitys.ToList();
                            source.RemoveAt(index);
                            // A new array is assigned rather than changing the old one, since an
                            // array cannot shrink, and the grid rebinds to it.
                            fgRgfq.ItemsSource = source.ToArray();

                            // The row that moved into the deleted slot is selected; when the last
                            // row was deleted, index equals Count and nothing is reselected.
                            if (index < source.Count)
                            {
                                ee = fgRgfq.Rows[index];
                                fgRgfq.Select(ee.Index, 0);
                                fgRgfq.ScrollIntoView(ee.Index, 0);
                            }

                        }


                    }

                }
            }


        }

        private void cmAdd_Click(object sender, RoutedEventArgs e)
        {
            if (fgRgfq.ItemsSource is FqRgData[] entitys)
            {
                FqRgData newItem = new FqRgData();

                var source = entitys.ToList();
                source.Add(newItem);

                fgRgfq.ItemsSource = source.ToArray();

                // After rebinding, the appended row is the last grid row, so it is selected at
                // column 0 and scrolled to.
                fgRgfq.Select(fgRgfq.Rows.Count - 1, 0);
                fgRgfq.ScrollIntoView(fgRgfq.Rows.Count - 1, 0);
            }

        }

        private void cmSlSum_Click(object sender, RoutedEventArgs e)
        {
            decimal sumSl = 0;
            RowCollection rows = fgRgfq.Rows;
            foreach (Row rowInfo in rows)
            {
                if (rowInfo.DataItem is FqRgData jeEntity)
                {
                    sumSl += jeEntity.FqNum;
                }
            }
            // The total includes the last row's own FqNum: values 2, 4 and 1 give 7, which is
            // written to column index 2 of the last row.
            if (fgRgfq.Rows.Count > 0) fgRgfq[fgRgfq.Rows.Count - 1, 2] = sumSl;
        }

        private void SelQd_Click(object sender, RoutedEventArgs e)
        {

        }

        private void fgRgfq_BeginningEdit(object sender, CellEditEventArgs e)
        {
            C1.WPF.FlexGrid.Column column = fgRgfq.Columns[e.Column];
            // Editing is cancelled unless the column is bound to FqNum, SsGc or SskDw; each
            // column's Binding is cast to Binding, so every column needs one.
            e.Cancel = !((Binding)column.Binding).Path.Path.Equals("FqNum")
                && !((Binding)column.Binding).Path.Path.Equals("SsGc")
                && !((Binding)column.Binding).Path.Path.Equals("SskDw");
        }

        private void fgRgfq_CellEditEnded(object sender, CellEditEventArgs e)
        {
            C1.WPF.FlexGrid.Column column = fgRgfq.Columns[e.Column];
            if (((Binding)column.Binding).Path.Path.Equals("FqNum"))
            {
                // Scrolling to the top-left and then the bottom-right corner brings the whole
                // edited range into view.
                fgRgfq.ScrollIntoView(e.CellRange.Row, e.CellRange.Column);
                fgRgfq.ScrollIntoView(e.CellRange.Row2, e.CellRange.Column2);
            }
        }

        private void fgRgfq_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        #region 子菜单的选中值
        private void fgRgfq_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
        }
        #endregion
    }
}
