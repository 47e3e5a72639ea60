// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace App.Reports
{
    public static class TempAttrName
    {
        public const string ATTR_mc = "ATTR_mc";
        public const string ATTR_bh = "ATTR_bh";
        public const string c1634 = "c1634";
        public const string ATTR_dwbm = "ATTR_dwbm";
        public const string ATTR_ZONGSHL = "ATTR_ZONGSHL";
        public const string ATTR_gcl = "ATTR_gcl";
        public const string ATTR_sl = "ATTR_sl";
        public const string ATTR_sl0 = "ATTR_sl0";
        public const string ATTR_sl1 = "ATTR_sl1";
        public const string ATTR_sl2 = "ATTR_sl2";
        public const string ATTR_sl3 = "ATTR_sl3";
        public const string ATTR_zongj = "ATTR_zongj";
        public const string ATTR_danj = "ATTR_danj";
        public const string ATTR_xz = "ATTR_xz";
        public const string ATTR_sysh = "ATTR_sysh";
        public const string ATTR_yj = "ATTR_yj";
        public const string ATTR_shlgs = "ATTR_shlgs";
        public const string ATTR_shldw = "ATTR_shldw";
        public const string ATTR_shl = "ATTR_shl";
    }
}
