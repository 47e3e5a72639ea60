// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace ElvaLio
{
    public static class TagConst
    {
        public const string TAG_BIDDINFOPR = "TAG_BIDDINFOPR";
        public const string ATTR_VALUE = "ATTR_VALUE";
        public const string ATTR_SALEROOMRATE = "ATTR_SALEROOMRATE";
        public const string ATTR_GDPRICESCORE = "ATTR_GDPRICESCORE";
        public const string ATTR_EXTERNALSCORE = "ATTR_EXTERNALSCORE";
        public const string ATTR_INTERNALSCORE = "ATTR_INTERNALSCORE";
        public const string ATTR_PREENDSCORE = "ATTR_PREENDSCORE";
        public const string ATTR_KOUCETITLE = "ATTR_KOUCETITLE";
        public const string ATTR_KOUCECONTENT = "ATTR_KOUCECONTENT";
        public const string ATTR_KOUCERESULT = "ATTR_KOUCERESULT";
    }
}
