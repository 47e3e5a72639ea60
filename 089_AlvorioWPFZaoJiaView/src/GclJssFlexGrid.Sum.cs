// Own code written for the build: the total row (合计) of the quantity-calculation grid, as 086's GclJssCompareView
// styles and refreshes it; no part holds it. The total of each column named in SumItems is summed over the rows.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.View
{
    public partial class GclJssFlexGrid
    {
        public GridSumCells SumCells { get; } = new GridSumCells();

        /// <summary>Sums, for each column named in SumCells.SumItems, the numbers of the grid's rows into SumCells.Values.</summary>
        public void RefreshSum()
        {
            SumCells.Values.Clear();
            foreach (string name in SumCells.SumItems)
            {
                Column col = Columns[name];
                if (col == null)
                    continue;
                decimal sum = 0m;
                foreach (Row row in Rows)
                {
                    decimal d;
                    object v = row[col];
                    if (v != null && decimal.TryParse(Convert.ToString(v), out d))
                        sum += d;
                }
                SumCells.Values[name] = sum;
            }
        }

        /// <summary>The total row of the grid: the columns it totals, their totals and how it is shown.</summary>
        public class GridSumCells
        {
            public List<string> SumItems { get; } = new List<string>();
            public Dictionary<string, decimal> Values { get; } = new Dictionary<string, decimal>();
            public FontWeight FontWeight { get; set; } = FontWeights.Bold;
            public Brush Background { get; set; }
            public Brush Foreground { get; set; }
        }
    }
}
