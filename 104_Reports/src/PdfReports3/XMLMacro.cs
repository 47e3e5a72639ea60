// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace PdfReports3
{
    public static class XMLMacro
    {
        public static string Item(string name) { return name; }
        public const string tFBFXList = "tFBFXList";
        public const string FBFX = "FBFX";
        public const string Type = "Type";
        public const string tFB = "tFB";
        public const string xh = "xh";
        public const string mc = "mc";
        public const string je = "je";
        public const string tZHXXList = "tZHXXList";
        public const string GCLKBTZHXX = "GCLKBTZHXX";
        public const string tCS = "tCS";
        public const string tCSXMWLFClist = "tCSXMWLFClist";
        public const string tQTXM = "tQTXM";
        public const string tQTXMList = "tQTXMList";
        public const string iJE = "iJE";
        public const string istrue = "istrue";
        public const string QD = "QD";
        public const string CongfigChargeSubItem = "CongfigChargeSubItem";
    }
}
