/*
 * Turns a Dwgc's child cost entries into one report table: each entry in gc.ListCsxm whose
 * ParentBh is not "0" becomes a row keyed by Chinese column headers, and a single header map holds
 * the prefixed project name.
 */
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
        public static List<TableContext> WriteLaborDetails(Dwgc gc, string args1, string args2)
        {
            List<TableContext> tableContexts = new List<TableContext>();
            TableContext ojdata = new TableContext();
            ojdata.SetRowMaps(new List<Dictionary<string, string>>());
            var dicData = new Dictionary<string, string>();
            // Entries with ParentBh "0" are skipped; with no children the table still returns,
            // holding an empty row list plus the header.
            foreach (var data in gc.ListCsxm.Where(h => h.ParentBh != "0"))
            {
                // A new dictionary per row is required because each one is stored by reference in
                // the row list.
                dicData = new Dictionary<string, string>();
                dicData.Add("序号", data.Xh);
                dicData.Add("编号", data.Bh);
                dicData.Add("名称", data.Mc);
                dicData.Add("单位工程/项目特征", data.Xmtz);
                dicData.Add("单位", data.Dw);
                // Quantity, price, total and remark all go through ConvertToJe.
                dicData.Add("数量", WriteCommon.ConvertToJe(data.Sl.ToString()));
                dicData.Add("单价", WriteCommon.ConvertToJe(data.Dj.ToString()));
                dicData.Add("合计", WriteCommon.ConvertToJe(data.Hj.ToString()));
                dicData.Add("备注", WriteCommon.ConvertToJe(data.DicData["备注"]));
                ojdata.GetRowMaps().Add(dicData);
            }
            // The header map is kept apart from the row maps.
            ojdata.SetRowMap(new Dictionary<string, string>());
            ojdata.GetRowMap().Add("项目名称", "建设工程编号：" + gc.Mc);
            tableContexts.Add(ojdata);
            return tableContexts;
        }
    }
}
