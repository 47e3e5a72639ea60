// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace PdfReports2
{
    public static class DorraVoConst
    {
        public const string FONT_TYPE = "宋体";
        public const string PROJECT_NAME = "PROJECT_NAME";
        public const string SECTION_NAME = "SECTION_NAME";
        public const string XML_BUSINESS_ITEM = "XML_BUSINESS_ITEM";
        public const string XML_BUSINESS_ITEM_01 = "XML_BUSINESS_ITEM_01";
        public const string XML_BUSINESS_ITEM_02 = "XML_BUSINESS_ITEM_02";
        public const string XML_BUSINESS_ITEM_03 = "XML_BUSINESS_ITEM_03";
    }
}
