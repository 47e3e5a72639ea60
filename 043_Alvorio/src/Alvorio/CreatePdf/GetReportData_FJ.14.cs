/*
 * Turns the bill items held on a ReportData into row dictionaries for table-style reports. Each
 * public method walks one list on gc and builds one TableContext. Its row maps hold per-row
 * strings keyed by column names such as Xh, Mc and Hj, and its single row map holds the footer
 * total and the report title. Amounts go through WriteCommon.ConvertToJe or ConvertToFl before
 * they are stored, so every cell is a string. The title is the configured ExcelJgmc property
 * followed by gc.Mc, and each method returns a one-element list.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using ReportModels2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Holds only static builders that share no state, so they can be called in any order and each
    /// call starts from fresh collections.
    /// </summary>
    class GetReportData_FJ
    {
        /// <summary>
        /// Lists the items of ListQtxmEx whose Lb is 3, 4 or 5, in list order. Each such item gives
        /// a header row, one row per child and a labelled subtotal row, and the footer Hj is the
        /// sum of all the subtotals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteJrg_JALRIREN(ReportData gc, string args1, string args2)
        {
            List<TableContext> listReports = new List<TableContext>();
            TableContext report = new TableContext();
            // The row-map list must be set before GetRowMaps is used below, since every row is
            // appended to it.
            report.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dicDetails = new Dictionary<string, string>();
            report.SetNameList(new List<string>());
            // Grand total across groups. It stays unrounded until the footer is written, so
            // rounding is applied once to the sum rather than to each group.
            Decimal totalJe = 0m;
            Decimal totalJe2 = 0m, totalJe3 = 0m, totalJe4 = 0m;
            // The filter keeps list order, so groups appear in the order they sit in ListQtxmEx,
            // not sorted by Lb.
            foreach (QingBiaoData qingBiaoData in gc.ListQtxmEx.Where(u => u.Lb == "3" || u.Lb == "4" || u.Lb == "5"))
            {
                if (qingBiaoData.Lb == "3")
                {
                    totalJe2 = 0m;
                    dicDetails = new Dictionary<string, string>();
                    // The header row shows the group's own Hj, but that value is only displayed.
                    // The totals are built from the children's Hj instead, so a header Hj that
                    // differs from its children's sum does not change the footer.
                    dicDetails.Add("Xh", qingBiaoData.Xh);
                    dicDetails.Add("Mc", qingBiaoData.Mc);
                    dicDetails.Add("Dw", "");
                    dicDetails.Add("Gcl", "");
                    dicDetails.Add("Dj", "");
                    dicDetails.Add("Hj", WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()));
                    report.GetRowMaps().Add(dicDetails);
                    // Every row gets a fresh dictionary because Dictionary.Add throws on a
                    // repeated key and each row is stored in the list by reference.
                    foreach (QingBiaoData pam in qingBiaoData.Children)
                    {
                        dicDetails = new Dictionary<string, string>();
                        dicDetails.Add("Xh", pam.Xh);
                        dicDetails.Add("Mc", pam.Mc);
                        dicDetails.Add("Dw", pam.Dw);
                        // Gcl is filled from the child's Sl value, while Dj and Hj come from
                        // fields of the same names.
                        dicDetails.Add("Gcl", WriteCommon.ConvertToJe(pam.Sl.ToString()));
                        dicDetails.Add("Dj", WriteCommon.ConvertToJe(pam.Dj.ToString()));
                        dicDetails.Add("Hj", WriteCommon.ConvertToJe(pam.Hj.ToString()));
                        report.GetRowMaps().Add(dicDetails);
                        // The subtotal uses the raw child amounts. For children with Hj 100.25 and
                        // 50.10 it reaches 150.35, which is both the trailer's Hj and the amount
                        // added to totalJe.
                        totalJe2 += pam.Hj;

                    }
                    // totalJe2 is reset at the start of each group, so this adds only this group's
                    // subtotal to the grand total.
                    totalJe += totalJe2;
                    // The trailer row puts the same fixed label in every text column and the group
                    // subtotal, rounded to two places, in Hj.
                    dicDetails = new Dictionary<string, string>();
                    dicDetails.Add("Xh", "利润");
                    dicDetails.Add("Mc", "利润");
                    dicDetails.Add("Dw", "利润");
                    dicDetails.Add("Gcl", "利润");
                    dicDetails.Add("Dj", "利润");
                    dicDetails.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalJe2, 2).ToString()));
                    report.GetRowMaps().Add(dicDetails);

                }
                else if (qingBiaoData.Lb == "4")
                {
                    // Same layout as the Lb 3 branch, with its own subtotal variable and trailer
                    // label. totalJe3 is reset here so an earlier Lb 4 group does not carry into
                    // this one.
                    totalJe3 = 0m;
                    dicDetails = new Dictionary<string, string>();
                    dicDetails.Add("Xh", qingBiaoData.Xh);
                    dicDetails.Add("Mc", qingBiaoData.Mc);
                    dicDetails.Add("Dw", "");
                    dicDetails.Add("Gcl", "");
                    dicDetails.Add("Dj", "");
                    dicDetails.Add("Hj", WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()));
                    report.GetRowMaps().Add(dicDetails);
                    foreach (QingBiaoData pam in qingBiaoData.Children)
                    {
                        dicDetails = new Dictionary<string, string>();
                        dicDetails.Add("Xh", pam.Xh);
                        dicDetails.Add("Mc", pam.Mc);
                        dicDetails.Add("Dw", pam.Dw);
                        dicDetails.Add("Gcl", WriteCommon.ConvertToJe(pam.Sl.ToString()));
                        dicDetails.Add("Dj", WriteCommon.ConvertToJe(pam.Dj.ToString()));
                        dicDetails.Add("Hj", WriteCommon.ConvertToJe(pam.Hj.ToString()));
                        report.GetRowMaps().Add(dicDetails);
                        totalJe3 += pam.Hj;

                    }
                    totalJe += totalJe3;
                    dicDetails = new Dictionary<string, string>();
                    dicDetails.Add("Xh", "税金");
                    dicDetails.Add("Mc", "税金");
                    dicDetails.Add("Dw", "税金");
                    dicDetails.Add("Gcl", "税金");
                    dicDetails.Add("Dj", "税金");
                    dicDetails.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalJe3, 2).ToString()));
                    report.GetRowMaps().Add(dicDetails);
                }
                else if (qingBiaoData.Lb == "5")
                {
                    // Same layout again for Lb 5, with its own reset subtotal and its own trailer
                    // label.
                    totalJe4 = 0m;
                    dicDetails = new Dictionary<string, string>();
                    dicDetails.Add("Xh", qingBiaoData.Xh);
                    dicDetails.Add("Mc", qingBiaoData.Mc);
                    dicDetails.Add("Dw", "");
                    dicDetails.Add("Gcl", "");
                    dicDetails.Add("Dj", "");
                    dicDetails.Add("Hj", WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()));
                    report.GetRowMaps().Add(dicDetails);
                    foreach (QingBiaoData pam in qingBiaoData.Children)
                    {
                        dicDetails = new Dictionary<string, string>();
                        dicDetails.Add("Xh", pam.Xh);
                        dicDetails.Add("Mc", pam.Mc);
                        dicDetails.Add("Dw", pam.Dw);
                        dicDetails.Add("Gcl", WriteCommon.ConvertToJe(pam.Sl.ToString()));
                        dicDetails.Add("Dj", WriteCommon.ConvertToJe(pam.Dj.ToString()));
                        dicDetails.Add("Hj", WriteCommon.ConvertToJe(pam.Hj.ToString()));
                        report.GetRowMaps().Add(dicDetails);
                        totalJe4 += pam.Hj;

                    }
                    totalJe += totalJe4;
                    dicDetails = new Dictionary<string, string>();
                    dicDetails.Add("Xh", "总包服务费");
                    dicDetails.Add("Mc", "总包服务费");
                    dicDetails.Add("Dw", "总包服务费");
                    dicDetails.Add("Gcl", "总包服务费");
                    dicDetails.Add("Dj", "总包服务费");
                    dicDetails.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalJe4, 2).ToString()));
                    report.GetRowMaps().Add(dicDetails);
                }
                else
                {
                    dicDetails = new Dictionary<string, string>();
                    dicDetails.Add("Xh", qingBiaoData.Xh + Constant.IsSpace + qingBiaoData.Mc);
                    dicDetails.Add("Mc", qingBiaoData.Xh + Constant.IsSpace + qingBiaoData.Mc);
                    dicDetails.Add("Dw", qingBiaoData.Xh + Constant.IsSpace + qingBiaoData.Mc);
                    dicDetails.Add("Gcl", qingBiaoData.Xh + Constant.IsSpace + qingBiaoData.Mc);
                    dicDetails.Add("Dj", qingBiaoData.Xh + Constant.IsSpace + qingBiaoData.Mc);
                    dicDetails.Add("Hj", WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()));
                    report.GetRowMaps().Add(dicDetails);
                    totalJe += qingBiaoData.Hj;
                    report.GetNameList().Add(qingBiaoData.Xh + Constant.IsSpace + qingBiaoData.Mc);

                }

            }
            // The footer map is separate from the row maps. Hj carries the grand total and
            // BbmcValue carries the report title.
            report.SetRowMap(new Dictionary<string, string>());
            // MathRound is applied to the unrounded sum of all subtotals, not to the already
            // rounded figures shown in the trailer rows, so the footer can differ from adding up
            // the displayed trailers.
            report.GetRowMap().Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalJe, 2).ToString()));
            report.GetRowMap().Add("BbmcValue", WriteConfigHelper.GetProperty("ExcelJgmc") + gc.Mc);
            listReports.Add(report);
            return listReports;
        }
        /// <summary>
        /// Flat list of the Lb 5 items of ListQtxmEx, one row each with no child rows. The footer
        /// Hj is the sum of their Hj values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildDetailReport(ReportData gc, string args1, string args2)
        {
            List<TableContext> listReports = new List<TableContext>();
            TableContext report = new TableContext();
            report.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dicDetails = new Dictionary<string, string>();
            Decimal totalJe = 0m;
            foreach (QingBiaoData qingBiaoData in gc.ListQtxmEx.Where(u => u.Lb == "5"))
            {
                dicDetails = new Dictionary<string, string>();
                dicDetails.Add("Xh", qingBiaoData.Xh);
                dicDetails.Add("Mc", qingBiaoData.Mc);
                // Gzl, Gzlbfb and Jfbfb are read from each item's DicData, so every Lb 5 item
                // needs those entries. Only Gzl is formatted; the other two are copied as stored.
                dicDetails.Add("Gzl", WriteCommon.ConvertToJe(qingBiaoData.DicData["Gzl"]));
                dicDetails.Add("Gzlbfb", qingBiaoData.DicData["Gzlbfb"]);
                dicDetails.Add("Jfbfb", qingBiaoData.DicData["Jfbfb"]);
                // Fl uses ConvertToFl rather than ConvertToJe, so it is formatted apart from the
                // amount columns.
                dicDetails.Add("Fl", WriteCommon.ConvertToFl(qingBiaoData.Fl.ToString()));
                dicDetails.Add("Hj", WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()));
                report.GetRowMaps().Add(dicDetails);
                totalJe += qingBiaoData.Hj;

            }
            report.SetRowMap(new Dictionary<string, string>());
            report.GetRowMap().Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalJe, 2).ToString()));
            report.GetRowMap().Add("BbmcValue", WriteConfigHelper.GetProperty("ExcelJgmc") + gc.Mc);
            listReports.Add(report);
            return listReports;
        }
        /// <summary>
        /// Lists the items of ListGfsj as rows, except those whose Fylb is 5. Those items are not
        /// shown and instead supply the footer total.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildFeeReport(ReportData gc, string args1, string args2)
        {
            List<TableContext> listReports = new List<TableContext>();
            TableContext report = new TableContext();
            report.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dicDetails = new Dictionary<string, string>();
            Decimal totalJe = 0m;
            foreach (QingBiaoData qingBiaoData in gc.ListGfsj)
            {
                if (qingBiaoData.Fylb == "5")
                {
                    // This is an assignment, not an addition. The footer shows the Hj of the last
                    // Fylb 5 item and stays 0 when there is none. With rows of Hj 10 and 20 and a
                    // Fylb 5 item of Hj 30, the footer shows 30, not 60.
                    totalJe = qingBiaoData.Hj;
                }
                else
                {
                    dicDetails = new Dictionary<string, string>();
                    dicDetails.Add("Xh", qingBiaoData.Xh);
                    dicDetails.Add("Mc", qingBiaoData.Mc);
                    // Jfbfb is copied unformatted, while Gcl from DicData goes through ConvertToJe
                    // like an amount.
                    dicDetails.Add("Jfbfb", qingBiaoData.DicData["Jfbfb"]);
                    dicDetails.Add("Gcl", WriteCommon.ConvertToJe(qingBiaoData.DicData["Gcl"]));
                    dicDetails.Add("Fl", WriteCommon.ConvertToFl(qingBiaoData.Fl.ToString()));
                    dicDetails.Add("Hj", WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()));
                    report.GetRowMaps().Add(dicDetails);
                }

            }
            // The footer is built the same way as in the other two methods, so the report title
            // matches across all three reports for the same gc.
            report.SetRowMap(new Dictionary<string, string>());
            report.GetRowMap().Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalJe, 2).ToString()));
            report.GetRowMap().Add("BbmcValue", WriteConfigHelper.GetProperty("ExcelJgmc") + gc.Mc);
            listReports.Add(report);
            return listReports;
        }
    }
}
