/*
 * Builds one report table from a ReportData: a row-per-item list, a header map holding a title and
 * a grand total, and a count map of group markers. Only entries of ListQtxmEx whose Cj equals 1
 * are read. Items whose Lb matches one of three category constants become a header row, one row
 * per child and a subtotal row. Any other item becomes a single row, laid out by the DicData flag,
 * or no row when the flag matches neither constant. Every amount added to the table also feeds one
 * running total.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using System.Runtime.CompilerServices;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Returns a list that holds exactly one TableContext, even when no item passes the filter;
        /// then the rows are empty and the total is formatted from 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteJrg_YC13(ReportData gc, string args1, string args2)
        {
            List<TableContext> result = new List<TableContext>();
            TableContext page = new TableContext();
            // The name list stays empty here; only the row maps, header map and count map are
            // filled.
            page.SetNameList(new List<string>());
            page.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            page.SetRowMap(new Dictionary<string, string>());
            // The title is the literal "20" followed by Mc and then Bh; for example, Mc "X" and Bh
            // "7" give "20X7".
            page.GetRowMap().Add(ConstHelper.CONST_TABLE_MC, "20" + gc.Mc + "" + gc.Bh + "");

            page.SetCountMap(new Dictionary<string, int>());
            // getVal, getVal1 and getVal2 are per-item subtotals for the three category branches
            // and are reset on each item; getVal3 is the grand total and is kept across items.
            decimal getVal = 0;
            decimal getVal1 = 0;
            decimal getVal2 = 0;
            decimal getVal3 = 0;
            // Items whose Cj is null or not 1 are skipped entirely, so their Hj never reaches the
            // total.
            foreach (QingBiaoData q in gc.ListQtxmEx.Where(i => i.Cj != null && i.Cj.Value == 1))
            {
                getVal = 0;
                getVal1 = 0;
                getVal2 = 0;

                #region 暂估价
                // The three category branches share one layout: header row, child rows, then a
                // subtotal row.
                if (q.Lb == ConstHelper.CONST_DWGCQD_ZGJ)
                {
                    dic = new Dictionary<string, string>();
                    dic.Add(ConstHelper.CONST_TABLE_XH, q.Xh);
                    dic.Add(ConstHelper.CONST_TABLE_MC, q.Mc);
                    dic.Add(ConstHelper.CONST_TABLE_JLDW, "");
                    dic.Add(ConstHelper.CONST_TABLE_GCSL, "");
                    dic.Add(ConstHelper.CONST_TABLE_XMTZ, "");
                    // The header row shows the item's own Hj, but the subtotal row and the grand
                    // total use the sum of the children's Hj, so the two can differ.
                    dic.Add(ConstHelper.CONST_TABLE_DJ, WriteCommon.ConvertToJe(q.Hj.ToString()));
                    page.GetRowMaps().Add(dic);

                    // With no children, the subtotal row is still written, with an amount of 0.
                    foreach (QingBiaoData s in q.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add(ConstHelper.CONST_TABLE_XH, s.Xh);
                        dic.Add(ConstHelper.CONST_TABLE_MC, s.Mc);
                        dic.Add(ConstHelper.CONST_TABLE_JLDW, s.Dw);
                        dic.Add(ConstHelper.CONST_TABLE_GCSL, WriteCommon.ConvertToJe(s.Sl.ToString()));                        
                        dic.Add(ConstHelper.CONST_TABLE_XMTZ, WriteCommon.ConvertToJe(s.Dj.ToString()));
                        dic.Add(ConstHelper.CONST_TABLE_DJ, WriteCommon.ConvertToJe(s.Hj.ToString()));
                        // The raw, unrounded child Hj values are summed; rounding is applied only
                        // when the subtotal is formatted.
                        getVal += s.Hj;

                        page.GetRowMaps().Add(dic);
                    }

                    // Every text column of the subtotal row holds the same marker constant, which
                    // is also the key added to the count map below.
                    dic = new Dictionary<string, string>();
                    dic.Add(ConstHelper.CONST_TABLE_XH, ConstHelper.CONST_TABLE_XM_FBFXM);
                    dic.Add(ConstHelper.CONST_TABLE_MC, ConstHelper.CONST_TABLE_XM_FBFXM);
                    dic.Add(ConstHelper.CONST_TABLE_JLDW, ConstHelper.CONST_TABLE_XM_FBFXM);
                    dic.Add(ConstHelper.CONST_TABLE_GCSL, ConstHelper.CONST_TABLE_XM_FBFXM);
                    dic.Add(ConstHelper.CONST_TABLE_XMTZ, ConstHelper.CONST_TABLE_XM_FBFXM);
                    // The subtotal is rounded to two places before formatting; for example,
                    // children of 100.25 and 50.5 give 150.75.
                    dic.Add(ConstHelper.CONST_TABLE_DJ, WriteCommon.ConvertToJe(WriteCommon.MathRound(getVal, 2).ToString()));
                    // The grand total takes the unrounded subtotal, so the total is rounded only
                    // once, at the end.
                    getVal3 += getVal;
                    page.GetRowMaps().Add(dic);

                    // The ContainsKey guard stops Add from throwing when several items share a
                    // category; the marker is recorded once with count 1.
                    if (!page.GetCountMap().ContainsKey(ConstHelper.CONST_TABLE_XM_FBFXM))
                        page.GetCountMap().Add(ConstHelper.CONST_TABLE_XM_FBFXM, 1);
                }
                #endregion

                #region 计日工
                else if (q.Lb == ConstHelper.CONST_DWGCQD_JRG)
                {
                    dic = new Dictionary<string, string>();
                    dic.Add(ConstHelper.CONST_TABLE_XH, q.Xh);
                    dic.Add(ConstHelper.CONST_TABLE_MC, q.Mc);
                    dic.Add(ConstHelper.CONST_TABLE_JLDW, "");
                    dic.Add(ConstHelper.CONST_TABLE_GCSL, "");
                    dic.Add(ConstHelper.CONST_TABLE_XMTZ, "");
                    dic.Add(ConstHelper.CONST_TABLE_DJ, WriteCommon.ConvertToJe(q.Hj.ToString()));
                    page.GetRowMaps().Add(dic);

                    foreach (QingBiaoData s in q.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add(ConstHelper.CONST_TABLE_XH, s.Xh);
                        dic.Add(ConstHelper.CONST_TABLE_MC, s.Mc);
                        dic.Add(ConstHelper.CONST_TABLE_JLDW, s.Dw);
                        dic.Add(ConstHelper.CONST_TABLE_GCSL, WriteCommon.ConvertToJe(s.Sl.ToString()));
                        dic.Add(ConstHelper.CONST_TABLE_XMTZ, WriteCommon.ConvertToJe(s.Dj.ToString()));
                        dic.Add(ConstHelper.CONST_TABLE_DJ, WriteCommon.ConvertToJe(s.Hj.ToString()));                        
                        // Daywork children add to getVal2, not getVal, so the subtotal of each
                        // category stays in its own variable.
                        getVal2 += s.Hj;
                        page.GetRowMaps().Add(dic);
                    }

                    dic = new Dictionary<string, string>();
                    dic.Add(ConstHelper.CONST_TABLE_XH, ConstHelper.CONST_TABLE_XM_JRGXM);
                    dic.Add(ConstHelper.CONST_TABLE_MC, ConstHelper.CONST_TABLE_XM_JRGXM);
                    dic.Add(ConstHelper.CONST_TABLE_JLDW, ConstHelper.CONST_TABLE_XM_JRGXM);
                    dic.Add(ConstHelper.CONST_TABLE_GCSL, ConstHelper.CONST_TABLE_XM_JRGXM);
                    dic.Add(ConstHelper.CONST_TABLE_XMTZ, ConstHelper.CONST_TABLE_XM_JRGXM);
                    dic.Add(ConstHelper.CONST_TABLE_DJ, WriteCommon.ConvertToJe(WriteCommon.MathRound(getVal2, 2).ToString()));
                    getVal3 += getVal2;
                    page.GetRowMaps().Add(dic);

                    // As in the first category, the marker is added only on its first occurrence.
                    if (!page.GetCountMap().ContainsKey(ConstHelper.CONST_TABLE_XM_JRGXM))
                        page.GetCountMap().Add(ConstHelper.CONST_TABLE_XM_JRGXM, 1);
                }
                #endregion

                #region 总承包服务费
                else if (q.Lb == ConstHelper.CONST_DWGCQD_ZCBFWF)
                {
                    dic = new Dictionary<string, string>();
                    dic.Add(ConstHelper.CONST_TABLE_XH, q.Xh);
                    dic.Add(ConstHelper.CONST_TABLE_MC, q.Mc);
                    dic.Add(ConstHelper.CONST_TABLE_JLDW, "");
                    dic.Add(ConstHelper.CONST_TABLE_GCSL, "");
                    dic.Add(ConstHelper.CONST_TABLE_XMTZ, "");
                    dic.Add(ConstHelper.CONST_TABLE_DJ, WriteCommon.ConvertToJe(q.Hj.ToString()));
                    page.GetRowMaps().Add(dic);

                    foreach (QingBiaoData s in q.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add(ConstHelper.CONST_TABLE_XH, s.Xh);
                        dic.Add(ConstHelper.CONST_TABLE_MC, s.Mc);
                        dic.Add(ConstHelper.CONST_TABLE_JLDW, s.Dw);
                        dic.Add(ConstHelper.CONST_TABLE_GCSL, WriteCommon.ConvertToJe(s.Sl.ToString()));
                        dic.Add(ConstHelper.CONST_TABLE_XMTZ, WriteCommon.ConvertToJe(s.Dj.ToString()));
                        dic.Add(ConstHelper.CONST_TABLE_DJ, WriteCommon.ConvertToJe(s.Hj.ToString()));                        
                        // Service-fee children add to getVal1.
                        getVal1 += s.Hj;
                        page.GetRowMaps().Add(dic);
                    }

                    dic = new Dictionary<string, string>();
                    dic.Add(ConstHelper.CONST_TABLE_XH, ConstHelper.CONST_TABLE_XM_ZCBFXM);
                    dic.Add(ConstHelper.CONST_TABLE_MC, ConstHelper.CONST_TABLE_XM_ZCBFXM);
                    dic.Add(ConstHelper.CONST_TABLE_JLDW, ConstHelper.CONST_TABLE_XM_ZCBFXM);
                    dic.Add(ConstHelper.CONST_TABLE_GCSL, ConstHelper.CONST_TABLE_XM_ZCBFXM);
                    dic.Add(ConstHelper.CONST_TABLE_XMTZ, ConstHelper.CONST_TABLE_XM_ZCBFXM);
                    dic.Add(ConstHelper.CONST_TABLE_DJ, WriteCommon.ConvertToJe(WriteCommon.MathRound(getVal1, 2).ToString()));
                    getVal3 += getVal1;

                    page.GetRowMaps().Add(dic);

                    // The marker is recorded once with count 1, however many service-fee items
                    // appear.
                    if (!page.GetCountMap().ContainsKey(ConstHelper.CONST_TABLE_XM_ZCBFXM))
                        page.GetCountMap().Add(ConstHelper.CONST_TABLE_XM_ZCBFXM, 1);
                }
                #endregion

                #region 单行项目（序号+名称）
                else if (gc.DicData[ConstHelper.CONST_GC_SFDWDGCQDBJZYGC] == ConstHelper.CONST_DWGCQD_ZGJ)
                {
                    // Every text column holds "Xh + separator + Mc", and that same string is the
                    // count-map key, added with count 0.
                    dic = new Dictionary<string, string>();
                    dic.Add(ConstHelper.CONST_TABLE_XH, q.Xh + ConstHelper.CONST_TABLE_XH_MC_SEC + q.Mc);
                    dic.Add(ConstHelper.CONST_TABLE_MC, q.Xh + ConstHelper.CONST_TABLE_XH_MC_SEC + q.Mc);
                    dic.Add(ConstHelper.CONST_TABLE_JLDW, q.Xh + ConstHelper.CONST_TABLE_XH_MC_SEC + q.Mc);
                    dic.Add(ConstHelper.CONST_TABLE_GCSL, q.Xh + ConstHelper.CONST_TABLE_XH_MC_SEC + q.Mc);
                    dic.Add(ConstHelper.CONST_TABLE_XMTZ, q.Xh + ConstHelper.CONST_TABLE_XH_MC_SEC + q.Mc);

                    dic.Add(ConstHelper.CONST_TABLE_DJ, WriteCommon.ConvertToJe(q.Hj.ToString()));
                    page.GetRowMaps().Add(dic);

                    // Single-row items add their own Hj to the total, because they have no child
                    // breakdown.
                    getVal3 += q.Hj;

                    // Two items with the same Xh and Mc share one count-map entry, and the first
                    // one added is kept.
                    if (!page.GetCountMap().ContainsKey(q.Xh + ConstHelper.CONST_TABLE_XH_MC_SEC + q.Mc))
                        page.GetCountMap().Add(q.Xh + ConstHelper.CONST_TABLE_XH_MC_SEC + q.Mc, 0);
                }
                #endregion

                #region 单行项目（名称）
                else if (gc.DicData[ConstHelper.CONST_GC_SFDWDGCQDBJZYGC] == ConstHelper.CONST_DWGCQD_JRG)
                {
                    // Xh keeps its own column, and Mc fills the name column and the three columns
                    // after it.
                    dic = new Dictionary<string, string>();
                    dic.Add(ConstHelper.CONST_TABLE_XH, q.Xh);
                    dic.Add(ConstHelper.CONST_TABLE_MC, q.Mc);
                    dic.Add(ConstHelper.CONST_TABLE_JLDW, q.Mc);
                    dic.Add(ConstHelper.CONST_TABLE_GCSL, q.Mc);
                    dic.Add(ConstHelper.CONST_TABLE_XMTZ, q.Mc);

                    dic.Add(ConstHelper.CONST_TABLE_DJ, WriteCommon.ConvertToJe(q.Hj.ToString()));
                    page.GetRowMaps().Add(dic);

                    // As in the branch above, the item's own Hj goes to the grand total.
                    getVal3 += q.Hj;

                    // The count-map key here is the bare Mc with count 1, so two different items
                    // with the same name share one entry.
                    if (!page.GetCountMap().ContainsKey(q.Mc))
                        page.GetCountMap().Add(q.Mc, 1);
                }
                #endregion
            }
            // The grand total sums the category subtotals and the single-row Hj values, rounded to
            // two places; it goes into the header map, not into the rows.
            page.GetRowMap().Add(ConstHelper.CONST_TABLE_HJ, WriteCommon.ConvertToJe(WriteCommon.MathRound(getVal3, 2).ToString()));
            // The page is added only after all rows and the total are set.
            result.Add(page);

            return result;
        }
    }
}
