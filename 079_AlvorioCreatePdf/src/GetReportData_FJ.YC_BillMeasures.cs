/*
 * Builds the row data for two cost tables of a unit project. Each table comes back as a list
 * holding one ReportData, or as null when the project's pricing mode in gc.DicData["Jjms"]
 * excludes it. WriteFbfxQFY_YC first walks the part-and-item entries of gc.ListFbfx, then the
 * unit-price measure items of gc.ListCsxm. It emits one string dictionary per printed row and
 * accumulates grand totals into DicData. WriteZjcs_YC groups the lump-sum measure items of
 * gc.ListCsxm by their Xmlb category code and sums each group through SumJe_YC. It then prints a
 * grand-total row, followed by each group's header row and item rows.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        #region 分部分项

        /// <summary>
        /// 写分部分项表
        /// </summary>
        /// <param name="gc">工程</param>
        /// <param name="args1">dy-打印时签批内容</param>
        /// <param name="args2">dh-封面中签批日期处理方式[0:工程最终修改日期,1:系统日期,2:创建报表日期]</param>
        /// <returns>报表数据</returns>
        public static List<ReportData> WriteFbfxQFY_YC(Dwgc gc, string args1,string args2)
        {
            // Mode "1" yields null instead of a list, and every other Jjms value falls through and
            // builds the table. WriteZjcs_YC tests "2" instead, so a value that is neither "1" nor
            // "2" builds both tables.
            if (gc.DicData["Jjms"] == "1")
            {
                return null;
            }
            // One ReportData holds the whole table. DicData carries the header and total fields,
            // and ListDicData holds the rows in print order. ListData is created but nothing is
            // added to it here.
            List<ReportData> ListReportData = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            reportData.ListData = new List<string>();
            reportData.DicData = new Dictionary<string, string>();
            // The keys added to DicData here and at the end (Hj, Zgj) must stay distinct, because
            // Dictionary.Add throws on a repeated key.
            reportData.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            reportData.DicData.Add("Jsfs", "计税方式:" + (gc.DicData["Jsfs"] == "1" ? "一般计税" : "简易计税"));
            reportData.DicData.Add("Jjms", "计价模式:" + (gc.DicData["Jjms"] == "1" ? "综合单价" : "全费用单价"));

            //变量
            decimal HjFbfx, HjZgj;
            // fbfxRowHj and fbfxRowZgjHj cover only the unit-price measure section. HjFbfx and
            // HjZgj accumulate every numbered row of the whole table.
            decimal fbfxRowHj, fbfxRowZgjHj;
            HjFbfx = 0;
            HjZgj = 0;
            // xh is one running sequence shared by part children, top-level items and measure
            // items. For example, five item rows followed by two measure items number the measures
            // 6 and 7. Header and subtotal rows get an empty Xh and do not use up a number.
            int xh = 1;

            // ycPxNum becomes the Level of the first FenBu in the list, or stays -1 when there is
            // none. Any() is checked first, so FirstOrDefault cannot return null below.
            int ycPxNum = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                ycPxNum = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }

            //输出分部分项

            foreach (var fbCell in gc.ListFbfx)
            {
                // A part produces a header row, one numbered row per direct child, and a subtotal
                // row only if it has children. Children are printed without checking their
                // DataType, and their own children are not visited.
                if (fbCell.DataType == EnumDataType.FenBu)    //分部
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "");
                    dic.Add("Bh", fbCell.Bh);
                    dic.Add("Mc", fbCell.Mc);
                    dic.Add("Xmtz", "");
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Dj", "");
                    dic.Add("Hj", "");
                    dic.Add("Zgj", "");
                    reportData.ListDicData.Add(dic);
                    //分部工程量
                    foreach (var fbGcl in fbCell.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (xh++).ToString());
                        dic.Add("Bh", fbGcl.Bh);
                        dic.Add("Mc", fbGcl.Mc);
                        dic.Add("Xmtz", fbGcl.Xmtz);
                        dic.Add("Dw", fbGcl.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(fbGcl.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(fbGcl.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(fbGcl.Hj.ToString()));
                        // Zgj is kept as text in DicData, so it is formatted straight from the
                        // string here and parsed with ConvertToDecimal for the totals.
                        dic.Add("Zgj", WriteCommon.ConvertToJe(fbGcl.DicData["Zgj"]));
                        reportData.ListDicData.Add(dic);

                        // The grand totals add up the child amounts, while the part's subtotal row
                        // below shows the part's own Hj and DicData["Zgj"]. The two agree only
                        // when the stored part values match their children.
                        HjFbfx += fbGcl.Hj;
                        HjZgj += WriteCommon.ConvertToDecimal(fbGcl.DicData["Zgj"]);
                    }
                    //分部小计
                    if (fbCell.Children.Count > 0)
                    {
                        // The subtotal row leaves Xh, Bh and the quantity and price columns blank
                        // and fills only Hj and Zgj.
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", "");
                        dic.Add("Bh", "");
                        dic.Add("Mc", "分部小计");
                        dic.Add("Xmtz", "");
                        dic.Add("Dw", "");
                        dic.Add("Sl", "");
                        dic.Add("Dj", "");
                        dic.Add("Hj", WriteCommon.ConvertToJe(fbCell.Hj.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(fbCell.DicData["Zgj"]));
                        reportData.ListDicData.Add(dic);
                    }

                }
                else if (fbCell.DataType == EnumDataType.QingDan) //单行
                {
                    // A top-level item is printed only when it sits at the same Level as the first
                    // part, or when there are no parts at all. For example, if the first part is
                    // at Level 1, an item at Level 1 is listed and an item at Level 2 is skipped
                    // here.
                    if(ycPxNum==-1 || fbCell.Level == ycPxNum)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (xh++).ToString());
                        dic.Add("Bh", fbCell.Bh);
                        dic.Add("Mc", fbCell.Mc);
                        dic.Add("Xmtz", fbCell.Xmtz);
                        dic.Add("Dw", fbCell.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(fbCell.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(fbCell.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(fbCell.Hj.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(fbCell.DicData["Zgj"]));
                        reportData.ListDicData.Add(dic);

                        HjFbfx += fbCell.Hj;
                        HjZgj += WriteCommon.ConvertToDecimal(fbCell.DicData["Zgj"]);
                    }
                }
            }
            //输出单价措施项目
            fbfxRowHj = gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan).Sum(o => o.Hj);
            // fbfxRowHj is summed before the loop so the section header can show it. The Zgj
            // subtotal is known only after the loop, so it starts at zero and the header's Zgj
            // stays blank.
            fbfxRowZgjHj = 0;
            // The measure header row is always emitted. When ListCsxm has no QingDan items, it
            // shows the formatted result of a zero sum.
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Bh", "");
            dic.Add("Mc", "单价措施项目");
            dic.Add("Xmtz", "");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            // Section and grand totals pass through MathRound with 2 before ConvertToJe, while
            // individual rows format the raw ToString of their decimal.
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxRowHj,2).ToString()));
            dic.Add("Zgj", "");
            reportData.ListDicData.Add(dic);
            // Only QingDan measure items are listed. Other ListCsxm entries, such as the Cs items
            // used by WriteZjcs_YC, do not appear in this table.
            foreach (var csCell in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", (xh++).ToString());
                dic.Add("Bh", csCell.Bh);
                dic.Add("Mc", csCell.Mc);
                // A measure item's feature text comes from DicData["Xmtz"], whereas part items use
                // the Xmtz property.
                dic.Add("Xmtz", csCell.DicData["Xmtz"]);
                dic.Add("Dw", csCell.Dw);
                dic.Add("Sl", WriteCommon.ConvertToJe(csCell.Sl.ToString()));
                dic.Add("Dj", WriteCommon.ConvertToJe(csCell.Dj.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(csCell.Hj.ToString()));
                dic.Add("Zgj", WriteCommon.ConvertToJe(csCell.DicData["Zgj"]));
                reportData.ListDicData.Add(dic);

                // Measure items are added to the overall totals and to the measure Zgj subtotal
                // (fbfxRowHj already holds their amounts).
                HjFbfx += csCell.Hj;
                HjZgj += WriteCommon.ConvertToDecimal(csCell.DicData["Zgj"]);

                fbfxRowZgjHj += WriteCommon.ConvertToDecimal(csCell.DicData["Zgj"]);
            }
            //分部小计
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Bh", "");
            dic.Add("Mc", "分部小计");
            dic.Add("Xmtz", "");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxRowHj,2).ToString()));
            dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxRowZgjHj,2).ToString()));
            reportData.ListDicData.Add(dic);

            //合计
            reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjFbfx,2).ToString()));
            // The grand totals cover part children, top-level items at the chosen level and
            // measure items. Header and subtotal rows are not counted again.
            reportData.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjZgj,2).ToString()));
            // A non-null result always holds exactly one ReportData.
            ListReportData.Add(reportData);
            return ListReportData;
        }

        #endregion

        #region 总价措施
        /// <summary>
        /// 写总价措施
        /// </summary>
        /// <param name="gc">单位工程</param>
        /// <param name="args1">dy-打印时签批内容</param>
        /// <param name="args2">dh-封面中签批日期处理方式[0:工程最终修改日期,1:系统日期,2:创建报表日期]</param>
        /// <returns>报表数据</returns>
        public static List<ReportData> WriteZjcs_YC(Dwgc gc, string args1,string args2)
        {
            // This table is skipped in mode "2", the reverse of WriteFbfxQFY_YC, which is skipped
            // in mode "1".
            if (gc.DicData["Jjms"] == "2")
            {
                return null;
            }
            List<ReportData> ListReportData = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Only Mc is set here and only Hj at the end. ListData is never created for this
            // table.
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");

            decimal HjZjcs = 0;
            int xh = 1;

            // zj1 to zj8 each hold the sum of one category code. The mapping does not follow code
            // order: "3" goes to zj7 while "4" goes to zj4. The matching header block below reads
            // the same variable, so both places must change together.
            decimal zj1, zj2, zj3, zj4, zj5, zj6, zj7, zj8;
            zj1 = 0;
            zj2 = 0;
            zj3 = 0;
            zj4 = 0;
            zj5 = 0;
            zj6 = 0;
            zj7 = 0;
            zj8 = 0;

            // dicXmlb groups the Cs items by Xmlb. The Contains check keeps an item from appearing
            // twice in its group, and items stay in their ListCsxm order within the group.
            Dictionary<string, List<QingBiaoData>> dicXmlb = new Dictionary<string, List<QingBiaoData>>();

            // Only Cs entries take part; the QingDan measure items belong to the unit-price table.
            foreach (var cell in gc.ListCsxm.Where(o => o.DataType == EnumDataType.Cs))
            {
                if (!dicXmlb.ContainsKey(cell.Xmlb))
                {
                    dicXmlb.Add(cell.Xmlb, new List<QingBiaoData>());
                }
                if (!dicXmlb[cell.Xmlb].Contains(cell))
                {
                    dicXmlb[cell.Xmlb].Add(cell);
                }
            }

            // Each category present gets the value SumJe_YC returns for its key, and absent
            // categories keep zero. Codes other than "0" to "7" are grouped but neither summed nor
            // printed.
            foreach (var xmlb in dicXmlb.Keys)
            {
                if (xmlb == "0")
                {
                    zj1 = SumJe_YC(xmlb, dicXmlb);
                }
                if (xmlb == "1")
                {
                    zj2 = SumJe_YC(xmlb, dicXmlb);
                }
                if (xmlb == "2")
                {
                    zj3 = SumJe_YC(xmlb, dicXmlb);
                }
                if (xmlb == "4")
                {
                    zj4 = SumJe_YC(xmlb, dicXmlb);
                }
                if (xmlb == "5")
                {
                    zj5 = SumJe_YC(xmlb, dicXmlb);
                }
                if (xmlb == "6")
                {
                    zj6 = SumJe_YC(xmlb, dicXmlb);
                }
                if (xmlb == "3")
                {
                    zj7 = SumJe_YC(xmlb, dicXmlb);
                }
                if (xmlb == "7")
                {
                    zj8 = SumJe_YC(xmlb, dicXmlb);
                }
            }

            // The grand total is built from the category sums, not from the item rows, so it
            // matches the group header rows printed below.
            HjZjcs = zj1 + zj2 + zj3 + zj4 + zj5 + zj6 + zj7 + zj8;

            // The first row is the overall header, with the grand total in Je and the base, rate,
            // adjustment and remark columns blank.
            dic = new Dictionary<string, string>();
            dic.Add("Bh", "");
            dic.Add("Mc", "总价措施项目");
            dic.Add("Jsjc", "");
            dic.Add("Fl", "");
            dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjZjcs,2).ToString()));
            dic.Add("Tzfl", "");
            dic.Add("Tzje", "");
            dic.Add("Bz", "");
            reportData.ListDicData.Add(dic);

            // Groups print in the order dicXmlb.Keys yields them, which Dictionary does not
            // promise to be sorted. The 1.x labels therefore follow printing order, not the
            // category code.
            foreach (var xmlb in dicXmlb.Keys)
            {
                if (xmlb == "0")
                {
                    dic = new Dictionary<string, string>();
                    // xh++ supplies the value before incrementing, so the first printed group is
                    // 1.1, the second 1.2, and so on. For example, with only categories "0" and
                    // "6" present, they become 1.1 and 1.2.
                    dic.Add("Bh", "1." + xh++);
                    dic.Add("Mc", "安全文明施工费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj1,2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    reportData.ListDicData.Add(dic);
                    foreach (var cell in dicXmlb[xmlb])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Bh",cell.Bh);
                        dic.Add("Mc",cell.Mc);
                        // Item rows take the calculation base from DicData["Js"], the rate through
                        // ConvertToFl and the amount from Hj, with Tzfl and Tzje left empty. Every
                        // group block below repeats this same layout.
                        dic.Add("Jsjc", WriteCommon.ConvertToJe(cell.DicData["Js"]));
                        dic.Add("Fl", WriteCommon.ConvertToFl(cell.Fl.ToString()));
                        dic.Add("Je", WriteCommon.ConvertToJe(cell.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", cell.DicData["Bz"]);
                        reportData.ListDicData.Add(dic);
                    }
                }
                if (xmlb == "1")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Bh", "1." + xh++);
                    dic.Add("Mc", "夜间施工增加费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj2,2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    reportData.ListDicData.Add(dic);
                    foreach (var cell in dicXmlb[xmlb])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Bh", cell.Bh);
                        dic.Add("Mc", cell.Mc);
                        dic.Add("Jsjc", WriteCommon.ConvertToJe(cell.DicData["Js"]));
                        dic.Add("Fl", WriteCommon.ConvertToFl(cell.Fl.ToString()));
                        dic.Add("Je", WriteCommon.ConvertToJe(cell.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", cell.DicData["Bz"]);
                        reportData.ListDicData.Add(dic);
                    }
                }
                if (xmlb == "2")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Bh", "1." + xh++);
                    dic.Add("Mc", "二次搬运费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj3,2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    reportData.ListDicData.Add(dic);
                    foreach (var cell in dicXmlb[xmlb])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Bh", cell.Bh);
                        dic.Add("Mc", cell.Mc);
                        dic.Add("Jsjc", WriteCommon.ConvertToJe(cell.DicData["Js"]));
                        dic.Add("Fl", WriteCommon.ConvertToFl(cell.Fl.ToString()));
                        dic.Add("Je", WriteCommon.ConvertToJe(cell.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", cell.DicData["Bz"]);
                        reportData.ListDicData.Add(dic);
                    }
                }
                // Category "3" reads zj7, matching the mapping in the summing loop.
                if (xmlb == "3")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Bh", "1." + xh++);
                    dic.Add("Mc", "已完工程及设备保护费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj7,2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    reportData.ListDicData.Add(dic);
                    foreach (var cell in dicXmlb[xmlb])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Bh", cell.Bh);
                        dic.Add("Mc", cell.Mc);
                        dic.Add("Jsjc", WriteCommon.ConvertToJe(cell.DicData["Js"]));
                        dic.Add("Fl", WriteCommon.ConvertToFl(cell.Fl.ToString()));
                        dic.Add("Je", WriteCommon.ConvertToJe(cell.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", cell.DicData["Bz"]);
                        reportData.ListDicData.Add(dic);
                    }
                }
                if (xmlb == "4")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Bh", "1." + xh++);
                    dic.Add("Mc", "冬雨季施工增加费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj4,2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    reportData.ListDicData.Add(dic);
                    foreach (var cell in dicXmlb[xmlb])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Bh", cell.Bh);
                        dic.Add("Mc", cell.Mc);
                        dic.Add("Jsjc", WriteCommon.ConvertToJe(cell.DicData["Js"]));
                        dic.Add("Fl", WriteCommon.ConvertToFl(cell.Fl.ToString()));
                        dic.Add("Je", WriteCommon.ConvertToJe(cell.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", cell.DicData["Bz"]);
                        reportData.ListDicData.Add(dic);
                    }
                }
                if (xmlb == "5")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Bh", "1." + xh++);
                    dic.Add("Mc", "工程定位复测费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj5,2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    reportData.ListDicData.Add(dic);
                    foreach (var cell in dicXmlb[xmlb])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Bh", cell.Bh);
                        dic.Add("Mc", cell.Mc);
                        dic.Add("Jsjc", WriteCommon.ConvertToJe(cell.DicData["Js"]));
                        dic.Add("Fl", WriteCommon.ConvertToFl(cell.Fl.ToString()));
                        dic.Add("Je", WriteCommon.ConvertToJe(cell.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", cell.DicData["Bz"]);
                        reportData.ListDicData.Add(dic);
                    }
                }
                if (xmlb == "6")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Bh", "1." + xh++);
                    dic.Add("Mc", "扬尘防治增加费");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj6,2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    reportData.ListDicData.Add(dic);
                    foreach (var cell in dicXmlb[xmlb])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Bh", cell.Bh);
                        dic.Add("Mc", cell.Mc);
                        dic.Add("Jsjc", WriteCommon.ConvertToJe(cell.DicData["Js"]));
                        dic.Add("Fl", WriteCommon.ConvertToFl(cell.Fl.ToString()));
                        dic.Add("Je", WriteCommon.ConvertToJe(cell.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", cell.DicData["Bz"]);
                        reportData.ListDicData.Add(dic);
                    }
                }
                if (xmlb == "7")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Bh", "1." + xh++);
                    dic.Add("Mc", "其它");
                    dic.Add("Jsjc", "");
                    dic.Add("Fl", "");
                    dic.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj8,2).ToString()));
                    dic.Add("Tzfl", "");
                    dic.Add("Tzje", "");
                    dic.Add("Bz", "");
                    reportData.ListDicData.Add(dic);
                    foreach (var cell in dicXmlb[xmlb])
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Bh", cell.Bh);
                        dic.Add("Mc", cell.Mc);
                        dic.Add("Jsjc", WriteCommon.ConvertToJe(cell.DicData["Js"]));
                        dic.Add("Fl", WriteCommon.ConvertToFl(cell.Fl.ToString()));
                        dic.Add("Je", WriteCommon.ConvertToJe(cell.Hj.ToString()));
                        dic.Add("Tzfl", "");
                        dic.Add("Tzje", "");
                        dic.Add("Bz", cell.DicData["Bz"]);
                        reportData.ListDicData.Add(dic);
                    }
                }
            }
            // The footer total is the same value as the header row, because both come from HjZjcs.
            reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjZjcs,2).ToString()));
            ListReportData.Add(reportData);
            return ListReportData;
        }

        #endregion

    }
}
