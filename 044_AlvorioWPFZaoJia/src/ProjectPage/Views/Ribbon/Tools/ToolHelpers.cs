// Own code written for the build: the cell-value helpers of the ribbon's tool windows (Tsfzs, Jsq) that no part
// holds: whether a cell holds a number, and a cell's value as a number or text (empty or not a number: 0).
using System;
using System.Globalization;

namespace Alvorio.WPF.ZaoJia.ProjectPage.Views.Ribbon.Tools
{
    public static class Utilities
    {
        /// <summary>Whether the value of the named column's cell is a number.</summary>
        public static bool IsDecimal(object value, string columnName)
        {
            decimal d;
            return value != null && decimal.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d);
        }
    }

    public static class ValueExtension
    {
        public static double ValObjToDouble(this object value)
        {
            double d;
            return value != null && double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0d;
        }

        public static string ValObjToStr(this object value)
        {
            return value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
