/*
 * Draws a cover page straight onto the PDF writer's direct content at fixed coordinates, outside
 * the flow of sections. WriteCover opens a chapter and reads two nodes from the global cache,
 * storing two of their attributes back on the cache. It then draws labels and values from the top
 * of the page down. Long values are cut into fixed-width lines, and the extra height of the first
 * two wrapped values is carried in offset and extraOffset so that everything drawn after them
 * moves down as well. The page ends with NewPage.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Xml;
using PdfWriterDialog;


namespace Reports
{
    public class tCover_SYTAVIO
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            string amount = string.Empty;
            XmlNode node;
            XmlElement element;
            Chapter chapter = pdfGenerate.CreateChapter(global::StringResources.Strings.Get(0));
            pdfGenerate.AddInChapter(chapter, true);
            node = globalCache.ReadNode(global::StringResources.Strings.Get(11820));
            element = (XmlElement)node;
            // strXMMC is stored on the cache and read back below as the second wrapped value.
            globalCache.strXMMC = element.GetAttribute(global::StringResources.Strings.Get(888));
            node = globalCache.ReadNode(global::StringResources.Strings.Get(15560));
            element = (XmlElement)node;
            // This attribute must hold a decimal because it is converted for the line drawn
            // further down; an empty string fails to parse.
            amount = element.GetAttribute(global::StringResources.Strings.Get(8270));
            globalCache.strTBDW = element.GetAttribute(global::StringResources.Strings.Get(15582));
            string firstValue = "";
            // When the attribute is absent, firstValue stays empty, its wrapping loop runs zero
            // times and only its label is drawn.
            if (element.HasAttribute(global::StringResources.Strings.Get(11934)))
            {
                firstValue = element.GetAttribute(global::StringResources.Strings.Get(11934));
            }
            string lastValue = element.GetAttribute(global::StringResources.Strings.Get(12034));
            // Width in characters of each wrapped line; offset collects 20 points for every extra
            // line the first value needs.
            int lineLength = 25;
            int offset = 0;
            // Positions are in PDF points from the bottom-left corner of the page, so subtracting
            // from Height moves text down.
            iTextSharp.text.pdf.PdfContentByte content = pdfGenerate.Pdfwriter.DirectContent;
            // Every ShowTextAligned call must sit between BeginText and EndText.
            content.BeginText();
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 21f);
            // offset is still 0 here, so this heading's y is a fixed 800 and is not measured from
            // the page height.
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, global::StringResources.Strings.Get(8270), pdfGenerate.GetPageSize().Width / 2f - 50f, 800 - offset, 0f);
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
            string text = firstValue;
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, global::StringResources.Strings.Get(15076), 50f, pdfGenerate.GetPageSize().Height - 130f, 0f);
            // Ceiling division: 60 characters at 25 per line give 60 % 25 = 10, hence 2 + 1 = 3
            // lines, while exactly 50 gives 2.
            int lineCount = ((text.Length % lineLength == 0) ? (text.Length / lineLength) : (text.Length / lineLength + 1));
            // Fifty underscores, twice the line width, drawn 2 points below each text line.
            string underline = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    // The last line takes the remainder, or a full width when the length divides
                    // evenly; 60 characters become lines of 25, 25 and 10.
                    line = text.Substring(i * lineLength, (text.Length % lineLength != 0) ? (text.Length % lineLength) : lineLength);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                    // Only lines before the last add 20, so a 3-line value pushes everything below
                    // it down by 40 points.
                    offset += 20;
                }
                // Each line sits 20 points below the one before, starting level with the label at
                // Height - 130.
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, line, 130f, pdfGenerate.GetPageSize().Height - 128f - i * 20, 0f);
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, underline, 130f, pdfGenerate.GetPageSize().Height - 130f - i * 20, 0f);
            }
            text = globalCache.strXMMC;
            lineCount = ((text.Length % lineLength == 0) ? (text.Length / lineLength) : (text.Length / lineLength + 1));
            int extraOffset = 0;
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, global::StringResources.Strings.Get(8282), 50f, pdfGenerate.GetPageSize().Height - 160f - offset, 0f);
            // This value wraps at 26 characters, so the line count is recomputed for that width;
            // its extra lines go into extraOffset and not into offset.
            lineLength = 26;
            lineCount = ((text.Length % lineLength == 0) ? (text.Length / lineLength) : (text.Length / lineLength + 1));
            underline = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * lineLength, (text.Length % lineLength != 0) ? (text.Length % lineLength) : lineLength);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                    extraOffset += 20;
                }
                // Shifted down by offset so it clears the first value's extra lines.
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, line, 130f, pdfGenerate.GetPageSize().Height - 158f - i * 20 - offset, 0f);
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, underline, 130f, pdfGenerate.GetPageSize().Height - 160f - i * 20 - offset, 0f);
            }
            text = amount;
            // From here on every label subtracts both offsets, so it sits below both wrapped
            // values.
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, global::StringResources.Strings.Get(8650), 50f, pdfGenerate.GetPageSize().Height - 190f - offset - extraOffset, 0f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text, 180f, pdfGenerate.GetPageSize().Height - 188f - offset - extraOffset, 0f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, global::StringResources.Strings.Get(8766), 50f, pdfGenerate.GetPageSize().Height - 210f - offset - extraOffset, 0f);
            // MoneyChange turns the parsed amount into the text drawn beside the next label;
            // Convert.ToDecimal throws on an empty or non-numeric amount.
            text = PDFCommon.MoneyChange(Convert.ToDecimal(text));
            // Up to 20 characters fit on one line; longer text is split at its midpoint (26
            // characters give 13 and 13), and the second half goes 20 points lower beside a second
            // label.
            if (text.Length <= 20)
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text, 180f, pdfGenerate.GetPageSize().Height - 208f - offset - extraOffset, 0f);
            }
            else
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text.Substring(0, text.Length / 2), 180f, pdfGenerate.GetPageSize().Height - 208f - offset - extraOffset, 0f);
                // The extra 20 goes into offset, so every block drawn after this one also moves
                // down.
                offset += 20;
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, global::StringResources.Strings.Get(8890), 50f, pdfGenerate.GetPageSize().Height - 210f - offset - extraOffset, 0f);
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text.Substring(text.Length / 2), 180f, pdfGenerate.GetPageSize().Height - 208f - offset - extraOffset, 0f);
            }
            text = globalCache.strTBDW;
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, global::StringResources.Strings.Get(15198), 50f, pdfGenerate.GetPageSize().Height - 330f - offset - extraOffset, 0f);
            lineLength = 25;
            // Same ceiling-division wrap at 25 characters as the first value.
            lineCount = ((text.Length % lineLength == 0) ? (text.Length / lineLength) : (text.Length / lineLength + 1));
            underline = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * lineLength, (text.Length % lineLength != 0) ? (text.Length % lineLength) : lineLength);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                }
                // Lines stack upward: the first is raised by (lineCount - 1) × 20 so the last
                // lands at Height - 328, level with the label; with 2 lines they sit at -308 and
                // -328 before the offsets.
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, line, 140f, pdfGenerate.GetPageSize().Height - 328f + (lineCount - 1) * 20 - i * 20 - offset - extraOffset, 0f);
            }
            text = lastValue;
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, global::StringResources.Strings.Get(11472), 50f, pdfGenerate.GetPageSize().Height - 420f - offset - extraOffset, 0f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, global::StringResources.Strings.Get(15320), 50f, pdfGenerate.GetPageSize().Height - 440f - offset - extraOffset, 0f);
            lineLength = 25;
            lineCount = ((text.Length % lineLength == 0) ? (text.Length / lineLength) : (text.Length / lineLength + 1));
            underline = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * lineLength, (text.Length % lineLength != 0) ? (text.Length % lineLength) : lineLength);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                }
                // Same upward stacking as above, here ending level with the label at Height - 440.
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, line, 140f, pdfGenerate.GetPageSize().Height - 438f + (lineCount - 1) * 20 - i * 20 - offset - extraOffset, 0f);
            }
            // Empty text gives lineCount 0, so this block draws only its label.
            text = "";
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, global::StringResources.Strings.Get(15438), 50f, pdfGenerate.GetPageSize().Height - 530f - offset - extraOffset, 0f);
            lineLength = 25;
            lineCount = ((text.Length % lineLength == 0) ? (text.Length / lineLength) : (text.Length / lineLength + 1));
            underline = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * lineLength, (text.Length % lineLength != 0) ? (text.Length % lineLength) : lineLength);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                }
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, line, 140f, pdfGenerate.GetPageSize().Height - 528f + (lineCount - 1) * 20 - i * 20 - offset - extraOffset, 0f);
            }
            string note = global::StringResources.Strings.Get(15592);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, note, 50f, pdfGenerate.GetPageSize().Height - 600f - offset - extraOffset, 0f);
            // The font drops to 10 points for three notes placed from the page centre, each 10
            // points below the labels at 330, 440 and 530.
            content.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, global::StringResources.Strings.Get(364), (float)pdfGenerate.GetPageSize().Width / 2f - 20f, pdfGenerate.GetPageSize().Height - 340f - offset - extraOffset, 0f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, global::StringResources.Strings.Get(11744), (float)pdfGenerate.GetPageSize().Width / 2f - 20f, pdfGenerate.GetPageSize().Height - 450f - offset - extraOffset, 0f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, global::StringResources.Strings.Get(11762), (float)pdfGenerate.GetPageSize().Width / 2f - 20f, pdfGenerate.GetPageSize().Height - 540f - offset - extraOffset, 0f);
            // Closes the text block opened by BeginText before the page is ended.
            content.EndText();
            PDFGenerate.Instance.NewPage();
        }
    }
}
