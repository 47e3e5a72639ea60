/*
 * Backs a search dialog whose fields are bound to a SearchViewModel, taken from the main view
 * model or created new in the designer. Clear resets every field and the And option and then
 * closes with a true result, as Select does, while Cancel closes with false.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;

namespace Alvorio.WPF.ZaoJia.View.Rcjhz
{
    /// <summary>
    /// SearchView.xaml 的交互逻辑
    /// </summary>
    public partial class SearchView : Window, Alvorio.WPF.ZaoJia.Interface.IMessage
    {
        private SearchViewModel VM;
        public SearchView()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) VM = new SearchViewModel(); else
            {
                VM = Core.App.MainViewModel.GetViewModel<SearchViewModel>();
            }
            this.DataContext = VM;
            InitializeComponent();
        }

        public bool ReceiveMessage(Tuple<string, object> args)
        {
            return true;
        }

        private void ButtonCancle_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            TbMc.Text = "";
            TbBh.Clear();
            CbDW.Text = "";
            CBox_DJ.Text = "";
            CBox_XHL.Text = "";
            CBox_BJ.Text = "";
            // The numeric boxes are reset to "0" rather than left empty.
            NbXxj.Text = "0";
            NbXhl.Text = "0";


            RbAnd.IsChecked = true;

            // Setting DialogResult closes a window opened with ShowDialog, so Clear also ends the
            // search dialog.
            DialogResult = true;
        }

        //下一个
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            //四个检索条件都不为空时
            if (TbMc.Text != "" && TbBh.Text != "" && CbDW.Text != "" && CBox_DJ.Text != "")
            {
                // The message appears only when TbMc, TbBh, CbDW and CBox_DJ all hold text;
                // otherwise the button does nothing.
                MessageBox.Show("您好，没有检索到您想要的信息", "提示", MessageBoxButton.OK, MessageBoxImage.Information);

            }
        }

        //上一个
        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
        }
        //选定
        private void btnSel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
