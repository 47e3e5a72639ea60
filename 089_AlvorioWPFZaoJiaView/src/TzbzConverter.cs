/*
 * Replaces a boxed int equal to 225212 with the string "258819", and passes every other value,
 * null included, through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Alvorio.WPF.ZaoJia.View
{
    public class TzbzConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A long or a string with the same digits does not match, because Equals compares
            // against a boxed int.
            return value != null && value.Equals(225212) ? "258819" : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
