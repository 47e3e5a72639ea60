/*
 * Finds the first Constant.JfDm entry whose key equals the first bound decimal and returns its
 * Value, or an empty string when no key matches.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.View
{
    public class XxjColorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws if the first value is null or is not a decimal.
            var xxj = (decimal)values[0];
            return Constant.JfDm.FirstOrDefault(a => a.Key.Equals(xxj))?.Value ?? string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
