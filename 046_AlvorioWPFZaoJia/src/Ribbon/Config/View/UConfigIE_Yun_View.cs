/*
 * Code-behind for a WPF window that only loads its markup and handles its close button by hiding
 * the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.WPF.ZaoJia.Ribbon.Config.View
{
    /// <summary>
    /// UConfigIE.xaml 的交互逻辑
    /// </summary>
    public partial class UConfigIE_Yun_View : Window
    {

        #region  构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public UConfigIE_Yun_View()
        {
            // Creates the element tree declared in the window's XAML.
            InitializeComponent();
        }
        #endregion

        #region  控件事件

        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnExit_Click(object sender, RoutedEventArgs e)
        {
            // Hide keeps the window instance alive, so the same object can be shown again with
            // Show. After Close, a later Show would throw.
            this.Hide();
        }

        #endregion
    }
}
