/*
 * A window that lists unit rows from its view model in the fgDwHs grid, filters them from a search
 * box, and lets rows be added or deleted. LoadData must run after DataContext is set: it takes the
 * view model from DataContext and binds the grid to UnitList. The search box sends the box's text
 * to VM.SearchCmd on each key release. After every cell edit, the edited row's data item goes to
 * VM.OnDgwListSelectionChange.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Model.DbDatas;
using Alvorio.WPF.ZaoJia.ViewModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Threading;


namespace Alvorio.WPF.ZaoJia.Ribbon.Config.View
{
    /// <summary>
    /// DwHuanSuan.xaml 的交互逻辑
    /// </summary>
    public partial class DwHuanSuan : Window
    {
        public DwHuanSuanViewModel VM { get; set; }
        public DwHuanSuan()
        {
            InitializeComponent();
            K12KeyDown.Add(this);
            this.MagicalWindowEffect();
        }

        public void LoadData()
        {
            VM = DataContext as DwHuanSuanViewModel;//这里可以注入
            // If DataContext is not this view model, the grid stays unbound and VM stays null,
            // which the search and edit handlers later use.
            if (VM == null) return;
            this.fgDwHs.ItemsSource = VM.UnitList;

        }

        private void SearchBox_KeyUp(object sender, KeyEventArgs e)
        {
            // The arrow keys move focus into the grid so the user can step from the box into the
            // results; any other key resends the whole text, not just the new character.
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                this.fgDwHs.Focus();
            }
            else
            {
                VM.SearchCmd((sender as TextBox).Text);

            }

        }

        /// <summary>
        /// Selecting all on click lets the next typed query replace the old one.
        /// </summary>
        private void SearchBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

        private void fgDwHs_SelectionChanged(object sender, CellRangeEventArgs e)
        {
        }

        private void fgDwHs_PreparingCellForEdit(object sender, CellEditEventArgs e)
        {
            // Only the column bound to the "Dw" path gets its editor's grid set from the row's
            // owner.
            if (fgDwHs.Columns[e.Column].Binding.Path.Path == "Dw")
            {
                ComboBox cmb = e.Editor as ComboBox;
                if (cmb == null) return;
                DwhsXsCellEditor cellEditor = e.Editor as DwhsXsCellEditor;
                cellEditor.fg = cellEditor.row.Owner;

            }
            
        }

        private void fgDwHs_CellEditEnded(object sender, CellEditEventArgs e)
        {
            Row row = fgDwHs.Rows[e.Row] as Row;
            if(row == null)
            {
                return;
            }
            // Only a DwhsXsCellEditor gets its grid assigned; other editors are passed over.
            DwhsXsCellEditor cellEditor = e.Editor as DwhsXsCellEditor;
            if (cellEditor != null) cellEditor.fg = cellEditor.row.Owner;
            // The row's data item is cast to XtSet_DwhsXs and passed to the view model after each
            // edit.
            XtSet_DwhsXs dwhsXs = (XtSet_DwhsXs)row.DataItem;
            VM.OnDgwListSelectionChange(dwhsXs);

        }

        private void DwhsAdd_Click(object sender, RoutedEventArgs e)
        {
            if (VM is DwHuanSuanViewModel)
            {
                XtSet_DwhsXs dWHuanSuanXs = new XtSet_DwhsXs();
                (VM as DwHuanSuanViewModel).UnitList.Add(dWHuanSuanXs);
                // The new item is added to UnitList, which the grid shows through ItemsSource, and
                // its State is set to 0.
                dWHuanSuanXs.State = 0;
            }
        }

        private void DwhsDel_Click(object sender, RoutedEventArgs e)
        {
            if (VM is DwHuanSuanViewModel)
            {
                // Only the grid's current selection is removed; with nothing selected, the click
                // does nothing.
                XtSet_DwhsXs dWHuanSuanXs = fgDwHs.SelectedItem as XtSet_DwhsXs;
                if (dWHuanSuanXs == null) return;
                (VM as DwHuanSuanViewModel).UnitList.Remove(dWHuanSuanXs);
            }
        }
        private void fgDwHs_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        void fgDwHs_PreviewKeyUp(object sender, KeyEventArgs e)
        {
        }

        private void cbr(Row e)
        {
           
        }
    }
}
