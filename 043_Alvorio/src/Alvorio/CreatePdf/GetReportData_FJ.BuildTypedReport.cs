/*
 * Both methods turn a Dwgc's item lists into a one-element list holding a single TableContext. The
 * TableContext has a header RowMap whose title is built around gc.Mc and gc.Bh, one string
 * dictionary per table row in RowMaps, and a RowMap sum entry. That sum is a running decimal
 * rounded to two places and formatted by WriteCommon.ConvertToJe. BuildTypedReport walks
 * gc.ListQtxmEx and picks its layout by whether any item has DataType 配置.
 * BuildGroupedReportBlankRate groups gc.ListDwhz by Fylb and emits rows for only three Fylb
 * values. Every column and RowMap key is text returned by NativeCryptoHelper.DecryptPayloadText
 * for a numeric id.
 */
namespace Alvorio.CreatePdf
{
    using DataBaseInterFace.Model;
    using ReportModels2;
    using Resources;
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Collections.Generic;

    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// Builds the table from gc.ListQtxmEx; args1 and args2 are not read, and the result always
        /// holds exactly one TableContext.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildTypedReport(Dwgc gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext item = new TableContext();
            // NameList stays empty unless the 配置 layout runs; that layout appends one entry per
            // 一级工程指标 item.
            item.SetNameList(new List<string>());
            item.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> value = new Dictionary<string, string>();
            item.SetRowMap(new Dictionary<string, string>());
            // The header title is three fixed texts interleaved with gc.Mc and gc.Bh.
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + gc.Bh + NativeCryptoHelper.DecryptPayloadText(20558));
            // Starts at zero and collects the Hj values that count toward the RowMap sum written
            // after the loop.
            decimal num = new decimal();
            foreach (QingBiaoData data in gc.ListQtxmEx)
            {
                // This test gives the same answer for every item. If any item in the list is 配置,
                // every item takes this branch and the 经济指标 branch below is never reached.
                if (gc.ListQtxmEx.Where(delegate (QingBiaoData n)
                {
                    return n.DataType == EnumDataType.配置;
                }).Count() > 0)
                {
                    // In the 配置 layout only 一级工程指标 items make rows. Each one gives a parent row,
                    // one row per child, then a closing row; items of any other type add nothing.
                    if (data.DataType == EnumDataType.一级工程指标)
                    {
                        value = new Dictionary<string, string>();
                        // The parent row leaves the four middle columns empty and shows only its
                        // own Hj in the last column.
                        value.Add(NativeCryptoHelper.DecryptPayloadText(11678), data.Xh);
                        value.Add(NativeCryptoHelper.DecryptPayloadText(12252), data.Mc);
                        value.Add(NativeCryptoHelper.DecryptPayloadText(22096), "");
                        value.Add(NativeCryptoHelper.DecryptPayloadText(22108), "");
                        value.Add(NativeCryptoHelper.DecryptPayloadText(18948), "");
                        value.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                        value.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(data.Hj.ToString()));
                        item.GetRowMaps().Add(value);
                        // Only the parent's Hj is summed; the children's Hj values are displayed
                        // but never added to num.
                        num += data.Hj;
                        foreach (QingBiaoData data2 in data.Children)
                        {
                            value = new Dictionary<string, string>();
                            value.Add(NativeCryptoHelper.DecryptPayloadText(11678), data2.Xh);
                            value.Add(NativeCryptoHelper.DecryptPayloadText(12252), data2.Mc);
                            value.Add(NativeCryptoHelper.DecryptPayloadText(22096), WriteCommon.ConvertToJe(data2.Dj.ToString()));
                            // These two columns are copied from the child's DicData under the same
                            // key, so every child needs both keys present.
                            value.Add(NativeCryptoHelper.DecryptPayloadText(22108), data2.DicData[NativeCryptoHelper.DecryptPayloadText(22108)]);
                            value.Add(NativeCryptoHelper.DecryptPayloadText(18948), data2.DicData[NativeCryptoHelper.DecryptPayloadText(18948)]);
                            value.Add(NativeCryptoHelper.DecryptPayloadText(18922), WriteCommon.ConvertToFl(data2.Fl.ToString()));
                            value.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(data2.Hj.ToString()));
                            item.GetRowMaps().Add(value);
                        }
                        // The closing row puts the text for id 20858 in every column except the
                        // last, which repeats the parent's Hj. The same text is also appended to
                        // NameList.
                        value = new Dictionary<string, string>();
                        value.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(20858));
                        value.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(20858));
                        value.Add(NativeCryptoHelper.DecryptPayloadText(22096), NativeCryptoHelper.DecryptPayloadText(20858));
                        value.Add(NativeCryptoHelper.DecryptPayloadText(22108), NativeCryptoHelper.DecryptPayloadText(20858));
                        value.Add(NativeCryptoHelper.DecryptPayloadText(18948), NativeCryptoHelper.DecryptPayloadText(20858));
                        value.Add(NativeCryptoHelper.DecryptPayloadText(18922), NativeCryptoHelper.DecryptPayloadText(20858));
                        value.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(data.Hj.ToString()));
                        item.GetRowMaps().Add(value);
                        item.GetNameList().Add(NativeCryptoHelper.DecryptPayloadText(20858));
                    }
                    // Skips the 经济指标 branch so no item is handled twice.
                    continue;
                }
                // Without any 配置 item the table is flat: one row per 经济指标 item, and other types
                // are dropped.
                if (data.DataType == EnumDataType.经济指标)
                {
                    value = new Dictionary<string, string>();
                    value.Add(NativeCryptoHelper.DecryptPayloadText(11678), data.Xh);
                    value.Add(NativeCryptoHelper.DecryptPayloadText(12252), data.Mc);
                    value.Add(NativeCryptoHelper.DecryptPayloadText(22096), WriteCommon.ConvertToJe(data.Dj.ToString()));
                    value.Add(NativeCryptoHelper.DecryptPayloadText(22108), data.DicData[NativeCryptoHelper.DecryptPayloadText(22108)]);
                    value.Add(NativeCryptoHelper.DecryptPayloadText(18948), data.DicData[NativeCryptoHelper.DecryptPayloadText(18948)]);
                    value.Add(NativeCryptoHelper.DecryptPayloadText(18922), WriteCommon.ConvertToFl(data.Fl.ToString()));
                    value.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(data.Hj.ToString()));
                    // Every 经济指标 row is shown, but only those whose Xmlb matches one of two texts
                    // feed the sum. For example, Hj 100.50 (matching) and 40 (not matching) give a
                    // sum of 100.50.
                    if ((data.Xmlb == NativeCryptoHelper.DecryptPayloadText(14194)) || (data.Xmlb == NativeCryptoHelper.DecryptPayloadText(14214)))
                    {
                        num += data.Hj;
                    }
                    item.GetRowMaps().Add(value);
                }
            }
            // Added after the loop so the sum covers every counted row; it is rounded to two
            // places before formatting.
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(num, 2).ToString()));
            list.Add(item);
            return list;
        }

        /// <summary>
        /// Builds the table from gc.ListDwhz grouped by Fylb. It returns null when gc.DicData under
        /// id 26066 equals the text for id 14214, so callers must handle a null list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildGroupedReportBlankRate(Dwgc gc, string args1, string args2)
        {
            if (gc.DicData[NativeCryptoHelper.DecryptPayloadText(26066)] == NativeCryptoHelper.DecryptPayloadText(14214))
            {
                return null;
            }
            List<TableContext> list = new List<TableContext>();
            TableContext item = new TableContext();
            // Unlike BuildTypedReport, NameList is never set here.
            item.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> value = new Dictionary<string, string>();
            item.SetRowMap(new Dictionary<string, string>());
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + gc.Bh + NativeCryptoHelper.DecryptPayloadText(20558));
            decimal num = new decimal();
            // Groups items by Fylb. A null Fylb makes ContainsKey throw, and every list created
            // here has at least one item.
            Dictionary<string, List<QingBiaoData>> dictionary = new Dictionary<string, List<QingBiaoData>>();
            foreach (QingBiaoData data in gc.ListDwhz)
            {
                if (!dictionary.ContainsKey(data.Fylb))
                {
                    dictionary.Add(data.Fylb, new List<QingBiaoData>());
                }
                dictionary[data.Fylb].Add(data);
            }
            // num2 counts top-level row numbers shared by all three groups. num3 numbers sub-rows
            // and is never reset, so sub-numbers keep rising across parents.
            int num2 = 0;
            int num3 = 1;
            foreach (KeyValuePair<string, List<QingBiaoData>> pair in dictionary)
            {
                // For this group only the first item becomes a row; any further items with the
                // same Fylb are ignored.
                if (pair.Key == NativeCryptoHelper.DecryptPayloadText(14230))
                {
                    value = new Dictionary<string, string>();
                    QingBiaoData data2 = pair.Value[0];
                    value.Add(NativeCryptoHelper.DecryptPayloadText(11678), (++num2).ToString());
                    value.Add(NativeCryptoHelper.DecryptPayloadText(12252), data2.Mc);
                    value.Add(NativeCryptoHelper.DecryptPayloadText(18948), data2.DicData[NativeCryptoHelper.DecryptPayloadText(18948)]);
                    value.Add(NativeCryptoHelper.DecryptPayloadText(22120), WriteCommon.ConvertToJe(data2.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                    // The rate column is left empty here and in the next group; only the third
                    // group fills it.
                    value.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                    value.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(data2.Hj.ToString()));
                    item.GetRowMaps().Add(value);
                    num += data2.Hj;
                }
                // Every item in this group becomes a row, but none of their Hj values is added to
                // num.
                if (pair.Key == NativeCryptoHelper.DecryptPayloadText(14252))
                {
                    foreach (QingBiaoData data2 in pair.Value)
                    {
                        value = new Dictionary<string, string>();
                        // An Xh longer than one character marks a sub-row. For example, with num2
                        // at 1, items with Xh "2", "2.1", "2.2" get 2, then 2 and 1 joined by the
                        // separator text, then 2 and 2.
                        if (data2.Xh.Length > 1)
                        {
                            value.Add(NativeCryptoHelper.DecryptPayloadText(11678), num2.ToString() + NativeCryptoHelper.DecryptPayloadText(11778) + num3++.ToString());
                        }
                        else
                        {
                            value.Add(NativeCryptoHelper.DecryptPayloadText(11678), (++num2).ToString());
                        }
                        value.Add(NativeCryptoHelper.DecryptPayloadText(12252), data2.Mc);
                        value.Add(NativeCryptoHelper.DecryptPayloadText(18948), data2.DicData[NativeCryptoHelper.DecryptPayloadText(18948)]);
                        value.Add(NativeCryptoHelper.DecryptPayloadText(22120), WriteCommon.ConvertToJe(data2.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                        value.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                        value.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(data2.Hj.ToString()));
                        item.GetRowMaps().Add(value);
                    }
                }
                // Like the first group, only the first item is used. Its Fl fills the rate column
                // and its Hj joins the sum.
                if (pair.Key == NativeCryptoHelper.DecryptPayloadText(14274))
                {
                    value = new Dictionary<string, string>();
                    QingBiaoData data3 = pair.Value[0];
                    value.Add(NativeCryptoHelper.DecryptPayloadText(11678), (++num2).ToString());
                    value.Add(NativeCryptoHelper.DecryptPayloadText(12252), data3.Mc);
                    value.Add(NativeCryptoHelper.DecryptPayloadText(18948), data3.DicData[NativeCryptoHelper.DecryptPayloadText(18948)]);
                    value.Add(NativeCryptoHelper.DecryptPayloadText(22120), WriteCommon.ConvertToJe(data3.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                    value.Add(NativeCryptoHelper.DecryptPayloadText(18922), WriteCommon.ConvertToFl(data3.Fl.ToString()));
                    value.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(data3.Hj.ToString()));
                    item.GetRowMaps().Add(value);
                    num += data3.Hj;
                }
            }
            // The sum is the first group's Hj plus the third group's Hj. For example, 300 and 45.5
            // give 345.50 before formatting.
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(num, 2).ToString()));
            list.Add(item);
            return list;
        }
    }
}
