/*
 * A WPF window for defining the daily-progress quota list that implements IMessage by accepting
 * every message. Its view model is built by a field initializer, which runs before the constructor
 * body loads the XAML controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.View.Rcjhz
{
    //------------------------------------------------------
    //日常进度-限额清单定义窗口
    //------------------------------------------------------   
    public partial class ReQzdyView : Window, IMessage
    {
        /// <summary>
        /// Created before InitializeComponent runs, so it exists before any control does.
        /// </summary>
        ReQzdyViewModel viewModel = new ReQzdyViewModel();
        bool IsTrue = false;
        public ReQzdyView()
        {
            InitializeComponent();
        }
        //------------------------
        // 接收消息
        //------------------------
        public bool ReceiveMessage(Tuple<string, object> args)
        {
            // args is never read, so any tuple, or null, returns true.
            return true;
        }

        void GridBind()
        {
        }

        #region 按钮事件
        //-----------------------------------------
        //确定按钮事件。
        //------------------------------------------
        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            
        }
        //-----------------------------------------
        //退出按钮事件。
        //------------------------------------------
        private void BtnQuit_Click(object sender, RoutedEventArgs e)
        {
            
        }
        #endregion
     
 
     
    }
}
