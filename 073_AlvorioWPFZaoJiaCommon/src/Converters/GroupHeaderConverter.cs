/*
 * Turns a group header value into display text, formatting dates as year-month-day.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Alvorio.WPF.ZaoJia.Common.Converters
{
    public class GroupHeaderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The type check is exact, so a subclass of MemberValues, like any other value, yields
            // null.
            if (value != null && value.GetType() == typeof(MemberValues))
            {
                MemberValues valueItem = (MemberValues)value;

                object result = valueItem.Value;
                // A date, nullable or not, is formatted; a nullable date holding null is left as
                // null.
                if (result is DateTime)
                {
                    // For example, a date of 5 March 2021 becomes "2021-03-05".
                    result = ((DateTime)result).ToString("yyyy-MM-dd");
                }
                return result;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Nothing is written back from a header.
            return null;
        }
    }
}
