/*
 * Builds the row data for three PDF report tables from a processed project object. Each method
 * returns a list holding one TableContext, whose RowMaps carry the table rows and whose RowMap
 * carries page-level values. GetReportData_Tbgyjx_SL walks ListRcjhzMx and sorts each qualifying
 * item's children into cost slots, using the MergeName and IsTj of the rows they match. It emits
 * one formatted row per item between two heading rows. GetReportData_Gcxmzjb_SL copies ListDwhz
 * summary rows and pulls one category out into the page-level total. GetReportData_JzFbfx_SL
 * resets shared static counters, hands top-level ListFbfx items to a recursive row builder, and
 * then writes the accumulated total.
 */
using DataBaseInterFace;
using DataBaseInterFace.BLL;
using DataBaseInterFace.Model;
using ReportModels2;
using Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 提供获取模板数据的方法
    /// </summary>
    partial class GetReportData_SL
    {
        /// <summary>
        /// 用于获取江苏苏州地区报表模板数据的方法，编号为工程总价表
        /// </summary>
        /// <param name="gc">静态递归处理后的工程对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_Tbgyjx_SL(Dwgc gc, string args1, string args2)
        {
            List<TableContext> listRd = new List<TableContext>();

            #region
            TableContext rd = new TableContext();
            // RowMap stays an empty dictionary for this table; only the RowMaps list is filled.
            rd.SetRowMap(new Dictionary<string, string>());
            rd.SetRowMaps(new List<Dictionary<string, string>>());

            decimal hjie = 0;
            decimal jiexiao = 0;


            // An empty ListRcjhzMx produces only the two heading rows; otherwise the data rows are
            // placed after the 古建 heading and before the 预制 heading.
            if (gc.ListRcjhzMx.Count != 0)
            {
                #region 古建和预制部分分算的情况
                // The heading row carries the same key set as the data rows built below, with
                // every value except HC11 and MergeName left blank.
                Dictionary<string, string> targetMap = new Dictionary<string, string>();
                targetMap.Add("HC11", "1");
                targetMap.Add("MergeName", "古建");
                targetMap.Add("MergeContainAmount", ""); targetMap.Add("MergeContainMaterialCost", "");
                targetMap.Add("MergeContainMaterialAmount", ""); targetMap.Add("Merge8", "");
                targetMap.Add("Merge9", ""); targetMap.Add("Merge10", "");
                targetMap.Add("Merge11", ""); targetMap.Add("Merge12", "");
                targetMap.Add("Merge1", ""); targetMap.Add("Merge2", "");
                targetMap.Add("Merge3", ""); targetMap.Add("Merge4", "");
                targetMap.Add("Merge5", ""); targetMap.Add("Merge6", "");
                rd.GetRowMaps().Add(targetMap);


                // Numbering restarts at 1, so the first data row shows the same HC11 value as the
                // 古建 heading above it.
                int xh = 1;//序号
                foreach (QingBiaoData autoData1 in gc.ListRcjhzMx)
                {
                    // An item becomes a row only if Level, Xmfl and one further field equal fixed
                    // decrypted texts, IsTj is not 是, and MergeTarget is not Hbyzlhzbgc.
                    if (autoData1.DicData["Level"] == NativeCryptoHelper.DecryptPayloadText(18910) && autoData1.DicData["Xmfl"] == NativeCryptoHelper.DecryptPayloadText(11444) && autoData1.DicData[NativeCryptoHelper.DecryptPayloadText(12526)] == NativeCryptoHelper.DecryptPayloadText(12942) && autoData1.DicData["IsTj"] != "是" && autoData1.DicData["MergeTarget"] != "Hbyzlhzbgc")
                    {
                        // These are per-item accumulators: the three amounts feed hjie, and each
                        // valueN/rateN pair feeds jiexiao. All start at zero, so a slot with no
                        // matching child contributes nothing.
                        decimal rate1 = 0;
                        decimal rate2 = 0;
                        decimal rate3 = 0;
                        decimal rate4 = 0;
                        decimal rate5 = 0;
                        decimal rate6 = 0;
                        decimal zhusheng = 0;
                        decimal fushebei = 0;
                        decimal fushebeiEx = 0;
                        decimal value1 = 0;
                        decimal value2 = 0;
                        decimal value3 = 0;
                        decimal value4 = 0;
                        decimal value5 = 0;
                        decimal value6 = 0;
                        // Reset for each item, whereas hjie is simply overwritten after the child
                        // loop.
                        jiexiao = 0;

                        foreach (QingBiaoData child in autoData1.Children)
                        {
                            // The filter targets the current child; the first ListRcjhzMx row
                            // accepted by each of its three predicates supplies this child's
                            // category, flag and rate text.
                            ItemFilter filter = new ItemFilter();
                            filter.Target = child;
                            string category = gc.ListRcjhzMx.Where(filter.MatchesTarget).FirstOrDefault().DicData["MergeName"];
                            string flag = gc.ListRcjhzMx.Where(filter.MatchesTargetAlt).FirstOrDefault().DicData["IsTj"];
                            // An empty amount field is replaced by a fixed fallback text before
                            // Convert.ToDecimal, so a blank cell is not converted directly.
                            decimal childValue = Convert.ToDecimal(filter.Target.DicData[NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : filter.Target.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]);
                            string rateText = gc.ListRcjhzMx.Where(filter.MatchesTargetAltTwo).FirstOrDefault().DicData[NativeCryptoHelper.DecryptPayloadText(12366)];
                            // The rate text gets the same fallback treatment as the amount when it
                            // is empty.
                            decimal itemRate = Convert.ToDecimal(rateText == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : rateText);

                            // Each branch assigns rather than adds, so if two children fall in the
                            // same category the later one replaces the earlier. Only the last five
                            // branches also record a rate.
                            if (category == NativeCryptoHelper.DecryptPayloadText(28788))
                            {
                                zhusheng = childValue;
                            }
                            else if (category == NativeCryptoHelper.DecryptPayloadText(28798))
                            {
                                fushebei = childValue;
                            }
                            else if (category == NativeCryptoHelper.DecryptPayloadText(28818))
                            {
                                fushebeiEx = childValue;
                            }
                            else if (category == NativeCryptoHelper.DecryptPayloadText(28832))
                            {
                                value2 = childValue;
                                rate2 = itemRate;
                            }
                            else if (category == NativeCryptoHelper.DecryptPayloadText(28546))
                            {
                                value3 = childValue;
                                rate3 = itemRate;
                            }
                            else if (category == NativeCryptoHelper.DecryptPayloadText(28540))
                            {
                                value4 = childValue;
                                rate4 = itemRate;
                            }
                            else if (category == NativeCryptoHelper.DecryptPayloadText(28840))
                            {
                                value5 = childValue;
                                rate5 = itemRate;
                            }
                            else if (category == NativeCryptoHelper.DecryptPayloadText(28846))
                            {
                                value6 = childValue;
                                rate6 = itemRate;
                            }

                            // This check is independent of the category chain, so one child can
                            // fill both a category slot and the value1/rate1 pair.
                            if (flag == NativeCryptoHelper.DecryptPayloadText(27498))
                            {
                                value1 = childValue;
                                rate1 = itemRate;
                            }

                            // Recomputed from scratch after every child, so the value left after
                            // the loop reflects the final contents of all six slots. Example:
                            // rate2 = 3 and value2 = 50, with all other pairs zero, gives jiexiao
                            // = 150.
                            jiexiao = rate1 * value1
                                   + rate2 * value2
                                   + rate3 * value3
                                   + rate4 * value4
                                   + rate5 * value5
                                   + rate6 * value6;
                        }

                        // Example: zhusheng 100, fushebei 20 and fushebeiEx 5 give hjie 125; with
                        // jiexiao 150, the Merge6 column shows 275.
                        hjie = zhusheng + fushebei + fushebeiEx;
                        Dictionary<string, string> map = new Dictionary<string, string>();
                        map.Add("HC11", xh.ToString());
                        map.Add("MergeName", autoData1.Mc);
                        map.Add("MergeContainAmount", autoData1.DicData["MergeContain"]);
                        // Each amount is rounded to two places by Math.Round's default banker's
                        // rounding (2.345 becomes 2.34, 2.355 becomes 2.36) before
                        // WriteCommon.ConvertToJe formats the string.
                        map.Add("MergeContainMaterialCost", WriteCommon.ConvertToJe(Math.Round(zhusheng, 2).ToString()));
                        map.Add("MergeContainMaterialAmount", WriteCommon.ConvertToJe(Math.Round(fushebei, 2).ToString()));
                        map.Add("Merge8", WriteCommon.ConvertToJe(Math.Round(fushebeiEx, 2).ToString()));
                        map.Add("Merge9", WriteCommon.ConvertToJe(Math.Round(hjie, 2).ToString()));
                        map.Add("Merge10", WriteCommon.ConvertToJe(Math.Round(value1, 2).ToString()));
                        map.Add("Merge11", WriteCommon.ConvertToJe(Math.Round(value2, 2).ToString()));
                        map.Add("Merge12", WriteCommon.ConvertToJe(Math.Round(value3, 2).ToString()));
                        map.Add("Merge1", WriteCommon.ConvertToJe(Math.Round(value4, 2).ToString()));
                        map.Add("Merge2", WriteCommon.ConvertToJe(Math.Round(value5, 2).ToString()));
                        map.Add("Merge3", WriteCommon.ConvertToJe(Math.Round(value6, 2).ToString()));
                        map.Add("Merge4", WriteCommon.ConvertToJe(Math.Round(jiexiao, 2).ToString()));
                        // Merge5 is always blank in data rows, while Merge6 holds the rounded sum
                        // of hjie and jiexiao.
                        map.Add("Merge5", "");
                        map.Add("Merge6", WriteCommon.ConvertToJe(Math.Round(hjie + jiexiao, 2).ToString()));
                        rd.GetRowMaps().Add(map);
                        xh++;
                    }
                
                }



                // The 预制 heading is appended after all 古建 data rows, and this method adds no rows
                // after it.
                targetMap = new Dictionary<string, string>();
                targetMap.Add("HC11", "2");
                targetMap.Add("MergeName", "预制");
                targetMap.Add("MergeContainAmount", ""); targetMap.Add("MergeContainMaterialCost", "");
                targetMap.Add("MergeContainMaterialAmount", ""); targetMap.Add("Merge8", "");
                targetMap.Add("Merge9", ""); targetMap.Add("Merge10", "");
                targetMap.Add("Merge11", ""); targetMap.Add("Merge12", "");
                targetMap.Add("Merge1", ""); targetMap.Add("Merge2", "");
                targetMap.Add("Merge3", ""); targetMap.Add("Merge4", "");
                targetMap.Add("Merge5", ""); targetMap.Add("Merge6", "");
                rd.GetRowMaps().Add(targetMap);
                #endregion
            }
            else
            {
                #region 不是古建和预制部分分算的情况
                // With nothing in ListRcjhzMx the table still shows both headings, using the same
                // blank key set as the other branch.
                Dictionary<string, string> tagetMap = new Dictionary<string, string>();
                tagetMap.Add("HC11", "1");
                tagetMap.Add("MergeName", "古建");
                tagetMap.Add("MergeContainAmount", ""); tagetMap.Add("MergeContainMaterialCost", "");
                tagetMap.Add("MergeContainMaterialAmount", ""); tagetMap.Add("Merge8", "");
                tagetMap.Add("Merge9", ""); tagetMap.Add("Merge10", "");
                tagetMap.Add("Merge11", ""); tagetMap.Add("Merge12", "");
                tagetMap.Add("Merge1", ""); tagetMap.Add("Merge2", "");
                tagetMap.Add("Merge3", ""); tagetMap.Add("Merge4", "");
                tagetMap.Add("Merge5", ""); tagetMap.Add("Merge6", "");
                rd.GetRowMaps().Add(tagetMap);

                Dictionary<string, string> tagetMap2 = new Dictionary<string, string>();
                tagetMap2.Add("HC11", "2");
                tagetMap2.Add("MergeName", "预制");
                tagetMap2.Add("MergeContainAmount", ""); tagetMap2.Add("MergeContainMaterialCost", "");
                tagetMap2.Add("MergeContainMaterialAmount", ""); tagetMap2.Add("Merge8", "");
                tagetMap2.Add("Merge9", ""); tagetMap2.Add("Merge10", "");
                tagetMap2.Add("Merge11", ""); tagetMap2.Add("Merge12", "");
                tagetMap2.Add("Merge1", ""); tagetMap2.Add("Merge2", "");
                tagetMap2.Add("Merge3", ""); tagetMap2.Add("Merge4", "");
                tagetMap2.Add("Merge5", ""); tagetMap2.Add("Merge6", "");
                rd.GetRowMaps().Add(tagetMap2);
                #endregion
            }
            listRd.Add(rd);
            #endregion

            return listRd;
        }

        /// <summary>
        /// 用于获取报表模板数据的方法，编号为工程总价表
        /// </summary>
        /// <param name="gc">静态递归处理后的工程对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_Gcxmzjb_SL(Dwgc gc, string args1, string args2)
        {
            // Produces one row per ListDwhz entry, in list order, except for 装饰工程 and 间接费 entries.
            // It also sets a RowMap holding the 装饰工程 total.
            List<TableContext> listRd = new List<TableContext>();
            TableContext rd = new TableContext();
            rd.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> paramsMap = new Dictionary<string, string>();
            // Stays empty if no 装饰工程 row exists; in that case an empty string is passed to
            // ConvertToJe for the page-level Merge6.
            string forTxHjje = "";
            foreach (QingBiaoData autoData1 in gc.ListDwhz)
            {
                // The 装饰工程 row is not listed. Its Hj goes to the page-level total instead, and if
                // several such rows exist, the last one wins.
                if (autoData1.Fylb == "装饰工程")
                {
                    forTxHjje = autoData1.Hj.ToString();
                    continue;
                }
                else
                {
                    // 间接费 rows are dropped entirely and appear neither as rows nor in the
                    // page-level value.
                    if (autoData1.Fylb == "间接费")
                    {
                        continue;
                    }
                    Dictionary<string, string> map = new Dictionary<string, string>();
                    // The fixed numbers 1 and 2 replace Xh for these two categories; all other
                    // rows keep their own Xh.
                    if (autoData1.Fylb == "企业管理费")
                    {
                        map.Add("HC11", "1");
                    }
                    else if (autoData1.Fylb == "规费")
                    {
                        map.Add("HC11", "2");
                    }
                    else
                    {
                        map.Add("HC11", autoData1.Xh);
                    }
                    map.Add("TmpMC1", autoData1.Bh);//BH
                    map.Add("MergeName", autoData1.Mc);
                    // Hj is formatted here without the two-place rounding the other two methods
                    // apply.
                    map.Add("Merge6", WriteCommon.ConvertToJe(autoData1.Hj.ToString()));//HJ
                    rd.GetRowMaps().Add(map);
                }

            }
            paramsMap.Add("Merge6", WriteCommon.ConvertToJe(forTxHjje));
            rd.SetRowMap(paramsMap);
            listRd.Add(rd);


            return listRd;
        }

        // Static state shared by every call and thread; the recursive row builder reads and
        // updates these, so concurrent report builds would interfere with each other.
        /// <summary>
        /// 用于获取报表模板数据的方法，编号为建筑工程预算费用分析表
        /// </summary>
        /// <param name="gc">静态递归处理后的工程对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_JzFbfx_SL(Dwgc gc, string args1, string args2)
        {
            List<TableContext> listRd = new List<TableContext>();
            TableContext rd = new TableContext();
            rd.SetRowMaps(new List<Dictionary<string, string>>());
            // Both static counters are reset at the start of each call, so numbering and the total
            // start fresh for this project.
            rowCounter = 0;
            hjall = 0;
            foreach (QingBiaoData autoData1 in gc.ListFbfx)
            {
                // A section starts only for a top-level entry (no parent in ListFbfx) for which
                // WriteCommon.isHasBh returns true with "A-5". The builder receives the whole list
                // together with that entry.
                if (WriteCommon.GetParent(gc.ListFbfx, autoData1) == null && WriteCommon.isHasBh(gc.ListFbfx, autoData1, "A-5"))
                {
                    // The pre-increment gives the first matching entry the number 1. The string is
                    // passed by ref, so the builder can change the number text it works with.
                    string one = (++rowCounter).ToString();
                    GetReportData_JzFbfFormBT(gc.ListFbfx, autoData1, rd.GetRowMaps(), ref one);
                }
            }
            // hjall is read only after all builder calls, so the total row reflects whatever those
            // calls accumulated since the reset at the top. It is rounded with
            // WriteCommon.MathRound to two places before formatting.
            rd.SetRowMap(new Dictionary<string, string>());
            rd.GetRowMap().Add("Merge6", WriteCommon.ConvertToJe(WriteCommon.MathRound(hjall, 2).ToString()));
            // EndLine carries the fixed text 人工 alongside the total in the page-level map.
            rd.GetRowMap().Add("EndLine", "人工");
            listRd.Add(rd);

            return listRd;
        }

    }
}
