/*
 * Builds row data for five report tables from one Dwgc project. One is the grouped total-price
 * measures table. Another is the other-items table. The remaining three read ListQtxmEx, each
 * filtered by its own data type. Every public method creates one ReportData, puts a title line
 * built from gc.Mc and gc.Bh in DicData, and adds one string dictionary per printed row to
 * ListDicData. It stores the final totals back in DicData and returns the ReportData as the only
 * element of a new list; the measures method may instead return null. Amounts are summed as
 * unrounded decimals and rounded to two places with WriteCommon.MathRound only when a total is
 * written. The measures method gets its per-group subtotals from the private SumJe_YC helper.
 */
using DataBaseInterFace;
using DataBaseInterFace.Helpers;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;

namespace Alvorio.CreatePdf
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 总价措施项目
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteZjcs_ZB_YC(Dwgc gc, string args1, string args2)
        {
            // A Jjms value of "2" in the project's DicData yields null rather than an empty table,
            // so callers must handle a null result. The indexer throws KeyNotFoundException if the
            // Jjms key is absent.
            if (gc.DicData["Jjms"] == "2")
            {
                return null;
            }

            List<ReportData> list = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            data.DicData = new Dictionary<string, string>();
            // The title line is the project name, its Bh in parentheses and two newlines. For
            // example, Mc "A" with Bh "01" gives "工程名称:A(01)" followed by the line breaks.
            data.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            // hj becomes the sum of the eight recognised group subtotals and is shown both in the
            // header row and in DicData["Hj"].
            decimal hj = 0;
            // xh numbers every row in sequence (the header, the section rows and the detail rows),
            // while bh counts only section rows to build their "1.n" Bh.
            int xh = 1;
            int bh = 1;
            // Each subtotal belongs to one Xmlb code from "0" to "7". A code with no items keeps 0
            // and gets no section row, because only keys present in MxList are visited.
            decimal anaqwmsgf = 0;
            decimal yjsgzj = 0;
            decimal ecbyf = 0;
            decimal yygcjsb = 0;
            decimal dyjsg = 0;
            decimal gcdwfcf = 0;
            decimal yczzjf = 0;
            decimal qt = 0;
            // Groups the Cs-type measure items by their Xmlb code, keeping each group in the order
            // items appear in ListCsxm.
            Dictionary<string, List<QingBiaoData>> MxList = new Dictionary<string, List<QingBiaoData>>();
            foreach (QingBiaoData item in gc.ListCsxm.Where(o => o.DataType == EnumDataType.Cs))
            {
                if (!MxList.ContainsKey(item.Xmlb))
                {
                    MxList.Add(item.Xmlb, new List<QingBiaoData>());
                }

                // List.Contains with QingBiaoData equality decides whether an item is already in
                // its group. The same object listed twice in ListCsxm is therefore counted and
                // printed once.
                if (!MxList[item.Xmlb].Contains(item))
                {
                    MxList[item.Xmlb].Add(item);
                }
            }
            // Each key is visited once, so each subtotal is assigned at most once. A code outside
            // "0"–"7" is grouped but never summed, so it adds nothing to hj and produces no rows.
            foreach (string xmlb in MxList.Keys)
            {
                if(xmlb == "0")
                {
                    anaqwmsgf = SumJe_YC(xmlb, MxList);
                }
                if (xmlb == "1")
                {
                    yjsgzj = SumJe_YC(xmlb, MxList);
                }
                if (xmlb == "2")
                {
                    ecbyf = SumJe_YC(xmlb, MxList);
                }
                if (xmlb == "4")
                {
                    yygcjsb = SumJe_YC(xmlb, MxList);
                }
                if (xmlb == "5")
                {
                    dyjsg = SumJe_YC(xmlb, MxList);
                }
                if (xmlb == "6")
                {
                    gcdwfcf = SumJe_YC(xmlb, MxList);
                }
                // Group "3" is stored in yczzjf, and group "4" in yygcjsb. Match each variable to
                // its section by the code tested here, not by its name.
                if (xmlb == "3")
                {
                    yczzjf = SumJe_YC(xmlb, MxList);
                }
                if (xmlb == "7")
                {
                    qt = SumJe_YC(xmlb, MxList);
                }

            }
            // Grand total from the unrounded subtotals. For example, group "0" at 1000.005 and
            // group "2" at 200 give hj = 1200.005, which is rounded to two places only when it is
            // written out.
            hj = anaqwmsgf + yjsgzj + ecbyf + yygcjsb + dyjsg + gcdwfcf + yczzjf + qt;

            // The header row is always first with Xh "1" and an empty Bh, and it carries the grand
            // total even when no group was found (then 0).
            dic = new Dictionary<string, string>();
            dic.Add("Xh", (xh++).ToString());
            dic.Add("Bh", "");
            dic.Add("Mc", "总价措施项目");
            dic.Add("Jsjc", "");
            dic.Add("Fl", "");
            dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            dic.Add("Tzfl", "");
            dic.Add("Tzje", "");
            dic.Add("Bz", "");
            data.ListDicData.Add(dic);
            // The second pass emits one section per group in MxList's key enumeration order, not
            // sorted by code. For example, items with codes "2" (one item) then "0" (two items)
            // give: header Xh 1; section "2" Xh 2, Bh 1.1; its item Xh 3; section "0" Xh 4, Bh
            // 1.2; its items Xh 5 and 6.
            foreach (string xmlb in MxList.Keys)
            {
                #region 安全文明施工费
                if (xmlb == "0")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (xh++).ToString());
                    // Section numbers follow the order sections are emitted, so an absent group
                    // leaves no gap in the 1.n sequence.
                    dic.Add("Bh", "1." + (bh++));
                    dic.Add("Mc", "安全文明施工费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(anaqwmsgf, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    data.ListDicData.Add(dic);
                    foreach (QingBiaoData item in MxList[xmlb])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (xh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        // Every detail item's DicData must hold "Js" and "Bz", or the indexer
                        // throws. The detail Je is item.Hj passed straight to ConvertToJe, without
                        // the MathRound step applied to the section total.
                        dic.Add("Jsjc", WriteCommon.ConvertToJe(item.DicData["Js"]));
                        dic.Add("Fl", "");
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        data.ListDicData.Add(dic);
                    }
                }
                #endregion

                #region 夜间施工增加费
                if (xmlb == "1")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (xh++).ToString());
                    dic.Add("Bh", "1." + (bh++));
                    dic.Add("Mc", "夜间施工增加费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(yjsgzj, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    data.ListDicData.Add(dic);
                    foreach (QingBiaoData item in MxList[xmlb])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (xh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", WriteCommon.ConvertToJe(item.DicData["Js"]));
                        dic.Add("Fl", "");
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        data.ListDicData.Add(dic);
                    }
                }
                #endregion

                #region 二次搬运费
                if (xmlb == "2")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (xh++).ToString());
                    dic.Add("Bh", "1." + (bh++));
                    dic.Add("Mc", "二次搬运费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(ecbyf, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    data.ListDicData.Add(dic);
                    foreach (QingBiaoData item in MxList[xmlb])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (xh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", WriteCommon.ConvertToJe(item.DicData["Js"]));
                        dic.Add("Fl", "");
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        data.ListDicData.Add(dic);
                    }
                }
                #endregion

                #region 已完工程及设备保护费
                if (xmlb == "3")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (xh++).ToString());
                    dic.Add("Bh", "1." + (bh++));
                    dic.Add("Mc", "已完工程及设备保护费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    // This row prints yczzjf, the sum of group "3".
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(yczzjf, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    data.ListDicData.Add(dic);
                    foreach (QingBiaoData item in MxList[xmlb])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (xh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", WriteCommon.ConvertToJe(item.DicData["Js"]));
                        dic.Add("Fl", "");
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        data.ListDicData.Add(dic);
                    }
                }
                #endregion

                #region 冬雨季施工增加费
                if (xmlb == "4")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (xh++).ToString());
                    dic.Add("Bh", "1." + (bh++));
                    dic.Add("Mc", "冬雨季施工增加费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    // This row prints yygcjsb, the sum of group "4".
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(yygcjsb, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    data.ListDicData.Add(dic);
                    foreach (QingBiaoData item in MxList[xmlb])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (xh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", WriteCommon.ConvertToJe(item.DicData["Js"]));
                        dic.Add("Fl", "");
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        data.ListDicData.Add(dic);
                    }
                }
                #endregion

                #region 工程定位复测费
                if (xmlb == "5")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (xh++).ToString());
                    dic.Add("Bh", "1." + (bh++));
                    dic.Add("Mc", "工程定位复测费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    // This row prints dyjsg, the sum of group "5".
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(dyjsg, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    data.ListDicData.Add(dic);
                    foreach (QingBiaoData item in MxList[xmlb])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (xh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", WriteCommon.ConvertToJe(item.DicData["Js"]));
                        dic.Add("Fl", "");
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        data.ListDicData.Add(dic);
                    }
                }
                #endregion

                #region 扬尘防治增加费
                if (xmlb == "6")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (xh++).ToString());
                    dic.Add("Bh", "1." + (bh++));
                    dic.Add("Mc", "扬尘防治增加费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    // This row prints gcdwfcf, the sum of group "6".
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(gcdwfcf, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    data.ListDicData.Add(dic);
                    foreach (QingBiaoData item in MxList[xmlb])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (xh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", WriteCommon.ConvertToJe(item.DicData["Js"]));
                        dic.Add("Fl", "");
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        data.ListDicData.Add(dic);
                    }
                }
                #endregion


                #region 其它
                if (xmlb == "7")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (xh++).ToString());
                    dic.Add("Bh", "1." + (bh++));
                    dic.Add("Mc", "其它");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(qt, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    data.ListDicData.Add(dic);
                    foreach (QingBiaoData item in MxList[xmlb])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (xh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", WriteCommon.ConvertToJe(item.DicData["Js"]));
                        dic.Add("Fl", "");
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        data.ListDicData.Add(dic);
                    }
                }
                #endregion
            }
            // Written after all rows, so DicData ends with both "Mc" and "Hj", the same rounded
            // grand total as in the header row.
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj,2).ToString()));
            list.Add(data);
            return list;
        }

        /// <summary>
        /// Adds up Hj over every item in the group named by key and returns the unrounded sum. The
        /// key must exist in MxList or the indexer throws. The only caller passes keys taken from
        /// MxList.Keys, and every group there holds at least one item.
        /// </summary>
        private static decimal SumJe_YC(string key, Dictionary<string, List<QingBiaoData>> MxList)
        {
            decimal jehj = 0;
            foreach (QingBiaoData item in MxList[key])
            {
                jehj += item.Hj;
            }
            return jehj;
        }

        /// <summary>
        /// 其它项目表（YC版本）
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteQtxm_YC(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            decimal hj = 0;
            decimal jsje = 0;

            // Lists every Qtxm-type entry of ListQtxm as a row and accumulates two totals
            // alongside.
            foreach (QingBiaoData item in gc.ListQtxm.Where(p => p.DataType == EnumDataType.Qtxm))
            {
                // Entries coded "2" or "3" are still printed but excluded from both totals. For
                // example, Hj 100 with code "1" and Hj 50 with code "2" print two rows with a
                // total of 100.
                if(item.Xmlb != "2" && item.Xmlb != "3")
                {
                    hj += item.Hj;
                    // An empty Jsje counts as 0. Any other text must parse as a decimal under the
                    // current culture, or Convert.ToDecimal throws FormatException.
                    jsje += Convert.ToDecimal(item.DicData["Jsje"] == "" ? "0" : item.DicData["Jsje"]);
                }
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Mc", item.Mc);
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                // The row shows the raw Jsje string through ConvertToJe, even when it is empty and
                // was counted as 0 in the total.
                dic.Add("Jsje", WriteCommon.ConvertToJe(item.DicData["Jsje"]));
                dic.Add("Bz", item.DicData["Bz"]);
                data.ListDicData.Add(dic);
            }
            // Both totals are rounded only here; the per-row values stay as stored.
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj,2).ToString()));
            data.DicData.Add("Jsje", WriteCommon.ConvertToJe(WriteCommon.MathRound(jsje, 2).ToString()));
            list.Add(data);
            return list;
        }

        /// <summary>
        /// 暂列金额
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteZlje_YC(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            decimal hj = 0;
            // ListQtxmEx is shared with the material and specialist-work tables. This method keeps
            // only Zlje-type entries, in list order.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Zlje))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Mc", item.Mc);
                dic.Add("Dw", item.Dw);
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add("Bz", item.DicData["Bz"]);
                // Unlike the other-items table, every listed entry adds to the total; no code is
                // excluded.
                hj += item.Hj;
                data.ListDicData.Add(dic);
            }
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj,2).ToString()));
            list.Add(data);
            return list;
        }

        /// <summary>
        /// 材料暂估价及调整表
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteClzg_YC(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            decimal hj = 0;
            decimal sl = 0;
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Clzg))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                // Name and Gg are joined with a single space, so an empty Gg leaves a trailing
                // space. A missing "Gg" key throws.
                dic.Add("Mc", item.Mc + " " + item.DicData["Gg"]);
                dic.Add("Dw", item.Dw);
                dic.Add("Zgsl", WriteCommon.ConvertToJe(item.DicData["ZgSl"]));
                dic.Add("Qrsl", WriteCommon.ConvertToJe(item.DicData["QrSl"]));
                // The estimate columns come from item.Dj and item.Hj. The confirmed and difference
                // columns come from the string keys QrDj, QrHj, CeDj and CeHj, which every entry
                // must carry.
                dic.Add("Zgdj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("Zghj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add("Qrdj", WriteCommon.ConvertToJe(item.DicData["QrDj"]));
                dic.Add("Qrhj", WriteCommon.ConvertToJe(item.DicData["QrHj"]));
                dic.Add("Cedj", WriteCommon.ConvertToJe(item.DicData["CeDj"]));
                dic.Add("Cehj", WriteCommon.ConvertToJe(item.DicData["CeHj"]));
                dic.Add("Bz", item.DicData["Bz"]);
                // hj totals only the estimate amounts (item.Hj); the confirmed and difference
                // amounts get no total.
                hj += item.Hj;
                // As with Jsje in the other-items table, an empty ZgSl counts as 0 here.
                sl += Convert.ToDecimal(item.DicData["ZgSl"] == "" ? "0" : item.DicData["ZgSl"]);
                data.ListDicData.Add(dic);
            }
            // Sl is the rounded sum of every row's ZgSl, summed across all materials regardless of
            // their units.
            data.DicData.Add("Sl", WriteCommon.ConvertToJe(WriteCommon.MathRound(sl,2).ToString()));
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj,2).ToString()));
            list.Add(data);
            return list;
        }

        /// <summary>
        /// 专业工程暂估价及结算表
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteZygczg_YC(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            decimal hj = 0;
            // Keeps only Zygczg-type entries from ListQtxmEx and prints them in list order.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Zygczg))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Mc", item.Mc);
                // The Gcnr column is filled from the entry's "Gznr" key.
                dic.Add("Gcnr", item.DicData["Gznr"]);
                dic.Add("Zgje", WriteCommon.ConvertToJe(item.Hj.ToString()));
                // The Jsje and Ce columns are always written as empty strings, and no total is
                // kept for them.
                dic.Add("Jsje", "");
                dic.Add("Ce", "");
                dic.Add("Bz", item.DicData["Bz"]);
                // hj totals the Zgje column, i.e. each entry's unrounded Hj, and is rounded only
                // when stored in DicData.
                hj += item.Hj;
                data.ListDicData.Add(dic);
            }
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj,2).ToString()));
            list.Add(data);
            return list;
        }

    }
}
