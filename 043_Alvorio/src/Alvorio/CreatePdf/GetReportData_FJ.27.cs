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
        /// 获取重庆报表--材料报表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteClzg_CQ322(ReportData gc, string args1, string args2)
        {
            // Each report returns a one-element list, so callers that expect several tables get
            // exactly one from this method.
            List<TableContext> statementList = new List<TableContext>();

            //------------------------------组装标题-------------------------
            TableContext data = new TableContext();
            //------------------------------组装表格-------------------------
            data.SetRowMaps(new List<Dictionary<string, string>>());
            //循环写入子工程内容
            Dictionary<string, string> dic = new Dictionary<string, string>();

            // Only items with Byzd28 equal to "1" are listed. This method builds no total row, and
            // its summary row holds only the project-name note.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(e => e.Byzd28 == "1"))
            {
                dic = new Dictionary<string, string>();
                dic.Add("序号", item.Xh);
                // The lookup assumes every selected item has "Byzd6" in DicData. A missing key
                // throws KeyNotFoundException and stops the whole report.
                dic.Add("名称", item.Mc + "，规格：" + item.DicData["Byzd6"]);
                dic.Add("单位", item.Dw);
                dic.Add("数量", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dic.Add("备注", "");
                dic.Add("单价", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("合价", WriteCommon.ConvertToJe(item.Hj.ToString()));
                // 暂估价 is copied as stored and not run through ConvertToJe, so it keeps whatever
                // format DicData holds.
                dic.Add("暂估价", item.DicData["暂估价"]);
                data.GetRowMaps().Add(dic);
            }
            //------------------------------组装合计-------------------------
            data.SetRowMap(new Dictionary<string, string>());
            // The 备注 note on the summary row always names the project, even when no row matched
            // and the table is empty.
            data.GetRowMap().Add("备注", "工程名称：" + gc.Mc);
            statementList.Add(data);
            return statementList;
        }
        /// <summary>
        /// 获取重庆报表--主要)材料总表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildTotalledItemReport(ReportData gc, string args1, string args2)
        {
            List<TableContext> statementList = new List<TableContext>();

            //------------------------------组装标题-------------------------
            TableContext data = new TableContext();
            //------------------------------组装表格-------------------------
            data.SetRowMaps(new List<Dictionary<string, string>>());
            //循环写入子工程内容
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal jazj = 0;
            // This uses the same Byzd28 filter as the materials table, so both tables list the
            // same items. 序号 comes from Bh here, where the materials table uses Xh.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(e => e.Byzd28 == "1"))
            {
                dic = new Dictionary<string, string>();
                dic.Add("序号", item.Bh);
                dic.Add("名称", item.Mc);
                dic.Add("主要材料编码", item.DicData["主要材料编码"]);
                dic.Add("合价", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add("备注", "");
                dic.Add("暂估价", item.DicData["暂估价"]);
                data.GetRowMaps().Add(dic);
                // The raw Hj values are summed and rounded to 2 places only once, at the end, so
                // small per-row rounding differences do not add up. For example, 1.005 + 2.004
                // gives 3.009, which is shown as 3.01.
                jazj += item.Hj;
            }
            //------------------------------组装合计-------------------------
            data.SetRowMap(new Dictionary<string, string>());
            // When nothing matches, jazj stays 0, so the total row shows a formatted zero instead
            // of being left out.
            data.GetRowMap().Add("合价", WriteCommon.ConvertToJe(WriteCommon.MathRound(jazj,2).ToString()));
            data.GetRowMap().Add("备注", "工程名称：" + gc.Mc);
            statementList.Add(data);
            return statementList;
        }

        /// <summary>
        /// 获取重庆报表--甲供材汇总表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteJrg_CQ322(ReportData gc, string args1, string args2)
        {
            List<TableContext> statementList = new List<TableContext>();

            //------------------------------组装标题-------------------------
            TableContext data = new TableContext();
            //------------------------------组装表格-------------------------
            data.SetRowMaps(new List<Dictionary<string, string>>());

            //循环写入子工程内容
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //设置合并列
            data.SetNameList(new List<string>());
            decimal jazj = 0;
            int p = 1;
            // Each matching item becomes a group: a header row, one row per child numbered p.i,
            // then a "汇总" row. The header and the summary row both show the same children sum.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(e => e.DicData["Byzd5"] == "是"))
            {
                // The group sum comes only from the children's Hj and never from the parent's own
                // Hj. A parent with no children shows 0 in both its header and summary rows.
                decimal subjazj = 0;
                foreach (QingBiaoData subItem in item.Children)
                {
                    subjazj += subItem.Hj;
                }
                dic = new Dictionary<string, string>();
                dic.Add("序号", p.ToString());
                dic.Add("名称", item.Mc);
                dic.Add("单位", "");
                dic.Add("数量", "");
                dic.Add("单价", "");
                dic.Add("合价", WriteCommon.ConvertToJe(WriteCommon.MathRound(subjazj,2).ToString()));
                dic.Add("备注", "");
                data.GetRowMaps().Add(dic);

                // i restarts for each group, but p runs across groups, so group numbers stay
                // unique in the table.
                int i = 1;
                //先循环子节点
                foreach (QingBiaoData subItem in item.Children)
                {
                    dic = new Dictionary<string, string>();
                    // Children are numbered from 1 under their group's number p, so the third
                    // child of group 2 reads "2.3". Both counters start at 1.
                    dic.Add("序号", p + "."  + i);
                    dic.Add("名称", subItem.Mc);
                    dic.Add("单位", subItem.Dw);
                    dic.Add("数量", WriteCommon.ConvertToJe(subItem.Sl.ToString()));
                    dic.Add("单价", WriteCommon.ConvertToJe(subItem.Dj.ToString()));
                    dic.Add("合价", WriteCommon.ConvertToJe(subItem.Hj.ToString()));
                    dic.Add("备注", "");
                    data.GetRowMaps().Add(dic);
                    i++;
                }
                // Only the children sums feed the grand total, so a header row and its summary row
                // do not count twice.
                jazj += subjazj;
                dic = new Dictionary<string, string>();
                dic.Add("序号", "");
                dic.Add("名称", item.Mc + "汇总");
                dic.Add("单位", "");
                dic.Add("数量", "");
                dic.Add("备注", "");
                dic.Add("单价", "");
                dic.Add("合价", WriteCommon.ConvertToJe(WriteCommon.MathRound(subjazj, 2).ToString()));
                data.GetRowMaps().Add(dic);
                p++;
            }
            data.SetRowMap(new Dictionary<string, string>());
            // The grand total is the sum of the unrounded group sums, rounded once at the end, so
            // it can differ by a cent from the sum of the rounded group rows.
            data.GetRowMap().Add("合价", WriteCommon.ConvertToJe(WriteCommon.MathRound(jazj, 2).ToString()));
            data.GetRowMap().Add("备注", "工程名称：" + gc.Mc);
            statementList.Add(data);
            return statementList;
        }

        /// <summary>
        /// 获取重庆报表--自采设备费报表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildFlaggedReport(ReportData gc, string args1, string args2)
        {
            List<TableContext> statementList = new List<TableContext>();

            //------------------------------组装标题-------------------------
            TableContext data = new TableContext();
            //------------------------------组装表格-------------------------
            data.SetRowMaps(new List<Dictionary<string, string>>());
            //循环写入子工程内容
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal jazj = 0;
            // The indexer is read for every element, so every item in ListQtxmEx, not just the
            // selected ones, must have "Byzd18" in DicData.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(e => e.DicData["Byzd18"] == "是"))
            {
                dic = new Dictionary<string, string>();
                dic.Add("序号", item.Bh);
                dic.Add("名称", item.Mc);
                dic.Add("规格", "");
                dic.Add("型号", item.DicData["型号"]);
                // 金额 is formatted from the stored string, while 合价 is formatted from the decimal
                // Hj. The two may differ if DicData and Hj are out of step.
                dic.Add("金额", WriteCommon.ConvertToJe(item.DicData["金额"]));
                dic.Add("费率", WriteCommon.ConvertToFl(item.Fl.ToString()));
                dic.Add("合价", WriteCommon.ConvertToJe(item.Hj.ToString()));
                data.GetRowMaps().Add(dic);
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
        public static List<TableContext> BuildFlaggedSummaryReport(ReportData gc, string args1, string args2)
        {
            List<TableContext> statementList = new List<TableContext>();

            //------------------------------组装标题-------------------------
            TableContext data = new TableContext();
            //------------------------------组装表格-------------------------
            data.SetRowMaps(new List<Dictionary<string, string>>());
            //循环写入子工程内容
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal jazj = 0;
            // This uses the same selection as the self-purchased equipment table. The only
            // difference is the fixed 规格 value "装备".
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(e => e.DicData["Byzd18"] == "是"))
            {
                dic = new Dictionary<string, string>();
                dic.Add("序号", item.Bh);
                dic.Add("名称", item.Mc);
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
            data.GetRowMap().Add("合价", WriteCommon.ConvertToJe(WriteCommon.MathRound(jazj, 2).ToString()));
            data.GetRowMap().Add("备注", "工程名称：" + gc.Mc);
            statementList.Add(data);
            return statementList;
        }

        /// <summary>
        /// 获取重庆报表--甲供材汇总表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteSpqz_CQ322(ReportData gc, string args1, string args2)
        {
            List<TableContext> statementList = new List<TableContext>();

            //------------------------------组装标题-------------------------
            TableContext data = new TableContext();
            //------------------------------组装表格-------------------------
            data.SetRowMaps(new List<Dictionary<string, string>>());
            //循环写入子工程内容
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal jazj = 0;
            // Items are chosen by Byzd25, but the 是否甲供 column is read from its own key. The two
            // flags are not checked against each other.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(e => e.DicData["Byzd25"] == "是"))
            {
                dic = new Dictionary<string, string>();
                dic.Add("序号", item.Bh);
                dic.Add("名称", item.Mc);
                dic.Add("单位", item.Dw);
                dic.Add("数量", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dic.Add("单价", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("合价", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add("是否甲供", item.DicData["是否甲供"]);
                data.GetRowMaps().Add(dic);
                jazj += item.Hj;
            }
            //------------------------------组装合计-------------------------
            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add("合价", WriteCommon.ConvertToJe(WriteCommon.MathRound(jazj, 2).ToString()));
            data.GetRowMap().Add("备注", "工程名称：" + gc.Mc);
            statementList.Add(data);
            return statementList;
        }

        /// <summary>
        /// 获取重庆报表--甲供设备费(建设单位提供清单报表)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteGFSJ_CQ322(ReportData gc, string args1, string args2)
        {
            List<TableContext> statementList = new List<TableContext>();

            //------------------------------组装标题-------------------------
            TableContext data = new TableContext();
            //------------------------------组装表格-------------------------
            data.SetRowMaps(new List<Dictionary<string, string>>());
            //循环写入子工程内容
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal jazj = 0;
            // Every row of ListGfsj is listed with no filter. Only the total depends on the 序号
            // format.
            foreach (QingBiaoData item in gc.ListGfsj)
            {
                // Only rows whose 序号 has no "." count toward the total, so top-level rows add once
                // and numbered sub-rows like "1.2" are shown but never added again. If sub-rows
                // lose their dot, their amounts are counted twice.
                if (item.Xh.IndexOf(".") < 0)
                {
                    jazj += item.Hj;
                }
                dic = new Dictionary<string, string>();
                dic.Add("序号", item.Xh);
                dic.Add("名称", item.Mc);
                // 金额 is written raw here, without ConvertToJe, unlike the other equipment tables.
                dic.Add("金额", item.DicData["金额"]);
                dic.Add("费率", WriteCommon.ConvertToFl(item.Fl.ToString()));
                dic.Add("合价", WriteCommon.ConvertToJe(item.Hj.ToString()));
                data.GetRowMaps().Add(dic);
            }
            //------------------------------组装合计-------------------------
            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add("合价", WriteCommon.ConvertToJe(WriteCommon.MathRound(jazj, 2).ToString()));
            data.GetRowMap().Add("备注", "工程名称：" + gc.Mc);
            statementList.Add(data);
            return statementList;
        }
        #endregion
    }
}
