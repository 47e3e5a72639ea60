/*
 * Builds the table data for one report section from a Dwgc: a header map that carries the project
 * name label with gc.Mc, then one row dictionary per entry in gc.ListFbfx, in list order. Each row
 * fills the same keys, RowSpan_0 and param_0 through param_11, so every row has an identical shape
 * whatever the entry type. The result is a list holding just that one TableContext.
 */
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
    partial class GetReportData_FJ
    {
        #region 工程施工前情况
        #endregion



        #region 主要变更断市节点
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<TableContext> WriteDetailRows(Dwgc gc, string args1, string args2)
        {
            // The returned list holds exactly one TableContext, added after the loop.
            List<TableContext> tableDatas_List = new List<TableContext>();

            TableContext tableData = new TableContext();
            // The row list and header map are set here because the rows and the header entry are
            // later added through GetRowMaps and GetRowMap.
            tableData.SetRowMaps(new List<Dictionary<string, string>>());
            tableData.SetRowMap(new Dictionary<string, string>());

            tableData.GetRowMap().Add("param_0", "工程名称：" + gc.Mc);

            Dictionary<string, string> rowVale = new Dictionary<string, string>();

            tableData.SetNameList(new List<string>());



            // An empty ListFbfx yields a table with only the header entry and no rows.
            foreach (var item in gc.ListFbfx)
            {
                // Entries whose DataType is String become heading rows: only the name goes into
                // param_0, and RowSpan_0 stays empty. Any other DataType is written as a data
                // item.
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
                    // Sl is turned into text and passed through WriteCommon.ConvertToJe. The
                    // columns after param_3 are left blank.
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
        #endregion
        #region 申请签订情况
        #endregion
        //--------------------------------------------------------------------公示模板结束--------------------------------------------------------------------



    }


}
