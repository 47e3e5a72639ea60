/*
 * Keeps one shared print-progress window in a static field, so callers can drive it without
 * holding a reference. Start creates and shows the window. SetPValue pushes a value and two
 * captions through the window's dispatcher, so a worker thread can call it. End only raises a
 * flag; the next SetPValue then closes that window and shows a fresh one before updating it.
 */
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    /// <summary>
    /// PrintProgressBar.xaml 的交互逻辑
    /// </summary>
    public partial class PrintProgressBar : Window
    {
        static PrintProgressBar w;
        bool Shutdown = false;

        public PrintProgressBar()
        {
            InitializeComponent();
        }

        public static void Start()
        {
            w = new PrintProgressBar();
            w.Show();
        }
        public static void SetPValue(double var,string GcName = "",string RepName = "")
        {
            // A call made before Start, while w is still null, does nothing.
            if (w != null)
            {
                if (w.Shutdown)
                {
                    // The replacement window is built on the old window's UI thread, so the update
                    // below runs through the new window's dispatcher.
                    w.Dispatcher.Invoke(new System.Threading.ThreadStart(delegate
                    {
                        w.Close();
                        w = new PrintProgressBar();
                        w.Show();
                        w.Shutdown = false;
                    }));
                }
                w.Dispatcher.Invoke(new System.Threading.ThreadStart(delegate
                {
                    w.txtGcName.Text = GcName;
                    w.txtRepName.Text = RepName;
                    w.progressb.Value = var;
                }));
            }
        }
        public static void End()
        {
            if (w != null)
            {
                w.Shutdown = true;
            }
        }

        private static void CloseIfShutdown()
        {
            if (w != null)
            {
                if (w.Shutdown)
                    w.Close();
            }
        }

        private void DragWindow(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
