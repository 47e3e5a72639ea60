/*
 * Provides null- and blank-tolerant string helpers. isBlank is the shared test, and the other
 * methods return any value it calls blank unchanged.
 */
using System;
using System.Runtime.CompilerServices;

namespace Alvorio.Minonor.Api.ztb.api.client.util
{
    public class StringUtil
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool isBlank(object str)
        {
            var blank = false;
            if (str == null)
            {
                blank = true;
            }
            else
            {
                // Only strings can be blank: whitespace-only text counts, and so does the word
                // null in any case. Non-string objects never count. The null match is made on the
                // untrimmed text, so " null" is not blank.
                if (str is string)
                {
                    blank = str.ToString().Trim().Length == 0
                        || "null".Equals(str.ToString(), StringComparison.OrdinalIgnoreCase);
                }
            }

            return blank;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool isNotBlank(object str)
        {
            return !isBlank(str);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string toUpperCase(string str)
        {
            if (isNotBlank(str))
            {
                // Uses the current culture's casing rules.
                str = str.ToUpper();
            }

            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string trimEnd(string str, string end)
        {
            if (isNotBlank(str) && isNotBlank(end) && str.EndsWith(end))
            {
                str = str.Substring(0, str.Length - end.Length);
                // Repeats until the suffix no longer matches, so trimEnd("a//", "/") gives "a". A
                // blank or "null" end leaves str untouched.
                str = trimEnd(str, end);
            }

            return str;
        }
    }
}
