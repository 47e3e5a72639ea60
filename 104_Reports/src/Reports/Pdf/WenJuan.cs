// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace Reports.Pdf
{
    public static class WenJuan
    {
        public const string xmdm = "xmdm";
        public const string xmmc = "xmmc";
        public const string nr = "nr";
        public const string nr_wzgflx_01 = "nr_wzgflx_01";
        public const string TZ2bb37a2f902a = "TZ2bb37a2f902a";
        public const string dw = "dw";
        public const string gcl = "gcl";
        public const string Rb2121541e63059b = "Rb2121541e63059b";
        public const string Rb212262542a8f160c = "Rb212262542a8f160c";
        public const string Rb212262542a8f160d = "Rb212262542a8f160d";
        public const string Rb212262542a8f160e = "Rb212262542a8f160e";
        public static class TB
        {
            public const string KongGe_4 = "    ";  // chosen: four spaces (空格), the blank line the writers add
        }
        public static class XR_BDNR_FBFX
        {
            public const string xmdm = "xmdm";
            public const string projectName = "projectName";
        }
        public static class XR_BDNR_FBFXZMX
        {
            public const string bz = "bz";
        }
    }
}
