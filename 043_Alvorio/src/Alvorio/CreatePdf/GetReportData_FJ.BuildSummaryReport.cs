/*
 * Builds a fee summary as one table of row maps, where every row uses the same seven column keys
 * and every cell is a formatted string. The method first picks a layout. If any entry in
 * gc.ListQtxmEx is a chapter, only chapters and their children are written. Otherwise only
 * top-level items are written. The gc.DicData "FeiYongHeJiType" setting then decides whether total
 * rows follow each chapter and the whole table, and in which of two styles. Amounts go through
 * WriteCommon.ConvertToJe and waste amounts through ConvertToFl, and the caller gets a list
 * holding that single table.
 */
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
        public static List<TableContext> BuildSummaryReport(Dwgc gc, String args1, String args2)
        {

            List<TableContext> listData = new List<TableContext>();
            

            // This is the single table returned. Its row maps hold the rows in print order, and
            // its name list collects the label text of total rows written in the "附加注釋1" style.
            TableContext jiaoShuiRen = new TableContext();
            jiaoShuiRen.SetNameList(new List<string>());
            jiaoShuiRen.SetRowMaps(new List<Dictionary<string, string>>());


            Dictionary<string, string> rowData = new Dictionary<string, string>();
            // Running grand total of Hj, summed as decimal and rounded to two places only when the
            // final total row is written.
            Decimal HjHz = 0;

            foreach (QingBiaoData qb in gc.ListQtxmEx)
            {
                // The chapter test scans the whole list rather than qb, so it gives the same
                // answer on every pass and fixes the layout for the entire table; in chapter
                // layout, top-level entries that are not chapters are skipped.
                if (gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.清单章).Count() > 0)
                {
                    if (qb.DataType == EnumDataType.清单章)
                    {
                        rowData = new Dictionary<string, string>();
                        rowData.Add("X-編號", qb.Xh);
                        rowData.Add("X-項目名稱", qb.Mc);
                        rowData.Add("X-數量", "");
                        rowData.Add("X-單位", "");
                        rowData.Add("X-廢棄物類別", "");
                        rowData.Add("X-廢棄物數量", "");
                        rowData.Add("X-運輸處置費", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                        jiaoShuiRen.GetRowMaps().Add(rowData);
                        // Chapter amounts join the grand total whatever the total setting is; for
                        // chapters of 120.5 and 30.25 the grand total row shows 150.75, formatted
                        // by ConvertToJe.
                        HjHz += qb.Hj;
                        // Children follow their chapter in stored order, whatever their own
                        // DataType; their Hj is not added to HjHz, so the grand total depends only
                        // on the chapters' own Hj values.
                        foreach (QingBiaoData qb1 in qb.Children)
                        {
                            rowData = new Dictionary<string, string>();
                            rowData.Add("X-編號", qb1.Xh);
                            rowData.Add("X-項目名稱", qb1.Mc);
                            // The quantity column is filled from Sl and formatted as an amount,
                            // while the waste amount uses the Fl formatter.
                            rowData.Add("X-數量", WriteCommon.ConvertToJe(qb1.Sl.ToString()));
                            rowData.Add("X-單位", qb1.DicData["X-單位"]);
                            rowData.Add("X-廢棄物類別", qb1.DicData["X-廢棄物類別"]);
                            rowData.Add("X-廢棄物數量", WriteCommon.ConvertToFl(qb1.Fl.ToString()));
                            rowData.Add("X-運輸處置費", WriteCommon.ConvertToJe(qb1.Hj.ToString()));
                            jiaoShuiRen.GetRowMaps().Add(rowData);
                        }
                        // The chapter total row repeats the chapter's own Hj; with any setting
                        // other than the two checked here, no chapter total row is written.
                        if (gc.DicData["FeiYongHeJiType"] == "附加注釋1")
                        {
                            rowData = new Dictionary<string, string>();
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
                            // In this style only the name column carries the label, and nothing is
                            // added to the name list.
                            rowData = new Dictionary<string, string>();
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
                    // Without chapters, top-level entries of any other type are left out of the
                    // table.
                    if (qb.DataType == EnumDataType.清单项)
                    {

                        rowData = new Dictionary<string, string>();
                        rowData.Add("X-編號", qb.Xh);
                        rowData.Add("X-項目名稱", qb.Mc);
                        rowData.Add("X-數量", WriteCommon.ConvertToJe(qb.Sl.ToString()));
                        rowData.Add("X-單位", qb.DicData["X-單位"]);
                        rowData.Add("X-廢棄物類別", qb.DicData["X-廢棄物類別"]);
                        rowData.Add("X-廢棄物數量", WriteCommon.ConvertToFl(qb.Fl.ToString()));
                        rowData.Add("X-運輸處置費", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                        // In item mode an item counts toward the grand total only when the display
                        // setting is one of the two that write a total row. Items are always
                        // listed.
                        if(gc.DicData["FeiYongHeJiType"] == "只顯示合計" || gc.DicData["FeiYongHeJiType"] == "附加注釋1")
                        {
                            HjHz += qb.Hj;
                        }
                        jiaoShuiRen.GetRowMaps().Add(rowData);
                    }
                }
            }
            // The grand total row uses the same two styles as the chapter totals and is omitted
            // for any other setting, in which case HjHz is never shown.
            if (gc.DicData["FeiYongHeJiType"] == "附加注釋1")
            {
                rowData = new Dictionary<string, string>();
                rowData.Add("X-編號", "费           項");
                rowData.Add("X-項目名稱", "费           項");
                rowData.Add("X-數量", "费           項");
                rowData.Add("X-單位", "费           項");
                rowData.Add("X-廢棄物類別", "费           項");
                rowData.Add("X-廢棄物數量", "费           項");
                rowData.Add("X-運輸處置費", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjHz, 2).ToString()));
                jiaoShuiRen.GetRowMaps().Add(rowData);
                jiaoShuiRen.GetNameList().Add("费           項");
            }
            else if (gc.DicData["FeiYongHeJiType"] == "只顯示合計")
            {
                // In this style the grand total row has no label at all, only the rounded amount
                // in the last column.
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
            // Only one table is ever added, so callers always receive a one-element list.
            listData.Add(jiaoShuiRen);
            return listData;
        }
            #region
            #endregion



    }
}
