/*
 * Dialog for entering a component's number and name. The constructor registers both text boxes
 * with an Error helper and registers property messages for DxModelBase, and XmData exposes the
 * window's DataContext. OK closes the window only when both boxes hold non-blank text. Cancel
 * closes it directly, and Window_Closing uses ClickOk to choose between a real close and hiding
 * the window.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Xaml;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public partial class AddDx : Window, IGetXmData
    {
        private Error error = new Error();

        /// <summary>
        /// When true, Window_Closing cancels the close and hides the window so the same instance
        /// can be shown again; when false the close goes ahead.
        /// </summary>
        private bool ClickOk;

        /// <summary>
        /// 获取项目数据
        /// </summary>
        public ModelBase XmData { get { return this.DataContext as ModelBase; } }

        public AddDx()
        {
            this.InitializeComponent();
            error.Register(txtbh);
            error.Register(txtname);

            PropertyMessageProvider.Register(this, typeof(DxModelBase));
        }


        /// <summary>
        /// OK按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // A failed check shows a notice and returns with the window still open, so the name is
            // checked only after the number passes.
            if(IsNotEmpty(this.txtbh) == false)
            {
                System.Windows.MessageBox.Show("构件编号请输入汉字或数字！","提示",MessageBoxButton.OK,MessageBoxImage.Information);
                return;
            };
            if (IsNotEmpty(this.txtname) == false)
            {
                System.Windows.MessageBox.Show("构件名称请输入汉字或数字！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            };
            this.Close();
        }
        /// <summary>
        /// 判断字符
        /// </summary>
        private bool IsNotEmpty(TextBox a)
        {
            // Trimming makes whitespace-only input count as empty: "  " becomes "" and gives
            // false, while " A1 " gives true.
            string sr = a.Text.Trim();


            if (sr == "")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 执行关闭操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.ClickOk == false)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
                this.Hide();
            }
        }
        /// <summary>
        /// 如果文本框获得了焦点则选中里面的文字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_GotFocus(object sender, RoutedEventArgs e)
        {
            // The cast assumes this handler is attached only to TextBox controls; selecting all
            // lets new typing replace the old value.
            TextBox txt_temp = (TextBox)sender;
            txt_temp.SelectAll();
        }

        private void Window_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Only the left button starts DragMove, which lets the window be dragged by any point
            // on it.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                DragMove();
            }



        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
        }

    }
}
