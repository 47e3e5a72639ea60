namespace ReportModels
{
    /// <summary>
    /// The price block of a report entry that the unit-price list writer (PdfReports2/ReportPdfWriter.BuildReportChapter.OfUnit.cs) heads its
    /// second column with. The layout readers in the repo read no such element, so the block is empty unless set.
    /// </summary>
    internal class ReportPrice
    {
        public string PriceTitle { get; set; }
    }

    internal partial class ReportEntry
    {
        public ReportPrice ReportPrice { get; set; } = new ReportPrice();
    }
}
