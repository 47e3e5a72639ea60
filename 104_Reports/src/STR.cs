// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
public static class STR
{
    public const string szSimsunBase = "宋体";
    public const string SerialNumber = "SerialNumber";
    public const string tzname = "tzname";
    public const string unit = "unit";
    public const string colnumber = "colnumber";
    public const string colb = "colb";
    public const string colc = "colc";
    public const string remark = "remark";
    public const string CLZG = "CLZG";
    public const string fontpx9 = "fontpx9";
    public const string iRowNo = "iRowNo";
    public const string CZBHDW = "CZBHDW";
    public const string CWFL1 = "CWFL1";
    public const string L4BSL = "L4BSL";
    public const string BJ3 = "BJ3";
    public const string BJ3HS = "BJ3HS";
    public const string L4BFZYQ = "L4BFZYQ";
    public const string fontpx161 = "fontpx161";
    public const string BTYPE = "BTYPE";
    public const string FYHZ = "FYHZ";
    public const string BJ_FB = "BJ_FB";
    public const string bdmc = "bdmc";
    public const string dwbh = "dwbh";
    public const string bdsl = "bdsl";
    public const string bj1 = "bj1";
    public const string bj2 = "bj2";
    public const string quantity = "quantity";
    public const string tzname2 = "tzname2";
    public const string tzqt = "tzqt";
    public const string BTYPEC = "BTYPEC";
    public const string BDSL = "BDSL";
}
