/*
 * Builds one report chapter as a PDF section holding a centred title, the unit project's name and
 * a 17-column table. Fonts come from the report's style settings. Rows are written by
 * InsertFbfx2_CQ322, called once for each matching item in gc.ListFbfx with the unit project's
 * ListRcjhzMx and ListJjcx. The finished table is then placed in the section, which ends with a
 * page break.
 */
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// 涪陵.工程进度动态对比表2
        /// </summary>
        public static void WriteFbfxZhdj2_CQ322(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section_base_info = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Font fontSubTitle = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font fontTableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Paragraph para;
            //标题
            para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Element.ALIGN_CENTER;
            section_base_info.Add(para);
            // Newline paragraphs in the subtitle font act as vertical spacers around the project
            // name line.
            section_base_info.Add(new Paragraph("\n", fontSubTitle));
            section_base_info.Add(new Paragraph("工程名称：" + gc.Mc, fontSubTitle));
            section_base_info.Add(new Paragraph("\n", fontSubTitle));
            //table
            float[] widths = { 3f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f,4f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // Rows are written only when gc.ListRcjhzMx has entries; when it is empty, the table
            // is still added to the section without rows.
            if (gc.ListRcjhzMx.Count > 0)
            {
                // Only items of type 表23_分部工程进度 are kept, in their order in ListFbfx.
                List<QingBiaoData> list = gc.ListFbfx.Where(p => p.DataType == EnumDataType.表23_分部工程进度).ToList();
                foreach (QingBiaoData data in list)
                {
                    InsertFbfx2_CQ322(data,gc.ListRcjhzMx,gc.ListJjcx, table, pdfCommon, fontContent);
                    //插入空白行
                    pdfCommon.AddCellNoBoard(table, "\n\n", fontContent, 1,20);
                }
            }
            pdfCommon.AddInSection(table, section_base_info);
            // Ending the section with a new page keeps any following content off this table's
            // page.
            section_base_info.NewPage();
        }
    }
}
