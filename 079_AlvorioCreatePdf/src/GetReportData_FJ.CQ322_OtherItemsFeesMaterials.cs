/*
 * Builds the row data for a family of report tables from one Dwgc, each public static method
 * filling one table from its own slice of the Dwgc collections (mostly ListQtxmEx filtered by
 * EnumDataType, plus ListQtxm, ListGfsj and ListRcjhzMx). Every method follows the same path: it
 * creates one ReportData, appends one fresh string-keyed dictionary per table row to ListDicData,
 * then fills DicData with footer values. The footer always carries SmallTitle ("工程名称：" plus gc.Mc)
 * and, in most methods, a formatted total under "Hj". Each call returns a new list holding exactly
 * that one ReportData, and the methods share no state, so they can be called in any order. Money
 * and quantity cells pass through WriteCommon.ConvertToJe and rate cells through
 * WriteCommon.ConvertToFl.
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    [global::System.Reflection.Obfuscation]
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// Lays out the numbered skeleton of the other-items summary from gc.ListQtxm: it branches
        /// on each item's Mc, writes names, numbering and units, and leaves every amount cell and
        /// the footer total blank. Example order 暂列金额, 专业工程暂估价, 索赔计价汇总, 现场签证计价汇总, then 其他 with two
        /// extra items gives Xh 1; 2, 2.1, 2.2; 3; then 4 and 5.
        /// </summary>
        public static List<ReportData> WriteQtxmZB_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            decimal constantHj = 0m;
            bool zbjtaiNull = false;
            int index = 1;
            // Only ListQtxm items tagged Zygczg drive the rows, and they are read in list order,
            // which fixes the numbering.
            foreach (QingBiaoData qingBiaoData in from p in gc.ListQtxm
                                                  where p.DataType == EnumDataType.Zygczg
                                                  select p)
            {
                // This item expands into a parent row plus two indented children numbered index.1
                // and index.2, all sharing one index value.
                if (qingBiaoData.Mc == "专业工程暂估价")
                {
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add("Xh", index.ToString());
                    dictionary.Add("Mc", "暂估价");
                    dictionary.Add("Dw", "");
                    dictionary.Add("Hj", "");
                    dictionary.Add("Bz", "");
                    reportData.ListDicData.Add(dictionary);
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add("Xh", index + ".1");
                    dictionary.Add("Mc", "  材料暂估价");
                    dictionary.Add("Dw", "");
                    dictionary.Add("Hj", "");
                    dictionary.Add("Bz", "");
                    reportData.ListDicData.Add(dictionary);
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add("Xh", index + ".2");
                    dictionary.Add("Mc", "  专业工程暂估价");
                    dictionary.Add("Dw", "项");
                    dictionary.Add("Hj", "");
                    dictionary.Add("Bz", "");
                    reportData.ListDicData.Add(dictionary);
                    // The counter moves only once for the three rows, because the children reuse
                    // the parent's number with a suffix.
                    index++;
                }
                else if (qingBiaoData.Mc == "索赔计价汇总" || qingBiaoData.Mc == "现场签证计价汇总")
                {
                    // Both claim and site-visa items collapse into one shared 索赔与现场签证 row; the
                    // flag makes sure whichever comes first writes it and the other adds nothing,
                    // and index moves only when that row is written.
                    if (!zbjtaiNull)
                    {
                        dictionary = new Dictionary<string, string>();
                        dictionary.Add("Xh", index++.ToString());
                        dictionary.Add("Mc", "索赔与现场签证");
                        dictionary.Add("Dw", "");
                        dictionary.Add("Hj", "");
                        dictionary.Add("Bz", "");
                        reportData.ListDicData.Add(dictionary);
                        zbjtaiNull = true;
                    }
                }
                else if (qingBiaoData.Mc == "暂列金额")
                {
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add("Xh", index++.ToString());
                    dictionary.Add("Mc", qingBiaoData.Mc);
                    dictionary.Add("Dw", "项");
                    dictionary.Add("Hj", "");
                    dictionary.Add("Bz", "");
                    reportData.ListDicData.Add(dictionary);
                }
                else if (qingBiaoData.Mc == "其他")
                {
                    // This item writes no row of its own; instead it is replaced by one numbered
                    // row per ListQtxmEx entry of type QtxmQtfy, each taking the next index. With
                    // no such entries nothing is written and index stays put.
                    foreach (QingBiaoData qtxmEx in from p in gc.ListQtxmEx
                                                    where p.DataType == EnumDataType.QtxmQtfy
                                                    select p)
                    {
                        dictionary = new Dictionary<string, string>();
                        dictionary.Add("Xh", index++.ToString());
                        dictionary.Add("Mc", qtxmEx.Mc);
                        dictionary.Add("Dw", "");
                        dictionary.Add("Hj", "");
                        dictionary.Add("Bz", "");
                        reportData.ListDicData.Add(dictionary);
                    }
                    continue;
                }
                else
                {
                    // Any other Mc gets a single plain row with its own name and the next sequence
                    // number.
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add("Xh", index++.ToString());
                    dictionary.Add("Mc", qingBiaoData.Mc);
                    dictionary.Add("Dw", "");
                    dictionary.Add("Hj", "");
                    dictionary.Add("Bz", "");
                    reportData.ListDicData.Add(dictionary);
                }
                constantHj += qingBiaoData.Hj;
            }
            // The footer total is deliberately an empty string to match the blank amount column.
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("Hj", "");
            reportData.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            list.Add(reportData);
            return list;
        }

        /// <summary>
        /// Lists every ListQtxmEx item of type Zlje with its own Bh, Mc, Dw and Bz, and totals
        /// their Hj for the footer.
        /// </summary>
        public static List<ReportData> WriteZlje_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            decimal heji = 0m;
            foreach (QingBiaoData item in from p in gc.ListQtxmEx
                                          where p.DataType == EnumDataType.Zlje
                                          select p)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Bh", item.Bh);
                dictionary.Add("Mc", item.Mc);
                dictionary.Add("Dw", item.Dw);
                // Row amounts are formatted straight from item.Hj without rounding, while the
                // footer total goes through MathRound with 2 first.
                dictionary.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dictionary.Add("Bz", item.DicData["Bz"]);
                reportData.ListDicData.Add(dictionary);
                heji += item.Hj;
            }
            reportData.DicData = new Dictionary<string, string>();
            // The footer is the sum of the raw Hj values, rounded once at the end rather than row
            // by row.
            reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(heji, 2).ToString()));
            reportData.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            list.Add(reportData);
            return list;
        }

        /// <summary>
        /// Lists ListQtxmEx items of type Clzg with quantity, unit price and amount; unlike the
        /// neighbouring tables it writes no footer total.
        /// </summary>
        public static List<ReportData> WriteClzg_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            foreach (QingBiaoData item in from p in gc.ListQtxmEx
                                          where p.DataType == EnumDataType.Clzg
                                          select p)
            {
                dictionary = new Dictionary<string, string>();
                // The sequence number is taken from the item's own Xh rather than from a counter,
                // so the table shows whatever numbering the data carries.
                dictionary.Add("Xh", item.Xh);
                // Name and the Gg entry are joined with a newline so both appear stacked in one
                // cell.
                dictionary.Add("Mc", item.Mc + "\n" + item.DicData["Gg"]);
                dictionary.Add("Dw", item.Dw);
                dictionary.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dictionary.Add("Blank", "");
                dictionary.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dictionary.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dictionary.Add("Bz", item.DicData["Bz"]);
                reportData.ListDicData.Add(dictionary);
            }
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            list.Add(reportData);
            return list;
        }

        /// <summary>
        /// Lists ListQtxmEx items of type Zygczg with their Gznr text from DicData, totalling Hj
        /// for the footer the same way as WriteZlje_CQ322.
        /// </summary>
        public static List<ReportData> WriteZygczg_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            decimal heji = 0m;
            foreach (QingBiaoData item in from p in gc.ListQtxmEx
                                          where p.DataType == EnumDataType.Zygczg
                                          select p)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Bh", item.Bh);
                dictionary.Add("Mc", item.Mc);
                dictionary.Add("Gznr", item.DicData["Gznr"]);
                dictionary.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dictionary.Add("Blank", "");
                dictionary.Add("Bz", item.DicData["Bz"]);
                reportData.ListDicData.Add(dictionary);
                heji += item.Hj;
            }
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(heji, 2).ToString()));
            reportData.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            list.Add(reportData);
            return list;
        }

        /// <summary>
        /// Builds a grouped table from ListQtxmEx items of type Jrg: for each group a header row,
        /// one row per child, then a subtotal row, with a grand total in the footer. Example: group
        /// 2 with children worth 30 and 20 gives header 2 at 50, rows 2.1 and 2.2, and a subtotal
        /// of 50.
        /// </summary>
        public static List<ReportData> WriteJrg_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            reportData.ListData = new List<string>();
            decimal heji = 0m;
            int num = 1;
            foreach (QingBiaoData item in from p in gc.ListQtxmEx
                                          where p.DataType == EnumDataType.Jrg
                                          select p)
            {
                // The children are summed in a first pass so the header row, written before the
                // child rows, can already show the group total.
                decimal sXHj = 0m;
                foreach (QingBiaoData child in item.Children)
                {
                    sXHj += child.Hj;
                }
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Xh", num.ToString());
                dictionary.Add("Mc", item.Mc);
                dictionary.Add("Dw", "");
                dictionary.Add("Sl", "");
                dictionary.Add("Dj", "");
                dictionary.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sXHj, 2).ToString()));
                dictionary.Add("Blank", "");
                reportData.ListDicData.Add(dictionary);
                // Child numbering restarts at 1 for each group and is prefixed with the group
                // number, giving 1.1, 1.2, then 2.1 and so on.
                int num2 = 1;
                foreach (QingBiaoData child2 in item.Children)
                {
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add("Xh", num + "." + num2);
                    dictionary.Add("Mc", child2.Mc);
                    dictionary.Add("Dw", child2.Dw);
                    dictionary.Add("Sl", WriteCommon.ConvertToJe(child2.Sl.ToString()));
                    dictionary.Add("Dj", WriteCommon.ConvertToJe(child2.Dj.ToString()));
                    dictionary.Add("Hj", WriteCommon.ConvertToJe(child2.Hj.ToString()));
                    dictionary.Add("Blank", "");
                    reportData.ListDicData.Add(dictionary);
                    num2++;
                }
                // The grand total adds the unrounded group sums; each group's display value is
                // rounded separately.
                heji += sXHj;
                // The subtotal row has an empty Xh and repeats the same rounded sum as the header
                // row, labelled with the group name plus 小计.
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Xh", "");
                dictionary.Add("Mc", item.Mc + "小计");
                dictionary.Add("Dw", "");
                dictionary.Add("Sl", "");
                dictionary.Add("Blank", "");
                dictionary.Add("Dj", "");
                dictionary.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sXHj, 2).ToString()));
                reportData.ListDicData.Add(dictionary);
                num++;
            }
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(heji, 2).ToString()));
            reportData.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            list.Add(reportData);
            return list;
        }

        /// <summary>
        /// Lists ListQtxmEx items of type Zcbfwf with service content, base amount, rate and fee,
        /// and totals the fee for the footer; the Xmjz column is left empty.
        /// </summary>
        public static List<ReportData> WriteZcbfwf_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            decimal heji = 0m;
            foreach (QingBiaoData item in from p in gc.ListQtxmEx
                                          where p.DataType == EnumDataType.Zcbfwf
                                          select p)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Bh", item.Bh);
                dictionary.Add("Mc", item.Mc);
                dictionary.Add("Xmjz", "");
                dictionary.Add("Fwnr", item.DicData["Fwnr"]);
                // Jsjc comes from DicData as stored, not from a numeric field, and is formatted
                // like an amount.
                dictionary.Add("Jsjc", WriteCommon.ConvertToJe(item.DicData["Jsjc"]));
                dictionary.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                dictionary.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                reportData.ListDicData.Add(dictionary);
                heji += item.Hj;
            }
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(heji, 2).ToString()));
            reportData.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            list.Add(reportData);
            return list;
        }

        /// <summary>
        /// Same rows and footer as WriteZcbfwf_CQ322; the only difference is that the Xmjz column
        /// carries the fixed text 项目价值 instead of being empty.
        /// </summary>
        public static List<ReportData> WriteZcbfwfZB_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            decimal heji = 0m;
            foreach (QingBiaoData item in from p in gc.ListQtxmEx
                                          where p.DataType == EnumDataType.Zcbfwf
                                          select p)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Bh", item.Bh);
                dictionary.Add("Mc", item.Mc);
                dictionary.Add("Xmjz", "项目价值");
                dictionary.Add("Fwnr", item.DicData["Fwnr"]);
                dictionary.Add("Jsjc", WriteCommon.ConvertToJe(item.DicData["Jsjc"]));
                dictionary.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                dictionary.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                reportData.ListDicData.Add(dictionary);
                heji += item.Hj;
            }
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(heji, 2).ToString()));
            reportData.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            list.Add(reportData);
            return list;
        }

        /// <summary>
        /// Lists ListQtxmEx items of type Spqz with quantity, unit price and amount plus the Yj
        /// text from DicData, totalling Hj for the footer.
        /// </summary>
        public static List<ReportData> WriteSpqz_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            decimal heji = 0m;
            foreach (QingBiaoData item in from p in gc.ListQtxmEx
                                          where p.DataType == EnumDataType.Spqz
                                          select p)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Bh", item.Bh);
                dictionary.Add("Mc", item.Mc);
                dictionary.Add("Dw", item.Dw);
                dictionary.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dictionary.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dictionary.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dictionary.Add("Yj", item.DicData["Yj"]);
                reportData.ListDicData.Add(dictionary);
                heji += item.Hj;
            }
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(heji, 2).ToString()));
            reportData.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            list.Add(reportData);
            return list;
        }

        /// <summary>
        /// Writes every row of gc.ListGfsj, parents and children alike, but builds the footer total
        /// from top-level rows only.
        /// </summary>
        public static List<ReportData> WriteGFSJ_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            decimal heji = 0m;
            foreach (QingBiaoData item in gc.ListGfsj)
            {
                // Rows whose Xh contains a dot are treated as sub-rows and left out of the total
                // so their amounts are not counted twice. Example: 1 at 100, 1.1 at 60 and 1.2 at
                // 40 give a total of 100, not 200.
                if (item.Xh.IndexOf(".") < 0)
                {
                    heji += item.Hj;
                }
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Xh", item.Xh);
                dictionary.Add("Mc", item.Mc);
                // Unlike the Zcbfwf tables, Jsjc is copied as stored here without amount
                // formatting.
                dictionary.Add("Jsjc", item.DicData["Jsjc"]);
                dictionary.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                dictionary.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                reportData.ListDicData.Add(dictionary);
            }
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(heji, 2).ToString()));
            reportData.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            list.Add(reportData);
            return list;
        }

        /// <summary>
        /// Lists every row of gc.ListRcjhzMx with a running sequence number, computing each amount
        /// from quantity times unit price instead of reading a stored Hj.
        /// </summary>
        public static List<ReportData> WriteCljg_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            decimal heji = 0m;
            int num = 1;
            foreach (QingBiaoData ListRcjhzM in gc.ListRcjhzMx)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Xh", num++.ToString());
                dictionary.Add("Mc", ListRcjhzM.Mc);
                dictionary.Add("Gg", ListRcjhzM.DicData["Gg"]);
                dictionary.Add("Dw", ListRcjhzM.Dw);
                dictionary.Add("Sl", WriteCommon.ConvertToJe(ListRcjhzM.Sl.ToString()));
                dictionary.Add("Dj", WriteCommon.ConvertToJe(ListRcjhzM.Dj.ToString()));
                // Each row's amount is Sl times Dj rounded through MathRound with 2 before
                // formatting.
                dictionary.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(ListRcjhzM.Sl * ListRcjhzM.Dj, 2).ToString()));
                dictionary.Add("Pp", ListRcjhzM.DicData["Pp"]);
                dictionary.Add("Gycs", ListRcjhzM.DicData["Gycs"]);
                reportData.ListDicData.Add(dictionary);
                // The footer accumulates unrounded products and rounds only once, so it can differ
                // slightly from the sum of the displayed rows; for example, if MathRound rounds to
                // nearest, two rows of 1.004 each show 1.00 but the total shows 2.01.
                heji += ListRcjhzM.Sl * ListRcjhzM.Dj;
            }
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(heji, 2).ToString()));
            reportData.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            list.Add(reportData);
            return list;
        }

        /// <summary>
        /// Lists only the ListRcjhzMx rows whose DicData Gyfs entry is the string "2", numbering
        /// them from 1 in order; no footer total is written.
        /// </summary>
        public static List<ReportData> WriteFbrCl_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            int num = 1;
            // The comparison is an exact string match, so a value such as " 2" or "02" is not
            // selected.
            foreach (QingBiaoData item in from p in gc.ListRcjhzMx
                                          where p.DicData["Gyfs"] == "2"
                                          select p)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Xh", num++.ToString());
                dictionary.Add("Mc", item.Mc + " " + item.DicData["Gg"]);
                dictionary.Add("Dw", item.Dw);
                dictionary.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dictionary.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                // The Jhfs and Sddd columns are emitted empty for every row.
                dictionary.Add("Jhfs", "");
                dictionary.Add("Sddd", "");
                dictionary.Add("Bz", item.DicData["Bz"]);
                reportData.ListDicData.Add(dictionary);
            }
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            list.Add(reportData);
            return list;
        }

        /// <summary>
        /// Lists ListQtxmEx items of type ChengBaoRenZsCl with their weight and two index values,
        /// then appends a final 定值权重A row whose weight is whatever remains of 1 after all listed
        /// weights.
        /// </summary>
        public static List<ReportData> WriteClzs_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            int num = 1;
            decimal d = 0m;
            foreach (QingBiaoData item in from p in gc.ListQtxmEx
                                          where p.DataType == EnumDataType.ChengBaoRenZsCl
                                          select p)
            {
                // Each Bzqz entry is converted to decimal for the running sum, so a value that
                // cannot be read as a decimal throws here before the row is written.
                d += Convert.ToDecimal(item.DicData["Bzqz"]);
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Xh", num++.ToString());
                dictionary.Add("Mc", item.Mc + " " + item.DicData["Gg"]);
                dictionary.Add("Bzqz", WriteCommon.ConvertToJe(item.DicData["Bzqz"]));
                dictionary.Add("Jbjgzs", WriteCommon.ConvertToJe(item.DicData["Jbjgzs"]));
                dictionary.Add("Xjjgzs", WriteCommon.ConvertToJe(item.DicData["Xjjgzs"]));
                dictionary.Add("Bz", item.DicData["Bz"]);
                reportData.ListDicData.Add(dictionary);
            }
            // The closing row has no sequence number and only a weight; it is added even when no
            // items matched.
            dictionary = new Dictionary<string, string>();
            dictionary.Add("Xh", "");
            dictionary.Add("Mc", "定值权重A");
            // Example: listed weights 0.3 and 0.25 sum to 0.55, so the 定值权重A row shows 0.45; with
            // no items it shows 1, and weights above 1 make it negative.
            dictionary.Add("Bzqz", WriteCommon.ConvertToJe((1m - d).ToString()));
            dictionary.Add("Jbjgzs", "");
            dictionary.Add("Xjjgzs", "");
            dictionary.Add("Bz", "");
            reportData.ListDicData.Add(dictionary);
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            // The footer total is the fixed string "1", since the listed weights plus the 定值权重A
            // row add up to one by construction.
            reportData.DicData.Add("Hj", "1");
            list.Add(reportData);
            return list;
        }

        /// <summary>
        /// Same item rows as WriteClzs_CQ322, but the closing 定值权重A row leaves its weight blank and
        /// no weights are summed.
        /// </summary>
        public static List<ReportData> WriteClzsZB_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            int num = 1;
            foreach (QingBiaoData item in from p in gc.ListQtxmEx
                                          where p.DataType == EnumDataType.ChengBaoRenZsCl
                                          select p)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Xh", num++.ToString());
                dictionary.Add("Mc", item.Mc + " " + item.DicData["Gg"]);
                dictionary.Add("Bzqz", WriteCommon.ConvertToJe(item.DicData["Bzqz"]));
                dictionary.Add("Jbjgzs", WriteCommon.ConvertToJe(item.DicData["Jbjgzs"]));
                dictionary.Add("Xjjgzs", WriteCommon.ConvertToJe(item.DicData["Xjjgzs"]));
                dictionary.Add("Bz", item.DicData["Bz"]);
                reportData.ListDicData.Add(dictionary);
            }
            dictionary = new Dictionary<string, string>();
            dictionary.Add("Xh", "");
            dictionary.Add("Mc", "定值权重A");
            dictionary.Add("Bzqz", "");
            dictionary.Add("Jbjgzs", "");
            dictionary.Add("Xjjgzs", "");
            dictionary.Add("Bz", "");
            reportData.ListDicData.Add(dictionary);
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            reportData.DicData.Add("Hj", "1");
            list.Add(reportData);
            return list;
        }

        /// <summary>
        /// Lists ListQtxmEx items of type ChengBaoRenCeCl with quantity and the Fxxs, Jzdj, Tbdj
        /// and Qrdj values from DicData, each formatted as an amount.
        /// </summary>
        public static List<ReportData> WriteClce_CQ322(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            int num = 1;
            foreach (QingBiaoData item in from p in gc.ListQtxmEx
                                          where p.DataType == EnumDataType.ChengBaoRenCeCl
                                          select p)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("Xh", num++.ToString());
                dictionary.Add("Mc", item.Mc + " " + item.DicData["Gg"]);
                dictionary.Add("Dw", item.Dw);
                dictionary.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dictionary.Add("Fxxs", WriteCommon.ConvertToJe(item.DicData["Fxxs"]));
                dictionary.Add("Jzdj", WriteCommon.ConvertToJe(item.DicData["Jzdj"]));
                dictionary.Add("Tbdj", WriteCommon.ConvertToJe(item.DicData["Tbdj"]));
                dictionary.Add("Qrdj", WriteCommon.ConvertToJe(item.DicData["Qrdj"]));
                dictionary.Add("Bz", item.DicData["Bz"]);
                reportData.ListDicData.Add(dictionary);
            }
            // No total is computed for this table; the footer holds only the SmallTitle.
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            list.Add(reportData);
            return list;
        }
    }
}
