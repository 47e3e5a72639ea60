/*
 * Stateless helpers: VB-style Left, Right and Mid that clamp lengths instead of throwing, and
 * filters for digits, whitespace and characters not allowed in file names. They also cover
 * width-aware truncation, full-width and half-width conversion, and ASCII and hex conversion.
 * Converters map between spreadsheet column letters and numbers, in both a 1-based and a 0-based
 * form. One method reads tab-separated rows from the clipboard. The methods share no state and can
 * be called in any order.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;


namespace PririNia.Common
{
    /**/
    /// <summary>
    /// 字符扩展方法类
    /// </summary>
    public class StringExtension
    {
        /**/
        /// <summary>
        /// 取字符串左边X位
        /// </summary>
        /// <param name="sSource">原始字符串</param>
        /// <param name="iLength">左边取几位</param>
        /// <returns></returns>
        public static string Left(string sSource, int iLength)
        {
            // A null source or a negative length gives an empty string; a length past the end
            // returns the whole string, e.g. Left("abcdef", 10) is "abcdef" and Left("abcdef", 2)
            // is "ab".
            if (iLength < 0 || sSource == null)
                return "";
            return sSource.Substring(0, iLength > sSource.Length ? sSource.Length : iLength);
        }


        /**/
        /// <summary>
        /// 取字符串右边X位
        /// </summary>
        /// <param name="sSource">原始字符串</param>
        /// <param name="iLength">右边取几位</param>
        /// <returns></returns>
        public static string Right(string sSource, int iLength)
        {
            if (iLength < 0 || sSource == null)
                return "";
            // Starts at Length minus iLength, so Right("abcdef", 2) takes from index 4 and gives
            // "ef"; a length past the end returns the whole string.
            return sSource.Substring(iLength > sSource.Length ? 0 : sSource.Length - iLength);
        }


        /**/
        /// <summary>
        /// 取字符串中间的几位
        /// </summary>
        /// <param name="sSource">原始字符串</param>
        /// <param name="iStart">从左边开始的几位开始取</param>
        /// <param name="iLength">取几个字符</param>
        /// <returns></returns>
        public static string Mid(string sSource, int iStart, int iLength)
        {
            if (iLength < 0 || sSource == null)
                return "";
            // iStart is 0-based and clamped to the length, and the count is cut to what remains:
            // Mid("abcdef", 4, 5) keeps start 4, sees 4+5 exceed 6, and returns 2 characters,
            // "ef".
            int start = iStart > sSource.Length ? sSource.Length : iStart;
            return sSource.Substring(start, (start + iLength) > sSource.Length ? (sSource.Length - start) : iLength);
        }

        /**/
        /// <summary>
        /// 截取数字
        /// </summary>
        /// <param name="str">需截取的字符串</param>
        /// <returns>截取后的数字</returns>
        public static string TiquNumber(string str)
        {
            string btStr = "";
            char[] chs = str.ToCharArray();
            for (int i = 0; i < chs.Length; i++)
            {
                // Keeps every digit and dot in their order and drops everything else, so "a1.5b2"
                // gives "1.52"; separate numbers run together.
                if (('0' <= chs[i] && chs[i] <= '9') || (chs[i] == '.'))
                    btStr += chs[i].ToString();
            }
            return btStr;
        }

        /**/
        /// <summary>
        /// 截取汉字或数字(截取汉字或数字长度为length)
        /// </summary>
        /// <param name="stringToSub">需截取的字符串</param>
        /// <param name="length">截取长度</param>
        /// <returns></returns>
        public static string CutStr(string stringToSub, int length)
        {
            // Characters from U+4E00 to U+9FA5 count as two width units, all others as one.
            Regex regex = new Regex("[\u4e00-\u9fa5]+");
            char[] stringChar = stringToSub.ToCharArray();
            StringBuilder sb = new StringBuilder();
            int nLength = 0;
            for (int i = 0; i < stringChar.Length; i++)
            {
                if (regex.IsMatch((stringChar[i]).ToString()))
                {
                    nLength += 2;
                }
                else
                {
                    nLength = nLength + 1;
                }
                // Stops before the character that would push the width past length: "中文ab" with
                // length 5 counts 2, 4, 5, then 6, so the kept text is "中文a".
                if (nLength > length)
                    break;

                sb.Append(stringChar[i]);
            }
            // The ellipsis is added only when something was cut off; a string that fits comes back
            // unchanged.
            if (sb.ToString() != stringToSub)
            {
                sb.Append("…");
            }
            return sb.ToString();
        }

        /**/
        /// <summary>
        /// 文件（文件夹）名称中是否存在特殊字符
        /// </summary>
        /// <param name="str">文件（文件夹）名称</param>
        /// <returns>是否存在非法字符布尔值</returns>
        public static bool HasUnusualChar(string str)
        {
            // Checks the same ten characters that ReplaceUnusualChar removes, the single quote
            // included.
            return str.IndexOf(@"\") != -1 || str.IndexOf(@"/") != -1 || str.IndexOf(@":") != -1 || str.IndexOf(@"*") != -1
                       || str.IndexOf(@"?") != -1 || str.IndexOf("\"") != -1 || str.IndexOf(@">") != -1 || str.IndexOf(@"<") != -1
                       || str.IndexOf(@"|") != -1 || str.IndexOf("'") != -1;
        }

        /**/
        /// <summary>
        /// 文件（文件夹）名称中是否存在特殊字符
        /// </summary>
        /// <param name="str">文件（文件夹）名称</param>
        /// <returns>文件（文件夹）名称</returns>
        public static string ReplaceUnusualChar(string str)
        {
            return str.Replace(@"\", "").Replace(@"/", "").Replace(@":", "").Replace(@"*", "")
                            .Replace(@"?", "").Replace("'", "").Replace(@">", "").Replace(@"<", "")
                            .Replace(@"|", "").Replace("\"", "");
        }

        /**/
        /// <summary>
        /// 移除文本开头和结尾处的空白符
        /// </summary>
        /// <param name="inString">原始字符串</param>
        /// <returns>返回文本</returns>
        public static string RemoveUnusualChar(string inString)
        {
            // Removes whitespace runs anchored at the start and at the end, leaving inner
            // whitespace as it is.
            return Regex.Replace(inString, "^(\\s)*|(\\s)*$", "");
        }


        /**/
        /// <summary>
        /// 可以使用System.Text.Encoding.Default.GetBytes方法,
        /// 声明asccode是以符合要求的ASCII码的编码,这里必须首先转换成byte[],然后再进行强制类型转换成char型
        /// </summary>
        /// <param name="character">字符</param>
        /// <returns>ASCII码</returns>
        public static byte Asc(string character)
        {
            // Strings of any other length, including empty, return 0; ASCIIEncoding turns a
            // non-ASCII character into the replacement '?', so the result is 63.
            if (character.Length == 1)
            {
                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                return (byte)asciiEncoding.GetBytes(character)[0];
            }
            else
            {
                return 0;
            }
        }


        /**/
        /// <summary>
        /// 将Ascii值转换成字符
        /// </summary>
        /// <param name="asccode">Ascii码</param>
        /// <returns>对应的字符</returns>
        public static char[] Chrs(byte[] asccode)
        {
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            // ASCIIEncoding returns '?' for bytes above 127.
            return asciiEncoding.GetChars(asccode);
        }


        /**/
        /// <summary>
        /// 转换日期格式
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string DateConvert(string date)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"\d{4}[\/-]\d{2}[\/-]\d{2}");
            // The pattern is not anchored, so a yyyy-MM-dd or yyyy/MM/dd date inside longer text
            // still matches, and any text after the day stays in the third piece.
            if (r.IsMatch(date))
            {
                string[] str = null;
                // Dashes take precedence when both separators appear.
                if (date.Contains(@"-"))
                {
                    str = date.Split('-');
                }
                else if (date.Contains(@"/"))
                {
                    str = date.Split('/');
                }
                sb.Append(str[0].ToString());
                sb.Append(@"年");
                sb.Append(str[1].ToString());
                sb.Append(@"月");
                sb.Append(str[2].ToString());
                sb.Append(@"日");
                return sb.ToString();
            }
            return "";
        }

        /**/
        /// <summary>
        /// 复制报价 Excel中内容后，下一行行首字母和前一行相同，则可以直接使用直接粘贴
        /// </summary>
        /// <returns>string的List集合</returns>
        public static List<string> XlsToStringList()
        {
            List<string> tmpAl = new List<string>();
            try
            {
                string strSourceFullName = System.Windows.Clipboard.GetText();
                // Rows are split on CRLF and empty lines are dropped.
                string[] rows = strSourceFullName.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string row in rows)                // 几行循环
                {
                    int index = row.IndexOf('\t');
                    if (index == -1)
                        tmpAl.Add(row);
                    else
                    {
                        // Only the text before the first tab, the first copied column, is kept.
                        tmpAl.Add(row.Substring(0, index));
                    }
                }
                return tmpAl;
            }
            catch
            {
                // Any exception returns the rows gathered so far, which is an empty list if
                // reading the clipboard failed.
                return tmpAl;
            }
        }


        /**/
        /// <summary>
        /// 检测汉字所在行和index
        /// </summary>
        /// <param name="input">输入</param>
        /// <param name="index">下标</param>
        /// <returns></returns>
        public static bool IsChineseLetter(string input, int index)
        {
            int code = 0;
            // The accepted range is 0x4E00 to 0x9FFF inclusive, a little wider than the range
            // CutStr counts as double width.
            int chfrom = Convert.ToInt32("4e00", 16);    //范围（0x4e00～0x9fff）转换成int（chfrom～chend）
            int chend = Convert.ToInt32("9fff", 16);

            // An empty string returns false without reading index; otherwise ConvertToUtf32 reads
            // the code point at index and throws if index is outside the string.
            if (input != "")
            {
                code = Char.ConvertToUtf32(input, index);   //获得字符串input中指定索引index处字符unicode编码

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

        /**/
        /// <summary>
        /// 把字符串转为半角（Double Byte Case）
        /// </summary>
        /// <param name="input">输入字符</param>
        /// <returns></returns>
        public static string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // 12288 is the ideographic space U+3000, mapped to an ordinary space.
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // 65281 to 65374 are the full-width forms of ASCII 33 to 126; subtracting 65248
                // maps, for example, '１' (65297) to '1' (49).
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        /**/
        /// <summary>
        /// 转全角的函数(SBC case)
        /// </summary>
        /// <param name="input">输入</param>
        /// <returns>全角字符串</returns>
        public static string ToSBC(string input)
        {
            //半角转全角：
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 32)
                {
                    c[i] = (char)12288;
                    continue;
                }
                // Every other character below 127, control characters included, is shifted up by
                // 65248, so 'A' (65) becomes 'Ａ' (65313).
                if (c[i] < 127)
                    c[i] = (char)(c[i] + 65248);
            }
            return new string(c);
        }

        /**/
        /// <summary>
        /// byte[]数组转字符串方法
        /// </summary>
        /// <param name="buf"></param>
        /// <returns></returns>
        public static string ByteArrayToHexString(Byte[] buf)
        {
            // Two uppercase hex digits per byte: {0x0A, 0xFF} gives "0AFF", and null gives an
            // empty string.
            string rstr = string.Empty;
            if (buf != null)
            {
                for (int i = 0; i < buf.Length; i++)
                    rstr += buf[i].ToString("X2");
            }
            return rstr;
        }

        /**/
        ///<summary>
        /// 返回输入字母的索引
        ///computor the number of column index by string
        ///such as excel number
        ///</summary>
        ///<param name="column">column string</param>
        ///<returns>ex the method return 4 if parameter (string)D</returns>
        ///<exception cref="System.Exception"></exception>
        public static int ColumnToIndex(string column)
        {
            // Only requires at least one letter A to Z somewhere in the text, case-insensitively.
            if (!System.Text.RegularExpressions.Regex.IsMatch(column.ToUpper(), @"[A-Z]+"))
                throw new Exception("Invalid parameter");

            int result = 0;
            char[] code = column.ToUpper().ToCharArray();
            for (int i = 0; i < code.Length; i++)
            {
                // Each letter is a digit from 1 to 26 in base 26, most significant first: "AB"
                // gives 1*26 + 2 = 28 and "D" gives 4.
                result += ((int)code[i] - (int)'A' + 1) * (int)Math.Pow(26, code.Length - i - 1);
            }

            return result;
        }

        /// <summary>
        /// compute the alphabet column string by index number
        /// 根据列索引到xls索引
        /// </summary>
        /// <param name="index">column index</param>
        /// <returns>string format</returns>
        public static string IndexToColumn(int index)
        {
            if (index <= 0)
                throw new Exception("Invalid parameter");

            // Shifts to 0-based so A to Z map to 0 to 25; each later pass subtracts one more
            // because no letter stands for zero. For 28, index 27 yields 'B' and leaves 1, and the
            // next pass decrements to 0 and yields 'A', giving "AB".
            index--;
            string column = string.Empty;
            do
            {
                if (column.Length > 0)
                    index--;

                column = ((char)(index % 26 + (int)'A')).ToString() + column;
                index = (index - index % 26) / 26;
            } while (index > 0);

            return column;
        }


        /**/
        /// <summary>
        /// 去除所有空格及回车键
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        public static string RemoveBlank(string strText)
        {
            // Removes only ASCII spaces and line breaks; tabs and full-width spaces stay.
            strText = strText.Replace(" ", "");
            strText = strText.Replace("\r\n", "");
            strText = strText.Replace("\r", "");
            strText = strText.Replace("\n", "");
            return strText;
        }

        /**/
        /// <summary>
        /// 遍历字母集合,按列查找,到达Z后继续A,如:AA,AB,AC
        /// </summary>
        /// <param name="i">Excel中的列索引,从0开始</param>
        /// <returns>列</returns>
        public static string GetAlphaColumnHeader(int i)
        {
            // The 0-based counterpart of IndexToColumn: 0 is "A", 25 is "Z" and 26 is "AA".
            return GetAlphaColumnHeader(i, string.Empty);
        }

        /**/
        /// <summary>
        /// 按字母列查找,到达Z以后继续A,如:AA,AB,AC等等
        /// </summary>
        /// <param name="i">i</param>
        /// <param name="s">s</param>
        /// <returns>列</returns>
        public static string GetAlphaColumnHeader(int i, string s)
        {
            // Builds the letters right to left by recursion: for 27 the remainder 1 gives "B",
            // 27/26-1 = 0 recurses to prepend "A", and 0/26-1 = -1 ends with "AB".
            int moden = i % 26;
            s = ((char)('A' + moden)) + s;
            i = i / 26 - 1;
            if (i >= 0)
                return GetAlphaColumnHeader(i, s);
            else return s;
        }
    }
}
