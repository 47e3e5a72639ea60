// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace PdfReports
{
    public static class AttrNameEnum
    {
        public const string ZYMC = "ZYMC";
        public const string ZBH = "ZBH";
        public const string Name = "Name";
        public const string TotalPrice = "TotalPrice";
        public const string FBFXHJText = "FBFXHJText";
        public const string ZBLB = "ZBLB";
        public const string JG = "JG";
        public const string ZBHSF = "ZBHSF";
        public const string FBHXMHJ = "FBHXMHJ";
        public const string FBTotalPrice = "FBTotalPrice";
        public const string GCZJSXDX_JE = "GCZJSXDX_JE";
    }
}
