/*
 * WPF window whose code-behind only builds its XAML; its close, load, grid-edit and button
 * handlers are empty, so clicks and edits change nothing here.
 */
namespace Alvorio.Provice.ZenbeNo.Ribbon.Ztb.View
{
    #region using...

    using System;
    using System.Windows;
    using C1.WPF.FlexGrid;
    #endregion

    /// <summary>
    /// ReceiveKzjView.xaml 的交互逻辑
    /// </summary>
    public partial class ReceiveKzjView : Window
    {
        /// <summary>
        /// Nothing in this class assigns it, so it stays null unless a caller sets it.
        /// </summary>
        public Window view;

        /// <summary>
        /// 初始化 <see cref="T:Alvorio.Provice.ZenbeNo.Ribbon.Ztb.View.ReceiveKzjView" /> 类
        /// </summary>
        public ReceiveKzjView()
        {
            // Builds the XAML controls and wires the handlers below.
            this.InitializeComponent();
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        private void Window_Closed(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Edits go ahead because e.Cancel is never set.
        /// </summary>
        private void fgGcTb_BeginningEdit(object sender, CellEditEventArgs e)
        {
        }

        /// <summary>
        /// 窗体载入完成后的事件
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
