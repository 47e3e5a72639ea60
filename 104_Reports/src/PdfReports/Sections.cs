// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace PdfReports
{
    public static class Sections
    {
        public const string BDXX_SECTION = "BDXX_SECTION";
        public const string BDXX_SECTION2 = "BDXX_SECTION2";
    }
}
