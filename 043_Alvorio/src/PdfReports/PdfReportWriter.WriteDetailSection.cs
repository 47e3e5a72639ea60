/*
 * Lays out two blocks of rows in an iTextSharp PdfPTable from QingBiaoData records.
 * WriteDetailSection writes one row per child that has a ListRcj, working out per-row amounts as
 * rates times a chosen factor while keeping unrounded running totals, then writes closing rows
 * from the parent's own fields. WriteSummarySection picks entries of ListRcj by a flag, matches
 * each to a record in ReportData.ListRcjhzMx by FIELD_XMC, writes them into one of two column
 * groups, and ends with two rows of balances derived from the parent's fields minus what was
 * itemised. Both methods only append cells, so the caller must invoke them where their rows belong
 * in the table.
 */
using System.Runtime.CompilerServices;

using System;
using System.Linq;
using System.Windows.Forms;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using System.Data;
using Alvorio.CreatePdf;
using Alvorio.CreatePdf.StaticTable;
using Alvorio.CreatePdf.StaticTable.Application;

namespace PdfReports
{
    internal partial class PdfReportWriter
    {
        /// <summary>
        /// 文字信息(工程)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteDetailSection(PdfWriting.PdfReportWriter m, PdfPTable o, QingBiaoData p, Font s, string u)
        {
            // The accumulators start at zero, so an empty or fully filtered Children list still
            // prints a footer of zeros rather than failing.
            decimal x = 0;
            decimal y = 0;
            decimal ah = 0;
            decimal aj = 0;
            decimal al = 0;
            decimal an = 0;
            decimal ap = 0;
            decimal cd = 0;
            decimal cf = 0;
            decimal ci = 0;
            decimal cl = 0;
            decimal cn = 0;
            decimal hj = 0;

            // Children whose ListRcj is null are skipped entirely: they get no row and add nothing
            // to the totals.
            foreach (var v in from j in p.Children where j.ListRcj != null select j)
            {
                //基本信息
                m.AddTableCell(o, v.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5,s);
                m.AddTableCell(o, v.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 2, 0, 5,s);
                m.AddTableCell(o, v.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5,s);//计量单位

                // Both sides are lower-cased, so this match ignores case; u must not be null. The
                // chosen field becomes the factor x that every rate below is multiplied by.
                if (u.ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(37462).ToLower())
                {
                    x = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(v.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
                }
                else
                {
                    x = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(v.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20764)]);
                }
                m.AddTableCell(o, Alvorio.CreatePdf.WriteCommon.ConvertToJe(x.ToString()), 1, 1, 2, 5,s);//综合单价 

                // Convert.ToDecimal of a value that is already decimal returns it unchanged; the
                // parsing is done by WriteCommon.ConvertToDecimal.
                y = Convert.ToDecimal(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(v.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20778)]));
                ah = Convert.ToDecimal(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(v.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20798)]));
                aj = Convert.ToDecimal(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(v.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12760)]));
                al = Convert.ToDecimal(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(v.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(38402)]));
                an = Convert.ToDecimal(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(v.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20808)]));
                ap = Convert.ToDecimal(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(v.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20818)]));

                m.AddTableCell(o, Alvorio.CreatePdf.WriteCommon.ConvertToJe(y.ToString()), 1, 1, 2, 5,s);//人工费单价
                // Two rates are summed for a single column, but their products are still added to
                // separate totals (cd and cn) and only combined in the footer.
                m.AddTableCell(o, Alvorio.CreatePdf.WriteCommon.ConvertToJe((aj + al).ToString()), 1, 1, 2, 5,s);//材料费单价

                m.AddTableCell(o, Alvorio.CreatePdf.WriteCommon.ConvertToJe(ah.ToString()), 1, 1, 2, 5,s);//机械费单价
                m.AddTableCell(o, Alvorio.CreatePdf.WriteCommon.ConvertToJe((an + ap).ToString()), 1, 2, 2, 5,s);//管理费和利润

                // Totals take the unrounded products; rounding happens only once, in the footer.
                // With y = 1.234 and x = 1 on two rows, each row shows 1.23 but hj = 2.468 is
                // rounded to 2.47 under nearest rounding, so the footer can differ from the sum of
                // the printed rows.
                hj += Convert.ToDecimal(y * x);
                cf += Convert.ToDecimal(ah * x);
                ci += Convert.ToDecimal(an * x);
                cl += Convert.ToDecimal(ap * x);
                cd += Convert.ToDecimal(aj * x);
                cn += Convert.ToDecimal(al * x);

                // Row amounts are rounded to two places for display only; this rounded value is
                // not what is added to the totals above.
                m.AddTableCell(o, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((y * x), 2).ToString()), 1, 1, 2, 5,s);//人工费
                m.AddTableCell(o, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((aj * x + al * x), 2).ToString()), 1, 1, 2, 5,s);//材料费
                m.AddTableCell(o, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((ah * x), 2).ToString()), 1, 1, 2, 5,s);//机械费
                m.AddTableCell(o, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((an * x + ap * x), 2).ToString()), 1, 2, 2, 5,s);//管理费和利润
            }

            // The second numeric argument in each footer row adds up to 15 (3+7+1+1+1+2, then
            // 3+7+5, then 10+5), the same as in each loop row (1+2+1+1+1+1+1+2+1+1+1+2).
            m.AddTableCell(o, Resources.NativeCryptoHelper.DecryptPayloadText(20846), 1, 3, 1, 5,s);
            m.AddTableCell(o, Resources.NativeCryptoHelper.DecryptPayloadText(20858), 1, 7, 1, 5,s);
            m.AddTableCell(o, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5,s);
            m.AddTableCell(o, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((cd + cn), 2).ToString()), 1, 1, 2, 5,s);
            m.AddTableCell(o, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(cf, 2).ToString()), 1, 1, 2, 5,s);
            m.AddTableCell(o, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((ci + cl), 2).ToString()), 1, 2, 2, 5,s);

            // The parent's value is rounded to four places rather than two, and a fixed suffix is
            // appended after formatting.
            var b = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(p.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17458)]);
            m.AddTableCell(o, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(b, 4).ToString()) + Resources.NativeCryptoHelper.DecryptPayloadText(20882), 1, 3, 2, 5,s);
            m.AddTableCell(o, Resources.NativeCryptoHelper.DecryptPayloadText(20894), 1, 7, 1, 5,s);
            // Two parent fields are added and printed without MathRound, so any extra decimal
            // places reach ConvertToJe as they are.
            var t = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(p.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20836)]) + Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(p.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20826)]);
            m.AddTableCell(o, Alvorio.CreatePdf.WriteCommon.ConvertToJe(t.ToString()), 1, 5, 2, 5,s);
            m.AddTableCell(o, Resources.NativeCryptoHelper.DecryptPayloadText(20910), 1, 10, 1, 5,s);
            // The raw field text goes straight to ConvertToJe with no decimal parsing or rounding.
            m.AddTableCell(o, Alvorio.CreatePdf.WriteCommon.ConvertToJe(p.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 5, 2, 5,s);
        }

        /// <summary>
        /// 文字信息(单位)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteSummarySection(ReportData m, PdfWriting.PdfReportWriter o, PdfPTable p, QingBiaoData s, Font u)
        {
            // Only ListRcj entries whose FIELD_SFZCF equals this one value are itemised; n's count
            // also sets how many rows the first cell spans.
            var n = (from h in s.ListRcj where h.DicData[QingBiaoData.FIELD_SFZCF] == Resources.NativeCryptoHelper.DecryptPayloadText(19440) select h).ToList();

            // Read as a row span, r = n.Count + 3 covers the header row, one row per item in n and
            // the two balance rows at the end. Each of those rows supplies 14 in the second
            // argument next to this cell's 1, so adding or removing rows means changing the +3.
            int r = n.Count + 3;
            o.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(20930), r, 1, 1, 5,u);
            o.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(20954), 1, 7, 1, 5,u);
            o.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5,u);
            o.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5,u);
            o.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(26734), 1, 1, 1, 5,u);
            o.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(26748), 1, 2, 1, 5,u);
            o.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(21022), 1, 1, 1, 5,u);
            o.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(21040), 1, 1, 1, 5,u);

            var aj = "";
            var al = "";
            decimal an = 0;
            decimal ap = 0;
            decimal at = 0;
            decimal cd = 0;
            QingBiaoData cf = null;
            foreach (QingBiaoData i in n)
            {
                // Takes the first record with the same FIELD_XMC; later duplicates are ignored. cf
                // is reassigned on every pass, so a miss never reuses the previous match.
                cf = m.ListRcjhzMx.Where(cj => cj.DicData[QingBiaoData.FIELD_XMC] == i.DicData[QingBiaoData.FIELD_XMC]).FirstOrDefault();
                if (cf != null)
                {
                    // The text shown is two fields of the matched record concatenated with no
                    // separator.
                    aj = cf.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + cf.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)];
                    al = cf.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)];
                    // an comes from the matched record, ap from the item itself; only ap is
                    // summed, an is displayed only.
                    an = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(cf.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]);
                    ap = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(i.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);

                    o.AddTableCell(p, aj, 1, 7, 0, 5,u);
                    o.AddTableCell(p, al, 1, 1, 1, 5,u);
                    o.AddTableCell(p, i.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)], 1, 1, 2, 5,u);

                    // The flag decides both which column group gets the two amounts and which
                    // total (at or cd) absorbs ap; the other group is padded with blanks so the
                    // row keeps the same width.
                    if (i.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18024)] == Resources.NativeCryptoHelper.DecryptPayloadText(11444))
                    {
                        at += ap;
                        o.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(an, 2).ToString()), 1, 1, 2, 5,u);
                        o.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(ap, 2).ToString()), 1, 2, 2, 5,u);
                        o.AddTableCell(p, "", 1, 1, 0, 5,u);
                        o.AddTableCell(p, "", 1, 1, 0, 5,u);
                    }
                    else
                    {
                        cd += ap;
                        o.AddTableCell(p, "", 1, 1, 0, 5,u);
                        o.AddTableCell(p, "", 1, 2, 0, 5,u);
                        o.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(an, 2).ToString()), 1, 1, 2, 5,u);
                        o.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(ap, 2).ToString()), 1, 1, 2, 5,u);
                    }
                }
                else
                {
                    // An unmatched item still gets a full row of blanks (7+1+1+1+2+1+1 = 14),
                    // keeping the row count equal to r.
                    o.AddTableCell(p, "", 1, 7, 0, 5,u);
                    o.AddTableCell(p, "", 1, 1, 0, 5,u);
                    o.AddTableCell(p, "", 1, 1, 0, 5,u);
                    o.AddTableCell(p, "", 1, 1, 0, 5,u);
                    o.AddTableCell(p, "", 1, 2, 0, 5,u);
                    o.AddTableCell(p, "", 1, 1, 0, 5,u);
                    o.AddTableCell(p, "", 1, 1, 0, 5,u);
                }
            }
            decimal i38 = (decimal)0;
            decimal i39 = (decimal)0;
            decimal i40 = (decimal)0;
            decimal i41 = (decimal)0;
            decimal i42 = (decimal)0;
            // The balance rows are built from the parent's own fields, not from the itemised rows,
            // and the itemised totals are subtracted afterwards.
            var i43 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(s.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20788)]);
            i38 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(s.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]);
            i39 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(s.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
            // Decimal division by zero throws, so a zero divisor forces i38 to 0, and then i42
            // equals i43.
            if (i39 != (decimal)0)
            {
                i38 = i38 / i39;
            }
            else
            {
                i38 = (decimal)0;
            }
            // Worked example: i43 = 100, i38 = 300 / 4 = 75, at = 10, cd = 20 gives i42 = 25, i40
            // = 15, i41 = 55. The first balance row thus shows the second row's values less the at
            // and cd totals.
            i42 = i43 - i38;
            i40 = i42 - at;
            i41 = i38 - cd;
            o.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(58154), 1, 9, 1, 5,u);
            o.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5,u);
            o.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(i40, 2).ToString()), 1, 2, 2, 5,u);
            o.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5,u);
            o.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(i41, 2).ToString()), 1, 1, 2, 5,u);
            o.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(21080), 1, 9, 1, 5,u);
            o.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5,u);
            o.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(i42, 2).ToString()), 1, 2, 2, 5,u);
            o.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5,u);
            o.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(i38, 2).ToString()), 1, 1, 2, 5,u);
            // The final cell passes 15, the same total as every row above, and closes the section.
            o.AddCenteredCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(21412), u, 1, 15);
        }
    }
}
