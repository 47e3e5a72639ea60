/*
 * Builds two report pages in an iTextSharp document from one project's data. The summary page
 * draws text at fixed coordinates on the writer's direct content. The detail page builds a
 * seven-column table with running totals. Both methods first call writer.PreparePage(1) and create
 * a chapter from the report entry. The summary method adds its chapter before drawing, while the
 * table method adds its chapter only after the table is filled. Label texts come from the resource
 * helper by numeric key, field values come from DicData lookups, and money values go through the
 * WriteCommon helpers for parsing, rounding and formatting.
 */
using System;
using System.Linq;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace PdfReports
{
    partial class PdfReportWriter
    {
        /// <summary>
        /// Draws the summary page as absolute text. Each y coordinate is measured down from the
        /// page top (Height minus a fixed amount minus offset). Fields that wrap onto extra lines
        /// raise offset, which pushes every later row lower. Labels sit at x 50 and values at x 130
        /// or 180. Each value is drawn 2 points higher than its label, for example 128 against 130.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSummaryPage(DataBaseInterFace.Model.XmData data, ReportModels.ReportEntry entry, PdfWriting.PdfReportWriter writer)
        {

            writer.PreparePage(1);
            Chapter chapter = writer.CreateChapter(entry.ReportChapter, true);
            // Text drawn through DirectContent goes onto the writer's current page, so the chapter
            // is added before any drawing starts.
            writer.PdfDocument.Add(chapter);
            PdfContentByte content = writer.Writer.DirectContent;
            // Every ShowTextAligned call below must sit between this BeginText and the EndText at
            // the end of the method. A font must also be set before the first text is shown.
            content.BeginText();
            // charsPerLine is the wrap width used for the project name. offset is the extra
            // downward shift, in points, that builds up as fields take more lines.
            int charsPerLine = 25;
            int offset = 0;
            content.SetFontAndSize(writer.LoadBaseFont(), (float)entry.ReportTitle.FontSize);
            // The title is centred on the page width at a fixed y of 800, not one measured from
            // the page height. offset is still 0 here.
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, entry.ReportTitle.Title, writer.PdfDocument.PageSize.Width / 2, 800 - offset, 0);
            content.SetFontAndSize(writer.LoadBaseFont(), 16f);
            string text = data.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19468)];
            // Values under 25 characters fit on one line. Longer values are split at Length/2, so
            // a 31-character value prints as 15 characters and then 16 on a second row 20 points
            // lower.
            if (text.Length < 25)
            {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33662), 50, writer.PdfDocument.PageSize.Height - 130, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, 130, writer.PdfDocument.PageSize.Height - 127, 0);
            }
            else
            {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33662), 50, writer.PdfDocument.PageSize.Height - 130, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(0, text.Length / 2), 130, writer.PdfDocument.PageSize.Height - 128, 0);
                // This is a plain assignment, not an addition. It matches an addition only because
                // offset is still 0 at this point.
                offset = 20;
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33784), 50, writer.PdfDocument.PageSize.Height - 130 - offset, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(text.Length / 2), 130, writer.PdfDocument.PageSize.Height - 128 - offset, 0);
            }
            text = data.Xmxx.Mc;
            // The line count is the ceiling of Length/25. A 60-character name gives 60/25 = 2,
            // plus 1 for the remainder of 10, so 3 lines of 25, 25 and 10 characters. An empty
            // name gives 0 lines, so neither its label nor any value is drawn and offset stays
            // unchanged.
            int lineCount = text.Length % charsPerLine == 0 ? text.Length / charsPerLine : text.Length / charsPerLine + 1;
            for (int lineIndex = 0; lineIndex < lineCount; lineIndex++)
            {
                string line = "";
                if (lineIndex == lineCount - 1)
                {
                    // The last chunk takes the remainder, or a full 25 characters when the length
                    // is an exact multiple. For a 50-character name, the second chunk starts at 25
                    // and takes 25 characters, so Substring never runs past the end.
                    line = text.Substring(lineIndex * charsPerLine, text.Length % charsPerLine != 0 ? text.Length % charsPerLine : charsPerLine);
                    offset += 20;
                }
                else
                {
                    line = text.Substring(lineIndex * charsPerLine, charsPerLine);
                    // offset grows before each line is drawn, so even the first name line sits 20
                    // points below the 160 baseline.
                    offset += 20;
                }
                // Only the first name line gets the main label. Later lines reuse the same
                // continuation label key as the split row above.
                if (lineIndex == 0)
                {
                    content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33912), 50, writer.PdfDocument.PageSize.Height - 160 - offset, 0);
                }
                else
                {
                    content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33784), 50, writer.PdfDocument.PageSize.Height - 160 - offset, 0);
                }
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, line, 130, writer.PdfDocument.PageSize.Height - 158 - offset, 0);
            }
            // The amount is printed twice: first as the raw stored string at 190, then 20 points
            // lower as the converted text from WriteCommon.MoneyChange.
            text = data.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19744)];
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(34032), 50, writer.PdfDocument.PageSize.Height - 190 - offset, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, 180, writer.PdfDocument.PageSize.Height - 188 - offset, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(34148), 50, writer.PdfDocument.PageSize.Height - 210 - offset, 0);
            // The same raw amount string is printed in figures above and in words here;
            // the tolerant conversion is used so an empty stored value counts as zero.
            text = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(text));
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, 180, writer.PdfDocument.PageSize.Height - 208 - offset, 0);
            text = data.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20018)];
            // Uses the same half-split rule as the first field. Here offset is increased with +=,
            // so the extra 20 points also shift every row drawn after this one.
            if (text.Length < 25)
            {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(34272), 50, writer.PdfDocument.PageSize.Height - 330 - offset, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, 180, writer.PdfDocument.PageSize.Height - 328 - offset, 0);
            }
            else
            {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(34272), 50, writer.PdfDocument.PageSize.Height - 330 - offset, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(0, text.Length / 2), 180, writer.PdfDocument.PageSize.Height - 328 - offset, 0);
                offset += 20;
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(34394), 50, writer.PdfDocument.PageSize.Height - 330 - offset, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(text.Length / 2), 180, writer.PdfDocument.PageSize.Height - 328 - offset, 0);
            }
            text = data.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20162)];
            // A heading row at 450 is followed by the label and value row at 470.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20176), 50, writer.PdfDocument.PageSize.Height - 450 - offset, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(34522), 50, writer.PdfDocument.PageSize.Height - 470 - offset, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, 180, writer.PdfDocument.PageSize.Height - 468 - offset, 0);
            text = data.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32804)];
            // An empty date string is left empty, so only the label prints. A non-empty value is
            // parsed with Convert.ToDateTime under the current culture and throws FormatException
            // if it cannot be parsed. It is then reformatted with a format string taken from the
            // resources.
            if (text != "")
            {
                text = Convert.ToDateTime(text).ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
            }
            string dateLine = Resources.NativeCryptoHelper.DecryptPayloadText(38330) + text;
            // The date line sits near the bottom of the page at 710, still shifted by offset.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, dateLine, 50, writer.PdfDocument.PageSize.Height - 710 - offset, 0);
            // The two 10-point notes are drawn last, but their coordinates (350 and 490 plus
            // offset) place them among the earlier rows, starting 20 points left of the page
            // centre.
            content.SetFontAndSize(writer.LoadBaseFont(), 10f);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20482), writer.PdfDocument.PageSize.Width / 2 - 20, writer.PdfDocument.PageSize.Height - 350 - offset, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(38352), writer.PdfDocument.PageSize.Width / 2 - 20, writer.PdfDocument.PageSize.Height - 490 - offset, 0);
            // Closes the text block opened by BeginText. Leaving it out would leave the content
            // stream unbalanced.
            content.EndText();

        }

        /// <summary>
        /// Builds the detail table. Its header has three single cells, then a nested four-column
        /// table that fills the remaining four of the seven columns. Body rows come first from the
        /// filtered gGcList nodes, then from QtxxList. An optional sum row follows. Every row
        /// supplies exactly seven cells, so the grid never shifts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDetailTable(DataBaseInterFace.Model.XmData data, ReportModels.ReportEntry entry, PdfWriting.PdfReportWriter writer)
        {


            writer.PreparePage(1);
            Chapter chapter = writer.CreateChapter(entry.ReportChapter, true);
            Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            chapter.Add(title);
            Phrase projectPhrase = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(24362), writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            Chunk projectChunk = new Chunk(data.Xmxx.Mc, writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            projectPhrase.Add(projectChunk);
            chapter.Add(projectPhrase);
            // These relative column widths make the name column four times as wide as the index
            // column and twice as wide as each money column.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f };
            Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            PdfPTable table = writer.CreateTable(widths);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, Element.ALIGN_CENTER, 5, headerFont);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36172), 1, 1, Element.ALIGN_CENTER, 5, headerFont);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, Element.ALIGN_CENTER, 5, headerFont);
            // A new array is assigned rather than the old one being changed, so the outer table's
            // widths stay as they were.
            widths = new float[] { 2f, 2f, 2f, 2f };
            PdfPTable subTable = writer.CreateTable(widths);
            // The first subtable cell spans all four columns as a group heading. The next four
            // cells form the second header row.
            writer.AddTableCell(subTable, Resources.NativeCryptoHelper.DecryptPayloadText(36202), 1, 4, Element.ALIGN_CENTER, 5, headerFont);
            writer.AddTableCell(subTable, Resources.NativeCryptoHelper.DecryptPayloadText(21534), 1, 1, Element.ALIGN_CENTER, 5, headerFont);
            writer.AddTableCell(subTable, Resources.NativeCryptoHelper.DecryptPayloadText(58168), 1, 1, Element.ALIGN_CENTER, 5, headerFont);
            writer.AddTableCell(subTable, Resources.NativeCryptoHelper.DecryptPayloadText(24448), 1, 1, Element.ALIGN_CENTER, 5, headerFont);
            writer.AddTableCell(subTable, Resources.NativeCryptoHelper.DecryptPayloadText(22152), 1, 1, Element.ALIGN_CENTER, 5, headerFont);
            writer.AddElementCell(table, subTable, 1, 4);
            // rowNumber carries on from the node rows into the QtxxList rows, so numbering has no
            // break between the two lists.
            int rowNumber = 1;
            decimal amountTotal = 0;
            decimal secondTotal = 0;
            decimal thirdTotal = 0;
            decimal fourthTotal = 0;
            decimal itemTotal = 0;
            // Only nodes that pass the PredicateCache check become rows.
            foreach (DataBaseInterFace.Model.Dwgc node in from candidate in data.gGcList where PredicateCache.Instance.IsLbKindTwoA(candidate) select candidate)
            {
                writer.AddTableCell(table, (rowNumber++).ToString(), 1, 1, Element.ALIGN_CENTER,
5, contentFont);
                writer.AddTableCell(table, node.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, Element.ALIGN_LEFT,
5, contentFont);
                // The same rounded value is both displayed and added to its total, so the sum row
                // agrees with the figures shown above it.
                decimal amount = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(node.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19744)]), 4);
                amountTotal += amount;
                writer.AddTableCell(table, WriteCommon.ConvertToJe(amount.ToString()), 1, 1, Element.ALIGN_RIGHT,
5, contentFont);
                decimal secondValue = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(node.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]), 4);
                secondTotal += secondValue;
                writer.AddTableCell(table, WriteCommon.ConvertToJe(secondValue.ToString()), 1, 1, Element.ALIGN_RIGHT,
5, contentFont);
                decimal thirdValue = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(node.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21452)]), 4);
                thirdTotal += thirdValue;
                writer.AddTableCell(table, WriteCommon.ConvertToJe(thirdValue.ToString()), 1, 1, Element.ALIGN_RIGHT,
5, contentFont);
                decimal fourthValue = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(node.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21466)]), 4);
                fourthTotal += fourthValue;
                writer.AddTableCell(table, WriteCommon.ConvertToJe(fourthValue.ToString()), 1, 1, Element.ALIGN_RIGHT,
5, contentFont);
                // itemSum adds the unrounded Hj of filtered ListDwhz entries from the node's
                // direct children only. Deeper descendants are not visited.
                decimal itemSum = 0;
                foreach (DataBaseInterFace.Model.Dwgc child in node.Children)
                {
                    foreach (DataBaseInterFace.Model.QingBiaoData item in from candidate in child.ListDwhz where PredicateCache.Instance.IsFylbKindA(candidate) select candidate)
                    {
                        itemSum += item.Hj;
                    }
                }
                itemTotal += itemSum;
                writer.AddTableCell(table, WriteCommon.ConvertToJe(itemSum.ToString()), 1, 1, Element.ALIGN_RIGHT,
5, contentFont);
            }
            // These rows add only to amountTotal. The four empty cells pad the row to seven
            // columns and leave the other totals unchanged.
            foreach (DataBaseInterFace.Model.QingBiaoData other in data.QtxxList)
            {
                writer.AddTableCell(table, (rowNumber++).ToString(), 1, 1, Element.ALIGN_CENTER,
5, contentFont);
                writer.AddTableCell(table, other.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27072)], 1, 1, Element.ALIGN_LEFT,
