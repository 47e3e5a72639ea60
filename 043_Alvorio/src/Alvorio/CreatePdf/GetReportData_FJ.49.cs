/*
 * Turns a project's data into table payloads for PDF reports. Each method creates a fresh
 * TableContext, puts the project name, with a fixed label, into the single-row header map under
 * "xmmc", and then appends one dictionary per output row to the row-map list. BuildGroupedReport
 * flattens a filtered two-level item tree into header, child and subtotal rows. BuildTotalsReport
 * and BuildExpenseReport emit one row per item and store a rounded sum under "je" in the header
 * map. Only the grouped report writes to the name list; the other two leave it empty.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels2;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Walks the top-level ListQtxmEx items accepted by IsDataTypeThirteenAltTwelve, in order.
        /// For Lb "1", "2" or "3" it emits a header row, one row per child and a subtotal row;
        /// these three branches produce identical rows. For any other Lb it emits a header row,
        /// then the child rows, with no subtotal, and records the group label in the name list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext BuildGroupedReport(XmData xm, string args1, string args2)
        {
            TableContext resultObj = new TableContext();
            // The row list and header map must be set before the GetRowMaps and GetRowMap calls
            // below add to them.
            resultObj.SetRowMaps(new List<Dictionary<string, string>>());
            resultObj.SetRowMap(new Dictionary<string, string>());
            resultObj.GetRowMap().Add("xmmc", "采购项目名称：" + xm.Xmxx.Mc);

            Dictionary<string, string> oneData = new Dictionary<string, string>();
            // Set to an empty list up front, so callers get an empty list rather than an unset one
            // when no group takes the fallback branch.
            resultObj.SetNameList(new List<string>());
            foreach (QingBiaoData d in xm.xmdw.ListQtxmEx.Where(IsDataTypeThirteenAltTwelve))
            {
                // The group header row carries the item's Xh and Mc and leaves the unit and amount
                // columns blank.
                if (d.Lb == "1")
                {
                    oneData = new Dictionary<string, string>();
                    oneData.Add("wpmc", d.Xh);
                    oneData.Add("xmmc", d.Mc);
                    oneData.Add("jldw", "");
                    oneData.Add("je", "");
                    resultObj.GetRowMaps().Add(oneData);
                    // Sums the children's raw Sl, and rounding happens only once, for the
                    // subtotal. For example, children with Sl 10.5 and 4.25 give tmpDecimal 14.75,
                    // which goes through MathRound with 2 decimals before ConvertToJe formats it.
                    decimal tmpDecimal = 0;
                    foreach (QingBiaoData c in d.Children)
                    {
                        tmpDecimal += c.Sl;
                        oneData = new Dictionary<string, string>();
                        oneData.Add("wpmc", c.Xh);
                        oneData.Add("xmmc", c.Mc);
                        oneData.Add("jldw", c.Dw);
                        oneData.Add("je", WriteCommon.ConvertToJe(c.Sl.ToString()));
                        resultObj.GetRowMaps().Add(oneData);
                    }
                    oneData = new Dictionary<string, string>();
                    // The subtotal row repeats one fixed label in all three text columns and puts
                    // the formatted sum in "je".
                    oneData.Add("wpmc", "小计");
                    oneData.Add("xmmc", "小计");
                    oneData.Add("jldw", "小计");
                    oneData.Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(tmpDecimal, 2).ToString()));
                    resultObj.GetRowMaps().Add(oneData);
                }
                else if (d.Lb == "2")
                {
                    oneData = new Dictionary<string, string>();
                    oneData.Add("wpmc", d.Xh);
                    oneData.Add("xmmc", d.Mc);
                    oneData.Add("jldw", "");
                    oneData.Add("je", "");
                    resultObj.GetRowMaps().Add(oneData);
                    decimal tmpDecimal = 0;
                    foreach (QingBiaoData c in d.Children)
                    {
                        tmpDecimal += c.Sl;
                        oneData = new Dictionary<string, string>();
                        oneData.Add("wpmc", c.Xh);
                        oneData.Add("xmmc", c.Mc);
                        oneData.Add("jldw", c.Dw);
                        oneData.Add("je", WriteCommon.ConvertToJe(c.Sl.ToString()));
                        resultObj.GetRowMaps().Add(oneData);
                    }
                    oneData = new Dictionary<string, string>();
                    oneData.Add("wpmc", "小计");
                    oneData.Add("xmmc", "小计");
                    oneData.Add("jldw", "小计");
                    oneData.Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(tmpDecimal, 2).ToString()));
                    resultObj.GetRowMaps().Add(oneData);
                }
                else if (d.Lb == "3")
                {
                    oneData = new Dictionary<string, string>();
                    oneData.Add("wpmc", d.Xh);
                    oneData.Add("xmmc", d.Mc);
                    oneData.Add("jldw", "");
                    oneData.Add("je", "");
                    resultObj.GetRowMaps().Add(oneData);
                    decimal tmpDecimal = 0;
                    foreach (QingBiaoData c in d.Children)
                    {
                        tmpDecimal += c.Sl;
                        oneData = new Dictionary<string, string>();
                        oneData.Add("wpmc", c.Xh);
                        oneData.Add("xmmc", c.Mc);
                        oneData.Add("jldw", c.Dw);
                        oneData.Add("je", WriteCommon.ConvertToJe(c.Sl.ToString()));
                        resultObj.GetRowMaps().Add(oneData);
                    }
                    oneData = new Dictionary<string, string>();
                    oneData.Add("wpmc", "小计");
                    oneData.Add("xmmc", "小计");
                    oneData.Add("jldw", "小计");
                    oneData.Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(tmpDecimal, 2).ToString()));
                    resultObj.GetRowMaps().Add(oneData);
                }
                else
                {
                    // Fallback header: the combined "Xh.Mc" text fills all three text columns, so
                    // Xh "3" and Mc "X" give "3.X" in each.
                    oneData = new Dictionary<string, string>();
                    oneData.Add("wpmc", d.Xh + "." + d.Mc);
                    oneData.Add("xmmc", d.Xh + "." + d.Mc);
                    oneData.Add("jldw", d.Xh + "." + d.Mc);
                    oneData.Add("je", "");
                    resultObj.GetRowMaps().Add(oneData);

                    // Child rows here have the same layout as in the numbered branches, but
                    // nothing is summed.
                    foreach (QingBiaoData c in d.Children)
                    {
                        oneData = new Dictionary<string, string>();
                        oneData.Add("wpmc", c.Xh);
                        oneData.Add("xmmc", c.Mc);
                        oneData.Add("jldw", c.Dw);
                        oneData.Add("je", WriteCommon.ConvertToJe(c.Sl.ToString()));
                        resultObj.GetRowMaps().Add(oneData);
                    }
                    // The name list gets one "Xh.Mc" entry per fallback group, in the order the
                    // groups appear.
                    resultObj.GetNameList().Add(d.Xh + "." + d.Mc);
                }
            }

            return resultObj;
        }

        /// <summary>
        /// Emits one row per ListQtxmEx item accepted by IsDataTypeSixteenAltFive, with unit price,
        /// unit, rate and amount columns. It adds no subtotal rows and writes the grand total to
        /// the header map, not to a row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext BuildTotalsReport(XmData xm, string args1, string args2)
        {
            TableContext resultObj = new TableContext();
            resultObj.SetRowMaps(new List<Dictionary<string, string>>());
            resultObj.SetRowMap(new Dictionary<string, string>());
            resultObj.GetRowMap().Add("xmmc", "采购项目名称：" + xm.Xmxx.Mc);

            Dictionary<string, string> oneData = new Dictionary<string, string>();
            resultObj.SetNameList(new List<string>());
            decimal hj = 0;
            foreach (QingBiaoData d in xm.xmdw.ListQtxmEx.Where(IsDataTypeSixteenAltFive))
            {
                // Adds up the unrounded Hj values while each row formats its own Hj. For example,
                // rows with Hj 1.111 and 2.222 give hj 3.333, which is rounded once at the end.
                hj += d.Hj;
                oneData = new Dictionary<string, string>();
                oneData.Add("wpmc", d.Xh);
                oneData.Add("xmmc", d.Mc);
                oneData.Add("dj", WriteCommon.ConvertToJe(d.Dj.ToString()));
                // The unit comes from the item's DicData entry "dw", not from a property as in the
                // grouped report.
                oneData.Add("dw", d.DicData["dw"]);
                oneData.Add("fl", WriteCommon.ConvertToFl(d.Fl.ToString()));
                oneData.Add("je", WriteCommon.ConvertToJe(d.Hj.ToString()));
                resultObj.GetRowMaps().Add(oneData);
            }
            // Stores the total under "je" in the header map, next to the "xmmc" project line.
            resultObj.GetRowMap().Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));

            return resultObj;
        }

        /// <summary>
        /// Iterates every ListGfsj item with no filter, so each one gets a row, but only items
        /// whose Fylb is "1" or "2" count toward the total. Rows here have no unit-price column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext BuildExpenseReport(XmData xm, string args1, string args2)
        {
            TableContext resultObj = new TableContext();
            resultObj.SetRowMaps(new List<Dictionary<string, string>>());
            resultObj.SetRowMap(new Dictionary<string, string>());
            resultObj.GetRowMap().Add("xmmc", "采购项目名称：" + xm.Xmxx.Mc);

            Dictionary<string, string> oneData = new Dictionary<string, string>();
            resultObj.SetNameList(new List<string>());
            decimal hj = 0;
            foreach (QingBiaoData d in xm.xmdw.ListGfsj)
            {
                // Items with Fylb "1" (Hj 100), "2" (Hj 50) and "3" (Hj 30) give three rows and a
                // total of 150.
                if (d.Fylb == "1" || d.Fylb == "2")
                {
                    hj += d.Hj;
                }
                oneData = new Dictionary<string, string>();
                oneData.Add("wpmc", d.Xh);
                oneData.Add("xmmc", d.Mc);
                oneData.Add("dw", d.DicData["dw"]);
                oneData.Add("fl", WriteCommon.ConvertToFl(d.Fl.ToString()));
                oneData.Add("je", WriteCommon.ConvertToJe(d.Hj.ToString()));
                resultObj.GetRowMaps().Add(oneData);
            }
            // As in BuildTotalsReport, the rounded total goes into the header map under "je"
            // rather than into a separate row.
            resultObj.GetRowMap().Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));

            return resultObj;
        }
    }
}
