using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using System;
using System.Collections.Generic;
using System.Linq;using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Turns the other-project lists of a ReportData into table data for report pages. Each method
    /// returns a one-element list holding one TableContext: RowMaps carries the body rows and
    /// RowMap carries the total and the title text built around gc.Mc.
    /// </summary>
    internal class GetReportData_FJ
    {
        /// <summary>
        /// NoInlining keeps each builder a separate frame on the call stack, and every builder in
        /// this class carries it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteQtxm_HN(ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Only records whose Xmlb is "0303" or "0101" are taken, and every later filter and
            // the loop below work on this subset alone.
            List<QingBiaoData> qtxmlist = gc.ListQtxm.Where(k => k.Xmlb == "0303" || k.Xmlb == "0101").ToList();

            decimal total = 0;
            int i = 0;

            // Records whose Xmlb equals the first decoded code are kept out of the body rows. Only
            // the rest become rows, in list order.
            foreach (var item in qtxmlist)
            {
                if (item.Xmlb != Resources.NativeCryptoHelper.DecryptPayloadText(22864))
                {
                    dic = new Dictionary<string, string>();
                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), item.Xh);
                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(item.Hj.ToString()));
                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(24332), "");
                    // DicData must hold this key for every row record, or the indexer throws
                    // KeyNotFoundException.
                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)]);
                    data.GetRowMaps().Add(dic);
                    // i ends as the Xh of the last row record. TryParse sets it to 0 when that Xh
                    // is not an integer, so the total row then gets number 1.
                    int.TryParse(item.Xh, out i);
                }
            }
            // Count() == 0 means no record has that code, so the Sum on the next line runs over an
            // empty set and the total is 0. The total is nonzero only in the else branch, where it
            // sums the records carrying the second decoded code.
            if (qtxmlist.Where(k =>(k.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(22864))).Count() == 0)
            {
                total = qtxmlist.Where(k => (k.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(22864))).Sum(k => k.Hj);
            }
            else
            {
                total = qtxmlist.Where(k => (k.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(25770))).Sum(k => k.Hj);
            }
            // The total row follows the body rows and is numbered i + 1. If the last Xh is "5", it
            // is numbered 6.
            dic = new Dictionary<string, string>();
            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), (i + 1).ToString());
            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(25774));
            // The sum is rounded to 2 places before formatting, so 1234.565 becomes 1234.57 (or
            // 1234.56 under banker's rounding) before ConvertToJe sees it. The body rows above are
            // formatted without rounding.
            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(24332), "");
            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
            data.GetRowMaps().Add(dic);

            // The same rounded total goes into the header map as well, so the total row and the
            // header always match.
            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            // The title is the decoded prefix, then the project name gc.Mc, then the decoded
            // suffix. All five builders use this same pattern.
            data.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(22314), Resources.NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(25650));
            list.Add(data);
            return list;
        }

        /// <summary>
        /// This builder lists ListQtxmEx records of one category and adds their Hj into the total.
        /// It writes no total row into RowMaps; the total appears only in RowMap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteZlje_HN(ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal total = 0;
            foreach (var item in gc.ListQtxmEx.Where(k => k.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(25836)))
            {
                dic = new Dictionary<string, string>();
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), item.Xh);
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), item.Dw);
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(25782), WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)]);
                data.GetRowMaps().Add(dic);
                // total adds the raw Hj values and is rounded only once, at the end. Rounding each
                // item first could shift the result by a cent. For example, 0.004 + 0.004 gives
                // 0.01 after one rounding but 0.00 if each value is rounded first.
                total += item.Hj;
            }

            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            data.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(22314), Resources.NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(25650));
            list.Add(data);
            return list;
        }

        /// <summary>
        /// Each row shows amount, unit price and line total taken from Sl, Dj and Hj. The total
        /// adds only Hj, so it never checks Sl × Dj.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteClzg_HN(ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal total = 0;
            foreach (var item in gc.ListQtxmEx.Where(k => k.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(25870)))
            {
                dic = new Dictionary<string, string>();
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), item.Xh);
                // The name cell joins Mc, a decoded separator and a second DicData value. Both
                // DicData keys on this row must be present on every record.
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), item.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(12884) + item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), item.Dw);
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(item.Sl.ToString()));
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(25246), "");
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)]);
                data.GetRowMaps().Add(dic);
                total += item.Hj;
            }

            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            data.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(22314), Resources.NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(25650));
            list.Add(data);
            return list;
        }

        /// <summary>
        /// This builder is the same as the one above, except that it shows an extra column read
        /// from DicData and sums the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildDictionaryReport(ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal total = 0;
            foreach (var item in gc.ListQtxmEx.Where(k => k.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(25904)))
            {
                dic = new Dictionary<string, string>();
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), item.Xh);
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21964), item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21964)]);
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(25246), "");
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)]);
                data.GetRowMaps().Add(dic);
                total += item.Hj;
            }

            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            data.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(22314), Resources.NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(25650));
            list.Add(data);
            return list;
        }

        /// <summary>
        /// Two-level table. Each parent record gives a header row, then one row per child, then a
        /// subtotal row. The grand total adds the children's Hj values, never the parent's own Hj.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteJrg_HN(ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // NameList gathers the label of each subtotal row in the order the rows are added, one
            // entry per parent record.
            data.SetNameList(new List<string>());
            decimal total = 0;
            foreach (var item in gc.ListQtxmEx.Where(k => k.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(25938)))
            {
                dic = new Dictionary<string, string>();
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), item.Xh);
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), "");
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(25794), "");
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22032), "");
                data.GetRowMaps().Add(dic);
                // zacount is reset for each parent, so each subtotal covers only that parent's
                // children. A parent with no children still gets a subtotal row showing 0.
                decimal zacount = 0;
                foreach (var za in item.Children)
                {
                    dic = new Dictionary<string, string>();
                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), za.Xh);
                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), za.Mc);
                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), za.Dw);
                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(za.Sl.ToString()));
                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(25794), "");
                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(za.Dj.ToString()));
                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(za.Hj.ToString()));
                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22032), "");
                    data.GetRowMaps().Add(dic);
                    zacount += za.Hj;
                }
                total += zacount;

                // Every text cell of the subtotal row carries the same label, Mc plus a decoded
                // suffix. This identical text is the same string that goes into NameList below.
                dic = new Dictionary<string, string>();
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), item.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(20858));
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), item.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(20858));
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), item.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(20858));
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), item.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(20858));
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(25794), item.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(20858));
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), item.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(20858));
                // Only the subtotal is rounded here. total still adds the unrounded zacount
                // values, so the grand total may differ by a cent from the sum of the printed
                // subtotals.
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(zacount, 2).ToString()));
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22032), "");
                data.GetRowMaps().Add(dic);
                data.GetNameList().Add(item.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(20858));
            }

            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            data.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(22314), Resources.NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(25650));
            list.Add(data);
            return list;
        }
    }
}
