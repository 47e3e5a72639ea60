/*
 * Shows a number as a percentage with two decimals and passes edited values back unchanged.
 */
using System;
using System.Windows.Data;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Interface.Configs;
using System.Globalization;

namespace Alvorio.WPF.ZaoJia.Common.Converters
{
    /// <summary>
    /// 值转换类
    /// </summary>
    public class ValueExpandConvert : IValueConverter
    {
        Dictionary<string, string> _DiCompanylevel = null;

        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null passes through, so the target shows nothing.
            if (value == null)
            {
                return value;
            }
            else
            {
                // The value is turned to text, parsed to decimal and formatted with "0.00%", which
                // multiplies by 100: 0.1234 shows as "12.34%".
                return DataExchangeHelper.strToDecimal(value.ToString()).ToString("0.00%");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The percent text is returned as is, not parsed back.
            return value;
        }

        #endregion
    }
}
