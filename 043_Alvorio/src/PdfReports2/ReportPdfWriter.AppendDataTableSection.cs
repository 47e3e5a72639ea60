/*
 * Builds parts of a PDF report with iTextSharp. AppendDataTableSection runs only when a flag in
 * report.DicData matches. It then adds a titled section with a seven-column table filled from
 * report.ListFbfx, plus an optional row holding the sum of the last column. DrawCoverPage and
 * DrawAlternateCoverPage each add a fresh chapter to the open document. They then paint a cover at
 * fixed coordinates on the writer's direct content, wrapping long text by character count rather
 * than by measured width. All three rely on the passed PdfReportWriter for fonts, tables and the
 * document they write into.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels;
using PdfWriting;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Adds the table section to the given chapter. If the flag in report.DicData does not
        /// match, nothing at all is written, not even the title.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AppendDataTableSection(XmData project, ReportData report, Chapter chapter, ReportEntry settings, PdfReportWriter writer)
        {
            // The DicData indexer is read directly, not through ContainsKey, so the flag entry has
            // to be present in the report data.
            if (report.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)] == Resources.NativeCryptoHelper.DecryptPayloadText(12942))
            {
                writer.SetPageLayout(1);
                // The same decrypted text serves as both the section name and the centred title
                // paragraph below it.
                iTextSharp.text.Section section = writer.AddSection2(Resources.NativeCryptoHelper.DecryptPayloadText(42518), 1, chapter);
                iTextSharp.text.Paragraph title = new iTextSharp.text.Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(42518), writer.CreateFont(settings.ReportTitle.Font, settings.ReportTitle.FontSize, settings.ReportTitle.FontStyle, settings.ReportTitle.FontColor));
                // In iTextSharp, alignment 1 is Element.ALIGN_CENTER.
                title.Alignment = 1;
                section.Add(title);
                // These two fonts come from the report settings and are used by every header and
                // body cell below.
                iTextSharp.text.Font headerFont = writer.CreateFont(settings.ReportTableHeader.Font, settings.ReportTableHeader.FontSize, settings.ReportTableHeader.FontStyle, settings.ReportTableHeader.FontColor),
                    contentFont = writer.CreateFont(settings.ReportTableContent.Font, settings.ReportTableContent.FontSize, settings.ReportTableContent.FontStyle, settings.ReportTableContent.FontColor);
                // The label is a phrase with report.Mc appended as a second chunk, so both render
                // on one line in the same fixed 9-point black font.
                iTextSharp.text.Phrase namePhrase = new iTextSharp.text.Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9.0f, 0, Alvorio.CreatePdf.Color.BLACK));
                iTextSharp.text.Chunk nameChunk = new iTextSharp.text.Chunk(report.Mc, writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9.0f, 0, Alvorio.CreatePdf.Color.BLACK));
                namePhrase.Add(nameChunk);
                section.Add(namePhrase);
                // The seven relative column widths are shared out in proportion to the table
                // width. For example, the third column gets 5/17 of it.
                float[] widths = new float[] { 1, 3, 5, 2, 2, 2, 2 };
                iTextSharp.text.pdf.PdfPTable table = writer.CreateTable(widths);
                // With HeaderRows = 1, iTextSharp repeats the first row at the top of every page
                // the table spills onto.
                table.HeaderRows = 1;
                // A PdfPTable fills cells left to right and wraps after seven, so every row built
                // below must add exactly seven cells or all later rows shift.
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, headerFont);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20600), 1, 1, 1, 5, headerFont);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(40080), 1, 1, 1, 5, headerFont);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20624), 1, 1, 1, 5, headerFont);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20636), 1, 1, 1, 5, headerFont);
                // The header's last two columns are a nested two-column table: one cell spanning
                // its width, then two cells under it.
                widths = new float[] { 2, 2 };
                iTextSharp.text.pdf.PdfPTable subTable = writer.CreateTable(widths);
                writer.AddTableCell(subTable, Resources.NativeCryptoHelper.DecryptPayloadText(37418), 1, 2, 1, 5, headerFont);
                writer.AddTableCell(subTable, Resources.NativeCryptoHelper.DecryptPayloadText(20702), 1, 1, 1, 5, headerFont);
                writer.AddTableCell(subTable, Resources.NativeCryptoHelper.DecryptPayloadText(20756), 1, 1, 1, 5, headerFont);
                // Added after the five header cells, the nested table has to take up the last two
                // of the seven columns for the header row to close.
                writer.AddElementCell(table, subTable, 1, 2);
                // rowNumber runs across the whole table, so numbering continues from one group's
                // children into the next group and into plain rows.
                int rowNumber = 1;
                decimal total = 0;
                // level stays -1 when no entry matches the predicate, and then every Fbfx entry is
                // listed. Otherwise only Fbfx entries at the first match's level are listed.
                int level = -1;
                if (report.ListFbfx.Any(PredicateCache.SharedInstance.MatchesDataType1Rule62))
                    level = report.ListFbfx.FirstOrDefault(PredicateCache.SharedInstance.MatchesDataType1Rule62).Level;
                foreach (QingBiaoData item in report.ListFbfx)
                {
                    // Dot entries act as group headers: they print their own row only when the
                    // DicData condition holds and they have children.
                    if (item.DataType == EnumDataType.Dot)
                    {
                        if (item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(40124)] == Resources.NativeCryptoHelper.DecryptPayloadText(11482) && item.Children.Count != 0)
                        {
                            // The font created here is not passed on; the cells use contentFont.
                            writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 1, Alvorio.CreatePdf.Color.BLACK);
                            // Group row: two blank cells, the formatted name, then four blank
                            // cells, which makes seven.
                            writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                            writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                            writer.AddFormattedTableCell(table, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            writer.AddTableCell(table, "", 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, "", 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                            writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                            // Only children accepted by the shared predicate get numbered rows.
                            // The group row above is printed even if none of them pass.
                            foreach (QingBiaoData child in item.Children.Where(PredicateCache.SharedInstance.MatchesDataType2Rule63))
                            {
                                writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK);
                                // The post-increment prints the current number and then advances
                                // it, so the first data row shows 1.
                                writer.AddTableCell(table, (rowNumber++).ToString(), 1, 1, 1, 5, contentFont);
                                writer.AddTableCell(table, child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, contentFont);
                                // The third column joins two DicData values with a decrypted
                                // separator between them.
                                writer.AddFormattedTableCell(table, child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + Resources.NativeCryptoHelper.DecryptPayloadText(15864) + child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21728)], 1, 1, 0, 5, contentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                                writer.AddFormattedTableCell(table, child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, contentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]), 1, 1, 2, 5, contentFont);
                                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, contentFont);
                                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 2, 5, contentFont);
                                // The sum uses the same field that is printed in the last column.
                                // Convert.ToDecimal parses with the current culture and throws on
                                // text that is not a number.
                                total += Convert.ToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                            }
                        }
                    }
                    else if (item.DataType == EnumDataType.Fbfx)
                    {
                        // Fbfx rows build the same seven cells as the Dot children, from the
                        // entry's own DicData.
                        if (level == -1 || item.Level == level)
                        {
                            writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK);
                            writer.AddTableCell(table, (rowNumber++).ToString(), 1, 1, 1, 5, contentFont);
                            writer.AddTableCell(table, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, contentFont);
                            writer.AddFormattedTableCell(table, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + Resources.NativeCryptoHelper.DecryptPayloadText(15864) + item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21728)], 1, 1, 0, 5, contentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            writer.AddFormattedTableCell(table, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, contentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 2, 5, contentFont);
                            // Each listed Fbfx row adds to the same running total as the Dot
                            // children, so the sum covers both kinds of row.
                            total += Convert.ToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                        }
                    }
                }
                // The sum row is also seven cells: two blanks, a label, three blanks and the
                // total. The total is the sum of every row listed above, whether or not this row
                // is printed.
                if (settings.ReportTableSum.IsPrint)
                {
                    writer.CreateFont(settings.ReportTableSum.Font, settings.ReportTableSum.FontSize, settings.ReportTableSum.FontStyle, settings.ReportTableSum.FontColor);
                    writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                    writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(42542), 1, 1, 1, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
                    writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(total.ToString()), 1, 1, 2, 5, contentFont);
                }
                // The table is added only after all rows exist, and the section then ends with a
                // page break so whatever follows starts on a new page.
                writer.AddElementToSection(table, section);
                section.NewPage();
            }
        }

        /// <summary>
        /// Draws the cover on the page opened by the new chapter. Text is placed with absolute
        /// coordinates through DirectContent, so it does not flow with the document.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawCoverPage(XmData project, ReportEntry settings, PdfReportWriter writer)
        {
            writer.SetPageLayout(1);
            // Adding the chapter to the document is what opens the page the direct content is
            // drawn on.
            Chapter coverChapter = writer.CreateChapter(settings.ReportChapter, true);
            writer.PdfDocument.Add(coverChapter);
            iTextSharp.text.pdf.PdfContentByte content = writer.Writer.DirectContent;
            // Every ShowTextAligned call must sit between BeginText and EndText, which closes the
            // block at the end.
            content.BeginText();
            content.SetFontAndSize(writer.LoadBaseFont(), 18);
            // The name is taken from Xmxx.Mc only when the DicData key exists. Otherwise it is
            // empty, lineCount is 0, and neither the name nor its underline is drawn.
            string text = project.Xmxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(12252)) ? project.Xmxx.Mc : "";
            // lineCount is the length divided by 25, rounded up. For 60 characters, 60 % 25 = 10,
            // so there are 60 / 25 + 1 = 3 lines. offset grows by 30 for each line except the
            // last, so it reaches 60 and shifts every later element down by that much.
            int lineLength = 25, offset = 0, lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            // The underline is 50 underscores, twice the line length.
            string underline = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    // On the last line the remainder is taken, or a full 25 characters when the
                    // length divides evenly. With 60 characters that is Substring(50, 10).
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                    // Only the last line's underline gets the decrypted prefix and suffix, because
                    // the reassignment happens on the final pass.
                    underline = Resources.NativeCryptoHelper.DecryptPayloadText(14446) + underline + Resources.NativeCryptoHelper.DecryptPayloadText(14458);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                    offset += 30;
                }
                // Align 1 centres the text on the x value; 0 left-aligns from it. Each line is 30
                // points lower, with its underline 2 points below it.
                content.ShowTextAligned(1, line, writer.PdfDocument.PageSize.Width / 2 + 18, 762 - i * 30, 0);
                content.ShowTextAligned(1, underline, writer.PdfDocument.PageSize.Width / 2 + 18, 760 - i * 30, 0);
            }
            content.SetFontAndSize(writer.LoadBaseFont(), (float)settings.ReportTitle.FontSize);
            // The title is pushed down by offset, so a longer name moves it lower. With 3 name
            // lines it sits at 600 - 60 = 540.
            content.ShowTextAligned(1, settings.ReportTitle.Title, writer.PdfDocument.PageSize.Width / 2 + 18, 600 - offset, 0);
            content.SetFontAndSize(writer.LoadBaseFont(), 16);
            text = project.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(19468)) ? project.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19468)] : "";
            // The label is drawn left-aligned at x = 50. The wrapped value goes at x = 160 in
            // 24-character lines.
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(32820), 50, writer.PdfDocument.PageSize.Height - 450 - offset, 0);
            lineLength = 24;
            lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                }
                content.ShowTextAligned(0, line, 160, writer.PdfDocument.PageSize.Height - 448 + (lineCount - 1) * 20 - i * 20 - offset, 0);
            }
            // Same layout as the block above, 120 points lower.
            text = project.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(32660)) ? project.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32660)] : "";
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(32942), 50, writer.PdfDocument.PageSize.Height - 570 - offset, 0);
            lineLength = 24;
            lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                }
                content.ShowTextAligned(0, line, 160, writer.PdfDocument.PageSize.Height - 568 + (lineCount - 1) * 20 - i * 20 - offset, 0);
            }
            // Missing keys give empty text, and empty text draws nothing at the centred date
            // position.
            text = project.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33060)) ? project.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33060)] : "";
            DateTime date;
            if (text != "" && DateTime.TryParse(text, out date))
            {
                // The stored date is parsed with the current culture and re-formatted. Unparseable
                // text is printed as it stands, and empty text is left blank.
                text = date.ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
            }
            content.ShowTextAligned(1, text, writer.PdfDocument.PageSize.Width / 2, writer.PdfDocument.PageSize.Height - 680 - offset, 0);
            content.SetFontAndSize(writer.LoadBaseFont(), 10);
            // The same decrypted text is drawn twice at 10 points, each 20 points below one of the
            // two labels and starting 20 points left of centre.
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20482), writer.PdfDocument.PageSize.Width / 2 - 20, writer.PdfDocument.PageSize.Height - 470 - offset, 0);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20482), writer.PdfDocument.PageSize.Width / 2 - 20, writer.PdfDocument.PageSize.Height - 590 - offset, 0);
            content.EndText();
        }

        /// <summary>
        /// Same structure as DrawCoverPage with a different layout. Name lines are 35 characters
        /// wide at 15 points, 25 points apart, and offset grows by 20 per extra line.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawAlternateCoverPage(XmData project, ReportEntry settings, PdfReportWriter writer)
        {
            writer.SetPageLayout(1);
            Chapter coverChapter = writer.CreateChapter(settings.ReportChapter, true);
            writer.PdfDocument.Add(coverChapter);
            iTextSharp.text.pdf.PdfContentByte content = writer.Writer.DirectContent;
            content.BeginText();
            content.SetFontAndSize(writer.LoadBaseFont(), 15);
            string text = project.Xmxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(12252)) ? project.Xmxx.Mc : "";
            int lineLength = 35, offset = 0, lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            string underline = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    // The last-line remainder works as in DrawCoverPage. For 80 characters, lines
                    // of 35, 35 and 10 are drawn and offset becomes 40.
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                    underline = Resources.NativeCryptoHelper.DecryptPayloadText(14446) + underline + Resources.NativeCryptoHelper.DecryptPayloadText(14458);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                    offset += 20;
                }
                // Unlike DrawCoverPage, the name is centred on the exact page centre, while the
                // title below still uses centre + 18.
                content.ShowTextAligned(1, line, writer.PdfDocument.PageSize.Width / 2, 762 - i * 25, 0);
                content.ShowTextAligned(1, underline, writer.PdfDocument.PageSize.Width / 2, 760 - i * 25, 0);
            }
            content.SetFontAndSize(writer.LoadBaseFont(), (float)settings.ReportTitle.FontSize);
            content.ShowTextAligned(1, settings.ReportTitle.Title, writer.PdfDocument.PageSize.Width / 2 + 18, 650 - offset, 0);
            content.SetFontAndSize(writer.LoadBaseFont(), 15);
            text = project.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(19468)) ? project.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19468)] : "";
            // The labels sit at x = 35 here. The wrapped values start at x = 125 in 29-character
            // lines.
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(32522), 35, writer.PdfDocument.PageSize.Height - 380 - offset, 0);
            lineLength = 29;
            lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                }
                // The last line of this block lands at Height - 378 - offset, and earlier lines
                // sit 20 points higher each.
                content.ShowTextAligned(0, line, 125, writer.PdfDocument.PageSize.Height - 378 + (lineCount - 1) * 20 - i * 20 - offset, 0);
            }
            text = project.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(32660)) ? project.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32660)] : "";
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(32670), 35, writer.PdfDocument.PageSize.Height - 580 - offset, 0);
            lineLength = 29;
            lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                }
                content.ShowTextAligned(0, line, 125, writer.PdfDocument.PageSize.Height - 578 + (lineCount - 1) * 20 - i * 20 - offset, 0);
            }
            // This date comes from a different Ztbxx key than in DrawCoverPage.
            text = project.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(32804)) ? project.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32804)] : "";
            if (text != "")
            {
                // Convert.ToDateTime parses with the current culture and throws FormatException on
                // non-empty text that is not a date. Only empty text skips the conversion.
                text = Convert.ToDateTime(text).ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
            }
            content.ShowTextAligned(1, text, writer.PdfDocument.PageSize.Width / 2, writer.PdfDocument.PageSize.Height - 680 - offset, 0);
            content.SetFontAndSize(writer.LoadBaseFont(), 10);
            // The two marks sit 20 points below their labels, as on the other cover.
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20482), writer.PdfDocument.PageSize.Width / 2 - 20, writer.PdfDocument.PageSize.Height - 400 - offset, 0);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20482), writer.PdfDocument.PageSize.Width / 2 - 20, writer.PdfDocument.PageSize.Height - 600 - offset, 0);
            content.EndText();
        }
    }
}
