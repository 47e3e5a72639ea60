// Own code written for the build: the grouping window (分组) of the settlement summary page (GchzAccountMultiView),
// which no part holds, in its plainest working form: a dialog over the page, titled by the mode it is opened in. It
// lists no groups (nothing in the repo defines them), so the page finds no group chosen once it closes.
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public static partial class AlvorioVsto
    {
        /// <summary>How the grouping window is opened: for one unit or for several (values chosen).</summary>
        public enum ShowPopMode
        {
            Single = 0,
            Multi = 1,
        }
    }

    public class DwhzPopView : Window
    {
        public DwhzPopView(global::Interface.IView view, AlvorioVsto.ShowPopMode mode)
        {
            View = view;
            Mode = mode;
            Title = mode == AlvorioVsto.ShowPopMode.Multi ? "分组（多单位）" : "分组";
            Width = 400;
            Height = 300;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Button close = new Button { Content = "关闭", IsCancel = true, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(8) };
            close.Click += (s, e) => Close();
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(close, Dock.Bottom);
            panel.Children.Add(close);
            panel.Children.Add(new ListBox());
            Content = panel;
        }

        /// <summary>The page the window groups for.</summary>
        public global::Interface.IView View { get; private set; }

        public AlvorioVsto.ShowPopMode Mode { get; private set; }
    }
}
