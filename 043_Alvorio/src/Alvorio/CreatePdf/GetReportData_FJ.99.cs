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
    /// <summary>
    /// Builds the row maps and caption totals for the other-items, provisional-sum,
    /// provisional-material and specialist-works tables of one sub-project. Each method returns a
    /// single TableContext in a list.
    /// </summary>
    class GetReportData_FJ
    {
        #region
        [MethodImpl(MethodImplOptions.NoInlining)]
        static decimal SumJe_YC13(string key, Dictionary<string, List<QingBiaoData>> MxList)
        {
            decimal hj = 0;
            foreach (QingBiaoData m in MxList[key])
            {
                hj += m.Hj;
            }
            return hj;
        }
        #endregion

        // 其它项目 -
        #region
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteQtxm_YC13(ReportData gc, string args1, string args2)
        {

            List<TableContext> DataList = new List<TableContext>();

            TableContext Data = new TableContext();
            Data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> Members = new Dictionary<string, string>();
            Data.SetRowMap(new Dictionary<string, string>());
            // The caption joins name and number, so Mc "A" with Bh "2" gives "（A）第2分项".
            Data.GetRowMap().Add("Mc", "（" + gc.Mc + "）" + "第" + gc.Bh + "分项");

            decimal hj = 0;
            decimal dj = 0;
            // Only rows with Sjcj == 0 are listed or summed, so nested rows never reach the table.
            foreach (QingBiaoData m in gc.ListQtxm.Where(t => t.Sjcj == 0))
            {
                // Rows of type xmzb or xmfl still print below, but they stay out of both totals so
                // they are not counted twice.
                if (m.Xmlb != "xmzb" && m.Xmlb != "xmfl")
                {
                    hj += m.Hj;//合计
                    // An empty Dj counts as 0. Any other non-numeric text makes Convert.ToDecimal
                    // throw and stops the report.
                    dj += Convert.ToDecimal(m.DicData["Dj"] == ""
                        ? "0" : m.DicData["Dj"]);//单价
                }

                Members = new Dictionary<string, string>();
                Members.Add("Xh", m.Xh);
                Members.Add("Mc", m.Mc);
                Members.Add("Hj", WriteCommon.ConvertToJe(m.Hj.ToString()));
                Members.Add("Dj", WriteCommon.ConvertToJe(m.DicData["Dj"]));
                Members.Add("Bz", m.DicData["Bz"]);
                Data.GetRowMaps().Add(Members);
            }
            // The totals are rounded to 2 places once, after summing, rather than per row. With
            // rows 0.004 + 0.004 this gives 0.01, where per-row rounding would give 0.00.
            Data.GetRowMap().Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            Data.GetRowMap().Add("Dj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dj, 2).ToString()));
            DataList.Add(Data);

            return DataList;
        }
        #endregion

        // 暂列金额 -
        #region
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteZlje_YC13(ReportData gc, string args1, string args2)
        {
            List<TableContext> DataList = new List<TableContext>();

            TableContext Data = new TableContext();
            Data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> Members = new Dictionary<string, string>();
            Data.SetRowMap(new Dictionary<string, string>());
            Data.GetRowMap().Add("Mc", "（" + gc.Mc + "）" + "第" + gc.Bh + "分项");

            decimal hj = 0;
            // This table reads ListQtxmEx, not ListQtxm.
            foreach (QingBiaoData m in gc.ListQtxmEx.Where(t => t.Sjcj == 0))
            {
                Members = new Dictionary<string, string>();
                Members.Add("Xh", m.Xh);
                Members.Add("Mc", m.Mc);
                Members.Add("Dw", m.Dw);
                Members.Add("Hj", WriteCommon.ConvertToJe(m.Hj.ToString()));
                Members.Add("Bz", m.DicData["Bz"]);

                hj += m.Hj;
                Data.GetRowMaps().Add(Members);
            }

            Data.GetRowMap().Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj,2).ToString()));

            DataList.Add(Data);

            return DataList;
        }
        #endregion

        // 材料暂估价格表 -
        #region
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteClzg_YC13(ReportData gc, string args1, string args2)
        {
            List<TableContext> DataList = new List<TableContext>();

            TableContext Data = new TableContext();
            Data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> Members = new Dictionary<string, string>();
            Data.SetRowMap(new Dictionary<string, string>());
            Data.GetRowMap().Add("Mc", "（" + gc.Mc + "）" + "第" + gc.Bh + "分项");

            decimal huanca = 0;
            decimal hj = 0;

            // The material table reads the same ListQtxmEx source as the provisional-sum table.
            foreach (QingBiaoData m in gc.ListQtxmEx.Where(t => t.Sjcj == 0))
            {
                Members = new Dictionary<string, string>();
                Members.Add("Xh", m.Xh);
                Members.Add("Mc", m.Mc + "（" + m.DicData["Zyj"]);
                Members.Add("Dw", m.Dw);
                Members.Add("Je", WriteCommon.ConvertToJe(m.DicData["Sl"]));
                Members.Add("Qzfy", WriteCommon.ConvertToJe(m.DicData["Qzfy"]));
                Members.Add("Dj", WriteCommon.ConvertToJe(m.Dj.ToString()));
                Members.Add("Hj", WriteCommon.ConvertToJe(m.Hj.ToString()));
                Members.Add("Zg", WriteCommon.ConvertToJe(m.DicData["Zg"]));
                Members.Add("Zgbd", WriteCommon.ConvertToJe(m.DicData["Zgbd"]));
                Members.Add("Zgze", WriteCommon.ConvertToJe(m.DicData["Zgze"]));
                Members.Add("Zyj", WriteCommon.ConvertToJe(m.DicData["Zyj"]));

                Members.Add("Bz", m.DicData["Bz"]);

                hj += m.Hj;
                // Sl is parsed with no empty-string guard, so every listed row needs a numeric Sl
                // here. The Je column shows this same Sl value.
                huanca += Convert.ToDecimal(m.DicData["Sl"]);
                Data.GetRowMaps().Add(Members);
            }
            // The caption total for the Je column is stored under the key "Sl".
            Data.GetRowMap().Add("Sl", WriteCommon.ConvertToJe(WriteCommon.MathRound(huanca, 2).ToString()));
            Data.GetRowMap().Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));

            DataList.Add(Data);

            return DataList;
        }
        #endregion

        // 专业工程暂估价 -
        #region
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildSimpleReport(ReportData gc, string args1, string args2)
        {
            List<TableContext> DataList = new List<TableContext>();

            TableContext Data = new TableContext();
            Data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> Members = new Dictionary<string, string>();
            Data.SetRowMap(new Dictionary<string, string>());
            Data.GetRowMap().Add("Mc", "（" + gc.Mc + "）" + "第" + gc.Bh + "分项");

            decimal hj = 0;

            foreach (QingBiaoData m in gc.ListQtxmEx.Where(t => t.Sjcj == 0))
            {
                Members = new Dictionary<string, string>();
                Members.Add("Xh", m.Xh);
                Members.Add("Mc", m.Mc);
                Members.Add("Dw", m.DicData["Dw"]);
                // The row amount goes in the Sl column while Dj and Hj stay blank. The caption's
                // Hj total is the sum of these amounts.
                Members.Add("Sl", WriteCommon.ConvertToJe(m.Hj.ToString()));
                Members.Add("Dj", "");
                Members.Add("Hj", "");
                Members.Add("Bz", m.DicData["Bz"]);

                hj += m.Hj;
                Data.GetRowMaps().Add(Members);
            }

            // Rounded after summing, the same way as in the other tables.
            Data.GetRowMap().Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj,2).ToString()));

            DataList.Add(Data);

            return DataList;
        }
        #endregion

    }
}
