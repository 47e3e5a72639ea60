/*
 * Turns a ReportData into TableContext objects for report tables. Each method creates a fresh
 * TableContext, sets an empty row list, header map and name list, and puts two prefixed labels in
 * the header from gc.Mc and the "jsdw" entry of gc.xmParent.Xmxx.DicData. Rows are then built as
 * string dictionaries from items of gc.ListCsxm or gc.ListQtxmEx chosen by a PredicateCache
 * filter. Four of the five methods also add a header "xj" holding the rounded, formatted sum of
 * amounts. The methods share no state and can be called in any order.
 */
using DataBaseInterFace.Model;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.CompilerServices;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        #region write数据方法
        /// <summary>
        /// Lists every item that passes HasSubLevelOne, but only items whose DicData "type" is
        /// "2A1" show an amount and count toward the header total. All other rows keep the same
        /// columns with an empty "xj". Example: two "2A1" rows with Hj 3.5 and 1.25 plus one other
        /// row with Hj 9 give a header total built from 4.75, not 13.75.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteAqwm_SHST(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            // The setters run first because every later Add goes through GetRowMaps or GetRowMap.
            TableContext reportData = new TableContext();
            reportData.SetRowMaps(new List<Dictionary<string, string>>());
            reportData.SetRowMap(new Dictionary<string, string>());
            reportData.GetRowMap().Add("qsbs", "区市（局）：" + gc.Mc);
            reportData.GetRowMap().Add("jsdw", "建设单位：" + gc.xmParent.Xmxx.DicData["jsdw"]);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            reportData.SetNameList(new List<string>());
            decimal total = 0;
            foreach (var item in gc.ListCsxm.Where(PredicateCache.Instance.HasSubLevelOne))
            {
                // The Count check runs first and short-circuits, so an item with empty DicData
                // never has "type" looked up and goes to the else branch.
                if (item.DicData.Count != 0 && item.DicData["type"] == "2A1")
                {
                    // Only "2A1" rows add to the total, using the unrounded Hj.
                    total += item.Hj;
                    dic = new Dictionary<string, string>();
                    dic.Add("qsbh", item.Xh);
                    dic.Add("xmmc", item.Bh);
                    dic.Add("dw", item.Dw);
                    dic.Add("jsl", item.Mc);
                    dic.Add("dbcsf", item.DicData["dbcsf"]);
                    // The row amount is formatted from Hj as it is; rounding to two places is
                    // applied only to the header total.
                    dic.Add("xj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    reportData.GetRowMaps().Add(dic);
                }
                else
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("qsbh", item.Xh);
                    dic.Add("xmmc", item.Bh);
                    dic.Add("dw", item.Dw);
                    dic.Add("jsl", item.Mc);
                    // Rows that are not "2A1" and have data are still read for "dbcsf", so they must
                    // carry that key. An empty DicData leaves it blank.
                    dic.Add("dbcsf", item.DicData.Count != 0 ? item.DicData["dbcsf"] : "");
                    // Rows other than "2A1" show no amount, which matches their exclusion from the
                    // total.
                    dic.Add("xj", "");
                    reportData.GetRowMaps().Add(dic);
                }

            }
            // The total is rounded to two places by MathRound before ConvertToJe formats it; with
            // no "2A1" rows it is formatted from zero.
            reportData.GetRowMap().Add("xj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            return reportData;
        }

        /// <summary>
        /// Numbers rows 1, 2, 3 in filter order rather than using the item's Xh, and sums every
        /// row's Hj into the header total. Unlike the previous method, DicData is read for "dbcsf"
        /// with no Count check, so every selected item is expected to carry that key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteQtcs_SHST(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            TableContext reportData = new TableContext();
            reportData.SetRowMaps(new List<Dictionary<string, string>>());
            reportData.SetRowMap(new Dictionary<string, string>());
            reportData.GetRowMap().Add("qsbs", "区市（局）：" + gc.Mc);
            reportData.GetRowMap().Add("jsdw", "建设单位：" + gc.xmParent.Xmxx.DicData["jsdw"]);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            reportData.SetNameList(new List<string>());
            int index = 1;
            decimal total = 0;
            foreach (var item in gc.ListCsxm.Where(PredicateCache.Instance.LevelOneNotSubOne))
            {
                dic = new Dictionary<string, string>();
                // The post-increment makes the first row "1"; index counts only the rows that pass
                // LevelOneNotSubOne.
                dic.Add("qsbh", (index++).ToString());
                dic.Add("xmmc", item.Bh);
                // This row-level "qsbs" is separate from the header map's "qsbs" label, since the
                // two live in different dictionaries.
                dic.Add("qsbs", item.Mc);
                dic.Add("dbcsf", item.DicData["dbcsf"]);
                dic.Add("xj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                total += item.Hj;
                reportData.GetRowMaps().Add(dic);
            }
            reportData.GetRowMap().Add("xj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            return reportData;
        }



        /// <summary>
        /// Produces a fixed set of six rows no matter how many items exist. Five rows show sums,
        /// each over the ListQtxmEx items matched by one PredicateCache filter, and one row is a
        /// placeholder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteQtxm_SHST(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            TableContext reportData = new TableContext();
            reportData.SetRowMaps(new List<Dictionary<string, string>>());
            reportData.SetRowMap(new Dictionary<string, string>());
            reportData.GetRowMap().Add("qsbs", "区市（局）：" + gc.Mc);
            reportData.GetRowMap().Add("jsdw", "建设单位：" + gc.xmParent.Xmxx.DicData["jsdw"]);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            reportData.SetNameList(new List<string>());

            decimal total = 0;
            decimal anqz = 0;
            decimal wmsg = 0;
            decimal ylws = 0;
            decimal jssg = 0;
            decimal qt = 0;
            // Each loop skips items with empty DicData and adds the converted "xj" string of the
            // rest; with no matching items the sum stays zero and its row still appears.
            foreach (var item in gc.ListQtxmEx.Where(PredicateCache.Instance.IsTypeNine))
            {
                if (item.DicData.Count != 0)
                {
                    anqz += WriteCommon.ConvertToDecimal(item.DicData["xj"]);
                }
            }
            foreach (var item in gc.ListQtxmEx.Where(PredicateCache.Instance.IsTypeTen))
            {
                if (item.DicData.Count != 0)
                {
                    wmsg += WriteCommon.ConvertToDecimal(item.DicData["xj"]);
                }
            }
            foreach (var item in gc.ListQtxmEx.Where(PredicateCache.Instance.IsTypeEleven))
            {
                if (item.DicData.Count != 0)
                {
                    ylws += WriteCommon.ConvertToDecimal(item.DicData["xj"]);
                }
            }
            foreach (var item in gc.ListQtxmEx.Where(PredicateCache.Instance.IsTypeHundredOne))
            {
                if (item.DicData.Count != 0)
                {
                    jssg += WriteCommon.ConvertToDecimal(item.DicData["xj"]);
                }
            }
            foreach (var item in gc.ListQtxmEx.Where(PredicateCache.Instance.IsTypeSixteen))
            {
                if (item.DicData.Count != 0)
                {
                    qt += WriteCommon.ConvertToDecimal(item.DicData["xj"]);
                }
            }
            // Only the first two rows are numbered; the rest have an empty "qsbh".
            dic = new Dictionary<string, string>();
            dic.Add("qsbh", "1");
            dic.Add("qsbs", "安全措施费");
            dic.Add("xj", WriteCommon.ConvertToJe(anqz.ToString()));
            dic.Add("qt", "");
            reportData.GetRowMaps().Add(dic);
            dic = new Dictionary<string, string>();
            dic.Add("qsbh", "2");
            dic.Add("qsbs", "文明施工费");
            dic.Add("xj", WriteCommon.ConvertToJe(wmsg.ToString()));
            dic.Add("qt", "");
            reportData.GetRowMaps().Add(dic);
            dic = new Dictionary<string, string>();
            // The third row carries no amount and has no matching sum, so it adds nothing to the
            // total.
            dic.Add("qsbh", "");
            dic.Add("qsbs", "临时设施费");
            dic.Add("xj", "");
            dic.Add("qt", "");
            reportData.GetRowMaps().Add(dic);
            dic = new Dictionary<string, string>();
            dic.Add("qsbh", "");
            dic.Add("qsbs", "夜间施工费");
            // Sums are placed by variable, not by declaration order: ylws fills the fourth row,
            // jssg the fifth and qt the sixth.
            dic.Add("xj", WriteCommon.ConvertToJe(ylws.ToString()));
            dic.Add("qt", "");
            reportData.GetRowMaps().Add(dic);
            dic = new Dictionary<string, string>();
            dic.Add("qsbh", "");
            dic.Add("qsbs", "二次搬运费");
            dic.Add("xj", WriteCommon.ConvertToJe(jssg.ToString()));
            dic.Add("qt", "");
            reportData.GetRowMaps().Add(dic);
            dic = new Dictionary<string, string>();
            dic.Add("qsbh", "");
            dic.Add("qsbs", "雨季施工费");
            dic.Add("xj", WriteCommon.ConvertToJe(qt.ToString()));
            dic.Add("qt", "");
            reportData.GetRowMaps().Add(dic);

            // The total is recomputed from the five sums, replacing the zero it started with. Row
            // amounts are shown unrounded while this total is rounded to two places.
            total = anqz + wmsg + ylws + jssg + qt;
            reportData.GetRowMap().Add("xj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            return reportData;
        }

        /// <summary>
        /// Adds one row per item passing IsTypeNineRow, using the item's own Xh as its number, its
        /// Hj as the amount and DicData "qt" as the last column. The header total sums the same Hj
        /// values. Example: Hj 100 and 20.5 give row amounts from 100 and 20.5 and a total
        /// formatted from 120.5 after rounding.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteZlje_SHST(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            TableContext reportData = new TableContext();
            reportData.SetRowMaps(new List<Dictionary<string, string>>());
            reportData.SetRowMap(new Dictionary<string, string>());
            reportData.GetRowMap().Add("qsbs", "区市（局）：" + gc.Mc);
            reportData.GetRowMap().Add("jsdw", "建设单位：" + gc.xmParent.Xmxx.DicData["jsdw"]);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            reportData.SetNameList(new List<string>());
            decimal total = 0;
            foreach (var item in gc.ListQtxmEx.Where(PredicateCache.Instance.IsTypeNineRow))
            {
                dic = new Dictionary<string, string>();
                dic.Add("qsbh", item.Xh);
                dic.Add("qsbs", item.Mc);
                dic.Add("dw", item.Dw);
                dic.Add("xj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add("qt", item.DicData["qt"]);
                total += item.Hj;
                reportData.GetRowMaps().Add(dic);
            }

            reportData.GetRowMap().Add("xj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            return reportData;
        }

        /// <summary>
        /// Builds detail rows only. No sum is kept and the header map gets no "xj" key, so unlike
        /// the other four methods the header holds just the two labels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteClzg_SHST(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            TableContext reportData = new TableContext();
            reportData.SetRowMaps(new List<Dictionary<string, string>>());
            reportData.SetRowMap(new Dictionary<string, string>());
            reportData.GetRowMap().Add("qsbs", "区市（局）：" + gc.Mc);
            reportData.GetRowMap().Add("jsdw", "建设单位：" + gc.xmParent.Xmxx.DicData["jsdw"]);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            reportData.SetNameList(new List<string>());
            foreach (var item in gc.ListQtxmEx.Where(PredicateCache.Instance.IsTypeTenRow))
            {
                dic = new Dictionary<string, string>();
                dic.Add("qsbh", item.Xh);
                dic.Add("xmmc", item.Bh);
                dic.Add("qsbs", item.Mc);
                dic.Add("csf", item.DicData["csf"]);
                dic.Add("dw", item.Dw);
                // Sl feeds the "zhdbcsf" column and Dj the "jsf" column, and both pass through
                // ConvertToJe like Hj. The three DicData values are added as stored strings.
                dic.Add("zhdbcsf", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dic.Add("csfsfpt", item.DicData["csfsfpt"]);
                dic.Add("zpfyf", item.DicData["zpfyf"]);
                dic.Add("jsf", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("xj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                reportData.GetRowMaps().Add(dic);
            }

            return reportData;
        }

        #endregion
    }
}
