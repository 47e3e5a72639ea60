/*
 * Converts the lists held on a Dwgc object into table-shaped ReportData for report pages. Each
 * public method reads one or more lists from gc and filters them with lazy LINQ queries. It emits
 * one string dictionary per row into ListDicData, keyed by column name, and inserts heading,
 * divider or subtotal rows where items are grouped. Every method puts the project name, after a
 * fixed label, under "Mc" in DicData, and six of the nine also store a decimal total under "Hj".
 * The methods share no state, and numbers pass through WriteCommon formatters first, so the result
 * holds only strings.
 */
using DataBaseInterFace.Model;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Alvorio.CreatePdf
{
    [Obfuscation(Exclude = true)]
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// Builds rows for the gc.ListQtxmEx items whose DataType is Jrg, grouping them by Lb. An
        /// item with Lb "1", "2" or "3" gives a heading row, one row per child and a closing
        /// subtotal row. Any other Lb gives a heading row that repeats "Xh、Mc" in all four cells,
        /// then its child rows, with no subtotal; that text also goes into ListData. Children are
        /// read one level deep only.
        /// </summary>
        public ReportData WriteJrg_ZB_YJ(Dwgc gc, string args1, string args2)
        {
            // Each method starts from a fresh ReportData whose ListDicData, DicData and ListData
            // are created here, so callers get empty collections rather than null when nothing
            // matches.
            ReportData RpaData = new ReportData();
            RpaData.ListDicData = new List<Dictionary<string, string>>();
            RpaData.DicData = new Dictionary<string, string>();
            RpaData.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            RpaData.ListData = new List<string>();
            // The Where is lazy: the filter runs as the foreach walks gc.ListQtxmEx, so row order
            // follows that list.
            System.Collections.Generic.IEnumerable<QingBiaoData> list = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg);
            foreach (QingBiaoData data in list)
            {
                // The three numbered branches differ only in the subtotal label. The heading row
                // leaves Dw and Sl empty, so only the child rows carry quantities.
                if (data.Lb == "1")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", data.Xh);
                    dic.Add("Mc", data.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    RpaData.ListDicData.Add(dic);
                    // sl sums the raw decimal Sl of the children before any formatting. Children
                    // with Sl 1.5 and 2.25 give 3.75, and that sum, not the formatted child
                    // strings, feeds the subtotal row.
                    decimal sl = 0;
                    foreach (QingBiaoData qbData in data.Children)
                    {
                        sl = sl + qbData.Sl;
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", qbData.Xh);
                        dic.Add("Mc", qbData.Mc);
                        dic.Add("Dw", qbData.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(qbData.Sl.ToString()));
                        RpaData.ListDicData.Add(dic);
                    }
                    dic = new Dictionary<string, string>();
                    // The subtotal label fills Xh, Mc and Dw alike, so the row has the same text
                    // in every non-numeric cell; only Sl holds the number.
                    dic.Add("Xh", "人工小计");
                    dic.Add("Mc", "人工小计");
                    dic.Add("Dw", "人工小计");
                    // The subtotal goes through WriteCommon.MathRound with 2 and then ConvertToJe.
                    // Child rows pass Sl straight to ConvertToJe, so the two paths can differ in
                    // rounding.
                    dic.Add("Sl", WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 2).ToString()));
                    RpaData.ListDicData.Add(dic);
                }
                else if (data.Lb == "2")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", data.Xh);
                    dic.Add("Mc", data.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    RpaData.ListDicData.Add(dic);
                    decimal sl = 0;
                    foreach (QingBiaoData qbData in data.Children)
                    {
                        sl = sl + qbData.Sl;
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", qbData.Xh);
                        dic.Add("Mc", qbData.Mc);
                        dic.Add("Dw", qbData.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(qbData.Sl.ToString()));
                        RpaData.ListDicData.Add(dic);
                    }
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "材料小计");
                    dic.Add("Mc", "材料小计");
                    dic.Add("Dw", "材料小计");
                    dic.Add("Sl", WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 2).ToString()));
                    RpaData.ListDicData.Add(dic);
                }
                else if (data.Lb == "3")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", data.Xh);
                    dic.Add("Mc", data.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    RpaData.ListDicData.Add(dic);
                    decimal sl = 0;
                    foreach (QingBiaoData qbData in data.Children)
                    {
                        sl = sl + qbData.Sl;
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", qbData.Xh);
                        dic.Add("Mc", qbData.Mc);
                        dic.Add("Dw", qbData.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(qbData.Sl.ToString()));
                        RpaData.ListDicData.Add(dic);
                    }
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "机械小计");
                    dic.Add("Mc", "机械小计");
                    dic.Add("Dw", "机械小计");
                    dic.Add("Sl", WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 2).ToString()));
                    RpaData.ListDicData.Add(dic);
                }
                else
                {
                    dic = new Dictionary<string, string>();
                    // Fallback heading: Xh and Mc are joined with "、". For example, Xh "4" and Mc
                    // "X" give "4、X", and that one string fills all four cells.
                    dic.Add("Xh", data.Xh + "、" + data.Mc);
                    dic.Add("Mc", data.Xh + "、" + data.Mc);
                    dic.Add("Dw", data.Xh + "、" + data.Mc);
                    dic.Add("Sl", data.Xh + "、" + data.Mc);
                    RpaData.ListDicData.Add(dic);
                    // Children in this branch are listed but not summed, since this group has no
                    // subtotal row.
                    foreach (QingBiaoData qbData in data.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", qbData.Xh);
                        dic.Add("Mc", qbData.Mc);
                        dic.Add("Dw", qbData.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(qbData.Sl.ToString()));
                        RpaData.ListDicData.Add(dic);
                    }

                    // ListData gets the heading text only for groups that fall into this branch,
                    // in encounter order. It therefore lists those headings apart from the row
                    // table.
                    RpaData.ListData.Add(data.Xh + "、" + data.Mc);
                }
            }
            return RpaData;
        }
        /// <summary>
        /// Lists the gc.ListQtxmEx items whose DataType is Zcbfwf, one row each, and stores their
        /// summed Hj in DicData. Dj is shown under the Xmjz key, and Fl is formatted with
        /// ConvertToFl rather than ConvertToJe.
        /// </summary>
        public ReportData WriteZcbfwf_YJ(Dwgc gc, string args1, string args2)
        {
            ReportData RpaData = new ReportData();
            RpaData.ListDicData = new System.Collections.Generic.List<Dictionary<string, string>>();
            RpaData.DicData = new Dictionary<string, string>();
            RpaData.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            RpaData.ListData = new List<string>();
            decimal hj = 0;
            System.Collections.Generic.IEnumerable<QingBiaoData> list = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zcbfwf);
            foreach (QingBiaoData data in list)
            {
                // hj sums the raw Hj values. Items of 1200.50 and 300 give 1500.50, which is
                // rounded through MathRound(…, 2) and formatted only after the loop.
                hj = hj + data.Hj;
                dic = new Dictionary<string, string>();
                dic.Add("Xh", data.Xh);
                dic.Add("Mc", data.Mc);
                dic.Add("Xmjz", WriteCommon.ConvertToJe(data.Dj.ToString()));
                // The Dictionary indexer throws KeyNotFoundException when an item's DicData has no
                // "Fwnr", so every Zcbfwf item must carry that key.
                dic.Add("Fwnr", data.DicData["Fwnr"]);
                dic.Add("Fl", WriteCommon.ConvertToFl(data.Fl.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(data.Hj.ToString()));
                RpaData.ListDicData.Add(dic);
            }
            // "Hj" is added to DicData once, after the loop. A second Add with the same key would
            // throw.
            RpaData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            return RpaData;
        }
        /// <summary>
        /// Emits every gc.ListGfsj item as a row, but the DicData total counts only items whose
        /// Fylb is "4" or "5". Rows with Fylb "4" at 100, "1" at 50 and "5" at 20 total 120, while
        /// all three are shown.
        /// </summary>
        public ReportData WriteGfSj_YJ(Dwgc gc, string args1, string args2)
        {
            ReportData RpaData = new ReportData();
            RpaData.ListDicData = new System.Collections.Generic.List<Dictionary<string, string>>();
            RpaData.DicData = new Dictionary<string, string>();
            RpaData.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            RpaData.ListData = new List<string>();
            decimal hj = 0;
            foreach (QingBiaoData data in gc.ListGfsj)
            {
                if(data.Fylb == "4" || data.Fylb == "5")
                {
                    hj = hj + data.Hj;
                }
                dic = new Dictionary<string, string>();
                dic.Add("Xh", data.Xh);
                dic.Add("Mc", data.Mc);
                // Each gc.ListGfsj item needs a "Jsjc" entry in DicData, or the indexer throws
                // KeyNotFoundException.
                dic.Add("Jsjc", data.DicData["Jsjc"]);
                dic.Add("Fl", WriteCommon.ConvertToFl(data.Fl.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(data.Hj.ToString()));
                RpaData.ListDicData.Add(dic);
            }
            RpaData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            return RpaData;
        }

        /// <summary>
        /// Builds the measure-item table in two passes over gc.ListCsxm. The first pass lists items
        /// with Cslb 1, then comes a fixed "单价措施项目" divider row, then items with Cslb 2 with their
        /// children and grandchildren. Every Hj cell and the total are divided by 10000 before
        /// formatting, so 125000 appears as 12.5.
        /// </summary>
        public ReportData WriteCsxm_YJ(Dwgc gc, string args1, string args2)
        {
            ReportData RpaData = new ReportData();
            RpaData.ListDicData = new System.Collections.Generic.List<Dictionary<string, string>>();
            RpaData.DicData = new Dictionary<string, string>();
            RpaData.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            RpaData.ListData = new List<string>();
            decimal hj = 0;          //措施项目合价
            // Pass one emits every Cslb 1 item but adds only 小计 items to hj. Other rows in this
            // pass are shown without being counted.
            System.Collections.Generic.IEnumerable<QingBiaoData> list = gc.ListCsxm.Where(o => o.Cslb == 1);
            foreach (QingBiaoData data in list)
            {
                //小计
                if (data.DataType == EnumDataType.小计)
                {
                    hj = hj + data.Hj;
                }
                dic = new Dictionary<string, string>();
                dic.Add("Xh", data.Xh);
                dic.Add("Bh", data.Bh);
                dic.Add("Mc", data.Mc);
                dic.Add("Dw", data.Dw);
                // In this pass Dj and Sl go through ConvertToJe, whereas the Cslb 2 rows below use
                // ConvertToFl for the same columns.
                dic.Add("Dj", WriteCommon.ConvertToJe(data.Dj.ToString()));
                dic.Add("Sl", WriteCommon.ConvertToJe(data.Sl.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe((data.Hj / 10000).ToString()));
                dic.Add("Bz", "");
                RpaData.ListDicData.Add(dic);
            }
            dic = new Dictionary<string, string>();
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Bh", "");
            dic.Add("Mc", "单价措施项目");
            dic.Add("Dw", "");
            dic.Add("Dj", "");
            dic.Add("Sl", "");
            dic.Add("Hj", "");
            dic.Add("Bz", "");
            // The divider row is added even when no Cslb 2 item exists, so the table always
            // contains it between the two passes.
            RpaData.ListDicData.Add(dic);
            // list now holds a new lazy query; the first one has already been fully consumed by
            // the loop above.
            list = gc.ListCsxm.Where(o => o.Cslb == 2);
            foreach (QingBiaoData data in list)
            {
                // A QingDan item acts as a group heading. Its row shows only Mc and Hj, and its
                // own Hj is not added to hj; its children's Hj are added instead. Children of 100
                // and 200 add 300, whatever the heading's own Hj is.
                if (data.DataType == EnumDataType.QingDan)
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "");
                    dic.Add("Bh", "");
                    dic.Add("Mc", data.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Dj", "");
                    dic.Add("Sl", "");
                    dic.Add("Hj", WriteCommon.ConvertToJe((data.Hj / 10000).ToString()));
                    dic.Add("Bz", "");
                    RpaData.ListDicData.Add(dic);
                    foreach (QingBiaoData qbData in data.Children)         //小计
                    {
                        hj = hj + qbData.Hj;
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", qbData.Xh);
                        dic.Add("Bh", qbData.Bh);
                        dic.Add("Mc", qbData.Mc);
                        dic.Add("Dw", qbData.Dw);
                        dic.Add("Dj", WriteCommon.ConvertToFl(qbData.Dj.ToString()));
                        dic.Add("Sl", WriteCommon.ConvertToFl(qbData.Sl.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe((qbData.Hj / 10000).ToString()));
                        dic.Add("Bz", "");
                        RpaData.ListDicData.Add(dic);
                        // Grandchild rows have a blank Xh and are shown only; their Hj is not
                        // added to hj.
                        foreach (QingBiaoData qbDatas in qbData.Children)
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("Xh", "");
                            dic.Add("Bh", qbDatas.Bh);
                            dic.Add("Mc", qbDatas.Mc);
                            dic.Add("Dw", qbDatas.Dw);
                            dic.Add("Dj", WriteCommon.ConvertToFl(qbDatas.Dj.ToString()));
                            dic.Add("Sl", WriteCommon.ConvertToFl(qbDatas.Sl.ToString()));
                            dic.Add("Hj", WriteCommon.ConvertToJe((qbDatas.Hj / 10000).ToString()));
                            dic.Add("Bz", "");
                            RpaData.ListDicData.Add(dic);
                        }
                    }
                }
                else
                {
                    // A non-QingDan item in pass two counts its own Hj. Its children are listed
                    // beneath it with a blank Xh and are not added.
                    hj = hj + data.Hj;
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", data.Xh);
                    dic.Add("Bh", data.Bh);
                    dic.Add("Mc", data.Mc);
                    dic.Add("Dw", data.Dw);
                    dic.Add("Dj", WriteCommon.ConvertToFl(data.Dj.ToString()));
                    dic.Add("Sl", WriteCommon.ConvertToFl(data.Sl.ToString()));
                    dic.Add("Hj", WriteCommon.ConvertToJe((data.Hj / 10000).ToString()));
                    dic.Add("Bz", "");
                    RpaData.ListDicData.Add(dic);
                    foreach (QingBiaoData qbData in data.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", "");
                        dic.Add("Bh", qbData.Bh);
                        dic.Add("Mc", qbData.Mc);
                        dic.Add("Dw", qbData.Dw);
                        dic.Add("Dj", WriteCommon.ConvertToFl(qbData.Dj.ToString()));
                        dic.Add("Sl", WriteCommon.ConvertToFl(qbData.Sl.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe((qbData.Hj / 10000).ToString()));
                        dic.Add("Bz", "");
                        RpaData.ListDicData.Add(dic);
                    }
                }
            }
            // The total is hj / 10000 formatted directly, without the MathRound step the other
            // totals use. It covers the 小计 items from pass one and the counted items from pass
            // two.
            RpaData.DicData.Add("Hj", WriteCommon.ConvertToJe((hj / 10000).ToString()));
            return RpaData;
        }
        /// <summary>
        /// Uses the same two passes and divider row as WriteCsxm_YJ, but rows carry only Xh, Bh,
        /// Mc, Dw and an empty Bz, with no numeric columns, and DicData gets no Hj entry.
        /// Grandchildren of QingDan items and children of other Cslb 2 items are not listed.
        /// </summary>
        public ReportData WriteCsxm_ZB_YJ(Dwgc gc, string args1, string args2)
        {
            ReportData RpaData = new ReportData();
            RpaData.ListDicData = new System.Collections.Generic.List<Dictionary<string, string>>();
            RpaData.DicData = new Dictionary<string, string>();
            RpaData.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            RpaData.ListData = new List<string>();
            decimal hj = 0;          //措施项目合价
            System.Collections.Generic.IEnumerable<QingBiaoData> list = gc.ListCsxm.Where(o => o.Cslb == 1);
            foreach (QingBiaoData data in list)
            {
                //小计
                if (data.DataType == EnumDataType.小计)
                {
                    hj = hj + data.Hj;
                }
                dic = new Dictionary<string, string>();
                dic.Add("Xh", data.Xh);
                dic.Add("Bh", data.Bh);
                dic.Add("Mc", data.Mc);
                dic.Add("Dw", data.Dw);
                dic.Add("Bz", "");
                RpaData.ListDicData.Add(dic);
            }
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Bh", "");
            dic.Add("Mc", "单价措施项目");
            dic.Add("Dw", "");
            dic.Add("Bz", "");
            RpaData.ListDicData.Add(dic);
            list = gc.ListCsxm.Where(o => o.Cslb == 2);
            foreach (QingBiaoData data in list)
            {
                if (data.DataType == EnumDataType.QingDan)
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "");
                    dic.Add("Bh", "");
                    dic.Add("Mc", data.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Bz", "");
                    RpaData.ListDicData.Add(dic);
                    foreach (QingBiaoData child in data.Children)         //小计
                    {
                        hj = hj + child.Hj;
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", child.Xh);
                        dic.Add("Bh", child.Bh);
                        dic.Add("Mc", child.Mc);
                        dic.Add("Dw", child.Dw);
                        dic.Add("Bz", "");
                        RpaData.ListDicData.Add(dic);
                    }
                }
                else
                {
                    hj = hj + data.Hj;
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", data.Xh);
                    dic.Add("Bh", data.Bh);
                    dic.Add("Mc", data.Mc);
                    dic.Add("Dw", data.Dw);
                    dic.Add("Bz", "");
                    RpaData.ListDicData.Add(dic);
                }
            }
            return RpaData;
        }

        /// <summary>
        /// Lists the gc.ListQtxm items of DataType Qtxm and expands some with detail rows from
        /// gc.ListQtxmEx, chosen by Xmlb. Xmlb "1" pulls Zlje items, "2.2" pulls Zygczg items and
        /// "4" pulls Zcbfwf items. Items with Xmlb "5" are dropped entirely.
        /// </summary>
        public ReportData WriteQtxm_YJ(Dwgc gc, string args1, string args2)
        {
            ReportData RpaData = new ReportData();
            RpaData.ListDicData = new System.Collections.Generic.List<Dictionary<string, string>>();
            RpaData.DicData = new Dictionary<string, string>();
            RpaData.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            RpaData.ListData = new List<string>();
            decimal hj = 0;
            System.Collections.Generic.IEnumerable<QingBiaoData> list = gc.ListQtxm.Where(o => o.DataType == EnumDataType.Qtxm);
            foreach (QingBiaoData data in list)
            {
                // The total skips Xmlb "5", "2.2" and "2.1", yet "2.1" and "2.2" items still get
                // rows below, so they are shown without being counted. Items with Xmlb "1" at
                // 1000, "2.1" at 400 and "4" at 50 total 1050.
                if (data.Xmlb != "5" && data.Xmlb != "2.2" && data.Xmlb != "2.1")
                {
                    hj = hj + data.Hj;
                }

                if (data.Xmlb != "5")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", data.Xh);
                    dic.Add("Mc", data.Mc);
                    dic.Add("Hj", WriteCommon.ConvertToJe(data.Hj.ToString()));
                    dic.Add("Bz", "");
                    RpaData.ListDicData.Add(dic);

                    if (data.Xmlb == "1")       //暂列金额
                    {
                        // Detail rows are items from gc.ListQtxmEx, not children of data. The
                        // query runs again for each matching parent, so two Xmlb "1" items would
                        // each repeat the full Zlje list. Detail Hj never enters hj.
                        System.Collections.Generic.IEnumerable<QingBiaoData> qList = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zlje);
                        foreach (QingBiaoData qingdata in qList)
                        {
                            dic = new Dictionary<string, string>();
                            // The detail Xh joins the parent and detail numbers with a dot, so
                            // parent "1" and detail "2" give "1.2".
                            dic.Add("Xh", data.Xh + "." + qingdata.Xh);
                            dic.Add("Mc", qingdata.Mc);
                            dic.Add("Hj", WriteCommon.ConvertToJe(qingdata.Hj.ToString()));
                            dic.Add("Bz", "");
                            RpaData.ListDicData.Add(dic);
                        }
                    }
                    else if (data.Xmlb == "2.2")      //分包专业工程
                    {
                        System.Collections.Generic.IEnumerable<QingBiaoData> qList = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zygczg);
                        foreach (QingBiaoData qingdata in qList)
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("Xh", data.Xh + "." + qingdata.Xh);
                            dic.Add("Mc", qingdata.Mc);
                            dic.Add("Hj", WriteCommon.ConvertToJe(qingdata.Hj.ToString()));
                            dic.Add("Bz", "");
                            RpaData.ListDicData.Add(dic);
                        }
                    }
                    else if (data.Xmlb == "4")      //总承包服务费
                    {
                        System.Collections.Generic.IEnumerable<QingBiaoData> qList = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zcbfwf);
                        foreach (QingBiaoData qingdata in qList)
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("Xh", data.Xh + "." + qingdata.Xh);
                            dic.Add("Mc", qingdata.Mc);
                            dic.Add("Hj", WriteCommon.ConvertToJe(qingdata.Hj.ToString()));
                            dic.Add("Bz", "");
                            RpaData.ListDicData.Add(dic);
                        }
                    }
                }
            }
            RpaData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            return RpaData;
        }
        /// <summary>
        /// Emits the same rows and Xmlb expansion as WriteQtxm_YJ, but without the Bz column and
        /// with no total in DicData.
        /// </summary>
        public ReportData WriteQtxm_ZB_YJ(Dwgc gc, string args1, string args2)
        {
            ReportData RpaData = new ReportData();
            RpaData.ListDicData = new System.Collections.Generic.List<Dictionary<string, string>>();
            RpaData.DicData = new Dictionary<string, string>();
            RpaData.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            RpaData.ListData = new List<string>();
            System.Collections.Generic.IEnumerable<QingBiaoData> list = gc.ListQtxm.Where(o => o.DataType == EnumDataType.Qtxm);
            foreach (QingBiaoData data in list)
            {
                if (data.Xmlb != "5")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", data.Xh);
                    dic.Add("Mc", data.Mc);
                    dic.Add("Hj", WriteCommon.ConvertToJe(data.Hj.ToString()));
                    RpaData.ListDicData.Add(dic);

                    if (data.Xmlb == "1")       //暂列金额
                    {
                        System.Collections.Generic.IEnumerable<QingBiaoData> qList = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zlje);
                        foreach (QingBiaoData qingdata in qList)
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("Xh", data.Xh + "." + qingdata.Xh);
                            dic.Add("Mc", qingdata.Mc);
                            dic.Add("Hj", WriteCommon.ConvertToJe(qingdata.Hj.ToString()));
                            RpaData.ListDicData.Add(dic);
                        }
                    }
                    else if (data.Xmlb == "2.2")      //分包专业工程
                    {
                        System.Collections.Generic.IEnumerable<QingBiaoData> qList = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zygczg);
                        foreach (QingBiaoData qingdata in qList)
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("Xh", data.Xh + "." + qingdata.Xh);
                            dic.Add("Mc", qingdata.Mc);
                            dic.Add("Hj", WriteCommon.ConvertToJe(qingdata.Hj.ToString()));
                            RpaData.ListDicData.Add(dic);
                        }
                    }
                    else if (data.Xmlb == "4")      //总承包服务费
                    {
                        System.Collections.Generic.IEnumerable<QingBiaoData> qList = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zcbfwf);
                        foreach (QingBiaoData qingdata in qList)
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("Xh", data.Xh + "." + qingdata.Xh);
                            dic.Add("Mc", qingdata.Mc);
                            dic.Add("Hj", WriteCommon.ConvertToJe(qingdata.Hj.ToString()));
                            RpaData.ListDicData.Add(dic);
                        }
                    }
                }
            }
            return RpaData;
        }

        /// <summary>
        /// Lists gc.ListRcjhzMx items except those whose Dw is "%" or whose Rcjlb is "5", numbering
        /// them and storing the sum of their Hj in DicData.
        /// </summary>
        public ReportData WriteRcjhz_YJ(Dwgc gc, string args1, string args2)
        {
            ReportData RpaData = new ReportData();
            RpaData.ListDicData = new System.Collections.Generic.List<Dictionary<string, string>>();
            RpaData.DicData = new Dictionary<string, string>();
            RpaData.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            RpaData.ListData = new List<string>();
            decimal hj = 0;
            int index = 1;
            System.Collections.Generic.IEnumerable<QingBiaoData> list = gc.ListRcjhzMx.Where(o => o.Dw != "%" && o.Rcjlb != "5");
            foreach (QingBiaoData data in list)
            {
                hj = hj + data.Hj;
                dic = new Dictionary<string, string>();
                // Xh is a running counter from 1 rather than the item's own Xh, so numbering stays
                // consecutive past skipped items. If the second source item is filtered out, the
                // third is shown as 2.
                dic.Add("Xh", (index++).ToString());
                dic.Add("Bh", data.Bh);
                dic.Add("Mc", data.Mc);
                dic.Add("Dw", data.Dw);
                // Sl, Dj and Hj all go through ConvertToJe here.
                dic.Add("Sl", WriteCommon.ConvertToJe(data.Sl.ToString()));
                dic.Add("Dj", WriteCommon.ConvertToJe(data.Dj.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(data.Hj.ToString()));
                RpaData.ListDicData.Add(dic);
            }
            RpaData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            return RpaData;
        }
        /// <summary>
        /// Uses the same layout and numbering as WriteRcjhz_YJ but selects items flagged in DicData
        /// under "Zyclbz", still excluding Rcjlb "5". Items with Dw "%" are not excluded here.
        /// </summary>
        public ReportData WriteZyRcjhz_YJ(Dwgc gc, string args1, string args2)
        {
            ReportData RpaData = new ReportData();
            RpaData.ListDicData = new System.Collections.Generic.List<Dictionary<string, string>>();
            RpaData.DicData = new Dictionary<string, string>();
            RpaData.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            RpaData.ListData = new List<string>();
            decimal hj = 0;
            int index = 1;
            // The flag test is an exact string match on "true", so "True" does not select an item.
            // The DicData lookup runs before the Rcjlb test, so every item, including Rcjlb "5"
            // ones, needs a "Zyclbz" key, or enumeration throws KeyNotFoundException.
            System.Collections.Generic.IEnumerable<QingBiaoData> list = gc.ListRcjhzMx.Where(o => o.DicData["Zyclbz"] == "true" && o.Rcjlb != "5");
            foreach (QingBiaoData data in list)
            {
                hj = hj + data.Hj;
                dic = new Dictionary<string, string>();
                dic.Add("Xh", (index++).ToString());
                dic.Add("Bh", data.Bh);
                dic.Add("Mc", data.Mc);
                dic.Add("Dw", data.Dw);
                dic.Add("Sl", WriteCommon.ConvertToJe(data.Sl.ToString()));
                dic.Add("Dj", WriteCommon.ConvertToJe(data.Dj.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(data.Hj.ToString()));
                RpaData.ListDicData.Add(dic);
            }
            // The total covers only the selected rows and is rounded through MathRound(…, 2)
            // before ConvertToJe.
            RpaData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            return RpaData;
        }
    }
}
