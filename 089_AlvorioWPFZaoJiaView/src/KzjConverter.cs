/*
 * Multi-binding converter that yields a decimal quantity only for rows whose flag passes
 * ColumnsHelper.IsKzj, and null for all other rows.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.View
{
    public class KzjConverter : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only indices 1, 2 and 5 are read, so the binding needs at least six values.
            var ydGcl = (decimal?)value[1];
            var djGcl = (decimal?)value[2];
            var flag = (string)value[5];
            // djGcl wins unless it is null or zero: djGcl 0 with ydGcl 5 gives 5, and both null
            // gives 0.
            return !ColumnsHelper.IsKzj(flag)
                ? (decimal?)null
                : (decimal?)(((djGcl ?? 0) == 0 ? ydGcl : djGcl) ?? 0);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
