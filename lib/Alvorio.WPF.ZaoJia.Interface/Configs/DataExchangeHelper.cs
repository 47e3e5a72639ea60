using System;
using System.Globalization;

namespace Alvorio.WPF.ZaoJia.Interface.Configs
{
    /// <summary>
    /// Text to number/date conversions used by the converters: text that does not parse gives the type's default.
    /// </summary>
    public static class DataExchangeHelper
    {
        public static decimal strToDecimal(string text)
        {
            decimal d;
            return decimal.TryParse((text ?? "").Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : 0m;
        }

        public static double strToDouble(string text)
        {
            double d;
            return double.TryParse((text ?? "").Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : 0d;
        }

        public static int strToInt32(string text)
        {
            return (int)Math.Round(strToDecimal(text), MidpointRounding.AwayFromZero);
        }

        public static short strToInt16(string text)
        {
            return (short)strToInt32(text);
        }

        public static long strToInt64(string text)
        {
            return (long)Math.Round(strToDecimal(text), MidpointRounding.AwayFromZero);
        }

        public static DateTime strToDateTime(string text)
        {
            DateTime d;
            return DateTime.TryParse((text ?? "").Trim(), out d) ? d : DateTime.MinValue;
        }

        /// <summary>
        /// A decimal as a report shows it: zero as an empty cell, else without trailing zeros.
        /// </summary>
        public static string DecimalToString_Report(decimal value)
        {
            if (value == 0m)
                return "";
            return value.ToString("0.############", CultureInfo.CurrentCulture);
        }
    }
}
