using System.Collections.Generic;
using System.Linq;
using System;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using ReportModels2;
using Alvorio.CreatePdf;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteCsxm1_JALRIREN(ReportData gc, string args1, string args2)
        {
            List<TableContext> tableContexts = new List<TableContext>();
            TableContext ojdata = new TableContext();
            ojdata.SetRowMaps(new List<Dictionary<string, string>>());
            var dicData = new Dictionary<string, string>();
            //预算金额
            decimal yssum = 0;
            //安装费
            decimal azsum = 0;
            //工程建设其他费
            decimal qtsum = 0;
            //工程造价
            decimal zjsum = 0;
            //整体预算
            decimal zssum = 0;
            int i = 1;


            // Bg "1" items count toward qtsum and yssum only; no detail row is ever written for
            // them, so they show up only inside the 其他费用 subtotal and the grand total.
            foreach (var data in gc.ListCsxm.Where(h => h.Bg == "1"))
            {
                qtsum += data.Hj;
                yssum += data.Hj;
            }
            // Bg "2" items feed three sums at once: qtsum, zssum and yssum. For example, Bg "1"
            // items of 100 and Bg "2" items of 50 give qtsum 150, zssum 50 and yssum 150.
            foreach (var data in gc.ListCsxm.Where(h => h.Bg == "2"))
            {
                qtsum += data.Hj;
                zssum += data.Hj;
                yssum += data.Hj;
            }
            foreach (var data in gc.ListCsxm.Where(h => h.Bg == "3"))
            {
                zjsum += data.Hj;
                yssum += data.Hj;
            }
            foreach (var data in gc.ListCsxm.Where(h => h.Bg == "4"))
            {
                azsum += data.Hj;
                yssum += data.Hj;
            }
            // The subtotals are rounded to 2 decimals only here at output. The detail rows below
            // print the raw Hj, so the printed detail rows may not add up exactly to their printed
            // subtotal.
            dicData = new Dictionary<string, string>();
            dicData.Add("序号", "1");
            dicData.Add("编号", "");
            dicData.Add("途径", "其他费用");
            dicData.Add("费率","");
            dicData.Add("费额", "");
            dicData.Add("合计", WriteCommon.ConvertToJe(WriteCommon.MathRound(qtsum, 2).ToString()));
            dicData.Add("项目特征", "");
            ojdata.GetRowMaps().Add(dicData);

            // Row numbering restarts at 1 for each group. The 建设单位管理费 row after this loop takes
            // the next number, so with three Bg "2" items it is numbered 4.
            i = 1;
            foreach (var data in gc.ListCsxm.Where(h => h.Bg == "2"))
            {

                dicData = new Dictionary<string, string>();
                dicData.Add("序号", (i++).ToString());
                dicData.Add("编号", data.Bh);
                dicData.Add("途径", data.Mc);
                // Indexing DicData throws KeyNotFoundException if an item lacks the 费率 or 项目特征
                // key. The same holds in every loop below.
                dicData.Add("费率", data.DicData["费率"]);
                dicData.Add("费额", WriteCommon.ConvertToFl(data.Fl.ToString()));
                dicData.Add("合计", WriteCommon.ConvertToJe(data.Hj.ToString()));
                dicData.Add("项目特征", data.DicData["项目特征"]);
                ojdata.GetRowMaps().Add(dicData);
            }
            dicData = new Dictionary<string, string>();
            dicData.Add("序号", (i++).ToString());
            dicData.Add("编号", "");
            dicData.Add("途径", "建设单位管理费");
            dicData.Add("费率", "");
            dicData.Add("费额", "");
            dicData.Add("合计", WriteCommon.ConvertToJe(WriteCommon.MathRound(zssum, 2).ToString()));
            dicData.Add("项目特征", "");
            ojdata.GetRowMaps().Add(dicData);

            // This row shows zjsum, the Bg "3" total, and heads the Bg "3" rows. Its 序号 is fixed
            // at "1", and the items that follow also restart at 1.
            dicData = new Dictionary<string, string>();
            dicData.Add("序号", "1");
            dicData.Add("编号", "");
            dicData.Add("途径", "建设单位管理费");
            dicData.Add("费率", "");
            dicData.Add("费额", "");
            dicData.Add("合计", WriteCommon.ConvertToJe(WriteCommon.MathRound(zjsum, 2).ToString()));
            dicData.Add("项目特征", "");
            ojdata.GetRowMaps().Add(dicData);
            i = 1;
            foreach (var data in gc.ListCsxm.Where(h => h.Bg == "3"))
            {
                dicData = new Dictionary<string, string>();
                dicData.Add("序号", (i++).ToString());
                dicData.Add("编号", data.Bh);
                dicData.Add("途径", data.Mc);
                dicData.Add("费率",data.DicData["费率"]);
                dicData.Add("费额", WriteCommon.ConvertToFl(data.Fl.ToString()));
                dicData.Add("合计", WriteCommon.ConvertToJe(data.Hj.ToString()));
                dicData.Add("项目特征", data.DicData["项目特征"]);
                ojdata.GetRowMaps().Add(dicData);
            }
            dicData = new Dictionary<string, string>();
            dicData.Add("序号", "1");
            dicData.Add("编号", "");
            dicData.Add("途径", "安装费");
            dicData.Add("费率", "");
            dicData.Add("费额", "");
            dicData.Add("合计", WriteCommon.ConvertToJe(WriteCommon.MathRound(azsum, 2).ToString()));
            dicData.Add("项目特征", "");
            ojdata.GetRowMaps().Add(dicData);

            i = 1;
            foreach (var data in gc.ListCsxm.Where(h => h.Bg == "4"))
            {
                dicData = new Dictionary<string, string>();
                dicData.Add("序号", (i++).ToString());
                dicData.Add("编号", data.Bh);
                dicData.Add("途径", data.Mc);
                dicData.Add("费率", data.DicData["费率"]);
                dicData.Add("费额", WriteCommon.ConvertToFl(data.Fl.ToString()));
                dicData.Add("合计", WriteCommon.ConvertToJe(data.Hj.ToString()));
                dicData.Add("项目特征", data.DicData["项目特征"]);
                ojdata.GetRowMaps().Add(dicData);
            }
            // The row map carries values for the whole table. 项目名称 is always the project heading
            // prefixed with its label, and every method in this class sets it the same way.
            ojdata.SetRowMap(new Dictionary<string, string>());
            ojdata.GetRowMap().Add("合计", WriteCommon.ConvertToJe(WriteCommon.MathRound(yssum, 2).ToString()));
            ojdata.GetRowMap().Add("项目名称", "建设工程编号：" + gc.Mc);
            tableContexts.Add(ojdata);

            return tableContexts;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteLaborDetails(ReportData gc, string args1, string args2)
        {
            List<TableContext> tableContexts = new List<TableContext>();
            TableContext ojdata = new TableContext();
            ojdata.SetRowMaps(new List<Dictionary<string, string>>());
            var dicData = new Dictionary<string, string>();
            foreach (var data in gc.ListCsxm.Where(h => h.ParentBh != "0"))
            {
                dicData = new Dictionary<string, string>();
                dicData.Add("序号", data.Xh);
                dicData.Add("编号", data.Bh);
                dicData.Add("名称", data.Mc);
                dicData.Add("单位工程/项目特征", data.Xmtz);
                dicData.Add("单位", data.Dw);
                dicData.Add("数量", WriteCommon.ConvertToJe(data.Sl.ToString()));
                dicData.Add("单价", WriteCommon.ConvertToJe(data.Dj.ToString()));
                dicData.Add("合计", WriteCommon.ConvertToJe(data.Hj.ToString()));
                // 备注 is passed through the amount formatter like the numeric columns.
                dicData.Add("备注", WriteCommon.ConvertToJe(data.DicData["备注"]));
                ojdata.GetRowMaps().Add(dicData);
            }
            ojdata.SetRowMap(new Dictionary<string, string>());
            ojdata.GetRowMap().Add("项目名称", "建设工程编号：" + gc.Mc);
            tableContexts.Add(ojdata);
            return tableContexts;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteQtxm_JALRIREN(ReportData gc, string args1, string args2)
        {
            List<TableContext> tableContexts = new List<TableContext>();
            TableContext ojdata = new TableContext();
            ojdata.SetRowMaps(new List<Dictionary<string, string>>());
            var dicData = new Dictionary<string, string>();
            decimal hjsum = 0;
            foreach (var data in gc.ListQtxm.Where(h => h.Lb == "工程造价信息查询表"))
            {
                dicData = new Dictionary<string, string>();
                dicData.Add("序号", data.Xh);
                dicData.Add("途径", data.Mc);
                if (data.Xmlb == "0")
                {
                    dicData.Add("合计", "");
                }
                else {
                    dicData.Add("合计", WriteCommon.ConvertToJe(data.Hj.ToString()));
                }            
                dicData.Add("单价", "");
                dicData.Add("项目特征", data.DicData["项目特征"]);
                ojdata.GetRowMaps().Add(dicData);
                // An Xh without a "." marks a top-level row. Dotted sub-rows such as "1.2" are
                // shown but not summed, so a child amount is not counted twice alongside its
                // parent. A null Xh throws here.
                if (data.Xh.IndexOf(".") < 0)
                {
                    hjsum += data.Hj;
                }

            }
            ojdata.SetRowMap(new Dictionary<string, string>());

            ojdata.GetRowMap().Add("合计", WriteCommon.ConvertToJe(WriteCommon.MathRound(hjsum, 2).ToString()));
            ojdata.GetRowMap().Add("项目名称", "建设工程编号：" + gc.Mc);

            tableContexts.Add(ojdata);
            return tableContexts;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteZlje_JALRIREN(ReportData gc, string args1, string args2)
        {
            List<TableContext> tableContexts = new List<TableContext>();
            TableContext ojdata = new TableContext();
            ojdata.SetRowMaps(new List<Dictionary<string, string>>());
            var dicData = new Dictionary<string, string>();
            decimal hjsum = 0;
            foreach (var data in gc.ListQtxmEx.Where(ExtraItemFilter))
            {
                dicData = new Dictionary<string, string>();
                dicData.Add("序号", data.Xh);             
                dicData.Add("途径", data.Mc);
                dicData.Add("单位", data.Dw);
                dicData.Add("费率", data.DicData["费率"]);
                dicData.Add("费额", WriteCommon.ConvertToFl(data.Fl.ToString()));
                dicData.Add("合计", WriteCommon.ConvertToJe(data.Hj.ToString()));
                dicData.Add("项目特征", data.DicData["项目特征"]);
                ojdata.GetRowMaps().Add(dicData);
                hjsum += data.Hj;
            }
            ojdata.SetRowMap(new Dictionary<string, string>());

            ojdata.GetRowMap().Add("合计", WriteCommon.ConvertToJe(WriteCommon.MathRound(hjsum, 2).ToString()));
            ojdata.GetRowMap().Add("项目名称", "建设工程编号：" + gc.Mc);

            tableContexts.Add(ojdata);
            return tableContexts;
        }
    }
}
