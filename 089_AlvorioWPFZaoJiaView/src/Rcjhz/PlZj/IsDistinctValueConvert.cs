// Own code written for the build: the converter of the batch price adjustment's editable columns
// (Rcjhz/PlZj/AdjustPrice_PlZj.Dispose binds them to NumData[i] through it); no part holds it. The values
// are shown and taken back as they are.
using System;
using System.Globalization;
using System.Windows.Data;

namespace Alvorio.WPF.ZaoJia.View.Rcjhz.PlZj
{
    public class IsDistinctValueConvert : IValueConverter
    {
        private readonly object view;

        /// <summary>view: the adjustment view whose columns use it.</summary>
        public IsDistinctValueConvert(object view)
        {
            this.view = view;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
