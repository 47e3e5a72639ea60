namespace Alvorio.Provice.ZenbeNo.Ribbon.Ztb.View
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using Alvorio.WPF.ZaoJia.Model;

    /// <summary>
    /// InputZtbInfoView_Hun.xaml 的交互逻辑
    /// </summary>
    public partial class InputZtbInfoView_Hun : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InputZtbInfoView_Hun"/> class.
        /// 初始化 <see cref="T:Alvorio.Provice.ZenbeNo.Ribbon.Ztb.View.InputZtbInfoView_Hun" /> 类
        /// </summary>
        /// <param name="czzt"><see cref="EnumCzzt"/></param>
        public InputZtbInfoView_Hun(Dictionary<string, string> DicNullXmxx, EnumCzzt czzt)
        {
            // Neither DicNullXmxx nor czzt is stored or read here, so the dialog starts the same
            // whatever is passed; keep InitializeComponent first so cmbCzzt, numGq, cmbZlcn and
            // cmbDblx exist before any code uses them.
            this.InitializeComponent();
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Values are 0 to 3, then 5; 4 is not defined, so casting 4 gives an unnamed value and a
        /// mapping that assumes a contiguous range would break.
        /// </summary>
        public enum EnumDBLX_Hn
        {
            /// <summary>
            /// 0，支票
            /// </summary>
            支票 = 0,

            /// <summary>
            /// 1，电汇
            /// </summary>
            电汇 = 1,

            /// <summary>
            /// 2，汇票
            /// </summary>
            汇票 = 2,

            /// <summary>
            /// 3，现金
            /// </summary>
            现金 = 3,

            /// <summary>
            /// 5，其他
            /// </summary>
            其他 = 5,
        }
    }
}
