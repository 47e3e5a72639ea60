/*
 * Draws one fixed-layout page of a report chapter straight onto the PDF content layer, at absolute
 * coordinates. The layout is a block of wrapped, underlined text from the first data source, a
 * title, an amount shown both raw and as converted by WriteCommon.MoneyChange, then a two-column
 * grid of labelled fields from the second data source. Below these come two date lines and small
 * captions. Every position after the first block is shifted down by that block's extra height,
 * kept in by.
 */
namespace PdfReports
{
    using DataBaseInterFace;
    using DataBaseInterFace.Model;
    using Alvorio.CreatePdf;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using Nr7Mws4G36gabSCEvn;
    using System;
    using System.Runtime.CompilerServices;
    using TextResources;
    using UhD7nMWKUL1bYE1eVg;

    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Adds the chapter from o.ReportChapter to p.lgTR7TxKL2, then writes all text between one
        /// BeginText/EndText pair. Fields missing from the dictionaries are drawn as empty, except
        /// the amount, which must parse as a decimal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteChapter(XmData m, ReportDefinition o, PdfDocumentContext p)
        {
            p.sfnkxmhNsv(1);
            Chapter s = p.lXqk8ec0LN(o.ReportChapter, true);
            // The chapter is added before any direct drawing. The text below is placed by
            // coordinates, not by the chapter's flow.
            p.lgTR7TxKL2.Add(s);
            // PDF coordinates start at the bottom-left corner, so subtracting from a y value moves
            // text down the page.
            PdfContentByte x = p.SWnR9sjdCJ.DirectContent;
            x.BeginText();
            x.SetFontAndSize(p.l6VkelqmME(), 23f);
            // y comes from Xmxx.Mc only when the lookup key is present. Otherwise it is empty,
            // which gives zero lines and leaves by at 0.
            string y = m.Xmxx.DicData.ContainsKey(StringLookup.rAExFuysQl(11338)) ? m.Xmxx.Mc : "";
            int @as = 18;
            int by = 0;
            // Ceiling division gives the number of 18-character lines. For example, a length of 40
            // gives 40 / 18 = 2 with remainder 4, so bz = 3.
            int bz = y.Length % @as == 0 ? y.Length / @as : y.Length / @as + 1;
            // 36 underscores, drawn under each line as an underline.
            string ca = "".PadLeft(@as * 2, '_');
            string cb, cc, cd;
            for (int ce = 0; ce < bz; ce++)
            {
                string cf = "";
                if (ce == bz - 1)
                {
                    // The last chunk takes the remainder, or a full 18 when the length divides
                    // exactly. With length 40 this is Substring(36, 4).
                    cf = y.Substring(ce * @as, y.Length % @as != 0 ? y.Length % @as : @as);
                    // Only the underline under the last line is wrapped by the two lookup strings.
                    // This happens once, because this branch runs only on the final iteration.
                    ca = StringLookup.rAExFuysQl(9044) + ca + StringLookup.rAExFuysQl(9056);
                }
                else
                {
                    // by grows by 30 for every line except the last, so a 3-line block pushes
                    // everything below it down by 60.
                    cf = y.Substring(ce * @as, @as);
                    by += 30;
                }
                // Each line is centred 18 units right of the page centre, 30 units below the
                // previous one, starting at y = 762. Its underline sits 2 units lower.
                x.ShowTextAligned(1, cf, p.lgTR7TxKL2.PageSize.Width / 2f + 18f, (float)(762 - ce * 30), 0f);
                x.ShowTextAligned(1, ca, p.lgTR7TxKL2.PageSize.Width / 2f + 18f, (float)(760 - ce * 30), 0f);
            }
            x.SetFontAndSize(p.l6VkelqmME(), 21f);
            x.SetFontAndSize(p.l6VkelqmME(), o.ReportTitle.FontSize);
            // The title is left-aligned from 100 units left of centre. It moves down with by,
            // unlike the block above, which uses fixed y values.
            x.ShowTextAligned(0, o.ReportTitle.Title, p.lgTR7TxKL2.PageSize.Width / 2f - 100f, p.lgTR7TxKL2.PageSize.Height - by - 125f, 0f);
            x.SetFontAndSize(p.l6VkelqmME(), 16f);
            // cb holds the raw amount text, or "" when the key is missing.
            cb = m.Ztbxx.DicData.ContainsKey(StringLookup.rAExFuysQl(10444)) ? m.Ztbxx.DicData[StringLookup.rAExFuysQl(10444)] : "";
            // Labels are centred 7 units left of centre; values are centred further right on the
            // same baseline.
            x.ShowTextAligned(1, StringLookup.rAExFuysQl(27896), p.lgTR7TxKL2.PageSize.Width / 2f - 7f, (float)(680 - by), 0f);
            x.ShowTextAligned(1, cb, p.lgTR7TxKL2.PageSize.Width / 2f + 18f, (float)(680 - by), 0f);
            x.ShowTextAligned(1, StringLookup.rAExFuysQl(27992), p.lgTR7TxKL2.PageSize.Width / 2f - 7f, (float)(650 - by), 0f);
            // An empty cb is replaced by a lookup string before conversion. A non-empty cb must be
            // a decimal in the current culture, otherwise Convert.ToDecimal throws while the text
            // block is still open.
            cc = WriteCommon.MoneyChange(Convert.ToDecimal(cb == "" ? StringLookup.rAExFuysQl(8424) : cb));
            if (cc.Length <= 15)
            {
                x.ShowTextAligned(1, cc, p.lgTR7TxKL2.PageSize.Width / 2f + 43f, (float)(650 - by), 0f);
            }
            else
            {
                x.ShowTextAligned(1, cc.Substring(0, 15), p.lgTR7TxKL2.PageSize.Width / 2f + 43f, (float)(650 - by), 0f);
                x.ShowTextAligned(1, cc.Substring(15), p.lgTR7TxKL2.PageSize.Width / 2f + 43f, (float)(622 - by), 0f);
                x.ShowTextAligned(1, StringLookup.rAExFuysQl(25506), p.lgTR7TxKL2.PageSize.Width / 2f + 43f, (float)(620 - by), 0f);
            }
            x.SetFontAndSize(p.l6VkelqmME(), 12f);
            // Each field label's baseline matches the baseline of the last wrapped line of its
            // value.
            x.ShowTextAligned(0, StringLookup.rAExFuysQl(29102), p.lgTR7TxKL2.PageSize.Left + 62f, p.lgTR7TxKL2.PageSize.Height - 320f - by, 0f);
            y = m.Ztbxx.DicData.ContainsKey(StringLookup.rAExFuysQl(10168)) ? m.Ztbxx.DicData[StringLookup.rAExFuysQl(10168)] : "";
            @as = 15;
            // Field values wrap every 15 characters, using the same ceiling count as the first
            // block.
            bz = y.Length % @as == 0 ? y.Length / @as : y.Length / @as + 1;
            for (int cg = 0; cg < bz; cg++)
            {
                string ch = "";
                if (cg == bz - 1)
                {
                    ch = y.Substring(cg * @as, y.Length % @as != 0 ? y.Length % @as : @as);
                }
                else
                {
                    ch = y.Substring(cg * @as, @as);
                }
                // Wrapped lines stack upward from a fixed bottom line. For bz = 3, the lines land
                // at Height-278, Height-298 and Height-318, so longer values grow toward the top
                // instead of pushing into the row below.
                x.ShowTextAligned(0, ch, p.lgTR7TxKL2.PageSize.Left + 125f, p.lgTR7TxKL2.PageSize.Height - 318f + (bz - 1) * 20 - cg * 20 - by, 0f);
            }
            // The right-column label at x = 315 pairs with values at x = 390; the left column uses
            // x = 62 for labels and 125 or 130 for values.
            x.ShowTextAligned(0, StringLookup.rAExFuysQl(29182), p.lgTR7TxKL2.PageSize.Left + 315f, p.lgTR7TxKL2.PageSize.Height - 320f - by, 0f);
            y = m.Ztbxx.DicData.ContainsKey(StringLookup.rAExFuysQl(23074)) ? m.Ztbxx.DicData[StringLookup.rAExFuysQl(23074)] : "";
            @as = 15;
            bz = y.Length % @as == 0 ? y.Length / @as : y.Length / @as + 1;
            for (int ci = 0; ci < bz; ci++)
            {
                string cj = "";
                if (ci == bz - 1)
                {
                    cj = y.Substring(ci * @as, y.Length % @as != 0 ? y.Length % @as : @as);
                }
                else
                {
                    cj = y.Substring(ci * @as, @as);
                }
                x.ShowTextAligned(0, cj, p.lgTR7TxKL2.PageSize.Left + 390f, p.lgTR7TxKL2.PageSize.Height - 318f + (bz - 1) * 20 - ci * 20 - by, 0f);
            }
            // Two labels are stacked 20 units apart. The value that follows is stacked upward from
            // the lower one's baseline.
            x.ShowTextAligned(0, StringLookup.rAExFuysQl(10876), p.lgTR7TxKL2.PageSize.Left + 62f, p.lgTR7TxKL2.PageSize.Height - 440f - by, 0f);
            x.ShowTextAligned(0, StringLookup.rAExFuysQl(26426), p.lgTR7TxKL2.PageSize.Left + 62f, p.lgTR7TxKL2.PageSize.Height - 460f - by, 0f);
            y = m.Ztbxx.DicData.ContainsKey(StringLookup.rAExFuysQl(23762)) ? m.Ztbxx.DicData[StringLookup.rAExFuysQl(23762)] : "";
            @as = 15;
            bz = y.Length % @as == 0 ? y.Length / @as : y.Length / @as + 1;
            for (int ck = 0; ck < bz; ck++)
            {
                string cl = "";
                if (ck == bz - 1)
                {
                    cl = y.Substring(ck * @as, y.Length % @as != 0 ? y.Length % @as : @as);
                }
                else
                {
                    cl = y.Substring(ck * @as, @as);
                }
                x.ShowTextAligned(0, cl, p.lgTR7TxKL2.PageSize.Left + 130f, p.lgTR7TxKL2.PageSize.Height - 458f + (bz - 1) * 20 - ck * 20 - by, 0f);
            }
            x.ShowTextAligned(0, StringLookup.rAExFuysQl(10876), p.lgTR7TxKL2.PageSize.Left + 315f, p.lgTR7TxKL2.PageSize.Height - 440f - by, 0f);
            x.ShowTextAligned(0, StringLookup.rAExFuysQl(29262), p.lgTR7TxKL2.PageSize.Left + 315f, p.lgTR7TxKL2.PageSize.Height - 460f - by, 0f);
            y = m.Ztbxx.DicData.ContainsKey(StringLookup.rAExFuysQl(23834)) ? m.Ztbxx.DicData[StringLookup.rAExFuysQl(23834)] : "";
            @as = 15;
            bz = y.Length % @as == 0 ? y.Length / @as : y.Length / @as + 1;
            for (int cm = 0; cm < bz; cm++)
            {
                string cn = "";
                if (cm == bz - 1)
                {
                    cn = y.Substring(cm * @as, y.Length % @as != 0 ? y.Length % @as : @as);
                }
                else
                {
                    cn = y.Substring(cm * @as, @as);
                }
                x.ShowTextAligned(0, cn, p.lgTR7TxKL2.PageSize.Left + 390f, p.lgTR7TxKL2.PageSize.Height - 458f + (bz - 1) * 20 - cm * 20 - by, 0f);
            }
            // The third row sits 140 units below the second, so a value wrapped to more than about
            // seven lines reaches the row above.
            x.ShowTextAligned(0, StringLookup.rAExFuysQl(29342), p.lgTR7TxKL2.PageSize.Left + 62f, p.lgTR7TxKL2.PageSize.Height - 600f - by, 0f);
            y = m.Ztbxx.DicData.ContainsKey(StringLookup.rAExFuysQl(23848)) ? m.Ztbxx.DicData[StringLookup.rAExFuysQl(23848)] : "";
            @as = 15;
            bz = y.Length % @as == 0 ? y.Length / @as : y.Length / @as + 1;
            for (int co = 0; co < bz; co++)
            {
                string cp = "";
                if (co == bz - 1)
                {
                    cp = y.Substring(co * @as, y.Length % @as != 0 ? y.Length % @as : @as);
                }
                else
                {
                    cp = y.Substring(co * @as, @as);
                }
                x.ShowTextAligned(0, cp, p.lgTR7TxKL2.PageSize.Left + 125f, p.lgTR7TxKL2.PageSize.Height - 598f + (bz - 1) * 20 - co * 20 - by, 0f);
            }
            x.ShowTextAligned(0, StringLookup.rAExFuysQl(29422), p.lgTR7TxKL2.PageSize.Left + 315f, p.lgTR7TxKL2.PageSize.Height - 600f - by, 0f);
            y = m.Ztbxx.DicData.ContainsKey(StringLookup.rAExFuysQl(23916)) ? m.Ztbxx.DicData[StringLookup.rAExFuysQl(23916)] : "";
            @as = 15;
            bz = y.Length % @as == 0 ? y.Length / @as : y.Length / @as + 1;
            for (int cq = 0; cq < bz; cq++)
            {
                string cr = "";
                if (cq == bz - 1)
                {
                    cr = y.Substring(cq * @as, y.Length % @as != 0 ? y.Length % @as : @as);
                }
                else
                {
                    cr = y.Substring(cq * @as, @as);
                }
                x.ShowTextAligned(0, cr, p.lgTR7TxKL2.PageSize.Left + 390f, p.lgTR7TxKL2.PageSize.Height - 598f + (bz - 1) * 20 - cq * 20 - by, 0f);
            }
            // An empty date draws the label alone. Otherwise the label is followed by the date,
            // reformatted when DateTime.TryParse accepts it under the current culture, or by the
            // raw text when it does not.
            cd = m.Ztbxx.DicData.ContainsKey(StringLookup.rAExFuysQl(23218)) ? m.Ztbxx.DicData[StringLookup.rAExFuysQl(23218)] : "";
            if (cd.Length == 0)
            {
                x.ShowTextAligned(0, StringLookup.rAExFuysQl(29502), p.lgTR7TxKL2.PageSize.Left + 62f, p.lgTR7TxKL2.PageSize.Height - 650f - by, 0f);
            }
            else
            {
                System.DateTime cs;
                cs = default(System.DateTime);
                if (System.DateTime.TryParse(cd, out cs))
                {
                    cd = cs.ToString(StringLookup.rAExFuysQl(8712));
                }
                string ct = StringLookup.rAExFuysQl(29502) + cd;
                x.ShowTextAligned(0, ct, p.lgTR7TxKL2.PageSize.Left + 62f, p.lgTR7TxKL2.PageSize.Height - 650f - by, 0f);
            }
            // Same handling as the previous date, in the right column at x = 315.
            cd = m.Ztbxx.DicData.ContainsKey(StringLookup.rAExFuysQl(23474)) ? m.Ztbxx.DicData[StringLookup.rAExFuysQl(23474)] : "";
            if (cd.Length == 0)
            {
                x.ShowTextAligned(0, StringLookup.rAExFuysQl(29516), p.lgTR7TxKL2.PageSize.Left + 315f, p.lgTR7TxKL2.PageSize.Height - 650f - by, 0f);
            }
            else
            {
                System.DateTime cu;
                cu = default(System.DateTime);
                if (System.DateTime.TryParse(cd, out cu))
                {
                    cd = cu.ToString(StringLookup.rAExFuysQl(8712));
                }
                string cv = StringLookup.rAExFuysQl(29516) + cd;
                x.ShowTextAligned(0, cv, p.lgTR7TxKL2.PageSize.Left + 315f, p.lgTR7TxKL2.PageSize.Height - 650f - by, 0f);
            }
            // 10-point captions are placed at fixed offsets under each grid row. The second row's
            // caption is repeated in both columns.
            x.SetFontAndSize(p.l6VkelqmME(), 10f);
            x.ShowTextAligned(0, StringLookup.rAExFuysQl(11182), p.lgTR7TxKL2.PageSize.Left + 160f, p.lgTR7TxKL2.PageSize.Height - 330f - by, 0f);
            x.ShowTextAligned(0, StringLookup.rAExFuysQl(24024), p.lgTR7TxKL2.PageSize.Left + 400f, p.lgTR7TxKL2.PageSize.Height - 330f - by, 0f);
            x.ShowTextAligned(0, StringLookup.rAExFuysQl(11198), p.lgTR7TxKL2.PageSize.Left + 160f, p.lgTR7TxKL2.PageSize.Height - 470f - by, 0f);
            x.ShowTextAligned(0, StringLookup.rAExFuysQl(11198), p.lgTR7TxKL2.PageSize.Left + 410f, p.lgTR7TxKL2.PageSize.Height - 470f - by, 0f);
            x.ShowTextAligned(0, StringLookup.rAExFuysQl(28180), p.lgTR7TxKL2.PageSize.Left + 160f, p.lgTR7TxKL2.PageSize.Height - 610f - by, 0f);
            x.ShowTextAligned(0, StringLookup.rAExFuysQl(24046), p.lgTR7TxKL2.PageSize.Left + 410f, p.lgTR7TxKL2.PageSize.Height - 610f - by, 0f);
            // Closes the text block opened by BeginText. Each SetFontAndSize and ShowTextAligned
            // above must stay between this pair.
            x.EndText();
        }
    }

}
