/*
 * Builds one PDF section for a unit project: a centered report title, the project name, then a
 * 17-column table. The table gets rows for each measure-list entry of type QingDan with Cslb equal
 * to 2, each followed by a borderless spacer cell. InsertJscs2_CQ322 writes each entry's rows and
 * also receives the project's ListRcjhzMx and ListJjcx lists. The finished table is added to the
 * section, which then starts a new page.
 */
#region

using System.Linq;
using DataBaseInterFace.Common;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

#endregion

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        #region 施工文件_建设单位_工程开工报审表_CQ322

        public static void WriteJscsZhdj2_CQ322(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1); //新建页 设置模板
            Section sec1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            var font = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize,
                report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);

            var fontTableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);

            var fontTableContent = pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            var paraContractTitle = new Paragraph(report.ReportTitle.Title,
                pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                    report.ReportTitle.FontStyle, report.ReportTitle.FontColor));

            paraContractTitle.Alignment = PdfContentByte.ALIGN_CENTER;
            sec1.Add(paraContractTitle);
            sec1.Add(new Paragraph("\n", font));


            sec1.Add(new Paragraph("工程名称：" + gc.Mc, font));
            sec1.Add(new Paragraph("\n", font));

            // Relative widths summing to 40, so the first column takes 3/40 (7.5%) of the table
            // and the last takes 4/40.
            float[] widths = {3f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 4f};
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // When ListRcjhzMx is empty, no entries are written, yet the empty table is still
            // added to the section below.
            if (gc.ListRcjhzMx.Count > 0)
            {
                foreach (var item in gc.ListCsxm.Where(p => p.DataType == EnumDataType.QingDan && p.Cslb == 2))
                {
                    InsertJscs2_CQ322(item, gc.ListRcjhzMx, gc.ListJjcx, table, pdfCommon, fontTableContent);
                    pdfCommon.AddCellNoBoard(table, "\n\n", fontTableContent, 1, 20);
                }
            }

            pdfCommon.AddInSection(table, sec1);
            sec1.NewPage();
        }

        #endregion
    }
}
