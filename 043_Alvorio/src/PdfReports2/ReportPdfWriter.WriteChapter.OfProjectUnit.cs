/*
 * Builds one PDF report chapter under the given chapter. It adds a section, creates fonts from the
 * report entry's style settings, and writes a centered title plus a line carrying gc.Mc. It then
 * builds a 17-column table whose rows come from FillReportTable2, runs it once for each ListFbfx
 * item with a non-blank ZxrChildIds, and adds the table to the section before starting a new page.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using System.Linq;
using PdfWriting;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        public static void WriteChapter(XmData xm, ReportData gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            pdfCommon.SetLevel(1);
            Section section = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            Font titlefont = pdfCommon.CreateFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font headfont = pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentfont = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Paragraph titlepara = new Paragraph(report.ReportTitle.Title, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            titlepara.Alignment = Element.ALIGN_CENTER;
            section.Add(titlepara);

            // A full-width space paragraph serves as a blank spacer line, since an empty string
            // would not take up a line.
            section.Add(new Paragraph("　", titlefont));
            section.Add(new Paragraph("施工单位：" + gc.Mc, titlefont));
            section.Add(new Paragraph("　", titlefont));

            // Relative widths for 17 columns, so the first column is 3/37 of the table width.
            float[] widths = new float[] { 3f, 5, 2, 2, 2, 2, 2, 2,2,2, 2, 2, 2, 2,2,2, 4 };
            PdfPTable table = pdfCommon.CreateTable(widths);
            // When ListRcjhzMx is empty, no rows are written, but the empty table is still added
            // below.
            if (gc.ListRcjhzMx.Count > 0)
            {
                foreach(var info in gc.ListFbfx.Where(x=>!string.IsNullOrWhiteSpace(x.ZxrChildIds)))
                {
                    FillReportTable2(info, gc.ListRcjhzMx, gc.ListJjcx, table, pdfCommon, contentfont);
                    pdfCommon.AddCenteredCell(table, "分部分项用工基础表", contentfont, 1, 20);
                }
            }
            pdfCommon.AddElementToSection(table, section);
            // Starts a new page so following content does not continue on this chapter's last
            // page.
            section.NewPage();
        }
    }
}
