// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace PdfReports
{
    public static class Repository
    {
        public const string alisoft = "宋体";
        public const string xml_xm = "xml_xm";
        public const string ITEMCODE = "ITEMCODE";
        public const string ITEMNAME = "ITEMNAME";
        public const string QUNTITYINPUT = "QUNTITYINPUT";
        public const string QUNTITYUNITPRICE = "QUNTITYUNITPRICE";
        public const string VALUESFORGROUP1ALL = "VALUESFORGROUP1ALL";
        public const string MATCHRATE = "MATCHRATE";
        public const string VCALCRULENAME = "VCALCRULENAME";
        public const string CURRENTCONTRACTPRICE = "CURRENTCONTRACTPRICE";
        public const string FBFXCONSTRUCTIONNAME = "FBFXCONSTRUCTIONNAME";
    }
}
