/*
 * Static string helpers: VB-style Left, Right and Mid that clamp lengths running past the end,
 * digit extraction, truncation with an ellipsis, detection and removal of listed punctuation and
 * symbols, whitespace cleanup, ASCII conversion, date-part padding, CJK and full-width/half-width
 * handling, hex formatting, and spreadsheet column-letter conversions. Each method uses only its
 * arguments and keeps no shared state. HasUnusualChar and ReplaceUnusualChar build identical
 * symbol lists on every call, so a change to one list must be copied to the other to keep
 * detection and removal in step.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace Alvorio.WPF.ZaoJia.Common.Extensions
{
    /// <summary>
    /// 字符串
    /// </summary>
    public class StringExtension
    {
        /// <summary>
        /// 与VB的Left函数功能一致
        /// </summary>
        public static string Left(string sSource, int iLength)
        {
            if (sSource == null || sSource.Length <= 0)
            {
                return string.Empty;
            }
            // Lengths past the end are clamped: Left("abc", 10) gives "abc". A negative length
            // still reaches Substring and throws.
            if (iLength >= sSource.Length)
            {
                return sSource;
            }
            return sSource.Substring(0, iLength);
        }

        /// <summary>
        /// 与VB的Right函数功能一致
        /// </summary>
        public static string Right(string sSource, int iLength)
        {
            if (sSource == null || sSource.Length <= 0)
            {
                return string.Empty;
            }
            if (iLength >= sSource.Length)
            {
                return sSource;
            }
            // Takes the last iLength characters: Right("abcdef", 2) starts at index 4 and gives
            // "ef".
            return sSource.Substring(sSource.Length - iLength, iLength);
        }

        /// <summary>
        /// 与VB的Mid函数功能一致
        /// </summary>
        public static string Mid(string sSource, int iStart, int iLength)
        {
            if (sSource == null || sSource.Length <= 0)
            {
                return string.Empty;
            }
            // iStart is a zero-based index; a start at or past the end gives an empty string
            // rather than throwing.
            if (iStart >= sSource.Length)
            {
                return string.Empty;
            }
            // When the span reaches or passes the end, the rest of the string is returned:
            // Mid("abcdef", 4, 5) gives "ef".
            if ((iStart + iLength) >= sSource.Length)
            {
                return sSource.Substring(iStart, sSource.Length - iStart);
            }
            return sSource.Substring(iStart, iLength);
        }

        /// <summary>
        /// 提取字符串内的数字
        /// </summary>
        public static string TiquNumber(string str)
        {
            char[] digit = str.ToCharArray();
            string newnum = string.Empty;
            for (int i = 0; i < digit.Length; i++)
            {
                // Char.IsNumber accepts any Unicode numeric character, so full-width digits are
                // kept along with 0-9; "a1b2" gives "12".
                if (Char.IsNumber(digit[i])) newnum += digit[i];
            }
            return newnum;
        }

        /// <summary>
        /// 截取字符串, 若字符串长度超过指定长度, 末尾使用"..."表示.
        /// </summary>
        public static string CutStr(string stringToSub, int length)
        {
            if (stringToSub == null || stringToSub.Length <= 0)
                return string.Empty;

            // The ellipsis comes after the cut, so the result can be up to three characters longer
            // than length: CutStr("abcdef", 4) gives "abcd...".
            if (stringToSub.Length > length)
                return stringToSub.Substring(0, length) + "...";
            else
                return stringToSub;
        }

        /// <summary>
        /// 是否含有特殊字符
        /// </summary>
        public static bool HasUnusualChar(string str)
        {
            List<string> strList = new List<string>();
            strList.Add("()");
            strList.Add("（）");
            strList.Add("[]");
            strList.Add("【】");
            strList.Add("《》");
            strList.Add("'");
            strList.Add("‘’");
            strList.Add("“”");
            strList.Add("‘");
            strList.Add("’");
            strList.Add("“");
            strList.Add("”");
            strList.Add("·");
            strList.Add("~");
            strList.Add("！");
            strList.Add("＠");
            strList.Add("＃");
            strList.Add("＄");
            strList.Add("％");
            strList.Add("…");
            strList.Add("……");
            strList.Add("&");
            strList.Add("＊");
            strList.Add("（");
            strList.Add("）");
            strList.Add("＿");
            strList.Add("—");
            strList.Add("——");
            strList.Add("＝");
            strList.Add("＋");
            strList.Add("｜");
            strList.Add("、");
            strList.Add("「");
            strList.Add("」");
            strList.Add("『");
            strList.Add("』");
            strList.Add("：");
            strList.Add("；");
            strList.Add("﹔");
            strList.Add("＂");
            strList.Add("＇");
            strList.Add("《");
            strList.Add("》");
            strList.Add("，");
            strList.Add("．");
            strList.Add("。");
            strList.Add("？");
            strList.Add("、");
            strList.Add("▲");
            strList.Add("★");
            strList.Add("○");
            strList.Add("●");
            strList.Add("▼");
            strList.Add("¤");
            strList.Add("∮");
            strList.Add("＜");
            strList.Add("＞");
            strList.Add("€");
            strList.Add("£");
            strList.Add("→");
            // First pass: any listed entry found anywhere in str returns true. The list matters
            // for characters above 255, such as full-width punctuation, which the second pass lets
            // through.
            foreach (string s in strList)
            {
                if (str.Contains(s))
                {
                    return true;
                }
            }
            foreach (char item in str.ToCharArray())
            {
                int charInt = Convert.ToInt32(item);
                // Second pass: a character is allowed only if it is an ASCII digit (48-57), an
                // ASCII letter (65-90, 97-122) or above 255, such as a Chinese character. Anything
                // else, including a space, an underscore or a Latin-1 symbol, returns true.
                if ((charInt >= 48 && charInt <= 57) || (charInt >= 65 && charInt <= 90) || (charInt >= 97 && charInt <= 122) || charInt > 255)//数字+（大小写字母）+（汉字和双字节里面的特殊符号）
                {
                }
                else
                {
                    return true;
                }
            }
            // An empty string passes both loops and returns false.
            return false;
        }

        /// <summary>
        /// 替换特殊字符
        /// </summary>
        public static string ReplaceUnusualChar(string str)
        {
            // Uses the same list as HasUnusualChar but removes only the listed entries. ASCII
            // punctuation and spaces that HasUnusualChar rejects in its second pass stay, so the
            // result can still make HasUnusualChar return true.
            List<string> strList = new List<string>();
            strList.Add("()");
            strList.Add("（）");
            strList.Add("[]");
            strList.Add("【】");
            strList.Add("《》");
            strList.Add("'");
            strList.Add("‘’");
            strList.Add("“”");
            strList.Add("‘");
            strList.Add("’");
            strList.Add("“");
            strList.Add("”");
            strList.Add("·");
            strList.Add("~");
            strList.Add("！");
            strList.Add("＠");
            strList.Add("＃");
            strList.Add("＄");
            strList.Add("％");
            strList.Add("…");
            strList.Add("……");
            strList.Add("&");
            strList.Add("＊");
            strList.Add("（");
            strList.Add("）");
            strList.Add("＿");
            strList.Add("—");
            strList.Add("——");
            strList.Add("＝");
            strList.Add("＋");
            strList.Add("｜");
            strList.Add("、");
            strList.Add("「");
            strList.Add("」");
            strList.Add("『");
            strList.Add("』");
            strList.Add("：");
            strList.Add("；");
            strList.Add("﹔");
            strList.Add("＂");
            strList.Add("＇");
            strList.Add("《");
            strList.Add("》");
            strList.Add("，");
            strList.Add("．");
            strList.Add("。");
            strList.Add("？");
            strList.Add("、");
            strList.Add("▲");
            strList.Add("★");
            strList.Add("○");
            strList.Add("●");
            strList.Add("▼");
            strList.Add("¤");
            strList.Add("∮");
            strList.Add("＜");
            strList.Add("＞");
            strList.Add("€");
            strList.Add("£");
            strList.Add("→");
            foreach (string s in strList)
            {
                // Entries are removed in list order, so a pair such as "()" goes before its single
                // characters; Replace here matches ordinally.
                str = str.Replace(s, "");
            }
            return str;
        }

        /// <summary>
        /// 替换特殊字符
        /// </summary>
        public static string RemoveUnusualChar(string inString)
        {
            if (string.IsNullOrEmpty(inString))
                return "";
            else
            {
                char[] charsToTrim = { '*', ' ', '\'', '\r', '\n' };

                // Carriage returns, line feeds and tabs are removed everywhere, then asterisks,
                // spaces and single quotes are trimmed from the end only, and Trim clears
                // whitespace at both ends. " a\tb* " gives "ab", while "*a" keeps its leading
                // asterisk.
                inString = inString.Replace("\r", "").Replace("\n", "").Replace("\t", "").TrimEnd(charsToTrim).Trim();
                return inString;
            }
        }

        /// <summary> 
        /// 字符串转换为ASCII码 
        /// </summary> 
        /// <param name="character">字符</param> 
        /// <returns>ASCII码</returns> 
        public static byte Asc(string character)
        {
            // Exactly one UTF-16 char is required. ASCIIEncoding replaces a non-ASCII char with
            // '?', so a Chinese character returns 63.
            if (character.Length == 1)
            {
                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                byte[] byteArray = asciiEncoding.GetBytes(character);
                return (byte)byteArray[0];
            }
            else
            {
                throw new Exception("Character is not valid.");
            }

        }

        /// <summary> 
        /// 将ASCII码转换为字符串
        /// </summary> 
        /// <param name="asccode">ASCII码字符数组</param> 
        /// <returns>输出字符串</returns>
        public static char[] Chrs(byte[] asccode)
        {
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            // ASCIIEncoding decodes each byte above 127 as '?'.
            char[] byteArray = asciiEncoding.GetChars(asccode);
            return byteArray;
        }

        /// <summary>
        /// 日期作成yyyy/mm/dd
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string DateConvert(string date)
        {
            string dateConvert = "";
            if (date == "")
            {
                return "";
            }
            // Every slash-separated part of one character gets a leading zero, and slashes are put
            // back between parts: "1/2/345" gives "01/02/345". Parts are not checked as numbers.
            string[] arrayDate = date.Split('/');
            for (int i = 0; i < arrayDate.Length; i++)
            {
                if (arrayDate[i].Length == 1)
                {
                    arrayDate[i] = "0" + arrayDate[i];
                    dateConvert += arrayDate[i];
                }
                else
                {
                    dateConvert += arrayDate[i];
                }
                if (i < arrayDate.Length - 1)
                {
                    dateConvert += "/";
                }

            }
            return dateConvert;
        }

        /// <summary>
        /// 读到LIST
        /// </summary>
        public static List<string> XlsToStringList()
        {
            return null;
        }

        /// <summary>
        /// 是否汉字（全角英文）
        /// </summary>
        /// <param name="input">input str</param>
        /// <param name="index">index</param>
        /// <returns>bool</returns>
        public static bool IsChineseLetter(string input, int index)
        {
            int code = 0;
            int chfrom = Convert.ToInt32("4e00", 16);    //范围（0x4e00～0x9fff）转换成int（chfrom～chend）
            int chend = Convert.ToInt32("9fff", 16);

            if (input != "")
            {
                // ConvertToUtf32 throws if index is outside the string. Code points above U+FFFF,
                // and full-width Latin letters such as U+FF21, fall outside the range and return
                // false.
                code = Char.ConvertToUtf32(input, index);    //获得字符串input中指定索引index处字符unicode编码

                if (code >= chfrom && code <= chend)
                {
                    return true;     //当code在中文范围内返回true
                }
                else
                {
                    return false;    //当code不在中文范围内返回false
                }
            }
            return false;
        }

        /// <summary>
        /// 半角转全角
        /// </summary>
        /// <param name="input">input str</param>
        /// <returns>str</returns>
        public static string ToDBC(string input)
        {
            //半角转全角：
            char[] array = input.ToCharArray();
            for (int i = 0; i < array.Length; i++)
            {
                // The space (32) has no counterpart in the full-width block, so it maps to the
                // ideographic space U+3000 (12288).
                if (array[i] == 32) //半角空格
                {
                    array[i] = (char)12288;
                    continue;
                }
                // Printable ASCII 33-126 shifts by 65248 (0xFEE0) into U+FF01-U+FF5E; for example,
                // 'A' (65) becomes U+FF21. Other characters are unchanged.
                if (array[i] > 32 && array[i] < 127)
                    array[i] = (char)(array[i] + 65248);
            }
            return new string(array);
        }

        /// <summary>
        /// 全角转半角  
        /// </summary>
        /// <param name="input">input str</param>
        /// <returns>str</returns>
        public static string ToSBC(string input)
        {
            //全角转半角：
            char[] array = input.ToCharArray();
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] == 12288) //全角空格
                {
                    array[i] = (char)32;
                    continue;
                }
                // This reverses ToDBC: 65281-65374 shift down by 65248 and U+3000 becomes a space,
                // while all other characters are unchanged.
                if (array[i] > 65280 && array[i] < 65375)
                    array[i] = (char)(array[i] - 65248);
            }
            return new string(array);
        }

        /// <summary>
        /// 字节数组转16进制字符串  
        /// </summary>
        /// <param name="buf">buf数组</param>
        /// <returns>str</returns>
        public static string ByteArrayToHexString(byte[] buf)
        {
            string returnStr = "";
            if (buf != null)
            {
                for (int i = 0; i < buf.Length; i++)
                {
                    // Writes two upper-case hex digits per byte: {0x0A, 0xFF} gives "0AFF". Null
                    // or empty input gives an empty string.
                    returnStr += buf[i].ToString("X2");
                }
            }
            return returnStr;
        }

        /// <summary>
        /// Excel列名转索引(0开始)
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public static int ColumnToIndex(string column)
        {
            int index = 0;
            int length = column.Length;
            for (int i = 0; i < length; i++)
            {
                // Reads the letters as a base-26 number with A=1 through Z=26, then subtracts 1
                // for a zero-based result: "AB" gives 26*1 + 2 = 28 and returns 27. The letters
                // must be upper-case because 'A' is the reference.
                index += (int)(Math.Pow(26, length - i - 1) * (Convert.ToInt16(column[i]) - Convert.ToInt16('A') + 1));
            }
            return index - 1;
        }

        /// <summary>
        /// Excel索引(0开始)转列名
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static string IndexToColumn(int index)
        {
            string column = "";
            int secondAsc = -1;
            if (index >= 26)
            {
                // Leading letters come from recursing on index/26 - 1: index 27 gives firstAsc 1
                // ('B') and secondAsc 0 ('A'), so "AB", and 701 gives "ZZ". Both match what
                // ColumnToIndex returns for those names.
                secondAsc = index / 26 - 1;
            }
            int firstAsc = index % 26;
            column = ((char)(firstAsc + Convert.ToInt16('A'))).ToString();
            if (secondAsc >= 0)
                column = string.Format("{0}{1}", IndexToColumn(secondAsc), column);
            return column;
        }

        /// <summary>
        /// 去空格
        /// </summary>
        /// <param name="strText">去空格的字符串</param>
        /// <returns>除去空格后的字符串</returns>
        public static string RemoveBlank(string strText)
        {
            //去除在字符串strText中所有空格的代码如下：
            string txt = strText;
            // Every ASCII space is removed. Only the result of the final Trim is returned, so
            // interior tabs stay, while leading or trailing tabs or U+3000 are trimmed.
            string str = txt.Replace(" ", "");//去除全部空格

            txt = str.TrimStart();//去除前面空格
            txt = str.TrimEnd();//去除后面空格

            txt = str.Trim();//去除前后空格

            return txt;
        }

        /// <summary>
        /// 获取字母列标题，例GetColumnHeader(27)=AA
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static string GetAlphaColumnHeader(int i)
        {

            // One-based, unlike IndexToColumn: 1 gives "A" (1 + 64) and 26 gives "Z", while 0
            // gives '@'. Above 26 the value splits into (i-1)/26 for the leading letters and
            // (i-1)%26+1 for the last one, so 27 gives "AA" and 52 gives "AZ".
            if (i <= 26)

                return ((char)(i + 64)).ToString();

            else

                return GetAlphaColumnHeader(((i - 1) / 26)) + GetAlphaColumnHeader(((i - 1) % 26 + 1));

        }

        /// <summary>
        /// 获取列标题
        /// </summary>
        /// <param name="i"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string GetAlphaColumnHeader(int i, string s)
        {

            // Uses the same mapping and appends s after the last letter only. The leading part
            // recurses through the one-argument overload so s is added once: (28, "1") gives
            // "AB1".
            if (i <= 26)

                return ((char)(i + 64)).ToString() + s;

            else

                return GetAlphaColumnHeader(((i - 1) / 26)) + GetAlphaColumnHeader(((i - 1) % 26 + 1), s);

        }
    }
}
