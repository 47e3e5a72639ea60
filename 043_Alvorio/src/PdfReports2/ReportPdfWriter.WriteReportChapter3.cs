/*
 * Builds one report chapter as a PDF section: a centred title, an info line built from the report
 * data, and a seven-column table of line items with an optional subtotal row. Fonts for the title,
 * header, content and sum rows all come from the styles in the entry. Each row adds its amount to
 * a running total, which the subtotal row then prints. The table is placed in the section only
 * after all rows are added, and a page break ends the chapter.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.CreatePdf;
using PdfWriting;
using ReportModels;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        public static void WriteReportChapter3(ReportData data, Chapter parentChapter, ReportEntry entry, PdfReportWriter writer)
        {
            // The section must be opened before the title, info line and table are added to it.
            writer.BeginChapter(1);
            Section chapter = writer.AddSection2(entry.ReportChapter, 1, parentChapter);
            Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            // In iTextSharp, alignment 1 centres the title.
            title.Alignment = 1;
            chapter.Add(title);

            Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);

            Font fontContent = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            // The info line is a fixed 9-point black phrase, with Mc and Bh joined to it as one
            // chunk.
            Phrase infoParagraph = new Phrase(csj.InfoTitle, writer.CreateFont(csj.Song, 9f, 0, Color.BLACK));
            Chunk infoChunk = new Chunk(data.Mc + csj.两个空格 + data.Bh + csj.InfoTitle2, writer.CreateFont(csj.Song, 9f, 0, Color.BLACK));
            infoParagraph.Add(infoChunk);
            chapter.Add(infoParagraph);

            // The seven relative widths match the seven header cells and the seven cells added per
            // item row.
            float[] widths = new float[] { 1f, 3f, 3f, 2f, 2f, 2f, 2f };
            PdfPTable table = writer.CreateTable(widths);
            // Making the first row a header row lets iTextSharp repeat it on each page the table
            // spans.
            table.HeaderRows = 1;//表头

            writer.AddTableCell(table, "序号", 1, 1, 1, 5, headerFont, null);
            writer.AddTableCell(table, "项目名称", 1, 1, 1, 5, headerFont, null);
            writer.AddTableCell(table, "型号/规格", 1, 1, 1, 5, headerFont, null);
            writer.AddTableCell(table, "金额", 1, 1, 1, 5, headerFont, null);
            writer.AddTableCell(table, "数量", 1, 1, 1, 5, headerFont, null);
            writer.AddTableCell(table, "单价", 1, 1, 1, 5, headerFont, null);
            writer.AddTableCell(table, "备注", 1, 1, 1, 5, headerFont, null);

            decimal totalMoney = 0;
            // Items whose CalculateType is "0" get no row and add nothing to the total.
            foreach (var qingbiao in data.ListQtxmEx.Where(h => h.CalculateType != "0"))
            {
                // An empty amount counts as 0. A non-numeric value makes Convert.ToDecimal throw,
                // and the chapter stops.
                decimal thisMoney = Convert.ToDecimal(qingbiao.DicData[csj.MoneyQtxm] == "" ? "0" : qingbiao.DicData[csj.MoneyQtxm]);

                totalMoney += thisMoney;
                writer.AddTableCell(table, qingbiao.DicData[csj.sItemIndex], 1, 1, 1, 5, fontContent, null);
                writer.AddAlignedTableCell(table, qingbiao.DicData[csj.sName], 1, 1, 0, 5, fontContent, csj.Left, null);
                writer.AddAlignedTableCell(table, qingbiao.DicData[csj.sTypeSpec], 1, 1, 0, 5, fontContent, csj.Left, null);
                writer.AddTableCell(table, thisMoney.ToString(), 1, 1, 2, 5, fontContent, null);
                // The quantity and unit-price columns are left blank for every item.
                writer.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                writer.AddAlignedTableCell(table, qingbiao.DicData[csj.Remark], 1, 1, 0, 5, fontContent, csj.Left, null);
            }
            // The subtotal row appears only when the entry's sum style says to print it. The total
            // is still summed either way.
            if (entry.ReportTableSum.IsPrint)
            {
                var Font = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                writer.AddTableCell(table, "小计", 1, 3, 1, 5, Font, null);
                // The amount cell comes right after the label, followed by three blank cells, so
                // the subtotal lines up under the amount column.
                writer.AddTableCell(table, WriteCommon.MathRound(totalMoney, 2).ToString(), 1, 1, 2, 5, Font, null);
                for (int i = 0; i < 3; i++)
                {
                    writer.AddTableCell(table, "", 1, 1, 1, 5, Font, null);
                }
            }
            writer.AddElementToSection(table, chapter);
            chapter.NewPage();
        }
    }
}
