// Own code written for the build: the corner notice the province's bid-file view model shows (CornerMsg.ShowCorner:
// a message and the name it is about); no part holds it. A small window at the screen's lower right corner,
// shown without blocking, that closes when clicked.
using System.Windows;
using System.Windows.Controls;

namespace Infrastructure
{
    public static class CornerMsg
    {
        public static void ShowCorner(string message, string title)
        {
            Window w = new Window
            {
                Title = title,
                Content = new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(8) },
                Width = 300,
                Height = 120,
                ShowInTaskbar = false,
                Topmost = true,
                WindowStartupLocation = WindowStartupLocation.Manual,
            };
            w.Left = SystemParameters.WorkArea.Right - w.Width;
            w.Top = SystemParameters.WorkArea.Bottom - w.Height;
            w.MouseLeftButtonUp += (s, e) => w.Close();
            w.Show();
        }
    }
}
