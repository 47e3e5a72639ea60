namespace Alvorio.Provice.ZenbeNo.Ribbon.Ztb.View
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// ReceiveZbView_Hun.xaml 的交互逻辑
    /// </summary>
    public partial class ReceiveZbView_Hun : Window
    {
        /// <summary>
        /// 初始化 <see cref="T:Alvorio.Provice.ZenbeNo.Ribbon.Ztb.View.ReceiveZbView_Hun" /> 类
        /// </summary>
        public ReceiveZbView_Hun()
        {
            // InitializeComponent creates fg, lblTishi and the bottom controls and hooks Closed;
            // they are null until it runs.
            this.InitializeComponent();
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        private void Window_Closed(object sender, System.EventArgs e)
        {
        }
    }
}
