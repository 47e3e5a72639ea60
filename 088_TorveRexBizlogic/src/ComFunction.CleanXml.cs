// Written for TorveRex.Bizlogic: ComFunction.CleanInvalidXmlChars, which 033's HtmlShowForm runs
// on a page field's text before it goes into the bid XML: the characters XML 1.0 does not allow are
// dropped, and where there were any the field (source) is logged.
using System.Text;
using System.Xml;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        public static string CleanInvalidXmlChars(string text, string source)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text ?? "";
            }
            StringBuilder sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
                {
                    sb.Append(c).Append(text[++i]);
                }
                else if (XmlConvert.IsXmlChar(c))
                {
                    sb.Append(c);
                }
            }
            if (sb.Length != text.Length)
            {
                Golobal.Log.Info("已去除XML非法字符：" + source);
            }
            return sb.ToString();
        }
    }
}
