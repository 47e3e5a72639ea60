#region Using Directives
using System;

using System.Collections.Generic;

using System.Linq;


using DataBaseInterFace.Model;

using System.Runtime.CompilerServices;

using Alvorio.CreatePdf;

using ReportModels2;
#endregion



namespace Alvorio.CreatePdf
{
	internal partial class GetReportData_FJ
    {

        /// <summary>
        /// 废弃物处理费报表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildSummaryReport(ReportData gc, String args1, String args2)
        {

            // Always returns a one-element list holding a single table, even when no rows were
            // added.
            List<TableContext> listData = new List<TableContext>();
            

            TableContext jiaoShuiRen = new TableContext();
            jiaoShuiRen.SetNameList(new List<string>());
            jiaoShuiRen.SetRowMaps(new List<Dictionary<string, string>>());


            Dictionary<string, string> rowData = new Dictionary<string, string>();
            Decimal HjHz = 0;

            foreach (QingBiaoData qb in gc.ListQtxmEx)
            {
                // This test looks at the whole list, not at qb. If any chapter exists, only
                // chapter rows and their children are written and top-level items are skipped.
                // With no chapters, only the items are written.
                if (gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.清单章).Count() > 0)
                {
                    if (qb.DataType == EnumDataType.清单章)
                    {
                        // A chapter row has no quantity, unit, category or waste amount; only its
                        // total fee is shown.
                        rowData = new Dictionary<string, string>();
                        rowData.Add("X-編號", qb.Xh);
                        rowData.Add("X-項目名稱", qb.Mc);
                        rowData.Add("X-數量", "");
                        rowData.Add("X-單位", "");
                        rowData.Add("X-廢棄物類別", "");
                        rowData.Add("X-廢棄物數量", "");
                        rowData.Add("X-運輸處置費", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                        jiaoShuiRen.GetRowMaps().Add(rowData);
                        // In chapter mode the grand total sums chapter totals only. Child rows are
                        // not added, so they are not counted twice.
                        HjHz += qb.Hj;
                        foreach (QingBiaoData qb1 in qb.Children)
                        {
                            rowData = new Dictionary<string, string>();
                            rowData.Add("X-編號", qb1.Xh);
                            rowData.Add("X-項目名稱", qb1.Mc);
                            // The quantity column is filled from Dj and formatted as an amount,
                            // while the waste amount uses the Fl formatter.
                            rowData.Add("X-數量", WriteCommon.ConvertToJe(qb1.Dj.ToString()));
                            rowData.Add("X-單位", qb1.DicData["X-單位"]);
                            rowData.Add("X-廢棄物類別", qb1.DicData["X-廢棄物類別"]);
                            rowData.Add("X-廢棄物數量", WriteCommon.ConvertToFl(qb1.Fl.ToString()));
                            rowData.Add("X-運輸處置費", WriteCommon.ConvertToJe(qb1.Hj.ToString()));
                            jiaoShuiRen.GetRowMaps().Add(rowData);
                        }
                        // The per-chapter subtotal row depends on the display setting. Any other
                        // setting writes no subtotal.
                        if (gc.DicData["FeiYongHeJiType"] == "附加注釋1")
                        {
                            rowData = new Dictionary<string, string>();
                            // In this mode every cell carries the same label, and the label is
                            // also recorded in the name list.
                            rowData.Add("X-編號", "合            計");
                            rowData.Add("X-項目名稱", "合            計");
                            rowData.Add("X-數量", "合            計");
                            rowData.Add("X-單位", "合            計");
                            rowData.Add("X-廢棄物類別", "合            計");
                            rowData.Add("X-廢棄物數量", "合            計");
                            rowData.Add("X-運輸處置費", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                            jiaoShuiRen.GetRowMaps().Add(rowData);
                            jiaoShuiRen.GetNameList().Add("合            計");
                        }
                        else if (gc.DicData["FeiYongHeJiType"] == "只顯示合計")
                        {
                            rowData = new Dictionary<string, string>();
                            // Only the name and fee cells are filled here. The other cells stay
                            // empty strings so every row has the same keys.
                            rowData.Add("X-編號", "");
                            rowData.Add("X-項目名稱", "合            計");
                            rowData.Add("X-數量", "");
                            rowData.Add("X-單位", "");
                            rowData.Add("X-廢棄物類別", "");
                            rowData.Add("X-廢棄物數量", "");
                            rowData.Add("X-運輸處置費", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                            jiaoShuiRen.GetRowMaps().Add(rowData);
                        }
                    }
                }
                else
                {
                    if (qb.DataType == EnumDataType.清单项)
                    {

                        rowData = new Dictionary<string, string>();
                        rowData.Add("X-編號", qb.Xh);
                        rowData.Add("X-項目名稱", qb.Mc);
                        rowData.Add("X-數量", WriteCommon.ConvertToJe(qb.Dj.ToString()));
                        rowData.Add("X-單位", qb.DicData["X-單位"]);
                        rowData.Add("X-廢棄物類別", qb.DicData["X-廢棄物類別"]);
                        rowData.Add("X-廢棄物數量", WriteCommon.ConvertToFl(qb.Fl.ToString()));
                        rowData.Add("X-運輸處置費", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                        // In item mode an item counts toward the grand total only when its Xmlb
                        // matches one of the two display settings. Unmatched items are still
                        // listed.
                        if(qb.Xmlb == "只顯示合計" || qb.Xmlb == "附加注釋1")
                        {
                            HjHz += qb.Hj;
                        }
                        jiaoShuiRen.GetRowMaps().Add(rowData);
                    }
                }
            }
            // The grand total row follows the same display setting as the chapter subtotals.
            if (gc.DicData["FeiYongHeJiType"] == "附加注釋1")
            {
                rowData = new Dictionary<string, string>();
                rowData.Add("X-編號", "费           項");
                rowData.Add("X-項目名稱", "费           項");
                rowData.Add("X-數量", "费           項");
                rowData.Add("X-單位", "费           項");
                rowData.Add("X-廢棄物類別", "费           項");
                rowData.Add("X-廢棄物數量", "费           項");
                // The sum is rounded to two places before formatting, so 12.345 is shown from
                // 12.35 or 12.34, depending on the rounding WriteCommon.MathRound applies.
                rowData.Add("X-運輸處置費", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjHz, 2).ToString()));
                jiaoShuiRen.GetRowMaps().Add(rowData);
                jiaoShuiRen.GetNameList().Add("费           項");
            }
            else if (gc.DicData["FeiYongHeJiType"] == "只顯示合計")
            {
                rowData = new Dictionary<string, string>();
                rowData.Add("X-編號", "");
                rowData.Add("X-項目名稱", "");
                rowData.Add("X-數量", "");
                rowData.Add("X-單位", "");
                rowData.Add("X-廢棄物類別", "");
                rowData.Add("X-廢棄物數量", "");
                rowData.Add("X-運輸處置費", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjHz, 2).ToString()));
                jiaoShuiRen.GetRowMaps().Add(rowData);
            }
            listData.Add(jiaoShuiRen);
            return listData;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteGfsj_HB(ReportData gc, String args1, String args2)
        {
            // In the 附加注釋1 mode this sheet yields null instead of a list, so callers must test for
            // null.
            if (gc.DicData["FeiYongHeJiType"] == "附加注釋1")
            {
                return null;
            }
            List<TableContext> listData = new List<TableContext>();

            TableContext jiaoShuiRen = new TableContext();
            jiaoShuiRen.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> rowData = new Dictionary<string, string>();
            Decimal HjHz = 0;

            #region

            // Rows are grouped by cost category. Only the three categories tested below produce
            // rows; entries with any other category are dropped.
            Dictionary<string, List<QingBiaoData>> dicCXLB = new Dictionary<string, List<QingBiaoData>>();
            foreach (var item in gc.ListDwhz)
            {
                if (!dicCXLB.ContainsKey(item.Fylb))
                {
                    dicCXLB.Add(item.Fylb, new List<QingBiaoData>());
                }
                dicCXLB[item.Fylb].Add(item);
            }
            // Starts at zero because the counter is pre-incremented before use.
            int i = 0;
            foreach (var item in dicCXLB)
            {
                if (item.Key == "直接费")
                {
                    rowData = new Dictionary<string, string>();
                    // Only the first entry of this category becomes a row, even if the group holds
                    // more.
                    QingBiaoData qb = item.Value[0];
                    if (qb.Xh.Length > 1)
                    {
                        // Only the first character is swapped for the current counter, and the
                        // counter does not advance. With i = 2, "3.1" becomes "2.1". Replace swaps
                        // every copy of that character, so "1.1" becomes "2.2".
                        rowData.Add("X-編號", qb.Xh.Substring(0, 1).Replace(qb.Xh.Substring(0, 1), i.ToString()) + qb.Xh.Substring(1));
                    }
                    else
                    {
                        // Only a one-character number advances the counter. Longer numbers reuse
                        // the value the last one-character entry set.
                        rowData.Add("X-編號", (++i).ToString());
                    }
                    rowData.Add("X-項目名稱", qb.Mc);
                    rowData.Add("X-廢棄物類別", qb.DicData["X-廢棄物類別"]);
                    rowData.Add("X-運輸處置金額", WriteCommon.ConvertToJe(qb.DicData["Dj"]));
                    rowData.Add("X-廢棄物數量", WriteCommon.ConvertToFl(qb.Fl.ToString()));
                    rowData.Add("X-運輸處置費", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    jiaoShuiRen.GetRowMaps().Add(rowData);
                    // The grand total adds the direct-cost and total-cost rows only. Other-cost
                    // rows are listed but never summed.
                    HjHz += qb.Hj;
                }

                if (item.Key == "其他费用")
                {
                    foreach (var qb in item.Value)
                    {

                        rowData = new Dictionary<string, string>();
                        if (qb.Xh.Length > 1)
                        {
                            rowData.Add("X-編號", qb.Xh.Substring(0, 1).Replace(qb.Xh.Substring(0, 1), i.ToString()) + qb.Xh.Substring(1));
                        }
                        else
                        {
                            rowData.Add("X-編號", (++i).ToString());
                        }
                        rowData.Add("X-項目名稱", qb.Mc);
                        rowData.Add("X-廢棄物類別", qb.DicData["X-廢棄物類別"]);
                        rowData.Add("X-運輸處置金額", WriteCommon.ConvertToJe(qb.DicData["Dj"]));
                        rowData.Add("X-廢棄物數量", WriteCommon.ConvertToFl(qb.Fl.ToString()));
                        rowData.Add("X-運輸處置費", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                        jiaoShuiRen.GetRowMaps().Add(rowData);
                    }
                }
                if (item.Key == "总费用")
                {
                    rowData = new Dictionary<string, string>();
                    QingBiaoData qb = item.Value[0];
                    if (qb.Xh.Length > 1)
                    {
                        rowData.Add("X-編號", qb.Xh.Substring(0, 1).Replace(qb.Xh.Substring(0, 1), i.ToString()) + qb.Xh.Substring(1));
                    }
                    else
                    {
                        rowData.Add("X-編號", (++i).ToString());
                    }
                    rowData.Add("X-項目名稱", qb.Mc);
                    rowData.Add("X-廢棄物類別", qb.DicData["X-廢棄物類別"]);
                    rowData.Add("X-運輸處置金額", WriteCommon.ConvertToJe(qb.DicData["Dj"]));
                    rowData.Add("X-廢棄物數量", WriteCommon.ConvertToFl(qb.Fl.ToString()));
                    rowData.Add("X-運輸處置費", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    jiaoShuiRen.GetRowMaps().Add(rowData);
                    HjHz += qb.Hj;
                }
            }

            #endregion
            // The grand total goes into the single row map, apart from the row list. Only the fee
            // column is filled.
            jiaoShuiRen.SetRowMap(new Dictionary<string, string>());

            jiaoShuiRen.GetRowMap().Add("X-運輸處置費", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjHz, 2).ToString()));
            listData.Add(jiaoShuiRen);
            return listData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteFbrcl_HB(ReportData gc, String args1, String args2)
        {

            List<TableContext> listData = new List<TableContext>();


            TableContext jiaoShuiRen = new TableContext();
            jiaoShuiRen.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> rowData = new Dictionary<string, string>();
            // Numbering starts at 1 and is post-incremented, so rows read 1, 2, 3 in list order.
            int i = 1;
            // Only entries whose category is 措施费 appear on this sheet. With none, the table has no
            // rows.
            foreach (QingBiaoData qb in gc.ListQtxmEx.Where(o => o.Fylb == "措施费"))
            {
                rowData = new Dictionary<string, string>();
                rowData.Add("X-編號", (i++).ToString());
                // The item name and its description are joined with no separator.
                rowData.Add("X-項目名稱", qb.Mc + qb.DicData["MiaoShu"]);
                rowData.Add("X-計量單位", qb.Dw);
                rowData.Add("X-工程量", WriteCommon.ConvertToJe(qb.Sl.ToString()));
                rowData.Add("X-運輸處置金額", WriteCommon.ConvertToJe(qb.Dj.ToString()));
                rowData.Add("X-廢棄物類別", qb.DicData["X-廢棄物類別"]);
                rowData.Add("X-運輸處置費臺班", qb.DicData["X-運輸處置費臺班"]);
                // The remaining cells are copied as stored strings without numeric formatting.
                rowData.Add("X-运距", qb.DicData["X-运距"]);
                jiaoShuiRen.GetRowMaps().Add(rowData);
            }

            listData.Add(jiaoShuiRen);

            return listData;
        }



    }
}
