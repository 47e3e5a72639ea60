/*
 * Turns the items of gc.ListQtxmEx into report tables, using three near-identical builders that
 * differ only in which items they pick and which columns they fill. Each builder filters the list,
 * writes one row dictionary per item into the row maps of a single TableContext, and adds each
 * item's Hj to a running decimal sum. After the loop it sets a separate total row holding that
 * sum, rounded to two places and formatted, plus the project name from gc.Mc. The caller gets a
 * list holding exactly that one TableContext.
 */
using DataBaseInterFace.Helper;
using DataBaseInterFace.Model;
using ReportModels2;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        #region 重庆
        /// <summary>
        /// 获取重庆报表--主要)材料总表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildTotalledItemReport(Dwgc gc, string args1, string args2)
        {
            List<TableContext> statementList = new List<TableContext>();

            //------------------------------组装标题-------------------------
            TableContext data = new TableContext();
            //------------------------------组装表格-------------------------
            data.SetRowMaps(new List<Dictionary<string, string>>());
            //循环写入子工程内容
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Running total of the unrounded Hj values; rounding happens only once, in the total
            // row.
            decimal jazj = 0;
            // Only items whose Byzd28 is exactly the string "1" are included. If none match, the
            // row list stays empty but the total row is still written, with a sum of 0.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(e => e.Byzd28 == "1"))
            {
                // A new dictionary is made for every row, so rows never share one instance.
                // Reusing a single instance would make the second Add of the same key throw.
                dic = new Dictionary<string, string>();
                dic.Add("序号", item.Bh);
                dic.Add("名称", item.Mc);
                dic.Add("主要材料编码", item.DicData["主要材料编码"]);
                // The row shows each item's own Hj, formatted but not rounded here. With Hj values
                // 10.5 and 3.25, the rows show each value and the total row shows 13.75.
                dic.Add("合价", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add("备注", "");
                dic.Add("暂估价", item.DicData["暂估价"]);
                data.GetRowMaps().Add(dic);
                jazj += item.Hj;
            }
            //------------------------------组装合计-------------------------
            data.SetRowMap(new Dictionary<string, string>());
            // The total row sets only the 合价 and 备注 columns. It is kept apart from the item rows
            // through SetRowMap.
            data.GetRowMap().Add("合价", WriteCommon.ConvertToJe(WriteCommon.MathRound(jazj,2).ToString()));
            data.GetRowMap().Add("备注", "工程名称：" + gc.Mc);
            // Only one table is ever produced, so the list always has exactly one element.
            statementList.Add(data);
            return statementList;
        }

        /// <summary>
        /// 获取重庆报表--自采设备费报表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildFlaggedReport(Dwgc gc, string args1, string args2)
        {
            List<TableContext> statementList = new List<TableContext>();

            //------------------------------组装标题-------------------------
            TableContext data = new TableContext();
            //------------------------------组装表格-------------------------
            data.SetRowMaps(new List<Dictionary<string, string>>());
            //循环写入子工程内容
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal jazj = 0;
            // Selection is by the DicData entry "Byzd18" equal to "是", not by the Byzd28 property
            // used in the materials table.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(e => e.DicData["Byzd18"] == "是"))
            {
                dic = new Dictionary<string, string>();
                dic.Add("序号", item.Bh);
                dic.Add("名称", item.Mc);
                // The 规格 column is always written as an empty string in this report.
                dic.Add("规格", "");
                dic.Add("型号", item.DicData["型号"]);
                // 金额 comes from the DicData string value, while 合价 comes from the numeric Hj
                // property.
                dic.Add("金额", WriteCommon.ConvertToJe(item.DicData["金额"]));
                dic.Add("费率", WriteCommon.ConvertToFl(item.Fl.ToString()));
                dic.Add("合价", WriteCommon.ConvertToJe(item.Hj.ToString()));
                data.GetRowMaps().Add(dic);
                // Only Hj feeds the total; 金额 values are not summed.
                jazj += item.Hj;
            }
            //------------------------------组装合计-------------------------
            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add("合价", WriteCommon.ConvertToJe(WriteCommon.MathRound(jazj,2).ToString()));
            data.GetRowMap().Add("备注", "工程名称：" + gc.Mc);
            statementList.Add(data);
            return statementList;
        }

        /// <summary>
        /// 获取重庆报表--自采设备费(装备)报表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildFlaggedSummaryReport(Dwgc gc, string args1, string args2)
        {
            List<TableContext> statementList = new List<TableContext>();

            //------------------------------组装标题-------------------------
            TableContext data = new TableContext();
            //------------------------------组装表格-------------------------
            data.SetRowMaps(new List<Dictionary<string, string>>());
            //循环写入子工程内容
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal jazj = 0;
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(e => e.DicData["Byzd18"] == "是"))
            {
                dic = new Dictionary<string, string>();
                dic.Add("序号", item.Bh);
                dic.Add("名称", item.Mc);
                // This is the only line that differs from BuildFlaggedReport: the same filtered
                // items are listed, but 规格 is filled with the fixed text "装备".
                dic.Add("规格", "装备"); 
                dic.Add("型号", item.DicData["型号"]);
                dic.Add("金额", WriteCommon.ConvertToJe(item.DicData["金额"]));
                dic.Add("费率", WriteCommon.ConvertToFl(item.Fl.ToString()));
                dic.Add("合价", WriteCommon.ConvertToJe(item.Hj.ToString()));
                data.GetRowMaps().Add(dic);
                jazj += item.Hj;
            }
            //------------------------------组装合计-------------------------
            data.SetRowMap(new Dictionary<string, string>());
            // Uses the same total calculation as the other two builders: the sum is rounded to 2
            // places, then formatted.
            data.GetRowMap().Add("合价", WriteCommon.ConvertToJe(WriteCommon.MathRound(jazj, 2).ToString()));
            data.GetRowMap().Add("备注", "工程名称：" + gc.Mc);
            statementList.Add(data);
            return statementList;
        }
        #endregion
    }
}
