/*
 * Builds the unit-summary table data for a report. WriteDwhz_QH walks the summary rows in
 * gc.ListDwhz and emits one row map for each row that is not a total. Under two fee categories it
 * also adds child rows, drawn from ListFbfx or from totals gathered out of ListQtxm and
 * ListQtxmEx. The 合计 row is never emitted as a row; its totals feed a single footer map instead.
 * ReplaceXh turns a heading-style serial into a dotted prefix so child rows can be numbered
 * beneath their parent.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Returns a one-element list holding a TableContext whose row maps carry Xh, Mc, Zj and Je
        /// strings in the order they were read, plus one footer map with the grand totals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteDwhz_QH(ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext ex = new TableContext();
            // The row-map list must exist before the loop, since every branch appends through
            // GetRowMaps().
            ex.SetRowMaps(new List<Dictionary<string, string>>());

            Dictionary<string, string> dic = new Dictionary<string, string>();

            // Child serial counter for 费用分析费 rows; it is declared outside the loop, so numbering
            // continues across every 费用分析费 summary row instead of restarting at 1.
            int i = 1;
            decimal zje = 0;
            decimal je = 0;
            // Footer values stay at zero and empty text when no 合计 row is present.
            string sjfwhf = "";
            foreach (QingBiaoData qb in gc.ListDwhz)
            {
                if (qb.Fylb != "合计")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", qb.Xh);
                    dic.Add("Mc", qb.Mc);
                    // Zj and Je are formatted through ConvertToJe, the same conversion used for
                    // the child and footer amounts.
                    dic.Add("Zj", WriteCommon.ConvertToJe(qb.DicData["Zj"].ToString()));
                    dic.Add("Je", WriteCommon.ConvertToJe(qb.DicData["Je"].ToString()));
                    ex.GetRowMaps().Add(dic);

                    //费用类型为"费用分析费"时添加。
                    //费用类型为"安全防护费"时添加4个固定行。
                    if (qb.Fylb == "费用分析费")
                    {
                        //类型为“费用分析费”的隶属下的子元素
                        foreach (QingBiaoData qb_fylb_fbfx in gc.ListFbfx.Where((QingBiaoData q) => q.Fylx == "费用分析费"))
                        {
                            //二级目录编号
                            dic = new Dictionary<string, string>();
                            // An empty parent serial gives empty child serials. Otherwise, a
                            // parent of 一、建筑安装工程费 with i at 1 gives 1.1.1, and the next child
                            // gives 1.1.2.
                            if (qb.Xh == "")
                            {
                                dic.Add("Xh", "");
                            }
                            else
                            {
                                dic.Add("Xh", ReplaceXh(qb.Xh) + "." + i++ ?? "");
                            }
                            //二级目录名称
                            dic.Add("Mc", qb_fylb_fbfx.Mc);
                            dic.Add("Zj", WriteCommon.ConvertToJe(qb_fylb_fbfx.DicData["Zj"].ToString()));
                            dic.Add("Je", WriteCommon.ConvertToJe(qb_fylb_fbfx.DicData["Je"].ToString()));
                            ex.GetRowMaps().Add(dic);
                        }
                    }
                    else if (qb.Fylb == "安全防护费")
                    {
                        // These four totals start at zero, so a name missing from ListQtxm shows
                        // as a zero amount; the four child rows are still written.
                        decimal ht_je = 0;
                        decimal sj_je = 0;
                        decimal jsdt_je = 0;
                        decimal jcwc_je = 0;
                        //获取合同、施工、技术底图、监测外访金额
                        foreach (QingBiaoData HeJ in gc.ListQtxm)
                        {
                            // Each match assigns rather than adds, so if a name repeats, the last
                            // Hj wins.
                            if (HeJ.Mc == "安全文明施工费")
                            {
                                ht_je = HeJ.Hj;
                                continue;
                            }
                            if (HeJ.Mc == "安全生产费")
                            {
                                // The construction total is summed from every ListQtxmEx entry
                                // whose Fylb is 安全生产费, not taken from the ListQtxm row itself;
                                // each 安全生产费 row in ListQtxm adds that sum again.
                                foreach (QingBiaoData sj in gc.ListQtxmEx.Where((QingBiaoData q) => q.Fylb == "安全生产费"))
                                {
                                    sj_je += sj.Hj;
                                }
                                continue;
                            }
                            if (HeJ.Mc == "技术底图费")
                            {
                                jsdt_je = HeJ.Hj;
                                continue;
                            }
                            if (HeJ.Mc == "监测外访费")
                            {
                                jcwc_je = HeJ.Hj;
                                continue;
                            }
                        }
                        //合同
                        dic = new Dictionary<string, string>();
                        if (qb.Xh == "")
                        {
                            dic.Add("Xh", "");
                        }
                        else
                        {
                            // The fixed suffixes .1 to .4 are used here, independent of the
                            // counter i.
                            dic.Add("Xh", ReplaceXh(qb.Xh) + ".1");
                        }
                        dic.Add("Mc", "合同");
                        // Amounts are rounded to two places before formatting; Je stays blank for
                        // these four fixed rows.
                        dic.Add("Zj", WriteCommon.ConvertToJe(WriteCommon.MathRound(ht_je, 2).ToString()));
                        dic.Add("Je", "");
                        ex.GetRowMaps().Add(dic);
                        //施工
                        dic = new Dictionary<string, string>();
                        if (qb.Xh == "")
                        {
                            dic.Add("Xh", "");
                        }
                        else
                        {
                            dic.Add("Xh", ReplaceXh(qb.Xh) + ".2");
                        }
                        dic.Add("Mc", "施工");
                        dic.Add("Zj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sj_je, 2).ToString()));
                        dic.Add("Je", "");
                        ex.GetRowMaps().Add(dic);
                        //技术底图
                        dic = new Dictionary<string, string>();
                        if (qb.Xh == "")
                        {
                            dic.Add("Xh", "");
                        }
                        else
                        {
                            dic.Add("Xh", ReplaceXh(qb.Xh) + ".3");
                        }
                        dic.Add("Mc", "技术底图");
                        dic.Add("Zj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jsdt_je, 2).ToString()));
                        dic.Add("Je", "");
                        ex.GetRowMaps().Add(dic);
                        //监测外访
                        dic = new Dictionary<string, string>();
                        if (qb.Xh == "")
                        {
                            dic.Add("Xh", "");
                        }
                        else
                        {
                            dic.Add("Xh", ReplaceXh(qb.Xh) + ".4");
                        }
                        dic.Add("Mc", "监测外访");
                        dic.Add("Zj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jcwc_je, 2).ToString()));
                        dic.Add("Je", "");
                        ex.GetRowMaps().Add(dic);
                    }
                }
                // The 合计 row is kept out of the row list and its values go to the footer; a later
                // 合计 row overwrites an earlier one.
                if (qb.Fylb == "合计")
                {
                    // WlYe is copied as raw text, without money formatting, into the SjfWhf footer
                    // key.
                    sjfwhf = qb.DicData["WlYe"];
                    zje = qb.Hj;
                    // Je is parsed from text through ConvertToDecimal, while the overall total
                    // uses Hj directly.
                    je = WriteCommon.ConvertToDecimal(qb.DicData["Je"]);
                }
            }
            // The footer map is built only after the loop, so it reflects the last 合计 row seen.
            ex.SetRowMap(new Dictionary<string, string>());
            ex.GetRowMap().Add("Zj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zje, 2).ToString()));
            ex.GetRowMap().Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
            ex.GetRowMap().Add("SjfWhf", sjfwhf);
            list.Add(ex);
            return list;
        }

        /// <summary>
        /// Maps a top-level heading to a dotted prefix: text containing 一、建筑安装工程费 returns 1.1, and
        /// so on up to 十、通信及网络工程费, which returns 1.10. Checks run in order with Contains, so the
        /// first substring match wins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReplaceXh(string xh)
        {
            if (xh.Contains("一、建筑安装工程费"))
            {
                return "1.1";
            }
            if (xh.Contains("二、室内装饰工程费"))
            {
                return "1.2";
            }
            if (xh.Contains("三、市政工程费"))
            {
                return "1.3";
            }
            if (xh.Contains("四、园林绿化工程费"))
            {
                return "1.4";
            }
            if (xh.Contains("五、构筑物工程费"))
            {
                return "1.5";
            }
            if (xh.Contains("六、其他专业工程费"))
            {
                return "1.6";
            }
            if (xh.Contains("七、给排水工程费"))
            {
                return "1.7";
            }
            if (xh.Contains("八、建筑智能化工程费"))
            {
                return "1.8";
            }
            if (xh.Contains("九、配电工程费"))
            {
                return "1.9";
            }
            if (xh.Contains("十、通信及网络工程费"))
            {
                return "1.10";
            }
            // Any other text is returned unchanged, so a plain serial such as 3 yields child
            // numbers 3.1, 3.2.
            return xh;
        }
    }
}
