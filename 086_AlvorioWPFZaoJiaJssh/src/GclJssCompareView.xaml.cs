/*
 * Shows two FlexGrids for side-by-side comparison: fgGclBf on the left and fgGcl on the right. The
 * constructor walks the second list and then the first; entries whose Ye is 0 bind the left grid
 * and entries whose Ye is 1 bind the right grid, whichever list they come from. Every other entry
 * goes through AddGridParent, to the left grid from the second list and to the right grid from the
 * first. One counter, cel, runs through both loops to pick each entry's MainModel.ListIndex
 * position. After filling, the constructor wires mouse, scroll and selection events, copies column
 * widths and sets row heights so the two grids' rows line up.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.View;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    /// <summary>
    /// GclJssCompareView.xaml 的交互逻辑
    /// </summary>
    public partial class GclJssCompareView : Window, Interface.IView, Interface.IMvvmData, System.IDisposable
    {
        private bool isInitialized;
        private bool isScrollSyncing;
        private bool isSelectionSyncing;

        public string tagGuid { get; set; }

        public GclJssCompareView(List<ZaoJia_GC_Gcljss> ListGclJss, List<ZaoJia_GC_Gcljss> ListGclJssBf)
        {
            CreateVm();

            this.InitializeComponent();
            int count = 0;
            int count1 = 0; 
            int cel = 0;
            foreach (var item in ListGclJssBf)
            {
                SolidColorBrush fontBrush = new SolidColorBrush(Colors.Black);
                // An entry gets a red brush when MainModel.ListIndex has a string at position cel
                // whose text before the first '-' is non-empty. For example, "3-5" gives red and
                // "-5" stays black. Positions past the end of ListIndex stay black.
                if (MainModel.ListIndex.Count > cel)
                {
                    string[] kd = MainModel.ListIndex[cel].Split('-');
                    if (!string.IsNullOrEmpty(kd[0]))
                    {
                        fontBrush = new SolidColorBrush(Colors.Red);
                    }
                }

                if (item.Ye == 0)
                {
                    fgGclBf.ItemsSource = null;
                    fgGclBf.ItemsSource = item.ListGclJss;
                    fgGclBf.SumCells.FontWeight = item.FontWeight;
                    fgGclBf.SumCells.Background = item.Background;
                    fgGclBf.SumCells.Foreground = item.Foreground;
                    // Clearing the sum items before RefreshSum drops summary entries left from an
                    // earlier binding; the second loop refreshes without clearing.
                    fgGclBf.SumCells.SumItems.Clear();
                    fgGclBf.RefreshSum();
                    // count keeps the row count of the last Ye 0 list and later decides how many
                    // leading data rows of the left grid are made taller.
                    count = item.ListGclJss.Count;
                    // cel advances for Ye 0 entries and for AddGridParent entries but not for Ye 1
                    // entries, so a Ye 1 entry shares its ListIndex position with the entry after
                    // it.
                    cel++;
                    continue;
                }
                if (item.Ye == 1)
                {
                    fgGcl.ItemsSource = null;
                    fgGcl.ItemsSource = item.ListGclJss;
                    fgGcl.SumCells.FontWeight = item.FontWeight;
                    fgGcl.SumCells.Background = item.Background;
                    fgGcl.SumCells.Foreground = item.Foreground;
                    fgGcl.SumCells.SumItems.Clear();
                    fgGcl.RefreshSum();
                    count1 = item.ListGclJss.Count;
                    continue;
                }

                AddGridParent(fgGclBf, item, cel, fgGclBf.Columns.Count, fgGclBf.Rows.Fixed, fgGclBf.Rows.Fixed + 1, true, item.FontWeight, fontBrush);
                cel++;
            }

            // A floor of 1 keeps at least the first data row tall when no Ye 0 or Ye 1 list was
            // found or the list was empty; count 0 becomes 1, so row Fixed gets height 30.
            if (count == 0)
            {
                count = 1;
            }
            if (count1 == 0)
            {
                count1 = 1;
            }

            
            int count2 = 0;
            int count3 = 0;
            // cel is not reset, so this loop continues the ListIndex positions where the previous
            // loop stopped; if two entries advanced cel above, the first entry here reads index 2.
            foreach (var item in ListGclJss)
            {
                SolidColorBrush fontBrush = new SolidColorBrush(Colors.Black);
                if (MainModel.ListIndex.Count > cel)
                {
                    string[] kd = MainModel.ListIndex[cel].Split('-');
                    if (!string.IsNullOrEmpty(kd[0]))
                    {
                        fontBrush = new SolidColorBrush(Colors.Red);
                    }
                }
                  

                if (item.Ye == 0)
                {
                    // A row is appended before the left grid is rebound to this entry's list;
                    // unlike the first loop, the sum items are not cleared before RefreshSum.
                    fgGclBf.Rows.Add();
                    count2 = fgGclBf.Rows.Count - 1;
                    fgGclBf.ItemsSource = null;
                    fgGclBf.ItemsSource = item.ListGclJss;
                    fgGclBf.SumCells.FontWeight = item.FontWeight;
                    fgGclBf.SumCells.Background = item.Background;
                    fgGclBf.SumCells.Foreground = item.Foreground;
                    fgGclBf.RefreshSum();
                    continue;
                }
                if (item.Ye == 1)
                {
                    fgGcl.Rows.Add();
                    count3 = fgGcl.Rows.Count - 1;
                    fgGcl.ItemsSource = null;
                    fgGcl.ItemsSource = item.ListGclJss;
                    fgGcl.SumCells.FontWeight = item.FontWeight;
                    fgGcl.SumCells.Background = item.Background;
                    fgGcl.SumCells.Foreground = item.Foreground;
                    fgGcl.RefreshSum();
                    continue;
                }

                AddGridParent(fgGcl, item, cel, fgGcl.Columns.Count, fgGcl.Rows.Fixed, fgGcl.Rows.Fixed + 1, true, item.FontWeight, fontBrush);
                cel++;

            }
            fgGcl.BottomLeftCornerCells.Rows.Add();
            fgGclBf.BottomLeftCornerCells.Rows.Add();
            InitializeOne(fgGclBf);
            InitializeOne(fgGcl);
            // MouseLeave goes to the same handler as MouseMove.
            fgGclBf.MouseMove += FlexGrid_MouseMove;
            fgGcl.MouseMove += FlexGrid_MouseMove;
            fgGclBf.MouseLeave += FlexGrid_MouseMove;
            fgGcl.MouseLeave += FlexGrid_MouseMove;

            fgGclBf.ScrollPositionChanging += fgGclBf_ScrollPositionChanging;
            fgGcl.ScrollPositionChanging += fgGcl_ScrollPositionChanging;

            fgGclBf.SelectionChanged += fgGclBf_SelectionChanged;
            fgGcl.SelectionChanged += fgGcl_SelectionChanged;
            fgGcl.SelectionChanging += fgGcl_SelectionChanging;
            fgGclBf.SelectionChanging += fgGclBf_SelectionChanging;

            // The last six columns of the left grid are skipped. With 10 columns, the widths of
            // columns 0 to 3 are copied to the right grid, and those columns are made read-only on
            // the left.
            for (int i = 0; i < fgGclBf.Columns.Count - 6; i++)
            {
                fgGcl.Columns[i].Width = fgGclBf.Columns[i].Width;
                fgGclBf.Columns[i].IsReadOnly = true;
            }

            
            // Leading data rows get height 30, counted from the first non-fixed row; with Fixed 1
            // and count 3 these are rows 1 to 3.
            for (int i = 0; i < count; i++)
            {
                fgGclBf.Rows[i + fgGclBf.Rows.Fixed].Height = 30;
            }

            for (int i = 0; i < count1; i++)
            {
                // The right grid's rows are offset by the left grid's fixed row count, not by its
                // own.
                fgGcl.Rows[i + fgGclBf.Rows.Fixed].Height = 30;
            }

            // The rows after the tall ones get height 21. With Fixed 1, count 3 and 10 rows, the
            // loop runs 10 - 3 - 1 = 6 times and covers rows 4 to 9.
            for (int i = 0; i < fgGclBf.Rows.Count - count - 1; i++)
            {
                fgGclBf.Rows[i + fgGclBf.Rows.Fixed + count].Height = 21;
            }

            for (int i = 0; i < fgGcl.Rows.Count - count1 - 1; i++)
            {
                fgGcl.Rows[i + fgGclBf.Rows.Fixed + count1].Height = 21;
            }

            // AllowMerging is turned off on every left-grid row; the height line gives each row
            // back its current value.
            for (int i = 0; i < fgGclBf.Rows.Count; i++)
            {
                fgGclBf.Rows[i].Height = fgGclBf.Rows[i].Height;
                fgGclBf.Rows[i].AllowMerging = false;
            }

            // The right grid copies each row height of the left grid by index; rows beyond the
            // left grid's row count keep their own height.
            for (int i = 0; i < fgGcl.Rows.Count; i++)
            {
                fgGcl.Rows[i].Height = i < fgGclBf.Rows.Count ? fgGclBf.Rows[i].Height : fgGcl.Rows[i].Height;
                fgGcl.Rows[i].AllowMerging = false;
            }
        }

        public void CreateVm()
        {

        }
        public void Dispose()
        {

        }

        #region 各种方法
        private void fgGclBf_ScrollPositionChanging(object sender, EventArgs e)
        {
        }

        private void fgGcl_ScrollPositionChanging(object sender, EventArgs e)
        {
        }

        private void fgGclBf_SelectionChanged(object sender, CellRangeEventArgs e)
        {

        }

        private void fgGcl_SelectionChanged(object sender, CellRangeEventArgs e)
        {

        }
        #endregion


    }
}
