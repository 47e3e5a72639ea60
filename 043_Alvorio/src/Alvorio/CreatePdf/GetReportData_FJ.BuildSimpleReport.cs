/*
 * Turns one Dwgc's ListQtxmEx items into the data for a single report table. A header row map
 * carries the title and the grand total, and each qualifying item adds one row map with seven text
 * columns. The total is summed across the loop and written to the header only after every row is
 * added.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using ReportModels2;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        #region
        #endregion
        #region
        #endregion
        #region
        #endregion
        #region
        #endregion

        // 专业工程暂估价 -
        #region
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildSimpleReport(Dwgc gc, string args1, string args2)
        {
            List<TableContext> DataList = new List<TableContext>();

            TableContext Data = new TableContext();
            Data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> Members = new Dictionary<string, string>();
            Data.SetRowMap(new Dictionary<string, string>());
            // The title wraps gc.Mc in full-width parentheses and puts gc.Bh between 第 and 分项.
            Data.GetRowMap().Add("Mc", "（" + gc.Mc + "）" + "第" + gc.Bh + "分项");

            decimal hj = 0;

            // Only items with Sjcj equal to 0 become rows, and only they add to the total.
            foreach (QingBiaoData m in gc.ListQtxmEx.Where(t => t.Sjcj == 0))
            {
                Members = new Dictionary<string, string>();
                Members.Add("Xh", m.Xh);
                Members.Add("Mc", m.Mc);
                Members.Add("Dw", m.DicData["Dw"]);
                // The item's Hj amount is shown in the Sl column, while the Dj and Hj columns are
                // left blank.
                Members.Add("Sl", WriteCommon.ConvertToJe(m.Hj.ToString()));
                Members.Add("Dj", "");
                Members.Add("Hj", "");
                Members.Add("Bz", m.DicData["Bz"]);

                hj += m.Hj;
                Data.GetRowMaps().Add(Members);
            }

            // The total is rounded to two places only after summing, so with no matching items it
            // is the formatted 0.
            Data.GetRowMap().Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj,2).ToString()));

            // The returned list always holds exactly this one table.
            DataList.Add(Data);

            return DataList;
        }
        #endregion

    }
}
