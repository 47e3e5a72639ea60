/*
 * Builds the rows of one report table from the items in gc.ListQtxmEx and returns them as a
 * single-element list. Each item is routed by its Lb value. Three of the values produce a header
 * row, one row per child, and a closing total row. The remaining group produces a single flat row,
 * and only when the setting "Jgclsbqdb.Qdbsflgf" has one of two values. Every row is a dictionary
 * keyed by the same eight column names. The figures added to the grand total are written into a
 * trailing row map under "Hjsx".
 */
using System.Collections.Generic;
using System.Linq;
using ReportModels2;
using DataBaseInterFace.Model;
using DataBaseInterFace;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    class GetReportData_FJ
    {

        /// <summary>
        /// 费用计算表（甲供建设工程材料设备清单表）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteJrg_HB(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            List<TableContext> models = new List<TableContext>();
            TableContext model = new TableContext();
            // The row list must be set before the loop, because every branch appends through
            // GetRowMaps().
            model.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> t = new Dictionary<string, string>();
            // The count map collects the labels of total and flat rows. Label rows get value 1 and
            // flat rows get value 0; each label is recorded once.
            model.SetCountMap(new Dictionary<string, int>());
            decimal subtotal = 0;
            decimal independentTotal = 0;
            decimal indirectTotal = 0;
            decimal grandTotal = 0;
            // The loop visits every item; an item whose Lb matches no branch adds no rows and
            // nothing to the grand total.
            foreach (var m in gc.ListQtxmEx)
            {
                // The three per-group sums are reset for each item, so a total row covers only
                // that item's own children. For example, children with Hj 10.25 and 2.5 give a
                // total row showing 12.75.
                subtotal = 0;
                independentTotal = 0;
                indirectTotal = 0;
                if (m.Lb == "14194")
                {
                    t = new Dictionary<string, string>();
                    // The header row shows the item's own Hj unrounded. That value is not added to
                    // grandTotal; only the children's sum is added, once the loop below finishes.
                    t.Add("Gcbh", m.Xh); t.Add("Gcmc", m.Mc); t.Add("Szjggs", ""); t.Add("Gcl", ""); t.Add("Gcdj", ""); t.Add("Je", ""); t.Add("Bz", WriteCommon.ConvertToJe(m.Hj.ToString())); t.Add("Bz2", "");
                    model.GetRowMaps().Add(t);
                    foreach (var m2 in m.Children)
                    {
                        t = new Dictionary<string, string>();
                        // Each child row shows Dw, Sl, Dj and Hj formatted through ConvertToJe.
                        // Gcdj and Bz2 are left empty.
                        t.Add("Gcbh", m2.Xh); t.Add("Gcmc", m2.Mc); t.Add("Szjggs", m2.Dw); t.Add("Gcl", WriteCommon.ConvertToJe(m2.Sl.ToString())); t.Add("Gcdj", ""); t.Add("Je", WriteCommon.ConvertToJe(m2.Dj.ToString())); t.Add("Bz", WriteCommon.ConvertToJe(m2.Hj.ToString())); t.Add("Bz2", "");
                        subtotal += m2.Hj;
                        model.GetRowMaps().Add(t);
                    }
                    t = new Dictionary<string, string>();
                    // The label fills all six text columns of the total row. Only the sum is
                    // rounded to two places; the child rows above keep their raw values.
                    t.Add("Gcbh", "小   计"); t.Add("Gcmc", "小   计"); t.Add("Szjggs", "小   计"); t.Add("Gcl", "小   计"); t.Add("Gcdj", "小   计"); t.Add("Je", "小   计"); t.Add("Bz", WriteCommon.ConvertToJe(WriteCommon.MathRound(subtotal, 2).ToString())); t.Add("Bz2", "");
                    // The unrounded subtotal is added, so grandTotal can differ from the sum of
                    // the rounded figures printed in the total rows.
                    grandTotal += subtotal;
                    model.GetRowMaps().Add(t);
                    // The ContainsKey guard is needed because Dictionary.Add throws on a duplicate
                    // key. A second item with the same Lb would otherwise fail here.
                    if (!model.GetCountMap().ContainsKey("小   计"))
                    {
                        model.GetCountMap().Add("小   计", 1);
                    }
                }
                else if (m.Lb == "是")
                {
                    t = new Dictionary<string, string>();
                    t.Add("Gcbh", m.Xh); t.Add("Gcmc", m.Mc); t.Add("Szjggs", ""); t.Add("Gcl", ""); t.Add("Gcdj", ""); t.Add("Je", ""); t.Add("Bz", WriteCommon.ConvertToJe(m.Hj.ToString())); t.Add("Bz2", "");
                    model.GetRowMaps().Add(t);
                    foreach (var m2 in m.Children)
                    {
                        t = new Dictionary<string, string>();
                        t.Add("Gcbh", m2.Xh); t.Add("Gcmc", m2.Mc); t.Add("Szjggs", m2.Dw); t.Add("Gcl", WriteCommon.ConvertToJe(m2.Sl.ToString())); t.Add("Gcdj", ""); t.Add("Je", WriteCommon.ConvertToJe(m2.Dj.ToString())); t.Add("Bz", WriteCommon.ConvertToJe(m2.Hj.ToString())); t.Add("Bz2", "");
                        // This branch has the same layout as the first, but it sums into
                        // independentTotal under its own total label.
                        independentTotal += m2.Hj;
                        model.GetRowMaps().Add(t);
                    }
                    t = new Dictionary<string, string>();
                    t.Add("Gcbh", "独立费合计"); t.Add("Gcmc", "独立费合计"); t.Add("Szjggs", "独立费合计"); t.Add("Gcl", "独立费合计"); t.Add("Gcdj", "独立费合计"); t.Add("Je", "独立费合计"); t.Add("Bz", WriteCommon.ConvertToJe(WriteCommon.MathRound(independentTotal, 2).ToString())); t.Add("Bz2", "");
                    grandTotal += independentTotal;
                    model.GetRowMaps().Add(t);
                    if (!model.GetCountMap().ContainsKey("独立费合计"))
                    {
                        model.GetCountMap().Add("独立费合计", 1);
                    }
                }
                else if (m.Lb == "18910")
                {
                    t = new Dictionary<string, string>();
                    t.Add("Gcbh", m.Xh); t.Add("Gcmc", m.Mc); t.Add("Szjggs", ""); t.Add("Gcl", ""); t.Add("Gcdj", ""); t.Add("Je", ""); t.Add("Bz", WriteCommon.ConvertToJe(m.Hj.ToString())); t.Add("Bz2", "");
                    model.GetRowMaps().Add(t);
                    foreach (var m2 in m.Children)
                    {
                        t = new Dictionary<string, string>();
                        t.Add("Gcbh", m2.Xh); t.Add("Gcmc", m2.Mc); t.Add("Szjggs", m2.Dw); t.Add("Gcl", WriteCommon.ConvertToJe(m2.Sl.ToString())); t.Add("Gcdj", ""); t.Add("Je", WriteCommon.ConvertToJe(m2.Dj.ToString())); t.Add("Bz", WriteCommon.ConvertToJe(m2.Hj.ToString())); t.Add("Bz2", "");
                        // This branch has the same layout again, but it sums into indirectTotal.
                        indirectTotal += m2.Hj;
                        model.GetRowMaps().Add(t);
                    }
                    t = new Dictionary<string, string>();
                    t.Add("Gcbh", "间接费合计"); t.Add("Gcmc", "间接费合计"); t.Add("Szjggs", "间接费合计"); t.Add("Gcl", "间接费合计"); t.Add("Gcdj", "间接费合计"); t.Add("Je", "间接费合计"); t.Add("Bz", WriteCommon.ConvertToJe(WriteCommon.MathRound(indirectTotal, 2).ToString())); t.Add("Bz2", "");
                    grandTotal += indirectTotal;
                    model.GetRowMaps().Add(t);
                    if (!model.GetCountMap().ContainsKey("间接费合计"))
                    {
                        model.GetCountMap().Add("间接费合计", 1);
                    }
                }
                else if (m.Lb == "14230"
                    || m.Lb == "14252"
                    || m.Lb == "14274")
                {
                    // Items in this group add no header or child rows. They add a single row, and
                    // the setting chooses which text goes into it.
                    if (gc.DicData["Jgclsbqdb.Qdbsflgf"] == "是")
                    {
                        t = new Dictionary<string, string>();
                        // The item's Mc fills every text column except Gcbh. The item's own Hj
                        // goes straight into grandTotal, since no children are summed here.
                        t.Add("Gcbh", m.Xh); t.Add("Gcmc", m.Mc); t.Add("Szjggs", m.Mc); t.Add("Gcl", m.Mc); t.Add("Gcdj", m.Mc); t.Add("Je", m.Mc); t.Add("Bz", WriteCommon.ConvertToJe(m.Hj.ToString())); t.Add("Bz2", "");
                        model.GetRowMaps().Add(t);
                        grandTotal += m.Hj;
                        if (!model.GetCountMap().ContainsKey(m.Mc))
                        {
                            // The key is the row's Mc, recorded with value 0, which sets these
                            // flat rows apart from the total labels.
                            model.GetCountMap().Add(m.Mc, 0);
                        }
                    }
                    else if (gc.DicData["Jgclsbqdb.Qdbsflgf"] == "14194")
                    {
                        t = new Dictionary<string, string>();
                        // The text combines Xh and Mc with "|". That combined text fills all six
                        // text columns and serves as the count-map key.
                        t.Add("Gcbh", m.Xh + "|" + m.Mc); t.Add("Gcmc", m.Xh + "|" + m.Mc); t.Add("Szjggs", m.Xh + "|" + m.Mc); t.Add("Gcl", m.Xh + "|" + m.Mc); t.Add("Gcdj", m.Xh + "|" + m.Mc); t.Add("Je", m.Xh + "|" + m.Mc); t.Add("Bz", WriteCommon.ConvertToJe(m.Hj.ToString())); t.Add("Bz2", "");
                        model.GetRowMaps().Add(t);
                        grandTotal += m.Hj;
                        if (!model.GetCountMap().ContainsKey(m.Xh + "|" + m.Mc))
                        {
                            model.GetCountMap().Add(m.Xh + "|" + m.Mc, 0);
                        }
                    }
                }
            }
            // This map is created after the loop because it holds only the overall total. If there
            // are no items, or none match, the total is computed from 0.
            model.SetRowMap(new Dictionary<string, string>());
            model.GetRowMap().Add("Hjsx", WriteCommon.ConvertToJe(WriteCommon.MathRound(grandTotal, 2).ToString()));
            models.Add(model);
            // Only one table model is ever returned, however many items were processed.
            return models;
        }
    }
}
