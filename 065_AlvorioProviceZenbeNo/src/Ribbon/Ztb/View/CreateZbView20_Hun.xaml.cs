/*
 * Code-behind for a WPF window built around the grid fgGc. It has no load-time wiring here. Cell
 * edits are passed to FillNumColumn, and closing the window unchecks the RibbonButtonViewModel
 * kept in Tag, so the ribbon button reflects that the window is gone.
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
    /// CreateZbView20_Hun.xaml 的交互逻辑
    /// </summary>
    public partial class CreateZbView20_Hun : Window
    {
        public CreateZbView20_Hun()
        {
            // Builds the XAML controls, including fgGc used by the edit handler.
            InitializeComponent();
        }

        private void FgGc_BeginningEdit(object sender, CellEditEventArgs e)
        {
            // The grid raising BeginningEdit is cast to FlexGrid and passed along with the edit
            // arguments.
            fgGc.FillNumColumn((FlexGrid)sender, e);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Tag is expected to be the RibbonButtonViewModel of the button that opened this
            // window.
            try
            {
                ((RibbonButtonViewModel)this.Tag).IsChecked = false;
            }
            catch (Exception exa)
            {
                // The exception is logged and not rethrown, so window closing completes.
                LogUtil.GetInstance("ExceptionLogger").Error("Exception in Window_Closed", exa);
            }
        }
    }
}
