/*
 * Writes one bill item's composite unit price analysis into the caller's PdfPTable. It starts with
 * a title row for the item, then a two-level header of numbered fee columns, one row per child
 * quota item and a totals row. It then adds labour, priced-material, other-material and machinery
 * breakdowns. Every amount is expressed per unit of the bill item by dividing child and resource
 * quantities by qd.Sl. Fee rates for a quota row come from the first jijiaList entry that
 * MatchFeeTemplate accepts, and resource details come from rcj through MatchLabour,
 * MatchPricedMaterial, MatchOtherMaterial and MatchMachine. No call marks the end of a row, so the
 * layout rests entirely on the order and spans of the AddToCell calls.
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;



namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// 插入分部分项工程量清单综合单价计算表
        /// </summary>
        private static void InsertFbfx2_CQ322(QingBiaoData qd, List<QingBiaoData> rcj, List<QingBiaoData> jijiaList,
            PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            // The fourth arguments in this title row add up to 17 (1+1+2+5+2+2+2+2). The same
            // total holds for each quota row, the totals row, the resource header and every
            // resource row below, so any cell added to or removed from one of these rows must keep
            // its total at 17.
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Bh, 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Mc, 1, 5, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Dw, 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "综合单价", 1, 2, 1, 5, tableContentFont);
            // The composite unit price is printed with a plain decimal.ToString, unlike the
            // amounts below, which pass through MathRound and ConvertToJe.
            pdfCommon.AddToCell(table, qd.Dj.ToString(), 1, 2, 1, 5, tableContentFont);

            // Two-level fee header: the four descriptive cells and the four cost cells on the
            // right use a larger third argument than the 9-wide 定额综合单价 cell, whose six sub-labels
            // follow.
            pdfCommon.AddToCell(table, "定额编号", 4, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额项目名称", 4, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 4, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 4, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额综合单价", 1, 9, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "未计价材料费", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "人材机价差", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "其他风险费", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "合价", 2, 1, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "定额人工费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额材料费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额施工机具使用费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "企业管理费", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "利润", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "一般风险费用", 1, 2, 1, 5, tableContentFont);
            // The labels 1 to 13 number the data columns in the order each quota row prints them.
            // Columns 4, 6 and 8 are rates (费率), and 5, 7 and 9 are labelled as (1+3) times those
            // rates.
            pdfCommon.AddToCell(table, "1", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "2", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "3", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "4", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "5", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "6", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "7", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "8", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "9", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "10", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "11", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "12", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "13", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1+3）×（4）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1+3）×（6）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1+3）×（8）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "1+2+3+5+7+9+10+11+12", 1, 1, 1, 5, tableContentFont);

            // Running totals for the amount columns. The suffix does not always match the printed
            // column: dJ11 sums column 9 (j8), dJ9 sums column 10 (j11), dJ10 sums column 11
            // (j10), dJ12 sums column 12 (j9) and dJ14 sums column 13. Because they add unrounded
            // products, a total can differ from the sum of the rounded cells above it; for
            // example, three rows of 0.334 each print as 0.33 but total 1.00.
            decimal dJ1 = 0;
            decimal dJ2 = 0;
            decimal dJ3 = 0;
            decimal dJ5 = 0;
            decimal dJ7 = 0;
            decimal dJ9 = 0;
            decimal dJ10 = 0;
            decimal dJ11 = 0;
            decimal dJ12 = 0;
            decimal dJ14 = 0;

            // One table row per child quota item. An empty Children list leaves only the headers,
            // an all-zero totals row and the resource section headings.
            foreach (QingBiaoData ch in qd.Children)
            {
                // Scale factor from quota quantity to one unit of the bill item. For example, a
                // child with Sl 12.5 under a bill item with Sl 50 gives 0.25. When qd.Sl is 0 the
                // factor stays 0, so every amount in this row and its share of the totals comes
                // out as 0 instead of dividing by zero.
                decimal dMulti = 0;
                if (qd.Sl != 0)
                {
                    dMulti = ch.Sl / qd.Sl;
                }

                // Amounts per quota unit are read from the child's DicData. An empty string counts
                // as 0, while other non-numeric text makes Convert.ToDecimal throw a
                // FormatException under the current culture. Labour and machinery each combine two
                // fields (j1+j2 and j4+j5) into a single column.
                decimal j1 = Convert.ToDecimal(ch.DicData["rgjj"] == "" ? "0" : ch.DicData["rgjj"]);
                decimal j2 = Convert.ToDecimal(ch.DicData["rgfdjtz"] == "" ? "0" : ch.DicData["rgfdjtz"]);
                decimal j3 = Convert.ToDecimal(ch.DicData["cljj"] == "" ? "0" : ch.DicData["cljj"]);
                decimal j4 = Convert.ToDecimal(ch.DicData["jxjj"] == "" ? "0" : ch.DicData["jxjj"]);
                decimal j5 = Convert.ToDecimal(ch.DicData["jxfdjtz"] == "" ? "0" : ch.DicData["jxfdjtz"]);
                decimal j6 = Convert.ToDecimal(ch.DicData["gldj"] == "" ? "0" : ch.DicData["gldj"]);
                decimal j7 = Convert.ToDecimal(ch.DicData["lrdj"] == "" ? "0" : ch.DicData["lrdj"]);
                decimal j8 = Convert.ToDecimal(ch.DicData["ybfxfdj"] == "" ? "0" : ch.DicData["ybfxfdj"]);
                decimal j9 = Convert.ToDecimal(ch.DicData["qtfxfdj"] == "" ? "0" : ch.DicData["qtfxfdj"]);
                decimal j10 = Convert.ToDecimal(ch.DicData["rcjjc"] == "" ? "0" : ch.DicData["rcjjc"]);
                decimal j11 = Convert.ToDecimal(ch.DicData["wjjclf"] == "" ? "0" : ch.DicData["wjjclf"]);

                // Codes 600 and 700 set the management fee and profit rates, and code 1800 sets
                // the general risk rate only when the template child is named 一般风险费. If several
                // template children fall into one case, the last one read wins.
                string glfFl = "";
                string lrFl = "";
                string ybfxFl = "";
                // A quota row with no matching fee template in jijiaList reads no children, so its
                // rates stay empty. Rates left empty here print through ConvertToFl as empty strings.
                foreach (QingBiaoData bzc in jijiaList.Where(x => MatchFeeTemplate(ch, x)).FirstOrDefault()?.Children ?? Enumerable.Empty<QingBiaoData>())
                {

                    //企业管理费--费率
                    if (bzc.Fylb == "600")
                    {
                        // The rate is kept as text; ConvertToFl formats it only when the row is
                        // printed.
                        glfFl = bzc.Fl.ToString();
                    }
                    else if (bzc.Fylb == "700")//利润--费率
                    {
                        lrFl = bzc.Fl.ToString();
                    }
                    else if (bzc.Mc == "一般风险费" && bzc.Fylb == "1800")//一般风险费用--费率
                    {
                        ybfxFl = bzc.Fl.ToString();

                    }
                }
                // Seventeen cells per quota row: code, name, unit, quantity, then columns 1 to 13,
                // where each amount is multiplied by dMulti and rounded to 2 places.
                pdfCommon.AddToCell(table, ch.Bh, 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, ch.Mc, 1, 1, 0, 5, tableContentFont);//定额项目名称 换行
                pdfCommon.AddToCell(table, ch.Dw, 1, 1, 1, 5, tableContentFont);
                // The quantity shown is dMulti itself, the child's quantity per bill unit, rounded
                // to 5 places; for example 0.25 for the case above.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dMulti, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                // Column 1: with rgjj 40 and rgfdjtz 0 at dMulti 0.25, this prints 10.00.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((j1 + j2) * dMulti, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(j3 * dMulti, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((j4 + j5) * dMulti, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // The three rate columns print the template rates unscaled, since a rate does not
                // depend on quantity.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(glfFl), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(j6 * dMulti, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(lrFl), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(j7 * dMulti, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(ybfxFl), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(j8 * dMulti, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // Columns 10, 11 and 12 take j11, j10 and j9 in that order, following the 未计价材料费,
                // 人材机价差 and 其他风险费 headers rather than the j numbering.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(j11 * dMulti, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(j10 * dMulti, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(j9 * dMulti, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // Column 13 scales the child's own unit price Dj by dMulti; the cells to its left
                // are not added together here.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ch.Dj * dMulti, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                //计算合计
                dJ1 += (j1 + j2) * dMulti;
                dJ2 += j3 * dMulti;
                dJ3 += (j4 + j5) * dMulti;
                dJ5 += j6 * dMulti;
                dJ7 += j7 * dMulti;
                dJ9 += j11 * dMulti;
                dJ10 += j10 * dMulti;
                // dJ11 collects column 9, the general risk fee, which is why it prints before dJ9
                // in the totals row.
                dJ11 += j8 * dMulti;
                dJ12 += j9 * dMulti;
                dJ14 += ch.Dj * dMulti;
            }

            //合计
            pdfCommon.AddToCell(table, "合计", 1, 4, 1, 5, tableContentFont);
            // The 合计 cell spans four columns in place of code, name, unit and quantity. The
            // amounts then print in column order: dJ1, dJ2, dJ3, dJ5, dJ7, dJ11, dJ9, dJ10, dJ12,
            // dJ14.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dJ1, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dJ2, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dJ3, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            // Rate columns are not totalled, so each gets an empty cell.
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dJ5, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dJ7, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dJ11, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dJ9, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dJ10, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dJ12, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dJ14, 2).ToString()), 1, 1, 2, 5, tableContentFont);

            //人工、材料及机械
            pdfCommon.AddToCell(table, "人工、材料及机械名称", 1, 5, 1, 5, tableContentFont);
            // Resource header: the name spans five columns, unit and quantity take one each, and
            // the five price and remark columns take two each. Every resource row below uses this
            // layout.
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额单价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场单价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "价差合计", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场合价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "备注", 1, 2, 1, 5, tableContentFont);

            // The labour title row is padded with seven blank cells to complete its 17 columns.
            // The 2.材料, (1)计价材料 and 3.机械 rows follow the same pattern, and all of them print even
            // when their section then lists nothing.
            pdfCommon.AddToCell(table, "1.人工", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);

            // Merge list for one section: one dictionary per distinct resource code Bh, in
            // first-seen order, with Sl holding the running quantity per bill unit as text. Each
            // section below rebuilds it with the same loop; they differ only in the rcj predicate
            // and in which cells they print.
            List<Dictionary<string, string>> dicList = new List<Dictionary<string, string>>();
            //将所有的人工合并
            foreach (QingBiaoData ch in qd.Children)
            {

                // Every resource of every child quota is visited, so a resource used by several
                // quotas ends up in one row with its quantities added.
                foreach (QingBiaoData rj in ch.ListRcj)
                {
                    decimal dSl;
                    dSl = 0;
                    if (qd.Sl != 0)
                    {
                        // Resource quantity per bill unit; for example, Sl 20 under a bill item of
                        // 50 gives 0.4. It stays 0 when qd.Sl is 0.
                        dSl = rj.Sl / qd.Sl;
                    }

                    bool bExist = false;
                    // If Bh is already listed, the new quantity is added to it. The sum is written
                    // back with decimal.ToString and read again with Convert.ToDecimal, both under
                    // the current culture; for example, 0.4 then 0.25 leaves "0.65".
                    foreach (Dictionary<string, string> dic in dicList)
                    {
                        if (dic["Bh"] == rj.Bh)
                        {
                            decimal dld = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);
                            dic["Sl"] = (dld + dSl).ToString();
                            bExist = true;
                        }
                    }
                    if (bExist == false)
                    {
                        // Only resources that the section predicate finds in rcj are added, and
                        // the name, unit and prices come from the first match alone. A resource
                        // with no match never enters dicList, so it is looked up again each time
                        // it recurs and is never printed in this section.
                        List<QingBiaoData> listData = rcj.Where(x => MatchLabour(rj, x)).ToList();
                        if (listData.Count() > 0)
                        {

                            Dictionary<string, string> tempDic = new Dictionary<string, string>();//存放人材机信息
                            tempDic.Add("Bh", rj.Bh);//编号
                            // Name and spec are joined with no separator. Dej keeps the raw quota
                            // price text, while Scj is the market price Dj converted to text.
                            tempDic.Add("Mc", listData[0].DicData["Mc"] + listData[0].DicData["Gg"]);//名称规格
                            tempDic.Add("Dw", listData[0].DicData["Dw"]);//单位
                            tempDic.Add("Sl", dSl.ToString());//数量
                            tempDic.Add("Dej", listData[0].DicData["Dej"]);//定额价
                            tempDic.Add("Scj", listData[0].Dj.ToString());//市场价

                            // The remark reads 暂估价 only when Zgbz is exactly "true"; any other
                            // text, including "True", leaves it blank.
                            if (listData[0].DicData["Zgbz"].ToString() == "true")
                            {
                                tempDic.Add("Bz", "暂估价");
                            }
                            else
                            {
                                tempDic.Add("Bz", "");
                            }
                            dicList.Add(tempDic);
                        }
                    }
                }

            }

            //枚举dicList，赋值人材机数据
            foreach (Dictionary<string, string> dic in dicList)
            {
                // Empty Dej or Scj text reads as 0, so a missing quota price makes the price
                // difference equal the market total.
                decimal decSl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);//数量
                decimal decDej = Convert.ToDecimal(dic["Dej"] == "" ? "0" : dic["Dej"]);//定额价
                decimal decScj = Convert.ToDecimal(dic["Scj"] == "" ? "0" : dic["Scj"]);//市场价

                // Five leading spaces indent the resource name under its section title.
                pdfCommon.AddToCell(table, "     " + dic["Mc"], 1, 5, 0, 5, tableContentFont);//名称规格
                pdfCommon.AddToCell(table, dic["Dw"], 1, 1, 1, 5, tableContentFont);//单位
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decSl, 5).ToString()), 1, 1, 2, 5, tableContentFont);//数量
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decDej, 2).ToString()), 1, 2, 2, 5, tableContentFont);//定额单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decScj, 2).ToString()), 1, 2, 2, 5, tableContentFont);//市场单价
                // The price difference is (market − quota) × quantity and the market total is
                // market × quantity, each rounded to 2 places. For example, quantity 0.5, quota
                // 100 and market 120 give 10.00 and 60.00. Rounding applies to the product, not to
                // the rounded unit prices shown beside it.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((decScj - decDej) * decSl, 2).ToString()), 1, 2, 2, 5, tableContentFont);//价差合计
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((decScj * decSl), 2).ToString()), 1, 2, 2, 5, tableContentFont);//市场合价
                pdfCommon.AddToCell(table, dic["Bz"], 1, 2, 2, 5, tableContentFont);//备注
            }


            //材料
            pdfCommon.AddToCell(table, "2.材料", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);

            // Priced-material sub-heading, padded with seven blank cells like the section titles.
            pdfCommon.AddToCell(table, "（1）计价材料", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);

            // A fresh list is needed here: reusing the labour list would add quantities to its
            // entries and print them again. This pass keeps resources that MatchPricedMaterial
            // accepts.
            dicList = new List<Dictionary<string, string>>();
            //将所有的计价材料合并
            foreach (QingBiaoData ch in qd.Children)
            {

                foreach (QingBiaoData rj in ch.ListRcj)
                {
                    decimal dSl;
                    dSl = 0;
                    if (qd.Sl != 0)
                    {
                        dSl = rj.Sl / qd.Sl;
                    }

                    bool bExist = false;
                    foreach (Dictionary<string, string> dic in dicList)
                    {
                        if (dic["Bh"] == rj.Bh)
                        {
                            decimal dld = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);
                            dic["Sl"] = (dld + dSl).ToString();
                            bExist = true;
                        }
                    }
                    if (bExist == false)
                    {
                        List<QingBiaoData> listData = rcj.Where(x => MatchPricedMaterial(rj, x)).ToList();//取计价材料
                        if (listData.Count() > 0)
                        {

                            Dictionary<string, string> tempDic = new Dictionary<string, string>();//存放人材机信息
                            tempDic.Add("Bh", rj.Bh);//编号
                            tempDic.Add("Mc", listData[0].DicData["Mc"] + listData[0].DicData["Gg"]);//名称规格
                            tempDic.Add("Dw", listData[0].DicData["Dw"]);//单位
                            tempDic.Add("Sl", dSl.ToString());//数量
                            tempDic.Add("Dej", listData[0].DicData["Dej"]);//定额价
                            tempDic.Add("Scj", listData[0].Dj.ToString());//市场价

                            if (listData[0].DicData["Zgbz"].ToString() == "true")
                            {
                                tempDic.Add("Bz", "暂估价");
                            }
                            else
                            {
                                tempDic.Add("Bz", "");
                            }
                            dicList.Add(tempDic);
                        }
                    }
                }

            }

            //枚举dicList，赋值人材机数据
            foreach (Dictionary<string, string> dic in dicList)
            {
                // Priced-material rows print the same columns and rounding as the labour rows.
                decimal decSl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);//数量
                decimal decDej = Convert.ToDecimal(dic["Dej"] == "" ? "0" : dic["Dej"]);//定额价
                decimal decScj = Convert.ToDecimal(dic["Scj"] == "" ? "0" : dic["Scj"]);//市场价

                pdfCommon.AddToCell(table, "     " + dic["Mc"], 1, 5, 0, 5, tableContentFont);//名称规格
                pdfCommon.AddToCell(table, dic["Dw"], 1, 1, 1, 5, tableContentFont);//单位
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decSl, 5).ToString()), 1, 1, 2, 5, tableContentFont);//数量
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decDej, 2).ToString()), 1, 2, 2, 5, tableContentFont);//定额单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decScj, 2).ToString()), 1, 2, 2, 5, tableContentFont);//市场单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((decScj - decDej) * decSl, 2).ToString()), 1, 2, 2, 5, tableContentFont);//价差合计
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((decScj * decSl), 2).ToString()), 1, 2, 2, 5, tableContentFont);//市场合价
                pdfCommon.AddToCell(table, dic["Bz"], 1, 2, 2, 5, tableContentFont);

            }

            //其他材料
            pdfCommon.AddToCell(table, "（2）其他材料", 1, 5, 0, 5, tableContentFont);
            // The other-materials heading carries the unit 元 and shows dashes for quantity, quota
            // price and price difference, as its rows do.
            pdfCommon.AddToCell(table, "元", 1, 1, 1, 5, tableContentFont);//单位
            pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, tableContentFont);//数量
            pdfCommon.AddToCell(table, "-", 1, 2, 1, 5, tableContentFont);//定额单价
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);//市场单价
            pdfCommon.AddToCell(table, "-", 1, 2, 1, 5, tableContentFont);//价差合计
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);//市场合价
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);


            // Third merge pass, keeping resources that MatchOtherMaterial accepts. A resource
            // accepted by more than one of the predicates would be listed in each section that
            // accepts it.
            dicList = new List<Dictionary<string, string>>();
            //将所有的其他材料合并
            foreach (QingBiaoData ch in qd.Children)
            {

                foreach (QingBiaoData rj in ch.ListRcj)
                {
                    decimal dSl;
                    dSl = 0;
                    if (qd.Sl != 0)
                    {
                        dSl = rj.Sl / qd.Sl;
                    }

                    bool bExist = false;
                    foreach (Dictionary<string, string> dic in dicList)
                    {
                        if (dic["Bh"] == rj.Bh)
                        {
                            decimal dld = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);
                            dic["Sl"] = (dld + dSl).ToString();
                            bExist = true;
                        }
                    }
                    if (bExist == false)
                    {
                        List<QingBiaoData> listData = rcj.Where(x => MatchOtherMaterial(rj, x)).ToList();//取其他材料
                        if (listData.Count() > 0)
                        {

                            Dictionary<string, string> tempDic = new Dictionary<string, string>();//存放人材机信息
                            tempDic.Add("Bh", rj.Bh);//编号
                            tempDic.Add("Mc", listData[0].DicData["Mc"] + listData[0].DicData["Gg"]);//名称规格
                            tempDic.Add("Dw", listData[0].DicData["Dw"]);//单位
                            tempDic.Add("Sl", dSl.ToString());//数量
                            tempDic.Add("Dej", listData[0].DicData["Dej"]);//定额价
                            tempDic.Add("Scj", listData[0].Dj.ToString());//市场价

                            if (listData[0].DicData["Zgbz"].ToString() == "true")
                            {
                                tempDic.Add("Bz", "暂估价");
                            }
                            else
                            {
                                tempDic.Add("Bz", "");
                            }
                            dicList.Add(tempDic);
                        }
                    }
                }

            }

            //枚举dicList，赋值人材机数据
            foreach (Dictionary<string, string> dic in dicList)
            {
                // Quantity is still accumulated and parsed because the market total below uses
                // decSl, even though the quantity cell shows a dash.
                decimal decSl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);//数量
                decimal decDej = Convert.ToDecimal(dic["Dej"] == "" ? "0" : dic["Dej"]);//定额价
                decimal decScj = Convert.ToDecimal(dic["Scj"] == "" ? "0" : dic["Scj"]);//市场价

                pdfCommon.AddToCell(table, "     " + dic["Mc"], 1, 5, 0, 5, tableContentFont);//名称规格
                pdfCommon.AddToCell(table, dic["Dw"], 1, 1, 1, 5, tableContentFont);//单位
                // In this section only the market unit price and the market total carry numbers.
                pdfCommon.AddToCell(table, "-", 1, 1, 2, 5, tableContentFont);//数量
                pdfCommon.AddToCell(table, "-", 1, 2, 2, 5, tableContentFont);//定额单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decScj, 2).ToString()), 1, 2, 2, 5, tableContentFont);//市场单价
                pdfCommon.AddToCell(table, "-", 1, 2, 2, 5, tableContentFont);//价差合计
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((decScj * decSl), 2).ToString()), 1, 2, 2, 5, tableContentFont);//市场合价
                pdfCommon.AddToCell(table, dic["Bz"], 1, 2, 2, 5, tableContentFont);

            }




            //机械
            pdfCommon.AddToCell(table, "3.机械", 1, 5, 0, 5, tableContentFont);
            // Machinery title row, padded with seven blank cells.
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);





            // Fourth merge pass, keeping resources that MatchMachine accepts; the list is reset
            // for the same reason as before the priced-material pass.
            dicList = new List<Dictionary<string, string>>();
            //将所有的机械合并
            foreach (QingBiaoData ch in qd.Children)
            {

                foreach (QingBiaoData rj in ch.ListRcj)
                {
                    decimal dSl;
                    dSl = 0;
                    if (qd.Sl != 0)
                    {
                        dSl = rj.Sl / qd.Sl;
                    }

                    bool bExist = false;
                    foreach (Dictionary<string, string> dic in dicList)
                    {
                        if (dic["Bh"] == rj.Bh)
                        {
                            decimal dld = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);
                            dic["Sl"] = (dld + dSl).ToString();
                            bExist = true;
                        }
                    }
                    if (bExist == false)
                    {
                        List<QingBiaoData> listData = rcj.Where(x => MatchMachine(rj, x)).ToList();//取机械
                        if (listData.Count() > 0)
                        {

                            Dictionary<string, string> tempDic = new Dictionary<string, string>();//存放人材机信息
                            tempDic.Add("Bh", rj.Bh);//编号
                            tempDic.Add("Mc", listData[0].DicData["Mc"] + listData[0].DicData["Gg"]);//名称规格
                            tempDic.Add("Dw", listData[0].DicData["Dw"]);//单位
                            tempDic.Add("Sl", dSl.ToString());//数量
                            tempDic.Add("Dej", listData[0].DicData["Dej"]);//定额价
                            tempDic.Add("Scj", listData[0].Dj.ToString());//市场价

                            if (listData[0].DicData["Zgbz"].ToString() == "true")
                            {
                                tempDic.Add("Bz", "暂估价");
                            }
                            else
                            {
                                tempDic.Add("Bz", "");
                            }
                            dicList.Add(tempDic);
                        }
                    }
                }

            }



            //枚举dicList，赋值人材机数据
            foreach (Dictionary<string, string> dic in dicList)
            {
                // Machinery rows print quantity to 5 places and prices to 2, the same as labour
                // and priced materials.
                decimal decSl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);//数量
                decimal decDej = Convert.ToDecimal(dic["Dej"] == "" ? "0" : dic["Dej"]);//定额价
                decimal decScj = Convert.ToDecimal(dic["Scj"] == "" ? "0" : dic["Scj"]);//市场价

                pdfCommon.AddToCell(table, "     " + dic["Mc"], 1, 5, 0, 5, tableContentFont);//名称规格
                pdfCommon.AddToCell(table, dic["Dw"], 1, 1, 1, 5, tableContentFont);//单位
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decSl, 5).ToString()), 1, 1, 2, 5, tableContentFont);//数量
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decDej, 2).ToString()), 1, 2, 2, 5, tableContentFont);//定额单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decScj, 2).ToString()), 1, 2, 2, 5, tableContentFont);//市场单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((decScj - decDej) * decSl, 2).ToString()), 1, 2, 2, 5, tableContentFont);//价差合计
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((decScj * decSl), 2).ToString()), 1, 2, 2, 5, tableContentFont);//市场合价
                pdfCommon.AddToCell(table, dic["Bz"], 1, 2, 2, 5, tableContentFont);//备注
            }







        }
    }
}
