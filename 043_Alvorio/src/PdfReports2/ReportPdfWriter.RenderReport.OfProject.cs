/*
 * Draws a fixed-layout report cover page onto a PDF by placing text at absolute positions.
 * RenderReport first opens a chapter through the PdfReportWriter. It then writes all of its text
 * straight to the writer's direct content inside a single BeginText/EndText block. A wrapped
 * heading is drawn first, and the extra height it takes, kept in xh_str_h, is subtracted from
 * every later y coordinate so the rest of the page moves down as one block. Values come from the
 * model's Ztbxx dictionary and its Xmxx Mc property, with empty text when a key is missing, and
 * label strings are fetched from the resource helper by numeric id.
 */
using System;

namespace PdfReports2
{

    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// m supplies the field values, o supplies the chapter and the title with its font size,
        /// and p owns the document, writer and font. All positions are in PDF points from the
        /// bottom-left corner, so subtracting from the page height moves text down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RenderReport(DataBaseInterFace.Model.XmData m, ReportModels.ReportEntry o, PdfWriting.PdfReportWriter p)
        {
            p.PrepareSection(1);
            // The chapter is added to the document before any direct-content drawing, so the page
            // the text lands on already exists.
            iTextSharp.text.Chapter s = p.CreateChapter(o.ReportChapter, true);
            p.PdfDocument.Add(s);
            // Direct content ignores the document's flow layout: nothing below wraps or paginates
            // by itself, which is why the code splits long values into lines manually.
            iTextSharp.text.pdf.PdfContentByte u = p.Writer.DirectContent;
            // Every ShowTextAligned call below must stay between this BeginText and the EndText at
            // the end of the method, otherwise the content stream is invalid.
            u.BeginText();
            u.SetFontAndSize(p.LoadBaseFont(), 23f);

            // The presence of the key only gates whether a heading is drawn. The text itself is
            // Mc, not the dictionary value. When the key is missing the string is empty, the line
            // count below is 0 and no heading or underline is drawn.
            string xh_str = m.Xmxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(12252))
                ? m.Xmxx.Mc : "";

            int xh_str_len = 18;
            int xh_str_h = 0;
            // Ceiling division into 18-character lines: a 40-character heading gives 40/18 = 2
            // with remainder 4, so 3 lines, and a 36-character one gives exactly 2.
            int xh_str_count = xh_str.Length % xh_str_len == 0 ? xh_str.Length / xh_str_len : xh_str.Length / xh_str_len + 1;
            // A run of 36 underscores, twice the line length, drawn under each heading line.
            string xh_str_line = "".PadLeft(xh_str_len * 2, '_');

            for (int i = 0; i < xh_str_count; i++)
            {
                string xh_str_line0 = "";
                if (i == xh_str_count - 1)
                {
                    // The last chunk takes the remainder, or a full 18 when the length divides
                    // evenly. For 40 characters that is Substring(36, 4).
                    xh_str_line0 = xh_str.Substring(i * xh_str_len, xh_str.Length % xh_str_len != 0 ? xh_str.Length % xh_str_len : xh_str_len);
                    // Only the final underline is wrapped in the two resource strings. Earlier
                    // lines keep the bare underscores because this reassignment happens only on
                    // the last pass.
                    xh_str_line = Resources.NativeCryptoHelper.DecryptPayloadText(14446) + xh_str_line + Resources.NativeCryptoHelper.DecryptPayloadText(14458);
                }
                else
                {
                    xh_str_line0 = xh_str.Substring(i * xh_str_len, xh_str_len);
                    // Only the lines before the last add height. For a 3-line heading xh_str_h
                    // ends at 60, and every later element shifts 60 points down. A one-line
                    // heading leaves it at 0.
                    xh_str_h += 30;
                }
                // Alignment 1 centres the text on x. Each line sits 30 points below the previous
                // one, and its underline is drawn 2 points lower, at 760 rather than 762.
                u.ShowTextAligned(1, xh_str_line0, p.PdfDocument.PageSize.Width / 2 + 18, 762 - i * 30, 0);
                u.ShowTextAligned(1, xh_str_line, p.PdfDocument.PageSize.Width / 2 + 18, 760 - i * 30, 0);
            }


