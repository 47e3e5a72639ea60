using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using System.Data;
using System.Runtime.CompilerServices;
using EntryZ = ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Returns one row per listed item plus a summary row holding the title and the rounded
        /// total. An empty item list gives no rows and a total of zero. args1 and args2 are not
        /// read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EntryZ::TableContext WriteZlje_YJ(ReportData gc, string args1, string args2)
        {
            // A fresh context with empty row lists, summary row and name list is built on each
            // call, so nothing carries over between reports.
            var backModels = new EntryZ::TableContext();
            backModels.SetRowMaps(new List<Dictionary<string, string>>());
            backModels.SetRowMap(new Dictionary<string, string>());

            // The summary row starts with the title; GCY is added only after the loop because it
            // needs the finished total.
            backModels.GetRowMap().Add("MC", "单项名称：" + gc.Mc);
            var model = new Dictionary<string, string>();
            backModels.SetNameList(new List<string>());
            decimal zj = 0;
            // Only items with a real unit are listed; items whose Dw is null or "-1" are left to
            // the grouped layout in WriteJrg_YJ.
            foreach (var item in gc.ListQtxmEx.Where(x => x.Dw != null && x.Dw != "-1"))
            {
                zj += item.Hj;
                model = new Dictionary<string, string>();
                model.Add("XH", item.Xh);
                model.Add("MC", item.Mc);
                model.Add("DW", item.Dw);
                model.Add("GCY", WriteCommon.ConvertToJe(item.Hj.ToString()));
                // The indexer throws KeyNotFoundException if an item's DicData has no "BZ" entry,
                // so every listed item must carry that key.
                model.Add("BZ", item.DicData["BZ"]);

                backModels.GetRowMaps().Add(model);
            }
            // The grand total is rounded to two decimals once, after summing unrounded Hj values,
            // so it can differ from the sum of the printed line amounts, e.g. 1.005 + 1.005 gives
            // 2.01 rather than 1.01 + 1.01 when each line is rounded half-up.
            backModels.GetRowMap().Add("GCY", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj, 2).ToString()));
            return backModels;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EntryZ::TableContext BuildDicReport(ReportData gc, string args1, string args2)
        {
            var backModels = new EntryZ::TableContext();
            backModels.SetRowMaps(new List<Dictionary<string, string>>());
            backModels.SetRowMap(new Dictionary<string, string>());

            backModels.GetRowMap().Add("MC", "单项名称：" + gc.Mc);
            var model = new Dictionary<string, string>();
            backModels.SetNameList(new List<string>());
            decimal zj = 0;
            foreach (var item in gc.ListQtxmEx.Where(x => x.Dw != null && x.Dw != "-1"))
            {
                zj += item.Hj;
                model = new Dictionary<string, string>();
                model.Add("XH", item.Xh);
                model.Add("MC", item.Mc);
                // Both DicData lookups throw KeyNotFoundException when the key is absent, so each
                // listed item needs "RLDW" and "DYB".
                model.Add("RLDW", item.DicData["RLDW"]);
                model.Add("DYB", item.DicData["DYB"]);
                model.Add("GCY", WriteCommon.ConvertToJe(item.Hj.ToString()));

                backModels.GetRowMaps().Add(model);
            }
            backModels.GetRowMap().Add("GCY", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj, 2).ToString()));
            return backModels;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EntryZ::TableContext WriteClzg_YJ(ReportData gc, string args1, string args2)
        {
            var backModels = new EntryZ::TableContext();
            backModels.SetRowMaps(new List<Dictionary<string, string>>());
            backModels.SetRowMap(new Dictionary<string, string>());

            backModels.GetRowMap().Add("MC", "单项名称：" + gc.Mc);
            var model = new Dictionary<string, string>();
            backModels.SetNameList(new List<string>());
            decimal zj = 0;
            foreach (var item in gc.ListQtxmEx.Where(x => x.Dw != null && x.Dw != "-1"))
            {
                zj += item.Hj;
                model = new Dictionary<string, string>();
                model.Add("XH", item.Xh);
                model.Add("BH", item.Bh);
                model.Add("MC", item.Mc);
                model.Add("DYB", item.DicData["DYB"]);
                model.Add("DW", item.Dw);
                model.Add("GCL", WriteCommon.ConvertToJe(item.Sl.ToString()));
                // The RLDW column takes its value from the DicData entry "GCL", not "RLDW"; the
                // key must exist or the indexer throws.
                model.Add("RLDW", item.DicData["GCL"]);
                // STZD always prints as an empty cell, but the key is added so the row holds every
                // column the page expects.
                model.Add("STZD", "");
                model.Add("DJ", WriteCommon.ConvertToJe(item.Dj.ToString()));
                model.Add("GCY", WriteCommon.ConvertToJe(item.Hj.ToString()));

                backModels.GetRowMaps().Add(model);
            }
            backModels.GetRowMap().Add("GCY", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj, 2).ToString()));
            return backModels;
        }

        /// <summary>
        /// Builds grouped rows for items without a real unit: a heading per group, one row per
        /// child, and for the named categories a subtotal row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EntryZ::TableContext WriteJrg_YJ(ReportData gc, string args1, string args2)
        {
            var backModels = new EntryZ::TableContext();
            backModels.SetRowMaps(new List<Dictionary<string, string>>());
            backModels.SetRowMap(new Dictionary<string, string>());

            backModels.GetRowMap().Add("MC", "单项名称：" + gc.Mc);
            var model = new Dictionary<string, string>();
            backModels.SetNameList(new List<string>());
            decimal zj = 0;
            // Only items whose Dw is null or "-1" are listed here, the exact complement of the
            // filter used by the other three methods, so each item lands in one report family or
            // the other.
            foreach (var item in gc.ListQtxmEx.Where(x => x.Dw == null || x.Dw == "-1"))
            {
                // The first three categories build identical rows (blank-valued heading, children,
                // subtotal); only the unmatched case differs, printing a joined heading with no
                // subtotal and recording a name.
                if (item.Lb == "标准单项")
                {
                    model = new Dictionary<string, string>();
                    model.Add("XH", item.Xh);
                    model.Add("MC", item.Mc);
                    model.Add("DW", "");
                    model.Add("GCL", "");
                    model.Add("DJ", "");
                    model.Add("GCY", "");

                    backModels.GetRowMaps().Add(model);

                    foreach (var mxsj in item.Children)
                    {
                        // Only child amounts are added to the total, and the parent row itself
                        // adds nothing; a group with no children contributes zero but still prints
                        // its heading and subtotal rows.
                        zj += mxsj.Hj;
                        model = new Dictionary<string, string>();
                        model.Add("XH", mxsj.Xh);
                        model.Add("MC", mxsj.Mc);
                        model.Add("DW", mxsj.Dw);
                        model.Add("GCL", WriteCommon.ConvertToJe(mxsj.Sl.ToString()));
                        model.Add("DJ", WriteCommon.ConvertToJe(mxsj.Dj.ToString()));
                        model.Add("GCY", WriteCommon.ConvertToJe(mxsj.Hj.ToString()));

                        backModels.GetRowMaps().Add(model);
                    }


                    model = new Dictionary<string, string>();
                    // Every text column carries the same label and only GCY holds the item's own
                    // Hj, so this subtotal row is told apart from detail rows by its label, not by
                    // position.
                    model.Add("XH", "单项任务取费小计");
                    model.Add("MC", "单项任务取费小计");
                    model.Add("DW", "单项任务取费小计");
                    model.Add("GCL", "单项任务取费小计");
                    model.Add("DJ", "单项任务取费小计");
                    // The subtotal prints the parent's Hj, but the grand total sums the children's
                    // Hj instead, so a parent Hj that differs from its children's sum shows here
                    // without changing the total.
                    model.Add("GCY", WriteCommon.ConvertToJe(item.Hj.ToString()));

                    backModels.GetRowMaps().Add(model);
                }
                else if (item.Lb == "单项任务取费")
                {
                    model = new Dictionary<string, string>();
                    model.Add("XH", item.Xh);
                    model.Add("MC", item.Mc);
                    model.Add("DW", "");
                    model.Add("GCL", "");
                    model.Add("DJ", "");
                    model.Add("GCY", "");

                    backModels.GetRowMaps().Add(model);

                    foreach (var mxsj in item.Children)
                    {
                        zj += mxsj.Hj;
                        model = new Dictionary<string, string>();
                        model.Add("XH", mxsj.Xh);
                        model.Add("MC", mxsj.Mc);
                        model.Add("DW", mxsj.Dw);
                        model.Add("GCL", WriteCommon.ConvertToJe(mxsj.Sl.ToString()));
                        model.Add("DJ", WriteCommon.ConvertToJe(mxsj.Dj.ToString()));
                        model.Add("GCY", WriteCommon.ConvertToJe(mxsj.Hj.ToString()));

                        backModels.GetRowMaps().Add(model);
                    }


                    model = new Dictionary<string, string>();
                    model.Add("XH", "单项任务取费小计");
                    model.Add("MC", "单项任务取费小计");
                    model.Add("DW", "单项任务取费小计");
                    model.Add("GCL", "单项任务取费小计");
                    model.Add("DJ", "单项任务取费小计");
                    model.Add("GCY", WriteCommon.ConvertToJe(item.Hj.ToString()));

                    backModels.GetRowMaps().Add(model);
                }
                else if (item.Lb == "单项汇总")
                {
                    model = new Dictionary<string, string>();
                    model.Add("XH", item.Xh);
                    model.Add("MC", item.Mc);
                    model.Add("DW", "");
                    model.Add("GCL", "");
                    model.Add("DJ", "");
                    model.Add("GCY", "");

                    backModels.GetRowMaps().Add(model);

                    foreach (var mxsj in item.Children)
                    {
                        zj += mxsj.Hj;
                        model = new Dictionary<string, string>();
                        model.Add("XH", mxsj.Xh);
                        model.Add("MC", mxsj.Mc);
                        model.Add("DW", mxsj.Dw);
                        model.Add("GCL", WriteCommon.ConvertToJe(mxsj.Sl.ToString()));
                        model.Add("DJ", WriteCommon.ConvertToJe(mxsj.Dj.ToString()));
                        model.Add("GCY", WriteCommon.ConvertToJe(mxsj.Hj.ToString()));

                        backModels.GetRowMaps().Add(model);
                    }


                    model = new Dictionary<string, string>();
                    model.Add("XH", "单项任务取费小计");
                    model.Add("MC", "单项任务取费小计");
                    model.Add("DW", "单项任务取费小计");
                    model.Add("GCL", "单项任务取费小计");
                    model.Add("DJ", "单项任务取费小计");
                    model.Add("GCY", WriteCommon.ConvertToJe(item.Hj.ToString()));

                    backModels.GetRowMaps().Add(model);
                }
                else
                {
                    model = new Dictionary<string, string>();
                    // The heading copies the same text into every column except GCY, and the
                    // joined text is also recorded in the name list below, which appears to let
                    // the table writer find and mark these heading rows.
                    model.Add("XH", item.Xh + "连接符" + item.Mc);
                    model.Add("MC", item.Xh + "连接符" + item.Mc);
                    model.Add("DW", item.Xh + "连接符" + item.Mc);
                    model.Add("GCL", item.Xh + "连接符" + item.Mc);
                    model.Add("DJ", item.Xh + "连接符" + item.Mc);
                    model.Add("GCY", "");

                    backModels.GetRowMaps().Add(model);

                    foreach (var mxsj in item.Children)
                    {
                        zj += mxsj.Hj;
                        model = new Dictionary<string, string>();
                        model.Add("XH", mxsj.Xh);
                        model.Add("MC", mxsj.Mc);
                        model.Add("DW", mxsj.Dw);
                        model.Add("GCL", WriteCommon.ConvertToJe(mxsj.Sl.ToString()));
                        model.Add("DJ", WriteCommon.ConvertToJe(mxsj.Dj.ToString()));
                        model.Add("GCY", WriteCommon.ConvertToJe(mxsj.Hj.ToString()));

                        backModels.GetRowMaps().Add(model);
                    }

                    // The name is recorded after its children are written, and only for items
                    // outside the three named categories.
                    backModels.GetNameList().Add(item.Xh + "连接符" + item.Mc);
                }
            }
            backModels.GetRowMap().Add("GCY", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj, 2).ToString()));
            return backModels;
        }
    }


}
