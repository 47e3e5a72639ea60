/*
 * Code-behind for a WPF window that creates its own view model and makes it the DataContext, so
 * the XAML bindings resolve against that instance. The handlers that have bodies pass the work to
 * the view model. Key presses on the detail grid go to a shared grid helper, and releasing Enter
 * moves focus to the unit-price box. The load and save-button events call view-model methods.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core.Factory;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Core.Service;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows.Interop;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Core.Common;
using Alvorio.WPF.ZaoJia.Core.Controls;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Config;

namespace Alvorio.WPF.ZaoJia.Ribbon.Config.View
{
    /// <summary>
    /// MyCLView.xaml 的交互逻辑
    /// </summary>
    public partial class MyCLView : Window
    {
        /// <summary>
        /// Assigned once in the constructor and read by every forwarding handler; reassigning it
        /// later leaves the DataContext on the old instance.
        /// </summary>
        public MyCLViewModel vm { get; set; }
        public MyCLView()
        {
            InitializeComponent();
            vm = new MyCLViewModel();
            this.DataContext = vm;
        }

        private void Window_Closed(object sender, EventArgs e)
        {

        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void TemplateItem_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

        }

        private void TemplateItem_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void fgRcjMyCL_SelectionChanged(object sender, C1.WPF.FlexGrid.CellRangeEventArgs e)
        {

        }

        private void FgMyRcjmx_SelectionChanged(object sender, C1.WPF.FlexGrid.CellRangeEventArgs e)
        {
        }

        private void FgMyRcjmx_SelectedItemChanged(object sender, EventArgs e)
        {
        }

        private void FgMyRcjmx_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The preview event tunnels, so the helper sees the key before the grid handles it,
            // and it writes values back through the view model's setter delegate.
            GridKeyDownHelper.GridKeyDown(vm.FgMyRcjmx, e, vm.FgMyRcjmx_SetValue);
        }

        private void FgMyRcjmx_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Key-up fires after the key-down handling above, so the grid has already processed
            // Enter before focus moves to the emptied unit-price box.
            if (e.Key == Key.Enter )
            {
                vm.tbUnitPrice.Clear();
                vm.tbUnitPrice.SelectAll();
                vm.tbUnitPrice.Focus();
            }
        }
        private void LoadYTzxs(object sender, RoutedEventArgs e)
        {
            // The loaded element is passed as sender so the view model can act on the control
            // itself.
            vm.tbYtzxs_Loaded(sender);
        }

        private void btnCunDang_Click(object sender, RoutedEventArgs e)
        {
            vm.btnCunDang_Click(sender, e);
        }
        public void UpLoadPbf(ZaoJia_De_RcjMx RcjMx, StringBuilder sXml, int rcjid, int fbcch)
        {

        }
    }
}
