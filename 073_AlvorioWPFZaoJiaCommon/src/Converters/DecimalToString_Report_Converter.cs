/*
 * Formats a bound decimal with the shared report formatting, for display.
 */
using System;
using System.Windows.Data;
using Alvorio.WPF.ZaoJia.Interface.Configs;
using System.Globalization;

namespace Alvorio.WPF.ZaoJia.Common.Converters
{
    public class DecimalToString_Report_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be a boxed decimal; unboxing any other type throws.
            return DataExchangeHelper.DecimalToString_Report((decimal)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns the report string form of the decimal.
            return DataExchangeHelper.DecimalToString_Report((decimal)value);
        }
    }
}
