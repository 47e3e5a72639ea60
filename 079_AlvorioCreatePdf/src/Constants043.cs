// Constant holders that 043's report writers (PdfReports2) name and that are not in the repo. Nothing gives their
// values: each is chosen as its member's own name (distinct from its siblings, and the form in which the model's
// getters read their DicData keys); XmlbType's are the Xmlb codes the writers compare QingBiaoData.Xmlb with.

/// <summary>Texts, the font name and DicData keys of the other-items detail table (ReportPdfWriter.WriteReportChapter3.cs).</summary>
internal static class csj
{
    public const string InfoTitle = "InfoTitle";
    public const string InfoTitle2 = "InfoTitle2";
    public const string 两个空格 = "  ";   // the member's name says it: two spaces
    public const string Song = "Song";
    public const string Left = "Left";
    public const string MoneyQtxm = "MoneyQtxm";
    public const string sItemIndex = "sItemIndex";
    public const string sName = "sName";
    public const string sTypeSpec = "sTypeSpec";
    public const string Remark = "Remark";
}

/// <summary>Lbid values of bill records (ReportPdfWriter.WriteChapter.PrintReport.cs).</summary>
internal static class CD
{
    public const string LBID_QD_LJ = "LBID_QD_LJ";
    public const string LBID_QD_LJ_PDF = "LBID_QD_LJ_PDF";
    public const string LBID_ZJJSX = "LBID_ZJJSX";
}

/// <summary>The DicData key under which a record names its source table (ReportPdfWriter.WriteStatementPage.cs).</summary>
internal static class KeyWord_CommonTable
{
    public const string SourceTableName = "SourceTableName";
}

/// <summary>Xmlb codes of measure-item rows (ReportPdfWriter.BuildReportChapter.cs).</summary>
internal static class XmlbType
{
    public const string Hj = "Hj";
    public const string Fdbfx = "Fdbfx";
    public const string Nsey = "Nsey";
    public const string Sj = "Sj";
    public const string Rgcb = "Rgcb";
    public const string Rgcbxj = "Rgcbxj";
    public const string Csjlxj = "Csjlxj";
    public const string Cssgfzxj = "Cssgfzxj";
    public const string Fbfx = "Fbfx";
}

