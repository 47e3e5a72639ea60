// Classes and members the print part calls, written from its callers.
using System.Windows.Controls;
using System.Windows.Media;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    /// <summary>
    /// The style one cell of an ExcelRow keeps (ExcelRow.SetCellStyle); ExcelCellFactory applies it over the
    /// base styles of a body cell.
    /// </summary>
    public class CellStyle
    {
        public Brush Background { get; set; }

        /// <summary>A selected cell keeps the grid's selection colour.</summary>
        public void Apply(Border bdr, SelectedState selState)
        {
            if (Background != null && selState == SelectedState.None)
                bdr.Background = Background;
        }
    }

    /// <summary>
    /// One report of the batch print list (BatchSettingViewModel.Reports).
    /// </summary>
    public class PrintItem
    {
    }

    /// <summary>
    /// The colour scheme ThemeHelper applies.
    /// </summary>
    public enum ColorScheme
    {
    }
}

namespace Alvorio.WPF.ZaoJia.Print.ViewModels
{
    /// <summary>
    /// The rest of the partial class: the close event's handler type and the dialog result OkClick/QuitClick set.
    /// </summary>
    public partial class RcjHzSelViewModel
    {
        public delegate void WindowClosed_Handler(object sender, bool isRgSel, bool isClSel, bool isJxSel);

        public System.Windows.Forms.DialogResult DialogResult { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    /// <summary>
    /// XmFlexGrid's row for a data item (main, child and user-added rows): Data is the item the row shows.
    /// </summary>
    public class OwnerDataRow : Row
    {
        public object Data
        {
            get { return DataItem; }
            set { DataItem = value; }
        }
    }

    /// <summary>
    /// XmFlexGrid's row for a custom banner item (RowType "3"): Data is the item the row shows.
    /// </summary>
    public class OwnerTempRow : Row
    {
        public object Data
        {
            get { return DataItem; }
            set { DataItem = value; }
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Print
{
    /// <summary>
    /// Pops a message over the window that asks (the family's MessageBoxEx, 073).
    /// </summary>
    public static class PopWinHelper
    {
        public static void Pop(string message, System.Windows.Window owner)
        {
            Alvorio.WPF.ZaoJia.Common.MessageBoxEx.Show(owner, message);
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Print.Component
{
    /// <summary>
    /// The value ExcelCellFactory attaches to a cell's element while it shows the cell (AttachValue).
    /// </summary>
    public static class SelectedItemClass
    {
        public static readonly System.Windows.DependencyProperty AttachValueProperty =
            System.Windows.DependencyProperty.RegisterAttached("AttachValue", typeof(object), typeof(SelectedItemClass), new System.Windows.PropertyMetadata(null));
    }
}
