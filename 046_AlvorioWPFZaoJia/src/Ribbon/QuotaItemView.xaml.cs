/*
 * Provides a window in which only cancelling does anything: Button_Cancel_Click opens a
 * ConfirmView and closes the window only when IsAccept is true afterwards. Button_OK_Click and
 * is_check_Click are virtual with empty bodies, so a derived window can override them, and the
 * other handlers do nothing.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public partial class QuotaItemView : Window
    {
        public QuotaItemView()
        {
            this.InitializeComponent();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// 点击“确定”按钮时发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void Button_OK_Click(object sender, RoutedEventArgs e)
        {
        }

        
        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            //1.弹出确认窗口
            ConfirmView bddcDialog = new ConfirmView("您确定要取消此操作吗？", "确定", "取消", false, "");
            // ShowDialog blocks until the confirmation closes, so IsAccept is read only after the
            // user has answered.
            bddcDialog.ShowDialog();

            //2.关闭
            if (bddcDialog.IsAccept == true)
                this.Close();

        }

        public virtual void is_check_Click(object sender, RoutedEventArgs e)
        {
        }

        private void dpd_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        private void xmlwin_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void fg_grid_Click(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
