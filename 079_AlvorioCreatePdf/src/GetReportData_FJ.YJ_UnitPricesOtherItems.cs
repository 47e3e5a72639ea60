/*
 * Turns a project object's item trees into flat table rows for report pages. Each public method
 * takes a gc, picks one list from it and returns a new ReportData. In that result, ListDicData
 * holds one string dictionary per printed row, DicData carries the project title under "Mc" and a
 * grand total under "Hj", and ListData starts empty. Amounts reach the rows as strings through
 * WriteCommon.ConvertToJe, and derived sums are first rounded to two decimals. The methods touch
 * only their own locals, so they can be called in any order: the first walks ListFbfx and then
 * ListCsxm with one running sequence number, and the other four filter ListQtxmEx by DataType.
 */
using iTextSharp.text;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Alvorio.CreatePdf
{
    [System.Reflection.Obfuscation]
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Emits rows in two parts: first the ListFbfx entries, then a fixed heading row and the
        /// ListCsxm entries whose Cslb is 2, closed by a subtotal for that second part. Numbered
        /// rows, whose Xh comes from the counter xh, are the only rows whose Hj is added to the
        /// grand total. Their child rows are printed unnumbered and are not summed, and heading and
        /// subtotal rows have blank cells. Every row dictionary here has the same thirteen keys in
        /// the same order.
        /// </summary>
        public ReportData WriteZhdj_YJ(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            ReportData result = new ReportData();
            result.ListDicData = new List<Dictionary<string, string>>();
            result.DicData = new Dictionary<string, string>();
            // The title is the fixed prefix followed by gc.Mc. DicData.Add throws on a repeated
            // key, and in this method "Mc" and "Hj" are each added once.
            result.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            result.ListData = new List<string>();
            // index stays -1 when ListFbfx has no FenBu entry. Otherwise it is the Level of the
            // first FenBu entry in list order, and it decides which QingDan entries are printed.
            var index = -1;
            // hjJe accumulates the unrounded Hj of every numbered row across both parts and is
            // rounded only once, at the end.
            decimal hjJe = 0;
            // xh keeps counting across both parts without restarting: if the first part emits five
            // numbered rows, the first measure row gets 6.
            int xh = 1;
            // The Any check guards the FirstOrDefault call below, which would yield null, and so
            // fail on .Level, if no FenBu existed.
            if (gc.ListFbfx.Any(o => o.DataType == DataBaseInterFace.Model.EnumDataType.FenBu))
            {
                index = gc.ListFbfx.FirstOrDefault(o => o.DataType == DataBaseInterFace.Model.EnumDataType.FenBu).Level;
            }
            foreach (var item in gc.ListFbfx)
            {
                // A FenBu entry yields a heading row, then its children as numbered rows with
                // their own children beneath, then a subtotal row.
                if (item.DataType==DataBaseInterFace.Model.EnumDataType.FenBu)
                {
                    // Heading row: only Mc is filled, and the other twelve cells are empty
                    // strings.
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh","");
                    dic.Add("Bh", "");
                    dic.Add("Mc", item.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Dj", "");
                    dic.Add("Rgf", "");
                    dic.Add("Clf", "");
                    dic.Add("Jxf", "");
                    dic.Add("GlfLr", "");
                    dic.Add("Gf", "");
                    dic.Add("Zhdj", "");
                    dic.Add("Hj", "");
                    result.ListDicData.Add(dic);
                    // Children of a FenBu form the numbered level, so their Hj, not the FenBu's
                    // own Hj, feeds the grand total.
                    foreach (var item2 in item.Children)
                    {
                        hjJe += item2.Hj;
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", xh++.ToString());
                        dic.Add("Bh", item2.Bh);
                        dic.Add("Mc", item2.Mc);
                        dic.Add("Dw", item2.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                        // Dj is computed rather than read: Rgf + Clf + Jxf is passed to
                        // WriteCommon.MathRound with 2 decimals. For example, 10 + 5 + 2.5 gives
                        // 17.5 before rounding. The stored item Dj goes to the Zhdj column
                        // instead.
                        dic.Add("Dj", WriteCommon.ConvertToJe(WriteCommon.MathRound(item2.Rgf + item2.Clf + item2.Jxf, 2).ToString()));
                        dic.Add("Rgf", WriteCommon.ConvertToJe(item2.Rgf.ToString()));
                        dic.Add("Clf", WriteCommon.ConvertToJe(item2.Clf.ToString()));
                        dic.Add("Jxf", WriteCommon.ConvertToJe(item2.Jxf.ToString()));
                        // GlfLr merges two fields into one column, Glf + Lr rounded to two
                        // decimals; for example, 1.2 + 0.8 gives 2.0.
                        dic.Add("GlfLr", WriteCommon.ConvertToJe(WriteCommon.MathRound(item2.Glf+item2.Lr,2).ToString()));
                        // Gf is read from the item's DicData under "Gf" as a string, unlike the
                        // other amounts, which are decimals turned into text with ToString.
                        dic.Add("Gf", WriteCommon.ConvertToJe(item2.DicData["Gf"]));
                        dic.Add("Zhdj", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        result.ListDicData.Add(dic);
                        // Grandchildren are printed under their parent with an empty Xh and are
                        // not added to hjJe, so they show detail without being counted twice
                        // toward the total.
                        foreach (var item3 in item2.Children)
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("Xh", "");
                            dic.Add("Bh", item3.Bh);
                            dic.Add("Mc", item3.Mc);
                            dic.Add("Dw", item3.Dw);
                            dic.Add("Sl",WriteCommon.ConvertToJe(item3.Sl.ToString()));
                            dic.Add("Dj", WriteCommon.ConvertToJe(WriteCommon.MathRound(item3.Rgf + item3.Clf + item3.Jxf, 2).ToString()));
                            dic.Add("Rgf", WriteCommon.ConvertToJe(item3.Rgf.ToString()));
                            dic.Add("Clf", WriteCommon.ConvertToJe(item3.Clf.ToString()));
                            dic.Add("Jxf", WriteCommon.ConvertToJe(item3.Jxf.ToString()));
                            dic.Add("GlfLr", WriteCommon.ConvertToJe(WriteCommon.MathRound(item3.Glf + item3.Lr, 2).ToString()));
                            dic.Add("Gf", WriteCommon.ConvertToJe(item3.DicData["Gf"]));
                            dic.Add("Zhdj", WriteCommon.ConvertToJe(item3.Dj.ToString()));
                            dic.Add("Hj", WriteCommon.ConvertToJe(item3.Hj.ToString()));
                            result.ListDicData.Add(dic);
                        }
                    }
                    // The subtotal row takes item.Hj as stored on the FenBu entry. It is not
                    // recomputed from the child rows printed above, so it agrees with them only as
                    // far as the data does.
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "");
                    dic.Add("Bh", "");
                    // The subtotal label is the FenBu name with a fixed suffix appended.
                    dic.Add("Mc", item.Mc + "小计");
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Dj", "");
                    dic.Add("Rgf", "");
                    dic.Add("Clf", "");
                    dic.Add("Jxf", "");
                    dic.Add("GlfLr", "");
                    dic.Add("Gf", "");
                    dic.Add("Zhdj", "");
                    dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    result.ListDicData.Add(dic);
                }
                else if (item.DataType == DataBaseInterFace.Model.EnumDataType.QingDan)
                {
                    // A QingDan entry is printed only when no FenBu exists at all (index -1) or
                    // when it sits on the same Level as the first FenBu. For example, with the
                    // first FenBu at Level 1, a QingDan at Level 1 is printed and one at Level 2
                    // is skipped by this branch.
                    if (index==-1||item.Level == index)
                    {
                        // A QingDan that passes the filter is itself a numbered row, so its own Hj
                        // joins the total.
                        hjJe += item.Hj;
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", xh++.ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Dw", item.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(WriteCommon.MathRound(item.Rgf + item.Clf + item.Jxf, 2).ToString()));
                        dic.Add("Rgf", WriteCommon.ConvertToJe(item.Rgf.ToString()));
                        dic.Add("Clf", WriteCommon.ConvertToJe(item.Clf.ToString()));
                        dic.Add("Jxf", WriteCommon.ConvertToJe(item.Jxf.ToString()));
                        dic.Add("GlfLr", WriteCommon.ConvertToJe(WriteCommon.MathRound(item.Glf + item.Lr, 2).ToString()));
                        dic.Add("Gf", WriteCommon.ConvertToJe(item.DicData["Gf"]));
                        dic.Add("Zhdj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        result.ListDicData.Add(dic);
                        // The QingDan's children follow unnumbered and unsummed, in the same
                        // thirteen-column layout with Gf read from DicData.
                        foreach (var item2 in item.Children)
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("Xh", "");
                            dic.Add("Bh", item2.Bh);
                            dic.Add("Mc", item2.Mc);
                            dic.Add("Dw", item2.Dw);
                            dic.Add("Sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                            dic.Add("Dj", WriteCommon.ConvertToJe(WriteCommon.MathRound(item2.Rgf + item2.Clf + item2.Jxf, 2).ToString()));
                            dic.Add("Rgf", WriteCommon.ConvertToJe(item2.Rgf.ToString()));
                            dic.Add("Clf", WriteCommon.ConvertToJe(item2.Clf.ToString()));
                            dic.Add("Jxf", WriteCommon.ConvertToJe(item2.Jxf.ToString()));
                            dic.Add("GlfLr", WriteCommon.ConvertToJe(WriteCommon.MathRound(item2.Glf + item2.Lr, 2).ToString()));
                            dic.Add("Gf", WriteCommon.ConvertToJe(item2.DicData["Gf"]));
                            dic.Add("Zhdj", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                            dic.Add("Hj", WriteCommon.ConvertToJe(item2.Hj.ToString()));
                            result.ListDicData.Add(dic);
                        }
                    }
                }
            }
            // Fixed heading row separating the first part from the measure items; only its Mc cell
            // is filled.
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Bh", "");
            dic.Add("Mc", "单价措施项目");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            dic.Add("Rgf", "");
            dic.Add("Clf", "");
            dic.Add("Jxf", "");
            dic.Add("GlfLr", "");
            dic.Add("Gf", "");
            dic.Add("Zhdj", "");
            dic.Add("Hj", "");
            result.ListDicData.Add(dic);
            // cs totals only the measure part and feeds that part's subtotal row. The same amounts
            // are also added to hjJe, so the grand total includes them.
            var cs = 0M;
            // Only measure entries whose Cslb equals 2 are included. All others are skipped, both
            // as rows and from both totals.
            foreach (var item in gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                // A FenBu measure entry gets no row of its own: its children become numbered rows
                // and its grandchildren become unnumbered rows.
                if (item.DataType == DataBaseInterFace.Model.EnumDataType.FenBu)
                {
                    foreach (var item2 in item.Children)
                    {
                        cs += item2.Hj;
                        hjJe += item2.Hj;
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", xh++.ToString());
                        dic.Add("Bh", item2.Bh);
                        dic.Add("Mc", item2.Mc);
                        dic.Add("Dw", item2.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(WriteCommon.MathRound(item2.Rgf + item2.Clf + item2.Jxf, 2).ToString()));
                        dic.Add("Rgf", WriteCommon.ConvertToJe(item2.Rgf.ToString()));
                        dic.Add("Clf", WriteCommon.ConvertToJe(item2.Clf.ToString()));
                        dic.Add("Jxf", WriteCommon.ConvertToJe(item2.Jxf.ToString()));
                        dic.Add("GlfLr", WriteCommon.ConvertToJe(WriteCommon.MathRound(item2.Glf + item2.Lr, 2).ToString()));
                        // Numbered measure rows leave Gf blank, while the unnumbered detail rows
                        // below them read Gf from DicData.
                        dic.Add("Gf", "");
                        dic.Add("Zhdj", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        result.ListDicData.Add(dic);
                        foreach (var item3 in item2.Children)
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("Xh", "");
                            dic.Add("Bh", item3.Bh);
                            dic.Add("Mc", item3.Mc);
                            dic.Add("Dw", item3.Dw);
                            dic.Add("Sl", WriteCommon.ConvertToJe(item3.Sl.ToString()));
                            dic.Add("Dj", WriteCommon.ConvertToJe(WriteCommon.MathRound(item3.Rgf + item3.Clf + item3.Jxf, 2).ToString()));
                            dic.Add("Rgf", WriteCommon.ConvertToJe(item3.Rgf.ToString()));
                            dic.Add("Clf", WriteCommon.ConvertToJe(item3.Clf.ToString()));
                            dic.Add("Jxf", WriteCommon.ConvertToJe(item3.Jxf.ToString()));
                            dic.Add("GlfLr", WriteCommon.ConvertToJe(WriteCommon.MathRound(item3.Glf + item3.Lr, 2).ToString()));
                            dic.Add("Gf", WriteCommon.ConvertToJe(item3.DicData["Gf"]));
                            dic.Add("Zhdj", WriteCommon.ConvertToJe(item3.Dj.ToString()));
                            dic.Add("Hj", WriteCommon.ConvertToJe(item3.Hj.ToString()));
                            result.ListDicData.Add(dic);
                        }
                    }
                }
                else
                {
                    // A non-FenBu measure entry is itself numbered and summed into both cs and
                    // hjJe.
                    cs += item.Hj;
                    hjJe += item.Hj;
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", xh++.ToString());
                    dic.Add("Bh", item.Bh);
                    dic.Add("Mc", item.Mc);
                    dic.Add("Dw", item.Dw);
                    dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    dic.Add("Dj", WriteCommon.ConvertToJe(WriteCommon.MathRound(item.Rgf + item.Clf + item.Jxf, 2).ToString()));
                    dic.Add("Rgf", WriteCommon.ConvertToJe(item.Rgf.ToString()));
                    dic.Add("Clf", WriteCommon.ConvertToJe(item.Clf.ToString()));
                    dic.Add("Jxf", WriteCommon.ConvertToJe(item.Jxf.ToString()));
                    dic.Add("GlfLr", WriteCommon.ConvertToJe(WriteCommon.MathRound(item.Glf + item.Lr, 2).ToString()));
                    dic.Add("Gf", "");
                    dic.Add("Zhdj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                    dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    result.ListDicData.Add(dic);
                    // Children of a non-FenBu measure entry are printed unnumbered beneath it and
                    // do not enter either total.
                    foreach (var item2 in item.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", "");
                        dic.Add("Bh", item2.Bh);
                        dic.Add("Mc", item2.Mc);
                        dic.Add("Dw", item2.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(WriteCommon.MathRound(item2.Rgf + item2.Clf + item2.Jxf, 2).ToString()));
                        dic.Add("Rgf", WriteCommon.ConvertToJe(item2.Rgf.ToString()));
                        dic.Add("Clf", WriteCommon.ConvertToJe(item2.Clf.ToString()));
                        dic.Add("Jxf", WriteCommon.ConvertToJe(item2.Jxf.ToString()));
                        dic.Add("GlfLr", WriteCommon.ConvertToJe(WriteCommon.MathRound(item2.Glf + item2.Lr, 2).ToString()));
                        dic.Add("Gf", WriteCommon.ConvertToJe(item2.DicData["Gf"]));
                        dic.Add("Zhdj", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        result.ListDicData.Add(dic);
                    }
                }
            }
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Bh", "");
            dic.Add("Mc", "措施项目小计");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            dic.Add("Rgf", "");
            dic.Add("Clf", "");
            dic.Add("Jxf", "");
            dic.Add("GlfLr", "");
            dic.Add("Gf", "");
            dic.Add("Zhdj", "");
            // Math.Round with two decimals uses the default midpoint-to-even rule, so a cs of
            // 2.345 becomes 2.34 and 2.355 becomes 2.36.
            dic.Add("Hj", WriteCommon.ConvertToJe(Math.Round(cs,2).ToString()));
            result.ListDicData.Add(dic);
            // The grand total covers every numbered row from both parts. For example, numbered
            // rows of 100 and 50.5 in the first part plus a measure row of 20 give 170.5.
            result.DicData.Add("Hj", WriteCommon.ConvertToJe(Math.Round(hjJe, 2).ToString()));
            return result;
        }
        /// <summary>
        /// Lists the ListQtxmEx entries whose DataType is Zlje as flat rows with Xh, Mc, Dw, Hj and
        /// Bz, in list order, and totals their Hj. Xh is taken from each entry rather than counted,
        /// and Bz is read from the entry's DicData. With no matching entries, ListDicData stays
        /// empty and the total starts from zero.
        /// </summary>
        public ReportData WriteZlje_YJ(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            ReportData result = new ReportData();
            result.ListDicData = new List<Dictionary<string, string>>();
            result.DicData = new Dictionary<string, string>();
            result.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            result.ListData = new List<string>();
            decimal hjJe = 0;
            foreach (var item in gc.ListQtxmEx.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.Zlje))
            {
                hjJe += item.Hj;
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Mc", item.Mc);
                dic.Add("Dw", item.Dw);
                dic.Add("Hj",WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add("Bz", item.DicData["Bz"]);
                result.ListDicData.Add(dic);
            }
            // This total is rounded with WriteCommon.MathRound, while the first method's totals
            // use Math.Round.
            result.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hjJe, 2).ToString()));
            return result;
        }
        /// <summary>
        /// Same flat pattern for the Zygczg entries: one row each, with Fbfs and Fbr taken from the
        /// entry's DicData and Hj summed into the total.
        /// </summary>
        public ReportData WriteZygczg_YJ(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            ReportData result = new ReportData();
            result.ListDicData = new List<Dictionary<string, string>>();
            result.DicData = new Dictionary<string, string>();
            result.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            result.ListData = new List<string>();
            decimal hjJe = 0;
            foreach (var item in gc.ListQtxmEx.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.Zygczg))
            {
                hjJe += item.Hj;
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Mc", item.Mc);
                dic.Add("Fbfs", item.DicData["Fbfs"]);
                dic.Add("Fbr", item.DicData["Fbr"]);
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                result.ListDicData.Add(dic);
            }
            result.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hjJe, 2).ToString()));
            return result;
        }
        /// <summary>
        /// Same flat pattern for the Clzg entries, with more columns. Some row keys differ from the
        /// DicData keys: the row's Ggxh holds DicData["Gg"], its Fbfs holds DicData["Cgfs"], and
        /// Fbr is always blank. Dj and Hj are the entry's stored values and are not recomputed from
        /// Sl.
        /// </summary>
        public ReportData WriteClzg_YJ(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            ReportData result = new ReportData();
            result.ListDicData = new List<Dictionary<string, string>>();
            result.DicData = new Dictionary<string, string>();
            result.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            result.ListData = new List<string>();
            decimal hjJe = 0;
            foreach (var item in gc.ListQtxmEx.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.Clzg))
            {
                hjJe += item.Hj;
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Bh", item.Bh);
                dic.Add("Mc", item.Mc);
                dic.Add("Ggxh", item.DicData["Gg"]);
                dic.Add("Dw", item.Dw);
                dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dic.Add("Fbfs", item.DicData["Cgfs"]);
                dic.Add("Fbr", "");
                dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                result.ListDicData.Add(dic);
            }
            result.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hjJe, 2).ToString()));
            return result;
        }
        /// <summary>
        /// Groups the Jrg entries by Lb. For "1", "2" or "3", a group gets a heading row, its
        /// children as rows and a subtotal row; any other Lb gets a combined heading and its
        /// children, with no subtotal. In every branch only the children's Hj feed the grand total,
        /// and a group's own Hj appears only on its subtotal row. Xh on all rows comes from the
        /// data, not from a counter.
        /// </summary>
        public ReportData WriteJrg_YJ(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            ReportData result = new ReportData();
            result.ListDicData = new List<Dictionary<string, string>>();
            result.DicData = new Dictionary<string, string>();
            result.DicData.Add("Mc", "工程名称:" + gc.Mc);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            result.ListData = new List<string>();
            decimal hjJe = 0;
            foreach (var item in gc.ListQtxmEx.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.Jrg))
            {
                // Lb is compared as a string, so only an exact "1" matches here; a value such as
                // "01" falls through to the last branch.
                if (item.Lb=="1")
                {
                    // Group heading: Xh and Mc come from the group, and the amount cells are
                    // blank.
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh);
                    dic.Add("Mc", item.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Dj", "");
                    dic.Add("Hj", "");
                    result.ListDicData.Add(dic);
                    foreach (var item2 in item.Children)
                    {
                        hjJe += item2.Hj;
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", item2.Xh);
                        dic.Add("Mc", item2.Mc);
                        dic.Add("Dw", item2.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        result.ListDicData.Add(dic);
                    }
                    // The subtotal row repeats one fixed label in all five text cells and shows
                    // the group's stored Hj, not a sum of the child rows above.
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "人工小计");
                    dic.Add("Mc", "人工小计");
                    dic.Add("Dw", "人工小计");
                    dic.Add("Sl", "人工小计");
                    dic.Add("Dj", "人工小计");
                    dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    result.ListDicData.Add(dic);
                }
                else if (item.Lb == "2")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh);
                    dic.Add("Mc", item.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Dj", "");
                    dic.Add("Hj", "");
                    result.ListDicData.Add(dic);
                    foreach (var item2 in item.Children)
                    {
                        hjJe += item2.Hj;
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", item2.Xh);
                        dic.Add("Mc", item2.Mc);
                        dic.Add("Dw", item2.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        result.ListDicData.Add(dic);
                    }
                    // Same subtotal layout as the Lb "1" branch, with its own fixed label.
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "材料小计");
                    dic.Add("Mc", "材料小计");
                    dic.Add("Dw", "材料小计");
                    dic.Add("Sl", "材料小计");
                    dic.Add("Dj", "材料小计");
                    dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    result.ListDicData.Add(dic);
                }
                else if (item.Lb == "3")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh);
                    dic.Add("Mc", item.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Dj", "");
                    dic.Add("Hj", "");
                    result.ListDicData.Add(dic);
                    foreach (var item2 in item.Children)
                    {
                        hjJe += item2.Hj;
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", item2.Xh);
                        dic.Add("Mc", item2.Mc);
                        dic.Add("Dw", item2.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        result.ListDicData.Add(dic);
                    }
                    // Same subtotal layout again, with the label for Lb "3".
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "机械小计");
                    dic.Add("Mc", "机械小计");
                    dic.Add("Dw", "机械小计");
                    dic.Add("Sl", "机械小计");
                    dic.Add("Dj", "机械小计");
                    dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    result.ListDicData.Add(dic);
                }
                else
                {
                    // For any other Lb, the heading repeats one combined text (group Xh, the
                    // separator, then group Mc) across five cells, and Hj is blank. For example,
                    // Xh "4" and Mc "Other" put "4、Other" in each of the five cells.
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh+"、"+item.Mc);
                    dic.Add("Mc", item.Xh + "、" + item.Mc);
                    dic.Add("Dw", item.Xh + "、" + item.Mc);
                    dic.Add("Sl", item.Xh + "、" + item.Mc);
                    dic.Add("Dj", item.Xh + "、" + item.Mc);
                    dic.Add("Hj", "");
                    result.ListDicData.Add(dic);
                    foreach (var item2 in item.Children)
                    {
                        hjJe += item2.Hj;
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", item2.Xh);
                        dic.Add("Mc", item2.Mc);
                        dic.Add("Dw", item2.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(item2.Hj.ToString()));
                        result.ListDicData.Add(dic);
                    }
                    // Only this branch writes to ListData, appending the same combined text once
                    // per such group in encounter order; these groups get no subtotal row.
                    result.ListData.Add(item.Xh + "、" + item.Mc);
                }
            }
            // The grand total sums the child Hj values from every branch and is rounded to two
            // decimals by WriteCommon.MathRound before formatting.
            result.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hjJe, 2).ToString()));
            return result;
        }
    }
}
