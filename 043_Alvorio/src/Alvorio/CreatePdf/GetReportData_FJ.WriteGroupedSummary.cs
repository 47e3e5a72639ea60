/*
 * Builds the fee summary table for one project as a single TableContext whose header row map
 * carries the project name, section and rounded grand total, and whose row list holds one row per
 * selected cost item. Items from gc.ListDwhz are grouped by Fylb, and only the groups keyed "3",
 * "5" and "7" produce rows. A shared counter numbers rows whose Xh has at most one character. When
 * the project's JFKB flag is "1" no table is built and null is returned.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        //取费
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteGroupedSummary(Dwgc gc, string args1, string args2)
        {
            // Callers must handle the null result, which means no fee table for this project.
            if (gc.DicData["JFKB"] == "1")
            {
                return null;
            }
            List<TableContext> m_TwoTableData = new List<TableContext>();
            // One TableContext holds both the header values (GetRowMap) and the detail rows
            // (GetRowMaps), and the returned list always wraps exactly this one table.
            TableContext c_TwoTableData = new TableContext();
            c_TwoTableData.SetRowMaps(new List<Dictionary<String, String>>());
            //单元数据
            Dictionary<String, String> ListModelData_DY = new Dictionary<String, String>();
            c_TwoTableData.SetRowMap(new Dictionary<String, String>());

            //工程名称
            c_TwoTableData.GetRowMap().Add("Mc", "工程名称：" + gc.Mc + "      标包：" + gc.Bh + "      ");

            // Grand total: the sum of Hj over the rows from groups "3" and "7" only; group "5"
            // rows are listed but not added.
            decimal fl_heji = 0;

            // Groups items by Fylb so each category can be handled as a unit; items keep their
            // order within a group.
            Dictionary<String, List<QingBiaoData>> dicHZ = new Dictionary<String, List<QingBiaoData>>();
            foreach (QingBiaoData td_QingBiaoData in gc.ListDwhz)
            {
                if (!dicHZ.ContainsKey(td_QingBiaoData.Fylb))
                {
                    dicHZ.Add(td_QingBiaoData.Fylb, new List<QingBiaoData>());
                }
                dicHZ[td_QingBiaoData.Fylb].Add(td_QingBiaoData);
            }

            // Running row number, shared across all groups and advanced only when an item's Xh is
            // zero or one character long.
            int xh = 0;
            foreach (var item in dicHZ)
            {
                // Groups "3" and "7" emit only their first item; any further items with the same
                // Fylb are ignored.
                if (item.Key == "3")
                {
                    ListModelData_DY = new Dictionary<String, String>();
                    QingBiaoData td_QingBiaoData = item.Value[0];
                    if (td_QingBiaoData.Xh.Length > 1)
                    {
                        // A longer Xh keeps its tail but gets the current counter as its first
                        // character, without advancing it: with xh = 2, "3.1" becomes "2.1".
                        ListModelData_DY.Add("Xh", td_QingBiaoData.Xh.Substring(0, 1).Replace(td_QingBiaoData.Xh.Substring(0, 1), xh.ToString()) + td_QingBiaoData.Xh.Substring(1));
                    }
                    else
                    {
                        // A short Xh is replaced by the next counter value: with xh = 2 the row
                        // becomes "3" and xh stays 3 for later rows.
                        ListModelData_DY.Add("Xh", (++xh).ToString());
                    }
                    ListModelData_DY.Add("Mc", td_QingBiaoData.Mc);
                    ListModelData_DY.Add("Qzsl", td_QingBiaoData.DicData["Qzsl"]);
                    ListModelData_DY.Add("Hbzj", WriteCommon.ConvertToJe(td_QingBiaoData.DicData["Hbzj"]));

                    ListModelData_DY.Add("Jdgycdf", "");
                    ListModelData_DY.Add("Hydw", WriteCommon.ConvertToJe(td_QingBiaoData.Hj.ToString()));

                    c_TwoTableData.GetRowMaps().Add(ListModelData_DY);

                    fl_heji += td_QingBiaoData.Hj;
                }
                // Every item in group "5" gets its own row, each numbered by the same Xh rule.
                if (item.Key == "5")
                {
                    foreach (QingBiaoData td_QingBiaoData in item.Value)
                    {
                        ListModelData_DY = new Dictionary<String, String>();
                        if (td_QingBiaoData.Xh.Length > 1)
                        {
                            ListModelData_DY.Add("Xh", td_QingBiaoData.Xh.Substring(0, 1).Replace(td_QingBiaoData.Xh.Substring(0, 1), xh.ToString()) + td_QingBiaoData.Xh.Substring(1));
                        }
                        else
                        {
                            ListModelData_DY.Add("Xh", (++xh).ToString());
                        }
                        ListModelData_DY.Add("Mc", td_QingBiaoData.Mc);
                        ListModelData_DY.Add("Qzsl", td_QingBiaoData.DicData["Qzsl"]);
                        ListModelData_DY.Add("Hbzj", WriteCommon.ConvertToJe(td_QingBiaoData.DicData["Hbzj"]));

                        ListModelData_DY.Add("Jdgycdf", "");
                        ListModelData_DY.Add("Hydw", WriteCommon.ConvertToJe(td_QingBiaoData.Hj.ToString()));

                        c_TwoTableData.GetRowMaps().Add(ListModelData_DY);
                    }
                }
                if (item.Key == "7")
                {
                    ListModelData_DY = new Dictionary<String, String>();
                    QingBiaoData td_QingBiaoData = item.Value[0];
                    if (td_QingBiaoData.Xh.Length > 1)
                    {
                        ListModelData_DY.Add("Xh", td_QingBiaoData.Xh.Substring(0, 1).Replace(td_QingBiaoData.Xh.Substring(0, 1), xh.ToString()) + td_QingBiaoData.Xh.Substring(1));
                    }
                    else
                    {
                        ListModelData_DY.Add("Xh", (++xh).ToString());
                    }
                    ListModelData_DY.Add("Mc", td_QingBiaoData.Mc);

                    ListModelData_DY.Add("Qzsl", td_QingBiaoData.DicData["Qzsl"]);
                    ListModelData_DY.Add("Hbzj", WriteCommon.ConvertToJe(td_QingBiaoData.DicData["Hbzj"]));


                    // Only group "7" rows show a rate in Jdgycdf; the other groups leave it empty.
                    ListModelData_DY.Add("Jdgycdf", WriteCommon.ConvertToFl(td_QingBiaoData.Fl.ToString()));
                    ListModelData_DY.Add("Hydw", WriteCommon.ConvertToJe(td_QingBiaoData.Hj.ToString()));

                    c_TwoTableData.GetRowMaps().Add(ListModelData_DY);

                    fl_heji += td_QingBiaoData.Hj;
                }
            }
            // The total is rounded to two places before formatting and is stored in the header row
            // map, not as a detail row.
            c_TwoTableData.GetRowMap().Add("Hydw", WriteCommon.ConvertToJe(WriteCommon.MathRound(fl_heji, 2).ToString()));

            m_TwoTableData.Add(c_TwoTableData);
            return m_TwoTableData;
        }
    }
}
