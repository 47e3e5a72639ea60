/*
 * Code-behind for a window that only loads its XAML-defined content. It adds no logic or state of
 * its own.
 */
using Alvorio.WPF.ZaoJia.Model;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core.Controls;
using System.Windows.Media.Animation;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Print.BLL;

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    /// <summary>
    /// SelectDwgcView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectDwgcView : Window
    {
        public SelectDwgcView()
        {
            InitializeComponent();
        }
    }
}
