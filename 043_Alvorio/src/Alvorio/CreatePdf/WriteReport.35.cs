/*
 * Fills a PDF table with the cost breakdown of one bill item (qd). The table has a header, one row
 * per child quota item, a totals row, and then a resource list in four sections: labour, priced
 * materials, other materials and machinery. Every amount is scaled by a child's or resource's
 * quantity divided by qd.Sl, so each figure is per unit of the bill item. Each child's fee rates
 * come from the jijiaList entry whose ID equals the child's Qfid. Resource names and prices come
 * from rcj, matched by code and category. Cells go into the table one after another through
 * pdfCommon.AddToCell, so the order of the calls decides where every value lands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text.pdf;
using iTextSharp.text;
using DataBaseInterFace.Model;
namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {        
          /// <summary>
        /// 插入建设工程施工发承包价格书（预算书）定额计价表CQ3-22-2（一）
        /// </summary>
        private static void InsertJscs2_CQ322(QingBiaoData qd, List<QingBiaoData> rcj, List<QingBiaoData> jijiaList
            , PdfPTable table, PdfCommon pdfCommon, iTextSharp.text.Font tableContentFont)
        {            
            //----------------页头--------------------------
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, tableContentFont);
            // The header shows the bill item's own code, name, unit and composite unit price.
            // qd.Dj is printed with plain decimal.ToString, without the MathRound and ConvertToJe
            // formatting that the amount cells below use.
            pdfCommon.AddToCell(table, qd.Bh, 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Mc, 1, 5, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Dw, 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "综合单价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Dj.ToString(), 1, 2, 1, 5, tableContentFont);
            
            // The fixed caption block is written before any data. Its cell order must match the
            // order of the per-child cells below, because nothing ties a value to its caption
            // except position.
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

            // These cells number the columns so that the formula captions written next can refer
            // to them by number.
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

            // Each fee is paired with a rate caption and a formula caption, but the code never
            // multiplies by a rate. The fee columns come from the per-unit fields gldj, lrdj and
            // ybfxfdj times the conversion factor. The rates are only printed beside them.
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1+3）×（4）", 1, 1, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1+3）×（6）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1+3）×（8）", 1, 1, 1, 5, tableContentFont);
            // This sum is caption text only. The row totals below are ch.Dj times the factor and
            // are not added up from the other columns, so the printed formula and the values need
            // not agree.
            pdfCommon.AddToCell(table, "1+2+3+5+7+9+10+11+12", 1, 1, 1, 5, tableContentFont);
            //----------------定额子目--------------------------
            decimal qdJj1 = 0;//定额人工费
            decimal qdJj2 = 0;//定额材料费
            decimal qdJj3 = 0;//定额施工机具使用费
            decimal qdJj4 = 0;//企业管理费
            decimal qdJj5 = 0;//利润
            decimal qdJj6 = 0;//一般风险费用
            decimal qdJj7 = 0;//未计价材料费
            decimal qdJj8 = 0;//人材机价差
            decimal qdJj9 = 0;//其他风险费
            decimal qdJj10 = 0;//每一项定额子目的单价

            foreach (QingBiaoData ch in qd.Children)
            {
                // The factor is the child's quantity per unit of the bill item. With qd.Sl 10 and
                // ch.Sl 25 it is 2.5, so rgjj 30 plus rgfdjtz 5 gives 35 × 2.5 = 87.50 in the
                // labour column. The per-unit fields are read from DicData text, and an empty
                // string counts as 0.
                decimal dec_sl = 0;//折算系数，用于后面计算合价
                // When the bill quantity is zero, the factor stays 0 and no division takes place.
                // Every amount in the child rows and in the totals then prints as zero, while
                // names, units and rates still appear.
                if (qd.Sl != 0)
                {
                    dec_sl = ch.Sl / qd.Sl;
                }
                
                //定额人工费
                decimal dec_qdJj1 = Convert.ToDecimal(ch.DicData["rgjj"] == "" ? "0" : ch.DicData["rgjj"])
                                 + Convert.ToDecimal(ch.DicData["rgfdjtz"] == "" ? "0" : ch.DicData["rgfdjtz"]);
                //定额材料费
                decimal dec_qdJj2 = Convert.ToDecimal(ch.DicData["cljj"] == "" ? "0" : ch.DicData["cljj"]);
                //定额施工机具使用费
                decimal dec_qdJj3 = Convert.ToDecimal(ch.DicData["jxjj"] == "" ? "0" : ch.DicData["jxjj"])
                                 + Convert.ToDecimal(ch.DicData["jxfdjtz"] == "" ? "0" : ch.DicData["jxfdjtz"]);
                //未计价材料费
                decimal dec_qdJj7 = Convert.ToDecimal(ch.DicData["wjjclf"] == "" ? "0" : ch.DicData["wjjclf"]);
                //人材机价差
                decimal dec_qdJj8 = Convert.ToDecimal(ch.DicData["rcjjc"] == "" ? "0" : ch.DicData["rcjjc"]);

                //企业管理费
                decimal dec_qdJj4 = Convert.ToDecimal(ch.DicData["gldj"] == "" ? "0" : ch.DicData["gldj"]);
                //利润
                decimal dec_qdJj5 = Convert.ToDecimal(ch.DicData["lrdj"] == "" ? "0" : ch.DicData["lrdj"]);
                //一般风险费用
                decimal dec_qdJj6 = Convert.ToDecimal(ch.DicData["ybfxfdj"] == "" ? "0" : ch.DicData["ybfxfdj"]);
                //其他风险费用
                decimal dec_qdJj9 = Convert.ToDecimal(ch.DicData["qtfxfdj"] == "" ? "0" : ch.DicData["qtfxfdj"]);
                // The rates start as empty strings and stay empty when the fee set has no matching
                // row, so ConvertToFl then receives an empty string.
                string jdf1 = "";//企业管理费费率
                string jdf2 = "";//利润费率
                string jdf3 = "";//一般风险费费率

                // The child's Qfid selects its fee set from jijiaList by ID. If no entry matches,
                // FirstOrDefault returns null and the loop below throws NullReferenceException, so
                // every child needs a matching set.
                QingBiaoData sjibq = jijiaList.Where<QingBiaoData>(p => p.DicData["ID"] == ch.DicData["Qfid"]).FirstOrDefault();
                // Every fee row is scanned without stopping. If two rows share a Fylb code, the
                // later row's rate overwrites the earlier one.
                foreach (QingBiaoData wsj in sjibq.Children)
                {
                    if (wsj.Fylb == "600")//企业管理费费率   
                    {
                        jdf1 = wsj.Fl.ToString();
                    }
                    else if (wsj.Fylb == "700")//利润费率
                    {
                        jdf2 = wsj.Fl.ToString();
                    }
                    else if (wsj.Mc == "一般风险费" && wsj.Fylb == "1800")//一般风险费费率
                    {
                        // The general risk rate matches only when both the name and code 1800
                        // agree. The management and profit rates match on the Fylb code alone.
                        jdf3 = wsj.Fl.ToString();
                    }
                }
                //定额子目信息
                pdfCommon.AddToCell(table, ch.Bh, 1, 1, 1, 5, tableContentFont);//定额编号
                pdfCommon.AddToCell(table, ch.Mc, 1, 1, 0, 5, tableContentFont);//定额项目名称
                pdfCommon.AddToCell(table, ch.Dw, 1, 1, 1, 5, tableContentFont);//单位
                // The quantity column prints the conversion factor rounded to five places, not
                // ch.Sl itself. All money columns round to two places.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);//数量
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((dec_qdJj1) * dec_sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);//定额人工费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_qdJj2 * dec_sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);//定额材料费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((dec_qdJj3) * dec_sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);//定额施工机具使用费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(jdf1), 1, 1, 2, 5, tableContentFont);//企业管理费费率
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_qdJj4 * dec_sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);//企业管理费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(jdf2), 1, 1, 2, 5, tableContentFont);//利润费率
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_qdJj5 * dec_sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);//利润
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(jdf3), 1, 1, 2, 5, tableContentFont);//一般风险费费率
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_qdJj6 * dec_sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);//一般风险费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_qdJj7 * dec_sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);//未计价材料费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_qdJj8 * dec_sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);//人材机价差
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_qdJj9 * dec_sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);//其他风险费
                // The row total is ch.Dj scaled by the factor, taken directly rather than summed
                // from the columns to its left.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ch.Dj * dec_sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);//小计

                //用于后面汇总计算的变量
                qdJj1 += (dec_qdJj1) * dec_sl;
                qdJj2 += dec_qdJj2 * dec_sl;
                qdJj3 += (dec_qdJj3) * dec_sl;
                qdJj4 += dec_qdJj4 * dec_sl;
                qdJj5 += dec_qdJj5 * dec_sl;
                qdJj6 += dec_qdJj6 * dec_sl;
                qdJj7 += dec_qdJj7 * dec_sl;
                qdJj8 += dec_qdJj8 * dec_sl;
                qdJj9 += dec_qdJj9 * dec_sl;
                // qdJj10 accumulates the same ch.Dj product, so the totals row's last cell is the
                // rounded sum of the unrounded row totals.
                qdJj10 += ch.Dj * dec_sl;
            }
            //----------------合计--------------------------
            pdfCommon.AddToCell(table, "合计", 1, 4, 1, 5, tableContentFont);//合计
            // Each total rounds the unrounded sum once, so it need not equal the sum of the
            // rounded row values shown above it. For example, two rows of 0.004 are each rounded
            // separately, while the total rounds their combined 0.008.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qdJj1, 2).ToString()), 1, 1, 2, 5, tableContentFont);//定额人工费
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qdJj2, 2).ToString()), 1, 1, 2, 5, tableContentFont);//定额材料费
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qdJj3, 2).ToString()), 1, 1, 2, 5, tableContentFont);//定额施工机具使用费
            // The three rate columns are left blank in the totals row because rates are not added
            // up. The blank cells still have to be written to keep the later totals under their
            // captions.
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);//企业管理费费率
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qdJj4, 2).ToString()), 1, 1, 2, 5, tableContentFont);//企业管理费
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);//利润费率
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qdJj5, 2).ToString()), 1, 1, 2, 5, tableContentFont);//利润
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);//一般风险费费率
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qdJj6, 2).ToString()), 1, 1, 2, 5, tableContentFont);//一般风险费
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qdJj7, 2).ToString()), 1, 1, 2, 5, tableContentFont);//未计价材料费
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qdJj8, 2).ToString()), 1, 1, 2, 5, tableContentFont);//人材机价差
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qdJj9, 2).ToString()), 1, 1, 2, 5, tableContentFont);//其他风险费
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qdJj10, 2).ToString()), 1, 1, 2, 5, tableContentFont);//小计


            //人材机的表头
            pdfCommon.AddToCell(table, "人工、材料及机械名称", 1, 5, 1, 5, tableContentFont);
            // The resource heading introduces four sections that are each built the same way: a
            // label row, a merge pass over every child's resources, then one printed row per
            // merged resource.
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额单价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场单价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "价差合计", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场合价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "备注", 1, 2, 1, 5, tableContentFont);

            // A section label row is the label followed by seven empty cells, one for each
            // remaining column of the resource heading, which completes the row before any data
            // rows.
            pdfCommon.AddToCell(table, "1.人工", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            // rcjList holds one dictionary per distinct resource code in the current section. It
            // is rebuilt empty before each later section so that sections never share entries.
            List<Dictionary<string, string>> rcjList = new List<Dictionary<string, string>>();//记录所有人材机的列表，主要用于过滤相同的人材机
            // Resources of all children are visited, so a resource used by several quota items
            // collapses into one line with the combined quantity.
            foreach (QingBiaoData item in qd.Children)
            {

                foreach (QingBiaoData rj in item.ListRcj)
                {
                    // The resource quantity per unit of the bill item. With rj.Sl 3 and qd.Sl 10
                    // it is 0.3. Like the child factor, it stays 0 when qd.Sl is zero.
                    decimal dec_rjsl = 0;//折算系数，用于后面计算合价
                    if (qd.Sl != 0)
                    {
                        dec_rjsl = rj.Sl / qd.Sl;
                    }
                    //------过滤相同的人材机----------
                    bool isExist = false;//是否存在
                    // Codes in rcjList are unique because an entry is added only when no match
                    // exists, so at most one entry matches here. Its Sl text is parsed, increased
                    // and written back: 0.3 from one child and 0.2 from another give 0.5.
                    foreach (Dictionary<string, string> rcjItem in rcjList)
                    {
                        if (rcjItem["Bh"] == rj.Bh)
                        {
                            decimal dec_sl = Convert.ToDecimal(rcjItem["Sl"] == "" ? "0" : rcjItem["Sl"]);
                            rcjItem["Sl"] = (dec_sl + dec_rjsl).ToString();
                            isExist = true;
                        }
                    }
                    if (!isExist)
                    {
                        // A first-seen code is looked up in rcj by code and category 1. If nothing
                        // matches, no entry is added, so resources of other categories never reach
                        // this section and are also skipped on later sightings.
                        List<QingBiaoData> rcjQB = rcj.Where<QingBiaoData>(p => p.Bh == rj.Bh && p.Rcjlb == "1").ToList<QingBiaoData>();
                        if (rcjQB.Count() > 0)
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            dic.Add("Bh", rj.Bh);
                            // The displayed name is the name and the spec (Gg) joined with no
                            // separator. Only the first matching rcj entry supplies name, unit and
                            // prices.
                            dic.Add("Mc", rcjQB[0].DicData["Mc"] + rcjQB[0].DicData["Gg"]);
                            dic.Add("Dw", rcjQB[0].DicData["Dw"]);
                            dic.Add("Sl", dec_rjsl.ToString());
                            dic.Add("Dej", rcjQB[0].DicData["Dej"]);
                            // The market price is taken from Dj, while the base price stays as
                            // DicData text. Both are parsed back to decimal when the row is
                            // printed.
                            dic.Add("Scj", rcjQB[0].Dj.ToString());
                            // Only the exact, case-sensitive text "true" marks the resource as
                            // provisional. Any other value leaves the remark blank.
                            if (rcjQB[0].DicData["Zgbz"].ToString() == "true")
                            {
                                dic.Add("Bz", "暂估价");
                            }
                            else
                            {
                                dic.Add("Bz", "");
                            }
                            rcjList.Add(dic);
                        }
                    }
                }
            }

            // Rows print in the order in which codes were first met. With base price 100, market
            // price 120 and quantity 0.5, the price difference is (120 − 100) × 0.5 = 10.00 and
            // the market total is 60.00. The difference is negative when the market price is below
            // the base price.
            foreach (Dictionary<string, string> item in rcjList)
            {
                decimal dec_rjsl = Convert.ToDecimal(item["Sl"] == "" ? "0" : item["Sl"]);
                decimal dec_dej = Convert.ToDecimal(item["Dej"] == "" ? "0" : item["Dej"]);
                decimal dec_Scj = Convert.ToDecimal(item["Scj"] == "" ? "0" : item["Scj"]);

                // The five leading spaces indent resource names under their section label.
                pdfCommon.AddToCell(table, "     " + item["Mc"], 1, 5, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, item["Dw"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_rjsl, 5).ToString()), 1, 1, 2, 5, tableContentFont);//数量
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);//定额单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_Scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);//市场单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((dec_Scj - dec_dej) * dec_rjsl, 2).ToString()), 1, 2, 2, 5, tableContentFont);//价差合计
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_Scj * dec_rjsl, 2).ToString()), 1, 2, 2, 5, tableContentFont);//市场合价
                pdfCommon.AddToCell(table, item["Bz"], 1, 2, 2, 5, tableContentFont);//备注
            }
            //--------------材料----------------
            pdfCommon.AddToCell(table, "2.材料", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);

            //----------------计价材料----------------------            
            pdfCommon.AddToCell(table, "（1）计价材料", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            // A fresh list for priced materials. Without this reset, codes merged in the labour
            // section would be treated as already present and skipped.
            rcjList = new List<Dictionary<string, string>>();//记录所有人材机的列表，主要用于过滤相同的人材机
            foreach (QingBiaoData item in qd.Children)
            {

                foreach (QingBiaoData rj in item.ListRcj)
                {
                    decimal dec_rjsl = 0;//折算系数，用于后面计算合价
                    if (qd.Sl != 0)
                    {
                        dec_rjsl = rj.Sl / qd.Sl;
                    }
                    //------过滤相同的人材机----------
                    bool isExist = false;//是否存在
                    foreach (Dictionary<string, string> rcjItem in rcjList)
                    {
                        if (rcjItem["Bh"] == rj.Bh)
                        {
                            decimal dec_sl = Convert.ToDecimal(rcjItem["Sl"] == "" ? "0" : rcjItem["Sl"]);
                            rcjItem["Sl"] = (dec_sl + dec_rjsl).ToString();
                            isExist = true;
                        }
                    }
                    if (!isExist)
                    {
                        // Priced materials are category 2 minus four named catch-all entries. Both
                        // spellings, 其他 and 其它, appear for the material and machinery variants, so
                        // both are excluded.
                        List<QingBiaoData> rcjQB = rcj.Where<QingBiaoData>(p => p.Bh == rj.Bh && p.Rcjlb == "2" && p.Mc != "其他机械费"
                            && p.Mc != "其他材料费" && p.Mc != "其它材料费" && p.Mc != "其它机械费").ToList<QingBiaoData>();
                        if (rcjQB.Count() > 0)
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            dic.Add("Bh", rj.Bh);
                            dic.Add("Mc", rcjQB[0].DicData["Mc"] + rcjQB[0].DicData["Gg"]);
                            dic.Add("Dw", rcjQB[0].DicData["Dw"]);
                            dic.Add("Sl", dec_rjsl.ToString());
                            dic.Add("Dej", rcjQB[0].DicData["Dej"]);
                            dic.Add("Scj", rcjQB[0].Dj.ToString());
                            if (rcjQB[0].DicData["Zgbz"].ToString() == "true")
                            {
                                dic.Add("Bz", "暂估价");
                            }
                            else
                            {
                                dic.Add("Bz", "");
                            }
                            rcjList.Add(dic);
                        }
                    }
                }
            }

            foreach (Dictionary<string, string> item in rcjList)
            {
                decimal dec_rjsl = Convert.ToDecimal(item["Sl"] == "" ? "0" : item["Sl"]);
                decimal dec_dej = Convert.ToDecimal(item["Dej"] == "" ? "0" : item["Dej"]);
                decimal dec_Scj = Convert.ToDecimal(item["Scj"] == "" ? "0" : item["Scj"]);

                pdfCommon.AddToCell(table, "     " + item["Mc"], 1, 5, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, item["Dw"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_rjsl, 5).ToString()), 1, 1, 2, 5, tableContentFont);//数量
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);//定额单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_Scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);//市场单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((dec_Scj - dec_dej) * dec_rjsl, 2).ToString()), 1, 2, 2, 5, tableContentFont);//价差合计
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_Scj * dec_rjsl, 2).ToString()), 1, 2, 2, 5, tableContentFont);//市场合价
                pdfCommon.AddToCell(table, item["Bz"], 1, 2, 2, 5, tableContentFont);//备注
            }
            //----------------其他材料----------------------
            pdfCommon.AddToCell(table, "（2）其他材料", 1, 5, 0, 5, tableContentFont);
            // The other-materials label row puts 元 in the unit column and leaves the remaining six
            // cells empty.
            pdfCommon.AddToCell(table, "元", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            // A fresh list, so that codes collected for priced materials do not block this
            // subsection.
            rcjList = new List<Dictionary<string, string>>();//记录所有人材机的列表，主要用于过滤相同的人材机
            foreach (QingBiaoData item in qd.Children)
            {

                foreach (QingBiaoData rj in item.ListRcj)
                {
                    decimal dec_rjsl = 0;//折算系数，用于后面计算合价
                    if (qd.Sl != 0)
                    {
                        dec_rjsl = rj.Sl / qd.Sl;
                    }
                    //------过滤相同的人材机----------
                    bool isExist = false;//是否存在
                    foreach (var rcjItem in rcjList)
                    {
                        if (rcjItem["Bh"] == rj.Bh)
                        {
                            decimal dec_sl = Convert.ToDecimal(rcjItem["Sl"] == "" ? "0" : rcjItem["Sl"]);
                            rcjItem["Sl"] = (dec_sl + dec_rjsl).ToString();
                            isExist = true;
                        }
                    }
                    if (!isExist)
                    {
                        // This filter is the exact complement of the priced-material name test.
                        // Any category-2 rcj entry therefore lands in exactly one of the two
                        // material subsections.
                        List<QingBiaoData> rcjQB = rcj.Where<QingBiaoData>(p => p.Bh == rj.Bh && p.Rcjlb == "2" && (p.Mc == "其他机械费" || p.Mc == "其他材料费"
                            || p.Mc == "其它材料费" || p.Mc == "其它机械费")).ToList<QingBiaoData>();
                        if (rcjQB.Count() > 0)
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            dic.Add("Bh", rj.Bh);
                            dic.Add("Mc", rcjQB[0].DicData["Mc"] + rcjQB[0].DicData["Gg"]);
                            dic.Add("Dw", rcjQB[0].DicData["Dw"]);
                            dic.Add("Sl", dec_rjsl.ToString());
                            dic.Add("Dej", rcjQB[0].DicData["Dej"]);
                            dic.Add("Scj", rcjQB[0].Dj.ToString());
                            if (rcjQB[0].DicData["Zgbz"].ToString() == "true")
                            {
                                dic.Add("Bz", "暂估价");
                            }
                            else
                            {
                                dic.Add("Bz", "");
                            }
                            rcjList.Add(dic);
                        }
                    }
                }
            }

            // Other-material rows are printed with the same columns and rounding as every other
            // section.
            foreach (Dictionary<string, string> item in rcjList)
            {
                decimal dec_rjsl = Convert.ToDecimal(item["Sl"] == "" ? "0" : item["Sl"]);
                decimal dec_dej = Convert.ToDecimal(item["Dej"] == "" ? "0" : item["Dej"]);
                decimal dec_Scj = Convert.ToDecimal(item["Scj"] == "" ? "0" : item["Scj"]);

                pdfCommon.AddToCell(table, "     " + item["Mc"], 1, 5, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, item["Dw"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_rjsl, 5).ToString()), 1, 1, 2, 5, tableContentFont);//数量
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);//定额单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_Scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);//市场单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((dec_Scj - dec_dej) * dec_rjsl, 2).ToString()), 1, 2, 2, 5, tableContentFont);//价差合计
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_Scj * dec_rjsl, 2).ToString()), 1, 2, 2, 5, tableContentFont);//市场合价
                pdfCommon.AddToCell(table, item["Bz"], 1, 2, 2, 5, tableContentFont);//备注
            }
            //--------------机械----------------
            pdfCommon.AddToCell(table, "3.机械", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);

            // A fresh list for machinery, for the same reason as the earlier resets.
            rcjList = new List<Dictionary<string, string>>();//记录所有人材机的列表，主要用于过滤相同的人材机
            foreach (QingBiaoData item in qd.Children)
            {

                foreach (QingBiaoData rj in item.ListRcj)
                {
                    decimal dec_rjsl = 0;//折算系数，用于后面计算合价
                    if (qd.Sl != 0)
                    {
                        dec_rjsl = rj.Sl / qd.Sl;
                    }
                    //------过滤相同的人材机----------
                    bool isExist = false;//是否存在
                    foreach (Dictionary<string, string> rcjItem in rcjList)
                    {
                        if (rcjItem["Bh"] == rj.Bh)
                        {
                            decimal dec_sl = Convert.ToDecimal(rcjItem["Sl"] == "" ? "0" : rcjItem["Sl"]);
                            rcjItem["Sl"] = (dec_sl + dec_rjsl).ToString();
                            isExist = true;
                        }
                    }
                    if (!isExist)
                    {
                        // Machinery takes category 3 entries only, with no name filter.
                        List<QingBiaoData> rcjQB = rcj.Where<QingBiaoData>(p => p.Bh == rj.Bh && p.Rcjlb == "3").ToList<QingBiaoData>();
                        if (rcjQB.Count() > 0)
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            dic.Add("Bh", rj.Bh);
                            dic.Add("Mc", rcjQB[0].DicData["Mc"] + rcjQB[0].DicData["Gg"]);
                            dic.Add("Dw", rcjQB[0].DicData["Dw"]);
                            dic.Add("Sl", dec_rjsl.ToString());
                            dic.Add("Dej", rcjQB[0].DicData["Dej"]);
                            dic.Add("Scj", rcjQB[0].Dj.ToString());
                            if (rcjQB[0].DicData["Zgbz"].ToString() == "true")
                            {
                                dic.Add("Bz", "暂估价");
                            }
                            else
                            {
                                dic.Add("Bz", "");
                            }
                            rcjList.Add(dic);
                        }
                    }
                }
            }

            // The last section's rows end the method. The table is filled in place and nothing is
            // returned.
            foreach (Dictionary<string, string> item in rcjList)
            {
                decimal dec_rjsl = Convert.ToDecimal(item["Sl"] == "" ? "0" : item["Sl"]);
                decimal dec_dej = Convert.ToDecimal(item["Dej"] == "" ? "0" : item["Dej"]);
                decimal dec_Scj = Convert.ToDecimal(item["Scj"] == "" ? "0" : item["Scj"]);

                pdfCommon.AddToCell(table, "     " + item["Mc"], 1, 5, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, item["Dw"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_rjsl, 5).ToString()), 1, 1, 2, 5, tableContentFont);//数量
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);//定额单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_Scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);//市场单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((dec_Scj - dec_dej) * dec_rjsl, 2).ToString()), 1, 2, 2, 5, tableContentFont);//价差合计
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dec_Scj * dec_rjsl, 2).ToString()), 1, 2, 2, 5, tableContentFont);//市场合价
                pdfCommon.AddToCell(table, item["Bz"], 1, 2, 2, 5, tableContentFont);//备注
            }
        }
    }
}
