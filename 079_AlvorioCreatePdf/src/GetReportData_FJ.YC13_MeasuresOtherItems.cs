/*
 * Builds the data rows for several cost-report tables from one Dwgc. Each public method filters
 * one of the project's item lists by data type and turns each matching item into a dictionary of
 * template fields. It adds amounts into running totals, rounds each total to two places with
 * WriteCommon.MathRound, formats it with WriteCommon.ConvertToJe, and stores it in the report's
 * header dictionary. Each method builds its own ReportData, and the methods share no state.
 * WriteZjcs_ZB_YC13 also groups items by category and calls SumJe_YC13 for each category subtotal
 * before it writes a total row, subtotal rows and item rows.
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 福建项目中 需要生成报表 使用 GetReportData_FJ_福州 类中方法
    /// 命名规则:Write+CodeGbdd+ + _+xxx
    /// xxx:业务含义，与具体表名建立映射，如工程概况表：GCGK（这样做方便维护）
    /// </summary>
    [System.Reflection.ObfuscationAttribute]
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 财政评审意见-招标文件清标结果评审意见01
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteZjcs_ZB_YC13(Dwgc gc, string args1, string args2)
        {
            // When Jjms is "2" this method returns null instead of a list, so callers must check
            // for null. None of the other methods here can return null.
            if (gc.DicData["Jjms"] == "2") { return null; }

            List<ReportData> ListReportData = new List<ReportData>();
            ReportData ReportDataCS = new ReportData();
            ReportDataCS.ListDicData = new List<Dictionary<string, string>>();

            Dictionary<string, string> DicData = new Dictionary<string, string>();
            ReportDataCS.DicData = new Dictionary<string, string>();
            // The header title joins the project name with its code in parentheses and adds two
            // line breaks. Every method in this class writes the same title.
            ReportDataCS.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");

            // xh numbers every row, including the total, subtotal and item rows. xh2 numbers only
            // the category subtotal rows, which appear as "1.1", "1.2" and so on.
            decimal SumHj = 0;
            int xh = 1;
            int xh2 = 1;

            // There is one subtotal for each category key from "0" to "7". A category with no
            // items keeps its subtotal at 0 and adds nothing to SumHj.
            decimal HjJe_0 = 0;
            decimal HjJe_1 = 0;
            decimal HjJe_2 = 0;
            decimal HjJe_4 = 0;
            decimal HjJe_5 = 0;
            decimal HjJe_6 = 0;
            decimal HjJe_3 = 0;
            decimal HjJe_7 = 0;

            // This maps each Xmlb category code to the measure items in that category. A list is
            // created the first time its code appears, so no list in the map is empty.
            Dictionary<string, List<DataBaseInterFace.Model.QingBiaoData>> dic = new Dictionary<string, List<DataBaseInterFace.Model.QingBiaoData>>();
            foreach (DataBaseInterFace.Model.QingBiaoData cmxData in gc.ListCsxm.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.Cs))
            {
                if (!dic.ContainsKey(cmxData.Xmlb))
                {
                    dic.Add(cmxData.Xmlb, new List<DataBaseInterFace.Model.QingBiaoData>());
                }
                // An item that is already in its category list, as judged by List.Contains
                // equality, is not added again. This stops it from being counted twice in the
                // subtotal and from getting a second row.
                if (!dic[cmxData.Xmlb].Contains(cmxData)) dic[cmxData.Xmlb].Add(cmxData);
            }

            // This first pass only fills the subtotals. The grand-total row has to be written
            // before any category rows, so every subtotal must be known first. Keys other than "0"
            // to "7" are never summed.
            foreach (string key in dic.Keys)
            {
                //0-安全文明施工费 1-夜间施工增加费 2--二次搬运费 3-已完工程及设备保护费 4-冬雨季施工增加费 5-工程定位复测费 6-扬尘防治增加费 7-其他总价措施项
                //安全文明施工费
                if (key == "0")
                {
                    HjJe_0 = SumJe_YC13(key, dic);
                }
                if (key == "1")
                {
                    HjJe_1 = SumJe_YC13(key, dic);
                }
                if (key == "2")
                {
                    HjJe_2 = SumJe_YC13(key, dic);
                }
                if (key == "4")
                {
                    HjJe_4 = SumJe_YC13(key, dic);
                }
                if (key == "5")
                {
                    HjJe_5 = SumJe_YC13(key, dic);
                }
                if (key == "6")
                {
                    HjJe_6 = SumJe_YC13(key, dic);
                }
                if (key == "3")
                {
                    HjJe_3 = SumJe_YC13(key, dic);
                }
                if (key == "7")
                {
                    HjJe_7 = SumJe_YC13(key, dic);
                }
            }
            // Example: items in category "0" with Hj 100 and 50.5, and one in "2" with Hj 20, give
            // HjJe_0 = 150.5, HjJe_2 = 20 and SumHj = 170.5.
            SumHj = HjJe_0 + HjJe_1 + HjJe_2 + HjJe_3 + HjJe_4 + HjJe_5 + HjJe_6 + HjJe_7;
            DicData = new Dictionary<string, string>();
            // The grand-total row always takes Xh 1. Its Bh is left blank because it sits above
            // the numbered subtotals.
            DicData.Add("Xh", (xh++).ToString());
            DicData.Add("Bh", "");
            DicData.Add("Mc", "总价措施项目");
            DicData.Add("Jsjc", "");
            DicData.Add("Fl", "");
            // The total is rounded to two places first and then formatted as an amount string. The
            // same pattern is used for every subtotal below.
            DicData.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(SumHj, 2).ToString()));
            DicData.Add("Tzfl", "");
            DicData.Add("Tzje", "");
            DicData.Add("Bz", "");
            ReportDataCS.ListDicData.Add(DicData);
            //安全文明施工费FL%	金额
            foreach (string key in dic.Keys)
            {
                // The second pass writes each category block in the order that dic yields its
                // keys, not in numeric key order. With the example above, the rows are: Xh 1 total
                // 170.5; Xh 2 "1.1" 安全文明施工费 150.5; Xh 3 and 4 for its two items; Xh 5 "1.2" 二次搬运费
                // 20; Xh 6 for its item.
                if (key == "0")
                {
                    DicData = new Dictionary<string, string>();
                    DicData.Add("Xh", (xh++).ToString());
                    // The post-increment gives the first written category "1.1" and the next one
                    // "1.2". The number tracks the order of writing, not the key value.
                    DicData.Add("Bh", "1." + xh2++);
                    DicData.Add("Mc", "安全文明施工费");
                    DicData.Add("Jsjc", "");
                    DicData.Add("Fl", "");
                    DicData.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjJe_0, 2).ToString()));
                    DicData.Add("Tzfl", "");
                    DicData.Add("Tzje", "");
                    DicData.Add("Bz", "");
                    ReportDataCS.ListDicData.Add(DicData);
                    // Item rows follow straight after their subtotal row. They keep counting on
                    // the shared xh, so item rows and subtotal rows are numbered in one run.
                    foreach (DataBaseInterFace.Model.QingBiaoData cmx in dic[key])
                    {
                        DicData = new Dictionary<string, string>();
                        DicData.Add("Xh", (xh++).ToString());
                        DicData.Add("Bh", cmx.Bh);
                        DicData.Add("Mc", cmx.Mc);
                        DicData.Add("Jsjc", "");
                        DicData.Add("Fl", "");
                        // An item's amount is formatted from its raw Hj without MathRound. Only
                        // the subtotal and total rows are rounded.
                        DicData.Add("Je", WriteCommon.ConvertToJe(cmx.Hj.ToString()));
                        DicData.Add("Tzfl", "");
                        DicData.Add("Tzje", "");
                        // The item's own remark fills Bz. Subtotal and total rows leave it blank.
                        DicData.Add("Bz", cmx.DicData["Bz"]);
                        ReportDataCS.ListDicData.Add(DicData);
                    }
                }
                // This block has the same layout as the key "0" block. Only the name label and the
                // subtotal it shows differ, and the same holds for each block down to key "7".
                if (key == "1")
                {
                    DicData = new Dictionary<string, string>();
                    DicData.Add("Xh", (xh++).ToString());
                    DicData.Add("Bh", "1." + xh2++);
                    DicData.Add("Mc", "夜间施工增加费");
                    DicData.Add("Jsjc", "");
                    DicData.Add("Fl", "");
                    DicData.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjJe_1, 2).ToString()));
                    DicData.Add("Tzfl", "");
                    DicData.Add("Tzje", "");
                    DicData.Add("Bz", "");
                    ReportDataCS.ListDicData.Add(DicData);
                    foreach (DataBaseInterFace.Model.QingBiaoData cmx in dic[key])
                    {
                        DicData = new Dictionary<string, string>();
                        DicData.Add("Xh", (xh++).ToString());
                        DicData.Add("Bh", cmx.Bh);
                        DicData.Add("Mc", cmx.Mc);
                        DicData.Add("Jsjc", "");
                        DicData.Add("Fl", "");
                        DicData.Add("Je", WriteCommon.ConvertToJe(cmx.Hj.ToString()));
                        DicData.Add("Tzfl", "");
                        DicData.Add("Tzje", "");
                        DicData.Add("Bz", cmx.DicData["Bz"]);
                        ReportDataCS.ListDicData.Add(DicData);
                    }
                }
                // This is the block for category "2", with the same row layout as above.
                if (key == "2")
                {
                    DicData = new Dictionary<string, string>();
                    DicData.Add("Xh", (xh++).ToString());
                    DicData.Add("Bh", "1." + xh2++);
                    DicData.Add("Mc", "二次搬运费");
                    DicData.Add("Jsjc", "");
                    DicData.Add("Fl", "");
                    DicData.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjJe_2, 2).ToString()));
                    DicData.Add("Tzfl", "");
                    DicData.Add("Tzje", "");
                    DicData.Add("Bz", "");
                    ReportDataCS.ListDicData.Add(DicData);
                    foreach (DataBaseInterFace.Model.QingBiaoData cmx in dic[key])
                    {
                        DicData = new Dictionary<string, string>();
                        DicData.Add("Xh", (xh++).ToString());
                        DicData.Add("Bh", cmx.Bh);
                        DicData.Add("Mc", cmx.Mc);
                        DicData.Add("Jsjc", "");
                        DicData.Add("Fl", "");
                        DicData.Add("Je", WriteCommon.ConvertToJe(cmx.Hj.ToString()));
                        DicData.Add("Tzfl", "");
                        DicData.Add("Tzje", "");
                        DicData.Add("Bz", cmx.DicData["Bz"]);
                        ReportDataCS.ListDicData.Add(DicData);
                    }
                }
                // This is the block for category "3". The first pass summed it after "4", "5" and
                // "6", but that has no effect on the result.
                if (key == "3")
                {
                    DicData = new Dictionary<string, string>();
                    DicData.Add("Xh", (xh++).ToString());
                    DicData.Add("Bh", "1." + xh2++);
                    DicData.Add("Mc", "已完工程及设备保护费");
                    DicData.Add("Jsjc", "");
                    DicData.Add("Fl", "");
                    DicData.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjJe_3, 2).ToString()));
                    DicData.Add("Tzfl", "");
                    DicData.Add("Tzje", "");
                    DicData.Add("Bz", "");
                    ReportDataCS.ListDicData.Add(DicData);
                    foreach (DataBaseInterFace.Model.QingBiaoData cmx in dic[key])
                    {
                        DicData = new Dictionary<string, string>();
                        DicData.Add("Xh", (xh++).ToString());
                        DicData.Add("Bh", cmx.Bh);
                        DicData.Add("Mc", cmx.Mc);
                        DicData.Add("Jsjc", "");
                        DicData.Add("Fl", "");
                        DicData.Add("Je", WriteCommon.ConvertToJe(cmx.Hj.ToString()));
                        DicData.Add("Tzfl", "");
                        DicData.Add("Tzje", "");
                        DicData.Add("Bz", cmx.DicData["Bz"]);
                        ReportDataCS.ListDicData.Add(DicData);
                    }
                }
                // This is the block for category "4".
                if (key == "4")
                {
                    DicData = new Dictionary<string, string>();
                    DicData.Add("Xh", (xh++).ToString());
                    DicData.Add("Bh", "1." + xh2++);
                    DicData.Add("Mc", "冬雨季施工增加费");
                    DicData.Add("Jsjc", "");
                    DicData.Add("Fl", "");
                    DicData.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjJe_4, 2).ToString()));
                    DicData.Add("Tzfl", "");
                    DicData.Add("Tzje", "");
                    DicData.Add("Bz", "");
                    ReportDataCS.ListDicData.Add(DicData);
                    foreach (DataBaseInterFace.Model.QingBiaoData cmx in dic[key])
                    {
                        DicData = new Dictionary<string, string>();
                        DicData.Add("Xh", (xh++).ToString());
                        DicData.Add("Bh", cmx.Bh);
                        DicData.Add("Mc", cmx.Mc);
                        DicData.Add("Jsjc", "");
                        DicData.Add("Fl", "");
                        DicData.Add("Je", WriteCommon.ConvertToJe(cmx.Hj.ToString()));
                        DicData.Add("Tzfl", "");
                        DicData.Add("Tzje", "");
                        DicData.Add("Bz", cmx.DicData["Bz"]);
                        ReportDataCS.ListDicData.Add(DicData);
                    }
                }
                // This is the block for category "5".
                if (key == "5")
                {
                    DicData = new Dictionary<string, string>();
                    DicData.Add("Xh", (xh++).ToString());
                    DicData.Add("Bh", "1." + xh2++);
                    DicData.Add("Mc", "工程定位复测费");
                    DicData.Add("Jsjc", "");
                    DicData.Add("Fl", "");
                    DicData.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjJe_5, 2).ToString()));
                    DicData.Add("Tzfl", "");
                    DicData.Add("Tzje", "");
                    DicData.Add("Bz", "");
                    ReportDataCS.ListDicData.Add(DicData);
                    foreach (DataBaseInterFace.Model.QingBiaoData cmx in dic[key])
                    {
                        DicData = new Dictionary<string, string>();
                        DicData.Add("Xh", (xh++).ToString());
                        DicData.Add("Bh", cmx.Bh);
                        DicData.Add("Mc", cmx.Mc);
                        DicData.Add("Jsjc", "");
                        DicData.Add("Fl", "");
                        DicData.Add("Je", WriteCommon.ConvertToJe(cmx.Hj.ToString()));
                        DicData.Add("Tzfl", "");
                        DicData.Add("Tzje", "");
                        DicData.Add("Bz", cmx.DicData["Bz"]);
                        ReportDataCS.ListDicData.Add(DicData);
                    }
                }
                // This is the block for category "6".
                if (key == "6")
                {
                    DicData = new Dictionary<string, string>();
                    DicData.Add("Xh", (xh++).ToString());
                    DicData.Add("Bh", "1." + xh2++);
                    DicData.Add("Mc", "扬尘防治增加费");
                    DicData.Add("Jsjc", "");
                    DicData.Add("Fl", "");
                    DicData.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjJe_6, 2).ToString()));
                    DicData.Add("Tzfl", "");
                    DicData.Add("Tzje", "");
                    DicData.Add("Bz", "");
                    ReportDataCS.ListDicData.Add(DicData);
                    foreach (DataBaseInterFace.Model.QingBiaoData cmx in dic[key])
                    {
                        DicData = new Dictionary<string, string>();
                        DicData.Add("Xh", (xh++).ToString());
                        DicData.Add("Bh", cmx.Bh);
                        DicData.Add("Mc", cmx.Mc);
                        DicData.Add("Jsjc", "");
                        DicData.Add("Fl", "");
                        DicData.Add("Je", WriteCommon.ConvertToJe(cmx.Hj.ToString()));
                        DicData.Add("Tzfl", "");
                        DicData.Add("Tzje", "");
                        DicData.Add("Bz", cmx.DicData["Bz"]);
                        ReportDataCS.ListDicData.Add(DicData);
                    }
                }
                // This is the block for category "7". Its label text differs slightly from the
                // category list in the comment above the first pass.
                if (key == "7")
                {
                    DicData = new Dictionary<string, string>();
                    DicData.Add("Xh", (xh++).ToString());
                    DicData.Add("Bh", "1." + xh2++);
                    // The label written to the report is "其他总价措施项目费".
                    DicData.Add("Mc", "其他总价措施项目费");
                    DicData.Add("Jsjc", "");
                    DicData.Add("Fl", "");
                    DicData.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjJe_7, 2).ToString()));
                    DicData.Add("Tzfl", "");
                    DicData.Add("Tzje", "");
                    DicData.Add("Bz", "");
                    ReportDataCS.ListDicData.Add(DicData);
                    foreach (DataBaseInterFace.Model.QingBiaoData cmx in dic[key])
                    {
                        DicData = new Dictionary<string, string>();
                        DicData.Add("Xh", (xh++).ToString());
                        DicData.Add("Bh", cmx.Bh);
                        DicData.Add("Mc", cmx.Mc);
                        DicData.Add("Jsjc", "");
                        DicData.Add("Fl", "");
                        DicData.Add("Je", WriteCommon.ConvertToJe(cmx.Hj.ToString()));
                        DicData.Add("Tzfl", "");
                        DicData.Add("Tzje", "");
                        DicData.Add("Bz", cmx.DicData["Bz"]);
                        ReportDataCS.ListDicData.Add(DicData);
                    }
                }
            }


            // The header Hj is the same rounded grand total that appears in the first row. The
            // template can therefore show it outside the table as well.
            ReportDataCS.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(SumHj, 2).ToString()));

            ListReportData.Add(ReportDataCS);

            // The list always holds exactly one ReportData when this line is reached.
            return ListReportData;
        }

        /// <summary>
        /// This sums Hj over the item list stored under key and returns 0 for an empty list. The
        /// method above only calls it with keys taken from the dictionary's own key set, so the
        /// indexer lookup finds a list.
        /// </summary>
        private static decimal SumJe_YC13(string key, Dictionary<string, List<DataBaseInterFace.Model.QingBiaoData>> MxList)
        {
            decimal sum = 0;
            // The sum is not rounded here. Callers round it only when they format it.
            foreach (QingBiaoData item in MxList[key])
            {
                sum += item.Hj;
            }
            return sum;
        }
        /// <summary>
        /// 核价审计汇总-其它项目
        /// 20160428 其他输出部分修改了，修改这里，要看下模板
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteQtxm_YC13(Dwgc gc, string args1, string args2)
        {
            // This lists every Qtxm-type item from ListQtxm as a row. It keeps two totals, the Hj
            // amount and the Jsje amount.
            List<ReportData> ListReportData = new List<ReportData>();
            ReportData ReportDataCS = new ReportData();
            ReportDataCS.ListDicData = new List<Dictionary<string, string>>();

            Dictionary<string, string> DicData = new Dictionary<string, string>();
            ReportDataCS.DicData = new Dictionary<string, string>();
            ReportDataCS.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            decimal HjSum = 0;
            decimal JsSum = 0;
            // Rows are written in the order the items come from ListQtxm. Xh comes from each item
            // and is not counted here.
            foreach (QingBiaoData qtxm in gc.ListQtxm.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.Qtxm))
            {
                // Items in categories "2" and "3" still get rows, but they are left out of both
                // totals. Example: Xmlb "1" with Hj 100 and Jsje "90", plus Xmlb "2" with Hj 30,
                // gives totals of 100 and 90 while both rows are shown.
                if (qtxm.Xmlb != "2" && qtxm.Xmlb != "3")
                {
                    HjSum += qtxm.Hj;
                    // An empty Jsje counts as 0 in the total. Convert.ToDecimal throws
                    // FormatException on any other text that is not a number.
                    JsSum += Convert.ToDecimal(qtxm.DicData["Jsje"] == "" ? "0" : qtxm.DicData["Jsje"]);
                }

                DicData = new Dictionary<string, string>();
                // The row number comes from the item itself and is not generated here.
                DicData.Add("Xh", qtxm.Xh);
                DicData.Add("Mc", qtxm.Mc);
                // The row amount is formatted from the unrounded Hj. Only the header totals go
                // through MathRound.
                DicData.Add("Hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                //20160428 解析函审不用四舍5入，应送多少，应减多少体现的不清楚
                DicData.Add("Jsje", WriteCommon.ConvertToJe(qtxm.DicData["Jsje"]));
                // The remark is copied as stored on the item.
                DicData.Add("Bz", qtxm.DicData["Bz"]);
                ReportDataCS.ListDicData.Add(DicData);
            }
            // Both header totals are rounded to two places and then formatted, so the template has
            // one Hj total and one Jsje total.
            ReportDataCS.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjSum, 2).ToString()));
            ReportDataCS.DicData.Add("Jsje", WriteCommon.ConvertToJe(WriteCommon.MathRound(JsSum, 2).ToString()));
            ListReportData.Add(ReportDataCS);
            return ListReportData;
        }
        /// <summary>
        /// 招标文件椎标报告之工程量差额
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteZlje_YC13(Dwgc gc, string args1, string args2)
        {
            // This lists the Zlje-type items from ListQtxmEx with their name, unit, amount and
            // remark, and adds their Hj into one total.
            List<ReportData> ListReportData = new List<ReportData>();
            ReportData ReportDataCS = new ReportData();
            ReportDataCS.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> DicData = new Dictionary<string, string>();
            ReportDataCS.DicData = new Dictionary<string, string>();
            ReportDataCS.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            decimal HjSum = 0;
            // Every Zlje item is counted. Unlike WriteQtxm_YC13, no category is left out of the
            // total.
            foreach (QingBiaoData qtxm in gc.ListQtxmEx.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.Zlje))
            {
                DicData = new Dictionary<string, string>();
                //序号
                DicData.Add("Xh", qtxm.Xh);
                //工程量差额项目
                DicData.Add("Mc", qtxm.Mc);
                //计量单位工
                DicData.Add("Dw", qtxm.Dw);
                //复核金额
                DicData.Add("Hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                //备注
                DicData.Add("Bz", qtxm.DicData["Bz"]);
                // Hj is added unrounded. Rounding happens only once, on the final total.
                HjSum += qtxm.Hj;
                ReportDataCS.ListDicData.Add(DicData);
            }
            // With no matching items the header total is the formatted value of 0, and the row
            // list stays empty.
            ReportDataCS.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjSum, 2).ToString()));
            ListReportData.Add(ReportDataCS);
            return ListReportData;
        }

        /// <summary>
        /// 招标文件椎标报告之材料暂估价差
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteClzg_YC13(Dwgc gc, string args1, string args2)
        {
            // This lists the Clzg-type items from ListQtxmEx. Each row shows the estimated and
            // checked quantity, unit price and total, and their differences. The header gets the
            // estimated total and the summed estimated quantity.
            List<ReportData> ListReportData = new List<ReportData>();
            ReportData ReportDataCS = new ReportData();
            ReportDataCS.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> DicData = new Dictionary<string, string>();
            ReportDataCS.DicData = new Dictionary<string, string>();
            ReportDataCS.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            decimal HjSum = 0;
            decimal Sl = 0;
            // Items are taken from the same ListQtxmEx as the Zlje and Zygczg reports. The data
            // type alone decides which report an item goes to.
            foreach (QingBiaoData qtxm in gc.ListQtxmEx.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.Clzg))
            {
                DicData = new Dictionary<string, string>();
                //序号
                DicData.Add("Xh", qtxm.Xh);
                //材料名称
                DicData.Add("Mc", qtxm.Mc + "\n" + qtxm.DicData["Gg"]);
                //计量单位工
                DicData.Add("Dw", qtxm.Dw);
                //暂估数量
                DicData.Add("Zgsl", WriteCommon.ConvertToJe(qtxm.DicData["ZgSl"]));
                //复核数量
                DicData.Add("Qrsl", WriteCommon.ConvertToJe(qtxm.DicData["QrSl"]));
                //暂估单价
                DicData.Add("Zgdj", WriteCommon.ConvertToJe(qtxm.Dj.ToString()));
                //暂估合价
                DicData.Add("Zghj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                //复核单价
                DicData.Add("Qrdj", WriteCommon.ConvertToJe(qtxm.DicData["QrDj"]));
                //复核合价
                DicData.Add("Qrhj", WriteCommon.ConvertToJe(qtxm.DicData["QrHj"]));
                //差异单价
                DicData.Add("Cedj", WriteCommon.ConvertToJe(qtxm.DicData["CeDj"]));
                //差异合价
                DicData.Add("Cehj", WriteCommon.ConvertToJe(qtxm.DicData["CeHj"]));
                //备注
                DicData.Add("Bz", qtxm.DicData["Bz"]);
                // The header total is the estimated total Hj. The checked total QrHj and the
                // difference CeHj are not summed.
                HjSum += qtxm.Hj;
                // Like Jsje in WriteQtxm_YC13, an empty ZgSl is read as 0, and
                // Convert.ToDecimal throws on any other non-numeric string. The quantities are
                // added across all rows whatever their unit.
                Sl += Convert.ToDecimal(qtxm.DicData["ZgSl"] == "" ? "0" : qtxm.DicData["ZgSl"]);
                ReportDataCS.ListDicData.Add(DicData);
            }
            // The header holds both the summed quantity and the summed estimated total, each
            // rounded to two places.
            ReportDataCS.DicData.Add("Sl", WriteCommon.ConvertToJe(WriteCommon.MathRound(Sl, 2).ToString()));
            ReportDataCS.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjSum, 2).ToString()));
            ListReportData.Add(ReportDataCS);
            return ListReportData;
        }
        /// <summary>
        /// 招标文件椎标报告之主要材料用工调差
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteZygczg_YC13(Dwgc gc, string args1, string args2)
        {
            // This lists the Zygczg-type items from ListQtxmEx with their name, work content and
            // estimated amount. It totals the estimated amounts only.
            List<ReportData> ListReportData = new List<ReportData>();
            ReportData ReportDataCS = new ReportData();
            ReportDataCS.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> DicData = new Dictionary<string, string>();
            ReportDataCS.DicData = new Dictionary<string, string>();
            ReportDataCS.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            decimal HjSum = 0;
            // Rows keep the order of ListQtxmEx, and their numbers come from each item's Xh.
            foreach (QingBiaoData qtxm in gc.ListQtxmEx.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.Zygczg))
            {
                DicData = new Dictionary<string, string>();
                //序号
                DicData.Add("Xh", qtxm.Xh);
                //内容
                DicData.Add("Mc", qtxm.Mc);
                //工作内容
                DicData.Add("Gcnr", qtxm.DicData["Gznr"]);
                //暂估金额
                DicData.Add("Zgje", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                //结算金额
                DicData.Add("Jsje", "");
                //差额
                DicData.Add("Ce", "");
                //备注
                DicData.Add("Bz", qtxm.DicData["Bz"]);
                // Only the estimated amount Hj goes into the total.
                HjSum += qtxm.Hj;
                ReportDataCS.ListDicData.Add(DicData);
            }
            // The header total is rounded to two places and formatted, the same as in the other
            // reports.
            ReportDataCS.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjSum, 2).ToString()));
            ListReportData.Add(ReportDataCS);
            return ListReportData;
        }
    }
}
