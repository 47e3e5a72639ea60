/*
 * Builds the row data for one set of report tables from a single Dwgc: a cover summary, two
 * measure summaries, the section item bill, the technical and organisational measure bills, and
 * the other-items list. Each public static method reads only the Dwgc it is given and returns a
 * list holding exactly one ReportData. Its ListDicData holds one string dictionary per table row,
 * all with the same keys within a table, and its DicData holds the table-level values: a
 * "SmallTitle" built from gc.Mc and, in most methods, "Hj" and "Zgj" totals. The two bill methods
 * also fill ListData with group names. Money strings go through WriteCommon.ConvertToJe, and
 * running decimal sums go through WriteCommon.MathRound(…, 2) before they are formatted. The
 * methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataBaseInterFace.Model;
using System.Data;

/// <summary>
/// 描述：辅助生成报表的数据类
/// </summary>
namespace Alvorio.CreatePdf
{
    [Obfuscation(Exclude = false, ApplyToMembers = true)]
    partial class GetReportData_FJ
    {
        #region  重庆（2020）322号 封面打报告
        /// <summary>
        /// Walks gc.ListDwhz in order and turns it into rows plus table-level totals. A row with
        /// Fylb "1" is not listed; it only supplies the table-level "Hj" and "Zgj". If several such
        /// rows exist, the last one wins; if none exists, both stay empty strings. Every other row
        /// is listed. A row with Fylb "1100" is followed by one child row per FenBu entry of
        /// gc.ListFbfx.
        /// </summary>
        public static List<ReportData> WriteDwhz_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> values = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();

            Dictionary<string, string> dicList = new Dictionary<string, string>();

            // Numbering counter for the child rows; it is reset for each "1100" row.
            int index = 1;
            string sHj = "";
            string sZgj = "";

            foreach (var qd in gc.ListDwhz)
            {
                if (qd.Fylb == "1")
                {
                    // Taken from the raw decimal through ToString, while the listed rows pass
                    // their DicData values through ConvertToJe.
                    sHj = qd.Hj.ToString();
                    sZgj = qd.DicData["Zgj"];
                }
                else 
                {
                    // A fresh dictionary is needed for each row, because the previous one is
                    // already referenced from ListDicData.
                    dicList = new Dictionary<string, string>();
                    dicList.Add("Xh", qd.Xh);
                    dicList.Add("Mc", qd.Mc);
                    dicList.Add("Hj", WriteCommon.ConvertToJe(qd.DicData["Hj"].ToString()));
                    dicList.Add("Zgj", WriteCommon.ConvertToJe(qd.DicData["Zgj"].ToString()));
                    data.ListDicData.Add(dicList);

                    if (qd.Fylb == "1100")
                    {
                        // Child numbers extend the parent number. For example, a parent Xh "3"
                        // with two FenBu entries yields "3.1" and "3.2".
                        index = 1;
                        // Only FenBu-level entries are listed; item rows under them are not.
                        foreach (var person in gc.ListFbfx.Where(o => o.DataType == EnumDataType.FenBu))
                        {
                            dicList = new Dictionary<string, string>();
                            dicList.Add("Xh", qd.Xh + "." + index++);
                            dicList.Add("Mc", person.Mc);
                            dicList.Add("Hj", WriteCommon.ConvertToJe(person.DicData["Hj"].ToString()));
                            dicList.Add("Zgj", WriteCommon.ConvertToJe(person.DicData["Zgj"].ToString()));
                            data.ListDicData.Add(dicList);
                        }
                    }
                }
            }

            // Built after the loop so that the values captured from the Fylb "1" row are final.
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            data.DicData.Add("Hj", sHj);
            data.DicData.Add("Zgj",sZgj);
            values.Add(data);

            return values;
        }
        #endregion

        #region 重庆（2020）322号 措施汇总报告
        /// <summary>
        /// Produces a fixed five-row measure summary: group 1, group 2, and three sub-rows 2.1 to
        /// 2.3 under group 2. The amounts come from gc.ListCsxm. The table-level "Zgj" comes only
        /// from group 1, because the group 2 rows leave "Zgj" blank.
        /// </summary>
        public static List<ReportData> WriteCshz_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> values = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();

            Dictionary<string, string> dicList = new Dictionary<string, string>();

            // Both stay 0 when no matching group row exists, so the row is still emitted with a
            // zero amount.
            decimal sumHj1 = 0;
            decimal sumZgj1 = 0;
            //1、施工技术措施项目
            var csxm1 = gc.ListCsxm.Where(p => p.DataType == EnumDataType.FenBu && p.Cslb == 2).FirstOrDefault();
            // Only the first FenBu entry with Cslb 2 is used; later matches are ignored.
            if (csxm1 != null)
            {
                sumHj1 = csxm1.Hj;
                // An empty "Zgj" string is replaced by "0" before Convert.ToDecimal, so a blank
                // value counts as zero instead of failing to parse.
                sumZgj1 = Convert.ToDecimal(csxm1.DicData["Zgj"] == "" ? "0" : csxm1.DicData["Zgj"]);
            }
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "1");
            dicList.Add("Mc", "施工技术措施项目");
            dicList.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumHj1, 2).ToString()));
            dicList.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumZgj1, 2).ToString()));
            data.ListDicData.Add(dicList);

            decimal sumHj2 = 0;
            decimal sumHj2_1 = 0;
            decimal sumHj2_2 = 0;
            decimal sumHj2_3 = 0;
            //2、施工组织措施项目
            var csxm2 = gc.ListCsxm.Where(p => p.DataType == EnumDataType.FenBu && p.Cslb == 1).FirstOrDefault();
            if (csxm2 != null)
            {
                sumHj2 = csxm2.Hj;
            }
            // Each Fylb code sets one sub-row amount. The value is assigned, not added, so if a
            // code appears more than once the last matching entry wins. Entries with other codes
            // are not shown.
            foreach (var person in gc.ListCsxm.Where(p=>p.DataType==EnumDataType.Cs))
            {
                if (person.Fylb == "1204")
                {
                    sumHj2_1 = person.Hj;
                }
                else if (person.Fylb == "10041")
                {
                    sumHj2_2 = person.Hj;
                }
                else if (person.Fylb == "1206")
                {
                    sumHj2_3 = person.Hj;
                }
            }
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "2");
            dicList.Add("Mc", "施工组织措施项目");
            dicList.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumHj2, 2).ToString()));
            // Group 2 and its sub-rows carry no "Zgj"; only group 1 contributes to the "Zgj" total
            // below.
            dicList.Add("Zgj", "");
            data.ListDicData.Add(dicList);

            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "2.1");
            dicList.Add("Mc", "其中：安全文明施工费");
            dicList.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumHj2_1, 2).ToString()));
            dicList.Add("Zgj", "");
            data.ListDicData.Add(dicList);

            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "2.2");
            dicList.Add("Mc", "建设工程竣工档案编制费");
            dicList.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumHj2_2, 2).ToString()));
            dicList.Add("Zgj", "");
            data.ListDicData.Add(dicList);

            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "2.3");
            dicList.Add("Mc", "住宅工程质量分户验收费");
            dicList.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumHj2_3, 2).ToString()));
            dicList.Add("Zgj", "");
            data.ListDicData.Add(dicList);


            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            // Sums the two group totals only, so the sub-rows 2.1 to 2.3 are not counted again.
            // For example, with 1000 for group 1 and 500 for group 2, the total is 1500 whatever
            // the sub-rows hold.
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumHj1 + sumHj2, 2).ToString()));
            data.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumZgj1,2).ToString()));

            values.Add(data);

            return values;
        }
        #endregion

        #region 重庆（2020）322号 招标措施汇总报告
        /// <summary>
        /// Returns the same five-row layout and labels as WriteCshz_CQ322, with every amount left
        /// blank. Only gc.Mc is read, for the title.
        /// </summary>
        public static List<ReportData> WriteZBCshz_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> values = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();

            Dictionary<string, string> dicList = new Dictionary<string, string>();
            // Reassigns the dictionary created on the line above; the first instance is never
            // filled.
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "1");
            dicList.Add("Mc", "施工技术措施项目");
            dicList.Add("Hj", "");
            dicList.Add("Zgj", "");
            data.ListDicData.Add(dicList);

            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "2");
            dicList.Add("Mc", "施工组织措施项目");
            dicList.Add("Hj", "");
            dicList.Add("Zgj", "");
            data.ListDicData.Add(dicList);

            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "2.1");
            dicList.Add("Mc", "其中：安全文明施工费");
            dicList.Add("Hj", "");
            dicList.Add("Zgj", "");
            data.ListDicData.Add(dicList);

            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "2.2");
            dicList.Add("Mc", "建设工程竣工档案编制费");
            dicList.Add("Hj", "");
            dicList.Add("Zgj", "");
            data.ListDicData.Add(dicList);

            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "2.3");
            dicList.Add("Mc", "住宅工程质量分户验收费");
            dicList.Add("Hj", "");
            dicList.Add("Zgj", "");
            data.ListDicData.Add(dicList);


            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            // The table-level totals are blank as well, matching the empty rows.
            data.DicData.Add("Hj", "");
            data.DicData.Add("Zgj", "");
            values.Add(data);

            return values;
        }
        #endregion

        #region 重庆（2020）322号 分部分项工程费表
        /// <summary>
        /// Flattens gc.ListFbfx into a bill table. Each FenBu entry opens a group with a header
        /// row. Each other entry becomes a numbered item row. A subtotal row closes each group,
        /// emitted when the next FenBu starts and once more after the loop. Grand totals for "Hj"
        /// and "Zgj" go into DicData, and the group names go into ListData.
        /// </summary>
        public static List<ReportData> WriteFbfx_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> values = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicList = new Dictionary<string, string>();

            data.ListData = new List<string>();

            // Grand totals across all item rows.
            decimal sumQdHj = 0;
            decimal sumZgjHj = 0;

            // Per-group running totals. They are emitted and zeroed at each group boundary.
            decimal sumQdHj_P = 0;
            decimal sumZgjHj_P = 0;

            // Item numbering runs across groups and is not reset per group.
            int index = 1;
            // Counts the groups opened so far. While it is 0 no subtotal is written, so no
            // subtotal appears before the first header. Item amounts seen before any FenBu entry
            // are not reset here, so they carry into the first group's subtotal.
            int fbNum = 0;

            foreach (var person in gc.ListFbfx)
            {
                if (person.DataType == EnumDataType.FenBu)
                {
                    // Closes the previous group before opening the new one. For example, entries
                    // FenBu A, item 10, item 20, FenBu B, item 5 give: header A, 1, 2, subtotal
                    // 30, header B, 3, subtotal 5 (written after the loop), and a grand total of
                    // 35.
                    if (fbNum > 0)
                    {
                        dicList = new Dictionary<string, string>();
                        dicList.Add("Xh", "");
                        dicList.Add("Bh", "");
                        dicList.Add("Mc", "分部小计");
                        dicList.Add("Xmtz", "分部小计");
                        dicList.Add("Dw", "");
                        dicList.Add("Sl", "");
                        dicList.Add("Dj", "");
                        dicList.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumQdHj_P, 2).ToString()));
                        dicList.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumZgjHj_P, 2).ToString()));
                        data.ListDicData.Add(dicList);
                        sumQdHj_P = 0;
                        sumZgjHj_P = 0;
                    }

                    dicList = new Dictionary<string, string>();
                    dicList.Add("Xh", "");
                    dicList.Add("Bh", person.Bh);
                    dicList.Add("Mc", person.Mc);
                    dicList.Add("Xmtz", person.Mc);
                    dicList.Add("Dw", "");
                    dicList.Add("Sl", "");
                    dicList.Add("Dj", "");
                    dicList.Add("Hj", "");
                    dicList.Add("Zgj", "");
                    data.ListDicData.Add(dicList);

                    // ListData collects one name per group header, in table order.
                    data.ListData.Add(person.Mc);

                    fbNum++;
                }
                else
                {
                    dicList = new Dictionary<string, string>();
                    dicList.Add("Xh", (index++).ToString());
                    dicList.Add("Bh", person.Bh);
                    dicList.Add("Mc", person.Mc);
                    // Combines up to two labelled blocks into one text. The [项目特征] block comes
                    // from "Qdtz" and the [工程内容] block from "Gznr"; a block is left out when its
                    // source is an empty string. When "Qdtz" is empty, the "Gznr" block still
                    // begins with a newline.
                    dicList.Add("Xmtz", (person.DicData["Qdtz"] == "" ? "" : "[项目特征]\n" + person.DicData["Qdtz"]) + (person.DicData["Gznr"] == "" ? "" : "\n[工程内容]\n" + person.DicData["Gznr"]));
                    dicList.Add("Dw", person.Dw);
                    dicList.Add("Sl", WriteCommon.ConvertToJe(person.Sl.ToString()));
                    dicList.Add("Dj", WriteCommon.ConvertToJe(person.Dj.ToString()));
                    dicList.Add("Hj", WriteCommon.ConvertToJe(person.Hj.ToString()));
                    // The row shows the formatted "Zgj" string. The sums below instead convert it
                    // to a decimal, with an empty string counted as 0.
                    dicList.Add("Zgj", WriteCommon.ConvertToJe(person.DicData["Zgj"]));
                    data.ListDicData.Add(dicList);

                    sumQdHj_P = sumQdHj_P + person.Hj;
                    sumZgjHj_P = sumZgjHj_P + WriteCommon.ConvertToDecimal(person.DicData["Zgj"] == "" ? "0" : person.DicData["Zgj"]);

                    sumQdHj = sumQdHj + person.Hj;
                    sumZgjHj = sumZgjHj + WriteCommon.ConvertToDecimal(person.DicData["Zgj"] == "" ? "0" : person.DicData["Zgj"]);
                }

            }

            // Writes the subtotal for the last group. The loop only closes a group when another
            // FenBu follows it.
            if (fbNum > 0)
            {
                dicList = new Dictionary<string, string>();
                dicList.Add("Xh", "");
                dicList.Add("Bh", "");
                dicList.Add("Mc", "分部小计");
                dicList.Add("Xmtz", "分部小计");
                dicList.Add("Dw", "");
                dicList.Add("Sl", "");
                dicList.Add("Dj", "");
                dicList.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumQdHj_P, 2).ToString()));
                dicList.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumZgjHj_P, 2).ToString()));
                data.ListDicData.Add(dicList);
            }

            // Grand totals are rounded once, after all item amounts have been added at full
            // precision.
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumQdHj, 2).ToString()));
            data.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumZgjHj, 2).ToString()));
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);

            values.Add(data);

            return values;
        }
        #endregion

        #region 重庆（2020）322号 技术措施费
        /// <summary>
        /// Uses the same grouping, numbering and subtotal rules as WriteFbfx_CQ322, applied to the
        /// gc.ListCsxm entries with Cslb 2 instead of gc.ListFbfx.
        /// </summary>
        public static List<ReportData> WriteJscs_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> values = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicList = new Dictionary<string, string>();

            data.ListData = new List<string>();

            decimal sumQdHj = 0;
            decimal sumZgjHj = 0;

            decimal sumQdHj_P = 0;
            decimal sumZgjHj_P = 0;

            int index = 1;
            int fbNum = 0;

            // This filter keeps every DataType, so FenBu entries (group headers) and item entries
            // are both processed below.
            var lstGzcsxm1 = gc.ListCsxm.Where(p => p.Cslb == 2).ToList();
            // Starts at position 1, so the first Cslb 2 entry in list order is left out of the
            // rows and the totals.
            for (int i = 1; i < lstGzcsxm1.Count; i++)
            {
                var person = lstGzcsxm1[i];
                if (person.DataType == EnumDataType.FenBu)
                {
                    if (fbNum > 0)
                    {
                        dicList = new Dictionary<string, string>();
                        dicList.Add("Xh", "");
                        dicList.Add("Bh", "");
                        dicList.Add("Mc", "分部小计");
                        dicList.Add("Xmtz", "分部小计");
                        dicList.Add("Dw", "");
                        dicList.Add("Sl", "");
                        dicList.Add("Dj", "");
                        dicList.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumQdHj_P, 2).ToString()));
                        dicList.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumZgjHj_P, 2).ToString()));
                        data.ListDicData.Add(dicList);
                        sumQdHj_P = 0;
                        sumZgjHj_P = 0;
                    }

                    dicList = new Dictionary<string, string>();
                    dicList.Add("Xh", "");
                    dicList.Add("Bh", person.Bh);
                    dicList.Add("Mc", person.Mc);
                    dicList.Add("Xmtz", person.Mc);
                    dicList.Add("Dw", "");
                    dicList.Add("Sl", "");
                    dicList.Add("Dj", "");
                    dicList.Add("Hj", "");
                    dicList.Add("Zgj", "");
                    data.ListDicData.Add(dicList);

                    data.ListData.Add(person.Mc);

                    fbNum++;
                }
                else
                {
                    dicList = new Dictionary<string, string>();
                    dicList.Add("Xh", (index++).ToString());
                    dicList.Add("Bh", person.Bh);
                    dicList.Add("Mc", person.Mc);
                    dicList.Add("Xmtz", (person.DicData["Qdtz"] == "" ? "" : "[项目特征]\n" + person.DicData["Qdtz"]) + (person.DicData["Gznr"] == "" ? "" : "\n[工程内容]\n" + person.DicData["Gznr"]));
                    dicList.Add("Dw", person.Dw);
                    dicList.Add("Sl", WriteCommon.ConvertToJe(person.Sl.ToString()));
                    dicList.Add("Dj", WriteCommon.ConvertToJe(person.Dj.ToString()));
                    dicList.Add("Hj", WriteCommon.ConvertToJe(person.Hj.ToString()));
                    dicList.Add("Zgj", WriteCommon.ConvertToJe(person.DicData["Zgj"]));
                    data.ListDicData.Add(dicList);

                    sumQdHj_P = sumQdHj_P + person.Hj;
                    sumZgjHj_P = sumZgjHj_P + WriteCommon.ConvertToDecimal(person.DicData["Zgj"] == "" ? "0" : person.DicData["Zgj"]);

                    sumQdHj = sumQdHj + person.Hj;
                    sumZgjHj = sumZgjHj + WriteCommon.ConvertToDecimal(person.DicData["Zgj"] == "" ? "0" : person.DicData["Zgj"]);
                }
            }

            // Writes the subtotal for the last group, since only a following FenBu closes a group
            // inside the loop.
            if (fbNum > 0)
            {
                dicList = new Dictionary<string, string>();
                dicList.Add("Xh", "");
                dicList.Add("Bh", "");
                dicList.Add("Mc", "分部小计");
                dicList.Add("Xmtz", "分部小计");
                dicList.Add("Dw", "");
                dicList.Add("Sl", "");
                dicList.Add("Dj", "");
                dicList.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumQdHj_P, 2).ToString()));
                dicList.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumZgjHj_P, 2).ToString()));
                data.ListDicData.Add(dicList);
            }

            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumQdHj, 2).ToString()));
            data.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumZgjHj, 2).ToString()));
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);

            values.Add(data);

            return values;
        }
        #endregion

        #region 重庆（2020）322号 组织措施费
        /// <summary>
        /// Lists every Cs-level entry of gc.ListCsxm with Cslb 1 as a numbered row showing its
        /// "Jsjc" base, rate and amount. The amounts are summed into DicData "Hj". There are no
        /// groups or subtotals here, and no "Zgj" key is written.
        /// </summary>
        public static List<ReportData> WriteZzcs_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> values = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicList = new Dictionary<string, string>();

            decimal sumQdHj = 0;             
            int index = 1;

            var lstGzcsxm2 = gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs && p.Cslb == 1).ToList();
            foreach (var person in lstGzcsxm2)
            {
                dicList = new Dictionary<string, string>();
                dicList.Add("Xh", (index++).ToString());
                // The "Bh" column takes the entry's own Xh value, while "Xh" takes the running row
                // number.
                dicList.Add("Bh", person.Xh);
                dicList.Add("Mc", person.Mc);
                dicList.Add("Jsjc", person.DicData["Jsjc"]);
                // The rate goes through WriteCommon.ConvertToFl, while amounts use ConvertToJe.
                dicList.Add("Fl", WriteCommon.ConvertToFl(person.Fl.ToString()));
                dicList.Add("Hj", WriteCommon.ConvertToJe(person.Hj.ToString()));
                // "Tzfl" and "Tzje" are always written as empty strings so that every row has the
                // same keys.
                dicList.Add("Tzfl","");
                dicList.Add("Tzje", "");
                dicList.Add("Bz", person.DicData["Bz"]);
                data.ListDicData.Add(dicList);

                sumQdHj = sumQdHj + person.Hj;
            }

            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumQdHj, 2).ToString()));
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);

            values.Add(data);

            return values;
        }
        #endregion

        #region 重庆（2020）322号 招标-组织措施费
        /// <summary>
        /// Produces the same rows as WriteZzcs_CQ322 with the same selection and rates, but the
        /// amount column and the total are left blank.
        /// </summary>
        public static List<ReportData> WriteZBZzcs_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> values = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicList = new Dictionary<string, string>();

            int index = 1;

            var lstZZCsxm2 = gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs && p.Cslb == 1).ToList();
            foreach (var person in lstZZCsxm2)
            {
                dicList = new Dictionary<string, string>();
                dicList.Add("Xh", (index++).ToString());
                dicList.Add("Bh", person.Xh);
                dicList.Add("Mc", person.Mc);
                dicList.Add("Jsjc", person.DicData["Jsjc"]);
                dicList.Add("Fl", WriteCommon.ConvertToFl(person.Fl.ToString()));
                dicList.Add("Hj", "");
                dicList.Add("Tzfl","");
                dicList.Add("Tzje", "");
                dicList.Add("Bz", person.DicData["Bz"]);
                data.ListDicData.Add(dicList);
            }
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", "");
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            values.Add(data);

            return values;
        }
        #endregion

        #region 重庆（2020）322号 其他项目
        /// <summary>
        /// Lists the Qtxm-level entries of gc.ListQtxm in order. Certain Mc values are handled
        /// specially: one entry expands into three rows, two entries merge into one row, and one
        /// entry is replaced by rows taken from gc.ListQtxmEx. DicData "Hj" is the plain sum of the
        /// Hj values of all the Qtxm entries.
        /// </summary>
        public static List<ReportData> WriteQtxm_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> values = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicList = new Dictionary<string, string>();

            decimal sumHj = 0;
            // Set after the first claim or site-visa entry, so the two entries produce only one
            // merged row.
            bool isExists = false;
            int index = 1;

            var lstQtxm = gc.ListQtxm.Where(p => p.DataType == EnumDataType.Qtxm).ToList();
            foreach (var person in lstQtxm)
            {
                // This entry produces a parent row and two sub-rows that share one number. With
                // index 2, for example, the rows are "2", "2.1" (left blank) and "2.2", and index
                // then moves to 3. The parent and "2.2" both show this entry's Hj.
                if (person.Mc == "专业工程暂估价")
                {
                    dicList = new Dictionary<string, string>();
                    dicList.Add("Xh", index.ToString());
                    dicList.Add("Mc", "暂估价");
                    dicList.Add("Dw","");
                    dicList.Add("Hj", WriteCommon.ConvertToJe(person.Hj.ToString()));
                    dicList.Add("Bz", "");
                    data.ListDicData.Add(dicList);

                    dicList = new Dictionary<string, string>();
                    dicList.Add("Xh", index + ".1");
                    dicList.Add("Mc", "  材料暂估价");
                    dicList.Add("Dw", "");
                    dicList.Add("Hj", "");
                    dicList.Add("Bz", "");
                    data.ListDicData.Add(dicList);

                    dicList = new Dictionary<string, string>();
                    dicList.Add("Xh", index + ".2");
                    dicList.Add("Mc", "  专业工程暂估价");
                    dicList.Add("Dw", "项");
                    dicList.Add("Hj", WriteCommon.ConvertToJe(person.Hj.ToString()));
                    dicList.Add("Bz", "");
                    data.ListDicData.Add(dicList);
                    index++;
                }
                else if (person.Mc == "索赔计价汇总" || person.Mc == "现场签证计价汇总")
                {
                    if (!isExists)
                    {
                        // Sums both kinds across the whole list at once, so the merged row is
                        // right whichever kind appears first. For example, 200 and 300 give one
                        // row of 500. When the second kind is met later it adds no row.
                        decimal sum1 = gc.ListQtxm.Where(p => p.DataType == EnumDataType.Qtxm && (p.Mc == "索赔计价汇总" || p.Mc =="现场签证计价汇总")).Sum(p => p.Hj);
                        dicList = new Dictionary<string, string>();
                        dicList.Add("Xh", (index++).ToString());
                        dicList.Add("Mc", "索赔与现场签证");
                        dicList.Add("Dw", "");
                        dicList.Add("Hj", WriteCommon.ConvertToJe(sum1.ToString()));
                        dicList.Add("Bz", "");
                        data.ListDicData.Add(dicList);
                        isExists = true;
                    }
                }
                else if (person.Mc == "暂列金额")
                {
                    dicList = new Dictionary<string, string>();
                    dicList.Add("Xh", (index++).ToString());
                    dicList.Add("Mc", person.Mc);
                    dicList.Add("Dw", "项");
                    dicList.Add("Hj", WriteCommon.ConvertToJe(person.Hj.ToString()));
                    dicList.Add("Bz", "");
                    data.ListDicData.Add(dicList);
                }
                else if (person.Mc == "其他")
                {
                    // Instead of a row for this entry itself, each Normal3 entry of gc.ListQtxmEx
                    // becomes its own numbered row.
                    var lstQtxmex = gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Normal3).ToList();
                    foreach (var qt in lstQtxmex)
                    {
                        dicList = new Dictionary<string, string>();
                        dicList.Add("Xh", (index++).ToString());
                        dicList.Add("Mc", qt.Mc);
                        dicList.Add("Dw","");
                        dicList.Add("Hj", WriteCommon.ConvertToJe(qt.Hj.ToString()));
                        dicList.Add("Bz", "");
                        data.ListDicData.Add(dicList);
                    }
                }
                else
                {
                    dicList = new Dictionary<string, string>();
                    dicList.Add("Xh", (index++).ToString());
                    dicList.Add("Mc", person.Mc);
                    dicList.Add("Dw","");
                    dicList.Add("Hj", WriteCommon.ConvertToJe(person.Hj.ToString()));
                    dicList.Add("Bz", "");
                    data.ListDicData.Add(dicList);
                }
                // Runs for every entry, including the merged claim and site-visa entries and the
                // entry replaced by ListQtxmEx rows. The table total is therefore the sum of the
                // Qtxm entries, not of the rows drawn from gc.ListQtxmEx.
                sumHj = sumHj + person.Hj;
            }

            data.DicData = new Dictionary<string, string>();
            // The total is rounded once here. The row amounts above are formatted from the raw Hj
            // values.
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumHj, 2).ToString()));
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            values.Add(data);

            return values;
        }
        #endregion

    }
}
