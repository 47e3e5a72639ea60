// Written for TorveRex.Bizlogic (ComFunction, continued): the one-argument column sizing
// 081's result panels call before binding and on every resize of a grid.
using System.Linq;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        /// <summary>Widens or narrows the visible columns, keeping their proportions, so that together they fill the grid.</summary>
        public static void SetGridListColumnsWidth(DSkin.Controls.DSkinGridList grid)
        {
            var columns = Enumerable.Range(0, grid.Columns.Count).Select(i => grid.Columns[i]).Where(c => c.Visible).ToList();
            int total = columns.Sum(c => c.Width);
            if (columns.Count == 0 || total <= 0 || grid.Width <= 0)
            {
                return;
            }
            int left = grid.Width;
            for (int i = 0; i < columns.Count; i++)
            {
                int width = i == columns.Count - 1 ? left : grid.Width * columns[i].Width / total;
                columns[i].Width = width;
                left -= width;
            }
        }
    }
}
