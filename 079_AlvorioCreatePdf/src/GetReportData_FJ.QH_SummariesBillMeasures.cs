/*
 * Turns calculation data into report rows for summary and bill tables, one static method per
 * table. Each method walks one source list, fills ReportData.ListDicData with one string
 * dictionary per printed row keyed by column names such as Xh, Mc, Hj and Zgj, and puts footer
 * totals in ReportData.DicData. Amounts are run through WriteCommon helpers before being stored,
 * so rows carry formatted text rather than numbers. The methods keep no state between calls;
 * WriteDwhz_QH relies on ReplaceXh to build sub-row numbers. Each returns a list holding exactly
 * one ReportData.
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    [System.Reflection.Obfuscation]
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// Builds one row per entry of xm.gGcList whose Lb is 2, plus footer totals over those
        /// entries. If none match, the row list is empty and every footer total is zero.
        /// </summary>
        public static List<ReportData> WriteXmhz_QH(XmData xm, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Row numbers start at 1 and rise by one per emitted row.
            int index = 1;
            // Values for the current entry, overwritten on each pass of the loop.
            decimal jzzj = 0;
            decimal jdf = 0;
            decimal jhcjf = 0;

            // Running footer totals. jdf2 adds up both Clzgj and Zygczgj, and jhcjf2 adds up the
            // Aqwmf values.
            decimal zzj = 0;
            decimal jdf2 = 0;
            decimal jhcjf2 = 0;

            decimal gf_hj=0;
            var gclist = xm.gGcList.Where(s => s.Lb == 2);
            foreach (var gc in gclist)
            {
                // The five amounts are read as text from the entry's DicData and parsed with
                // WriteCommon.ConvertToDecimal before any arithmetic.
                jzzj = WriteCommon.ConvertToDecimal(gc.DicData["Zzj"].ToString());
                jdf = WriteCommon.ConvertToDecimal(gc.DicData["Clzgj"].ToString());
                jhcjf = WriteCommon.ConvertToDecimal(gc.DicData["Zygczgj"].ToString());
                var aqwmgzf = WriteCommon.ConvertToDecimal(gc.DicData["Aqwmf"].ToString());
                var gf = WriteCommon.ConvertToDecimal(gc.DicData["Gf"].ToString());

                zzj = zzj + jzzj;
                // The Zgj column merges two parts. For example, Clzgj 100 and Zygczgj 20 give a
                // row Zgj of 120, and 120 is added to jdf2.
                jdf2 = jdf2 + jdf + jhcjf;
                jhcjf2 = jhcjf2 + aqwmgzf;

                gf_hj = gf_hj + gf;

                dic = new Dictionary<string, string>();
                // The post-increment writes the current number and then advances it, so rows are
                // numbered 1, 2, 3 in loop order.
                dic.Add("Xh", (index++).ToString());
                dic.Add("Mc", gc.Mc);
                // The row's Hj is taken from the gc.Zzj property, while the footer Hj adds up the
                // parsed DicData "Zzj" values.
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(gc.Zzj, 2).ToString()));
                dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jdf + jhcjf, 2).ToString()));
                dic.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmgzf, 2).ToString()));
                dic.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gf, 2).ToString()));
                data.ListDicData.Add(dic);
            }
            // Footer totals use the same column keys as the rows, so each total sits under its
            // column.
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zzj, 2).ToString()));
            data.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jdf2, 2).ToString()));
            data.DicData.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(jhcjf2, 2).ToString()));
            data.DicData.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gf_hj, 2).ToString()));
            // The caller receives a one-element list.
            list.Add(data);
            return list;
        }

        /// <summary>
        /// Same as WriteXmhz_QH but selects entries whose Lb is 3: one formatted row per entry and
        /// footer totals over the matched entries only.
        /// </summary>
        public static List<ReportData> WriteDxhz_QH(XmData xm, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            int index = 1;
            decimal jzzj = 0;
            decimal jdf = 0;
            decimal jhcjf = 0;

            decimal zzj = 0;
            decimal jdf2 = 0;
            decimal jhcjf2 = 0;

            decimal gf_hj=0;
            // Only Lb 3 entries count toward both the rows and the footer.
            var gclist = xm.gGcList.Where(s => s.Lb == 3);
            foreach (var gc in gclist)
            {
                jzzj = WriteCommon.ConvertToDecimal(gc.DicData["Zzj"].ToString());
                jdf = WriteCommon.ConvertToDecimal(gc.DicData["Clzgj"].ToString());
                jhcjf = WriteCommon.ConvertToDecimal(gc.DicData["Zygczgj"].ToString());
                var aqwmgzf = WriteCommon.ConvertToDecimal(gc.DicData["Aqwmf"].ToString());
                var gf = WriteCommon.ConvertToDecimal(gc.DicData["Gf"].ToString());

                zzj = zzj + jzzj;
                jdf2 = jdf2 + jdf + jhcjf;
                jhcjf2 = jhcjf2 + aqwmgzf;

                gf_hj = gf_hj + gf;

                dic = new Dictionary<string, string>();
                dic.Add("Xh", (index++).ToString());
                dic.Add("Mc", gc.Mc);
                // As above, the row Hj comes from the gc.Zzj property, not from the parsed DicData
                // value.
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(gc.Zzj, 2).ToString()));
                dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jdf + jhcjf, 2).ToString()));
                dic.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmgzf, 2).ToString()));
                dic.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gf, 2).ToString()));
                data.ListDicData.Add(dic);
            }
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zzj, 2).ToString()));
            data.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jdf2, 2).ToString()));
            data.DicData.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(jhcjf2, 2).ToString()));
            data.DicData.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gf_hj, 2).ToString()));
            list.Add(data);
            return list;
        }

        /// <summary>
        /// Builds the unit summary from gc.ListDwhz in list order. The "工程总造价" entry is not printed
        /// and only feeds the footer. "分部分项合计" and "其他项目费合计" entries are each followed by extra
        /// numbered sub-rows.
        /// </summary>
        public static List<ReportData> WriteDwhz_QH(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Shared by every "分部分项合计" sub-row, so numbering keeps rising if more than one such
            // entry exists.
            int index = 1;
            decimal hj = 0;
            decimal zgj = 0;
            // The footer values stay "" and 0 if no "工程总造价" entry is found. If there are several,
            // the last one wins.
            string HjContent = "";
            foreach (var model in gc.ListDwhz)
            {
                // The grand-total entry supplies the footer Hj, Zgj and its Gssm text, and
                // `continue` stops it from becoming a row.
                if (model.Fylb == "工程总造价")
                {
                    HjContent = model.DicData["Gssm"].ToString();
                    hj = model.Hj;
                    zgj = WriteCommon.ConvertToDecimal(model.DicData["Zgj"].ToString());
                    continue;
                }

                // Every other entry gets a row whose Hj and Zgj come from its own DicData text,
                // formatted but not rounded here.
                dic = new Dictionary<string, string>();
                dic.Add("Xh", model.Xh);
                dic.Add("Mc", model.Mc);
                dic.Add("Hj", WriteCommon.ConvertToJe(model.DicData["Hj"].ToString()));
                dic.Add("Zgj", WriteCommon.ConvertToJe(model.DicData["Zgj"].ToString()));
                data.ListDicData.Add(dic);


                // The breakdown rows go directly after their parent row because they are added
                // within the same iteration.
                if (model.Fylb == "分部分项合计")
                {
                    // Only FenBu items at Level 4 in gc.ListFbfx become sub-rows; items at other
                    // levels are left out.
                    foreach (var item in gc.ListFbfx.Where(o => o.DataType == EnumDataType.FenBu && o.Level == 4))
                    {
                        dic = new Dictionary<string, string>();
                        // With an empty parent Xh the sub-row Xh is also empty, and index is not
                        // advanced.
                        if (model.Xh == "")
                        {
                            dic.Add("Xh", "");
                        }
                        else
                        {
                            // For example, parent Xh "一" becomes "1", so the sub-rows read "1.1",
                            // "1.2", and so on.
                            dic.Add("Xh", ReplaceXh(model.Xh) + "." + (index++) + "");
                        }
                        dic.Add("Mc", item.Mc);
                        dic.Add("Hj", WriteCommon.ConvertToJe(item.DicData["Hj"].ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(item.DicData["Zgj"].ToString()));
                        data.ListDicData.Add(dic);
                    }
                }
                else if (model.Fylb == "其他项目费合计")
                {
                    // Amounts for the four fixed sub-rows. Each stays 0 when its matching entry is
                    // missing.
                    decimal jrggj = 0;
                    decimal zzfwf = 0;

                    decimal zlje = 0;
                    decimal zygczgj = 0;
                    // Entries are matched by exact Mc text. For repeated names, assignment keeps
                    // the last value.
                    foreach (QingBiaoData xm in gc.ListQtxm)
                    {
                        if (xm.Mc == "暂列金额")
                        {
                            zlje = xm.Hj;
                        }
                        else if (xm.Mc == "暂估价")
                        {
                            // The "暂估价" amount is not that entry's own Hj but the sum of Hj over
                            // gc.ListQtxmEx items whose DataType is Zgj.
                            foreach (QingBiaoData mx in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zgj))
                            {
                                zygczgj = zygczgj + mx.Hj;
                            }
                        }
                        else if (xm.Mc == "计日工")
                        {
                            jrggj = xm.Hj;
                        }
                        else if (xm.Mc == "总承包服务费")
                        {
                            zzfwf = xm.Hj;
                        }
                    }

                    // All four sub-rows are written even when their amounts are zero. They are
                    // numbered .1 to .4 under the parent, for example "2.1" to "2.4" for parent Xh
                    // "二".
                    dic = new Dictionary<string, string>();
                    if (model.Xh == "")
                    {
                        dic.Add("Xh", "");
                    }
                    else
                    {
                        dic.Add("Xh", ReplaceXh(model.Xh) + ".1");
                    }
                    // The leading spaces indent the name under its parent row. Zgj is left blank
                    // for these rows.
                    dic.Add("Mc", "  暂列金额");
                    dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zlje, 2).ToString()));
                    dic.Add("Zgj", "");
                    data.ListDicData.Add(dic);

                    dic = new Dictionary<string, string>();
                    if (model.Xh == "")
                    {
                        dic.Add("Xh", "");
                    }
                    else
                    {
                        dic.Add("Xh", ReplaceXh(model.Xh) + ".2");
                    }
                    dic.Add("Mc", "  专业工程暂估价");
                    dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zygczgj, 2).ToString()));
                    dic.Add("Zgj", "");
                    data.ListDicData.Add(dic);

                    dic = new Dictionary<string, string>();
                    if (model.Xh == "")
                    {
                        dic.Add("Xh", "");
                    }
                    else
                    {
                        dic.Add("Xh", ReplaceXh(model.Xh) + ".3");
                    }
                    dic.Add("Mc", "  计日工");
                    dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jrggj, 2).ToString()));
                    dic.Add("Zgj", "");
                    data.ListDicData.Add(dic);

                    dic = new Dictionary<string, string>();
                    if (model.Xh == "")
                    {
                        dic.Add("Xh", "");
                    }
                    else
                    {
                        dic.Add("Xh", ReplaceXh(model.Xh) + ".4");
                    }
                    dic.Add("Mc", "  总承包服务费");
                    dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zzfwf, 2).ToString()));
                    dic.Add("Zgj", "");
                    data.ListDicData.Add(dic);
                }
            }
            // HjContent carries the grand-total entry's Gssm text next to the numeric totals.
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            data.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zgj, 2).ToString()));
            data.DicData.Add("HjContent", HjContent);
            list.Add(data);
            return list;
        }
        /// <summary>
        /// Turns a Chinese numeral in xh into Arabic digits. It checks "一" through "十" in that
        /// order and returns on the first one contained, so "十二" gives "2" and "十" alone gives
        /// "10". If nothing matches, xh is returned unchanged, for example "A" stays "A". A null xh
        /// throws on Contains.
        /// </summary>
        public static string ReplaceXh(string xh)
        {
            // Because "一" is tested first, any text containing it, such as "十一", returns "1".
            if (xh.Contains("一"))
                return "1";
            if (xh.Contains("二"))
                return "2";
            if (xh.Contains("三"))
                return "3";
            if (xh.Contains("四"))
                return "4";
            if (xh.Contains("五"))
                return "5";
            if (xh.Contains("六"))
                return "6";
            if (xh.Contains("七"))
                return "7";
            if (xh.Contains("八"))
                return "8";
            if (xh.Contains("九"))
                return "9";
            if (xh.Contains("十"))
                return "10";
            return xh;
        }

        /// <summary>
        /// Builds the bill of items in three stages. First it writes rows from gc.ListFbfx, then it
        /// adds up the measure items with Cslb 2, then it writes a "措施项目" heading, the measure rows
        /// and a subtotal. The footer Hj and Zgj include both the ListFbfx rows and the measure
        /// rows.
        /// </summary>
        public static List<ReportData> WriteFbfx_QH(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();

            Dictionary<string, string> dic = new Dictionary<string, string>();

            // Records the Mc of each Level 5 FenBu heading once, always with the value 0.
            data.ListData_Dic = new Dictionary<string, int>();
            decimal hj = 0;
            decimal zgj = 0;

            int index = 1;
            //分部类

            int zlfbAuto = -1;
            // The first FenBu's Level sets which QingDan items count. When there is no FenBu it
            // stays -1, and then every QingDan is accepted.
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                zlfbAuto = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }

            // Walks the top-level list. Rows under a FenBu come from its Children, not from later
            // list entries.
            foreach (var item in gc.ListFbfx)
            {
                if (item.DataType == EnumDataType.FenBu)
                {
                    // Only Level 5 FenBu items get a heading row. Their name fills both Mc and
                    // Xmtz, and their own Hj is shown.
                    if (item.Level == 5)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", "");
                        dic.Add("Bh", "");
                        dic.Add("Mc", item.Mc);
                        dic.Add("Xmtz", item.Mc);
                        dic.Add("Dw", "");
                        dic.Add("Sl", "");
                        dic.Add("Dj", "");
                        dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Zgj", "");
                        data.ListDicData.Add(dic);

                        if (!data.ListData_Dic.ContainsKey(item.Mc))
                        {
                            data.ListData_Dic.Add(item.Mc, 0);
                        }
                    }
                    // Child rows share one running index across all FenBu, so numbering does not
                    // restart per section.
                    foreach (var child in item.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (index++).ToString());
                        dic.Add("Bh", child.Bh);
                        dic.Add("Mc", child.Mc);
                        dic.Add("Xmtz", child.Xmtz);
                        dic.Add("Dw", child.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(child.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(child.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(child.Hj.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(child.DicData["Zgj"]));
                        data.ListDicData.Add(dic);

                        hj += child.Hj;
                        zgj += WriteCommon.ConvertToDecimal(child.DicData["Zgj"]);
                    }
                    // A FenBu with no children gets no subtotal row.
                    if (item.Children.Count > 0)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", "");
                        dic.Add("Bh", "");
                        dic.Add("Mc", "分部小计");
                        dic.Add("Xmtz", "");
                        dic.Add("Dw", "");
                        dic.Add("Sl", "");
                        dic.Add("Dj", "");
                        // The subtotal shows the FenBu's own stored Hj and Zgj rather than the sum
                        // just added up from its children.
                        dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(item.DicData["Zgj"]));
                        data.ListDicData.Add(dic);
                    }
                }
                else if (item.DataType == EnumDataType.QingDan)
                {
                    // For example, if the first FenBu is at Level 4, a Level 4 QingDan is listed
                    // and counted, while a Level 5 one is skipped entirely.
                    if (zlfbAuto == -1 || item.Level == zlfbAuto)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (index++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Xmtz", item.Xmtz);
                        dic.Add("Dw", item.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(item.DicData["Zgj"]));
                        data.ListDicData.Add(dic);

                        hj += item.Hj;
                        zgj += WriteCommon.ConvertToDecimal(item.DicData["Zgj"]);
                    }
                }
            }
            // Measure totals are kept apart from hj and zgj so that the heading and subtotal can
            // show measures alone.
            decimal csHj = 0;
            decimal csZgj = 0;
            // Measure rows restart numbering at 1.
            index = 1;


            zlfbAuto = -1;
            // The same level filter as above, recomputed from the FenBu items among the Cslb 2
            // measures.
            if (gc.ListCsxm.Any(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2))
            {
                zlfbAuto = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2).Level;
            }

            // The first pass only adds up totals, because the heading row written before the
            // detail rows must already show csHj.
            foreach (var item in gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                if (item.DataType == EnumDataType.FenBu)
                {
                    foreach (var item2 in item.Children)
                    {
                        csHj += item2.Hj;
                        csZgj += WriteCommon.ConvertToDecimal(item2.DicData["Zgj"]);
                    }
                }
                else if (item.DataType == EnumDataType.QingDan)
                {
                    if (zlfbAuto == -1 || item.Level == zlfbAuto)
                    {
                        csHj += item.Hj;
                        csZgj += WriteCommon.ConvertToDecimal(item.DicData["Zgj"]);
                    }
                }
            }

            // The measures heading shows only the total amount; its Zgj is blank.
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Bh", "");
            dic.Add("Mc", "措施项目");
            dic.Add("Xmtz", "");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(csHj, 2).ToString()));
            dic.Add("Zgj", "");
            data.ListDicData.Add(dic);

            // The second pass repeats the first pass's selection and writes the rows, so both
            // passes cover the same items.
            foreach (var item in gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                if (item.DataType == EnumDataType.FenBu)
                {
                    foreach (var child in item.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (index++).ToString());
                        dic.Add("Bh", child.Bh);
                        dic.Add("Mc", child.Mc);
                        // Measure rows read Xmtz from DicData rather than from the Xmtz property
                        // used for ListFbfx rows.
                        dic.Add("Xmtz", child.DicData["Xmtz"]);
                        dic.Add("Dw", child.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(child.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(child.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(child.Hj.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(child.DicData["Zgj"]));
                        data.ListDicData.Add(dic);

                        // Measure amounts are added into the overall footer totals as well.
                        hj += child.Hj;
                        zgj += WriteCommon.ConvertToDecimal(child.DicData["Zgj"]);
                    }
                }
                else if (item.DataType == EnumDataType.QingDan)
                {
                    if (zlfbAuto == -1 || item.Level == zlfbAuto)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (index++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Xmtz", item.DicData["Xmtz"]);
                        dic.Add("Dw", item.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(item.DicData["Zgj"]));
                        data.ListDicData.Add(dic);

                        hj += item.Hj;
                        zgj += WriteCommon.ConvertToDecimal(item.DicData["Zgj"]);
                    }
                }
            }

            // Subtotal for the measures block, shown with both csHj and csZgj.
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Bh", "");
            dic.Add("Mc", "分部小计");
            dic.Add("Xmtz", "");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(csHj, 2).ToString()));
            dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(csZgj, 2).ToString()));
            data.ListDicData.Add(dic);

            // The footer covers every listed row from both the ListFbfx and measure sections.
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            data.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zgj, 2).ToString()));

            list.Add(data);
            return list;
        }
        /// <summary>
        /// Lists the rate-based measures, those with Cslb 1, one row each. The footer Hj adds up
        /// their amounts except for "安全文明施工费" items.
        /// </summary>
        public static List<ReportData> WriteZjcs_QH(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal hj = 0;

            int index = 1;
            // Rows keep the list order and are numbered from 1.
            foreach (QingBiaoData qd in gc.ListCsxm.Where(o => o.Cslb == 1))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", (index++).ToString());
                // The Bh column shows the item's own Xh, while the Xh column holds the running
                // number.
                dic.Add("Bh", qd.Xh);
                dic.Add("Mc", qd.Mc);
                // The Jsjc column takes the value stored under the "Solsatia" key.
                dic.Add("Jsjc", qd.DicData["Solsatia"]);
                dic.Add("Fl", WriteCommon.ConvertToFl(qd.Fl.ToString()));
                dic.Add("Je", WriteCommon.ConvertToJe(qd.Hj.ToString()));
                dic.Add("Tzfl", "");
                dic.Add("Tzje", "");
                dic.Add("Bz", "");

                // Items with Xmlb "安全文明施工费" are still printed but are left out of the footer
                // total.
                if (qd.Xmlb != "安全文明施工费")
                {
                    hj += qd.Hj;
                }
                data.ListDicData.Add(dic);
            }
            data.DicData = new Dictionary<string, string>();
            // The total goes through MathRound with 2 before formatting. With no Cslb 1 items it
            // is 0.
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            list.Add(data);
            return list;
        }
    }
}
