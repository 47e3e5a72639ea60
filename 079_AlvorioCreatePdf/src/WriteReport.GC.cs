/*
 * Renders one unit project as its own PDF section. It opens a new page and a section under the
 * given chapter, then writes the report title and the project name. It then builds a 16-column
 * table in which each bill item of the project is written by InsertFbfx1_CQ322 and followed by a
 * spacer cell. Finally it places the table in the section.
 */
using Alvorio.CreatePdf.Base;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using System.Linq;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        /// <param name="xm">数据实体</param>
        /// <param name="chap">Chapter容器</param>
        public static void WriteFbfxZhdj1_CQ322(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Font dwFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font hFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font cFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            Paragraph para1_title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para1_title.Alignment = Element.ALIGN_CENTER;
            section.Add(para1_title);
            // Blank paragraphs in the small-title font put vertical space around the project name
            // line.
            section.Add(new Paragraph("\n", dwFont));
            section.Add(new Paragraph("工程名称：" + gc.Mc, dwFont));
            section.Add(new Paragraph("\n", dwFont));

            // These are relative widths that add up to 38, so the first column gets 3/38 of the
            // table width, the second 5/38 and the last 4/38.
            float[] ca = { 3f, 5f, 2f, 2f, 2f, 2f ,2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f,2f ,4f };
            PdfPTable table = pdfCommon.CreatePDFTable(ca);

            // If the project has no entries in ListRcjhzMx, no rows are written and the table is
            // added to the section empty.
            if (gc.ListRcjhzMx.Count > 0)
            {

                // DataType is compared as an int, so only items whose value equals QingDan are
                // rendered.
                foreach (var cgBase1 in gc.ListFbfx.Where(p => (int)p.DataType == (int)EnumDataType.QingDan))
                {
                    InsertFbfx1_CQ322(cgBase1, gc.ListRcjhzMx, gc.ListJjcx, table, pdfCommon, cFont);
                    pdfCommon.AddCellNoBoard(table, "\n\n", cFont, 1, 20);
                }
            }

            pdfCommon.AddInSection(table, section);
            // The next content starts on a fresh page rather than continuing after this table.
            section.NewPage();
        }
    }
}
