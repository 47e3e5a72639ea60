/*
 * Maps a string to a command name: a match with GetJiFeiStr(0) gives "ImportYsgc", a match with
 * GetJiFeiStr(1) gives "ImportXsjj", anything else gives an empty string, and ConvertBack returns
 * null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Alvorio.WPF.ZaoJia.View
{
    public partial class DropDownButtonConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((string)value) == GetJiFeiStr(0) ? "ImportYsgc"
                : ((string)value) == GetJiFeiStr(1) ? "ImportXsjj"
                : "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
