/*
 * Lays out four fixed-position report pages in a PDF. The pages are WriteSummaryPage2,
 * WriteDetailPage, WriteCompactPage and WriteAmountPage. Each one opens a chapter through the
 * context `p` and then draws text at absolute coordinates on `p.SWnR9sjdCJ.DirectContent` between
 * one BeginText and one EndText. Values come from `m.Xmxx` and `m.Ztbxx.DicData`, looked up by
 * keys from `TextResources.StringLookup.rAExFuysQl`. Long values are cut into fixed-width
 * character chunks, one chunk per drawn line. An offset (`fzSzH` or `fz2`) grows with the extra
 * chunk lines of the first wrapped value and pushes every later row lower on the page. The methods
 * share no fields; their only common state is whatever `p` carries between calls.
 */
using System;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Drawing.Imaging;
using DataBaseInterFace.Model;
using System.Runtime.CompilerServices;

namespace PdfReports
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Draws a centred, underlined name block, then the report title. Below that come a label
        /// and value row, two labelled wrapped values, a centred date and two small notes. Every
        /// row under the name block moves down by `fzSzH`.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummaryPage2(XmData m, ReportDefinition o, PdfDocumentContext p)
        {
            // All four methods open with these same three calls in this order: `sfnkxmhNsv(1)`,
            // then building the chapter, then adding it to `p.lgTR7TxKL2`. The `PageSize` of
            // `p.lgTR7TxKL2` then supplies the width and height used for positioning.
            p.sfnkxmhNsv(1);
            Chapter s = p.lXqk8ec0LN(o.ReportChapter, true);
            p.lgTR7TxKL2.Add(s);

            // DirectContent takes absolute page coordinates. The BeginText here pairs with the
            // EndText at the end of the method. A font must be set before the first
            // ShowTextAligned, which is why SetFontAndSize follows at once.
            PdfContentByte c = p.SWnR9sjdCJ.DirectContent;
            c.BeginText();

            c.SetFontAndSize(p.l6VkelqmME(), 23);


            string sTmp = m.Xmxx.Mc;
            int fz = 18;
            int fzSzH = 0;
            // Ceiling division gives the number of chunk lines. For example, 40 characters with
            // `fz` = 18 give 40 % 18 = 4, so 40 / 18 + 1 = 3 lines; 36 characters give exactly 2.
            // An empty string gives 0, so the loop draws nothing. A null value throws at
            // `.Length`.
            int lineCount = sTmp.Length % fz == 0 ? sTmp.Length / fz : sTmp.Length / fz + 1;
            // Builds an underline of `fz * 2` underscores (36 here). It is drawn two points under
            // every chunk line.
            string sNum = "".PadLeft(fz * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string s2 = "";
                // The last chunk takes the remainder, or a full `fz` when the length divides
                // evenly. For 40 characters it is `Substring(36, 4)`; for 36 characters it is
                // `Substring(18, 18)`. On this last line the underline also gets a looked-up
                // suffix.
                if (i == (lineCount - 1))
                {
                    s2 = sTmp.Substring(i * fz, sTmp.Length % fz != 0 ? sTmp.Length % fz : fz);
                    sNum += TextResources.StringLookup.rAExFuysQl(41076);
                }
                else
                {
                    s2 = sTmp.Substring(i * fz, fz);
                    // Each line except the last adds 30, so `fzSzH` = (lineCount - 1) * 30. Three
                    // name lines give 60, which moves the title from y 650 to 590.
                    fzSzH += 30;
                }
                // Alignment 1 centres the text on x = page width / 2 + 18. Each chunk line sits 50
                // points below the one before it (762, 712, 662, …). The underline is drawn at y -
                // 2 so it sits just under the text.
                c.ShowTextAligned(1, s2, p.lgTR7TxKL2.PageSize.Width / 2 + 18, 762 - i * 50, 0f);
                c.ShowTextAligned(1, sNum, p.lgTR7TxKL2.PageSize.Width / 2 + 18, 760 - i * 50, 0f);
            }

            c.SetFontAndSize(p.l6VkelqmME(), 20);
            c.SetFontAndSize(p.l6VkelqmME(), o.ReportTitle.FontSize);
            // The font size comes from the report definition. The title follows the name block and
            // sits `fzSzH` lower for every extra name line.
            c.ShowTextAligned(1, o.ReportTitle.Title, p.lgTR7TxKL2.PageSize.Width / 2 + 18, 650 - fzSzH, 0f);

            c.SetFontAndSize(p.l6VkelqmME(), 18);

            string text2 = TextResources.StringLookup.rAExFuysQl(41092);

            c.ShowTextAligned(1, text2, p.lgTR7TxKL2.PageSize.Width / 2 + 18, 582 - fzSzH, 0f);

            // The looked-up value is centred at x 180 on the same baseline as the centred label
            // above it.
            c.ShowTextAligned(1, m.Xmxx.DicData[TextResources.StringLookup.rAExFuysQl(11318)], 180, 582 - fzSzH, 0f);

            c.SetFontAndSize(p.l6VkelqmME(), 16);

            // From here on, y is measured down from the page top (Height - 450). It still
            // subtracts `fzSzH`, so these rows follow the name block.
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(41188), 50, p.lgTR7TxKL2.PageSize.Height - 450 - fzSzH, 0f);

            string text = m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10168)];

            // The same chunking is repeated with 25 characters per line. It reuses `lineCount` and
            // `sNum` from the name block.
            fz = 25;
            lineCount = text.Length % fz == 0 ? text.Length / fz : text.Length / fz + 1;
            sNum = "".PadLeft(fz * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string s3 = "";
                if (i == (lineCount - 1))
                {
                    s3 = text.Substring(i * fz, text.Length % fz != 0 ? text.Length % fz : fz);
                }
                else
                {
                    s3 = text.Substring(i * fz, fz);
                }
                // The y value adds `i * 20`, so each further chunk is drawn 20 points higher than
                // the first, at x 120. The result is Height - 448, then Height - 428, and so on.
                c.ShowTextAligned(0, s3, 120, p.lgTR7TxKL2.PageSize.Height - 448 + i * 20 - fzSzH, 0f);
            }

            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(41302), 50, p.lgTR7TxKL2.PageSize.Height - 570 - fzSzH, 0f);
            // The third value is cut into 16-character chunks. They are drawn from x 260 on the
            // row labelled just above, again stepping up 20 points per chunk.
            text = m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23762)];
            fz = 16;
            lineCount = text.Length % fz == 0 ? text.Length / fz : text.Length / fz + 1;
            sNum = "".PadLeft(fz * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string s3 = "";
                if (i == (lineCount - 1))
                {
                    s3 = text.Substring(i * fz, text.Length % fz != 0 ? text.Length % fz : fz);
                    sNum += TextResources.StringLookup.rAExFuysQl(41076);
                }
                else
                {
                    s3 = text.Substring(i * fz, fz);
                }
                c.ShowTextAligned(0, s3, 260, p.lgTR7TxKL2.PageSize.Height - 568 + i * 20 - fzSzH, 0f);
            }

            text = m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23218)];
            // An empty value is drawn as an empty string. Any other value goes through
            // `Convert.ToDateTime`, which throws `FormatException` on text it cannot parse. The
            // result is formatted with a looked-up pattern.
            if (text != "")
            {
                text = Convert.ToDateTime(text).ToString(TextResources.StringLookup.rAExFuysQl(8712));
            }
            // The date is centred at exactly half the page width, without the +18 used by the
            // upper block.
            c.ShowTextAligned(1, text, p.lgTR7TxKL2.PageSize.Width / 2, p.lgTR7TxKL2.PageSize.Height - 690 - fzSzH, 0f);

            // At size 10, two notes are drawn at x 520. They use the same y values as the two
            // labelled rows above (Height - 450 and Height - 570).
            c.SetFontAndSize(p.l6VkelqmME(), 10);

            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(41398), 520, p.lgTR7TxKL2.PageSize.Height - 450 - fzSzH, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11198), 520, p.lgTR7TxKL2.PageSize.Height - 570 - fzSzH, 0f);
            c.EndText();
        }
        /// <summary>
        /// Draws a header, a centred underlined name block starting at y 722 and the title at 600 -
        /// `fzSzH`. Below them come two side-by-side wrapped values, two two-column label and value
        /// blocks, two dates or fallbacks, and small notes. All y values here are absolute rather
        /// than relative to the page height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetailPage(XmData m, ReportDefinition o, PdfDocumentContext p)
        {
            p.sfnkxmhNsv(1);
            Chapter s = p.lXqk8ec0LN(o.ReportChapter, true);
            p.lgTR7TxKL2.Add(s);
            PdfContentByte c = p.SWnR9sjdCJ.DirectContent;
            c.BeginText();

            string sTmp = m.Xmxx.Mc;


            c.SetFontAndSize(p.l6VkelqmME(), 16);
            // Alignment 2 right-aligns the label plus value so that it ends at `Left + 560`, at
            // the fixed y 780. This row sits above the name block and does not move with it.
            c.ShowTextAligned(2, TextResources.StringLookup.rAExFuysQl(37752) + m.Xmxx.DicData[TextResources.StringLookup.rAExFuysQl(11318)], p.lgTR7TxKL2.PageSize.Left + 560, 780, 0f);


            c.SetFontAndSize(p.l6VkelqmME(), 23);
            int fz = 18;
            int fzSzH = 0;
            // The name is chunked as in the other pages, 18 characters per line and 50 points
            // apart. This block starts at y 722 instead of 762.
            int lineCount = sTmp.Length % fz == 0 ? sTmp.Length / fz : sTmp.Length / fz + 1;
            string sNum = "".PadLeft(fz * 2, '_');

            for (int i = 0; i < lineCount; i++)
            {
                string s2 = "";
                if (i == (lineCount - 1))
                {
                    s2 = sTmp.Substring(i * fz, sTmp.Length % fz != 0 ? sTmp.Length % fz : fz);
                    // On the last line, the underline gets a looked-up string added before it and
                    // another after it. Earlier lines keep the plain 24 underscores, since `fz` is
                    // 18 and `fz * 2` is 36.
                    sNum = TextResources.StringLookup.rAExFuysQl(9044) + sNum + TextResources.StringLookup.rAExFuysQl(9056);
                }
                else
                {
                    s2 = sTmp.Substring(i * fz, fz);
                    fzSzH += 30;
                }
                c.ShowTextAligned(1, s2, p.lgTR7TxKL2.PageSize.Width / 2 + 18, 722 - i * 50, 0f);
                c.ShowTextAligned(1, sNum, p.lgTR7TxKL2.PageSize.Width / 2 + 18, 720 - i * 50, 0f);
            }
            c.SetFontAndSize(p.l6VkelqmME(), o.ReportTitle.FontSize);
            c.ShowTextAligned(1, o.ReportTitle.Title, p.lgTR7TxKL2.PageSize.Width / 2 + 18, 600 - fzSzH, 0f);
            c.SetFontAndSize(p.l6VkelqmME(), 16);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(41414), p.lgTR7TxKL2.PageSize.Left + 50, 460 - fzSzH, 0f);
            string text = m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10168)];

            // The first value uses 12-character chunks from `Left + 125`. Each further chunk rises
            // 20 points from y 462 - `fzSzH`.
            fz = 12;
            lineCount = text.Length % fz == 0 ? text.Length / fz : text.Length / fz + 1;
            sNum = "".PadLeft(fz * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string s3 = "";
                if (i == (lineCount - 1))
                {
                    s3 = text.Substring(i * fz, text.Length % fz != 0 ? text.Length % fz : fz);
                }
                else
                {
                    s3 = text.Substring(i * fz, fz);
                }
                c.ShowTextAligned(0, s3, p.lgTR7TxKL2.PageSize.Left + 125, 462 + i * 20 - fzSzH, 0f);
            }

            // Four labels are stacked 20 points apart at `Left + 320`, from y 520 down to 460. The
            // second wrapped value is drawn beside them.
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(38798), p.lgTR7TxKL2.PageSize.Left + 320, 520 - fzSzH, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(41476), p.lgTR7TxKL2.PageSize.Left + 320, 500 - fzSzH, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(41490), p.lgTR7TxKL2.PageSize.Left + 320, 480 - fzSzH, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(41502), p.lgTR7TxKL2.PageSize.Left + 320, 460 - fzSzH, 0f);
            text = m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23074)];
            fz = 12;
            lineCount = text.Length % fz == 0 ? text.Length / fz : text.Length / fz + 1;
            sNum = "".PadLeft(fz * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string s3 = "";
                if (i == (lineCount - 1))
                {
                    s3 = text.Substring(i * fz, text.Length % fz != 0 ? text.Length % fz : fz);
                }
                else
                {
                    s3 = text.Substring(i * fz, fz);
                }
                // The second value is chunked like the first but drawn in the right column at
                // `Left + 398`.
                c.ShowTextAligned(0, s3, p.lgTR7TxKL2.PageSize.Left + 398, 462 + i * 20 - fzSzH, 0f);
            }
            // This block and the next repeat the same pair of labels in two columns (`Left + 29`
            // and `Left + 300`). Each value is drawn two points above its second label's baseline.
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(10876), p.lgTR7TxKL2.PageSize.Left + 29, 400 - fzSzH, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(41564), p.lgTR7TxKL2.PageSize.Left + 29, 380 - fzSzH, 0f);
            c.ShowTextAligned(0, m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23762)], p.lgTR7TxKL2.PageSize.Left + 124, 382 - fzSzH, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(10876), p.lgTR7TxKL2.PageSize.Left + 300, 400 - fzSzH, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(41564), p.lgTR7TxKL2.PageSize.Left + 300, 380 - fzSzH, 0f);
            c.ShowTextAligned(0, m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23834)], p.lgTR7TxKL2.PageSize.Left + 398, 382 - fzSzH, 0f);

            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(41626), p.lgTR7TxKL2.PageSize.Left + 50, 300 - fzSzH, 0f);
            c.ShowTextAligned(0, m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23848)], p.lgTR7TxKL2.PageSize.Left + 125, 302 - fzSzH, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(41688), p.lgTR7TxKL2.PageSize.Left + 320, 300 - fzSzH, 0f);
            c.ShowTextAligned(0, m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23916)], p.lgTR7TxKL2.PageSize.Left + 398, 302 - fzSzH, 0f);
            text = m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23218)];
            // An empty date shows a looked-up fallback text instead. Otherwise a looked-up prefix
            // is joined to the date, parsed with `Convert.ToDateTime` (which throws on unparseable
            // text) and formatted with the shared pattern.
            if (text.Length == 0)
            {
                c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(38358), p.lgTR7TxKL2.PageSize.Left + 42, 220 - fzSzH, 0f);
            }
            else
            {
                DateTime dt1 = Convert.ToDateTime(text);
                string s4 = TextResources.StringLookup.rAExFuysQl(25616) + dt1.ToString(TextResources.StringLookup.rAExFuysQl(8712));
                c.ShowTextAligned(0, s4, p.lgTR7TxKL2.PageSize.Left + 42, 220 - fzSzH, 0f);
            }
            // The second date follows the same empty-or-format rule, in the right column at `Left
            // + 315` on the same row.
            text = m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23474)];
            if (text.Length == 0)
            {
                c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(38358), p.lgTR7TxKL2.PageSize.Left + 315, 220 - fzSzH, 0f);
            }
            else
            {
                DateTime dt1 = Convert.ToDateTime(text);
                string s4 = TextResources.StringLookup.rAExFuysQl(25656) + dt1.ToString(TextResources.StringLookup.rAExFuysQl(8712));
                c.ShowTextAligned(0, s4, p.lgTR7TxKL2.PageSize.Left + 315, 220 - fzSzH, 0f);
            }

            // At size 10, notes are drawn beside each labelled row in both columns, at the same y
            // values as the rows they belong to.
            c.SetFontAndSize(p.l6VkelqmME(), 10);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11182), p.lgTR7TxKL2.PageSize.Left + 172, 450 - fzSzH, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11182), p.lgTR7TxKL2.PageSize.Left + 440, 450 - fzSzH, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11198), p.lgTR7TxKL2.PageSize.Left + 172, 370 - fzSzH, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11198), p.lgTR7TxKL2.PageSize.Left + 440, 370 - fzSzH, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11216), p.lgTR7TxKL2.PageSize.Left + 138, 290 - fzSzH, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(24046), p.lgTR7TxKL2.PageSize.Left + 410, 290 - fzSzH, 0f);
            c.EndText();
        }
        /// <summary>
        /// Follows the same layout as WriteSummaryPage2, packed tighter. Name lines are 30 points
        /// apart and add 20 each to `fzSzH`. The value rows use fixed y values (450, 330, 210)
        /// instead of offsets from the page height. Wrapped chunks run down the page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCompactPage(XmData m, ReportDefinition o, PdfDocumentContext p)
        {
            p.sfnkxmhNsv(1);
            Chapter s = p.lXqk8ec0LN(o.ReportChapter, true);
            p.lgTR7TxKL2.Add(s);

            PdfContentByte c = p.SWnR9sjdCJ.DirectContent;
            c.BeginText();

            c.SetFontAndSize(p.l6VkelqmME(), 23);


            string sTmp = m.Xmxx.Mc;
            int fz = 18;
            int fzSzH = 0;
            int lineCount = sTmp.Length % fz == 0 ? sTmp.Length / fz : sTmp.Length / fz + 1;
            string sNum = "".PadLeft(fz * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string s2 = "";
                if (i == (lineCount - 1))
                {
                    s2 = sTmp.Substring(i * fz, sTmp.Length % fz != 0 ? sTmp.Length % fz : fz);
                    sNum += TextResources.StringLookup.rAExFuysQl(41076);
                }
                else
                {
                    s2 = sTmp.Substring(i * fz, fz);
                    // Each line except the last adds 20, so two name lines push the title from y
                    // 650 to 630.
                    fzSzH += 20;
                }
                c.ShowTextAligned(1, s2, p.lgTR7TxKL2.PageSize.Width / 2 + 18, 762 - i * 30, 0f);
                c.ShowTextAligned(1, sNum, p.lgTR7TxKL2.PageSize.Width / 2 + 18, 760 - i * 30, 0f);
            }

            c.SetFontAndSize(p.l6VkelqmME(), 20);
            c.SetFontAndSize(p.l6VkelqmME(), o.ReportTitle.FontSize);
            c.ShowTextAligned(1, o.ReportTitle.Title, p.lgTR7TxKL2.PageSize.Width / 2 + 18, 650 - fzSzH, 0f);

            c.SetFontAndSize(p.l6VkelqmME(), 18);

            string text = TextResources.StringLookup.rAExFuysQl(41092);

            c.ShowTextAligned(1, text, p.lgTR7TxKL2.PageSize.Width / 2 + 18, 582 - fzSzH, 0f);

            c.ShowTextAligned(1, m.Xmxx.DicData[TextResources.StringLookup.rAExFuysQl(11318)], 180, 582 - fzSzH, 0f);

            c.SetFontAndSize(p.l6VkelqmME(), 16);

            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(37828), 50, 450 - fzSzH, 0f);

            text = m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10718)];

            fz = 25;
            lineCount = text.Length % fz == 0 ? text.Length / fz : text.Length / fz + 1;
            sNum = "".PadLeft(fz * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string s3 = "";
                if (i == (lineCount - 1))
                {
                    s3 = text.Substring(i * fz, text.Length % fz != 0 ? text.Length % fz : fz);
                }
                else
                {
                    s3 = text.Substring(i * fz, fz);
                }
                // This version subtracts `i * 20`, so chunks run downward from y 450 - `fzSzH` at
                // x 120.
                c.ShowTextAligned(0, s3, 120, 450 - i * 20 - fzSzH, 0f);
            }

            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(41302), 50, 330 - fzSzH, 0f);
            text = m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10862)];
            fz = 16;
            lineCount = text.Length % fz == 0 ? text.Length / fz : text.Length / fz + 1;
            sNum = "".PadLeft(fz * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string s3 = "";
                if (i == (lineCount - 1))
                {
                    s3 = text.Substring(i * fz, text.Length % fz != 0 ? text.Length % fz : fz);
                }
                else
                {
                    s3 = text.Substring(i * fz, fz);
                }
                // The second value is chunked at 16 characters from x 260 and also runs downward,
                // starting at 330 - `fzSzH`.
                c.ShowTextAligned(0, s3, 260, 330 - i * 20 - fzSzH, 0f);
            }

            // As on the summary page, the date is drawn only after it parses. Here it is centred
            // at y 210 - `fzSzH`.
            text = m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23218)];
            if (text != "")
            {
                text = Convert.ToDateTime(text).ToString(TextResources.StringLookup.rAExFuysQl(8712));
            }
            c.ShowTextAligned(1, text, p.lgTR7TxKL2.PageSize.Width / 2, 210 - fzSzH, 0f);

            c.SetFontAndSize(p.l6VkelqmME(), 10);

            // The two size-10 notes at x 520 share the baselines of the two labelled rows above.
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(41398), 520, 450 - fzSzH, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11198), 520, 330 - fzSzH, 0f);
            c.EndText();
        }

        /// <summary>
        /// Reads all values first and then draws a right-aligned header, the title at y 760 and a
        /// column of labelled rows from x 85. Only the first wrapped value moves later rows,
        /// through `fz2`. The amount is also written out through `MoneyChange`.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteAmountPage(XmData m, ReportDefinition o, PdfDocumentContext p)
        {
            p.sfnkxmhNsv(1);
            Chapter s = p.lXqk8ec0LN(o.ReportChapter, true);
            p.lgTR7TxKL2.Add(s);

            PdfContentByte c = p.SWnR9sjdCJ.DirectContent;
            c.BeginText();
            // All values are read before anything is drawn. A missing or unparseable date
            // therefore fails at `Convert.ToDateTime` below, before any text reaches the page.
            string text = m.Xmxx.DicData[TextResources.StringLookup.rAExFuysQl(11338)];

            string s2 = m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10444)];
            string s3 = m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10718)];
            string s4 = m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23218)];
            if (s4 != "")
            {
                s4 = Convert.ToDateTime(s4).ToString(TextResources.StringLookup.rAExFuysQl(8712));
            }
            string s5 = m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10862)];
            string s6 = m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23848)];

            // `s7` is a working string. It is reassigned to each value in turn before that value
            // is chunked or drawn.
            var s7 = text;
            c.SetFontAndSize(p.l6VkelqmME(), 16);
            c.ShowTextAligned(2, TextResources.StringLookup.rAExFuysQl(37752) + m.Xmxx.DicData[TextResources.StringLookup.rAExFuysQl(11318)], p.lgTR7TxKL2.PageSize.Left + 560, 780, 0f);
            c.SetFontAndSize(p.l6VkelqmME(), o.ReportTitle.FontSize);
            c.ShowTextAligned(1, o.ReportTitle.Title, p.lgTR7TxKL2.PageSize.Width / 2 + 18, 760, 0f);
            c.SetFontAndSize(p.l6VkelqmME(), 12);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(10178), 85, p.lgTR7TxKL2.PageSize.Height - 130, 0f);
            c.ShowTextAligned(0, "", 150, p.lgTR7TxKL2.PageSize.Height - 127, 0f);

            s7 = text;
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(10312), 85, p.lgTR7TxKL2.PageSize.Height - 160, 0f);

            int fz = 25;
            int fz2 = 0;
            // The first value is cut into 25-character chunks. `fz2` starts at 0 and collects the
            // downward shift for every row after it.
            int lineCount = s7.Length % fz == 0 ? s7.Length / fz : s7.Length / fz + 1;
            string sNum = "".PadLeft(fz * 2, '_');

            for (int i = 0; i < lineCount; i++)
            {
                string s9 = "";
                if (i == (lineCount - 1))
                {
                    s9 = s7.Substring(i * fz, s7.Length % fz != 0 ? s7.Length % fz : fz);
                }
                else
                {
                    s9 = s7.Substring(i * fz, fz);
                    // Each extra chunk line adds 20 to `fz2`. A 60-character value gives 3 lines
                    // and `fz2` = 40, so every later row moves 40 points down.
                    fz2 += 20;
                }
                // Chunks run downward from Height - 158, 20 points apart, at x 150.
                c.ShowTextAligned(0, s9, 150, p.lgTR7TxKL2.PageSize.Height - 158 - i * 20, 0f);
            }
            // From here on, every y value subtracts `fz2`. Each value is drawn two points above
            // its label's baseline.
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(10454), 85, p.lgTR7TxKL2.PageSize.Height - 190 - fz2, 0f);
            c.ShowTextAligned(0, s2, 180, p.lgTR7TxKL2.PageSize.Height - 188 - fz2, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(10582), 85, p.lgTR7TxKL2.PageSize.Height - 210 - fz2, 0f);
            // The amount string must convert with Convert.ToDecimal before it can be written in
            // words. An empty value is drawn blank. A non-numeric value throws here, after the
            // earlier text has already been drawn.
            s7 = s2 == "" ? "" : Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal(s2));
            c.ShowTextAligned(0, s7, 180, p.lgTR7TxKL2.PageSize.Height - 208 - fz2, 0f);

            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(10728), 85, p.lgTR7TxKL2.PageSize.Height - 305 - fz2, 0f);
            // The third value uses the same 25-character chunking, from x 160. This loop does not
            // add to `fz2`, so the rows below do not move with its length.
            s7 = s3;
            lineCount = s7.Length % fz == 0 ? s7.Length / fz : s7.Length / fz + 1;
            sNum = "".PadLeft(fz * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string s9 = "";
                if (i == (lineCount - 1))
                {
                    s9 = s7.Substring(i * fz, s7.Length % fz != 0 ? s7.Length % fz : fz);
                }
                else
                {
                    s9 = s7.Substring(i * fz, fz);
                }
                c.ShowTextAligned(0, s9, 160, p.lgTR7TxKL2.PageSize.Height - 303 - i * 20 - fz2, 0f);
            }
            // These two labels stack 15 points apart. The value `s5` sits on the second of them.
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(10876), 85, p.lgTR7TxKL2.PageSize.Height - 360 - fz2, 0f);

            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(10890), 85, p.lgTR7TxKL2.PageSize.Height - 375 - fz2, 0f);

            c.ShowTextAligned(0, s5, 160, p.lgTR7TxKL2.PageSize.Height - 373 - fz2, 0f);

            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11020), 85, p.lgTR7TxKL2.PageSize.Height - 445 - fz2, 0f);

            c.ShowTextAligned(0, s6, 160, p.lgTR7TxKL2.PageSize.Height - 443 - fz2, 0f);

            // A looked-up prefix is joined to the date formatted earlier. An empty date leaves
            // only the prefix.
            var s10 = TextResources.StringLookup.rAExFuysQl(37290) + s4;
            c.ShowTextAligned(0, s10, 85, p.lgTR7TxKL2.PageSize.Height - 510 - fz2, 0f);
            c.SetFontAndSize(p.l6VkelqmME(), 10);
            // The size-10 notes are placed just right of the page centre. Each one sits 10 points
            // below the row it belongs to and shifts with `fz2`.
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11182), p.lgTR7TxKL2.PageSize.Width / 2 - 20, p.lgTR7TxKL2.PageSize.Height - 315 - fz2, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11198), p.lgTR7TxKL2.PageSize.Width / 2 - 20, p.lgTR7TxKL2.PageSize.Height - 385 - fz2, 0f);
            c.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(38082), p.lgTR7TxKL2.PageSize.Width / 2 - 20, p.lgTR7TxKL2.PageSize.Height - 455 - fz2, 0f);
            c.EndText();
        }
    }
}
