/*
 * Three static methods each draw one page of a report directly onto the PDF's direct content,
 * using absolute coordinates. Each method sets a one-page layout on the PdfReportWriter and adds a
 * chapter built from ReportEntry.ReportChapter. It then opens one text block, writes m.Xmxx.Mc
 * wrapped at 18 characters per line with an underscore rule under each line, and places the report
 * title and values from m.Ztbxx.DicData below. Every wrapped line after the first pushes the title
 * and the fields below it down 30 points through the local offset tdNum. Labels, dictionary keys
 * and the date format are all strings returned by NativeCryptoHelper.DecryptPayloadText for
 * numeric ids.
 */
using System;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using PdfWriting;
using Resources;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Draws the page variant that shows two dictionary values, each with a label, and a
        /// centered date below the title. In iText the y axis grows upward from the bottom of the
        /// page, so the page-height-relative offsets here count down from the top edge.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RenderSummaryPage(XmData m,
                                        ReportEntry o,
                                        PdfReportWriter p)
        {
            // The chapter is added before any drawing, so the direct-content text lands on
            // whichever page is current once the chapter has been placed.
            p.SetPageLayout(1);
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);
            p.PdfDocument.Add(chapter);
            PdfContentByte cb = p.Writer.DirectContent;
            // Each BeginText must be matched by the EndText at the end of the method, and fonts
            // can only be set inside this block. ShowTextAligned needs a font set beforehand,
            // which is why a SetFontAndSize call comes first.
            cb.BeginText();
            cb.SetFontAndSize(p.LoadBaseFont(), 23);
            string val = m.Xmxx.Mc;
            // jjNum is the wrap width in characters, and tdNum builds up the extra downward shift
            // caused by the wrapped lines.
            int jjNum = 18;
            int tdNum = 0;
            // This is the ceiling of val.Length / 18. For example, 40 characters give 40 % 18 = 4,
            // so 2 + 1 = 3 lines, while 36 characters give exactly 2. An empty Mc gives 0, so the
            // loop is skipped and tdNum stays 0.
            int valNum = val.Length % jjNum == 0 ? val.Length / jjNum : val.Length / jjNum + 1;
            // The rule is 36 underscores, twice the wrap width, drawn 2 points below each wrapped
            // line so that it underlines it.
            string valN = "".PadLeft(jjNum * 2, '_');
            for (int i = 0; i < valNum; i++)
            {
                string xx = "";
                // The last line takes the remainder, or a full 18 characters when the length is an
                // exact multiple. For 40 characters that is Substring(36, 4). Without this branch,
                // Substring would run past the end of the string.
                if (i == valNum - 1)
                {
                    xx = val.Substring(i * jjNum, val.Length % jjNum != 0 ? val.Length % jjNum : jjNum);
                }
                else
                {
                    xx = val.Substring(i * jjNum, jjNum);
                    // Only lines before the last add 30, so 3 lines give tdNum = 60 and move the
                    // title from y 580 down to 520.
                    tdNum += 30;
                }
                // Lines are centered 18 points right of the page's middle and step down 50 points
                // each, starting at y 762.
                cb.ShowTextAligned(Element.ALIGN_CENTER, xx, p.PdfDocument.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, valN, p.PdfDocument.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }

            // The title takes its size from the ReportEntry. Its y position uses a fixed 580
            // rather than a page-height offset, so it alone does not follow the page height.
            cb.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);
            cb.ShowTextAligned(Element.ALIGN_CENTER, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2 + 18, 580 - tdNum, 0);
            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            // Each value is drawn at x 180, 2 points above its label at x 50. The second field
            // sits 120 points below the first.
            val = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33434)];
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(50502), 50, p.PdfDocument.PageSize.Height - 450 - tdNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, val, 180, p.PdfDocument.PageSize.Height - 448 - tdNum, 0);
            val = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32660)];
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(50616), 50, p.PdfDocument.PageSize.Height - 570 - tdNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, val, 180, p.PdfDocument.PageSize.Height - 568 - tdNum, 0);
            //rq
            val = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32804)];
            // An empty date string is drawn as it is. Any other value goes through
            // Convert.ToDateTime, which throws if the text cannot be parsed, and is then
            // reformatted with the returned format string.
            if (val != "")
            {
                val = Convert.ToDateTime(val).ToString(NativeCryptoHelper.DecryptPayloadText(14090));
            }
            cb.ShowTextAligned(Element.ALIGN_CENTER, val, p.PdfDocument.PageSize.Width / 2, p.PdfDocument.PageSize.Height - 690 - tdNum, 0);

            // At 10 points, the same returned string is drawn 40 points below each of the two
            // fields, just left of the page center.
            cb.SetFontAndSize(p.LoadBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Width / 2 - 20, p.PdfDocument.PageSize.Height - 490 - tdNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Width / 2 - 20, p.PdfDocument.PageSize.Height - 610 - tdNum, 0);
            // Closes the text block opened at the start, which every path through the method
            // reaches.
            cb.EndText();
        }


        /// <summary>
        /// Draws the detailed variant. It has a line at the top right, the wrapped Mc starting 40
        /// points lower than on the other pages, then three rows of labeled fields with two columns
        /// each, and a bottom row with two dates.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RenderDetailedPage(XmData m,
                                        ReportEntry o,
                                        PdfReportWriter p)
        {
            p.SetPageLayout(1);
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);
            p.PdfDocument.Add(chapter);
            PdfContentByte cb = p.Writer.DirectContent;
            cb.BeginText();
            string val = m.Xmxx.Mc;
            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            // A right-aligned line ending at x 560 joins a returned prefix with a value read from
            // m.Xmxx.DicData rather than from Ztbxx.
            cb.ShowTextAligned(Element.ALIGN_RIGHT, NativeCryptoHelper.DecryptPayloadText(50730) + m.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(12214)],
                                    p.PdfDocument.PageSize.Left + 560, 780, 0);
            cb.SetFontAndSize(p.LoadBaseFont(), 23);

            int jjNum = 18;
            int tdNum = 0;
            // This is the same ceiling-division wrap as on the summary page, but with base y
            // 722/720 instead of 762/760.
            int valNum = val.Length % jjNum == 0 ? val.Length / jjNum : val.Length / jjNum + 1;
            string valN = "".PadLeft(jjNum * 2, '_');
            for (int i = 0; i < valNum; i++)
            {
                string xx = "";
                if (i == valNum - 1)
                {
                    xx = val.Substring(i * jjNum, val.Length % jjNum != 0 ? val.Length % jjNum : jjNum);
                    // Only the underline of the last line gets extra text before and after it,
                    // because valN is changed just before that final draw. Earlier lines keep the
                    // plain 36 underscores.
                    valN = NativeCryptoHelper.DecryptPayloadText(14446) + valN + NativeCryptoHelper.DecryptPayloadText(14458);
                }
                else
                {
                    xx = val.Substring(i * jjNum, jjNum);
                    tdNum += 30;
                }
                cb.ShowTextAligned(Element.ALIGN_CENTER, xx, p.PdfDocument.PageSize.Width / 2 + 18, 722 - i * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, valN, p.PdfDocument.PageSize.Width / 2 + 18, 720 - i * 50, 0);
            }

            // The title base here is 600, so with one name line it lands at 600, and with three
            // lines at 540.
            cb.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);
            cb.ShowTextAligned(Element.ALIGN_CENTER, o.ReportTitle.Title,
                                    p.PdfDocument.PageSize.Width / 2 + 18, 600 - tdNum, 0);
            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            // Each field follows the same pattern. If the value has 10 or fewer characters, it
            // sits on the label's baseline plus 2. Longer values split after character 10: the
            // first part goes 20 points higher and the rest keeps the baseline, so a 14-character
            // value draws 10 characters and then 4.
            val = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19468)];
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33214),
                                    p.PdfDocument.PageSize.Left + 50, 420 - tdNum, 0);
            if (val.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, val, p.PdfDocument.PageSize.Left + 128, 422 - tdNum, 0);
            }
            else
            {
                // The x position for split values (125) differs slightly from the single-line
                // position (128), so the two cases do not line up exactly in that column.
                cb.ShowTextAligned(Element.ALIGN_LEFT, val.Substring(0, 10), p.PdfDocument.PageSize.Left + 125, 442 - tdNum, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, val.Substring(10), p.PdfDocument.PageSize.Left + 125, 422 - tdNum, 0);
            }
            val = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32660)];
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33272),
                                    p.PdfDocument.PageSize.Left + 300, 440 - tdNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(50746),
                                    p.PdfDocument.PageSize.Left + 300, 420 - tdNum, 0);
            if (val.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, val, p.PdfDocument.PageSize.Left + 412, 422 - tdNum, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, val.Substring(0, 10), p.PdfDocument.PageSize.Left + 412, 442 - tdNum, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, val.Substring(10), p.PdfDocument.PageSize.Left + 412, 422 - tdNum, 0);
            }
            // In the second row, each column has a two-line label at y 320 and 300 (x 29 and x
            // 300), with its value at x 124 or x 398 and the same 10-character split.
            val = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33348)];
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20176),
                                    p.PdfDocument.PageSize.Left + 29, 320 - tdNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33362),
                                    p.PdfDocument.PageSize.Left + 29, 300 - tdNum, 0);
            if (val.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, val, p.PdfDocument.PageSize.Left + 124, 302 - tdNum, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, val.Substring(0, 10), p.PdfDocument.PageSize.Left + 124, 322 - tdNum, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, val.Substring(10), p.PdfDocument.PageSize.Left + 124, 302 - tdNum, 0);
            }
            val = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33420)];
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20176),
                                    p.PdfDocument.PageSize.Left + 300, 320 - tdNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33362),
                                    p.PdfDocument.PageSize.Left + 300, 300 - tdNum, 0);
            if (val.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, val, p.PdfDocument.PageSize.Left + 398, 302 - tdNum, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, val.Substring(0, 10), p.PdfDocument.PageSize.Left + 398, 322 - tdNum, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, val.Substring(10), p.PdfDocument.PageSize.Left + 398, 302 - tdNum, 0);
            }
            // The third row puts its labels at y 180, and split values use a 202/182 pair of
            // positions.
            val = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33434)];
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33444),
                                    p.PdfDocument.PageSize.Left + 50, 180 - tdNum, 0);
            if (val.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, val, p.PdfDocument.PageSize.Left + 130, 182 - tdNum, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, val.Substring(0, 10), p.PdfDocument.PageSize.Left + 125, 202 - tdNum, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, val.Substring(10), p.PdfDocument.PageSize.Left + 125, 182 - tdNum, 0);
            }
            val = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33502)];
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33512),
                                    p.PdfDocument.PageSize.Left + 320, 180 - tdNum, 0);
            if (val.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, val, p.PdfDocument.PageSize.Left + 398, 182 - tdNum, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, val.Substring(0, 10), p.PdfDocument.PageSize.Left + 393, 202 - tdNum, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, val.Substring(10), p.PdfDocument.PageSize.Left + 393, 182 - tdNum, 0);
            }

            // The bottom row at y 90 pairs two labels with two dates, at x 42/142 and x 315/415.
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33570), p.PdfDocument.PageSize.Left + 42, 90 - tdNum, 0);
            //rq1
            val = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32804)];
            // The first date is converted only when it is non-empty, and Convert.ToDateTime throws
            // on text it cannot parse.
            if (val != "")
            {
                System.DateTime dt = Convert.ToDateTime(val);
                val = dt.ToString(NativeCryptoHelper.DecryptPayloadText(14090));
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, val, p.PdfDocument.PageSize.Left + 142, 90 - tdNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33590), p.PdfDocument.PageSize.Left + 315, 90 - tdNum, 0);
            //rq2
            val = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33060)];
            DateTime valDate;
            // The second date uses TryParse. Text that is not a date is drawn unchanged instead of
            // stopping the render.
            if (val != "" && DateTime.TryParse(val, out valDate))
            {
                val = valDate.ToString(NativeCryptoHelper.DecryptPayloadText(14090));
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, val, p.PdfDocument.PageSize.Left + 415, 90 - tdNum, 0);

            // Small 10-point notes sit 10 points below each field row, in both columns, at x 172
            // and x 440. The third row uses two different strings instead of one repeated string.
            cb.SetFontAndSize(p.LoadBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Left + 172, 410 - tdNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Left + 440, 410 - tdNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20498), p.PdfDocument.PageSize.Left + 172, 290 - tdNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20498), p.PdfDocument.PageSize.Left + 440, 290 - tdNum, 0);

            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20516), p.PdfDocument.PageSize.Left + 138, 170 - tdNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33632), p.PdfDocument.PageSize.Left + 410, 170 - tdNum, 0);
            // Ends the single text block for this page.
            cb.EndText();
        }


        /// <summary>
        /// Draws the brief variant, which has the same layout and coordinates as the summary page.
        /// It differs only in the dictionary key and label of the second field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RenderBriefPage(XmData m,
                                        ReportEntry o,
                                        PdfReportWriter p)
        {
            p.SetPageLayout(1);
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);
            p.PdfDocument.Add(chapter);
            PdfContentByte cb = p.Writer.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(p.LoadBaseFont(), 23);
            string val = m.Xmxx.Mc;
            int jjNum = 18;
            int tdNum = 0;
            int valNum = val.Length % jjNum == 0 ? val.Length / jjNum : val.Length / jjNum + 1;
            string valN = "".PadLeft(jjNum * 2, '_');
            for (int i = 0; i < valNum; i++)
            {
                string xx = "";
                if (i == valNum - 1)
                {
                    xx = val.Substring(i * jjNum, val.Length % jjNum != 0 ? val.Length % jjNum : jjNum);
                }
                else
                {
                    xx = val.Substring(i * jjNum, jjNum);
                    tdNum += 30;
                }
                cb.ShowTextAligned(Element.ALIGN_CENTER, xx, p.PdfDocument.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, valN, p.PdfDocument.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }

            cb.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);
            cb.ShowTextAligned(Element.ALIGN_CENTER, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2 + 18, 580 - tdNum, 0);
            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            // The first field reads the same key and label as the summary page, at y
            // PageSize.Height − 450 − tdNum.
            val = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33434)];
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(50502), 50, p.PdfDocument.PageSize.Height - 450 - tdNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, val, 180, p.PdfDocument.PageSize.Height - 448 - tdNum, 0);
            // This second field is the only place this page differs from the summary page: a
            // different DicData key and a different label, at the same positions.
            val = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(20018)];
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(50806), 50, p.PdfDocument.PageSize.Height - 570 - tdNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, val, 180, p.PdfDocument.PageSize.Height - 568 - tdNum, 0);
            //rq
            val = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32804)];
            // An empty date is drawn as-is. Otherwise it is parsed with Convert.ToDateTime, which
            // throws on unparsable text, and reformatted before being centered at the exact page
            // middle.
            if (val != "")
            {
                val = Convert.ToDateTime(val).ToString(NativeCryptoHelper.DecryptPayloadText(14090));
            }
            cb.ShowTextAligned(Element.ALIGN_CENTER, val, p.PdfDocument.PageSize.Width / 2, p.PdfDocument.PageSize.Height - 690 - tdNum, 0);

            cb.SetFontAndSize(p.LoadBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Width / 2 - 20, p.PdfDocument.PageSize.Height - 490 - tdNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Width / 2 - 20, p.PdfDocument.PageSize.Height - 610 - tdNum, 0);
            cb.EndText();
        }

    }
}
