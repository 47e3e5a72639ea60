/*
 * Null-tolerant string helpers in which blank means null, whitespace only, or the literal text
 * "null" in any case.
 */
using System;

namespace Alvorio.Minonor.Api.ztb.api.client.util
{
    public class StringUtil
    {
        public static bool isBlank(Object str)
        {
            bool isBlank = false;
            if (str == null)
            {
                isBlank = true;
            }
            else
            {
                // Non-string objects are never blank, even if their ToString is empty.
                if (str is String)
                {
                    isBlank = (((String)str).Trim().Length == 0) || String.Equals("null", str.ToString(), StringComparison.OrdinalIgnoreCase);
                }
            }
            return isBlank;
        }

        public static bool isNotBlank(Object str)
        {
            return !isBlank(str);
        }
        public static String toUpperCase(String str)
        {
            // Blank inputs come back unchanged, so "null" stays lowercase.
            if (isNotBlank(str))
            {
                str = str.ToUpper();
            }
            return str;
        }

        public static String trimEnd(String str, String end)
        {
            if (isNotBlank(str) && isNotBlank(end) && str.EndsWith(end))
            {
                str = str.Substring(0, str.Length - end.Length);
                // The recursion removes every trailing repeat: trimEnd("abcxx", "x") gives "abcx",
                // then "abc".
                str = trimEnd(str, end);
            }
            return str;
        }
    }
}
