/*
 * Code-behind for a WPF window that edits data in a FlexGrid and is tied to a ribbon button. The
 * constructor builds the XAML tree, and Window_Loaded then attaches a keyboard handler to fgGcTb
 * before calling LoadData. Cell edits go through FillNumColumn, and closing the window unchecks
 * the ribbon button view model stored in Tag.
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
using System.Windows.Controls;

namespace Alvorio.Provice.ZenbeNo.Ribbon.Ztb.View
{
    /// <summary>
    /// CreateGbgfView_Hun.xaml 的交互逻辑
    /// </summary>
    public partial class CreateGbgfView_Hun : Window
    {
        public CreateGbgfView_Hun()
        {
            // Creates the XAML-declared controls, so fgGcTb exists before the Loaded and edit
            // handlers use it.
            InitializeComponent();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Tag must hold a RibbonButtonViewModel, so clearing IsChecked puts the ribbon toggle
            // back in step with the closed window.
            try
            {
                ((RibbonButtonViewModel)this.Tag).IsChecked = false;
            }
            catch (Exception exa)
            {
                // A null or differently typed Tag throws above; the exception is only logged, so
                // closing itself never fails.
                LogUtil.GetInstance("ExceptionLogger").Error("Exception in Window_Closed", exa);
            }
        }
        private void fgGcTb_BeginningEdit(object sender, CellEditEventArgs e)
        {
            fgGcTb.FillNumColumn((FlexGrid)sender, e);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The final true (handledEventsToo) makes FlexGrid_KeyDown run even for keys the grid
            // has already marked handled.
            fgGcTb.AddHandler(System.Windows.Input.Keyboard.KeyDownEvent, new System.Windows.Input.KeyEventHandler(FlexGrid_KeyDown), true);

            LoadData();
        }
    }
}
