// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace App.Reports.Cover
{
    public static class SYSTEM_SECTION_ITEM
    {
        public const string INFO = "INFO";
        public const string INFO_PROJECT_NAME = "INFO_PROJECT_NAME";
        public const string CMCRC = "CMCRC";
        public const string CMCRC_CMCRC = "CMCRC_CMCRC";
        public const string CMCRC_ZA = "CMCRC_ZA";
        public const string CMCRC_SYZHWHVV = "CMCRC_SYZHWHVV";
        public const string CMCRC_XHJYYC = "CMCRC_XHJYYC";
        public const string CMCRC_XPVV = "CMCRC_XPVV";
        public const string CMCRC_SBN = "CMCRC_SBN";
        public const string CMCRC_JYVAI = "CMCRC_JYVAI";
        public const string CMCRC_QS = "CMCRC_QS";
    }
}
