using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Alvorio.PingBiao.QingBiao
{
    /// <summary>
    /// Helpers the clearing checks share for comparing bill texts and amounts.
    /// </summary>
    public static class ComFunction
    {
        /// <summary>
        /// The text as it is compared: full-width characters made half-width, white space
        /// (line breaks, tabs, blanks) removed. Null gives "".
        /// </summary>
        public static string FormatSpecialStr(string str)
        {
            if (string.IsNullOrEmpty(str)) return "";
            StringBuilder sb = new StringBuilder(str.Length);
            foreach (char ch in str)
            {
                char c = ch;
                if (c == '\u3000') c = ' ';
                else if (c >= '\uFF01' && c <= '\uFF5E') c = (char)(c - 0xFEE0);
                if (char.IsWhiteSpace(c)) continue;
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>The value rounded (away from zero) and written with the given number of decimals.</summary>
        public static string FormatXiaoShuCount(decimal value, int count)
        {
            return Math.Round(value, count, MidpointRounding.AwayFromZero).ToString("F" + count, CultureInfo.InvariantCulture);
        }

        /// <summary>The number in the text (0 when it is none), rounded and written as above.</summary>
        public static string FormatXiaoShuCount(string value, int count)
        {
            return FormatXiaoShuCount(ToDecimalNew(value), count);
        }

        /// <summary>
        /// The comma-separated error kinds collected by a check, as "kinds~number of kinds"
        /// (each kind once; separated by ',' or '、').
        /// </summary>
        public static string GetErrorType(string errorType)
        {
            string text = errorType ?? "";
            string separator = text.IndexOf('、') >= 0 ? "、" : ",";
            List<string> kinds = new List<string>();
            foreach (string part in text.Split(',', '、'))
            {
                string kind = part.Trim();
                if (kind.Length > 0 && !kinds.Contains(kind)) kinds.Add(kind);
            }
            return string.Join(separator, kinds.ToArray()) + "~" + kinds.Count;
        }

        /// <summary>A quantity text as compared: the number without trailing zeros, else the text itself.</summary>
        public static string GetQuantity(string quantity)
        {
            decimal d;
            if (decimal.TryParse(quantity, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                return (d / 1.000000000000000000000000000000000m).ToString(CultureInfo.InvariantCulture);
            return quantity ?? "";
        }

        public static decimal ToDecimalNew(this object value)
        {
            return ToDecimalNew(value, 0m);
        }

        /// <summary>The value as a number; null, DBNull or text that is not a number gives <paramref name="defaultValue"/>.</summary>
        public static decimal ToDecimalNew(this object value, decimal defaultValue)
        {
            decimal d;
            string text = value == null || value == DBNull.Value ? "" : value.ToString().Trim();
            if (text.Length > 0 && decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                return d;
            return defaultValue;
        }

        public static bool IsDBNullOrEmpty(object value)
        {
            return value == null || value == DBNull.Value || value.ToString().Trim().Length == 0;
        }
    }
}
