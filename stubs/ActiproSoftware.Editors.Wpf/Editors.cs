// Stand-in for ActiproSoftware.Windows.Controls.Editors (Actipro WPF editors): the double edit box, a text box
// holding a nullable double.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/editors", "ActiproSoftware.Windows.Controls.Editors")]
[assembly: XmlnsPrefix("http://schemas.actiprosoftware.com/winfx/xaml/editors", "editors")]

namespace ActiproSoftware.Windows.Controls.Editors
{
    public class DoubleEditBox : TextBox
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double?), typeof(DoubleEditBox),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DoubleEditBox)d).OnValueChanged((double?)e.OldValue, (double?)e.NewValue)));

        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public event EventHandler<PropertyChangedRoutedEventArgs<double?>> ValueChanged;

        private bool _syncing;

        private void OnValueChanged(double? oldValue, double? newValue)
        {
            if (!_syncing)
            {
                _syncing = true;
                Text = newValue.HasValue ? newValue.Value.ToString(CultureInfo.CurrentCulture) : "";
                _syncing = false;
            }
            EventHandler<PropertyChangedRoutedEventArgs<double?>> h = ValueChanged;
            if (h != null) h(this, new PropertyChangedRoutedEventArgs<double?>(null, oldValue, newValue));
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (_syncing) return;
            double d;
            _syncing = true;
            Value = double.TryParse(Text, NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : (double?)null;
            _syncing = false;
        }
    }
}
