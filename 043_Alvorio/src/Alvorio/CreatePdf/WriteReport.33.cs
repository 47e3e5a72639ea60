/*
 * Renders one bill item's unit-price composition sheet into a PDF table. It writes a caption block
 * with the item's code, name, unit and composite price, then one row per child quota item with its
 * fee components scaled to one unit of the parent, then a totals row, then labour, priced
 * material, other material and machinery listings merged across all children. Every quantity is
 * divided by the parent's Sl, so a zero parent quantity turns every ratio into zero. Fee rates
 * come from the jijiaList template that a child names through Qfid, and resource names, units and
 * prices come from the first rcjSource entry with the same Bh and category. Cells are appended to
 * the shared table in call order, so the sequence of AddToCell calls is the layout itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        #region 单价构成文件_2_CQ322
        /// <summary>
        /// Writes only into the table the caller passes in; it creates no table. qdPi must carry
        /// its quota items in Children and each quota item its resources in ListRcj. Every DicData
        /// must hold the keys read below, or the read fails.
        /// </summary>
        private static void InsertFbfx2_CQ322(QingBiaoData qdPi,List<QingBiaoData> rcjSource,List<QingBiaoData> jijiaList, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            // Caption block: each label cell is followed directly by its value cell, so adding or
            // removing a single call shifts every later cell in the grid.
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qdPi.Bh, 1, 1, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qdPi.Mc, 1, 5, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "计量单位", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qdPi.Dw, 1, 2, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "综合单价", 1, 2, 1, 5, tableContentFont);
            // The composite price is written with plain decimal.ToString(), unrounded and without
            // ConvertToJe, unlike every amount cell further down.
            pdfCommon.AddToCell(table, qdPi.Dj.ToString(), 1, 2, 1, 5, tableContentFont);

            // Column headings for the quota rows. The data rows below must write their cells in
            // the same left-to-right order as these headings.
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
            
           

            // The numbers label the amount columns in the order each quota row fills them. 1 is
            // labour, 2 material and 3 machinery. 4/5 are the management rate and amount, 6/7 the
            // profit rate and amount, and 8/9 the general risk rate and amount. 10 is unpriced
            // material, 11 the price difference and 12 other risk.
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
            pdfCommon.AddToCell(table, "12", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            // The captions describe management fee, profit and general risk as (labour +
            // machinery) × rate. The amounts printed below are the stored gldj, lrdj and ybfxfdj
            // scaled by the ratio; they are not recomputed from the rates.
            pdfCommon.AddToCell(table, "（1+3）×（4）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1+3）×（6）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1+3）×（8）", 1, 1, 1, 5, tableContentFont);
            
            // The printed line total is the child's Dj scaled by the ratio, not a sum of the other
            // cells. It matches this formula only when Dj already equals that sum.
            pdfCommon.AddToCell(table, "1+2+3+5+7+9+10+11+12", 1, 1, 1, 5, tableContentFont);

            // Ten running totals, one per amount column: labour, material, machinery, management,
            // profit, general risk, unpriced material, price difference, other risk and line
            // total. They collect unrounded products, so the totals row is rounded only once.
            decimal dRcj = 0;
            decimal dRcj2 = 0;
            decimal dRcj3 = 0;
            decimal dRcj4 = 0;
            decimal dRcj5 = 0;
            decimal dRcj6 = 0;
            decimal dRcj7 = 0;
            decimal dRcj8 = 0;
            decimal dRcj9 = 0;
            decimal dRcj10 = 0;

            //获取子清单
            foreach (QingBiaoData qd in qdPi.Children)
            {
                // bl is the child's quantity per unit of the parent; for example, parent Sl 100
                // and child Sl 25 give 0.25. When the parent quantity is zero the ratio stays 0
                // instead of dividing by zero, so that row and its share of every total print as
                // zero.
                decimal bl = 0;
                if (qdPi.Sl != 0)
                {
                    bl = qd.Sl / qdPi.Sl;
                }

                // Each field is read as text and an empty string is mapped to "0" before
                // conversion. Non-numeric text would make Convert.ToDecimal throw and abort the
                // whole table. Labour and machinery each have a base value plus an adjustment
                // (rgfdjtz, jxfdjtz), which are added together before scaling.
                decimal rgjj = Convert.ToDecimal(qd.DicData["rgjj"] == "" ? "0" : qd.DicData["rgjj"]);
                decimal rgfdjtz = Convert.ToDecimal(qd.DicData["rgfdjtz"] == "" ? "0" : qd.DicData["rgfdjtz"]);
                decimal cljj = Convert.ToDecimal(qd.DicData["cljj"] == "" ? "0" : qd.DicData["cljj"]);
                decimal jxjj = Convert.ToDecimal(qd.DicData["jxjj"] == "" ? "0" : qd.DicData["jxjj"]);
                decimal jxfdjtz = Convert.ToDecimal(qd.DicData["jxfdjtz"] == "" ? "0" : qd.DicData["jxfdjtz"]);
                decimal gldj = Convert.ToDecimal(qd.DicData["gldj"] == "" ? "0" : qd.DicData["gldj"]);
                decimal lrdj = Convert.ToDecimal(qd.DicData["lrdj"] == "" ? "0" : qd.DicData["lrdj"]);
                decimal ybfxfdj = Convert.ToDecimal(qd.DicData["ybfxfdj"] == "" ? "0" : qd.DicData["ybfxfdj"]);
                decimal qtfxfdj = Convert.ToDecimal(qd.DicData["qtfxfdj"] == "" ? "0" : qd.DicData["qtfxfdj"]);
                decimal rcjjc = Convert.ToDecimal(qd.DicData["rcjjc"] == "" ? "0" : qd.DicData["rcjjc"]);
                decimal wjjclf = Convert.ToDecimal(qd.DicData["wjjclf"] == "" ? "0" : qd.DicData["wjjclf"]);

                

                // Rate texts for management fee, profit and general risk. They stay empty when no
                // template or no matching fee line exists, and are handed to ConvertToFl
                // unchanged.
                string gldj_Fl = "";
                string gldj_Fl2 = "";
                string gldj_Fl3 = "";

                // Finds the fee template linked to this sub-item through Qfid. A sub-item whose Qfid
                // matches no ID in jijiaList reads no fee lines, so its rates stay empty.
                QingBiaoData qd_fl = jijiaList.Where(p => p.DicData["ID"] == qd.DicData["Qfid"]).FirstOrDefault();
                // A later fee line of the same category overwrites an earlier one, so with
                // duplicates the last line in Children wins.
                foreach (QingBiaoData temp in qd_fl?.Children ?? Enumerable.Empty<QingBiaoData>())
                {
                    // Fylb 600 fills the management rate and 700 the profit rate. The general risk
                    // rate needs both the exact name and category 1800, so a category 1800 line
                    // under another name is ignored.
                    if (temp.Fylb == "600")
                    {
                        gldj_Fl = temp.Fl.ToString();
                    }
                    else if (temp.Fylb == "700")
                    {
                        gldj_Fl2 = temp.Fl.ToString();
                    }
                    else if (temp.Mc == "一般风险费" && temp.Fylb == "1800")
                    {
                        gldj_Fl3 = temp.Fl.ToString();
                    }
                }
                // One quota row: code, name, unit and the ratio, followed by the amounts in the
                // numbered header order.
                pdfCommon.AddToCell(table, qd.Bh, 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, qd.Mc, 1, 1, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, qd.Dw, 1, 1, 1, 5, tableContentFont);
                // The ratio prints to five decimals while amounts print to two, so small ratios
                // such as 0.00125 stay visible.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(bl, 5).ToString()), 1, 1, 2, 5, tableContentFont);

                // Each amount is a per-unit value times the ratio, rounded for display only. For
                // example, rgjj 40 and rgfdjtz 2 with ratio 0.25 give 10.5 before formatting.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rgjj + rgfdjtz) * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cljj * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((jxjj + jxfdjtz) * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                // Each rate cell comes right before its amount, matching the 4/5, 6/7 and 8/9
                // pairs in the header.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(gldj_Fl), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gldj * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(gldj_Fl2), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(lrdj * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(gldj_Fl3), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ybfxfdj * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                // Columns 10 to 12: unpriced material, price difference and other risk, each
                // scaled by the same ratio.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(wjjclf * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcjjc * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qtfxfdj * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qd.Dj * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                // Totals add the unrounded products, so the totals row can differ from the sum of
                // the rounded cells above. For example, three rows of 1.004 each print 1.00, but
                // their total 3.012 prints 3.01.
                dRcj += (rgjj + rgfdjtz) * bl;
                dRcj2 += cljj * bl;
                dRcj3 += (jxjj + jxfdjtz) * bl;
                dRcj4 += gldj * bl;
                dRcj5 += lrdj * bl;
                dRcj6 += ybfxfdj * bl;
                dRcj7 += wjjclf * bl;
                dRcj8 += rcjjc * bl;
                dRcj9 += qtfxfdj * bl;
                dRcj10 += qd.Dj * bl;
            }

            // The totals row mirrors a quota row. The label cell replaces code, name, unit and
            // ratio, and blank cells fill the three rate columns because rates are not summed.
            pdfCommon.AddToCell(table, "合计", 1, 4, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dRcj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dRcj2, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dRcj3, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dRcj4, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dRcj5, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dRcj6, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dRcj7, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dRcj8, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dRcj9, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dRcj10, 2).ToString()), 1, 1, 2, 5, tableContentFont);

            // Resource listing header. Four sections follow, each built the same way: collect
            // resources from every child, merge those with the same Bh, then print one line each.
            pdfCommon.AddToCell(table, "人工、材料及机械名称", 1, 5, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额单价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场单价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "价差合计", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场合价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "备注", 1, 2, 1, 5, tableContentFont);

            // Every section caption fills the rest of its row with seven blank cells, so each
            // caption occupies a full row.
            pdfCommon.AddToCell(table, "1.人工", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);

            // Each entry is a merged resource stored as strings under Bh, Mc, Dw, Sl, Dej, Scj and
            // Bz. Sl accumulates across children; the other values are fixed by the first matching
            // catalogue entry.
            List<Dictionary<string, string>> dicrj = new List<Dictionary<string, string>>();
            //人工

            foreach (QingBiaoData qd in qdPi.Children)
            {
                foreach (QingBiaoData rj in qd.ListRcj)
                {
                    // Here the ratio uses the resource's own quantity rj.Sl, so the stored Sl
                    // becomes the resource amount per unit of the bill item.
                    decimal bl = 0;
                    if (qdPi.Sl != 0)
                    {
                        bl = rj.Sl / qdPi.Sl;
                    }

                    // Merge step: a resource already collected gets this ratio added to its stored
                    // quantity. Only entries that passed the category filter are in the list, so a
                    // Bh of another category never matches here and is looked up again at each
                    // occurrence.
                    bool bIsLeibie = false;
                    foreach (Dictionary<string, string> dic in dicrj)
                    {
                        if (dic["Bh"] == rj.Bh)
                        {
                            decimal dSl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);
                            // The sum is written back as text and parsed again at the next merge
                            // and at print time. For example, 0.125 from one child plus 0.075 from
                            // another stores "0.200".
                            dic["Sl"] = (dSl + bl).ToString();
                            bIsLeibie = true;
                        }
                    }
                    if (!bIsLeibie)
                    {
                        // Only labour entries (Rcjlb "1") are collected. A resource with no
                        // catalogue entry in this category is skipped, so it shows in no labour
                        // line. If several entries share the Bh, the first one supplies name, unit
                        // and prices.
                        List<QingBiaoData> lst = rcjSource.Where(p => p.Bh == rj.Bh && p.Rcjlb == "1").ToList();
                        if (lst.Count > 0)
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            dic.Add("Bh", rj.Bh);
                            // The display name joins Mc and Gg with no separator. The quota price
                            // comes from the entry's Dej text and the market price from its Dj.
                            dic.Add("Mc", lst[0].DicData["Mc"] + lst[0].DicData["Gg"]);
                            dic.Add("Dw", lst[0].DicData["Dw"]);
                            dic.Add("Sl", bl.ToString());
                            dic.Add("Dej", lst[0].DicData["Dej"]);
                            dic.Add("Scj", lst[0].Dj.ToString());
                            // Only the exact text "true" marks a resource as 暂估价; any other value
                            // leaves the remark empty.
                            if (lst[0].DicData["Zgbz"].ToString() == "true")
                                dic.Add("Bz", "暂估价");
                            else
                                dic.Add("Bz", "");
                            dicrj.Add(dic);
                        }
                    }
                }
            }

            // For each merged resource, price difference is (market − quota) × quantity and market
            // total is market × quantity, both rounded to two places. For example, Dej 80, Scj 95
            // and quantity 0.2 give 3.00 and 15 × 0.2 = 3.00 is the difference while 19.00 is the
            // total.
            foreach (Dictionary<string, string> dic in dicrj)
            {
                decimal dSl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);
                decimal dDej = Convert.ToDecimal(dic["Dej"] == "" ? "0" : dic["Dej"]);
                decimal dScj = Convert.ToDecimal(dic["Scj"] == "" ? "0" : dic["Scj"]);


                // Names are indented with five spaces so they sit under the section caption. The
                // cells use the same pattern as the resource header.
                pdfCommon.AddToCell(table, "     " + dic["Mc"], 1, 5, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, dic["Dw"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dSl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dDej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dScj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((dScj - dDej) * dSl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((dScj) * dSl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, dic["Bz"], 1, 2, 2, 5, tableContentFont);
            }
            // Materials have two subsections, and both draw on Rcjlb "2": priced materials and the
            // catch-all other-cost entries, split by name.
            pdfCommon.AddToCell(table, "2.材料", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "（1）计价材料", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);

            //计价材料
            dicrj = new List<Dictionary<string, string>>();

            foreach (QingBiaoData qd2 in qdPi.Children)
            {
                foreach (QingBiaoData rj in qd2.ListRcj)
                {
                    decimal bl = 0;
                    if (qdPi.Sl != 0)
                    {
                        bl = rj.Sl / qdPi.Sl;
                    }

                    bool bIsLeibie = false;
                    foreach (Dictionary<string, string> dic in dicrj)
                    {
                        if (dic["Bh"] == rj.Bh)
                        {
                            decimal dSl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);
                            dic["Sl"] = (dSl + bl).ToString();
                            bIsLeibie = true;
                        }
                    }
                    if (!bIsLeibie)
                    {
                        // Priced materials are category 2 entries minus the four catch-all names,
                        // written with both 其他 and 其它 and covering other material and other
                        // machinery costs. Those four names are listed in the next subsection
                        // instead.
                        List<QingBiaoData> lst = rcjSource.Where(p => p.Bh == rj.Bh && p.Rcjlb == "2" && p.Mc != "其他机械费" && p.Mc != "其他材料费" && p.Mc != "其它材料费" && p.Mc != "其它机械费").ToList();
                        if (lst.Count > 0)
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            dic.Add("Bh", rj.Bh);
                            dic.Add("Mc", lst[0].DicData["Mc"] + lst[0].DicData["Gg"]);
                            dic.Add("Dw", lst[0].DicData["Dw"]);
                            dic.Add("Sl", bl.ToString());
                            dic.Add("Dej", lst[0].DicData["Dej"]);
                            dic.Add("Scj", lst[0].Dj.ToString());
                            if (lst[0].DicData["Zgbz"].ToString() == "true")
                                dic.Add("Bz", "暂估价");
                            else
                                dic.Add("Bz", "");
                            dicrj.Add(dic);
                        }
                    }
                }
            }

            // Same line layout and arithmetic as the labour lines. A change to the columns of one
            // section has to be repeated in all four.
            foreach (Dictionary<string, string> dic in dicrj)
            {
                decimal dSl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);
                decimal dDej = Convert.ToDecimal(dic["Dej"] == "" ? "0" : dic["Dej"]);
                decimal dScj = Convert.ToDecimal(dic["Scj"] == "" ? "0" : dic["Scj"]);
                pdfCommon.AddToCell(table, "     " + dic["Mc"], 1, 5, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, dic["Dw"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dSl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dDej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dScj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((dScj - dDej) * dSl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dScj * dSl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, dic["Bz"], 1, 2, 2, 5, tableContentFont);
            }
            pdfCommon.AddToCell(table, "（2）其他材料", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);


            //其他材料和其他机械
            dicrj = new List<Dictionary<string, string>>();

            // Same collection and merge as above; only the catalogue filter differs.
            foreach (QingBiaoData qd3 in qdPi.Children)
            {
                foreach (QingBiaoData rj in qd3.ListRcj)
                {
                    decimal bl = 0;
                    if (qdPi.Sl != 0)
                    {
                        bl = rj.Sl / qdPi.Sl;
                    }

                    bool bIsLeibie = false;
                    foreach (Dictionary<string, string> dic in dicrj)
                    {
                        if (dic["Bh"] == rj.Bh)
                        {
                            decimal dSl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);
                            dic["Sl"] = (dSl + bl).ToString();
                            bIsLeibie = true;
                        }
                    }
                    if (!bIsLeibie)
                    {
                        // The complementary filter keeps category 2 entries whose name is exactly
                        // one of the four catch-all names. Between them, the two filters place
                        // every category 2 catalogue entry in one subsection only.
                        List<QingBiaoData> lst = rcjSource.Where(p => p.Bh == rj.Bh && p.Rcjlb == "2" && (p.Mc == "其他机械费" || p.Mc == "其他材料费" || p.Mc == "其它材料费" || p.Mc == "其它机械费")).ToList();
                        if (lst.Count > 0)
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            dic.Add("Bh", rj.Bh);
                            dic.Add("Mc", lst[0].DicData["Mc"] + lst[0].DicData["Gg"]);
                            dic.Add("Dw", lst[0].DicData["Dw"]);
                            dic.Add("Sl", bl.ToString());
                            dic.Add("Dej", lst[0].DicData["Dej"]);
                            dic.Add("Scj", lst[0].Dj.ToString());
                            if (lst[0].DicData["Zgbz"].ToString() == "true")
                                dic.Add("Bz", "暂估价");
                            else
                                dic.Add("Bz", "");
                            dicrj.Add(dic);
                        }
                    }
                }
            }

            // Prints the catch-all lines with the same layout, so their price difference and
            // market total are computed the same way.
            foreach (Dictionary<string, string> dic in dicrj)
            {
                decimal dSl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);
                decimal dDej = Convert.ToDecimal(dic["Dej"] == "" ? "0" : dic["Dej"]);
                decimal dScj = Convert.ToDecimal(dic["Scj"] == "" ? "0" : dic["Scj"]);
                pdfCommon.AddToCell(table, "     " + dic["Mc"], 1, 5, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, dic["Dw"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dSl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dDej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dScj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((dScj - dDej) * dSl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dScj * dSl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, dic["Bz"], 1, 2, 2, 5, tableContentFont);
            }
            // Machinery caption, laid out like the other section captions.
            pdfCommon.AddToCell(table, "3.机械", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            // The list is replaced again, so machinery merging starts empty.
            dicrj = new List<Dictionary<string, string>>();
            foreach (QingBiaoData qd4 in qdPi.Children)
            {
                foreach (QingBiaoData rj in qd4.ListRcj)
                {
                    decimal bl = 0;
                    if (qdPi.Sl != 0)
                    {
                        bl = rj.Sl / qdPi.Sl;
                    }

                    bool bIsLeibie = false;
                    foreach (Dictionary<string, string> dic in dicrj)
                    {
                        if (dic["Bh"] == rj.Bh)
                        {
                            decimal dSl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);
                            dic["Sl"] = (dSl + bl).ToString();
                            bIsLeibie = true;
                        }
                    }
                    if (!bIsLeibie)
                    {
                        // Only machinery entries (Rcjlb "3") are collected, with the same
                        // first-entry rule for name, unit and prices.
                        List<QingBiaoData> lst = rcjSource.Where(p => p.Bh == rj.Bh && p.Rcjlb == "3").ToList();
                        if (lst.Count > 0)
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            dic.Add("Bh", rj.Bh);
                            dic.Add("Mc", lst[0].DicData["Mc"] + lst[0].DicData["Gg"]);
                            dic.Add("Dw", lst[0].DicData["Dw"]);
                            dic.Add("Sl", bl.ToString());
                            dic.Add("Dej", lst[0].DicData["Dej"]);
                            dic.Add("Scj", lst[0].Dj.ToString());
                            if (lst[0].DicData["Zgbz"].ToString() == "true")
                                dic.Add("Bz", "暂估价");
                            else
                                dic.Add("Bz", "");

                            dicrj.Add(dic);
                        }
                    }
                }
            }

            // The machinery lines are the last rows this method writes; any later rows are left to
            // the caller.
            foreach (Dictionary<string, string> dic in dicrj)
            {
                decimal dSl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);
                decimal dDej = Convert.ToDecimal(dic["Dej"] == "" ? "0" : dic["Dej"]);
                decimal dScj = Convert.ToDecimal(dic["Scj"] == "" ? "0" : dic["Scj"]);

                // Same indentation and cell pattern as the other resource lines, so all four
                // sections line up under one header.
                pdfCommon.AddToCell(table, "     " + dic["Mc"], 1, 5, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, dic["Dw"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dSl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dDej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dScj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((dScj - dDej) * dSl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dScj * dSl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, dic["Bz"], 1, 2, 2, 5, tableContentFont);
            }
        }
        #endregion
    }
}
