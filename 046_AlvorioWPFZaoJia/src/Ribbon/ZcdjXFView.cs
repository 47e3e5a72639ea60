/*
 * Dialog that asks for a coefficient. OK rejects blank input and input that is not a decimal,
 * showing a message and leaving the window open. Valid input is stored in XfCoefficient, and
 * DialogResult is set to true, which closes a window shown with ShowDialog. Cancel sets
 * DialogResult to false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ActiproSoftware.Windows.Themes;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    /// <summary>
    /// Interaction logic for ZcdjXFView.xaml
    /// </summary>
    public partial class ZcdjXFView : Window
    {
        /// <summary>
        /// Stays 0 unless OK succeeded, so callers should read it only after a true dialog result.
        /// </summary>
        public decimal XfCoefficient;//在按确定回调的时候获取值
        public ZcdjXFView()
        {
            InitializeComponent();
        }
        private bool loaded;
        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            loaded = true;
            // 判断是否输入为空
            if (text_xfxs.Text.Trim() == "")
            {
                ActiproSoftware.Windows.Controls.Theme.ThemedMessageBox.Show("输入不能为空！");
                return;
            }
            // Text that is not a decimal is rejected with a message.
            decimal value;
            // decimal.TryParse uses the current culture, so the accepted decimal separator follows
            // system settings.
            if (!decimal.TryParse(text_xfxs.Text.Trim(), out value))
            {
                ActiproSoftware.Windows.Controls.Theme.ThemedMessageBox.Show("请输入有效的数字！");
                return;
            }
            XfCoefficient = value;
            DialogResult = true;
        }

        private void ButtonCancle_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
