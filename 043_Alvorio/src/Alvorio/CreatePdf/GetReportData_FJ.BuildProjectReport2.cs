/*
 * Turns a Dwgc's two item lists into report table data: one row dictionary per line plus one
 * summary dictionary of totals. The ListFbfx pass writes a heading row for each DWGC entry. For
 * each DWGC_CHILD_ITEM it writes a row for the item, then one row per child. The ListCsxm pass
 * does the same for CSXM entries, without heading rows. Both passes feed the same four running
 * decimals, and the summary row is built from them only after both loops end. Rows share column
 * keys by reusing the same DecryptPayloadText argument for the same column.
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
        /// Builds a single TableContext whose row list holds every line of the report and whose row
        /// map holds the grand totals. It returns that table wrapped in a list. Rows appear in the
        /// order of the source lists: all ListFbfx rows first, then all ListCsxm rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildProjectReport2(Dwgc gc, string args1, string args2)
        {
            // The returned list only ever receives the one tableContext added at the end.
            List<TableContext> list = new List<TableContext>();
            TableContext tableContext = new TableContext();
            // The row list must exist before either loop calls GetRowMaps().Add on it.
            tableContext.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // d collects the sum of Hj. d2, d3 and d4 collect the three per-item figures that end
            // up under keys 25720, 22032 and 25746 of the summary row.
            decimal d = default(decimal);
            decimal d2 = default(decimal);
            decimal d3 = default(decimal);
            decimal d4 = default(decimal);
            // Entries of any type other than DWGC and DWGC_CHILD_ITEM fall through the first check
            // and hit the continue, so they produce no rows and add nothing to any total.
            foreach (QingBiaoData item in gc.ListFbfx)
            {
                // A DWGC entry only gets a heading row: blanks except the key-12214 column, Mc, Hj
                // and its own three DicData figures copied as stored. It is not a DWGC_CHILD_ITEM,
                // so the check below skips the rest of the loop body. Its Hj is therefore never
                // added to d.
                if (item.DataType == EnumDataType.DWGC)
                {
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12214), item.Xh);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21728), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item.Hj.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(17784), WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(17784)]));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(24556), WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(24556)]));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(17806), WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(17806)]));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(25246), "");
                    tableContext.GetRowMaps().Add(dictionary);
                }
                if (item.DataType != EnumDataType.DWGC_CHILD_ITEM)
                {
                    continue;
                }
                // These hold this item's three figures and are written into its own row below, so
                // they must start at zero for each item.
                decimal d5 = default(decimal);
                decimal d6 = default(decimal);
                decimal d7 = default(decimal);
                // Children must not be null, since both Count and the foreach below enumerate it.
                if (Enumerable.Count(item.Children) == 0)
                {
                    // An item with no children reads its figures from its own DicData under keys
                    // 25720, 22032 and 25746. An empty string is replaced by the fallback text
                    // from key 12942 before conversion. Convert.ToDecimal parses with the current
                    // culture and throws on text that is not numeric.
                    d5 = Convert.ToDecimal((item.DicData[NativeCryptoHelper.DecryptPayloadText(25720)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : item.DicData[NativeCryptoHelper.DecryptPayloadText(25720)]);
                    d6 = Convert.ToDecimal((item.DicData[NativeCryptoHelper.DecryptPayloadText(22032)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : item.DicData[NativeCryptoHelper.DecryptPayloadText(22032)]);
                    d7 = Convert.ToDecimal((item.DicData[NativeCryptoHelper.DecryptPayloadText(25746)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : item.DicData[NativeCryptoHelper.DecryptPayloadText(25746)]);
                    // Leaf figures go into the totals unrounded, unlike the child-based sums
                    // below.
                    d2 += d5;
                    d3 += d6;
                    d4 += d7;
                }
                else
                {
                    // With children, each figure is the sum of a child's DicData value (keys
                    // 17784, 24556, 17806) times that child's Sl. For example, values 1.5 and 2
                    // with Sl 3 and 4 give 1.5*3 + 2*4 = 12.5.
                    foreach (QingBiaoData child in item.Children)
                    {
                        decimal value = Convert.ToDecimal((child.DicData[NativeCryptoHelper.DecryptPayloadText(17784)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : child.DicData[NativeCryptoHelper.DecryptPayloadText(17784)]);
                        decimal value2 = Convert.ToDecimal((child.DicData[NativeCryptoHelper.DecryptPayloadText(24556)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : child.DicData[NativeCryptoHelper.DecryptPayloadText(24556)]);
                        decimal value3 = Convert.ToDecimal((child.DicData[NativeCryptoHelper.DecryptPayloadText(17806)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : child.DicData[NativeCryptoHelper.DecryptPayloadText(17806)]);
                        d5 += value * child.Sl;
                        d6 += value2 * child.Sl;
                        d7 += value3 * child.Sl;
                    }
                    // The sum passes through MathRound before entering the totals, so d2–d4 build
                    // from the same figures shown in the item's row.
                    d2 += WriteCommon.MathRound(d5, 2);
                    d3 += WriteCommon.MathRound(d6, 2);
                    d4 += WriteCommon.MathRound(d7, 2);
                }
                // The item row fills every column from the item itself. The three computed figures
                // go under keys 17784, 24556 and 17806 even when they came from keys 25720, 22032
                // and 25746 in the leaf case.
                dictionary = new Dictionary<string, string>();
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), item.Xh);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12214), item.Bh);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21728), item.Xmtz);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), item.Dw);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(item.Sl.ToString()));
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(item.Dj.ToString()));
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item.Hj.ToString()));
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(17784), WriteCommon.ConvertToJe(WriteCommon.MathRound(d5, 2).ToString()));
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(24556), WriteCommon.ConvertToJe(WriteCommon.MathRound(d6, 2).ToString()));
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(17806), WriteCommon.ConvertToJe(WriteCommon.MathRound(d7, 2).ToString()));
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(25246), "");
                tableContext.GetRowMaps().Add(dictionary);
                // One row per child follows its parent row. For a leaf item this loop runs zero
                // times.
                foreach (QingBiaoData child2 in item.Children)
                {
                    // Each child's figures are read again here, in the same way as in the summing
                    // loop above, because these locals are scoped to this second pass.
                    decimal d8 = Convert.ToDecimal((child2.DicData[NativeCryptoHelper.DecryptPayloadText(17784)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : child2.DicData[NativeCryptoHelper.DecryptPayloadText(17784)]);
                    decimal d9 = Convert.ToDecimal((child2.DicData[NativeCryptoHelper.DecryptPayloadText(24556)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : child2.DicData[NativeCryptoHelper.DecryptPayloadText(24556)]);
                    decimal d10 = Convert.ToDecimal((child2.DicData[NativeCryptoHelper.DecryptPayloadText(17806)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : child2.DicData[NativeCryptoHelper.DecryptPayloadText(17806)]);
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12214), child2.Bh);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), child2.Mc);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21728), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), child2.Dw);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(child2.Sl.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(child2.Dj.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(child2.Hj.ToString()));
                    // Each child row shows its own product through MathRound. The parent shows
                    // MathRound of the summed unrounded products, so the child figures need not
                    // add up exactly to the parent's figure.
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(17784), WriteCommon.ConvertToJe(WriteCommon.MathRound(d8 * child2.Sl, 2).ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(24556), WriteCommon.ConvertToJe(WriteCommon.MathRound(d9 * child2.Sl, 2).ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(17806), WriteCommon.ConvertToJe(WriteCommon.MathRound(d10 * child2.Sl, 2).ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(25246), "");
                    tableContext.GetRowMaps().Add(dictionary);
                }
                // Only DWGC_CHILD_ITEM entries reach this line, so d sums their Hj and not that of
                // DWGC headings.
                d += item.Hj;
            }
            // The where clause keeps only CSXM entries from ListCsxm. The filter runs lazily as
            // the foreach pulls each element.
            foreach (QingBiaoData item2 in from p in gc.ListCsxm
                                           where p.DataType == EnumDataType.CSXM
                                           select p)
            {
                decimal d11 = default(decimal);
                decimal d12 = default(decimal);
                decimal d13 = default(decimal);
                // Same leaf-versus-children rule as in the first pass. The results continue the
                // same d2–d4 totals instead of starting new ones.
                if (Enumerable.Count(item2.Children) == 0)
                {
                    d11 = Convert.ToDecimal((item2.DicData[NativeCryptoHelper.DecryptPayloadText(25720)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : item2.DicData[NativeCryptoHelper.DecryptPayloadText(25720)]);
                    d12 = Convert.ToDecimal((item2.DicData[NativeCryptoHelper.DecryptPayloadText(22032)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : item2.DicData[NativeCryptoHelper.DecryptPayloadText(22032)]);
                    d13 = Convert.ToDecimal((item2.DicData[NativeCryptoHelper.DecryptPayloadText(25746)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : item2.DicData[NativeCryptoHelper.DecryptPayloadText(25746)]);
                    d2 += d11;
                    d3 += d12;
                    d4 += d13;
                }
                else
                {
                    // Children are summed as value times Sl for keys 17784, 24556 and 17806, just
                    // as in the ListFbfx pass.
                    foreach (QingBiaoData child3 in item2.Children)
                    {
                        decimal value4 = Convert.ToDecimal((child3.DicData[NativeCryptoHelper.DecryptPayloadText(17784)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : child3.DicData[NativeCryptoHelper.DecryptPayloadText(17784)]);
                        decimal value5 = Convert.ToDecimal((child3.DicData[NativeCryptoHelper.DecryptPayloadText(24556)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : child3.DicData[NativeCryptoHelper.DecryptPayloadText(24556)]);
                        decimal value6 = Convert.ToDecimal((child3.DicData[NativeCryptoHelper.DecryptPayloadText(17806)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : child3.DicData[NativeCryptoHelper.DecryptPayloadText(17806)]);
                        d11 += value4 * child3.Sl;
                        d12 += value5 * child3.Sl;
                        d13 += value6 * child3.Sl;
                    }
                    d2 += WriteCommon.MathRound(d11, 2);
                    d3 += WriteCommon.MathRound(d12, 2);
                    d4 += WriteCommon.MathRound(d13, 2);
                }
                // CSXM entries get no heading row. Each one starts directly with its own item row,
                // laid out like a DWGC_CHILD_ITEM row.
                dictionary = new Dictionary<string, string>();
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), item2.Xh);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12214), item2.Bh);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), item2.Mc);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21728), item2.Xmtz);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), item2.Dw);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(item2.Sl.ToString()));
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(item2.Dj.ToString()));
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item2.Hj.ToString()));
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(17784), WriteCommon.ConvertToJe(WriteCommon.MathRound(d11, 2).ToString()));
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(24556), WriteCommon.ConvertToJe(WriteCommon.MathRound(d12, 2).ToString()));
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(17806), WriteCommon.ConvertToJe(WriteCommon.MathRound(d13, 2).ToString()));
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(25246), "");
                tableContext.GetRowMaps().Add(dictionary);
                // The child rows repeat the ListFbfx layout: the first column is blank and the
                // figures are each child's product passed through MathRound.
                foreach (QingBiaoData child4 in item2.Children)
                {
                    decimal d14 = Convert.ToDecimal((child4.DicData[NativeCryptoHelper.DecryptPayloadText(17784)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : child4.DicData[NativeCryptoHelper.DecryptPayloadText(17784)]);
                    decimal d15 = Convert.ToDecimal((child4.DicData[NativeCryptoHelper.DecryptPayloadText(24556)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : child4.DicData[NativeCryptoHelper.DecryptPayloadText(24556)]);
                    decimal d16 = Convert.ToDecimal((child4.DicData[NativeCryptoHelper.DecryptPayloadText(17806)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : child4.DicData[NativeCryptoHelper.DecryptPayloadText(17806)]);
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12214), child4.Bh);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), child4.Mc);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21728), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), child4.Dw);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(child4.Sl.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(child4.Dj.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(child4.Hj.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(17784), WriteCommon.ConvertToJe(WriteCommon.MathRound(d14 * child4.Sl, 2).ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(24556), WriteCommon.ConvertToJe(WriteCommon.MathRound(d15 * child4.Sl, 2).ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(17806), WriteCommon.ConvertToJe(WriteCommon.MathRound(d16 * child4.Sl, 2).ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(25246), "");
                    tableContext.GetRowMaps().Add(dictionary);
                }
                // After this loop d holds the Hj of every DWGC_CHILD_ITEM and every CSXM entry.
                d += item2.Hj;
            }
            // The summary row map is created only after both loops, because its figures are the
            // finished totals.
            tableContext.SetRowMap(new Dictionary<string, string>());
            // The key-22314 entry is gc.Mc placed between two texts, from keys 20544 and 25650.
            tableContext.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(22314), NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc + NativeCryptoHelper.DecryptPayloadText(25650));
            // The summary row reuses keys 25720, 22032 and 25746, the same keys the leaf items
            // read their figures from. d2–d4 are written out without a further MathRound.
            tableContext.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(25760), WriteCommon.ConvertToJe(d.ToString()));
            tableContext.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(25720), WriteCommon.ConvertToJe(d2.ToString()));
            tableContext.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(22032), WriteCommon.ConvertToJe(d3.ToString()));
            tableContext.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(25746), WriteCommon.ConvertToJe(d4.ToString()));
            tableContext.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(25246), "");
            // The caller always gets a list with exactly one table, even when both source lists
            // are empty. In that case the row list is empty and every total is zero.
            list.Add(tableContext);
            return list;
        }
    }
}
