/*
 * Draws a fixed-layout cover page and builds titled table pages for PDF reports through
 * iTextSharp. WriteCoverPage7 adds a chapter to the document, then paints text straight onto the
 * page's direct content at absolute coordinates. It reads values from data.Xmxx and
 * data.Ztbxx.DicData and wraps long values by fixed character counts. WriteTitledSection and
 * WriteSectionPage add a section to a chapter passed in, while WriteChapterPage builds its own
 * chapter and adds it to the document last. All three table writers follow one order: fetch a
 * TableContext, set the page size, add a centred title, the table, an optional right-aligned
 * caption, then a page break.
 */
using System;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using ReportModels;
using ReportModels2;
using System.Data.SqlClient;
using Alvorio.CreatePdf;
using System.Drawing;
using iTextSharp.text;
using PdfReports2;
using PdfWriting;
using ReportExport;
using Resources;
namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Positions are absolute PDF points with the origin at the bottom-left, so a larger y sits
        /// higher on the page. One running offset, titleOffset, is subtracted from every y below
        /// the project name. A name that wraps onto more lines therefore pushes the whole lower
        /// layout down by 20 points per extra line. Values missing from Ztbxx.DicData are drawn as
        /// empty strings rather than skipped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCoverPage7(XmData data, ReportEntry entry, PdfReportWriter writer)
        {
            writer.SetPageSize(1);
            // The chapter is added to the document before any drawing, so the direct content below
            // writes onto the current page after the chapter has been placed.
            Chapter chapter = writer.CreateChapter(entry.ReportChapter, true);
            (writer.PdfDocument as iTextSharp.text.Document).Add(chapter);
            // DirectContent paints outside iTextSharp's flow layout: nothing drawn here moves
            // other content or starts a new page, and text is not wrapped by the library.
            PdfContentByte directContent = writer.Writer.DirectContent;
            // Every ShowTextAligned call has to sit between this BeginText and the EndText at the
            // end, with a font already set by SetFontAndSize.
            directContent.BeginText();
            // The project name from data.Xmxx.Mc drives the line wrapping and the titleOffset
            // computed below.
            string text = data.Xmxx.Mc;
            // Stays empty when the key is absent, and the amount line and its converted form then
            // both draw as empty.
            string amountText = "";
            if (data.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(19744)))
            {
                amountText = data.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19744)];
            }
            directContent.SetFontAndSize(writer.LoadBaseFont(), 16f);
            // Alignment 2 is right-aligned, so this header text ends at x = Left + 560 whatever
            // its length, at y 780 near the top of the page.
            directContent.ShowTextAligned(2, NativeCryptoHelper.DecryptPayloadText(50730) + data.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 560f, 780f, 0f);
            // The 23 pt size holds only for names of at most 18 characters. Longer names switch to
            // 12 pt with 42 characters per line, so a long name uses smaller, wider lines instead
            // of many tall ones.
            directContent.SetFontAndSize(writer.LoadBaseFont(), 23f);
            // charsPerLine is reused by every field block below, and each block sets it again
            // before use.
            int charsPerLine = 18;
            if (text.Length > 18)
            {
                directContent.SetFontAndSize(writer.LoadBaseFont(), 12f);
                charsPerLine = 42;
            }
            int titleOffset = 0;
            // Ceiling division. A 50-character name at 42 per line gives 50 % 42 = 8, so 50 / 42 +
            // 1 = 2 lines, while exactly 42 characters gives 1. An empty name gives 0 lines, so
            // the loop draws nothing and titleOffset stays 0.
            int lineCount = (text.Length % charsPerLine == 0) ? (text.Length / charsPerLine) : (text.Length / charsPerLine + 1);
            // The rule has twice as many underscores as characters per line: 36 for the short
            // layout, 84 for the long one. It is drawn under every line, and on the last line the
            // texts from DecryptPayloadText(14446) and (14458) are added around it.
            string underline = "".PadLeft(charsPerLine * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    // The last chunk takes the remainder, or a full line when the length divides
                    // evenly; with 50 characters at 42 per line it is Substring(42, 8). This
                    // branch runs once, so the underline is wrapped only once.
                    line = text.Substring(i * charsPerLine, (text.Length % charsPerLine != 0) ? (text.Length % charsPerLine) : charsPerLine);
                    underline = NativeCryptoHelper.DecryptPayloadText(14446) + underline + NativeCryptoHelper.DecryptPayloadText(14458);
                }
                else
                {
                    line = text.Substring(i * charsPerLine, charsPerLine);
                    // Only non-final lines add 20, so titleOffset ends as 20 × (lineCount − 1): 0
                    // for a one-line name and 20 for the 50-character example.
                    titleOffset += 20;
                }
                // Line spacing follows the font chosen earlier: 15 points for 12 pt text, 30 for
                // 23 pt. Each underline is drawn 2 points lower than its line, at 720 against 722.
                if (text.Length > 18)
                {
                    // Alignment 1 centres on x = half the page width + 18, so lines of different
                    // length stay on the same axis as the title below.
                    directContent.ShowTextAligned(1, line, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Width / 2f + 18f, (float)(722 - i * 15), 0f);
                    directContent.ShowTextAligned(1, underline, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Width / 2f + 18f, (float)(720 - i * 15), 0f);
                }
                else
                {
                    directContent.ShowTextAligned(1, line, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Width / 2f + 18f, (float)(722 - i * 30), 0f);
                    directContent.ShowTextAligned(1, underline, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Width / 2f + 18f, (float)(720 - i * 30), 0f);
                }
            }
            // With a one-line name the report title sits 32 points under it, at 690. In the
            // 50-character example it drops to 690 − 20 = 670.
            directContent.SetFontAndSize(writer.LoadBaseFont(), (float)entry.ReportTitle.FontSize);
            directContent.ShowTextAligned(1, entry.ReportTitle.Title, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Width / 2f + 18f, (float)(690 - titleOffset), 0f);
            directContent.SetFontAndSize(writer.LoadBaseFont(), 16f);
            // From here every y subtracts titleOffset, which keeps the label and value pairs at
            // fixed distances from the title. Alignment 0 is left-aligned at the given x.
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(55688), 33f, (float)(650 - titleOffset), 0f);
            // The value sits 2 points above its label (652 against 650), the same small lift used
            // by the other label and value pairs below.
            directContent.ShowTextAligned(0, amountText, 200f, (float)(652 - titleOffset), 0f);
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(51208), 65f, (float)(630 - titleOffset), 0f);
            // text is reused and cleared here, so an absent amount draws nothing rather than the
            // project name left from the wrapping loop.
            text = "";
            if (amountText != "")
            {
                // A non-empty amount must parse as a decimal under the current culture. Otherwise
                // Convert.ToDecimal throws a FormatException and the page stops mid-text.
                text = WriteCommon.MoneyChange(Convert.ToDecimal(amountText));
            }
            directContent.ShowTextAligned(0, text, 200f, (float)(632 - titleOffset), 0f);
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(33214), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 50f, (float)(450 - titleOffset), 0f);
            // Each field block clears text before its lookup, so a missing key draws nothing
            // instead of repeating the previous field's value.
            text = "";
            if (data.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(19468)))
            {
                text = data.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19468)];
            }
            // Values over 90 characters switch to 10 pt with 16 characters per line and 12-point
            // steps. Shorter ones keep the current 16 pt font with 10 per line and 20-point steps.
            if (text.Length > 90)
            {
                directContent.SetFontAndSize(writer.LoadBaseFont(), 10f);
                charsPerLine = 16;
                lineCount = ((text.Length % charsPerLine == 0) ? (text.Length / charsPerLine) : (text.Length / charsPerLine + 1));
                for (int i = 0; i < lineCount; i++)
                {
                    string line = "";
                    if (i == lineCount - 1)
                    {
                        line = text.Substring(i * charsPerLine, (text.Length % charsPerLine != 0) ? (text.Length % charsPerLine) : charsPerLine);
                    }
                    else
                    {
                        line = text.Substring(i * charsPerLine, charsPerLine);
                    }
                    // Wrapped lines climb (y = 452 + i × 12), so in PDF coordinates each further
                    // line sits above the previous one, not below it.
                    directContent.ShowTextAligned(0, line, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 128f, (float)(452 + i * 12 - titleOffset), 0f);
                }
            }
            else
            {
                // Example: a 25-character value gives 25 % 10 = 5, so 3 lines: Substring(0,10),
                // Substring(10,10), Substring(20,5). They are drawn at y 452, 472 and 492, each
                // minus titleOffset. An empty value gives 0 lines and draws nothing.
                charsPerLine = 10;
                lineCount = ((text.Length % charsPerLine == 0) ? (text.Length / charsPerLine) : (text.Length / charsPerLine + 1));
                for (int i = 0; i < lineCount; i++)
                {
                    string line = "";
                    if (i == lineCount - 1)
                    {
                        line = text.Substring(i * charsPerLine, (text.Length % charsPerLine != 0) ? (text.Length % charsPerLine) : charsPerLine);
                    }
                    else
                    {
                        line = text.Substring(i * charsPerLine, charsPerLine);
                    }
                    directContent.ShowTextAligned(0, line, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 128f, (float)(452 + i * 20 - titleOffset), 0f);
                }
            }
            // The font is reset because the long-value branch above leaves 10 pt in effect, and
            // without this the next labels would shrink.
            directContent.SetFontAndSize(writer.LoadBaseFont(), 16f);
            text = "";
            // This is the second column of the same row at x = Left + 300, with a two-part label
            // at 470 and 450; its value starts at Left + 412.
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(33272), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 300f, (float)(470 - titleOffset), 0f);
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(50746), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 300f, (float)(450 - titleOffset), 0f);
            if (data.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(32660)))
            {
                text = data.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32660)];
            }
            // Same wrapping rules and thresholds as the first field, drawn from x = Left + 412.
            if (text.Length > 90)
            {
                directContent.SetFontAndSize(writer.LoadBaseFont(), 10f);
                charsPerLine = 16;
                lineCount = ((text.Length % charsPerLine == 0) ? (text.Length / charsPerLine) : (text.Length / charsPerLine + 1));
                for (int i = 0; i < lineCount; i++)
                {
                    string line = "";
                    if (i == lineCount - 1)
                    {
                        line = text.Substring(i * charsPerLine, (text.Length % charsPerLine != 0) ? (text.Length % charsPerLine) : charsPerLine);
                    }
                    else
                    {
                        line = text.Substring(i * charsPerLine, charsPerLine);
                    }
                    directContent.ShowTextAligned(0, line, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 412f, (float)(452 + i * 12 - titleOffset), 0f);
                }
            }
            else
            {
                charsPerLine = 10;
                lineCount = ((text.Length % charsPerLine == 0) ? (text.Length / charsPerLine) : (text.Length / charsPerLine + 1));
                for (int i = 0; i < lineCount; i++)
                {
                    string line = "";
                    if (i == lineCount - 1)
                    {
                        line = text.Substring(i * charsPerLine, (text.Length % charsPerLine != 0) ? (text.Length % charsPerLine) : charsPerLine);
                    }
                    else
                    {
                        line = text.Substring(i * charsPerLine, charsPerLine);
                    }
                    directContent.ShowTextAligned(0, line, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 412f, (float)(452 + i * 20 - titleOffset), 0f);
                }
            }
            directContent.SetFontAndSize(writer.LoadBaseFont(), 16f);
            text = "";
            // The lower row draws one pair of labels in two columns, left at Left + 29 and right
            // at Left + 300, and each column takes its value from its own key.
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20176), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 29f, (float)(340 - titleOffset), 0f);
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(33362), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 29f, (float)(320 - titleOffset), 0f);
            if (data.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33348)))
            {
                text = data.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33348)];
            }
            if (text.Length > 90)
            {
                directContent.SetFontAndSize(writer.LoadBaseFont(), 10f);
                charsPerLine = 16;
                lineCount = ((text.Length % charsPerLine == 0) ? (text.Length / charsPerLine) : (text.Length / charsPerLine + 1));
                for (int i = 0; i < lineCount; i++)
                {
                    string line = "";
                    if (i == lineCount - 1)
                    {
                        line = text.Substring(i * charsPerLine, (text.Length % charsPerLine != 0) ? (text.Length % charsPerLine) : charsPerLine);
                    }
                    else
                    {
                        line = text.Substring(i * charsPerLine, charsPerLine);
                    }
                    directContent.ShowTextAligned(0, line, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 124f, (float)(322 + i * 12 - titleOffset), 0f);
                }
            }
            else
            {
                charsPerLine = 10;
                lineCount = ((text.Length % charsPerLine == 0) ? (text.Length / charsPerLine) : (text.Length / charsPerLine + 1));
                for (int i = 0; i < lineCount; i++)
                {
                    string line = "";
                    if (i == lineCount - 1)
                    {
                        line = text.Substring(i * charsPerLine, (text.Length % charsPerLine != 0) ? (text.Length % charsPerLine) : charsPerLine);
                    }
                    else
                    {
                        line = text.Substring(i * charsPerLine, charsPerLine);
                    }
                    directContent.ShowTextAligned(0, line, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 124f, (float)(322 + i * 20 - titleOffset), 0f);
                }
            }
            // Reset to 16 pt for the same reason as before each block: a long value in the
            // previous field leaves 10 pt set.
            directContent.SetFontAndSize(writer.LoadBaseFont(), 16f);
            text = "";
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20176), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 300f, (float)(340 - titleOffset), 0f);
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(33362), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 300f, (float)(320 - titleOffset), 0f);
            if (data.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33420)))
            {
                text = data.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33420)];
            }
            if (text.Length > 90)
            {
                directContent.SetFontAndSize(writer.LoadBaseFont(), 10f);
                charsPerLine = 16;
                lineCount = ((text.Length % charsPerLine == 0) ? (text.Length / charsPerLine) : (text.Length / charsPerLine + 1));
                for (int i = 0; i < lineCount; i++)
                {
                    string line = "";
                    if (i == lineCount - 1)
                    {
                        line = text.Substring(i * charsPerLine, (text.Length % charsPerLine != 0) ? (text.Length % charsPerLine) : charsPerLine);
                    }
                    else
                    {
                        line = text.Substring(i * charsPerLine, charsPerLine);
                    }
                    directContent.ShowTextAligned(0, line, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 398f, (float)(322 + i * 12 - titleOffset), 0f);
                }
            }
            else
            {
                charsPerLine = 10;
                lineCount = ((text.Length % charsPerLine == 0) ? (text.Length / charsPerLine) : (text.Length / charsPerLine + 1));
                for (int i = 0; i < lineCount; i++)
                {
                    string line = "";
                    if (i == lineCount - 1)
                    {
                        line = text.Substring(i * charsPerLine, (text.Length % charsPerLine != 0) ? (text.Length % charsPerLine) : charsPerLine);
                    }
                    else
                    {
                        line = text.Substring(i * charsPerLine, charsPerLine);
                    }
                    directContent.ShowTextAligned(0, line, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 398f, (float)(322 + i * 20 - titleOffset), 0f);
                }
            }
            directContent.SetFontAndSize(writer.LoadBaseFont(), 16f);
            text = "";
            // The next row sits at y 190, and its single-line label pairs with a value starting at
            // Left + 130.
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(33444), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 50f, (float)(190 - titleOffset), 0f);
            if (data.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33434)))
            {
                text = data.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33434)];
            }
            if (text.Length > 90)
            {
                directContent.SetFontAndSize(writer.LoadBaseFont(), 10f);
                charsPerLine = 16;
                lineCount = ((text.Length % charsPerLine == 0) ? (text.Length / charsPerLine) : (text.Length / charsPerLine + 1));
                for (int i = 0; i < lineCount; i++)
                {
                    string line = "";
                    if (i == lineCount - 1)
                    {
                        line = text.Substring(i * charsPerLine, (text.Length % charsPerLine != 0) ? (text.Length % charsPerLine) : charsPerLine);
                    }
                    else
                    {
                        line = text.Substring(i * charsPerLine, charsPerLine);
                    }
                    directContent.ShowTextAligned(0, line, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 130f, (float)(192 + i * 12 - titleOffset), 0f);
                }
            }
            else
            {
                charsPerLine = 10;
                lineCount = ((text.Length % charsPerLine == 0) ? (text.Length / charsPerLine) : (text.Length / charsPerLine + 1));
                for (int i = 0; i < lineCount; i++)
                {
                    string line = "";
                    if (i == lineCount - 1)
                    {
                        line = text.Substring(i * charsPerLine, (text.Length % charsPerLine != 0) ? (text.Length % charsPerLine) : charsPerLine);
                    }
                    else
                    {
                        line = text.Substring(i * charsPerLine, charsPerLine);
                    }
                    directContent.ShowTextAligned(0, line, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 130f, (float)(192 + i * 20 - titleOffset), 0f);
                }
            }
            directContent.SetFontAndSize(writer.LoadBaseFont(), 16f);
            text = "";
            // The right-hand counterpart of that row, with its label at Left + 320 and its value
            // at Left + 393.
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(33512), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 320f, (float)(190 - titleOffset), 0f);
            if (data.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33502)))
            {
                text = data.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33502)];
            }
            if (text.Length > 90)
            {
                directContent.SetFontAndSize(writer.LoadBaseFont(), 10f);
                charsPerLine = 16;
                lineCount = ((text.Length % charsPerLine == 0) ? (text.Length / charsPerLine) : (text.Length / charsPerLine + 1));
                for (int i = 0; i < lineCount; i++)
                {
                    string line = "";
                    if (i == lineCount - 1)
                    {
                        line = text.Substring(i * charsPerLine, (text.Length % charsPerLine != 0) ? (text.Length % charsPerLine) : charsPerLine);
                    }
                    else
                    {
                        line = text.Substring(i * charsPerLine, charsPerLine);
                    }
                    directContent.ShowTextAligned(0, line, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 393f, (float)(192 + i * 12 - titleOffset), 0f);
                }
            }
            else
            {
                charsPerLine = 10;
                lineCount = ((text.Length % charsPerLine == 0) ? (text.Length / charsPerLine) : (text.Length / charsPerLine + 1));
                for (int i = 0; i < lineCount; i++)
                {
                    string line = "";
                    if (i == lineCount - 1)
                    {
                        line = text.Substring(i * charsPerLine, (text.Length % charsPerLine != 0) ? (text.Length % charsPerLine) : charsPerLine);
                    }
                    else
                    {
                        line = text.Substring(i * charsPerLine, charsPerLine);
                    }
                    directContent.ShowTextAligned(0, line, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 393f, (float)(192 + i * 20 - titleOffset), 0f);
                }
            }
            // The bottom row at y 90 holds two labelled dates, and both are formatted with the
            // pattern from DecryptPayloadText(14090).
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(33570), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 42f, (float)(90 - titleOffset), 0f);
            string firstDate = "";
            if (data.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(32804)))
            {
                firstDate = data.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32804)];
            }
            // A non-empty first date must be text Convert.ToDateTime accepts in the current
            // culture, or a FormatException is thrown. The second date uses TryParse instead.
            if (firstDate != "")
            {
                DateTime dateTime = Convert.ToDateTime(firstDate);
                firstDate = dateTime.ToString(NativeCryptoHelper.DecryptPayloadText(14090));
            }
            directContent.ShowTextAligned(0, firstDate, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 142f, (float)(90 - titleOffset), 0f);
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(33590), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 315f, (float)(90 - titleOffset), 0f);
            // Starts empty so an absent key draws nothing at Left + 415.
            string secondDate = "";
            if (data.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33060)))
            {
                secondDate = data.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33060)];
            }
            DateTime secondDateValue;
            if (secondDate != "" && DateTime.TryParse(secondDate, out secondDateValue))
            {
                // An empty value is drawn as an empty string, and text that is no date as it stands.
                secondDate = secondDateValue.ToString(NativeCryptoHelper.DecryptPayloadText(14090));
            }
            directContent.ShowTextAligned(0, secondDate, (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 415f, (float)(90 - titleOffset), 0f);
            // The closing notes are set in 10 pt at fixed spots under the value rows, at 438, 308
            // and 178 minus titleOffset, with one note placed in each column.
            directContent.SetFontAndSize(writer.LoadBaseFont(), 10f);
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20482), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 172f, (float)(438 - titleOffset), 0f);
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20482), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 440f, (float)(438 - titleOffset), 0f);
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20498), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 172f, (float)(308 - titleOffset), 0f);
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20498), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 440f, (float)(308 - titleOffset), 0f);
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20516), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 138f, (float)(178 - titleOffset), 0f);
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(33632), (writer.PdfDocument as iTextSharp.text.Document).PageSize.Left + 410f, (float)(178 - titleOffset), 0f);
            // Closes the text block opened by BeginText, leaving 10 pt as the current font.
            directContent.EndText();
        }

        /// <summary>
        /// Adds one table page as a section of the given chapter, with report data built from unit
        /// and entry. In iTextSharp a section reaches the PDF only when its chapter is added to the
        /// document, so nothing is written here directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteTitledSection(XmData data, ReportData unit, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            // The as cast yields null when GetReportData returns anything but a TableContext. The
            // section then still gets the title and page break, but no table or caption.
            TableContext report = ReportRenderer.GetReportData(unit, entry) as TableContext;
            writer.SetPageSize(1);
            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
            // The small-title font is kept for the caption added further down.
            iTextSharp.text.Font font = writer.CreateFont(entry.ReportSmallTitle.Font, entry.ReportSmallTitle.FontSize, entry.ReportSmallTitle.FontStyle, entry.ReportSmallTitle.FontColor);
            writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            string text = entry.ReportTitle.Title;
            // When the row map holds the key from DecryptPayloadText(28960), its value is put in
            // front of the configured title.
            if (report != null && report.GetRowMap().ContainsKey(NativeCryptoHelper.DecryptPayloadText(28960)))
            {
                text = report.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(28960)] + entry.ReportTitle.Title;
            }
            Paragraph paragraph = new Paragraph(text, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            // Alignment 1 centres the title, and the 2 used for the caption below right-aligns it.
            paragraph.Alignment = 1;
            section.Add(paragraph);

            if (report != null)
                ReportRenderer.AddSectionTable(entry, writer, report, section);
            // The caption is the text from DecryptPayloadText(15864) followed by the row map's
            // value for the key from DecryptPayloadText(28978), in the small-title font.
            if (report != null && report.GetRowMap() != null && report.GetRowMap().ContainsKey(NativeCryptoHelper.DecryptPayloadText(28978)))
            {
                Paragraph paragraph2 = new Paragraph(NativeCryptoHelper.DecryptPayloadText(15864) + report.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(28978)], font);
                paragraph2.Alignment = 2;
                section.Add(paragraph2);
            }
            // The page break follows the caption so the next content starts on a fresh page.
            section.NewPage();
        }
        /// <summary>
        /// Same steps as WriteTitledSection, except that the report data comes from data rather
        /// than a separate ReportData unit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSectionPage(XmData data, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            TableContext report = ReportRenderer.GetReportData(data, entry) as TableContext;
            writer.SetPageSize(1);
            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
            iTextSharp.text.Font font = writer.CreateFont(entry.ReportSmallTitle.Font, entry.ReportSmallTitle.FontSize, entry.ReportSmallTitle.FontStyle, entry.ReportSmallTitle.FontColor);
            writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            string text = entry.ReportTitle.Title;
            if (report != null && report.GetRowMap().ContainsKey(NativeCryptoHelper.DecryptPayloadText(28960)))
            {
                text = report.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(28960)] + entry.ReportTitle.Title;
            }
            Paragraph paragraph = new Paragraph(text, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            paragraph.Alignment = 1;
            section.Add(paragraph);

            if (report != null)
                ReportRenderer.AddSectionTable(entry, writer, report, section);
            if (report != null && report.GetRowMap() != null && report.GetRowMap().ContainsKey(NativeCryptoHelper.DecryptPayloadText(28978)))
            {
                Paragraph paragraph2 = new Paragraph(NativeCryptoHelper.DecryptPayloadText(15864) + report.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(28978)], font);
                paragraph2.Alignment = 2;
                section.Add(paragraph2);
            }
            section.NewPage();
        }
        /// <summary>
        /// Builds a whole chapter holding one table page and adds it to the document itself. Unlike
        /// the two section writers, it puts the table in through AddChapterTable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteChapterPage(XmData data, ReportEntry entry, PdfReportWriter writer)
        {

            TableContext report = ReportRenderer.GetReportData(data, entry) as TableContext;
            writer.SetPageSize(1);
            // Created like the cover page's chapter but not added yet, because its content has to
            // go in first.
            Chapter chapter = writer.CreateChapter(entry.ReportChapter, true);
            iTextSharp.text.Font font = writer.CreateFont(entry.ReportSmallTitle.Font, entry.ReportSmallTitle.FontSize, entry.ReportSmallTitle.FontStyle, entry.ReportSmallTitle.FontColor);
            writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            string text = entry.ReportTitle.Title;
            if (report != null && report.GetRowMap().ContainsKey(NativeCryptoHelper.DecryptPayloadText(28960)))
            {
                text = report.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(28960)] + entry.ReportTitle.Title;
            }
            Paragraph paragraph = new Paragraph(text, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            paragraph.Alignment = 1;
            chapter.Add(paragraph);
            
            if (report != null)
                ReportRenderer.AddChapterTable(entry, writer, report, chapter);
            // The extra null check on the row map only guards the caption, while the title lookup
            // above calls ContainsKey on it directly.
            if (report != null && report.GetRowMap() != null && report.GetRowMap().ContainsKey(NativeCryptoHelper.DecryptPayloadText(28978)))
            {
                Paragraph paragraph2 = new Paragraph(NativeCryptoHelper.DecryptPayloadText(15864) + report.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(28978)], font);
                paragraph2.Alignment = 2;
                chapter.Add(paragraph2);
            }
            chapter.NewPage();
            // iTextSharp renders a chapter's content when it is added to the document, so this
            // must come after the title, table, caption and page break.
            writer.PdfDocument.Add(chapter);
        }
    }
}
