// Own code written for the build: the value conversions the model calls as extension methods (value.ToDecimal(),
// .ToInt(), .ToLong(), .ToEnum<T>(), a decimal's .Round(n) and .Between(a, b)); no part holds them. Text that is
// empty or not a number converts to 0, as the callers test the text first where it matters.
using System;
using System.Globalization;

namespace Alvorio.WPF.ZaoJia.Common
{
    public static class ConvertExtension
    {
        public static decimal ToDecimal(this object value)
        {
            if (value == null || value == DBNull.Value)
                return 0m;
            if (value is IConvertible && !(value is string))
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            decimal d;
            return decimal.TryParse(value.ToString().Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0m;
        }

        public static int ToInt(this object value)
        {
            return (int)Math.Round(value.ToDecimal(), MidpointRounding.AwayFromZero);
        }

        public static long ToLong(this object value)
        {
            return (long)Math.Round(value.ToDecimal(), MidpointRounding.AwayFromZero);
        }

        /// <summary>The member of that name or number; text that names none gives the enum's zero value.</summary>
        public static T ToEnum<T>(this string value) where T : struct
        {
            T result;
            return Enum.TryParse(value, true, out result) ? result : default(T);
        }

        public static decimal Round(this decimal value, int decimals)
        {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>True when the value lies from low to high, both included.</summary>
        public static bool Between(this decimal value, decimal low, decimal high)
        {
            return value >= low && value <= high;
        }
    }
}
