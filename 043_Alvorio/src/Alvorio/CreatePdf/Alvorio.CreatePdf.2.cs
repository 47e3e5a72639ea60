/*
 * Turns the other-items lists of a ReportData into table data for a report. Each method filters
 * gc.ListQtxm or gc.ListQtxmEx with a PredicateCache predicate and adds one dictionary per row,
 * keyed by the texts DecryptPayloadText returns for fixed ids. Each method then sets a single
 * summary map holding an amount and a caption built from gc.Mc. WriteQtxm_CQ322 and
 * BuildQtxmZbReport branch on item names in the same way and number rows identically, but only
 * WriteQtxm_CQ322 fills amounts and a running total; BuildQtxmZbReport leaves every amount blank.
 * WriteZlje_CQ322 lists ListQtxmEx items under their own Bh codes. Each method returns a list
 * holding exactly one TableContext.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels2;
using Resources;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        public static List<TableContext> WriteQtxm_CQ322(ReportData gc, string args1, string args2)
        {
            List<TableContext> result = new List<TableContext>();
            TableContext table = new TableContext();
            table.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> row;
            // Gets the Hj of every filtered item, even when its branch writes no row (a repeated
            // subtotal name) or writes rows for other items (the ListQtxmEx expansion, whose
            // extras' own Hj are not added here).
            decimal total = 0m;
            // Shared by both subtotal names, so at most one subtotal row is written even when both
            // names, or the same name twice, occur.
            bool subtotalWritten = false;
            // Row number written in the first column; it advances once per numbered row, except
            // that the three rows of the first branch share one number.
            int index = 1;

            foreach (QingBiaoData item in gc.ListQtxm.Where(PredicateCache.Instance.IsDataType8))
            {
                // For example, with index at 1 this branch writes rows numbered "1", then "1"
                // followed by the text for id 21570, then "1" followed by the text for id 21594,
                // and only then moves index to 2.
                if (item.Mc == NativeCryptoHelper.DecryptPayloadText(24736))
                {
                    row = new Dictionary<string, string>();
                    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), index.ToString());
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(21534));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                    // The first and third rows both show item.Hj, while the middle row leaves the
                    // amount blank.
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item.Hj.ToString()));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    table.GetRowMaps().Add(row);

                    row = new Dictionary<string, string>();
                    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), string.Concat(index, NativeCryptoHelper.DecryptPayloadText(21570)));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(21838));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    table.GetRowMaps().Add(row);

                    row = new Dictionary<string, string>();
                    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), string.Concat(index, NativeCryptoHelper.DecryptPayloadText(21594)));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(21602));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(25268));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item.Hj.ToString()));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    table.GetRowMaps().Add(row);
                    // Incremented only after all three rows so that they share one base number.
                    index++;
                }
                else if (item.Mc == NativeCryptoHelper.DecryptPayloadText(25274) || item.Mc == NativeCryptoHelper.DecryptPayloadText(25290))
                {
                    // The first matching item writes the subtotal row; later matching items write
                    // nothing but still add their Hj to total further down.
                    if (!subtotalWritten)
                    {
                        decimal subtotal = 0m;
                        try
                        {
                            // The subtotal is computed over the whole ListQtxm with its own
                            // predicate, not from the items seen so far, so its value does not
                            // depend on where in the loop the first matching item appears.
                            subtotal = gc.ListQtxm
                                .Where(PredicateCache.Instance.IsDataType8WithMcOption)
                                .Sum(PredicateCache.Instance.GetHjValue);
                        }
                        catch
                        {
                        }
                        // If the sum threw, subtotal stays 0 and this row is still written with
                        // that amount.
                        row = new Dictionary<string, string>();
                        // Post-increment: with index at 3 this row is numbered "3" and the next
                        // row gets 4.
                        row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (index++).ToString());
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(25310));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(subtotal.ToString()));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        table.GetRowMaps().Add(row);
                        subtotalWritten = true;
                    }
                }
                else if (item.Mc == NativeCryptoHelper.DecryptPayloadText(21522))
                {
                    row = new Dictionary<string, string>();
                    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (index++).ToString());
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                    // Unlike the general branch, this row fills the third column with the text for
                    // id 25268.
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(25268));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item.Hj.ToString()));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    table.GetRowMaps().Add(row);
                }
                else if (item.Mc == NativeCryptoHelper.DecryptPayloadText(25328))
                {
                    // Writes one numbered row per matching extra item from ListQtxmEx; if none
                    // match, no row is written and index is unchanged, yet the current item's Hj
                    // is still added to total below.
                    foreach (QingBiaoData extra in gc.ListQtxmEx.Where(PredicateCache.Instance.IsDataType59))
                    {
                        row = new Dictionary<string, string>();
                        row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (index++).ToString());
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12252), extra.Mc);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(extra.Hj.ToString()));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        table.GetRowMaps().Add(row);
                    }
                }
                else
                {
                    row = new Dictionary<string, string>();
                    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (index++).ToString());
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item.Hj.ToString()));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    table.GetRowMaps().Add(row);
                }

                // Runs for every item whatever branch it took; if the addition throws (for example
                // a decimal overflow), total keeps its previous value and the loop goes on.
                try
                {
                    total += item.Hj;
                }
                catch
                {
                }
            }

            // The summary map sits apart from the row list. The total is rounded to two places
            // only here, after summing, so 12.3456 becomes 12.35 before ConvertToJe formats it.
            table.SetRowMap(new Dictionary<string, string>());
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            // The caption is the text for id 20544 followed directly by gc.Mc, the same in all
            // three methods.
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(22314), NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc);
            result.Add(table);
            return result;
        }

        /// <summary>
        /// Same layout as WriteQtxm_CQ322, row for row, but every amount cell and the summary
        /// amount are blank and no total is kept; it reads only item names, never Hj.
        /// </summary>
        public static List<TableContext> BuildQtxmZbReport(ReportData gc, string args1, string args2)
        {
            List<TableContext> result = new List<TableContext>();
            TableContext table = new TableContext();
            table.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> row;
            bool subtotalWritten = false;
            int index = 1;

            // Uses the Alt variants of the predicates, so the set of items, and therefore the
            // rows, can differ from WriteQtxm_CQ322 for the same gc.
            foreach (QingBiaoData item in gc.ListQtxm.Where(PredicateCache.Instance.IsDataType8Alt))
            {
                if (item.Mc == NativeCryptoHelper.DecryptPayloadText(24736))
                {
                    row = new Dictionary<string, string>();
                    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), index.ToString());
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(21534));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    table.GetRowMaps().Add(row);

                    row = new Dictionary<string, string>();
                    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), string.Concat(index, NativeCryptoHelper.DecryptPayloadText(21570)));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(21838));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    table.GetRowMaps().Add(row);

                    // The third row keeps the text for id 25268 in the third column, as in the
                    // amount-filled version, and index advances only after this row.
                    row = new Dictionary<string, string>();
                    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), string.Concat(index, NativeCryptoHelper.DecryptPayloadText(21594)));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(21602));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(25268));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    table.GetRowMaps().Add(row);
                    index++;
                }
                else if (item.Mc == NativeCryptoHelper.DecryptPayloadText(25274) || item.Mc == NativeCryptoHelper.DecryptPayloadText(25290))
                {
                    // Same once-only rule, but no subtotal is computed, so no exception handling
                    // is needed here.
                    if (!subtotalWritten)
                    {
                        row = new Dictionary<string, string>();
                        row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (index++).ToString());
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(25310));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        table.GetRowMaps().Add(row);
                        subtotalWritten = true;
                    }
                }
                else if (item.Mc == NativeCryptoHelper.DecryptPayloadText(21522))
                {
                    row = new Dictionary<string, string>();
                    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (index++).ToString());
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(25268));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    table.GetRowMaps().Add(row);
                }
                else if (item.Mc == NativeCryptoHelper.DecryptPayloadText(25328))
                {
                    // Each matching extra consumes one row number even though its amount cell
                    // stays blank.
                    foreach (QingBiaoData extra in gc.ListQtxmEx.Where(PredicateCache.Instance.IsDataType59Alt))
                    {
                        row = new Dictionary<string, string>();
                        row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (index++).ToString());
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12252), extra.Mc);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        table.GetRowMaps().Add(row);
                    }
                }
                else
                {
                    row = new Dictionary<string, string>();
                    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (index++).ToString());
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    table.GetRowMaps().Add(row);
                }
            }

            table.SetRowMap(new Dictionary<string, string>());
            // The summary amount is an empty string rather than a rounded total.
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(22314), NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc);
            result.Add(table);
            return result;
        }

        /// <summary>
        /// Lists every ListQtxmEx item passing IsDataType9 in the filter's order, with no branching
        /// by name, and sums their Hj into the summary amount.
        /// </summary>
        public static List<TableContext> WriteZlje_CQ322(ReportData gc, string args1, string args2)
        {
            List<TableContext> result = new List<TableContext>();
            TableContext table = new TableContext();
            table.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> row;
            decimal total = 0m;

            foreach (QingBiaoData item in gc.ListQtxmEx.Where(PredicateCache.Instance.IsDataType9))
            {
                row = new Dictionary<string, string>();
                // The first column uses the item's own Bh under the id 12214 key instead of a
                // running counter, so rows are not renumbered.
                row.Add(NativeCryptoHelper.DecryptPayloadText(12214), item.Bh);
                row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                row.Add(NativeCryptoHelper.DecryptPayloadText(12328), item.Dw);
                row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item.Hj.ToString()));
                // Copies the item's own DicData value stored under the same key text that names
                // this column.
                row.Add(NativeCryptoHelper.DecryptPayloadText(18730), item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                table.GetRowMaps().Add(row);
                // Unlike WriteQtxm_CQ322, this addition is not wrapped in a try, so an exception
                // here leaves the method with no table returned.
                total += item.Hj;
            }

            table.SetRowMap(new Dictionary<string, string>());
            // Rounded to two places after summing, in the same way as in WriteQtxm_CQ322.
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(22314), NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc);
            result.Add(table);
            return result;
        }
    }
}
