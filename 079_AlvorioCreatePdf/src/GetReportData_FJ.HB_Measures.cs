/*
 * Builds Hubei lump-sum measure-fee report rows from a unit project's measure items, in two
 * variants: WriteZjcs_HB fills a rate column from each item, and WriteZjcs_ZB_HB, for the tender
 * price-limit file, leaves it blank. Both return null for the simple-list mode, otherwise exactly
 * one ReportData. Each keeps only Cs-type items from gc.ListCsxm, groups them by their Xmlb
 * category code "0" to "7", and sums each group with SumJe. Rows are emitted as a grand-total row,
 * then for every present category a subtotal row followed by its item rows. The same rounded grand
 * total also goes into the report header under "Hj".
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Alvorio.CreatePdf
{
    [Obfuscation]
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 湖北的总价措施费rpt格式文件
        /// </summary>
        public static List<ReportData> WriteZjcs_HB(Dwgc gc, string args1, string args2)
        {
            //简易清单类型没有措施项目，直接跳过
            if (gc.DicData["Jjms"] == "2")
            {
                // In simple-list mode there are no measure items, so callers receive null rather
                // than an empty list and must handle that case.
                return null;
            }

            // The result list always holds exactly one ReportData. All rows go into
            // RD.ListDicData, and the header value goes into RD.DicData.
            List<ReportData> lsRet = new List<ReportData>();
            ReportData RD;
            RD = new ReportData();

            RD.ListDicData = new List<Dictionary<string, string>>();
            // This first dictionary is replaced before it is used. Each row needs a fresh
            // dictionary instance, because the same key set is added again for every row.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // DecZj is the grand total. It is the sum of the eight category totals below, and each
            // of those stays 0 when its category has no items.
            decimal DecZj = 0;
            // nXh is the running sequence number shared by the total, subtotal and item rows. It
            // is never reset, so numbering runs unbroken through the whole table.
            int nXh = 1;
            // nxh2 numbers only the category subtotal rows ("1.1", "1.2", …). It counts only the
            // categories that are actually present, not the category code.
            int nxh2 = 1;
            decimal DecAqwmsgf = 0;
            decimal DecYjsgzjf = 0;
            decimal DecEcbyf = 0;
            decimal DecYwgc = 0;
            decimal DecDywjsgzjf = 0;
            decimal DecGcdwfcf = 0;
            decimal DecYjfzzjf = 0;
            decimal DecQt = 0;
            // Maps a category code (Xmlb) to its items. The local deliberately shares its name
            // with the QingBiaoData item type.
            var QingBiaoData = new Dictionary<string, List<QingBiaoData>>();

            //按类别分组
            foreach (var item in gc.ListCsxm.Where(o => o.DataType == EnumDataType.Cs))
            {
                // A category key is created only when an item of that code appears, so absent
                // categories produce neither a subtotal row nor any item rows.
                if (!QingBiaoData.ContainsKey(item.Xmlb))
                {
                    QingBiaoData.Add(item.Xmlb, new List<QingBiaoData>());
                }

                // An item already in its group's list is not added twice. Membership is decided by
                // the list's Contains, which uses the type's equality.
                if (!QingBiaoData[item.Xmlb].Contains(item))
                {
                    QingBiaoData[item.Xmlb].Add(item);
                }
            }

            // The totals pass runs before any row is written, because the grand-total row comes
            // first and needs every category sum up front. Keys other than "0" to "7" match no
            // branch and are left out of the total.
            foreach (string key in QingBiaoData.Keys)
            {
                if (key == "0")
                {
                    // Each category variable is assigned once at most, since dictionary keys are
                    // unique. This branch and the others keep whatever SumJe returns for that
                    // group.
                    DecAqwmsgf = SumJe(key, QingBiaoData);
                }
                if (key == "1")
                {
                    DecYjsgzjf = SumJe(key, QingBiaoData);
                }
                if (key == "2")
                {
                    DecEcbyf = SumJe(key, QingBiaoData);
                }
                if (key == "4")
                {
                    DecDywjsgzjf = SumJe(key, QingBiaoData);
                }
                if (key == "5")
                {
                    DecGcdwfcf = SumJe(key, QingBiaoData);
                }
                if (key == "6")
                {
                    DecYjfzzjf = SumJe(key, QingBiaoData);
                }
                if (key == "3")
                {
                    DecYwgc = SumJe(key, QingBiaoData);
                }
                if (key == "7")
                {
                    DecQt = SumJe(key, QingBiaoData);
                }
            }

            // The grand total adds the unrounded category sums and is rounded only when written.
            // Each subtotal row is rounded on its own, so the displayed subtotals may not add up
            // exactly to the displayed total.
            DecZj = DecAqwmsgf + DecYjsgzjf + DecEcbyf + DecDywjsgzjf + DecGcdwfcf + DecYjfzzjf + DecYwgc + DecQt;


            //第一行增加总价措施项目
            dic = new Dictionary<string, string>();
            // The grand-total row always takes sequence number 1. Its code column stays empty,
            // which keeps it apart from the "1.n" subtotal rows.
            dic.Add("Xh", (nXh++).ToString());
            dic.Add("Bh", "");
            dic.Add("Mc", "总价措施项目");
            dic.Add("Jsjc", "");
            dic.Add("Fl", "");
            // Amounts are rounded to 2 decimals with WriteCommon.MathRound, and the result is then
            // formatted by ConvertToJe for display.
            dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecZj, 2).ToString()));
            // The Tzfl and Tzje columns are present in every row but always left empty here. The
            // same holds for Jsjc.
            dic.Add("Tzfl", "");
            dic.Add("Tzje", "");
            dic.Add("Bz", "");
            // The grand-total row must be added before the loop below so that it appears first in
            // the table.
            RD.ListDicData.Add(dic);

            // Rows follow the order in which the dictionary yields its keys, not the numeric order
            // of the codes written in the branches. That means the order in which categories first
            // appear in gc.ListCsxm decides how the subtotal groups are laid out.
            foreach (string key in QingBiaoData.Keys)
            {
                if (key == "0")
                {
                    #region 安全文明施工费
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (nXh++).ToString());
                    // Example: if only categories "0" (two items) and "2" (one item) exist, the
                    // rows are Xh 1 total, Xh 2 "1.1" safe-construction subtotal, Xh 3–4 items, Xh
                    // 5 "1.2" secondary-handling subtotal, Xh 6 item.
                    dic.Add("Bh", "1." + (nxh2++));
                    dic.Add("Mc", "安全文明施工费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    // The subtotal amount is the SumJe result computed in the first pass, rounded
                    // to 2 places. The item rows below are not re-added here.
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecAqwmsgf, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    RD.ListDicData.Add(dic);

                    // Items are written in the order they were added to the group, which is their
                    // order in gc.ListCsxm after the Cs filter.
                    foreach (QingBiaoData item in QingBiaoData[key])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (nXh++).ToString());
                        // Item rows carry the item's own code and name. This distinguishes them
                        // from the subtotal rows, which use "1.n" and a fixed category label.
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", "");
                        // Only this variant shows the item rate, formatted by ConvertToFl.
                        // WriteZjcs_ZB_HB leaves this column blank.
                        dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                        // The item amount is formatted straight from item.Hj without MathRound.
                        // Any rounding of item rows is therefore left to ConvertToJe.
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        // The remark is read by indexer from each item's DicData, so every Cs item
                        // is expected to carry a "Bz" entry.
                        dic.Add("Bz", item.DicData["Bz"]);
                        RD.ListDicData.Add(dic);
                    }
                    #endregion
                }
                // The remaining branches repeat the category-"0" pattern: one subtotal row with
                // the next "1.n" code, then one row per item. Only the label and the total
                // variable differ.
                if (key == "1")
                {
                    #region 夜间施工增加费
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (nXh++).ToString());
                    // nxh2 advances only when a category branch runs, so an absent category leaves
                    // no gap in the "1.n" codes.
                    dic.Add("Bh", "1." + (nxh2++));
                    dic.Add("Mc", "夜间施工增加费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    // The night-work subtotal uses DecYjsgzjf, which the first pass filled from
                    // the "1" group.
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecYjsgzjf, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    RD.ListDicData.Add(dic);

                    foreach (QingBiaoData item in QingBiaoData[key])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (nXh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", "");
                        dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        RD.ListDicData.Add(dic);
                    }
                    #endregion
                }
                if (key == "2")
                {
                    #region  二次搬运费
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (nXh++).ToString());
                    // Category "2" is the secondary-handling fee. Its subtotal takes the next
                    // "1.n" code, whatever position the group reaches in key order.
                    dic.Add("Bh", "1." + (nxh2++));
                    dic.Add("Mc", "二次搬运费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecEcbyf, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    RD.ListDicData.Add(dic);

                    foreach (QingBiaoData item in QingBiaoData[key])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (nXh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", "");
                        dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        RD.ListDicData.Add(dic);
                    }
                    #endregion
                }
                if (key == "3")
                {
                    #region 已完工程及设备保护费
                    // Category "3" is checked in its numeric place here, unlike in the totals
                    // pass. Neither order has any effect, because output follows key enumeration.
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (nXh++).ToString());
                    dic.Add("Bh", "1." + (nxh2++));
                    dic.Add("Mc", "已完工程及设备保护费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecYwgc, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    RD.ListDicData.Add(dic);

                    foreach (QingBiaoData item in QingBiaoData[key])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (nXh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", "");
                        dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        RD.ListDicData.Add(dic);
                    }
                    #endregion
                }
                if (key == "4")
                {
                    #region  冬雨季施工增加费
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (nXh++).ToString());
                    dic.Add("Bh", "1." + (nxh2++));
                    dic.Add("Mc", "冬雨季施工增加费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    // The winter/rainy-season subtotal shows DecDywjsgzjf, the "4" group's sum.
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecDywjsgzjf, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    RD.ListDicData.Add(dic);

                    foreach (QingBiaoData item in QingBiaoData[key])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (nXh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", "");
                        dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        RD.ListDicData.Add(dic);
                    }
                    #endregion
                }
                if (key == "5")
                {
                    #region 工程定位复测费
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (nXh++).ToString());
                    dic.Add("Bh", "1." + (nxh2++));
                    dic.Add("Mc", "工程定位复测费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    // Category "5", the positioning re-survey fee, follows the same
                    // subtotal-then-items layout.
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecGcdwfcf, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    RD.ListDicData.Add(dic);

                    foreach (QingBiaoData item in QingBiaoData[key])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (nXh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", "");
                        dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        RD.ListDicData.Add(dic);
                    }
                    #endregion
                }
                if (key == "6")
                {
                    #region 扬尘防治增加费
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (nXh++).ToString());
                    dic.Add("Bh", "1." + (nxh2++));
                    dic.Add("Mc", "扬尘防治增加费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    // Category "6", the dust-control fee, shows DecYjfzzjf as its subtotal.
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecYjfzzjf, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    RD.ListDicData.Add(dic);

                    foreach (QingBiaoData item in QingBiaoData[key])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (nXh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", "");
                        dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        RD.ListDicData.Add(dic);
                    }
                    #endregion
                }
                if (key == "7")
                {
                    #region 其它
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (nXh++).ToString());
                    // Category "7" collects the remaining measure items under the label "其它". Any
                    // code outside "0" to "7" never reaches a row.
                    dic.Add("Bh", "1." + (nxh2++));
                    dic.Add("Mc", "其它");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecQt, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    RD.ListDicData.Add(dic);

                    foreach (QingBiaoData item in QingBiaoData[key])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (nXh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", "");
                        dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        RD.ListDicData.Add(dic);
                    }
                    #endregion
                }
            }

            // The report-level "Hj" value is the same rounded grand total shown in the first row,
            // so header and table agree.
            RD.DicData = new Dictionary<string, string>();
            RD.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecZj, 2).ToString()));
            lsRet.Add(RD);
            // The caller receives a single-element list, or null from the early return above.
            return lsRet;
        }
        /// <summary>
        /// 湖北的总价措施费rpt格式文件-招标人限价文件
        /// </summary>
        public static List<ReportData> WriteZjcs_ZB_HB(Dwgc gc, string args1, string args2)
        {
            //简易清单类型没有措施项目，直接跳过
            if (gc.DicData["Jjms"] == "2")
            {
                // As in WriteZjcs_HB, simple-list mode yields null and no report.
                return null;
            }

            // Up to the rows themselves, this method builds data exactly like WriteZjcs_HB: the
            // same Cs filter, grouping, sums and numbering. Changes to one usually need to be
            // mirrored in the other.
            List<ReportData> lsRet = new List<ReportData>();
            ReportData RD;
            RD = new ReportData();

            RD.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal DecZj = 0;
            // nXh and nxh2 have the same roles as above: a continuous row sequence, and a "1.n"
            // counter for the categories that are present.
            int nXh = 1;
            int nxh2 = 1;
            decimal DecAqwmsgf = 0;
            decimal DecYjsgzjf = 0;
            decimal DecEcbyf = 0;
            decimal DecYwgc = 0;
            decimal DecDywjsgzjf = 0;
            decimal DecGcdwfcf = 0;
            decimal DecYjfzzjf = 0;
            decimal DecQt = 0;
            // Same category-code-to-items grouping as in WriteZjcs_HB.
            var QingBiaoData = new Dictionary<string, List<QingBiaoData>>();

            //按类别分组
            foreach (var item in gc.ListCsxm.Where(o => o.DataType == EnumDataType.Cs))
            {
                // Keys appear only for categories that have at least one Cs item.
                if (!QingBiaoData.ContainsKey(item.Xmlb))
                {
                    QingBiaoData.Add(item.Xmlb, new List<QingBiaoData>());
                }

                // A repeated item is kept only once in its group.
                if (!QingBiaoData[item.Xmlb].Contains(item))
                {
                    QingBiaoData[item.Xmlb].Add(item);
                }
            }

            // Category totals must all be known before the first row is written, because the
            // grand-total row leads the table.
            foreach (string key in QingBiaoData.Keys)
            {
                if (key == "0")
                {
                    DecAqwmsgf = SumJe(key, QingBiaoData);
                }
                if (key == "1")
                {
                    DecYjsgzjf = SumJe(key, QingBiaoData);
                }
                if (key == "2")
                {
                    DecEcbyf = SumJe(key, QingBiaoData);
                }
                if (key == "4")
                {
                    DecDywjsgzjf = SumJe(key, QingBiaoData);
                }
                if (key == "5")
                {
                    DecGcdwfcf = SumJe(key, QingBiaoData);
                }
                if (key == "6")
                {
                    DecYjfzzjf = SumJe(key, QingBiaoData);
                }
                if (key == "3")
                {
                    DecYwgc = SumJe(key, QingBiaoData);
                }
                if (key == "7")
                {
                    DecQt = SumJe(key, QingBiaoData);
                }
            }

            // The grand total is the sum of the unrounded category totals. Codes outside "0" to
            // "7" are not counted.
            DecZj = DecAqwmsgf + DecYjsgzjf + DecEcbyf + DecDywjsgzjf + DecGcdwfcf + DecYjfzzjf + DecYwgc + DecQt;

            //第一行增加总价措施项目
            dic = new Dictionary<string, string>();
            // The grand-total row is always number 1 and has an empty code.
            dic.Add("Xh", (nXh++).ToString());
            dic.Add("Bh", "");
            dic.Add("Mc", "总价措施项目");
            dic.Add("Jsjc", "");
            dic.Add("Fl", "");
            // Rounded to 2 places and then formatted, the same as the report-level "Hj" value
            // written at the end.
            dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecZj, 2).ToString()));
            dic.Add("Tzfl", "");
            dic.Add("Tzje", "");
            dic.Add("Bz", "");
            // Added before any category rows so it stays at the top.
            RD.ListDicData.Add(dic);

            // As in WriteZjcs_HB, category groups appear in the dictionary's key order, not sorted
            // by code.
            foreach (string key in QingBiaoData.Keys)
            {
                if (key == "0")
                {
                    #region 安全文明施工费
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (nXh++).ToString());
                    // The first category present gets "1.1", whatever its code is.
                    dic.Add("Bh", "1." + (nxh2++));
                    dic.Add("Mc", "安全文明施工费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    // The subtotal is the rounded SumJe result for the "0" group.
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecAqwmsgf, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    RD.ListDicData.Add(dic);

                    // Item rows follow the subtotal in their original list order.
                    foreach (QingBiaoData item in QingBiaoData[key])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (nXh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", "");
                        // In this price-limit variant the rate column of the item rows is always
                        // blank. This is the only difference from WriteZjcs_HB.
                        dic.Add("Fl", "");
                        // Item amounts come directly from item.Hj and are formatted without
                        // MathRound.
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        // Each item still needs a "Bz" entry in its DicData, because the remark is
                        // read by indexer.
                        dic.Add("Bz", item.DicData["Bz"]);
                        RD.ListDicData.Add(dic);
                    }
                    #endregion
                }
                if (key == "1")
                {
                    #region 夜间施工增加费
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (nXh++).ToString());
                    // Subtotal codes continue from whichever category row came before in key
                    // order.
                    dic.Add("Bh", "1." + (nxh2++));
                    dic.Add("Mc", "夜间施工增加费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecYjsgzjf, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    RD.ListDicData.Add(dic);

                    foreach (QingBiaoData item in QingBiaoData[key])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (nXh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", "");
                        dic.Add("Fl", "");
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        RD.ListDicData.Add(dic);
                    }
                    #endregion
                }
                if (key == "2")
                {
                    #region  二次搬运费
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (nXh++).ToString());
                    dic.Add("Bh", "1." + (nxh2++));
                    dic.Add("Mc", "二次搬运费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    // The "2" group's subtotal shows the rounded DecEcbyf.
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecEcbyf, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    RD.ListDicData.Add(dic);

                    foreach (QingBiaoData item in QingBiaoData[key])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (nXh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", "");
                        // Blank rate here too, matching every item row in this method.
                        dic.Add("Fl", "");
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        RD.ListDicData.Add(dic);
                    }
                    #endregion
                }
                if (key == "3")
                {
                    #region 已完工程及设备保护费
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (nXh++).ToString());
                    dic.Add("Bh", "1." + (nxh2++));
                    dic.Add("Mc", "已完工程及设备保护费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    // Category "3" subtotal uses DecYwgc from the totals pass.
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecYwgc, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    RD.ListDicData.Add(dic);

                    foreach (QingBiaoData item in QingBiaoData[key])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (nXh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", "");
                        dic.Add("Fl", "");
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        RD.ListDicData.Add(dic);
                    }
                    #endregion
                }
                if (key == "4")
                {
                    #region  冬雨季施工增加费
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (nXh++).ToString());
                    dic.Add("Bh", "1." + (nxh2++));
                    dic.Add("Mc", "冬雨季施工增加费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    // Category "4" subtotal uses DecDywjsgzjf.
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecDywjsgzjf, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    RD.ListDicData.Add(dic);

                    foreach (QingBiaoData item in QingBiaoData[key])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (nXh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", "");
                        dic.Add("Fl", "");
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        RD.ListDicData.Add(dic);
                    }
                    #endregion
                }
                if (key == "5")
                {
                    #region 工程定位复测费
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (nXh++).ToString());
                    dic.Add("Bh", "1." + (nxh2++));
                    dic.Add("Mc", "工程定位复测费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    // Category "5" subtotal uses DecGcdwfcf.
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecGcdwfcf, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    RD.ListDicData.Add(dic);

                    foreach (QingBiaoData item in QingBiaoData[key])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (nXh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", "");
                        dic.Add("Fl", "");
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        RD.ListDicData.Add(dic);
                    }
                    #endregion
                }
                if (key == "6")
                {
                    #region 扬尘防治增加费
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (nXh++).ToString());
                    dic.Add("Bh", "1." + (nxh2++));
                    dic.Add("Mc", "扬尘防治增加费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    // Category "6" subtotal uses DecYjfzzjf.
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecYjfzzjf, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    RD.ListDicData.Add(dic);

                    foreach (QingBiaoData item in QingBiaoData[key])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (nXh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", "");
                        dic.Add("Fl", "");
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        RD.ListDicData.Add(dic);
                    }
                    #endregion
                }
                if (key == "7")
                {
                    #region 其它
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (nXh++).ToString());
                    dic.Add("Bh", "1." + (nxh2++));
                    dic.Add("Mc", "其它");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    // Category "7" subtotal uses DecQt and is labelled "其它".
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecQt, 2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    RD.ListDicData.Add(dic);

                    foreach (QingBiaoData item in QingBiaoData[key])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (nXh++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Jsjc", "");
                        dic.Add("Fl", "");
                        // As in every item row, the amount is taken unrounded from item.Hj before
                        // formatting.
                        dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", item.DicData["Bz"]);
                        RD.ListDicData.Add(dic);
                    }
                    #endregion
                }
            }

            // The header total repeats the rounded grand total from the first row.
            RD.DicData = new Dictionary<string, string>();
            RD.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(DecZj, 2).ToString()));
            lsRet.Add(RD);
            // Returns the single ReportData built above.
            return lsRet;
        }
    }
}
