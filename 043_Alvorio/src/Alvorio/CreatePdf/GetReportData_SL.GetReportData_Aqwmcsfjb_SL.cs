/*
 * Builds report table data from a Dwgc's item lists: each method returns a list holding exactly
 * one TableContext, whose row map carries single summary values and whose row-map list carries one
 * dictionary per printed row. Column keys and filter values come from
 * NativeCryptoHelper.DecryptPayloadText by number, and both methods reuse the same numbers for
 * shared columns, so their rows use the same keys. Numeric fields are passed through
 * WriteCommon.ConvertToJe as strings before being stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels2;
using Resources;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_SL
    {
        /// <summary>
        /// Reads gc.ListCsxm, keeping only items whose DicData value under the filter key equals
        /// the first compared text; the order of rows follows the list order.
        /// </summary>
        public static List<TableContext> GetReportData_Aqwmcsfjb_SL(Dwgc gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();

            TableContext report = new TableContext();
            report.SetRowMap(new Dictionary<string, string>());
            report.SetRowMaps(new List<Dictionary<string, string>>());

            // Total placed in the summary row map; it stays 0 when no item takes the total branch,
            // so the summary then holds ConvertToJe("0").
            decimal Hj = 0;

            foreach (QingBiaoData t in gc.ListCsxm.Where(cs => cs.DicData[NativeCryptoHelper.DecryptPayloadText(22364)] == NativeCryptoHelper.DecryptPayloadText(6242)))
            {
                // A matching item supplies the total instead of becoming a row; if several match,
                // the last one overwrites the earlier totals.
                if (t.DicData[NativeCryptoHelper.DecryptPayloadText(22364)] == NativeCryptoHelper.DecryptPayloadText(12942))
                {
                    Hj = System.Convert.ToDecimal(t.Hj);
                }
                else
                {
                    Dictionary<string, string> q = new Dictionary<string, string>();
                    q.Add(NativeCryptoHelper.DecryptPayloadText(11678), t.Xh);
                    q.Add(NativeCryptoHelper.DecryptPayloadText(12252), t.Mc);
                    q.Add(NativeCryptoHelper.DecryptPayloadText(12328), t.Dw);
                    q.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(t.Sl.ToString()));
                    q.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(t.Dj.ToString()));
                    q.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(t.Hj.ToString()));
                    // The last column is copied from DicData under the same key it is stored
                    // under.
                    q.Add(NativeCryptoHelper.DecryptPayloadText(18730), t.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                    report.GetRowMaps().Add(q);
                }

            }

            // Written after the loop so the summary holds the final value of Hj.
            report.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Hj.ToString()));

            list.Add(report);

            return list;
        }

        /// <summary>
        /// Reads gc.ListFbfx filtered by a DicData value, emitting each parent item as a numbered
        /// row followed directly by one row per entry in its Children.
        /// </summary>
        public static List<TableContext> GetReportData_Zjxmfjb_SL(Dwgc gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();

            TableContext report = new TableContext();
            report.SetRowMap(new Dictionary<string, string>());
            report.SetRowMaps(new List<Dictionary<string, string>>());

            // Counts parent rows across the whole table, so parents are numbered 1, 2, 3 in list
            // order.
            int index = 0;

            foreach (QingBiaoData t in gc.ListFbfx.Where(cs => cs.DicData[NativeCryptoHelper.DecryptPayloadText(15031)] == NativeCryptoHelper.DecryptPayloadText(6242)))
            {
                // Restarts at 1 for every parent, so child numbering begins again under each
                // parent.
                int indexChildren = 1;

                Dictionary<string, string> q = new Dictionary<string, string>();
                q.Add(NativeCryptoHelper.DecryptPayloadText(11678), (++index).ToString());
                q.Add(NativeCryptoHelper.DecryptPayloadText(12214), t.Bh);
                // The name column joins Mc with two DicData values, separated by the same decoded
                // text.
                q.Add(NativeCryptoHelper.DecryptPayloadText(12252), t.Mc + NativeCryptoHelper.DecryptPayloadText(15864) + t.DicData[NativeCryptoHelper.DecryptPayloadText(21728)] + NativeCryptoHelper.DecryptPayloadText(15864) + t.DicData[NativeCryptoHelper.DecryptPayloadText(21952)]);
                q.Add(NativeCryptoHelper.DecryptPayloadText(12328), t.Dw);
                q.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(t.Sl.ToString()));
                q.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(t.Dj.ToString()));
                q.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(t.Hj.ToString()));
                q.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");

                report.GetRowMaps().Add(q);
                foreach (QingBiaoData j in t.Children)
                {
                    Dictionary<string, string> p = new Dictionary<string, string>();
                    // Child number wrapped between two decoded texts; the postfix ++ uses the
                    // current value before incrementing.
                    p.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17062) + (indexChildren++) + NativeCryptoHelper.DecryptPayloadText(17068));
                    p.Add(NativeCryptoHelper.DecryptPayloadText(12214), j.Bh);
                    p.Add(NativeCryptoHelper.DecryptPayloadText(12252), j.Mc);
                    p.Add(NativeCryptoHelper.DecryptPayloadText(12328), j.Dw);
                    // Child quantity scales by the parent's Sl and is rounded to three places,
                    // e.g. parent 2 times child 0.1234 gives 0.2468, stored as 0.247; the child's
                    // own Dj and Hj are used unscaled.
                    p.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(Math.Round(t.Sl * j.Sl, 3).ToString()));
                    p.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(j.Dj.ToString()));
                    p.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(j.Hj.ToString()));
                    p.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");

                    report.GetRowMaps().Add(p);
                }
            }

            list.Add(report);

            return list;
        }
    }
}
