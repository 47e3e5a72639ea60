/*
 * Writes one bill item's block of a comprehensive unit price analysis table into a PDF table. The
 * block has a title row for the item, a header for its quota lines and one row per child quota
 * line, with each cost scaled to one unit of the item. A total row follows, then listings of
 * labour, material and machinery resources. Every per-unit figure is the child's or resource's
 * amount divided by the item's own quantity, and it becomes zero when that quantity is zero. Fee
 * rates come from a separate pricing list and resource details from a resource list, both matched
 * by code. Cells go into the table through AddToCell, in the order the calls appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        #region 清单计价表（22-2）工程量清单综合单价分析表：插入清单项目
        /// <summary>
        /// Appends the block for bill item qd to table and returns nothing. rcj is searched by code
        /// for each resource's name, spec, unit, quota price, market price and provisional flag.
        /// jijiaList is searched by code for each child quota line's fee rates. An empty string in
        /// a string dictionary counts as zero, while text that Convert.ToDecimal cannot parse makes
        /// it throw a FormatException.
        /// </summary>
        private static void InsertJscs1_CQ322(QingBiaoData qd, List<QingBiaoData> rcj, List<QingBiaoData> jijiaList, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            // Title row with the code, name, unit and comprehensive unit price of the item. The
            // second numeric arguments in this row add up to 16 (1+1+2+5+2+2+2+1), the same total
            // as each quota row and each resource row below.
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Bh, 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Mc, 1, 5, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Dw, 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "综合单价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Dj.ToString(), 1, 1, 1, 5, tableContentFont);


            // Header for the quota lines. "定额综合单价" is followed by sub-headings for labour,
            // material, machinery and the three fee groups, then numbered captions and
            // rate/formula captions. These labels fix the column order that the values written in
            // the loop below must follow.
            pdfCommon.AddToCell(table, "定额编号", 4, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额项目名称", 4, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 4, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 4, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额综合单价", 1, 9, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "人材机价差", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "其他风险费", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "合价", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额人工费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额材料费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额施工机具使用费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "企业管理费", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "利润", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "一般风险费用", 1, 2, 1, 5, tableContentFont);
            // Numbered captions 1 to 12 tie each amount column to the formula captions that
            // follow, such as "（1+3）×（4）".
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
            pdfCommon.AddToCell(table, "12", 1, 1, 1, 5, tableContentFont);

            // Captions under the management fee, profit and general risk groups. Each group pairs
            // a rate column (4, 6, 8) with an amount column whose caption gives its formula.
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1+3）×（4）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1+3）×（6）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1+3）×（8）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "1+2+3+5+7+9+10+11", 1, 1, 1, 5, tableContentFont);

            // Running totals over all quota lines, one per amount column. They hold unrounded
            // products so that rounding happens once, in the total row. jxze collects the material
            // column and cljjsyf the machinery column, matching the order of the cells written
            // below.
            decimal rgze = 0, jxze = 0, cljjsyf = 0, glf = 0, lr = 0, ybfxf = 0, rcjc = 0, qtfxf = 0, zhdj = 0;

            // One table row per child quota line of the item.
            foreach (var qd2 in qd.Children)
            {
                // Per-unit factor of this quota line: its quantity divided by the item quantity,
                // e.g. a child of 12.5 and an item of 5 give 2.5. When the item quantity is zero
                // the factor stays 0, so every scaled amount in the row is zero instead of causing
                // a division by zero.
                decimal sl = 0;
                if (qd.Sl != decimal.Zero)
                {
                    sl = qd2.Sl / qd.Sl;

                }
                
                // Unit amounts of the quota line, read from its string dictionary, with an empty
                // string counting as 0. Labour and machinery each combine a base value with an
                // adjustment (rgjj + rgfdjtz, jxjj + jxfdjtz) before scaling.
                decimal rgjj = Convert.ToDecimal(qd2.DicData["rgjj"] == "" ? "0" : qd2.DicData["rgjj"]);
                decimal rgfdjtz = Convert.ToDecimal(qd2.DicData["rgfdjtz"] == "" ? "0" : qd2.DicData["rgfdjtz"]);
                decimal cljj = Convert.ToDecimal(qd2.DicData["cljj"] == "" ? "0" : qd2.DicData["cljj"]);
                decimal jxjj = Convert.ToDecimal(qd2.DicData["jxjj"] == "" ? "0" : qd2.DicData["jxjj"]);
                decimal jxfdjtz = Convert.ToDecimal(qd2.DicData["jxfdjtz"] == "" ? "0" : qd2.DicData["jxfdjtz"]);
                decimal gldj = Convert.ToDecimal(qd2.DicData["gldj"] == "" ? "0" : qd2.DicData["gldj"]);
                decimal lrdj = Convert.ToDecimal(qd2.DicData["lrdj"] == "" ? "0" : qd2.DicData["lrdj"]);
                decimal ybfxfdj = Convert.ToDecimal(qd2.DicData["ybfxfdj"] == "" ? "0" : qd2.DicData["ybfxfdj"]);
                decimal qtfxfdj = Convert.ToDecimal(qd2.DicData["qtfxfdj"] == "" ? "0" : qd2.DicData["qtfxfdj"]);
                decimal rcjjc = Convert.ToDecimal(qd2.DicData["rcjjc"] == "" ? "0" : qd2.DicData["rcjjc"]);

                // Rates for the three fee groups, kept as text. They stay empty when no pricing
                // entry matches, and ConvertToFl then receives the empty string.
                string flpb = "", flrj = "", flxh = "";
                // Only the first pricing entry whose code equals the quota line's code is used.
                // Its children carry a cost category code in Fylb and a rate in Fl.
                QingBiaoData jiji = jijiaList.Where(p => p.Bh == qd2.Bh).ToList().FirstOrDefault();
                if (jiji != null)
                foreach (var jiji2 in jiji.Children)
                {
                    // Category "600" feeds the rate under column 4, "700" the rate under column 6,
                    // and "1800" named "一般风险费" the rate under column 8. If several children share
                    // a category, the last one read wins, because each match overwrites the
                    // string.
                    if (jiji2.Fylb == "600")
                    {
                        flpb = jiji2.Fl.ToString();
                    }
                    else if (jiji2.Fylb == "700")
                    {
                        flrj = jiji2.Fl.ToString();
                    }
                    else if (jiji2.Mc == "一般风险费" && jiji2.Fylb == "1800")
                    {
                        flxh = jiji2.Fl.ToString();
                    }
                }


                // Quota row cells, in header order: code, name, unit, per-unit quantity, then
                // columns 1 to 12.
                pdfCommon.AddToCell(table, qd2.Bh, 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, qd2.Mc, 1, 1, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, qd2.Dw, 1, 1, 1, 5, tableContentFont);
                // Quantity is rounded to 5 decimals and money amounts to 2. Example: rgjj 40,
                // rgfdjtz 2 and factor 2.5 give a labour cell of (40 + 2) × 2.5 = 105.00.
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((rgjj + rgfdjtz) * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(cljj * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((jxjj + jxfdjtz) * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // Rate cells show the text collected from the pricing list and are not scaled by
                // the factor.
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(flpb), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(gldj * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(flrj), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(lrdj * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(flxh), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(ybfxfdj * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // Columns 10 and 11 hold the price difference and the other risk amount, each
                // scaled by the factor.
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(rcjjc * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(qtfxfdj * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // Column 12 is the quota line's own unit price Dj scaled by the factor.
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(qd2.Dj * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // Totals add the unrounded products, so a total can differ from the sum of the
                // printed rows. For example, two rows of 1.004 each print as 1.00, while their
                // total of 2.008 prints as 2.01.
                rgze += (rgjj + rgfdjtz)* sl;
                jxze += cljj* sl;
                cljjsyf += (jxjj + jxfdjtz) * sl;
                glf += gldj * sl;
                lr += lrdj * sl;
                ybfxf += ybfxfdj * sl;
                rcjc += rcjjc * sl;
                qtfxf += qtfxfdj * sl;
                zhdj += qd2.Dj * sl;

            }
            // Total row: the label spans the four leading columns, followed by one cell per amount
            // column in the same order as the quota rows.
            pdfCommon.AddToCell(table, "合计", 1, 4, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(rgze, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(jxze, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(cljjsyf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            // Rate columns have no total, so empty cells keep the following totals under their own
            // columns. This happens three times, for columns 4, 6 and 8.
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(glf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(lr, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(ybfxf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(rcjc, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(qtfxf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(zhdj, 2).ToString()), 1, 1, 2, 5, tableContentFont);


            // Header of the resource listing: name, unit, quantity per item unit, quota price,
            // market price, total price difference, market total and remark.
            pdfCommon.AddToCell(table, "人工、材料及机械名称", 1, 5, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额单价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场单价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "价差合计", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场合价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, tableContentFont);
            // Section label row, padded with empty cells so the next row starts at the first
            // column.
            pdfCommon.AddToCell(table, "1.人工", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);

            #region 人工
            // Groups resources by code. Each dictionary is one listing row holding text values,
            // and a code seen again only adds its quantity to the existing row.
            List<Dictionary<string, string>> dicCommon = new List<Dictionary<string, string>>();
            foreach (QingBiaoData qd2 in qd.Children)
            {
                // Walks every resource of every quota line of the item.
                foreach (var rc in qd2.ListRcj)
                {
                    decimal sl = 0;
                    // Resource quantity per item unit, zero when the item quantity is zero, as for
                    // the quota lines.
                    if (qd.Sl != decimal.Zero)
                    {
                        sl = rc.Sl / qd.Sl;

                    }
                    bool flagAdd = false;
                    // Searches the rows already gathered for the same code. On a match, the stored
                    // quantity is parsed, increased and written back as text. Example: the same
                    // code under two quota lines with quantities 3 and 2 and an item quantity of 5
                    // gives 0.6 + 0.4 = 1.0.
                    foreach(Dictionary<string, string> dic1 in dicCommon)
                    {
                        if(dic1["Bh"]==rc.Bh)
                        {
                            decimal chsl = Convert.ToDecimal(dic1["Sl"] == "" ? "0" : dic1["Sl"]);
                            dic1["Sl"] = (chsl + sl).ToString();
                            flagAdd = true;
                        }
                    }
                    // A new code is added only when the resource list holds an entry with that
                    // code. Otherwise it is skipped here and looked up again each time it recurs.
                    if (!flagAdd)
                    {
                        // Catalogue lookup by code. When several entries share a code, only the
                        // first one (qbList[0]) supplies the row's data.
                        List<QingBiaoData> qbList = rcj.Where(p => p.Bh == rc.Bh).ToList();
                        if (qbList.Count() > 0)
                        {
                            Dictionary<string, string> dic2 = new Dictionary<string, string>();
                            dic2.Add("Bh", rc.Bh);
                            // The name is the catalogue name joined directly with its
                            // specification. Unit and quota price come from the first matching
                            // catalogue entry, and the market price comes from its Dj.
                            dic2.Add("Mc", qbList[0].DicData["Mc"] + qbList[0].DicData["Gg"]);
                            dic2.Add("Dw", qbList[0].DicData["Dw"]);
                            dic2.Add("Sl", sl.ToString());
                            dic2.Add("Dej", qbList[0].DicData["Dej"]);
                            dic2.Add("Scj", qbList[0].Dj.ToString());
                            // Provisional flag: the remark reads "暂估价" only when Zgbz is exactly
                            // the text "true".
                            if (qbList[0].DicData["Zgbz"].ToString() == "true")
                            {
                                dic2.Add("Bz", "暂估价");
                            }
                            else
                            {
                                dic2.Add("Bz", "");
                            }
                            dicCommon.Add(dic2);
                        }
                    }
                }
            }

            // Prints each gathered row in the order its code was first met.
            foreach (Dictionary<string, string> dic2 in dicCommon)
            {
                // Values are parsed back from the stored text, with an empty string counting as 0.
                decimal sl = Convert.ToDecimal(dic2["Sl"] == "" ? "0" : dic2["Sl"]);
                decimal dej = Convert.ToDecimal(dic2["Dej"] == "" ? "0" : dic2["Dej"]);
                decimal scj = Convert.ToDecimal(dic2["Scj"] == "" ? "0" : dic2["Scj"]);
                
                // Leading spaces indent the resource name under its section label.
                pdfCommon.AddToCell(table, "     " + dic2["Mc"], 1, 5, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, dic2["Dw"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                // Price difference total is (market − quota) × quantity; e.g. market 120, quota
                // 100 and quantity 0.6 give 12.00. Market total is market × quantity, here 72.00.
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((scj - dej) * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(scj * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                // Remark column, holding the provisional price mark or left empty.
                pdfCommon.AddToCell(table, dic2["Bz"], 1, 1, 2, 5, tableContentFont);
            }
            #endregion

            // Labels for the material section and its priced-materials subsection, each padded to
            // a full row.
            pdfCommon.AddToCell(table, "2.材料", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1）计价材料", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);

            #region 材料
            // Rebuilds the grouping for the material subsection with the same steps as the labour
            // list: every resource of every quota line, keyed by code, with quantities summed per
            // item unit.
            dicCommon = new List<Dictionary<string, string>>();
            foreach (QingBiaoData qd2 in qd.Children)
            {
                foreach (var rc in qd2.ListRcj)
                {
                    decimal sl = 0;
                    if (qd.Sl != decimal.Zero)
                    {
                        sl = rc.Sl / qd.Sl;

                    }
                    bool flagAdd = false;
                    foreach (Dictionary<string, string> dic1 in dicCommon)
                    {
                        if (dic1["Bh"] == rc.Bh)
                        {
                            decimal chsl = Convert.ToDecimal(dic1["Sl"] == "" ? "0" : dic1["Sl"]);
                            dic1["Sl"] = (chsl + sl).ToString();
                            flagAdd = true;
                        }
                    }
                    if (!flagAdd)
                    {
                        List<QingBiaoData> qbList = rcj.Where(p => p.Bh == rc.Bh).ToList();
                        if (qbList.Count() > 0)
                        {
                            Dictionary<string, string> dic2 = new Dictionary<string, string>();
                            dic2.Add("Bh", rc.Bh);
                            dic2.Add("Mc", qbList[0].DicData["Mc"] + qbList[0].DicData["Gg"]);
                            dic2.Add("Dw", qbList[0].DicData["Dw"]);
                            dic2.Add("Sl", sl.ToString());
                            dic2.Add("Dej", qbList[0].DicData["Dej"]);
                            dic2.Add("Scj", qbList[0].Dj.ToString());
                            if (qbList[0].DicData["Zgbz"].ToString() == "true")
                            {
                                dic2.Add("Bz", "暂估价");
                            }
                            else
                            {
                                dic2.Add("Bz", "");
                            }
                            dicCommon.Add(dic2);
                        }
                    }
                }
            }

            foreach (Dictionary<string, string> dic2 in dicCommon)
            {
                decimal sl = Convert.ToDecimal(dic2["Sl"] == "" ? "0" : dic2["Sl"]);
                decimal dej = Convert.ToDecimal(dic2["Dej"] == "" ? "0" : dic2["Dej"]);
                decimal scj = Convert.ToDecimal(dic2["Scj"] == "" ? "0" : dic2["Scj"]);
                
                pdfCommon.AddToCell(table, "     " + dic2["Mc"], 1, 5, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, dic2["Dw"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((scj - dej) * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(scj * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, dic2["Bz"], 1, 1, 2, 5, tableContentFont);
            }
            #endregion

            // Fixed row for other materials: unit "元", with dashes in the quantity, quota price
            // and price difference columns.
            pdfCommon.AddToCell(table, "（2）其他材料", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "元", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "-", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "-", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);

            #region 其他材料
            // The other-materials listing is gathered in the same way as the sections before it.
            dicCommon = new List<Dictionary<string, string>>();
            foreach (QingBiaoData qd2 in qd.Children)
            {
                foreach (var rc in qd2.ListRcj)
                {
                    decimal sl = 0;
                    if (qd.Sl != decimal.Zero)
                    {
                        sl = rc.Sl / qd.Sl;

                    }
                    bool flagAdd = false;
                    foreach (Dictionary<string, string> dic1 in dicCommon)
                    {
                        if (dic1["Bh"] == rc.Bh)
                        {
                            decimal chsl = Convert.ToDecimal(dic1["Sl"] == "" ? "0" : dic1["Sl"]);
                            dic1["Sl"] = (chsl + sl).ToString();
                            flagAdd = true;
                        }
                    }
                    if (!flagAdd)
                    {
                        List<QingBiaoData> qbList = rcj.Where(p => p.Bh == rc.Bh).ToList();
                        if (qbList.Count() > 0)
                        {
                            Dictionary<string, string> dic2 = new Dictionary<string, string>();
                            dic2.Add("Bh", rc.Bh);
                            dic2.Add("Mc", qbList[0].DicData["Mc"] + qbList[0].DicData["Gg"]);
                            dic2.Add("Dw", qbList[0].DicData["Dw"]);
                            dic2.Add("Sl", sl.ToString());
                            dic2.Add("Dej", qbList[0].DicData["Dej"]);
                            dic2.Add("Scj", qbList[0].Dj.ToString());
                            if (qbList[0].DicData["Zgbz"].ToString() == "true")
                            {
                                dic2.Add("Bz", "暂估价");
                            }
                            else
                            {
                                dic2.Add("Bz", "");
                            }
                            dicCommon.Add(dic2);
                        }
                    }
                }
            }
            foreach (Dictionary<string, string> dic2 in dicCommon)
            {
                decimal sl = Convert.ToDecimal(dic2["Sl"] == "" ? "0" : dic2["Sl"]);
                decimal dej = Convert.ToDecimal(dic2["Dej"] == "" ? "0" : dic2["Dej"]);
                decimal scj = Convert.ToDecimal(dic2["Scj"] == "" ? "0" : dic2["Scj"]);

                pdfCommon.AddToCell(table, "     " + dic2["Mc"], 1, 5, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, dic2["Dw"], 1, 1, 1, 5, tableContentFont);
                // These rows show only unit, market price and market total; quantity, quota price
                // and price difference print as "-". The market total still uses the summed
                // quantity.
                pdfCommon.AddToCell(table, "-", 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, "-", 1, 2, 2, 5, tableContentFont);
                // The market price still comes from the catalogue entry's Dj, rounded to 2
                // decimals.
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, "-", 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(scj * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, dic2["Bz"], 1, 1, 2, 5, tableContentFont);
            }
            #endregion
            // Label row for the machinery section, padded to a full row.
            pdfCommon.AddToCell(table, "3.机械", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            #region 机械
            // Machinery listing, gathered once more by the same per-code grouping.
            dicCommon = new List<Dictionary<string, string>>();
            foreach (QingBiaoData qd2 in qd.Children)
            {
                foreach (var rc in qd2.ListRcj)
                {
                    decimal sl = 0;
                    if (qd.Sl != decimal.Zero)
                    {
                        sl = rc.Sl / qd.Sl;

                    }
                    bool flagAdd = false;
                    foreach (Dictionary<string, string> dic1 in dicCommon)
                    {
                        if (dic1["Bh"] == rc.Bh)
                        {
                            decimal chsl = Convert.ToDecimal(dic1["Sl"] == "" ? "0" : dic1["Sl"]);
                            dic1["Sl"] = (chsl + sl).ToString();
                            flagAdd = true;
                        }
                    }
                    if (!flagAdd)
                    {
                        List<QingBiaoData> qbList = rcj.Where(p => p.Bh == rc.Bh).ToList();
                        if (qbList.Count() > 0)
                        {
                            Dictionary<string, string> dic2 = new Dictionary<string, string>();
                            dic2.Add("Bh", rc.Bh);
                            dic2.Add("Mc", qbList[0].DicData["Mc"] + qbList[0].DicData["Gg"]);
                            dic2.Add("Dw", qbList[0].DicData["Dw"]);
                            dic2.Add("Sl", sl.ToString());
                            dic2.Add("Dej", qbList[0].DicData["Dej"]);
                            dic2.Add("Scj", qbList[0].Dj.ToString());
                            if (qbList[0].DicData["Zgbz"].ToString() == "true")
                            {
                                dic2.Add("Bz", "暂估价");
                            }
                            else
                            {
                                dic2.Add("Bz", "");
                            }
                            dicCommon.Add(dic2);
                        }
                    }
                }
            }
            // Machinery rows use the same columns and rounding as labour and priced materials:
            // quantity to 5 decimals, prices and totals to 2.
            foreach (Dictionary<string, string> dic2 in dicCommon)
            {
                decimal sl = Convert.ToDecimal(dic2["Sl"] == "" ? "0" : dic2["Sl"]);
                decimal dej = Convert.ToDecimal(dic2["Dej"] == "" ? "0" : dic2["Dej"]);
                decimal scj = Convert.ToDecimal(dic2["Scj"] == "" ? "0" : dic2["Scj"]);
                
                pdfCommon.AddToCell(table, "     " + dic2["Mc"], 1, 5, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, dic2["Dw"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((scj - dej) * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(scj * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, dic2["Bz"], 1, 1, 2, 5, tableContentFont);
            }
            #endregion
        }

        #endregion
    }
}
