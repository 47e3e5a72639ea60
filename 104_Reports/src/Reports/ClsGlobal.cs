// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace Reports
{
    public static class ClsGlobal
    {
        public const string STRXMQMB = "/XMQMB/";  // chosen: the root path the item lists hang under
        public const string STR_ZLJE_FYLXID_GLF = "STR_ZLJE_FYLXID_GLF";
        public const string STRZERO = "0";  // chosen: zero as the writers print it
        public const string STR_ZLJE_FYLXID_ZZJ = "STR_ZLJE_FYLXID_ZZJ";
        public const string STR_ZLJE_FYLXID_BKYJ = "STR_ZLJE_FYLXID_BKYJ";
    }
}
