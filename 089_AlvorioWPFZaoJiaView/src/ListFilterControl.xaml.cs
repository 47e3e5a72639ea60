/*
 * Code-behind for a WPF user control whose only job is to build its XAML-defined layout when
 * constructed.
 */
#pragma warning disable 1591

namespace Alvorio.WPF.ZaoJia.View {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using Application = System.Windows.Application;

    /// <summary>
    /// ListFilterControl.xaml 的交互逻辑
    /// </summary>
    public partial class ListFilterControl : UserControl
    {
        public ListFilterControl()
        {
            InitializeComponent();
        }
    }
}
