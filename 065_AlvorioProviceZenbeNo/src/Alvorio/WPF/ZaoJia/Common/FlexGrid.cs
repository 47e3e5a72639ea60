using System;
using System.Windows.Controls;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Common
{
    /// <summary>
    /// The bid-file windows' grid (fgGc, fgGcTb, fgGcZb, fgGcZbKz): a C1FlexGrid whose FillNumColumn runs as a cell edit
    /// begins. Written from those callers: in a numeric column an empty cell's editor is filled with 0 and its text
    /// selected, so a typed number replaces it (the behaviour is chosen from the name and the callers).
    /// </summary>
    public partial class FlexGrid : C1FlexGrid
    {
        /// <summary>Ends the cell edit, keeping the value typed.</summary>
        public void CommitEdit()
        {
            FinishEditing(false);
        }

        public void FillNumColumn(FlexGrid grid, CellEditEventArgs e)
        {
            if (grid == null || e == null || e.CellRange.Column < 0 || e.CellRange.Column >= grid.Columns.Count) return;
            var type = grid.Columns[e.CellRange.Column].DataType;
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type != typeof(decimal) && type != typeof(double) && type != typeof(float) && type != typeof(int) && type != typeof(long)) return;
            if (e.Editor is TextBox box)
            {
                if (string.IsNullOrEmpty(box.Text)) box.Text = "0";
                box.SelectAll();
            }
        }
    }
}
