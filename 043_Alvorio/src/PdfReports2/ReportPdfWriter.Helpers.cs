using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    /// <summary>
    /// The header-row cell helper the report writers call as AddHeaderCell, iTextAddCell and WGF2jNUC4g (table, text,
    /// font, rowspan, colspan); the piece that declared it is not in the repo. It is 079's WriteReport.AddCellNoBoard_left
    /// (a left-aligned cell without border), built in the same assembly: these names hand on to it.
    /// </summary>
    partial class ReportPdfWriter
    {
        private static PdfPCell AddHeaderCell(PdfPTable table, string strContent, Font font, int rowSpan, int colSpan)
        {
            return global::Alvorio.CreatePdf.WriteReport.AddCellNoBoard_left(table, strContent, font, rowSpan, colSpan);
        }

        private static PdfPCell iTextAddCell(PdfPTable table, string strContent, Font font, int rowSpan, int colSpan)
        {
            return AddHeaderCell(table, strContent, font, rowSpan, colSpan);
        }

        private static PdfPCell WGF2jNUC4g(PdfPTable table, string strContent, Font font, int rowSpan, int colSpan)
        {
            return AddHeaderCell(table, strContent, font, rowSpan, colSpan);
        }
    }
}
