// Written for TorveRex.Bizlogic: HtmlDocument.GetHtmlValue, the form-field reader that 035's
// BiaoShuInfoConfirm calls on the page (the other areas call ComFunction.GetHtmlValue(doc, id)).
using System.Windows.Forms;

namespace TorveRex.Bizlogic
{
    public static class HtmlDocumentExtensions
    {
        /// <summary>Value of the page field with this id (or name); "" when the page has none.</summary>
        public static string GetHtmlValue(this HtmlDocument doc, string id)
        {
            return ComFunction.GetHtmlValue(doc, id);
        }
    }
}
