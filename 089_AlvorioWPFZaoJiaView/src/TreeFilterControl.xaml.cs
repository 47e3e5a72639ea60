/*
 * Code-behind for a WPF user control that only builds its XAML-defined layout when it is
 * constructed.
 */
#pragma warning disable 1591

namespace Alvorio.WPF.ZaoJia.View {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    /// <summary>
    /// TreeFilterControl.xaml 的交互逻辑
    /// </summary>
    public partial class TreeFilterControl : UserControl
    {
        public TreeFilterControl()
        {
            InitializeComponent();
        }
    }
}
