/*
 * Builds the data behind printable cost tables for a project or a unit work. Each method creates a
 * fresh ReportData and puts the title under "Mc" in DicData. It adds one string dictionary per
 * table row to ListDicData, keyed by column names, and in some methods puts a grand total under
 * "Hj" in DicData. The methods share no state and need no call order. Each walks the measures,
 * other-items or resource lists of XmData, or the ListFbfx list of a Dwgc, and applies its own
 * rules for which entries become rows and which add to the total.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 分价方法
    /// </summary>
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 报表名称:分价单位措施项目清单表
        /// 函数名称：WriteCsxm_Xm_YJ
        /// 输入用Xmdata，输出PDF
        /// 备注：预结
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        public ReportData WriteCsxm_Xm_YJ(DataBaseInterFace.Model.XmData xm, string args1, string args2)
        {
            // Builds the measures table in three blocks: items with Cslb 1, a fixed heading row,
            // then items with Cslb 2 with their nested children. Every row dictionary carries the
            // same eight keys, Xh, Bh, Mc, Dw, Dj, Sl, Hj and Bz, so each column has a value on
            // every row.
            var rd = new ReportData();
            Dictionary<string, string> dicData = null;
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            //Title
            rd.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            dicData = new Dictionary<string, string>();

            //Rows
            rd.ListData = new List<string>();
            // hj sums raw unscaled amounts; it is divided by 10000 only once, when the total is
            // stored at the end.
            decimal hj = 0;
            // Every Cslb 1 item becomes a row, but only those whose DataType is Ffstcslist add
            // their Hj to the total; items of other types are shown without being counted.
            foreach (var item in xm.xmdw.ListCsxm.Where(o => o.Cslb == 1))
            {
                if (item.DataType == DataBaseInterFace.Model.EnumDataType.Ffstcslist)
                {
                    hj += item.Hj;
                }

                dicData = new Dictionary<string, string>();
                dicData.Add("Xh", item.Xh);
                dicData.Add("Bh", item.Bh);
                dicData.Add("Mc", item.Mc);
                dicData.Add("Dw", item.Dw);
                // Dj and Sl of Cslb 1 rows go through ConvertToJe, while the Cslb 2 rows below
                // format the same columns with ConvertToFl.
                dicData.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dicData.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                // The amount is divided by 10000 before formatting, so an item Hj of 25000 is
                // passed on as 2.5.
                dicData.Add("Hj", WriteCommon.ConvertToJe((item.Hj / 10000).ToString()));
                // Indexing DicData["Bz"] throws KeyNotFoundException when the key is absent, so
                // every listed item must carry a Bz entry.
                dicData.Add("Bz", item.DicData["Bz"]);
                rd.ListDicData.Add(dicData);
            }

            // Heading row with only Mc filled and every other cell empty; it is added even when no
            // Cslb 2 item exists, so the table always has this separator.
            dicData = new Dictionary<string, string>();
            dicData.Add("Xh", "");
            dicData.Add("Bh", "");
            dicData.Add("Mc", "单价措施项目");
            dicData.Add("Dw", "");
            dicData.Add("Dj", "");
            dicData.Add("Sl", "");
            dicData.Add("Hj", "");
            dicData.Add("Bz", "");
            rd.ListDicData.Add(dicData);

            // For Cslb 2, a non-FenBu item adds its own Hj and lists its children as uncounted
            // detail rows. A FenBu item is a group row whose own Hj is shown but not added; each
            // of its children adds instead. For example, a FenBu with children of 100 and 200 adds
            // 300 to hj through the children.
            foreach (var item in xm.xmdw.ListCsxm.Where(o => o.Cslb == 2))
            {
                if (item.DataType != DataBaseInterFace.Model.EnumDataType.FenBu)
                {
                    hj += item.Hj;
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Bh", item.Bh);
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Dw", item.Dw);
                    dicData.Add("Dj", WriteCommon.ConvertToFl(item.Dj.ToString()));
                    dicData.Add("Sl", WriteCommon.ConvertToFl(item.Sl.ToString()));
                    dicData.Add("Hj", WriteCommon.ConvertToJe((item.Hj / 10000).ToString()));
                    dicData.Add("Bz", item.DicData["Bz"]);
                    rd.ListDicData.Add(dicData);
                    // Child rows have empty Xh and Bz and do not add to hj; only the parent's Hj
                    // counts toward the total.
                    foreach (var children in item.Children)
                    {
                        dicData = new Dictionary<string, string>();
                        dicData.Add("Xh", "");
                        dicData.Add("Bh", children.Bh);
                        dicData.Add("Mc", children.Mc);
                        dicData.Add("Dw", children.Dw);
                        dicData.Add("Dj", WriteCommon.ConvertToFl(children.Dj.ToString()));
                        dicData.Add("Sl", WriteCommon.ConvertToFl(children.Sl.ToString()));
                        dicData.Add("Hj", WriteCommon.ConvertToJe((children.Hj / 10000).ToString()));
                        dicData.Add("Bz", "");
                        rd.ListDicData.Add(dicData);
                    }
                }
                else
                {
                    // Group row for a FenBu item: only Mc and the scaled Hj are filled, and its
                    // amount is left out of hj.
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", "");
                    dicData.Add("Bh", "");
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Dw", "");
                    dicData.Add("Dj", "");
                    dicData.Add("Sl", "");
                    dicData.Add("Hj", WriteCommon.ConvertToJe((item.Hj / 10000).ToString()));
                    dicData.Add("Bz", "");
                    rd.ListDicData.Add(dicData);
                    foreach (var children in item.Children)
                    {
                        // Each child of a FenBu group is summed, so the total comes from these
                        // rows and not from the group's own Hj.
                        hj += children.Hj;
                        dicData = new Dictionary<string, string>();
                        dicData.Add("Xh", children.Xh);
                        dicData.Add("Bh", children.Bh);
                        dicData.Add("Mc", children.Mc);
                        dicData.Add("Dw", children.Dw);
                        dicData.Add("Dj", WriteCommon.ConvertToFl(children.Dj.ToString()));
                        dicData.Add("Sl", WriteCommon.ConvertToFl(children.Sl.ToString()));
                        dicData.Add("Hj", WriteCommon.ConvertToJe((children.Hj / 10000).ToString()));
                        dicData.Add("Bz", children.DicData["Bz"]);
                        rd.ListDicData.Add(dicData);
                        // Grandchildren are listed as detail rows with empty Xh and Bz, and their
                        // amounts never reach hj.
                        foreach (var grandChild in children.Children)
                        {
                            dicData = new Dictionary<string, string>();
                            dicData.Add("Xh", "");
                            dicData.Add("Bh", grandChild.Bh);
                            dicData.Add("Mc", grandChild.Mc);
                            dicData.Add("Dw", grandChild.Dw);
                            dicData.Add("Dj", WriteCommon.ConvertToFl(grandChild.Dj.ToString()));
                            dicData.Add("Sl", WriteCommon.ConvertToFl(grandChild.Sl.ToString()));
                            dicData.Add("Hj", WriteCommon.ConvertToJe((grandChild.Hj / 10000).ToString()));
                            dicData.Add("Bz", "");
                            rd.ListDicData.Add(dicData);
                        }
                    }
                }
            }

            //合计
            rd.DicData.Add("Hj", WriteCommon.ConvertToJe((hj / 10000).ToString()));

            // DicData now holds Mc and Hj; for example, hj of 1234500 is stored as 123.45 before
            // formatting.
            return rd;
        }

        /// <summary>
        /// 报表名称:分价单位措施项目清单表
        /// 函数名称：WriteCsxm_Xm_ZB_YJ
        /// 输入用Xmdata，输出PDF
        /// 备注：预结
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        public ReportData WriteCsxm_Xm_ZB_YJ(DataBaseInterFace.Model.XmData xm, string args1, string args2)
        {
            // Walks the same blocks as WriteCsxm_Xm_YJ, but rows carry only Xh, Bh, Mc, Dw and Bz,
            // with no price, quantity or amount. Only two levels are listed: children of non-FenBu
            // items and grandchildren of FenBu items produce no rows here.
            var rd = new ReportData();
            Dictionary<string, string> dicData = null;
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            //Title
            rd.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            dicData = new Dictionary<string, string>();

            //Rows
            rd.ListData = new List<string>();
            decimal hj = 0;
            // Cslb 1 items are all listed; the DataType test here checks QingDan rather than the
            // Ffstcslist used by WriteCsxm_Xm_YJ.
            foreach (var item in xm.xmdw.ListCsxm.Where(o => o.Cslb == 1))
            {
                if (item.DataType == DataBaseInterFace.Model.EnumDataType.QingDan)
                {
                    hj += item.Hj;
                }

                dicData = new Dictionary<string, string>();
                dicData.Add("Xh", item.Xh);
                dicData.Add("Bh", item.Bh);
                dicData.Add("Mc", item.Mc);
                dicData.Add("Dw", item.Dw);
                dicData.Add("Bz", item.DicData["Bz"]);
                rd.ListDicData.Add(dicData);
            }

            // The heading row has the same five keys as the other rows of this table, so the
            // column set stays uniform.
            dicData = new Dictionary<string, string>();
            dicData.Add("Xh", "");
            dicData.Add("Bh", "");
            dicData.Add("Mc", "单价措施项目");
            dicData.Add("Dw", "");
            dicData.Add("Bz", "");
            rd.ListDicData.Add(dicData);

            foreach (var item in xm.xmdw.ListCsxm.Where(o => o.Cslb == 2))
            {
                if (item.DataType != DataBaseInterFace.Model.EnumDataType.FenBu)
                {
                    hj += item.Hj;
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Bh", item.Bh);
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Dw", item.Dw);
                    dicData.Add("Bz", item.DicData["Bz"]);
                    rd.ListDicData.Add(dicData);
                }
                else
                {
                    // Group row for a FenBu item, with only its name filled.
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", "");
                    dicData.Add("Bh", "");
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Dw", "");
                    dicData.Add("Bz", "");
                    rd.ListDicData.Add(dicData);
                    // Only direct children of the FenBu group are listed, each with its own Bz,
                    // which must exist in the child's DicData.
                    foreach (var children in item.Children)
                    {
                        hj += children.Hj;
                        dicData = new Dictionary<string, string>();
                        dicData.Add("Xh", children.Xh);
                        dicData.Add("Bh", children.Bh);
                        dicData.Add("Mc", children.Mc);
                        dicData.Add("Dw", children.Dw);
                        dicData.Add("Bz", children.DicData["Bz"]);
                        rd.ListDicData.Add(dicData);
                    }
                }
            }

            // DicData carries only the Mc title here; no "Hj" key is added, so a layout bound to
            // this result must not read a total.
            return rd;
        }

        /// <summary>
        /// 报表名称:分价单位其他项目清单表
        /// 函数名称：WriteQtxm_Xm_YJ
        /// 输入用Xmdata，输出PDF
        /// 备注：预结
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        public ReportData WriteQtxm_Xm_YJ(DataBaseInterFace.Model.XmData xm, string args1, string args2)
        {
            // Lists other items of DataType Qtxm, skipping Xmlb "5". Items with Xmlb "1", "2.2" or
            // "4" are followed by matching detail rows from ListQtxmEx. Amounts are formatted
            // without the division by 10000 used in the measures tables.
            var rd = new ReportData();
            Dictionary<string, string> dicData = null;
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            //Title
            rd.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            dicData = new Dictionary<string, string>();

            //Rows
            rd.ListData = new List<string>();
            // hj holds unscaled amounts and is rounded to two places through MathRound when the
            // total is stored.
            decimal hj = 0;
            foreach (var item in xm.xmdw.ListQtxm.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.Qtxm))
            {
                // Xmlb "5", "2.1" and "2.2" stay out of the total, although "2.1" and "2.2" are
                // still listed. Items of 100 (Xmlb "1"), 40 ("2.1"), 60 ("2.2") and 20 ("3") give
                // a total of 120.
                if (item.Xmlb != "5" && item.Xmlb != "2.2" && item.Xmlb != "2.1")
                {
                    hj += item.Hj;
                }

                // Xmlb "5" items are neither shown nor summed.
                if (item.Xmlb != "5")
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Mc", item.Mc);
                    // The row amount is the item's own Hj; the detail rows under it never feed hj.
                    dicData.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    dicData.Add("Bz", "");
                    rd.ListDicData.Add(dicData);

                    // Xmlb "1" is followed by every Zlje entry of ListQtxmEx, regardless of any
                    // link to this item. If several Xmlb "1" items exist, each repeats the same
                    // detail rows.
                    if (item.Xmlb == "1")
                    {
                        foreach (var zlfy in xm.xmdw.ListQtxmEx.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.Zlje))
                        {
                            dicData = new Dictionary<string, string>();
                            // The detail number joins the parent and child numbers with a dot, so
                            // parent "1" and child "2" give "1.2".
                            dicData.Add("Xh", item.Xh + "." + zlfy.Xh);
                            dicData.Add("Mc", zlfy.Mc);
                            dicData.Add("Hj", WriteCommon.ConvertToJe(zlfy.Hj.ToString()));
                            dicData.Add("Bz", "");
                            rd.ListDicData.Add(dicData);
                        }
                    }
                    else if (item.Xmlb == "2.2")
                    {
                        // Xmlb "2.2" is expanded with every FjQtxmZjfylist entry; its parent is
                        // listed but not counted in hj.
                        foreach (var zjfy in xm.xmdw.ListQtxmEx.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.FjQtxmZjfylist))
                        {
                            dicData = new Dictionary<string, string>();
                            dicData.Add("Xh", item.Xh + "." + zjfy.Xh);
                            dicData.Add("Mc", zjfy.Mc);
                            dicData.Add("Hj", WriteCommon.ConvertToJe(zjfy.Hj.ToString()));
                            dicData.Add("Bz", "");
                            rd.ListDicData.Add(dicData);
                        }
                    }
                    else if (item.Xmlb == "4")
                    {
                        // Xmlb "4" is expanded with every FjQtxmSjjflist entry, shown as rows
                        // only.
                        foreach (var sjjf in xm.xmdw.ListQtxmEx.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.FjQtxmSjjflist))
                        {
                            dicData = new Dictionary<string, string>();
                            dicData.Add("Xh", item.Xh + "." + sjjf.Xh);
                            dicData.Add("Mc", sjjf.Mc);
                            dicData.Add("Hj", WriteCommon.ConvertToJe(sjjf.Hj.ToString()));
                            dicData.Add("Bz", "");
                            rd.ListDicData.Add(dicData);
                        }
                    }
                }
            }

            //合计
            rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));

            // DicData holds Mc and the rounded, formatted total under Hj.
            return rd;
        }

        /// <summary>
        /// 报表名称:分价单位其他项目清单表
        /// 函数名称：WriteQtxm_Xm_ZB_YJ
        /// 输入用Xmdata，输出PDF
        /// 备注：预结
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        public ReportData WriteQtxm_Xm_ZB_YJ(DataBaseInterFace.Model.XmData xm, string args1, string args2)
        {
            // Produces the same rows as WriteQtxm_Xm_YJ, with the same Xmlb "5" skip and the same
            // expansions, but without the Bz column and without any total.
            var rd = new ReportData();
            Dictionary<string, string> dicData = null;
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            //Title
            rd.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            dicData = new Dictionary<string, string>();

            //Rows
            rd.ListData = new List<string>();
            foreach (var item in xm.xmdw.ListQtxm.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.Qtxm))
            {
                // Xmlb "5" items are left out of the table entirely.
                if (item.Xmlb != "5")
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Mc", item.Mc);
                    dicData.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    rd.ListDicData.Add(dicData);

                    // Detail numbering works as in WriteQtxm_Xm_YJ: the parent Xh, a dot, then the
                    // child Xh.
                    if (item.Xmlb == "1")
                    {
                        foreach (var zlfy in xm.xmdw.ListQtxmEx.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.Zlje))
                        {
                            dicData = new Dictionary<string, string>();
                            dicData.Add("Xh", item.Xh + "." + zlfy.Xh);
                            dicData.Add("Mc", zlfy.Mc);
                            dicData.Add("Hj", WriteCommon.ConvertToJe(zlfy.Hj.ToString()));
                            rd.ListDicData.Add(dicData);
                        }
                    }
                    else if (item.Xmlb == "2.2")
                    {
                        foreach (var zjfy in xm.xmdw.ListQtxmEx.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.FjQtxmZjfylist))
                        {
                            dicData = new Dictionary<string, string>();
                            dicData.Add("Xh", item.Xh + "." + zjfy.Xh);
                            dicData.Add("Mc", zjfy.Mc);
                            dicData.Add("Hj", WriteCommon.ConvertToJe(zjfy.Hj.ToString()));
                            rd.ListDicData.Add(dicData);
                        }
                    }
                    else if (item.Xmlb == "4")
                    {
                        foreach (var sjjf in xm.xmdw.ListQtxmEx.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.FjQtxmSjjflist))
                        {
                            dicData = new Dictionary<string, string>();
                            dicData.Add("Xh", item.Xh + "." + sjjf.Xh);
                            dicData.Add("Mc", sjjf.Mc);
                            dicData.Add("Hj", WriteCommon.ConvertToJe(sjjf.Hj.ToString()));
                            rd.ListDicData.Add(dicData);
                        }
                    }
                }
            }

            // DicData carries only the Mc title; rows have the keys Xh, Mc and Hj.
            return rd;
        }

        /// <summary>
        /// 报表名称:分价单位人材机合计汇总表
        /// 函数名称：WriteRcjhz_Xm_YJ
        /// 输入用Xmdata，输出PDF
        /// 备注：预结
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        public ReportData WriteRcjhz_Xm_YJ(DataBaseInterFace.Model.XmData xm, string args1, string args2)
        {
            // Lists resource summary entries from ListRcjhzMx, leaving out those whose unit is "%"
            // and those with Rcjlb "5". Each row gets a generated sequence number.
            var rd = new ReportData();
            Dictionary<string, string> dicData = null;
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            //Title
            rd.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            dicData = new Dictionary<string, string>();

            //Rows
            rd.ListData = new List<string>();
            decimal hj = 0;
            // xh counts only emitted rows, so numbering is contiguous from 1 whatever is filtered
            // out. Entries A, B (excluded) and C are numbered 1 and 2.
            int xh = 1;
            foreach (var item in xm.xmdw.ListRcjhzMx.Where(o => o.Dw != "%" && o.Rcjlb != "5"))
            {
                // Every listed entry adds its Hj, so the total equals the sum of the shown rows
                // before rounding.
                hj += item.Hj;
                dicData = new Dictionary<string, string>();
                dicData.Add("Xh", (xh++).ToString());
                dicData.Add("Bh", item.Bh);
                dicData.Add("Mc", item.Mc);
                dicData.Add("Dw", item.Dw);
                // Sl, Dj and Hj are all formatted through ConvertToJe, unscaled.
                dicData.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dicData.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dicData.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                rd.ListDicData.Add(dicData);
            }

            //合计
            rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));

            // The total is rounded to two places through MathRound, then formatted.
            return rd;
        }


        /// <summary>
        /// 报表名称:分价单位人材机合计汇总表(暂列金)
        /// 函数名称：WriteZyRcjhz_Xm_YJ
        /// 输入用Xmdata，输出PDF
        /// 备注：预结
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        public ReportData WriteZyRcjhz_Xm_YJ(DataBaseInterFace.Model.XmData xm, string args1, string args2)
        {
            // Same row shape and numbering as WriteRcjhz_Xm_YJ. Entries are chosen by the Zyclbz
            // flag in DicData instead of by unit, so entries with unit "%" are not filtered out
            // here.
            var rd = new ReportData();
            Dictionary<string, string> dicData = null;
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            //Title
            rd.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            dicData = new Dictionary<string, string>();

            //Rows
            rd.ListData = new List<string>();
            decimal hj = 0;
            int xh = 1;
            // The flag is compared as the exact string "true", case-sensitively, so "True" does
            // not match. An entry without a Zyclbz key throws KeyNotFoundException while the
            // filter runs.
            foreach (var item in xm.xmdw.ListRcjhzMx.Where(o => o.DicData["Zyclbz"] == "true" && o.Rcjlb != "5"))
            {
                // The total sums only the rows that pass the filter.
                hj += item.Hj;
                dicData = new Dictionary<string, string>();
                dicData.Add("Xh", (xh++).ToString());
                dicData.Add("Bh", item.Bh);
                dicData.Add("Mc", item.Mc);
                dicData.Add("Dw", item.Dw);
                dicData.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dicData.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dicData.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                rd.ListDicData.Add(dicData);
            }

            //合计
            rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));

            // DicData holds Mc and the two-place rounded total under Hj.
            return rd;
        }

        /// <summary>
        /// 报表名称:单位分部分项费用汇总表
        /// 函数名称：WriteFyhz_YJ
        /// 输入用Xmdata，输出PDF
        /// 备注：预结
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        public ReportData WriteFyhz_YJ(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // Takes a unit work instead of a project. It makes one row per FenBu entry in
            // ListFbfx, whatever its Level, with its amount under Je and its Zgj value, and totals
            // both columns.
            var rd = new ReportData();
            Dictionary<string, string> dicData = null;
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            //Title
            rd.DicData.Add("Mc", "工程名称:" + gc.Mc);
            dicData = new Dictionary<string, string>();

            //Rows
            rd.ListData = new List<string>();
            decimal hj = 0;
            decimal zgj = 0;
            int xh = 1;
            foreach (var item in gc.ListFbfx.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.FenBu))
            {
                hj += item.Hj;
                // Zgj is stored as a string; Convert.ToDecimal parses it with the current culture
                // and throws FormatException on an empty or non-numeric value, which stops the
                // whole report.
                zgj += Convert.ToDecimal(item.DicData["Zgj"]);
                dicData = new Dictionary<string, string>();
                dicData.Add("Xh", (xh++).ToString());
                dicData.Add("Mc", item.Mc);
                dicData.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                // The row shows the stored Zgj string through ConvertToJe, while the total uses
                // the parsed decimal; the two are prepared separately.
                dicData.Add("Zgj", WriteCommon.ConvertToJe(item.DicData["Zgj"]));
                rd.ListDicData.Add(dicData);
            }

            //合计
            rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            // Both totals are rounded to two places; Zgj values "10.5" and "2.25" sum to 12.75
            // before rounding.
            rd.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zgj, 2).ToString()));

            return rd;
        }

        /// <summary>
        /// 报表名称:单位分部分项费用汇总表
        /// 函数名称：WriteFbfx_YJ
        /// 输入用Xmdata，输出PDF
        /// 备注：预结
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        public ReportData WriteFbfx_YJ(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // Lists the unit work's item table. Each FenBu entry becomes a heading row, its
            // children and a subtotal row. QingDan entries outside groups are listed on their own
            // when they sit at the first group's level. The group names are collected in ListData
            // in order.
            var rd = new ReportData();
            Dictionary<string, string> dicData = null;
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            //Title
            rd.DicData.Add("Mc", "工程名称:" + gc.Mc);
            dicData = new Dictionary<string, string>();

            //Rows
            rd.ListData = new List<string>();
            // L keeps the Level of the first FenBu entry; -1 means the list has no FenBu entry at
            // all.
            int L = -1;
            decimal hj = 0;
            if (gc.ListFbfx.Any(o => o.DataType == DataBaseInterFace.Model.EnumDataType.FenBu))
            {
                // FirstOrDefault cannot return null here because Any has just confirmed a match.
                L = gc.ListFbfx.FirstOrDefault(o => o.DataType == DataBaseInterFace.Model.EnumDataType.FenBu).Level;
            }

            // Every FenBu entry in the flat list opens its own block, whatever its Level.
            foreach (var item in gc.ListFbfx)
            {
                if (item.DataType == DataBaseInterFace.Model.EnumDataType.FenBu)
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", "");
                    dicData.Add("Bh", "");
                    dicData.Add("Mc", item.Mc);
                    // The Xmtz cell of a group heading repeats the group name, while the other
                    // cells stay empty.
                    dicData.Add("Xmtz", item.Mc);
                    dicData.Add("Gznr", "");
                    dicData.Add("Dw", "");
                    dicData.Add("Sl", "");
                    dicData.Add("Dj", "");
                    dicData.Add("Hj", "");
                    dicData.Add("Rgf", "");
                    dicData.Add("Zgj", "");
                    dicData.Add("Bz", "");
                    rd.ListDicData.Add(dicData);
                    // Each child adds its Hj to the total and is listed in full; the child's type
                    // is not checked.
                    foreach (var detail in item.Children)
                    {
                        hj += detail.Hj;
                        dicData = new Dictionary<string, string>();
                        dicData.Add("Xh", detail.Xh);
                        dicData.Add("Bh", detail.Bh);
                        dicData.Add("Mc", detail.Mc);
                        dicData.Add("Xmtz", detail.Xmtz);
                        // Gznr, Zgj and Bz are read from the child's DicData and throw
                        // KeyNotFoundException when missing.
                        dicData.Add("Gznr", detail.DicData["Gznr"]);
                        dicData.Add("Dw", detail.Dw);
                        dicData.Add("Sl", WriteCommon.ConvertToJe(detail.Sl.ToString()));
                        dicData.Add("Dj", WriteCommon.ConvertToJe(detail.Dj.ToString()));
                        dicData.Add("Hj", WriteCommon.ConvertToJe(detail.Hj.ToString()));
                        dicData.Add("Rgf", WriteCommon.ConvertToJe(detail.Rgf.ToString()));
                        dicData.Add("Zgj", WriteCommon.ConvertToJe(detail.DicData["Zgj"]));
                        dicData.Add("Bz", detail.DicData["Bz"]);
                        rd.ListDicData.Add(dicData);
                    }

                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", "");
                    dicData.Add("Bh", "");
                    dicData.Add("Mc", "分部小计");
                    dicData.Add("Xmtz", "");
                    dicData.Add("Gznr", "");
                    dicData.Add("Dw", "");
                    dicData.Add("Sl", "");
                    dicData.Add("Dj", "");
                    // The subtotal shows the group's own Hj, not the sum of the children added to
                    // hj above.
                    dicData.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    dicData.Add("Rgf", "");
                    dicData.Add("Zgj", "");
                    dicData.Add("Bz", "");
                    rd.ListDicData.Add(dicData);
                    // ListData gets one group name per FenBu entry, in list order.
                    rd.ListData.Add(item.Mc);
                }
                else if (item.DataType == DataBaseInterFace.Model.EnumDataType.QingDan)
                {
                    // A QingDan entry is listed on its own only when no FenBu exists or its Level
                    // equals L. With L = 1, a QingDan at level 1 is shown and summed, while one at
                    // level 2 is skipped by this branch.
                    if (L == -1 || item.Level == L)
                    {
                        hj += item.Hj;
                        dicData = new Dictionary<string, string>();
                        dicData.Add("Xh", item.Xh);
                        dicData.Add("Bh", item.Bh);
                        dicData.Add("Mc", item.Mc);
                        dicData.Add("Xmtz", item.Xmtz);
                        dicData.Add("Gznr", item.DicData["Gznr"]);
                        dicData.Add("Dw", item.Dw);
                        dicData.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                        dicData.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                        dicData.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dicData.Add("Rgf", WriteCommon.ConvertToJe(item.Rgf.ToString()));
                        dicData.Add("Zgj", WriteCommon.ConvertToJe(item.DicData["Zgj"]));
                        dicData.Add("Bz", item.DicData["Bz"]);
                        rd.ListDicData.Add(dicData);
                    }
                }
            }

            //合计
            rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));

            // The total is the children of every group plus the eligible QingDan entries, rounded
            // to two places; subtotal rows are not added.
            return rd;
        }


    }
}