            u.SetFontAndSize(p.LoadBaseFont(), 21);
            u.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);
            // Alignment 0 left-aligns the title, which starts 100 points left of the page centre,
            // 125 points below the top plus the heading shift.
            u.ShowTextAligned(0, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2 - 100, p.PdfDocument.PageSize.Height - xh_str_h - 125, 0);
            u.SetFontAndSize(p.LoadBaseFont(), 16);
            string str1 = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(19744))
                ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19744)] : "";

            // Labels are centred 7 points left of the page centre and values 18 points right of
            // it, on rows 30 points apart.
            u.ShowTextAligned(1, Resources.NativeCryptoHelper.DecryptPayloadText(38490), p.PdfDocument.PageSize.Width / 2 - 7, 680 - xh_str_h, 0);
            u.ShowTextAligned(1, str1, p.PdfDocument.PageSize.Width / 2 + 18, 680 - xh_str_h, 0);
            u.ShowTextAligned(1, Resources.NativeCryptoHelper.DecryptPayloadText(38586), p.PdfDocument.PageSize.Width / 2 - 7, 650 - xh_str_h, 0);

            // An empty value is replaced by a resource default before conversion. A non-empty
            // value that is not a valid decimal makes Convert.ToDecimal throw, which ends the
            // rendering at this point.
            string r1 = Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal(str1 == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : str1));

            if (r1.Length <= 15)
            {
                u.ShowTextAligned(1, r1, p.PdfDocument.PageSize.Width / 2 + 43, 650 - xh_str_h, 0);
            }
            else
            {
                u.ShowTextAligned(1, r1.Substring(0, 15), p.PdfDocument.PageSize.Width / 2 + 43, 650 - xh_str_h, 0);
                u.ShowTextAligned(1, r1.Substring(15), p.PdfDocument.PageSize.Width / 2 + 43, 622 - xh_str_h, 0);
                // This extra resource string is drawn 2 points below the continuation line, and
                // only when the text was split.
                u.ShowTextAligned(1, Resources.NativeCryptoHelper.DecryptPayloadText(35092), p.PdfDocument.PageSize.Width / 2 + 43, 620 - xh_str_h, 0);
            }

            u.SetFontAndSize(p.LoadBaseFont(), 12);
            u.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(41712), p.PdfDocument.PageSize.Left + 62, p.PdfDocument.PageSize.Height - 320 - xh_str_h, 0);
            // The field blocks below share one wrapping rule: at 15 characters per line, the last
            // line's baseline sits 2 points above its label and earlier lines stack upward in
            // 20-point steps. With 40 characters (3 lines), the lines land at Height-278, -298 and
            // -318 (minus the shift). Long values therefore grow upward and never add to xh_str_h.
            xh_str = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(19468))
                ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19468)] : "";
            xh_str_len = 15;
            xh_str_count = xh_str.Length % xh_str_len == 0 ? xh_str.Length / xh_str_len : xh_str.Length / xh_str_len + 1;
            for (int i = 0; i < xh_str_count; i++)
            {
                string xh_str_line0 = "";
                if (i == xh_str_count - 1)
                {
                    xh_str_line0 = xh_str.Substring(i * xh_str_len, xh_str.Length % xh_str_len != 0 ? xh_str.Length % xh_str_len : xh_str_len);
                }
                else
                {
                    xh_str_line0 = xh_str.Substring(i * xh_str_len, xh_str_len);
                }
                u.ShowTextAligned(0, xh_str_line0, p.PdfDocument.PageSize.Left + 125, p.PdfDocument.PageSize.Height - 318 + (xh_str_count - 1) * 20 - i * 20 - xh_str_h, 0);
            }
            // The right column uses the same row height as the left, with the label at Left+315
            // and the values at Left+390.
            u.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(41792), p.PdfDocument.PageSize.Left + 315, p.PdfDocument.PageSize.Height - 320 - xh_str_h, 0);
            xh_str = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(32660))
                ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32660)] : "";
            xh_str_len = 15;
            xh_str_count = xh_str.Length % xh_str_len == 0 ? xh_str.Length / xh_str_len : xh_str.Length / xh_str_len + 1;
            for (int i = 0; i < xh_str_count; i++)
            {
                string xh_str_line0 = "";
                if (i == xh_str_count - 1)
                {
                    xh_str_line0 = xh_str.Substring(i * xh_str_len, xh_str.Length % xh_str_len != 0 ? xh_str.Length % xh_str_len : xh_str_len);
                }
                else
                {
                    xh_str_line0 = xh_str.Substring(i * xh_str_len, xh_str_len);
                }
                u.ShowTextAligned(0, xh_str_line0, p.PdfDocument.PageSize.Left + 390, p.PdfDocument.PageSize.Height - 318 + (xh_str_count - 1) * 20 - i * 20 - xh_str_h, 0);
            }
            // The second row has a two-line label at 440 and 460 below the top. The value's bottom
            // line aligns with the lower label line at 458.
            u.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20176), p.PdfDocument.PageSize.Left + 62, p.PdfDocument.PageSize.Height - 440 - xh_str_h, 0);
            u.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(36012), p.PdfDocument.PageSize.Left + 62, p.PdfDocument.PageSize.Height - 460 - xh_str_h, 0);
            xh_str = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33348))
                ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33348)] : "";
            xh_str_len = 15;
            xh_str_count = xh_str.Length % xh_str_len == 0 ? xh_str.Length / xh_str_len : xh_str.Length / xh_str_len + 1;
            for (int i = 0; i < xh_str_count; i++)
            {
                string xh_str_line0 = "";
                if (i == xh_str_count - 1)
                {
                    xh_str_line0 = xh_str.Substring(i * xh_str_len, xh_str.Length % xh_str_len != 0 ? xh_str.Length % xh_str_len : xh_str_len);
                }
                else
                {
                    xh_str_line0 = xh_str.Substring(i * xh_str_len, xh_str_len);
                }
                u.ShowTextAligned(0, xh_str_line0, p.PdfDocument.PageSize.Left + 130, p.PdfDocument.PageSize.Height - 458 + (xh_str_count - 1) * 20 - i * 20 - xh_str_h, 0);
            }
            // The right column reuses the same first label resource as the left column, paired
            // with a different second line.
            u.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20176), p.PdfDocument.PageSize.Left + 315, p.PdfDocument.PageSize.Height - 440 - xh_str_h, 0);
            u.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(41872), p.PdfDocument.PageSize.Left + 315, p.PdfDocument.PageSize.Height - 460 - xh_str_h, 0);
            xh_str = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33420))
                ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33420)] : "";
            xh_str_len = 15;
            xh_str_count = xh_str.Length % xh_str_len == 0 ? xh_str.Length / xh_str_len : xh_str.Length / xh_str_len + 1;
            for (int i = 0; i < xh_str_count; i++)
            {
                string xh_str_line0 = "";
                if (i == xh_str_count - 1)
                {
                    xh_str_line0 = xh_str.Substring(i * xh_str_len, xh_str.Length % xh_str_len != 0 ? xh_str.Length % xh_str_len : xh_str_len);
                }
                else
                {
                    xh_str_line0 = xh_str.Substring(i * xh_str_len, xh_str_len);
                }
                u.ShowTextAligned(0, xh_str_line0, p.PdfDocument.PageSize.Left + 390, p.PdfDocument.PageSize.Height - 458 + (xh_str_count - 1) * 20 - i * 20 - xh_str_h, 0);
            }
            // The third row follows the same pattern at 600, with values anchored at 598.
            u.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(41952), p.PdfDocument.PageSize.Left + 62, p.PdfDocument.PageSize.Height - 600 - xh_str_h, 0);
            xh_str = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33434))
                ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33434)] : "";
            xh_str_len = 15;
            xh_str_count = xh_str.Length % xh_str_len == 0 ? xh_str.Length / xh_str_len : xh_str.Length / xh_str_len + 1;
            for (int i = 0; i < xh_str_count; i++)
            {
                string xh_str_line0 = "";
                if (i == xh_str_count - 1)
                {
                    xh_str_line0 = xh_str.Substring(i * xh_str_len, xh_str.Length % xh_str_len != 0 ? xh_str.Length % xh_str_len : xh_str_len);
                }
                else
                {
                    xh_str_line0 = xh_str.Substring(i * xh_str_len, xh_str_len);
                }
                u.ShowTextAligned(0, xh_str_line0, p.PdfDocument.PageSize.Left + 125, p.PdfDocument.PageSize.Height - 598 + (xh_str_count - 1) * 20 - i * 20 - xh_str_h, 0);
            }
            u.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(42032), p.PdfDocument.PageSize.Left + 315, p.PdfDocument.PageSize.Height - 600 - xh_str_h, 0);
            xh_str = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33502))
                ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33502)] : "";
            xh_str_len = 15;
            xh_str_count = xh_str.Length % xh_str_len == 0 ? xh_str.Length / xh_str_len : xh_str.Length / xh_str_len + 1;
            for (int i = 0; i < xh_str_count; i++)
            {
                string xh_str_line0 = "";
                if (i == xh_str_count - 1)
                {
                    xh_str_line0 = xh_str.Substring(i * xh_str_len, xh_str.Length % xh_str_len != 0 ? xh_str.Length % xh_str_len : xh_str_len);
                }
                else
                {
                    xh_str_line0 = xh_str.Substring(i * xh_str_len, xh_str_len);
                }
                u.ShowTextAligned(0, xh_str_line0, p.PdfDocument.PageSize.Left + 390, p.PdfDocument.PageSize.Height - 598 + (xh_str_count - 1) * 20 - i * 20 - xh_str_h, 0);
            }
            r1 = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(32804))
                ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32804)] : "";
            // A missing or empty value still draws the resource prefix on its own, so the row is
            // never blank.
            if (r1.Length == 0)
            {
                u.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(42112), p.PdfDocument.PageSize.Left + 62, p.PdfDocument.PageSize.Height - 650 - xh_str_h, 0);
            }
            else
            {
                DateTime parsedDate = new DateTime();
                // TryParse uses the current culture. On success the date is rewritten with the
                // resource format string. On failure the raw text is appended unchanged rather
                // than dropped.
                if (DateTime.TryParse(r1, out parsedDate))
                {
                    r1 = parsedDate.ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
                }
                string str = Resources.NativeCryptoHelper.DecryptPayloadText(42112) + r1;
                u.ShowTextAligned(0, str, p.PdfDocument.PageSize.Left + 62, p.PdfDocument.PageSize.Height - 650 - xh_str_h, 0);
            }
            // The right-hand date repeats the left-hand logic at Left+315, with its own prefix
            // resource.
            r1 = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33060))
                ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33060)] : "";
            if (r1.Length == 0)
            {
                u.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(42126), p.PdfDocument.PageSize.Left + 315, p.PdfDocument.PageSize.Height - 650 - xh_str_h, 0);
            }
            else
            {
                DateTime parsedDate2 = new DateTime();
                if (DateTime.TryParse(r1, out parsedDate2))
                {
                    r1 = parsedDate2.ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
                }
                string str = Resources.NativeCryptoHelper.DecryptPayloadText(42126) + r1;
                u.ShowTextAligned(0, str, p.PdfDocument.PageSize.Left + 315, p.PdfDocument.PageSize.Height - 650 - xh_str_h, 0);
            }
            // The 10-point captions sit 10 points below each row's label baseline (330, 470 and
            // 610 against 320, 460 and 600), so they follow both the row layout and the heading
            // shift.
            u.SetFontAndSize(p.LoadBaseFont(), 10);
            u.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Left + 160, p.PdfDocument.PageSize.Height - 330 - xh_str_h, 0);
            u.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(33610), p.PdfDocument.PageSize.Left + 400, p.PdfDocument.PageSize.Height - 330 - xh_str_h, 0);
            u.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20498), p.PdfDocument.PageSize.Left + 160, p.PdfDocument.PageSize.Height - 470 - xh_str_h, 0);
            // The same caption resource as the line above, placed in the right column.
            u.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20498), p.PdfDocument.PageSize.Left + 410, p.PdfDocument.PageSize.Height - 470 - xh_str_h, 0);
            u.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(38962), p.PdfDocument.PageSize.Left + 160, p.PdfDocument.PageSize.Height - 610 - xh_str_h, 0);
            u.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(33632), p.PdfDocument.PageSize.Left + 410, p.PdfDocument.PageSize.Height - 610 - xh_str_h, 0);
            // Closes the text block opened before the heading. Any text added after this point
            // would need its own BeginText.
            u.EndText();
        }
    }


}
