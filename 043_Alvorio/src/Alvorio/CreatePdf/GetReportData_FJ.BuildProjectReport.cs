/*
 * Turns the ListCsxm items of a Dwgc into a TableContext for a report table, where each row is a
 * string dictionary keyed by column keys from NativeCryptoHelper.DecryptPayloadText and one header
 * map carries the title. Both methods make two passes over ListCsxm. The first pass lists items
 * whose Xh has at most two dot-separated segments. A fixed separator row follows, and then the
 * second pass walks the items with a one-segment Xh and their Children as a tree, so each
 * top-level item appears once in each pass. BuildProjectReport also prints prices, quantities and
 * amounts and writes a grand total into the header map, while BuildFilteredReport keeps only the
 * identifying columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using ReportModels2;
using Resources;
namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {

        /// <summary>
        /// Builds the full priced table. The total je takes XmSum items from the first pass, then
        /// in the second pass top-level items that are neither SieSum nor XmSum, plus the direct
        /// children of SieSum items; deeper children add nothing. A null Xh in ListCsxm throws from
        /// Split, and a null Children on a walked item throws in its foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext BuildProjectReport(Dwgc gc, string args1, string args2)
        {
            TableContext result = new TableContext();
            // The row list and the header map must be set before GetRowMaps and GetRowMap are used
            // below. The header's first entry is the text from DecryptPayloadText(24362) with
            // gc.Mc appended.
            result.SetRowMaps(new List<Dictionary<string, string>>());
            result.SetRowMap(new Dictionary<string, string>());
            result.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc);
            Dictionary<string, string> listSub = new Dictionary<string, string>();
            // NameList is set to an empty list, and this method adds nothing to it.
            result.SetNameList(new List<string>());
            decimal je = 0M;
            // First pass. RemoveEmptyEntries drops empty segments, so "1.2" and "1..2" both count
            // as two segments and pass, "1.2.3" is skipped, and an empty Xh has zero segments and
            // also passes.
            foreach (QingBiaoData sub in gc.ListCsxm.Where(r => r.Xh.Split(new []{'.'}, StringSplitOptions.RemoveEmptyEntries).Length <= 2))
            {
                // Only XmSum rows feed the total in this pass; every other row here is listed
                // without being summed.
                if (sub.DataType == EnumDataType.XmSum)
                    je += sub.Hj;
                // A fresh dictionary per row is needed because the row list holds a reference to
                // each one; reusing a single dictionary would make every row show the last item.
                listSub = new Dictionary<string, string>();
                listSub.Add(NativeCryptoHelper.DecryptPayloadText(11678), sub.Xh);
                listSub.Add(NativeCryptoHelper.DecryptPayloadText(12214), sub.Bh);
                listSub.Add(NativeCryptoHelper.DecryptPayloadText(12252), sub.Mc);
                listSub.Add(NativeCryptoHelper.DecryptPayloadText(12328), sub.Dw);
                // In this pass Dj and Sl are formatted with ConvertToJe, while the tree pass below
                // formats them with ConvertToFl.
                listSub.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(sub.Dj.ToString()));
                listSub.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(sub.Sl.ToString()));
                // The amount column shows Hj divided by 10000, not Hj itself, and the same scaling
                // is used for every amount and for the total.
                listSub.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe((sub.Hj / 10000).ToString()));
                // The column from DecryptPayloadText(18730) is left empty in every row this method
                // produces.
                listSub.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");

                result.GetRowMaps().Add(listSub);
            }
            listSub = new Dictionary<string, string>();
            listSub = new Dictionary<string, string>();
            // Separator row between the two passes. Only the Mc column is filled, with the text
            // from DecryptPayloadText(26034), and the other seven keys are present but empty, so
            // every row has the same key set.
            listSub.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
            listSub.Add(NativeCryptoHelper.DecryptPayloadText(12214), "");
            listSub.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26034));
            listSub.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
            listSub.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            listSub.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
            listSub.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
            listSub.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");

            result.GetRowMaps().Add(listSub);

            // Second pass over top-level items. Exactly one non-empty segment qualifies, so "3"
            // and "3." both count here, while an empty Xh has zero segments and is left out.
            foreach (QingBiaoData sub1 in gc.ListCsxm.Where(r => r.Xh.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Length == 1))
            {
                // A SieSum item becomes a heading row that shows only its name and scaled amount.
                // Its own Hj is not added to je; the amounts of its direct children are summed
                // instead.
                if (sub1.DataType == EnumDataType.SieSum)
                {
                    listSub = new Dictionary<string, string>();
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(12214), "");
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(12252), sub1.Mc);
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe((sub1.Hj / 10000).ToString()));
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    result.GetRowMaps().Add(listSub);
                    // Each direct child of a SieSum item adds its Hj to the total and is printed
                    // with its own Xh.
                    foreach (QingBiaoData sub2 in sub1.Children)
                    {
                        je += sub2.Hj;
                        listSub = new Dictionary<string, string>();
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(11678), sub2.Xh);
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(12214), sub2.Bh);
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(12252), sub2.Mc);
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(12328), sub2.Dw);
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToFl(sub2.Dj.ToString()));
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToFl(sub2.Sl.ToString()));
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe((sub2.Hj / 10000).ToString()));
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");

                        result.GetRowMaps().Add(listSub);
                        // Grandchildren print with the Xh column blank and leave the total
                        // unchanged, and the walk goes no deeper than this level.
                        foreach (QingBiaoData qbd in sub2.Children)
                        {
                            listSub = new Dictionary<string, string>();
                            listSub.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                            listSub.Add(NativeCryptoHelper.DecryptPayloadText(12214), qbd.Bh);
                            listSub.Add(NativeCryptoHelper.DecryptPayloadText(12252), qbd.Mc);
                            listSub.Add(NativeCryptoHelper.DecryptPayloadText(12328), qbd.Dw);
                            listSub.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToFl(qbd.Dj.ToString()));
                            listSub.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToFl(qbd.Sl.ToString()));
                            listSub.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe((qbd.Hj / 10000).ToString()));
                            listSub.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                            result.GetRowMaps().Add(listSub);
                        }
                    }
                }
                else
                {
                    // Top-level items that are not SieSum are summed directly, unless they are
                    // XmSum and already summed in the first pass. Their children
                    // print without adding to the total.
                    if (sub1.DataType != EnumDataType.XmSum)
                        je += sub1.Hj;
                    // The top-level row uses ConvertToFl for Dj and Sl, matching the tree rows
                    // rather than the first pass.
                    listSub = new Dictionary<string, string>();
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(11678), sub1.Xh);
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(12214), sub1.Bh);
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(12252), sub1.Mc);
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(12328), sub1.Dw);
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToFl(sub1.Dj.ToString()));
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToFl(sub1.Sl.ToString()));
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe((sub1.Hj / 10000).ToString()));
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    result.GetRowMaps().Add(listSub);
                    // Only one level of Children is listed under a non-SieSum item, each with an
                    // empty Xh column.
                    foreach (QingBiaoData users in sub1.Children)
                    {
                        listSub = new Dictionary<string, string>();
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(12214), users.Bh);
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(12252), users.Mc);
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(12328), users.Dw);
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToFl(users.Dj.ToString()));
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToFl(users.Sl.ToString()));
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe((users.Hj / 10000).ToString()));
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        result.GetRowMaps().Add(listSub);
                    }
                }
            }
            // The grand total is stored in the header map under the same key as the amount column.
            // Because je is decimal, je / 10000 keeps fractions, so a je of 125000 becomes 12.5
            // before ToString and ConvertToJe.
            result.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe((je / 10000).ToString()));
            return result;
        }

        /// <summary>
        /// Builds the same two-pass table without figures. Each row carries only Xh, Bh, Mc, Dw and
        /// the empty DecryptPayloadText(18730) column, and the header map holds only the title.
        /// Under SieSum items it lists one level of children, and it lists no children of other
        /// top-level items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext BuildFilteredReport(Dwgc gc, string args1, string args2)
        {
            TableContext result = new TableContext();
            result.SetRowMaps(new List<Dictionary<string, string>>());
            result.SetRowMap(new Dictionary<string, string>());
            result.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc);
            Dictionary<string, string> listSub = new Dictionary<string, string>();
            result.SetNameList(new List<string>());
            decimal je = 0M;
            // Split here keeps empty segments, so "1." has two segments and passes, "1.2." has
            // three and is skipped, and an empty Xh yields one segment and passes.
            foreach (QingBiaoData sub in gc.ListCsxm.Where(r => r.Xh.Split('.').Length <= 2))
            {
                if (sub.DataType == EnumDataType.XmSum)
                    je += sub.Hj;
                listSub = new Dictionary<string, string>();
                listSub.Add(NativeCryptoHelper.DecryptPayloadText(11678), sub.Xh);
                listSub.Add(NativeCryptoHelper.DecryptPayloadText(12214), sub.Bh);
                listSub.Add(NativeCryptoHelper.DecryptPayloadText(12252), sub.Mc);
                listSub.Add(NativeCryptoHelper.DecryptPayloadText(12328), sub.Dw);
                listSub.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");

                result.GetRowMaps().Add(listSub);
            }
            // The separator row has the same five keys as the data rows, with only Mc filled.
            listSub = new Dictionary<string, string>();
            listSub.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
            listSub.Add(NativeCryptoHelper.DecryptPayloadText(12214), "");
            listSub.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26034));
            listSub.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
            listSub.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");

            result.GetRowMaps().Add(listSub);

            // Exactly one segment means Xh contains no dot, so unlike BuildProjectReport "3." is
            // not top-level here, while an empty Xh is.
            foreach (QingBiaoData sub1 in gc.ListCsxm.Where(r => r.Xh.Split('.').Length == 1))
            {
                // A SieSum item gives a name-only heading row, followed by one row per direct
                // child.
                if (sub1.DataType == EnumDataType.SieSum)
                {
                    listSub = new Dictionary<string, string>();
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(12214), "");
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(12252), sub1.Mc);
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    result.GetRowMaps().Add(listSub);
                    foreach (QingBiaoData sub2 in sub1.Children)
                    {
                        je += sub2.Hj;
                        listSub = new Dictionary<string, string>();
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(11678), sub2.Xh);
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(12214), sub2.Bh);
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(12252), sub2.Mc);
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(12328), sub2.Dw);
                        listSub.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        result.GetRowMaps().Add(listSub);

                    }
                }
                else
                {
                    je += sub1.Hj;
                    // Other top-level items print as a single row, and their Children are not
                    // walked in this method.
                    listSub = new Dictionary<string, string>();
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(11678), sub1.Xh);
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(12214), sub1.Bh);
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(12252), sub1.Mc);
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(12328), sub1.Dw);
                    listSub.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    result.GetRowMaps().Add(listSub);

                }
            }
            
            // No total is written into the header map here, unlike BuildProjectReport.
            return result;
        }
    }
}
