/*
 * Builds row data for several tabular reports from one project object `gc`. Each method filters
 * one of its item lists by a type or category code and turns every match into a string dictionary
 * keyed by column name. Each method that does not return null returns a list holding exactly one
 * ReportData. Its ListDicData carries the rows in output order, and for some reports its DicData
 * carries footer values. Numbers pass through WriteCommon.ConvertToJe, or ConvertToFl for unit
 * prices in the resource summary, so only text reaches the report. The two line-item detail
 * builders test the same flag on gc.DicData with opposite values, and the methods share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    [Obfuscation]
    partial class GetReportData_FJ
    {
        /**
         * 分包人材料取费
         */
        public static List<ReportData> WriteFbrcl_HB(Dwgc gc, String args1, String args2)
        {
            // Builds one ReportData whose ListDicData gets one row per item in gc.ListQtxmEx with
            // DataType FaBaoRenCl, kept in list order.
            List<ReportData> ResultReport = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> DicData = new Dictionary<string, string>();
            // The counter fills the first column, starting at 1 and advancing only for emitted
            // rows, so the numbering has no gaps.
            int Xh = 1;
            foreach (QingBiaoData x in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.FaBaoRenCl))
            {
                // A fresh dictionary per row is required because rows are stored by reference.
                // Reusing one instance would make every row the same object, and Dictionary.Add
                // would throw ArgumentException when a key is added a second time.
                DicData = new Dictionary<string, string>();
                DicData.Add("Xh", (Xh++).ToString());
                // Name and the Gg entry are joined with no separator here, unlike the other tables
                // in this file, which insert a space; e.g. Mc "A" and Gg "B" give "AB".
                DicData.Add("Mc", x.Mc + x.DicData["Gg"]);
                DicData.Add("Dw", x.Dw);
                // Quantity and price are turned into strings first and then formatted by
                // ConvertToJe, while the remaining columns are copied as raw strings from the
                // item's DicData.
                DicData.Add("Sl", WriteCommon.ConvertToJe(x.Sl.ToString()));
                DicData.Add("Dj", WriteCommon.ConvertToJe(x.Dj.ToString()));
                DicData.Add("Jhfs", x.DicData["Jhfs"]);
                DicData.Add("Sddd", x.DicData["Sddd"]);
                DicData.Add("Bz", x.DicData["Bz"]);
                data.ListDicData.Add(DicData);
            }
            // The ReportData is added even when the loop produced no rows, so callers receive a
            // one-element list with an empty table rather than an empty list.
            ResultReport.Add(data);
            return ResultReport;
        }

        /**
         * 材料差额
         */
        public static List<ReportData> WriteCbrCe_HB(Dwgc gc, String args1, String args2)
        {
            // Same single-table layout as the previous method, selecting ChengBaoRenCeCl items
            // instead.
            List<ReportData> ResultReport = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> DicData = new Dictionary<string, string>();
            int Xh = 1;
            foreach (QingBiaoData x in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.ChengBaoRenCeCl))
            {
                DicData = new Dictionary<string, string>();
                DicData.Add("Xh", (Xh++).ToString());
                // Name and Gg are separated by one space, e.g. "A" and "B" give "A B".
                DicData.Add("Mc", x.Mc + " " + x.DicData["Gg"]);
                DicData.Add("Dw", x.Dw);
                DicData.Add("Sl", WriteCommon.ConvertToJe(x.Sl.ToString()));
                // These four numeric columns come from DicData strings rather than typed
                // properties and are passed straight to ConvertToJe without an intermediate
                // decimal.
                DicData.Add("Fxxs", WriteCommon.ConvertToJe(x.DicData["Fxxs"]));
                DicData.Add("JzDj", WriteCommon.ConvertToJe(x.DicData["JzDj"]));
                DicData.Add("TbDj", WriteCommon.ConvertToJe(x.DicData["TbDj"]));
                DicData.Add("QrDj", WriteCommon.ConvertToJe(x.DicData["QrDj"]));
                DicData.Add("Bz", x.DicData["Bz"]);
                data.ListDicData.Add(DicData);
            }
            ResultReport.Add(data);
            return ResultReport;
        }

        /**
         * 材料指数
         */
        public static List<ReportData> WriteCbrZs_HB(Dwgc gc, String args1, String args2)
        {
            List<ReportData> ResultReport = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> DicData = new Dictionary<string, string>();
            int Xh = 1;

            decimal heji = 0;
            // Reassigned on every row, so after the loop it holds the QzA of the last matching
            // item, or 0 if none matched; only this last value reaches the closing row.
            decimal dzqzA = 0;

            foreach (QingBiaoData x in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.ChengBaoRenZsCl))
            {
                DicData = new Dictionary<string, string>();
                DicData.Add("Xh", (Xh++).ToString());
                DicData.Add("Mc", x.Mc + " " + x.DicData["Gg"]);

                // QzB is parsed to decimal once so the same value feeds both the running sum and
                // the formatted column.
                decimal dzqzB = WriteCommon.ConvertToDecimal(x.DicData["QzB"]);
                dzqzA = WriteCommon.ConvertToDecimal(x.DicData["QzA"]);
                heji += dzqzB;

                DicData.Add("QzB", WriteCommon.ConvertToJe(dzqzB.ToString()));
                DicData.Add("F0", WriteCommon.ConvertToJe(x.DicData["F0"]));
                DicData.Add("Ft", WriteCommon.ConvertToJe(x.DicData["Ft"]));
                DicData.Add("Bz", x.DicData["Bz"]);
                data.ListDicData.Add(DicData);
            }

            // After the per-item rows comes one extra row: empty Xh, F0, Ft and Bz, a label in Mc
            // padded with leading spaces, and dzqzA in the QzB column. It is appended even when no
            // items matched, giving a table with this row alone.
            DicData = new Dictionary<string, string>();
            DicData.Add("Xh", "");
            DicData.Add("Mc", "           定值权重A");

            DicData.Add("QzB", WriteCommon.ConvertToJe(dzqzA.ToString()));
            DicData.Add("F0", "");
            DicData.Add("Ft", "");
            DicData.Add("Bz", "");
            data.ListDicData.Add(DicData);

            // The footer dictionary's Hj entry is the fixed string "1", set without reference to
            // any row value.
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", "1");
            
            ResultReport.Add(data);
            return ResultReport;
        }

        /*
        * 分部分项-措施项目明细（基建专用）
        */
        public static List<ReportData> WriteFbfxZhdj_HB(Dwgc gc, String args1, String args2)
        {
            // The Jjms entry of gc.DicData decides which detail builder produces output. This one
            // returns null, not an empty list, for "2"; WriteFbfxZhdjQFY_HB returns null for "1";
            // any other value lets both build a table. Callers must handle the null.
            if (gc.DicData["Jjms"] == "2")
            {
                return null;
            }

            List<ReportData> ResultReport = new List<ReportData>();

            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> DicData = new Dictionary<string, string>();
            // ListData is left as an empty list; only ListDicData carries rows.
            data.ListData = new List<String>();
            // One counter serves both loops below, so numbering continues from the ListFbfx items
            // into the ListCsxm items. For example, three top-level ListFbfx items take 1 to 3 and
            // the first ListCsxm item takes 4.
            int Xh = 1;

            #region 分部
            // Only top-level QingDan items are numbered, and each is followed directly by its own
            // child rows, so children print beneath their parent.
            foreach (QingBiaoData bcxx in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
            {
                DicData = new Dictionary<string, string>();
                DicData.Add("Xh", (Xh++).ToString());
                DicData.Add("Bh", bcxx.Bh);
                DicData.Add("Mc", bcxx.Mc);
                DicData.Add("Dw", bcxx.Dw);
                DicData.Add("Sl", WriteCommon.ConvertToJe(bcxx.Sl.ToString()));
                DicData.Add("Rgf", WriteCommon.ConvertToJe(bcxx.Rgf.ToString()));
                DicData.Add("Clf", WriteCommon.ConvertToJe(bcxx.Clf.ToString()));
                DicData.Add("Jxf", WriteCommon.ConvertToJe(bcxx.Jxf.ToString()));
                DicData.Add("Glf", WriteCommon.ConvertToJe(bcxx.Glf.ToString()));
                DicData.Add("Lr", WriteCommon.ConvertToJe(bcxx.Lr.ToString()));
                // The Xj column shows the item's Dj value.
                DicData.Add("Xj", WriteCommon.ConvertToJe(bcxx.Dj.ToString()));
                data.ListDicData.Add(DicData);

                // Only the direct Children are walked, one level deep; their own children are not
                // visited.
                foreach (QingBiaoData Child in bcxx.Children)
                {
                    // Children whose Bh is an empty string are skipped. Emitted children get an
                    // empty Xh, so they take no number from the counter.
                    if (Child.Bh != "")
                    {
                        DicData = new Dictionary<string, string>();
                        DicData.Add("Xh", "");
                        DicData.Add("Bh", Child.Bh);
                        DicData.Add("Mc", Child.Mc);
                        DicData.Add("Dw", Child.Dw);
                        DicData.Add("Sl", WriteCommon.ConvertToJe(Child.Sl.ToString()));
                        DicData.Add("Rgf", WriteCommon.ConvertToJe(Child.Rgf.ToString()));
                        DicData.Add("Clf", WriteCommon.ConvertToJe(Child.Clf.ToString()));
                        DicData.Add("Jxf", WriteCommon.ConvertToJe(Child.Jxf.ToString()));
                        DicData.Add("Glf", WriteCommon.ConvertToJe(Child.Glf.ToString()));
                        DicData.Add("Lr", WriteCommon.ConvertToJe(Child.Lr.ToString()));
                        DicData.Add("Xj", WriteCommon.ConvertToJe(Child.Dj.ToString()));
                        data.ListDicData.Add(DicData);
                    }
                }
            }
            #endregion

            #region 措施项目
            // The ListCsxm pass repeats the parent-then-children layout and the column set of the
            // ListFbfx pass, continuing the same counter.
            foreach (QingBiaoData csxm in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
            {
                DicData = new Dictionary<string, string>();
                DicData.Add("Xh", (Xh++).ToString());
                DicData.Add("Bh", csxm.Bh);
                DicData.Add("Mc", csxm.Mc);
                DicData.Add("Dw", csxm.Dw);
                DicData.Add("Sl", WriteCommon.ConvertToJe(csxm.Sl.ToString()));
                DicData.Add("Rgf", WriteCommon.ConvertToJe(csxm.Rgf.ToString()));
                DicData.Add("Clf", WriteCommon.ConvertToJe(csxm.Clf.ToString()));
                DicData.Add("Jxf", WriteCommon.ConvertToJe(csxm.Jxf.ToString()));
                DicData.Add("Glf", WriteCommon.ConvertToJe(csxm.Glf.ToString()));
                DicData.Add("Lr", WriteCommon.ConvertToJe(csxm.Lr.ToString()));
                DicData.Add("Xj", WriteCommon.ConvertToJe(csxm.Dj.ToString()));
                data.ListDicData.Add(DicData);

                foreach (QingBiaoData Child in csxm.Children)
                {
                    if (Child.Bh != "")
                    {
                        DicData = new Dictionary<string, string>();
                        DicData.Add("Xh", "");
                        DicData.Add("Bh", Child.Bh);
                        DicData.Add("Mc", Child.Mc);
                        DicData.Add("Dw", Child.Dw);
                        DicData.Add("Sl", WriteCommon.ConvertToJe(Child.Sl.ToString()));
                        DicData.Add("Rgf", WriteCommon.ConvertToJe(Child.Rgf.ToString()));
                        DicData.Add("Clf", WriteCommon.ConvertToJe(Child.Clf.ToString()));
                        DicData.Add("Jxf", WriteCommon.ConvertToJe(Child.Jxf.ToString()));
                        DicData.Add("Glf", WriteCommon.ConvertToJe(Child.Glf.ToString()));
                        DicData.Add("Lr", WriteCommon.ConvertToJe(Child.Lr.ToString()));
                        DicData.Add("Xj", WriteCommon.ConvertToJe(Child.Dj.ToString()));
                        data.ListDicData.Add(DicData);
                    }
                }
            }
            #endregion
            // Returned as the only element. When there are no QingDan items, the result is still a
            // list holding a ReportData with no rows, unlike the null case above.
            ResultReport.Add(data);
            return ResultReport;
        }

        /*
        * 分部分项-措施项目明细（基建专用）
        */
        public static List<ReportData> WriteFbfxZhdjQFY_HB(Dwgc gc, String args1, String args2)
        {
            // Mirrors the check in WriteFbfxZhdj_HB with the opposite value: returns null for "1".
            if (gc.DicData["Jjms"] == "1")
            {
                return null;
            }

            List<ReportData> ResultReport = new List<ReportData>();

            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> DicData = new Dictionary<string, string>();
            data.ListData = new List<String>();
            int Xh = 1;

            #region 分部
            foreach (QingBiaoData bcxx in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
            {
                DicData = new Dictionary<string, string>();
                DicData.Add("Xh", (Xh++).ToString());
                DicData.Add("Bh", bcxx.Bh);
                DicData.Add("Mc", bcxx.Mc);
                DicData.Add("Dw", bcxx.Dw);
                DicData.Add("Sl", WriteCommon.ConvertToJe(bcxx.Sl.ToString()));
                DicData.Add("Rgf", WriteCommon.ConvertToJe(bcxx.Rgf.ToString()));
                DicData.Add("Clf", WriteCommon.ConvertToJe(bcxx.Clf.ToString()));
                DicData.Add("Jxf", WriteCommon.ConvertToJe(bcxx.Jxf.ToString()));
                DicData.Add("Glf", WriteCommon.ConvertToJe(bcxx.Glf.ToString()));
                DicData.Add("Lr", WriteCommon.ConvertToJe(bcxx.Lr.ToString()));
                // Beyond the columns of WriteFbfxZhdj_HB, this table reads Zjcs, Gf and Sj from
                // the item's DicData and always leaves Aqwmf empty. The same extended set is
                // produced for children and for the ListCsxm rows below.
                DicData.Add("Zjcs", WriteCommon.ConvertToJe(bcxx.DicData["Zjcs"].ToString()));
                DicData.Add("Aqwmf", "");
                DicData.Add("Gf", WriteCommon.ConvertToJe(bcxx.DicData["Gf"].ToString()));
                DicData.Add("Sj", WriteCommon.ConvertToJe(bcxx.DicData["Sj"].ToString()));
                DicData.Add("Xj", WriteCommon.ConvertToJe(bcxx.Dj.ToString()));
                data.ListDicData.Add(DicData);

                foreach (QingBiaoData Child in bcxx.Children)
                {
                    if (Child.Bh != "")
                    {
                        DicData = new Dictionary<string, string>();
                        DicData.Add("Xh", "");
                        DicData.Add("Bh", Child.Bh);
                        DicData.Add("Mc", Child.Mc);
                        DicData.Add("Dw", Child.Dw);
                        DicData.Add("Sl", WriteCommon.ConvertToJe(Child.Sl.ToString()));
                        DicData.Add("Rgf", WriteCommon.ConvertToJe(Child.Rgf.ToString()));
                        DicData.Add("Clf", WriteCommon.ConvertToJe(Child.Clf.ToString()));
                        DicData.Add("Jxf", WriteCommon.ConvertToJe(Child.Jxf.ToString()));
                        DicData.Add("Glf", WriteCommon.ConvertToJe(Child.Glf.ToString()));
                        DicData.Add("Lr", WriteCommon.ConvertToJe(Child.Lr.ToString()));
                        DicData.Add("Zjcs", WriteCommon.ConvertToJe(Child.DicData["Zjcs"].ToString()));
                        DicData.Add("Aqwmf", "");
                        DicData.Add("Gf", WriteCommon.ConvertToJe(Child.DicData["Gf"].ToString()));
                        DicData.Add("Sj", WriteCommon.ConvertToJe(Child.DicData["Sj"].ToString()));
                        DicData.Add("Xj", WriteCommon.ConvertToJe(Child.Dj.ToString()));
                        data.ListDicData.Add(DicData);
                    }
                }
            }
            #endregion

            #region 措施项目
            // Numbering continues from the last ListFbfx parent, exactly as in WriteFbfxZhdj_HB.
            foreach (QingBiaoData csxm in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
            {
                DicData = new Dictionary<string, string>();
                DicData.Add("Xh", (Xh++).ToString());
                DicData.Add("Bh", csxm.Bh);
                DicData.Add("Mc", csxm.Mc);
                DicData.Add("Dw", csxm.Dw);
                DicData.Add("Sl", WriteCommon.ConvertToJe(csxm.Sl.ToString()));
                DicData.Add("Rgf", WriteCommon.ConvertToJe(csxm.Rgf.ToString()));
                DicData.Add("Clf", WriteCommon.ConvertToJe(csxm.Clf.ToString()));
                DicData.Add("Jxf", WriteCommon.ConvertToJe(csxm.Jxf.ToString()));
                DicData.Add("Glf", WriteCommon.ConvertToJe(csxm.Glf.ToString()));
                DicData.Add("Lr", WriteCommon.ConvertToJe(csxm.Lr.ToString()));
                DicData.Add("Zjcs", WriteCommon.ConvertToJe(csxm.DicData["Zjcs"].ToString()));
                DicData.Add("Aqwmf", "");
                DicData.Add("Gf", WriteCommon.ConvertToJe(csxm.DicData["Gf"].ToString()));
                DicData.Add("Sj", WriteCommon.ConvertToJe(csxm.DicData["Sj"].ToString()));
                DicData.Add("Xj", WriteCommon.ConvertToJe(csxm.Dj.ToString()));
                data.ListDicData.Add(DicData);

                foreach (QingBiaoData Child in csxm.Children)
                {
                    if (Child.Bh != "")
                    {
                        DicData = new Dictionary<string, string>();
                        DicData.Add("Xh", "");
                        DicData.Add("Bh", Child.Bh);
                        DicData.Add("Mc", Child.Mc);
                        DicData.Add("Dw", Child.Dw);
                        DicData.Add("Sl", WriteCommon.ConvertToJe(Child.Sl.ToString()));
                        DicData.Add("Rgf", WriteCommon.ConvertToJe(Child.Rgf.ToString()));
                        DicData.Add("Clf", WriteCommon.ConvertToJe(Child.Clf.ToString()));
                        DicData.Add("Jxf", WriteCommon.ConvertToJe(Child.Jxf.ToString()));
                        DicData.Add("Glf", WriteCommon.ConvertToJe(Child.Glf.ToString()));
                        DicData.Add("Lr", WriteCommon.ConvertToJe(Child.Lr.ToString()));
                        DicData.Add("Zjcs", WriteCommon.ConvertToJe(Child.DicData["Zjcs"].ToString()));
                        DicData.Add("Aqwmf", "");
                        DicData.Add("Gf", WriteCommon.ConvertToJe(Child.DicData["Gf"].ToString()));
                        DicData.Add("Sj", WriteCommon.ConvertToJe(Child.DicData["Sj"].ToString()));
                        DicData.Add("Xj", WriteCommon.ConvertToJe(Child.Dj.ToString()));
                        data.ListDicData.Add(DicData);
                    }
                }
            }
            #endregion
            // The ReportData is returned as the only element even when both loops emitted nothing.
            ResultReport.Add(data);
            return ResultReport;
        }

        /*
        * 人材机汇总
        */
        public static List<ReportData> WriteRcjhz_HB(Dwgc gc, String args1, String args2)
        {
            List<ReportData> ResultReport = new List<ReportData>();

            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> DicData = new Dictionary<string, string>();
            // Xh is reset to 1 before each of the three sections, so each section is numbered on
            // its own.
            int Xh = 1;
            // Hj runs across all three sections, summing the Hj of every emitted row, and becomes
            // the footer total.
            decimal Hj = 0;

            #region 一,表头
            // Each section opens with a heading row. Its Xh holds a literal ordinal, and the Bh
            // and numeric columns are empty strings, so headings add nothing to the total.
            DicData = new Dictionary<string, string>();
            DicData.Add("Xh", "一、");
            DicData.Add("Bh", "");
            DicData.Add("Mc", "人工");
            DicData.Add("Dw", "");
            DicData.Add("Sl", "");
            DicData.Add("Dj", "");
            DicData.Add("Hj", "");
            data.ListDicData.Add(DicData);
            #endregion
            #region 一
            // Rows of category "1" with zero Sl are dropped. Only rows that are emitted are added
            // to Hj, so dropped rows never affect the total.
            foreach (QingBiaoData x in gc.ListRcjhzMx.Where(o => o.Rcjlb == "1" && o.Sl != 0))
            {
                DicData = new Dictionary<string, string>();
                DicData.Add("Xh", (Xh++).ToString());
                DicData.Add("Bh", x.Bh);
                DicData.Add("Mc", x.Mc + " " + x.DicData["Gg"]);
                DicData.Add("Dw", x.Dw);
                DicData.Add("Sl", WriteCommon.ConvertToJe(x.Sl.ToString()));
                // Dj goes through ConvertToFl while Sl and Hj use ConvertToJe, so the unit price
                // column is formatted differently from quantities and amounts.
                DicData.Add("Dj", WriteCommon.ConvertToFl(x.Dj.ToString()));
                DicData.Add("Hj", WriteCommon.ConvertToJe(x.Hj.ToString()));
                data.ListDicData.Add(DicData);
                Hj += x.Hj;
            }
            #endregion

            #region 二,表头
            // The counter restarts so the second section's first row shows 1 again.
            Xh = 1;
            DicData = new Dictionary<string, string>();
            DicData.Add("Xh", "二、");
            DicData.Add("Bh", "");
            DicData.Add("Mc", "材料");
            DicData.Add("Dw", "");
            DicData.Add("Sl", "");
            DicData.Add("Dj", "");
            DicData.Add("Hj", "");
            data.ListDicData.Add(DicData);
            #endregion
            #region 二
            // This section gathers Rcjlb codes "2", "4", "5" and "6" into one run, kept in the
            // order of gc.ListRcjhzMx rather than grouped by code. An item whose code is not "1"
            // to "6" appears in no section and is left out of Hj.
            foreach (QingBiaoData x in gc.ListRcjhzMx.Where(o => 
                (o.Rcjlb == "2" || o.Rcjlb == "4" || o.Rcjlb == "5" || o.Rcjlb == "6") 
                && o.Sl != 0))
            {
                DicData = new Dictionary<string, string>();
                DicData.Add("Xh", (Xh++).ToString());
                DicData.Add("Bh", x.Bh);
                DicData.Add("Mc", x.Mc + " " + x.DicData["Gg"]);
                DicData.Add("Dw", x.Dw);
                DicData.Add("Sl", WriteCommon.ConvertToJe(x.Sl.ToString()));
                DicData.Add("Dj", WriteCommon.ConvertToFl(x.Dj.ToString()));
                DicData.Add("Hj", WriteCommon.ConvertToJe(x.Hj.ToString()));
                data.ListDicData.Add(DicData);
                Hj += x.Hj;
            }
            #endregion

            #region 三,表头
            // The counter restarts for the third section.
            Xh = 1;
            DicData = new Dictionary<string, string>();
            DicData.Add("Xh", "三、");
            DicData.Add("Bh", "");
            DicData.Add("Mc", "机械");
            DicData.Add("Dw", "");
            DicData.Add("Sl", "");
            DicData.Add("Dj", "");
            DicData.Add("Hj", "");
            data.ListDicData.Add(DicData);
            #endregion
            #region 三
            // Only Rcjlb "3" lands here, again skipping zero-quantity rows.
            foreach (QingBiaoData x in gc.ListRcjhzMx.Where(o => o.Rcjlb == "3" && o.Sl != 0))
            {
                DicData = new Dictionary<string, string>();
                DicData.Add("Xh", (Xh++).ToString());
                DicData.Add("Bh", x.Bh);
                DicData.Add("Mc", x.Mc + " " + x.DicData["Gg"]);
                DicData.Add("Dw", x.Dw);
                DicData.Add("Sl", WriteCommon.ConvertToJe(x.Sl.ToString()));
                DicData.Add("Dj", WriteCommon.ConvertToFl(x.Dj.ToString()));
                DicData.Add("Hj", WriteCommon.ConvertToJe(x.Hj.ToString()));
                data.ListDicData.Add(DicData);
                Hj += x.Hj;
            }
            #endregion

            // The total is rounded to 2 places by WriteCommon.MathRound before formatting. For
            // example, first-section rows of 120 and 30 plus a third-section row of 50 give 200.
            // With no nonzero-quantity rows, the three headings still appear and the total is
            // formatted from 0.
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Hj, 2).ToString()));
            ResultReport.Add(data);
            return ResultReport;
        }


    }
}
