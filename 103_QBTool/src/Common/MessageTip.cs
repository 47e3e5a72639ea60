// Own code written for the build: the tool's message and confirmation boxes (QBTool.Common), written from
// their callers: a title, a text, one button (MessageTip) or two (ConfirmTip), and a kind that picks the mark shown.
using System.Windows;
using System.Windows.Controls;

namespace QBTool.Common
{
    /// <summary>The kind of message (the mark shown before the text).</summary>
    public enum MessageType
    {
        INFO,
        WARNING,
        ERROR
    }

    /// <summary>The buttons of a message box.</summary>
    public enum MessageTipModel
    {
        Ok
    }

    /// <summary>A small dialog: title, text and buttons built in code.</summary>
    public class TipWindow : Window
    {
        protected TipWindow(string title, string message, string mark)
        {
            Title = title;
            Width = 380;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(10) };
            StackPanel body = new StackPanel { Margin = new Thickness(16) };
            body.Children.Add(new TextBlock { Text = mark + " " + title, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 0, 0, 8) });
            body.Children.Add(new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap });
            DockPanel root = new DockPanel();
            DockPanel.SetDock(Buttons, Dock.Bottom);
            root.Children.Add(Buttons);
            root.Children.Add(body);
            Content = root;
        }

        protected StackPanel Buttons { get; private set; }

        protected void AddButton(string text, bool? result)
        {
            Button b = new Button { Content = text, MinWidth = 80, Margin = new Thickness(6, 0, 0, 0), IsDefault = result == true, IsCancel = result != true };
            b.Click += (s, e) => { DialogResult = result; };
            Buttons.Children.Add(b);
        }

        /// <summary>The mark of a kind given as a number: 1 done, 2 notice, 3 error, 0 question.</summary>
        protected static string Mark(int type)
        {
            switch (type)
            {
                case 0: return "?";
                case 1: return "√";
                case 3: return "×";
                default: return "!";
            }
        }
    }

    /// <summary>A message with one button; ShowDialog answers true when it is pressed.</summary>
    public class MessageTip : TipWindow
    {
        public MessageTip(string title, string message, string buttonText, int type)
            : base(title, message, Mark(type))
        {
            AddButton(buttonText, true);
        }

        public MessageTip(string title, string message, string buttonText, MessageType type)
            : this(title, message, buttonText, type == MessageType.ERROR ? 3 : type == MessageType.INFO ? 1 : 2)
        {
        }

        public MessageTip(string title, string message, MessageTipModel model, int type)
            : this(title, message, "确定", type)
        {
        }
    }

    /// <summary>A question with a confirming button and 取消; ShowDialog answers true on the first.</summary>
    public class ConfirmTip : TipWindow
    {
        public ConfirmTip(string title, string message, string buttonText, int type, Window owner = null)
            : base(title, message, Mark(type))
        {
            if (owner != null) Owner = owner;
            AddButton(buttonText, true);
            AddButton("取消", false);
        }

        public static bool? ShowConfirmTip(string message, string title)
        {
            return new ConfirmTip(title, message, "确定", 0).ShowDialog();
        }
    }
}
