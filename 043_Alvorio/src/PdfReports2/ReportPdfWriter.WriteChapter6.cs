/*
 * Builds one chapter of a PDF report. It adds a section under the given chapter and writes a
 * centered title and a few heading paragraphs, one ending in gc.Mc. It then fills a 20-column
 * table from three filtered item lists and appends the table to the section. Rows for each
 * qualifying item come from WriteReportRows, which also receives gc.ListRcjhzMx, and a centered
 * cell follows each item's rows.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using PdfWriting;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteChapter6(XmData xm, ReportData gc, iTextSharp.text.Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            pdfCommon.lxofETHI4S(1);
            // The section is created inside chap, so everything added below belongs to this
            // chapter.
            Section resultSection = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            // These fonts are built once from the report's style settings and reused for every
            // paragraph and cell below.
            Font normalFont = pdfCommon.hinf9qYtcN(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font TableHeaderFont = pdfCommon.hinf9qYtcN(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font TableContentFont = pdfCommon.hinf9qYtcN(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            #region 段落标题
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.hinf9qYtcN(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            resultSection.Add(p);
            resultSection.Add(new Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(15864), normalFont));
            resultSection.Add(new Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(20544)+gc.Mc, normalFont));
            resultSection.Add(new Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(15864), normalFont));
            #endregion

            // Widths are relative, so the sixth and seventh columns get half the width of each of
            // the other eighteen.
            float[] widths = new float[] { 2f, 2f, 2f, 2f, 2f, 1f, 1f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreateTable(widths);
            // When ListRcjhzMx is empty no rows are written, but the empty table is still added to
            // the section further down.
            if (gc.ListRcjhzMx.Count > 0)
            {
                foreach (var item in gc.ListFbfx.Where(new Func<QingBiaoData, bool>(PredicateCache.SharedInstance.IsDataType2Case01)))
                {
                    // Items with no children are skipped, so they add neither rows nor the
                    // trailing cell.
                    if (item.Children.Count > 0)
                    {
                        WriteReportRows(item, gc.ListRcjhzMx, table, pdfCommon, TableContentFont);
                        pdfCommon.AddCenteredCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21412), TableContentFont, 1, 20);
                    }
                }
                foreach (var item in gc.ListCsxm.Where(new Func<QingBiaoData, bool>(PredicateCache.SharedInstance.IsDataType2Case02)))
                {
                    // Items whose Dj is zero are left out, both here and in the next loop.
                    if (item.Dj != 0)
                    {
                        WriteReportRows(item, gc.ListRcjhzMx, table, pdfCommon, TableContentFont);
                        pdfCommon.AddCenteredCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21412), TableContentFont, 1, 20);
                    }
                }
                foreach (var item in gc.ListCsxm.Where(new Func<QingBiaoData, bool>(PredicateCache.SharedInstance.IsDataType3WithSublb2)))
                {
                    if (item.Dj != 0)
                    {
                        WriteReportRows(item, gc.ListRcjhzMx, table, pdfCommon, TableContentFont);
                        pdfCommon.AddCenteredCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21412), TableContentFont, 1, 20);
                    }
                }
            }

            pdfCommon.AddElementToSection(table, resultSection);
            // Starting a new page keeps whatever follows this chapter off the table's last page.
            resultSection.NewPage();
        }
    }
}
