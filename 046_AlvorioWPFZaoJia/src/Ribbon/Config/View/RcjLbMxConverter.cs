/*
 * Maps a category code string to display text for WPF binding: each of two codes in Constant
 * yields a fixed label, other strings pass through unchanged, and ConvertBack always returns null.
 */
using Alvorio.WPF.ZaoJia.Common;
using System;
using System.Windows.Data;

namespace Alvorio.WPF.ZaoJia.Ribbon.Config.View
{
    public class RcjLbMxConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string)
            {
                string str = value as String;
                if (str == Constant.RCJ_LB_01)
                {
                    str = "人才卯";
                }
                else if (str == Constant.RCJ_LB_02)
                {
                    str = "网点业务卯";
                }
                return str;
            }
            // Reached for null as well as for non-string values, since a null value fails the
            // string type test.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
