// Stand-in for ComponentOne C1.WPF.C1ColorPicker: a colour picker; here a plain Control holding the selected colour.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF
{
    public class C1ColorPicker : Control
    {
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register("SelectedColor", typeof(Color), typeof(C1ColorPicker), new PropertyMetadata(Colors.Black));

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }
    }
}
