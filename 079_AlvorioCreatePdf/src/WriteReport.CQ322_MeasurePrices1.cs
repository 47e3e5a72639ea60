/*
 * Renders one report section to PDF: a new page, a centered stage title, the project name, then a
 * 16-column table. Each QingDan measure item with Cslb 2 goes to InsertJscs1_CQ322 with the
 * project's ListRcjhzMx and ListJjcx lists, followed by a borderless spacer cell. The table enters
 * the section after all items are written.
 */
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        public static void WriteJscsZhdj1_CQ322(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //重新设定页面样式
            pdfCommon.NewPage(1);
            Section paraM = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Font fCommon = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize,
                report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var fxm = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //阶段标题
            Paragraph preface = new Paragraph(report.ReportTitle.Title,
                pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                    report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            preface.Alignment = Element.ALIGN_CENTER;
            paraM.Add(preface);
            paraM.Add(new Paragraph("\n", fCommon));

            paraM.Add(new Paragraph("工程名称：" + gc.Mc, fCommon));
            paraM.Add(new Paragraph("\n", fCommon));

            // These are relative widths, so the second column is widest and the last is twice a
            // typical column.
            var widths = new[] { 3f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 4f };


            PdfPTable pdftable = pdfCommon.CreatePDFTable(widths);

            // With an empty ListRcjhzMx no rows are written, but the empty table is still added to
            // the section.
            if (gc.ListRcjhzMx.Count > 0)
            {
                foreach (var jsbg in gc.ListCsxm.Where(p => p.DataType == EnumDataType.QingDan && p.Cslb == 2))
                {
                    InsertJscs1_CQ322(jsbg, gc.ListRcjhzMx, gc.ListJjcx, pdftable, pdfCommon, fxm);
                    pdfCommon.AddCellNoBoard(pdftable, "\n\n", fxm, 1, 20);
                }

            }

            pdfCommon.AddInSection(pdftable, paraM);

            // Ends with a page break so the next content starts on a fresh page.
            paraM.NewPage();
        }
    }
}
