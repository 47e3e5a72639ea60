/*
 * Builds the table data for several printed cost reports. Each public method reads one list from a
 * project (XmData) or from a unit work (Dwgc) and turns each selected QingBiaoData entry into a
 * row dictionary with string keys. It returns a TableContext whose header map holds a title and,
 * in every method except BuildOtherItemsIndicatorReport, totals summed as decimal and passed
 * through WriteCommon.MathRound with two places before WriteCommon.ConvertToJe formats them. All
 * keys and fixed texts come from NativeCryptoHelper.DecryptPayloadText by numeric id. Each method
 * works only on its arguments and static helpers, so the methods can be called in any order.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {


        /// <summary>
        /// 获取其他项目汇总表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext BuildOtherItemsReport(XmData xm, string args1, string args2)
        {
            // The table starts with an empty row list, a header map and an empty name list. Rows
            // are appended as the source list is enumerated, so report order follows the order of
            // ListQtxm.
            TableContext table = new TableContext();
            table.SetRowMaps(new List<Dictionary<string, string>>());
            table.SetRowMap(new Dictionary<string, string>());
            // The header title is the text for id 24362 followed by the project name. It is stored
            // under key 12252, which rows also use for their Mc cell.
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + xm.Xmxx.Mc);
            Dictionary<string, string> row = new Dictionary<string, string>();
            table.SetNameList(new List<string>());
            // Running decimal sum of Hj for parent items only. Child rows taken from ListQtxmEx
            // are never added, so a parent's amount is counted once even when its children are
            // listed under it.
            decimal total = default(decimal);
            // Keeps only items whose Xmlb differs from the texts for ids 14252, 18806 and 18796.
            // Each comparison calls DecryptPayloadText again for every element.
            foreach (QingBiaoData item in xm.xmdw.ListQtxm.Where(delegate (QingBiaoData w)
            {
                bool result;
                if (w.Xmlb != NativeCryptoHelper.DecryptPayloadText(14252) && w.Xmlb != NativeCryptoHelper.DecryptPayloadText(18806))
                {
                    result = (w.Xmlb != NativeCryptoHelper.DecryptPayloadText(18796));
                }
                else
                {
                    result = false;
                }
                return result;
            }))
            {
                // These are the same three exclusions the filter applies, so every item that
                // reaches this point adds its Hj to the total.
                if (item.Xmlb != NativeCryptoHelper.DecryptPayloadText(14252) && item.Xmlb != NativeCryptoHelper.DecryptPayloadText(18806) && item.Xmlb != NativeCryptoHelper.DecryptPayloadText(18796))
                {
                    total += item.Hj;
                }
                if (item.Xmlb != NativeCryptoHelper.DecryptPayloadText(14252))
                {
                    row = new Dictionary<string, string>();
                    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), item.Xh);
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item.Hj.ToString()));
                    // Column 18730 is always set to an empty string, so parent and child rows both
                    // carry the same four keys.
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    table.GetRowMaps().Add(row);
                    // For Xmlb 14194, the matching children are written directly after their
                    // parent row, before the next parent is read.
                    if (item.Xmlb == NativeCryptoHelper.DecryptPayloadText(14194))
                    {
                        // A child is a ListQtxmEx entry whose Xh starts with the parent Xh and is
                        // exactly three characters longer. With parent Xh "3", the entry "3001"
                        // matches, but "3" and "30011" do not. This uses the culture-sensitive
                        // IndexOf overload, and the whole list is scanned again for each parent.
                        foreach (QingBiaoData child in from w in xm.xmdw.ListQtxmEx
                                                       where w.Xh.IndexOf(item.Xh) == 0 && w.Xh.Length == item.Xh.Length + 3
                                                       select w)
                        {
                            row = new Dictionary<string, string>();
                            // The child sequence cell joins the parent Xh, the separator text for
                            // id 11778 and the child Xh, for example "3" + separator + "3001". The
                            // child Xh already begins with the parent prefix.
                            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), item.Xh + NativeCryptoHelper.DecryptPayloadText(11778) + child.Xh);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), child.Mc);
                            // Child amounts are only formatted, not rounded, and are not added to
                            // the total.
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(child.Hj.ToString()));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                            table.GetRowMaps().Add(row);
                        }
                        // Once the children are written, the remaining Xmlb checks for this item
                        // are skipped.
                        continue;
                    }
                    if (item.Xmlb == NativeCryptoHelper.DecryptPayloadText(18806))
                    {
                        foreach (QingBiaoData child in from w in xm.xmdw.ListQtxmEx
                                                       where w.Xh.IndexOf(item.Xh) == 0 && w.Xh.Length == item.Xh.Length + 3
                                                       select w)
                        {
                            row = new Dictionary<string, string>();
                            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), item.Xh + NativeCryptoHelper.DecryptPayloadText(11778) + child.Xh);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), child.Mc);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(child.Hj.ToString()));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                            table.GetRowMaps().Add(row);
                        }
                        continue;
                    }
                    // Xmlb 14230 expands its children by the same rule. It needs no continue
                    // because it is the last check in the loop.
                    if (item.Xmlb == NativeCryptoHelper.DecryptPayloadText(14230))
                    {
                        foreach (QingBiaoData child in from w in xm.xmdw.ListQtxmEx
                                                       where w.Xh.IndexOf(item.Xh) == 0 && w.Xh.Length == item.Xh.Length + 3
                                                       select w)
                        {
                            row = new Dictionary<string, string>();
                            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), item.Xh + NativeCryptoHelper.DecryptPayloadText(11778) + child.Xh);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), child.Mc);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(child.Hj.ToString()));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                            table.GetRowMaps().Add(row);
                        }
                    }
                }
            }
            // The total goes into the header only after all rows are built. Rounding happens here,
            // on the sum, and never on each row's Hj.
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            return table;
        }

        /// <summary>
        /// Lists only ListQtxm items whose Xmlb equals the text for id 18796, the type
        /// BuildOtherItemsReport leaves out. Rows here have three cells with no empty 18730 column,
        /// and no total is written to the header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext BuildOtherItemsIndicatorReport(XmData xm, string args1, string args2)
        {
            TableContext table = new TableContext();
            table.SetRowMaps(new List<Dictionary<string, string>>());
            table.SetRowMap(new Dictionary<string, string>());
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + xm.Xmxx.Mc);
            Dictionary<string, string> row = new Dictionary<string, string>();
            table.SetNameList(new List<string>());
            foreach (QingBiaoData item in from w in xm.xmdw.ListQtxm
                                          where w.Xmlb == NativeCryptoHelper.DecryptPayloadText(18796)
                                          select w)
            {
                // Parent rows and child expansion follow the same layout, Xh prefix-plus-three
                // rule and separator as BuildOtherItemsReport, minus the empty column.
                if (item.Xmlb != NativeCryptoHelper.DecryptPayloadText(14252))
                {
                    row = new Dictionary<string, string>();
                    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), item.Xh);
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item.Hj.ToString()));
                    table.GetRowMaps().Add(row);
                    if (item.Xmlb == NativeCryptoHelper.DecryptPayloadText(14194))
                    {
                        // For each matching parent, the whole ListQtxmEx list is scanned again,
                        // and children are appended in their list order.
                        foreach (QingBiaoData child in from w in xm.xmdw.ListQtxmEx
                                                       where w.Xh.IndexOf(item.Xh) == 0 && w.Xh.Length == item.Xh.Length + 3
                                                       select w)
                        {
                            row = new Dictionary<string, string>();
                            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), item.Xh + NativeCryptoHelper.DecryptPayloadText(11778) + child.Xh);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), child.Mc);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(child.Hj.ToString()));
                            table.GetRowMaps().Add(row);
                        }
                        continue;
                    }
                    if (item.Xmlb == NativeCryptoHelper.DecryptPayloadText(18806))
                    {
                        foreach (QingBiaoData child in from w in xm.xmdw.ListQtxmEx
                                                       where w.Xh.IndexOf(item.Xh) == 0 && w.Xh.Length == item.Xh.Length + 3
                                                       select w)
                        {
                            row = new Dictionary<string, string>();
                            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), item.Xh + NativeCryptoHelper.DecryptPayloadText(11778) + child.Xh);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), child.Mc);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(child.Hj.ToString()));
                            table.GetRowMaps().Add(row);
                        }
                        continue;
                    }
                    if (item.Xmlb == NativeCryptoHelper.DecryptPayloadText(14230))
                    {
                        foreach (QingBiaoData child in from w in xm.xmdw.ListQtxmEx
                                                       where w.Xh.IndexOf(item.Xh) == 0 && w.Xh.Length == item.Xh.Length + 3
                                                       select w)
                        {
                            row = new Dictionary<string, string>();
                            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), item.Xh + NativeCryptoHelper.DecryptPayloadText(11778) + child.Xh);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), child.Mc);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(child.Hj.ToString()));
                            table.GetRowMaps().Add(row);
                        }
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// 获取人材机汇总表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext BuildLaborPlanReport(XmData xm, string args1, string args2)
        {
            // Rows come from ListRcjhzMx, skipping entries whose Xh is exactly one character long.
            // The sequence cell is a fresh counter starting at 1, not Xh, so skipped entries leave
            // no gaps. For example, three entries with Xh lengths 1, 4 and 4 give two rows
            // numbered 1 and 2.
            TableContext table = new TableContext();
            table.SetRowMaps(new List<Dictionary<string, string>>());
            table.SetRowMap(new Dictionary<string, string>());
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + xm.Xmxx.Mc);
            Dictionary<string, string> row = new Dictionary<string, string>();
            table.SetNameList(new List<string>());
            decimal total = default(decimal);
            int index = 1;
            foreach (QingBiaoData item in from w in xm.xmdw.ListRcjhzMx
                                          where w.Xh.Length != 1
                                          select w)
            {
                // Only the rows that are listed feed the total, so the header always matches the
                // sum of the printed Hj cells before rounding.
                total += item.Hj;
                row = new Dictionary<string, string>();
                // The post-increment writes the current number and then advances it, so the first
                // row shows 1.
                row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (index++).ToString());
                row.Add(NativeCryptoHelper.DecryptPayloadText(12214), item.Bh);
                row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                row.Add(NativeCryptoHelper.DecryptPayloadText(12328), item.Dw);
                // Quantity and unit price go through the same ConvertToJe formatting as amounts.
                // Only Hj is summed.
                row.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(item.Sl.ToString()));
                row.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(item.Dj.ToString()));
                row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item.Hj.ToString()));
                table.GetRowMaps().Add(row);
            }
            // The header total is rounded with two places before formatting, while each row's Hj
            // is formatted unrounded.
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            return table;
        }

        /// <summary>
        /// 获取主要人材机汇总表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext BuildMajorLaborPlanReport(XmData xm, string args1, string args2)
        {
            // Same seven-column layout and numbering as BuildLaborPlanReport. Entries are chosen
            // by Bh containing the text for id 18756 anywhere, since IndexOf returns -1 only when
            // it is absent. Xh length is not checked here.
            TableContext table = new TableContext();
            table.SetRowMaps(new List<Dictionary<string, string>>());
            table.SetRowMap(new Dictionary<string, string>());
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + xm.Xmxx.Mc);
            Dictionary<string, string> row = new Dictionary<string, string>();
            table.SetNameList(new List<string>());
            decimal total = default(decimal);
            int index = 1;
            foreach (QingBiaoData item in from w in xm.xmdw.ListRcjhzMx
                                          where w.Bh.IndexOf(NativeCryptoHelper.DecryptPayloadText(18756)) > -1
                                          select w)
            {
                // The total covers only the entries that pass the Bh filter, not the whole
                // ListRcjhzMx list.
                total += item.Hj;
                row = new Dictionary<string, string>();
                row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (index++).ToString());
                row.Add(NativeCryptoHelper.DecryptPayloadText(12214), item.Bh);
                row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                row.Add(NativeCryptoHelper.DecryptPayloadText(12328), item.Dw);
                row.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(item.Sl.ToString()));
                row.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(item.Dj.ToString()));
                row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item.Hj.ToString()));
                table.GetRowMaps().Add(row);
            }
            // Rounding and formatting of the header total match BuildLaborPlanReport.
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            return table;
        }

        /// <summary>
        /// 获取分部费用
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext BuildExpenseSummaryReport(Dwgc gc, string args1, string args2)
        {
            // Works on a single Dwgc rather than a project. The title uses gc.Mc, and rows come
            // from ListFbfx.
            TableContext table = new TableContext();
            table.SetRowMaps(new List<Dictionary<string, string>>());
            table.SetRowMap(new Dictionary<string, string>());
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc);
            Dictionary<string, string> row = new Dictionary<string, string>();
            table.SetNameList(new List<string>());
            decimal total = default(decimal);
            decimal extraTotal = default(decimal);
            int index = 1;
            // Excludes only Xmlb 14252, so the header types filtered out of the other-items report
            // can appear here.
            foreach (QingBiaoData item in gc.ListFbfx.Where(delegate (QingBiaoData w)
            {
                return w.Xmlb != NativeCryptoHelper.DecryptPayloadText(14252);
            }))
            {
                // Two totals are kept side by side: Hj, and the value stored in DicData under key
                // 15814.
                total += item.Hj;
                // Convert.ToDecimal turns the DicData value under key 15814 into a decimal for the
                // second sum. Every listed item therefore needs that entry, and its value must
                // convert, or the loop stops with an exception.
                extraTotal += Convert.ToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
                row = new Dictionary<string, string>();
                row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (index++).ToString());
                row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                // The row amount uses key 21776, while the header total for the same amounts is
                // stored under 18930.
                row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(item.Hj.ToString()));
                // The row shows the stored DicData value through ConvertToJe without rounding. It
                // is parsed only for the sum above.
                row.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
                table.GetRowMaps().Add(row);
            }
            // Both header totals are written after the loop and rounded to two places before
            // formatting. With an empty ListFbfx, both come from a decimal zero.
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            // Key 15814 is used both as a row column and as a header total, since the header map
            // and the row dictionaries are separate.
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound(extraTotal, 2).ToString()));
            return table;
        }
    }
}
