/*
 * Builds the row data for four report tables from one Dwgc, each method filling a fresh
 * TableContext with a header map, a list of row dictionaries keyed by column codes such as xh,
 * gcmc and hj, and an empty name list. The two Qtxm builders walk the grade-0 entries of ListQtxm
 * and, under three named categories, append the ListQtxmEx entries of type LB1, LB2 or LB3 as
 * child rows. The two Rcjhz builders split ListRcjhzMx by whether Type equals "3", numbering their
 * rows from 1 and totalling Hj into the header map.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Returns the other-items table with a tz column and a footer total. Items whose Xmlb is
        /// "一、暂估价" get no row at all, and the total sums Hj only over items outside the first three
        /// categories, so the listed rows and the total need not add up to the same figure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext BuildQtxmReport(Dwgc gc, string args1, string args2)
        {
            TableContext rt = new TableContext();
            rt.SetRowMaps(new List<Dictionary<string, string>>());
            rt.SetRowMap(new Dictionary<string, string>());
            // The header value is the label prefix joined to the project name; each header key is
            // added exactly once, since Dictionary.Add throws on a duplicate key.
            rt.GetRowMap().Add("gcmc", "工程名称：" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            rt.SetNameList(new List<string>());
            // Example: grade-0 items "一、暂估价" 100, "二、计日工" 50, "三、总承包服务费" 20 and "四、零星工程" 30 leave
            // total at 30, while the last three still appear as rows.
            Decimal total = 0;
            foreach (var qtxm in gc.ListQtxm.Where(q => q.Grade == 0))
            {
                if (qtxm.Xmlb != "一、暂估价" && qtxm.Xmlb != "二、计日工" && qtxm.Xmlb != "三、总承包服务费")
                {
                    total += qtxm.Hj;
                }
                if (qtxm.Xmlb != "一、暂估价")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("xh", qtxm.Xh);
                    dic.Add("gcmc", qtxm.Mc);
                    dic.Add("hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                    // tz is written empty on every row of this table, parent and child alike, so
                    // the column key is present throughout.
                    dic.Add("tz", "");
                    rt.GetRowMaps().Add(dic);
                    // Child rows are added right after their parent row, so the list order shows
                    // the grouping. Children are selected by Type alone, and their xh joins both
                    // numbers, e.g. parent "2" and child "1" give "2-1".
                    if (qtxm.Xmlb == "二、计日工")
                    {
                        foreach (var qtxmex in gc.ListQtxmEx.Where(q => q.Type == "LB1"))
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("xh", qtxm.Xh + "-" + qtxmex.Xh);
                            dic.Add("gcmc", qtxmex.Mc);
                            dic.Add("hj", WriteCommon.ConvertToJe(qtxmex.Hj.ToString()));
                            dic.Add("tz", "");
                            rt.GetRowMaps().Add(dic);
                        }
                    }
                    else if (qtxm.Xmlb == "三、总承包服务费")
                    {
                        foreach (var qtxmex in gc.ListQtxmEx.Where(q => q.Type == "LB2"))
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("xh", qtxm.Xh + "-" + qtxmex.Xh);
                            dic.Add("gcmc", qtxmex.Mc);
                            dic.Add("hj", WriteCommon.ConvertToJe(qtxmex.Hj.ToString()));
                            dic.Add("tz", "");
                            rt.GetRowMaps().Add(dic);
                        }
                    }
                    else if (qtxm.Xmlb == "四、零星工程")
                    {
                        foreach (var qtxmex in gc.ListQtxmEx.Where(q => q.Type == "LB3"))
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("xh", qtxm.Xh + "-" + qtxmex.Xh);
                            dic.Add("gcmc", qtxmex.Mc);
                            dic.Add("hj", WriteCommon.ConvertToJe(qtxmex.Hj.ToString()));
                            dic.Add("tz", "");
                            rt.GetRowMaps().Add(dic);
                        }
                    }
                    
                }
            }
            // Only the footer total goes through MathRound to two decimals before formatting; row
            // amounts are formatted straight from Hj. With no qualifying items the footer is built
            // from a total of 0.
            rt.GetRowMap().Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            return rt;
        }


        /// <summary>
        /// Produces the same parent and child rows as BuildQtxmReport but without the tz column,
        /// and adds no footer total, so the header map holds only gcmc.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext BuildQtxmZbReport2(Dwgc gc, string args1, string args2)
        {
            TableContext rt = new TableContext();
            rt.SetRowMaps(new List<Dictionary<string, string>>());
            rt.SetRowMap(new Dictionary<string, string>());
            rt.GetRowMap().Add("gcmc", "工程名称：" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            rt.SetNameList(new List<string>());
            foreach (var qtxm in gc.ListQtxm.Where(q => q.Grade == 0))
            {
                // The "一、暂估价" category is skipped here as well, keeping the row set identical to
                // the other builder.
                if (qtxm.Xmlb != "一、暂估价")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("xh", qtxm.Xh);
                    dic.Add("gcmc", qtxm.Mc);
                    dic.Add("hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                    rt.GetRowMaps().Add(dic);
                    if (qtxm.Xmlb == "二、计日工")
                    {
                        foreach (var qtxmex in gc.ListQtxmEx.Where(q => q.Type == "LB1"))
                        {
                            dic = new Dictionary<string, string>();
                            // Child numbering follows the same parent-dash-child pattern, e.g.
                            // "3-2".
                            dic.Add("xh", qtxm.Xh + "-" + qtxmex.Xh);
                            dic.Add("gcmc", qtxmex.Mc);
                            dic.Add("hj", WriteCommon.ConvertToJe(qtxmex.Hj.ToString()));
                            rt.GetRowMaps().Add(dic);
                        }
                    }
                    else if (qtxm.Xmlb == "三、总承包服务费")
                    {
                        foreach (var qtxmex in gc.ListQtxmEx.Where(q => q.Type == "LB2"))
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("xh", qtxm.Xh + "-" + qtxmex.Xh);
                            dic.Add("gcmc", qtxmex.Mc);
                            dic.Add("hj", WriteCommon.ConvertToJe(qtxmex.Hj.ToString()));
                            rt.GetRowMaps().Add(dic);
                        }
                    }
                    else if (qtxm.Xmlb == "四、零星工程")
                    {
                        foreach (var qtxmex in gc.ListQtxmEx.Where(q => q.Type == "LB3"))
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("xh", qtxm.Xh + "-" + qtxmex.Xh);
                            dic.Add("gcmc", qtxmex.Mc);
                            dic.Add("hj", WriteCommon.ConvertToJe(qtxmex.Hj.ToString()));
                            rt.GetRowMaps().Add(dic);
                        }
                    }

                }
            }
            return rt;
        }


        /// <summary>
        /// 人材机汇总
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext BuildRcjhzReport(Dwgc gc, string args1, string args2)
        {
            TableContext rt = new TableContext();
            rt.SetRowMaps(new List<Dictionary<string, string>>());
            rt.SetRowMap(new Dictionary<string, string>());
            rt.GetRowMap().Add("gcmc", "工程名称：" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            rt.SetNameList(new List<string>());
            Decimal total = 0;
            // xh is a running counter over the filtered rows rather than the item's Bh; three
            // matching items are numbered 1, 2 and 3.
            int i = 1;
            // Takes every entry whose Type is not "3", including a null Type; BuildZyRcjhzReport
            // takes exactly the Type "3" entries, so between them the two tables cover ListRcjhzMx
            // once.
            foreach (var rcjhzmx in gc.ListRcjhzMx.Where(r => r.Type!="3"))
            {
                // Summing inside the same loop that emits rows keeps the footer matched to the
                // listed rows.
                total += rcjhzmx.Hj;
                dic = new Dictionary<string, string>();
                dic.Add("xh", (i++).ToString());
                dic.Add("bm", rcjhzmx.Bh);
                dic.Add("gcmc", rcjhzmx.Mc);
                dic.Add("dw", rcjhzmx.Dw);
                // Quantity and unit price go through the same amount formatter as the row total.
                dic.Add("sl", WriteCommon.ConvertToJe(rcjhzmx.Sl.ToString()));
                dic.Add("dj", WriteCommon.ConvertToJe(rcjhzmx.Dj.ToString()));
                dic.Add("hj", WriteCommon.ConvertToJe(rcjhzmx.Hj.ToString()));
                rt.GetRowMaps().Add(dic);
            }
            // The footer is the sum of Hj over the rows listed above, rounded to two decimals,
            // e.g. rows of 10.5 and 2.25 give a footer built from 12.75.
            rt.GetRowMap().Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            return rt;
        }

        /// <summary>
        /// 专用人材机汇总
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext BuildZyRcjhzReport(Dwgc gc, string args1, string args2)
        {
            TableContext rt = new TableContext();
            rt.SetRowMaps(new List<Dictionary<string, string>>());
            rt.SetRowMap(new Dictionary<string, string>());
            rt.GetRowMap().Add("gcmc", "工程名称：" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            rt.SetNameList(new List<string>());
            Decimal total = 0;
            int i = 1;
            // Same as BuildRcjhzReport with the filter inverted; numbering restarts at 1 for this
            // table.
            foreach (var rcjhzmx in gc.ListRcjhzMx.Where(r => r.Type == "3"))
            {
                total += rcjhzmx.Hj;
                dic = new Dictionary<string, string>();
                dic.Add("xh", (i++).ToString());
                dic.Add("bm", rcjhzmx.Bh);
                dic.Add("gcmc", rcjhzmx.Mc);
                dic.Add("dw", rcjhzmx.Dw);
                dic.Add("sl", WriteCommon.ConvertToJe(rcjhzmx.Sl.ToString()));
                dic.Add("dj", WriteCommon.ConvertToJe(rcjhzmx.Dj.ToString()));
                dic.Add("hj", WriteCommon.ConvertToJe(rcjhzmx.Hj.ToString()));
                rt.GetRowMaps().Add(dic);
            }
            // Footer total covers only the Type "3" rows; with none it is built from 0.
            rt.GetRowMap().Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            return rt;
        }
    }
}
