/*
 * Code-behind for a WPF window with three FlexGrids: fgGcZb, fgGcZbKz and fgGcTb. On load, the
 * same FlexGrid_KeyDown handler is attached to all three grids, and then LoadData runs. Edits in
 * fgGcTb go through FillNumColumn. Closing the window clears IsChecked on the
 * RibbonButtonViewModel held in Tag, so the ribbon button no longer shows as checked.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using C1.WPF.FlexGrid;
using Caliburn.Micro;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Extensions;
using Alvorio.WPF.ZaoJia.Common.Methods;
using Alvorio.WPF.ZaoJia.ExtensionCore.Ribbon;
using Alvorio.WPF.ZaoJia.ExtensionCore.Utils;
using Alvorio.WPF.ZaoJia.ExtensionCore.View.Resource;
using Alvorio.WPF.ZaoJia.Model.Ztb;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon;
using System;
using System.Windows;

namespace Alvorio.Provice.ZenbeNo.Ribbon.Ztb.View
{
    /// <summary>
    /// CreateTbView20_Hun.xaml 的交互逻辑
    /// </summary>
    public partial class CreateTbView20_Hun : Window
    {
        public CreateTbView20_Hun()
        {
            // Must run first, because it creates the three grids that Window_Loaded wires up.
            InitializeComponent();
        }

        private void FgGcTb_BeginningEdit(object sender, CellEditEventArgs e)
        {
            // Hands the grid that raised the event, cast to FlexGrid, and the edit arguments to
            // FillNumColumn on fgGcTb.
            fgGcTb.FillNumColumn((FlexGrid)sender, e);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Tag is cast to RibbonButtonViewModel; any other value lands in the catch below.
            try
            {
                ((RibbonButtonViewModel)this.Tag).IsChecked = false;
            }
            catch (Exception exa)
            {
                // The error is logged and swallowed, so the window still finishes closing.
                LogUtil.GetInstance("ExceptionLogger").Error("Exception in Window_Closed", exa);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // With handledEventsToo true, FlexGrid_KeyDown receives key presses even after the
            // grid marks them handled.
            fgGcZb.AddHandler(System.Windows.Input.Keyboard.KeyDownEvent, new System.Windows.Input.KeyEventHandler(FlexGrid_KeyDown), true);
            // The same handler instance logic is shared by all three grids.
            fgGcZbKz.AddHandler(System.Windows.Input.Keyboard.KeyDownEvent, new System.Windows.Input.KeyEventHandler(FlexGrid_KeyDown), true);
            fgGcTb.AddHandler(System.Windows.Input.Keyboard.KeyDownEvent, new System.Windows.Input.KeyEventHandler(FlexGrid_KeyDown), true);

            // Called after every grid has its key handler, so loaded grids are already wired.
            LoadData();
        }

    }
}
