using System;
using System.Globalization;

namespace System.Linq.Dynamic
{
    /// <summary>
    /// The rounding and parsing helper the report writers call (not in the repo; written from its callers):
    /// Round2 rounds half away from zero to 2 places, as WriteCommon.MathRound does; Parse reads a number
    /// (also in exponent form).
    /// </summary>
    internal static class MathEx
    {
        public static decimal Round2(decimal value)
        {
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }

        public static decimal Parse(string value)
        {
            return decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
