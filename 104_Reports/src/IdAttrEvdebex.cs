// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
public static class IdAttrEvdebex
{
    public const string UnitName = "UnitName";
    public const string MajordomoName = "MajordomoName";
    public const string Level = "Level";
    public const string NoOrAbandonIsBid = "NoOrAbandonIsBid";
    public const string JZJ = "JZJ";
    public const string BidSum = "BidSum";
    public const string PracticalOffer = "PracticalOffer";
    public const string TBWJGS = "TBWJGS";
}
