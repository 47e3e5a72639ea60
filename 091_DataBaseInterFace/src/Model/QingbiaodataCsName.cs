namespace DataBaseInterFace.Model
{
    /// <summary>
    /// DicData keys of a record and of the project information under which 071's region importer Import_shandongsjk20
    /// reads and writes them. Their values are not in the repo: each is chosen as its member's name, the form of the keys
    /// DicDataKey holds (RGF = "Rgf", HJ = "Hj" ...).
    /// </summary>
    public static class QingbiaodataCsName
    {
        public const string Cl = "Cl";
        public const string Clf = "Clf";
        public const string CsDj = "CsDj";
        public const string CsJe = "CsJe";
        public const string CsJsCsf = "CsJsCsf";
        public const string DjFx = "DjFx";
        public const string FxlHj = "FxlHj";
        public const string Hj = "Hj";
        public const string HsClf = "HsClf";
        public const string HsGlf = "HsGlf";
        public const string HsJxf = "HsJxf";
        public const string HsQtf = "HsQtf";
        public const string HsRgf = "HsRgf";
        public const string HsZhf = "HsZhf";
        public const string IsHidden = "IsHidden";
        public const string IsZcCl = "IsZcCl";
        public const string Qtxmhj = "Qtxmhj";
        public const string RcjId = "RcjId";
        public const string RgfHj = "RgfHj";
        public const string Sl = "Sl";
        public const string TbDj = "TbDj";
        public const string Zcf = "Zcf";
    }

    public static class XmInfoCsName
    {
        public const string PriceType = "PriceType";
    }
}
