// Own code written for the build: what a cell of the pricing-procedure helper grid holds as its cell factory
// (MyJjcxFzCellFactory) reads it through CellRange.Data: the quantity text entered, and the cell behind it (its
// quantity, its quantity sheet Zm and its parent). No part holds them; written from that caller.
using System.Collections.Generic;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.View
{
    public class JjcxFzCell
    {
        public JjcxFzCellData CellData { get; set; } = new JjcxFzCellData();
        public JjcxFzPcell Pcell { get; set; }
    }

    public class JjcxFzCellData
    {
        /// <summary>The calculation quantity as entered.</summary>
        public string StrJsSl { get; set; }
    }

    public class JjcxFzPcell
    {
        public decimal? Sl { get; set; }
        public JjcxFzZm Zm { get; set; }
        /// <summary>The parent cell's id; 0 or less for a cell with none.</summary>
        public int FatherID { get; set; }
    }

    /// <summary>A quantity sheet: its lines.</summary>
    public class JjcxFzZm
    {
        public List<object> ZmGrid { get; set; } = new List<object>();
    }

    public static class JjcxFzCellRangeExtensions
    {
        extension(CellRange rng)
        {
            /// <summary>The helper cell the range's first cell holds, or null.</summary>
            public JjcxFzCell Data => rng.Rows != null && rng.Row >= 0 && rng.Row < rng.Rows.Count && rng.Column >= 0
                ? rng.Rows[rng.Row][rng.Column] as JjcxFzCell
                : null;
        }
    }
}
