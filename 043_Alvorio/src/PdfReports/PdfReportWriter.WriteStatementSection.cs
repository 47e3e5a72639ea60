/*
 * Lays out two report sections in a PDF with iTextSharp: a statement table that lists summary rows
 * with their two amounts, and a listing section that builds one 15-column table per qualifying
 * item. Both public methods follow the same order: set page layout 1, open a section under the
 * given chapter, add a centered title and a line naming the unit from data.Mc and data.Bh, fill
 * tables through the passed PdfWriting.PdfReportWriter, attach them, then call NewPage. Field
 * values come from each record's DicData, read by keys that NativeCryptoHelper.DecryptPayloadText
 * returns, and an empty amount is swapped for text 12942 before Convert.ToDecimal.
 * WriteListingSection builds each table by calling WriteItemDetails, WriteHeaderTable,
 * WriteDetailSection and WriteSummarySection in that order.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.CreatePdf;
using Resources;
namespace PdfReports
{
    partial class PdfReportWriter
    {
        /// <summary>
        /// Builds a four-column statement from data.ListDwhz. One figure in it comes from a total
        /// over data.ListCsxm, which is computed before any row is written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteStatementSection(DataBaseInterFace.Model.Dwgc data, Chapter chapter, ReportModels.ReportEntry entry, PdfWriting.PdfReportWriter writer)
        {
            writer.SetPageLayout(1);
            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
            Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            // Alignment 1 is iText's centered alignment.
            title.Alignment = 1;
            section.Add(title);

            // The label and the chunk holding data.Mc and data.Bh share font 20568 at size 9,
            // style 0, black. The listing section's unit line uses the same font and the same
            // separator, 17062.
            Phrase unitPhrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(24362), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Color.BLACK));
            Chunk unitChunk = new Chunk(data.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + data.Bh + NativeCryptoHelper.DecryptPayloadText(17068), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Color.BLACK));
            unitPhrase.Add(unitChunk);
            section.Add(unitPhrase);
            // Widths are in the ratio 1:4:2:2, so out of 9 parts the second column gets 4 and the
            // two amount columns get 2 each.
            float[] widths = new float[] { 1, 4, 2, 2 };
            var headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            var contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            var table = writer.CreateTable(widths);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36248), 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36260), 1, 4, 1, 5, headerFont);
            // Rows of type 18796 show this total instead of their own amount, so it must be
            // complete before the row loop starts. Example: two matching items holding 12.5 and
            // 7.25 give 19.75.
            decimal measureTotal = 0;
            foreach (var measureItem in data.ListCsxm)
            {
                string measureType = null;
                // TryGetValue and the null check below make an item without the type key count as
                // type "" and be skipped instead of failing. The amount on the next lines is read
                // with the indexer instead.
                measureItem.DicData.TryGetValue(NativeCryptoHelper.DecryptPayloadText(22364), out measureType);
                if (string.IsNullOrEmpty(measureType)) { measureType = ""; }
                if (measureType == NativeCryptoHelper.DecryptPayloadText(14194))
                {
                    // Only items whose type equals 14194 are added. An amount that is not numeric
                    // makes Convert.ToDecimal throw a FormatException.
                    measureTotal += Convert.ToDecimal(measureItem.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : measureItem.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                }
            }
            // Counter for top-level numbers. It advances only in the 18910 branch and the final
            // else branch, so rows caught by the 11678 check and 21714 rows do not use it.
            int index = 1;
            foreach (var row in data.ListDwhz)
            {
                // Rows whose type, under key 22338, is 14230 or 21720 are left out entirely.
                if (row.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] != NativeCryptoHelper.DecryptPayloadText(14230) && row.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] != NativeCryptoHelper.DecryptPayloadText(21720))
                {
                    // IndexOf > 0 holds only when the value under key 11678 contains text 11778
                    // after its first character. A match at position 0 or no match goes to the
                    // else branch. Such rows print that stored value in the first column instead
                    // of index.
                    if (row.DicData[NativeCryptoHelper.DecryptPayloadText(11678)].IndexOf(NativeCryptoHelper.DecryptPayloadText(11778)) > 0)
                    {
                        writer.AddTableCell(table, row.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, contentFont);
                        decimal secondAmount;
                        // Type 18796 rows show their name prefixed by text 38392 and, in the first
                        // amount column, measureTotal rounded to two places in place of their own
                        // amount.
                        if (row.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(18796))
                        {
                            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38392) + row.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(measureTotal, 2).ToString()), 1, 1, 2, 5, contentFont);
                        }
                        else
                        {
                            decimal amount = Convert.ToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                            writer.AddTableCell(table, row.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(amount, 2).ToString()), 1, 1, 2, 5, contentFont);
                        }
                        // Whichever branch ran, the last column holds the amount under key 15814,
                        // with the same empty-string fallback.
                        secondAmount = Convert.ToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(15814)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : row.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(secondAmount, 2).ToString()), 1, 1, 2, 5, contentFont);
                    }
                    else
                    {
                        // A type 18910 row is numbered and then followed by sub-rows for every
                        // ListQtxm item whose type is neither 14214 nor 18796.
                        if (row.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(18910))
                        {
                            writer.AddTableCell(table, index.ToString(), 1, 1, 1, 5, contentFont);
                            writer.AddTableCell(table, row.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                            decimal amount = Convert.ToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                            decimal secondAmount = Convert.ToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(15814)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : row.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(amount, 2).ToString()), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(secondAmount, 2).ToString()), 1, 1, 2, 5, contentFont);
                            var subIndex = 1;
                            foreach (var otherItem in data.ListQtxm)
                            {
                                if (otherItem.DicData[NativeCryptoHelper.DecryptPayloadText(22364)] != NativeCryptoHelper.DecryptPayloadText(14214) && otherItem.DicData[NativeCryptoHelper.DecryptPayloadText(22364)] != NativeCryptoHelper.DecryptPayloadText(18796))
                                {
                                    // Sub-rows reuse the parent's index, which only advances after
                                    // this loop. With index 3 and two qualifying items they read
                                    // 3, text 11778, 1 and 3, text 11778, 2, and the next numbered
                                    // row gets 4.
                                    writer.AddTableCell(table, index + NativeCryptoHelper.DecryptPayloadText(11778) + subIndex, 1, 1, 1, 5, contentFont);
                                    writer.AddTableCell(table, otherItem.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                                    var otherAmount = Convert.ToDecimal(otherItem.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : otherItem.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(otherAmount, 2).ToString()), 1, 1, 2, 5, contentFont);
                                    // The second amount column is left blank, so each sub-row
                                    // still supplies four cells.
                                    writer.AddTableCell(table, "", 1, 1, 2, 5, contentFont);
                                    subIndex++;
                                }
                            }

                            // The parent row already printed its number above, so here only the
                            // counter moves.
                            var current = index++;
                            current.ToString();
                        }
                        else if (row.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(21714))
                        {
                            // The label passes 2 where numbered rows write separate number and
                            // name cells. Together with the two amount cells the row still fills
                            // four columns, and index is left unchanged.
                            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37296), 1, 2, 1, 5, contentFont);
                            decimal amount = Convert.ToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                            decimal secondAmount = Convert.ToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(15814)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : row.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(amount, 2).ToString()), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(secondAmount, 2).ToString()), 1, 1, 2, 5, contentFont);
                        }
                        else
                        {
                            var rowWriter = writer;
                            var rowTable = table;
                            // Any other type is a plain numbered row. Post-increment prints the
                            // value before the increase, so numbering starts at 1.
                            var current = index++;
                            rowWriter.AddTableCell(rowTable, current.ToString(), 1, 1, 1, 5, contentFont);
                            writer.AddTableCell(table, row.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                            decimal amount = Convert.ToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                            decimal secondAmount = Convert.ToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(15814)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : row.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(amount, 2).ToString()), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(secondAmount, 2).ToString()), 1, 1, 2, 5, contentFont);
                        }
                    }
                }
            }
            // The table is attached once, after every row is in place. NewPage then ends the
            // section so that later content starts on a new page.
            writer.AddElementToSection(table, section);

            section.NewPage();
        }

        /// <summary>
        /// Writes one table per item: first data.ListFbfx items accepted by IsDataTypeTwoA, then
        /// data.ListCsxm items accepted by IsDataTypeTwoB. Both lists use the same five steps, and
        /// option only reaches WriteDetailSection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteListingSection(DataBaseInterFace.Model.Dwgc data, Chapter chapter, ReportModels.ReportEntry entry, PdfWriting.PdfReportWriter writer, string option)
        {
            writer.SetPageLayout(1);
            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
            Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            title.Alignment = 1;
            section.Add(title);
            // Here the unit line is a Paragraph wrapped by texts 20544 and 20558. Alignment 0 is
            // iText's left alignment.
            Paragraph unitTitle = new Paragraph(NativeCryptoHelper.DecryptPayloadText(20544) + data.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + data.Bh + NativeCryptoHelper.DecryptPayloadText(20558), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Color.BLACK));
            unitTitle.Alignment = 0;
            section.Add(unitTitle);
            // Fifteen equal columns. The cell sizes passed in WriteItemDetails and
            // WriteHeaderTable are laid out to fill this count exactly.
            float[] widths = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            // Each item gets a fresh table. When no item matches, table stays null and the section
            // holds only the two title lines.
            PdfPTable table = null;
            var headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            var contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);

            foreach (var item in data.ListFbfx.Where(PredicateCache.Instance.IsDataTypeTwoA))
            {
                table = writer.CreateTable(widths);
                WriteItemDetails(writer, table, item, headerFont);
                // A banner passing 15, the full column count, separates the item details from the
                // column headings.
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20576), 1, 15, 1, 5, contentFont);
                WriteHeaderTable(writer, table, contentFont);
                WriteDetailSection(writer, table, item, contentFont, option);
                WriteSummarySection(data, writer, table, item, contentFont);
                writer.AddElementToSection(table, section);
            }
            foreach (var measureItem in data.ListCsxm.Where(PredicateCache.Instance.IsDataTypeTwoB))
            {
                table = writer.CreateTable(widths);
                WriteItemDetails(writer, table, measureItem, headerFont);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20576), 1, 15, 1, 5, contentFont);
                WriteHeaderTable(writer, table, contentFont);
                WriteDetailSection(writer, table, measureItem, contentFont, option);
                WriteSummarySection(data, writer, table, measureItem, contentFont);
                writer.AddElementToSection(table, section);
            }

            section.NewPage();
        }

        /// <summary>
        /// Writes four label/value pairs on one row: labels 20600, 20612, 20624 and 20636, with
        /// values under keys 12214, 12252, 12328 and 20646. The third numeric arguments,
        /// 2+2+2+3+2+1+1+2, add up to 15, the width of the listing table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteItemDetails(PdfWriting.PdfReportWriter writer, PdfPTable table, DataBaseInterFace.Model.QingBiaoData item, Font font)
        {
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20600), 1, 2, 1, 5, font);
            writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 2, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 2, 1, 5, font);
            writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 3, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20624), 1, 2, 1, 5, font);
            writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20636), 1, 1, 1, 5, font);
            writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(20646)], 1, 2, 1, 5, font);
        }

        /// <summary>
        /// Writes the heading block: four caption cells whose third arguments add up to 5, then two
        /// nested five-column tables. Each nested table has its own full-width heading, 20702 and
        /// then 20756, over the same four sub-headings, and the last sub-heading passes 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteHeaderTable(PdfWriting.PdfReportWriter writer, PdfPTable table, Font font)
        {
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20654), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20666), 1, 2, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20682), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, font);

            // One widths array serves both nested tables. Each nested table is filled completely
            // before AddElementCell places it, so the call order sets their left-to-right order.
            float[] widths = new float[] { 1, 1, 1, 1, 1 };
            PdfPTable firstTable = writer.CreateTable(widths);
            writer.AddTableCell(firstTable, NativeCryptoHelper.DecryptPayloadText(20702), 1, 5, 1, 5, font);
            writer.AddTableCell(firstTable, NativeCryptoHelper.DecryptPayloadText(20710), 1, 1, 1, 5, font);
            writer.AddTableCell(firstTable, NativeCryptoHelper.DecryptPayloadText(20720), 1, 1, 1, 5, font);
            writer.AddTableCell(firstTable, NativeCryptoHelper.DecryptPayloadText(20730), 1, 1, 1, 5, font);
            writer.AddTableCell(firstTable, NativeCryptoHelper.DecryptPayloadText(20740), 1, 2, 1, 5, font);
            // The 5 given to AddElementCell matches the five nested columns. Added to the
            // captions' 5, the two blocks bring the row to the table's 15 columns.
            writer.AddElementCell(table, firstTable, 1, 5);

            PdfPTable secondTable = writer.CreateTable(widths);
            writer.AddTableCell(secondTable, NativeCryptoHelper.DecryptPayloadText(20756), 1, 5, 1, 5, font);
            writer.AddTableCell(secondTable, NativeCryptoHelper.DecryptPayloadText(20710), 1, 1, 1, 5, font);
            writer.AddTableCell(secondTable, NativeCryptoHelper.DecryptPayloadText(20720), 1, 1, 1, 5, font);
            writer.AddTableCell(secondTable, NativeCryptoHelper.DecryptPayloadText(20730), 1, 1, 1, 5, font);
            writer.AddTableCell(secondTable, NativeCryptoHelper.DecryptPayloadText(20740), 1, 2, 1, 5, font);
            writer.AddElementCell(table, secondTable, 1, 5);
        }
    }
}
