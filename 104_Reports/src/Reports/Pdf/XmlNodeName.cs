// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace Reports.Pdf
{
    public static class XmlNodeName
    {
        public const string FBFX = "FBFX";
        public const string tb_xmdcb_gs = "tb_xmdcb_gs";
        public const string ssflx = "ssflx";
        public const string fbfx = "fbfx";
        public const string tb_xmdcb_gs_zmx = "tb_xmdcb_gs_zmx";
    }
}
