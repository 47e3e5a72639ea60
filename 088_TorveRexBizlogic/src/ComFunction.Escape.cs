// Written for TorveRex.Bizlogic (ComFunction, continued): the OCR JSON that a bid keeps in
// its hyChoose XML is stored with its special characters escaped; CheckBSManage restores it
// before parsing.
using System.Net;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        /// <summary>Text with its escaped characters (&amp;lt; &amp;quot; &amp;#10; …) restored.</summary>
        public static string RestoreEscapeCharacter(string text)
        {
            return string.IsNullOrEmpty(text) ? text : WebUtility.HtmlDecode(text);
        }
    }
}
