/*
 * Builds the data for one summary table of a PDF report: one row per unit in the project list
 * whose Lb is 3, then a block of project-wide cost rows. WriteDxhz_YC walks each such unit once.
 * It sums the unit's totals, provisional sums, safety fee and Gf fee, computes a main-material
 * amount from its ListFbfx and ListCsxm trees, and collects Excel-sourced labour, material and
 * machinery figures. It then adds those sums to the matching figures in xm.Ztbxx and writes the
 * summary rows, whose set and order depend on whether the project's Jjms value is "2". Every row
 * uses the same keys Xh, Mc, Hj, Zgj, Aqwmf and Gf, so all rows fill the same columns.
 */
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using Alvorio.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    [System.Reflection.Obfuscation]
    partial class GetReportData_FJ
    {
        #region 分警消报表
        /// <summary>
        /// 写分警消电厂明细表
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="args1">Cb,Jcb,Qd,Fy,Rc,Sg,Jx,Sj</param>
        /// <param name="args2">1,2</param>
        /// <returns></returns>
        public static List<ReportData> WriteDxhz_YC(XmData xm, String args1, String args2)
        {
            List<ReportData> result = new List<ReportData>();
            // The whole table goes into this single ReportData. DicData carries the heading text
            // with the project name, and ListDicData carries the rows in display order.
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            rd.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc + "\n\n");
            // ListData_Dic starts empty and only gets a "合计" entry in the non-"2" branch at the
            // end.
            rd.ListData_Dic = new Dictionary<string, int>();

            Dictionary<string, string> dic = new Dictionary<string, string>();

            // Xh sequence numbers start at 1 and advance only for unit rows. Every summary row
            // below leaves Xh empty or fills it with a label.
            int index = 1;
            decimal Zgfhj = 0;   //合计暂估价
            decimal Zhj = 0;   //合计
            decimal Zaqwmf = 0;   //合计
            decimal Zgf = 0;   //合计
            decimal Zrg = 0;   //人工
            decimal Zcl = 0;   //材料
            decimal Zjx = 0;   //机械
            // Running main-material amount across all units, built from the ListFbfx and ListCsxm
            // trees. It is shown as its own row and is also subtracted from the material row.
            decimal Zsrzj =0;//主材费合计
            foreach (Dwgc u in xm.gGcList.Where(s => s.Lb == 3))
            {
                // Each DicData value is read by key, so a unit missing Clzg, Zygczg, Aqwmf or Gf
                // throws KeyNotFoundException. An empty string counts as zero, but any other
                // non-numeric text makes Convert.ToDecimal throw.
                Zgfhj += Convert.ToDecimal(u.DicData["Clzg"] == "" ? "0" : u.DicData["Clzg"]) + Convert.ToDecimal(u.DicData["Zygczg"] == "" ? "0" : u.DicData["Zygczg"]);
                Zhj += u.Zzj;
                Zaqwmf += Convert.ToDecimal(u.DicData["Aqwmf"] == "" ? "0" : u.DicData["Aqwmf"]);
                Zgf += Convert.ToDecimal(u.DicData["Gf"] == "" ? "0" : u.DicData["Gf"]);

                dic = new Dictionary<string, string>();
                dic.Add("Xh", (index++).ToString());
                dic.Add("Mc", u.Mc);
                // Hj is the unit's Zzj rounded to 2 places before it is formatted through
                // ConvertToJe.
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(u.Zzj, 2).ToString()));

                // The same provisional sum that was added to Zgfhj above, recomputed for this row.
                Decimal Zg = Convert.ToDecimal(u.DicData["Clzg"] == "" ? "0" : u.DicData["Clzg"]) + Convert.ToDecimal(u.DicData["Zygczg"] == "" ? "0" : u.DicData["Zygczg"]);
                dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zg, 2).ToString()));
                // Unlike Hj and Zgj, these two columns pass the stored strings straight to
                // ConvertToJe, with no rounding and no empty-to-zero substitution.
                dic.Add("Aqwmf", WriteCommon.ConvertToJe(u.DicData["Aqwmf"].ToString()));
                dic.Add("Gf", WriteCommon.ConvertToJe(u.DicData["Gf"].ToString()));
                rd.ListDicData.Add(dic);

                //增加合计逻辑
                //1.计算未计价材料

                List<QingBiaoData> aBwzcl = u.ListRcjhzMx;
                // The main-material step needs the unit's material summary list. When the list is
                // null, neither tree is scanned and the unit adds nothing to Zsrzj, though its
                // Excel items below are still counted.
                if(aBwzcl != null)
                {
                    foreach (QingBiaoData node in u.ListFbfx.Where(o => o.DataType == EnumDataType.FenBu))
                    {
                        // xxsl is the parent node's quantity. Each child's quantity is turned into
                        // a ratio of it, and the node's result is multiplied back by it.
                        decimal xxsl = node.Sl;

                        decimal wjjzcljjetemp = 0;
                        foreach (QingBiaoData child in node.Children)
                        {
                            decimal sl = child.Sl;

                            decimal zcxs = 0;
                            // A zero parent quantity leaves the ratio at 0 instead of dividing by
                            // zero. Every child of that node then contributes 0, and the final
                            // multiply by xxsl also gives 0.
                            if (xxsl != 0)
                            {
                                zcxs = System.Math.Round((sl / xxsl), 6, MidpointRounding.AwayFromZero);
                            }
                            decimal wjjzcljjetemp2 = 0;
                            foreach (QingBiaoData nodeCl in child.ListRcj)
                            {
                                // Only summary entries with the same RcjId and Rcjlb "4" are
                                // priced, and resources without such an entry are skipped. If
                                // several entries match, the first one's Dj is used.
                                QingBiaoData sc = aBwzcl.Where(p => p.RcjId == nodeCl.RcjId && p.Rcjlb == "4").FirstOrDefault();
                                if (sc != null)
                                {
                                    decimal zsl = nodeCl.Sl;

                                    decimal zdj = sc.Dj;
                                    // Each resource amount is unit price times the resource's own
                                    // quantity. It is kept at 6 places until the child's total is
                                    // rounded to 2 places below.
                                    wjjzcljjetemp2 += System.Math.Round(zdj * zsl,6, MidpointRounding.AwayFromZero);
                                }
                            }
                            //2.计算主材加权算法价格=主材价X个数(系数)
                            wjjzcljjetemp2 = System.Math.Round(wjjzcljjetemp2, 2, MidpointRounding.AwayFromZero);
                            // Example: a parent Sl of 2 and a child Sl of 3 give a ratio of 1.5.
                            // One matching resource with Dj 10 and Sl 0.5 gives 5.00, and 5.00 ×
                            // 1.5 = 7.50 is added for the child. At the node level, 7.50 × 2 =
                            // 15.00 goes into Zsrzj.
                            wjjzcljjetemp += (System.Math.Round(wjjzcljjetemp2 *  zcxs, 2, MidpointRounding.AwayFromZero));
                        }
                        // Rounding happens at each level: 6 places per resource, then 2 places for
                        // the child, the scaled child and the node. The total can therefore differ
                        // by cents from a single unrounded product.
                        Zsrzj += (System.Math.Round(wjjzcljjetemp * xxsl, 2, MidpointRounding.AwayFromZero));

                    }

                    // ListCsxm nodes go through the same ratio, price and rounding steps as the
                    // ListFbfx nodes above and add into the same Zsrzj.
                    foreach(QingBiaoData node in u.ListCsxm.Where(o => o.DataType == EnumDataType.FenBu))
                    {
                        decimal xxsl = node.Sl;
                        decimal wjjzcljjetemp = 0;

                        foreach (QingBiaoData child in node.Children)
                        {
                            decimal sl = child.Sl;

                            decimal zcxs = 0;
                            if (xxsl != 0)
                            {
                                zcxs = System.Math.Round((sl / xxsl), 6, MidpointRounding.AwayFromZero);
                            }
                            decimal wjjzcljjetemp3 = 0;
                            foreach (QingBiaoData nodeCl in child.ListRcj)
                            {
                                QingBiaoData sc = aBwzcl.Where(p => p.RcjId == nodeCl.RcjId && p.Rcjlb == "4").FirstOrDefault();
                                if (sc != null)
                                {
                                    decimal zsl = nodeCl.Sl;

                                    decimal zdj = sc.Dj;

                                    wjjzcljjetemp3 += System.Math.Round(zdj * zsl,6, MidpointRounding.AwayFromZero);
                                }
                            }
                            wjjzcljjetemp3 = System.Math.Round(wjjzcljjetemp3, 2, MidpointRounding.AwayFromZero);
                            wjjzcljjetemp += System.Math.Round(wjjzcljjetemp3 * zcxs, 2, MidpointRounding.AwayFromZero);
                        }
                        Zsrzj += System.Math.Round(wjjzcljjetemp * xxsl, 2, MidpointRounding.AwayFromZero);
                    }
                }

                // Excel-sourced items are split by Lb into labour ("1"), material ("2") and
                // machinery ("3"), and other Lb values are ignored. This runs whether or not
                // ListRcjhzMx is null.
                foreach (QingBiaoData node in u.ListQtxmEx.Where(o => o.DataType == EnumDataType.Excel))
                {
                    if (node.Lb == "1")
                    {
                        Zrg += node.Hj;
                    }
                    else if (node.Lb == "2")
                        Zcl += node.Hj;
                    else if (node.Lb == "3")
                        Zjx += node.Hj;
                }
            }


            // With Jjms "2", the grand total row comes first, before the section heading;
            // otherwise it is written last. A missing Jjms key throws.
            if (xm.Xmxx.DicData["Jjms"] == "2")
            {
                //合计

                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "合计");
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zhj, 2).ToString()));
                dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zgfhj, 2).ToString()));
                dic.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zaqwmf, 2).ToString()));
                dic.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zgf, 2).ToString()));
                rd.ListDicData.Add(dic);
            }

            // Heading row for the project-wide block, with all amount columns blank.
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Mc", "单项工程数据：");
            dic.Add("Hj", "");
            dic.Add("Zgj", "");
            dic.Add("Aqwmf", "");
            dic.Add("Gf", "");
            rd.ListDicData.Add(dic);

            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Mc", "人工费");
            // Whether the Rgf key exists in Ztbxx.DicData decides if the Rgf property is added.
            // The value itself comes from the property, not from the dictionary. Clf and Jxf below
            // follow the same pattern.
            Zrg += xm.Ztbxx.DicData.ContainsKey("Rgf") ? xm.Ztbxx.Rgf : 0;
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zrg, 2).ToString()));
            dic.Add("Zgj", "");
            dic.Add("Aqwmf", "");
            dic.Add("Gf", "");
            rd.ListDicData.Add(dic);

            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Mc", "材料费");

            // Sbf is subtracted only when Ztbxx.DicData has an Sbf key.
            decimal Zsbf = xm.Ztbxx.DicData.ContainsKey("Sbf") ? xm.Ztbxx.Sbf : 0;
            Zcl += xm.Ztbxx.DicData.ContainsKey("Clf") ? xm.Ztbxx.Clf : 0;
            // The material row nets out main material and equipment. Example: Zcl 1000, Zsrzj 150
            // and Zsbf 200 give 650.00.
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zcl - Zsrzj - Zsbf, 2).ToString()));
            dic.Add("Zgj", "");
            dic.Add("Aqwmf", "");
            dic.Add("Gf", "");
            rd.ListDicData.Add(dic);

            if (xm.Xmxx.DicData["Jjms"] == "2")
            {

                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "施工机具使用费");
                Zjx += xm.Ztbxx.DicData.ContainsKey("Jxf") ? xm.Ztbxx.Jxf : 0;
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zjx, 2).ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                rd.ListDicData.Add(dic);


                //费用统计
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "费用");
                // Fy and Sj are read from the dictionary as stored and formatted without rounding.
                // A missing key throws.
                dic.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Fy"].ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                rd.ListDicData.Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "主材费");
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zsrzj, 2).ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                rd.ListDicData.Add(dic);


                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "设备费");
                // This row reads the Sbf property directly, without the key check used for the
                // subtraction in the material row. When the key is absent, the material row
                // subtracts 0 while this row still shows the property value.
                dic.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.Sbf.ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                rd.ListDicData.Add(dic);

                //6.税金
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "增值税");
                dic.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Sj"].ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                rd.ListDicData.Add(dic);
            }
            else
            {
                // Outside mode "2", the rows are machinery, equipment, main material and then the
                // total. No fee or VAT rows are written.
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "机械费");
                Zjx += xm.Ztbxx.DicData.ContainsKey("Jxf") ? xm.Ztbxx.Jxf : 0;
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zjx, 2).ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                rd.ListDicData.Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "设备费");
                dic.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.Sbf.ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                rd.ListDicData.Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "主材费");
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zsrzj, 2).ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                rd.ListDicData.Add(dic);
                //合计

                dic = new Dictionary<string, string>();
                // In this total, the Xh column holds the label as well as Mc, unlike the mode "2"
                // total.
                dic.Add("Xh", "合计");
                dic.Add("Mc", "合计");
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zhj, 2).ToString()));
                dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zgfhj, 2).ToString()));
                dic.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zaqwmf, 2).ToString()));
                dic.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zgf, 2).ToString()));
                rd.ListDicData.Add(dic);
                // Registers the total label in ListData_Dic once. The check keeps Add from
                // throwing on a duplicate key.
                if (!rd.ListData_Dic.ContainsKey("合计"))
                {
                    rd.ListData_Dic.Add("合计", 1);
                }
            }

            // The returned list always holds exactly this one ReportData.
            result.Add(rd);
            return result;
        }
        #endregion
    }
}
