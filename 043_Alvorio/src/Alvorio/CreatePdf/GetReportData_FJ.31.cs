/*
 * Turns a ReportData model into string-keyed row maps for two PDF tables. BuildCategorizedRows
 * first walks ListFbfx, then the ListCsxm entries classed 措施项目. It emits heading, item and child
 * rows and sums Hj together with three side totals (dl, gfl, jsl). WriteZjcs_HN takes the
 * remaining ListCsxm entries, one row each, and totals their Hj. Both methods return a list with a
 * single TableContext: its RowMaps hold the detail rows, and its RowMap holds the title and
 * totals. Numbers are turned into display strings through WriteCommon.ConvertToJe or ConvertToFl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        #region 【工程量清单（表-08）】
        /// <summary>
        /// Builds one table with keys 字段1 to 字段12 per row. args1 is placed in the title ahead of
        /// gc.Mc. Rows keep the source order: every ListFbfx heading and item first, then the
        /// measure items.
        /// </summary>
        public static List<TableContext> BuildCategorizedRows(ReportData gc, string args1, string args2)
        {
            List<TableContext> Result = new List<TableContext>();
            TableContext thisTable = new TableContext();
            thisTable.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();

            // hj sums Hj of item rows only. Heading rows add nothing to any running total, and
            // neither do child rows beyond what their parent item contributes.
            decimal hj = 0;
            decimal dllj = 0;//添加定额列的数据
            decimal gfllj = 0;
            decimal jsllj = 0;


            foreach (var item in gc.ListFbfx)
            {
                // Heading row: 字段9 to 字段11 come straight from the heading's own DicData rather
                // than from the children, and 字段8 shows its Hj.
                if (item.DataType == EnumDataType.Sxmc)
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("字段1", "");
                    dic.Add("字段2", item.Xh);
                    dic.Add("字段3", item.Mc);
                    dic.Add("字段4", "");
                    dic.Add("字段5", "");
                    dic.Add("字段6", "");
                    dic.Add("字段7", "");
                    dic.Add("字段8", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    dic.Add("字段9", WriteCommon.ConvertToJe(item.DicData["字段9"]));
                    dic.Add("字段10", WriteCommon.ConvertToJe(item.DicData["字段10"]));
                    dic.Add("字段11", WriteCommon.ConvertToJe(item.DicData["字段11"]));
                    dic.Add("字段12", "");
                    thisTable.GetRowMaps().Add(dic);
                }
                // Items of any DataType other than Sxmc and Yt3Zxmc produce no row and add nothing
                // to the totals.
                if (item.DataType == EnumDataType.Yt3Zxmc)
                {
                    decimal itemDL=0;
                    decimal itemGFL = 0;
                    decimal itemJSL = 0;
                    // A leaf item takes its dl, gfl and jsl directly from its DicData and adds
                    // them to the totals unrounded. An item with children derives them instead
                    // from the children's per-unit values.
                    if (item.Children.Count()==0)
                    {
                        // An empty string is read as 0. Any other non-numeric text makes
                        // Convert.ToDecimal throw a FormatException.
                        itemDL = Convert.ToDecimal(item.DicData["dl"] == "" ? "0" : item.DicData["dl"]);
                        itemGFL = Convert.ToDecimal(item.DicData["gfl"] == "" ? "0" : item.DicData["gfl"]);
                        itemJSL = Convert.ToDecimal(item.DicData["jsl"] == "" ? "0" : item.DicData["jsl"]);
                        dllj = dllj + itemDL;
                        gfllj = gfllj + itemGFL;
                        jsllj = jsllj + itemJSL;
                    }
                    else {
                        // Each child's per-unit value is multiplied by its Sl and summed. For
                        // example, child A has 字段9 "1.234" with Sl 2, giving 2.468. Child B has
                        // "0.5" with Sl 3, giving 1.5. So itemDL is 3.968 before rounding.
                        foreach (var child in item.Children)
                        {
                            decimal childDL = Convert.ToDecimal(child.DicData["字段9"] == "" ? "0" : child.DicData["字段9"]);
                            decimal childGFL = Convert.ToDecimal(child.DicData["字段10"] == "" ? "0" : child.DicData["字段10"]);
                            decimal childJSL = Convert.ToDecimal(child.DicData["字段11"] == "" ? "0" : child.DicData["字段11"]);
                            itemDL += childDL * child.Sl;
                            itemGFL += childGFL * child.Sl;
                            itemJSL += childJSL* child.Sl;
                        }
                        // The rounded per-item figure is what enters the running totals. In the
                        // child case, the totals therefore match the item rows as displayed.
                        dllj = dllj + WriteCommon.MathRound(itemDL, 2);
                        gfllj = gfllj + WriteCommon.MathRound(itemGFL, 2);
                        jsllj = jsllj + WriteCommon.MathRound(itemJSL, 2);
                    }
                    dic = new Dictionary<string, string>();
                    dic.Add("字段1", item.Xh);
                    dic.Add("字段2", item.Bh);
                    dic.Add("字段3", item.Mc);
                    dic.Add("字段4", item.Xmtz);
                    dic.Add("字段5", item.Dw);
                    dic.Add("字段6", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    dic.Add("字段7", WriteCommon.ConvertToJe(item.Dj.ToString()));
                    dic.Add("字段8", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    // The item row shows its three values passed through MathRound(…, 2). For a
                    // leaf item this rounding affects the display only, since the running total
                    // already received the raw value.
                    dic.Add("字段9", WriteCommon.ConvertToJe(WriteCommon.MathRound(itemDL,2).ToString()));
                    dic.Add("字段10", WriteCommon.ConvertToJe(WriteCommon.MathRound(itemGFL, 2).ToString()));
                    dic.Add("字段11", WriteCommon.ConvertToJe(WriteCommon.MathRound(itemJSL, 2).ToString()));
                    dic.Add("字段12", "");
                    thisTable.GetRowMaps().Add(dic);

                    // Child rows recompute per-unit × Sl and round each product on its own. The
                    // parent row instead rounds the unrounded sum, so the child rows may differ
                    // from the parent in the last digit.
                    foreach (var child in item.Children)
                    {
                        decimal childDL = Convert.ToDecimal(child.DicData["字段9"] == "" ? "0" : child.DicData["字段9"]);
                        decimal childGFL = Convert.ToDecimal(child.DicData["字段10"] == "" ? "0" : child.DicData["字段10"]);
                        decimal childJSL = Convert.ToDecimal(child.DicData["字段11"] == "" ? "0" : child.DicData["字段11"]);
                        dic = new Dictionary<string, string>();
                        dic.Add("字段1", "");
                        dic.Add("字段2", child.Bh);
                        dic.Add("字段3", child.Mc);
                        dic.Add("字段4", "");
                        dic.Add("字段5", child.Dw);
                        dic.Add("字段6", WriteCommon.ConvertToJe(child.Sl.ToString()));
                        dic.Add("字段7", WriteCommon.ConvertToJe(child.Dj.ToString()));
                        dic.Add("字段8", WriteCommon.ConvertToJe(child.Hj.ToString()));
                        dic.Add("字段9", WriteCommon.ConvertToJe(WriteCommon.MathRound(childDL*child.Sl,2).ToString()));
                        dic.Add("字段10", WriteCommon.ConvertToJe(WriteCommon.MathRound(childGFL * child.Sl, 2).ToString()));
                        dic.Add("字段11", WriteCommon.ConvertToJe(WriteCommon.MathRound(childJSL * child.Sl, 2).ToString()));
                        dic.Add("字段12", "");
                        thisTable.GetRowMaps().Add(dic);
                    }


                    // Only the item's own Hj is added; the children's Hj values never enter hj.
                    hj = hj + item.Hj;
                }
            }

            // Second pass over the measure items, using the same leaf/child logic and row layout
            // as the Yt3Zxmc branch. Its amounts are added to the same four running totals.
            foreach (var item in gc.ListCsxm.Where(a => a.Zjlb.sPDbJcZ6XG == EnumGclb.措施项目))
            {
                decimal itemDL=0;
                decimal itemGFL = 0;
                decimal itemJSL = 0;
                // Same leaf rule as above: dl, gfl and jsl keys are read from the item's DicData,
                // with empty strings read as 0.
                if (item.Children.Count()==0)
                {
                    itemDL = Convert.ToDecimal(item.DicData["dl"] == "" ? "0" : item.DicData["dl"]);
                    itemGFL = Convert.ToDecimal(item.DicData["gfl"] == "" ? "0" : item.DicData["gfl"]);
                    itemJSL = Convert.ToDecimal(item.DicData["jsl"] == "" ? "0" : item.DicData["jsl"]);
                    dllj = dllj + itemDL;
                    gfllj = gfllj + itemGFL;
                    jsllj = jsllj + itemJSL;
                }
                else {
                    // Same child aggregation: per-unit 字段9 to 字段11 times child Sl, rounded once
                    // per item before entering the totals.
                    foreach (var child in item.Children)
                    {
                        decimal childDL = Convert.ToDecimal(child.DicData["字段9"] == "" ? "0" : child.DicData["字段9"]);
                        decimal childGFL = Convert.ToDecimal(child.DicData["字段10"] == "" ? "0" : child.DicData["字段10"]);
                        decimal childJSL = Convert.ToDecimal(child.DicData["字段11"] == "" ? "0" : child.DicData["字段11"]);
                        itemDL += childDL * child.Sl;
                        itemGFL += childGFL * child.Sl;
                        itemJSL += childJSL * child.Sl;
                    }
                    dllj = dllj + WriteCommon.MathRound(itemDL, 2);
                    gfllj = gfllj + WriteCommon.MathRound(itemGFL, 2);
                    jsllj = jsllj + WriteCommon.MathRound(itemJSL, 2);
                }
                dic = new Dictionary<string, string>();
                dic.Add("字段1", item.Xh);
                dic.Add("字段2", item.Bh);
                dic.Add("字段3", item.Mc);
                dic.Add("字段4", item.Xmtz);
                dic.Add("字段5", item.Dw);
                dic.Add("字段6", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dic.Add("字段7", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("字段8", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add("字段9", WriteCommon.ConvertToJe(WriteCommon.MathRound(itemDL, 2).ToString()));
                dic.Add("字段10", WriteCommon.ConvertToJe(WriteCommon.MathRound(itemGFL, 2).ToString()));
                dic.Add("字段11", WriteCommon.ConvertToJe(WriteCommon.MathRound(itemJSL, 2).ToString()));
                dic.Add("字段12", "");
                thisTable.GetRowMaps().Add(dic);
                // Child rows of a measure item are laid out like those of a ListFbfx item. 字段1 and
                // 字段4 are left blank.
                foreach (var child in item.Children)
                {
                    decimal childDL = Convert.ToDecimal(child.DicData["字段9"] == "" ? "0" : child.DicData["字段9"]);
                    decimal childGFL = Convert.ToDecimal(child.DicData["字段10"] == "" ? "0" : child.DicData["字段10"]);
                    decimal childJSL = Convert.ToDecimal(child.DicData["字段11"] == "" ? "0" : child.DicData["字段11"]);
                    dic = new Dictionary<string, string>();
                    dic.Add("字段1", "");
                    dic.Add("字段2", child.Bh);
                    dic.Add("字段3", child.Mc);
                    dic.Add("字段4", "");
                    dic.Add("字段5", child.Dw);
                    dic.Add("字段6", WriteCommon.ConvertToJe(child.Sl.ToString()));
                    dic.Add("字段7", WriteCommon.ConvertToJe(child.Dj.ToString()));
                    dic.Add("字段8", WriteCommon.ConvertToJe(child.Hj.ToString()));
                    dic.Add("字段9", WriteCommon.ConvertToJe(WriteCommon.MathRound(childDL*child.Sl, 2).ToString()));
                    dic.Add("字段10", WriteCommon.ConvertToJe(WriteCommon.MathRound(childGFL * child.Sl, 2).ToString()));
                    dic.Add("字段11", WriteCommon.ConvertToJe(WriteCommon.MathRound(childJSL * child.Sl, 2).ToString()));
                    dic.Add("字段12", "");
                    thisTable.GetRowMaps().Add(dic);

                }
                hj = hj + item.Hj;
            }
            // The summary map is filled only after both passes, so je, dl, gfl and jsl hold the
            // complete sums. These totals are formatted as accumulated, with no further MathRound.
            thisTable.SetRowMap(new Dictionary<string, string>());
            thisTable.GetRowMap().Add("tbmc", $"单位工程名称：{args1}（{gc.Mc}");
            thisTable.GetRowMap().Add("je", WriteCommon.ConvertToJe(hj.ToString()));
            thisTable.GetRowMap().Add("dl", WriteCommon.ConvertToJe(dllj.ToString()));
            thisTable.GetRowMap().Add("gfl", WriteCommon.ConvertToJe(gfllj.ToString()));
            thisTable.GetRowMap().Add("jsl", WriteCommon.ConvertToJe(jsllj.ToString()));
            thisTable.GetRowMap().Add("字段12", "");
            Result.Add(thisTable);
            return Result;
        }
        #endregion


        #region 【造价分析表（表-一d）】
        /// <summary>
        /// Builds the second table from the ListCsxm entries not classed 措施项目, one row per entry in
        /// source order. The title uses gc.Mc with a fixed suffix, and the total sits in 字段8. args1
        /// and args2 are not read.
        /// </summary>
        public static List<TableContext> WriteZjcs_HN(ReportData gc, string args1, string args2)
        {
            List<TableContext> Result = new List<TableContext>();
            TableContext thisTable = new TableContext();
            thisTable.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();

            decimal hj = 0;

            // This filter is the exact complement of the one in BuildCategorizedRows. Every
            // ListCsxm entry therefore lands in exactly one of the two tables.
            foreach (var item in gc.ListCsxm.Where(a => a.Zjlb.sPDbJcZ6XG != EnumGclb.措施项目))
            {
                dic = new Dictionary<string, string>();
                dic.Add("字段1", item.Xh);
                dic.Add("字段2", item.Bh);
                dic.Add("字段3", item.Mc);
                // The fourth column is keyed ffbl instead of 字段4, and its value is copied from
                // DicData without formatting. 字段5 shows Fl through ConvertToFl rather than as an
                // amount.
                dic.Add("ffbl", item.DicData["ffbl"]);
                dic.Add("字段5", WriteCommon.ConvertToFl(item.Fl.ToString()));
                dic.Add("字段6", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add("字段7", "");
                thisTable.GetRowMaps().Add(dic);
                // hj sums the raw Hj values. Rounding to two places happens only once, when the
                // total is written.
                hj = hj + item.Hj;
            }
            thisTable.SetRowMap(new Dictionary<string, string>());
            thisTable.GetRowMap().Add("tbmc", $"单位工程名称：{gc.Mc}（安全文明施工费）");
            // The total is passed through MathRound(hj, 2) before ConvertToJe, unlike the
            // unrounded totals of the first table.
            thisTable.GetRowMap().Add("字段8", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            Result.Add(thisTable);
            return Result;
        }
        #endregion


    }
}
