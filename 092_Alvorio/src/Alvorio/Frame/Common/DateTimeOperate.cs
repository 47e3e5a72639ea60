/*
 * Formats dates and times as strings, using format patterns taken from the shared string lookup
 * table, and converts loosely typed values to DateTime. Each parameterless method formats the
 * local DateTime.Now by delegating to its overload. So both forms of a method always produce the
 * same layout.
 */
using Resources;
using System;

namespace Alvorio.Frame.Common
{
    public class DateTimeOperate
    {
        public static string GetCurrentDate()
        {
            return DateTimeOperate.GetCurrentDate(System.DateTime.Now);
        }

        public static string GetCurrentDate(System.DateTime dt)
        {
            return dt.ToString(StringLookup.whypibP9yf(16556));
        }

        public static string GetCurrentShortDate()
        {
            return DateTimeOperate.GetCurrentShortDate(System.DateTime.Now);
        }

        public static string GetCurrentShortDate(System.DateTime dt)
        {
            return dt.ToString(StringLookup.whypibP9yf(16580));
        }

        public static string GetCurrentDateTime()
        {
            return DateTimeOperate.GetCurrentDateTime(System.DateTime.Now);
        }

        public static string GetCurrentDateTime(System.DateTime dt)
        {
            return dt.ToString(StringLookup.whypibP9yf(16600));
        }

        public static string GetCurrentDateTime_noSecond()
        {
            return DateTimeOperate.GetCurrentDateTime_noSecond(System.DateTime.Now);
        }

        public static string GetCurrentDateTime_noSecond(System.DateTime dt)
        {
            return dt.ToString(StringLookup.whypibP9yf(16642));
        }

        /// <summary>
        /// Any value that Convert.ToDateTime rejects, such as an unparsable string or a non-date
        /// type, yields the fixed year-1900 value instead of an exception. A null input doesn't
        /// throw in Convert.ToDateTime, so it comes back as DateTime.MinValue rather than the 1900
        /// fallback.
        /// </summary>
        public static System.DateTime ConvertToDateTime(object dt)
        {
            try
            {
                return System.Convert.ToDateTime(dt);
            }
            catch
            {
                return new System.DateTime(1900, 1, 1);
            }
        }
    }
}
