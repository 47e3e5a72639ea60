/*
 * Code-behind for the QddbView dialog: one button closes it with no result and the other closes it
 * with DialogResult set to true, so a caller using ShowDialog can tell confirm from cancel.
 */
using System.Windows;
using System.Windows.Controls;

using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;

using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Interface;

using Alvorio.WPF.ZaoJia.Print.Models;
using Alvorio.WPF.ZaoJia.Print.ViewModels;

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    /// <summary>
    /// QddbView.xaml 的交互逻辑
    /// </summary>
    public partial class QddbView : Window
    {
        bool baocun = false;
        public QddbView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closing without setting DialogResult makes ShowDialog return false.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // WPF allows DialogResult only on a window opened with ShowDialog and throws
            // InvalidOperationException otherwise.
            DialogResult = true;
            Close();
        }
    }
}
