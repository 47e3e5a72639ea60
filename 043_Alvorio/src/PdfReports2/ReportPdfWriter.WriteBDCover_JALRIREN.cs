/*
 * Draws two fixed-layout report cover pages as absolutely positioned text on the PDF writer's
 * direct content. Each method calls pdfCommon to start a section and add a chapter, then opens one
 * text block. It wraps the project name from xm.Xmxx.Mc into fixed-length lines, and the lines
 * beyond the first add to an offset that is subtracted from every later y coordinate, so the whole
 * page below the name shifts down together. It then writes labels from
 * NativeCryptoHelper.DecryptPayloadText next to values looked up in xm.Ztbxx.DicData, reformatting
 * date values that parse.
 */
using ReportModels;
using PdfWriting;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Resources;
using System;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes a single-page cover: the wrapped name with underscore rules, the report title,
        /// two wrapped dictionary values with their labels, and a date centred near the bottom.
        /// Coordinates are in PDF points with the origin at the bottom-left, so Height minus a
        /// constant measures down from the top edge.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteBDCover_JALRIREN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            //分节
            pdfCommon.SetSection(1);
            // The chapter is added to the document before any direct-content drawing. The absolute
            // text below is therefore drawn on the page that is current after the chapter has been
            // added.
            Chapter ch = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(ch);
            //封面文字
            PdfContentByte cb = pdfCommon.Writer.DirectContent;
            // Every ShowTextAligned call in this method comes between this BeginText and the
            // EndText at the end. iTextSharp needs text operators to be inside such a block, and
            // it needs a font to be set before the first text is shown.
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 18);
            string text = xm.Xmxx.Mc;//，划行，先按每行指定字数
            int step = 25;
            int offset = 0;
            // This is ceiling division. For example, 60 characters with step 25 gives 60 % 25 =
            // 10, which is not zero, so 60 / 25 + 1 = 3 lines. 50 characters gives exactly 2
            // lines. An empty name gives 0 lines, so the loop draws nothing.
            int lineNum = text.Length % step == 0 ? text.Length / step : text.Length / step + 1;//行数
            // The rule is twice as many underscores as the characters per line (50 here). Each
            // wrapped line of the name gets this rule drawn under it.
            string waven = "".PadLeft(step * 2, '_');//分隔符
            for (int i = 0; i < lineNum; i++)
            {
                string wt = "";
                if (i == lineNum - 1)
                {
                    // The last chunk takes the remainder, or a full step when the length divides
                    // evenly. With 60 characters, chunks 0 and 1 take 25 characters each and chunk
                    // 2 starts at 50 and takes 10. This keeps Substring inside the string.
                    wt = text.Substring(i * step, text.Length % step != 0 ? text.Length % step : step);
                    // Only the final rule is wrapped in the two decrypted strings. Because waven
                    // is reassigned here, the change takes effect on the last iteration only.
                    waven = Resources.NativeCryptoHelper.DecryptPayloadText(14446) + waven + Resources.NativeCryptoHelper.DecryptPayloadText(14458);
                }
                else
                {
                    wt = text.Substring(i * step, step);

                    // Every line except the last adds 30 points of offset. A 3-line name therefore
                    // gives offset 60, and everything drawn after the loop moves down by 60
                    // points.
                    offset += 30;
                }
                // The rows step down 30 points each, from y = 762. The rule is drawn 2 points
                // below its text row, at 760 - i * 30, so it sits just under the characters.
                cb.ShowTextAligned(Element.ALIGN_CENTER, wt, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 762 - i * 30, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, waven, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 760 - i * 30, 0);
            }
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            // The title's y is 600 minus the offset, so a long name pushes the title down instead
            // of overlapping it.
            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 600 - offset, 0);
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            text = xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19468)];//被执行人姓名
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(32820), 50, pdfCommon.PdfDocument.PageSize.Height - 450 - offset, 0);
            step = 24;
            // The value is wrapped at 24 characters per line. The waven built on the next line is
            // not drawn in this loop.
            lineNum = text.Length % step == 0 ? text.Length / step : text.Length / step + 1;//行数
            waven = "".PadLeft(step * 2, '_');//分隔符
            for (int i = 0; i < lineNum; i++)
            {
                string wt = "";
                if (i == lineNum - 1)
                {
                    wt = text.Substring(i * step, text.Length % step != 0 ? text.Length % step : step);
                }
                else
                {
                    wt = text.Substring(i * step, step);
                }
                // Lines are stacked upward so that the last line always sits at Height - 448 -
                // offset, next to the label drawn at -450. For example, with 3 lines the rows fall
                // at -408, -428 and -448. A long value therefore grows toward the top of the page
                // rather than into the next field.
                cb.ShowTextAligned(Element.ALIGN_LEFT, wt, 160, pdfCommon.PdfDocument.PageSize.Height - 448 + (lineNum - 1) * 20 - i * 20 - offset, 0);
            }
            text = xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32660)];//执行依据文号
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(32942), 50, pdfCommon.PdfDocument.PageSize.Height - 570 - offset, 0);
            step = 24;
            lineNum = text.Length % step == 0 ? text.Length / step : text.Length / step + 1;//行数
            waven = "".PadLeft(step * 2, '_');//分隔符
            for (int i = 0; i < lineNum; i++)
            {
                string wt = "";
                if (i == lineNum - 1)
                {
                    wt = text.Substring(i * step, text.Length % step != 0 ? text.Length % step : step);
                }
                else
                {
                    wt = text.Substring(i * step, step);
                }
                // The same upward stacking is used as for the previous field, anchored 120 points
                // lower at Height - 568 - offset.
                cb.ShowTextAligned(Element.ALIGN_LEFT, wt, 160, pdfCommon.PdfDocument.PageSize.Height - 568 + (lineNum - 1) * 20 - i * 20 - offset, 0);
            }
            // A non-empty value that parses as a date is formatted; any other text is printed as
            // it stands. An empty value skips formatting
            // and prints nothing.
            string bzxdw = xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33060)];//决定书下达日期
            // DateTime.TryParse uses the current culture. If parsing fails, the raw dictionary
            // text is kept unchanged.
            DateTime bzxdwDate;
            if (bzxdw != "" && DateTime.TryParse(bzxdw, out bzxdwDate))
            {
                bzxdw = bzxdwDate.ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
            }
            text = bzxdw;
            // The date is centred horizontally at exactly half the page width, without the +18
            // shift used for the name and title.
            cb.ShowTextAligned(Element.ALIGN_CENTER, text, pdfCommon.PdfDocument.PageSize.Width / 2, pdfCommon.PdfDocument.PageSize.Height - 680 - offset, 0);
            // The smaller 10-point font applies to the two decrypted strings drawn after it,
            // placed just below the two wrapped fields at -470 and -590.
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20482), pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 470 - offset, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20482), pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 590 - offset, 0);
            // EndText closes the text block opened by BeginText at the start of this method.
            cb.EndText();
        }

        //黑龙江履行皆合同督促调查令
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteZBCover1_JALRIREN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            //分节
            pdfCommon.SetSection(1);
            // This follows the same chapter-first sequence as the first cover. The name block here
            // is centred at half the width minus 15 instead of plus 18.
            Chapter ch = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(ch);
            //封面文字
            PdfContentByte cb = pdfCommon.Writer.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 18);
            string text = xm.Xmxx.Mc;//，划行，先按每行指定字数
            int step = 25;
            int offset = 0;
            int lineNum = text.Length % step == 0 ? text.Length / step : text.Length / step + 1;//行数
            string waven = "".PadLeft(step * 2, '_');//分隔符
            for (int i = 0; i < lineNum; i++)
            {
                string wt = "";
                if (i == lineNum - 1)
                {
                    wt = text.Substring(i * step, text.Length % step != 0 ? text.Length % step : step);
                    waven = Resources.NativeCryptoHelper.DecryptPayloadText(14446) + waven + Resources.NativeCryptoHelper.DecryptPayloadText(14458);
                }
                else
                {
                    wt = text.Substring(i * step, step);

                    // Each extra name line adds 20 points of offset here, while the rows
                    // themselves still step down 30 points. A 3-line name gives offset 40.
                    offset += 20;
                }
                cb.ShowTextAligned(Element.ALIGN_CENTER, wt, pdfCommon.PdfDocument.PageSize.Width / 2 - 15, 762 - i * 30, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, waven, pdfCommon.PdfDocument.PageSize.Width / 2 - 15, 760 - i * 30, 0);
            }
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 21);
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            // The title's y is 680 minus the offset, using the title's own font size set on the
            // line just before.
            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 680 - offset, 0);
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 12);
            // The fields are laid out in two columns. Labels go at Left + 62 and Left + 315, and
            // their values go at Left + 125 to 130 and Left + 390, at 12-point size.
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(41712), pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 320 - offset, 0);
            text = xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19468)];//被执行人姓名
            // Every value field in this method wraps at 15 characters, because each value has only
            // about half the page width.
            step = 15;
            lineNum = text.Length % step == 0 ? text.Length / step : text.Length / step + 1;//行数
            waven = "".PadLeft(step * 2, '_');//分隔符
            for (int i = 0; i < lineNum; i++)
            {
                string wt = "";
                if (i == lineNum - 1)
                {
                    wt = text.Substring(i * step, text.Length % step != 0 ? text.Length % step : step);
                }
                else
                {
                    wt = text.Substring(i * step, step);
                }
                // This keeps the bottom-anchored stacking. The last line sits at Height - 318 -
                // offset, and earlier lines rise 20 points each. A 31-character value becomes 3
                // lines at -278, -298 and -318.
                cb.ShowTextAligned(Element.ALIGN_LEFT, wt, pdfCommon.PdfDocument.PageSize.Left + 125, pdfCommon.PdfDocument.PageSize.Height - 318 + (lineNum - 1) * 20 - i * 20 - offset, 0);
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(41792), pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 320 - offset, 0);
            text = xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32660)];//执行依据文号
            step = 15;
            lineNum = text.Length % step == 0 ? text.Length / step : text.Length / step + 1;//行数
            waven = "".PadLeft(step * 2, '_');//分隔符
            for (int i = 0; i < lineNum; i++)
            {
                string wt = "";
                if (i == lineNum - 1)
                {
                    wt = text.Substring(i * step, text.Length % step != 0 ? text.Length % step : step);
                }
                else
                {
                    wt = text.Substring(i * step, step);
                }
                // This is the right-column value on the same row, using the same bottom anchor at
                // -318.
                cb.ShowTextAligned(Element.ALIGN_LEFT, wt, pdfCommon.PdfDocument.PageSize.Left + 390, pdfCommon.PdfDocument.PageSize.Height - 318 + (lineNum - 1) * 20 - i * 20 - offset, 0);
            }
            // Two label lines are drawn 20 points apart, at -440 and -460. The value that follows
            // is anchored at -458, level with the second label line.
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20176), pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 440 - offset, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(36012), pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 460 - offset, 0);
            text = xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33348)];//法院名称
            step = 15;
            lineNum = text.Length % step == 0 ? text.Length / step : text.Length / step + 1;//行数
            waven = "".PadLeft(step * 2, '_');//分隔符
            for (int i = 0; i < lineNum; i++)
            {
                string wt = "";
                if (i == lineNum - 1)
                {
                    wt = text.Substring(i * step, text.Length % step != 0 ? text.Length % step : step);
                }
                else
                {
                    wt = text.Substring(i * step, step);
                }
                // The left-column value in this row starts at Left + 130, slightly further right
                // than the other left-column values.
                cb.ShowTextAligned(Element.ALIGN_LEFT, wt, pdfCommon.PdfDocument.PageSize.Left + 130, pdfCommon.PdfDocument.PageSize.Height - 458 + (lineNum - 1) * 20 - i * 20 - offset, 0);
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20176), pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 440 - offset, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(41872), pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 460 - offset, 0);
            text = xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33420)];//全名
            step = 15;
            lineNum = text.Length % step == 0 ? text.Length / step : text.Length / step + 1;//行数
            waven = "".PadLeft(step * 2, '_');//分隔符
            for (int i = 0; i < lineNum; i++)
            {
                string wt = "";
                if (i == lineNum - 1)
                {
                    wt = text.Substring(i * step, text.Length % step != 0 ? text.Length % step : step);
                }
                else
                {
                    wt = text.Substring(i * step, step);
                }
                // The right-column value for this row uses the same -458 anchor as its left
                // neighbour.
                cb.ShowTextAligned(Element.ALIGN_LEFT, wt, pdfCommon.PdfDocument.PageSize.Left + 390, pdfCommon.PdfDocument.PageSize.Height - 458 + (lineNum - 1) * 20 - i * 20 - offset, 0);
            }
            // This row is 140 points below the previous one, and its values are anchored at -598.
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(41952), pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 600- offset, 0);
            text = xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33434)];//送达地址
            step = 15;
            lineNum = text.Length % step == 0 ? text.Length / step : text.Length / step + 1;//行数
            waven = "".PadLeft(step * 2, '_');//分隔符
            for (int i = 0; i < lineNum; i++)
            {
                string wt = "";
                if (i == lineNum - 1)
                {
                    wt = text.Substring(i * step, text.Length % step != 0 ? text.Length % step : step);
                }
                else
                {
                    wt = text.Substring(i * step, step);
                }
                // If the value is empty, lineNum is 0 and nothing is drawn beside the label.
                cb.ShowTextAligned(Element.ALIGN_LEFT, wt, pdfCommon.PdfDocument.PageSize.Left + 125, pdfCommon.PdfDocument.PageSize.Height - 598 + (lineNum - 1) * 20 - i * 20 - offset, 0);
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(42032),  pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 600 - offset, 0);
            text = xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33502)];//联系电话
            step = 15;
            lineNum = text.Length % step == 0 ? text.Length / step : text.Length / step + 1;//行数
            waven = "".PadLeft(step * 2, '_');//分隔符
            for (int i = 0; i < lineNum; i++)
            {
                string wt = "";
                if (i == lineNum - 1)
                {
                    wt = text.Substring(i * step, text.Length % step != 0 ? text.Length % step : step);
                }
                else
                {
                    wt = text.Substring(i * step, step);
                }
                // This right-column value follows the same 15-character wrapping and bottom
                // anchoring as the rest of the row.
                cb.ShowTextAligned(Element.ALIGN_LEFT, wt, pdfCommon.PdfDocument.PageSize.Left + 390, pdfCommon.PdfDocument.PageSize.Height - 598 + (lineNum - 1) * 20 - i * 20 - offset, 0);
            }
            string remarkday = xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32804)];
            // An empty value prints the decrypted label alone. Otherwise the label is joined with
            // the value, as in the else branch.
            if (remarkday.Length == 0)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(42112),
                pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 650 - offset, 0);
            }
            else
            {               
                DateTime getRemarkday;
                // A value that parses as a date is reformatted with the decrypted format string.
                // Any other text is appended exactly as it was stored.
                if (DateTime.TryParse(remarkday, out getRemarkday))
                {
                    remarkday = getRemarkday.ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
                }
                string ckDate = Resources.NativeCryptoHelper.DecryptPayloadText(42112) + remarkday;
                cb.ShowTextAligned(Element.ALIGN_LEFT, ckDate,
                pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 650 - offset, 0);
            }
            // remarkday is reused for the second date, so the first date's text is no longer
            // needed once it has been drawn.
            remarkday = xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33060)];
            if (remarkday.Length == 0)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(42126),
                pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 650 - offset, 0);
            }
            else
            {
                DateTime getRemarkday;
                if (DateTime.TryParse(remarkday, out getRemarkday))
                {
                    remarkday = getRemarkday.ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
                }
                // This is the right-column counterpart of the date line above, drawn at Left + 315
                // on the same -650 row.
                string ckDate = Resources.NativeCryptoHelper.DecryptPayloadText(42126) + remarkday;
                cb.ShowTextAligned(Element.ALIGN_LEFT, ckDate,
                pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 650 - offset, 0);
            }

            // These 10-point strings fall 10 points below each field row's label line (at -330,
            // -470 and -610), with one in each column.
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20482), pdfCommon.PdfDocument.PageSize.Left + 160, pdfCommon.PdfDocument.PageSize.Height - 330 - offset, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33610), pdfCommon.PdfDocument.PageSize.Left + 400, pdfCommon.PdfDocument.PageSize.Height - 330 - offset, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20498), pdfCommon.PdfDocument.PageSize.Left + 160, pdfCommon.PdfDocument.PageSize.Height - 470 - offset, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20498), pdfCommon.PdfDocument.PageSize.Left + 410, pdfCommon.PdfDocument.PageSize.Height - 470 - offset, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20516), pdfCommon.PdfDocument.PageSize.Left + 160, pdfCommon.PdfDocument.PageSize.Height - 610 - offset, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33632), pdfCommon.PdfDocument.PageSize.Left + 410, pdfCommon.PdfDocument.PageSize.Height - 610 - offset, 0);
            // EndText closes this cover's single text block.
            cb.EndText();
        }
    }
}
