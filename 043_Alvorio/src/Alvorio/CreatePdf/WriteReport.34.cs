/*
 * Builds one report section in a PDF: it opens a new page, adds a centered title and a line with
 * the project name, then fills a 17-column table with one block per matching item from the
 * project's list. Fonts come from the report's style settings. Each block is written by
 * InsertJscs2_CQ322 and followed by a blank spacer cell. The table is then added to the section
 * and the section moves to a new page.
 */
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using System.Data;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        /// <summary>
        /// 进度测试报表 重庆 322文
        /// </summary>
        public static void WriteJscsZhdj2_CQ322(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Font font1 = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font fontT = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontC = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //标题
            Paragraph paraTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paraTitle.Alignment = Element.ALIGN_CENTER;
            sec.Add(paraTitle);

            sec.Add(new Paragraph("\n", font1));
            sec.Add(new Paragraph("工程名称：" + gc.Mc, font1));
            sec.Add(new Paragraph("\n", font1));

            // Widths are relative: they sum to 40, so the second column takes 5/40 of the table
            // width and each 2-unit column takes 1/20.
            float[] gcszw = new float[17] { 3, 5, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 4 };
            PdfPTable dwgcPdPt = pdfCommon.CreatePDFTable(gcszw);

            // When this list is empty, no rows are written, but the empty table is still added
            // below.
            if (gc.ListRcjhzMx.Count > 0)
            {
                // Only table-type items whose Cslb equals 2 are written.
                var csList = gc.ListCsxm.Where(p => p.DataType == EnumDataType.表格 && p.Cslb == 2);
                foreach (var itemCs in csList)
                {
                    //填写数据
                    InsertJscs2_CQ322(itemCs, gc.ListRcjhzMx, gc.ListJjcx, dwgcPdPt, pdfCommon, fontC);
                    pdfCommon.AddCellNoBoard(dwgcPdPt, "\n\n", fontC, Element.ALIGN_CENTER, 20);
                }
            }
            
            pdfCommon.AddInSection(dwgcPdPt, sec);

            // Content added after this section starts on a new page.
            sec.NewPage();
        }
    }
}
