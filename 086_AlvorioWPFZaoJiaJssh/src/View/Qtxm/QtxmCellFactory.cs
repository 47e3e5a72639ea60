using C1.WPF.FlexGrid;
using System;
using System.Windows.Controls;
using System.Windows;
using Alvorio.WPF.ZaoJia.Common.Extensions;

namespace Alvorio.WPF.ZaoJia.Jssh.View.Qtxm
{
    /// <summary>
    /// Every style request returns at once, so no cell styling is applied here, whatever
    /// FlexGridRowHeaderFactory would otherwise do.
    /// </summary>
    public class QtxmCellFactory : FlexGridRowHeaderFactory
    {
        /// <summary>
        /// Applies the cell styles.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="cellType">Type of the cell.</param>
        /// <param name="rng">The cell range.</param>
        /// <param name="bdr">The border.</param>
        public override void ApplyCellStyles(C1FlexGrid grid, CellType cellType, CellRange rng, Border bdr)
        {
            return;
        }
    }
}
