// Stand-in for ComponentOne C1.WPF.Toolbar: toolbar buttons, derived from the WPF buttons they resemble.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.Toolbar")]

namespace C1.WPF.Toolbar
{
    public class C1ToolbarButton : Button
    {
        public static readonly DependencyProperty LabelTitleProperty =
            DependencyProperty.Register("LabelTitle", typeof(string), typeof(C1ToolbarButton));

        public string LabelTitle
        {
            get { return (string)GetValue(LabelTitleProperty); }
            set { SetValue(LabelTitleProperty, value); }
        }
    }

    public class C1ToolbarToggleButton : ToggleButton
    {
        public static readonly DependencyProperty LabelTitleProperty =
            DependencyProperty.Register("LabelTitle", typeof(string), typeof(C1ToolbarToggleButton));

        public string LabelTitle
        {
            get { return (string)GetValue(LabelTitleProperty); }
            set { SetValue(LabelTitleProperty, value); }
        }
    }
}
