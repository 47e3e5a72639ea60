/*
 * Builds three PDF table sections from the item list in reportData.ListQtxmEx, each nested in the
 * chapter the caller passes in. The three methods follow the same order of steps: set the page
 * mode, create a section, add a centered title and an identification line built from reportData.Mc
 * and reportData.Bh, fill a table whose first row is a header, optionally add a sum row, attach
 * the table to the section and break the page. Items are split by their Jldw value:
 * BuildCategoryReport2 and BuildListingReport take the items whose Jldw is neither empty nor the
 * text at 0x3330, and BuildCompactReport takes exactly the remaining items. All fonts except the
 * 9-point identification font come from the ReportEntry settings, so the entry controls the
 * styling of each table.
 */
namespace PdfReports2
{
    using DataBaseInterFace.Model;
    using Alvorio.CreatePdf;
    using ReportData = DataBaseInterFace.Model.Dwgc;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using ReportModels;
    using Resources;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using PdfWriting;

    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes the category table. It has one numbered row per selected item and, if enabled, a
        /// total row that sums the values stored under key 0x49F2. The caller supplies the chapter
        /// that receives the section and the entry that holds the title and fonts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildCategoryReport2(ReportData reportData, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            writer.SetPageMode(1);
            // The section has to exist first because the title, the phrase and the table are all
            // placed into it. The table reaches the document only through AddElementToSection at
            // the end.
            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
            // In iTextSharp an alignment of 1 means centered, so the title prints centered above
            // the table.
            Paragraph element = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor)) {
                Alignment = 1
            };
            section.Add(element);
            // Header cells use font and data cells use font2. The sum row later gets its own
            // font3.
            Font font = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font font2 = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            // The identification line is a fixed lead-in followed by a chunk that joins
            // reportData.Mc and reportData.Bh with looked-up separator texts. Both parts use the
            // same 9-point black font, so they print as one run of text under the title.
            Phrase phrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(0x5040), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk chunk = new Chunk(reportData.Mc + NativeCryptoHelper.DecryptPayloadText(0x42A6) + reportData.Bh + NativeCryptoHelper.DecryptPayloadText(0x42AC), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            phrase.Add(chunk);
            section.Add(phrase);
            // Ten relative widths make ten columns out of 22 units in total. The number column
            // gets 1/22, about 4.5 percent of the width, and the third column gets 4/22, about 18
            // percent.
            float[] relativeWidths = new float[] { 1f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = writer.CreateTable(relativeWidths);
            // The first row is marked as a header, so iTextSharp repeats it on every page the
            // table spans. This works only if exactly ten header cells are added before any data
            // cell.
            table.HeaderRows = 1;
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x8D44), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x9300), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x930C), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x51F6), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x50D6), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x686E), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x687C), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x94EA), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x94F6), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x8E0A), 1, 1, 1, 5, font, null);
            // num2 holds the running total for the sum row, and num3 is the 1-based row number.
            decimal num2 = 0M;
            decimal num3 = decimal.One;
            // The filter keeps only items whose Jldw is neither empty nor equal to the text at
            // 0x3330. BuildCompactReport uses the exact negation of this condition, so every item
            // lands in exactly one of those two tables.
            foreach (QingBiaoData data in from T in reportData.ListQtxmEx
                where T.Jldw != NativeCryptoHelper.DecryptPayloadText(0x3330) && T.Jldw != ""
                select T)
            {
                PdfReportWriter writer2 = writer;
                PdfPTable table2 = table;
                // The post-increment returns the current number and then advances it, so rows are
                // numbered 1, 2, 3 in the order the items appear in ListQtxmEx.
                decimal rowNumber = num3++;
                writer2.AddTableCell(table2, rowNumber.ToString(), 1, 1, 1, 5, font2, null);
                writer.AddTableCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(0x2FB6)], 1, 1, 1, 5, font2, null);
                // The third column joins two DicData values with a separator text. It goes through
                // AddFormattedCell with the format text at 0x6794, the same format that every
                // formatted cell in these tables uses.
                writer.AddFormattedCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(0x2FDC)] + NativeCryptoHelper.DecryptPayloadText(0x332E) + data.DicData[NativeCryptoHelper.DecryptPayloadText(0x3002)], 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(0x6794), null);
                writer.AddFormattedCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(0x3028)], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(0x6794), null);
                // The running total is converted to decimal from the same key that the seventh
                // column displays two lines below. For example, item values of 10.25 and 2.5 make
                // num2 equal 12.75.
                num2 += WriteCommon.ConvertToDecimal(data.DicData[NativeCryptoHelper.DecryptPayloadText(0x49F2)]);
                // Amount cells go through ConvertToJe and pass 2 in the argument position where
                // text cells pass 0 or 1.
                writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(0x50A6)]), 1, 1, 2, 5, font2, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(0x304E)]), 1, 1, 2, 5, font2, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(0x49F2)]), 1, 1, 2, 5, font2, null);
                writer.AddFormattedCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(0x569C)], 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(0x6794), null);
                writer.AddFormattedCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(0x56A8)], 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(0x6794), null);
                writer.AddFormattedCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(0x492A)], 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(0x6794), null);
            }
            // The sum row depends on entry.ReportTableSum.IsPrint. When it is off, num2 is still
            // accumulated but never shown.
            if (entry.ReportTableSum.IsPrint)
            {
                Font font3 = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                // This row adds seven cells. They fill the ten columns only if the 4 passed here
                // spans four columns, and in that case the total lands in the seventh column,
                // under the values it sums.
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x64AE), 1, 4, 1, 5, font3, null);
                writer.AddTableCell(table, "", 1, 1, 0, 5, font2, null);
                writer.AddTableCell(table, "", 1, 1, 0, 5, font2, null);
                // The total is rounded to two decimals before ConvertToJe formats it. A total of
                // 12.75 passes MathRound unchanged.
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(num2, 2).ToString()), 1, 1, 2, 5, font3, null);
                writer.AddTableCell(table, "", 1, 1, 0, 5, font2, null);
                writer.AddTableCell(table, "", 1, 1, 0, 5, font2, null);
                writer.AddTableCell(table, "", 1, 1, 0, 5, font2, null);
            }
            // The table is added only after all rows are written, so the section receives it
            // complete.
            writer.AddElementToSection(table, section);
            // NewPage on the section makes any content after this section start on a new page.
            section.NewPage();
        }

        /// <summary>
        /// Writes the listing table. It uses the same item selection as BuildCategoryReport2 but
        /// has no row numbers and no total. The first column shows each item's own value under key
        /// 0x2D9E, and four amount columns come from keys 0x50A6, 0x56B4, 0x56C0 and 0x56CC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildListingReport(ReportData reportData, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            writer.SetPageMode(1);
            Section element = writer.AddSection2(entry.ReportChapter, 1, chapter);
            Paragraph paragraph = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor)) {
                Alignment = 1
            };
            element.Add(paragraph);
            Font font = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font font2 = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            Phrase phrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(0x5040), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk chunk = new Chunk(reportData.Mc + NativeCryptoHelper.DecryptPayloadText(0x42A6) + reportData.Bh + NativeCryptoHelper.DecryptPayloadText(0x42AC), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            phrase.Add(chunk);
            element.Add(phrase);
            // The ten columns now add up to 21 units, because the second column is 2 units wide
            // instead of 3. Each row must still supply ten cells.
            float[] relativeWidths = new float[] { 1f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = writer.CreateTable(relativeWidths);
            table.HeaderRows = 1;
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x8D44), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x9300), 1, 1, 1, 5, font, null);
            // The header texts here differ from the category table in the third and sixth to ninth
            // positions. The count of headers must stay at ten to match the ten cells of each data
            // row.
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x9502), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x51F6), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x50D6), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x9516), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x9528), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x953C), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x9550), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x8E0A), 1, 1, 1, 5, font, null);
            QingBiaoData data = null;
            // ToList materializes the filtered items once, before the first row is written.
            foreach (QingBiaoData data2 in (from T in reportData.ListQtxmEx
                where T.Jldw != NativeCryptoHelper.DecryptPayloadText(0x3330) && T.Jldw != ""
                select T).ToList<QingBiaoData>())
            {
                data = data2;
                writer.AddTableCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(0x2D9E)], 1, 1, 1, 5, font2, null);
                writer.AddTableCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(0x2FB6)], 1, 1, 1, 5, font2, null);
                writer.AddFormattedCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(0x2FDC)] + NativeCryptoHelper.DecryptPayloadText(0x332E) + data.DicData[NativeCryptoHelper.DecryptPayloadText(0x3002)], 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(0x6794), null);
                writer.AddFormattedCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(0x3028)], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(0x6794), null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(0x50A6)]), 1, 1, 2, 5, font2, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(0x56B4)]), 1, 1, 2, 5, font2, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(0x56C0)]), 1, 1, 2, 5, font2, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(0x56CC)]), 1, 1, 2, 5, font2, null);
                // The ninth column is left blank in every row. The empty cell keeps each row at
                // ten cells, so the next item starts on a fresh row.
                writer.AddTableCell(table, "", 1, 1, 1, 5, font2, null);
                writer.AddFormattedCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(0x492A)], 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(0x6794), null);
            }
            if (entry.ReportTableSum.IsPrint)
            {
                Font font3 = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                // No total is computed here. The row holds only the label and six empty cells,
                // which fill ten columns only if the 4 spans four columns.
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x64AE), 1, 4, 1, 5, font3, null);
                for (int i = 0; i < 6; i++)
                {
                    writer.AddTableCell(table, "", 1, 1, 0, 5, font2, null);
                }
            }
            writer.AddElementToSection(table, element);
            element.NewPage();
        }

        /// <summary>
        /// Writes the compact table for exactly the items the other two methods leave out: those
        /// whose Jldw is empty or equal to the text at 0x3330. It has eight numbered columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildCompactReport(ReportData reportData, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            writer.SetPageMode(1);
            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
            Paragraph element = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor)) {
                Alignment = 1
            };
            section.Add(element);
            Font font = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font font2 = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            Phrase phrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(0x5040), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk chunk = new Chunk(reportData.Mc + NativeCryptoHelper.DecryptPayloadText(0x42A6) + reportData.Bh + NativeCryptoHelper.DecryptPayloadText(0x42AC), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            phrase.Add(chunk);
            section.Add(phrase);
            // Eight relative widths, so every row must supply eight cells. Each data row below
            // does: a number, two formatted cells, two rounded values, two blanks and a final
            // formatted cell.
            float[] relativeWidths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = writer.CreateTable(relativeWidths);
            table.HeaderRows = 1;
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x8D44), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x930C), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x51F6), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x50D6), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x686E), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x94EA), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x94F6), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x8E0A), 1, 1, 1, 5, font, null);
            decimal num2 = 0M;
            decimal num3 = decimal.One;
            // The condition is the exact negation of the filter in the other two methods, so no
            // item appears both here and in those tables.
            foreach (QingBiaoData data in from T in reportData.ListQtxmEx
                where T.Jldw == NativeCryptoHelper.DecryptPayloadText(0x3330) || T.Jldw == ""
                select T)
            {
                PdfReportWriter writer2 = writer;
                PdfPTable table2 = table;
                decimal rowNumber = num3++;
                writer2.AddTableCell(table2, rowNumber.ToString(), 1, 1, 1, 5, font2, null);
                writer.AddFormattedCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(0x2FDC)] + NativeCryptoHelper.DecryptPayloadText(0x332E) + data.DicData[NativeCryptoHelper.DecryptPayloadText(0x3002)], 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(0x6794), null);
                writer.AddFormattedCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(0x3028)], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(0x6794), null);
                num2 += WriteCommon.ConvertToDecimal(data.DicData[NativeCryptoHelper.DecryptPayloadText(0x49F2)]);
                // These two values are rounded by MathRound with 6 as its second argument and
                // printed through ToString, not through ConvertToJe as in the category table.
                writer.AddTableCell(table, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(data.DicData[NativeCryptoHelper.DecryptPayloadText(0x50A6)]), 6).ToString(), 1, 1, 2, 5, font2, null);
                writer.AddTableCell(table, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(data.DicData[NativeCryptoHelper.DecryptPayloadText(0x304E)]), 6).ToString(), 1, 1, 2, 5, font2, null);
                // The sixth and seventh columns stay blank, which keeps each row at eight cells.
                writer.AddTableCell(table, "", 1, 1, 0, 5, font2, null);
                writer.AddTableCell(table, "", 1, 1, 0, 5, font2, null);
                writer.AddFormattedCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(0x492A)], 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(0x6794), null);
            }
            if (entry.ReportTableSum.IsPrint)
            {
                Font font3 = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                // The label plus four empty cells fill the eight columns only if the 4 spans four
                // columns. No total is printed in this table.
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x64AE), 1, 4, 1, 5, font3, null);
                for (int i = 0; i < 4; i++)
                {
                    writer.AddTableCell(table, "", 1, 1, 0, 5, font2, null);
                }
            }
            writer.AddElementToSection(table, section);
            // The page break after the section keeps the next report off this table's last page.
            section.NewPage();
        }
    }
}
