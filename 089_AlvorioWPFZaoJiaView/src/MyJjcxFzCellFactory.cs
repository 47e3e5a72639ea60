/*
 * Styles the cells of a grid whose rows may carry a FuZhu_Jjcx item. Flagged items are checked
 * against the current quota's selected groups, and a cell's border or background shows the state
 * of its quantity and linked data. Rows without such an item get alternating shading. Cells whose
 * Pcell has FatherID at or below zero are painted khaki last.
 */
using Alvorio.WPF.ZaoJia.Common.Extensions;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF;
using C1.WPF.FlexGrid;
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.View
{
    public class MyJjcxFzCellFactory : FlexGridAllRowHeaderFactory
    {
        string tagGuid;
        public MyJjcxFzCellFactory(string tagGuid)
        {
            this.tagGuid = tagGuid;
        }

        public override void ApplyCellStyles(C1FlexGrid grid, CellType cellType, CellRange rng, Border bdr)
        {
            base.ApplyCellStyles(grid, cellType, rng, bdr);
            // Only cells with a real row and a non-negative column get the extra styling; the base
            // styling has already run for every cell.
            if (rng.Row == -1 || rng.Column < 0)
                return;
            // The row's item is read from column 4 for every cell, so the whole row is styled by
            // that one item.
            FuZhu_Jjcx selItem = grid.GetCellData(rng.Row, 4, true) as FuZhu_Jjcx;
            if (selItem != null)
            {
                if (selItem.JjLx == 1)
                {
                    // Only items with JjLx 1 are checked. Their Flz code must match a group in the
                    // current quota, and their Gc code must match an entry in that group.
                    ZaoJia_Flz_Jjcx flz = ProjectInfo.CurrQuota.SelectedJjFlz.FirstOrDefault(o => o.Flz_Code == selItem.Flz);
                    if (flz != null)
                    {
                        ZaoJia_GC_Jjcx gc = flz.ZaoJia_GC_Jjcx.FirstOrDefault(o => o.Gc_Code == selItem.Gc);
                        if (gc != null)
                        {
                            if (gc.JissIsNumeric && gc.IsPrecision)
                            {
                                // Empty text or a value of zero or less gets a red one-pixel
                                // border. For example, "0" or "-2" turns red, while "3" goes on to
                                // the background checks.
                                if (string.IsNullOrEmpty(rng.Data.CellData.StrJsSl) || Convert.ToDecimal(rng.Data.CellData.StrJsSl) <= 0)
                                {
                                    bdr.BorderBrush = System.Windows.Media.Brushes.Red;
                                    bdr.BorderThickness = new Thickness(1);

                                }
                                else
                                {
                                    // With a quantity set: no Zm gives light goldenrod, a Zm with
                                    // a non-empty ZmGrid gives light green, and any other Zm gives
                                    // pale violet red.
                                    if (rng.Data.Pcell.Sl.HasValue)
                                    {
                                        if (rng.Data.Pcell.Zm == null)
                                        {
                                            bdr.Background = System.Windows.Media.Brushes.LightGoldenrodYellow;
                                        }
                                        else
                                        {
                                            if (rng.Data.Pcell.Zm.ZmGrid!=null && rng.Data.Pcell.Zm.ZmGrid.Count > 0)
                                                bdr.Background = System.Windows.Media.Brushes.LightGreen;
                                            else
                                                bdr.Background = System.Windows.Media.Brushes.PaleVioletRed;
                                        }
                                    }

                                }
                            }
                        }

                    }
                }
            }
            else
            {
                // Even row indexes (0, 2, 4, …) get AliceBlue shading.
                if (rng.Row % 2 == 0)
                    bdr.Background = System.Windows.Media.Brushes.AliceBlue;
            }

            if (rng.Data!=null)
            {
                if (rng.Data.Pcell != null)
                {
                    // This step runs after all the branches above, so it overrides any background
                    // they set. A red border stays.
                    if (rng.Data.Pcell.FatherID<=0)
                    {
                        bdr.Background = System.Windows.Media.Brushes.Khaki;
                    }
                }
            }

        }
    }
}
