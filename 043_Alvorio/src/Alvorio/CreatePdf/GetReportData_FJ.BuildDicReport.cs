/*
 * Turns one Dwgc into a TableContext with a header map holding its labelled name and grand total,
 * plus one row per ListQtxmEx entry whose Dw is neither null nor "-1", copying Xh, Mc, the RLDW
 * and DYB entries of DicData, and Hj formatted by ConvertToJe.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using System.Data;
using System.Runtime.CompilerServices;
using EntryZ = ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EntryZ::TableContext BuildDicReport(Dwgc gc, string args1, string args2)
        {
            var backModels = new EntryZ::TableContext();
            // The row list and header map must be set before GetRowMaps and GetRowMap are used
            // below.
            backModels.SetRowMaps(new List<Dictionary<string, string>>());
            backModels.SetRowMap(new Dictionary<string, string>());

            backModels.GetRowMap().Add("MC", "单项名称：" + gc.Mc);
            var model = new Dictionary<string, string>();
            backModels.SetNameList(new List<string>());
            decimal zj = 0;
            foreach (var item in gc.ListQtxmEx.Where(x => x.Dw != null && x.Dw != "-1"))
            {
                // Only rows that pass the filter add to the total, and their Hj is summed
                // unformatted.
                zj += item.Hj;
                model = new Dictionary<string, string>();
                model.Add("XH", item.Xh);
                model.Add("MC", item.Mc);
                model.Add("RLDW", item.DicData["RLDW"]);
                model.Add("DYB", item.DicData["DYB"]);
                model.Add("GCY", WriteCommon.ConvertToJe(item.Hj.ToString()));

                backModels.GetRowMaps().Add(model);
            }
            // The total goes through MathRound with 2 before formatting, while row amounts are
            // formatted directly.
            backModels.GetRowMap().Add("GCY", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj, 2).ToString()));
            return backModels;
        }
    }


}
