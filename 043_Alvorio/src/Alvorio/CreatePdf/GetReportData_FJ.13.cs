using System.Collections.Generic;
using DataBaseInterFace.Model;
using System.Linq;
using ReportModels2;


namespace Alvorio.CreatePdf{
    //福建
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// 定额措施费
        /// </summary>
        public static List<TableContext> WriteClzg_JALRIREN(ReportData gc, string args1, string args2)
        {
            // Builds one table of quota-based measure items (Flag 5, IS_DINGE "是"). An empty match
            // still returns one table with no rows and a zero total.
            List<TableContext> list = new List<TableContext>();
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //合计
            decimal sun = 0;
            // The IS_DINGE and BAIFENBI indexers throw KeyNotFoundException when an item's DicData
            // lacks the key, so every Flag 5 item needs IS_DINGE and every matching one needs
            // BAIFENBI and BEIZHU.
            foreach (QingBiaoData m in gc.ListQtxmEx.Where(p => p.Flag == 5 && p.DicData["IS_DINGE"] == "是"))
            {
                dic = new Dictionary<string, string>();
                dic.Add("F_XH", m.Xh);
                dic.Add("F_NAME", m.Mc + "(" + m.DicData["BAIFENBI"]);
                dic.Add("F_UNIT", m.Dw);
                // The rate column shows the unit price Dj, while the grand total sums Hj.
                dic.Add("F_FEILV", WriteCommon.ConvertToJe(m.Dj.ToString()));
                dic.Add("BEIZHU", m.DicData["BEIZHU"]);
                data.GetRowMaps().Add(dic);
                // The raw Hj values are summed and the total is rounded to 2 places only once,
                // below, so small per-row fractions still count.
                sun += m.Hj;
            }

            // The single row map holds page-level fields, separate from the per-item rows.
            data.SetRowMap(new Dictionary<string, string>());
            //总计
            data.GetRowMap().Add("F_ZONGJI", WriteCommon.ConvertToJe(WriteCommon.MathRound(sun, 2).ToString()));
            //工程名称
            data.GetRowMap().Add("F_GCMC", "工程名称：" + gc.Mc);
            list.Add(data);
            return list;
        }
        /// <summary>
        /// 定额措施费子目
        /// </summary>
        public static List<TableContext> WriteClzg_JALRIREN_ZB(ReportData gc, string args1, string args2)
        {
            // Builds the same rows as WriteClzg_JALRIREN but leaves the grand total blank.
            List<TableContext> list = new List<TableContext>();
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //合计
            decimal sun = 0;
            foreach (QingBiaoData m in gc.ListQtxmEx.Where(p => p.Flag == 5 && p.DicData["IS_DINGE"] == "是"))
            {
                dic = new Dictionary<string, string>();
                dic.Add("F_XH", m.Xh);
                dic.Add("F_NAME", m.Mc + "(" + m.DicData["BAIFENBI"]);
                dic.Add("F_UNIT", m.Dw);
                dic.Add("F_FEILV", WriteCommon.ConvertToJe(m.Dj.ToString()));
                dic.Add("BEIZHU", m.DicData["BEIZHU"]);
                data.GetRowMaps().Add(dic);
                sun += m.Hj;
            }
            data.SetRowMap(new Dictionary<string, string>());
            //总计
            data.GetRowMap().Add("F_ZONGJI", "");
            //工程名称
            data.GetRowMap().Add("F_GCMC", "工程名称：" + gc.Mc);
            list.Add(data);
            return list;
        }
        /// <summary>
        /// 自主措施费
        /// </summary>
        public static List<TableContext> BuildSummaryReport2(ReportData gc, string args1, string args2)
        {
            // Builds one table of self-priced measure items (Flag 5, IS_DINGE "否"), with quantity,
            // rate and amount per row.
            List<TableContext> list = new List<TableContext>();
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //合计
            decimal sun = 0;
            foreach (QingBiaoData m in gc.ListQtxmEx.Where(p => p.Flag == 5 && p.DicData["IS_DINGE"] == "否"))
            {
                dic = new Dictionary<string, string>();
                dic.Add("F_XH", m.Xh);
                dic.Add("F_NAME", m.Mc);
                dic.Add("IS_DINGE", m.DicData["IS_DINGE"]);
                dic.Add("F_UNIT", m.Dw);
                // F_REMARK carries the quantity Sl.
                dic.Add("F_REMARK", WriteCommon.ConvertToJe(m.Sl.ToString()));
                dic.Add("F_FEILV", WriteCommon.ConvertToJe(m.Dj.ToString()));
                // Each row's amount is shown unrounded; only the grand total below is rounded, so
                // the rows may not add up exactly to the printed total.
                dic.Add("F_ZONGJI", WriteCommon.ConvertToJe(m.Hj.ToString()));
                data.GetRowMaps().Add(dic);
                sun += m.Hj;
            }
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
