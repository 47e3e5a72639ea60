/*
 * Multi-binding converter that groups job rows by qfid and returns GetBhyu's result as dictionary
 * rows for the bound columns, using the column helper that BargainHelper picks by letter. When
 * guid has a ConfigHelper entry, each group's YndLogic items first get qfzhj and, with two or more
 * columns, qfbhj, and yu is recomputed by YuHandle.
 */
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Alvorio.WPF.ZaoJia.View
{
    public class BhValueConverter : IMultiValueConverter, IDwgcConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            // Fewer than four values, or a first or second value of the wrong type, yields null
            // rather than an exception.
            if (value.Length < 4) return null;
            var qf = value[0] as IEnumerable<ZaoJia_GC_Jjcx>;
            var columns = value[1] as IEnumerable<JjcxColumns>;
            if (qf == null || columns == null) return null;
            var group = qf.GroupBy(a => a.qfid);
            var letter = ((string)value[2]);
            var array = columns.ToArray();
            var jjcxColumnsHelper = BargainHelper
                .Instance
                .Factory(letter)
                .JjcxColumnsHelper;
            var yu = value[3] as decimal?;
            // yuValue keeps the bound value, or 0 for null, before any YuHandle recompute, so
            // GetBhyu gets both the original and the updated yu.
            var yuValue = yu ?? 0;
            if (guid != null && ConfigHelper.Instance[guid] != null)
            {
                foreach (var item in group)
                {
                    // array[0] is read here, so the column list needs at least one entry whenever
                    // this branch runs.
                    foreach (var o in BargainHelper.Instance.YndLogic(item, (JiFeiFlag)array[0].JfLb))
                    {
                        o.qfzhj = jjcxColumnsHelper.GetValue(array, item, 0);
                        if (array.Length > 1)
                        {
                            o.qfbhj = jjcxColumnsHelper.GetValue(array, item, 1);
                        }
                    }
                }
                yu = BargainHelper
                    .Instance
                    .Factory(letter)
                    .YuHandle(qf.Select(a => a.xmdj), yuValue);
            }
            return jjcxColumnsHelper
                .GetBhyu(letter, yuValue, yu, group)
                .ToDictionaryArray(columns);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }

        public string guid { get; set; }
    }
}
