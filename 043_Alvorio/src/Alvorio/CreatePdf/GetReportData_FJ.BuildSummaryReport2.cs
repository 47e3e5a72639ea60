/*
 * Selects the project's ListQtxmEx items whose Flag is 5 and whose IS_DINGE entry is "否", turns
 * each into a row keyed by report field names, and sums their Hj amounts. It returns a one-element
 * list whose TableContext holds those rows plus a summary map with the rounded total and the
 * project name.
 */
using System.Collections.Generic;
using DataBaseInterFace.Model;
using System.Linq;
using ReportModels2;


namespace Alvorio.CreatePdf{
    //福建
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// 自主措施费
        /// </summary>
        public static List<TableContext> BuildSummaryReport2(Dwgc gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //合计
            decimal sun = 0;
            // Hj is summed unrounded and rounded once at the end, so 1.004 + 2.004 gives a total
            // of 3.01.
            foreach (QingBiaoData m in gc.ListQtxmEx.Where(p => p.Flag == 5 && p.DicData["IS_DINGE"] == "否"))
            {
                dic = new Dictionary<string, string>();
                dic.Add("F_XH", m.Xh);
                dic.Add("F_NAME", m.Mc);
                dic.Add("IS_DINGE", m.DicData["IS_DINGE"]);
                dic.Add("F_UNIT", m.Dw);
                // F_REMARK carries the quantity Sl, and F_FEILV carries the unit price Dj.
                dic.Add("F_REMARK", WriteCommon.ConvertToJe(m.Sl.ToString()));
                dic.Add("F_FEILV", WriteCommon.ConvertToJe(m.Dj.ToString()));
                dic.Add("F_ZONGJI", WriteCommon.ConvertToJe(m.Hj.ToString()));
                data.GetRowMaps().Add(dic);
                sun += m.Hj;
            }
            // The summary map is set after the loop, so with no matching items it still holds a
            // total of 0 and the project name.
            data.SetRowMap(new Dictionary<string, string>());
            //总计
            data.GetRowMap().Add("F_ZONGJI", WriteCommon.ConvertToJe(WriteCommon.MathRound(sun, 2).ToString()));
            //工程名称
            data.GetRowMap().Add("F_GCMC", "工程名称：" + gc.Mc);
            list.Add(data);
            return list;
        }
    }
}
