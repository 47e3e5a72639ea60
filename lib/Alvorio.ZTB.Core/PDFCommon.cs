using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using iTextSharp.text;

namespace Alvorio.ZTB.Core
{
    /// <summary>Conversions the report writers share: numbers, amounts in capitals, XML to DataSet, alignments.</summary>
    public static class PDFCommon
    {
        /// <summary>Font names the writers pass to PDFGenerate.SetFont.</summary>
        public const string STI_SONG = "宋体";
        public const string FontName = "宋体";
        public static string PINGFANGFontPath = "c:/windows/fonts/PingFang.ttc,0";

        /// <summary>The value as a decimal; null, blank or text that is not a number gives <paramref name="defaultValue"/>.</summary>
        public static decimal ToDecimal(object value, decimal defaultValue)
        {
            if (value == null || value == DBNull.Value) return defaultValue;
            decimal d;
            string s = value.ToString().Trim();
            if (decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return d;
            return defaultValue;
        }

        public static decimal ToDecimal(object value)
        {
            return ToDecimal(value, 0m);
        }

        /// <summary>Reads an XML fragment (e.g. a node's OuterXml) into a DataSet, one table per repeated element.</summary>
        public static DataSet ConvertXMLToDataSet(string xml)
        {
            DataSet ds = new DataSet();
            if (string.IsNullOrEmpty(xml)) return ds;
            using (StringReader reader = new StringReader(xml))
            {
                ds.ReadXml(reader);
            }
            return ds;
        }

        /// <summary>A cost value as written into the report XML: two decimals; blank or non-numeric text is returned as given.</summary>
        public static string GetZaoJiaFormatString(string value)
        {
            decimal d;
            if (string.IsNullOrEmpty(value) || !decimal.TryParse(value.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return value;
            return Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString("F2", CultureInfo.InvariantCulture);
        }

        /// <summary>An alignment code (0 left, 1 centre, 2 right) as its name, for PDFGenerate.AddToCell2's style.</summary>
        public static string ConvertIntAlign(int align)
        {
            switch (align)
            {
                case 0: return "left";
                case 2: return "right";
                default: return "center";
            }
        }

        private const string Digits = "零壹贰叁肆伍陆柒捌玖";
        private static readonly string[] Units = { "", "拾", "佰", "仟" };
        private static readonly string[] Groups = { "", "万", "亿", "万亿" };

        /// <summary>
        /// An amount in Chinese capital numerals, rounded to fen: 1234.5 gives "壹仟贰佰叁拾肆元伍角",
        /// 100 gives "壹佰元整", 0 gives "零元整", a negative amount starts with "负".
        /// </summary>
        public static string MoneyChange(decimal money)
        {
            money = Math.Round(money, 2, MidpointRounding.AwayFromZero);
            StringBuilder sb = new StringBuilder();
            if (money < 0)
            {
                sb.Append("负");
                money = -money;
            }
            decimal whole = Math.Floor(money);
            int cents = (int)((money - whole) * 100);
            string intPart = whole.ToString("0", CultureInfo.InvariantCulture);
            if (whole > 0)
            {
                bool zero = false;
                int len = intPart.Length;
                for (int i = 0; i < len; i++)
                {
                    int pos = len - 1 - i;
                    int digit = intPart[i] - '0';
                    int unit = pos % 4, group = pos / 4;
                    if (digit == 0)
                    {
                        zero = true;
                    }
                    else
                    {
                        if (zero) sb.Append('零');
                        zero = false;
                        sb.Append(Digits[digit]).Append(Units[unit]);
                    }
                    if (unit == 0 && group > 0)
                    {
                        // A group marker (万/亿) is written when its four digits are not all zero.
                        int start = Math.Max(0, i - 3);
                        if (intPart.Substring(start, i - start + 1).Trim('0').Length > 0) sb.Append(Groups[group]);
                    }
                }
                sb.Append('元');
            }
            int jiao = cents / 10, fen = cents % 10;
            if (cents == 0)
            {
                if (whole == 0) sb.Append("零元");
                sb.Append('整');
            }
            else
            {
                if (jiao > 0) sb.Append(Digits[jiao]).Append('角');
                else if (whole > 0) sb.Append('零');
                if (fen > 0) sb.Append(Digits[fen]).Append('分');
            }
            return sb.ToString();
        }
    }
}
