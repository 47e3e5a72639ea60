// Own code written for the build: the number and date conversions of stored text, and the province's (湖南)
// parameter store, that the project-information grid (ZaoJia_Gc_Xmxx) reads and writes through; no part holds
// them. The store hands on to CommonMethod's (the open unit project's sheet named as the CS path's table,
// tb_Gc_Xmxx; the model's own Sheets.Xmxx are its members, not a sheet).
using System;
using System.Data;
using System.Globalization;
using System.Threading.Tasks;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Core
{
    public static class MathHelper
    {
        /// <summary>The text as a number (invariant or current culture); def when it is empty or no number.</summary>
        public static double StringToDouble(string text, double def)
        {
            double d;
            if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out d)
                || double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out d))
                return d;
            return def;
        }
    }

    public static class TypeConvertExtention
    {
        /// <summary>The text as a date; def when it is empty or no date.</summary>
        public static DateTime ToDate(string text, DateTime def)
        {
            DateTime d;
            return DateTime.TryParse(text, out d) ? d : def;
        }
    }

    public static class MoneyDBStringExtension
    {
        /// <summary>A number as it is stored: invariant culture, so it reads back on any machine.</summary>
        public static string MoneyDBString(this double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        public static string MoneyDBString(this int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public static class ParameterHelperHN
    {
        /// <summary>The value stored under key, as a table of one column (key) and one row; no row when none is stored.</summary>
        public static DataTable GetValue(string key)
        {
            var dt = new DataTable();
            dt.Columns.Add(key);
            string value = CommonMethod.GetMethod().GetValue(key, "tb_Gc_Xmxx");
            if (value != null)
                dt.Rows.Add(value);
            return dt;
        }

        public static Task<bool> SetValue(string key, string value)
        {
            return Task.FromResult(CommonMethod.GetMethod().SetValue(key, "tb_Gc_Xmxx", value));
        }
    }
}
