/*
 * A WPF window for the daily-progress replacement conversion that answers its two contracts with
 * fixed results: every message is accepted with true, and every parameter request returns
 * default(T), e.g. null for a string or 0 for an int, whatever the name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.View.Rcjhz
{
    //------------------------------------
    //日常进度汇总窗口替代换算
    //------------------------------------
    public partial class ReplaceView : Window, IMessage, TransParameter
    {
        ReplaceViewModel viewModel = new ReplaceViewModel();
        bool IsTrue = false;
        public ReplaceView()
        {
            // Loads the controls declared in the window's XAML.
            InitializeComponent();
        }
        //------------------------
        // 接收消息
        //------------------------
        public bool ReceiveMessage(Tuple<string, object> args)
        {
            // args is never read, so even null gets true.
            return true;
        }
        //------------------------------------
        //清单替换窗口 取值
        //------------------------------------
        public T GetParameter<T>(string name)
        { return default(T); }
        //自定义事件处理程序-确定按钮
        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
        }
        //自定义事件处理程序-取消按钮
        private void ButtonCancle_Click(object sender, RoutedEventArgs e)
        {        
        }
       
    }
}
