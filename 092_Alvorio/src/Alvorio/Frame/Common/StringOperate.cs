// Written from its callers: ApplicationOperate and AlvorioLog4Net
// (ConvertToString), ImageOperate (GetLength: width units, a Chinese character counting two), and
// 011's WebDB_Helper (getFixedLengthTopic, which 011's DB_Common also carries in the same form).
using System;
using System.Text;

namespace Alvorio.Frame.Common
{
    /// <summary>
    /// 字符串操作类
    /// </summary>
    public class StringOperate
    {
        /// <summary>
        /// 转换为字符串, null 和 DBNull 为空串
        /// </summary>
        public static string ConvertToString(object obj)
        {
            if (obj == null || obj == DBNull.Value)
                return "";
            return obj.ToString();
        }

        /// <summary>
        /// 字符串的字节长度(GB2312: 汉字为2, 英文为1)
        /// </summary>
        public static int GetLength(string str)
        {
            if (string.IsNullOrEmpty(str))
                return 0;
            return Encoding.GetEncoding("gb2312").GetByteCount(str);
        }

        /// <summary>
        /// 显示指定字节长度内的字数, 超出时加"..."
        /// </summary>
        /// <param name="sTitle">字符串内容</param>
        /// <param name="length">字数所需的字节长度</param>
        public static string getFixedLengthTopic(string sTitle, int length)
        {
            char[] ctitle = sTitle.ToCharArray();
            StringBuilder sTempTitle = new StringBuilder();
            Encoding encoding = Encoding.GetEncoding("gb2312");
            int nCurrent = 0;
            for (int i = 0; i < ctitle.Length; i++)
            {
                nCurrent += encoding.GetByteCount(ctitle, i, 1);
                if (nCurrent <= length)
                    sTempTitle.Append(ctitle[i]);
            }
            if (nCurrent > length)
                sTempTitle.Append("...");
            return sTempTitle.ToString();
        }
    }
}
