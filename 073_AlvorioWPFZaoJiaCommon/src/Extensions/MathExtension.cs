/*
 * Static numeric and text helpers: a decimal comparison whose tolerance depends on the integer
 * digit count that GetDecimalIndex returns, TryParse-based number checks, conversion of an amount
 * to Chinese uppercase numerals, rounding and trailing-zero trimming. ConvertToChinese splits the
 * amount into groups of up to four digits, passes each group to GetChineseString and appends the
 * group unit. Both methods rely on a group never being longer than four characters, because
 * GetChineseString picks its place name from a four-entry array by the digit's distance from the
 * right end.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Common.Extensions
{
    /// <summary>
    /// Name:MathExtension.cs
    /// Date:2009/9/9
    /// Description:众数据Math扩展方法
    /// </summary>
    public class MathExtension
    {
        /// <summary>
        /// 是否相近
        /// </summary>
        /// <param name="_dec1"></param>
        /// <param name="_dec2"></param>
        /// <param name="Index"></param>
        /// <returns></returns>
        public static bool IsDecimalAlmostSame(decimal _dec1, decimal _dec2, int Index = -1)
        {
            // -1 means no index was passed, so one is taken from the integer digit count of _dec1;
            // an explicit 0 or a negative value goes to the coarsest tolerance below.
            if (Index == -1)
            {
                Index = GetDecimalIndex(_dec1);
            }

            int _index = 0;
            // Example: 0.5 has no integer digits, so the tolerance is 0.1^3 = 0.001; 123.45 has
            // three, so the exponent is 4 + 3 = 7 and the tolerance is 0.0000001. More integer
            // digits therefore make the comparison stricter.
            if (Index <= 0)
            {
                _index = 3;
            }
            else
            {
                _index = 4 + Index;
            }

            // Math.Pow works in double and the result is converted to decimal; a difference
            // exactly equal to the bound still counts as the same.
            return Math.Abs(_dec1 - _dec2) <= (decimal)Math.Pow(0.1, _index);
        }

        /// <summary>
        /// 判断是否数字
        /// </summary>
        /// <param name="value">需判断的值</param>
        /// <returns></returns>
        public static bool IsNumeric(string value)
        {
            double x;
            // Parsing follows the current culture's number format; null or empty text returns
            // false.
            return double.TryParse(value, out x);
        }

        /// <summary>
        /// 判断是否数字
        /// </summary>
        /// <param name="value">需判断的值</param>
        /// <returns></returns>
        public static bool IsInt(string value)
        {
            int i;
            // Text with a fraction, or outside the Int32 range, returns false here even when
            // IsNumeric accepts it.
            return int.TryParse(value, out i);
        }

        /// <summary>
        /// 将金额转换为中文大写
        /// </summary>
        /// <param name="money"></param>
        /// <returns></returns>
        public static string ConvertToChinese(string money)
        {
            string strReturn = "";
            // Only an empty string returns early; non-numeric text makes decimal.Parse throw.
            if (money.Length == 0)
                return strReturn;
            else
            {
                decimal dMoney = decimal.Parse(money);
                string[] strUnit = { "", "万", "亿" };
                string strGinsengcapital = "负人民币";
                bool isNegative = false;
                // The sign is removed so the grouping loop sees a positive value, and the prefix
                // in strGinsengcapital is added back after the loop.
                if (dMoney < 0)
                {
                    isNegative = true;
                    dMoney *= -1;
                }
                string getMoney = "";
                int curPos = -1;
                // Each pass takes the last four characters of the value's text and divides by
                // 10000. Example: 123456789 gives 6789 at curPos 0, then 2345 with 万, then 1 with
                // 亿. strUnit has three entries, so curPos stays in range only for up to twelve
                // integer digits.
                while (dMoney > 0)
                {
                    string strTemp = dMoney.ToString();
                    if (strTemp.Length > 4)
                    {
                        getMoney = strTemp.Substring(strTemp.Length - 4);
                        dMoney = decimal.Truncate(dMoney / 10000);
                    }
                    else
                    {
                        getMoney = strTemp;
                        dMoney = 0;
                    }
                    ++curPos;

                    // A group of all zeros adds nothing, not even its unit; for example, 100000000
                    // skips two 0000 groups and yields 壹亿.
                    if (decimal.Parse(getMoney) != 0)
                    {
                        // The lowest group starts the result and each higher group is put in front
                        // with its unit, so the text grows from right to left.
                        if (curPos == 0)
                            strReturn = GetChineseString(getMoney);
                        else
                            strReturn = GetChineseString(getMoney) + strUnit[curPos] + strReturn;
                    }
                    else
                        continue;
                }
                if (isNegative)
                    strReturn = strGinsengcapital + strReturn;
            }
            return strReturn;
        }

        /// <summary>
        /// 将金额转换为中文形式
        /// </summary>
        /// <param name="strNumber">字符串形式的金额</param>
        /// <returns></returns>
        public static string GetChineseString(string strNumber)
        {
            string[] strPos = { "", "拾", "佰", "仟" };
            string[] strNum = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖", "" };
            string strReturn = "";
            int nPos = 0;
            char cTemp;

            string strSource = strNumber;
            // Each digit becomes its numeral plus the place name for its distance from the right
            // end, and each zero adds one zero numeral with no place name. Example: "1050" gives
            // 壹仟零伍拾零. Characters other than 0-9 add nothing.
            for (int i = 0; i < strSource.Length; i++)
            {
                cTemp = Convert.ToChar(strSource.Substring(i, 1));

                switch (cTemp)
                {
                    case '0':
                        strReturn += strNum[0];
                        break;

                    case '1':
                        strReturn += strNum[1] + strPos[strSource.Length - 1 - i - nPos];
                        break;

                    case '2':
                        strReturn += strNum[2] + strPos[strSource.Length - 1 - i - nPos];
                        break;

                    case '3':
                        strReturn += strNum[3] + strPos[strSource.Length - 1 - i - nPos];
                        break;

                    case '4':
                        strReturn += strNum[4] + strPos[strSource.Length - 1 - i - nPos];
                        break;

                    case '5':
                        strReturn += strNum[5] + strPos[strSource.Length - 1 - i - nPos];
                        break;

                    case '6':
                        strReturn += strNum[6] + strPos[strSource.Length - 1 - i - nPos];
                        break;

                    case '7':
                        strReturn += strNum[7] + strPos[strSource.Length - 1 - i - nPos];
                        break;

                    case '8':
                        strReturn += strNum[8] + strPos[strSource.Length - 1 - i - nPos];
                        break;

                    case '9':
                        strReturn += strNum[9] + strPos[strSource.Length - 1 - i - nPos];
                        break;
                }
            }

            return strReturn;
        }

        /// <summary>
        /// 四舍五入
        /// </summary>
        /// <param name="v">原值</param>
        /// <param name="x">小数点位数</param>
        /// <returns></returns>
        public static decimal Round(decimal v, int x)
        {
            // Decimal arithmetic is exact, so AwayFromZero rounding needs no offset added first.
            return Math.Round(v, x, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 返回整数部分的位数
        /// </summary>
        /// <param name="_decimal"></param>
        /// <returns></returns>
        public static int GetDecimalIndex(Decimal _decimal)
        {
            decimal Data;
            Data = Convert.ToDecimal(_decimal);
            if (Data == 0)
                return 0;

            // Decimal.ToInt32 truncates toward zero, so only the integer part is counted: 123.45
            // gives 3, and -45.6 gives 3 because the minus sign is part of the text. Magnitudes
            // below 1 give 0, and values beyond Int32 make ToInt32 throw.
            if (Decimal.ToInt32(Data) != 0)
                return Decimal.ToInt32(Data).ToString().Length;

            return 0;
        }

        /// <summary>
        /// 去除小数末尾的零
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public string RemoveTailZero(decimal b)
        {
            // Keeps at most six decimal places, rounding any beyond that, and drops trailing
            // zeros: 1.500 gives "1.5" and 2.0000001 gives "2". Unlike the other members this is
            // an instance method, so it needs a MathExtension object.
            if (b != 0) return b.ToString("#0.######");
            return "0";
        }
    }
}
