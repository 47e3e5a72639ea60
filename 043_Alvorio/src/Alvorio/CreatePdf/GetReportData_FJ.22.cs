/*
 * Builds table data for report output from a ReportData instance and returns it as a TableContext.
 * The row map holds caption entries and a grand total, and the row list holds the table body. Each
 * public method follows the same order: create the context, fill the captions from gc.Mc and
 * gc.xmParent.Xmxx.DicData, append rows as string dictionaries keyed by column ids, and add the
 * summed Hj total to the row map last. Column keys and fixed labels come from
 * NativeCryptoHelper.DecryptPayloadText called with numeric ids, and numbers are formatted through
 * WriteCommon.ConvertToJe or ConvertToFl.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Resources;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Declares no fields, so calls share no state and the methods can run in any order on one
    /// instance.
    /// </summary>
    internal class GetReportData_FJ
    {

        /// <summary>
        /// Builds a grouped table from the children of every ListQtxmEx entry whose Lx is 2, split
        /// into three groups by the child's Lb. For each group it appends an opening row with the
        /// group subtotal, one detail row per matching child, and a closing row that repeats the
        /// subtotal. Children whose Lb matches none of the three labels appear in no row and no
        /// sum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteJrg_SH(ReportData gc, string args1, string args2)
        {
            // The row list and row map are set here, before any Add reaches them through
            // GetRowMaps or GetRowMap.
            TableContext m = new TableContext();
            m.SetRowMaps(new List<Dictionary<string, string>>());
            m.SetRowMap(new Dictionary<string, string>());
            // The second caption entry indexes gc.xmParent.Xmxx.DicData, so xmParent and Xmxx must
            // be non-null and that id must be present there.
            m.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc);
            m.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24376), NativeCryptoHelper.DecryptPayloadText(24386) + gc.xmParent.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)]);
            Dictionary<string, string> row = new Dictionary<string, string>();
            m.SetNameList(new List<string>());
            decimal je = 0; decimal feiyong = 0; decimal maliaojia = 0; decimal dAmt = 0;
            // This pass must finish before any row is written, because each group's opening row
            // comes ahead of its detail rows yet shows the subtotal. Example: first-label children
            // with Hj 100 and 50, a second-label child with 30 and a third-label child with 20
            // give je 150, maliaojia 30, feiyong 20 and dAmt 200.
            foreach (var item in gc.ListQtxmEx.Where(x => x.Lx == 2))
            {
                foreach (var item0 in item.Children)
                {
                    // The branches exclude each other, so a child counts in at most one group, and
                    // dAmt grows only inside a matched branch.
                    if (item0.Lb == NativeCryptoHelper.DecryptPayloadText(18008))
                    {
                        je += item0.Hj;
                        dAmt += item0.Hj;
                    }
                    else if (item0.Lb == NativeCryptoHelper.DecryptPayloadText(18016))
                    {
                        maliaojia += item0.Hj;
                        dAmt += item0.Hj;
                    }
                    else if (item0.Lb == NativeCryptoHelper.DecryptPayloadText(18038))
                    {
                        feiyong += item0.Hj;
                        dAmt += item0.Hj;
                    }
                }
            }
            // If no entry has Lx 2, all six fixed rows are still appended, each with a zero
            // amount.
            row = new Dictionary<string, string>();
            // Dictionary.Add throws on a duplicate key, so the column ids used within one row must
            // yield distinct texts.
            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17162));
            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(18008));
            row.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(je.ToString()));
            m.GetRowMaps().Add(row);
            // Second walk over the same children, now emitting only the first group; rows follow
            // the order of ListQtxmEx and of each entry's Children.
            foreach (var item in gc.ListQtxmEx.Where(x => x.Lx == 2))
            {
                foreach (var item0 in item.Children)
                {
                    if (item0.Lb == NativeCryptoHelper.DecryptPayloadText(18008))
                    {
                        row = new Dictionary<string, string>();
                        // Xh, Mc and Dw are copied as they are, while Sl, Dj and Hj are turned
                        // into strings and passed through ConvertToJe.
                        row.Add(NativeCryptoHelper.DecryptPayloadText(11678), item0.Xh);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item0.Mc);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12328), item0.Dw);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(item0.Sl.ToString()));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(item0.Dj.ToString()));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item0.Hj.ToString()));
                        m.GetRowMaps().Add(row);
                    }
                }
            }
            // Closing row of the group: one fixed label fills all three text columns, and the
            // amount reuses je instead of summing the detail rows again.
            row = new Dictionary<string, string>();
            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(22044));
            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(22044));
            row.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(22044));
            row.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(je.ToString()));
            m.GetRowMaps().Add(row);
            // The second group repeats the opening, detail and closing pattern with the second Lb
            // label and maliaojia.
            row = new Dictionary<string, string>();
            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17168));
            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(18016));
            row.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(maliaojia.ToString()));
            m.GetRowMaps().Add(row);
            foreach (var item in gc.ListQtxmEx.Where(x => x.Lx == 2))
            {
                foreach (var item0 in item.Children)
                {
                    if (item0.Lb == NativeCryptoHelper.DecryptPayloadText(18016))
                    {
                        row = new Dictionary<string, string>();
                        row.Add(NativeCryptoHelper.DecryptPayloadText(11678), item0.Xh);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item0.Mc);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12328), item0.Dw);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(item0.Sl.ToString()));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(item0.Dj.ToString()));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item0.Hj.ToString()));
                        m.GetRowMaps().Add(row);
                    }
                }
            }
            row = new Dictionary<string, string>();
            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(22056));
            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(22056));
            row.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(22056));
            row.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(maliaojia.ToString()));
            m.GetRowMaps().Add(row);
            // The third group uses the same pattern with feiyong.
            row = new Dictionary<string, string>();
            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17174));
            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(18038));
            row.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(feiyong.ToString()));
            m.GetRowMaps().Add(row);
            foreach (var item in gc.ListQtxmEx.Where(x => x.Lx == 2))
            {
                foreach (var item0 in item.Children)
                {
                    if (item0.Lb == NativeCryptoHelper.DecryptPayloadText(18038))
                    {
                        row = new Dictionary<string, string>();
                        row.Add(NativeCryptoHelper.DecryptPayloadText(11678), item0.Xh);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item0.Mc);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12328), item0.Dw);
                        row.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(item0.Sl.ToString()));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(item0.Dj.ToString()));
                        row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item0.Hj.ToString()));
                        m.GetRowMaps().Add(row);
                    }
                }
            }
            row = new Dictionary<string, string>();
            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24344));
            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24344));
            row.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(24344));
            row.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(feiyong.ToString()));
            m.GetRowMaps().Add(row);
            // Only this overall value goes through MathRound with 2 places, while the group
            // subtotals above are formatted from unrounded sums. It lands in the row map, not the
            // row list, and with the example above it is built from 200.
            m.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(dAmt, 2).ToString()));
            return m;
        }

        /// <summary>
        /// Builds one row per ListQtxmEx entry whose Lx is 2. Unlike WriteJrg_SH, it reads the
        /// entries themselves rather than their children. Each row copies Xh and Mc, reads two
        /// values from the entry's DicData, and formats Fl with ConvertToFl and Hj with
        /// ConvertToJe, while Hj is also added to dble_je.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteZcbfwf_SH(ReportData gc, string args1, string args2)
        {
            TableContext m = new TableContext();
            m.SetRowMaps(new List<Dictionary<string, string>>());
            m.SetRowMap(new Dictionary<string, string>());
            // Uses the same caption entries as WriteJrg_SH, with the same requirement that the id
            // exist in Xmxx.DicData.
            m.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc);
            m.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24376), NativeCryptoHelper.DecryptPayloadText(24386) + gc.xmParent.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)]);
            Dictionary<string, string> row = new Dictionary<string, string>();
            m.SetNameList(new List<string>());
            decimal dble_je = 0;
            foreach (var item in gc.ListQtxmEx.Where(x => x.Lx == 2))
            {
                row = new Dictionary<string, string>();
                row.Add(NativeCryptoHelper.DecryptPayloadText(11678), item.Xh);
                row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                // Both DicData lookups use the indexer, so every entry with Lx 2 must hold both
                // ids. The first value is formatted as an amount and the second is copied
                // unchanged.
                row.Add(NativeCryptoHelper.DecryptPayloadText(22096), WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(22096)].ToString()));
                row.Add(NativeCryptoHelper.DecryptPayloadText(22108), item.DicData[NativeCryptoHelper.DecryptPayloadText(22108)]);
                row.Add(NativeCryptoHelper.DecryptPayloadText(18922), WriteCommon.ConvertToFl(item.Fl.ToString()));
                row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item.Hj.ToString()));
                // Example: entries with Hj 12.345 and 7.5 give dble_je 19.845, which is passed
                // through MathRound with 2 places before formatting.
                dble_je += item.Hj;
                m.GetRowMaps().Add(row);
            }
            // With no Lx 2 entries the row list stays empty and the total is built from zero.
            m.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(dble_je, 2).ToString()));
            return m;
        }

        /// <summary>
        /// Builds a table from gc.ListGfsj in which one Fylb value is handled apart from the rest.
        /// A first pass sums Hj of every item whose Fylb differs from that value, and the sum heads
        /// the table in a fixed opening row. Every item then gets its own row in list order, and
        /// the total in the row map counts all items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteGfSj_TB_SH(ReportData gc, string args1, string args2)
        {
            TableContext m = new TableContext();
            m.SetRowMaps(new List<Dictionary<string, string>>());
            m.SetRowMap(new Dictionary<string, string>());
            m.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc);
            m.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24376), NativeCryptoHelper.DecryptPayloadText(24386) + gc.xmParent.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)]);
            Dictionary<string, string> row = new Dictionary<string, string>();
            m.SetNameList(new List<string>());
            decimal dAmt = 0;
            decimal dfylbf_ZLF = 0;
            foreach (var item in gc.ListGfsj)
            {
                // The comparison is exact and case-sensitive. Items with Fylb equal to the label
                // are left out of this sum, but they still get a row and still count in dAmt
                // below.
                if (item.Fylb != NativeCryptoHelper.DecryptPayloadText(22152))
                {
                    dfylbf_ZLF += item.Hj;
                }
            }
            // The opening row is appended before any item row and carries dfylbf_ZLF as its
            // amount, with the two middle columns empty.
            row = new Dictionary<string, string>();
            row.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14194));
            row.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24448));
            row.Add(NativeCryptoHelper.DecryptPayloadText(18948), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
            row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(dfylbf_ZLF.ToString()));
            m.GetRowMaps().Add(row);
            foreach (var item in gc.ListGfsj)
            {
                row = new Dictionary<string, string>();
                // Both branches fill the same five columns and differ only in the first one. Other
                // items get a fixed prefix joined to Xh, while matching items get a fixed text and
                // no Xh.
                if (item.Fylb != NativeCryptoHelper.DecryptPayloadText(22152))
                {
                    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24592) + item.Xh);
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                    // The DicData indexer requires this id on every item, whichever branch runs.
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18948), item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)]);
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18922), WriteCommon.ConvertToFl(item.Fl.ToString()));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item.Hj.ToString()));
                }
                else
                {
                    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14214));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18948), item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)]);
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18922), WriteCommon.ConvertToFl(item.Fl.ToString()));
                    row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item.Hj.ToString()));
                }
                // dAmt adds each item's Hj whatever its Fylb, so the total can exceed the opening
                // row's amount. Example: Hj 40 and 60 on other items and 25 on a matching item
                // give an opening amount of 100 and dAmt 125.
                dAmt += item.Hj;
                m.GetRowMaps().Add(row);
            }
            // As in the other methods, only the grand total is rounded to 2 places, and it is
            // stored in the row map rather than as a row.
            m.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(dAmt, 2).ToString()));
            return m;
        }
    }
}
