/*
 * Builds one unit-price analysis block for a single bill item (qd) into an iTextSharp table. The
 * block has a heading area with the item's code, name, unit and price, then one row per child
 * quota entry scaled to one unit of the item, a totals row, and a labour, material and machinery
 * breakdown. Fee rates for each child come from the jijiaList entry matched by its Qfid. Resource
 * names, units and prices come from rcj, matched by Bh and category. Cells are appended in reading
 * order, so the sequence of AddToCell calls fixes the layout and must stay in step with the column
 * headings.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        /// <summary>
        /// Writes the whole block for qd straight into table and returns nothing. qd.Children
        /// supplies the quota rows, and each child's ListRcj supplies the resource quantities. rcj
        /// is only read to look up display data and prices for each resource code, and jijiaList is
        /// only read for fee rates. Amounts are rounded through WriteCommon.MathRound when they are
        /// written; the running totals stay unrounded until the totals row.
        /// </summary>
        private static void InsertJscs1_CQ322(QingBiaoData qd, List<QingBiaoData> rcj, List<QingBiaoData> jijiaList, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            // The item heading line alternates label cells with qd's own values: code, name, unit
            // and composite unit price (Dj).
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Bh, 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Mc, 1, 5, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Dw, 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "综合单价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Dj.ToString(), 1, 1, 1, 5, tableContentFont);
            // Column headings for the quota rows. The same span pattern is repeated by every data
            // row and by the totals row below, so any column added or removed here must be matched
            // in all three places.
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
            // These column numbers are what the formula labels below refer to. Column 12 is
            // labelled 1+2+3+5+7+9+10+11, which is the sum of the amount columns but not of the
            // rate columns 4, 6 and 8.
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
            // The formula labels are display text only. The amounts printed in columns 5, 7 and 9
            // are read from each child's gldj, lrdj and ybfxfdj values, not computed from these
            // rates.
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1+3）×（4）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1+3）×（6）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "（1+3）×（8）", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "1+2+3+5+7+9+10+11", 1, 1, 1, 5, tableContentFont);
            // Unrounded running totals across all children, one per amount column. They feed the
            // totals row after the loop.
            decimal glfj2 = 0;
            decimal llj2 = 0;
            decimal ybfxf2 = 0;
            decimal ghj2 = 0;
            decimal qtfxf2 = 0;
            decimal qdrgfj2 = 0;
            decimal qdclfj2 = 0;
            decimal qdgzjj2 = 0;
            decimal if_qj_ln2 = 0;
            foreach (var ch in qd.Children)
            {
                // fl is the child's quantity per unit of the bill item, and every child amount
                // below is scaled by it. If qd.Sl is zero, fl stays 0, so the row shows zeros
                // instead of a decimal division throwing DivideByZeroException. Example: qd.Sl =
                // 10 and ch.Sl = 2.5 give fl = 0.25.
                decimal fl = 0;
                if (qd.Sl != 0)
                {
                    fl = ch.Sl / qd.Sl;
                }

                // Each per-unit value is read from the child's string data, and an empty string is
                // treated as "0" before conversion. Text that is not numeric would make
                // Convert.ToDecimal throw FormatException.
                var rgjj = Convert.ToDecimal(ch.DicData["rgjj"] == "" ? "0" : ch.DicData["rgjj"]);
                var rgfdjtz = Convert.ToDecimal(ch.DicData["rgfdjtz"] == "" ? "0" : ch.DicData["rgfdjtz"]);
                var cljj = Convert.ToDecimal(ch.DicData["cljj"] == "" ? "0" : ch.DicData["cljj"]);
                var jxjj = Convert.ToDecimal(ch.DicData["jxjj"] == "" ? "0" : ch.DicData["jxjj"]);
                var jxfdjtz = Convert.ToDecimal(ch.DicData["jxfdjtz"] == "" ? "0" : ch.DicData["jxfdjtz"]);
                var gldj = Convert.ToDecimal(ch.DicData["gldj"] == "" ? "0" : ch.DicData["gldj"]);
                var lrdj = Convert.ToDecimal(ch.DicData["lrdj"] == "" ? "0" : ch.DicData["lrdj"]);
                var ybfxfdj = Convert.ToDecimal(ch.DicData["ybfxfdj"] == "" ? "0" : ch.DicData["ybfxfdj"]);
                var qtfxfdj = Convert.ToDecimal(ch.DicData["qtfxfdj"] == "" ? "0" : ch.DicData["qtfxfdj"]);
                var rcjjc = Convert.ToDecimal(ch.DicData["rcjjc"] == "" ? "0" : ch.DicData["rcjjc"]);
                // Rates stay empty strings unless a matching fee entry is found below. ConvertToFl
                // then receives "" for that column.
                string glf = "";
                string lr = "";
                string ybfxf = "";
                // Takes the first fee group whose ID equals the child's Qfid. When there is no
                // match, dljijia is null and the loop is skipped, so all three rates stay blank.
                var dljijia = jijiaList.Where(p => p.DicData["ID"] == ch.DicData["Qfid"]).FirstOrDefault();
                if (dljijia != null)
                foreach (var jijia in dljijia.Children)
                {
                    // Rates are chosen by Fylb code: 600 fills the first rate column, 700 the
                    // second, and 1800 the third. Code 1800 counts only when the entry's Mc is
                    // also "一般风险费". If several entries share a code, the last one in the list wins
                    // because each match overwrites the string.
                    if (jijia.Fylb == "600")
                    {
                        glf = jijia.Fl.ToString();
                    }
                    else if (jijia.Fylb == "700")
                    {
                        lr = jijia.Fl.ToString();
                    }
                    else if (jijia.Mc == "一般风险费" && jijia.Fylb == "1800")
                    {
                        ybfxf = jijia.Fl.ToString();
                    }
                }

                // Writes one data row for the child in the column order of the headings above. The
                // name cell uses a different alignment argument from its neighbours.
                pdfCommon.AddToCell(table, ch.Bh, 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, ch.Mc, 1, 1, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, ch.Dw, 1, 1, 1, 5, tableContentFont);
                // The scaled quantity is shown with 5 passed to MathRound. Money amounts use 2.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                // Labour combines two inputs, rgjj and rgfdjtz, before scaling. Example with fl =
                // 0.25: rgjj 100 and rgfdjtz 20 give (100 + 20) × 0.25 = 30.00. Machinery on the
                // line after this one is built the same way from jxjj and jxfdjtz.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rgjj + rgfdjtz) * fl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((cljj) * fl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((jxjj + jxfdjtz) * fl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // Each rate cell is followed by its amount cell, in the three pairs 4/5, 6/7 and
                // 8/9.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(glf), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((gldj) * fl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(lr), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((lrdj) * fl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(ybfxf), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((ybfxfdj) * fl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rcjjc) * fl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((qtfxfdj) * fl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // The child's own unit price Dj, scaled by fl, fills the last column.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ch.Dj * fl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // The totals add the unrounded scaled values. Example: three rows of 0.333 each
                // display 0.33, but the total rounds 0.999, so the total can differ slightly from
                // the sum of the printed cells.
                qdrgfj2 += (rgjj + rgfdjtz) * fl;
                qdclfj2 += (cljj) * fl;
                qdgzjj2 += (jxjj + jxfdjtz) * fl;
                glfj2 += (gldj) * fl;
                llj2 += (lrdj) * fl;
                if_qj_ln2 += (rcjjc) * fl;
                ybfxf2 += (ybfxfdj) * fl;
                qtfxf2 += (qtfxfdj) * fl;
                ghj2 += (ch.Dj) * fl;
            }

            // The totals row spans the first four columns with its label. It then prints each
            // accumulated amount in the same column order as the data rows.
            pdfCommon.AddToCell(table, "合计", 1, 4, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qdrgfj2, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qdclfj2, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qdgzjj2, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            // Rate columns get empty cells in the totals row because rates are not summed; this
            // keeps later cells in their columns.
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glfj2, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(llj2, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ybfxf2, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(if_qj_ln2, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qtfxf2, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ghj2, 2).ToString()), 1, 1, 2, 5, tableContentFont);

            // Headings for the resource breakdown. The spans change here from the quota-row layout
            // to a name/unit/quantity/price layout used by all the resource rows that follow.
            pdfCommon.AddToCell(table, "人工、材料及机械名称", 1, 5, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额单价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场单价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "价差合计", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场合价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, tableContentFont);
            // The labour section label is padded with blank cells in the resource-row pattern, so
            // the first labour row starts on a fresh line.
            pdfCommon.AddToCell(table, "1.人工", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            {
                // items collects one dictionary per distinct resource code (Bh) in first-seen
                // order. Quantities from different children are merged into one entry. This block
                // and the three that follow repeat the same merging and differ only in the rcj
                // filter.
                List<Dictionary<string, string>> items = new List<Dictionary<string, string>>();
                foreach (var ch in qd.Children)
                {
                    foreach (var rj in ch.ListRcj)
                    {
                        decimal fl = 0;
                        if (qd.Sl != 0)
                        {
                            // The resource quantity is also expressed per unit of the bill item
                            // and falls back to 0 when qd.Sl is zero. Example: the same resource
                            // appears in two children with Sl 4 and 6, and qd.Sl = 10. The entry
                            // ends up with 0.4 + 0.6 = 1.0.
                            fl = rj.Sl / qd.Sl;
                        }

                        bool isfind = false;
                        // A linear scan over items finds an existing entry with the same code. The
                        // quantity is kept as a string, so it is parsed, increased and written
                        // back as text on every hit.
                        foreach (var ritem in items)
                        {
                            if (ritem["Bh"] == rj.Bh)
                            {
                                var Sl = Convert.ToDecimal(ritem["Sl"] == "" ? "0" : ritem["Sl"]);

                                ritem["Sl"] = (Sl + fl).ToString();
                                isfind = true;
                            }
                        }

                        // A code not yet collected is looked up in rcj. If no rcj row has that
                        // code with Rcjlb "1", the resource is left out of this section. The next
                        // occurrence of the code repeats the lookup.
                        if (!isfind)
                        {
                            // Only rcj rows with category "1" belong in this section. Resources
                            // whose Rcjlb is not "1", "2" or "3" never appear in any of the four
                            // sections.
                            var rtem = rcj.Where(p => p.Bh == rj.Bh && p.Rcjlb == "1").ToList();
                            if (rtem.Count() > 0)
                            {
                                Dictionary<string, string> ritem = new Dictionary<string, string>();
                                ritem.Add("Bh", rj.Bh);
                                // The display name is the rcj row's Mc with its Gg appended
                                // directly, with no separator. When several rcj rows match, only
                                // the first is used.
                                ritem.Add("Mc", rtem[0].DicData["Mc"] + rtem[0].DicData["Gg"]);
                                ritem.Add("Dw", rtem[0].DicData["Dw"]);
                                ritem.Add("Sl", fl.ToString());
                                // The quota price Dej is kept as the raw string from DicData,
                                // while the market price is taken from Dj. Both are parsed again
                                // when the row is printed.
                                ritem.Add("Dej", rtem[0].DicData["Dej"]);
                                ritem.Add("Scj", rtem[0].Dj.ToString());
                                // The remark is "暂估价" only when Zgbz is exactly the string "true".
                                // Any other value gives an empty remark.
                                if (rtem[0].DicData["Zgbz"].ToString() == "true")
                                {
                                    ritem.Add("Bz", "暂估价");
                                }
                                else
                                {
                                    ritem.Add("Bz", "");
                                }

                                items.Add(ritem);
                            }
                        }
                    }
                }

                // Rows print in first-seen order. The name is indented with leading spaces so it
                // sits under its section label.
                foreach (var ritem in items)
                {
                    var Sl = Convert.ToDecimal(ritem["Sl"] == "" ? "0" : ritem["Sl"]);
                    var Dej = Convert.ToDecimal(ritem["Dej"] == "" ? "0" : ritem["Dej"]);
                    var Scj = Convert.ToDecimal(ritem["Scj"] == "" ? "0" : ritem["Scj"]);
                    pdfCommon.AddToCell(table, "     " + ritem["Mc"], 1, 5, 0, 5, tableContentFont);
                    pdfCommon.AddToCell(table, ritem["Dw"], 1, 1, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    // The price difference is (market − quota) × quantity, and the market total is
                    // market × quantity. Example: quantity 1.5, quota price 100 and market price
                    // 120 give 30.00 and 180.00.
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((Scj - Dej) * Sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((Scj) * Sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, ritem["Bz"], 1, 1, 2, 5, tableContentFont);
                }
            }

            // The material section has two label lines, the section name and its first subgroup.
            // Each is padded with blank cells like the labour label.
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
            {
                // Priced materials: the collection is rebuilt from scratch with the same merging
                // as the labour block, so the quantities are recounted independently here.
                List<Dictionary<string, string>> items = new List<Dictionary<string, string>>();
                foreach (var ch in qd.Children)
                {
                    foreach (var rj in ch.ListRcj)
                    {
                        decimal fl = 0;
                        if (qd.Sl != 0)
                        {
                            fl = rj.Sl / qd.Sl;
                        }

                        bool isfind = false;
                        foreach (var ritem in items)
                        {
                            if (ritem["Bh"] == rj.Bh)
                            {
                                var Sl = Convert.ToDecimal(ritem["Sl"] == "" ? "0" : ritem["Sl"]);

                                ritem["Sl"] = (Sl + fl).ToString();
                                isfind = true;
                            }
                        }

                        if (!isfind)
                        {
                            // Category "2" rows qualify here unless their name is one of the four
                            // listed names for other material or machinery charges. Those names
                            // are shown in the next subgroup instead, so each category "2" row
                            // lands in exactly one of the two subgroups.
                            var rtem = rcj.Where(p => p.Bh == rj.Bh && p.Rcjlb == "2" && p.Mc != "其他机械费" && p.Mc != "其他材料费" && p.Mc != "其它材料费" && p.Mc != "其它机械费").ToList();
                            if (rtem.Count() > 0)
                            {
                                Dictionary<string, string> ritem = new Dictionary<string, string>();
                                ritem.Add("Bh", rj.Bh);
                                ritem.Add("Mc", rtem[0].DicData["Mc"] + rtem[0].DicData["Gg"]);
                                ritem.Add("Dw", rtem[0].DicData["Dw"]);
                                ritem.Add("Sl", fl.ToString());
                                ritem.Add("Dej", rtem[0].DicData["Dej"]);
                                ritem.Add("Scj", rtem[0].Dj.ToString());
                                if (rtem[0].DicData["Zgbz"].ToString() == "true")
                                {
                                    ritem.Add("Bz", "暂估价");
                                }
                                else
                                {
                                    ritem.Add("Bz", "");
                                }

                                items.Add(ritem);
                            }
                        }
                    }
                }

                foreach (var ritem in items)
                {
                    var Sl = Convert.ToDecimal(ritem["Sl"] == "" ? "0" : ritem["Sl"]);
                    var Dej = Convert.ToDecimal(ritem["Dej"] == "" ? "0" : ritem["Dej"]);
                    var Scj = Convert.ToDecimal(ritem["Scj"] == "" ? "0" : ritem["Scj"]);
                    pdfCommon.AddToCell(table, "     " + ritem["Mc"], 1, 5, 0, 5, tableContentFont);
                    pdfCommon.AddToCell(table, ritem["Dw"], 1, 1, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((Scj - Dej) * Sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((Scj) * Sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, ritem["Bz"], 1, 1, 2, 5, tableContentFont);
                }
            }

            // The other-materials label puts "元" in its unit column. The quantities of its rows
            // are still taken from ListRcj Sl like every other resource.
            pdfCommon.AddToCell(table, "（2）其他材料", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "元", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            {
                // Other-materials collection: the same merging, limited to category "2" rows whose
                // Mc equals one of the four names excluded above.
                List<Dictionary<string, string>> items = new List<Dictionary<string, string>>();
                foreach (var ch in qd.Children)
                {
                    foreach (var rj in ch.ListRcj)
                    {
                        decimal fl = 0;
                        if (qd.Sl != 0)
                        {
                            fl = rj.Sl / qd.Sl;
                        }

                        bool isfind = false;
                        foreach (var ritem in items)
                        {
                            if (ritem["Bh"] == rj.Bh)
                            {
                                var Sl = Convert.ToDecimal(ritem["Sl"] == "" ? "0" : ritem["Sl"]);

                                ritem["Sl"] = (Sl + fl).ToString();
                                isfind = true;
                            }
                        }

                        if (!isfind)
                        {
                            // Both spellings, 其他 and 其它, are matched so that either form of the
                            // name is counted. The exclusion filter lists the same four names,
                            // which keeps the two subgroups complementary.
                            var rtem = rcj.Where(p =>
                                p.Bh == rj.Bh
                                && p.Rcjlb == "2"
                                && (p.Mc == "其他机械费" || p.Mc == "其他材料费" || p.Mc == "其它材料费" || p.Mc == "其它机械费")).ToList();
                            if (rtem.Count() > 0)
                            {
                                Dictionary<string, string> ritem = new Dictionary<string, string>();
                                ritem.Add("Bh", rj.Bh);
                                ritem.Add("Mc", rtem[0].DicData["Mc"] + rtem[0].DicData["Gg"]);
                                ritem.Add("Dw", rtem[0].DicData["Dw"]);
                                ritem.Add("Sl", fl.ToString());
                                ritem.Add("Dej", rtem[0].DicData["Dej"]);
                                ritem.Add("Scj", rtem[0].Dj.ToString());
                                if (rtem[0].DicData["Zgbz"].ToString() == "true")
                                {
                                    ritem.Add("Bz", "暂估价");
                                }
                                else
                                {
                                    ritem.Add("Bz", "");
                                }

                                items.Add(ritem);
                            }
                        }
                    }
                }

                // The printing matches the other sections. Each row's difference and total use the
                // merged quantity, not per-child values.
                foreach (var ritem in items)
                {
                    var Sl = Convert.ToDecimal(ritem["Sl"] == "" ? "0" : ritem["Sl"]);
                    var Dej = Convert.ToDecimal(ritem["Dej"] == "" ? "0" : ritem["Dej"]);
                    var Scj = Convert.ToDecimal(ritem["Scj"] == "" ? "0" : ritem["Scj"]);
                    pdfCommon.AddToCell(table, "     " + ritem["Mc"], 1, 5, 0, 5, tableContentFont);
                    pdfCommon.AddToCell(table, ritem["Dw"], 1, 1, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((Scj - Dej) * Sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((Scj) * Sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, ritem["Bz"], 1, 1, 2, 5, tableContentFont);
                }
            }

            // The machinery section label is padded in the same way as the labour section label,
            // so its rows start on a fresh line.
            pdfCommon.AddToCell(table, "3.机械", 1, 5, 0, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            {
                // Machinery collection: the same merging, filtered to rcj rows with Rcjlb "3".
                // This is the last content written for the item, so anything appended to table
                // after this call follows the machinery rows.
                List<Dictionary<string, string>> items = new List<Dictionary<string, string>>();
                foreach (var ch in qd.Children)
                {
                    foreach (var rj in ch.ListRcj)
                    {
                        decimal fl = 0;
                        if (qd.Sl != 0)
                        {
                            fl = rj.Sl / qd.Sl;
                        }

                        bool isfind = false;
                        foreach (var ritem in items)
                        {
                            if (ritem["Bh"] == rj.Bh)
                            {
                                var Sl = Convert.ToDecimal(ritem["Sl"] == "" ? "0" : ritem["Sl"]);

                                ritem["Sl"] = (Sl + fl).ToString();
                                isfind = true;
                            }
                        }

                        if (!isfind)
                        {
                            // Unlike category "2", this filter has no name exclusions, so every
                            // category "3" row with a matching code is listed.
                            var rtem = rcj.Where(p => p.Bh == rj.Bh && p.Rcjlb == "3").ToList();
                            if (rtem.Count() > 0)
                            {
                                Dictionary<string, string> ritem = new Dictionary<string, string>();
                                ritem.Add("Bh", rj.Bh);
                                ritem.Add("Mc", rtem[0].DicData["Mc"] + rtem[0].DicData["Gg"]);
                                ritem.Add("Dw", rtem[0].DicData["Dw"]);
                                ritem.Add("Sl", fl.ToString());
                                ritem.Add("Dej", rtem[0].DicData["Dej"]);
                                ritem.Add("Scj", rtem[0].Dj.ToString());
                                if (rtem[0].DicData["Zgbz"].ToString() == "true")
                                {
                                    ritem.Add("Bz", "暂估价");
                                }
                                else
                                {
                                    ritem.Add("Bz", "");
                                }

                                items.Add(ritem);
                            }
                        }
                    }
                }

                // Machinery rows use the same eight-cell pattern as the other resource sections.
                // The method ends here without writing any section totals.
                foreach (var ritem in items)
                {
                    var Sl = Convert.ToDecimal(ritem["Sl"] == "" ? "0" : ritem["Sl"]);
                    var Dej = Convert.ToDecimal(ritem["Dej"] == "" ? "0" : ritem["Dej"]);
                    var Scj = Convert.ToDecimal(ritem["Scj"] == "" ? "0" : ritem["Scj"]);
                    pdfCommon.AddToCell(table, "     " + ritem["Mc"], 1, 5, 0, 5, tableContentFont);
                    pdfCommon.AddToCell(table, ritem["Dw"], 1, 1, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((Scj - Dej) * Sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((Scj) * Sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    pdfCommon.AddToCell(table, ritem["Bz"], 1, 1, 2, 5, tableContentFont);
                }
            }
        }
    }
}
