/*
 * Keeps this window in front of others. On load it hides from the taskbar, sets Topmost, and
 * starts a timer that sets Topmost once more a second later.
 */
using System;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    /// <summary>
    /// RcjHzSelView.xaml 的交互逻辑
    /// </summary>
    public partial class RcjHzSelView : Window
    {
        System.Threading.Timer tm;
        bool Shutdown = false;

        public RcjHzSelView()
        {
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.ShowInTaskbar = false;
            this.Topmost = true;
            // A due time of 1000 ms with a period of -1 ms makes the callback fire a single time,
            // one second after loading.
            this.tm = new System.Threading.Timer(this.KeepOnTop,
                null,
                System.TimeSpan.FromMilliseconds(1000),
                System.TimeSpan.FromMilliseconds(-1.0));
        }


        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
            }
            catch { }
        }
        private void KeepOnTop(object e)
        {
            // The timer callback runs on a thread-pool thread, so Topmost is set through the
            // window's dispatcher.
            this.Dispatcher.BeginInvoke(new Action(delegate
            {
                this.Topmost = true;
            }));
        }

        private void hideWindow()
        {
            this.Shutdown = true;
        }
    }
}
