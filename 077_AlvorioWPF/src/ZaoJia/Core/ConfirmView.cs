// Own code written for the build: the yes/no confirmation window that 046's QuotaItemView asks before
// cancelling: the question, the two button texts, and IsAccept telling which one was pressed.
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Core
{
    public class ConfirmView : Window
    {
        /// <summary>True when the accept button was pressed; null when the window was closed otherwise.</summary>
        public bool? IsAccept { get; private set; }

        /// <param name="onlyAccept">Shows the accept button alone (the meaning of this flag is chosen).</param>
        /// <param name="title">The window's title; empty gives "提示" (chosen).</param>
        public ConfirmView(string message, string acceptText, string cancelText, bool onlyAccept, string title)
        {
            Title = string.IsNullOrEmpty(title) ? "提示" : title;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ResizeMode = ResizeMode.NoResize;
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            Button accept = new Button { Content = acceptText, MinWidth = 75, Margin = new Thickness(5), IsDefault = true };
            accept.Click += (s, e) => { IsAccept = true; Close(); };
            buttons.Children.Add(accept);
            if (!onlyAccept)
            {
                Button cancel = new Button { Content = cancelText, MinWidth = 75, Margin = new Thickness(5), IsCancel = true };
                cancel.Click += (s, e) => { IsAccept = false; Close(); };
                buttons.Children.Add(cancel);
            }
            StackPanel root = new StackPanel { Margin = new Thickness(10) };
            root.Children.Add(new TextBlock { Text = message, Margin = new Thickness(5, 5, 5, 15), TextWrapping = TextWrapping.Wrap, MaxWidth = 400 });
            root.Children.Add(buttons);
            Content = root;
        }
    }
}
