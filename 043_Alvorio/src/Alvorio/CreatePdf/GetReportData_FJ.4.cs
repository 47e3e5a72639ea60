/*
 * Builds the row data for two report tables from a ReportData: an itemized listing of sub-items
 * and measure items with subtotals and grand totals, and a list of measure items with one total.
 * Each method creates a single TableContext and adds one string dictionary per printed row to its
 * RowMaps, keyed by column names such as xh, bh, mc, gclb, jgdw, zj, jz, jzh and je. A separate
 * RowMap holds the footer totals, and the table is returned in a one-element list. Amounts are
 * formatted through WriteCommon.ConvertToJe or ConvertToFl, and totals are rounded with
 * WriteCommon.MathRound to two places. Neither method reads args1 or args2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using DataBaseInterFace;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        ///<summary>分部分项</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteFbfx_QH(ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext reportData = new TableContext();
            reportData.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // CountMap records the name of each level-5 group heading once, with a count of zero.
            reportData.SetCountMap(new Dictionary<string, int>());
            // totalHj sums Hj over every numbered row from both lists, and jsgzTotalHj sums those
            // same rows' "je" values; heading and subtotal rows add nothing. Both feed the footer
            // RowMap.
            decimal totalHj = 0;
            decimal jsgzTotalHj = 0;
            int num = 1;
            // ccJf filters measure items by level, and -1 means no filter. If a sub-item entry's
            // name contains the marker text, the level of the first such entry becomes the only
            // level of measure items printed and summed. For example, a marker entry at Level 3
            // keeps Level 3 measure items and skips Level 4 ones.
            int ccJf = -1;
            if (gc.ListFbfx.Any(p => p.DataType == EnumDataType.分部分项 && p.Mc.Contains("单位工程(不含船闸阶段)")))
            {
                // FirstOrDefault finds a match here because Any has just confirmed one, and it
                // takes the first in list order.
                ccJf = gc.ListFbfx.FirstOrDefault(p => p.DataType == EnumDataType.分部分项 && p.Mc.Contains("单位工程(不含船闸阶段)")).Level;
            }
            foreach (QingBiaoData dwgcData in gc.ListFbfx)
            {
                if (dwgcData.DataType == EnumDataType.分部分项)
                {
                    #region 添加归集金额
                    // A level-5 group gets a heading row before its children, with its name in
                    // both mc and gclb and its own Hj in jzh. That Hj is shown but not added to
                    // totalHj; only the children contribute.
                    if (dwgcData.Level == 5)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("xh", "");
                        dic.Add("bh", "");
                        dic.Add("mc", dwgcData.Mc);
                        dic.Add("gclb", dwgcData.Mc);
                        dic.Add("jgdw", "");
                        dic.Add("zj", "");
                        dic.Add("jz", "");
                        dic.Add("jzh", WriteCommon.ConvertToJe(dwgcData.Hj.ToString()));
                        dic.Add("je", "");
                        reportData.GetRowMaps().Add(dic);
                        // The guard is needed because Dictionary.Add throws on a duplicate key.
                        // Two level-5 groups with the same name leave a single entry.
                        if (!reportData.GetCountMap().ContainsKey(dwgcData.Mc))
                        {
                            reportData.GetCountMap().Add(dwgcData.Mc, 0);
                        }
                    }
                    #endregion
                    // Each child becomes a numbered row, and gclb takes the child's Xmtz.
                    foreach (QingBiaoData fbfx in dwgcData.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("xh", num++ + "");
                        dic.Add("bh", fbfx.Bh);
                        dic.Add("mc", fbfx.Mc);
                        dic.Add("gclb", fbfx.Xmtz);
                        dic.Add("jgdw", fbfx.Dw);
                        dic.Add("zj", WriteCommon.ConvertToJe(fbfx.Sl.ToString()));
                        dic.Add("jz", WriteCommon.ConvertToJe(fbfx.Dj.ToString()));
                        dic.Add("jzh", WriteCommon.ConvertToJe(fbfx.Hj.ToString()));
                        // "je" is already a string, so it goes straight to ConvertToJe, while the
                        // decimal fields are converted with ToString first.
                        dic.Add("je", WriteCommon.ConvertToJe(fbfx.DicData["je"]));
                        reportData.GetRowMaps().Add(dic);
                        totalHj += fbfx.Hj;

                        jsgzTotalHj += fbfx.DicData["je"].ConvertToDecimal();
                    }
                    // The subtotal row appears only for groups with children. It shows the group's
                    // own Hj and "je" rather than the sums built in the loop above.
                    if (dwgcData.Children.Count > 0)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("xh", "");
                        dic.Add("bh", "");
                        dic.Add("mc", "分部小计");
                        dic.Add("gclb", "");
                        dic.Add("jgdw", "");
                        dic.Add("zj", "");
                        dic.Add("jz", "");
                        dic.Add("jzh", WriteCommon.ConvertToJe(dwgcData.Hj.ToString()));
                        dic.Add("je", WriteCommon.ConvertToJe(dwgcData.DicData["je"]));
                        reportData.GetRowMaps().Add(dic);
                    }
                }
                else if (dwgcData.DataType == EnumDataType.措施项目)
                {
                    // A measure item is printed and summed only when no marker was found or when
                    // its level equals the marker's level.
                    if (ccJf == -1 || dwgcData.Level == ccJf)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("xh", num++ + "");
                        dic.Add("bh", dwgcData.Bh);
                        dic.Add("mc", dwgcData.Mc);
                        dic.Add("gclb", dwgcData.Xmtz);
                        dic.Add("jgdw", dwgcData.Dw);
                        dic.Add("zj", WriteCommon.ConvertToJe(dwgcData.Sl.ToString()));
                        dic.Add("jz", WriteCommon.ConvertToJe(dwgcData.Dj.ToString()));
                        dic.Add("jzh", WriteCommon.ConvertToJe(dwgcData.Hj.ToString()));
                        dic.Add("je", WriteCommon.ConvertToJe(dwgcData.DicData["je"]));
                        reportData.GetRowMaps().Add(dic);
                        totalHj += dwgcData.Hj;

                        jsgzTotalHj += dwgcData.DicData["je"].ConvertToDecimal();
                    }
                }
            }
            // The first pass over ListCsxm only totals Hj and "je", so that the measure-item
            // subtotal row can be written before the rows it sums. It applies the same filters as
            // the second pass, so the figures match, and both passes skip entries of type 费用.
            decimal tempCsxmJe = 0;
            decimal tempCsxmJeh = 0;
            num = 1;
            // ccJf is recomputed from ListCsxm alone, independent of the value found in ListFbfx;
            // num restarts the row numbering at 1.
            ccJf = -1;
            if (gc.ListCsxm.Any(p => p.DataType == EnumDataType.分部分项 && p.Mc.Contains("单位工程(不含船闸阶段)")))
            {
                ccJf = gc.ListCsxm.FirstOrDefault(p => p.DataType == EnumDataType.分部分项 && p.Mc.Contains("单位工程(不含船闸阶段)")).Level;
            }
            foreach (QingBiaoData dwgcData in gc.ListCsxm.Where(p => p.DataType != EnumDataType.费用))
            {
                if (dwgcData.DataType == EnumDataType.分部分项)
                {
                    foreach (QingBiaoData csxm in dwgcData.Children)
                    {
                        // Children of sub-item entries are summed without any level filter.
                        tempCsxmJe += csxm.Hj;

                        tempCsxmJeh += csxm.DicData["je"].ConvertToDecimal();
                    }
                }
                else if (dwgcData.DataType == EnumDataType.措施项目)
                {
                    if (ccJf == -1 || dwgcData.Level == ccJf)
                    {
                        tempCsxmJe += dwgcData.Hj;

                        tempCsxmJeh += dwgcData.DicData["je"].ConvertToDecimal();
                    }
                }
            }
            // The heading subtotal shows only the rounded Hj sum and leaves je blank.
            dic = new Dictionary<string, string>();
            dic.Add("xh", "");
            dic.Add("bh", "");
            dic.Add("mc", "措施项目小计");
            dic.Add("gclb", "");
            dic.Add("jgdw", "");
            dic.Add("zj", "");
            dic.Add("jz", "");
            dic.Add("jzh", WriteCommon.ConvertToJe(WriteCommon.MathRound(tempCsxmJe, 2).ToString()));
            dic.Add("je", "");
            reportData.GetRowMaps().Add(dic);
            // The second pass prints the same entries the first pass summed; gclb here comes from
            // DicData["gclb"] rather than from Xmtz.
            foreach (QingBiaoData dwgcData in gc.ListCsxm.Where(p => p.DataType != EnumDataType.费用))
            {
                if (dwgcData.DataType == EnumDataType.分部分项)
                {
                    foreach (QingBiaoData csxm in dwgcData.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("xh", num++ + "");
                        dic.Add("bh", csxm.Bh);
                        dic.Add("mc", csxm.Mc);
                        dic.Add("gclb", csxm.DicData["gclb"]);
                        dic.Add("jgdw", csxm.Dw);
                        dic.Add("zj", WriteCommon.ConvertToJe(csxm.Sl.ToString()));
                        dic.Add("jz", WriteCommon.ConvertToJe(csxm.Dj.ToString()));
                        dic.Add("jzh", WriteCommon.ConvertToJe(csxm.Hj.ToString()));
                        dic.Add("je", WriteCommon.ConvertToJe(csxm.DicData["je"]));
                        reportData.GetRowMaps().Add(dic);
                        totalHj += csxm.Hj;

                        jsgzTotalHj += csxm.DicData["je"].ConvertToDecimal();
                    }
                }
                else if (dwgcData.DataType == EnumDataType.措施项目)
                {
                    if (ccJf == -1 || dwgcData.Level == ccJf)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("xh", num++ + "");
                        dic.Add("bh", dwgcData.Bh);
                        dic.Add("mc", dwgcData.Mc);
                        dic.Add("gclb", dwgcData.DicData["gclb"]);
                        dic.Add("jgdw", dwgcData.Dw);
                        dic.Add("zj", WriteCommon.ConvertToJe(dwgcData.Sl.ToString()));
                        dic.Add("jz", WriteCommon.ConvertToJe(dwgcData.Dj.ToString()));
                        dic.Add("jzh", WriteCommon.ConvertToJe(dwgcData.Hj.ToString()));
                        dic.Add("je", WriteCommon.ConvertToJe(dwgcData.DicData["je"]));
                        reportData.GetRowMaps().Add(dic);
                        totalHj += dwgcData.Hj;

                        jsgzTotalHj += dwgcData.DicData["je"].ConvertToDecimal();
                    }
                }
            }
            // The closing subtotal repeats the heading's jzh and adds the rounded "je" sum. For
            // example, items with Hj 120.50 and 30.25 give 150.75 in both rows.
            dic = new Dictionary<string, string>();
            dic.Add("xh", "");
            dic.Add("bh", "");
            dic.Add("mc", "分部小计");
            dic.Add("gclb", "");
            dic.Add("jgdw", "");
            dic.Add("zj", "");
            dic.Add("jz", "");
            dic.Add("jzh", WriteCommon.ConvertToJe(WriteCommon.MathRound(tempCsxmJe, 2).ToString()));
            dic.Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(tempCsxmJeh, 2).ToString()));
            reportData.GetRowMaps().Add(dic);
            // The footer RowMap carries the grand totals, rounded to two places: jzh from totalHj
            // and je from jsgzTotalHj.
            reportData.SetRowMap(new Dictionary<string, string>());
            reportData.GetRowMap().Add("jzh", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalHj, 2).ToString()));
            reportData.GetRowMap().Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(jsgzTotalHj, 2).ToString()));
            list.Add(reportData);
            return list;
        }
        
        ///<summary>主要措施项目清单</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteZjcs_QH(ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext reportData = new TableContext();
            reportData.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal totalHj = 0;
            int num = 1;
            // Every entry of ListCsxm that is not of type 费用 becomes one row, whatever its type or
            // level. Children are not expanded and no marker-level filter applies.
            foreach (QingBiaoData csxm in gc.ListCsxm.Where(p => p.DataType != EnumDataType.费用))
            {
                dic = new Dictionary<string, string>();
                dic.Add("xh", num++ + "");
                // bh is filled from Xh, not Bh.
                dic.Add("bh", csxm.Xh);
                dic.Add("mc", csxm.Mc);
                dic.Add("gclb", csxm.DicData["gclb"]);

                // The jgdw column carries the rate Fl formatted by ConvertToFl, and zj carries Hj.
                // The isl, jz and jzh columns stay blank.
                dic.Add("jgdw", WriteCommon.ConvertToFl(csxm.Fl.ToString()));
                dic.Add("zj", WriteCommon.ConvertToJe(csxm.Hj.ToString()));
                dic.Add("isl", "");
                dic.Add("jz", "");
                dic.Add("jzh", "");
                // Entries whose Xmlb is "综合费用" are still printed but left out of the total. For
                // example, entries with Hj 200, 50 (综合费用) and 30 give a total of 230.
                if (csxm.Xmlb != "综合费用")
                {
                    totalHj += csxm.Hj;
                }
                reportData.GetRowMaps().Add(dic);
            }
            // The footer has only the rounded total in jzh.
            reportData.SetRowMap(new Dictionary<string, string>());
            reportData.GetRowMap().Add("jzh", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalHj, 2).ToString()));
            list.Add(reportData);
            return list;
        }
    }
}
