/*
 * Shows the xmmc text of the first Common.DekePZ.obList entry whose value equals the bound
 * integer, or an empty string when no entry matches; converting back always returns null.
 */
using System;
using System.Windows.Data;

namespace Alvorio.WPF.ZaoJia.View
{
    public class DekMcConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is cast to int, so a null or non-int value throws here instead of falling
            // through to the empty string.
            if (Common.DekePZ.obList.Exists(s => s.value == (int)value))
            {
                return Common.DekePZ.obList.Find(s => s.value == (int)value).xmmc;
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
