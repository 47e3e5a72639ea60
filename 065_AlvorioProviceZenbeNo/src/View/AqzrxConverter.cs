/*
 * A WPF value converter that returns null in both directions for every input, so any binding using
 * it receives a null value.
 */
using System;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows.Data;
using System.Globalization;

namespace Alvorio.Provice.ZenbeNo.View
{
    public class AqzrxConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
