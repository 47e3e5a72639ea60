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
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static decimal SumJe_YC(string key, Dictionary<string, List<QingBiaoData>> MxList)
        {

            decimal results = 0;
            // Throws KeyNotFoundException if key is absent from MxList; an empty list gives 0.
            foreach (QingBiaoData item in MxList[key])
            {
                results += item.Hj;
            }
            return results;

        }

        /// <summary>
        /// 人工费、材料费、机械费（独立费用）
        /// </summary>
        /// <param name="gc"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteQtxm_YC(ReportData gc, string args1, string args2)
        {

            List<TableContext> results = new List<TableContext>();

            TableContext item = new TableContext();
            item.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> itemTitle = new Dictionary<string, string>();
            item.SetRowMap(new Dictionary<string, string>());
            // The title row holds only "bt" at this point; the total keys are added after the
            // loop, so they appear only once, in this map.
            item.GetRowMap().Add("bt", "建设项目名称：" + gc.Mc + "                              单项工程名称：" + gc.Bh + "                            ");
            Decimal spf = 0;//人工费合计
            Decimal sjsf = 0;//机械费合计

            // Only rows whose name contains "独立费用" are listed; gc.ListQtxm must not be null and no
            // Mc may be null, or Contains throws.
            foreach (QingBiaoData q in gc.ListQtxm.Where(s => { return s.Mc.Contains("独立费用"); }))
            {
                // Rows with Xmlb "3" or "4" are still printed below but add nothing to either
                // total, so the footer can be smaller than the sum of the printed rows.
                if (q.Xmlb != "3" && q.Xmlb != "4")
                {
                    spf += q.Hj;
                    // JXF is excluded from the machinery total for the same Xmlb values as the
                    // labour total, and an empty value counts as zero; any other non-numeric text
                    // makes Convert.ToDecimal throw.
                    sjsf += Convert.ToDecimal(q.DicData["JXF".ToLower()] == "" ? "0" : q.DicData["JXF".ToLower()]);
                }

                // A new dictionary is made for each row because every one is kept in RowMaps;
                // reusing one would make every row show the last item.
                itemTitle = new Dictionary<string, string>();
                itemTitle.Add("nn_xh", q.Xh);
                itemTitle.Add("bt", q.Mc);
                itemTitle.Add("nn_je", WriteCommon.ConvertToJe(q.Hj.ToString()));
                itemTitle.Add("jxf", WriteCommon.ConvertToJe(q.DicData["JXF".ToLower()]));
                itemTitle.Add("beizhu", q.DicData["beizhu".ToLower()]);
                item.GetRowMaps().Add(itemTitle);
            }

            // Totals are rounded to 2 places only at the end, so row amounts keep their full
            // precision while they are being added up.
            item.GetRowMap().Add("nn_je", WriteCommon.ConvertToJe(WriteCommon.MathRound(spf, 2).ToString()));
            item.GetRowMap().Add("jxf", WriteCommon.ConvertToJe(WriteCommon.MathRound(sjsf, 2).ToString()));

            results.Add(item);


            return results;
        }

        /// <summary>
        /// 间接费
        /// </summary>
        /// <param name="gc"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteZlje_YC(ReportData gc, string args1, string args2)
        {

            List<TableContext> results = new List<TableContext>();

            TableContext item = new TableContext();
            item.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> itemTitle = new Dictionary<string, string>();
            item.SetRowMap(new Dictionary<string, string>());
            item.GetRowMap().Add("bt", "建设项目名称：" + gc.Mc + "                              单项工程名称：" + gc.Bh + "                            ");
            Decimal total = 0;

            // Only rows whose Xmlb is neither "1" nor "2" are listed and totalled, so an empty or
            // fully filtered list gives no rows and a total of 0.
            foreach (QingBiaoData q in gc.ListQtxmEx.Where(s => { return s.Xmlb != "1" && s.Xmlb != "2"; }))
            {
                itemTitle = new Dictionary<string, string>();
                itemTitle.Add("nn_xh", q.Xh);
                itemTitle.Add("bt", q.Mc);
                itemTitle.Add("DW", q.Dw);
                itemTitle.Add("nn_je", WriteCommon.ConvertToJe(q.Hj.ToString()));
                itemTitle.Add("beizhu", q.DicData["beizhu".ToLower()]);
                total += q.Hj;
                item.GetRowMaps().Add(itemTitle);
            }

            item.GetRowMap().Add("nn_je", WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));

            results.Add(item);

            return results;
        }

        /// <summary>
        /// 场地清理布置
        /// </summary>
        /// <param name="gc"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteClzg_YC(ReportData gc, string args1, string args2)
        {

            List<TableContext> results = new List<TableContext>();

            TableContext item = new TableContext();
            item.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> itemTitle = new Dictionary<string, string>();
            item.SetRowMap(new Dictionary<string, string>());
            item.GetRowMap().Add("bt", "建设项目名称：" + gc.Mc + "                              单项工程名称：" + gc.Bh + "                            ");
            Decimal sl_total = 0;
            Decimal total = 0;
            foreach (QingBiaoData q in gc.ListQtxmEx.Where(s => { return s.Xmlb != "1" && s.Xmlb != "2"; }))
            {
                itemTitle = new Dictionary<string, string>();
                itemTitle.Add("nn_xh", q.Xh);
                // The opening parenthesis is never closed, so the title prints as, for example,
                // "A(B" for Mc "A" and xmmc "B".
                itemTitle.Add("bt", q.Mc + "(" + q.DicData["xmmc".ToLower()]);
                itemTitle.Add("DW", q.Dw);
                // The per-row DicData keys here are looked up without lowercasing, so they must
                // already be lowercase in the data or the lookup throws KeyNotFoundException.
                itemTitle.Add("sl", WriteCommon.ConvertToJe(q.DicData["xy_yf"]));
                itemTitle.Add("clb", WriteCommon.ConvertToJe(q.DicData["clf"]));
                itemTitle.Add("dj_rmb", WriteCommon.ConvertToJe(q.Dj.ToString()));
                itemTitle.Add("je_rmb", WriteCommon.ConvertToJe(q.Hj.ToString()));
                itemTitle.Add("jxb", WriteCommon.ConvertToJe(q.DicData["jxf"]));
                itemTitle.Add("rgb", WriteCommon.ConvertToJe(q.DicData["rgf"]));
                itemTitle.Add("clzf", WriteCommon.ConvertToJe(q.DicData["clsf"]));
                itemTitle.Add("jxbf", WriteCommon.ConvertToJe(q.DicData["jxsf"]));
                itemTitle.Add("beizhu", q.DicData["beizhu".ToLower()]);
                total += q.Hj;
                // Unlike the JXF sum in WriteQtxm_YC, an empty "xy_yf" is not mapped to zero here,
                // so Convert.ToDecimal throws for it.
                sl_total += Convert.ToDecimal(q.DicData["xy_yf"]);
                item.GetRowMaps().Add(itemTitle);
            }
            // The quantity total goes under "je_rmbhj" and the amount total under "nn_je", so the
            // report template must read these keys crosswise.
            item.GetRowMap().Add("je_rmbhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sl_total, 2).ToString()));  //工程数量
            item.GetRowMap().Add("nn_je", WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));           //当地价格

            results.Add(item);

            return results;
        }



        /// <summary>
        /// 施工增加费
        /// </summary>
        /// <param name="gc"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildZygczgReport(ReportData gc, string args1, string args2)
        {

            List<TableContext> results = new List<TableContext>();

            TableContext item = new TableContext();
            item.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> itemTitle = new Dictionary<string, string>();
            item.SetRowMap(new Dictionary<string, string>());
            item.GetRowMap().Add("bt", "建设项目名称：" + gc.Mc + "                              单项工程名称：" + gc.Bh + "                            ");
            Decimal total = 0;
            // Same Xmlb filter as the indirect-cost and site-clearing tables; the unit column
            // takes DicData["sx"] rather than q.Dw.
            foreach (QingBiaoData q in gc.ListQtxmEx.Where(s => { return s.Xmlb != "1" && s.Xmlb != "2"; }))
            {
                itemTitle = new Dictionary<string, string>();
                itemTitle.Add("nn_xh", q.Xh);
                itemTitle.Add("bt", q.Mc);
                itemTitle.Add("DW", q.DicData["sx"]);
                itemTitle.Add("je_rmb", WriteCommon.ConvertToJe(q.Hj.ToString()));
                // The machinery and settlement columns are always blank, but the keys are still
                // added so every row has the same set of keys.
                itemTitle.Add("jxf", "");
                itemTitle.Add("jsjg", "");
                itemTitle.Add("beizhu", q.DicData["beizhu".ToLower()]);
                total += q.Hj;
                item.GetRowMaps().Add(itemTitle);
            }

            item.GetRowMap().Add("nn_je", WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));           //当地价格

            results.Add(item);

            return results;
        }
        #endregion

    }

}
