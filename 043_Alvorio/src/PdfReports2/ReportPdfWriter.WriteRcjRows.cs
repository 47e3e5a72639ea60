/*
 * Builds iTextSharp table content for a PDF report from ReportData records, reading each field
 * from a record's DicData by a key that comes from NativeCryptoHelper.DecryptPayloadText.
 * WriteRcjRows appends one block to a table supplied by the caller. The block has a label cell
 * spanning the whole block, a caption row, one row per filtered ListRcj entry priced from its
 * matching ListRcjhzMx record, and two computed rows. BuildReportChapter2 adds a numbered section
 * with a title, a project line and a nine-column table of filtered ListCsxm items and their
 * children. It then adds an optional total row and starts a new page.
 */
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using ReportModels;
using PdfWriting;
using Resources;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes rcjList.Count + 3 rows for one parent row. Besides the spanning first cell, the
        /// cells in each of those rows have spans that add up to 14, so the block fills 15 columns.
        /// </summary>
        private static void WriteRcjRows(ReportData data, PdfReportWriter writer, PdfPTable table, QingBiaoData row, Font font)
        {
            // Only entries passing DicValueMatches are shown, and both the row span and the row
            // loop use this filtered list.
            List<QingBiaoData> rcjList = row.ListRcj.Where(a => PredicateCache.SharedInstance.DicValueMatches(a)).ToList();
            // The first cell's row span covers the caption row, one row per filtered entry and the
            // two computed rows written at the end, so 4 entries give 7. Adding or removing rows
            // below means this count must change with them.
            int rowSpan = rcjList.Count + 3;
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20930), rowSpan, 1, 1, 5, font, null);
            // The caption row's spans are 7, 1, 1, 1, 2, 1 and 1, which add up to 14 and match
            // every later row in this block.
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20954), 1, 7, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26734), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26748), 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21022), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21040), 1, 1, 1, 5, font, null);
            string name = "";
            string unit = "";
            decimal price = 0;
            decimal amount = 0;
            decimal otherTotal = 0;
            decimal matchedTotal = 0;
            QingBiaoData summary = null;
            // Indexes the summary records by RcjId. When ListRcjhzMx holds the same id twice, the
            // first record wins because later ones are skipped.
            Dictionary<string, QingBiaoData> summaryById = new Dictionary<string, QingBiaoData>();
            foreach (QingBiaoData item in data.ListRcjhzMx)
            {
                if (!summaryById.ContainsKey(item.RcjId))
                    summaryById.Add(item.RcjId, item);
            }
            foreach (QingBiaoData rcj in rcjList)
            {
                // TryGetValue writes null into summary when the id is missing, so the shared
                // variable never carries the previous entry's record into this iteration.
                summaryById.TryGetValue(rcj.RcjId, out summary);
                if (summary != null)
                {
                    // The name joins two fields of the summary record, and the unit and unit price
                    // also come from the summary, while the amount comes from the entry itself.
                    name = summary.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + summary.DicData[NativeCryptoHelper.DecryptPayloadText(12290)];
                    unit = summary.DicData[NativeCryptoHelper.DecryptPayloadText(12328)];
                    price = WriteCommon.ConvertToDecimal(summary.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]);
                    amount = WriteCommon.ConvertToDecimal(rcj.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                    writer.AddTableCellWithFont(table, name, 1, 7, 0, 5, font, NativeCryptoHelper.DecryptPayloadText(26516), null);
                    writer.AddTableCellWithFont(table, unit, 1, 1, 1, 5, font, NativeCryptoHelper.DecryptPayloadText(26516), null);
                    writer.AddTableCell(table, rcj.DicData[NativeCryptoHelper.DecryptPayloadText(20646)], 1, 1, 2, 5, font, null);
                    // When this field equals the fixed text, price and amount go in columns 10 and
                    // 11-12 and the amount is added to matchedTotal. Otherwise they go in columns
                    // 13 and 14 and the amount is added to otherTotal. The two computed rows at
                    // the end use these same columns.
                    if (rcj.DicData[NativeCryptoHelper.DecryptPayloadText(18024)] == NativeCryptoHelper.DecryptPayloadText(11444))
                    {
                        matchedTotal += amount;
                        // Values are rounded to two places before ConvertToJe formats them, while
                        // the running totals keep the unrounded amounts.
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(price, 2).ToString()), 1, 1, 2, 5, font, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(amount, 2).ToString()), 1, 2, 2, 5, font, null);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, font, null);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, font, null);
                    }
                    else
                    {
                        otherTotal += amount;
                        writer.AddTableCell(table, "", 1, 1, 0, 5, font, null);
                        writer.AddTableCell(table, "", 1, 2, 0, 5, font, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(price, 2).ToString()), 1, 1, 2, 5, font, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(amount, 2).ToString()), 1, 1, 2, 5, font, null);
                    }
                } else
                {
                    // With no summary record, the row is kept as seven blank cells with the same
                    // spans, so the row count behind rowSpan still holds, but the entry's amount
                    // is left out of both totals.
                    writer.AddTableCell(table, "", 1, 7, 0, 5, font, null);
                    writer.AddTableCell(table, "", 1, 1, 0, 5, font, null);
                    writer.AddTableCell(table, "", 1, 1, 0, 5, font, null);
                    writer.AddTableCell(table, "", 1, 1, 0, 5, font, null);
                    writer.AddTableCell(table, "", 1, 2, 0, 5, font, null);
                    writer.AddTableCell(table, "", 1, 1, 0, 5, font, null);
                    writer.AddTableCell(table, "", 1, 1, 0, 5, font, null);
                }
            }
            decimal unitValue = 0m;
            decimal quantity = 0m;
            decimal firstDiff = 0m;
            decimal secondDiff = 0m;
            decimal remainder = 0m;
            // baseValue and the numerator of unitValue come from the parent row. unitValue becomes
            // a per-unit figure by dividing by the row's quantity, or 0 when the quantity is 0,
            // which avoids a DivideByZeroException.
            decimal baseValue = WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(20788)]);
            unitValue = WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
            quantity = WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]);
            if (quantity != 0)
            {
                unitValue = unitValue / quantity;
            }
            else
            {
                unitValue = 0m;
            }
            // For example, with baseValue 100, numerator 300 and quantity 10, unitValue is 30 and
            // remainder is 70. With matchedTotal 65 and otherTotal 28, firstDiff is 5 and
            // secondDiff is 2.
            remainder = baseValue - unitValue;
            firstDiff = remainder - matchedTotal;
            secondDiff = unitValue - otherTotal;
            // In both computed rows the label spans 9 columns, so the values land in columns 11-12
            // and 14, under the matched and other amount columns. The first row shows firstDiff
            // and secondDiff, and the second shows remainder and unitValue.
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21058), 1, 9, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(firstDiff, 2).ToString()), 1, 2, 2, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(secondDiff, 2).ToString()), 1, 1, 2, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21080), 1, 9, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(remainder, 2).ToString()), 1, 2, 2, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(unitValue, 2).ToString()), 1, 1, 2, 5, font, null);
            // Closes the block with one centered cell after the two computed rows.
            writer.AddCenteredCell(table, NativeCryptoHelper.DecryptPayloadText(21412), font, 1, 15);
        }

        /// <summary>
        /// Renders one chapter section: a centered title, a project line, then a table in which
        /// only ListCsxm items passing IsCslbOne appear, each followed by numbered rows for its
        /// Children. The entry supplies the chapter, title text and font settings.
        /// </summary>
        public static void BuildReportChapter2(ReportData data, iTextSharp.text.Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            writer.SetNumberDepth(1);
            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
            Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section.Add(title);
            Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            // The project line is a label phrase followed by a chunk holding data.Mc and data.Bh,
            // with fixed text between and after them, all in the same 9-point black font.
            Phrase projectPhrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk projectChunk = new Chunk(data.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + data.Bh + NativeCryptoHelper.DecryptPayloadText(17068), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));
            projectPhrase.Add(projectChunk);
            section.Add(projectPhrase);
            // Nine relative widths give nine columns, and every row below writes nine cells or
            // spans that add up to nine.
            float[] widths = new float[] { 1f, 4f, 4f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = writer.CreateTable(widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row, the nine caption cells, at the
            // top of each page the table breaks onto.
            table.HeaderRows = 1;
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, contentFont, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20600), 1, 1, 1, 5, contentFont, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, contentFont, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, 1, 5, contentFont, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37512), 1, 1, 1, 5, contentFont, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37528), 1, 1, 1, 5, contentFont, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37544), 1, 1, 1, 5, contentFont, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37562), 1, 1, 1, 5, contentFont, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, contentFont, null);
            decimal total = 0m;
            // Only the amounts of top-level items go into total. Child rows are printed, but their
            // amounts are not summed.
            foreach (QingBiaoData item in data.ListCsxm.Where(a => PredicateCache.SharedInstance.IsCslbOne(a)))
            {
                writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, contentFont, null);
                writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, contentFont, null);
                writer.AddTableCellWithFont(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                writer.AddTableCellWithFont(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(18922)]).ToString();
                writer.AddTableCell(table, WriteCommon.ConvertToFl(item.DicData[NativeCryptoHelper.DecryptPayloadText(18922)]), 1, 1, 2, 5, contentFont, null);
                decimal amount = WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                total += amount;
                writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 2, 5, contentFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                // index restarts at 1 for each parent, so a parent with code X gets child codes X
                // plus the fixed separator plus 1, 2, 3 in Children order.
                int index = 1;
                if (item.Children.Any())
                {
                    foreach (QingBiaoData child in item.Children)
                    {
                        writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(11778) + (index++), 1, 1, 1, 5, contentFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        writer.AddTableCellWithFont(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, contentFont, null);
                        WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(18922)]).ToString();
                        writer.AddTableCell(table, WriteCommon.ConvertToFl(child.DicData[NativeCryptoHelper.DecryptPayloadText(18922)]), 1, 1, 2, 5, contentFont, null);
                        decimal childAmount = WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 2, 5, contentFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    }
                }
            }
            // The total row is written only when the entry's sum settings say to print it. Its
            // label spans 5 columns, followed by the total rounded to four places and three
            // blanks, for nine in all.
            if (entry.ReportTableSum.IsPrint)
            {
                Font sumFont = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 5, 1, 5, sumFont, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 4).ToString()), 1, 1, 1, 5, sumFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont, null);
            }
            // The table is added to the section only after every row is written, and NewPage makes
            // the content that follows start on a fresh page.
            writer.AddElementToSection(table, section);
            section.NewPage();
        }
    }
}
