// Own code written for the build: what 046's XmTjView (the project statistics window) reads on its view model, which
// no part holds: the choosable check columns (JjcxColumns), the grid the summary is bound to and printed from
// (FgDataBinding, an XmTjFlexGrid), the refresh on close and the threshold select-all box's visibility.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Xm
{
    /// <summary>A column of the statistics grid the user may show or hide; Type groups them ("阈值": thresholds).</summary>
    public class JjcxColumns : ModelBase
    {
        public string ColumnName { get; set; }
        public string Type { get; set; }
        public bool IsSelected { get; set; }
    }

    public partial class XmTjViewModel
    {
        /// <summary>The grid's choosable columns.</summary>
        public List<JjcxColumns> JjcxColumns { get; set; } = new List<JjcxColumns>();

        // Kept as object so the view model loads where no grid type can (the grid is made on first use).
        private object fgDataBinding;
        /// <summary>The grid the project summary is bound to (its rows are the summary nodes).</summary>
        public XmTjFlexGrid FgDataBinding
        {
            get
            {
                if (fgDataBinding == null)
                    fgDataBinding = new XmTjFlexGrid { ItemsSource = ProjectInfo };
                return (XmTjFlexGrid)fgDataBinding;
            }
        }

        public Visibility IsAllCheckedFltz { get; set; } = Visibility.Collapsed;

        /// <summary>Binds the grid to the project summary again.</summary>
        public void RefreshFDBindingXm()
        {
            FgDataBinding.ItemsSource = null;
            FgDataBinding.ItemsSource = ProjectInfo;
        }
    }

    /// <summary>
    /// The statistics grid as it is measured into print pages. A row's height is its own, else RowHeight. Measured from
    /// the end of the rows, MeasureViewportOfRows gives Top = Height = the rows' total height; a page then takes the
    /// rows from the first one not yet printed that fit in PageHeight (at least one), and the rest is measured again
    /// from the top of the first row that did not fit (GetRectangle).
    /// </summary>
    public class XmTjFlexGrid : C1FlexGrid
    {
        /// <summary>The height of a row with none of its own (chosen: 24, the grid's own default).</summary>
        public double RowHeight { get; set; } = 24;

        /// <summary>The height a page offers its rows when the grid is not laid out (chosen: an A4 page less its margins).</summary>
        public double PageHeight { get; set; } = 900;

        private double HeightOf(Row r)
        {
            return r.Height > 0 ? r.Height : RowHeight;
        }

        private double TopOf(int row)
        {
            return Rows.Take(row).Sum(r => HeightOf(r));
        }

        public Rect MeasureViewportOfRows()
        {
            double h = TopOf(Rows.Count);
            return new Rect(0, h, ActualWidth, h);
        }

        /// <summary>The index of the first row after this page, for the rows still to print (size.Height).</summary>
        public int GetRowCountByViewportSize(Rect size)
        {
            // The top of each row and the bottom of the last (top[Rows.Count]), added up once.
            var top = new double[Rows.Count + 1];
            int i = 0;
            foreach (Row r in Rows)
            {
                top[i + 1] = top[i] + HeightOf(r);
                i++;
            }
            double printed = top[Rows.Count] - size.Height;
            int row = 0;
            while (row < Rows.Count && top[row + 1] <= printed + 0.01)
                row++;
            double page = ActualHeight > 0 ? ActualHeight : PageHeight;
            int end = row;
            while (end < Rows.Count && (end == row || top[end + 1] - top[row] <= page))
                end++;
            return end;
        }

        public Rect GetRectangle(int row, int col, int row2, int col2)
        {
            double top = TopOf(row);
            double bottom = TopOf(System.Math.Min(row2 + 1, Rows.Count));
            return new Rect(0, top, ActualWidth, System.Math.Max(0, bottom - top));
        }
    }
}
