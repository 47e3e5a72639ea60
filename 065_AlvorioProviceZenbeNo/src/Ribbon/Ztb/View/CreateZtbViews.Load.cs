using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using C1.WPF.FlexGrid;

namespace Alvorio.Provice.ZenbeNo.Ribbon.Ztb.View
{
    /// <summary>
    /// The bid-file windows' LoadData and grid key handler, which no piece held; written from their Window_Loaded.
    /// LoadData binds each grid to its list on the window's view model (the DataContext): the tender sections
    /// (LstGcTb, or TenderItems in the 2020 writer CreateTbViewModel20_Hun), the tender files (BidFiles) and the
    /// main-contract tender files (BidControlFiles). FlexGrid_KeyDown clears the selected editable cell on Delete.
    /// </summary>
    internal static class ZtbGridLoad
    {
        internal static void Bind(C1FlexGrid grid, object viewModel, params string[] names)
        {
            if (grid == null || viewModel == null) return;
            foreach (string name in names)
            {
                if (viewModel.GetType().GetProperty(name) == null) continue;
                grid.SetBinding(C1FlexGrid.ItemsSourceProperty, new Binding(name) { Source = viewModel });
                return;
            }
        }

        internal static void KeyDown(object sender, KeyEventArgs e)
        {
            var grid = sender as C1FlexGrid;
            if (grid == null || e.Key != Key.Delete || grid.IsReadOnly) return;
            var sel = grid.Selection;
            if (sel.Row < 0 || sel.Column < 0 || sel.Row >= grid.Rows.Count || sel.Column >= grid.Columns.Count) return;
            if (grid.Columns[sel.Column].IsReadOnly) return;
            grid[sel.Row, sel.Column] = null;
            e.Handled = true;
        }
    }

    public partial class CreateGbgfView_Hun
    {
        private void LoadData() { ZtbGridLoad.Bind(fgGcTb, DataContext, "LstGcTb"); }
        private void FlexGrid_KeyDown(object sender, KeyEventArgs e) { ZtbGridLoad.KeyDown(sender, e); }
    }

    public partial class CreateJyKzjView
    {
        private void LoadData() { ZtbGridLoad.Bind(fgGcTb, DataContext, "LstGcTb"); }
        private void FlexGrid_KeyDown(object sender, KeyEventArgs e) { ZtbGridLoad.KeyDown(sender, e); }
    }

    public partial class CreateTbView_Hun
    {
        private void LoadData()
        {
            ZtbGridLoad.Bind(fgGcTb, DataContext, "TenderItems", "LstGcTb");
            ZtbGridLoad.Bind(fgGcZb, DataContext, "BidFiles");
            ZtbGridLoad.Bind(fgGcZbKz, DataContext, "BidControlFiles");
        }
        private void FlexGrid_KeyDown(object sender, KeyEventArgs e) { ZtbGridLoad.KeyDown(sender, e); }
    }

    public partial class CreateTbView20_Hun
    {
        private void LoadData()
        {
            ZtbGridLoad.Bind(fgGcTb, DataContext, "TenderItems", "LstGcTb");
            ZtbGridLoad.Bind(fgGcZb, DataContext, "BidFiles");
            ZtbGridLoad.Bind(fgGcZbKz, DataContext, "BidControlFiles");
        }
        private void FlexGrid_KeyDown(object sender, KeyEventArgs e) { ZtbGridLoad.KeyDown(sender, e); }
    }
}
