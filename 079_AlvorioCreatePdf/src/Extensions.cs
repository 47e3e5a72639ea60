namespace Alvorio.CreatePdf
{
    /// <summary>
    /// The extension forms of WriteCommon's helpers the report writers call (not in the repo; written from their
    /// callers): value.MathRound(n), value.Round2/3/6(), text.ConvertToJe(), text.ConvertToDecimal().
    /// </summary>
    internal static class Extensions
    {
        public static decimal MathRound(this decimal value, int decimals)
        {
            return WriteCommon.MathRound(value, decimals);
        }

        public static decimal Round2(this decimal value)
        {
            return WriteCommon.MathRound(value, 2);
        }

        public static decimal Round3(this decimal value)
        {
            return WriteCommon.MathRound(value, 3);
        }

        public static decimal Round6(this decimal value)
        {
            return WriteCommon.MathRound(value, 6);
        }

        public static string ConvertToJe(this string str)
        {
            return WriteCommon.ConvertToJe(str);
        }

        public static decimal ConvertToDecimal(this string value)
        {
            return WriteCommon.ConvertToDecimal(value);
        }
    }
}
