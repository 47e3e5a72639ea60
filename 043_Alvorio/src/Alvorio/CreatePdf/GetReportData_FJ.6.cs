/*
 * Turns a ReportData into row tables for report templates, one public static method per table.
 * Each method reads one of gc's collections (ListQtxmEx, ListGfsj or ListRcjhzMx). It builds one
 * row dictionary per output line, keyed by the template's column names, and formats amounts
 * through WriteCommon.ConvertToJe or ConvertToFl. Most methods also put a rounded "Hj" total into
 * the TableContext's single row map. Every method returns a new list holding exactly one
 * TableContext, and no state is shared between the methods.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Walks the ListQtxmEx entries whose Flag is 3 or more and acts only on those whose Lb is
        /// "LbFbgc", "LbCsgc" or "LbSljm"; any other Lb adds nothing. A matching entry yields a
        /// header row, one row per child and a subtotal row, in that order, so the sections appear
        /// in the order of their entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteJrg_QH(ReportData gc, string args1, string args2)
        {
            List<TableContext> listDict = new List<TableContext>();
            TableContext dataSource = new TableContext();
            dataSource.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // jthj is the grand total; the other three each hold the running child sum of one
            // category.
            decimal jthj = 0, jthjFbgc = 0, jthjCsgc = 0,sljm=0;
            // The Flag filter is applied lazily as the loop enumerates, so ListQtxmEx must not
            // change during the call.
            foreach (QingBiaoData qa in gc.ListQtxmEx.Where(t => t.Flag >= 3))
            {
                // The Lb string picks the section. The three branches differ only in their header
                // texts and in the accumulator they feed.
                if (qa.Lb == "LbFbgc")
                {
                    //分包工程费
                    dic = new Dictionary<string, string>();
                    // The header row puts the section's ordinal in Xh and its title in Mc. The
                    // other columns stay empty strings, so the row still has every key the child
                    // rows have.
                    dic.Add("Xh", "一");
                    dic.Add("Mc", "分包工程费及暂估价");
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Jl", "");
                    dic.Add("Dj", "");
                    dic.Add("Hj", "");
                    dic.Add("Fl", "");
                    dataSource.GetRowMaps().Add(dic);
                    foreach (QingBiaoData data in qa.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", data.Xh);
                        dic.Add("Mc", data.Mc);
                        dic.Add("Dw", data.Dw);
                        // Sl, Dj and Hj are formatted from each value's default ToString. Jl and
                        // Fl stay blank for child rows.
                        dic.Add("Sl", WriteCommon.ConvertToJe(data.Sl.ToString()));
                        dic.Add("Jl", "");
                        dic.Add("Dj", WriteCommon.ConvertToJe(data.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(data.Hj.ToString()));
                        dic.Add("Fl", "");
                        // The child's Hj is summed unrounded, and rounding is applied only when
                        // the subtotal is written. For example, children of 1.2 and 3.45 give
                        // 4.65.
                        jthjFbgc += data.Hj;
                        dataSource.GetRowMaps().Add(dic);
                    }
                    dic = new Dictionary<string, string>();
                    // Every label column of the subtotal row carries the same subtotal text, and
                    // only Hj holds a number.
                    dic.Add("Xh", "小计");
                    dic.Add("Mc", "小计");
                    dic.Add("Dw", "小计");
                    dic.Add("Sl", "小计");
                    dic.Add("Jl", "小计");
                    dic.Add("Dj", "小计");
                    // The subtotal is rounded to 2 places by MathRound before ConvertToJe formats
                    // it.
                    dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jthjFbgc, 2).ToString()));
                    dic.Add("Fl", "");
                    // The unrounded category sum is added to the grand total, so the grand total
                    // is rounded once at the end rather than summing rounded subtotals.
                    jthj += jthjFbgc;
                    dataSource.GetRowMaps().Add(dic);
                }
                else if (qa.Lb == "LbCsgc")
                {
                    //施工措施费
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "二");
                    dic.Add("Mc", "施工措施费");
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Jl", "");
                    dic.Add("Dj", "");
                    dic.Add("Hj", "");
                    dic.Add("Fl", "");
                    dataSource.GetRowMaps().Add(dic);
                    foreach (QingBiaoData data in qa.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", data.Xh);
                        dic.Add("Mc", data.Mc);
                        dic.Add("Dw", data.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(data.Sl.ToString()));
                        dic.Add("Jl", "");
                        dic.Add("Dj", WriteCommon.ConvertToJe(data.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(data.Hj.ToString()));
                        dic.Add("Fl", "");
                        jthjCsgc += data.Hj;
                        dataSource.GetRowMaps().Add(dic);
                    }
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "小计");
                    dic.Add("Mc", "小计");
                    dic.Add("Dw", "小计");
                    dic.Add("Sl", "小计");
                    dic.Add("Jl", "小计");
                    dic.Add("Dj", "小计");
                    dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jthjCsgc, 2).ToString()));
                    dic.Add("Fl", "");
                    jthj += jthjCsgc;
                    dataSource.GetRowMaps().Add(dic);
                }
                else if (qa.Lb == "LbSljm")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "三");
                    dic.Add("Mc", "水利运维平台硬件设施");
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Jl", "");
                    dic.Add("Dj", "");
                    dic.Add("Hj", "");
                    dic.Add("Fl", "");
                    dataSource.GetRowMaps().Add(dic);
                    foreach (QingBiaoData data in qa.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", data.Xh);
                        dic.Add("Mc", data.Mc);
                        dic.Add("Dw", data.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(data.Sl.ToString()));
                        dic.Add("Jl", "");
                        dic.Add("Dj", WriteCommon.ConvertToJe(data.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(data.Hj.ToString()));
                        dic.Add("Fl", "");
                        sljm += data.Hj;
                        dataSource.GetRowMaps().Add(dic);
                    }
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "小计");
                    dic.Add("Mc", "小计");
                    dic.Add("Dw", "小计");
                    dic.Add("Sl", "小计");
                    dic.Add("Jl", "小计");
                    dic.Add("Dj", "小计");
                    dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sljm, 2).ToString()));
                    dic.Add("Fl", "");
                    jthj += sljm;
                    dataSource.GetRowMaps().Add(dic);
                }
            }
            // The row map is separate from the row list and carries only the grand total under
            // "Hj". When nothing matches, the row list stays empty and Hj is the formatted
            // rounding of zero.
            dataSource.SetRowMap(new Dictionary<string, string>());
            dataSource.GetRowMap().Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jthj, 2).ToString()));
            listDict.Add(dataSource);
            return listDict;
        }

        /// <summary>
        /// Emits one row per ListQtxmEx entry whose Flag equals ShowFlag.Zcbfwf and sums their Hj
        /// into the row map total. There are no header or subtotal rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteFlaggedItems(ReportData gc, string args1, string args2)
        {
            List<TableContext> listDict = new List<TableContext>();
            TableContext dataSource = new TableContext();
            dataSource.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal jthj = 0;
            foreach (QingBiaoData q in gc.ListQtxmEx.Where(t => t.Flag == DataBaseInterFace.Model.CommonEnum.ShowFlag.Zcbfwf))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", q.Xh);
                dic.Add("Mc", q.Mc);
                // The Sl column is filled from the entry's Dj value.
                dic.Add("Sl", WriteCommon.ConvertToJe(q.Dj.ToString()));
                // Each selected entry's DicData is read for "Dw" by indexer, so the entry is
                // expected to carry that key.
                dic.Add("Dw", q.DicData["Dw"]);
                dic.Add("Fllx", "");
                // The rate column goes through ConvertToFl rather than ConvertToJe.
                dic.Add("Fl", WriteCommon.ConvertToFl(q.Fl.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                jthj += q.Hj;
                dataSource.GetRowMaps().Add(dic);
            }
            dataSource.SetRowMap(new Dictionary<string, string>());
            dataSource.GetRowMap().Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jthj, 2).ToString()));
            listDict.Add(dataSource);
            return listDict;
        }

        /// <summary>
        /// Emits every ListGfsj entry as a row, but the total counts only some of them. For
        /// example, rows of 100 with Fylb "rgf", 50 with another Fylb and 20 with "emjwf" show all
        /// three, while Hj totals 120.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteGfsj_QH(ReportData gc, string args1, string args2)
        {
            List<TableContext> listDict = new List<TableContext>();
            TableContext dataSource = new TableContext();
            dataSource.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal jthj = 0;
            foreach (QingBiaoData q in gc.ListGfsj)
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", q.Xh);
                dic.Add("Mc", q.Mc);
                // Fllx and the base amount both come from DicData by indexer, so each entry needs
                // the keys "Fllx" and "fbfxl".
                dic.Add("Fllx", q.DicData["Fllx"]);
                // "fbfxl" is already a string and goes to ConvertToJe as it stands, unlike the
                // decimal fields, which are converted with ToString first.
                dic.Add("Gl", WriteCommon.ConvertToJe(q.DicData["fbfxl"]));
                dic.Add("Fl", WriteCommon.ConvertToFl(q.Fl.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                // The Fylb comparison is exact and case-sensitive.
                if (q.Fylb == "rgf" || q.Fylb == "emjwf")
                {
                    jthj += q.Hj;
                }
                dataSource.GetRowMaps().Add(dic);
            }
            dataSource.SetRowMap(new Dictionary<string, string>());
            dataSource.GetRowMap().Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jthj, 2).ToString()));
            listDict.Add(dataSource);
            return listDict;
        }

        /// <summary>
        /// Lists the ListRcjhzMx entries whose DicData has the key "dbh", one row each. No row map
        /// is set, so this table carries no total.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteZycl_QH(ReportData gc, string args1, string args2)
        {
            List<TableContext> listDict = new List<TableContext>();
            TableContext dataSource = new TableContext();
            dataSource.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Numbering starts at 1 and advances only for entries that pass the filter. For
            // example, if the second of three entries lacks "dbh", the output rows are numbered 1
            // and 2.
            int index = 1;
            foreach (QingBiaoData q in gc.ListRcjhzMx.Where(t => t.DicData.ContainsKey("dbh")))
            {
                dic = new Dictionary<string, string>();
                // The post-increment writes the current number and then moves the counter on for
                // the next row.
                dic.Add("Xh", (index++).ToString());
                dic.Add("Bh", q.Bh);
                dic.Add("Mc", q.Mc);
                // Entries that pass the "dbh" check are also expected to carry "Flag" in DicData,
                // because it is read by indexer.
                dic.Add("Flag", q.DicData["Flag"]);
                dic.Add("Dw", q.Dw);
                dic.Add("Sl", WriteCommon.ConvertToJe(q.Sl.ToString()));
                dic.Add("Dj", WriteCommon.ConvertToJe(q.Dj.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                dataSource.GetRowMaps().Add(dic);
            }
            listDict.Add(dataSource);
            return listDict;
        }

        /// <summary>
        /// Returns one TableContext with an empty row list and no row map, giving a table with no
        /// rows for reports that need no data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteEmptyReport(ReportData gc, string args1, string args2)
        {
            List<TableContext> listDict = new List<TableContext>();
            TableContext dataSource = new TableContext();
            dataSource.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            listDict.Add(dataSource);
            return listDict;
        }
    }
}
