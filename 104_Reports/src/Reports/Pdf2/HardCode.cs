// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace Reports.Pdf2
{
    public static class HardCode
    {
        public const string YaHeiFontPath = "微软雅黑";
        public const string GCXM = "GCXM";
        public const string XMMC = "XMMC";
        public const string JE = "JE";
        public const string GCXMZJB = "GCXMZJB";
        public const string GCXMBH = "GCXMBH";
        public const string GCXMMC = "GCXMMC";
        public const string XPath_GCGRQDQD_GCXMLB = "XPath_GCGRQDQD_GCXMLB";
        public const string ATT_GCDL = "ATT_GCDL";
        public const string ZGJ = "ZGJ";
        public const string ZGJ_MC = "ZGJ_MC";
        public const string ZGJ_WJID = "ZGJ_WJID";
        public const string ATT_GCGRJE = "ATT_GCGRJE";
        public const string NUM_DEFAULT = "NUM_DEFAULT";
        public const string DANJIA = "DANJIA";
        public const string DJ_MC = "DJ_MC";
        public const string DJ_WJID = "DJ_WJID";
        public const string JYGC = "JYGC";
        public const string WJYGCXMMX = "WJYGCXMMX";
        public const string WJYGCXMMX_WJMC = "WJYGCXMMX_WJMC";
        public const string ATT_MC2 = "ATT_MC2";
        public const string JYGCXMMX_ZHJE = "JYGCXMMX_ZHJE";
        public const string BIANHAO = "BIANHAO";
        public const string BH_MC = "BH_MC";
        public const string BH_WJID = "BH_WJID";
        public const string WCHBSYGC = "WCHBSYGC";
        public const string WCHBSYGC_GCGRSL = "WCHBSYGC_GCGRSL";
        public const string HJ = "HJ";
        public const string QDFZJBDSGC = "QDFZJBDSGC";
        public const string ZGJ_WJID30 = "ZGJ_WJID30";
        public const string ZGJXMMX30 = "ZGJXMMX30";
        public const string WZGJXMMX = "WZGJXMMX";
        public const string ZGJXMMX_JE = "ZGJXMMX_JE";
        public const string JYGCXMMX30 = "JYGCXMMX30";
        public const string WCHBGC = "WCHBGC";
    }
}