5, contentFont);
                decimal otherAmount = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(other.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27104)]), 4);
                amountTotal += otherAmount;
                writer.AddTableCell(table, WriteCommon.ConvertToJe(otherAmount.ToString()), 1, 1, Element.ALIGN_RIGHT,
5, contentFont);
                writer.AddTableCell(table, "", 1, 1, Element.ALIGN_RIGHT,
5, headerFont);
                writer.AddTableCell(table, "", 1, 1, Element.ALIGN_RIGHT,
5, headerFont);
                writer.AddTableCell(table, "", 1, 1, Element.ALIGN_RIGHT,
5, headerFont);
                writer.AddTableCell(table, "", 1, 1, Element.ALIGN_RIGHT,
5, headerFont);

            }
            // The sum label spans the index and name columns (span 2), followed by the five
            // totals. The row is skipped entirely when IsPrint is false.
            if (entry.ReportTableSum.IsPrint)
            {
                Font sumFont = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 2, Element.ALIGN_CENTER,
5, sumFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(amountTotal.ToString()), 1, 1, Element.ALIGN_RIGHT,
5, sumFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(secondTotal.ToString()), 1, 1, Element.ALIGN_RIGHT,
5, sumFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(thirdTotal.ToString()), 1, 1, Element.ALIGN_RIGHT,
5, sumFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(fourthTotal.ToString()), 1, 1, Element.ALIGN_RIGHT,
5, sumFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(itemTotal.ToString()), 1, 1, Element.ALIGN_RIGHT,
5, sumFont);
            }
            // The finished table is added to the chapter before NewPage. The chapter reaches the
            // document only with this final Add, so nothing from this method is written to the
            // document until then.
            chapter.Add(table);
            chapter.NewPage();
            writer.PdfDocument.Add(chapter);


        }
    }
}
