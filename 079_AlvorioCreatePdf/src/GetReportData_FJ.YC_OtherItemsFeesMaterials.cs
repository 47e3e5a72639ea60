/*
 * Flattens parts of one unit project (Dwgc) into report rows for several cost tables. Each method
 * builds one fresh ReportData: a title entry "Mc" in DicData, one string dictionary per printed
 * row in ListDicData (keyed by column names), and, for most tables, a rounded total "Hj". The
 * methods share no state and none calls another. Each returns a one-element list, except the two
 * market-price methods, which return null when the pricing mode is "2". Amounts and rates are
 * turned into display strings by WriteCommon.ConvertToJe and ConvertToFl, and totals are rounded
 * to two places with WriteCommon.MathRound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 获取报表数据类
    /// 粤财版  
    /// </summary>
    [Obfuscation]
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 装饰、安装、市政等工程造价明细表
        /// </summary>
        public static List<ReportData> WriteJrg_YC(Dwgc gc, string args1, string args2)
        {
            List<ReportData> ito = new List<ReportData>();
            ReportData md = new ReportData();
            md.ListData = new List<string>();
            md.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> rp = new Dictionary<string, string>();
            md.DicData = new Dictionary<string, string>();
            md.DicData.Add("Mc", "工程名称:"  + gc.Mc + "(" + gc.Bh + ")\n\n");
            // ListData_Dic holds each label that fills a whole row. The labor, material and
            // machinery subtotal labels are stored with 1, and the "Xh、Mc" labels of other
            // categories with 0.
            md.ListData_Dic = new Dictionary<string, int>();
            decimal doh = 0, ffp = 0, qx = 0, hj = 0;
            // Only Jrg items are read. Lb picks the layout: "1", "2" and "3" are groups with child
            // rows and a subtotal, and any other value gives one standalone row.
            foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Jrg))
            {
                doh = 0; ffp = 0; qx = 0;
                if (qbd.Lb == "1")
                {
                    //人工
                    rp = new Dictionary<string, string>();
                    rp.Add("Xh", qbd.Xh);
                    rp.Add("Mc", qbd.Mc);
                    rp.Add("Dw", "");
                    rp.Add("ZdSl", "");
                    rp.Add("Dj", "");
                    // The header row shows the parent's own Hj, while the subtotal row below shows
                    // the sum of the children's Hj. If the parent's Hj does not equal that sum,
                    // the two figures on the page differ.
                    rp.Add("Zdhj", WriteCommon.ConvertToJe(qbd.Hj + ""));
                    md.ListDicData.Add(rp);
                    foreach (QingBiaoData qbdRg in qbd.Children)
                    {
                        rp = new Dictionary<string, string>();
                        rp.Add("Xh", qbdRg.Xh);
                        rp.Add("Mc", qbdRg.Mc);
                        rp.Add("Dw", qbdRg.Dw);
                        rp.Add("ZdSl", WriteCommon.ConvertToJe(qbdRg.Sl + ""));
                        rp.Add("Dj", WriteCommon.ConvertToJe(qbdRg.Dj + ""));
                        rp.Add("Zdhj", WriteCommon.ConvertToJe(qbdRg.Hj + ""));
                        // Example: children with Hj 100.004 and 50.003 give doh = 150.007. The
                        // subtotal row shows it rounded by MathRound to two places.
                        doh += qbdRg.Hj;
                        md.ListDicData.Add(rp);
                    }
                    rp = new Dictionary<string, string>();
                    // The subtotal row puts the same label in every text column. Only Zdhj carries
                    // the amount.
                    rp.Add("Xh", "人工小计");
                    rp.Add("Mc", "人工小计");
                    rp.Add("Dw", "人工小计");
                    rp.Add("ZdSl", "人工小计");
                    rp.Add("Dj", "人工小计");
                    rp.Add("Zdhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(doh, 2) + ""));
                    hj += doh;
                    md.ListDicData.Add(rp);
                    // Several Lb "1" groups would each reach this point. Dictionary.Add throws
                    // ArgumentException on a duplicate key, so the label is registered only the
                    // first time.
                    if (!md.ListData_Dic.ContainsKey("人工小计"))
                    {
                        md.ListData_Dic.Add("人工小计", 1);
                    }
                }
                else if (qbd.Lb == "2")
                {
                    //材料
                    rp = new Dictionary<string, string>();
                    rp.Add("Xh", qbd.Xh);
                    rp.Add("Mc", qbd.Mc);
                    rp.Add("Dw", "");
                    rp.Add("ZdSl", "");
                    rp.Add("Dj", "");
                    rp.Add("Zdhj", WriteCommon.ConvertToJe(qbd.Hj + ""));
                    md.ListDicData.Add(rp);
                    foreach (QingBiaoData qbdRg in qbd.Children)
                    {
                        rp = new Dictionary<string, string>();
                        rp.Add("Xh", qbdRg.Xh);
                        rp.Add("Mc", qbdRg.Mc);
                        rp.Add("Dw", qbdRg.Dw);
                        rp.Add("ZdSl", WriteCommon.ConvertToJe(qbdRg.Sl + ""));
                        rp.Add("Dj", WriteCommon.ConvertToJe(qbdRg.Dj + ""));
                        rp.Add("Zdhj", WriteCommon.ConvertToJe(qbdRg.Hj + ""));
                        // Same accumulation as the labor branch, but into ffp for the material
                        // subtotal.
                        ffp += qbdRg.Hj;
                        md.ListDicData.Add(rp);
                    }
                    rp = new Dictionary<string, string>();
                    rp.Add("Xh", "材料小计");
                    rp.Add("Mc", "材料小计");
                    rp.Add("Dw", "材料小计");
                    rp.Add("ZdSl", "材料小计");
                    rp.Add("Dj", "材料小计");
                    rp.Add("Zdhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(ffp, 2) + ""));
                    hj += ffp;
                    md.ListDicData.Add(rp);
                    if (!md.ListData_Dic.ContainsKey("材料小计"))
                    {
                        md.ListData_Dic.Add("材料小计", 1);
                    }
                }
                else if (qbd.Lb == "3")
                {
                    //机械
                    rp = new Dictionary<string, string>();
                    rp.Add("Xh", qbd.Xh);
                    rp.Add("Mc", qbd.Mc);
                    rp.Add("Dw", "");
                    rp.Add("ZdSl", "");
                    rp.Add("Dj", "");
                    rp.Add("Zdhj", WriteCommon.ConvertToJe(qbd.Hj + ""));
                    md.ListDicData.Add(rp);
                    foreach (QingBiaoData qbdRg in qbd.Children)
                    {
                        rp = new Dictionary<string, string>();
                        rp.Add("Xh", qbdRg.Xh);
                        rp.Add("Mc", qbdRg.Mc);
                        rp.Add("Dw", qbdRg.Dw);
                        rp.Add("ZdSl", WriteCommon.ConvertToJe(qbdRg.Sl + ""));
                        rp.Add("Dj", WriteCommon.ConvertToJe(qbdRg.Dj + ""));
                        rp.Add("Zdhj", WriteCommon.ConvertToJe(qbdRg.Hj + ""));
                        // Same accumulation again, into qx for the machinery-use subtotal.
                        qx += qbdRg.Hj;
                        md.ListDicData.Add(rp);
                    }
                    rp = new Dictionary<string, string>();
                    rp.Add("Xh", "施工机具使用费小计");
                    rp.Add("Mc", "施工机具使用费小计");
                    rp.Add("Dw", "施工机具使用费小计");
                    rp.Add("ZdSl", "施工机具使用费小计");
                    rp.Add("Dj", "施工机具使用费小计");
                    rp.Add("Zdhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(qx, 2) + ""));
                    hj += qx;
                    md.ListDicData.Add(rp);
                    if (!md.ListData_Dic.ContainsKey("施工机具使用费小计"))
                    {
                        md.ListData_Dic.Add("施工机具使用费小计", 1);
                    }
                }
                else
                {
                    // Any other Lb value gives a single row with no children. "Xh、Mc" fills every
                    // text column and its Hj goes straight into the grand total.
                    rp = new Dictionary<string, string>();
                    rp.Add("Xh", qbd.Xh + "、" + qbd.Mc);
                    rp.Add("Mc", qbd.Xh + "、" + qbd.Mc);
                    rp.Add("Dw", qbd.Xh + "、" + qbd.Mc);
                    rp.Add("ZdSl", qbd.Xh + "、" + qbd.Mc);
                    rp.Add("Dj", qbd.Xh + "、" + qbd.Mc);
                    rp.Add("Zdhj", WriteCommon.ConvertToJe(qbd.Hj + ""));
                    md.ListDicData.Add(rp);
                    hj += qbd.Hj;
                    // The combined label is checked first because two items with the same Xh and
                    // Mc would otherwise make Add throw.
                    if (!md.ListData_Dic.ContainsKey(qbd.Xh + "、" + qbd.Mc))
                    {
                        md.ListData_Dic.Add(qbd.Xh + "、" + qbd.Mc, 0);
                    }
                }
            }
            // The grand total covers every branch, including the standalone rows. Its result
            // becomes the table's "Hj" entry next to the title.
            md.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2) + ""));
            ito.Add(md);
            return ito;
        }

        /// <summary>
        /// 总承包项目间接费用项目表
        /// </summary>
        public static List<ReportData> WriteZcbfwf_YC(Dwgc gc, string args1, string args2)
        {
            List<ReportData> ito = new List<ReportData>();
            ReportData io = new ReportData();
            io.ListData = new List<string>();
            io.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> md = new Dictionary<string, string>();
            io.DicData = new Dictionary<string, string>();
            io.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            // hj sums only the amounts counted by the rules below. It is not the sum of every
            // printed row.
            decimal hj = 0;
            foreach (QingBiaoData qbd in gc.ListQtxmEx)
            {
                // This test runs over the whole list on each pass, so its result is the same for
                // every item. If any Zcbfwf item exists, only Zcbfwf items are printed and QingDan
                // items are skipped entirely. Otherwise, the QingDan items are printed instead.
                if (gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zcbfwf).Count() > 0)
                {
                    if (qbd.DataType == EnumDataType.Zcbfwf)
                    {
                        // The header row leaves the detail columns blank. Its Hj is the only
                        // amount from this group that is added to the total.
                        md = new Dictionary<string, string>();
                        md.Add("Xh", qbd.Xh);
                        md.Add("Mc", qbd.Mc);
                        md.Add("Xmjz", "");
                        md.Add("Fwnr", "");
                        md.Add("Jsjc", "");
                        md.Add("Fl", "");
                        md.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj + ""));
                        io.ListDicData.Add(md);
                        // Child rows are printed below but not added to hj. The parent's Hj alone
                        // stands for the group.
                        hj += qbd.Hj;
                        //添加子表项
                        foreach (QingBiaoData ritem in qbd.Children)
                        {
                            md = new Dictionary<string, string>();
                            md.Add("Xh", ritem.Xh);
                            md.Add("Mc", ritem.Mc);
                            md.Add("Xmjz", WriteCommon.ConvertToJe(ritem.Dj + ""));
                            // The DicData indexer throws KeyNotFoundException if a child lacks
                            // "Fwnr" or "Jsjc", so every child must carry both keys.
                            md.Add("Fwnr", ritem.DicData["Fwnr"]);
                            md.Add("Jsjc", ritem.DicData["Jsjc"]);
                            md.Add("Fl", WriteCommon.ConvertToFl(ritem.Fl + ""));
                            md.Add("Hj", WriteCommon.ConvertToJe(ritem.Hj + ""));
                            io.ListDicData.Add(md);
                        }
                        // The subtotal row repeats the parent's Hj rather than summing the
                        // children. The label fills every column, and one "小计" entry is also
                        // appended to ListData for each group.
                        md = new Dictionary<string, string>();
                        md.Add("Xh", "小计");
                        md.Add("Mc", "小计");
                        md.Add("Xmjz", "小计");
                        md.Add("Fwnr", "小计");
                        md.Add("Jsjc", "小计");
                        md.Add("Fl", "小计");
                        md.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj + ""));
                        io.ListDicData.Add(md);
                        //小计
                        io.ListData.Add("小计");
                    }
                }
                else if (qbd.DataType == EnumDataType.QingDan)
                {
                    // Fallback layout: one flat row per QingDan item. Dj is shown in the Xmjz
                    // column, and DicData must contain "Fwnr" and "Jsjc".
                    md = new Dictionary<string, string>();
                    md.Add("Xh", qbd.Xh);
                    md.Add("Mc", qbd.Mc);
                    md.Add("Xmjz", WriteCommon.ConvertToJe(qbd.Dj + ""));
                    md.Add("Fwnr", qbd.DicData["Fwnr"]);
                    md.Add("Jsjc", qbd.DicData["Jsjc"]);
                    md.Add("Fl", WriteCommon.ConvertToFl(qbd.Fl + ""));
                    md.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj + ""));
                    // Only items with Xmlb "1" or "2" count toward the total. Example: rows with
                    // Hj 100 (Xmlb "1") and 30 (Xmlb "3") both print, but Hj is 100.
                    if (qbd.Xmlb == "1" || qbd.Xmlb == "2")
                    {
                        hj += qbd.Hj;
                    }
                    io.ListDicData.Add(md);
                }
            }
            // Rounded once at the end from the unrounded running sum.
            io.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2) + ""));
            ito.Add(io);
            return ito;
        }

        /// <summary>
        /// 广东省市场价
        /// </summary>
        public static List<ReportData> WriteGfsj_YC(Dwgc gc, string args1, string args2)
        {
            // The DicData indexer throws if "Jjms" is absent. When it is "2", null is returned
            // instead of a list, so callers must handle null.
            if (gc.DicData["Jjms"] == "2")
            {
                return null;  //按照工程量清单招标
            }
            List<ReportData> ito = new List<ReportData>();
            ReportData io = new ReportData();
            io.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> md = new Dictionary<string, string>();
            io.DicData = new Dictionary<string, string>();
            io.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            decimal hj = 0;
            // Items are grouped by Fylb. Rows come from groups 4, 5 and 6 only; any other Fylb is
            // collected but produces no row.
            Dictionary<string, List<QingBiaoData>> dic = new Dictionary<string, List<QingBiaoData>>();
            foreach (QingBiaoData qbd in gc.ListDwhz)
            {
                if (!dic.ContainsKey(qbd.Fylb))
                {
                    dic.Add(qbd.Fylb, new List<QingBiaoData>());
                }
                dic[qbd.Fylb].Add(qbd);
            }
            // index numbers top-level rows and is shared by all three groups. index2 numbers
            // sub-rows and is never reset, so it keeps counting across the whole table.
            int index = 0;
            int index2 = 1;
            foreach (var pair in dic)
            {
                if (pair.Key == "4")
                {
                    //安全生产费
                    md = new Dictionary<string, string>();
                    // Only the first item of group 4 is printed, and its stored Xh is replaced by
                    // the next top-level number.
                    QingBiaoData qbd = pair.Value[0];
                    md.Add("Xh", (++index).ToString());
                    md.Add("Mc", qbd.Mc);
                    md.Add("Jsjc", qbd.DicData["Jsjc"]);
                    md.Add("Jsjs", WriteCommon.ConvertToJe(qbd.DicData["Js"]));
                    md.Add("Fl", WriteCommon.ConvertToFl(qbd.Fl + ""));
                    md.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj + ""));
                    io.ListDicData.Add(md);
                    hj += qbd.Hj;
                }
                if (pair.Key == "5")
                {
                    //文明施工与垃圾处理费
                    foreach (QingBiaoData qbd in pair.Value)
                    {
                        md = new Dictionary<string, string>();
                        // A Xh longer than one character marks a sub-row, numbered under the
                        // current top-level row. Example: with index 1 after group 4, items "2",
                        // "2.1", "2.2" become "2" (index becomes 2), "2.1" and "2.2" (index2
                        // becomes 3).
                        if (qbd.Xh.Length > 1)
                        {
                            md.Add("Xh", index.ToString() + "." + (index2++).ToString());
                        }
                        else
                        {
                            md.Add("Xh", (++index).ToString());
                        }
                        // Group 5 rows are printed but not added to hj, unlike groups 4 and 6.
                        md.Add("Mc", qbd.Mc);
                        md.Add("Jsjc", qbd.DicData["Jsjc"]);
                        md.Add("Jsjs", WriteCommon.ConvertToJe(qbd.DicData["Js"]));
                        md.Add("Fl", WriteCommon.ConvertToFl(qbd.Fl + ""));
                        md.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj + ""));
                        io.ListDicData.Add(md);
                    }
                }
                if (pair.Key == "6")
                {
                    //住宅工程附加费
                    md = new Dictionary<string, string>();
                    // As with group 4, only the first item is used and it takes the next top-level
                    // number.
                    QingBiaoData qbd = pair.Value[0];
                    md.Add("Xh",(++index).ToString());
                    md.Add("Mc", qbd.Mc);
                    md.Add("Jsjc", qbd.DicData["Jsjc"]);
                    md.Add("Jsjs", WriteCommon.ConvertToJe(qbd.DicData["Js"]));
                    md.Add("Fl", WriteCommon.ConvertToFl(qbd.Fl + ""));
                    md.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj + ""));
                    io.ListDicData.Add(md);
                    hj += qbd.Hj;
                }
            }
            // The total is the unrounded sum of the group 4 and group 6 amounts, rounded once
            // here.
            io.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2) + ""));
            ito.Add(io);
            return ito;
        }

        /// <summary>
        /// 广东省市场价_招标投标
        /// </summary>
        public static List<ReportData> WriteGfsj_ZB_YC(Dwgc gc, string args1, string args2)
        {
            // Same input rule and null return as WriteGfsj_YC.
            if (gc.DicData["Jjms"] == "2")
            {
                return null;  //按照工程量清单招标
            }
            // This builds the same table as WriteGfsj_YC, except the rate column is left blank for
            // groups 4 and 5.
            List<ReportData> ito = new List<ReportData>();
            ReportData io = new ReportData();
            io.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> md = new Dictionary<string, string>();
            io.DicData = new Dictionary<string, string>();
            io.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            decimal hj = 0;
            Dictionary<string, List<QingBiaoData>> dic = new Dictionary<string, List<QingBiaoData>>();
            foreach (QingBiaoData qbd in gc.ListDwhz)
            {
                if (!dic.ContainsKey(qbd.Fylb))
                {
                    dic.Add(qbd.Fylb, new List<QingBiaoData>());
                }
                dic[qbd.Fylb].Add(qbd);
            }
            int index = 0;
            int index2 = 1;
            foreach (var pair in dic)
            {
                if (pair.Key == "4")
                {
                    //安全生产费
                    md = new Dictionary<string, string>();
                    QingBiaoData qbd = pair.Value[0];
                    md.Add("Xh", (++index).ToString());
                    md.Add("Mc", qbd.Mc);
                    md.Add("Jsjc", qbd.DicData["Jsjc"]);
                    md.Add("Jsjs", WriteCommon.ConvertToJe(qbd.DicData["Js"]));
                    // The rate is shown as an empty string here, while the base amount and total
                    // are still printed.
                    md.Add("Fl", "");
                    md.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj + ""));
                    io.ListDicData.Add(md);
                    hj += qbd.Hj;
                }
                if (pair.Key == "5")
                {
                    //文明施工与垃圾处理费
                    foreach (QingBiaoData qbd in pair.Value)
                    {
                        md = new Dictionary<string, string>();
                        if (qbd.Xh.Length > 1)
                        {
                            // Sub-row numbering follows the same rule as in WriteGfsj_YC,
                            // including an index2 that is never reset.
                            md.Add("Xh", index.ToString() + "." + (index2++).ToString());
                        }
                        else
                        {
                            md.Add("Xh", (++index).ToString());
                        }
                        md.Add("Mc", qbd.Mc);
                        md.Add("Jsjc", qbd.DicData["Jsjc"]);
                        md.Add("Jsjs", WriteCommon.ConvertToJe(qbd.DicData["Js"]));
                        // Group 5 again prints a blank rate and does not add to hj.
                        md.Add("Fl", "");
                        md.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj + ""));
                        io.ListDicData.Add(md);
                    }
                }
                if (pair.Key == "6")
                {
                    //住宅工程附加费
                    md = new Dictionary<string, string>();
                    QingBiaoData qbd = pair.Value[0];
                    md.Add("Xh", (++index).ToString());
                    md.Add("Mc", qbd.Mc);
                    md.Add("Jsjc", qbd.DicData["Jsjc"]);
                    md.Add("Jsjs", WriteCommon.ConvertToJe(qbd.DicData["Js"]));
                    // Unlike groups 4 and 5 in this method, group 6 keeps its formatted rate.
                    md.Add("Fl", WriteCommon.ConvertToFl(qbd.Fl + ""));
                    md.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj + ""));
                    io.ListDicData.Add(md);
                    hj += qbd.Hj;
                }
            }
            // The total is the same as in WriteGfsj_YC: the group 4 and group 6 amounts only.
            io.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2) + ""));
            ito.Add(io);
            return ito;
        }

        /// <summary>
        /// 防腐保温工程量清单及价格表
        /// </summary>
        public static List<ReportData> WriteFbrcl_YC(Dwgc gc, string args1, string args2)
        {
            List<ReportData> ito = new List<ReportData>();
            ReportData md = new ReportData();
            md.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> rp = new Dictionary<string, string>();
            md.DicData = new Dictionary<string, string>();
            md.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            // Rows are numbered 1, 2, 3 in list order. The item's stored Xh is ignored.
            int xh = 1;
            foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.FaBaoRenCl))
            {
                rp = new Dictionary<string, string>();
                rp.Add("Xh", (xh++).ToString());
                // Name and the "Gg" value are joined with no separator. The two tables below
                // insert a space.
                rp.Add("Mc", qbd.Mc+qbd.DicData["Gg"]);
                rp.Add("Dw", qbd.Dw);
                rp.Add("Sl", WriteCommon.ConvertToJe(qbd.Sl+""));
                rp.Add("Dj", WriteCommon.ConvertToJe(qbd.Dj+""));
                // "Gg", "Jhfs", "Sddd" and "Bz" must all exist in DicData, or the indexer throws.
                // This table has no total.
                rp.Add("Jhfs", qbd.DicData["Jhfs"]);
                rp.Add("Sddd", qbd.DicData["Sddd"]);
                rp.Add("Bz", qbd.DicData["Bz"]);
                md.ListDicData.Add(rp);
            }
            ito.Add(md);
            return ito;
        }

        /// <summary>
        /// 出版社材料汇总表
        /// </summary>
        public static List<ReportData> WriteCbrCe_YC(Dwgc gc, string args1, string args2)
        {
            List<ReportData> ito = new List<ReportData>();
            ReportData md = new ReportData();
            md.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> rp = new Dictionary<string, string>();
            md.DicData = new Dictionary<string, string>();
            md.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            // Sequential numbering works as in WriteFbrcl_YC, from 1 in list order.
            int xh = 1;
            foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.ChengBaoRenCeCl))
            {
                rp = new Dictionary<string, string>();
                rp.Add("Xh", (xh++).ToString());
                rp.Add("Mc", qbd.Mc + " " + qbd.DicData["Gg"]);
                rp.Add("Dw", qbd.Dw);
                rp.Add("Sl", WriteCommon.ConvertToJe(qbd.Sl + ""));
                // These unit values are stored as strings in DicData and passed straight to
                // ConvertToJe, without first going through decimal as the Sl column does.
                rp.Add("Fxxs", WriteCommon.ConvertToJe(qbd.DicData["Fxxs"]));
                rp.Add("JzDj", WriteCommon.ConvertToJe(qbd.DicData["JzDj"]));
                rp.Add("TbDj", WriteCommon.ConvertToJe(qbd.DicData["TbDj"]));
                rp.Add("QrDj", WriteCommon.ConvertToJe(qbd.DicData["QrDj"]));
                rp.Add("Bz", qbd.DicData["Bz"]);
                md.ListDicData.Add(rp);
            }
            ito.Add(md);
            return ito;
        }

        /// <summary>
        /// 出版社暂估汇总表
        /// </summary>
        public static List<ReportData> WriteCbrZs_YC(Dwgc gc, string args1, string args2)
        {
            List<ReportData> ito = new List<ReportData>();
            ReportData md = new ReportData();
            md.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> rp = new Dictionary<string, string>();
            md.DicData = new Dictionary<string, string>();
            md.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            int xh = 1;
            // qzb and qza are overwritten on every item. After the loop, qza holds the last item's
            // QzA, or 0 when no item matches.
            decimal qzb = 0, qza = 0;
            foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.ChengBaoRenZsCl))
            {
                rp = new Dictionary<string, string>();
                rp.Add("Xh", (xh++).ToString());
                rp.Add("Mc", qbd.Mc + " " + qbd.DicData["Gg"]);
                // The weights are converted to decimal first. QzB is then formatted from that
                // decimal value.
                qzb = WriteCommon.ConvertToDecimal(qbd.DicData["QzB"]);
                qza = WriteCommon.ConvertToDecimal(qbd.DicData["QzA"]);
                rp.Add("QzB", WriteCommon.ConvertToJe(qzb + ""));
                rp.Add("F0", WriteCommon.ConvertToJe(qbd.DicData["F0"]));
                rp.Add("Ft", WriteCommon.ConvertToJe(qbd.DicData["Ft"]));
                rp.Add("Bz", qbd.DicData["Bz"]);
                md.ListDicData.Add(rp);
            }
            // The trailing row shows qza in the QzB column and leaves the other columns blank. It
            // is added even when the list is empty, in which case it shows 0.
            rp = new Dictionary<string, string>();
            rp.Add("Xh", "");
            rp.Add("Mc", "           定值权重A");
            rp.Add("QzB", WriteCommon.ConvertToJe(qza + ""));
            rp.Add("F0", "");
            rp.Add("Ft", "");
            rp.Add("Bz", "");
            md.ListDicData.Add(rp);
            // Hj is the constant string "1" rather than a sum of the rows.
            md.DicData.Add("Hj", "1");
            ito.Add(md);
            return ito;
        }


    }
}
