/*
 * Flattens a project's item tree into the rows of a 13-column priced table and returns them in a
 * TableContext, whose row list holds one string dictionary per row and whose single row map
 * carries the title and the grand total. The method walks gc.ListFbfx first and gc.ListCsxm
 * second, sharing one running sequence number xh, so numbered rows continue across both lists
 * without restarting. Costs are summed as unrounded decimals while rows are built: ddcn covers
 * both lists for the header, and ddcn_2 covers only the measure list for its closing row. Every
 * row dictionary gets all keys COL_1 to COL_13, with blanks where a column does not apply.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Builds the table in one pass per list, in the order header, ListFbfx rows, a separator
        /// row, ListCsxm rows, then a closing total row. The header map's COL_13 is only added at
        /// the very end, because the grand total is known only after both lists are walked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext BuildReport3(Dwgc gc, string args1, string args2)
        {
            // The row list and the header map must both be set before GetRowMaps and GetRowMap are
            // called below, since every row and the title are added through those getters.
            TableContext ov = new TableContext();
            ov.SetRowMaps(new List<Dictionary<string, string>>());
            ov.SetRowMap(new Dictionary<string, string>());
            // The header title is a fixed caption followed by the project's Mc.
            ov.GetRowMap().Add("COL_3", "示例（甲地 - 乙地）高速公路 " + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            ov.SetNameList(new List<string>());
            // icnt stays -1 when no ListFbfx item has a non-blank DwlId, and -1 turns off the
            // level filter applied to Gcl items further down.
            int icnt = -1;
            decimal ddcn = 0;
            int xh=1;
            // Any guards the FirstOrDefault call, so a match is certain and reading Level never
            // dereferences a null default.
            if (gc.ListFbfx.Any(c => !string.IsNullOrWhiteSpace(c.DwlId)))
            {
                icnt = gc.ListFbfx.FirstOrDefault(c => !string.IsNullOrWhiteSpace(c.DwlId)).Level;
            }
            // Only Gc and Gcl items produce rows here; an item of any other DataType matches
            // neither branch and is skipped without output.
            foreach (var item in gc.ListFbfx)
            {
                // A Gc item writes a heading row with only its name, then numbered rows for its
                // children, unnumbered rows for its grandchildren, and finally a subtotal row.
                if (item.DataType == EnumDataType.Gc)
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("COL_1", "");
                    dic.Add("COL_2", "");
                    dic.Add("COL_3", item.Mc);
                    dic.Add("COL_4", "");
                    dic.Add("COL_5", "");
                    dic.Add("COL_6", "");
                    dic.Add("COL_7", "");
                    dic.Add("COL_8", "");
                    dic.Add("COL_9", "");
                    dic.Add("COL_10", "");
                    dic.Add("COL_11", "");
                    dic.Add("COL_12", "");
                    dic.Add("COL_13", "");
                    ov.GetRowMaps().Add(dic);
                    // Each child takes the next sequence number. For example, a Gc with two
                    // children numbers them 1 and 2, and the next numbered row anywhere gets 3.
                    foreach (var item2 in item.Children)
                    {
                        // Only numbered rows feed the grand total; grandchild detail rows are
                        // shown but not added, which keeps their amounts from being counted twice.
                        ddcn += item2.Hj;
                        dic = new Dictionary<string, string>();
                        dic.Add("COL_1", (xh++).ToString());
                        dic.Add("COL_2", item2.Bh);
                        dic.Add("COL_3", item2.Mc);
                        dic.Add("COL_4", item2.Dw);
                        dic.Add("COL_5", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                       
                        // COL_6 is the sum of Rgf, Clf and Jxf rounded to two places by
                        // WriteCommon.MathRound before formatting. For example, 1.2 + 3.456 + 0.1
                        // = 4.756 gives 4.76, while COL_7 to COL_9 show the three parts unrounded.
                        dic.Add("COL_6", WriteCommon.ConvertToJe((WriteCommon.MathRound((item2.Rgf + item2.Clf + item2.Jxf), 2)).ToString()));
                        dic.Add("COL_7", WriteCommon.ConvertToJe(item2.Rgf.ToString()));
                        dic.Add("COL_8", WriteCommon.ConvertToJe(item2.Clf.ToString()));
                        dic.Add("COL_9", WriteCommon.ConvertToJe(item2.Jxf.ToString()));
                        // COL_10 combines Glf and Lr in the same way, and COL_11 is read from the
                        // item's DicData under the key "COL_11" rather than from a typed property.
                        dic.Add("COL_10", WriteCommon.ConvertToJe((WriteCommon.MathRound((item2.Glf + item2.Lr), 2)).ToString()));
                        dic.Add("COL_11", WriteCommon.ConvertToJe(item2.DicData["COL_11"]));
                        dic.Add("COL_12", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                        dic.Add("COL_13", WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        ov.GetRowMaps().Add(dic);
                        // Grandchild rows leave COL_1 empty, so they neither consume nor advance
                        // the sequence number.
                        foreach (var item3 in item2.Children)
                        {                          
                            dic = new Dictionary<string, string>();
                            dic.Add("COL_1", "");
                            dic.Add("COL_2", item3.Bh);
                            dic.Add("COL_3", item3.Mc);
                            dic.Add("COL_4", item3.Dw);
                            dic.Add("COL_5", WriteCommon.ConvertToJe(item3.Sl.ToString()));                            
                            dic.Add("COL_6", WriteCommon.ConvertToJe((WriteCommon.MathRound((item3.Rgf + item3.Clf + item3.Jxf), 2)).ToString()));
                            dic.Add("COL_7", WriteCommon.ConvertToJe(item3.Rgf.ToString()));
                            dic.Add("COL_8", WriteCommon.ConvertToJe(item3.Clf.ToString()));
                            dic.Add("COL_9", WriteCommon.ConvertToJe(item3.Jxf.ToString()));
                            dic.Add("COL_10", WriteCommon.ConvertToJe((WriteCommon.MathRound((item3.Glf + item3.Lr), 2)).ToString()));
                            dic.Add("COL_11", WriteCommon.ConvertToJe(item3.DicData["COL_11"]));
                            dic.Add("COL_12", WriteCommon.ConvertToJe(item3.Dj.ToString()));
                            dic.Add("COL_13", WriteCommon.ConvertToJe(item3.Hj.ToString()));
                            ov.GetRowMaps().Add(dic);
                        }
                    }
                    // The subtotal row is labelled with the heading's name plus a fixed suffix and
                    // shows the Gc item's own stored Hj, not the child amounts summed in ddcn.
                    dic = new Dictionary<string, string>();
                    dic.Add("COL_1", "");
                    dic.Add("COL_2", "");
                    dic.Add("COL_3", item.Mc + "小计");
                    dic.Add("COL_4", "");
                    dic.Add("COL_5", "");
                    dic.Add("COL_6", "");
                    dic.Add("COL_7", "");
                    dic.Add("COL_8", "");
                    dic.Add("COL_9", "");
                    dic.Add("COL_10", "");
                    dic.Add("COL_11", "");
                    dic.Add("COL_12", "");
                    dic.Add("COL_13", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    ov.GetRowMaps().Add(dic);
                    continue;
                }
                // A Gcl item outside a Gc branch becomes a numbered row of its own, with its
                // children listed beneath it as unnumbered rows.
                if (item.DataType == EnumDataType.Gcl)
                {
                    // When icnt is set, only Gcl items at exactly that Level are emitted and
                    // counted. With icnt = 2, a Gcl at Level 3 is skipped entirely, together with
                    // its children and its Hj.
                    if (icnt != -1)
                    {
                        if (item.Level != icnt) continue;
                    }
                    // The amount is added before the row is built, and only after the level filter
                    // has passed.
                    ddcn += item.Hj;
                    dic = new Dictionary<string, string>();
                    dic.Add("COL_1", (xh++).ToString());
                    dic.Add("COL_2", item.Bh);
                    dic.Add("COL_3", item.Mc);
                    dic.Add("COL_4", item.Dw);
                    dic.Add("COL_5", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    
                    dic.Add("COL_6", WriteCommon.ConvertToJe((WriteCommon.MathRound((item.Rgf + item.Clf + item.Jxf), 2)).ToString()));
                    dic.Add("COL_7", WriteCommon.ConvertToJe(item.Rgf.ToString()));
                    dic.Add("COL_8", WriteCommon.ConvertToJe(item.Clf.ToString()));
                    dic.Add("COL_9", WriteCommon.ConvertToJe(item.Jxf.ToString()));
                    dic.Add("COL_10", WriteCommon.ConvertToJe((WriteCommon.MathRound((item.Glf + item.Lr), 2)).ToString()));
                    dic.Add("COL_11", WriteCommon.ConvertToJe(item.DicData["COL_11"]));
                    dic.Add("COL_12", WriteCommon.ConvertToJe(item.Dj.ToString()));
                    dic.Add("COL_13", WriteCommon.ConvertToJe(item.Hj.ToString()));
                                   
                    ov.GetRowMaps().Add(dic);
                    // Children of a Gcl item are detail rows only: they have no sequence number
                    // and add nothing to ddcn.
                    foreach (var item2 in item.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("COL_1", "");
                        dic.Add("COL_2", item2.Bh);
                        dic.Add("COL_3", item2.Mc);
                        dic.Add("COL_4", item2.Dw);
                        dic.Add("COL_5", WriteCommon.ConvertToJe(item2.Sl.ToString()));                        
                        dic.Add("COL_6", WriteCommon.ConvertToJe((WriteCommon.MathRound((item2.Rgf + item2.Clf + item2.Jxf), 2)).ToString()));
                        dic.Add("COL_7", WriteCommon.ConvertToJe(item2.Rgf.ToString()));
                        dic.Add("COL_8", WriteCommon.ConvertToJe(item2.Clf.ToString()));
                        dic.Add("COL_9", WriteCommon.ConvertToJe(item2.Jxf.ToString()));
                        dic.Add("COL_10", WriteCommon.ConvertToJe((WriteCommon.MathRound((item2.Glf + item2.Lr), 2)).ToString()));
                        dic.Add("COL_11", WriteCommon.ConvertToJe(item2.DicData["COL_11"]));
                        dic.Add("COL_12", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                        dic.Add("COL_13", WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        ov.GetRowMaps().Add(dic);
                    }
                }
                
            }
            // This caption row separates the two lists and has an empty COL_13; the same caption
            // is reused by the closing row, which carries the measure total.
            dic = new Dictionary<string, string>();
            dic.Add("COL_1", "");
            dic.Add("COL_2", "");
            dic.Add("COL_3", "分项工程及其他项目汇总");
            dic.Add("COL_4", "");
            dic.Add("COL_5", "");
            dic.Add("COL_6", "");
            dic.Add("COL_7", "");
            dic.Add("COL_8", "");
            dic.Add("COL_9", "");
            dic.Add("COL_10", "");
            dic.Add("COL_11", "");
            dic.Add("COL_12", "");
            dic.Add("COL_13", "");
            ov.GetRowMaps().Add(dic);
            // ddcn_2 collects only measure-list amounts, while the same amounts are also added to
            // ddcn for the grand total.
            decimal ddcn_2 = 0;
            // Headings in the measure list number and total their children; every other item
            // reached here is handled as a priced measure row.
            foreach (var item in gc.ListCsxm)
            {
                if (item.DataType == EnumDataType.Gc)
                {
                    // In the measure list a Gc heading gets no row of its own: its children are
                    // promoted to numbered rows, and no subtotal follows.
                    foreach (var item2 in item.Children)
                    {
                        ddcn_2 += item2.Hj;
                        ddcn += item2.Hj;
                        dic = new Dictionary<string, string>();
                        dic.Add("COL_1", (xh++).ToString());
                        dic.Add("COL_2", item2.Bh);
                        dic.Add("COL_3", item2.Mc);
                        dic.Add("COL_4", item2.Dw);
                        dic.Add("COL_5", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                        dic.Add("COL_6", WriteCommon.ConvertToJe((WriteCommon.MathRound((item2.Rgf + item2.Clf + item2.Jxf), 2)).ToString()));
                        dic.Add("COL_7", WriteCommon.ConvertToJe(item2.Rgf.ToString()));
                        dic.Add("COL_8", WriteCommon.ConvertToJe(item2.Clf.ToString()));
                        dic.Add("COL_9", WriteCommon.ConvertToJe(item2.Jxf.ToString()));
                        dic.Add("COL_10", WriteCommon.ConvertToJe((WriteCommon.MathRound((item2.Glf + item2.Lr), 2)).ToString()));
                        // Numbered measure rows leave COL_11 blank instead of reading DicData,
                        // whereas their unnumbered child rows below still read it.
                        dic.Add("COL_11", "");
                        dic.Add("COL_12", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                        dic.Add("COL_13", WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        ov.GetRowMaps().Add(dic);
                        // Detail rows under a promoted child are shown for reference but add to
                        // neither total.
                        foreach (var item3 in item2.Children)
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("COL_1", "");
                            dic.Add("COL_2", item3.Bh);
                            dic.Add("COL_3", item3.Mc);
                            dic.Add("COL_4", item3.Dw);
                            dic.Add("COL_5", WriteCommon.ConvertToJe(item3.Sl.ToString()));                            
                            dic.Add("COL_6", WriteCommon.ConvertToJe((WriteCommon.MathRound((item3.Rgf + item3.Clf + item3.Jxf), 2)).ToString()));
                            dic.Add("COL_7", WriteCommon.ConvertToJe(item3.Rgf.ToString()));
                            dic.Add("COL_8", WriteCommon.ConvertToJe(item3.Clf.ToString()));
                            dic.Add("COL_9", WriteCommon.ConvertToJe(item3.Jxf.ToString()));
                            dic.Add("COL_10", WriteCommon.ConvertToJe((WriteCommon.MathRound((item3.Glf + item3.Lr), 2)).ToString()));
                            dic.Add("COL_11", WriteCommon.ConvertToJe(item3.DicData["COL_11"]));
                            dic.Add("COL_12", WriteCommon.ConvertToJe(item3.Dj.ToString()));
                            dic.Add("COL_13", WriteCommon.ConvertToJe(item3.Hj.ToString()));
                            ov.GetRowMaps().Add(dic);
                        }
                    }
                    continue;
                }
                // Each non-Gc measure item adds its Hj to both totals, so the grand total equals
                // the ListFbfx numbered rows plus the whole measure total.
                ddcn_2 += item.Hj;
                ddcn += item.Hj;
                dic = new Dictionary<string, string>();
                dic.Add("COL_1", (xh++).ToString());
                dic.Add("COL_2", item.Bh);
                dic.Add("COL_3", item.Mc);
                dic.Add("COL_4", item.Dw);
                dic.Add("COL_5", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dic.Add("COL_6", WriteCommon.ConvertToJe((WriteCommon.MathRound((item.Rgf + item.Clf + item.Jxf), 2)).ToString()));
                dic.Add("COL_7", WriteCommon.ConvertToJe(item.Rgf.ToString()));
                dic.Add("COL_8", WriteCommon.ConvertToJe(item.Clf.ToString()));
                dic.Add("COL_9", WriteCommon.ConvertToJe(item.Jxf.ToString()));
                dic.Add("COL_10", WriteCommon.ConvertToJe((WriteCommon.MathRound((item.Glf + item.Lr), 2)).ToString()));
                // COL_11 is blank here as well, matching the promoted Gc children above.
                dic.Add("COL_11", "");
                dic.Add("COL_12", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("COL_13", WriteCommon.ConvertToJe(item.Hj.ToString()));
                ov.GetRowMaps().Add(dic);
                foreach (var item2 in item.Children)
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("COL_1", "");
                    dic.Add("COL_2", item2.Bh);
                    dic.Add("COL_3", item2.Mc);
                    dic.Add("COL_4", item2.Dw);
                    dic.Add("COL_5", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                    dic.Add("COL_6", WriteCommon.ConvertToJe((WriteCommon.MathRound((item2.Rgf + item2.Clf + item2.Jxf), 2)).ToString()));
                    dic.Add("COL_7", WriteCommon.ConvertToJe(item2.Rgf.ToString()));
                    dic.Add("COL_8", WriteCommon.ConvertToJe(item2.Clf.ToString()));
                    dic.Add("COL_9", WriteCommon.ConvertToJe(item2.Jxf.ToString()));
                    dic.Add("COL_10", WriteCommon.ConvertToJe((WriteCommon.MathRound((item2.Glf + item2.Lr), 2)).ToString()));
                    dic.Add("COL_11", WriteCommon.ConvertToJe(item2.DicData["COL_11"]));
                    dic.Add("COL_12", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                    dic.Add("COL_13", WriteCommon.ConvertToJe(item2.Hj.ToString()));
                    ov.GetRowMaps().Add(dic);
                }
            }
            // The closing row repeats the separator caption and is the only place the measure-list
            // total appears.
            dic = new Dictionary<string, string>();
            dic.Add("COL_1", "");
            dic.Add("COL_2", "");
            dic.Add("COL_3", "分项工程及其他项目汇总");
            dic.Add("COL_4", "");
            dic.Add("COL_5", "");
            dic.Add("COL_6", "");
            dic.Add("COL_7", "");
            dic.Add("COL_8", "");
            dic.Add("COL_9", "");
            dic.Add("COL_10", "");
            dic.Add("COL_11", "");
            dic.Add("COL_12", "");
            // Math.Round on a decimal defaults to rounding half to even, so 12.345 becomes 12.34
            // and 12.355 becomes 12.36. Rounding happens once, on the accumulated sum, not per
            // row.
            dic.Add("COL_13", WriteCommon.ConvertToJe(Math.Round(ddcn_2, 2).ToString()));
            ov.GetRowMaps().Add(dic);
            // The grand total is written into the header map last, after both loops have added
            // every numbered row's Hj to ddcn.
            ov.GetRowMap().Add("COL_13", WriteCommon.ConvertToJe(Math.Round(ddcn, 2).ToString()));
            
            return ov;
        }
    }
}
