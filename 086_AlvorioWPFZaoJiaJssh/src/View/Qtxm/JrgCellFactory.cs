/*
 * Sets the background and border of FlexGrid data cells from the column's read-only flag, keyboard
 * focus, the selection and the column name. The checks run in sequence, and each later match
 * overwrites the background set by an earlier one, so the last matching block decides the final
 * color. Editable cells get one of two shades and read-only cells get a third. Editable columns
 * named ZG, BM, HT or TD then get their own color, or a shared color when the grid's row count
 * equals its footer row count. Non-data cells get no styling here, because the try block returns
 * without calling the base method.
 */
using C1.WPF.FlexGrid;
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Jssh.View.Qtxm
{
    public class JrgCellFactory : CellFactory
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
            try
            {
                // First pass for editable data cells. Each block that matches a data cell also
                // zeroes BorderThickness in Row or ListBox selection mode.
                if (cellType == CellType.Cell && grid.Columns[rng.Col].IsReadOnly == false)
                {
                    bdr.Background = new SolidColorBrush(Color.FromRgb(255, 250, 205));
                    bdr.Padding = new Thickness(-1, 0, 0, 0);
                    bdr.Padding = new Thickness(0);
                    if (grid.SelectionMode == C1.WPF.FlexGrid.SelectionMode.Row || grid.SelectionMode == C1.WPF.FlexGrid.SelectionMode.ListBox)
                    {
                        bdr.BorderThickness = new Thickness(0);
                    }
                }
                // Overrides the first pass whenever the grid lacks keyboard focus or the cell is
                // inside the selection. The first shade therefore survives only on an editable
                // cell outside the selection while the grid has focus.
                if ((cellType == CellType.Cell && (!grid.IsKeyboardFocusWithin || grid.Selection.Contains(rng))) && grid.Columns[rng.Col].IsReadOnly == false)
                {
                    bdr.Background = new SolidColorBrush(Color.FromRgb(255, 248, 150));
                    bdr.Padding = new Thickness(-1, 0, 0, 0);
                    bdr.Padding = new Thickness(0);
                    bdr.Padding = new Thickness(0);
                    if (grid.SelectionMode == C1.WPF.FlexGrid.SelectionMode.Row || grid.SelectionMode == C1.WPF.FlexGrid.SelectionMode.ListBox)
                    {
                        bdr.BorderThickness = new Thickness(0);
                    }
                }
                // Read-only cells match only this block among the first three, so their color is
                // never overwritten.
                if (cellType == CellType.Cell && grid.Columns[rng.Col].IsReadOnly)
                {
                    bdr.Background = new SolidColorBrush(Color.FromRgb(226, 232, 251));
                    bdr.Padding = new Thickness(-1, 0, 0, 0);
                    bdr.Padding = new Thickness(0);
                    if (grid.SelectionMode == C1.WPF.FlexGrid.SelectionMode.Row || grid.SelectionMode == C1.WPF.FlexGrid.SelectionMode.ListBox)
                    {
                        bdr.BorderThickness = new Thickness(0);
                    }
                }

                // Column-specific overrides for editable cells. For example, a cell in an editable
                // BM column of an unfocused grid first gets the second shade, then the BM color
                // replaces it.
                if (cellType == CellType.Cell && grid.Columns[rng.Col].IsReadOnly == false)
                {
                    if (grid.Columns[rng.Col].ColumnName == "ZG")
                    {
                        // Only the row counts are compared. For example, 3 rows and 3 footer rows
                        // give the shared color, while 5 rows and 3 footer rows give the column's
                        // own color.
                        if (grid.Rows.Count == grid.ColumnFooters.Rows.Count)
                        {
                            bdr.Background = new SolidColorBrush(Color.FromRgb(227, 255, 208));
                        }
                        else
                        {
                            bdr.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                        }
                        bdr.Padding = new Thickness(-1, 0, 0, 0);
                        if (grid.SelectionMode == C1.WPF.FlexGrid.SelectionMode.Row || grid.SelectionMode == C1.WPF.FlexGrid.SelectionMode.ListBox)
                        {
                            bdr.BorderThickness = new Thickness(0);
                        }
                    }
                    if (grid.Columns[rng.Col].ColumnName == "BM")
                    {
                        if (grid.Rows.Count == grid.ColumnFooters.Rows.Count)
                        {
                            bdr.Background = new SolidColorBrush(Color.FromRgb(227, 255, 208));
                        }
                        else
                        {
                            bdr.Background = new SolidColorBrush(Color.FromRgb(255, 229, 242));
                        }
                        if (grid.SelectionMode == C1.WPF.FlexGrid.SelectionMode.Row || grid.SelectionMode == C1.WPF.FlexGrid.SelectionMode.ListBox)
                        {
                            bdr.BorderThickness = new Thickness(0);
                        }
                    }
                    if (grid.Columns[rng.Col].ColumnName == "HT")
                    {
                        if (grid.Rows.Count == grid.ColumnFooters.Rows.Count)
                        {
                            bdr.Background = new SolidColorBrush(Color.FromRgb(227, 255, 208));
                        }
                        else
                        {
                            bdr.Background = new SolidColorBrush(Color.FromRgb(194, 252, 255));
                        }
                        bdr.Padding = new Thickness(-1, 0, 0, 0);
                        bdr.Padding = new Thickness(0);
                        if (grid.SelectionMode == C1.WPF.FlexGrid.SelectionMode.Row || grid.SelectionMode == C1.WPF.FlexGrid.SelectionMode.ListBox)
                        {
                            bdr.BorderThickness = new Thickness(0);
                        }
                    }
                    if (grid.Columns[rng.Col].ColumnName == "TD")
                    {
                        if (grid.Rows.Count == grid.ColumnFooters.Rows.Count)
                        {
                            bdr.Background = new SolidColorBrush(Color.FromRgb(227, 255, 208));
                        }
                        else
                        {
                            bdr.Background = new SolidColorBrush(Color.FromRgb(220, 129, 255));
                        }
                        if (grid.SelectionMode == C1.WPF.FlexGrid.SelectionMode.Row || grid.SelectionMode == C1.WPF.FlexGrid.SelectionMode.ListBox)
                        {
                            bdr.BorderThickness = new Thickness(0);
                        }
                    }
                }
                // Returning here skips the base styling on every normal path.
                return;
            }
            catch (Exception errA)
            {
            }
            // Reached only when a line in the try block throws, since the empty catch swallows the
            // exception and control falls through to the base styling.
            base.ApplyCellStyles(grid, cellType, rng, bdr);
            return;
        }
    }
}
