/*
 * Builds two report sections of a PDF with iTextSharp from one Dwgc record: a ten-column detail
 * table and a six-column summary table, each over a differently filtered list of ListQtxmEx
 * entries. Both methods follow the same path: filter the rows through a cached predicate, open a
 * section under the given chapter, add a centred title and a name line, and emit a header row.
 * They then add one row per entry and optional closing rows, attach the table and end with a page
 * break. Cells are appended one after another, so every row must supply exactly as many cells as
 * the table has columns.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Security.Cryptography;
using Ionic.Zip;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using DataBaseInterFace;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Renders the detail table: one ten-cell row per entry that passes
        /// MatchesDataType39Rule48, and an optional sum row when ReportTableSum.IsPrint is set. The
        /// sum is the decimal total of the DicData field read at the top of the loop, and it is
        /// shown under the same column as that field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RenderDetailedReport(DataBaseInterFace.Model.Dwgc reportData, iTextSharp.text.Chapter chapter, ReportModels.ReportEntry reportEntry, PdfWriting.PdfReportWriter writer)
        {
            // Declared outside the loop and reassigned for each row; it holds only the current
            // entry.
            DataBaseInterFace.Model.QingBiaoData item = null;
            // The predicate delegate is created from SharedInstance once and stored in
            // ReportFilter124, so later calls reuse the cached delegate instead of building a new
            // one. ToList fixes the filtered rows before any cell is written.
            var rows = reportData.ListQtxmEx.Where(PredicateCache.ReportFilter124 ?? (PredicateCache.ReportFilter124 = PredicateCache.SharedInstance.MatchesDataType39Rule48)).ToList();
            writer.SetSectionLevel(1);
            // Title, name line and table are all added to this section, not to the chapter
            // directly.
            iTextSharp.text.Section section = writer.AddSection2(reportEntry.ReportChapter, 1, chapter);
            iTextSharp.text.Paragraph titleParagraph = new iTextSharp.text.Paragraph(reportEntry.ReportTitle.Title, writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
            // In iTextSharp, alignment 1 is centre, so the report title is centred.
            titleParagraph.Alignment = 1;
            section.Add(titleParagraph);
            iTextSharp.text.Font fontHeader = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
            iTextSharp.text.Font fontContent = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
            // A label and the record's Mc value are printed as one line, both in the same 9-point
            // black font. That font is built twice, once for the phrase and once for the chunk.
            iTextSharp.text.Phrase namePhrase = new iTextSharp.text.Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            iTextSharp.text.Chunk nameChunk = new iTextSharp.text.Chunk(reportData.Mc, writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            namePhrase.Add(nameChunk);
            section.Add(namePhrase);
            // Ten entries to match the ten header cells, the ten cells of each data row and the
            // ten cells of the sum row. A column added here needs one more cell in each of those
            // three places, or the following cells shift into the wrong columns.
            float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table = writer.CreateTable(widths);
            // 表头
            table.HeaderRows = 1;
            // These ten cells fill the single header row declared by HeaderRows = 1, which
            // iTextSharp repeats at the top of every page the table spans.
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(38146), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(38166), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(38184), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(38204), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(42236), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(42254), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(42268), 1, 1, 1, 5, fontHeader, null);
            // With no matching entries the table carries only its header, and no sum row is
            // written even when IsPrint is set.
            if (rows.Count == 0)
            {
                writer.AddElementToSection(table, section);
                section.NewPage();
                return;
            }
            // Accumulates the value that the sum row prints after the loop. For example, rows
            // holding 10.5 and 4.25 give a total of 14.75.
            decimal total = decimal.Zero;
            int index = 0;
            while (index < rows.Count())
            {
                item = rows[index];
                // Convert.ToDecimal parses with the current culture and throws on text that is not
                // a number. Unlike the summary method, there is no substitute for an empty value
                // here, so every filtered row must carry a parsable value in this field.
                total += Convert.ToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22208)]);
                // The cells below make up one full row of ten: text columns first, then three
                // amount columns passed through ConvertToJe, then fixed texts.
                writer.AddTableCell(table, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fontContent, null);
                // Two DicData fields joined by a fixed separator text form the wide second column.
                // This cell and the next go through AddStyledTableCell with an extra style
                // argument.
                writer.AddStyledTableCell(table, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + Resources.NativeCryptoHelper.DecryptPayloadText(15864) + item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                writer.AddStyledTableCell(table, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                // Same fixed text as the cells written at 69 and throughout the sum row.
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(42290), 1, 1, 2, 5, fontContent, null);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22196)]), 1, 1, 2, 5, fontContent, null);
                // The field summed into total is also shown here in column six, which is why the
                // sum row places the total in column six.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22208)]), 1, 1, 2, 5, fontContent, null);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22220)]), 1, 1, 2, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(42290), 1, 1, 2, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36744), 1, 1, 1, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36744), 1, 1, 1, 5, fontContent, null);
                // checked makes an int overflow throw OverflowException rather than wrap to a
                // negative index.
                index = checked(index + 1);
            }
            // Only the second cell uses the sum font; the other nine use the content font, so the
            // whole row is still ten cells.
            if (reportEntry.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font sumFont = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(42290), 1, 1, 0, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, sumFont, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(42290), 1, 1, 0, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(42290), 1, 1, 0, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(42290), 1, 1, 0, 5, fontContent, null);
                // The total goes through MathRound with 2 and then ConvertToJe before display,
                // landing beneath the summed column from the data rows.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(total, 2).ToString()), 1, 1, 2, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(42290), 1, 1, 0, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(42290), 1, 1, 0, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(42290), 1, 1, 0, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(42290), 1, 1, 0, 5, fontContent, null);
            }
            // The table is attached only after all rows exist, so the cell order above is the
            // order of the finished table.
            writer.AddElementToSection(table, section);
            // Adds a page break so the next report in the chapter starts on a new page.
            section.NewPage();
        }

        /// <summary>
        /// Renders the summary table for entries matching MatchesDataType38Rule49. The third column
        /// holds a value per row, and a closing row shows one minus the sum of those values. Empty
        /// input writes a fixed two-row body instead of data rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RenderSummaryReport(DataBaseInterFace.Model.Dwgc reportData, iTextSharp.text.Chapter chapter, ReportModels.ReportEntry reportEntry, PdfWriting.PdfReportWriter writer)
        {
            DataBaseInterFace.Model.QingBiaoData item = null;
            // Uses a separate cached delegate, ReportFilter125, so this report's row selection is
            // independent of the detail table's.
            var rows = reportData.ListQtxmEx.Where(PredicateCache.ReportFilter125 ?? (PredicateCache.ReportFilter125 = PredicateCache.SharedInstance.MatchesDataType38Rule49)).ToList();
            writer.SetSectionLevel(1);
            iTextSharp.text.Section section = writer.AddSection2(reportEntry.ReportChapter, 1, chapter);
            iTextSharp.text.Paragraph titleParagraph = new iTextSharp.text.Paragraph(reportEntry.ReportTitle.Title, writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
            titleParagraph.Alignment = 1;
            section.Add(titleParagraph);
            iTextSharp.text.Font fontHeader = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
            iTextSharp.text.Font fontContent = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
            iTextSharp.text.Phrase namePhrase = new iTextSharp.text.Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            iTextSharp.text.Chunk nameChunk = new iTextSharp.text.Chunk(reportData.Mc, writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            namePhrase.Add(nameChunk);
            section.Add(namePhrase);
            // Six columns. Each data row, the remainder row and the sum row all add six cells, and
            // the empty-case body adds twelve.
            float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table = writer.CreateTable(widths);
            table.HeaderRows = 1;
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(38146), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(38276), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(38290), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(38310), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, fontHeader, null);
            // Twelve cells fill two rows of six built from the same fixed texts used by the
            // remainder and sum rows. These rows are written even when IsPrint is false.
            if (rows.Count == 0)
            {
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(38326), 1, 1, 1, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(25420), 1, 1, 1, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(14194), 1, 1, 2, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(38376), 1, 1, 0, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(38376), 1, 1, 1, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(14194), 1, 1, 2, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36744), 1, 1, 0, 5, fontContent, null);
                writer.AddElementToSection(table, section);
                section.NewPage();
                return;
            }
            // Sums the third-column field over all rows; the remainder row reports one minus this
            // value.
            decimal total = decimal.Zero;
            int index = 0;
            while (index < rows.Count())
            {
                item = rows[index];
                writer.AddTableCell(table, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fontContent, null);
                // The separator text here differs from the one used in the detail table's second
                // column.
                writer.AddStyledTableCell(table, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + Resources.NativeCryptoHelper.DecryptPayloadText(13102) + item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22254)]), 1, 1, 2, 5, fontContent, null);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22264)]), 1, 1, 2, 5, fontContent, null);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22272)]), 1, 1, 2, 5, fontContent, null);
                writer.AddStyledTableCell(table, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                checked
                {
                    // An empty field is replaced by a fixed text before parsing, so an empty third
                    // column does not reach Convert.ToDecimal. Any other non-numeric text still
                    // throws. Decimal addition throws OverflowException on overflow with or
                    // without the checked block.
                    total += Convert.ToDecimal((item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22254)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22254)]);
                    index = checked(index + 1);
                }
            }
            // The remainder row always follows the data rows. Its third cell is one minus the
            // total; for example, values 0.3 and 0.45 total 0.75 and show 0.25, and a total above
            // one shows a negative number.
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(38376), 1, 1, 1, 5, fontContent, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(25420), 1, 1, 1, 5, fontContent, null);
            // The unrounded remainder is passed straight to ConvertToJe; unlike the detail sum, it
            // does not go through MathRound.
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((decimal.One - total).ToString()), 1, 1, 2, 5, fontContent, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, fontContent, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, fontContent, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36744), 1, 1, 0, 5, fontContent, null);
            // Six cells again. Only the label cell uses the sum font, and the third cell shows a
            // fixed text rather than a computed amount.
            if (reportEntry.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font sumFont = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(38326), 1, 1, 0, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, sumFont, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(14194), 1, 1, 2, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, fontContent, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(38376), 1, 1, 0, 5, fontContent, null);
            }
            // Attaches the finished table and breaks the page, matching the end of the empty-case
            // branch.
            writer.AddElementToSection(table, section);
            section.NewPage();
        }
    }
}
