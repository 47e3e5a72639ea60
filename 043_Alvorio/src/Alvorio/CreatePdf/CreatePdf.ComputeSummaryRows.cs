/*
 * Fills in the summary rows attached to a GCL item. First it sums per-category amounts over the
 * item's children, each scaled by Sl. Then it reads the Fl values from the children of every
 * subtotal group in m.ListJjcx. It writes both into each row of o.OtherChildren, choosing the
 * category by the row's Fylb. Finally the item's own DicData gets a joined name text, the Hj total
 * and a marker key. The marker decides whether rows are attached again on later calls, while the
 * values inside attached rows are rewritten on every call.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
using Resources;

namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, IInit
    {
        /// <summary>
        /// m supplies the unit summary rows (ListDwhz) and the subtotal groups (ListJjcx), and o is
        /// the item that is read and changed in place. Nothing is returned; all results land in
        /// o.DicData and in the DicData of the rows in o.OtherChildren.
        /// </summary>
        private void ComputeSummaryRows(Dwgc m, QingBiaoData o)
        {
            // Items of any other DataType leave the method untouched, with no rows attached and no
            // keys added.
            if (o.DataType == EnumDataType.GCL)
            {
                // Only rows whose Name contains 合计 are taken from this list; the other rows in
                // ListDwhz play no part here.
                List<QingBiaoData> dwhzList = m.ListDwhz;
                // The item gets its own copy of every unit summary row whose name contains 合计, so
                // the rates, totals and name written below stay out of the unit summary and out of
                // other items' rows. The copies are attached on the first call only (that call adds
                // the marker key at the end); a repeat call fills the same copies again.
                if (!o.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(19010)))
                    o.OtherChildren.AddRange(dwhzList.Where(_ => _.Name.Contains("合计")).Select(SummaryRowCopy));
                // Each Fl variable starts at 0 and keeps that value unless a subtotal child with
                // the matching name is found in the lookup below.
                decimal FlZj = 0;
                decimal FlRgf = 0;
                decimal FlClf = 0;
                decimal FlFcf = 0;
                decimal FlJxf = 0;
                decimal FlJjf = 0;
                decimal FlGlf = 0;
                decimal FlLr = 0;
                decimal FlGf = 0;
                decimal FlGfpgzf = 0;
                decimal FlAqwmf = 0;
                decimal FlYsf = 0;
                decimal FlYqf = 0;
                decimal FlBrjcf = 0;
                decimal FlZbjgf = 0;
                decimal FlZdf = 0;
                decimal FlSj = 0;
                decimal FlZjyz = 0;
                // The amount totals start at 0 and grow once per child in o.Children, so an item
                // with no children writes 0 into every attached row.
                decimal Zj = 0;
                decimal Rgf = 0;
                decimal Clf = 0;
                decimal Fcf = 0;
                decimal Jxf = 0;
                decimal Jjf = 0;
                // Glflrgf holds the combined Glf, Lr and Gf amounts. Only the row whose Fylb
                // matches the text for 14214 reads it.
                decimal Glflrgf = 0;
                decimal Glf = 0;
                decimal Lr = 0;
                decimal Gf = 0;
                decimal Gfpgzf = 0;
                decimal Aqwmf = 0;
                decimal Ysf = 0;
                decimal Yqf = 0;
                decimal Brjcf = 0;
                decimal Zbjgf = 0;
                decimal Zdf = 0;
                decimal Sj = 0;
                decimal Zjyz = 0;
                // Hj is summed without the Sl factor, unlike the other totals. It ends up in
                // o.DicData rather than in an attached row.
                decimal Hj = 0;
                #region 合计
                // i counts from 1, so it equals o.Children.Count only during the last child's
                // pass.
                int i = 1;
                foreach (QingBiaoData n in o.Children)
                {
                    // The Fl lookup depends only on m, not on n, so it runs once, during the last
                    // child's pass. If o.Children is empty the loop body never runs and every Fl
                    // value stays 0.
                    if (i == o.Children.Count)
                    {
                        // This selects the subtotal groups, those whose Bdh ends with 小计. Every
                        // such group is scanned, not just the first one.
                        List<QingBiaoData> xjList = m.ListJjcx.Where(_ => _.Bdh.EndsWith("小计")).ToList();
                        foreach (QingBiaoData q in xjList)
                        {
                            // When two children across the groups carry the same name, the one
                            // visited later wins, because each match overwrites the variable.
                            foreach (QingBiaoData p in q.Children)
                            {
                                // The name is lower-cased before it is compared, and the
                                // comparison is exact string equality against each decrypted text
                                // in turn. A child whose name matches none of them is skipped
                                // without error.
                                string mc = p.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower();
                                // The chain stops at the first match, so each child sets at most
                                // one Fl variable.
                                if (mc == NativeCryptoHelper.DecryptPayloadText(18374)) { FlZj = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18384)) { FlRgf = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18394)) { FlClf = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18408)) { FlFcf = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18418)) { FlJxf = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18428)) { FlJjf = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18442)) { FlGlf = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18452)) { FlLr = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18460)) { FlGf = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18468)) { FlGfpgzf = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18482)) { FlAqwmf = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18498)) { FlYsf = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18510)) { FlYqf = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18524)) { FlBrjcf = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18542)) { FlZbjgf = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18556)) { FlZdf = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18568)) { FlSj = p.Fl; }
                                else if (mc == NativeCryptoHelper.DecryptPayloadText(18580)) { FlZjyz = p.Fl; }
                            }
                        }
                    }
                    // An empty DicData entry is swapped for the text returned for id 12942 before
                    // Convert.ToDecimal runs. Any other non-numeric text makes Convert.ToDecimal
                    // throw. Each child's product passes through Round2 before it is added, so
                    // rounding happens per child, not once on the total.
                    Zj += (Convert.ToDecimal((n.DicData[NativeCryptoHelper.DecryptPayloadText(18590)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : n.DicData[NativeCryptoHelper.DecryptPayloadText(18590)]) * n.Sl).Round2();
                    // Rgf, Jxf, Glf, Lr, Gf and Sj come from typed properties of the child. The
                    // other amounts are parsed from DicData text in the same way as the line
                    // above.
                    Rgf += (n.Rgf * n.Sl).Round2();
                    Clf += (Convert.ToDecimal((n.DicData[NativeCryptoHelper.DecryptPayloadText(18600)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : n.DicData[NativeCryptoHelper.DecryptPayloadText(18600)]) * n.Sl).Round2();
                    // Fcf combines four parts per child: the Fcf property, a DicData value, Zcf
                    // and Sbf, all multiplied by Sl together. For example, with Fcf 2, DicData 1,
                    // Zcf 3, Sbf 4 and Sl 10, the child adds Round2(100).
                    Fcf += ((n.Fcf + Convert.ToDecimal((n.DicData[NativeCryptoHelper.DecryptPayloadText(18614)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : n.DicData[NativeCryptoHelper.DecryptPayloadText(18614)]) + n.Zcf + n.Sbf) * n.Sl).Round2();
                    Jxf += (n.Jxf * n.Sl).Round2();
                    Jjf += (Convert.ToDecimal((n.DicData[NativeCryptoHelper.DecryptPayloadText(18628)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : n.DicData[NativeCryptoHelper.DecryptPayloadText(18628)]) * n.Sl).Round2();
                    // The three parts are added before multiplying and rounding once. For example,
                    // Glf 1.2, Lr 0.5 and Gf 0.3 with Sl 10 give Round2(20). The separate Glf, Lr
                    // and Gf totals are each rounded on their own, so their sum can differ
                    // slightly from Glflrgf.
                    Glflrgf += ((n.Glf + n.Lr + n.Gf) * n.Sl).Round2();
                    Glf += (n.Glf * n.Sl).Round2();
                    Lr += (n.Lr * n.Sl).Round2();
                    Gf += (n.Gf * n.Sl).Round2();
                    Gfpgzf += (Convert.ToDecimal((n.DicData[NativeCryptoHelper.DecryptPayloadText(18642)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : n.DicData[NativeCryptoHelper.DecryptPayloadText(18642)]) * n.Sl).Round2();
                    Aqwmf += (Convert.ToDecimal((n.DicData[NativeCryptoHelper.DecryptPayloadText(18656)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : n.DicData[NativeCryptoHelper.DecryptPayloadText(18656)]) * n.Sl).Round2();
                    Ysf += (Convert.ToDecimal((n.DicData[NativeCryptoHelper.DecryptPayloadText(18672)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : n.DicData[NativeCryptoHelper.DecryptPayloadText(18672)]) * n.Sl).Round2();
                    Yqf += (Convert.ToDecimal((n.DicData[NativeCryptoHelper.DecryptPayloadText(18684)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : n.DicData[NativeCryptoHelper.DecryptPayloadText(18684)]) * n.Sl).Round2();
                    Brjcf += (Convert.ToDecimal((n.DicData[NativeCryptoHelper.DecryptPayloadText(18698)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : n.DicData[NativeCryptoHelper.DecryptPayloadText(18698)]) * n.Sl).Round2();
                    Zbjgf += (Convert.ToDecimal((n.DicData[NativeCryptoHelper.DecryptPayloadText(18716)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : n.DicData[NativeCryptoHelper.DecryptPayloadText(18716)]) * n.Sl).Round2();
                    Zdf += (Convert.ToDecimal((n.DicData[NativeCryptoHelper.DecryptPayloadText(17784)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : n.DicData[NativeCryptoHelper.DecryptPayloadText(17784)]) * n.Sl).Round2();
                    // Sj feeds the row whose Fylb matches the text for 14230, together with FlSj.
                    Sj += (n.Sj * n.Sl).Round2();
                    Zjyz += (Convert.ToDecimal((n.DicData[NativeCryptoHelper.DecryptPayloadText(17806)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : n.DicData[NativeCryptoHelper.DecryptPayloadText(17806)]) * n.Sl).Round2();
                    // Hj is already a whole amount per child, so only Round2 is applied before it
                    // is summed.
                    Hj += n.Hj.Round2();
                    i++;
                }
                #endregion

                #region 附带的费用明细
                // These three strings end up holding the Mc of the last attached row in their
                // category. If a category has no row, its string stays empty and that part of the
                // joined text at the end is blank.
                string gfClf = "";
                string jsClf = "";
                string qtClf = "";
                // The attached rows are this item's own copies, so the rate and total written below
                // belong to this item alone.
                foreach (QingBiaoData n in o.OtherChildren)
                {
                    //费用
                    string name = o.DicData[NativeCryptoHelper.DecryptPayloadText(18730)];
                    // Each attached row is matched on its Fylb. A row whose Fylb matches no branch
                    // is left unchanged.
                    string fylb = n.Fylb;
                    // Every branch follows the same pattern. It writes a Fl value under the key
                    // for 18922 and a summed amount under the key for 18930, overwriting any
                    // earlier values. It then adds o's value for the key 18730 to the row if the
                    // row lacks that key.
                    if (fylb == NativeCryptoHelper.DecryptPayloadText(14194))
                    {
                        // ToString uses the current culture's decimal format, so the text written
                        // here depends on the machine's culture settings.
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlZj.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Zj.ToString();
                        // The value is added only when the key is absent. On a repeat call the row
                        // keeps the value from the first call, even if o's entry has changed
                        // since.
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(18738))
                    {
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlRgf.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Rgf.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(18748))
                    {
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlClf.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Clf.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(18762))
                    {
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlFcf.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Fcf.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(18772))
                    {
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlJxf.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Jxf.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(18782))
                    {
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlJjf.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Jjf.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(14214))
                    {
                        // This branch differs from the others. It writes a fixed text instead of a
                        // Fl variable and sets one more key (18948). Its amount is the combined
                        // Glflrgf rather than a single category.
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = NativeCryptoHelper.DecryptPayloadText(18938);
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18948)] = NativeCryptoHelper.DecryptPayloadText(18960);
                        // The amount here comes from Glflrgf. The branches for 18796, 18806 and
                        // 18816 write the separate Glf, Lr and Gf totals.
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Glflrgf.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(18796))
                    {
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlGlf.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Glf.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(18806))
                    {
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlLr.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Lr.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(18816))
                    {
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlGf.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Gf.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(18826))
                    {
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlGfpgzf.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Gfpgzf.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(18840))
                    {
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlAqwmf.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Aqwmf.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(18854))
                    {
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlYsf.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Ysf.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(18868))
                    {
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlYqf.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Yqf.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(18882))
                    {
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlBrjcf.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Brjcf.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(18896))
                    {
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlZbjgf.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Zbjgf.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(18910))
                    {
                        // gfClf is reassigned on every row with this Fylb, so with two such rows
                        // the second row's Mc is kept.
                        gfClf = n.Mc;
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlZdf.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Zdf.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(14230))
                    {
                        // jsClf keeps the Mc of the last row whose Fylb matches the text for
                        // 14230.
                        jsClf = n.Mc;
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlSj.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Sj.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                    else if (fylb == NativeCryptoHelper.DecryptPayloadText(14252))
                    {
                        // qtClf keeps the Mc of the last row whose Fylb matches the text for
                        // 14252. It is the third part of the joined text below.
                        qtClf = n.Mc;
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18922)] = FlZjyz.ToString();
                        n.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] = Zjyz.ToString();
                        if (!n.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18730))) { n.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18730), name); }
                    }
                }
                #endregion

                #region 将附加费用的名称匹配

                // Each of the three keys is added only when missing. Once set, they are never
                // refreshed by later calls, unlike the attached rows' values.
                if (!o.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18982)))
                {
                    // The three Mc values are joined in a fixed order with the text for 17134
                    // between them. If only jsClf is set, for example, the result is an empty
                    // first part, the separator, jsClf, the separator and an empty last part.
                    o.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18982), gfClf + NativeCryptoHelper.DecryptPayloadText(17134) + jsClf + NativeCryptoHelper.DecryptPayloadText(17134) + qtClf);
                }
                if (!o.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18998)))
                {
                    // Hj is stored as text formatted with the current culture, the same way as the
                    // row values above.
                    o.DicData.Add(NativeCryptoHelper.DecryptPayloadText(18998), Hj.ToString());
                }
                if (!o.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(19010)))
                {
                    // This key is added last, after all rows have been filled. Its presence is the
                    // only thing the AddRange check at the top tests, so it must stay in step with
                    // that check.
                    o.DicData.Add(NativeCryptoHelper.DecryptPayloadText(19010), NativeCryptoHelper.DecryptPayloadText(18938));
                }
                #endregion
            }
        }
    }
}
