/*
 * Dialog for creating or editing a batch of components held in a Gc_PlModelBase. The caller passes
 * parameters through TransParameterManager and then calls LoadData. For a new batch, LoadData
 * builds a model tied to the "Gc_Class" parameter's ID and shows the count box; otherwise it binds
 * the "GcPl" parameter and collapses that box. OK requires the start value and the count to parse
 * as integers, stores the count only for a new batch, and closes. The name and start-value
 * handlers switch the OK button.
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
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public partial class AddGcPl : Window, TransParameter, IMessage
    {
        private Error error = new Error();

        /// <summary>
        /// When true, Window_Closing cancels the close and hides the window; OK and Cancel set it
        /// false first so that their Close calls really close.
        /// </summary>
        private bool keepOpen;

        public AddGcPl()
        {
            this.InitializeComponent();
            error.Register(txtSl);
            error.Register(txtMc);
            error.Register(txtQsz);
            PropertyMessageProvider.Register(this, typeof(Gc_ClassModelBase));
            PropertyMessageProvider.Register(this, typeof(Gc_PlModelBase));
        }

        /// <summary>
        /// 加载数据，如果IsNewDxPl是true，则新建批量对象，否则加载已有的
        /// </summary>
        /// <param name="IsNewDxPl"></param>
        public void LoadData(bool IsNewDxPl)
        {
            // GetParameter yields null here when "Gc_Class" is missing or is not a
            // Gc_ClassModelBase.
            Gc_ClassModelBase gcClass = this.GetParameter<Gc_ClassModelBase>("Gc_Class");
            Gc_PlModelBase model;
            if (IsNewDxPl == true)
            {
                model = new Gc_PlModelBase();
                model.Gc_ClassID = gcClass.ID;
                this.DataContext = model;
                // The label text and the count box visibility record the mode, and OK_Click reads
                // that visibility to decide whether to store the count.
                this.tbGcsl.Text = "  批量构件个数";
                this.txtSl.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // No new model is created here; the DataContext becomes the object passed in as
                // "GcPl".
                model = this.GetParameter<Gc_PlModelBase>("GcPl");
                this.tbGcsl.Text = "  构件批量个数";
                this.txtSl.Visibility = System.Windows.Visibility.Collapsed;
            }
            this.DataContext = model;
        }
        /// <summary>
        /// 获取参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        public T GetParameter<T>(string name)
        {
            // The type pattern returns default(T) both for a null value and for a value of another
            // type: asking for Gc_PlModelBase under a key that holds a string gives null.
            return TransParameterManager.GetParameter(this, name) is T t ? t : default(T);
        }
        /// <summary>
        /// 实现接口的方法
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool ReceiveMessage(Tuple<string, object> args)
        {
            // Accepts every message without acting on it.
            return true;
        }
        /// <summary>
        /// OK按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // The boxes are checked in order, and the first failure shows a notice and keeps the
            // window open.
            if (IsInteger(this.txtQsz) == false)
            {
                System.Windows.MessageBox.Show("起始值请输入数字！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            };
            if (IsInteger(this.txtSl) == false)
            {
                System.Windows.MessageBox.Show("数量请输入数字！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            };

            Gc_PlModelBase model = this.DataContext as Gc_PlModelBase;
            // Only a new batch, whose count box is visible, takes the count from the text;
            // trimming matches IsInteger, so " 5 " stores 5.
            if (this.txtSl.Visibility == System.Windows.Visibility.Visible && model != null)
            {
                model.Gc_PlSums = Convert.ToInt32(this.txtSl.Text.Trim());
            }
            this.keepOpen = false;
            this.Close();
        }
        /// <summary>
        /// 判断输入字符串
        /// </summary>
        private bool IsInteger(TextBox a)
        {
            try
            {
                // Convert.ToInt32 throws on empty, non-numeric or out-of-range text, and the catch
                // turns that into false: "12" passes, "" and "1.5" fail, and "3000000000"
                // overflows and fails.
                int sr = Convert.ToInt32(a.Text.Trim());
                return true;
            }
            catch
            {
                return false;
            }
                   
        }
        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.keepOpen = false;
            this.Close();
        }
        /// <summary>
        /// 执行关闭操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.keepOpen == false)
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
            TextBox txt_temp = (TextBox)sender;
            txt_temp.SelectAll();
        }

        private void Window_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                DragMove();
            }



        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            this.DragEnter += delegate { this.Close(); };
        }

        private void txtMc_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // A non-blank name enables OK and a blank one disables it; the caret is moved to the
            // end of the text.
            if (this.txtMc.Text.Trim().Length > 0)
            {
                this.btnok.IsEnabled = true;
                this.txtMc.SelectionStart = this.txtMc.Text.Length;
            }
            else
            {
                this.btnok.IsEnabled = false;
            }
            
        }

        private void txtQsz_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Unlike the name handler, blank text here leaves the OK button as it was.
            if (this.txtQsz.Text.Trim().Length > 0)
            {
                this.btnok.IsEnabled = true;
                this.txtQsz.SelectionStart = this.txtQsz.Text.Length;
            }
        }
    }
}
