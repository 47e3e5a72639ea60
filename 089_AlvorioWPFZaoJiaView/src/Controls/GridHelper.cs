// Own code written for the build: column helpers and scroll-bar setting of the inspection views
// (065's RcjHzJiaoshenView_Hun calls them on its base RcjHzJiaoshenView's grids and columns).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.View.Controls
{
    /// <summary>How a control shows its scroll bars (both directions alike); the values are ScrollBarVisibility's.</summary>
    public enum ScrollVisibility { Disabled = 0, Auto = 1 }

    public static class GridHelper
    {
        /// <summary>Shows or collapses the named column; a name the grid lacks is passed over.</summary>
        public static void SetColVisiable(C1FlexGrid grid, string col, Visibility visibility)
        {
            if (grid == null) return;
            var c = grid.Columns.FirstOrDefault(x => x.ColumnName == col);
            if (c != null) c.Visibility = visibility;
        }

        public static void SetColsVisiable(C1FlexGrid grid, IEnumerable<string> cols, Visibility visibility)
        {
            foreach (var col in cols)
                SetColVisiable(grid, col, visibility);
        }

        /// <summary>
        /// Binds the grid to its items again and resets its columns to the header set: a column named in
        /// headers gets that header and shows, one named in keep shows, every other one is collapsed.
        /// </summary>
        public static void ResetColumns(C1FlexGrid grid, IEnumerable items, IDictionary<string, string> headers, string[] keep = null)
        {
            if (grid == null) return;
            grid.ItemsSource = items;
            foreach (var c in grid.Columns)
            {
                string header;
                if (headers != null && c.ColumnName != null && headers.TryGetValue(c.ColumnName, out header))
                {
                    c.Header = header;
                    c.Visibility = Visibility.Visible;
                }
                else
                    c.Visibility = keep != null && keep.Contains(c.ColumnName) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }

    /// <summary>A grid whose two scroll bars follow one setting.</summary>
    public class ScrollFlexGrid : C1FlexGrid
    {
        private ScrollVisibility _scroll = ScrollVisibility.Auto;

        public ScrollVisibility ScrollVisibility
        {
            get { return _scroll; }
            set
            {
                _scroll = value;
                HorizontalScrollBarVisibility = VerticalScrollBarVisibility = (ScrollBarVisibility)(int)value;
            }
        }
    }

    /// <summary>A group box whose content scrolls.</summary>
    public class ScrollGroupBox : GroupBox
    {
        private readonly ScrollViewer _viewer = new ScrollViewer();
        private ScrollVisibility _scroll = ScrollVisibility.Auto;

        public ScrollGroupBox() { base.Content = _viewer; }

        public new object Content { get { return _viewer.Content; } set { _viewer.Content = value; } }

        public ScrollVisibility ScrollVisibility
        {
            get { return _scroll; }
            set
            {
                _scroll = value;
                _viewer.HorizontalScrollBarVisibility = _viewer.VerticalScrollBarVisibility = (ScrollBarVisibility)(int)value;
            }
        }
    }

    /// <summary>A grid column whose widths are set in pixels.</summary>
    public class WidthColumn : Column
    {
        public new double Width
        {
            get { return base.Width.IsAbsolute ? base.Width.Value : double.NaN; }
            set { base.Width = new GridLength(value); }
        }
    }
}
