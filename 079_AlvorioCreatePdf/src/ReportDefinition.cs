namespace UhD7nMWKUL1bYE1eVg
{
    /// <summary>
    /// The report entry as 043's renamed writers (PdfReports.ReportPdfWriter) name it (not in the repo): they read the
    /// members of ReportModels.ReportEntry only (ReportTitle, ReportChapter, ReportSmallTitle, ReportTableHeader,
    /// ReportTableContent, ReportTableSum).
    /// </summary>
    internal class ReportDefinition : ReportModels.ReportEntry
    {
    }
}
