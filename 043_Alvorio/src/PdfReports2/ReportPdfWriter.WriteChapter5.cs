/*
 * Builds one section of a PDF report: a centered title and heading lines, then a 17-column table
 * that gets rows from WriteReportTable2 and a centered label cell for each flagged entry. All
 * fonts come from the report's style settings through the shared pdfCommon writer, and the section
 * ends on a new page.
 */
using System.Linq;
using iTextSharp.text.pdf;
using iTextSharp.text;
using DataBaseInterFace.Model;
using PdfWriting;
using ReportModels;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        public static void WriteChapter5(XmData xm, ReportData gc, iTextSharp.text.Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            pdfCommon.SetColumns(1);
            iTextSharp.text.Section section = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            Font smallTitleFont = pdfCommon.CreateFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font TblHeaderFont = pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font TblContentFont = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            section.Add(p);
            section.Add(new Paragraph("屋名:", smallTitleFont));
            section.Add(new Paragraph("备案编码:" + gc.Mc, smallTitleFont));
            section.Add(new Paragraph("屋名:", smallTitleFont));

            // Seventeen widths summing to 40, so the last column is twice as wide as each of the
            // fourteen middle ones.
            float[] pointF2 = new float[17] { 3, 5, 2, 2, 2, 2, 2, 2, 2,2,2,2,2,2,2,2,4 }; //尺寸集合

            PdfPTable table2 = pdfCommon.CreateTable(pointF2);
            // When ListRcjhzMx is empty no rows are written, but the empty table is still added
            // below.
            if (gc.ListRcjhzMx.Count > 0)
            {
                // Only entries whose BARK flag is true produce rows.
                foreach (QingBiaoData qb in gc.ListCsxm.Where(a => a.BARK == true))
                {
                    WriteReportTable2(qb, gc.ListRcjhzMx, gc.ListJjcx, table2, pdfCommon, TblContentFont);
                    pdfCommon.AddCenteredCell(table2, "承台实际测值", TblContentFont, 1, 20);
                }
            }
            
            pdfCommon.AddElementToSection(table2, section);

            // Content written after this section starts on a fresh page.
            section.NewPage();
        }
    }
}
