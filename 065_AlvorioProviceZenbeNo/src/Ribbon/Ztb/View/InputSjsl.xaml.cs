namespace Alvorio.Provice.ZenbeNo.Ribbon.Ztb.View
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    /// <summary>
    /// InputSjsl.xaml 的交互逻辑
    /// </summary>
    public partial class InputSjsl : Window
    {
        /// <summary>
        /// 原始数量
        /// </summary>
        public decimal Quantity = 0;

        /// <summary>
        /// 初始化 <see cref="T:Alvorio.Provice.ZenbeNo.Ribbon.Ztb.View.InputSjsl" /> 类
        /// </summary>
        public InputSjsl()
        {
            // InitializeComponent must run first: it creates cmbSjsl and wires Window_Loaded and
            // btnClose_Click from the XAML, so any use of those before this call sees null fields.
            this.InitializeComponent();
        }

        /// <summary>
        /// 窗口载入完成后的事件
        /// </summary>
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btnClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }
    }
}
