/*
 * Builds one chapter section of a PDF report as a five-column table of cost items grouped by
 * section, choosing between two layouts by a value in reportData.DicData. Each branch adds a
 * centred title and a caption line holding reportData.Mc, then a header row. For each child of
 * each ListJjcx entry it writes a heading row, then numbered rows for the ListQtxm items whose
 * Fydm matches. Each branch keeps its own running total for an optional sum row, attaches the
 * table to the section and adds a page break. If the value matches neither branch, nothing is
 * written to the chapter.
 */
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.CreatePdf;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        ///  费用分解表
        /// </summary>
        public static void WriteReportChapter3(XmData xmData, ReportData reportData, Chapter chapter, ReportEntry reportEntry, PdfWriting.PdfReportWriter writer)
        {
            iTextSharp.text.Section section;
            iTextSharp.text.Paragraph title;
            iTextSharp.text.Font headerFont;
            iTextSharp.text.Font contentFont;
            iTextSharp.text.Phrase phrase;
            iTextSharp.text.Chunk chunk;
            float[] widths;
            iTextSharp.text.pdf.PdfPTable table;
            decimal total;
            // The value under the DicData key from DecryptPayloadText(22338) picks the layout: one
            // value selects this branch, another selects the else-if branch. The two branches
            // differ in title source, fourth header, fifth column, alignment of Dw and how the
            // total is summed.
            if (reportData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)] == Resources.NativeCryptoHelper.DecryptPayloadText(14194))
            {
                writer.SetLayout(1);
                // The section is added under the given chapter at level 1. Its heading text comes
                // from reportEntry.ReportChapter.
                section = writer.AddSection2(reportEntry.ReportChapter, 1, chapter);
                title = new iTextSharp.text.Paragraph(reportEntry.ReportTitle.Title, writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
                title.Alignment = PdfContentByte.ALIGN_CENTER;
                section.Add(title);
                // Header and body fonts come from the report entry's style settings, so the
                // table's look is set by configuration.
                headerFont = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
                contentFont = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
                // The caption is a fixed label followed by reportData.Mc as a separate chunk. Both
                // parts use 9-point normal black text in the same named font.
                phrase = new iTextSharp.text.Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Alvorio.CreatePdf.Color.BLACK));
                chunk = new iTextSharp.text.Chunk(reportData.Mc, writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Alvorio.CreatePdf.Color.BLACK));
                phrase.Add(chunk);
                section.Add(phrase);
                // Five relative column widths, with the name column four times as wide as the
                // number column. Every row below is written as exactly five cell calls, because
                // iTextSharp fills a PdfPTable left to right and wraps after the last column; a
                // row with a missing or extra cell would shift every later cell.
                widths = new float[] { 1f, 4f, 2f, 2f, 2f };
                table = writer.CreateTable(widths);
                // Marks the first row as the header, which iTextSharp repeats at the top of each
                // page the table spans.
                table.HeaderRows = 1;
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36164), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, headerFont);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20612), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, headerFont);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20624), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, headerFont);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(41002), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, headerFont);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36362), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, headerFont);
                // One total runs across every section and child. It is not reset per child.
                total = 0;
                // Only the Children of each ListJjcx entry produce rows; the outer entries
                // themselves print nothing.
                foreach (var item1 in reportData.ListJjcx)
                {
                    foreach (var item in item1.Children)
                    {
                        // Heading row for one child: a blank number cell, the name taken from the
                        // child's DicData, and three blank cells.
                        writer.AddTableCell(table, "", PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, contentFont);
                        writer.AddTableCell(table, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39570)], PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_LEFT, 5, contentFont);
                        writer.AddTableCell(table, "", PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, contentFont);
                        writer.AddTableCell(table, "", PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, contentFont);
                        writer.AddTableCell(table, "", PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, contentFont);
                        // Numbering restarts at 1 under each heading, so row numbers are local to
                        // a section.
                        int index = 1;
                        // Items are matched to the heading only by Fydm and print in ListQtxm
                        // order. If two children share a Fydm, the same items print under both
                        // headings.
                        foreach (var entry in (from a in reportData.ListQtxm where a.Fydm == item.Fydm select a))
                        {
                            writer.AddTableCell(table, (index++).ToString(), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, contentFont);
                            writer.AddTextCell(table, entry.Mc, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_LEFT, 5, contentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            writer.AddTextCell(table, entry.Dw, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, contentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            // The amount is passed to ConvertToJe as the plain decimal string and
                            // right-aligned.
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(entry.HsHj.ToString()), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_RIGHT, 5, contentFont);
                            writer.AddTextCell(table, entry.Bz, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_LEFT, 5, contentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                        }
                        // The level of the first item listed under this section. It stays -1 when
                        // the section has none, and the sum below then adds nothing.
                        var level = -1;
                        // The same query is run twice here, first to test for a match and then to
                        // read the first match's Level.
                        if (reportData.ListQtxm.Where(x => x.Fydm == item.Fydm).FirstOrDefault() != null)
                        {
                            level = reportData.ListQtxm.Where(x => x.Fydm == item.Fydm).FirstOrDefault().Level;
                        }
                        // This looks only at this section's items. It adds each of them that is one
                        // level below the level found above and whose Xmlb matches the fixed
                        // value, so every printed row is counted at most once per section.
                        foreach (var child in (from x in reportData.ListQtxm where x.Fydm == item.Fydm && x.Level == level + 1 select x))
                        {
                            // Worked example: items of one section with (Level, HsHj) of (1, 100),
                            // (2, 40), (2, 60) and (3, 10) give level 1. Only the two Level-2
                            // items are checked, and if both have the matching Xmlb the total
                            // grows by 100. The first and last items print but are not added.
                            if (child.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(14194))
                            {
                                total = total + child.HsHj;
                            }
                        }
                    }
                }
                // The sum row is written only when the report entry asks for it. The total is
                // still computed either way.
                if (reportEntry.ReportTableSum.IsPrint)
                {
                    iTextSharp.text.Font sumFont = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                    writer.AddTableCell(table, "", PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_RIGHT, 5, sumFont);
                    writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(25774), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, sumFont);
                    writer.AddTableCell(table, "", PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_RIGHT, 5, sumFont);
                    // The total goes through WriteCommon.MathRound with 2 and then ConvertToJe
                    // before it is printed in the amount column.
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_RIGHT, 5, sumFont);
                    writer.AddTableCell(table, "", PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_RIGHT, 5, sumFont);
                }
                // The table is attached only after all rows, including the sum row, have been
                // added.
                writer.AddElementToSection(table, section);
                // Adds a page break after the table, so whatever the chapter writes next starts on
                // a fresh page.
                section.NewPage();
            }
            else if (reportData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)] == Resources.NativeCryptoHelper.DecryptPayloadText(12942))
            {
                // Second layout. It builds the same five-column table, but the section name and
                // the title both come from DecryptPayloadText(22710) rather than from reportEntry.
                writer.SetLayout(1);
                // The title fonts still come from reportEntry.ReportTitle, so only the wording is
                // fixed in this branch.
                iTextSharp.text.Section costSection = writer.AddSection2(Resources.NativeCryptoHelper.DecryptPayloadText(22710), 1, chapter);
                iTextSharp.text.Paragraph costTitle = new iTextSharp.text.Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(22710), writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
                costTitle.Alignment = PdfContentByte.ALIGN_CENTER;
                costSection.Add(costTitle);
                iTextSharp.text.Font costHeaderFont = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
                iTextSharp.text.Font costContentFont = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
                iTextSharp.text.Phrase costPhrase = new iTextSharp.text.Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Alvorio.CreatePdf.Color.BLACK));
                iTextSharp.text.Chunk costChunk = new iTextSharp.text.Chunk(reportData.Mc, writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Alvorio.CreatePdf.Color.BLACK));
                costPhrase.Add(costChunk);
                costSection.Add(costPhrase);
                float[] costWidths = new float[] { 1, 4, 2, 2, 2 };
                iTextSharp.text.pdf.PdfPTable costTable = writer.CreateTable(costWidths);
                costTable.HeaderRows = 1;
                writer.AddTableCell(costTable, Resources.NativeCryptoHelper.DecryptPayloadText(36164), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, costHeaderFont);
                writer.AddTableCell(costTable, Resources.NativeCryptoHelper.DecryptPayloadText(20612), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, costHeaderFont);
                writer.AddTableCell(costTable, Resources.NativeCryptoHelper.DecryptPayloadText(20624), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, costHeaderFont);
                // The fourth header differs from the first branch: DecryptPayloadText(37614)
                // instead of 41002. The other four headers are the same.
                writer.AddTableCell(costTable, Resources.NativeCryptoHelper.DecryptPayloadText(37614), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, costHeaderFont);
                writer.AddTableCell(costTable, Resources.NativeCryptoHelper.DecryptPayloadText(36362), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, costHeaderFont);
                // Separate running total for this layout, again summed over every child.
                decimal costTotal = 0;
                foreach (var item1 in reportData.ListJjcx)
                {
                    foreach (var item in item1.Children)
                    {
                        writer.AddTableCell(costTable, "", PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, costContentFont);
                        writer.AddTableCell(costTable, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39570)], PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_LEFT, 5, costContentFont);
                        writer.AddTableCell(costTable, "", PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, costContentFont);
                        writer.AddTableCell(costTable, "", PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, costContentFont);
                        writer.AddTableCell(costTable, "", PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, costContentFont);
                        int index = 1;
                        // Items are matched by Fydm as in the first branch, with numbering
                        // restarting at 1 for each heading.
                        foreach (var entry in (from X in reportData.ListQtxm where X.Fydm == item.Fydm select X))
                        {
                            writer.AddTableCell(costTable, (index++).ToString(), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, costContentFont);
                            writer.AddTextCell(costTable, entry.Mc, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_LEFT, 5, costContentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            // Here Dw is left-aligned, while the first branch centres it.
                            writer.AddTextCell(costTable, entry.Dw, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_LEFT, 5, costContentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            writer.AddTableCell(costTable, WriteCommon.ConvertToJe(entry.HsHj.ToString()), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_RIGHT, 5, costContentFont);
                            // The fifth column reads a value from the item's DicData instead of
                            // Bz.
                            writer.AddTextCell(costTable, entry.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_LEFT, 5, costContentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            // Every printed item is added, whatever its Level or Xmlb. With the
                            // example items 100, 40, 60 and 10, this total grows by 210, where the
                            // first branch adds 100. Items repeated under two headings that share
                            // a Fydm are added twice.
                            costTotal = costTotal + entry.HsHj;
                        }
                    }
                }
                // Same sum-row layout as the first branch: the label in column two and the rounded
                // total in column four.
                if (reportEntry.ReportTableSum.IsPrint)
                {
                    iTextSharp.text.Font sumFont = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                    writer.AddTableCell(costTable, "", PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_RIGHT, 5, sumFont);
                    writer.AddTableCell(costTable, Resources.NativeCryptoHelper.DecryptPayloadText(25774), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, 5, sumFont);
                    writer.AddTableCell(costTable, "", PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_RIGHT, 5, sumFont);
                    writer.AddTableCell(costTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(costTotal, 2).ToString()), PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_RIGHT, 5, sumFont);
                    writer.AddTableCell(costTable, "", PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_RIGHT, 5, sumFont);
                }
                // Attaches the finished table and then adds the page break, the same as the first
                // branch.
                writer.AddElementToSection(costTable, costSection);
                costSection.NewPage();
            }
        }
    }
}
