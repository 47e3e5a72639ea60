/*
 * Builds the rows of one summary table for a project from its qualifying second-level units,
 * wrapping a single TableContext in a list. Each unit adds one numbered row and adds its total and
 * three data-dictionary amounts to project totals. Its children's item and measure lists feed a
 * price-difference sum (jjcs) by matching resource codes against each child's resource summary.
 * Other-item entries add to three category sums by their Lb value. A project-level flag then picks
 * one of two layouts for the trailing unnumbered rows, which combine these sums with amounts from
 * xm.Ztbxx.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.GCThreeLvl;
using DataBaseInterFace.BLL;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using ReportModels2;
using Resources;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {

        /// <summary>
        /// 组织数据
        /// 核对
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteXmhz_HB(XmData xm, string args1, string args2)
        {
            // The returned list only ever holds the one TableContext built below, added at the
            // end.
            List<TableContext> Datas = new List<TableContext>();

            // The row list and name list must be set before GetRowMaps() and GetNameList() are
            // used below to append to them.
            TableContext item = new TableContext();
            item.SetRowMaps(new List<Dictionary<string, string>>());
            item.SetNameList(new List<string>());

            Dictionary<string, string> ditem = new Dictionary<string, string>();

            // Only unit rows take a sequence number, so numbering runs 1..n in the order the units
            // pass the filter; every summary row gets an empty sequence cell or a text.
            int initxh = 1;

            //项目合计
            decimal gczj = 0m;
            // gcje and aqwmsgf are project totals of two amounts read from each unit's DicData.
            decimal gcje = 0m;

            decimal glf = 0m;
            decimal aqwmsgf = 0m;

            // dgf sums each unit's ssglf + ssaqwmsgf without rounding; jjcs collects the price
            // difference computed from the children's item and measure lists.
            decimal dgf = 0m;
            decimal jjcs = 0m;

            // glf, clf and jxf sum other-item Hj values by category, and later each may get a
            // project-level amount from Ztbxx added.
            decimal clf = 0m;
            decimal jxf = 0m;

            // Only units passing IsCellLevelTwoFirst produce rows or add to any total.
            foreach (ReportData gc in xm.gGcList.Where(PredicateCache.Instance.IsCellLevelTwoFirst))
            {
                // An empty entry is replaced by a fallback text before Convert.ToDecimal, which
                // throws FormatException on "" or non-numeric text; a missing key throws
                // KeyNotFoundException.
                decimal ssglf = Convert.ToDecimal(gc.DicData[NativeCryptoHelper.DecryptPayloadText(4956)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : gc.DicData[NativeCryptoHelper.DecryptPayloadText(4956)]);
                decimal ssaqwmsgf = Convert.ToDecimal(gc.DicData[NativeCryptoHelper.DecryptPayloadText(4968)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : gc.DicData[NativeCryptoHelper.DecryptPayloadText(4968)]);

                // The unit row shows this pair rounded to 2 places, while dgf keeps the unrounded
                // sum and is rounded only when its total row is written.
                dgf += ssglf + ssaqwmsgf;
                gczj += gc.Zzj;
                gcje += Convert.ToDecimal(gc.DicData[NativeCryptoHelper.DecryptPayloadText(21452)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : gc.DicData[NativeCryptoHelper.DecryptPayloadText(21452)]);
                aqwmsgf += Convert.ToDecimal(gc.DicData[NativeCryptoHelper.DecryptPayloadText(21466)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : gc.DicData[NativeCryptoHelper.DecryptPayloadText(21466)]);

                // A fresh dictionary is needed for every row because the row list keeps the
                // reference; reusing one would make earlier rows show later values.
                ditem = new Dictionary<string, string>();
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(11678), (initxh++).ToString());
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(12252), gc.Mc);
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(gc.Zzj.ToString()));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound((ssglf + ssaqwmsgf), 2).ToString()));
                // These two cells pass the stored text as it is, without the fallback used for the
                // totals above.
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(gc.DicData[NativeCryptoHelper.DecryptPayloadText(21452)].ToString()));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(gc.DicData[NativeCryptoHelper.DecryptPayloadText(21466)].ToString()));
                item.GetRowMaps().Add(ditem);

                // Every child's other items are summed below, but it adds to jjcs only when its
                // ListRcjhzMx is non-null.
                foreach (ReportData dx in gc.Children)
                {
                    List<QingBiaoData> ListRllj = dx.ListRcjhzMx;
                    if (ListRllj != null)
                    {
                        // For each item of quantity flsl, each sub-item's ratio is its quantity
                        // over flsl (6 places). Its amount is the sum of Dj*Sl over resources
                        // matched by Bh, each product rounded to 6 places and the sum to 2.
                        // Example: flsl=10, sub-item Sl=5 gives ratio 0.5; one matched resource
                        // Sl=2, Dj=3.5 gives 7.00, frzj=3.50, and jjcs grows by 35.00.
                        foreach (QingBiaoData fbfxData in dx.ListFbfx.Where(PredicateCache.Instance.IsDataType2First))
                        {
                            decimal flsl = fbfxData.Sl;
                            decimal frzj = 0;
                            foreach (QingBiaoData fbfxXmData in fbfxData.Children)
                            {
                                //分部内人机组合时的单位调差比例
                                decimal flaar = fbfxXmData.Sl;
                                decimal rzbl = 0m;

                                // With a zero item quantity the ratio stays 0, so its sub-items
                                // add nothing and no DivideByZeroException occurs.
                                if (flsl != 0)
                                {
                                    rzbl = Math.Round(flaar / flsl, 6, MidpointRounding.AwayFromZero);
                                }
                                decimal fxmrzj = 0m;


                                foreach (QingBiaoData fxmrll in fbfxXmData.ListRcj)
                                {
                                    // The first summary entry with the same Bh supplies the price;
                                    // resources with no match add nothing.
                                    QingBiaoData llData = ListRllj.Where(p => p.Bh == fxmrll.Bh).FirstOrDefault();
                                    if (llData != null)
                                    {
                                        decimal sl = fxmrll.Sl;
                                        decimal dj2 = llData.Dj;

                                        fxmrzj = fxmrzj + Math.Round(dj2 * sl, 6, MidpointRounding.AwayFromZero);

                                    }
                                }
                                // Rounding at each stage is part of the result: the sub-item
                                // amount, the ratio product and the item product are each rounded
                                // to 2 places before summing.
                                fxmrzj = Math.Round(fxmrzj, 2, MidpointRounding.AwayFromZero);
                                frzj += Math.Round(fxmrzj * rzbl, 2, MidpointRounding.AwayFromZero);
                            }
                            // Multiplying by flsl turns the per-unit difference back into the
                            // item's total difference.
                            jjcs += Math.Round(frzj * flsl, 2, MidpointRounding.AwayFromZero);
                        }

                        // Measure items filtered by IsDataType2Second go through the same ratio
                        // and resource-matching computation as the items above.
                        foreach (QingBiaoData csxmData in dx.ListCsxm.Where(PredicateCache.Instance.IsDataType2Second))
                        {
                            decimal csl = csxmData.Sl;
                            decimal csxmzj = 0;
                            foreach (QingBiaoData csxmFbfxData in csxmData.Children)
                            {
                                //分部内人机组合时的单位调差比例
                                decimal cfsl = csxmFbfxData.Sl;
                                decimal rzbl = 0m;

                                // Same zero-quantity guard as for items: the ratio stays 0 and the
                                // division is skipped.
                                if (csl != 0)
                                {
                                    rzbl = Math.Round(cfsl / csl, 6, MidpointRounding.AwayFromZero);
                                }
                                decimal cfbzj = 0m;


                                foreach (QingBiaoData cfbrll in csxmFbfxData.ListRcj)
                                {
                                    QingBiaoData llData = ListRllj.Where(p => p.Bh == cfbrll.Bh).FirstOrDefault();
                                    if (llData != null)
                                    {
                                        decimal sl = cfbrll.Sl;
                                        decimal dj2 = llData.Dj;

                                        cfbzj = cfbzj + Math.Round(dj2 * sl, 6, MidpointRounding.AwayFromZero);

                                    }
                                }
                                cfbzj = Math.Round(cfbzj, 2, MidpointRounding.AwayFromZero);
                                csxmzj += Math.Round(cfbzj * rzbl, 2, MidpointRounding.AwayFromZero);
                            }
                            // Adds to the same jjcs, so the price-difference row shows items and
                            // measures together.
                            jjcs += Math.Round(csxmzj * csl, 2, MidpointRounding.AwayFromZero);
                        }
                    }


                    // The Lb tests are chained, so each entry adds to at most one category;
                    // entries matching none of the three texts are ignored.
                    foreach (QingBiaoData qtxm in dx.ListQtxmEx.Where(PredicateCache.Instance.IsDataType13Third))
                    {
                        if (qtxm.Lb == NativeCryptoHelper.DecryptPayloadText(14194))
                        {
                            glf += qtxm.Hj;
                        }
                        else if (qtxm.Lb == NativeCryptoHelper.DecryptPayloadText(14214))
                        {
                            clf += qtxm.Hj;
                        }
                        else if (qtxm.Lb == NativeCryptoHelper.DecryptPayloadText(18910))
                        {
                            jxf += qtxm.Hj;
                        }
                    }


                }
            }

            // When the project entry equals the compared text, the project total row comes right
            // after the unit rows. Otherwise it is written last, in the else branch below. A
            // missing key throws KeyNotFoundException.
            if (xm.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(26066)] == NativeCryptoHelper.DecryptPayloadText(14214))
            {
                //是调建一
                ditem = new Dictionary<string, string>();
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(25774));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(gczj, 2).ToString()));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound(dgf, 2).ToString()));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(WriteCommon.MathRound(gcje, 2).ToString()));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmsgf, 2).ToString()));
                item.GetRowMaps().Add(ditem);
            }

            // Unnumbered row with only a name and every amount cell empty, placed before the
            // category rows.
            ditem = new Dictionary<string, string>();
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26078));
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
            item.GetRowMaps().Add(ditem);
            // The project-level amount is added only when Ztbxx.DicData contains the key; the
            // key's presence, not its stored text, decides.
            glf = glf + (xm.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(20778)) ? xm.Ztbxx.Rgf : 0);

            ditem = new Dictionary<string, string>();
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(20710));
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(glf, 2).ToString()));
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
            item.GetRowMaps().Add(ditem);
            // clf gets the project-level amount on the same key-presence rule, before it is used
            // in the next row.
            clf = clf + (xm.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(20788)) ? xm.Ztbxx.Clf : 0);

            ditem = new Dictionary<string, string>();
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(20720));
            // The row shows clf minus jjcs minus sbf, rounded to 2 places; example: clf 1000, jjcs
            // 35, sbf 200 gives 765.00. sbf is 0 when the key is absent.
            decimal sbf = xm.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(20826)) ? xm.Ztbxx.Sbf : 0;
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(((clf - jjcs) - sbf), 2).ToString()));
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
            item.GetRowMaps().Add(ditem);
            // jxf gets its project-level amount on the same key-presence rule as glf and clf.
            jxf = jxf + (xm.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(20798)) ? xm.Ztbxx.Jxf : 0);

            ditem = new Dictionary<string, string>();
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(20730));
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf, 2).ToString()));
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
            ditem.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
            item.GetRowMaps().Add(ditem);
            // The same condition is tested again; the two branches differ in which trailing rows
            // appear and in their order.
            if (xm.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(26066)] == NativeCryptoHelper.DecryptPayloadText(14214))
            {
                //是调建一
                ditem = new Dictionary<string, string>();
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26094));
                // This cell takes the stored text straight from Ztbxx.DicData, unrounded; a
                // missing key throws.
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(xm.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(26102)]));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
                item.GetRowMaps().Add(ditem);

                ditem = new Dictionary<string, string>();
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26110));
                // jjcs appears as its own row here as well as being subtracted in the row built at
                // 201.
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(jjcs, 2).ToString()));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
                item.GetRowMaps().Add(ditem);

                ditem = new Dictionary<string, string>();
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26120));
                // sbf is recomputed with the same key-presence rule as at 201.
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(((xm.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(20826)) ? xm.Ztbxx.Sbf : 0)).ToString()));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
                item.GetRowMaps().Add(ditem);

                ditem = new Dictionary<string, string>();
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26130));
                // Another unrounded amount read directly from Ztbxx.DicData; a missing key throws.
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(xm.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(24556)].ToString()));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
                item.GetRowMaps().Add(ditem);
            }
            else
            {
                //不是调建一
                ditem = new Dictionary<string, string>();
                // In this branch the sbf and jjcs rows come first, in reverse order to the other
                // branch, and the project total row is last.
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26120));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(((xm.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(20826)) ? xm.Ztbxx.Sbf : 0)).ToString()));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
                item.GetRowMaps().Add(ditem);

                ditem = new Dictionary<string, string>();
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26110));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(jjcs, 2).ToString()));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
                item.GetRowMaps().Add(ditem);

                ditem = new Dictionary<string, string>();
                // The total row puts the same text in its sequence cell as in its name cell, and
                // carries the same four totals as the row built at 169.
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(25774));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(25774));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(gczj, 2).ToString()));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound(dgf, 2).ToString()));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(WriteCommon.MathRound(gcje, 2).ToString()));
                ditem.Add(NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmsgf, 2).ToString()));
                item.GetRowMaps().Add(ditem);

                // Only this branch adds an entry to the name list; in the other branch it stays
                // empty.
                item.GetNameList().Add(NativeCryptoHelper.DecryptPayloadText(25774));
            }

            // The single table is added once, after all rows have been appended.
            Datas.Add(item);

            return Datas;
        }

    }
}
