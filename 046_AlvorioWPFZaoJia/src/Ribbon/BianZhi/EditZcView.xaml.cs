/*
 * Code-behind for a WPF window that implements IMessage. Its constructor only builds the layout
 * defined in XAML. The handlers for loading, for the fgYss control and for the image have empty
 * bodies, so those events cause no action from this class.
 */
using ActiproSoftware.Shared.Input;

using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.BianZhi;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Alvorio.WPF.ZaoJia.Ribbon.BianZhi
{
    /// <summary>
    /// EditZcView.xaml 的交互逻辑
    /// </summary>
    public partial class EditZcView : Window,IMessage
    {
        EditZcViewModel vm;
        public EditZcView()
        {
            InitializeComponent();
        }
        bool firstCreate = false;
        /// <summary>
        /// Ignores the tuple's key and payload and always returns true. Since args is never read, a
        /// null tuple also returns true.
        /// </summary>
        public bool ReceiveMessage(Tuple<string, object> args)
        {
            return true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void fgYss_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void fgYss_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            
        }
    }
}
