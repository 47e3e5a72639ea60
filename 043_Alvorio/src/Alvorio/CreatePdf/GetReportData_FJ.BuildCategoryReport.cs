/*
 * Builds one report table from the items in gc.ListQtxmEx. Each item becomes a row with its
 * number, name, type name and formatted amount, plus three columns left empty. A separate summary
 * map holds the total of all amounts. The list returned holds just this one table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildCategoryReport(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            var table = new TableContext();
            table.SetRowMaps(new List<Dictionary<string, string>>());
            decimal allhj = 0;
            Dictionary<string, string> row = new Dictionary<string, string>();

            foreach (var mxzb in gc.ListQtxmEx.Where(x => 1 == 1))
            {
                row = new Dictionary<string, string>();
                row.Add(A_zygczgString.Xh, mxzb.Xh);
                row.Add(A_zygczgString.Mc, mxzb.Mc);
                row.Add(A_zygczgString.Tzlx, mxzb.DicData["tzlx_nameCN"]);
                row.Add(A_zygczgString.Hj, WriteCommon.ConvertToJe(mxzb.Hj.ToString()));
                row.Add(A_zygczgString.Jsgcjzmj, "");
                row.Add(A_zygczgString.Qzdg, "");
                row.Add(A_zygczgString.Bz, "");

                // Amounts are added at full precision, and only the final total goes through
                // MathRound. With no items, the rows stay empty and the total is 0.
                allhj += mxzb.Hj;
                table.GetRowMaps().Add(row);
            }

            // The total goes in its own row map, not in the item rows, and it is keyed from
            // A_fgznString rather than A_zygczgString.
            table.SetRowMap(new Dictionary<string, string>());
            table.GetRowMap().Add(A_fgznString.Hj, WriteCommon.ConvertToJe(WriteCommon.MathRound(allhj, 2).ToString()));
            list.Add(table);
            return list;
        }
    }
}
