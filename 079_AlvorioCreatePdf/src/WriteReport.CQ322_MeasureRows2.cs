/*
 * Writes one bill item's unit-price analysis block into an iTextSharp table: a title row, a
 * four-row column header, one row per child norm, a totals row, then resource rows in labour,
 * material and machine sections. Every cell goes through PdfCommon.AddToCell in strict order, so
 * the table fills left to right and top to bottom and the call order is the layout. Norm amounts
 * are scaled by each norm's quantity divided by the bill item's quantity. Fee rates come from
 * jijiaList. Resource names, units and prices come from rcj, matched by Bh. Each resource section
 * rebuilds a local list of aggregated resources before printing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio;
using System.Data;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using DataBaseInterFace.DAL;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.CreatePdf;
using System.Linq.Expressions;
namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {       
        /// <summary>
        /// qd supplies the title values and its Children are the norms; rcj is searched by Bh for
        /// resource details; jijiaList is searched by ID for fee rates. Each norm's Qfid must match
        /// an entry in jijiaList, because the rate loop reads that entry's Children directly.
        /// </summary>
        private static void InsertJscs2_CQ322(QingBiaoData qd, List<QingBiaoData> rcj, List<QingBiaoData> jijiaList, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            //项目编码 项目名称 计量单位 综合单价
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, tableContentFont);
            // The fourth arguments in this title row add up to 17 (1+1+2+5+2+2+2+2). The same
            // total holds for every later row, so a changed span must be balanced elsewhere in the
            // same row.
            pdfCommon.AddToCell(table, qd.Bh, 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Mc, 1, 5, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Dw, 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "综合单价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Dj.ToString(), 1, 2, 1, 5, tableContentFont);


            //定额编号 定额名称 单位 数量 定额综合单价 未计价材料费 人材机价差 其他风险费 合价
            pdfCommon.AddToCell(table, "定额编号", 4, 1, 1, 5, tableContentFont);
            // Read the third argument as a row count and the fourth as a column count. The first
            // four header cells then take 4 rows. 定额综合单价 takes 9 columns of one row. The last four
            // take 2 rows each, leaving the 9 middle columns for the next header row to split.
            pdfCommon.AddToCell(table, "定额项目名称", 4, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 4, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 4, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额综合单价", 1, 9, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "未计价材料费", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "人材机价差", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "其他风险费", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "合价", 2, 1, 1, 5, tableContentFont);
            //定额编号 定额名称 单位 数量 人工费...人材机价差 一般风险费 其他风险费 合价     
            pdfCommon.AddToCell(table, "定额人工费", 1, 1, 1, 5, tableContentFont);
            // These six cells fill the 9 columns opened under 定额综合单价 (1+1+1+2+2+2). The two-column
            // 管理费, 利润 and 风险 headings each sit over a rate column and an amount column.
            pdfCommon.AddToCell(table, "定额材料费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额施工机具使用费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "企业管理费", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "利润", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "一般风险费用", 1, 2, 1, 5, tableContentFont);
            //定额编号 定额名称 单位 数量 定额综合单价 未计价材料费 人材机价差 其他风险费 合价
            pdfCommon.AddToCell(table, "1", 2, 1, 1, 5, tableContentFont);
            // The 13 column numbers are the key for the formula row and the data rows. 1 to 3 are
            // labour, material and machinery; 4/5, 6/7 and 8/9 are rate/amount pairs; 10 to 12 are
            // the columns that also span two rows; 13 is the total. The cells for 1–3 and 10–12
            // span two rows, so the formula row skips those columns.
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
            //定额编号 定额名称 单位 数量 定额综合单价 未计价材料费 人材机价差 其他风险费 合价
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            // Only 7 cells are added here, because columns 1–3 and 10–12 are still taken by the
            // cells above. The six rate and formula cells land under 4 to 9, and the last formula
            // lands under 13.
            pdfCommon.AddToCell(table, "（1+3）×（4）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1+3）×（6）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1+3）×（8）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "1+2+3+5+7+9+10+11+12", 1, 1, 1, 5, tableContentFont);

            //临时变量用于合计行
            decimal dj1hj = 0;
            // The accumulators are not numbered by column. dj4hj and dj5hj feed columns 5 and 7,
            // dj8hj feeds column 9, dj6hj, dj7hj and dj9hj feed 10, 11 and 12, and dj10hj feeds
            // 13. All of them add unrounded products; rounding happens only when the totals row is
            // written.
            decimal dj2hj = 0;
            decimal dj3hj = 0;
            decimal dj4hj = 0;
            decimal dj5hj = 0;
            decimal dj6hj = 0;
            decimal dj7hj = 0;
            decimal dj8hj = 0;
            decimal dj9hj = 0;
            decimal dj10hj = 0;

            // Each norm produces exactly 17 cells, in header column order, and adds its scaled
            // amounts to the accumulators.
            foreach (var dxqd in qd.Children)
            {
                decimal sl = 0;
                // sl is the norm's quantity per unit of the bill item, so per-unit prices times sl
                // give the amount per bill-item unit. For example, qd.Sl = 10 and dxqd.Sl = 25
                // give sl = 2.5. If qd.Sl is 0, sl stays 0 and every amount in this row, and its
                // share of the totals, becomes 0.
                if (qd.Sl != 0)
                {
                    sl = dxqd.Sl / qd.Sl;
                }
                // Each field is stored as text; an empty string becomes 0 because
                // Convert.ToDecimal would throw on "". Labour and machinery each combine a base
                // price with an adjustment field before scaling, so rgjj = 40 and rgfdjtz = 4 with
                // sl = 2.5 show 110.
                decimal rgjj = dxqd.DicData["rgjj"] == "" ? 0 : Convert.ToDecimal(dxqd.DicData["rgjj"]);
                decimal rgfdjtz = dxqd.DicData["rgfdjtz"] == "" ? 0 : Convert.ToDecimal(dxqd.DicData["rgfdjtz"]);
                decimal cljj = dxqd.DicData["cljj"] == "" ? 0 : Convert.ToDecimal(dxqd.DicData["cljj"]);
                decimal jxhj = dxqd.DicData["jxjj"] == "" ? 0 : Convert.ToDecimal(dxqd.DicData["jxjj"]);
                decimal jxfdjtz = dxqd.DicData["jxfdjtz"] == "" ? 0 : Convert.ToDecimal(dxqd.DicData["jxfdjtz"]);
                decimal gldj = dxqd.DicData["gldj"] == "" ? 0 : Convert.ToDecimal(dxqd.DicData["gldj"]);
                decimal lrdj = dxqd.DicData["lrdj"] == "" ? 0 : Convert.ToDecimal(dxqd.DicData["lrdj"]);
                decimal ybfxf = dxqd.DicData["ybfxfdj"] == "" ? 0 : Convert.ToDecimal(dxqd.DicData["ybfxfdj"]);
                decimal qtfxf = dxqd.DicData["qtfxfdj"] == "" ? 0 : Convert.ToDecimal(dxqd.DicData["qtfxfdj"]);
                decimal clj = dxqd.DicData["rcjjc"] == "" ? 0 : Convert.ToDecimal(dxqd.DicData["rcjjc"]);
                decimal jcclf = dxqd.DicData["wjjclf"] == "" ? 0 : Convert.ToDecimal(dxqd.DicData["wjjclf"]);

                // The rates stay empty strings when the pricing entry has no matching child. That
                // empty text is what goes to ConvertToFl for columns 4, 6 and 8.
                string xhfl = "";
                string xmfl = "";
                string ylfl = "";

                // Fee rates come from the pricing entry whose ID is this norm's Qfid (as this method's
                // copy in 043, WriteReport.35.cs, matches it). Its children carry the category codes
                // that are checked below.
                var jijia = jijiaList.Where(x => x.DicData["ID"] == dxqd.DicData["Qfid"]).FirstOrDefault();
                // Children are checked in order, and a later child with the same code overwrites
                // an earlier rate. The 1800 code counts only when the name is also 一般风险费, while
                // 600 and 700 match on the code alone.
                foreach (var bzc in jijia.Children)
                {
                    if (bzc.Fylb == "600")
                    {
                        xhfl = bzc.Fl.ToString();
                    }
                    else if (bzc.Fylb == "700")
                    {
                        xmfl = bzc.Fl.ToString();
                    }
                    else if (bzc.Mc == "一般风险费" && bzc.Fylb == "1800")
                    {
                        ylfl = bzc.Fl.ToString();
                    }

                }

                // The first four cells fill the four columns the 4-row header cells sit over:
                // code, name, unit and sl. The name cell uses 0 in the fifth argument, as the
                // indented resource names below do, while the codes and unit use 1 and all figures
                // use 2.
                pdfCommon.AddToCell(table, dxqd.Bh, 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, dxqd.Mc, 1, 1, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, dxqd.Dw, 1, 1, 1, 5, tableContentFont);
                // The quantity is rounded to 5 decimals and the money amounts below to 2, so a
                // small scaled quantity such as 0.00004 still shows up.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rgjj + rgfdjtz) * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cljj * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((jxhj + jxfdjtz) * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // The rate cells for columns 4, 6 and 8 are text from the pricing entry. They are
                // not scaled and are not added to any total.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(xhfl), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gldj * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(xmfl), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(lrdj * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(ylfl), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ybfxf * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // Columns 10, 11 and 12 get the wjjclf, rcjjc and qtfxfdj amounts in that order,
                // matching 未计价材料费, 人材机价差 and 其他风险费 in the header.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jcclf * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clj * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qtfxf * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // Column 13 uses the norm's own Dj times sl and is not built from the other cells.
                // The row total therefore depends on Dj agreeing with the listed parts.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dxqd.Dj * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                //临时变量汇总
                dj1hj += (rgjj + rgfdjtz) * sl;
                // The accumulators add the same unrounded products that the cells above show
                // rounded. With rounding to the nearest cent, three rows of 0.333 each show 0.33,
                // but their total shows 1.00.
                dj2hj += cljj * sl;
                dj3hj += (jxhj + jxfdjtz) * sl;
                dj4hj += gldj * sl;
                dj5hj += lrdj * sl;
                dj6hj += jcclf * sl;
                dj7hj += clj * sl;
                dj8hj += ybfxf * sl;
                dj9hj += qtfxf * sl;
                dj10hj += dxqd.Dj * sl;

            }

            //汇总行
            pdfCommon.AddToCell(table, "合计", 1, 4, 1, 5, tableContentFont);
            // 合计 spans the four leading columns. Then 13 single-column cells follow, with empty
            // cells in the three rate columns.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj1hj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj2hj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj3hj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj4hj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj5hj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            // dj8hj (the ybfxfdj sum) goes into column 9, ahead of dj6hj and dj7hj, because the
            // columns are ordered differently from the accumulators.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj8hj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj6hj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj7hj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj9hj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj10hj, 2).ToString()), 1, 1, 2, 5, tableContentFont);


            //人工
            pdfCommon.AddToCell(table, "人工、材料及机械名称", 1, 5, 1, 5, tableContentFont);
            // The resource part uses its own split of the same 17 columns: name 5, unit 1,
            // quantity 1, then five 2-column cells for norm price, market price, difference,
            // market total and remark.
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额单价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场单价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "价差合计", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场合价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "备注", 1, 2, 1, 5, tableContentFont);
            // Each section heading is padded with empty cells to a full 17-column row, so the
            // resource rows below start on a fresh line.
            pdfCommon.AddToCell(table, "1.人工", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);

            // rgList maps a resource code to one dictionary of display strings, so each code is
            // printed once with its quantity summed across all norms of this bill item.
            List<Dictionary<string, string>> rgList = new List<Dictionary<string, string>>();
            foreach (var dxqd in qd.Children)
            {
                foreach (var dxqdrcj in dxqd.ListRcj)
                {
                    // sl1 is the resource quantity per unit of the bill item, and it is 0 when
                    // qd.Sl is 0. For example, amounts of 3 and 7 under two norms with qd.Sl = 10
                    // add up to 1.0.
                    decimal sl1 = 0;
                    if (qd.Sl != 0)
                    {
                        sl1 = dxqdrcj.Sl / qd.Sl;
                    }

                    bool bl = false;
                    // The running quantity is kept as a string and parsed again on each hit. An
                    // entry is only added when no entry with its Bh exists yet, so at most one
                    // entry matches here.
                    foreach (var dict in rgList)
                    {
                        if (dict["Bh"] == dxqdrcj.Bh)
                        {
                            decimal sl = dict["Sl"] == "" ? 0 : Convert.ToDecimal(dict["Sl"]);
                            dict["Sl"] = (sl + sl1).ToString();
                            bl = true;
                        }
                    }
                    if (!bl)
                    {
                        // A resource whose Bh is not in rcj gets no entry and no row, and its
                        // quantity is dropped. When several rcj items share the code, only the
                        // first is used.
                        var tempList = rcj.Where(x => x.Bh == dxqdrcj.Bh).ToList();
                        if (tempList.Count() > 0)
                        {
                            Dictionary<string, string> dict = new Dictionary<string, string>();
                            dict.Add("Bh", dxqdrcj.Bh);
                            // The displayed name joins Mc and Gg with no separator. Dej is copied
                            // as text from DicData, while the market price comes from the item's
                            // Dj.
                            dict.Add("Mc", tempList[0].DicData["Mc"] + tempList[0].DicData["Gg"]);
                            dict.Add("Dw", tempList[0].DicData["Dw"]);
                            dict.Add("Sl", sl1.ToString());
                            dict.Add("Dej", tempList[0].DicData["Dej"]);
                            dict.Add("Scj", tempList[0].Dj.ToString());
                            // Only the exact lowercase string "true" marks the resource as 暂估价.
                            // Any other value leaves the remark empty.
                            if (tempList[0].DicData["Zgbz"].ToString() == "true")
                            {
                                dict.Add("Bz", "暂估价");
                            }
                            else
                            {
                                dict.Add("Bz", "");
                            }
                            rgList.Add(dict);
                        }
                    }
                }
            }

            // Price difference is (market − norm) × quantity and market total is market ×
            // quantity. For example, dej = 100, scj = 120 and sl = 1.5 give a difference of 30 and
            // a total of 180.
            foreach (var item in rgList)
            {
                decimal sl = item["Sl"] == "" ? 0 : Convert.ToDecimal(item["Sl"]);
                decimal dej = item["Dej"] == "" ? 0 : Convert.ToDecimal(item["Dej"]);
                decimal scj = item["Scj"] == "" ? 0 : Convert.ToDecimal(item["Scj"]);

                pdfCommon.AddToCell(table, "     " + item["Mc"], 1, 5, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, item["Dw"], 1, 1, 1, 5, tableContentFont);
                // The quantity keeps 5 decimals like the norm rows, and the prices and totals use
                // 2.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((scj - dej) * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(scj * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, item["Bz"], 1, 2, 2, 5, tableContentFont);
            }


            //材料
            pdfCommon.AddToCell(table, "2.材料", 1, 5, 0, 5, tableContentFont);
            // The "2.材料" and "（1）计价材料" headings are each padded to 17 columns like the labour
            // heading.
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

            // rgList is replaced rather than cleared, so this section starts from an empty
            // aggregation. It is built the same way as the labour list, from every ListRcj entry
            // of every norm.
            rgList = new List<Dictionary<string, string>>();
            foreach (var dxqd in qd.Children)
            {
                foreach (var dxqdrcj in dxqd.ListRcj)
                {
                    decimal sl1 = 0;
                    if (qd.Sl != 0)
                    {
                        sl1 = dxqdrcj.Sl / qd.Sl;
                    }

                    bool bl = false;
                    foreach (var dict in rgList)
                    {
                        if (dict["Bh"] == dxqdrcj.Bh)
                        {
                            decimal sl = dict["Sl"] == "" ? 0 : Convert.ToDecimal(dict["Sl"]);
                            dict["Sl"] = (sl + sl1).ToString();
                            bl = true;
                        }
                    }
                    if (!bl)
                    {
                        var tempList = rcj.Where(x => x.Bh == dxqdrcj.Bh).ToList();
                        if (tempList.Count() > 0)
                        {
                            Dictionary<string, string> dict = new Dictionary<string, string>();
                            dict.Add("Bh", dxqdrcj.Bh);
                            dict.Add("Mc", tempList[0].DicData["Mc"] + tempList[0].DicData["Gg"]);
                            dict.Add("Dw", tempList[0].DicData["Dw"]);
                            dict.Add("Sl", sl1.ToString());
                            dict.Add("Dej", tempList[0].DicData["Dej"]);
                            dict.Add("Scj", tempList[0].Dj.ToString());
                            if (tempList[0].DicData["Zgbz"].ToString() == "true")
                            {
                                dict.Add("Bz", "暂估价");
                            }
                            else
                            {
                                dict.Add("Bz", "");
                            }
                            rgList.Add(dict);
                        }
                    }
                }
            }

            foreach (var item in rgList)
            {
                decimal sl = item["Sl"] == "" ? 0 : Convert.ToDecimal(item["Sl"]);
                decimal dej = item["Dej"] == "" ? 0 : Convert.ToDecimal(item["Dej"]);
                decimal scj = item["Scj"] == "" ? 0 : Convert.ToDecimal(item["Scj"]);

                pdfCommon.AddToCell(table, "     " + item["Mc"], 1, 5, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, item["Dw"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((scj - dej) * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(scj * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, item["Bz"], 1, 2, 2, 5, tableContentFont);
            }

            pdfCommon.AddToCell(table, "（2）其他材料", 1, 5, 0, 5, tableContentFont);
            // This fixed row shows 元 as its unit and dashes for quantity, norm price and
            // difference, leaving market price, market total and remark empty.
            pdfCommon.AddToCell(table, "元", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "-", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "-", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);

            // This list is rebuilt the same way, but its rows show market price and market total
            // only.
            rgList = new List<Dictionary<string, string>>();
            foreach (var dxqd in qd.Children)
            {
                foreach (var dxqdrcj in dxqd.ListRcj)
                {
                    decimal sl1 = 0;
                    if (qd.Sl != 0)
                    {
                        sl1 = dxqdrcj.Sl / qd.Sl;
                    }

                    bool bl = false;
                    foreach (var dict in rgList)
                    {
                        if (dict["Bh"] == dxqdrcj.Bh)
                        {
                            decimal sl = dict["Sl"] == "" ? 0 : Convert.ToDecimal(dict["Sl"]);
                            dict["Sl"] = (sl + sl1).ToString();
                            bl = true;
                        }
                    }
                    if (!bl)
                    {
                        var tempList = rcj.Where(x => x.Bh == dxqdrcj.Bh).ToList();
                        if (tempList.Count() > 0)
                        {
                            Dictionary<string, string> dict = new Dictionary<string, string>();
                            dict.Add("Bh", dxqdrcj.Bh);
                            dict.Add("Mc", tempList[0].DicData["Mc"] + tempList[0].DicData["Gg"]);
                            dict.Add("Dw", tempList[0].DicData["Dw"]);
                            dict.Add("Sl", sl1.ToString());
                            dict.Add("Dej", tempList[0].DicData["Dej"]);
                            dict.Add("Scj", tempList[0].Dj.ToString());
                            if (tempList[0].DicData["Zgbz"].ToString() == "true")
                            {
                                dict.Add("Bz", "暂估价");
                            }
                            else
                            {
                                dict.Add("Bz", "");
                            }
                            rgList.Add(dict);
                        }
                    }
                }
            }

            foreach (var item in rgList)
            {
                decimal sl = item["Sl"] == "" ? 0 : Convert.ToDecimal(item["Sl"]);
                decimal dej = item["Dej"] == "" ? 0 : Convert.ToDecimal(item["Dej"]);
                decimal scj = item["Scj"] == "" ? 0 : Convert.ToDecimal(item["Scj"]);

                pdfCommon.AddToCell(table, "     " + item["Mc"], 1, 5, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, item["Dw"], 1, 1, 1, 5, tableContentFont);
                // Quantity, norm price and difference are printed as dashes. sl and dej are still
                // parsed, and sl is used only for the market total.
                pdfCommon.AddToCell(table, "-", 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, "-", 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, "-", 1, 2, 2, 5, tableContentFont);
                // The market total still multiplies by the summed quantity even though that
                // quantity is shown as a dash.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(scj * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, item["Bz"], 1, 2, 2, 5, tableContentFont);
            }

            //机械
            pdfCommon.AddToCell(table, "3.机械", 1, 5, 0, 5, tableContentFont);
            // The "3.机械" heading is padded to a full row like the other section headings.
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            // This list is rebuilt again from an empty list, using the same steps as the labour
            // and priced-material lists.
            rgList = new List<Dictionary<string, string>>();
            foreach (var dxqd in qd.Children)
            {
                foreach (var dxqdrcj in dxqd.ListRcj)
                {
                    decimal sl1 = 0;
                    if (qd.Sl != 0)
                    {
                        sl1 = dxqdrcj.Sl / qd.Sl;
                    }

                    bool bl = false;
                    foreach (var dict in rgList)
                    {
                        if (dict["Bh"] == dxqdrcj.Bh)
                        {
                            decimal sl = dict["Sl"] == "" ? 0 : Convert.ToDecimal(dict["Sl"]);
                            dict["Sl"] = (sl + sl1).ToString();
                            bl = true;
                        }
                    }
                    if (!bl)
                    {
                        var tempList = rcj.Where(x => x.Bh == dxqdrcj.Bh).ToList();
                        if (tempList.Count() > 0)
                        {
                            Dictionary<string, string> dict = new Dictionary<string, string>();
                            dict.Add("Bh", dxqdrcj.Bh);
                            dict.Add("Mc", tempList[0].DicData["Mc"] + tempList[0].DicData["Gg"]);
                            dict.Add("Dw", tempList[0].DicData["Dw"]);
                            dict.Add("Sl", sl1.ToString());
                            dict.Add("Dej", tempList[0].DicData["Dej"]);
                            dict.Add("Scj", tempList[0].Dj.ToString());
                            if (tempList[0].DicData["Zgbz"].ToString() == "true")
                            {
                                dict.Add("Bz", "暂估价");
                            }
                            else
                            {
                                dict.Add("Bz", "");
                            }
                            rgList.Add(dict);
                        }
                    }
                }
            }

            // Machinery rows use the same seven cells and the same rounding as the labour rows.
            // This is the last output, so the table ends on a full 17-column row.
            foreach (var item in rgList)
            {
                decimal sl = item["Sl"] == "" ? 0 : Convert.ToDecimal(item["Sl"]);
                decimal dej = item["Dej"] == "" ? 0 : Convert.ToDecimal(item["Dej"]);
                decimal scj = item["Scj"] == "" ? 0 : Convert.ToDecimal(item["Scj"]);

                pdfCommon.AddToCell(table, "     " + item["Mc"], 1, 5, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, item["Dw"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((scj - dej) * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(scj * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, item["Bz"], 1, 2, 2, 5, tableContentFont);
            }

        }       

    }
}
