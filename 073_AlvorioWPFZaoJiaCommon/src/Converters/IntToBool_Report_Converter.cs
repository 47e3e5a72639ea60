/*
 * Maps an int flag to a checkbox state and back.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Alvorio.WPF.ZaoJia.Common.Converters
{
    public class IntToBool_Report_Converter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed int, else the unboxing throws.
            int iValue = (int)value;
            // 0 and 2 read as unchecked; any other value counts as true.
            return (iValue == 0 || iValue == 2) ? false : true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool bValue = (bool)value;
            // True writes 1 and false writes 2, so a source value of 0 comes back as 2 after an
            // edit.
            return bValue == true ? 1 : 2;
        }
    }
}
