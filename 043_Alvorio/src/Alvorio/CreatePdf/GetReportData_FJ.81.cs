/*
 * Builds one report table from the items of gc.ListCsxm that pass
 * PredicateCache.Instance.IsDataType3Sixth, unless a flag in gc.DicData already equals a given
 * text, in which case it returns null. The items are grouped by their Xmlb value. A first pass
 * over the groups fills one of eight running sums through SumJe_YC for each group whose name
 * matches one of eight fixed texts. A second pass then writes the rows: a grand-total row, then
 * for each matching group a header row carrying its sum, followed by one row per item. Every row
 * uses the same nine column keys, and the table-level map holds a title and the grand total.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using DataBaseInterFace.Model;
using System.Linq;
using Alvorio.CreatePdf;
using System.Windows.Forms;
using ReportModels2;
using Resources;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers. The returned list
        /// holds at most one table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteZjcs_ZB_YC(ReportData gc, string args1, string args2)
        {
            // gc.DicData is read with the indexer and nothing checks for the key first, so a
            // missing key is handled however that indexer handles it. The text compared against
            // here comes from key 14214, which is also the key whose text is matched as the third
            // category further down.
            bool alreadyReported = gc.DicData[NativeCryptoHelper.DecryptPayloadText(26066)] == NativeCryptoHelper.DecryptPayloadText(14214);
            List<TableContext> result;
            if (alreadyReported)
            {
                // When the flag matches, the caller gets null, not an empty list, so callers must
                // test for null before they use the result.
                result = null;
            }
            else
            {
                // The list, the table and its row list are created fresh on every call, so nothing
                // is shared between reports.
                List<TableContext> tables = new List<TableContext>();
                TableContext table = new TableContext();
                table.SetRowMaps(new List<Dictionary<string, string>>());
                // This first dictionary is never filled. It is replaced before the first row is
                // built, and every later row gets its own new dictionary, so no two rows share a
                // map.
                Dictionary<string, string> row = new Dictionary<string, string>();
                table.SetRowMap(new Dictionary<string, string>());
                // The table-level map gets its title under key 12252: three fixed texts with gc.Mc
                // and gc.Bh placed between them. Rows also use key 12252 for their name column.
                table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + gc.Bh + NativeCryptoHelper.DecryptPayloadText(20558));
                // Set only once, after the first pass, as the sum of the eight category sums.
                decimal total = 0m;
                // Numbers the category header rows and grows only when a header is written. If
                // only categories three and five are present, their headers get suffixes 1 and 2,
                // with no gaps.
                int groupNo = 1;
                // Numbers every row written, in order. The grand-total row takes 1, so the first
                // category header is always row 2.
                int rowId = 1;
                // A sum whose category never shows up among the keys stays zero. It then adds
                // nothing to the total, and its header is never written.
                decimal feeSum1 = 0m;
                decimal feeSum2 = 0m;
                decimal feeSum3 = 0m;
                decimal feeSum4 = 0m;
                decimal feeSum5 = 0m;
                decimal feeSum6 = 0m;
                decimal feeSum7 = 0m;
                decimal feeSum8 = 0m;
                // Maps each Xmlb value to the distinct items that carry it. This is a Dictionary,
                // so an item whose Xmlb is null makes ContainsKey throw ArgumentNullException.
                Dictionary<string, List<QingBiaoData>> categories = new Dictionary<string, List<QingBiaoData>>();
                // Only items accepted by IsDataType3Sixth are grouped. All others are left out of
                // the sums and the rows.
                foreach (QingBiaoData item in
                    from s in gc.ListCsxm
                    where PredicateCache.Instance.IsDataType3Sixth(s)
                    select s)
                {
                    // The first item seen with a given Xmlb value creates that value's list.
                    bool isNewCategory = !categories.ContainsKey(item.Xmlb);
                    if (isNewCategory)
                    {
                        categories.Add(item.Xmlb, new List<QingBiaoData>());
                    }
                    // List.Contains compares with the item type's Equals, so an item equal to one
                    // already in its group is not added a second time. Each check scans the whole
                    // group, so this costs time in proportion to the group's size.
                    bool isNewItem = !categories[item.Xmlb].Contains(item);
                    if (isNewItem)
                    {
                        categories[item.Xmlb].Add(item);
                    }
                }
                // First pass: the header rows need their sums, and the total row is written before
                // any header, so every sum has to be ready before the first row exists. A key that
                // matches none of the eight texts is grouped but never summed or written.
                foreach (string category in categories.Keys)
                {
                    bool isCategory1 = category == NativeCryptoHelper.DecryptPayloadText(12942);
                    if (isCategory1)
                    {
                        // SumJe_YC is given the category name and the whole grouping. Its result
                        // is kept in feeSum1 for both the total and this category's header row.
                        feeSum1 = GetReportData_FJ.SumJe_YC(category, categories);
                    }
                    bool isCategory2 = category == NativeCryptoHelper.DecryptPayloadText(14194);
                    if (isCategory2)
                    {
                        feeSum2 = GetReportData_FJ.SumJe_YC(category, categories);
                    }
                    // The same key, 14214, that the early-return flag at the top compares against.
                    bool isCategory3 = category == NativeCryptoHelper.DecryptPayloadText(14214);
                    if (isCategory3)
                    {
                        feeSum3 = GetReportData_FJ.SumJe_YC(category, categories);
                    }
                    bool isCategory4 = category == NativeCryptoHelper.DecryptPayloadText(14230);
                    if (isCategory4)
                    {
                        feeSum4 = GetReportData_FJ.SumJe_YC(category, categories);
                    }
                    bool isCategory5 = category == NativeCryptoHelper.DecryptPayloadText(14252);
                    if (isCategory5)
                    {
                        feeSum5 = GetReportData_FJ.SumJe_YC(category, categories);
                    }
                    bool isCategory6 = category == NativeCryptoHelper.DecryptPayloadText(14274);
                    if (isCategory6)
                    {
                        feeSum6 = GetReportData_FJ.SumJe_YC(category, categories);
                    }
                    bool isCategory7 = category == NativeCryptoHelper.DecryptPayloadText(18910);
                    if (isCategory7)
                    {
                        feeSum7 = GetReportData_FJ.SumJe_YC(category, categories);
                    }
                    bool isCategory8 = category == NativeCryptoHelper.DecryptPayloadText(21708);
                    if (isCategory8)
                    {
                        feeSum8 = GetReportData_FJ.SumJe_YC(category, categories);
                    }
                }
                // Only the eight recognized sums add up to the total. For example, if only
                // categories one and three are present with sums 100.50 and 20.25, the total is
                // 120.75.
                total = feeSum1 + feeSum2 + feeSum3 + feeSum4 + feeSum5 + feeSum6 + feeSum7 + feeSum8;
                // The grand-total row comes first, takes row number 1, and leaves every column
                // empty except the number, the name text for key 26204 and the amount.
                row = new Dictionary<string, string>();
                row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                row.Add(NativeCryptoHelper.DecryptPayloadText(12214), "");
                row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26204));
                row.Add(NativeCryptoHelper.DecryptPayloadText(18948), "");
                row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                // The total passes through WriteCommon.MathRound with 2 places, then through
                // ToString, and then through WriteCommon.ConvertToJe, which takes a string. The
                // header rows and the table-level total are formatted the same way.
                row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
                row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                // Added before any category rows, so the total always sits at the top of the
                // table.
                table.GetRowMaps().Add(row);
                // Second pass: categories are written in the order the dictionary enumerates its
                // keys, not in the order of the checks below. The checks list category seven
                // between three and four, but that position only matters if a key matched more
                // than one text.
                foreach (string category in categories.Keys)
                {
                    bool isCategory1 = category == NativeCryptoHelper.DecryptPayloadText(12942);
                    if (isCategory1)
                    {
                        // The header row for category one: the number column, a code made of the
                        // text for key 24592 plus groupNo, the header name for key 21808, and the
                        // sum from the first pass in the amount column. All other columns are
                        // empty.
                        row = new Dictionary<string, string>();
                        row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                        // The post-increment puts the current groupNo into the code, then advances
                        // it for the next header that gets written.
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12214), NativeCryptoHelper.DecryptPayloadText(24592) + groupNo++);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(21808));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18948), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                        // feeSum1 was filled in the first pass. Had this pass run alone, the
                        // header would show zero.
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(feeSum1, 2).ToString()));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        table.GetRowMaps().Add(row);
                        // Items follow their header in the order they were first seen in
                        // gc.ListCsxm. Each item row takes the next rowId, so a header at row 2
                        // followed by three items uses rows 3 to 5, and the next header becomes
                        // row 6.
                        foreach (QingBiaoData item in categories[category])
                        {
                            row = new Dictionary<string, string>();
                            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                            // Item rows take their code and name straight from the item's Bh and
                            // Mc fields. Only headers get the prefix-plus-groupNo code.
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12214), item.Bh);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                            // Column 18948 is the item's own DicData value under key 22132, passed
                            // through ConvertToJe. Every item written must therefore carry that
                            // key, and also key 18730, which is read below.
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18948), WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                            // The item amount is Hj turned into a string and passed to
                            // ConvertToJe. Unlike the sums, it does not go through MathRound
                            // first.
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(item.Hj.ToString()));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                            // The 18730 column is copied under the same key from the item's
                            // DicData. Header and total rows leave it empty.
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18730), item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                            table.GetRowMaps().Add(row);
                        }
                    }
                    // Category two follows the same header-then-items layout, with the header name
                    // for key 26220 and feeSum2.
                    bool isCategory2 = category == NativeCryptoHelper.DecryptPayloadText(14194);
                    if (isCategory2)
                    {
                        row = new Dictionary<string, string>();
                        row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                        // groupNo is shared by all categories, so this header's number depends on
                        // how many headers were written before it in this pass.
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12214), NativeCryptoHelper.DecryptPayloadText(24592) + groupNo++);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26220));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18948), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(feeSum2, 2).ToString()));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        table.GetRowMaps().Add(row);
                        foreach (QingBiaoData item in categories[category])
                        {
                            row = new Dictionary<string, string>();
                            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12214), item.Bh);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18948), WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(item.Hj.ToString()));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18730), item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                            table.GetRowMaps().Add(row);
                        }
                    }
                    // Category three uses the header name for key 26238 and feeSum3. It is the
                    // category whose text also serves as the early-return flag value.
                    bool isCategory3 = category == NativeCryptoHelper.DecryptPayloadText(14214);
                    if (isCategory3)
                    {
                        row = new Dictionary<string, string>();
                        row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12214), NativeCryptoHelper.DecryptPayloadText(24592) + groupNo++);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26238));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18948), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(feeSum3, 2).ToString()));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        table.GetRowMaps().Add(row);
                        foreach (QingBiaoData item in categories[category])
                        {
                            row = new Dictionary<string, string>();
                            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12214), item.Bh);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18948), WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(item.Hj.ToString()));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18730), item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                            table.GetRowMaps().Add(row);
                        }
                    }
                    // Category seven uses the header name for key 26252 and feeSum7. Its check
                    // sits before category four here, while the first pass checks it after six.
                    bool isCategory7 = category == NativeCryptoHelper.DecryptPayloadText(18910);
                    if (isCategory7)
                    {
                        row = new Dictionary<string, string>();
                        row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12214), NativeCryptoHelper.DecryptPayloadText(24592) + groupNo++);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26252));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18948), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                        // feeSum7 is the value stored for category seven in the first pass. The
                        // number kept in each sum's name is what pairs the header with the right
                        // total.
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(feeSum7, 2).ToString()));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        table.GetRowMaps().Add(row);
                        foreach (QingBiaoData item in categories[category])
                        {
                            row = new Dictionary<string, string>();
                            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12214), item.Bh);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18948), WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(item.Hj.ToString()));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18730), item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                            table.GetRowMaps().Add(row);
                        }
                    }
                    // Category four uses the header name for key 26276 and feeSum4, with the same
                    // nine columns as the other groups.
                    bool isCategory4 = category == NativeCryptoHelper.DecryptPayloadText(14230);
                    if (isCategory4)
                    {
                        row = new Dictionary<string, string>();
                        row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12214), NativeCryptoHelper.DecryptPayloadText(24592) + groupNo++);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26276));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18948), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(feeSum4, 2).ToString()));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        table.GetRowMaps().Add(row);
                        foreach (QingBiaoData item in categories[category])
                        {
                            row = new Dictionary<string, string>();
                            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12214), item.Bh);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18948), WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(item.Hj.ToString()));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18730), item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                            table.GetRowMaps().Add(row);
                        }
                    }
                    // Category five uses the header name for key 26296 and feeSum5.
                    bool isCategory5 = category == NativeCryptoHelper.DecryptPayloadText(14252);
                    if (isCategory5)
                    {
                        row = new Dictionary<string, string>();
                        row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12214), NativeCryptoHelper.DecryptPayloadText(24592) + groupNo++);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26296));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18948), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(feeSum5, 2).ToString()));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        table.GetRowMaps().Add(row);
                        foreach (QingBiaoData item in categories[category])
                        {
                            row = new Dictionary<string, string>();
                            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12214), item.Bh);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18948), WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(item.Hj.ToString()));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18730), item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                            table.GetRowMaps().Add(row);
                        }
                    }
                    // Category six uses the header name for key 26314 and feeSum6.
                    bool isCategory6 = category == NativeCryptoHelper.DecryptPayloadText(14274);
                    if (isCategory6)
                    {
                        row = new Dictionary<string, string>();
                        row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12214), NativeCryptoHelper.DecryptPayloadText(24592) + groupNo++);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26314));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18948), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(feeSum6, 2).ToString()));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        table.GetRowMaps().Add(row);
                        foreach (QingBiaoData item in categories[category])
                        {
                            row = new Dictionary<string, string>();
                            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12214), item.Bh);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18948), WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(item.Hj.ToString()));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18730), item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                            table.GetRowMaps().Add(row);
                        }
                    }
                    // Category eight uses the header name for key 26332 and feeSum8. It is the
                    // last of the recognized texts, and every other key is skipped.
                    bool isCategory8 = category == NativeCryptoHelper.DecryptPayloadText(21708);
                    if (isCategory8)
                    {
                        row = new Dictionary<string, string>();
                        row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12214), NativeCryptoHelper.DecryptPayloadText(24592) + groupNo++);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26332));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18948), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(feeSum8, 2).ToString()));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        table.GetRowMaps().Add(row);
                        // As in every group, each item adds exactly one row. An empty group cannot
                        // occur, because a list is only created when an item is being added to it.
                        foreach (QingBiaoData item in categories[category])
                        {
                            row = new Dictionary<string, string>();
                            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (rowId++).ToString());
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12214), item.Bh);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18948), WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(item.Hj.ToString()));
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21784), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(21796), "");
                            row.Add(NativeCryptoHelper.DecryptPayloadText(18730), item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                            table.GetRowMaps().Add(row);
                        }
                    }
                }
                // After all rows are written, the table-level map also gets the grand total under
                // key 18930, formatted the same way as in the first row. That map now holds two
                // entries: the title and this total.
                table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
                // The single table is wrapped in the list that callers expect, even though only
                // one table is ever produced.
                tables.Add(table);
                result = tables;
            }
            // Either null from the flag check or the one-table list.
            return result;
        }
    }
}
