using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using ReportModels2;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Builds one TableContext per report table. Every method returns a list holding a single
    /// table, whose row map carries the project-name header and summary cells, and whose row maps
    /// carry the item rows.
    /// </summary>
    class GetReportData_FJ
    {

        //--------------------------------------------------------------------公示模板开始--------------------------------------------------------------------
        #region 工程施工前情况
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<TableContext> WriteCsf_SX_ZB(ReportData gc, string args1, string args2)
        {
            List<TableContext> tableDatas_List = new List<TableContext>();

            TableContext tableData = new TableContext();
            tableData.SetRowMaps(new List<Dictionary<string, string>>());
            tableData.SetRowMap(new Dictionary<string, string>());

            // The row map holds the table-level cells. "param_0" here is the project-name caption
            // shown above the rows.
            tableData.GetRowMap().Add("param_0", "工程名称：" + gc.Mc);

            Dictionary<string, string> rowVale = new Dictionary<string, string>();

            tableData.SetNameList(new List<string>());

            rowVale = new Dictionary<string, string>();
            rowVale.Add("RowSpan_0", "");
            rowVale.Add("param_0", "变更类型");
            rowVale.Add("param_1", "");
            rowVale.Add("param_2", "");
            tableData.GetRowMaps().Add(rowVale);
            // Number items are filtered out, so each item here is either a String item or some
            // other non-Number type. Both branches currently emit the same four-column row.
            foreach (var item in gc.ListCsxm.Where(m => m.DataType != EnumDataType.Number))
            {
                if (item.DataType == EnumDataType.String)
                {


                    rowVale = new Dictionary<string, string>();
                    rowVale.Add("RowSpan_0", item.Xh);
                    rowVale.Add("param_0", item.Mc);
                    rowVale.Add("param_1", "");
                    rowVale.Add("param_2", "");
                    tableData.GetRowMaps().Add(rowVale);
                }
                else
                {
                    rowVale = new Dictionary<string, string>();
                    rowVale.Add("RowSpan_0", item.Xh);
                    rowVale.Add("param_0", item.Mc);
                    rowVale.Add("param_1", "");
                    rowVale.Add("param_2", "");
                    tableData.GetRowMaps().Add(rowVale);
                }
            }

            //农民工工资专户专项支付
            rowVale = new Dictionary<string, string>();
            rowVale.Add("RowSpan_0", "");
            rowVale.Add("param_0", "农民工工资专户专项支付");
            rowVale.Add("param_1", "");
            rowVale.Add("param_2", "");
            tableData.GetRowMaps().Add(rowVale);
            foreach (var item in gc.ListCsxm.Where(m => m.DataType != EnumDataType.Number))
            {
                if (item.DataType == EnumDataType.String)
                {
                    rowVale = new Dictionary<string, string>();
                    rowVale.Add("RowSpan_0", item.Xh);
                    rowVale.Add("param_0", item.Mc);
                    rowVale.Add("param_1", "");
                    rowVale.Add("param_2", "");
                    tableData.GetRowMaps().Add(rowVale);
                }
                else
                {
                    rowVale = new Dictionary<string, string>();
                    rowVale.Add("RowSpan_0", item.Xh);
                    rowVale.Add("param_0", item.Mc);
                    rowVale.Add("param_1", "");
                    // Only non-String items read a value from DicData, and they read it by the key
                    // "param_2". Every such item must carry that entry.
                    rowVale.Add("param_2", item.DicData["param_2"]);
                    tableData.GetRowMaps().Add(rowVale);
                }
            }

            // Keys are added to the header dictionary with Add, so each key may be written only
            // once per table. Adding "param_1" again would throw.
            tableData.GetRowMap().Add("param_1", "");
            tableDatas_List.Add(tableData);


            return tableDatas_List;
        }
        #endregion



        #region 主要变更断市节点
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<TableContext> WriteDetailRows(ReportData gc, string args1, string args2)
        {
            List<TableContext> tableDatas_List = new List<TableContext>();

            TableContext tableData = new TableContext();
            tableData.SetRowMaps(new List<Dictionary<string, string>>());
            tableData.SetRowMap(new Dictionary<string, string>());

            tableData.GetRowMap().Add("param_0", "工程名称：" + gc.Mc);

            Dictionary<string, string> rowVale = new Dictionary<string, string>();

            tableData.SetNameList(new List<string>());



            foreach (var item in gc.ListFbfx)
            {
                // String items are heading rows. They get no sequence number and blank value
                // columns, while other items fill columns 1 to 3 from their own fields.
                if (item.DataType == EnumDataType.String)
                {
                    rowVale = new Dictionary<string, string>();
                    rowVale.Add("RowSpan_0", "");
                    rowVale.Add("param_0", item.Mc);
                    rowVale.Add("param_1", "");
                    rowVale.Add("param_2", "");//委托单位
                    rowVale.Add("param_3", "");
                    rowVale.Add("param_4", "");//时间节点
                    rowVale.Add("param_5", "");
                    rowVale.Add("param_6", "");
                    rowVale.Add("param_7", "");
                    rowVale.Add("param_8", "");
                    rowVale.Add("param_9", "");
                    rowVale.Add("param_10", "");
                    rowVale.Add("param_11", "");
                    tableData.GetRowMaps().Add(rowVale);
                }
                else
                {
                    rowVale = new Dictionary<string, string>();
                    rowVale.Add("RowSpan_0", item.Xh);
                    rowVale.Add("param_0", item.Mc);
                    rowVale.Add("param_1", item.Xmtz);
                    rowVale.Add("param_2", item.Dw);
                    // The quantity is converted to text first, and ConvertToJe then formats that
                    // text as an amount.
                    rowVale.Add("param_3", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    rowVale.Add("param_4", "");
                    rowVale.Add("param_5", "");
                    rowVale.Add("param_6", "");
                    rowVale.Add("param_7", "");
                    rowVale.Add("param_8", "");
                    rowVale.Add("param_9", "");
                    rowVale.Add("param_10", "");
                    rowVale.Add("param_11", "");
                    tableData.GetRowMaps().Add(rowVale);
                }
            }
            tableDatas_List.Add(tableData);

            return tableDatas_List;
        }
        #endregion

        #region 重大变更事项
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<TableContext> WriteZongBiao_SX(ReportData gc, string args1, string args2)
        {
            List<TableContext> tableDatas_List = new List<TableContext>();

            TableContext tableData = new TableContext();
            tableData.SetRowMaps(new List<Dictionary<string, string>>());
            tableData.SetRowMap(new Dictionary<string, string>());

            tableData.GetRowMap().Add("param_0", "工程名称：" + gc.Mc);

            Dictionary<string, string> rowVale = new Dictionary<string, string>();
            tableData.SetNameList(new List<string>());

            decimal all = 0;
            int i = 1;
            // Rows are numbered by a running counter starting at 1, not by the item's Xh. Three
            // kept items therefore show 1, 2, 3 no matter what their Xh values are.
            foreach (var item in gc.ListFbfx.Where(m => m.DataType != EnumDataType.Number))
            {
                rowVale = new Dictionary<string, string>();
                rowVale.Add("RowSpan_0", (i++).ToString());
                rowVale.Add("param_0", item.Mc);
                // The same Hj amount fills both column 1 and column 3, and column 2 stays blank.
                // The summary cells follow the same layout.
                rowVale.Add("param_1", WriteCommon.ConvertToJe(item.Hj.ToString()));
                rowVale.Add("param_2", "");
                rowVale.Add("param_3", WriteCommon.ConvertToJe(item.Hj.ToString()));
                tableData.GetRowMaps().Add(rowVale);
                all += item.Hj;
            }
            // Rounding to 2 places is applied once, to the raw sum, and not to each row. For
            // example, row amounts 1.004 and 2.004 sum to 3.008 and display as 3.01.
            tableData.GetRowMap().Add("param_1", WriteCommon.ConvertToJe(WriteCommon.MathRound(all, 2).ToString()));
            tableData.GetRowMap().Add("param_2", "");
            tableData.GetRowMap().Add("param_3", WriteCommon.ConvertToJe(WriteCommon.MathRound(all, 2).ToString()));
            tableDatas_List.Add(tableData);

            return tableDatas_List;
        }
        #endregion

        #region 申请签订情况
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<TableContext> WriteSGQD_SX(ReportData gc, string args1, string args2)
        {
            List<TableContext> tableDatas_List = new List<TableContext>();

            TableContext tableData = new TableContext();
            tableData.SetRowMaps(new List<Dictionary<string, string>>());
            tableData.SetRowMap(new Dictionary<string, string>());

            tableData.GetRowMap().Add("param_0", "工程名称：" + gc.Mc);

            Dictionary<string, string> rowVale = new Dictionary<string, string>();

            tableData.SetNameList(new List<string>());
            decimal all = 0;
            foreach (var item in gc.ListFbfx)
            {
                // String items are heading rows. They still show their own Hj in "param_9", but
                // they are not added to the total.
                if (item.DataType == EnumDataType.String)
                {
                    rowVale = new Dictionary<string, string>();
                    rowVale.Add("RowSpan_0", "");
                    rowVale.Add("param_0", item.Mc);
                    rowVale.Add("param_1", "");
                    rowVale.Add("param_2", "");
                    rowVale.Add("param_3", "");
                    // No "param_7" or "param_8" keys are written for this table, and "param_4" is
                    // inserted after "param_5" and "param_6". Any consumer that enumerates the
                    // dictionary sees keys in that insertion order.
                    rowVale.Add("param_5", "");
                    rowVale.Add("param_6", "");
                    rowVale.Add("param_4", "");
                    rowVale.Add("param_9", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    rowVale.Add("param_10", "");
                    rowVale.Add("param_11", "");
                    tableData.GetRowMaps().Add(rowVale);

                }
                else
                {
                    rowVale = new Dictionary<string, string>();
                    rowVale.Add("RowSpan_0", item.Xh);
                    rowVale.Add("param_0", item.Mc);
                    rowVale.Add("param_1", item.Xmtz);
                    rowVale.Add("param_2", item.Dw);//委托单位
                    rowVale.Add("param_3", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    rowVale.Add("param_5", "");
                    rowVale.Add("param_6", "");
                    // "param_4" holds the formatted unit price Dj.
                    rowVale.Add("param_4", WriteCommon.ConvertToJe(item.Dj.ToString()));//时间节点
                    rowVale.Add("param_9", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    // These two cells are copied straight from DicData. Every non-String item must
                    // carry both keys.
                    rowVale.Add("param_10", item.DicData["param_10"]);
                    rowVale.Add("param_11", item.DicData["param_11"]);
                    tableData.GetRowMaps().Add(rowVale);
                    // Only non-String rows add to the total. If every item is a String heading,
                    // the total stays 0 and is shown as a zero amount.
                    all += item.Hj;
                }
            }

            // The total goes into the same "param_9" column as the per-row amounts, so it lines up
            // under them in the summary row.
            tableData.GetRowMap().Add("param_9", WriteCommon.ConvertToJe(WriteCommon.MathRound(all, 2).ToString()));

            tableDatas_List.Add(tableData);

            return tableDatas_List;
        }
        #endregion
        //--------------------------------------------------------------------公示模板结束--------------------------------------------------------------------



    }


}
