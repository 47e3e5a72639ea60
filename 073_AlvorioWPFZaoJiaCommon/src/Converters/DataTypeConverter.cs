using System;
using Alvorio.WPF.ZaoJia.Interface.Configs;

namespace Alvorio.WPF.ZaoJia.Common.Converters
{
    /// <summary>
    /// Static wrappers that forward each call to DataExchangeHelper, so parsing rules such as empty
    /// or invalid text are decided there.
    /// </summary>
    public class DataTypeConverter
    {
        /// <summary>
        /// 将值转化为decimal
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static decimal strToDecimal(string text)
        {
            return DataExchangeHelper.strToDecimal(text);
        }

        /// <summary>
        /// 将值转化为Double
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static Double strToDoubl(string text)
        {
            return DataExchangeHelper.strToDouble(text);
        }

        /// <summary>
        /// 将值转化为int
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static int strToInt32(string text)
        {
            return DataExchangeHelper.strToInt32(text);
        }

        /// <summary>
        /// 将值转化为int16
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static int strToInt16(string text)
        {
            return DataExchangeHelper.strToInt16(text);
        }

        /// <summary>
        /// 将值转化为int64
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static long strToInt64(string text)
        {
            return DataExchangeHelper.strToInt64(text);
        }

        /// <summary>
        /// 将值转化为DateTime
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static DateTime strToDateTime(string text)
        {
            return DataExchangeHelper.strToDateTime(text);
        }
    }
}
