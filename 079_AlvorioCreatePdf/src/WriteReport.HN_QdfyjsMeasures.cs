/*
 * Writes the measure-list cost section of a report. It starts a new page, opens a section under
 * the given chapter, and adds a centered title. It then builds a six-column table and fills it
 * through InsertQdfyjsCs_HN, one row per measure item that is a list entry with Cslb equal to 2,
 * using the table-content font. The table is attached to the section before the section's page
 * break.
 */
using System.Linq;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 报告书的写入
    /// </summary>
    internal partial class WriteReport
    {
        #region 清单定额缺项及计算
        /// <summary>
        /// 海南措施清单费用计算
        /// </summary>
        public static void WriteQdfyjsCs_HN(XmData xm, Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            var chap1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);          
            pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            var para = new iTextSharp.text.Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
            chap1.Add(para);

            // Six width values for six columns in the ratio 1:3:4:2:2:2, so the third column takes
            // 4 of 14 parts, about 29 percent.
            float[] wid = { 1f, 3f, 4f, 2f, 2f, 2f };
            var table = pdfCommon.CreatePDFTable(wid);
            // Rows are inserted only when ListRcjhzMx has entries. Otherwise the table is still
            // added to the section, with no data rows.
            if (gc.ListRcjhzMx.Count > 0)
            {
                foreach (var rcjhzmx in gc.ListCsxm.Where(p => p.DataType == EnumDataType.QingDan && p.Cslb == 2))
                {
                    InsertQdfyjsCs_HN(rcjhzmx, gc, table, pdfCommon, contentFont);
                }
            }
            pdfCommon.AddInSection(table, chap1);
            // Ends the section's page, so whatever is written next starts on a fresh page.
            chap1.NewPage();
        }
        #endregion
    }
}
