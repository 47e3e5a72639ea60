// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace PdfBookmarks
{
    public static class PDFOperation
    {
        public const string strAnnotation_Begin_YouJian = "strAnnotation_Begin_YouJian";
        public const string strAnnotation_End = "strAnnotation_End";
        public const string strAnnotation_Value = "strAnnotation_Value";
        public const string strFit = "strFit";
        public const string strXML_Bookmark = "strXML_Bookmark";
    }
}
