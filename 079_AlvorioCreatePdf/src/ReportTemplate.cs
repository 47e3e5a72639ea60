namespace DataBaseMatching
{
    /// <summary>
    /// The report entry as 043's DataBaseMatching.PdfReportBuilder names it (not in the repo): it reads the members of
    /// ReportModels.ReportEntry only (ReportTitle, ReportChapter, ReportTableHeader, ReportTableContent, ReportTableSum).
    /// </summary>
    internal class ReportTemplate : ReportModels.ReportEntry
    {
    }
}
