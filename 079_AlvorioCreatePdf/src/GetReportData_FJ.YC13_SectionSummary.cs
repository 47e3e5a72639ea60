/*
 * Builds the data for the Fujian project summary page as one ReportData. It walks every unit
 * project whose Lb is 3 and adds one row per project with its total, provisional sums, safety fee
 * and Gf. Along the way it accumulates those columns, a main-material cost rebuilt from bill items
 * and their resources, and adjustment amounts grouped by Lb. It then appends fee rows taken partly
 * from those sums and partly from the project-level Ztbxx dictionary. The Jjms value chooses which
 * fee rows appear and whether the totals row comes before the fee section or at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using DataBaseInterFace.BLL.MonomerEngineering;
using DataBaseInterFace.BLL.Common;
using Alvorio.CreatePdf;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 获取数据--福建
    /// </summary>
    [System.Reflection.Obfuscation]
    partial class GetReportData_FJ
    {
        //汇总页数据
        public static List<ReportData> WriteDxhz_YC13(XmData xm, string args1, string args2)
        {
            // The method always returns a list holding exactly one report; every row goes into
            // report.ListDicData in display order.
            List<ReportData> listReportData = new List<ReportData>();
            ReportData report = new ReportData();
            report.ListDicData = new List<Dictionary<string, string>>();
            //单位工程数据
            report.DicData = new Dictionary<string, string>();
            report.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            //单项汇总数(分页统计标出)
            report.ListData_Dic = new Dictionary<string, int>();

            // One dictionary variable is reused for every row; a new instance is created before
            // each row so rows already added are not changed.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            int Xh = 1;
            //合计(只按清单计价)
            decimal HjYF = 0;
            decimal zgjYF = 0;
            decimal aqwmfYf = 0;
            decimal gfYF = 0;
            // Sl is reused: it first holds the Clzg value, then a child quantity, then a resource
            // quantity inside the material loops.
            decimal ZzcSl, Sl, Je;
            //主材费
            decimal zcfYF = 0;
            decimal clfYF = 0;
            decimal jxfYF = 0;
            decimal sbfYF = 0;
            // Only items with Lb equal to 3 are treated as unit projects, so with none the report
            // holds just the header, the fee rows and the totals.
            foreach (Dwgc dwgc in xm.gGcList.Where(s => s.Lb == 3))
            {
                // An empty string is mapped to "0" before Convert.ToDecimal, so a blank field adds
                // nothing; a missing key or non-numeric text would throw instead.
                Sl = Convert.ToDecimal((dwgc.DicData["Clzg"] == "") ? "0" : dwgc.DicData["Clzg"]);
                Je = Convert.ToDecimal((dwgc.DicData["Zygczg"] == "") ? "0" : dwgc.DicData["Zygczg"]);
                // The provisional column is the sum of Clzg and Zygczg; its total uses the
                // unrounded per-project sums.
                zgjYF += Sl + Je;
                HjYF += dwgc.Zzj;
                aqwmfYf += Convert.ToDecimal((dwgc.DicData["Aqwmf"] == "") ? "0" : dwgc.DicData["Aqwmf"]);
                gfYF += Convert.ToDecimal((dwgc.DicData["Gf"] == "") ? "0" : dwgc.DicData["Gf"]);
                dic = new Dictionary<string, string>();
                dic.Add("Xh", Xh++.ToString());
                dic.Add("Mc", dwgc.Mc);
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dwgc.Zzj, 2).ToString()));
                //不能参与计算
                dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Sl + Je, 2).ToString()));
                // Aqwmf and Gf are passed as the stored strings without MathRound, unlike Hj and
                // Zgj.
                dic.Add("Aqwmf", WriteCommon.ConvertToJe(dwgc.DicData["Aqwmf"].ToString()));
                dic.Add("Gf", WriteCommon.ConvertToJe(dwgc.DicData["Gf"].ToString()));
                report.ListDicData.Add(dic);
                //主材
                IList<QingBiaoData> ListRcjhzMx = dwgc.ListRcjhzMx;
                // The main-material cost is rebuilt only when the resource summary list exists;
                // the adjustment loop further down runs either way.
                if (ListRcjhzMx != null)
                {
                    // For each bill item, the main-material cost per unit of the bill is built up
                    // from its children and then multiplied back by the bill quantity.
                    foreach (QingBiaoData qd in dwgc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
                    {
                        ZzcSl = qd.Sl;
                        decimal zcduiji = 0;
                        foreach (QingBiaoData child in qd.Children)
                        {
                            Sl = child.Sl;
                            decimal coef = 0;
                            // A zero bill quantity leaves coef at 0, which avoids dividing by zero
                            // and makes that bill add nothing to the main-material cost.
                            if (ZzcSl != 0)
                                coef = Math.Round((Sl / ZzcSl), 6, MidpointRounding.AwayFromZero);
                            decimal zcSingle = 0;
                            foreach (QingBiaoData nodeCl in child.ListRcj)
                            {
                                // Only summary entries whose Rcjlb is "4" are matched, so other
                                // resources add nothing; the summary list is searched once per
                                // resource.
                                QingBiaoData rcj = ListRcjhzMx.Where(p => p.RcjId == nodeCl.RcjId && (p.Rcjlb == "4")).FirstOrDefault();
                                if (rcj != null)
                                {
                                    Sl = nodeCl.Sl;
                                    decimal Dj = rcj.Dj;
                                    // Example: bill quantity 10, child quantity 5 gives coef 0.5;
                                    // a matched resource with quantity 2 and price 30 gives
                                    // zcSingle 60, zcduiji gains 30, and the bill adds 300 to
                                    // zcfYF.
                                    zcSingle += Math.Round(Dj * Sl, 6, MidpointRounding.AwayFromZero);
                                }
                            }
                            // Rounding happens at each level (6 places per resource, 2 for the
                            // child sum, its share and the bill amount), so the total can differ
                            // from a single unrounded product.
                            zcSingle = Math.Round(zcSingle, 2, MidpointRounding.AwayFromZero);
                            zcduiji += Math.Round(zcSingle * coef, 2, MidpointRounding.AwayFromZero);
                        }
                        zcfYF += Math.Round(zcduiji * ZzcSl, 2, MidpointRounding.AwayFromZero);
                    }

                    // The measure items get the same calculation as the bill items above, and both
                    // add to the same main-material total.
                    foreach (QingBiaoData qd in dwgc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
                    {
                        ZzcSl = qd.Sl;
                        decimal zcduiji = 0;
                        foreach (QingBiaoData child in qd.Children)
                        {
                            Sl = child.Sl;
                            decimal coef = 0;
                            if (ZzcSl != 0)
                                coef = Math.Round((Sl / ZzcSl), 6, MidpointRounding.AwayFromZero);
                            decimal zcSingle = 0;
                            foreach (QingBiaoData nodeCl in child.ListRcj)
                            {
                                QingBiaoData rcj = ListRcjhzMx.Where(p => p.RcjId == nodeCl.RcjId && (p.Rcjlb == "4")).FirstOrDefault();
                                if (rcj != null)
                                {
                                    Sl = nodeCl.Sl;
                                    decimal Dj = rcj.Dj;
                                    zcSingle += Math.Round(Dj * Sl, 6, MidpointRounding.AwayFromZero);
                                }
                            }
                            zcSingle = Math.Round(zcSingle, 2, MidpointRounding.AwayFromZero);
                            zcduiji += Math.Round(zcSingle * coef, 2, MidpointRounding.AwayFromZero);
                        }
                        zcfYF += Math.Round(zcduiji * ZzcSl, 2, MidpointRounding.AwayFromZero);
                    }
                }
                // Adjustment lines are split by Lb: "1" into clfYF, "2" into jxfYF and "3" into
                // sbfYF; any other Lb is ignored.
                foreach (QingBiaoData qd in dwgc.ListQtxmEx.Where(o => o.DataType == EnumDataType.费用调整))
                {
                    if (qd.Lb == "1")
                        clfYF += qd.Hj;
                    else if (qd.Lb == "2")
                        jxfYF += qd.Hj;
                    else if (qd.Lb == "3")
                        sbfYF += qd.Hj;
                }
            }
            // With Jjms equal to "2" the totals row goes straight after the project rows;
            // otherwise it is added at the end of the fee rows.
            if (xm.Xmxx.DicData["Jjms"] == "2")
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "合计");
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjYF, 2).ToString()));
                dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zgjYF, 2).ToString()));
                dic.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmfYf, 2).ToString()));
                dic.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gfYF, 2).ToString()));
                report.ListDicData.Add(dic);
            }

            // A label row with every other column empty separates the project rows from the fee
            // rows below.
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Mc", "单项工程数据：");
            dic.Add("Hj", "");
            dic.Add("Zgj", "");
            dic.Add("Aqwmf", "");
            dic.Add("Gf", "");
            report.ListDicData.Add(dic);
            // clfYF, holding the Lb "1" adjustments, gains the project Rgf and is shown as the
            // labour row.
            clfYF += Convert.ToDecimal((xm.Ztbxx.DicData["Rgf"] == "") ? "0" : xm.Ztbxx.DicData["Rgf"]);
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Mc", "人工费：");
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(clfYF, 2).ToString()));
            dic.Add("Zgj", "");
            dic.Add("Aqwmf", "");
            dic.Add("Gf", "");
            report.ListDicData.Add(dic);

            //材料费
            jxfYF += Convert.ToDecimal((xm.Ztbxx.DicData["Clf"] == "") ? "0" : xm.Ztbxx.DicData["Clf"]);

            //设备 从统表取
            decimal sb = Convert.ToDecimal((xm.Ztbxx.DicData["Sbf"] == "") ? "0" : xm.Ztbxx.DicData["Sbf"]);
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Mc", "材料费：");
            // The material row is jxfYF minus the project Sbf and the main-material cost; example:
            // 1000 − 200 − 300 shows 500.
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jxfYF - sb - zcfYF, 2).ToString()));
            dic.Add("Zgj", "");
            dic.Add("Aqwmf", "");
            dic.Add("Gf", "");
            report.ListDicData.Add(dic);

            // jxfYF now holds the Lb "2" adjustments plus the project Clf.
            if (xm.Xmxx.DicData["Jjms"] == "2")
            {
                // sbfYF, holding the Lb "3" adjustments, gains the project Jxf and becomes the
                // machinery row in both branches.
                sbfYF += Convert.ToDecimal((xm.Ztbxx.DicData["Jxf"] == "") ? "0" : xm.Ztbxx.DicData["Jxf"]);
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "施工机具使用费");
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sbfYF, 2).ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                report.ListDicData.Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "费用");
                // Fy and Sj are shown from the stored strings with no rounding and no empty-string
                // check.
                dic.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Fy"].ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                report.ListDicData.Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "主材费");
                dic.Add("Hj", WriteCommon.ConvertToJe((WriteCommon.MathRound(zcfYF, 2)).ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                report.ListDicData.Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "设备费");
                // The equipment row reads the Ztbxx Sbf property, while the material row subtracts
                // the DicData "Sbf" entry.
                dic.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.Sbf.ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                report.ListDicData.Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "增值税");
                dic.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Sj"].ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                report.ListDicData.Add(dic);
            }
            else
            {
                //机械费 
                sbfYF += Convert.ToDecimal((xm.Ztbxx.DicData["Jxf"] == "") ? "0" : xm.Ztbxx.DicData["Jxf"]);
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "机械费");
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sbfYF, 2).ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                report.ListDicData.Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "设备费");
                dic.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.Sbf.ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                report.ListDicData.Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "主材费");
                dic.Add("Hj", WriteCommon.ConvertToJe((WriteCommon.MathRound(zcfYF, 2)).ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                report.ListDicData.Add(dic);

                dic = new Dictionary<string, string>();
                // In this branch the totals row puts its label in both the Xh and Mc columns.
                dic.Add("Xh", "合计");
                dic.Add("Mc", "合计");
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjYF, 2).ToString()));
                dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zgjYF, 2).ToString()));
                dic.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmfYf, 2).ToString()));
                dic.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gfYF, 2).ToString()));
                report.ListDicData.Add(dic);
                // ListData_Dic is created empty in this method, so the check only keeps Add from
                // throwing on a duplicate key; the key marks that a totals row exists.
                if (!report.ListData_Dic.ContainsKey("合计"))
                {
                    report.ListData_Dic.Add("合计", 1);
                }
            }



            // The single report is added only after all rows are built, so callers never see a
            // partly filled report.
            listReportData.Add(report);
            return listReportData;
        }
    }
}
