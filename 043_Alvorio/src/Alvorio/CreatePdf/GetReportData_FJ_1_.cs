/*
 * Turns a project's ReportData into the rows of one cost table for the PDF report. It takes the
 * measure items whose Fl matches a fixed category text, groups them by Xmlb, and works out a
 * subtotal for each of eight recognised groups plus a grand total. The result is a one-element
 * list holding a TableContext. Its RowMap carries table-level values, the caption and the grand
 * total, and its RowMaps carry the rows in print order. That order is a grand-total row, then for
 * each recognised group a numbered heading row with its subtotal, followed by one row per item;
 * every row uses the same eight JsReplace keys.
 */
using System;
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
        /// Returns null instead of a list for projects whose Gcfl value is Gcfl._03, so callers
        /// must handle a null result. Otherwise every subtotal and the grand total are computed
        /// before any row is written, because the first row printed is the grand total. args1 and
        /// args2 are accepted but not read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteZjcs_YC13(ReportData gc, string args1, string args2)
        {
            // Checked before any other work, so no table at all is produced for this project
            // class.
            if (gc.DicData[JsReplace.Gcfl] == Gcfl._03)
            {
                return null;
            }

            // Only one table is built; this list just wraps it for the caller.
            List<TableContext> Pa_ReportList = new List<TableContext>();
            TableContext Pa_ReportData = new TableContext();
            // Both collections are created here, before any Add through GetRowMaps() and
            // GetRowMap(); the later Add calls depend on them existing.
            Pa_ReportData.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic_Entry = new Dictionary<string, string>();
            Pa_ReportData.SetRowMap(new Dictionary<string, string>());
            // Table caption, combining the project name Mc and code Bh with the money unit stated
            // as yuan.
            Pa_ReportData.GetRowMap().Add(JsReplace.Gcmc, "工程名称：" + gc.Mc + "，工程编码：" + gc.Bh + "，金额单位：元");
            // Grand total, assigned only after all eight subtotals are known.
            decimal hj = 0;
            // Heading number. It advances only when a recognised group writes its heading, so
            // numbering has no gaps when some groups are absent.
            int count = 1;
            // One subtotal slot per recognised group. A group with no items keeps 0 here and
            // writes no rows below.
            decimal QyslF1 = 0;
            decimal QyslF2 = 0;
            decimal QyslF3 = 0;
            decimal QyslF4 = 0;
            decimal QyslF5 = 0;
            decimal QyslF6 = 0;
            decimal QyslF7 = 0;
            decimal QyslF8 = 0;

            // Items grouped by their Xmlb value. A key is created the first time a value is seen,
            // so only groups that actually occur get an entry.
            Dictionary<string, List<QingBiaoData>> QyslDic = new Dictionary<string, List<QingBiaoData>>();
            // Only items whose Fl equals this category text are taken. Every other item in
            // ListCsxm is left out of both the totals and the rows.
            foreach (var item in gc.ListCsxm.Where(p => p.Fl == "水环境治理成本核算" || p.Fl == "水环境治理成本核算"))
            {
                if (!QyslDic.ContainsKey(item.Xmlb))
                {
                    QyslDic.Add(item.Xmlb, new List<QingBiaoData>());
                }
                // An item already in its group is not added again, so a repeated entry in ListCsxm
                // is neither summed nor printed twice.
                if (!QyslDic[item.Xmlb].Contains(item))
                {
                    QyslDic[item.Xmlb].Add(item);
                }
            }
            // Fills each slot from SumJe_YC13, which receives the key and the whole grouping. A
            // key matching none of the eight HuanJing names gets no slot and, in the second loop,
            // no rows.
            foreach (var item in QyslDic.Keys)
            {
                if (item == HuanJing.JiBenQian)
                {
                    QyslF1 = SumJe_YC13(item, QyslDic);
                }
                if (item == HuanJing.RenGong)
                {
                    QyslF2 = SumJe_YC13(item, QyslDic);
                }
                if (item == HuanJing.CaiLiao)
                {
                    QyslF3 = SumJe_YC13(item, QyslDic);
                }
                if (item == HuanJing.YiQi)
                {
                    QyslF4 = SumJe_YC13(item, QyslDic);
                }
                if (item == HuanJing.QiTaZhuJeCuoShi)
                {
                    QyslF5 = SumJe_YC13(item, QyslDic);
                }
                if (item == HuanJing.GuZiZhuJeCuoshi)
                {
                    QyslF6 = SumJe_YC13(item, QyslDic);
                }
                if (item == HuanJing.ZanZuFei)
                {
                    QyslF7 = SumJe_YC13(item, QyslDic);
                }
                if (item == HuanJing.XiaoHao)
                {
                    QyslF8 = SumJe_YC13(item, QyslDic);
                }
            }
            // Only the eight slots enter the grand total. Example: RenGong summing to 1200 and
            // CaiLiao to 300.5, with the other groups absent, gives hj = 1500.5.
            hj = QyslF1 + QyslF2 + QyslF3 + QyslF4 + QyslF5 + QyslF6 + QyslF7 + QyslF8;

            // First row: the grand total, with no number or name, so it sits as a summary line
            // above the groups.
            dic_Entry = new Dictionary<string, string>();
            dic_Entry.Add(JsReplace.Num, "");
            dic_Entry.Add(JsReplace.Mc, "");
            dic_Entry.Add(JsReplace.Xs, "");
            dic_Entry.Add(JsReplace.Fl, "");
            // Passed through WriteCommon.MathRound with 2 before ConvertToJe formats it, as the
            // group headings are. Item rows below skip the MathRound step and format Hj directly.
            dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            dic_Entry.Add(JsReplace.Jsj, "");
            dic_Entry.Add(JsReplace.sjj, "");
            dic_Entry.Add(JsReplace.bz, "");
            Pa_ReportData.GetRowMaps().Add(dic_Entry);

            // Group order in the table follows QyslDic.Keys, not the order of the checks below.
            // Example: if the keys come out as RenGong then CaiLiao, RenGong's heading gets Num 1
            // and CaiLiao's gets Num 2.
            foreach (var item in QyslDic.Keys)
            {
                // Each recognised group writes the same shape: a heading row with count as Num,
                // the group name as Mc and its subtotal as Je, then one row per item in the group.
                if (item == HuanJing.JiBenQian)
                {
                    dic_Entry = new Dictionary<string, string>();
                    // count++ supplies the current number and then advances it; adding "" turns it
                    // into text.
                    dic_Entry.Add(JsReplace.Num, count++ + "");
                    dic_Entry.Add(JsReplace.Mc, HuanJing.JiBenQian);
                    dic_Entry.Add(JsReplace.Xs, "");
                    dic_Entry.Add(JsReplace.Fl, "");
                    dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(WriteCommon.MathRound(QyslF1, 2).ToString()));
                    dic_Entry.Add(JsReplace.Jsj, "");
                    dic_Entry.Add(JsReplace.sjj, "");
                    dic_Entry.Add(JsReplace.bz, "");
                    Pa_ReportData.GetRowMaps().Add(dic_Entry);
                    // Item rows follow their heading in the order they were added to the group,
                    // which is their order in the filtered ListCsxm.
                    foreach (var item2 in QyslDic[item])
                    {
                        dic_Entry = new Dictionary<string, string>();
                        // Item rows use the item's own Bh as their number, so they take no part in
                        // the count sequence.
                        dic_Entry.Add(JsReplace.Num, item2.Bh);
                        dic_Entry.Add(JsReplace.Mc, item2.Mc);
                        dic_Entry.Add(JsReplace.Xs, "");
                        // Fl is converted through WriteCommon.ConvertToFl for display; heading
                        // rows leave this column blank.
                        dic_Entry.Add(JsReplace.Fl, WriteCommon.ConvertToFl(item2.Fl.ToString()));
                        dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        dic_Entry.Add(JsReplace.Jsj, "");
                        dic_Entry.Add(JsReplace.sjj, "");
                        // The remark is read from the item's DicData under the bz key, which each
                        // item must carry for this lookup. Heading rows leave the remark blank.
                        dic_Entry.Add(JsReplace.bz, item2.DicData[JsReplace.bz]);
                        Pa_ReportData.GetRowMaps().Add(dic_Entry);
                    }
                }
                // Same layout as the block above, with QyslF2 as the heading amount. count+++""
                // parses as count++ + "".
                if (item == HuanJing.RenGong)
                {
                    dic_Entry = new Dictionary<string, string>();
                    dic_Entry.Add(JsReplace.Num, count+++"");
                    dic_Entry.Add(JsReplace.Mc, HuanJing.RenGong);
                    dic_Entry.Add(JsReplace.Xs, "");
                    dic_Entry.Add(JsReplace.Fl, "");
                    dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(WriteCommon.MathRound(QyslF2, 2).ToString()));
                    dic_Entry.Add(JsReplace.Jsj, "");
                    dic_Entry.Add(JsReplace.sjj, "");
                    dic_Entry.Add(JsReplace.bz, "");
                    Pa_ReportData.GetRowMaps().Add(dic_Entry);
                    foreach (var item2 in QyslDic[item])
                    {
                        dic_Entry = new Dictionary<string, string>();
                        dic_Entry.Add(JsReplace.Num, item2.Bh);
                        dic_Entry.Add(JsReplace.Mc, item2.Mc);
                        dic_Entry.Add(JsReplace.Xs, "");
                        dic_Entry.Add(JsReplace.Fl, WriteCommon.ConvertToFl(item2.Fl.ToString()));
                        dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        dic_Entry.Add(JsReplace.Jsj, "");
                        dic_Entry.Add(JsReplace.sjj, "");
                        dic_Entry.Add(JsReplace.bz, item2.DicData[JsReplace.bz]);
                        Pa_ReportData.GetRowMaps().Add(dic_Entry);
                    }
                }
                // Same layout, with QyslF3 as the heading amount and CaiLiao as the heading name.
                if (item == HuanJing.CaiLiao)
                {
                    dic_Entry = new Dictionary<string, string>();
                    dic_Entry.Add(JsReplace.Num, count+++"");
                    dic_Entry.Add(JsReplace.Mc, HuanJing.CaiLiao);
                    dic_Entry.Add(JsReplace.Xs, "");
                    dic_Entry.Add(JsReplace.Fl, "");
                    dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(WriteCommon.MathRound(QyslF3, 2).ToString()));
                    dic_Entry.Add(JsReplace.Jsj, "");
                    dic_Entry.Add(JsReplace.sjj, "");
                    dic_Entry.Add(JsReplace.bz, "");
                    Pa_ReportData.GetRowMaps().Add(dic_Entry);
                    foreach (var item2 in QyslDic[item])
                    {
                        dic_Entry = new Dictionary<string, string>();
                        dic_Entry.Add(JsReplace.Num, item2.Bh);
                        dic_Entry.Add(JsReplace.Mc, item2.Mc);
                        dic_Entry.Add(JsReplace.Xs, "");
                        dic_Entry.Add(JsReplace.Fl, WriteCommon.ConvertToFl(item2.Fl.ToString()));
                        dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        dic_Entry.Add(JsReplace.Jsj, "");
                        dic_Entry.Add(JsReplace.sjj, "");
                        dic_Entry.Add(JsReplace.bz, item2.DicData[JsReplace.bz]);
                        Pa_ReportData.GetRowMaps().Add(dic_Entry);
                    }
                }
                // Same layout, with QyslF4 as the heading amount and YiQi as the heading name.
                if (item == HuanJing.YiQi)
                {
                    dic_Entry = new Dictionary<string, string>();
                    dic_Entry.Add(JsReplace.Num, count+++"");
                    dic_Entry.Add(JsReplace.Mc, HuanJing.YiQi);
                    dic_Entry.Add(JsReplace.Xs, "");
                    dic_Entry.Add(JsReplace.Fl, "");
                    dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(WriteCommon.MathRound(QyslF4, 2).ToString()));
                    dic_Entry.Add(JsReplace.Jsj, "");
                    dic_Entry.Add(JsReplace.sjj, "");
                    dic_Entry.Add(JsReplace.bz, "");
                    Pa_ReportData.GetRowMaps().Add(dic_Entry);
                    foreach (var item2 in QyslDic[item])
                    {
                        dic_Entry = new Dictionary<string, string>();
                        dic_Entry.Add(JsReplace.Num, item2.Bh);
                        dic_Entry.Add(JsReplace.Mc, item2.Mc);
                        dic_Entry.Add(JsReplace.Xs, "");
                        dic_Entry.Add(JsReplace.Fl, WriteCommon.ConvertToFl(item2.Fl.ToString()));
                        dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        dic_Entry.Add(JsReplace.Jsj, "");
                        dic_Entry.Add(JsReplace.sjj, "");
                        dic_Entry.Add(JsReplace.bz, item2.DicData[JsReplace.bz]);
                        Pa_ReportData.GetRowMaps().Add(dic_Entry);
                    }
                }
                // Same layout, with QyslF5 as the heading amount and QiTaZhuJeCuoShi as the
                // heading name.
                if (item == HuanJing.QiTaZhuJeCuoShi)
                {
                    dic_Entry = new Dictionary<string, string>();
                    dic_Entry.Add(JsReplace.Num, count+++"");
                    dic_Entry.Add(JsReplace.Mc, HuanJing.QiTaZhuJeCuoShi);
                    dic_Entry.Add(JsReplace.Xs, "");
                    dic_Entry.Add(JsReplace.Fl, "");
                    dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(WriteCommon.MathRound(QyslF5, 2).ToString()));
                    dic_Entry.Add(JsReplace.Jsj, "");
                    dic_Entry.Add(JsReplace.sjj, "");
                    dic_Entry.Add(JsReplace.bz, "");
                    Pa_ReportData.GetRowMaps().Add(dic_Entry);
                    foreach (var item2 in QyslDic[item])
                    {
                        dic_Entry = new Dictionary<string, string>();
                        dic_Entry.Add(JsReplace.Num, item2.Bh);
                        dic_Entry.Add(JsReplace.Mc, item2.Mc);
                        dic_Entry.Add(JsReplace.Xs, "");
                        dic_Entry.Add(JsReplace.Fl, WriteCommon.ConvertToFl(item2.Fl.ToString()));
                        dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        dic_Entry.Add(JsReplace.Jsj, "");
                        dic_Entry.Add(JsReplace.sjj, "");
                        dic_Entry.Add(JsReplace.bz, item2.DicData[JsReplace.bz]);
                        Pa_ReportData.GetRowMaps().Add(dic_Entry);
                    }
                }
                // Same layout, with QyslF6 as the heading amount and GuZiZhuJeCuoshi as the
                // heading name.
                if (item == HuanJing.GuZiZhuJeCuoshi)
                {
                    dic_Entry = new Dictionary<string, string>();
                    dic_Entry.Add(JsReplace.Num, count+++"");
                    dic_Entry.Add(JsReplace.Mc, HuanJing.GuZiZhuJeCuoshi);
                    dic_Entry.Add(JsReplace.Xs, "");
                    dic_Entry.Add(JsReplace.Fl, "");
                    dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(WriteCommon.MathRound(QyslF6, 2).ToString()));
                    dic_Entry.Add(JsReplace.Jsj, "");
                    dic_Entry.Add(JsReplace.sjj, "");
                    dic_Entry.Add(JsReplace.bz, "");
                    Pa_ReportData.GetRowMaps().Add(dic_Entry);
                    foreach (var item2 in QyslDic[item])
                    {
                        dic_Entry = new Dictionary<string, string>();
                        dic_Entry.Add(JsReplace.Num, item2.Bh);
                        dic_Entry.Add(JsReplace.Mc, item2.Mc);
                        dic_Entry.Add(JsReplace.Xs, "");
                        dic_Entry.Add(JsReplace.Fl, WriteCommon.ConvertToFl(item2.Fl.ToString()));
                        dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        dic_Entry.Add(JsReplace.Jsj, "");
                        dic_Entry.Add(JsReplace.sjj, "");
                        dic_Entry.Add(JsReplace.bz, item2.DicData[JsReplace.bz]);
                        Pa_ReportData.GetRowMaps().Add(dic_Entry);
                    }
                }
                
                // Same layout, with QyslF7 as the heading amount and ZanZuFei as the heading name.
                if (item == HuanJing.ZanZuFei)
                {
                    dic_Entry = new Dictionary<string, string>();
                    dic_Entry.Add(JsReplace.Num, count+++"");
                    dic_Entry.Add(JsReplace.Mc, HuanJing.ZanZuFei);
                    dic_Entry.Add(JsReplace.Xs, "");
                    dic_Entry.Add(JsReplace.Fl, "");
                    dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(WriteCommon.MathRound(QyslF7, 2).ToString()));
                    dic_Entry.Add(JsReplace.Jsj, "");
                    dic_Entry.Add(JsReplace.sjj, "");
                    dic_Entry.Add(JsReplace.bz, "");
                    Pa_ReportData.GetRowMaps().Add(dic_Entry);
                    foreach (var item2 in QyslDic[item])
                    {
                        dic_Entry = new Dictionary<string, string>();
                        dic_Entry.Add(JsReplace.Num, item2.Bh);
                        dic_Entry.Add(JsReplace.Mc, item2.Mc);
                        dic_Entry.Add(JsReplace.Xs, "");
                        dic_Entry.Add(JsReplace.Fl, WriteCommon.ConvertToFl(item2.Fl.ToString()));
                        dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        dic_Entry.Add(JsReplace.Jsj, "");
                        dic_Entry.Add(JsReplace.sjj, "");
                        dic_Entry.Add(JsReplace.bz, item2.DicData[JsReplace.bz]);
                        Pa_ReportData.GetRowMaps().Add(dic_Entry);
                    }
                }
                // Same layout, with QyslF8 as the heading amount and XiaoHao as the heading name.
                // This is the last of the eight recognised groups; other keys produce nothing.
                if (item == HuanJing.XiaoHao)
                {
                    dic_Entry = new Dictionary<string, string>();
                    dic_Entry.Add(JsReplace.Num, count+++"");
                    dic_Entry.Add(JsReplace.Mc, HuanJing.XiaoHao);
                    dic_Entry.Add(JsReplace.Xs, "");
                    dic_Entry.Add(JsReplace.Fl, "");
                    dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(WriteCommon.MathRound(QyslF8, 2).ToString()));
                    dic_Entry.Add(JsReplace.Jsj, "");
                    dic_Entry.Add(JsReplace.sjj, "");
                    dic_Entry.Add(JsReplace.bz, "");
                    Pa_ReportData.GetRowMaps().Add(dic_Entry);
                    foreach (var item2 in QyslDic[item])
                    {
                        dic_Entry = new Dictionary<string, string>();
                        dic_Entry.Add(JsReplace.Num, item2.Bh);
                        dic_Entry.Add(JsReplace.Mc, item2.Mc);
                        dic_Entry.Add(JsReplace.Xs, "");
                        dic_Entry.Add(JsReplace.Fl, WriteCommon.ConvertToFl(item2.Fl.ToString()));
                        dic_Entry.Add(JsReplace.Je, WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        dic_Entry.Add(JsReplace.Jsj, "");
                        dic_Entry.Add(JsReplace.sjj, "");
                        dic_Entry.Add(JsReplace.bz, item2.DicData[JsReplace.bz]);
                        Pa_ReportData.GetRowMaps().Add(dic_Entry);
                    }
                }
            }
            // The grand total is also stored on RowMap under HeJi, formatted exactly like the
            // first row's amount, which makes it available outside the row list.
            Pa_ReportData.GetRowMap().Add(JsReplace.HeJi, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            // When no item matched the filter, the table still holds the grand-total row,
            // formatted from 0, and HeJi carries the same zero value.
            Pa_ReportList.Add(Pa_ReportData);
            return Pa_ReportList;
        }
    }
}
