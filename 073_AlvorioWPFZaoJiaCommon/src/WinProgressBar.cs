using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Alvorio.WPF.ZaoJia.Common
{
    /// <summary>
    /// A small "please wait" window with a message and a progress bar, run on its own UI thread so it keeps
    /// drawing while the main thread works: InitialProgressBar starts the thread, Start shows the window, End
    /// hides it, ExitThread ends the thread.
    /// </summary>
    public static class WinProgressBar
    {
        private static Thread thread;
        private static Dispatcher dispatcher;
        private static Window window;
        private static TextBlock text;
        private static ProgressBar bar;

        public static void InitialProgressBar()
        {
            if (thread != null)
                return;
            ManualResetEvent ready = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                dispatcher = Dispatcher.CurrentDispatcher;
                ready.Set();
                Dispatcher.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }

        /// <summary>
        /// Shows the window with the message and the progress value (0-100). The owner lives on another
        /// thread, so the window is centred on the screen and kept on top instead.
        /// </summary>
        public static void Start(Window owner, string message, int value)
        {
            InitialProgressBar();
            dispatcher.Invoke(() =>
            {
                if (window == null)
                {
                    text = new TextBlock { Margin = new Thickness(10), TextWrapping = TextWrapping.Wrap };
                    bar = new ProgressBar { Height = 16, Margin = new Thickness(10, 0, 10, 10), Minimum = 0, Maximum = 100 };
                    StackPanel panel = new StackPanel();
                    panel.Children.Add(text);
                    panel.Children.Add(bar);
                    window = new Window
                    {
                        Content = panel,
                        Width = 320,
                        SizeToContent = SizeToContent.Height,
                        WindowStyle = WindowStyle.ToolWindow,
                        ResizeMode = ResizeMode.NoResize,
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        ShowInTaskbar = false,
                        Topmost = true
                    };
                }
                text.Text = message;
                bar.Value = value;
                window.Show();
            });
        }

        public static void End()
        {
            if (dispatcher != null)
                dispatcher.Invoke(() => { if (window != null) window.Hide(); });
        }

        public static void ExitThread()
        {
            if (dispatcher != null)
            {
                dispatcher.InvokeShutdown();
                dispatcher = null;
                window = null;
                thread = null;
            }
        }
    }
}
