/*
 * Writes one report section into the PDF: a centred title, a labelled line with the project's Mc
 * value, and a sixteen-column table filled from that project's items. Each item in ListCsxm with
 * DataType Monomer and Cslb 2 has its rows added by InsertJscs1_CQ322, followed by a spacer cell.
 * A new page is started before and after the section.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        public static void WriteJscsZhdj1_CQ322(XmData xm, Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            iTextSharp.text.Font unitNamefont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize,
                report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);

            iTextSharp.text.Font subTitlefont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
            report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);

            iTextSharp.text.Font contentfont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                        report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //标题
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            sec.Add(title);
            // Empty paragraphs give blank lines between the title, the project-name line and the
            // table.
            sec.Add(new Paragraph("\n", unitNamefont));
            sec.Add(new Paragraph("工程名称：" + gc.Mc, unitNamefont));
            sec.Add(new Paragraph("\n", unitNamefont));
            // There are sixteen width entries, so the table has sixteen columns. The second column
            // is the widest and the last is the next widest.
            float[] tabwidth = { 3, 5, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 4 };
            PdfPTable tab = pdfCommon.CreatePDFTable(tabwidth);
            // When ListRcjhzMx is empty, no rows are written, but the empty table is still added
            // to the section.
            if (gc.ListRcjhzMx.Count > 0)
            {
                foreach (var model in gc.ListCsxm.Where(p => p.DataType == EnumDataType.Monomer && p.Cslb == 2))
                {
                    InsertJscs1_CQ322(model, gc.ListRcjhzMx, gc.ListJjcx, tab, pdfCommon, contentfont);
                    // Puts blank space between the blocks of consecutive items.
                    pdfCommon.AddCellNoBoard(tab, "\n\n", contentfont, 1, 20);
                }
            }
            pdfCommon.AddInSection(tab, sec);
            sec.NewPage();
        }
    }
}
