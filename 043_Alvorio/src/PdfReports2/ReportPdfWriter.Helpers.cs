using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    /// <summary>
    /// The header-row cell helper the report writers call as AddHeaderCell, iTextAddCell and WGF2jNUC4g (table, text,
    /// font, rowspan, colspan); the piece that declared it is not in the repo. It is 079's WriteReport.AddCellNoBoard_left:
    /// a left-aligned cell without border.
    /// </summary>
    partial class ReportPdfWriter
    {
        private static PdfPCell AddHeaderCell(PdfPTable table, string strContent, Font font, int rowSpan, int colSpan)
        {
            PdfPCell pdfCell = new PdfPCell(new Paragraph(strContent, font));
            pdfCell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdfCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            pdfCell.Rowspan = rowSpan;
            pdfCell.Colspan = colSpan;
            pdfCell.PaddingTop = 5;
            pdfCell.PaddingBottom = 5;
            pdfCell.Border = 0;
            table.AddCell(pdfCell);
            return pdfCell;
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
