/*
 * Builds TableContext objects that feed tabular report templates for a project node (ReportData).
 * Each public method creates a fresh context, puts the header placeholders #工程名称# and #单项工程名称#
 * (and in most methods a #HJXX# total) into the single row map, and appends one dictionary per
 * table row to the row-map list. Rows come from the node's ListCsxm or ListQtxmEx items, filtered
 * on entries in each item's DicData. Money values are formatted through WriteCommon.ConvertToJe.
 * The methods share no state, so they can be called in any order, and args1 and args2 are accepted
 * but never read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf

{
    class GetReportData_FJ
    {
        /// <summary>
        /// Fills the safety and civilization measure-fee table from ListCsxm. Summary rows (是否汇总行 =
        /// 1) get a formatted 合价 and count toward the total, while other rows get an empty 合价, so
        /// #HJXX# covers summary rows only.
        /// </summary>
        public TableContext WriteAqwm_ShBh(ReportData gc, string args1, string args2)
        {//填写安全文明措施费
            TableContext getReportDataBase = new TableContext();
            getReportDataBase.SetRowMaps(new List<Dictionary<string, string>>());
            // Both collections are set here because every Add below goes through GetRowMap or
            // GetRowMaps.
            getReportDataBase.SetRowMap(new Dictionary<string, string>());

            getReportDataBase.GetRowMap().Add("#工程名称#", "#" + gc.Mc);//模版需要通过#T#来确定模版类型
            // Reads the parent project's 工程名称 entry, so gc.xmParent and its Xmxx have to be
            // non-null for any method in this class to build its context.
            getReportDataBase.GetRowMap().Add("#单项工程名称#", "#" + gc.xmParent.Xmxx.DicData["工程名称"]);
          
            Dictionary<string, string> dicRow = new Dictionary<string, string>();
            getReportDataBase.SetNameList(new List<string>());
            // Accumulates the unrounded Hj of summary rows; rounding happens once, on the final
            // sum.
            Decimal hj = 0;
           
            // Because || short-circuits, items with an empty DicData pass before the level key is
            // read. For all other items the 工程量清单项目级别 entry is looked up, and level 5 is excluded.
            foreach (QingBiaoData item in gc.ListCsxm.Where(gcsxm => gcsxm.DicData.Count == 0 || gcsxm.DicData["工程量清单项目级别"] != "5"))
            {

                // The Count check comes first, so items with an empty DicData fall into the else
                // branch without 是否汇总行 being read.
                if (item.DicData.Count != 0 && item.DicData["是否汇总行"] == "1")
                {
                    hj = hj + item.Hj;
                    dicRow=new Dictionary<string, string>();
                    dicRow.Add("编码", item.Xh);
                    dicRow.Add("名称", item.Bh);
                    dicRow.Add("单位", item.Dw);
                    dicRow.Add("数量", item.Mc);
                    dicRow.Add("单价", item.DicData["单价"]);
                    dicRow.Add("合价", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    getReportDataBase.GetRowMaps().Add(dicRow);
                }
                else
                {
                    dicRow = new Dictionary<string, string>();
                    dicRow.Add("编码", item.Xh);
                    dicRow.Add("名称", item.Bh);
                    dicRow.Add("单位", item.Dw);
                    dicRow.Add("数量", item.Mc);
                    // An empty DicData yields an empty 单价 instead of a dictionary lookup.
                    dicRow.Add("单价", item.DicData.Count != 0 ? item.DicData["单价"] : "");
                    dicRow.Add("合价", "");
                    getReportDataBase.GetRowMaps().Add(dicRow);
                }
            }
            // Example: summary rows of 1.005 and 2.004 give hj = 3.009, which is passed to
            // MathRound with 2 before formatting. Individual 合价 cells are formatted without
            // MathRound.
            getReportDataBase.GetRowMap().Add("#HJXX#", WriteCommon.ConvertToJe(WriteCommon.MathRound( hj,2).ToString()));
            return getReportDataBase;
        }

        /// <summary>
        /// Lists measure items of the 措-绿色 type with a running 1-based 序号 and totals every listed
        /// item's Hj into #HJXX#.
        /// </summary>
        public TableContext WriteQtcs_ShBh(ReportData gc, string args1, string args2)
        {//填写绿色文明措施费 江苏版
            TableContext getReportDataBase = new TableContext();
            getReportDataBase.SetRowMaps(new List<Dictionary<string, string>>());
            getReportDataBase.SetRowMap(new Dictionary<string, string>());

            getReportDataBase.GetRowMap().Add("#工程名称#", "#" + gc.Mc);//模版需要通过#T#来确定模版类型
            getReportDataBase.GetRowMap().Add("#单项工程名称#", "#" + gc.xmParent.Xmxx.DicData["工程名称"]);

            Dictionary<string, string> dicRow = new Dictionary<string, string>();
            getReportDataBase.SetNameList(new List<string>());
            int i = 1;
            Decimal hj=0;
            // && binds tighter than ||, so an item passes when its DicData is empty, or when it is
            // not level 5 and its 清单类型 is 措-绿色. For example, an item with an empty DicData is
            // numbered and summed even though it has no 清单类型.
            foreach (QingBiaoData item in gc.ListCsxm.Where(gcsxm => gcsxm.DicData.Count == 0 || gcsxm.DicData["工程量清单项目级别"] != "5"&&gcsxm.DicData["清单类型"]=="措-绿色"))
            {
                dicRow = new Dictionary<string, string>();
                // i++ yields the current value and then increments, so rows are numbered 1, 2, 3
                // in filter order.
                dicRow.Add("序号", (i++).ToString());
                dicRow.Add("名称", item.Bh);
                dicRow.Add("计算基础", item.Mc);
                dicRow.Add("单价", item.DicData.Count != 0 ? item.DicData["单价"] : "");
                dicRow.Add("小计", WriteCommon.ConvertToJe(item.Hj.ToString()));
                hj = hj + item.Hj;
                getReportDataBase.GetRowMaps().Add(dicRow);
            }
            getReportDataBase.GetRowMap().Add("#HJXX#", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            return getReportDataBase;
        }

        /// <summary>
        /// Builds a fixed six-row table from ListQtxmEx. Each 小计 comes from an accumulator, and the
        /// 序号 and 名称 values are literals written in a set order rather than taken from the items.
        /// </summary>
        public TableContext WriteQtxm_ShBh(ReportData gc, string args1, string args2)
        {
            TableContext getReportDataBase = new TableContext();
            getReportDataBase.SetRowMaps(new List<Dictionary<string, string>>());
            getReportDataBase.SetRowMap(new Dictionary<string, string>());

            getReportDataBase.GetRowMap().Add("#工程名称#", "#" + gc.Mc);//模版需要通过#T#来确定模版类型
            getReportDataBase.GetRowMap().Add("#单项工程名称#", "#" + gc.xmParent.Xmxx.DicData["工程名称"]);

            Dictionary<string, string> dicRow = new Dictionary<string, string>();
            getReportDataBase.SetNameList(new List<string>());
          
            Decimal hj_glqk_zjhj = 0;
            // Only items with a non-empty DicData are summed. Their 合价 entry is parsed as text by
            // WriteCommon.ConvertToDecimal rather than read from Hj.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(gcsxm => gcsxm.DicData.Count != 0))
            {
                if (item.DicData.Count != 0)
                {
                    hj_glqk_zjhj = hj_glqk_zjhj + WriteCommon.ConvertToDecimal(item.DicData["合价"]);
                }
               
            }

          
            Decimal hj_yl = 0;
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(gcsxm => gcsxm.DicData.Count != 0))
            {
                if (item.DicData.Count != 0)
                {
                    hj_yl = hj_yl + WriteCommon.ConvertToDecimal(item.DicData["合价"]);
                }

            }

            Decimal hj_nhtpfy = 0;
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(gcsxm => gcsxm.DicData.Count != 0))
            {
                if (item.DicData.Count != 0)
                {
                    hj_nhtpfy = hj_nhtpfy + WriteCommon.ConvertToDecimal(item.DicData["合价"]);
                }

            }
  
            // This accumulator walks one level down. It sums 合价 from the Children of each
            // qualifying top-level item and skips children whose DicData is empty; the parent's
            // own 合价 is not added.
            Decimal hj_dsyw = 0;
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(gcsxm => gcsxm.DicData.Count != 0))
            {
                foreach (QingBiaoData cpItem in item.Children)
                {
                    if (cpItem.DicData.Count != 0)
                    {
                        hj_dsyw = hj_dsyw+ WriteCommon.ConvertToDecimal(cpItem.DicData["合价"]);
                    }
              
                }
               
            }
            Decimal hj_qt = 0;
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(gcsxm => gcsxm.DicData.Count != 0))
            {
                if (item.DicData.Count != 0)
                {
                    hj_qt = hj_qt + WriteCommon.ConvertToDecimal(item.DicData["合价"]);
                }

            }

          
            // Rows are appended in the order they should appear in the table, since the template
            // receives the list as built.
            dicRow = new Dictionary<string, string>();
            dicRow.Add("序号","1");
            dicRow.Add("名称","工程排污费");
            dicRow.Add("小计", WriteCommon.ConvertToJe(hj_glqk_zjhj.ToString()));
            dicRow.Add("备注", "");
            getReportDataBase.GetRowMaps().Add(dicRow);
           
            dicRow = new Dictionary<string, string>();
            dicRow.Add("序号", "2");
            dicRow.Add("名称", "社会保障费");
            dicRow.Add("小计", WriteCommon.ConvertToJe(hj_yl.ToString()));
            dicRow.Add("备注", "");
            getReportDataBase.GetRowMaps().Add(dicRow);

            dicRow = new Dictionary<string, string>();
            dicRow.Add("序号", "3.1");
            dicRow.Add("名称", "建筑长度");
            // This row carries an empty 小计 and has no accumulator behind it.
            dicRow.Add("小计","");
            dicRow.Add("备注", "");
            getReportDataBase.GetRowMaps().Add(dicRow);

            dicRow = new Dictionary<string, string>();
            dicRow.Add("序号", "3.2");
            dicRow.Add("名称", "建筑层数");
            dicRow.Add("小计", WriteCommon.ConvertToJe(hj_nhtpfy.ToString()));
            dicRow.Add("备注", "");
            getReportDataBase.GetRowMaps().Add(dicRow);

            dicRow = new Dictionary<string, string>();
            dicRow.Add("序号", "4.1");
            dicRow.Add("名称", "机械容量");
            dicRow.Add("小计", WriteCommon.ConvertToJe(hj_dsyw.ToString()));
            dicRow.Add("备注", "");
            getReportDataBase.GetRowMaps().Add(dicRow);

            dicRow = new Dictionary<string, string>();
            dicRow.Add("序号", "4.1");
            dicRow.Add("名称", "电箱数量");
            dicRow.Add("小计", WriteCommon.ConvertToJe(hj_qt.ToString()));
            dicRow.Add("备注", "");
            getReportDataBase.GetRowMaps().Add(dicRow);

            // The #HJXX# total adds four accumulators: hj_glqk_zjhj, hj_nhtpfy, hj_dsyw and hj_qt.
            // hj_yl fills the 社会保障费 row but is not part of this sum.
            Decimal hj = hj_glqk_zjhj + hj_nhtpfy + hj_dsyw + hj_qt;
            getReportDataBase.GetRowMap().Add("#HJXX#", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            return getReportDataBase;
        }
        /// <summary>
        /// Lists every ListQtxmEx item that has DicData, placing Dw under the 比率(%) column and the
        /// DicData 备注 entry under 备注. The total sums each item's Hj rather than a 合价 entry.
        /// </summary>
        public TableContext WriteZlje_ShBh(ReportData gc, string args1, string args2)
        {//填写质量保证金
            TableContext getReportDataBase = new TableContext();
            getReportDataBase.SetRowMaps(new List<Dictionary<string, string>>());
            getReportDataBase.SetRowMap(new Dictionary<string, string>());

            getReportDataBase.GetRowMap().Add("#工程名称#", "#" + gc.Mc);//模版需要通过#T#来确定模版类型
            getReportDataBase.GetRowMap().Add("#单项工程名称#", "#" + gc.xmParent.Xmxx.DicData["工程名称"]);

            Dictionary<string, string> dicRow = new Dictionary<string, string>();
            getReportDataBase.SetNameList(new List<string>());
            decimal hj = 0;
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(gcsxm => gcsxm.DicData.Count != 0))
            {
                dicRow = new Dictionary<string, string>();
                // 序号 comes from the item's Xh rather than a counter, so numbering follows the
                // source data.
                dicRow.Add("序号", item.Xh);
                dicRow.Add("名称", item.Mc);
                dicRow.Add("比率(%)", item.Dw);
                dicRow.Add("小计", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dicRow.Add("备注", item.DicData["备注"]);
                hj = hj + item.Hj;
                getReportDataBase.GetRowMaps().Add(dicRow);

            }
            getReportDataBase.GetRowMap().Add("#HJXX#", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            return getReportDataBase;
        }
        /// <summary>
        /// Unlike the other methods, this one writes no #HJXX# total, so only the two header
        /// placeholders go into the row map.
        /// </summary>
        public TableContext WriteClzg_ShBh(ReportData gc, string args1, string args2)
        {//填写材料暂估价
            TableContext getReportDataBase = new TableContext();
            getReportDataBase.SetRowMaps(new List<Dictionary<string, string>>());
            getReportDataBase.SetRowMap(new Dictionary<string, string>());

            getReportDataBase.GetRowMap().Add("#工程名称#", "#" + gc.Mc);//模版需要通过#T#来确定模版类型
            getReportDataBase.GetRowMap().Add("#单项工程名称#", "#" + gc.xmParent.Xmxx.DicData["工程名称"]);

            Dictionary<string, string> dicRow = new Dictionary<string, string>();
            getReportDataBase.SetNameList(new List<string>());
            // Every item with a non-empty DicData becomes one row; the method does no level or
            // type filtering.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(gcsxm => gcsxm.DicData.Count != 0))
            {
                dicRow = new Dictionary<string, string>();
                dicRow.Add("编码", item.Xh);
                dicRow.Add("名称", item.Bh);
                dicRow.Add("数量", item.Mc);
                dicRow.Add("单价", item.DicData["单价"]);
                dicRow.Add("单位", item.Dw);
                // 调整价 is taken from Sl and 调整价合价 from Dj, each formatted as money. 单价, 备注 and 说明
                // are copied straight from DicData without formatting.
                dicRow.Add("调整价", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dicRow.Add("备注", item.DicData["备注"]);
                dicRow.Add("说明", item.DicData["说明"]);
                dicRow.Add("调整价合价", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dicRow.Add("合价", WriteCommon.ConvertToJe(item.Hj.ToString()));
                getReportDataBase.GetRowMaps().Add(dicRow);


            }
            return getReportDataBase;
        }
    }
}
