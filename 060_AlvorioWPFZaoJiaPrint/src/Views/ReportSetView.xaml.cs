/*
 * Window whose code-behind only loads the content defined in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    /// <summary>
    /// ReportSetView.xaml 的交互逻辑
    /// </summary>
    public partial class ReportSetView : Window
    {
        public ReportSetView()
        {
            InitializeComponent();
        }
    }
}
