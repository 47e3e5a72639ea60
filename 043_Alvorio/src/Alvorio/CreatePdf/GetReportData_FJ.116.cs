/*
 * Builds two table payloads for PDF reports from a ReportData: a cost calculation table split into
 * three categories, and a table of the 规费 entries. Each method creates a TableContext and puts
 * header values into its single row map: the project and item names first, and the grand total
 * last. It then appends one string dictionary per table row, in display order, to the row-map
 * list. Amounts are summed as decimals and become strings only through the WriteCommon helpers
 * when a row is written. The two methods share no state; each reads lists from the ReportData and
 * returns a new TableContext.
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
        /// 报表 建筑安装工程费用计算表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteJrg_DfSh(ReportData gc, string args1, string args2)
        {
            // The row map holds the header fields keyed Mc, XMMC and Hj, while the row-map list
            // holds the table body in display order; both are set before anything is added to
            // them.
            TableContext reportInfo = new TableContext();
            reportInfo.SetRowMaps(new List<Dictionary<string, string>>());
            reportInfo.SetRowMap(new Dictionary<string, string>());
            //植入标题
            reportInfo.GetRowMap().Add("Mc", "工程名称：" + gc.Mc);
            reportInfo.GetRowMap().Add("XMMC", "项目名称：" + gc.xmParent.Xmxx.DicData["XMMC"]);

            Dictionary<string, string> line = new Dictionary<string, string>();
            reportInfo.SetNameList(new List<string>());
            #region 图表数据以及初始化数据
            // These are running totals per category; yjJe collects all three, so the grand-total
            // row equals jzgczjJe + azgczjJe + qtxmfyJe.
            decimal jzgczjJe = 0;
            decimal azgczjJe = 0;
            decimal qtxmfyJe = 0;
            decimal yjJe = 0;
            // Only items passing HasDataType101Eighth feed the totals, and an exact match on Lb
            // picks the bucket, so an item with any other Lb adds nothing. Example: Hj 100 under
            // 建设工程费, 50 under 安装工程费 and 20 under qtxmfy gives 100, 50 and 20, with yjJe 170.
            foreach (var qtxmEx in gc.ListQtxmEx.Where(PredicateCache.Instance.HasDataType101Eighth))
            {
                if (qtxmEx.Lb == "建设工程费")
                {
                    jzgczjJe += qtxmEx.Hj;
                    yjJe += qtxmEx.Hj;
                }
                else if (qtxmEx.Lb == "安装工程费")
                {
                    azgczjJe += qtxmEx.Hj;
                    yjJe += qtxmEx.Hj;
                }
                else if (qtxmEx.Lb == "qtxmfy")
                {
                    qtxmfyJe += qtxmEx.Hj;
                    yjJe += qtxmEx.Hj;
                }
            }
            // The grand-total row is written first, ahead of the category rows it sums, which
            // works only because the totals loop has already run.
            line = new Dictionary<string, string>();
            line.Add("Xh", "");
            line.Add("Mc", "建安工程造价合计");
            line.Add("Dw", "");
            line.Add("Sl", "");
            line.Add("Dj", "");
            line.Add("Hj", WriteCommon.ConvertToJe(yjJe.ToString()));
            reportInfo.GetRowMaps().Add(line);

            // Each category block follows the same order: a numbered heading row carrying the
            // category total, then its detail rows, then a closing row repeating that total.
            line = new Dictionary<string, string>();
            line.Add("Xh", "一");
            line.Add("Mc", "建设工程费");
            line.Add("Dw", "");
            line.Add("Sl", "");
            line.Add("Dj", "");            
            line.Add("Hj", WriteCommon.ConvertToJe(jzgczjJe.ToString()));
            reportInfo.GetRowMaps().Add(line);

            // Detail rows come from a separate filter, HasDataType101Ninth, plus the Lb check, so
            // the listed items are selected apart from the set that produced jzgczjJe.
            foreach (var qtxmEx in gc.ListQtxmEx.Where(PredicateCache.Instance.HasDataType101Ninth))
            {
                if (qtxmEx.Lb == "建设工程费")
                {
                    line = new Dictionary<string, string>();
                    line.Add("Xh", qtxmEx.Xh);
                    line.Add("Mc", qtxmEx.Mc);
                    line.Add("Dw", qtxmEx.Dw);
                    // Sl, Dj and Hj all go through ConvertToJe, so quantity and unit price are
                    // formatted the same way as amounts.
                    line.Add("Sl", WriteCommon.ConvertToJe(qtxmEx.Sl.ToString()));
                    line.Add("Dj", WriteCommon.ConvertToJe(qtxmEx.Dj.ToString()));
                    line.Add("Hj", WriteCommon.ConvertToJe(qtxmEx.Hj.ToString()));
                    reportInfo.GetRowMaps().Add(line);
                }
            }

            // The closing row of the first block repeats jzgczjJe, with 工程费 placed in the Xh, Mc
            // and Dw columns.
            line = new Dictionary<string, string>();
            line.Add("Xh", "工程费");
            line.Add("Mc", "工程费");
            line.Add("Dw", "工程费");
            line.Add("Sl", "");
            line.Add("Dj", "");
            line.Add("Hj", WriteCommon.ConvertToJe(jzgczjJe.ToString()));
            reportInfo.GetRowMaps().Add(line);

            line = new Dictionary<string, string>();
            line.Add("Xh", "二");
            line.Add("Mc", "安装工程费");
            line.Add("Dw", "");
            line.Add("Sl", "");
            line.Add("Dj", "");
            line.Add("Hj", WriteCommon.ConvertToJe(azgczjJe.ToString()));
            reportInfo.GetRowMaps().Add(line);
            // This block repeats the first block's pattern, using the HasDataType101Tenth filter
            // and Lb 安装工程费.
            foreach (var qtxmEx in gc.ListQtxmEx.Where(PredicateCache.Instance.HasDataType101Tenth))
            {
                if (qtxmEx.Lb == "安装工程费")
                {
                    line = new Dictionary<string, string>();
                    line.Add("Xh", qtxmEx.Xh);
                    line.Add("Mc", qtxmEx.Mc);
                    line.Add("Dw", qtxmEx.Dw);
                    line.Add("Sl", WriteCommon.ConvertToJe(qtxmEx.Sl.ToString()));
                    line.Add("Dj", WriteCommon.ConvertToJe(qtxmEx.Dj.ToString()));
                    line.Add("Hj", WriteCommon.ConvertToJe(qtxmEx.Hj.ToString()));
                    reportInfo.GetRowMaps().Add(line);
                }
            }

            line = new Dictionary<string, string>();
            line.Add("Xh", "安装工程");
            line.Add("Mc", "安装工程");
            line.Add("Dw", "安装工程");
            line.Add("Sl", "");
            line.Add("Dj", "");
            line.Add("Hj", WriteCommon.ConvertToJe(azgczjJe.ToString()));
            reportInfo.GetRowMaps().Add(line);

            // In the third block the Lb value matched is the literal qtxmfy rather than the
            // heading text 其他费用, so an item must carry exactly that value to be counted or listed.
            line = new Dictionary<string, string>();
            line.Add("Xh", "三");
            line.Add("Mc", "其他费用");
            line.Add("Dw", "");
            line.Add("Sl", "");
            line.Add("Dj", "");            
            line.Add("Hj", WriteCommon.ConvertToJe(qtxmfyJe.ToString()));
            reportInfo.GetRowMaps().Add(line);
            foreach (var qtxmEx in gc.ListQtxmEx.Where(PredicateCache.Instance.HasDataType101Eleventh))
            {
                if (qtxmEx.Lb == "qtxmfy")
                {
                    line = new Dictionary<string, string>();
                    line.Add("Xh", qtxmEx.Xh);
                    line.Add("Mc", qtxmEx.Mc);
                    line.Add("Dw", qtxmEx.Dw);
                    line.Add("Sl", WriteCommon.ConvertToJe(qtxmEx.Sl.ToString()));
                    line.Add("Dj", WriteCommon.ConvertToJe(qtxmEx.Dj.ToString()));
                    line.Add("Hj", WriteCommon.ConvertToJe(qtxmEx.Hj.ToString()));
                    reportInfo.GetRowMaps().Add(line);
                }
            }

            line = new Dictionary<string, string>();
            line.Add("Xh", "建设单位管理费");
            line.Add("Mc", "建设单位管理费");
            line.Add("Dw", "建设单位管理费");
            line.Add("Sl", "");
            line.Add("Dj", "");
            line.Add("Hj", WriteCommon.ConvertToJe(qtxmfyJe.ToString()));
            reportInfo.GetRowMaps().Add(line);
            #endregion 
            // The header total goes through WriteCommon.MathRound(yjJe, 2) before formatting,
            // while the grand-total row was built from the unrounded yjJe string.
            reportInfo.GetRowMap().Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(yjJe, 2).ToString()));
            return reportInfo;
        }

        /// <summary>
        /// 报表 规费
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteGfSj_DfSh(ReportData gc, string args1, string args2)
        {       
            // The setup matches the cost table: a header row map with Mc and XMMC, an empty row
            // list, and Hj added to the header after the loop.
            TableContext reportInfo = new TableContext();
            reportInfo.SetRowMaps(new List<Dictionary<string, string>>());
            reportInfo.SetRowMap(new Dictionary<string, string>());
            //植入标题
            reportInfo.GetRowMap().Add("Mc", "工程名称：" + gc.Mc);
            reportInfo.GetRowMap().Add("XMMC", "项目名称：" + gc.xmParent.Xmxx.DicData["XMMC"]);

            Dictionary<string, string> line = new Dictionary<string, string>();
            reportInfo.SetNameList(new List<string>());
            #region 图表数据
            decimal jeSum = 0;
            // Every entry of ListGfsj becomes a row, with no filter; an empty list gives no rows
            // and a header total of 0.
            foreach (QingBiaoData qtxmEx in gc.ListGfsj)
            {
                line = new Dictionary<string, string>();
                line.Add("Xh", qtxmEx.Xh);
                line.Add("Mc", qtxmEx.Mc);
                // Sf is read from the item's DicData by key rather than from a property, and Fl
                // uses ConvertToFl instead of the amount formatter.
                line.Add("Sf", qtxmEx.DicData["Sf"]);
                line.Add("Fl", WriteCommon.ConvertToFl(qtxmEx.Fl.ToString()));
                line.Add("Hj", WriteCommon.ConvertToJe(qtxmEx.Hj.ToString()));
                // The sum uses the raw decimal Hj, not the formatted string, so display formatting
                // has no effect on the header total.
                jeSum += qtxmEx.Hj;
                reportInfo.GetRowMaps().Add(line);
            }
            reportInfo.GetRowMap().Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jeSum, 2).ToString()));
            #endregion
            return reportInfo;
        }
    }
}
