/*
 * Builds the row data for six report tables of a single project (gc). Each public static method
 * reads one list on the Dwgc and turns each relevant QingBiaoData into a Dictionary keyed by
 * column name, formatting amounts through WriteCommon, then returns a List<ReportData> holding one
 * ReportData. The methods share no state, and each starts a fresh ReportData whose DicData["Mc"]
 * holds the title line built from gc.Mc and gc.Bh. Totals are summed as unrounded decimals and
 * rounded to two places only when written. gc.DicData["Jjms"] chooses between the "1" and "2"
 * layouts, and the two Gfsj methods return null for "2".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    [System.Reflection.Obfuscation]
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 5.人工材料机械汇总表
        /// </summary>
        public static List<ReportData> WriteJrg_YC13(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // Produces one ReportData: ListDicData gets a row for each group header, each child
            // and each subtotal, with columns Xh, Mc, Dw, ZdSl, Dj and Zdhj, and DicData carries
            // the title and the grand total under "Hj".
            List<ReportData> listAllData = new List<ReportData>();

            ReportData ReportData_Jrg = new ReportData();
            ReportData_Jrg.ListData = new List<string>();
            ReportData_Jrg.ListDicData = new List<Dictionary<string, string>>();

            // Each row gets its own new dictionary, because ListDicData keeps references and
            // reusing one instance would make every added row show the last values written.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            ReportData_Jrg.DicData = new Dictionary<string, string>();
            ReportData_Jrg.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")" + "\n\n");
            // ListData_Dic records each distinct subtotal or label text once. The value is 1 for
            // subtotal labels and for Jjms "2" labels, and 0 for Jjms "1" labels.
            ReportData_Jrg.ListData_Dic = new Dictionary<string, int>();
            // hjRgf, hjClf and hjJxf are per-group sums that are reset for every qb. hj
            // accumulates across all groups and is rounded only once, at the end.
            decimal hjRgf = 0;
            decimal hjClf = 0;
            decimal hjJxf = 0;
            decimal hj = 0;
            // Only Jrg entries of ListQtxmEx are read. Lb "1", "2" and "3" share the header,
            // children and subtotal layout, differing only in the subtotal label and the sum that
            // is used. Any other Lb is a single standalone line.
            foreach (QingBiaoData qb in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Jrg))
            {
                hjRgf = 0;
                hjClf = 0;
                hjJxf = 0;
                // The header row shows the group's own Hj, while the subtotal below is recomputed
                // from the children. The two can therefore differ when qb.Hj is not the sum of its
                // children.
                if (qb.Lb == "1")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", qb.Xh);
                    dic.Add("Mc", qb.Mc);
                    dic.Add("Dw", "");
                    dic.Add("ZdSl", "");
                    dic.Add("Dj", "");
                    dic.Add("Zdhj", WriteCommon.ConvertToJe(qb.Hj + ""));
                    ReportData_Jrg.ListDicData.Add(dic);
                    // Children add to hjRgf unrounded. For example, child Hj values 10.5 and 20.25
                    // give hjRgf 30.75, which is shown in the subtotal row and added to hj.
                    foreach (QingBiaoData item in qb.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", item.Xh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Dw", item.Dw);
                        dic.Add("ZdSl", WriteCommon.ConvertToJe(item.Sl + ""));
                        dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj + ""));
                        dic.Add("Zdhj", WriteCommon.ConvertToJe(item.Hj + ""));
                        hjRgf += item.Hj;
                        ReportData_Jrg.ListDicData.Add(dic);
                    }
                    // In the subtotal row every text column carries the same label, and the amount
                    // is hjRgf rounded to two places by MathRound before formatting.
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "人工小计");
                    dic.Add("Mc", "人工小计");
                    dic.Add("Dw", "人工小计");
                    dic.Add("ZdSl", "人工小计");
                    dic.Add("Dj", "人工小计");
                    dic.Add("Zdhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hjRgf, 2) + ""));
                    // hj takes the unrounded hjRgf, so the grand total is rounded once from exact
                    // sums and not from already rounded subtotals.
                    hj += hjRgf;
                    ReportData_Jrg.ListDicData.Add(dic);
                    // The ContainsKey guard is needed because Dictionary.Add throws on a duplicate
                    // key, and more than one Lb "1" group can appear in the list.
                    if (!ReportData_Jrg.ListData_Dic.ContainsKey("人工小计"))
                    {
                        ReportData_Jrg.ListData_Dic.Add("人工小计", 1);
                    }
                }
                else if (qb.Lb == "2")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", qb.Xh);
                    dic.Add("Mc", qb.Mc);
                    dic.Add("Dw", "");
                    dic.Add("ZdSl", "");
                    dic.Add("Dj", "");
                    dic.Add("Zdhj", WriteCommon.ConvertToJe(qb.Hj + ""));
                    ReportData_Jrg.ListDicData.Add(dic);
                    foreach (QingBiaoData item in qb.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", item.Xh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Dw", item.Dw);
                        dic.Add("ZdSl", WriteCommon.ConvertToJe(item.Sl + ""));
                        dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj + ""));
                        dic.Add("Zdhj", WriteCommon.ConvertToJe(item.Hj + ""));
                        hjClf += item.Hj;
                        ReportData_Jrg.ListDicData.Add(dic);
                    }
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "材料小计");
                    dic.Add("Mc", "材料小计");
                    dic.Add("Dw", "材料小计");
                    dic.Add("ZdSl", "材料小计");
                    dic.Add("Dj", "材料小计");
                    dic.Add("Zdhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hjClf, 2) + ""));
                    hj += hjClf;
                    ReportData_Jrg.ListDicData.Add(dic);
                    if (!ReportData_Jrg.ListData_Dic.ContainsKey("材料小计"))
                    {
                        ReportData_Jrg.ListData_Dic.Add("材料小计", 1);
                    }
                }
                else if (qb.Lb == "3")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", qb.Xh);
                    dic.Add("Mc", qb.Mc);
                    dic.Add("Dw", "");
                    dic.Add("ZdSl", "");
                    dic.Add("Dj", "");
                    dic.Add("Zdhj", WriteCommon.ConvertToJe(qb.Hj + ""));
                    ReportData_Jrg.ListDicData.Add(dic);
                    foreach (QingBiaoData item in qb.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", item.Xh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Dw", item.Dw);
                        dic.Add("ZdSl", WriteCommon.ConvertToJe(item.Sl + ""));
                        dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj + ""));
                        dic.Add("Zdhj", WriteCommon.ConvertToJe(item.Hj + ""));
                        hjJxf += item.Hj;
                        ReportData_Jrg.ListDicData.Add(dic);
                    }
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "施工机具使用费小计");
                    dic.Add("Mc", "施工机具使用费小计");
                    dic.Add("Dw", "施工机具使用费小计");
                    dic.Add("ZdSl", "施工机具使用费小计");
                    dic.Add("Dj", "施工机具使用费小计");
                    dic.Add("Zdhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hjJxf, 2) + ""));
                    hj += hjJxf;
                    ReportData_Jrg.ListDicData.Add(dic);
                    if (!ReportData_Jrg.ListData_Dic.ContainsKey("施工机具使用费小计"))
                    {
                        ReportData_Jrg.ListData_Dic.Add("施工机具使用费小计", 1);
                    }
                }
                else
                {
                    // Lines with any other Lb get no child rows. They become a single row and add
                    // qb.Hj to hj directly. If Jjms is neither "1" nor "2", the line is skipped
                    // and left out of the total. gc.DicData must hold "Jjms", or the indexer
                    // throws KeyNotFoundException.
                    if (gc.DicData["Jjms"] == "1")
                    {
                        dic = new Dictionary<string, string>();
                        // With Jjms "1", Xh and Mc are joined with "、" and repeated in every text
                        // column; for example, Xh "4" and Mc "X" give "4、X". That joined text is
                        // recorded in ListData_Dic with value 0.
                        dic.Add("Xh", qb.Xh + "、" + qb.Mc);
                        dic.Add("Mc", qb.Xh + "、" + qb.Mc);
                        dic.Add("Dw", qb.Xh + "、" + qb.Mc);
                        dic.Add("ZdSl", qb.Xh + "、" + qb.Mc);
                        dic.Add("Dj", qb.Xh + "、" + qb.Mc);
                        dic.Add("Zdhj", WriteCommon.ConvertToJe(qb.Hj + ""));
                        ReportData_Jrg.ListDicData.Add(dic);
                        hj += qb.Hj;
                        if (!ReportData_Jrg.ListData_Dic.ContainsKey(qb.Xh + "、" + qb.Mc))
                        {
                            ReportData_Jrg.ListData_Dic.Add(qb.Xh + "、" + qb.Mc, 0);
                        }
                    }
                    else if (gc.DicData["Jjms"] == "2")
                    {
                        // With Jjms "2", Xh keeps its own column and Mc fills Mc, Dw, ZdSl and Dj.
                        // Mc is recorded in ListData_Dic with value 1.
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", qb.Xh);
                        dic.Add("Mc", qb.Mc);
                        dic.Add("Dw", qb.Mc);
                        dic.Add("ZdSl", qb.Mc);
                        dic.Add("Dj", qb.Mc);
                        dic.Add("Zdhj", WriteCommon.ConvertToJe(qb.Hj + ""));
                        ReportData_Jrg.ListDicData.Add(dic);
                        hj += qb.Hj;
                        if (!ReportData_Jrg.ListData_Dic.ContainsKey(qb.Mc))
                        {
                            ReportData_Jrg.ListData_Dic.Add(qb.Mc, 1);
                        }
                    }
                }

            }

            // The grand total goes into DicData rather than into a row. When there are no Jrg
            // entries, it is the formatted value of zero.
            ReportData_Jrg.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2) + ""));

            listAllData.Add(ReportData_Jrg);

            return listAllData;
        }

        /// <summary>
        /// 5.暂估材料的规费税金
        /// </summary>
        public static List<ReportData> WriteZcbfwf_YC13(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // Produces one ReportData whose rows use the columns Xh, Mc, Xmjz, Fwnr, Jsjc, Fl and
            // Hj. Xmjz is taken from the item's Dj, and Fl is formatted by ConvertToFl.
            List<ReportData> listAllData = new List<ReportData>();

            ReportData ReportData_Zcbfwf = new ReportData();
            ReportData_Zcbfwf.ListData = new List<string>();
            ReportData_Zcbfwf.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            ReportData_Zcbfwf.DicData = new Dictionary<string, string>();
            ReportData_Zcbfwf.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")" + "\n\n");
            // In the grouped layout hj sums the group amounts; in the flat layout it sums only
            // rows whose Xmlb is "1" or "2".
            decimal hj = 0;
            foreach (QingBiaoData item in gc.ListQtxmEx)
            {
                // This check is re-evaluated for every item. While the list holds any
                // ZcbfwfBt item (a group, its Zcbfwf rows as children), the else-if below is never
                // reached, so Zcbfwf rows are listed on their own only when no group exists at all.
                if (gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.ZcbfwfBt).Count() > 0)
                {
                    // Items that are not groups are skipped at this level; their rows appear only
                    // through a group's Children.
                    if (item.DataType == EnumDataType.ZcbfwfBt)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", item.Xh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Xmjz", "");
                        dic.Add("Fwnr", "");
                        dic.Add("Jsjc", "");
                        dic.Add("Fl", "");
                        dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj + ""));
                        ReportData_Zcbfwf.ListDicData.Add(dic);
                        // The group's own Hj goes into hj. Child amounts are shown but not added,
                        // so the total depends on each group's Hj and not on its children.
                        hj += item.Hj;

                        foreach (QingBiaoData item2 in item.Children)
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("Xh", item2.Xh);
                            dic.Add("Mc", item2.Mc);
                            dic.Add("Xmjz", WriteCommon.ConvertToJe(item2.Dj + ""));
                            // Each child's DicData must hold "Fwnr" and "Jsjc"; if either key is
                            // missing, the indexer throws.
                            dic.Add("Fwnr", item2.DicData["Fwnr"]);
                            dic.Add("Jsjc", item2.DicData["Jsjc"]);
                            dic.Add("Fl", WriteCommon.ConvertToFl(item2.Fl + ""));
                            dic.Add("Hj", WriteCommon.ConvertToJe(item2.Hj + ""));
                            ReportData_Zcbfwf.ListDicData.Add(dic);
                        }
                        // The per-group subtotal repeats item.Hj without MathRound. With Jjms "2"
                        // the label fills every text column and "小计" is appended to ListData once
                        // per group. With "1" only Mc carries the label. Any other Jjms adds no
                        // subtotal.
                        if (gc.DicData["Jjms"] == "2")
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("Xh", "小计");
                            dic.Add("Mc", "小计");
                            dic.Add("Xmjz", "小计");
                            dic.Add("Fwnr", "小计");
                            dic.Add("Jsjc", "小计");
                            dic.Add("Fl", "小计");
                            dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj + ""));
                            ReportData_Zcbfwf.ListDicData.Add(dic);
                            ReportData_Zcbfwf.ListData.Add("小计");
                        }
                        else if (gc.DicData["Jjms"] == "1")
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("Xh", "");
                            dic.Add("Mc", "小计");
                            dic.Add("Xmjz", "");
                            dic.Add("Fwnr", "");
                            dic.Add("Jsjc", "");
                            dic.Add("Fl", "");
                            dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj + ""));
                            ReportData_Zcbfwf.ListDicData.Add(dic);
                        }
                    }
                }
                else if(item.DataType == EnumDataType.Zcbfwf)
                {
                    // Flat layout: each Zcbfwf item becomes one row built from its own fields,
                    // using the same column rules as the group children.
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh);
                    dic.Add("Mc", item.Mc);
                    dic.Add("Xmjz", WriteCommon.ConvertToJe(item.Dj + ""));
                    dic.Add("Fwnr", item.DicData["Fwnr"]);
                    dic.Add("Jsjc", item.DicData["Jsjc"]);
                    dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl + ""));
                    dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj + ""));
                    
                    // Every Zcbfwf row is listed, but only those whose Xmlb is "1" or "2" count
                    // toward hj. For example, rows of 100 (Xmlb "1"), 50 (Xmlb "3") and 30 (Xmlb
                    // "2") give hj 130.
                    if (item.Xmlb=="1" || item.Xmlb=="2")
                    {
                        hj += item.Hj;
                    }
                    ReportData_Zcbfwf.ListDicData.Add(dic);
                }
            }
            // The total row follows the same two layouts as the subtotal, with hj rounded to two
            // places. For any other Jjms no total row is added.
            if (gc.DicData["Jjms"] == "2")
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "合计");
                dic.Add("Mc", "合计");
                dic.Add("Xmjz", "合计");
                dic.Add("Fwnr", "合计");
                dic.Add("Jsjc", "合计");
                dic.Add("Fl", "合计");
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2) + ""));
                ReportData_Zcbfwf.ListDicData.Add(dic);
                ReportData_Zcbfwf.ListData.Add("合计");
            }
            else if (gc.DicData["Jjms"] == "1")
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "合计");
                dic.Add("Xmjz", "");
                dic.Add("Fwnr", "");
                dic.Add("Jsjc", "");
                dic.Add("Fl", "");
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2) + ""));
                ReportData_Zcbfwf.ListDicData.Add(dic);
            }
            listAllData.Add(ReportData_Zcbfwf);
            return listAllData;
        }

        /// <summary>
        /// 5.规费、税金项目计价表
        /// </summary>
        public static List<ReportData> WriteGfsj_YC13(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // For Jjms "2" this returns null instead of a list, so a caller gets no ReportData at
            // all. gc.DicData must hold a "Jjms" key.
            if (gc.DicData["Jjms"] == "2")
            {
                return null;
            }
            List<ReportData> listAllData = new List<ReportData>();

            ReportData ReportData_Gfsj = new ReportData();
            ReportData_Gfsj.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            ReportData_Gfsj.DicData = new Dictionary<string, string>();
            ReportData_Gfsj.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")" + "\n\n");
            decimal hj = 0;
            // ListDwhz items are grouped by Fylb, so that every item of a category sits under one
            // key in the order it was met.
            Dictionary<string, List<QingBiaoData>> listDic = new Dictionary<string, List<QingBiaoData>>();
            foreach (QingBiaoData item in gc.ListDwhz)
            {
                if (!listDic.ContainsKey(item.Fylb))
                {
                    listDic.Add(item.Fylb, new List<QingBiaoData>());
                }
                listDic[item.Fylb].Add(item);
            }
            // index starts at 0 and is incremented only when a one-character Xh is renumbered.
            // Longer Xh values read it without changing it.
            int index = 0;
            foreach (var item in listDic)
            {
                // Only Fylb "4", "5" and "6" produce rows; other categories are grouped but
                // written nowhere. For "4" and "6" only the first item of the group is used, so
                // such a group must not be empty.
                if (item.Key == "4")
                {
                    dic = new Dictionary<string, string>();
                    var itemJcf = item.Value[0];
                    // A longer Xh keeps everything after its first character and takes the current
                    // index as its new first character; with index 2, "3.1" becomes "2.1". A
                    // one-character Xh becomes the next index, so with index 0 any single
                    // character becomes "1". Xh must not be null.
                    if (itemJcf.Xh.Length > 1)
                    {

                        dic.Add("Xh", itemJcf.Xh.Substring(0, 1).Replace(itemJcf.Xh.Substring(0, 1), index + "") + itemJcf.Xh.Substring(1));
                    }
                    else
                    {
                        dic.Add("Xh", (++index) + "");
                    }
                    dic.Add("Mc", itemJcf.Mc);
                    // DicData must hold "Jsjc" and "Js". Js is a string that ConvertToJe formats
                    // as an amount for the Jsjs column.
                    dic.Add("Jsjc", itemJcf.DicData["Jsjc"]);
                    dic.Add("Jsjs", WriteCommon.ConvertToJe(itemJcf.DicData["Js"]));
                    dic.Add("Fl", WriteCommon.ConvertToFl(itemJcf.Fl + ""));
                    dic.Add("Hj", WriteCommon.ConvertToJe(itemJcf.Hj + ""));
                    ReportData_Gfsj.ListDicData.Add(dic);
                    // Only the "4" and "6" rows add to hj; the "5" rows are listed without being
                    // summed.
                    hj += itemJcf.Hj;
                }
                if (item.Key == "5")
                {
                    // Unlike "4" and "6", every item in category "5" becomes a row, each numbered
                    // by the same Xh rule.
                    foreach (QingBiaoData item1 in item.Value)
                    {
                        dic = new Dictionary<string, string>();
                        if (item1.Xh.Length > 1)
                        {
                            dic.Add("Xh", item1.Xh.Substring(0, 1).Replace(item1.Xh.Substring(0, 1), index + "") + item1.Xh.Substring(1));
                        }
                        else
                        {
                            dic.Add("Xh", (++index) + "");
                        }
                        dic.Add("Mc", item1.Mc);
                        dic.Add("Jsjc", item1.DicData["Jsjc"]);
                        dic.Add("Jsjs", WriteCommon.ConvertToJe(item1.DicData["Js"]));
                        dic.Add("Fl", WriteCommon.ConvertToFl(item1.Fl + ""));
                        dic.Add("Hj", WriteCommon.ConvertToJe(item1.Hj + ""));
                        ReportData_Gfsj.ListDicData.Add(dic);
                    }
                }
                if (item.Key == "6")
                {
                    dic = new Dictionary<string, string>();
                    // The "6" row, built from the first item of its group, is handled the same way
                    // as the "4" row and adds its Hj to hj.
                    var itemSj = item.Value[0];
                    if (itemSj.Xh.Length > 1)
                    {
                        dic.Add("Xh", itemSj.Xh.Substring(0, 1).Replace(itemSj.Xh.Substring(0, 1), index + "") + itemSj.Xh.Substring(1));
                    }
                    else
                    {
                        dic.Add("Xh", (++index) + "");
                    }
                    dic.Add("Mc", itemSj.Mc);
                    dic.Add("Jsjc", itemSj.DicData["Jsjc"]);
                    dic.Add("Jsjs", WriteCommon.ConvertToJe(itemSj.DicData["Js"]));
                    dic.Add("Fl", WriteCommon.ConvertToFl(itemSj.Fl + ""));
                    dic.Add("Hj", WriteCommon.ConvertToJe(itemSj.Hj + ""));
                    ReportData_Gfsj.ListDicData.Add(dic);
                    hj += itemSj.Hj;
                }
            }
            // The total is stored in DicData under "Hj", rounded to two places; it is not a row of
            // ListDicData.
            ReportData_Gfsj.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2) + ""));
            listAllData.Add(ReportData_Gfsj);
            return listAllData;
        }

        /// <summary>
        /// 5.规费、税金项目计价表(造价分析)
        /// </summary>
        public static List<ReportData> WriteGfsj_ZB_YC13(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // Same grouping, numbering, totals and null result for Jjms "2" as WriteGfsj_YC13;
            // only the Fl column differs.
            if (gc.DicData["Jjms"] == "2")
            {
                return null;
            }
            List<ReportData> listAllData = new List<ReportData>();

            ReportData ReportData_Gfsj = new ReportData();
            ReportData_Gfsj.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            ReportData_Gfsj.DicData = new Dictionary<string, string>();
            ReportData_Gfsj.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")" + "\n\n");
            decimal hj = 0;
            Dictionary<string, List<QingBiaoData>> listDic = new Dictionary<string, List<QingBiaoData>>();
            foreach (QingBiaoData item in gc.ListDwhz)
            {
                if (!listDic.ContainsKey(item.Fylb))
                {
                    listDic.Add(item.Fylb, new List<QingBiaoData>());
                }
                listDic[item.Fylb].Add(item);
            }
            int index = 0;
            foreach (var item in listDic)
            {
                if (item.Key == "4")
                {
                    dic = new Dictionary<string, string>();
                    var itemJcf = item.Value[0];
                    if (itemJcf.Xh.Length > 1)
                    {

                        // The renumbering rule matches WriteGfsj_YC13: the current index replaces
                        // the first character of a longer Xh, and a one-character Xh takes the
                        // incremented index.
                        dic.Add("Xh", itemJcf.Xh.Substring(0, 1).Replace(itemJcf.Xh.Substring(0, 1), index + "") + itemJcf.Xh.Substring(1));
                    }
                    else
                    {
                        dic.Add("Xh", (++index) + "");
                    }
                    dic.Add("Mc", itemJcf.Mc);
                    dic.Add("Jsjc", itemJcf.DicData["Jsjc"]);
                    dic.Add("Jsjs", WriteCommon.ConvertToJe(itemJcf.DicData["Js"]));
                    // In this layout the Fl column is blank for the "4" and "5" rows.
                    dic.Add("Fl", "");
                    dic.Add("Hj", WriteCommon.ConvertToJe(itemJcf.Hj + ""));
                    ReportData_Gfsj.ListDicData.Add(dic);
                    hj += itemJcf.Hj;
                }
                if (item.Key == "5")
                {
                    foreach (QingBiaoData item1 in item.Value)
                    {
                        dic = new Dictionary<string, string>();
                        if (item1.Xh.Length > 1)
                        {
                            dic.Add("Xh", item1.Xh.Substring(0, 1).Replace(item1.Xh.Substring(0, 1), index + "") + item1.Xh.Substring(1));
                        }
                        else
                        {
                            dic.Add("Xh", (++index) + "");
                        }
                        dic.Add("Mc", item1.Mc);
                        dic.Add("Jsjc", item1.DicData["Jsjc"]);
                        dic.Add("Jsjs", WriteCommon.ConvertToJe(item1.DicData["Js"]));
                        dic.Add("Fl", "");
                        dic.Add("Hj", WriteCommon.ConvertToJe(item1.Hj + ""));
                        ReportData_Gfsj.ListDicData.Add(dic);
                    }
                }
                if (item.Key == "6")
                {
                    dic = new Dictionary<string, string>();
                    var itemSj = item.Value[0];
                    if (itemSj.Xh.Length > 1)
                    {
                        dic.Add("Xh", itemSj.Xh.Substring(0, 1).Replace(itemSj.Xh.Substring(0, 1), index + "") + itemSj.Xh.Substring(1));
                    }
                    else
                    {
                        dic.Add("Xh", (++index) + "");
                    }
                    dic.Add("Mc", itemSj.Mc);
                    dic.Add("Jsjc", itemSj.DicData["Jsjc"]);
                    dic.Add("Jsjs", WriteCommon.ConvertToJe(itemSj.DicData["Js"]));
                    // The "6" row still shows its rate formatted by ConvertToFl, unlike the "4"
                    // and "5" rows above.
                    dic.Add("Fl", WriteCommon.ConvertToFl(itemSj.Fl + ""));
                    dic.Add("Hj", WriteCommon.ConvertToJe(itemSj.Hj + ""));
                    ReportData_Gfsj.ListDicData.Add(dic);
                    hj += itemSj.Hj;
                }
            }
            // As in WriteGfsj_YC13, hj holds only the "4" and "6" amounts and is rounded to two
            // places.
            ReportData_Gfsj.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2) + ""));
            listAllData.Add(ReportData_Gfsj);
            return listAllData;
        }

        /// <summary>
        /// 5.发包人材料
        /// </summary>
        public static List<ReportData> WriteFbrcl_YC13(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // Lists every FaBaoRenCl entry of ListQtxmEx in list order, one row each, without any
            // total.
            List<ReportData> listAllData = new List<ReportData>();

            ReportData ReportData_Fbrcl = new ReportData();
            ReportData_Fbrcl.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            ReportData_Fbrcl.DicData = new Dictionary<string, string>();
            ReportData_Fbrcl.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")" + "\n\n");
            // Row numbers are generated from 1 and ignore the item's own Xh; three entries are
            // numbered 1, 2 and 3.
            int index = 1;
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.FaBaoRenCl))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", index++ + "");
                // Mc and the "Gg" entry are joined with no separator. DicData must contain "Gg",
                // "Jhfs", "Sddd" and "Bz", or the indexer throws.
                dic.Add("Mc", item.Mc + item.DicData["Gg"]);
                dic.Add("Dw", item.Dw);
                // Sl and Dj are decimals converted to strings and formatted by ConvertToJe, like
                // the other amount columns.
                dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl + ""));
                dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj + ""));
                dic.Add("Jhfs", item.DicData["Jhfs"]);
                dic.Add("Sddd", item.DicData["Sddd"]);
                dic.Add("Bz", item.DicData["Bz"]);
                ReportData_Fbrcl.ListDicData.Add(dic);
            }
            listAllData.Add(ReportData_Fbrcl);
            return listAllData;
        }

        /// <summary>
        /// 5.承包人采购
        /// </summary>
        public static List<ReportData> WriteCbrCe_YC13(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // Lists every ChengBaoRenCeCl entry in the same way as WriteFbrcl_YC13, but with the
            // Fxxs, JzDj, TbDj and QrDj columns in place of Dj, Jhfs and Sddd.
            List<ReportData> listAllData = new List<ReportData>();

            ReportData ReportData_Cbrcl = new ReportData();
            ReportData_Cbrcl.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            ReportData_Cbrcl.DicData = new Dictionary<string, string>();
            ReportData_Cbrcl.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")" + "\n\n");
            int index = 1;
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.ChengBaoRenCeCl))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", index++ + "");
                // Here Mc and the "Gg" entry are separated by a single space.
                dic.Add("Mc", item.Mc + " " + item.DicData["Gg"]);
                dic.Add("Dw", item.Dw);
                dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl + ""));
                // These four values are strings read from DicData and passed to ConvertToJe
                // directly, so each key must exist on every entry.
                dic.Add("Fxxs", WriteCommon.ConvertToJe(item.DicData["Fxxs"]));
                dic.Add("JzDj", WriteCommon.ConvertToJe(item.DicData["JzDj"]));
                dic.Add("TbDj", WriteCommon.ConvertToJe(item.DicData["TbDj"]));
                dic.Add("QrDj", WriteCommon.ConvertToJe(item.DicData["QrDj"]));
                dic.Add("Bz", item.DicData["Bz"]);
                ReportData_Cbrcl.ListDicData.Add(dic);
            }
            listAllData.Add(ReportData_Cbrcl);
            return listAllData;
        }
    }
}
