/*
 * Lays out one PDF report section: a centred title, a line of project text built from data.Mc and
 * data.Bh, and an eight-column PdfPTable whose rows come from the filtered entries of
 * data.ListQtxmEx. The header, body and optional sum row each take their fonts from the matching
 * part of entry, while the title and info line use fonts built from fixed arguments. The string
 * under one DicData key sends each filtered item to one of four layouts: three write the item, its
 * children and a subtotal row, and the fourth writes a single line. Subtotals feed one grand
 * total, which is printed only when entry.ReportTableSum.IsPrint is set. The table is then placed
 * in the section and a new page is started.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using Resources;
using ReportModels;
using PdfWriting;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method, so it always runs as its own call
        /// frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildReport2(ReportData data, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            // The writer is prepared before the section is created; the section returned by
            // AddSection2 holds the title, the info line and finally the table.
            writer.BeginReport(1);
            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
            // The title text comes from entry.ReportTitle and is set in size 18, while the info
            // line below uses size 9 with the same font-name argument and colour.
            Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 18, 1, Alvorio.CreatePdf.Color.BLACK));
            // Alignment 1 is iText's centre alignment (Element.ALIGN_CENTER).
            title.Alignment = 1;
            section.Add(title);
            Phrase infoPhrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));
            // The chunk is data.Mc and data.Bh, each followed by fixed text; it is appended after
            // the phrase's own text, so both print as one phrase.
            Chunk projectChunk = new Chunk(data.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + data.Bh + NativeCryptoHelper.DecryptPayloadText(17068), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));
            infoPhrase.Add(projectChunk);
            section.Add(infoPhrase);
            // These are eight relative column widths: the second column is four times the first
            // and twice each of the other six. Every row written below fills exactly these eight
            // columns.
            float[] widths = new float[] { 1, 4, 2, 2, 2, 2, 2, 2 };
            Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            PdfPTable table = writer.CreateTable(widths);
            // HeaderRows = 1 makes iText repeat the first row on each page the table breaks
            // across; that row is the six header cells plus the nested sub-header.
            table.HeaderRows = 1;
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37794), 1, 1, 1, 5, headerFont, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, headerFont, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, headerFont, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37802), 1, 1, 1, 5, headerFont, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37814), 1, 1, 1, 5, headerFont, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(27256), 1, 1, 1, 5, headerFont, null);
            // widths is reused here for a two-column table that sits inside the header's last two
            // columns.
            widths = new float[] { 2, 2 };
            PdfPTable subHeader = writer.CreateTable(widths);
            // This cell passes 2 in the slot where the summary labels pass 6, so it spans both
            // columns above the two cells that follow.
            writer.AddTableCell(subHeader, NativeCryptoHelper.DecryptPayloadText(37826), 1, 2, 1, 5, headerFont, null);
            writer.AddTableCell(subHeader, NativeCryptoHelper.DecryptPayloadText(37840), 1, 1, 1, 5, headerFont, null);
            writer.AddTableCell(subHeader, NativeCryptoHelper.DecryptPayloadText(37848), 1, 1, 1, 5, headerFont, null);
            // The nested table goes in as one cell spanning two columns, which completes the
            // header row: six cells plus two.
            writer.AddElementCell(table, subHeader, 1, 2);
            decimal grandTotal;
            // grandTotal collects each group's unrounded subtotal, or a single-line item's Hj. It
            // is rounded only once, when the sum row is written.
            grandTotal = default(decimal);
            decimal subtotal1, subtotal2, subtotal3, amount;
            // Only items for which PredicateCache.SharedInstance.IsDataType13 returns true are
            // written. The delegate is created on first use and kept in
            // PredicateCache.ReportFilter026, so later calls reuse it.
            foreach (QingBiaoData item in Enumerable.Where<QingBiaoData>(data.ListQtxmEx, PredicateCache.ReportFilter026 ?? (PredicateCache.ReportFilter026 = new Func<QingBiaoData, bool>(PredicateCache.SharedInstance.IsDataType13))))
            {
                // The subtotals are reset for each item, so a subtotal row covers only the
                // children of the item just written.
                subtotal1 = default(decimal);
                subtotal2 = default(decimal);
                subtotal3 = default(decimal);
                // The string under DicData key 25864 picks the layout. An item whose value matches
                // none of the four strings adds no rows and nothing to grandTotal.
                if (item.DicData[NativeCryptoHelper.DecryptPayloadText(25864)].ToString() == NativeCryptoHelper.DecryptPayloadText(14194))
                {
                    // The item row holds the DicData value under key 11678, item.Mc, four blank
                    // cells, item.Hj and a blank cell: eight cells in all.
                    writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, contentFont, null);
                    writer.AddFormattedCell(table, item.Mc, 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    // The item's own Hj is only displayed; the subtotal below is summed from the
                    // children, so the two figures can differ.
                    writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = item.Hj).ToString()), 1, 1, 2, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    // Each child row fills the eight columns in this order: key-11678 value, Mc,
                    // Dw, Sl, blank, Dj, Hj, blank. Amount cells pass 2 as the alignment argument,
                    // where text cells pass 0 or 1.
                    foreach (QingBiaoData child in item.Children)
                    {
                        writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, contentFont, null);
                        writer.AddFormattedCell(table, child.Mc, 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddFormattedCell(table, child.Dw, 1, 1, 1, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = child.Sl).ToString()), 1, 1, 2, 5, contentFont, null);
                        // Only child.Hj is summed; Sl and Dj are shown but not added. Children
                        // with Hj 10.25 and 4.75 give subtotal1 = 15.00.
                        subtotal1 += child.Hj;
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = child.Dj).ToString()), 1, 1, 2, 5, contentFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = child.Hj).ToString()), 1, 1, 2, 5, contentFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    }
                    // The subtotal row is a fixed label spanning six columns, then the rounded
                    // subtotal and a blank cell.
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(22044), 1, 6, 1, 5, contentFont, null);
                    // The unrounded subtotal goes into grandTotal; rounding to two places here
                    // affects only the displayed figure.
                    grandTotal += subtotal1;
                    writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = WriteCommon.MathRound(subtotal1, 2)).ToString()), 1, 1, 2, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                }
                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(25864)].ToString() == NativeCryptoHelper.DecryptPayloadText(14214))
                {
                    // This branch uses the same layout as the first one, but it sums into
                    // subtotal2 and has its own fixed label.
                    writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, contentFont, null);
                    writer.AddFormattedCell(table, item.Mc, 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = item.Hj).ToString()), 1, 1, 2, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    foreach (QingBiaoData child in item.Children)
                    {
                        writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, contentFont, null);
                        writer.AddFormattedCell(table, child.Mc, 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddFormattedCell(table, child.Dw, 1, 1, 1, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = child.Sl).ToString()), 1, 1, 2, 5, contentFont, null);
                        subtotal2 += child.Hj;
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = child.Dj).ToString()), 1, 1, 2, 5, contentFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = child.Hj).ToString()), 1, 1, 2, 5, contentFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    }
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(22056), 1, 6, 1, 5, contentFont, null);
                    grandTotal += subtotal2;
                    writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = WriteCommon.MathRound(subtotal2, 2)).ToString()), 1, 1, 2, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                }
                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(25864)].ToString() == NativeCryptoHelper.DecryptPayloadText(18910))
                {
                    // The third grouped layout matches the first two, using subtotal3 and its own
                    // label.
                    writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, contentFont, null);
                    writer.AddFormattedCell(table, item.Mc, 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = item.Hj).ToString()), 1, 1, 2, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    foreach (QingBiaoData child in item.Children)
                    {
                        writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, contentFont, null);
                        writer.AddFormattedCell(table, child.Mc, 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddFormattedCell(table, child.Dw, 1, 1, 1, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = child.Sl).ToString()), 1, 1, 2, 5, contentFont, null);
                        subtotal3 += child.Hj;
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = child.Dj).ToString()), 1, 1, 2, 5, contentFont, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = child.Hj).ToString()), 1, 1, 2, 5, contentFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    }
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(24344), 1, 6, 1, 5, contentFont, null);
                    grandTotal += subtotal3;
                    writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = WriteCommon.MathRound(subtotal3, 2)).ToString()), 1, 1, 2, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                }
                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(25864)].ToString() == NativeCryptoHelper.DecryptPayloadText(14230))
                {
                    // The single-row layout joins the values under DicData keys 11678 and 12252
                    // with fixed text, spanning six columns. Children are not read in this branch.
                    writer.AddFormattedCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(24356) + item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 6, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                    // item.Hj goes straight into grandTotal, with no subtotal row.
                    grandTotal += item.Hj;
                    writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = item.Hj).ToString()), 1, 1, 2, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                }
            }
            // The total row is written only when entry.ReportTableSum.IsPrint is true, but
            // grandTotal is computed either way.
            if (entry.ReportTableSum.IsPrint)
            {
                // The sum row takes its own font from entry.ReportTableSum instead of using
                // contentFont.
                Font sumFont = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37856), 1, 6, 1, 5, sumFont, null);
                // Example: subtotals of 15.00 and 3.335 plus a single-line Hj of 1.5 give a
                // grandTotal of 19.835, which MathRound(…, 2) rounds once for this cell.
                writer.AddTableCell(table, WriteCommon.ConvertToJe((amount = WriteCommon.MathRound(grandTotal, 2)).ToString()), 1, 1, 2, 5, sumFont, null);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont, null);
            }
            // The table is attached only after every row has been added. section.NewPage() then
            // asks iText to start a new page after the section's content.
            writer.AddElementToSection(table, section);
            section.NewPage();
        }
    }
}
