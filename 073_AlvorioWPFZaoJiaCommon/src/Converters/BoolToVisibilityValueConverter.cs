/*
 * Turns a bound value whose text reads as a boolean into a WPF Visibility, mapping true to Visible
 * and false to Hidden, and maps back by comparing the Visibility's text with "Visible".
 */
namespace Alvorio.WPF.ZaoJia.Common.Converters
{
    #region 命名空间...

    using System;
    using System.Windows;
    using System.Windows.Data;
    
    #endregion
    
    public class BoolToVisibilityValueConverter : IValueConverter
    {
        #region IValueConverter 成员

        #region Convert(字符串型的bool转换为Visibility类型的bool)

        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // bool.Parse accepts "True" or "False" in any letter case; a null value throws on
            // ToString and any other text throws a FormatException, so the binding source must
            // hold a bool or its text.
            if (bool.Parse(value.ToString()) == true)
            {
                return Visibility.Visible;
            }
            else
            {
                // Hidden keeps the element's layout space, unlike Collapsed.
                return Visibility.Hidden;
            }
        }

        #region ConvertBack(Visibility类型的bool转换为字符串型的bool.本方法暂不用)

        /// <summary>
        /// ConvertBack
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Hidden and Collapsed both fall through to false.
            if (value.ToString()=="Visible")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
        #endregion
        #endregion
    }
}
