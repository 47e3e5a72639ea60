/*
 * Returns true for a nonzero decimal; the unboxing cast throws for null or any non-decimal value,
 * and ConvertBack returns null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Alvorio.WPF.ZaoJia.View
{
    public class QzConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (decimal)value != 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
