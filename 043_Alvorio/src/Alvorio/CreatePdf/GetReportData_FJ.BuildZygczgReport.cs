/*
 * Builds a one-table report from a project's extra item list, with a header line naming the
 * project, one detail row per item whose Xmlb is neither "1" nor "2", and a grand total. The
 * header map, detail rows and total all live in one TableContext, which is the only entry in the
 * returned list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DataBaseInterFace;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 获取数据
    /// </summary>
    internal partial class GetReportData_FJ
    {
        #region 云浮版



        /// <summary>
        /// 施工增加费
        /// </summary>
        /// <param name="gc"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildZygczgReport(Dwgc gc, string args1, string args2)
        {

            List<TableContext> results = new List<TableContext>();

            TableContext item = new TableContext();
            item.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> itemTitle = new Dictionary<string, string>();
            item.SetRowMap(new Dictionary<string, string>());
            item.GetRowMap().Add("bt", "建设项目名称：" + gc.Mc + "                              单项工程名称：" + gc.Bh + "                            ");
            Decimal total = 0;
            // Items with Xmlb "1" or "2" get no row and add nothing to the total.
            foreach (QingBiaoData q in gc.ListQtxmEx.Where(s => { return s.Xmlb != "1" && s.Xmlb != "2"; }))
            {
                itemTitle = new Dictionary<string, string>();
                itemTitle.Add("nn_xh", q.Xh);
                itemTitle.Add("bt", q.Mc);
                // DicData must hold the "sx" and "beizhu" keys, because the indexer throws on a
                // missing key.
                itemTitle.Add("DW", q.DicData["sx"]);
                itemTitle.Add("je_rmb", WriteCommon.ConvertToJe(q.Hj.ToString()));
                itemTitle.Add("jxf", "");
                itemTitle.Add("jsjg", "");
                itemTitle.Add("beizhu", q.DicData["beizhu".ToLower()]);
                total += q.Hj;
                item.GetRowMaps().Add(itemTitle);
            }

            // The total is summed from unrounded Hj values, so it is rounded once here rather than
            // row by row.
            item.GetRowMap().Add("nn_je", WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));           //当地价格

            results.Add(item);

            return results;
        }
        #endregion

    }

}
