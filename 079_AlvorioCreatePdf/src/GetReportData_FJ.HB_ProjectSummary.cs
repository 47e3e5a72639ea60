/*
 * Builds one ReportData table for a project summary. It adds one numbered row for each top-level
 * entry whose Lb is 2, with its total, the sum of its Clzg and Zygczg values, and its Aqwmf and Gf
 * amounts. While walking each entry's children, it gathers labour, material and machine amounts
 * from their ListQtxmEx rows. It also builds a main-material sum, fzzc, by rolling up priced
 * resources under the FenBu rows of ListFbfx and ListCsxm. Those sums, plus figures from Ztbxx,
 * fill the project-level rows. The Jjms value in Xmxx decides which extra rows appear and where
 * the grand total goes.
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    [System.Reflection.Obfuscation]
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Each Lb 2 entry's DicData must hold the keys Clzg, Zygczg, Aqwmf and Gf, and
        /// Xmxx.DicData must hold Jjms, or the indexer throws. Ztbxx.DicData also needs Fy and Sj
        /// when Jjms is "2". args1 and args2 are not read.
        /// </summary>
        public static List<ReportData> WriteXmhz_HB(XmData xm, string args1, string args2)
        {
            List<ReportData> m = new List<ReportData>();
            ReportData t = new ReportData();
            t.ListDicData = new List<Dictionary<string, string>>();
            t.ListData = new List<string>();
            Dictionary<string, string> d = new Dictionary<string, string>();
            // Only the per-entry rows take a running number; every summary row gets an empty or
            // literal Xh.
            int xh = 1;
            decimal hj = 0;
            decimal zgj = 0;
            decimal aqwmf = 0;
            decimal gf = 0;
            decimal fzcl = 0;
            decimal fzjx = 0;
            decimal fzrg = 0;
            // fzcd is only given a value later, from Sbf, where it is subtracted in the material
            // row.
            decimal fzzc = 0, fzcd;
            // Entries with any other Lb are skipped and add nothing to any total.
            var dwgcs = xm.gGcList.Where(s => s.Lb == 2);
            foreach (Dwgc dwgc in dwgcs)
            {
                // An empty string counts as zero before conversion, so Clzg "1200.5" with an empty
                // Zygczg gives a Zgj cell of 1200.50. Any non-numeric text throws a
                // FormatException.
                decimal zygczg = Convert.ToDecimal(dwgc.DicData["Clzg"] == "" ? "0" : dwgc.DicData["Clzg"]);
                decimal ztbzygczg = Convert.ToDecimal(dwgc.DicData["Zygczg"] == "" ? "0" : dwgc.DicData["Zygczg"]);
                zgj += zygczg + ztbzygczg;
                hj += dwgc.Zzj;
                aqwmf += Convert.ToDecimal(dwgc.DicData["Aqwmf"] == "" ? "0" : dwgc.DicData["Aqwmf"]);
                gf += Convert.ToDecimal(dwgc.DicData["Gf"] == "" ? "0" : dwgc.DicData["Gf"]);

                d = new Dictionary<string, string>();
                d.Add("Xh", (xh++).ToString());
                d.Add("Mc", dwgc.Mc);
                // Zzj is formatted as it stands, while the Zgj cell is rounded to two places
                // first.
                d.Add("Hj", WriteCommon.ConvertToJe(dwgc.Zzj.ToString()));
                d.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zygczg + ztbzygczg, 2).ToString()));
                // These cells pass the raw DicData strings to ConvertToJe, so an empty value
                // reaches it unchanged, unlike the running sums, which read it as zero.
                d.Add("Aqwmf", WriteCommon.ConvertToJe(dwgc.DicData["Aqwmf"].ToString()));
                d.Add("Gf", WriteCommon.ConvertToJe(dwgc.DicData["Gf"].ToString()));
                t.ListDicData.Add(d);

                // Children feed only the project-level sums (fzzc, fzrg, fzcl, fzjx), never the
                // entry's own row.
                foreach (Dwgc ditem in dwgc.Children)
                {
                    List<QingBiaoData> listRcjMx = ditem.ListRcjhzMx;
                    // With no resource summary list, the main-material roll-up is skipped for this
                    // child, but its ListQtxmEx rows are still counted below.
                    if (listRcjMx != null)
                    {
                        // For each FenBu row, bl is child Sl / row Sl, rounded to six places. fhf
                        // is the sum of Dj × Sl for matched resources, rounded to two places, and
                        // je adds fhf × bl. For example, row Sl 10 and child Sl 4 give bl 0.4;
                        // with fhf 7.50, je gains 3.00 and fzzc gains 30.00.
                        var listCl = ditem.ListFbfx.Where(o=>o.DataType== EnumDataType.FenBu);
                        foreach (QingBiaoData itemCl in listCl)
                        {
                            decimal sl1 = itemCl.Sl;
                            decimal je = 0;

                            foreach (var citem in itemCl.Children)
                            {
                                decimal sl = citem.Sl;
                                decimal bl = 0;
                                // A zero quantity on the FenBu row leaves bl at 0, so its children
                                // add nothing and no division by zero happens.
                                if (sl1 != 0)
                                {
                                    bl = Math.Round(sl / sl1, 6, MidpointRounding.AwayFromZero);
                                }
                                decimal fhf = 0;
                                foreach (var nodeCl in citem.ListRcj)
                                {
                                    // 人材机汇总表中 找人材机定额含量
                                    var rcjd = listRcjMx.FirstOrDefault(p => p.RcjId == nodeCl.RcjId&&p.Rcjlb== "4");
                                    if (rcjd != null)
                                    {
                                        decimal dzsl = nodeCl.Sl;
                                        decimal dj = rcjd.Dj;
                                        fhf += Math.Round(dj * dzsl, 6, MidpointRounding.AwayFromZero);
                                    }
                                }
                                // Rounding happens in stages: six places per resource product,
                                // then two per child price, per share and per row. Changing this
                                // order moves the result by cents.
                                fhf = Math.Round(fhf, 2, MidpointRounding.AwayFromZero);
                                je += Math.Round(fhf * bl, 2, MidpointRounding.AwayFromZero);
                            }
                            fzzc += Math.Round(je * sl1, 2, MidpointRounding.AwayFromZero);
                        }
                        // The measure items go through the same roll-up and add into the same
                        // fzzc, so both lists make up one main-material figure.
                        var listZcf = ditem.ListCsxm.Where(o => o.DataType == EnumDataType.FenBu);
                        foreach (QingBiaoData itemZcf in listZcf)
                        {
                            decimal zcfsl = itemZcf.Sl;
                            decimal je = 0;
                            foreach (var zcs in itemZcf.Children)
                            {
                                decimal zcssl = zcs.Sl;
                                decimal bl = 0;
                                if (zcfsl != 0)
                                {
                                    bl = Math.Round(zcssl / zcfsl, 6, MidpointRounding.AwayFromZero);
                                }
                                decimal zcfhf = 0;
                                foreach (var nodeCl in zcs.ListRcj)
                                {
                                    // 人材机汇总表中 找人材机定额含量
                                    var rcjd = listRcjMx.FirstOrDefault(p => p.RcjId == nodeCl.RcjId && p.Rcjlb == "4");
                                    if (rcjd != null)
                                    {
                                        decimal dzsl = nodeCl.Sl;
                                        decimal dj = rcjd.Dj;
                                        zcfhf += Math.Round(dj * dzsl, 6, MidpointRounding.AwayFromZero);
                                    }
                                }
                                zcfhf = Math.Round(zcfhf, 2, MidpointRounding.AwayFromZero);
                                je += Math.Round(zcfhf * bl, 2, MidpointRounding.AwayFromZero);
                            }
                            fzzc += Math.Round(je * zcfsl, 2, MidpointRounding.AwayFromZero);
                        }
                    }

                    // Lb "1", "2" and "3" send Hj to labour, material and machine totals. Any
                    // other Lb value is ignored.
                    foreach (var qtxm in ditem.ListQtxmEx.Where(o=>o.DataType== EnumDataType.措施费汇总表))
                    {
                        if (qtxm.Lb == "1")
                        {
                            fzrg += qtxm.Hj;
                        }
                        else if (qtxm.Lb == "2")
                        {
                            fzcl += qtxm.Hj;
                        }
                        else if (qtxm.Lb == "3")
                        {
                            fzjx += qtxm.Hj;
                        }
                    }
                }
            }
            // With Jjms "2", the grand-total row comes right after the entry rows. Otherwise it
            // comes last, with Xh also set to the total label.
            if (xm.Xmxx.DicData["Jjms"] == "2")
            {
                d = new Dictionary<string, string>();
                d.Add("Xh", "");
                d.Add("Mc", "合计");
                d.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
                d.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zgj, 2).ToString()));
                d.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmf, 2).ToString()));
                d.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gf, 2).ToString()));
                t.ListDicData.Add(d);
            }
            // This heading row has all amount cells empty and divides the entry rows from the
            // project-level rows.
            d = new Dictionary<string, string>();
            d.Add("Xh", "");
            d.Add("Mc", "建设项目数据");
            d.Add("Hj", "");
            d.Add("Zgj", "");
            d.Add("Aqwmf", "");
            d.Add("Gf", "");
            t.ListDicData.Add(d);

            // The key check is made on DicData, but the value comes from the Rgf property, so a
            // missing key adds zero whatever the property holds.
            fzrg += xm.Ztbxx.DicData.ContainsKey("Rgf") ? xm.Ztbxx.Rgf : 0;
            d = new Dictionary<string, string>();
            d.Add("Xh", "");
            d.Add("Mc", "人工费");
            d.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(fzrg, 2).ToString()));
            d.Add("Zgj", "");
            d.Add("Aqwmf", "");
            d.Add("Gf", "");
            t.ListDicData.Add(d);

            fzcl += xm.Ztbxx.DicData.ContainsKey("Clf") ? xm.Ztbxx.Clf : 0;
            d = new Dictionary<string, string>();
            d.Add("Xh", "");
            d.Add("Mc", "材料费");
            // The material row shows fzcl − fzzc − Sbf. For example, 5000 − 1200 − 300 gives
            // 3500.00.
            fzcd = xm.Ztbxx.DicData.ContainsKey("Sbf") ? xm.Ztbxx.Sbf : 0;
            d.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(fzcl - fzzc - fzcd, 2).ToString()));
            d.Add("Zgj", "");
            d.Add("Aqwmf", "");
            d.Add("Gf", "");
            t.ListDicData.Add(d);

            fzjx += xm.Ztbxx.DicData.ContainsKey("Jxf") ? xm.Ztbxx.Jxf : 0;
            d = new Dictionary<string, string>();
            d.Add("Xh", "");
            d.Add("Mc", "机械费");
            d.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(fzjx, 2).ToString()));
            d.Add("Zgj", "");
            d.Add("Aqwmf", "");
            d.Add("Gf", "");
            t.ListDicData.Add(d);

            // With Jjms "2", the order is fee, main material, equipment and tax. Otherwise only
            // equipment and main material follow, then the total row.
            if (xm.Xmxx.DicData["Jjms"] == "2")
            {
                d = new Dictionary<string, string>();
                d.Add("Xh", "");
                d.Add("Mc", "费用");
                // Fy and Sj are passed as stored strings to ConvertToJe without the two-place
                // rounding used for the computed sums.
                d.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Fy"]));
                d.Add("Zgj", "");
                d.Add("Aqwmf", "");
                d.Add("Gf", "");
                t.ListDicData.Add(d);

                d = new Dictionary<string, string>();
                d.Add("Xh", "");
                d.Add("Mc", "主材费");
                d.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(fzzc, 2).ToString()));
                d.Add("Zgj", "");
                d.Add("Aqwmf", "");
                d.Add("Gf", "");
                t.ListDicData.Add(d);

                d = new Dictionary<string, string>();
                d.Add("Xh", "");
                d.Add("Mc", "设备费");
                // This reads the same Sbf value already subtracted in the material row, so the two
                // rows stay in step.
                var sbfs = xm.Ztbxx.DicData.ContainsKey("Sbf") ? xm.Ztbxx.Sbf : 0;
                d.Add("Hj", WriteCommon.ConvertToJe(sbfs.ToString()));
                d.Add("Zgj", "");
                d.Add("Aqwmf", "");
                d.Add("Gf", "");
                t.ListDicData.Add(d);

                d = new Dictionary<string, string>();
                d.Add("Xh", "");
                d.Add("Mc", "增值税");
                d.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Sj"].ToString()));
                d.Add("Zgj", "");
                d.Add("Aqwmf", "");
                d.Add("Gf", "");
                t.ListDicData.Add(d);
            }
            else {
                d = new Dictionary<string, string>();
                d.Add("Xh", "");
                d.Add("Mc", "设备费");
                var sbfs = xm.Ztbxx.DicData.ContainsKey("Sbf") ? xm.Ztbxx.Sbf : 0;
                d.Add("Hj", WriteCommon.ConvertToJe(sbfs.ToString()));
                d.Add("Zgj", "");
                d.Add("Aqwmf", "");
                d.Add("Gf", "");
                t.ListDicData.Add(d);

                d = new Dictionary<string, string>();
                d.Add("Xh", "");
                d.Add("Mc", "主材费");
                d.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(fzzc, 2).ToString()));
                d.Add("Zgj", "");
                d.Add("Aqwmf", "");
                d.Add("Gf", "");
                t.ListDicData.Add(d);

                d = new Dictionary<string, string>();
                d.Add("Xh", "合计");
                d.Add("Mc", "合计");
                d.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
                d.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zgj, 2).ToString()));
                d.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmf, 2).ToString()));
                d.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gf, 2).ToString()));
                t.ListDicData.Add(d);

                // The total label is added to ListData only in this branch.
                t.ListData.Add("合计");
            }
            // The returned list holds exactly one ReportData.
            m.Add(t);
            return m;
        }
    }
}
