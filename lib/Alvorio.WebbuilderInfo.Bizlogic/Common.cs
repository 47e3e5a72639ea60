// Own code no part holds (the WebBuilder CMS business library), written from 011's calls.
using System.Text.RegularExpressions;

namespace Alvorio.WebbuilderInfo.Bizlogic
{
    public class Common
    {
        /// <summary>
        /// Content from the HTML editor made fit for a published page: script blocks and the editor's
        /// empty paragraphs are dropped.
        /// </summary>
        public string ReplaceHtmlEdit(string html)
        {
            if (string.IsNullOrEmpty(html)) return html;
            html = Regex.Replace(html, "<script[^>]*>.*?</script>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return Regex.Replace(html, "<p>\\s*(&nbsp;)?\\s*</p>", "", RegexOptions.IgnoreCase);
        }
    }
}
