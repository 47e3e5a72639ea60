// Written from its callers.
using System.Text.RegularExpressions;

namespace Alvorio.ZtbMis.Bizlogic.Common
{
    public static class RegexMethod
    {
        /// <summary>Whether the text is a whole number (digits only).</summary>
        public static bool IsNumber(string text)
        {
            return text != null && Regex.IsMatch(text, "^[0-9]+$");
        }
    }
}
