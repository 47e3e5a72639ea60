/*
 * Builds one table for a PDF report from the items in gc.ListCsxm. The items are grouped by their
 * Xmlb category, each of eight recognised categories is summed through SumJe, and those eight sums
 * are added into a grand total. The table is one total row followed, for each recognised category
 * present, by a section header row and one row per item in that category. Every row is a string
 * dictionary with the same nine column keys, appended to the TableContext's RowMaps in output
 * order. One counter numbers all rows and a second numbers only the section headers. The grand
 * total is also stored in the TableContext's RowMap, and the table is returned as the only element
 * of a list, unless a flag in gc.DicData makes the method return null first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Returns either null, from the flag check below, or a list holding exactly one
        /// TableContext, so callers need to handle both results before reading rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static System.Collections.Generic.List<ReportModels2.TableContext> WriteZjcs_ZB_HB(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            // The value compared here is the same decrypted text that later serves as the category
            // key for the jfkgxmzd section. When this gc.DicData entry holds that text, no table
            // is built at all and the caller gets null rather than an empty list.
            if (gc.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(26066)] == Resources.NativeCryptoHelper.DecryptPayloadText(14214))
                return null;

            // lo is the list handed back to the caller; the single TableContext xQ is the only
            // element ever added to it.
            List<ReportModels2.TableContext> lo = new List<ReportModels2.TableContext>();
            ReportModels2.TableContext xQ = new ReportModels2.TableContext();
            // RowMaps has to be given a fresh list before any GetRowMaps().Add call below, because
            // every row of the table is appended through that getter.
            xQ.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> d7 = new Dictionary<string, string>();
            // jf is assigned only after all eight category sums are known, so it stays 0 until
            // that point.
            decimal jf = 0;
            // xhLoc numbers every row emitted: 1 for the total row, then headers and items in one
            // unbroken sequence that is never reset between sections.
            int xhLoc = 1;
            // xhLocXM numbers only the section header rows: 1 for the first section emitted, 2 for
            // the next, and so on, whatever the category.
            int xhLocXM = 1;
            // There is one accumulator per recognised category. A category with no items in the
            // input keeps 0 here, so it adds nothing to jf and produces no section.
            decimal jfzj = 0;
            decimal jfjn = 0;
            decimal jfkgxmzd = 0;
            decimal jfkgxmjn = 0;
            decimal jfkhxmzd = 0;
            decimal jfkhxmjn = 0;
            decimal jfxmlka = 0;
            decimal jfxmlksb = 0;
            // lqb maps each category string (Xmlb) to its items, in the order ListCsxm yields
            // them; it drives both the summing loop and the row-writing loop.
            Dictionary<string, List<DataBaseInterFace.Model.QingBiaoData>> lqb = new Dictionary<string, List<DataBaseInterFace.Model.QingBiaoData>>();
            foreach (DataBaseInterFace.Model.QingBiaoData qb in gc.ListCsxm.Where(c =>
                //屏蔽掉仅为了计算的情况下会计入清标的两个数据类别
                c.Xmlb != Resources.NativeCryptoHelper.DecryptPayloadText(26094) && c.Xmlb != Resources.NativeCryptoHelper.DecryptPayloadText(21728)))
            {
                // A category gets its list when the first item carrying it arrives, so every key
                // in lqb has at least one item and every emitted section has at least one item
                // row.
                if (!lqb.ContainsKey(qb.Xmlb))
                {
                    lqb.Add(qb.Xmlb, new List<DataBaseInterFace.Model.QingBiaoData>());
                }
                // Contains relies on the item type's equality, so an item yielded twice by
                // ListCsxm is stored once in its category list and so gets only one item row.
                if (!lqb[qb.Xmlb].Contains(qb))
                {
                    lqb[qb.Xmlb].Add(qb);
                }
            }

            // Each key is tested against eight fixed category texts. A key that matches none of
            // them stays in lqb but is neither summed into jf nor written to the table.
            foreach (string key in lqb.Keys)
            {
                if (key == Resources.NativeCryptoHelper.DecryptPayloadText(12942))
                {
                    // SumJe is given both the key and the whole lqb; its result is the amount
                    // shown on this category's header row and one of the eight terms of jf.
                    jfzj = SumJe(key, lqb);
                }
                if (key == Resources.NativeCryptoHelper.DecryptPayloadText(14194))
                {
                    jfjn = SumJe(key, lqb);
                }
                if (key == Resources.NativeCryptoHelper.DecryptPayloadText(14214))
                {
                    jfkgxmzd = SumJe(key, lqb);
                }
                if (key == Resources.NativeCryptoHelper.DecryptPayloadText(14230))
                {
                    jfkgxmjn = SumJe(key, lqb);
                }
                if (key == Resources.NativeCryptoHelper.DecryptPayloadText(14252))
                {
                    jfkhxmzd = SumJe(key, lqb);
                }
                if (key == Resources.NativeCryptoHelper.DecryptPayloadText(14274))
                {
                    jfkhxmjn = SumJe(key, lqb);
                }
                if (key == Resources.NativeCryptoHelper.DecryptPayloadText(18910))
                {
                    jfxmlka = SumJe(key, lqb);
                }
                if (key == Resources.NativeCryptoHelper.DecryptPayloadText(21708))
                {
                    jfxmlksb = SumJe(key, lqb);
                }
            }


            // Worked example: if only two recognised categories are present, with sums 100.50 and
            // 20.25, jf is 120.75 and the other six terms contribute 0.
            jf = jfzj + jfjn + jfkgxmzd + jfkgxmjn + jfkhxmzd + jfkhxmjn + jfxmlka + jfxmlksb;
            // The total row is built first: it is numbered 1 by xhLoc, has an empty code column, a
            // fixed label text and the grand total in the amount column, and all other columns are
            // blank.
            d7 = new Dictionary<string, string>();
            d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
            d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), "");
            d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(26204));
            d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
            d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
            // The total goes through WriteCommon.MathRound with 2 and then WriteCommon.ConvertToJe
            // before it is stored. The same pair of calls formats every header amount and the
            // RowMap entry at the end.
            d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(jf, 2).ToString()));
            d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
            d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
            d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
            // Adding this row before the section loop keeps the grand total as the first entry of
            // RowMaps, above every section.
            xQ.GetRowMaps().Add(d7);
            // Sections are written in the order lqb enumerates its keys, not in the order of the
            // if blocks below, and each key occurs once, so each section appears at most once.
            // Example: category A with two items followed by B with one gives rows 1 (total), 2
            // (header A, section 1), 3 and 4 (items), 5 (header B, section 2) and 6 (item).
            foreach (string key in lqb.Keys)
            {
                // Each of the eight blocks below has the same shape, a header row and then one row
                // per item of that category. They differ only in the key tested, the header label
                // text and the accumulator shown.
                if (key == Resources.NativeCryptoHelper.DecryptPayloadText(12942))
                {
                    // Header row for this section: its code column is a fixed prefix text followed
                    // by the section number, and its last column is left empty, unlike item rows.
                    d7 = new Dictionary<string, string>();
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
                    // Because xhLocXM++ is evaluated only when a header is written, section
                    // numbers have no gaps even when some recognised categories are absent.
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(24592) + (xhLocXM++).ToString());
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(21808));
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
                    // The header amount is this category's accumulator, formatted the same way as
                    // the total, so the header amounts add up to the value shown on the total row.
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(jfzj, 2).ToString()));
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
                    xQ.GetRowMaps().Add(d7);
                    // Item rows follow their header directly, in the order the items were grouped
                    // into lqb[key], each taking the next xhLoc value.
                    foreach (DataBaseInterFace.Model.QingBiaoData qb in lqb[key])
                    {
                        d7 = new Dictionary<string, string>();
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
                        // The code and name columns are copied as they are from Bh and Mc.
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), qb.Bh);
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qb.Mc);
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
                        // The item amount is Hj passed to ConvertToJe directly, without the
                        // MathRound step that is applied to header and total amounts.
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(qb.Hj.ToString()));
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
                        // The last column of an item row is read from the item's own DicData under
                        // the same key that names the column, so every item shown is expected to
                        // carry that entry.
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), qb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)]);
                        xQ.GetRowMaps().Add(d7);
                    }
                }
                // Same layout as the previous block, for the jfjn category. The row and section
                // counters carry on from wherever the previous section stopped.
                if (key == Resources.NativeCryptoHelper.DecryptPayloadText(14194))
                {
                    d7 = new Dictionary<string, string>();
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(24592) + (xhLocXM++).ToString());
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(26220));
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(jfjn, 2).ToString()));
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
                    xQ.GetRowMaps().Add(d7);
                    foreach (DataBaseInterFace.Model.QingBiaoData qb in lqb[key])
                    {
                        d7 = new Dictionary<string, string>();
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), qb.Bh);
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qb.Mc);
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(qb.Hj.ToString()));
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), qb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)]);
                        xQ.GetRowMaps().Add(d7);
                    }
                }
                // This category's key is the text compared in the early return at the top, so the
                // section can be reached only when that gc.DicData flag held a different value.
                if (key == Resources.NativeCryptoHelper.DecryptPayloadText(14214))
                {
                    d7 = new Dictionary<string, string>();
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(24592) + (xhLocXM++).ToString());
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(26238));
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(jfkgxmzd, 2).ToString()));
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
                    xQ.GetRowMaps().Add(d7);
                    foreach (DataBaseInterFace.Model.QingBiaoData qb in lqb[key])
                    {
                        d7 = new Dictionary<string, string>();
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), qb.Bh);
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qb.Mc);
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(qb.Hj.ToString()));
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), qb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)]);
                        xQ.GetRowMaps().Add(d7);
                    }
                }
                // Same layout, for the jfkgxmjn category, with its own header label text.
                if (key == Resources.NativeCryptoHelper.DecryptPayloadText(14230))
                {
                    d7 = new Dictionary<string, string>();
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(24592) + (xhLocXM++).ToString());
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(26276));
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(jfkgxmjn, 2).ToString()));
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
                    xQ.GetRowMaps().Add(d7);
                    foreach (DataBaseInterFace.Model.QingBiaoData qb in lqb[key])
                    {
                        d7 = new Dictionary<string, string>();
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), qb.Bh);
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qb.Mc);
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(qb.Hj.ToString()));
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), qb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)]);
                        xQ.GetRowMaps().Add(d7);
                    }
                }
                // Same layout, for the jfkhxmzd category. Its header amount comes from the
                // accumulator filled in the summing loop for this key.
                if (key == Resources.NativeCryptoHelper.DecryptPayloadText(14252))
                {
                    d7 = new Dictionary<string, string>();
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(24592) + (xhLocXM++).ToString());
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(26296));
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(jfkhxmzd, 2).ToString()));
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
                    xQ.GetRowMaps().Add(d7);
                    foreach (DataBaseInterFace.Model.QingBiaoData qb in lqb[key])
                    {
                        d7 = new Dictionary<string, string>();
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), qb.Bh);
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qb.Mc);
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(qb.Hj.ToString()));
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), qb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)]);
                        xQ.GetRowMaps().Add(d7);
                    }
                }
                // Same layout, for the jfkhxmjn category. If this key is absent from lqb, no
                // header is written and xhLocXM is not advanced for it.
                if (key == Resources.NativeCryptoHelper.DecryptPayloadText(14274))
                {
                    d7 = new Dictionary<string, string>();
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(24592) + (xhLocXM++).ToString());
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(26314));
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(jfkhxmjn, 2).ToString()));
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
                    xQ.GetRowMaps().Add(d7);
                    foreach (DataBaseInterFace.Model.QingBiaoData qb in lqb[key])
                    {
                        d7 = new Dictionary<string, string>();
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), qb.Bh);
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qb.Mc);
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(qb.Hj.ToString()));
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), qb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)]);
                        xQ.GetRowMaps().Add(d7);
                    }
                }
                // Same layout, for the jfxmlka category, with its own header label text.
                if (key == Resources.NativeCryptoHelper.DecryptPayloadText(18910))
                {
                    d7 = new Dictionary<string, string>();
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(24592) + (xhLocXM++).ToString());
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(26252));
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(jfxmlka, 2).ToString()));
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
                    xQ.GetRowMaps().Add(d7);
                    foreach (DataBaseInterFace.Model.QingBiaoData qb in lqb[key])
                    {
                        d7 = new Dictionary<string, string>();
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), qb.Bh);
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qb.Mc);
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(qb.Hj.ToString()));
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), qb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)]);
                        xQ.GetRowMaps().Add(d7);
                    }
                }
                // Same layout, for the jfxmlksb category, the last of the eight recognised keys;
                // any other key in lqb falls through every test and leaves no rows.
                if (key == Resources.NativeCryptoHelper.DecryptPayloadText(21708))
                {
                    d7 = new Dictionary<string, string>();
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), Resources.NativeCryptoHelper.DecryptPayloadText(24592) + (xhLocXM++).ToString());
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(26332));
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(jfxmlksb, 2).ToString()));
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
                    d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
                    xQ.GetRowMaps().Add(d7);
                    foreach (DataBaseInterFace.Model.QingBiaoData qb in lqb[key])
                    {
                        d7 = new Dictionary<string, string>();
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (xhLoc++).ToString());
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), qb.Bh);
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qb.Mc);
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18948), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18922), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(qb.Hj.ToString()));
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21784), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21796), "");
                        d7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), qb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)]);
                        xQ.GetRowMaps().Add(d7);
                    }
                }
            }
            // A separate single-row map is set only after all rows are written. It holds the grand
            // total under its own key, apart from RowMaps.
            xQ.SetRowMap(new Dictionary<string, string>());
            // This entry carries the same formatted jf as the first row of RowMaps, since both
            // come from one MathRound and ConvertToJe path on the same value.
            xQ.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(jf, 2).ToString()));
            lo.Add(xQ);
            // Even when no recognised category is present, the list still holds one table, with
            // only the total row built from jf equal to 0.
            return lo;
        }
    }
}
