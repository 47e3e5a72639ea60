/*
 * Builds two report tables as TableContext objects from the measure-item list of a project. One
 * table has quantity, unit price and amount columns and a grand total. The other has only the
 * code, name, unit and remark columns. Both put the project name in the header map, then append
 * one dictionary per row, keyed by the WriteCommon column constants, in a fixed order: first-level
 * title items, a fixed heading row labelled WriteCommon.cssbf, then summary_2 items with their
 * children. Amounts are divided by 10000 before formatting, and every call builds fresh row lists.
 */
using DataBaseInterFace.Model;
using DataBaseInterFace.Provider;
using Alvorio.CreatePdf.BLL;
using Alvorio.CreatePdf.Model;
using ReportModels2;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 获取报表合成需要的数据，分解成具体的方法，方便查看
    /// </summary>
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 1.2 分部分项工程和单价措施项目清单与计价表-含计价
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext WriteCsxm_Xm_YJ(XmData xm, string args1, string args2)
        {
            // The header map gets the project name here and the grand total at the end, the row
            // list gets the table rows in print order, and the name list is left empty.
            var reportInfo = new TableContext();
            reportInfo.SetRowMaps(new List<Dictionary<string, string>>());
            reportInfo.SetRowMap(new Dictionary<string, string>());
            reportInfo.GetRowMap().Add(WriteCommon.mc, "工程名称：" + xm.Xmxx.Mc);
            var dtcom = new Dictionary<string, string>();
            reportInfo.SetNameList(new List<string>());
            // Running grand total in raw units; it is divided by 10000 only when it is written at
            // the end.
            decimal hj = 0m;
            //一级标题固定打印
            //一.分部分项工程
            foreach (var qd in xm.xmdw.ListCsxm.Where(m => m.DataType == EnumDataType.一级标题))
            {
                // The filter already limits qd to first-level titles, so the Hj of each one is
                // added to the total.
                if (qd.DataType == EnumDataType.一级标题) hj += qd.Hj;
                // Each row needs its own dictionary because the row list stores references;
                // reusing one instance would make every row show the last values written.
                dtcom = new Dictionary<string, string>();
                dtcom.Add(WriteCommon.xh, qd.Xh);
                dtcom.Add(WriteCommon.bh, qd.Bh);
                dtcom.Add(WriteCommon.mc, qd.Mc);
                dtcom.Add(WriteCommon.dw, qd.Dw);
                // First-level rows format these two columns with ConvertToJe, while the deeper
                // rows below use ConvertToFl.
                dtcom.Add(WriteCommon.sl, WriteCommon.ConvertToJe(qd.Dj.ToString()));
                dtcom.Add(WriteCommon.dj, WriteCommon.ConvertToJe(qd.Sl.ToString()));
                // Amounts are scaled down by 10000 before formatting; for example, an Hj of
                // 1234500 becomes 123.45, and that string is passed to ConvertToJe.
                dtcom.Add(WriteCommon.hj, WriteCommon.ConvertToJe((qd.Hj / 10000).ToString()));
                // Each first-level item is expected to carry an entry under WriteCommon.other in
                // DicData for this lookup.
                dtcom.Add(WriteCommon.other, qd.DicData[WriteCommon.other]);
                reportInfo.GetRowMaps().Add(dtcom);
            }
            //二.措施项目
            dtcom = new Dictionary<string, string>();
            // Fixed heading row with only the name column filled, separating the first-level
            // titles from the measure items; the other columns are empty strings so the row has
            // the same keys as the data rows.
            dtcom.Add(WriteCommon.xh, "");
            dtcom.Add(WriteCommon.bh, "");
            dtcom.Add(WriteCommon.mc, WriteCommon.cssbf);
            dtcom.Add(WriteCommon.dw, "");
            dtcom.Add(WriteCommon.sl, "");
            dtcom.Add(WriteCommon.dj, "");
            dtcom.Add(WriteCommon.hj, "");
            dtcom.Add(WriteCommon.other, "");
            reportInfo.GetRowMaps().Add(dtcom);
            // Only summary_2 items are taken here; each is written either as a group with nested
            // children or as a single row followed by its detail lines.
            foreach (var qd in xm.xmdw.ListCsxm.Where(m => m.DataType == EnumDataType.summary_2))
            {
                // Group branch: the group row shows its own amount, but its Hj is not added to hj;
                // the total takes the Hj of each child instead.
                if (qd.DataType == EnumDataType.csxmxl)
                {
                    dtcom = new Dictionary<string, string>();
                    dtcom.Add(WriteCommon.xh, "");
                    dtcom.Add(WriteCommon.bh, "");
                    dtcom.Add(WriteCommon.mc, qd.Mc);
                    dtcom.Add(WriteCommon.dw, "");
                    dtcom.Add(WriteCommon.sl, "");
                    dtcom.Add(WriteCommon.dj, "");
                    dtcom.Add(WriteCommon.hj, WriteCommon.ConvertToJe((qd.Hj / 10000).ToString()));
                    dtcom.Add(WriteCommon.other, "");
                    reportInfo.GetRowMaps().Add(dtcom);
                    //二级标题
                    foreach (var node in qd.Children)
                    {
                        // Each second-level child adds its Hj to the grand total.
                        hj += node.Hj;
                        dtcom = new Dictionary<string, string>();
                        dtcom.Add(WriteCommon.xh, node.Xh);
                        dtcom.Add(WriteCommon.bh, node.Bh);
                        dtcom.Add(WriteCommon.mc, node.Mc);
                        dtcom.Add(WriteCommon.dw, node.Dw);
                        dtcom.Add(WriteCommon.sl, WriteCommon.ConvertToFl(node.Dj.ToString()));
                        dtcom.Add(WriteCommon.dj, WriteCommon.ConvertToFl(node.Sl.ToString()));
                        dtcom.Add(WriteCommon.hj, WriteCommon.ConvertToJe((node.Hj / 10000).ToString()));
                        dtcom.Add(WriteCommon.other, node.DicData[WriteCommon.other]);
                        reportInfo.GetRowMaps().Add(dtcom);
                        //三级标题
                        foreach (var item in node.Children)
                        {
                            dtcom = new Dictionary<string, string>();
                            dtcom.Add(WriteCommon.xh, "");
                            dtcom.Add(WriteCommon.bh, item.Bh);
                            dtcom.Add(WriteCommon.mc, item.Mc);
                            dtcom.Add(WriteCommon.dw, item.Dw);
                            dtcom.Add(WriteCommon.sl, WriteCommon.ConvertToFl(item.Dj.ToString()));
                            dtcom.Add(WriteCommon.dj, WriteCommon.ConvertToFl(item.Sl.ToString()));
                            dtcom.Add(WriteCommon.hj, WriteCommon.ConvertToJe((item.Hj / 10000).ToString()));
                            dtcom.Add(WriteCommon.other, "");
                            reportInfo.GetRowMaps().Add(dtcom);
                        }
                    }
                }
                else
                {
                    // Single-item branch: the item's own Hj goes into the total, and its children
                    // are shown as detail lines only.
                    hj += qd.Hj;
                    dtcom = new Dictionary<string, string>();
                    dtcom.Add(WriteCommon.xh, qd.Xh);
                    dtcom.Add(WriteCommon.bh, qd.Bh);
                    dtcom.Add(WriteCommon.mc, qd.Mc);
                    dtcom.Add(WriteCommon.dw, qd.Dw);
                    dtcom.Add(WriteCommon.sl, WriteCommon.ConvertToFl(qd.Dj.ToString()));
                    dtcom.Add(WriteCommon.dj, WriteCommon.ConvertToFl(qd.Sl.ToString()));
                    dtcom.Add(WriteCommon.hj, WriteCommon.ConvertToJe((qd.Hj / 10000).ToString()));
                    dtcom.Add(WriteCommon.other, qd.DicData[WriteCommon.other]);
                    reportInfo.GetRowMaps().Add(dtcom);
                    //下级明细
                    foreach (var item in qd.Children)
                    {
                        dtcom = new Dictionary<string, string>();
                        dtcom.Add(WriteCommon.xh, "");
                        dtcom.Add(WriteCommon.bh, item.Bh);
                        dtcom.Add(WriteCommon.mc, item.Mc);
                        dtcom.Add(WriteCommon.dw, item.Dw);
                        dtcom.Add(WriteCommon.sl, WriteCommon.ConvertToFl(item.Dj.ToString()));
                        dtcom.Add(WriteCommon.dj, WriteCommon.ConvertToFl(item.Sl.ToString()));
                        dtcom.Add(WriteCommon.hj, WriteCommon.ConvertToJe((item.Hj / 10000).ToString()));
                        dtcom.Add(WriteCommon.other, "");
                        reportInfo.GetRowMaps().Add(dtcom);
                    }
                }

            }
            //合计
            reportInfo.GetRowMap().Add(WriteCommon.hj, WriteCommon.ConvertToJe((hj / 10000).ToString()));
            // The returned table holds the header map, with the name and the total, and the rows
            // in the order they were appended.
            return reportInfo;
        }

        /// <summary>
        /// 招标版本-工程量清单是不带价的
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext BuildProjectReportSummary(XmData xm, string args1, string args2)
        {
            // Unpriced version with the same row selection and order as WriteCsxm_Xm_YJ, but each
            // row carries only xh, bh, mc, dw and other, with no quantity, price or amount
            // columns.
            var reportInfo = new TableContext();
            reportInfo.SetRowMaps(new List<Dictionary<string, string>>());
            reportInfo.SetRowMap(new Dictionary<string, string>());
            reportInfo.GetRowMap().Add(WriteCommon.mc, "工程名称：" + xm.Xmxx.Mc);
            var dtcom = new Dictionary<string, string>();
            reportInfo.SetNameList(new List<string>());
            // hj is accumulated by the same rules as in WriteCsxm_Xm_YJ.
            decimal hj = 0m;
            //一级标题固定打印
            //一.分部分项工程
            foreach (var qd in xm.xmdw.ListCsxm.Where(m => m.DataType == EnumDataType.一级标题))
            {
                if (qd.DataType == EnumDataType.一级标题) hj += qd.Hj;
                dtcom = new Dictionary<string, string>();
                dtcom.Add(WriteCommon.xh, qd.Xh);
                dtcom.Add(WriteCommon.bh, qd.Bh);
                dtcom.Add(WriteCommon.mc, qd.Mc);
                dtcom.Add(WriteCommon.dw, qd.Dw);
                dtcom.Add(WriteCommon.other, qd.DicData[WriteCommon.other]);
                reportInfo.GetRowMaps().Add(dtcom);
            }
            //二.措施项目
            dtcom = new Dictionary<string, string>();
            dtcom.Add(WriteCommon.xh, "");
            dtcom.Add(WriteCommon.bh, "");
            dtcom.Add(WriteCommon.mc, WriteCommon.cssbf);
            dtcom.Add(WriteCommon.dw, "");
            dtcom.Add(WriteCommon.other, "");
            reportInfo.GetRowMaps().Add(dtcom);
            foreach (var qd in xm.xmdw.ListCsxm.Where(m => m.DataType == EnumDataType.summary_2))
            {
                // The group branch lists only the second-level children; unlike the priced table,
                // no third-level rows are written.
                if (qd.DataType == EnumDataType.csxmxl)
                {
                    dtcom = new Dictionary<string, string>();
                    dtcom.Add(WriteCommon.xh, "");
                    dtcom.Add(WriteCommon.bh, "");
                    dtcom.Add(WriteCommon.mc, qd.Mc);
                    dtcom.Add(WriteCommon.dw, "");
                    dtcom.Add(WriteCommon.other, "");
                    reportInfo.GetRowMaps().Add(dtcom);
                    //二级标题
                    foreach (var node in qd.Children)
                    {
                        hj += node.Hj;
                        dtcom = new Dictionary<string, string>();
                        dtcom.Add(WriteCommon.xh, node.Xh);
                        dtcom.Add(WriteCommon.bh, node.Bh);
                        dtcom.Add(WriteCommon.mc, node.Mc);
                        dtcom.Add(WriteCommon.dw, node.Dw);
                        dtcom.Add(WriteCommon.other, node.DicData[WriteCommon.other]);
                        reportInfo.GetRowMaps().Add(dtcom);
                    }
                }
                else
                {
                    // The single-item branch writes only the item itself; its children are not
                    // listed in this table.
                    hj += qd.Hj;
                    dtcom = new Dictionary<string, string>();
                    dtcom.Add(WriteCommon.xh, qd.Xh);
                    dtcom.Add(WriteCommon.bh, qd.Bh);
                    dtcom.Add(WriteCommon.mc, qd.Mc);
                    dtcom.Add(WriteCommon.dw, qd.Dw);
                    dtcom.Add(WriteCommon.other, qd.DicData[WriteCommon.other]);
                    reportInfo.GetRowMaps().Add(dtcom);
                }
            }
            // Returns the header map holding only the project name, plus the rows in append order.
            return reportInfo;
        }
    }
}
