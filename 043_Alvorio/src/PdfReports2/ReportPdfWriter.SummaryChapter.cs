/*
 * Builds one section of a PDF report chapter. It takes fonts from the report entry's style
 * settings, adds a centered title and a line with the unit name, then fills a 17-column table. For
 * each matching item the table gets a cost block followed by a centered pass statement. The table
 * is then added to the section, and a page break is inserted.
 */
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels;
using System.Runtime.CompilerServices;
using PdfWriting;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// 工程水温质量现场检测
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummaryChapter(XmData xm,ReportData gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            pdfCommon.SetMode(1);
            Section sec1 = pdfCommon.AddSection2(report.ReportChapter, 1, chap);

            Font SmallTitleFont = pdfCommon.CreateFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font tableHeaderFont = pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                         report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph.Alignment = Element.ALIGN_CENTER;
            sec1.Add(paragraph);

            // Blank paragraphs around the unit-name line serve as vertical spacing.
            sec1.Add(new Paragraph("       ", SmallTitleFont));
            sec1.Add(new Paragraph("       单位工程"+gc.Mc, SmallTitleFont));
            sec1.Add(new Paragraph("       ", SmallTitleFont));

            // Seventeen column widths, summing to 40; the first, second and last columns are wider
            // than the rest.
            float[] tbwidth = new float[]{
                3f,5f,2f,2f,2f
                ,2f,2f,2f,2f,2f
                ,2f,2f,2f,2f,2f
                ,2f,4f
            };
            PdfPTable CLJGtb = pdfCommon.CreateTable(tbwidth);

            // With no entries in ListRcjhzMx no rows are written, but the empty table is still
            // added to the section below.
            if (gc.ListRcjhzMx.Count>0)
            {
                // Only items passing the shared predicate are written, each as its own block in
                // the same table.
                foreach (var csxm in gc.ListCsxm.Where(PredicateCache.SharedInstance.IsDataType2WithCslb03))
                {
                    WriteCostTable(csxm, gc.ListRcjhzMx, gc.ListJjcx, CLJGtb, pdfCommon, tableContentFont);
                    pdfCommon.AddCenteredCell(CLJGtb, "本月工程施工现场的工程水温质量检测结果为合格", tableContentFont, 1, 20);
                }
            }
            pdfCommon.AddElementToSection(CLJGtb, sec1);

            // Starts a new page so any following content does not continue under this table.
            sec1.NewPage();

        }
    }
}
