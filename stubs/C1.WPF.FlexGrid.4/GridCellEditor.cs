// Stand-in (C1.WPF.FlexGrid): a text cell editor as C1FlexGrid.CurrentEditor gives it (065's JjcxViewModel_Hun reads
// whether it has focus and is editing; the program's own editors derive from it).
using System.Windows.Controls;

namespace C1.WPF.FlexGrid
{
    public class GridCellEditor : TextBox
    {
        /// <summary>Whether the editor holds an edit not yet ended.</summary>
        public bool IsEditing { get; set; }
    }
}
