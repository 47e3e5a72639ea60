/*
 * Builds the data for two single-page reports of a unit project: a summary sheet and a list of
 * items and measures. WriteDwhz_YC13 turns the gc.ListDwhz rows into Xh/Mc/Hj/Zgj table rows and
 * adds qy, the summed Hj of the ListQtxm rows with Xmlb "4", to some Zgj values. It then prices
 * the main materials of the ListFbfx and ListCsxm items against the ListRcjhzMx rows with Rcjlb
 * "4", and appends cost rows whose set and order depend on gc.DicData["Jjms"] being "2" or "1".
 * WriteFbfx_YC13 returns null for Jjms "2"; otherwise it lists FenBu groups with their children,
 * top-level QingDan rows, then ListCsxm QingDan rows under a measure heading, with subtotals. Each
 * method puts the header and grand totals into reportData.DicData and returns its single
 * ReportData wrapped in a list; the two share no state.
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 导出福建报表获取数据类
    /// </summary>
    [System.Reflection.Obfuscation]
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 导出单位工程汇总表(13版造价软件导出)
        /// </summary>
        public static List<ReportData> WriteDwhz_YC13(Dwgc gc, string args1, string args2)
        {
            //导出数据List
            List<ReportData> lis = new List<ReportData>();
            // One ReportData holds the whole page: DicData keeps header fields and page totals,
            // and ListDicData keeps table rows, each a dictionary with the keys Xh, Mc, Hj and
            // Zgj.
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")" + "\n\n");
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // qy is added to the Zgj column of the Fylb "3" row, of each Fylb "7" row and of the
            // page total; e.g. two Xmlb "4" rows of 100 and 50 give qy 150.
            decimal qy = 0;
            foreach (QingBiaoData qb in gc.ListQtxm)
            {
                if (qb.Xmlb == "4")//取费
                {
                    qy += qb.Hj;
                }
            }

            // These take the Hj and Zgj of the Fylb "7" row and later become the page totals; with
            // several such rows only the last one counts, and with none both stay 0.
            decimal xiaoji = 0;
            decimal xiaoji_zgj = 0;
            foreach (QingBiaoData qb in gc.ListDwhz)
            {
                // Fylb "5" rows produce no table row at all.
                if (qb.Fylb == "5")//措施费
                {
                    continue;
                }
                else if (qb.Fylb == "3")//分部分项
                {
                    // The Fylb "3" row shows only qy, rounded to 2 places, in its Zgj column and
                    // ignores its own Zgj value.
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", qb.Xh);
                    dic.Add("Mc", qb.Mc);
                    dic.Add("Hj", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dic.Add("Zgj", WriteCommon.ConvertToJe((WriteCommon.MathRound(qy, 2)).ToString()));
                    reportData.ListDicData.Add(dic);
                }
                else if (qb.Fylb == "7")//其他项目清单
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", qb.Xh);
                    dic.Add("Mc", qb.Mc);
                    dic.Add("Hj", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    // An empty Zgj string counts as 0 before Convert.ToDecimal, while a
                    // non-numeric string throws FormatException; e.g. qy 150 and Zgj "20.5" show
                    // 170.5.
                    dic.Add("Zgj", WriteCommon.ConvertToJe((WriteCommon.MathRound(qy + System.Convert.ToDecimal(qb.DicData["Zgj"] == "" ? "0" : qb.DicData["Zgj"]), 2)).ToString()));
                    reportData.ListDicData.Add(dic);
                    xiaoji = qb.Hj;
                    xiaoji_zgj = System.Convert.ToDecimal(qb.DicData["Zgj"] == "" ? "0" : qb.DicData["Zgj"]);
                }
                else
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", qb.Xh);
                    dic.Add("Mc", qb.Mc);
                    dic.Add("Hj", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    // Other rows pass their own Zgj string to ConvertToJe as it is, without qy.
                    dic.Add("Zgj", WriteCommon.ConvertToJe(qb.DicData["Zgj"]));
                    reportData.ListDicData.Add(dic);
                }
            }

            //主材费合计
            decimal fbfx_sum = 0;
            // The main-material total is computed only when ListRcjhzMx is present; otherwise
            // fbfx_sum stays 0 and the main-material row shows 0.
            if (gc.ListRcjhzMx != null)
            {
                List<QingBiaoData> listRcjsfs = gc.ListRcjhzMx;
                // Per QingDan item: each child quota's share mapPx is child quantity over item
                // quantity, rounded to 6 places. Its per-unit material cost mapRz sums price times
                // quantity over matched resources, rounded to 6 each and 2 in total. The item adds
                // round(sum of round(mapRz×mapPx,2) × item quantity, 2). E.g. item Sl 10, child Sl
                // 20, one resource Sl 1.5 at Dj 40: mapRz 60, mapPx 2, fbxmHj 120, contribution
                // 1200.
                foreach (QingBiaoData qb in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
                {
                    decimal fbxmSl = qb.Sl;
                    decimal fbxmHj = 0;

                    foreach (QingBiaoData qbMap in qb.Children)
                    {
                        decimal mapSl = qbMap.Sl;
                        decimal mapPx = 0;
                        // With an item quantity of 0, mapPx stays 0, so its children add nothing
                        // and no division by zero happens.
                        if (fbxmSl != 0)
                            mapPx = System.Math.Round(mapSl / fbxmSl, 6, MidpointRounding.AwayFromZero);
                        decimal mapRz = 0;
                        foreach (QingBiaoData nodeCl in qbMap.ListRcj)
                        {
                            // Only the first summary row with the same RcjId and Rcjlb "4" is
                            // used; resources without such a row add nothing.
                            QingBiaoData clfs = listRcjsfs.Where(p => p.RcjId == nodeCl.RcjId && p.Rcjlb == "4").FirstOrDefault();
                            if (clfs != null)
                            {
                                decimal cljlSl = nodeCl.Sl;
                                decimal cljldj = clfs.Dj;
                                mapRz += System.Math.Round(cljldj * cljlSl, 6, MidpointRounding.AwayFromZero);
                            }
                        }
                        mapRz = System.Math.Round(mapRz, 2, MidpointRounding.AwayFromZero);
                        fbxmHj += System.Math.Round(mapRz * mapPx, 2, MidpointRounding.AwayFromZero);

                    }
                    fbfx_sum += System.Math.Round(fbxmHj * fbxmSl, 2, MidpointRounding.AwayFromZero);
                }
                // Same computation for the ListCsxm QingDan items, added into the same fbfx_sum,
                // so the main-material row covers both lists.
                foreach (QingBiaoData qb in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
                {
                    decimal xiao = qb.Sl;
                    decimal xm = 0;

                    foreach (QingBiaoData qbMap in qb.Children)
                    {
                        decimal mapSl = qbMap.Sl;
                        decimal mapPx = 0;
                        if (xiao != 0)
                            mapPx = System.Math.Round(mapSl / xiao, 6, MidpointRounding.AwayFromZero);
                        decimal mapRz = 0;
                        foreach (QingBiaoData nodeCl in qbMap.ListRcj)
                        {
                            QingBiaoData clfs = listRcjsfs.Where(p => p.RcjId == nodeCl.RcjId && p.Rcjlb == "4").FirstOrDefault();
                            if (clfs != null)
                            {
                                decimal cljlSl = nodeCl.Sl;
                                decimal cljldj = clfs.Dj;
                                mapRz += System.Math.Round(cljldj * cljlSl, 6, MidpointRounding.AwayFromZero);
                            }
                        }
                        mapRz = System.Math.Round(mapRz, 2, MidpointRounding.AwayFromZero);
                        xm += System.Math.Round(mapRz * mapPx, 2, MidpointRounding.AwayFromZero);
                    }
                    fbfx_sum += System.Math.Round(xm * xiao, 2, MidpointRounding.AwayFromZero);
                }
            }
            //单位工程其他项目
            decimal rgf = 0;
            decimal clf = 0;
            decimal jxf = 0;
            // Splits the Hj of DwgcQtxm rows by Lb "1", "2" and "3" into labour, material and
            // machine amounts; other Lb values are ignored. Each is later increased by the
            // matching Rgf, Clf or Jxf value in gc.DicData.
            foreach (QingBiaoData qb in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.DwgcQtxm))
            {
                if (qb.Lb == "1")//RGF
                {
                    rgf += qb.Hj;
                }
                else if (qb.Lb == "2")//CLF
                {
                    clf += qb.Hj;
                }
                else if (qb.Lb == "3")//JXF
                {
                    jxf += qb.Hj;
                }
            }

            //单位工程报表
            dic = new Dictionary<string, string>();
            // Heading row with empty amounts that separates the ListDwhz rows from the unit-level
            // cost rows below it.
            dic.Add("Xh", "");
            dic.Add("Mc", "单位工程数据：");
            dic.Add("Hj", "");
            dic.Add("Zgj", "");
            reportData.ListDicData.Add(dic);

            //人工费
            rgf += gc.DicData["Rgf"] == "" ? 0 : System.Convert.ToDecimal(gc.DicData["Rgf"]);
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Mc", "人工费");
            dic.Add("Hj", WriteCommon.ConvertToJe((WriteCommon.MathRound(rgf, 2)).ToString()));
            dic.Add("Zgj", "");
            reportData.ListDicData.Add(dic);
            //材料费
            clf += gc.DicData["Clf"] == "" ? 0 : System.Convert.ToDecimal(gc.DicData["Clf"]);
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Mc", "材料费");
            dic.Add("Hj", WriteCommon.ConvertToJe((WriteCommon.MathRound(clf, 2)).ToString()));
            dic.Add("Zgj", "");
            reportData.ListDicData.Add(dic);

            //单位工程计价方式:全费用单价
            if (gc.DicData["Jjms"] == "2")
            {
                //施工机具使用费
                jxf += gc.DicData["Jxf"] == "" ? 0 : System.Convert.ToDecimal(gc.DicData["Jxf"]);
                // In the Jjms "2" branch the rows follow in this order: machine, Fy, Aqwmf, dust
                // prevention, Gf, main material, equipment, VAT and VAT rate. The DicData strings
                // are passed to ConvertToJe without the rounding applied to the summed values.
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "施工机具使用费");
                dic.Add("Hj", WriteCommon.ConvertToJe((WriteCommon.MathRound(jxf, 2)).ToString()));
                dic.Add("Zgj", "");
                reportData.ListDicData.Add(dic);

                //费用
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "费用");
                dic.Add("Hj", WriteCommon.ConvertToJe((gc.DicData["Fy"]).ToString()));
                dic.Add("Zgj", "");
                reportData.ListDicData.Add(dic);
                //安全文明施工费合计
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "安全文明施工费合计");
                dic.Add("Hj", WriteCommon.ConvertToJe((gc.DicData["Aqwmf"]).ToString()));
                dic.Add("Zgj", "");
                reportData.ListDicData.Add(dic);
                //扬尘污染防治增加费
                decimal yczj = 0m;
                decimal sljks = 0m;
                // Scans the ListQtxx key/value rows; a repeated key keeps the last value, a
                // missing key leaves 0, and an empty value counts as 0.
                foreach (QingBiaoData qb in gc.ListQtxx)
                {
                    if (qb.DicData["Key"] == "扬尘防治增加费合计")
                    {
                        yczj = System.Convert.ToDecimal(qb.DicData["Value"] == "" ? "0" : qb.DicData["Value"]);
                    }
                    if (qb.DicData["Key"] == "单位工程税金费率")
                    {
                        sljks = System.Convert.ToDecimal(qb.DicData["Value"] == "" ? "0" : qb.DicData["Value"]);
                    }
                }
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "扬尘污染防治增加费");
                dic.Add("Hj", WriteCommon.ConvertToJe(yczj.ToString()));
                dic.Add("Zgj", "");
                reportData.ListDicData.Add(dic);
                //规费合计
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "规费合计");
                dic.Add("Hj", WriteCommon.ConvertToJe((gc.DicData["Gf"]).ToString()));
                dic.Add("Zgj", "");
                reportData.ListDicData.Add(dic);

                //主材费
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "主材费");
                dic.Add("Hj", WriteCommon.ConvertToJe((WriteCommon.MathRound(fbfx_sum, 2)).ToString()));
                dic.Add("Zgj", "");
                reportData.ListDicData.Add(dic);

                //设备费
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "设备费");
                dic.Add("Hj", WriteCommon.ConvertToJe((gc.DicData["Sbf"]).ToString()));
                dic.Add("Zgj", "");
                reportData.ListDicData.Add(dic);
                //销项税额
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "增值税");
                dic.Add("Hj", WriteCommon.ConvertToJe((gc.DicData["Sj"]).ToString()));
                dic.Add("Zgj", "");
                reportData.ListDicData.Add(dic);
                //销项税率
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "增值税率（%）");//简易计算的话只有3，不管是什么配置，一般计算为项目下的单位工程的“单位工程税金费率”
                // With Jsfs "1" the rate read from ListQtxx is shown; with any other Jsfs the
                // fixed value 3 is shown.
                dic.Add("Hj", WriteCommon.ConvertToJe(gc.DicData["Jsfs"] == "1" ? (sljks).ToString() : "3"));
                dic.Add("Zgj", "");
                reportData.ListDicData.Add(dic);
            }

            //单位工程计价方式:综合单价
            if (gc.DicData["Jjms"] == "1")
            {
                //施工机械使用费
                jxf += gc.DicData["Jxf"] == "" ? 0 : System.Convert.ToDecimal(gc.DicData["Jxf"]);
                // Jjms "1" branch: the machine row comes first here, followed by equipment, main
                // material and dust prevention, which differs from the order used for Jjms "2".
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "机械费");
                dic.Add("Hj", WriteCommon.ConvertToJe((WriteCommon.MathRound(jxf, 2)).ToString()));
                dic.Add("Zgj", "");
                reportData.ListDicData.Add(dic);

                //设备费
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "设备费");
                dic.Add("Hj", WriteCommon.ConvertToJe((gc.DicData["Sbf"]).ToString()));
                dic.Add("Zgj", "");
                reportData.ListDicData.Add(dic);

                //主材费
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "主材费");
                dic.Add("Hj", WriteCommon.ConvertToJe((WriteCommon.MathRound(fbfx_sum, 2)).ToString()));
                dic.Add("Zgj", "");
                reportData.ListDicData.Add(dic);

                // In this mode the dust-prevention amount is the summed Hj of the ListCsxm Cs rows
                // with Xmlb "6", rounded to 2 places, not the ListQtxx value.
                decimal yczj = 0m;
                foreach (QingBiaoData qb in gc.ListCsxm.Where(o => o.DataType == EnumDataType.Cs))
                {
                    //扬尘污染防治增加费（19版本是环境保护措施费）
                    if (qb.Xmlb == "6")
                    {
                        yczj += qb.Hj;
                    }
                }
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "扬尘污染防治增加费");
                dic.Add("Hj", WriteCommon.ConvertToJe((WriteCommon.MathRound(yczj, 2)).ToString()));
                dic.Add("Zgj", "");
                reportData.ListDicData.Add(dic);

            }

            // Page totals come from the Fylb "7" row rather than from summing the table rows; the
            // Zgj total also adds qy, e.g. 150 + 20.5 = 170.5.
            decimal sum = xiaoji;
            decimal sum_zgj = xiaoji_zgj;
            /////////////
            //分部分项小计
            dic = reportData.DicData;
            dic.Add("Hj", WriteCommon.ConvertToJe((WriteCommon.MathRound(sum, 2)).ToString()));
            dic.Add("Zgj", WriteCommon.ConvertToJe((WriteCommon.MathRound(qy + sum_zgj, 2)).ToString()));
            /////////

            lis.Add(reportData);
            return lis;
        }

        /// <summary>
        /// 导出单位工程分部分项表(13版造价软件导出)
        /// </summary>
        public static List<ReportData> WriteFbfx_YC13(Dwgc gc, string args1, string args2)
        {
            // Callers get null instead of a list for the full-cost pricing mode and must handle
            // it.
            if (gc.DicData["Jjms"] == "2")
            {
                return null;
            }

            //导出数据List
            List<ReportData> lis = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")" + "\n\n");
            // Jsfs "1" prints general taxation and anything else prints simple taxation; after the
            // early return, Jjms "1" prints comprehensive pricing and any value other than "1" or
            // "2" prints full-cost pricing.
            reportData.DicData.Add("Jsfs", "计税方式:" + (gc.DicData["Jsfs"] == "1" ? "一般计税" : "简易计税"));
            reportData.DicData.Add("Jjms", "计价模式:" + (gc.DicData["Jjms"] == "1" ? "综合单价" : "全费用单价"));
            // ListData_Dic maps row names to a flag, 0 for FenBu names and 1 for the two fixed
            // labels; the ContainsKey guards keep repeated names from throwing on Add.
            reportData.ListData_Dic = new Dictionary<string, int>();


            decimal fbfxHj = 0;
            decimal fbfxHj_Zgj = 0;

            // xh numbers data rows consecutively across FenBu children, top-level items and
            // measure items; heading and subtotal rows get an empty Xh.
            int xh = 1;
            // JsColumnCode is the Level of the first FenBu row, or -1 if there is none. QingDan
            // rows in ListFbfx are then printed only at that level, or all of them when there is
            // no FenBu; rows under a FenBu appear through its Children.
            int JsColumnCode = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                JsColumnCode = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }
            //分部分项
            foreach (QingBiaoData qb in gc.ListFbfx)
            {
                if (qb.DataType == EnumDataType.FenBu)
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "");
                    dic.Add("Bh", qb.Bh);
                    dic.Add("Mc", qb.Mc);
                    dic.Add("Xmtz", qb.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Dj", "");
                    dic.Add("Hj", "");
                    dic.Add("Zgj", "");
                    reportData.ListDicData.Add(dic);
                    if (!reportData.ListData_Dic.ContainsKey(qb.Mc))
                    {
                        reportData.ListData_Dic.Add(qb.Mc, 0);
                    }
                    // Each child is added to the page totals. The group's own Hj and Zgj appear
                    // only in its subtotal row and are not added again.
                    foreach (QingBiaoData qbfb in qb.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (xh++).ToString());
                        dic.Add("Bh", qbfb.Bh);
                        dic.Add("Mc", qbfb.Mc);
                        dic.Add("Xmtz", qbfb.Xmtz);
                        dic.Add("Dw", qbfb.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(qbfb.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(qbfb.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(qbfb.Hj.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(qbfb.DicData["Zgj"]));
                        reportData.ListDicData.Add(dic);
                        fbfxHj += qbfb.Hj;
                        fbfxHj_Zgj += WriteCommon.ConvertToDecimal(qbfb.DicData["Zgj"]);
                    }

                    // A group with no children gets only its heading row and no subtotal row.
                    if (qb.Children.Count > 0)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", "");
                        dic.Add("Bh", "");
                        dic.Add("Mc", "分部小计");
                        dic.Add("Xmtz", "分部小计");
                        dic.Add("Dw", "");
                        dic.Add("Sl", "");
                        dic.Add("Dj", "");
                        dic.Add("Hj", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(qb.DicData["Zgj"]));
                        reportData.ListDicData.Add(dic);
                    }
                }
                else if (qb.DataType == EnumDataType.QingDan)
                {
                    if ((JsColumnCode== -1) || qb.Level == JsColumnCode)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (xh++).ToString());
                        dic.Add("Bh", qb.Bh);
                        dic.Add("Mc", qb.Mc);
                        dic.Add("Xmtz", qb.Xmtz);
                        dic.Add("Dw", qb.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(qb.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(qb.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(qb.DicData["Zgj"]));
                        reportData.ListDicData.Add(dic);
                        fbfxHj += qb.Hj;
                        fbfxHj_Zgj += WriteCommon.ConvertToDecimal(qb.DicData["Zgj"]);
                    }
                }
            }

            // fbfx_sum here is the summed Hj of the ListCsxm QingDan rows, unrelated to the
            // main-material total of the other method.
            decimal fbfx_sum = gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan).Sum(o => o.Hj);
            decimal fbfx_sum_zgj = 0;

            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Bh", "");
            dic.Add("Mc", "单价措施项目");
            dic.Add("Xmtz", "单价措施项目");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            // fbfx_sum already holds the measure amounts, though the loop below has not run yet.
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfx_sum, 2).ToString()));
            dic.Add("Zgj", "");
            reportData.ListDicData.Add(dic);
            // Both fixed labels are flagged 1 only if no FenBu row already used the same name.
            if (!reportData.ListData_Dic.ContainsKey("单价措施项目"))
            {
                reportData.ListData_Dic.Add("单价措施项目", 1);
            }
            if (!reportData.ListData_Dic.ContainsKey("分部小计"))
            {
                reportData.ListData_Dic.Add("分部小计", 1);
            }
            foreach (QingBiaoData qb in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", (xh++).ToString());
                dic.Add("Bh", qb.Bh);
                dic.Add("Mc", qb.Mc);
                // Measure rows read their Xmtz from DicData, whereas ListFbfx rows use the Xmtz
                // property.
                dic.Add("Xmtz", qb.DicData["Xmtz"]);
                dic.Add("Dw", qb.Dw);
                dic.Add("Sl", WriteCommon.ConvertToJe(qb.Sl.ToString()));
                dic.Add("Dj", WriteCommon.ConvertToJe(qb.Dj.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                dic.Add("Zgj", WriteCommon.ConvertToJe(qb.DicData["Zgj"]));
                reportData.ListDicData.Add(dic);
                fbfxHj += qb.Hj;
                fbfxHj_Zgj += WriteCommon.ConvertToDecimal(qb.DicData["Zgj"]);
                // Measure amounts go into the page total; fbfx_sum already holds them for the
                // measure subtotal written below.
                fbfx_sum_zgj += WriteCommon.ConvertToDecimal(qb.DicData["Zgj"]);
            }

            // This closing subtotal reuses the FenBu subtotal label but covers the measure rows
            // only.
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Bh", "");
            dic.Add("Mc", "分部小计");
            dic.Add("Xmtz", "分部小计");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfx_sum, 2).ToString()));
            dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfx_sum_zgj, 2).ToString()));
            reportData.ListDicData.Add(dic);

            /////////////
            //分部分项小计
            reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxHj, 2).ToString()));
            reportData.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxHj_Zgj, 2).ToString()));
            /////////

            lis.Add(reportData);
            return lis;
        }
    }
}
