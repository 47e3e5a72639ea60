/*
 * Writes one unit project's other itemised-works section to the PDF: it opens a new page and
 * section, adds a centred title, the project name and spacer lines, then fills a 17-column table.
 * Each QingDan-type entry of gc.ListFbfx is passed to InsertFbfx2_CQ322 with gc.ListRcjhzMx and
 * gc.ListJjcx, followed by a spacer cell. Entries are written only when gc.ListRcjhzMx is
 * non-empty; otherwise the table is added empty.
 */
using System.Linq;
using System.Data;

using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        #region (2层)直投式
        /// <summary>
        /// 其他分部分项
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFbfxZhdj2_CQ322(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sub1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            // The three fonts are built once here and reused for every paragraph and cell below.
            Font fontSmallTitle = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font fontTableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontTableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //标题
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            sub1.Add(title);

            // A paragraph holding only "\n" acts as a blank line between the title and the project
            // name.
            sub1.Add(new Paragraph("\n", fontSmallTitle));

            //工程名称
            sub1.Add(new Paragraph("工程名称：" + gc.Mc, fontSmallTitle));

            sub1.Add(new Paragraph("\n", fontSmallTitle));

            //表格
            float[] widths = new float[] { 3.0f, 5.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 4.0f };
            // widths has 17 entries summing to 40, so the second column gets 5 of 40 units, one
            // eighth of the total.
            PdfPTable table = pdfCommon.CreatePDFTable(widths);

            //其他分部分项统计
            if (gc.ListRcjhzMx.Count > 0)
            {
                // Entries of any other DataType in gc.ListFbfx are skipped.
                foreach (QingBiaoData data2 in gc.ListFbfx.Where(p => p.DataType == EnumDataType.QingDan))
                {
                    InsertFbfx2_CQ322(data2, gc.ListRcjhzMx, gc.ListJjcx, table, pdfCommon, fontTableContent);
                    // Each entry gets a borderless "\n\n" cell after it, separating entries in the
                    // table.
                    pdfCommon.AddCellNoBoard(table, "\n\n", fontTableContent, 1, 20);
                }
            }

            // The table reaches the section only here, after every entry has been written into it.
            pdfCommon.AddInSection(table, sub1);
            sub1.NewPage();
        }
        #endregion
    }
}
