// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace PdfReports2
{
    public static class C
    {
        public static class TB
        {
            public const string xnOpenBiddersRecordLines = "xnOpenBiddersRecordLines";
            public const string xnTenderee = "xnTenderee";
            public const string strName = "strName";
            public const string strServicePeriodDay = "strServicePeriodDay";
            public const string strZbzj = "strZbzj";
            public const string strPriceControl = "strPriceControl";
            public const string strQuotedPrice = "strQuotedPrice";
            public const string strMarkTotal = "strMarkTotal";
            public const string xnOpenBiddersLines = "xnOpenBiddersLines";
            public const string strQualityCode = "strQualityCode";
            public const string xnOpenBiddersLine = "xnOpenBiddersLine";
            public const string strOrder = "strOrder";
            public const string strWinOrder1Name = "strWinOrder1Name";
            public const string strWinOrder1JE = "strWinOrder1JE";
            public const string strWinOrder1PSJ = "strWinOrder1PSJ";
        }
    }
}
