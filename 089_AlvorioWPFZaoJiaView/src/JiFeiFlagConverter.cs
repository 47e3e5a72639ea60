/*
 * Turns a string into a display label by checking it against GetJiFeiStr(0) through GetJiFeiStr(3)
 * in order, and returns null when none of them match.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Alvorio.WPF.ZaoJia.View
{
    public partial class JiFeiFlagConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws for a non-string value, and a null value passes through to the
            // comparisons.
            var str = (string)value;
            return str == GetJiFeiStr(0) ? "普通工程"
                : str == GetJiFeiStr(1) ? "先数后价"
                : str == GetJiFeiStr(2) ? "不计费"
                : str == GetJiFeiStr(3) ? "不计费（算量）"
                : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
