/*
 * Builds the rows of one report table from a ReportData. It walks ListFbfx first, then the entries
 * of ListCsxm that pass a filter, and turns each entry into a dictionary holding the same nine
 * column keys. Group entries are framed by a heading row and a subtotal row. One running counter
 * numbers every detail row across both sections, and two grand totals grow as rows are written.
 * The ListCsxm heading row is added before its items and patched afterwards through a kept
 * reference. All rows go into a single TableContext that is returned in a one-element list, or the
 * method returns null when a flag in gc.DicData matches a fixed value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ReportModels2;
using Resources;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method, so it always shows up as its own
        /// stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteFbfx_HB(ReportData gc, string args1, string args2)
        {
            // The method returns null, not an empty list, when this gc.DicData entry matches, so
            // callers must check for null before using the result.
            if (gc.DicData[NativeCryptoHelper.DecryptPayloadText(26066)] == NativeCryptoHelper.DecryptPayloadText(14214))
            {
                return null;
            }
            List<TableContext> data = new List<TableContext>();
            TableContext row = new TableContext();
            row.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            row.SetNameList(new List<string>());
            // sumhj and sumjz are grand totals over every numbered row of both sections. They are
            // rounded to two places only once, at the end, so no per-row rounding builds up.
            decimal sumhj = 0;
            decimal sumjz = 0;
            // Only detail rows take a number; heading and subtotal rows get an empty one. For
            // example, a Set with two children followed by one JEXM entry gives 1, 2 and 3, and
            // the ListCsxm rows go on from 4.
            int index = 1;
            // A level of -1 means no level filter. If any ListFbfx entry matches IsDataType1First,
            // level becomes the Level of the first entry matching IsDataType1Second, and from then
            // on only JEXM entries at that level are written.
            int level = -1;
            if (gc.ListFbfx.Any(PredicateCache.Instance.IsDataType1First))
            {
                level = gc.ListFbfx.FirstOrDefault(PredicateCache.Instance.IsDataType1Second).Level;
            }
            foreach (QingBiaoData item1 in gc.ListFbfx)
            {
                // A Set entry writes a heading row with only Bh and Mc filled in, with Mc placed
                // in two columns. It then writes one numbered row per child and, when it has
                // children, a subtotal row. Entries with any other DataType write nothing and add
                // nothing to the totals.
                if (item1.DataType == EnumDataType.Set)
                {
                    dic = new Dictionary<string, string>();
                    dic.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                    dic.Add(NativeCryptoHelper.DecryptPayloadText(12214), item1.Bh);
                    dic.Add(NativeCryptoHelper.DecryptPayloadText(12252), item1.Mc);
                    dic.Add(NativeCryptoHelper.DecryptPayloadText(21728), item1.Mc);
                    dic.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                    dic.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    dic.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                    row.GetRowMaps().Add(dic);
                    // NameList collects the text of heading and subtotal rows here, never of
                    // detail rows.
                    row.GetNameList().Add(item1.Mc);
                    foreach (QingBiaoData item2 in item1.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(11678), (index++).ToString());
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(12214), item2.Bh);
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(12252), item2.Mc);
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(21728), item2.Xmtz);
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(12328), item2.Dw);
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(item2.Sl.ToString()));
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(item2.Dj.ToString()));
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        // The same DicData entry is shown through ConvertToJe here and parsed with
                        // ConvertToDecimal below to add to sumjz.
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(item2.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
                        row.GetRowMaps().Add(dic);
                        // The grand totals take each child's Hj, not the Set's own Hj, so each
                        // group is counted only once.
                        sumhj += item2.Hj;
                        sumjz += WriteCommon.ConvertToDecimal(item2.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
                    }
                    // Groups with no children get no subtotal row. Its amounts come from the Set
                    // entry's own Hj and DicData value, not from the children's sums, so the two
                    // can differ when the source data disagree.
                    if (item1.Children.Count > 0)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(12214), "");
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(21740));
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(21728), NativeCryptoHelper.DecryptPayloadText(21740));
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item1.Hj.ToString()));
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(item1.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
                        row.GetRowMaps().Add(dic);
                        row.GetNameList().Add(NativeCryptoHelper.DecryptPayloadText(21740));
                    }
                }
                else if (item1.DataType == EnumDataType.JEXM)
                {
                    // A JEXM entry is written when no level was found or when its Level matches.
                    // Entries at any other level are skipped entirely and add nothing to the
                    // totals.
                    if (level == -1 || item1.Level == level)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(11678), (index++).ToString());
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(12214), item1.Bh);
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(12252), item1.Mc);
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(21728), item1.Xmtz);
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(12328), item1.Dw);
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(item1.Sl.ToString()));
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(item1.Dj.ToString()));
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item1.Hj.ToString()));
                        dic.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(item1.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
                        row.GetRowMaps().Add(dic);
                        sumhj += item1.Hj;
                        sumjz += WriteCommon.ConvertToDecimal(item1.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
                    }
                }
            }
            decimal dejz = 0;decimal dehj = 0;
            // Heading row for the measure-item section. It is written before the loop, and its
            // amount is filled in once the loop has added every item.
            dic = new Dictionary<string, string>();
            dic.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
            dic.Add(NativeCryptoHelper.DecryptPayloadText(12214), "");
            dic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26034));
            dic.Add(NativeCryptoHelper.DecryptPayloadText(21728), NativeCryptoHelper.DecryptPayloadText(26034));
            dic.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
            dic.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
            dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            dic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(dejz, 2).ToString()));
            dic.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            row.GetRowMaps().Add(dic);
            row.GetNameList().Add(NativeCryptoHelper.DecryptPayloadText(26034));
            // deHead keeps a reference to the heading dictionary already stored in RowMaps, so
            // assigning through it after the loop changes that row in place.
            Dictionary<string, string> deHead = dic;
            // Only ListCsxm entries that match IsDataType2Seventh are written. They share index,
            // sumhj and sumjz with the ListFbfx rows.
            foreach (QingBiaoData item1 in gc.ListCsxm.Where(PredicateCache.Instance.IsDataType2Seventh))
            {
                dic = new Dictionary<string, string>();
                dic.Add(NativeCryptoHelper.DecryptPayloadText(11678), (index++).ToString());
                dic.Add(NativeCryptoHelper.DecryptPayloadText(12214), item1.Bh);
                dic.Add(NativeCryptoHelper.DecryptPayloadText(12252), item1.Mc);
                // Here the column keyed 21728 is filled from the entry's DicData, not from Xmtz as
                // in the ListFbfx rows.
                dic.Add(NativeCryptoHelper.DecryptPayloadText(21728), item1.DicData[NativeCryptoHelper.DecryptPayloadText(21728)]);
                dic.Add(NativeCryptoHelper.DecryptPayloadText(12328), item1.Dw);
                dic.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(item1.Sl.ToString()));
                dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(item1.Dj.ToString()));
                dic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item1.Hj.ToString()));
                dic.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(item1.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
                row.GetRowMaps().Add(dic);
                sumhj += item1.Hj;
                sumjz += WriteCommon.ConvertToDecimal(item1.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
                // Section totals are kept apart from the grand totals: dejz gathers Hj and dehj
                // gathers the parsed DicData value.
                dejz += item1.Hj;
                dehj += WriteCommon.ConvertToDecimal(item1.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
            }
            // The heading's amount is replaced with the section total, rounded to two places by
            // WriteCommon.MathRound. For example, items with Hj 10.004 and 5.002 give a dejz of
            // 15.006, which is shown as 15.01.
            deHead[NativeCryptoHelper.DecryptPayloadText(18930)] = WriteCommon.ConvertToJe(WriteCommon.MathRound(dejz, 2).ToString());
            // The section subtotal row is written even when no ListCsxm entry matched, in which
            // case its amounts are zero. Unlike the ListFbfx subtotals, it is not added to
            // NameList.
            dic = new Dictionary<string, string>();
            dic.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
            dic.Add(NativeCryptoHelper.DecryptPayloadText(12214), "");
            dic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(21740));
            dic.Add(NativeCryptoHelper.DecryptPayloadText(21728), NativeCryptoHelper.DecryptPayloadText(21740));
            dic.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
            dic.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
            dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            dic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(dejz, 2).ToString()));
            dic.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound(dehj, 2).ToString()));
            row.GetRowMaps().Add(dic);
            // RowMap, kept apart from RowMaps, holds the grand totals under the same two keys used
            // for the Hj and DicData columns.
            row.SetRowMap(new Dictionary<string, string>());
            row.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(sumhj, 2).ToString()));
            row.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound(sumjz, 2).ToString()));
            // Every row sits in one TableContext, so the returned list always has exactly one
            // element.
            data.Add(row);
            return data;
        }
    }
}
