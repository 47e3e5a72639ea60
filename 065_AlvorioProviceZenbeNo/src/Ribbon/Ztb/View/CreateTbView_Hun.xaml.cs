/*
 * Code-behind for a WPF window holding the grids fgGcZb, fgGcZbKz and fgGcTb. Once the window is
 * loaded, each grid gets the shared FlexGrid_KeyDown handler, and then LoadData fills the window.
 * Cell edits in fgGcTb call FillNumColumn. When the window closes, the ribbon button's view model
 * in Tag is unchecked.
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
    /// CreateTbView_Hun.xaml 的交互逻辑
    /// </summary>
    public partial class CreateTbView_Hun : Window
    {
        public CreateTbView_Hun()
        {
            // Creates the XAML controls; the grid fields are only usable after this call.
            InitializeComponent();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Resets the ribbon toggle that opened this window, so it can be pressed again to
            // reopen it.
            try
            {
                ((RibbonButtonViewModel)this.Tag).IsChecked = false;
            }
            catch (Exception exa)
            {
                // A failed cast or a null Tag is written to the ExceptionLogger log instead of
                // propagating out of Closed.
                LogUtil.GetInstance("ExceptionLogger").Error("Exception in Window_Closed", exa);
            }
        }
        private void fgGcTb_BeginningEdit(object sender, CellEditEventArgs e)
        {
            // Passes the editing grid and its CellEditEventArgs through unchanged.
            fgGcTb.FillNumColumn((FlexGrid)sender, e);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The true argument subscribes even to already-handled KeyDown events, so
            // FlexGrid_KeyDown is not skipped.
            fgGcZb.AddHandler(System.Windows.Input.Keyboard.KeyDownEvent, new System.Windows.Input.KeyEventHandler(FlexGrid_KeyDown), true);
            fgGcZbKz.AddHandler(System.Windows.Input.Keyboard.KeyDownEvent, new System.Windows.Input.KeyEventHandler(FlexGrid_KeyDown), true);
            fgGcTb.AddHandler(System.Windows.Input.Keyboard.KeyDownEvent, new System.Windows.Input.KeyEventHandler(FlexGrid_KeyDown), true);

            // Runs only after all three grids have their key handler attached.
            LoadData();
        }
    }
}
