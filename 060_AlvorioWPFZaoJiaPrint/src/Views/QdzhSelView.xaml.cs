/*
 * Code-behind for a selection window whose two buttons select or clear every row of the fgQdzh
 * grid.
 */
using System.Windows;
using System.Windows.Controls;

using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Interface;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    /// <summary>
    /// QdzhSelView.xaml 的交互逻辑
    /// </summary>
    public partial class QdzhSelView : Window
    {
        public QdzhSelView()
        {
            InitializeComponent();
            
        }

        private void btnAllSel_Click(object sender, RoutedEventArgs e)
        {
            // ListBox mode lets several rows stay selected at once. Each row is added as a range
            // from column 0 to the last column, so whole rows are selected.
            fgQdzh.SelectionMode = C1.WPF.FlexGrid.SelectionMode.ListBox;
            fgQdzh.SelectedItems.Clear();
            for (int i = 0; i < fgQdzh.Rows.Count; i++)
            {
                fgQdzh.AddToSelection(new CellRange(i, 0, i, fgQdzh.Columns.Count - 1));
            }
            fgQdzh.SelectionMode = C1.WPF.FlexGrid.SelectionMode.ListBox;
        }

        private void btnNoSelAll_Click(object sender, RoutedEventArgs e)
        {
            // Row mode keeps at most one row selected, so this button also leaves the grid in
            // single-row selection after clearing.
            fgQdzh.SelectionMode = C1.WPF.FlexGrid.SelectionMode.Row;
            fgQdzh.SelectedItems.Clear();
            fgQdzh.SelectionMode = C1.WPF.FlexGrid.SelectionMode.Row;
        }
    }
}
