// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace Reports
{
    public static class Constant
    {
        public const string SimsunBase = "宋体";
        public const string ID = "ID";
        public const string ResultName = "ResultName";
        public const string OldPrice = "OldPrice";
        public const string Rate = "Rate";
        public const string NowPrice = "NowPrice";
        public const string ProjMeasureSub = "ProjMeasureSub";
        public const string ProjName = "ProjName";
        public const string DwgcBH = "DwgcBH";
        public const string Dw = "Dw";
        public const string ProjMeasureResult = "ProjMeasureResult";
        public const string Name = "Name";
        public const string ChangdedPrice = "ChangdedPrice";
        public const string SubResultPrice = "SubResultPrice";
        public const string Hj = "Hj";
        public const string ProjMeasureItem = "ProjMeasureItem";
        public const string JL = "JL";
        public const string ProjMeasureHeaderRVA1 = "ProjMeasureHeaderRVA1";
        public const string FhQk = "FhQk";
        public const string ProjMeasureHeaderRVA2 = "ProjMeasureHeaderRVA2";
        public const string JlyBz = "JlyBz";
        public const string BZSZSY = "BZSZSY";
        public const string ProjMeasureResultSub = "ProjMeasureResultSub";
        public const string PzUnit = "PzUnit";
        public const string Op = "Op";
        public const string SubTotalPrice = "SubTotalPrice";
        public const string SubSumPrice = "SubSumPrice";
        public const string ProjMeasureResultItem = "ProjMeasureResultItem";
    }
}
