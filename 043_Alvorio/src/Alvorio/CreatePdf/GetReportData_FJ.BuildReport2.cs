/*
 * Builds a project cost summary table and returns it as a list holding one TableContext. The
 * header row map carries the project name and number. Each row map holds the columns xh, bmmc,
 * jsjg, bmsjs, yh, bz and hj. Rows are drawn from gc.ListQtxmEx. When any entry is of type 细表,
 * each such entry adds a heading row, rows for its children and a subtotal row shaped by
 * gc.DicData["jsjz"]. Otherwise the 汇总 entries are listed directly. A running decimal total feeds
 * a closing total row. args1 and args2 are not read.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static Alvorio.CreatePdf.WriteCommon;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        #region 广东封皮
        /// <summary>
        /// 工程造价费用汇总表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildReport2(Dwgc gc, string args1, string args2)
        {
            // The four labels are fetched at run time. wintax and untax are compared with the jsjz
            // setting and with each entry's Xmlb. winchn labels subtotal rows and totalChn labels
            // the total row.
            string wintax = NativeCryptoHelper.DecryptPayloadText(14214);
            string untax = NativeCryptoHelper.DecryptPayloadText(14194);
            string winchn = NativeCryptoHelper.DecryptPayloadText(20858);
            string totalChn = NativeCryptoHelper.DecryptPayloadText(25774);

            var reports = new List<TableContext>();
            var report = new TableContext();
            // Both lists start empty so rows can be appended. The name list records the label of
            // each row whose text columns all repeat that label.
            report.SetNameList(new List<string>());
            report.SetRowMaps(new List<Dictionary<string, string>>());
            var dic = new Dictionary<string, string>();
            report.SetRowMap(new Dictionary<string, string>());
            // The header row map holds only bmmc, made of the project name followed by its number
            // in brackets.
            report.GetRowMap().Add("bmmc", "工程名称：" + gc.Mc + "【" + gc.Bh + "】");

            decimal total = Decimal.Zero;
            foreach (QingBiaoData d in gc.ListQtxmEx)
            {
                // This test is re-run for every entry but gives the same answer throughout the
                // loop. When any 细表 entry exists, all 汇总 entries are skipped, and 汇总 rows appear
                // only when there is no 细表 entry at all.
                if (gc.ListQtxmEx.Where(x => x.DataType == EnumDataType.细表).Count() > 0)
                {
                    if (d.DataType == EnumDataType.细表)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("xh", d.Xh);
                        dic.Add("bmmc", d.Mc);
                        dic.Add("jsjg", "");
                        dic.Add("bmsjs", "");
                        dic.Add("yh", "");
                        dic.Add("bz", "");
                        dic.Add("hj", ConvertToJe(d.Hj.ToString()));
                        report.GetRowMaps().Add(dic);
                        // Only the heading entry's Hj is added to the total, not its children's.
                        // So the total is the sum of 细表 Hj values, for example 300 for two
                        // headings of 100 and 200.
                        total += d.Hj;
                        foreach (QingBiaoData b in d.Children)
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("xh", b.Xh);
                            dic.Add("bmmc", b.Mc);
                            dic.Add("jsjg", ConvertToJe(b.Dj.ToString()));
                            dic.Add("bmsjs", b.DicData["bmsjs"]);
                            dic.Add("yh", b.DicData["yh"]);
                            dic.Add("bz", ConvertToFl(b.Fl.ToString()));
                            dic.Add("hj", ConvertToJe(b.Hj.ToString()));
                            report.GetRowMaps().Add(dic);
                        }
                        // With jsjz equal to wintax, the subtotal row puts winchn in every text
                        // column and records it in the name list. With untax, only bmmc carries
                        // the label. Any other value writes no subtotal row.
                        if (gc.DicData["jsjz"] == wintax)
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("xh", winchn);
                            dic.Add("bmmc", winchn);
                            dic.Add("jsjg", winchn);
                            dic.Add("bmsjs", winchn);
                            dic.Add("yh", winchn);
                            dic.Add("bz", winchn);
                            // The subtotal repeats the heading's own Hj rather than summing its
                            // children.
                            dic.Add("hj", ConvertToJe(d.Hj.ToString()));
                            report.GetRowMaps().Add(dic);
                            report.GetNameList().Add(winchn);
                        }
                        else if (gc.DicData["jsjz"] == untax)
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("xh", "");
                            dic.Add("bmmc", winchn);
                            dic.Add("jsjg", "");
                            dic.Add("bmsjs", "");
                            dic.Add("yh", "");
                            dic.Add("bz", "");
                            dic.Add("hj", ConvertToJe(d.Hj.ToString()));
                            report.GetRowMaps().Add(dic);
                        }
                    }
                }
                else if (d.DataType == EnumDataType.汇总)
                {
                    //这里处理单独只有一张汇总表的情况
                    dic = new Dictionary<string, string>();
                    dic.Add("xh", d.Xh);
                    dic.Add("bmmc", d.Mc);
                    dic.Add("jsjg", ConvertToJe(d.Dj.ToString()));
                    dic.Add("bmsjs", d.DicData["bmsjs"]);
                    dic.Add("yh", d.DicData["yh"]);
                    dic.Add("bz", ConvertToFl(d.Fl.ToString()));
                    dic.Add("hj", ConvertToJe(d.Hj.ToString()));
                    // Every 汇总 entry is shown, but only those whose Xmlb matches one of the two
                    // labels count toward the total. For example, Hj 100 with Xmlb wintax plus 50
                    // with another Xmlb gives a total of 100.
                    if (d.Xmlb == untax || d.Xmlb == wintax)
                    {
                        total += d.Hj;
                    }
                    report.GetRowMaps().Add(dic);
                }
            }
            // The total row follows the same two layouts as the subtotal. If jsjz matches neither
            // label, no total row is written.
            if (gc.DicData["jsjz"] == wintax)
            {
                dic = new Dictionary<string, string>();
                dic.Add("xh", totalChn);
                dic.Add("bmmc", totalChn);
                dic.Add("jsjg", totalChn);
                dic.Add("bmsjs", totalChn);
                dic.Add("yh", totalChn);
                dic.Add("bz", totalChn);
                // The total goes through MathRound(total, 2) before ConvertToJe formats it.
                dic.Add("hj", ConvertToJe(MathRound(total, 2).ToString()));
                report.GetRowMaps().Add(dic);
                report.GetNameList().Add(totalChn);
            }
            else if (gc.DicData["jsjz"] == untax)
            {
                dic = new Dictionary<string, string>();
                dic.Add("xh", "");
                dic.Add("bmmc", totalChn);
                dic.Add("jsjg", "");
                dic.Add("bmsjs", "");
                dic.Add("yh", "");
                dic.Add("bz", "");
                dic.Add("hj", ConvertToJe(MathRound(total, 2).ToString()));
                report.GetRowMaps().Add(dic);
            }
            // The returned list always holds exactly this one report.
            reports.Add(report);
            return reports;
        }
        #endregion
        #region 广东
        #endregion
    }
}
