/*
 * Multiplies a decimal by an int from a multi-binding, or returns null when the third value is the
 * string "1".
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Alvorio.WPF.ZaoJia.View
{
    public class RghjConverter : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both casts run before the "1" check, so values of the wrong type throw even where
            // null would be returned.
            var sdsl = (decimal)value[0];
            var length = (int)value[1];
            if ((value[2] as string) == "1") return null;
            return sdsl * length;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
