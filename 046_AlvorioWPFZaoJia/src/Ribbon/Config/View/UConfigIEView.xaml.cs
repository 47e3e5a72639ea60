/*
 * Code-behind for a WPF window whose only logic, besides loading its markup, is the close button.
 * That button passes the window to CommonControl.HideBottomControl instead of closing it directly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Ribbon.Config.View
{
    /// <summary>
    /// UConfigIE.xaml 的交互逻辑
    /// </summary>
    public partial class UConfigIEView : Window
    {
        #region  构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public UConfigIEView()
        {
            // Builds the controls declared in the window's XAML. It must run before any named
            // element is used.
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
            // Hands this window to the shared helper, which decides how it is dismissed. The
            // window is not closed here.
            CommonControl.HideBottomControl(this);
        }

        #endregion
    }
}
