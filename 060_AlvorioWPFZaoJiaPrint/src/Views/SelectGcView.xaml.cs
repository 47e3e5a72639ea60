/*
 * Code-behind for a window whose constructor only loads its XAML content. It holds no state or
 * handlers.
 */
using Alvorio.WPF.ZaoJia.Model;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core.Controls;
using System.Windows.Media.Animation;

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    /// <summary>
    /// SelectGcView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectGcView : Window
    {
        public SelectGcView()
        {
            InitializeComponent();
        }
    }
}
