/*
 * Writes one bill-item cost calculation chapter into the PDF, starting on a new page with a
 * centered title. It builds a six-column table and fills it by passing each bill-item entry of the
 * project to InsertQdfyjs_HN with the table-content font, then adds the table to the section.
 */
using System.Linq;
using DataBaseInterFace.Function.Report;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        /// <summary>
        /// 合成清单费用计算书(海宁)
        /// </summary>
        public static void WriteQdfyjs_HN(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            // Of the three SetFont calls, only this table-content font is kept and used for the
            // rows.
            Font font = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Paragraph pa = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pa.Alignment = Element.ALIGN_CENTER;
            sec1.Add(pa);
            float[] widths = { 1f, 3f, 4f, 2f, 2f, 2f };
            //表格
            PdfPTable tableQd = pdfCommon.CreatePDFTable(widths);

            // Rows are written only when ListRcjhzMx has entries; otherwise the table is added
            // with no rows.
            if (gc.ListRcjhzMx.Count > 0)
            {
                // Only ListFbfx entries of type QingDan get rows; all other types are skipped.
                foreach (QingBiaoData qd in gc.ListFbfx.Where(p => p.DataType == EnumDataType.QingDan))
                {
                    InsertQdfyjs_HN(qd, gc, tableQd, pdfCommon, font);
                }
            }
            pdfCommon.AddInSection(tableQd, sec1);
            // Ends the section with a page break.
            sec1.NewPage();
        }
    }
}
