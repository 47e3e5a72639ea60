/*
 * Builds tabular report data for PDF output from the item lists of a Dwgc. Each method returns a
 * one-element list holding a TableContext whose RowMaps carry the rows, and every row is a
 * string-to-string map keyed by column caption. Two methods emit section heading rows followed by
 * the matching detail rows; one of them also adds a subtotal row to each section. The third method
 * collapses the whole list into a single row of named totals. Amounts are passed through
 * WriteCommon.ConvertToJe as strings before they are stored, and each call builds fresh
 * collections, so calls share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using System.Runtime.CompilerServices;
using System.Data;
using ReportModels2;

namespace Alvorio.CreatePdf
{
	partial class GetReportData_SL
	{
		/// <summary>
		/// Lists the general-description rows under heading Ⅰ, then the safety and environmental
		/// subitems under heading Ⅱ. Rows keep their input order, and a heading row is emitted even
		/// when its section matches nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_Rgfdjhz_SL(Dwgc gc, string args1, string args2)
		{
            List<TableContext> datas = new List<TableContext>();
            TableContext reportData = new TableContext();

            // RowMap is set to an empty map and left that way, so every row goes into RowMaps and
            // the list order is the row order the caller receives.
            reportData.SetRowMap(new Dictionary<string, string>());
            reportData.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic_data_k_g = new Dictionary<string, string>();
            dic_data_k_g.Add("序号", "Ⅰ");
            dic_data_k_g.Add("名称", "总说明");
            dic_data_k_g.Add("单位", "");
            dic_data_k_g.Add("金额", "");
            dic_data_k_g.Add("备注", "");
            reportData.GetRowMaps().Add(dic_data_k_g);

            // Only rows of part Ⅰ are listed, and any row whose unit is 单价 is dropped. The heading
            // row carries the numeral in 序号, while detail rows leave that cell blank.
            foreach (QingBiaoData dr in gc.ListRcjhzMx.ToList())
            {
                if (dr.DicData["工程部分名称"] == "Ⅰ" && dr.Dw != "单价")
                {
                    Dictionary<string, string> dic_data = new Dictionary<string, string>();
                    dic_data.Add("序号", "");
                    dic_data.Add("名称", dr.Mc);
                    dic_data.Add("单位", dr.Dw);
                    dic_data.Add("金额", WriteCommon.ConvertToJe(dr.DicData["金额"]));
                    dic_data.Add("备注", dr.DicData["备注"]);
                    reportData.GetRowMaps().Add(dic_data);
                }
            }
            Dictionary<string, string> dic_data_1 = new Dictionary<string, string>();
            dic_data_1.Add("序号", "Ⅱ");
            dic_data_1.Add("名称", "安全文明施工及环保水保");
            dic_data_1.Add("单位", "");
            dic_data_1.Add("金额", "");
            dic_data_1.Add("备注", "");
            reportData.GetRowMaps().Add(dic_data_1);
            //安全文明施工及环保水保下子项
            foreach (QingBiaoData dr in gc.ListQtxmEx.Where(o => o.DicData["序号"] == "Ⅱ").ToList())
            {
                if (dr.DicData["名称"] == "Ⅰ")
                {
                    foreach(QingBiaoData dr2 in dr.Children)
                    {
                        Dictionary<string, string> dic_data = new Dictionary<string, string>();
                        dic_data.Add("序号", "");
                        dic_data.Add("名称", dr2.Mc);
                        dic_data.Add("单位", dr2.Dw);
                        dic_data.Add("金额", WriteCommon.ConvertToJe(dr2.DicData["小计"]));
                        dic_data.Add("备注", dr2.DicData["备注"]);
                        reportData.GetRowMaps().Add(dic_data);
                    }
                }
            }
            // All rows of this report live in this one TableContext, so the returned list always
            // has exactly one element.
            datas.Add(reportData);

			return datas;
		}

        /// <summary>
        /// Builds sections Ⅰ, Ⅱ and Ⅲ, each made of a heading row, its detail rows, and a 费合计 row
        /// whose amount is the sum of the matched rows' Sl. For example, two matching rows with Sl
        /// 1.5 and 2 give decRgfrs 3.5, which reaches ConvertToJe as "3.5".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_Hnthz_SL(Dwgc gc, string args1, string args2)
        {
            List<TableContext> datas = new List<TableContext>();
            TableContext reportData = new TableContext();

            reportData.SetRowMap(new Dictionary<string, string>());
            reportData.SetRowMaps(new List<Dictionary<string, string>>());
            decimal decRgfrs = 0;
            decimal decZcfrs = 0;
            decimal decFrs = 0;
            Dictionary<string, string> dic_data_k_g = new Dictionary<string, string>();
            dic_data_k_g.Add("序号", "Ⅰ");
            dic_data_k_g.Add("名称", "人工");
            dic_data_k_g.Add("单位", "");
            dic_data_k_g.Add("金额", "");
            reportData.GetRowMaps().Add(dic_data_k_g);

            foreach (QingBiaoData dr in gc.ListRcjhzMx.ToList())
            {
                // Section Ⅰ takes part Ⅲ rows marked 段落标识 Ⅰ; section Ⅲ further down uses the same
                // part with 段落标识 Ⅱ.
                if (dr.DicData["工程部分名称"] == "Ⅲ" && dr.DicData["段落标识"] == "Ⅰ")
                {
                    Dictionary<string, string> dic_data = new Dictionary<string, string>();
                    // A null Xh becomes an empty string, so the cell always holds a string.
                    dic_data.Add("序号", dr.Xh == null ? "" : dr.Xh);
                    dic_data.Add("名称", dr.Mc);
                    dic_data.Add("单位",  dr.Dw);
                    dic_data.Add("金额", WriteCommon.ConvertToJe(dr.DicData["金额"]));
                    reportData.GetRowMaps().Add(dic_data);
                    decRgfrs += dr.Sl;
                }
            }
            Dictionary<string, string> dic_data_1 = new Dictionary<string, string>();
            dic_data_1.Add("序号", "");
            dic_data_1.Add("名称", "费合计");
            dic_data_1.Add("单位", "");
            dic_data_1.Add("金额", WriteCommon.ConvertToJe(decRgfrs.ToString()));
            reportData.GetRowMaps().Add(dic_data_1);

            Dictionary<string, string> dic_data_k_zc = new Dictionary<string, string>();
            dic_data_k_zc.Add("序号", "Ⅱ");
            dic_data_k_zc.Add("名称", "施工机械使用费");
            dic_data_k_zc.Add("单位", "");
            dic_data_k_zc.Add("金额", "");
            reportData.GetRowMaps().Add(dic_data_k_zc);

            // Section Ⅱ matches on a substring of the name rather than on part and paragraph
            // marks. A row that also meets the section Ⅰ or Ⅲ filter therefore appears in both
            // sections and is counted in both subtotals.
            foreach (QingBiaoData dr in gc.ListRcjhzMx.ToList())
            {
                if (dr.Mc.Contains("施工机械使用费"))
                {
                    Dictionary<string, string> dic_data = new Dictionary<string, string>();
                    dic_data.Add("序号", dr.Xh == null ? "" : dr.Xh);
                    dic_data.Add("名称", dr.Mc);
                    dic_data.Add("单位", dr.Dw);
                    dic_data.Add("金额", WriteCommon.ConvertToJe(dr.DicData["金额"]));
                    reportData.GetRowMaps().Add(dic_data);
                    decZcfrs += dr.Sl;
                }
            }
            Dictionary<string, string> dic_data_2 = new Dictionary<string, string>();
            dic_data_2.Add("序号", "");
            dic_data_2.Add("名称", "费合计");
            dic_data_2.Add("单位", "");
            dic_data_2.Add("金额", WriteCommon.ConvertToJe(decZcfrs.ToString()));
            reportData.GetRowMaps().Add(dic_data_2);


            Dictionary<string, string> dic_data_k_f = new Dictionary<string, string>();
            dic_data_k_f.Add("序号", "Ⅲ");
            dic_data_k_f.Add("名称", "施工仪表测试使用费");
            dic_data_k_f.Add("单位", "");
            dic_data_k_f.Add("金额", "");
            reportData.GetRowMaps().Add(dic_data_k_f);
            foreach (QingBiaoData dr in gc.ListRcjhzMx.ToList())
            {
                if (dr.DicData["工程部分名称"] == "Ⅲ" && dr.DicData["段落标识"] == "Ⅱ")
                {
                    Dictionary<string, string> dic_data = new Dictionary<string, string>();
                    dic_data.Add("序号", dr.Xh == null ? "" : dr.Xh);
                    dic_data.Add("名称", dr.Mc);
                    dic_data.Add("单位", dr.Dw);
                    dic_data.Add("金额", WriteCommon.ConvertToJe(dr.DicData["金额"]));
                    reportData.GetRowMaps().Add(dic_data);
                    decFrs += dr.Sl;
                }
            }
            Dictionary<string, string> dic_data_3 = new Dictionary<string, string>();
            dic_data_3.Add("序号", "");
            dic_data_3.Add("名称", "费合计");
            dic_data_3.Add("单位", "");
            dic_data_3.Add("金额", WriteCommon.ConvertToJe(decFrs.ToString()));
            reportData.GetRowMaps().Add(dic_data_3);
            datas.Add(reportData);

            return datas;
        }

        /// <summary>
        /// Produces one summary row for the whole project, with each column holding a single figure
        /// picked out of ListRcjhzMx by item name or unit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_Zyclhzg_SL(Dwgc gc, string args1, string args2)
        {
            List<TableContext> datas = new List<TableContext>();
            TableContext reportData = new TableContext();

            reportData.SetRowMap(new Dictionary<string, string>());
            reportData.SetRowMaps(new List<Dictionary<string, string>>());
            decimal decJs = 0;
            decimal decTc = 0;
            decimal decFms = 0;
            decimal decQt = 0;
            decimal decZyclhj = 0;
            decimal decCzqzjjxgs = 0;
            decimal decHgs = 0;
            decimal decZyclf = 0;
            decimal decCzqzjjxgsf = 0;
            decimal fc = 0;
            decimal fc2 = 0;
            decimal fc3 = 0;
            decimal fc4 = 0;
            decimal fc5 = 0;

            // Because of the else-if chain, each row feeds at most one total, namely the first
            // branch it matches. Most branches overwrite, so the last matching row wins, while
            // fc3, decZyclf and decCzqzjjxgsf accumulate. For example, a name such as 工程主要材料含税价
            // hits the first Contains test and sets decJs, never decHgs.
            foreach (QingBiaoData dr in gc.ListRcjhzMx.ToList())
            {
                if (dr.Mc.Contains("工程主要材料"))
                {
                    decJs = dr.Sl;
                }
                else if (dr.Mc.Contains("工程用水"))
                {
                    decTc = dr.Sl;
                }
                else if (dr.Mc.Contains("工程用电"))
                {
                    decFms = dr.Sl;
                }
                else if (dr.Mc == "其它材料费")
                {
                    decQt = dr.Sl;
                }
                else if (dr.Mc == "材料费合计")
                {
                    decZyclhj = dr.Sl;
                }
                else if (dr.Mc == "除增值税进项税")
                {
                    decCzqzjjxgs = dr.Sl;
                }
                else if (dr.Mc.Contains("含税价"))
                {
                    decHgs = dr.Sl;
                }
                else if (dr.Mc == "费用项1")
                {
                    fc = dr.Sl;
                }
                else if (dr.Mc.Contains("费用项2"))
                {
                    fc2 = dr.Sl;
                }
                else if (dr.Mc == "费用项3")
                {
                    fc3 += dr.Sl;
                }
                else if (dr.Mc == "费用项4")
                {
                    fc4 = dr.Sl;
                }
                else if (dr.Mc == "费用项5")
                {
                    fc5 = dr.Sl;
                }
                else if (dr.Dw == "除增值税进项税")
                {
                    decZyclf += dr.Sl;
                }
                else if (dr.Dw == "增值税")
                {
                    decCzqzjjxgsf += dr.Sl;
                }
            }


            // Keys are the column captions. 序号 is fixed at Ⅰ and the name comes from gc.Mc. Totals
            // that matched no row stay 0 and are still passed through ConvertToJe.
            Dictionary<string, string> res = new Dictionary<string, string>() {
                { "序号", "Ⅰ"},
                { "名称", gc.Mc },
                { "工程主要材料", WriteCommon.ConvertToJe(decJs.ToString()) },
                { "工程用水", WriteCommon.ConvertToJe(decTc.ToString()) },
                { "工程用电", WriteCommon.ConvertToJe(decFms.ToString()) },
                { "其他材料费", WriteCommon.ConvertToJe(decQt.ToString()) },
                { "合计", WriteCommon.ConvertToJe(decZyclhj.ToString()) },
                { "除增值税进项税", WriteCommon.ConvertToJe(decCzqzjjxgs.ToString()) },
                { "含税价", WriteCommon.ConvertToJe(decHgs.ToString()) },
                { "费用名称", WriteCommon.ConvertToJe(fc.ToString()) },
                { "费用合计", WriteCommon.ConvertToJe(fc2.ToString()) },
                { "其中：除增值税进项税", WriteCommon.ConvertToJe(Math.Round(fc3, 2).ToString()) },
                { "增值税", WriteCommon.ConvertToJe(fc4.ToString())},
                { "不含税", WriteCommon.ConvertToJe(fc5.ToString()) },
                { "不含税费", WriteCommon.ConvertToJe(Math.Round(decZyclf, 2).ToString()) },
                { "费用项6", WriteCommon.ConvertToJe(Math.Round(decCzqzjjxgsf, 2).ToString()) }
            };
            reportData.GetRowMaps().Add(res);
            datas.Add(reportData);

            return datas;
        }
	}
}
