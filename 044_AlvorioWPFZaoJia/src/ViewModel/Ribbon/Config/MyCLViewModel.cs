// Own code written for the build: the view model of 046's MyCLView (my materials), which no part holds.
// Only what the view calls: the materials grid, the unit-price box whose value Enter writes into the grid,
// the adjustment-factor box and the save button.
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Config
{
    public class MyCLViewModel : ModelBase
    {
        public MyCLViewModel()
        {
            FgMyRcjmx = new C1FlexGrid();
            tbUnitPrice = new TextBox();
        }

        /// <summary>The grid of my materials' rows.</summary>
        public C1FlexGrid FgMyRcjmx { get; private set; }

        /// <summary>The box the unit price is typed into before Enter writes it into the grid.</summary>
        public TextBox tbUnitPrice { get; private set; }

        /// <summary>The adjustment-factor box, handed over when it is loaded.</summary>
        public TextBox tbYtzxs { get; private set; }

        /// <summary>Writes the typed unit price into the given cell of the grid (an empty box writes nothing).</summary>
        public void FgMyRcjmx_SetValue(int row, int col)
        {
            string text = tbUnitPrice.Text;
            if (string.IsNullOrWhiteSpace(text)) return;
            FgMyRcjmx[row, col] = text.Trim();
        }

        public void tbYtzxs_Loaded(object sender)
        {
            tbYtzxs = sender as TextBox;
        }

        /// <summary>Saves the rows: the open cell edit is committed into the grid's items.</summary>
        public void btnCunDang_Click(object sender, RoutedEventArgs e)
        {
            FgMyRcjmx.FinishEditing();
        }
    }
}
