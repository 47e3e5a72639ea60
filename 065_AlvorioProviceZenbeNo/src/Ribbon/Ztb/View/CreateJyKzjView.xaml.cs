/*
 * Code-behind for a WPF window whose FlexGrid fgGcTb is filled by LoadData once the window has
 * loaded. A key handler is attached before loading, cell edits are passed to FillNumColumn, and on
 * close the RibbonButtonViewModel kept in Tag is unchecked.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using C1.WPF.FlexGrid;
using Caliburn.Micro;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Methods;
using Alvorio.WPF.ZaoJia.ExtensionCore.Ribbon;
using Alvorio.WPF.ZaoJia.ExtensionCore.Utils;
using Alvorio.WPF.ZaoJia.ExtensionCore.View.Resource;
using Alvorio.WPF.ZaoJia.Model.Integrate;
using Alvorio.WPF.ZaoJia.Model.Ztb;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon;
using System;
using System.Windows;

namespace Alvorio.Provice.ZenbeNo.Ribbon.Ztb.View
{
    /// <summary>
    /// CreateJyKzjView.xaml 的交互逻辑
    /// </summary>
    public partial class CreateJyKzjView : Window
    {
        public CreateJyKzjView()
        {
            // Builds the controls declared in XAML; every handler below relies on fgGcTb already
            // existing.
            InitializeComponent();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Unchecking the ribbon button that opened the window lets it show the window as
            // closed.
            try
            {
                ((RibbonButtonViewModel)this.Tag).IsChecked = false;
            }
            catch (Exception exa)
            {
                // An exception from the cast or assignment, such as an unset Tag, is logged and
                // not rethrown.
                LogUtil.GetInstance("ExceptionLogger").Error("Exception in Window_Closed", exa);
            }
        }
        private void fgGcTb_BeginningEdit(object sender, CellEditEventArgs e)
        {
            // The grid that raised BeginningEdit is passed in along with the edit arguments.
            fgGcTb.FillNumColumn((FlexGrid)sender, e);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Registered with handledEventsToo set to true, so FlexGrid_KeyDown also sees keys the
            // grid consumed itself.
            fgGcTb.AddHandler(System.Windows.Input.Keyboard.KeyDownEvent, new System.Windows.Input.KeyEventHandler(FlexGrid_KeyDown), true);

            LoadData();
        }
    }
}
