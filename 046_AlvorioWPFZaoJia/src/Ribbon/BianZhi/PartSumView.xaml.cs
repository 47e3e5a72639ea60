/*
 * Code-behind for a WPF window that builds its content from XAML in the constructor. It receives
 * events from a check box, the preview, create and Excel buttons, three grids and a tab control.
 * Every handler body is empty, so none of these interactions does anything from this class.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Alvorio.WPF.ZaoJia.Core.Controls;
using Alvorio.WPF.ZaoJia.Interface;
namespace Alvorio.WPF.ZaoJia.Ribbon.BianZhi
{
    /// <summary>
    /// PartSumView.xaml 的交互逻辑
    /// </summary>
    public partial class PartSumView : Window
    {
        public PartSumView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The click is received and ignored, so checking or unchecking changes nothing from code.
        /// </summary>
        private void chk_Click(object sender, RoutedEventArgs e)
        {
        }

      

        /// <summary>
        /// The mouse enter and leave handlers for the preview and create buttons are all empty, so
        /// hovering changes nothing from code.
        /// </summary>
        private void ButtonPreView_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void ButtonPreView_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void ButtonCreate_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void ButtonCreate_MouseLeave(object sender, MouseEventArgs e)
        {
        }
        private void ButtonPreView_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Selection changes in fgFbfx, fgCsxm and fgQtxm reach these three handlers but trigger
        /// nothing.
        /// </summary>
        private void fgFbfx_SelectedItemChanged(object sender, EventArgs e)
        {
           
        }

        private void fgCsxm_SelectedItemChanged(object sender, EventArgs e)
        {
            
        }

        private void fgQtxm_SelectedItemChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The click and hover handlers for the Excel button are empty, like those for the other
        /// buttons.
        /// </summary>
        private void btnExcel_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void btnExcel_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void btnExcel_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void C1TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
