/*
 * Gives tolerance-based comparisons for doubles and scales a raw value down by a power of ten
 * picked from substrings in a unit string.
 */
using System;
using System.Linq;

namespace BriraLin.GclZaojiaAPIV2.DB
{
    internal static class Utils
    {
        /// <summary>
        /// Default tolerance, so 0.0005 counts as zero and 1.0004 equals 1.
        /// </summary>
        private const double Epsilon = 0.001;

        private static bool IsZero(this double val, double esp = Epsilon)
        {
            return Math.Abs(val) <= esp;
        }

        public static bool IsNotZero(this double val, double esp = Epsilon)
        {
            return !IsZero(val, esp);
        }

        public static bool IsEqual(this double val, double val2, double esp = Epsilon)
        {
            return Math.Abs(val - val2) <= esp;
        }

        public static double OriginalValueToRealValue(double originalValue, string unit)
        {
            if (string.IsNullOrEmpty(unit))
                return originalValue;

            // The longest pattern goes first because "1000" also contains "100" and "10", so 2500
            // with "x1000" gives 2.5.
            if (unit.Contains("1000"))
                return originalValue / 1000d;
            else if (unit.Contains("100"))
                return originalValue / 100d;
            else if (unit.Contains("10"))
                return originalValue / 10d;
            // Units matching none of the patterns leave the value unchanged.
            return originalValue;

        }
    }
}
