/*
 * Builds two parts of a PDF report with iTextSharp through a shared PdfWriting.PdfReportWriter
 * helper. WriteDataReport adds a section under the given chapter. The section holds a centered
 * title, a caption and a nine-column table filled from data.ListCsxm, plus an optional sum row,
 * and then a new page starts. WriteCoverPage3 creates a chapter, adds it to the document and draws
 * a cover straight onto the page's direct content at fixed coordinates. The cover shows a wrapped
 * name, the report title and label/value pairs from data.Ztbxx.DicData. Both methods set page mode
 * 1 first, and fixed labels and dictionary keys come from
 * Resources.NativeCryptoHelper.DecryptPayloadText by number.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using ReportModels;

namespace PdfReports {
    internal partial class PdfReportWriter {
        /// <summary>
        /// Produces no return value; everything it builds goes into the section created from
        /// entry.ReportChapter and the chapter passed in, and the caller's writer supplies every
        /// font, cell and section.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDataReport(ReportData data, Chapter chapter, ReportEntry entry, PdfWriting.PdfReportWriter writer) {
            writer.SetPageMode(1);
            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
            // Every title property (text, font name, size, style, colour) comes from
            // entry.ReportTitle, so the report entry fully controls this heading.
            Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section.Add(title);

            writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            // The caption is a label phrase followed by a chunk joining data.Mc and data.Bh
            // between two fixed texts. Both parts use the same 9pt black font, fetched by the same
            // key.
            Phrase caption = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            Chunk nameChunk = new Chunk(data.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(17062) + data.Bh + Resources.NativeCryptoHelper.DecryptPayloadText(17068), writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            caption.Add(nameChunk);
            section.Add(caption);

            // Relative widths summing to 23, so the first column gets 1/23 of the table width and
            // the next three get 4/23 each. Every row below adds cells covering exactly these nine
            // columns, which keeps the grid aligned.
            float[] widths = { 1f, 4f, 4f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = writer.CreateTable(widths);
            // Marks the first row, the nine cells added next, as the header that iTextSharp
            // repeats when the table breaks across pages.
            table.HeaderRows = 1;
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20600), 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(37512), 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(37528), 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(37544), 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(37562), 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, contentFont);

            // rate and amount are reused for every row; total collects only the amounts of rows
            // that get a number, never a Title's own amount.
            decimal rate;
            decimal amount;
            decimal total = 0;
            int rowNo = 1;
            // Sentinel -1 means the list has no Title item. In that case every Data item is
            // printed; otherwise only Data items on the first Title's level are printed.
            int titleLevel = -1;
            if (data.ListCsxm.Any(item => item.DataType == EnumDataType.Title)) {
                // Guarded by Any, so FirstOrDefault finds a match here and .Level cannot hit a
                // null item. Later Titles with other levels do not change titleLevel.
                titleLevel = data.ListCsxm.FirstOrDefault(item => item.DataType == EnumDataType.Title).Level;
            }
            foreach (QingBiaoData item in data.ListCsxm) {
                // A Title row is unnumbered and fills only the third column and the amount column.
                // Its children are then listed right after it, one level deep; any Children of
                // those children are not drawn.
                if (item.DataType == EnumDataType.Title) {
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    writer.AddTableCell(table, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    // The Title's amount is displayed but not added to total, so the sum row
                    // counts only the child and data rows.
                    amount = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                    writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(amount, 4).ToString()), 1, 1, 2, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    // Each child row uses the same nine-cell layout as a Data row. rowNo keeps
                    // counting across titles, so numbering runs 1, 2, 3… through the whole table
                    // rather than restarting under each Title.
                    foreach (QingBiaoData child in item.Children) {
                        writer.AddTableCell(table, (rowNo++).ToString(), 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, contentFont);
                        // The rate and amount columns both parse dictionary text with
                        // ConvertToDecimal and pass it through MathRound with 4 before formatting.
                        // ConvertToFl formats the rate and ConvertToJe formats the amount.
                        rate = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18922)]);
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(rate, 4).ToString()), 1, 1, 2, 5, contentFont);
                        amount = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                        // Adds the converted amount before MathRound, so total is built from the
                        // unrounded values and rounded only once when the sum row is written.
                        total += amount;
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(amount, 4).ToString()), 1, 1, 2, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    }
                } else if (item.DataType == EnumDataType.Data) {
                    // Example: if the first Title has Level 1, a Data item with Level 1 is printed
                    // and one with Level 2 is skipped entirely. A skipped item neither takes a row
                    // number nor adds to total.
                    if (titleLevel == -1 || item.Level == titleLevel) {
                        writer.AddTableCell(table, (rowNo++).ToString(), 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, contentFont);
                        rate = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18922)]);
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(rate, 4).ToString()), 1, 1, 2, 5, contentFont);
                        amount = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                        total += amount;
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(amount, 4).ToString()), 1, 1, 2, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    }
                }
            }

            // The sum row appears only when entry.ReportTableSum.IsPrint is set. Its label passes
            // 5 where other cells pass 1, and the four cells after it complete the nine columns.
            if (entry.ReportTableSum.IsPrint) {
                Font sumFont = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 5, 1, 5, sumFont);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(total, 4).ToString()), 1, 1, 1, 5, sumFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont);
            }

            // The table goes into the section only after all rows are added, and NewPage then
            // makes the next content start on a fresh page.
            writer.AddElementToSection(table, section);
            section.NewPage();
        }

        /// <summary>
        /// Draws text with absolute coordinates in PDF points measured from the page's bottom-left
        /// corner, so positions do not follow the flow of earlier content. Every ShowTextAligned
        /// call must sit between the BeginText and EndText calls below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCoverPage3(XmData data, ReportEntry entry, PdfWriting.PdfReportWriter writer) {
            writer.SetPageMode(1);
            Chapter chapter = writer.CreateChapter(entry.ReportChapter, true);
            // The chapter is added to the document before drawing, so the direct-content text
            // lands on the page that chapter opens.
            writer.PdfDocument.Add(chapter);
            PdfContentByte content = writer.Writer.DirectContent;
            content.BeginText();
            content.SetFontAndSize(writer.LoadBaseFont(), 23f);
            string text = data.Xmxx.Mc;
            // The name is split into lines of 18 characters. lineCount is the ceiling of length /
            // 18, so 40 characters give 3 lines and 36 give 2. An empty name gives 0 lines and
            // leaves offset at 0.
            int lineLength = 18;
            int offset = 0;
            int lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            // A run of 36 underscores drawn under each name line; the last line's version is also
            // wrapped between two fixed texts.
            string underline = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineCount; i++) {
                string line = "";
                // The last line takes the leftover characters (4 of a 40-character name), or a
                // full 18 when the length divides evenly. Only earlier lines add 30 to offset, so
                // a 3-line name gives offset 60.
                if (i == lineCount - 1) {
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                    underline = Resources.NativeCryptoHelper.DecryptPayloadText(14446) + underline + Resources.NativeCryptoHelper.DecryptPayloadText(14458);
                } else {
                    line = text.Substring(i * lineLength, lineLength);
                    offset += 30;
                }
                // Lines are centered 18 points right of the page middle and step down 50 points
                // each: 762, 712, 662. Each underline sits 2 points lower at 760, 710, 660.
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, line, writer.PdfDocument.PageSize.Width / 2 + 33 - 15, 762 - i * 50, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, underline, writer.PdfDocument.PageSize.Width / 2 + 33 - 15, 760 - i * 50, 0);
            }
            content.SetFontAndSize(writer.LoadBaseFont(), (float)entry.ReportTitle.FontSize);
            // The title moves down by offset, so with a 3-line name it sits at 580 - 60 = 520
            // instead of 580.
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, entry.ReportTitle.Title, writer.PdfDocument.PageSize.Width / 2 + 33 - 15, 580 - offset, 0);
            content.SetFontAndSize(writer.LoadBaseFont(), 16);
            text = data.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19468)];
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33214), writer.PdfDocument.PageSize.Left + 50, 420, 0);
            if (text.Length <= 10) {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, writer.PdfDocument.PageSize.Left + 128, 422, 0);
            } else {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(0, 10), writer.PdfDocument.PageSize.Left + 125, 442 - offset, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(10), writer.PdfDocument.PageSize.Left + 125, 422 - offset, 0);
            }

            // Same label/value pattern as the field above, in the right-hand column starting 300
            // points in from the page's left edge.
            text = data.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32660)];
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(38420), writer.PdfDocument.PageSize.Left + 300, 420, 0);
            if (text.Length <= 10) {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, writer.PdfDocument.PageSize.Left + 394, 422, 0);
            } else {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(0, 10), writer.PdfDocument.PageSize.Left + 390, 442 - offset, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(10), writer.PdfDocument.PageSize.Left + 390, 422 - offset, 0);
            }

            // This field's label is two stacked texts at 320 and 300. A long value is drawn
            // higher, at 382 and 362 minus offset, rather than beside the label.
            text = data.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33348)];
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20176), writer.PdfDocument.PageSize.Left + 29, 320, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33362), writer.PdfDocument.PageSize.Left + 29, 300, 0);
            if (text.Length <= 10) {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, writer.PdfDocument.PageSize.Left + 128 - 4, 302, 0);
            } else {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(0, 10), writer.PdfDocument.PageSize.Left + 124, 382 - offset, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(10), writer.PdfDocument.PageSize.Left + 124, 362 - offset, 0);
            }

            // Repeats the two stacked labels of the field above in the right-hand column; a long
            // value again goes to 382 and 362 minus offset.
            text = data.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33420)];
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20176), writer.PdfDocument.PageSize.Left + 300, 320, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33362), writer.PdfDocument.PageSize.Left + 300, 300, 0);
            if (text.Length <= 10) {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, writer.PdfDocument.PageSize.Left + 398, 302, 0);
            } else {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(0, 10), writer.PdfDocument.PageSize.Left + 398, 382 - offset, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(10), writer.PdfDocument.PageSize.Left + 398, 362 - offset, 0);
            }

            // The last label/value pair sits at 180 with values at 182. Long values use 202 and
            // 182 minus offset.
            text = data.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33434)];
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33444), writer.PdfDocument.PageSize.Left + 50, 180, 0);
            if (text.Length <= 10) {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, writer.PdfDocument.PageSize.Left + 130, 182, 0);
            } else {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(0, 10), writer.PdfDocument.PageSize.Left + 125, 202 - offset, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(10), writer.PdfDocument.PageSize.Left + 125, 182 - offset, 0);
            }

            text = data.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33502)];
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33512), writer.PdfDocument.PageSize.Left + 320, 180, 0);
            if (text.Length <= 10) {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, writer.PdfDocument.PageSize.Left + 398, 182, 0);
            } else {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(0, 10), writer.PdfDocument.PageSize.Left + 393, 202 - offset, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(10), writer.PdfDocument.PageSize.Left + 393, 182 - offset, 0);
            }

            // Two dates share the 90-point baseline, each with its own label.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33570), writer.PdfDocument.PageSize.Left + 42, 90, 0);
            // An empty date is drawn as empty text. Otherwise Convert.ToDateTime parses it with
            // the current culture and it is reformatted with the format string from key 14090;
            // text that cannot be parsed throws.
            string firstDate = data.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32804)];
            if (firstDate != "") {
                DateTime date = Convert.ToDateTime(firstDate);
                firstDate = date.ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
            }
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, firstDate, writer.PdfDocument.PageSize.Left + 142, 90, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33590), writer.PdfDocument.PageSize.Left + 315, 90, 0);
            string secondDate = data.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33060)];
            // Same parse-and-format rule as the first date, written inline.
            if (secondDate != "") {
                secondDate = Convert.ToDateTime(secondDate).ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
            }
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, secondDate, writer.PdfDocument.PageSize.Left + 415, 90, 0);

            // Switches to 10pt for six small fixed texts. Four of them share one key and sit at
            // 410 and 290, beside the two upper field rows; two others sit at 170 near the last
            // field row.
            content.SetFontAndSize(writer.LoadBaseFont(), 10);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20482), writer.PdfDocument.PageSize.Left + 172, 410, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20482), writer.PdfDocument.PageSize.Left + 440, 410, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20482), writer.PdfDocument.PageSize.Left + 172, 290, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20482), writer.PdfDocument.PageSize.Left + 440, 290, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(38368), writer.PdfDocument.PageSize.Left + 138, 170, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(38368), writer.PdfDocument.PageSize.Left + 410, 170, 0);

            // Closes the text block opened by BeginText; the cover adds no new page itself.
            content.EndText();
        }
    }
}
