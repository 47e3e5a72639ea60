/*
 * Builds the row data for two bill-of-quantities report tables of a unit project gc. Each method
 * returns a one-element list of ReportData: its ListDicData holds one string dictionary per
 * printed row, and its DicData holds header text and grand totals. WriteFbfxQFY_YC13 walks
 * gc.ListFbfx section by section, then appends the unit-price measure items from gc.ListCsxm,
 * numbering item rows continuously and keeping running sums of Hj and Zgj. WriteZjcs_YC13 groups
 * the Cs-type entries of gc.ListCsxm by Xmlb, totals each group through SumJe_YC13, and writes a
 * heading row, one numbered row per recognized group and each group's item rows. The two methods
 * share no state; gc.DicData["Jjms"] switches each off, the first returning null for "1" and the
 * second for "2".
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {

        /// <summary>
        /// Builds one ReportData whose rows have nine columns (Xh, Bh, Mc, Xmtz, Dw, Sl, Dj, Hj,
        /// Zgj). The rows come in this order: per section a heading, its items and a subtotal; then
        /// top-level items outside sections; then a heading, items and subtotal for the unit-price
        /// measures. Xh is filled only on item rows and runs on across all blocks. Sections of 3
        /// and 2 items followed by 4 measure items are numbered 1–3, 4–5 and 6–9.
        /// </summary>
        public static List<ReportData> WriteFbfxQFY_YC13(Dwgc gc, string args1, string args2)
        {
            // Returns null rather than an empty list when Jjms is "1", so a caller has to handle a
            // null result.
            if(gc.DicData["Jjms"]=="1")
            {
                return null;
            }
            // returnData ends up with exactly one element, ggfData, added just before the return.
            List<ReportData> returnData = new List<ReportData>();
            ReportData ggfData = new ReportData();
            ggfData.ListDicData = new List<Dictionary<string, string>>();
            // ggfdic is replaced by a fresh dictionary before each row is added; reusing one
            // instance would make every entry of ListDicData the same object with the last row's
            // values.
            Dictionary<string, string> ggfdic = new Dictionary<string, string>();
            // ListData receives only the labels of heading and subtotal rows, never item rows.
            ggfData.ListData = new List<string>();
            ggfData.DicData = new Dictionary<string, string>();
            // Header values are prebuilt text that already includes the caption; the two trailing
            // newlines follow the project title.
            ggfData.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            ggfData.DicData.Add("Jsfs", "计税方式:" + (gc.DicData["Jsfs"] == "1" ? "一般计税" : "简易计税"));
            ggfData.DicData.Add("Jjms", "计价模式:" + (gc.DicData["Jjms"] == "1" ? "综合单价" : "全费用单价"));
            // Running grand totals are summed from the raw decimal amounts of every printed item
            // row and rounded only once at the end. They can therefore differ slightly from adding
            // up the rounded display strings.
            decimal totalHj = 0;
            decimal totalZgj = 0;
            int index = 1;

            // indexLevel is the Level of the first section in ListFbfx, or -1 when there is no
            // section at all; it decides which standalone items are printed further down.
            int indexLevel = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                // The Any check above guarantees FirstOrDefault finds an element here, so Level is
                // never read from a null result.
                indexLevel = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }
            // Section rows print their own Children in the inner loop, so items nested in a
            // section are listed from there rather than from this outer loop.
            foreach (var fbItem in gc.ListFbfx)
            {
                if (fbItem.DataType == EnumDataType.FenBu)
                {
                    // Section heading row: only Bh, Mc and Xmtz carry text, and Xmtz repeats the
                    // section name.
                    ggfdic = new Dictionary<string, string>();
                    ggfdic.Add("Xh", "");
                    ggfdic.Add("Bh", fbItem.Bh);
                    ggfdic.Add("Mc", fbItem.Mc);
                    ggfdic.Add("Xmtz",fbItem.Mc);
                    ggfdic.Add("Dw", "");
                    ggfdic.Add("Sl", "");
                    ggfdic.Add("Dj", "");
                    ggfdic.Add("Hj", "");
                    ggfdic.Add("Zgj", "");
                    ggfData.ListDicData.Add(ggfdic);
                    ggfData.ListData.Add(fbItem.Mc);
                    foreach (var xmItem in fbItem.Children)
                    {
                        ggfdic = new Dictionary<string, string>();
                        // index++ + "" writes the current number and then advances it, so the
                        // first item gets "1" and the next "2".
                        ggfdic.Add("Xh", index++ +"");
                        ggfdic.Add("Bh", xmItem.Bh);
                        ggfdic.Add("Mc", xmItem.Mc);
                        ggfdic.Add("Xmtz", xmItem.Xmtz);
                        ggfdic.Add("Dw", xmItem.Dw);
                        // Quantity, unit price and amount are turned to strings before
                        // ConvertToJe, while Zgj is already a string in DicData and is passed
                        // straight in.
                        ggfdic.Add("Sl", WriteCommon.ConvertToJe(xmItem.Sl.ToString()));
                        ggfdic.Add("Dj", WriteCommon.ConvertToJe(xmItem.Dj.ToString()));
                        ggfdic.Add("Hj", WriteCommon.ConvertToJe(xmItem.Hj.ToString()));
                        ggfdic.Add("Zgj", WriteCommon.ConvertToJe(xmItem.DicData["Zgj"]));
                        ggfData.ListDicData.Add(ggfdic);
                        // Only the children's amounts feed the grand totals; the section's own Hj
                        // is not added, so nothing is counted twice.
                        totalHj += xmItem.Hj;
                        totalZgj += WriteCommon.ConvertToDecimal(xmItem.DicData["Zgj"]);
                    }
                    // A section with no children gets its heading row only, with no subtotal row
                    // after it.
                    if (fbItem.Children.Count > 0)
                    {
                        ggfdic = new Dictionary<string, string>();
                        ggfdic.Add("Xh", "");
                        ggfdic.Add("Bh", "");
                        ggfdic.Add("Mc", "分部小计");
                        ggfdic.Add("Xmtz", "分部小计");
                        ggfdic.Add("Dw", "");
                        ggfdic.Add("Sl", "");
                        ggfdic.Add("Dj", "");
                        // The subtotal shows the section's own stored Hj and Zgj, not a sum of the
                        // child rows written above it.
                        ggfdic.Add("Hj", WriteCommon.ConvertToJe(fbItem.Hj.ToString()));
                        ggfdic.Add("Zgj", WriteCommon.ConvertToJe(fbItem.DicData["Zgj"]));
                        ggfData.ListDicData.Add(ggfdic);
                        ggfData.ListData.Add("分部小计");
                    }

                }
                else if (fbItem.DataType == EnumDataType.QingDan)
                {
                    // Standalone items are printed only when no section exists or when they sit at
                    // the same level as the first section. With the first section at Level 1, an
                    // item at Level 1 is printed and numbered, while an item at Level 2 is passed
                    // over by this branch.
                    if (indexLevel == -1 || fbItem.Level == indexLevel)
                    {
                        ggfdic = new Dictionary<string, string>();
                        ggfdic.Add("Xh", index++ + "");
                        ggfdic.Add("Bh", fbItem.Bh);
                        ggfdic.Add("Mc", fbItem.Mc);
                        ggfdic.Add("Xmtz", fbItem.Xmtz);
                        ggfdic.Add("Dw", fbItem.Dw);
                        ggfdic.Add("Sl", WriteCommon.ConvertToJe(fbItem.Sl.ToString()));
                        ggfdic.Add("Dj", WriteCommon.ConvertToJe(fbItem.Dj.ToString()));
                        ggfdic.Add("Hj", WriteCommon.ConvertToJe(fbItem.Hj.ToString()));
                        ggfdic.Add("Zgj", WriteCommon.ConvertToJe(fbItem.DicData["Zgj"]));
                        ggfData.ListDicData.Add(ggfdic);
                        totalHj += fbItem.Hj;
                        totalZgj += WriteCommon.ConvertToDecimal(fbItem.DicData["Zgj"]);
                    }
                }
            }
            // These hold the totals for the unit-price measure block only: treeHj is summed here,
            // treeZgj by the loop below. The same amounts are also added into totalHj and totalZgj.
            decimal treeHj = gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan).Sum(o => o.Hj);
            decimal treeZgj = 0;
            // The measure heading is written whether or not ListCsxm has any QingDan items; with
            // none, its Hj and the closing subtotal are both built from a zero treeHj.
            ggfdic = new Dictionary<string, string>();
            ggfdic.Add("Xh", "");
            ggfdic.Add("Bh", "");
            ggfdic.Add("Mc", "单价措施项目");
            ggfdic.Add("Xmtz", "单价措施项目");
            ggfdic.Add("Dw", "");
            ggfdic.Add("Sl", "");
            ggfdic.Add("Dj", "");
            // treeHj already holds the measure amounts, though the loop below has not run yet.
            ggfdic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(treeHj, 2).ToString()));
            ggfdic.Add("Zgj", "");
            ggfData.ListDicData.Add(ggfdic);
            ggfData.ListData.Add("单价措施项目");
            // The same QingDan filter is used for treeHj, so the heading, these item rows and the
            // closing subtotal all cover the same measure items.
            foreach (QingBiaoData xmItem in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
            {
                ggfdic = new Dictionary<string, string>();
                ggfdic.Add("Xh", index++ + "");
                ggfdic.Add("Bh", xmItem.Bh);
                ggfdic.Add("Mc", xmItem.Mc);
                // Measure items take their feature text from DicData["Xmtz"] rather than from the
                // Xmtz property used for section items.
                ggfdic.Add("Xmtz", xmItem.DicData["Xmtz"]);
                ggfdic.Add("Dw", xmItem.Dw);
                ggfdic.Add("Sl", WriteCommon.ConvertToJe(xmItem.Sl.ToString()));
                ggfdic.Add("Dj", WriteCommon.ConvertToJe(xmItem.Dj.ToString()));
                ggfdic.Add("Hj", WriteCommon.ConvertToJe(xmItem.Hj.ToString()));
                ggfdic.Add("Zgj", WriteCommon.ConvertToJe(xmItem.DicData["Zgj"]));
                ggfData.ListDicData.Add(ggfdic);
                // Each measure amount goes into the grand totals and, for Zgj, also into the
                // block's own treeZgj.
                totalHj += xmItem.Hj;
                totalZgj += WriteCommon.ConvertToDecimal(xmItem.DicData["Zgj"]);
                treeZgj += WriteCommon.ConvertToDecimal(xmItem.DicData["Zgj"]);
            }
            // The closing subtotal of the measure block reuses the 分部小计 label; unlike section
            // subtotals, it is built from the summed treeHj and treeZgj.
            ggfdic = new Dictionary<string, string>();
            ggfdic.Add("Xh", "");
            ggfdic.Add("Bh", "");
            ggfdic.Add("Mc", "分部小计");
            ggfdic.Add("Xmtz", "分部小计");
            ggfdic.Add("Dw", "");
            ggfdic.Add("Sl", "");
            ggfdic.Add("Dj", "");
            ggfdic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(treeHj, 2).ToString()));
            ggfdic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(treeZgj, 2).ToString()));
            ggfData.ListDicData.Add(ggfdic);
            // Grand totals cover section children, standalone items and measure items. Items of
            // 100.50 and 200.25 plus a measure item of 50 give an Hj of 350.75.
            ggfData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalHj, 2).ToString()));
            ggfData.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalZgj, 2).ToString()));


            returnData.Add(ggfData);
            return returnData;

        }


        /// <summary>
        /// Builds the lump-sum measure table: a heading row with the overall amount, then for each
        /// recognized Xmlb group a numbered category row followed by that group's items. Rows have
        /// eight columns (Bh, Mc, Jsjc, Fl, Je, Tzfl, Tzje, Bz). Jsjc, Tzfl and Tzje stay empty in
        /// every row written here.
        /// </summary>
        public static List<ReportData> WriteZjcs_YC13(Dwgc gc, string args1, string args2)
        {
            // Mirrors the guard in WriteFbfxQFY_YC13 with the other Jjms value; any value other
            // than "1" or "2" lets both methods build a table.
            if (gc.DicData["Jjms"] == "2")
            {
                return null;
            }
            List<ReportData> returnData = new List<ReportData>();
            ReportData ggfData = new ReportData();
            ggfData.ListDicData = new List<Dictionary<string, string>>();
            // Starts as null and is assigned afresh before each row; this report fills no
            // ListData.
            Dictionary<string, string> ggfdic = null;
            ggfData.DicData = new Dictionary<string, string>();
            ggfData.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");

            decimal totalHj = 0;
            int index = 1;
            // One total per category code, each left at zero when its code never appears in
            // ListCsxm.
            decimal aqwmsg = 0;
            decimal yjsg = 0;
            decimal cbf = 0;
            decimal dysgf = 0;
            decimal ggsgdwfcf = 0;
            decimal bgbhf = 0;
            decimal yzfzzjf = 0;
            decimal qtzjjf = 0;

            // Groups Cs entries by their Xmlb code; the Contains check keeps an entry that appears
            // twice in the list from being listed twice in its group.
            Dictionary<string, List<QingBiaoData>> dicData = new Dictionary<string, List<QingBiaoData>>();
            foreach (QingBiaoData xmItem in gc.ListCsxm.Where(o => o.DataType == EnumDataType.Cs))
            {
                if (!dicData.ContainsKey(xmItem.Xmlb))
                {
                    dicData.Add(xmItem.Xmlb, new List<QingBiaoData>());
                }
                if (!dicData[xmItem.Xmlb].Contains(xmItem))
                {
                    dicData[xmItem.Xmlb].Add(xmItem);
                }
            }
            // The first pass only sums, taking each group total from SumJe_YC13. A code outside
            // "0" to "7" matches no branch, so its items are left out of every total and every
            // row.
            foreach (string key in dicData.Keys)
            {
                if (key == "0")//安全文明措施费
                {
                    aqwmsg = SumJe_YC13(key, dicData);
                }
                if (key == "1")//夜间施工增加费
                {
                    yjsg = SumJe_YC13(key, dicData);
                }
                if (key == "2")//二次搬运费
                {
                    cbf = SumJe_YC13(key, dicData);
                }
                if (key == "4")//冬雨季施工增加费
                {
                    dysgf = SumJe_YC13(key, dicData);
                }
                if (key == "5")//工程定位复测费
                {
                    ggsgdwfcf = SumJe_YC13(key, dicData);
                }
                if (key == "6")//扬尘防治增加费
                {
                    bgbhf = SumJe_YC13(key, dicData);
                }
                // Code "3" is stored in yzfzzjf and code "6" in bgbhf; the second pass reads them
                // back under the same codes, so each category row shows its own group's total.
                if (key == "3")//已完工程及设备保护费
                {
                    yzfzzjf = SumJe_YC13(key, dicData);
                }
                if (key == "7")//其他总价措施项目费
                {
                    qtzjjf = SumJe_YC13(key, dicData);
                }


            }
            // The overall total adds the eight group totals, so it equals the sum of exactly the
            // category rows printed below.
            totalHj = aqwmsg + yjsg + cbf + dysgf + ggsgdwfcf + bgbhf + yzfzzjf + qtzjjf;
           
            //总价措施
            ggfdic = new Dictionary<string, string>();
            // The heading row is added before any group row, which is why totalHj must already be
            // complete from the first pass.
            ggfdic.Add("Bh", "");
            ggfdic.Add("Mc", "总价措施项目");
            ggfdic.Add("Jsjc", "");
            ggfdic.Add("Fl", "");
            ggfdic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalHj, 2).ToString()));
            ggfdic.Add("Tzfl", "");
            ggfdic.Add("Tzje", "");
            ggfdic.Add("Bz", "");
            ggfData.ListDicData.Add(ggfdic);
            // The second pass writes the rows. Category numbers come from index in the order the
            // keys are enumerated, not from the code value. If code "2" is enumerated before "0",
            // the 二次搬运费 row gets 1.1 and the 安全文明施工费 row gets 1.2.
            foreach (string key in dicData.Keys)
            {

                if (key == "0")//安全文明措施费
                {
                    ggfdic = new Dictionary<string, string>();
                    ggfdic.Add("Bh", "1." + index++);
                    ggfdic.Add("Mc", "安全文明施工费");
                    ggfdic.Add("Jsjc", "");
                    ggfdic.Add("Fl", "");
                    // Category rows show the group total rounded to two places, while the item
                    // rows under them pass each Hj to ConvertToJe unrounded.
                    ggfdic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmsg, 2).ToString()));
                    ggfdic.Add("Tzfl", "");
                    ggfdic.Add("Tzje", "");
                    ggfdic.Add("Bz", "");
                    ggfData.ListDicData.Add(ggfdic);
                    foreach (QingBiaoData JSItem in dicData[key])
                    {
                        ggfdic = new Dictionary<string, string>();
                        ggfdic.Add("Bh", JSItem.Bh);
                        ggfdic.Add("Mc", JSItem.Mc);
                        ggfdic.Add("Jsjc", "");
                        // Item rows carry their rate through ConvertToFl and their note from
                        // DicData["Bz"], with Bh and Mc taken from the item itself.
                        ggfdic.Add("Fl", WriteCommon.ConvertToFl(JSItem.Fl.ToString()));
                        ggfdic.Add("Je", WriteCommon.ConvertToJe(JSItem.Hj.ToString()));
                        ggfdic.Add("Tzfl", "");
                        ggfdic.Add("Tzje", "");
                        ggfdic.Add("Bz", JSItem.DicData["Bz"]);
                        ggfData.ListDicData.Add(ggfdic);
                    }
                }
                // Each branch from here on repeats the same layout for one more code, differing
                // only in the label and the group total shown on the category row.
                if (key == "1")//夜间施工增加费
                {
                    ggfdic = new Dictionary<string, string>();
                    ggfdic.Add("Bh", "1." + index++);
                    ggfdic.Add("Mc", "夜间施工增加费");
                    ggfdic.Add("Jsjc", "");
                    ggfdic.Add("Fl", "");
                    ggfdic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(yjsg, 2).ToString()));
                    ggfdic.Add("Tzfl", "");
                    ggfdic.Add("Tzje", "");
                    ggfdic.Add("Bz", "");
                    ggfData.ListDicData.Add(ggfdic);
                    foreach (QingBiaoData JSItem in dicData[key])
                    {
                        ggfdic = new Dictionary<string, string>();
                        ggfdic.Add("Bh", JSItem.Bh);
                        ggfdic.Add("Mc", JSItem.Mc);
                        ggfdic.Add("Jsjc", "");
                        ggfdic.Add("Fl", WriteCommon.ConvertToFl(JSItem.Fl.ToString()));
                        ggfdic.Add("Je", WriteCommon.ConvertToJe(JSItem.Hj.ToString()));
                        ggfdic.Add("Tzfl", "");
                        ggfdic.Add("Tzje", "");
                        ggfdic.Add("Bz", JSItem.DicData["Bz"]);
                        ggfData.ListDicData.Add(ggfdic);
                    }
                }
                if (key == "2")//二次搬运费
                {
                    ggfdic = new Dictionary<string, string>();
                    ggfdic.Add("Bh", "1." + index++);
                    ggfdic.Add("Mc", "二次搬运费");
                    ggfdic.Add("Jsjc", "");
                    ggfdic.Add("Fl", "");
                    ggfdic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(cbf, 2).ToString()));
                    ggfdic.Add("Tzfl", "");
                    ggfdic.Add("Tzje", "");
                    ggfdic.Add("Bz", "");
                    ggfData.ListDicData.Add(ggfdic);
                    foreach (QingBiaoData JSItem in dicData[key])
                    {
                        ggfdic = new Dictionary<string, string>();
                        ggfdic.Add("Bh", JSItem.Bh);
                        ggfdic.Add("Mc", JSItem.Mc);
                        ggfdic.Add("Jsjc", "");
                        ggfdic.Add("Fl", WriteCommon.ConvertToFl(JSItem.Fl.ToString()));
                        ggfdic.Add("Je", WriteCommon.ConvertToJe(JSItem.Hj.ToString()));
                        ggfdic.Add("Tzfl", "");
                        ggfdic.Add("Tzje", "");
                        ggfdic.Add("Bz", JSItem.DicData["Bz"]);
                        ggfData.ListDicData.Add(ggfdic);
                    }
                }
                if (key == "3")//已完工程及设备保护费
                {
                    ggfdic = new Dictionary<string, string>();
                    ggfdic.Add("Bh", "1." + index++);
                    ggfdic.Add("Mc", "已完工程及设备保护费");
                    ggfdic.Add("Jsjc", "");
                    ggfdic.Add("Fl", "");
                    ggfdic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(yzfzzjf, 2).ToString()));
                    ggfdic.Add("Tzfl", "");
                    ggfdic.Add("Tzje", "");
                    ggfdic.Add("Bz", "");
                    ggfData.ListDicData.Add(ggfdic);
                    foreach (QingBiaoData JSItem in dicData[key])
                    {
                        ggfdic = new Dictionary<string, string>();
                        ggfdic.Add("Bh", JSItem.Bh);
                        ggfdic.Add("Mc", JSItem.Mc);
                        ggfdic.Add("Jsjc", "");
                        ggfdic.Add("Fl", WriteCommon.ConvertToFl(JSItem.Fl.ToString()));
                        ggfdic.Add("Je", WriteCommon.ConvertToJe(JSItem.Hj.ToString()));
                        ggfdic.Add("Tzfl", "");
                        ggfdic.Add("Tzje", "");
                        ggfdic.Add("Bz", JSItem.DicData["Bz"]);
                        ggfData.ListDicData.Add(ggfdic);
                    }
                }
                if (key == "4")//冬雨季施工增加费
                {
                    ggfdic = new Dictionary<string, string>();
                    ggfdic.Add("Bh", "1." + index++);
                    ggfdic.Add("Mc", "冬雨季施工增加费");
                    ggfdic.Add("Jsjc", "");
                    ggfdic.Add("Fl", "");
                    ggfdic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(dysgf, 2).ToString()));
                    ggfdic.Add("Tzfl", "");
                    ggfdic.Add("Tzje", "");
                    ggfdic.Add("Bz", "");
                    ggfData.ListDicData.Add(ggfdic);
                    foreach (QingBiaoData JSItem in dicData[key])
                    {
                        ggfdic = new Dictionary<string, string>();
                        ggfdic.Add("Bh", JSItem.Bh);
                        ggfdic.Add("Mc", JSItem.Mc);
                        ggfdic.Add("Jsjc", "");
                        ggfdic.Add("Fl", WriteCommon.ConvertToFl(JSItem.Fl.ToString()));
                        ggfdic.Add("Je", WriteCommon.ConvertToJe(JSItem.Hj.ToString()));
                        ggfdic.Add("Tzfl", "");
                        ggfdic.Add("Tzje", "");
                        ggfdic.Add("Bz", JSItem.DicData["Bz"]);
                        ggfData.ListDicData.Add(ggfdic);
                    }
                }
                if (key == "5")//工程定位复测费
                {
                    ggfdic = new Dictionary<string, string>();
                    ggfdic.Add("Bh", "1." + index++);
                    ggfdic.Add("Mc", "工程定位复测费");
                    ggfdic.Add("Jsjc", "");
                    ggfdic.Add("Fl", "");
                    ggfdic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(ggsgdwfcf, 2).ToString()));
                    ggfdic.Add("Tzfl", "");
                    ggfdic.Add("Tzje", "");
                    ggfdic.Add("Bz", "");
                    ggfData.ListDicData.Add(ggfdic);
                    foreach (QingBiaoData JSItem in dicData[key])
                    {
                        ggfdic = new Dictionary<string, string>();
                        ggfdic.Add("Bh", JSItem.Bh);
                        ggfdic.Add("Mc", JSItem.Mc);
                        ggfdic.Add("Jsjc", "");
                        ggfdic.Add("Fl", WriteCommon.ConvertToFl(JSItem.Fl.ToString()));
                        ggfdic.Add("Je", WriteCommon.ConvertToJe(JSItem.Hj.ToString()));
                        ggfdic.Add("Tzfl", "");
                        ggfdic.Add("Tzje", "");
                        ggfdic.Add("Bz", JSItem.DicData["Bz"]);
                        ggfData.ListDicData.Add(ggfdic);
                    }
                }
                if (key == "6")//扬尘防治增加费
                {
                    ggfdic = new Dictionary<string, string>();
                    ggfdic.Add("Bh", "1." + index++);
                    ggfdic.Add("Mc", "扬尘防治增加费");
                    ggfdic.Add("Jsjc", "");
                    ggfdic.Add("Fl", "");
                    ggfdic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(bgbhf, 2).ToString()));
                    ggfdic.Add("Tzfl", "");
                    ggfdic.Add("Tzje", "");
                    ggfdic.Add("Bz", "");
                    ggfData.ListDicData.Add(ggfdic);
                    foreach (QingBiaoData JSItem in dicData[key])
                    {
                        ggfdic = new Dictionary<string, string>();
                        ggfdic.Add("Bh", JSItem.Bh);
                        ggfdic.Add("Mc", JSItem.Mc);
                        ggfdic.Add("Jsjc", "");
                        ggfdic.Add("Fl", WriteCommon.ConvertToFl(JSItem.Fl.ToString()));
                        ggfdic.Add("Je", WriteCommon.ConvertToJe(JSItem.Hj.ToString()));
                        ggfdic.Add("Tzfl", "");
                        ggfdic.Add("Tzje", "");
                        ggfdic.Add("Bz", JSItem.DicData["Bz"]);
                        ggfData.ListDicData.Add(ggfdic);
                    }
                }
                if (key == "7")//其他总价措施项目费
                {
                    ggfdic = new Dictionary<string, string>();
                    ggfdic.Add("Bh", "1." + index++);
                    ggfdic.Add("Mc", "其他总价措施项目费");
                    ggfdic.Add("Jsjc", "");
                    ggfdic.Add("Fl", "");
                    ggfdic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(qtzjjf, 2).ToString()));
                    ggfdic.Add("Tzfl", "");
                    ggfdic.Add("Tzje", "");
                    ggfdic.Add("Bz", "");
                    ggfData.ListDicData.Add(ggfdic);
                    foreach (QingBiaoData JSItem in dicData[key])
                    {
                        ggfdic = new Dictionary<string, string>();
                        ggfdic.Add("Bh", JSItem.Bh);
                        ggfdic.Add("Mc", JSItem.Mc);
                        ggfdic.Add("Jsjc", "");
                        ggfdic.Add("Fl", WriteCommon.ConvertToFl(JSItem.Fl.ToString()));
                        ggfdic.Add("Je", WriteCommon.ConvertToJe(JSItem.Hj.ToString()));
                        ggfdic.Add("Tzfl", "");
                        ggfdic.Add("Tzje", "");
                        ggfdic.Add("Bz", JSItem.DicData["Bz"]);
                        ggfData.ListDicData.Add(ggfdic);
                    }
                }
            }







            // The table's footer total is the same rounded totalHj already shown in the heading
            // row.
            ggfData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalHj, 2).ToString()));

            // As in the other method, the list holds exactly one ReportData.
            returnData.Add(ggfData);
            return returnData;

        }
  
      
    }
}
