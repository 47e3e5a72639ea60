using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteQtxm_QH(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            var table = new TableContext();
            table.SetRowMaps(new List<Dictionary<string, string>>());
            decimal allhj = 0;
            Dictionary<string, string> row = new Dictionary<string, string>();
            decimal fbgchj = 0, zjcbglfhj = 0, yfffyhj = 0, yyhj = 0, ccfyhj = 0, gpzfyjshj = 0;

            // Sums the top-level cost items into four category totals and one grand total. Items
            // whose Mc matches none of the four names are skipped and add nothing to the grand
            // total, so the grand total equals the sum of the four category rows.
            foreach (var zb in gc.ListQtxm.Where(x => 1 == 1))
            {

                if (zb.Mc == "工程费用")
                {
                    allhj = allhj + zb.Hj;
                    fbgchj = fbgchj + zb.Hj;
                }
                else if (zb.Mc == "工程建设其他费用")
                {
                    // The two sub-totals are reset and rebuilt from all of ListQtxmEx each time a
                    // "工程建设其他费用" item appears, so several such items do not multiply them. They
                    // stay zero when no such item exists.
                    yyhj = 0;
                    ccfyhj = 0;
                    allhj = allhj + zb.Hj;
                    gpzfyjshj = gpzfyjshj + zb.Hj;
                    // Sub-items are matched on the "(1)" and "(4)" prefixes of Mc. A null Mc in
                    // ListQtxmEx throws here.
                    foreach (var zbEx in gc.ListQtxmEx.Where(x => x.Mc.StartsWith("(1)")))
                    {
                        yyhj = yyhj + zbEx.Hj;
                    }
                    foreach (var zbEx in gc.ListQtxmEx.Where(x => x.Mc.StartsWith("(4)")))
                    {
                        ccfyhj = ccfyhj + zbEx.Hj;
                    }
                }
                else if (zb.Mc == "预备费")
                {
                    allhj = allhj + zb.Hj;
                    yfffyhj = yfffyhj + zb.Hj;
                }
                else if (zb.Mc == "总价承包管理费")
                {
                    allhj = allhj + zb.Hj;
                    zjcbglfhj = zjcbglfhj + zb.Hj;
                }
            }
            // Rows are emitted in a fixed order: the two sub-item rows follow row "二" as its
            // breakdown. They are not added to allhj, because they are already part of gpzfyjshj.
            row = new Dictionary<string, string>();
            row.Add(A_fgznString.Xh, "一");
            row.Add(A_fgznString.Mc, "工程费用");
            // Category totals are rounded to 2 places before formatting, for example 1234.567
            // becomes 1234.57.
            row.Add(A_fgznString.Hj, WriteCommon.ConvertToJe(WriteCommon.MathRound(fbgchj, 2).ToString()));
            row.Add(A_fgznString.Jsgcjzmj, "");
            row.Add(A_fgznString.Qzdg, "");
            table.GetRowMaps().Add(row);

            row = new Dictionary<string, string>();
            row.Add(A_fgznString.Xh, "二");
            row.Add(A_fgznString.Mc, "工程建设其他费用");
            row.Add(A_fgznString.Hj, WriteCommon.ConvertToJe(WriteCommon.MathRound(gpzfyjshj, 2).ToString()));
            row.Add(A_fgznString.Jsgcjzmj, "");
            row.Add(A_fgznString.Qzdg, "");
            table.GetRowMaps().Add(row);

            row = new Dictionary<string, string>();
            row.Add(A_fgznString.Xh, "（一）");
            row.Add(A_fgznString.Mc, "三总费用");
            row.Add(A_fgznString.Hj, WriteCommon.ConvertToJe(WriteCommon.MathRound(yyhj, 2).ToString()));
            row.Add(A_fgznString.Jsgcjzmj, "");
            row.Add(A_fgznString.Qzdg, "");
            table.GetRowMaps().Add(row);

            row = new Dictionary<string, string>();
            row.Add(A_fgznString.Xh, "（四）");
            row.Add(A_fgznString.Mc, "印刷、出版费");
            row.Add(A_fgznString.Hj, WriteCommon.ConvertToJe(WriteCommon.MathRound(ccfyhj, 2).ToString()));
            row.Add(A_fgznString.Jsgcjzmj, "");
            row.Add(A_fgznString.Qzdg, "");
            table.GetRowMaps().Add(row);

            row = new Dictionary<string, string>();
            row.Add(A_fgznString.Xh, "三");
            row.Add(A_fgznString.Mc, "预备费");
            row.Add(A_fgznString.Hj, WriteCommon.ConvertToJe(WriteCommon.MathRound(yfffyhj, 2).ToString()));
            row.Add(A_fgznString.Jsgcjzmj, "");
            row.Add(A_fgznString.Qzdg, "");
            table.GetRowMaps().Add(row);

            row = new Dictionary<string, string>();
            row.Add(A_fgznString.Xh, "四");
            row.Add(A_fgznString.Mc, "总价承包管理费");
            row.Add(A_fgznString.Hj, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjcbglfhj, 2).ToString()));
            row.Add(A_fgznString.Jsgcjzmj, "");
            row.Add(A_fgznString.Qzdg, "");
            table.GetRowMaps().Add(row);

            // The single RowMap holds the footer (grand total), separate from the body rows in
            // RowMaps.
            table.SetRowMap(new Dictionary<string, string>());
            table.GetRowMap().Add(A_fgznString.Hj, WriteCommon.ConvertToJe(WriteCommon.MathRound(allhj, 2).ToString()));

            list.Add(table);
            return list;
        }

        /// <summary>
        /// Lists every ListQtxmEx item whose Mc starts with "(", which covers the numbered
        /// sub-items counted above. The footer totals them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteZlje_QH(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            var table = new TableContext();
            table.SetRowMaps(new List<Dictionary<string, string>>());
            decimal allhj = 0;
            Dictionary<string, string> row = new Dictionary<string, string>();

            foreach (var dw in gc.ListQtxmEx.Where(x => x.Mc.StartsWith("(")))
            {
                row = new Dictionary<string, string>();
                row.Add(A_lxbString.Xh, dw.Xh);
                row.Add(A_lxbString.Mc, dw.Mc);
                // The Dw value is written into the Gzl column.
                row.Add(A_lxbString.Gzl, dw.Dw);
                // Row amounts are formatted without rounding. Only the footer is rounded, so the
                // displayed rows may not add up exactly to the shown total.
                row.Add(A_lxbString.Hj, WriteCommon.ConvertToJe(dw.Hj.ToString()));
                row.Add(A_lxbString.Gs, "");
                allhj += dw.Hj;
                table.GetRowMaps().Add(row);
            }

            table.SetRowMap(new Dictionary<string, string>());
            table.GetRowMap().Add(A_lxbString.Hj, WriteCommon.ConvertToJe(WriteCommon.MathRound(allhj, 2).ToString()));

            list.Add(table);
            return list;
        }

        /// <summary>
        /// Lists every ListQtxmEx item with a running sequence number starting at 1, independent of
        /// the item's own Xh.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteClzg_QH(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            var table = new TableContext();
            table.SetRowMaps(new List<Dictionary<string, string>>());
            decimal allhj = 0;

            Dictionary<string, string> row = new Dictionary<string, string>();
            int xh = 1;
            foreach (var mxzb in gc.ListQtxmEx.Where(x => 1 == 1))
            {
                row = new Dictionary<string, string>();
                row.Add(A_clzgbString.Xh, (xh++).ToString());
                // DicData must contain "zcz" for every item, or the indexer throws
                // KeyNotFoundException. The opening parenthesis is appended without a closing one.
                row.Add(A_clzgbString.Mc, mxzb.Mc + "(" + mxzb.DicData["zcz"]);
                row.Add(A_clzgbString.Dw, mxzb.Dw);
                row.Add(A_clzgbString.Sl, WriteCommon.ConvertToJe(mxzb.Sl.ToString()));
                row.Add(A_clzgbString.Jj, "");
                // The unit price Dj is written into the Hgf column, and Jj is left blank.
                row.Add(A_clzgbString.Hgf, WriteCommon.ConvertToJe(mxzb.Dj.ToString()));
                row.Add(A_clzgbString.Hj, WriteCommon.ConvertToJe(mxzb.Hj.ToString()));
                row.Add(A_clzgbString.Zjfq, "");
                row.Add(A_clzgbString.Jzsg, "");
                row.Add(A_clzgbString.Zhjs, "");
                row.Add(A_clzgbString.Qdje, "");
                row.Add(A_clzgbString.Bc, "");
                allhj += mxzb.Hj;
                table.GetRowMaps().Add(row);
            }

            table.SetRowMap(new Dictionary<string, string>());
            // The footer key comes from A_fgznString rather than A_clzgbString, so the renderer
            // must resolve the total under that key.
            table.GetRowMap().Add(A_fgznString.Hj, WriteCommon.ConvertToJe(WriteCommon.MathRound(allhj, 2).ToString()));

            list.Add(table);
            return list;
        }


        /// <summary>
        /// Lists every ListQtxmEx item with its investment-category name and totals the amounts in
        /// the footer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildCategoryReport(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            var table = new TableContext();
            table.SetRowMaps(new List<Dictionary<string, string>>());
            decimal allhj = 0;
            Dictionary<string, string> row = new Dictionary<string, string>();

            foreach (var mxzb in gc.ListQtxmEx.Where(x => 1 == 1))
            {
                row = new Dictionary<string, string>();
                row.Add(A_zygczgString.Xh, mxzb.Xh);
                row.Add(A_zygczgString.Mc, mxzb.Mc);
                // Requires a "tzlx_nameCN" entry in DicData for every item, or the indexer throws.
                row.Add(A_zygczgString.Tzlx, mxzb.DicData["tzlx_nameCN"]);
                row.Add(A_zygczgString.Hj, WriteCommon.ConvertToJe(mxzb.Hj.ToString()));
                row.Add(A_zygczgString.Jsgcjzmj, "");
                row.Add(A_zygczgString.Qzdg, "");
                row.Add(A_zygczgString.Bz, "");

                allhj += mxzb.Hj;
                table.GetRowMaps().Add(row);
            }

            table.SetRowMap(new Dictionary<string, string>());
            // The footer uses the A_fgznString.Hj key, and the body rows use A_zygczgString keys.
            table.GetRowMap().Add(A_fgznString.Hj, WriteCommon.ConvertToJe(WriteCommon.MathRound(allhj, 2).ToString()));
            list.Add(table);
            return list;
        }
    }
}
