/*
 * A window that meets the IWindow contract with a fixed window type; apart from construction, its
 * only behaviour is the quit button closing it.
 */
namespace Alvorio.WPF.ZaoJia.View.Rcjhz
{
    using System.Windows;
    using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;
    using C1.WPF.FlexGrid;
    using Alvorio.WPF.ZaoJia.ExtensionCore;
    
    /// <summary>
    /// GotoGridView.xaml 的交互逻辑
    /// </summary>
    public partial class GotoGridView : Window, IWindow
    {
        public GotoGridView()
        {
            InitializeComponent();
        }

        #region IWindow 成员

        public WindowType windowType
        {
            // Returns the type's default value, whatever state the window is in.
            get { return default(WindowType); }
        }

        #endregion

        private void btnQuit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
