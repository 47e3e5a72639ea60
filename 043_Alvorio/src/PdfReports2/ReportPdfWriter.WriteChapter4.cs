/*
 * Lays out one report chapter as a PDF section: a centred title, headings naming the test
 * procedure, then a sixteen-column table. The table gets rows once for each test item that passes
 * a shared filter, each item followed by a note row. It is attached to the section only after all
 * rows are added, and a page break follows.
 */
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using PdfWriting;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteChapter4(XmData xm, Dwgc gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            pdfCommon.lxofETHI4S(1);
            Section contextLevel1Section = pdfCommon.AddSection2(report.ReportChapter, 1, chap);

            // Each font is built from the report's font name, size, style and colour for that text
            // role.
            Font font1 = pdfCommon.hinf9qYtcN(report.ReportSmallTitle.Font,report.ReportSmallTitle.FontSize,report.ReportSmallTitle.FontStyle,report.ReportSmallTitle.FontColor);
            Font font2 = pdfCommon.hinf9qYtcN(report.ReportTableHeader.Font,report.ReportTableHeader.FontSize,report.ReportTableHeader.FontStyle,report.ReportTableHeader.FontColor);
            Font font5 = pdfCommon.hinf9qYtcN(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Paragraph paragraph13 = new Paragraph(report.ReportTitle.Title, pdfCommon.hinf9qYtcN(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor))
            {
                Alignment = 1
            };
            contextLevel1Section.Add(paragraph13);
            contextLevel1Section.Add(new Paragraph("（一）单线加荷方式：", font1));
            contextLevel1Section.Add(new Paragraph("试验规程（方法）名称：" + gc.Mc, font1));
            contextLevel1Section.Add(new Paragraph("（一）单线加荷方式：", font1));

            // Widths are relative and sum to 38, so the first column gets 3/38 of the table width
            // and each 2-wide column gets 2/38.
            float[] columnWidths = new float[] { 3f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 4f };
            PdfPTable table = pdfCommon.CreateTable(columnWidths);

            // With no detail rows the table stays empty, but it is still added to the section
            // below.
            if (gc.ListRcjhzMx.Count > 0)
            {
                var list_csxm = gc.ListCsxm.Where(PredicateCache.SharedInstance.IsDataType2WithCslb01);
                //遍历每个试验项目
                foreach (QingBiaoData Xm in list_csxm)
                {
                    FillStatementTable(Xm,gc.ListRcjhzMx,gc.ListJjcx, table, pdfCommon, font5);
                    // The note row is added inside the loop, so it repeats once after each item's
                    // rows.
                    pdfCommon.AddCenteredCell(table,"说明：1、根据工程实体施工部位用量拆分抽样批次。2、判定栏根据检测数据和判定标准依次填写：不合格/足87%/足90%/足98%。", font5, 1,20);
                }
            }

            pdfCommon.AddElementToSection(table, contextLevel1Section);
            contextLevel1Section.NewPage();//创建新的一页，避免目录和正文在同一页
        }
    }
}
