/*
 * Draws report pages into a PDF with iTextSharp in two ways. The two fixed-layout pages write text
 * at absolute coordinates on the writer's direct content. They read their values from string-keyed
 * DicData lookups on the XmData, and push lower rows down when a long value wraps onto extra
 * lines. The two table-based pages fetch a TableContext, add a centred title paragraph, and let
 * ReportExport.ReportRenderer add the data table. They then append an optional right-aligned
 * footnote and a page break. Every method first calls lxofETHI4S(1) on the writer. The chapter
 * page adds its chapter to the document only after filling it, and the section page never adds
 * anything to the document itself.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using iTextSharp.text.xml;
using DataBaseInterFace.Model;
using DataBaseInterFace;
using System.Runtime.CompilerServices;
using Alvorio.CreatePdf;
using ReportModels;
using ReportModels2;
using PdfWriting;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        #region 表一
        /// <summary>
        /// Lays out one fixed page. The chapter is added first, then every field is placed at
        /// absolute PDF coordinates. The origin is bottom-left, so subtracting more from the page
        /// height moves text down. Rows below the wrapped value subtract the running offset num, so
        /// each extra wrapped line pushes every later row 20 points lower.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RenderReceiptPage(XmData m, ReportEntry o, PdfReportWriter p)
        {
            // lxofETHI4S is called with 1 as the first step of each render method in this class,
            // before any chapter or section is created.
            p.lxofETHI4S(1);
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);
            p.PdfDocument.Add(chapter);
            // Text written to direct content ignores the document's flow. Nothing drawn below
            // moves to a new page automatically, so positions are fixed for one page.
            PdfContentByte content = p.Writer.DirectContent;
            // Every ShowTextAligned below must stay between this BeginText and the EndText at the
            // end of the method. A font must be set with SetFontAndSize before the first text is
            // shown, or iTextSharp throws.
            content.BeginText();
            // text is the value wrapped over up to four lines below. text2 is printed in figures
            // and again in words. text4 is reformatted as a date before printing.
            string text = m.Xmxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)];
            string text2 = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19744)];
            string text3 = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20018)];
            string text4 = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32804)];
            // An empty date stays empty, so only its label is printed further down. A non-empty
            // value that Convert.ToDateTime cannot parse throws, and the page is not finished.
            bool flag = text4 != "";
            if (flag)
            {
                text4 = Convert.ToDateTime(text4).ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
            }
            string text5 = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20162)];
            string text6 = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33434)];
            // num is the downward offset shared by every row after the title. It starts at 30 and
            // grows by 20 for each extra wrapped line, reaching 90 when the value is split into
            // four.
            int num = 30;
            string text7 = text;
            content.SetFontAndSize(p.LoadBaseFont(), 16f);
            // Alignment 2 right-aligns the text, so this header ends at x = Left + 560 however
            // long the joined label and value are.
            content.ShowTextAligned(2, Resources.NativeCryptoHelper.DecryptPayloadText(50730) + m.Xmxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], p.PdfDocument.PageSize.Left + 560f, 780f, 0f);
            content.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);
            // The title is centred (alignment 1) 18 points right of the page middle, at y = 760 −
            // 30 = 730. It is drawn before any wrapping, so it does not move when num grows.
            content.ShowTextAligned(1, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2f + 18f, (float)(760 - num), 0f);
            content.SetFontAndSize(p.LoadBaseFont(), 12f);
            // Labels sit at x = 85. Each value's baseline is 2 points above its label's, e.g. a
            // label at Height − 160 − num and its value at Height − 158 − num.
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(19478), 85f, p.PdfDocument.PageSize.Height - 130f - (float)num, 0f);
            content.ShowTextAligned(0, "", 180f, p.PdfDocument.PageSize.Height - 127f - (float)num, 0f);
            text7 = text;
            // The length decides how many lines text7 takes: under 28 characters one, 28 to 55
            // two, 56 to 83 three, and 84 or more four. Each extra line repeats the same
            // continuation label at x = 85.
            bool flag2 = text7.Length < 28;
            if (flag2)
            {
                content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(19612), 85f, p.PdfDocument.PageSize.Height - 160f - (float)num, 0f);
                content.ShowTextAligned(0, text7, 160f, p.PdfDocument.PageSize.Height - 158f - (float)num, 0f);
            }
            else
            {
                bool flag3 = text7.Length < 56;
                if (flag3)
                {
                    content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(19612), 85f, p.PdfDocument.PageSize.Height - 160f - (float)num, 0f);
                    // The halves split at Length / 2 with integer division, so an odd length gives
                    // the extra character to the second line. For example, 41 characters become 20
                    // and 21.
                    content.ShowTextAligned(0, text7.Substring(0, text7.Length / 2), 160f, p.PdfDocument.PageSize.Height - 158f - (float)num, 0f);
                    num += 20;
                    content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(50920), 85f, p.PdfDocument.PageSize.Height - 160f - (float)num, 0f);
                    content.ShowTextAligned(0, text7.Substring(text7.Length / 2), 160f, p.PdfDocument.PageSize.Height - 158f - (float)num, 0f);
                }
                else
                {
                    bool flag4 = text7.Length < 84;
                    if (flag4)
                    {
                        content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(19612), 85f, p.PdfDocument.PageSize.Height - 160f - (float)num, 0f);
                        // The first two lines each take Length / 3 characters and the last line
                        // takes the rest, so any remainder lands on the last line. For example, 62
                        // characters become 20, 20 and 22.
                        content.ShowTextAligned(0, text7.Substring(0, text7.Length / 3), 160f, p.PdfDocument.PageSize.Height - 158f - (float)num, 0f);
                        num += 20;
                        content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(50920), 85f, p.PdfDocument.PageSize.Height - 160f - (float)num, 0f);
                        content.ShowTextAligned(0, text7.Substring(text7.Length / 3, text7.Length / 3), 160f, p.PdfDocument.PageSize.Height - 158f - (float)num, 0f);
                        num += 20;
                        content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(50920), 85f, p.PdfDocument.PageSize.Height - 160f - (float)num, 0f);
                        content.ShowTextAligned(0, text7.Substring(text7.Length / 3 * 2), 160f, p.PdfDocument.PageSize.Height - 158f - (float)num, 0f);
                    }
                    else
                    {
                        content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(19612), 85f, p.PdfDocument.PageSize.Height - 160f - (float)num, 0f);
                        // Quarters work the same way: 85 characters give 21, 21 and 21, then the
                        // remaining 22 from index 63. There is no fifth case, so a longer value
                        // makes each line wider instead of adding lines.
                        content.ShowTextAligned(0, text7.Substring(0, text7.Length / 4), 160f, p.PdfDocument.PageSize.Height - 158f - (float)num, 0f);
                        num += 20;
                        content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(50920), 85f, p.PdfDocument.PageSize.Height - 160f - (float)num, 0f);
                        content.ShowTextAligned(0, text7.Substring(text7.Length / 4, text7.Length / 4), 160f, p.PdfDocument.PageSize.Height - 158f - (float)num, 0f);
                        num += 20;
                        content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(50920), 85f, p.PdfDocument.PageSize.Height - 160f - (float)num, 0f);
                        content.ShowTextAligned(0, text7.Substring(text7.Length / 4 * 2, text7.Length / 4), 160f, p.PdfDocument.PageSize.Height - 158f - (float)num, 0f);
                        num += 20;
                        content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(50920), 85f, p.PdfDocument.PageSize.Height - 160f - (float)num, 0f);
                        content.ShowTextAligned(0, text7.Substring(text7.Length / 4 * 3), 160f, p.PdfDocument.PageSize.Height - 158f - (float)num, 0f);
                    }
                }
            }
            // From here every row's y subtracts num, so these rows keep their spacing relative to
            // each other below the last wrapped line.
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(19754), 85f, p.PdfDocument.PageSize.Height - 190f - (float)num, 0f);
            content.ShowTextAligned(0, text2, 180f, p.PdfDocument.PageSize.Height - 188f - (float)num, 0f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(19882), 85f, p.PdfDocument.PageSize.Height - 210f - (float)num, 0f);
            // The amount in words is built from the same string shown in figures.
            // An empty amount is printed blank. Convert.ToDecimal throws if the string is not
            // numeric, and then the page is never finished.
            text7 = text2 != "" ? WriteCommon.MoneyChange(Convert.ToDecimal(text2)) : "";
            content.ShowTextAligned(0, text7, 180f, p.PdfDocument.PageSize.Height - 208f - (float)num, 0f);
            // The 10-point notes drawn at the end sit 10 points below the rows at Height − 305, −
            // 375 and − 445, in the gaps left between these rows.
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20028), 85f, p.PdfDocument.PageSize.Height - 305f - (float)num, 0f);
            text7 = text3;
            content.ShowTextAligned(0, text7, 180f, p.PdfDocument.PageSize.Height - 303f - (float)num, 0f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20176), 85f, p.PdfDocument.PageSize.Height - 360f - (float)num, 0f);
            // Two label lines, at Height − 360 and − 375, share the single value drawn at Height −
            // 363.
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20190), 85f, p.PdfDocument.PageSize.Height - 375f - (float)num, 0f);
            content.ShowTextAligned(0, text5, 180f, p.PdfDocument.PageSize.Height - 363f - (float)num, 0f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20320), 85f, p.PdfDocument.PageSize.Height - 445f - (float)num, 0f);
            content.ShowTextAligned(0, text6, 180f, p.PdfDocument.PageSize.Height - 443f - (float)num, 0f);
            // The date, already reformatted or left empty, is appended directly to its label and
            // drawn as one string at x = 85.
            string text8 = Resources.NativeCryptoHelper.DecryptPayloadText(50268) + text4;
            content.ShowTextAligned(0, text8, 85f, p.PdfDocument.PageSize.Height - 510f - (float)num, 0f);
            // The remaining notes use 10 points and start 20 points left of the page centre.
            content.SetFontAndSize(p.LoadBaseFont(), 10f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Width / 2f - 20f, p.PdfDocument.PageSize.Height - 315f - (float)num, 0f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20498), p.PdfDocument.PageSize.Width / 2f - 20f, p.PdfDocument.PageSize.Height - 385f - (float)num, 0f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(51060), p.PdfDocument.PageSize.Width / 2f - 20f, p.PdfDocument.PageSize.Height - 455f - (float)num, 0f);
            content.EndText();
        }

        /// <summary>
        /// Lays out a second fixed page on the same add-chapter-then-draw pattern. The value from
        /// m.Xmxx.Mc is wrapped at 18 characters per line in 23-point type. num2 grows by 30 for
        /// every line but the last, and every element below subtracts num2 from its y.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RenderFormPage(XmData m, ReportEntry o, PdfReportWriter p)
        {
            p.lxofETHI4S(1);
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);
            p.PdfDocument.Add(chapter);
            PdfContentByte content = p.Writer.DirectContent;
            content.BeginText();
            // If this value is empty, num3 is 0, so the loop draws nothing and num2 stays 0.
            string text = m.Xmxx.Mc;
            string text2 = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19744)];
            content.SetFontAndSize(p.LoadBaseFont(), 16f);
            content.ShowTextAligned(2, Resources.NativeCryptoHelper.DecryptPayloadText(50730) + m.Xmxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], p.PdfDocument.PageSize.Left + 560f, 780f, 0f);
            content.SetFontAndSize(p.LoadBaseFont(), 23f);
            int num = 18;
            int num2 = 0;
            // Ceiling division of the length by 18. For example, 40 characters give 40 / 18 = 2
            // plus 1 for the remainder of 4, so three lines; 36 characters give exactly two.
            int num3 = (text.Length % num == 0) ? (text.Length / num) : (text.Length / num + 1);
            // The underline is 36 underscores, twice the line width. It is drawn under every
            // wrapped line, but only the last one gets the two extra strings around it.
            string text3 = "".PadLeft(num * 2, '_');
            for (int i = 0; i < num3; i++)
            {
                string text4 = "";
                bool flag = i == num3 - 1;
                if (flag)
                {
                    // The last slice takes the remainder, or a full 18 when the length is an exact
                    // multiple. For example, 40 characters give 4 from index 36, and 36 give 18
                    // from index 18.
                    text4 = text.Substring(i * num, (text.Length % num != 0) ? (text.Length % num) : num);
                    text3 = Resources.NativeCryptoHelper.DecryptPayloadText(14446) + text3 + Resources.NativeCryptoHelper.DecryptPayloadText(14458);
                }
                else
                {
                    text4 = text.Substring(i * num, num);
                    // Wrapped lines are 50 points apart, but num2 grows only 30 per extra line.
                    // The gap between the last line and the title therefore shrinks by 20 per
                    // line: 92 points with one line, 52 with three.
                    num2 += 30;
                }
                // Each text line is centred at 722 − i × 50, and its underline 2 points lower at
                // 720 − i × 50.
                content.ShowTextAligned(1, text4, p.PdfDocument.PageSize.Width / 2f + 18f, (float)(722 - i * 50), 0f);
                content.ShowTextAligned(1, text3, p.PdfDocument.PageSize.Width / 2f + 18f, (float)(720 - i * 50), 0f);
            }
            content.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);
            content.ShowTextAligned(1, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2f + 18f, (float)(630 - num2), 0f);
            content.SetFontAndSize(p.LoadBaseFont(), 16f);
            // Labels in this block start at x = 65 and values at x = 200, with each value's
            // baseline 2 points above its label's.
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(51088), 65f, (float)(560 - num2), 0f);
            content.ShowTextAligned(0, text2, 200f, (float)(562 - num2), 0f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(51208), 65f, (float)(540 - num2), 0f);
            // The amount in words is derived from text2, the same value printed in figures just
            // above. An empty amount is printed blank.
            text = text2 != "" ? WriteCommon.MoneyChange(Convert.ToDecimal(text2)) : "";
            content.ShowTextAligned(0, text, 200f, (float)(542 - num2), 0f);
            text = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19468)];
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(33214), p.PdfDocument.PageSize.Left + 50f, (float)(420 - num2), 0f);
            // The same rule applies to each of the six fields that follow. Up to 10 characters go
            // on one line at the base y. Longer values put the first 10 characters 20 points
            // higher and the rest on the base line, e.g. 14 characters become 10 at 442 − num2 and
            // 4 at 422 − num2. Nothing wraps further, so the second part can be any length.
            bool flag2 = text.Length <= 10;
            if (flag2)
            {
                content.ShowTextAligned(0, text, p.PdfDocument.PageSize.Left + 128f, (float)(422 - num2), 0f);
            }
            else
            {
                content.ShowTextAligned(0, text.Substring(0, 10), p.PdfDocument.PageSize.Left + 125f, (float)(442 - num2), 0f);
                content.ShowTextAligned(0, text.Substring(10), p.PdfDocument.PageSize.Left + 125f, (float)(422 - num2), 0f);
            }
            text = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32660)];
            // This field has a two-line label, at 440 and 420, and its value column starts at Left
            // + 412.
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(33272), p.PdfDocument.PageSize.Left + 300f, (float)(440 - num2), 0f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(50746), p.PdfDocument.PageSize.Left + 300f, (float)(420 - num2), 0f);
            bool flag3 = text.Length <= 10;
            if (flag3)
            {
                content.ShowTextAligned(0, text, p.PdfDocument.PageSize.Left + 412f, (float)(422 - num2), 0f);
            }
            else
            {
                content.ShowTextAligned(0, text.Substring(0, 10), p.PdfDocument.PageSize.Left + 412f, (float)(442 - num2), 0f);
                content.ShowTextAligned(0, text.Substring(10), p.PdfDocument.PageSize.Left + 412f, (float)(422 - num2), 0f);
            }
            text = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33348)];
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20176), p.PdfDocument.PageSize.Left + 29f, (float)(320 - num2), 0f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(33362), p.PdfDocument.PageSize.Left + 29f, (float)(300 - num2), 0f);
            bool flag4 = text.Length <= 10;
            if (flag4)
            {
                content.ShowTextAligned(0, text, p.PdfDocument.PageSize.Left + 124f, (float)(302 - num2), 0f);
            }
            else
            {
                content.ShowTextAligned(0, text.Substring(0, 10), p.PdfDocument.PageSize.Left + 124f, (float)(322 - num2), 0f);
                content.ShowTextAligned(0, text.Substring(10), p.PdfDocument.PageSize.Left + 124f, (float)(302 - num2), 0f);
            }
            text = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33420)];
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20176), p.PdfDocument.PageSize.Left + 300f, (float)(320 - num2), 0f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(33362), p.PdfDocument.PageSize.Left + 300f, (float)(300 - num2), 0f);
            bool flag5 = text.Length <= 10;
            if (flag5)
            {
                content.ShowTextAligned(0, text, p.PdfDocument.PageSize.Left + 398f, (float)(302 - num2), 0f);
            }
            else
            {
                content.ShowTextAligned(0, text.Substring(0, 10), p.PdfDocument.PageSize.Left + 398f, (float)(322 - num2), 0f);
                content.ShowTextAligned(0, text.Substring(10), p.PdfDocument.PageSize.Left + 398f, (float)(302 - num2), 0f);
            }
            text = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33434)];
            // The bottom pair of fields sits at base y 180 − num2, with values around Left + 130
            // and Left + 398.
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(33444), p.PdfDocument.PageSize.Left + 50f, (float)(180 - num2), 0f);
            bool flag6 = text.Length <= 10;
            if (flag6)
            {
                content.ShowTextAligned(0, text, p.PdfDocument.PageSize.Left + 130f, (float)(182 - num2), 0f);
            }
            else
            {
                content.ShowTextAligned(0, text.Substring(0, 10), p.PdfDocument.PageSize.Left + 125f, (float)(202 - num2), 0f);
                content.ShowTextAligned(0, text.Substring(10), p.PdfDocument.PageSize.Left + 125f, (float)(182 - num2), 0f);
            }
            text = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33502)];
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(33512), p.PdfDocument.PageSize.Left + 320f, (float)(180 - num2), 0f);
            bool flag7 = text.Length <= 10;
            if (flag7)
            {
                content.ShowTextAligned(0, text, p.PdfDocument.PageSize.Left + 398f, (float)(182 - num2), 0f);
            }
            else
            {
                content.ShowTextAligned(0, text.Substring(0, 10), p.PdfDocument.PageSize.Left + 393f, (float)(202 - num2), 0f);
                content.ShowTextAligned(0, text.Substring(10), p.PdfDocument.PageSize.Left + 393f, (float)(182 - num2), 0f);
            }
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(33570), p.PdfDocument.PageSize.Left + 42f, (float)(90 - num2), 0f);
            // The first date is converted with Convert.ToDateTime, which throws on text it cannot
            // parse. An empty value is printed blank.
            string firstDate = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32804)];
            bool flag8 = firstDate != "";
            if (flag8)
            {
                firstDate = Convert.ToDateTime(firstDate).ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
            }
            content.ShowTextAligned(0, firstDate, p.PdfDocument.PageSize.Left + 142f, (float)(90 - num2), 0f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(33590), p.PdfDocument.PageSize.Left + 315f, (float)(90 - num2), 0f);
            string secondDate = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33060)];
            DateTime secondDateValue;
            // The second date uses TryParse instead. Text that does not parse is printed
            // unchanged, while a parsed value gets the same format string as the first date.
            if (secondDate != "" && DateTime.TryParse(secondDate, out secondDateValue))
            {
                secondDate = secondDateValue.ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
            }
            content.ShowTextAligned(0, secondDate, p.PdfDocument.PageSize.Left + 415f, (float)(90 - num2), 0f);
            // The 10-point notes sit 10 points below the base line of the field pairs they follow:
            // 410 under 420, 290 under 300, and 170 under 180.
            content.SetFontAndSize(p.LoadBaseFont(), 10f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Left + 172f, (float)(410 - num2), 0f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Left + 440f, (float)(410 - num2), 0f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20498), p.PdfDocument.PageSize.Left + 172f, (float)(290 - num2), 0f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20498), p.PdfDocument.PageSize.Left + 440f, (float)(290 - num2), 0f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20516), p.PdfDocument.PageSize.Left + 138f, (float)(170 - num2), 0f);
            content.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(33632), p.PdfDocument.PageSize.Left + 410f, (float)(170 - num2), 0f);
            content.EndText();
        }
        #endregion
        #region 井段记录

        /// <summary>
        /// Adds a report as a Section of the parent chapter p rather than to the document. In
        /// iTextSharp, a section's content is written only when its chapter is added to the
        /// document, and this method does not add p.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RenderSectionReport(XmData m, ReportData o, Chapter p, ReportEntry s, PdfReportWriter u)
        {
            // The as cast yields null if GetReportData returns anything other than a TableContext.
            // In that case only the title is added, and the page break still follows.
            TableContext tableContext = ReportExport.ReportRenderer.GetReportData(o, s) as TableContext;
            u.lxofETHI4S(1);
            Section y = u.AddSection2(s.ReportChapter, 1, p);
            // Only the small-title font is kept, for the footnote paragraph below.
            iTextSharp.text.Font font = u.hinf9qYtcN(s.ReportSmallTitle.Font, s.ReportSmallTitle.FontSize, s.ReportSmallTitle.FontStyle, s.ReportSmallTitle.FontColor);
            u.hinf9qYtcN(s.ReportTableHeader.Font, s.ReportTableHeader.FontSize, s.ReportTableHeader.FontStyle, s.ReportTableHeader.FontColor);
            u.hinf9qYtcN(s.ReportTableContent.Font, s.ReportTableContent.FontSize, s.ReportTableContent.FontStyle, s.ReportTableContent.FontColor);
            string textValue = s.ReportTitle.Title;
            // When the row map has this key, its value is put directly in front of the title with
            // no separator, e.g. "A" and "B" give "AB".
            bool flag = tableContext != null && tableContext.GetRowMap().ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(28960));
            if (flag)
            {
                textValue = tableContext.GetRowMap()[Resources.NativeCryptoHelper.DecryptPayloadText(28960)] + s.ReportTitle.Title;
            }
            // Paragraph alignment 1 centres the title. The footnote below uses 2, which
            // right-aligns it.
            Paragraph paragraph4 = new Paragraph(textValue, u.hinf9qYtcN(s.ReportTitle.Font, s.ReportTitle.FontSize, s.ReportTitle.FontStyle, s.ReportTitle.FontColor));
            paragraph4.Alignment = 1;
            y.Add(paragraph4);
            // Elements appear in the order they are added, so the table comes after the title and
            // before the footnote.
            if (tableContext != null)
                ReportExport.ReportRenderer.AddSectionTable(s, u, tableContext, y);// 数据表
            bool flag2 = tableContext != null && tableContext.GetRowMap() != null && tableContext.GetRowMap().ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(28978));
            if (flag2)
            {
                // The footnote is a fixed label followed by the row map's value, set in the
                // small-title font.
                Paragraph paragraph5 = new Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(15864) + tableContext.GetRowMap()[Resources.NativeCryptoHelper.DecryptPayloadText(28978)], font);
                paragraph5.Alignment = 2;
                y.Add(paragraph5);
            }
            // NewPage on the section puts a page break after its content, so whatever the chapter
            // holds next starts on a new page.
            y.NewPage();
        }
        #endregion

        /// <summary>
        /// Builds the same title, table and footnote layout as the section method, but as a Chapter
        /// of its own. Its data comes from GetReportData(m, o). Unlike the two fixed pages, which
        /// add their chapter first, this method fills the chapter completely and adds it to the
        /// document last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RenderChapterReport(XmData m, ReportEntry o, PdfReportWriter p)
        {
            // As in the section method, a result that is not a TableContext becomes null. The
            // chapter then holds only the title and the page break.
            TableContext tableContext = ReportExport.ReportRenderer.GetReportData(m, o) as TableContext;
            p.lxofETHI4S(1);
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);
            iTextSharp.text.Font font = p.hinf9qYtcN(o.ReportSmallTitle.Font, o.ReportSmallTitle.FontSize, o.ReportSmallTitle.FontStyle, o.ReportSmallTitle.FontColor);
            p.hinf9qYtcN(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
            p.hinf9qYtcN(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
            string textValue = o.ReportTitle.Title;
            // A value under this key is prefixed to the title with no separator, the same as in
            // the section method.
            bool flag = tableContext != null && tableContext.GetRowMap().ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(28960));
            if (flag)
            {
                textValue = tableContext.GetRowMap()[Resources.NativeCryptoHelper.DecryptPayloadText(28960)] + o.ReportTitle.Title;
            }
            Paragraph paragraph3 = new Paragraph(textValue, p.hinf9qYtcN(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
            paragraph3.Alignment = 1;
            chapter.Add(paragraph3);
            if (tableContext != null)
                ReportExport.ReportRenderer.AddChapterTable(o, p, tableContext, chapter);//数据表
            bool flag2 = tableContext != null && tableContext.GetRowMap() != null && tableContext.GetRowMap().ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(28978));
            if (flag2)
            {
                Paragraph paragraph4 = new Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(15864) + tableContext.GetRowMap()[Resources.NativeCryptoHelper.DecryptPayloadText(28978)], font);
                paragraph4.Alignment = 2;
                chapter.Add(paragraph4);
            }
            // In iTextSharp, content must be added to a Chapter before the chapter is added to the
            // document. This call therefore comes after the title, table, footnote and page break.
            chapter.NewPage();
            p.PdfDocument.Add(chapter);
        }
    }
}
