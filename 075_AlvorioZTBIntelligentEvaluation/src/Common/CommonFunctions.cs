/*
 * Static helpers that read an XML attribute or a data-reader field as a string with a fallback
 * default, and strip characters from a name before it goes into Excel.
 */
using System;
using System.Data;

using System.Xml;



namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    public class CommonFunctions
    {
        /// <summary>
        /// Returns DefaultValue when the attribute is absent or its value is empty. Otherwise it
        /// returns the value with each tab turned into a space, so "a\tb" gives "a b".
        /// node.Attributes must not be null.
        /// </summary>
        public static String GetAttributeName(XmlNode node, String AttribName, String DefaultValue = "")
        {
            if (node.Attributes[AttribName] == null) { return DefaultValue; }
            if (String.IsNullOrEmpty(node.Attributes[AttribName].Value)) { return DefaultValue; }
            return node.Attributes[AttribName].Value.Replace("\t", " ");
        }

        public static String GetDataReaderValue(IDataReader dataReader, String sFieldName, String DefaultValue = "")
        {
            // A database NULL arrives as DBNull, not null, so it passes this check. Its ToString()
            // is empty, so the next check also maps it to DefaultValue.
            if (dataReader[sFieldName] == null) { return DefaultValue; }
            if (String.IsNullOrEmpty(dataReader[sFieldName].ToString())) { return DefaultValue; }
            return dataReader[sFieldName].ToString();
        }

        /// <summary>
        /// 格式化要插入到Excel中的字符串
        /// </summary>
        /// <param name="strRealName"></param>
        /// <returns></returns>
        public static String FormatString(String strRealName)
        {
            // Each of \ / : ? < > ! | * ' [ ] is removed outright, but a double quote becomes a
            // space, so a/b"c turns into ab c. A null input throws on the first Replace.
            strRealName = strRealName.Replace("\\", "");
            strRealName = strRealName.Replace("/", "");
            strRealName = strRealName.Replace(":", "");
            strRealName = strRealName.Replace("?", "");
            strRealName = strRealName.Replace("<", "");
            strRealName = strRealName.Replace(">", "");
            strRealName = strRealName.Replace("!", "");
            strRealName = strRealName.Replace("|", "");
            strRealName = strRealName.Replace("*", "");
            strRealName = strRealName.Replace("'", "");
            strRealName = strRealName.Replace("[", "");
            strRealName = strRealName.Replace("]", "");
            strRealName = strRealName.Replace("\"", " ");
            return strRealName;
        }
    }
}
