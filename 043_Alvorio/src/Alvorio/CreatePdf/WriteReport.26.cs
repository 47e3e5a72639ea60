/*
 * Builds the comprehensive unit price analysis block for one bill item by appending cells, one
 * after another, to an iTextSharp PdfPTable through PdfCommon.AddToCell. InsertRstNew reads the
 * item's own fields and DicData strings, its Children (one row each), and its ListRcj entries,
 * which it matches against the rcj list by RcjId to get names, units, prices and category codes.
 * The block is written in a fixed sequence: item header, fee breakdown rows with running
 * subtotals, the labour price and totals rows, a material detail section with summary rows, then a
 * machinery section. Because the table places cells purely in call order, moving, adding or
 * dropping a single call shifts every later cell.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// Appends the full analysis block for qd and returns nothing. rcj is only searched by
        /// RcjId, and qd.ListRcj is read three times against it. Fee strings in DicData are parsed
        /// with Convert.ToDecimal after an empty string is mapped to "0". Any other non-numeric
        /// text makes the conversion throw, and the table is left with the cells added up to that
        /// point.
        /// </summary>
        private static void InsertRstNew(DataBaseInterFace.Model.QingBiaoData qd, List<QingBiaoData> rcj, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            // The second numeric arguments in this header row add up to 2+2+3+3+3+2+2+3 = 20, the
            // same figure used for the full-width heading that follows. Every later row in this
            // method also sums to 20 in that position, so changing one width means rebalancing its
            // row.
            pdfCommon.AddToCell(table, "项目编码", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Bh, 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 3, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Mc, 1, 3, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 3, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Dw, 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "工程量", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Sl.ToString(), 1, 3, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "清单综合单价组成明细（一个计量单位）", 1, 20, 1, 5, tableContentFont);

            // These four cells pass 2 as their first numeric argument, and the row widths fit
            // that: 1+2+1+1 = 5 here, plus 6 for 单价 and 9 for 合价, makes 20. The next nine-cell row
            // then fills only the 6+9 = 15 under the two group headings.
            pdfCommon.AddToCell(table, "定额编号", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额名称", 2, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额单位", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 2, 1, 1, 5, tableContentFont);

            // The 6 and 9 widths must equal the sums of the sub-headings below them: 2+1+1+1+1 for
            // the five unit-price fees, and nine single cells for the totals.
            pdfCommon.AddToCell(table, "单价", 1, 6, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "合价", 1, 9, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "人工费", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "材料费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "机械费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "管理费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "利润", 1, 1, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "人工费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "材料费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率(%)", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "材料风险费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "机械费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率(%)", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "机械风险费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "管理费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "利润", 1, 1, 1, 5, tableContentFont);

            // Running subtotals across all children. da1..de1 are labour, material, machinery,
            // management and profit, and df1/dg1 are the material and machinery risk fees. Each
            // one only ever receives already-rounded line values.
            decimal da1 = 0;
            decimal db1 = 0;
            decimal dc1 = 0;
            decimal dd1 = 0;
            decimal de1 = 0;
            decimal df1 = 0;
            decimal dg1 = 0;

            // One detail row per child, 1+2+1+1+2+1+1+1+1+9 = 20 wide. If Children is empty, no
            // rows are written and every subtotal stays 0.
            foreach (var dt in qd.Children)
            {
                pdfCommon.AddToCell(table, dt.Bh, 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, dt.Mc, 1, 2, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, dt.Dw, 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dt.Sl.ToString()), 1, 1, 2, 5, tableContentFont);
                // The 单价 columns show the child's raw per-unit strings, formatted by ConvertToJe.
                // They are not multiplied by the quantity here.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dt.DicData["Rgf"]), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dt.DicData["Clf"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dt.DicData["Jxf"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dt.DicData["Glf"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dt.DicData["Lr"]), 1, 1, 2, 5, tableContentFont);

                decimal ddae = 0;
                decimal dbee = 0;
                decimal dcee = 0;
                decimal dcae = 0;
                decimal dbeee = 0;

                // An empty string becomes 0 so that a missing fee does not make the parse fail.
                // The two risk fees below are handled the same way.
                ddae = System.Convert.ToDecimal((dt.DicData["Rgf"] == "") ? "0" : dt.DicData["Rgf"]);
                dbee = System.Convert.ToDecimal((dt.DicData["Clf"] == "") ? "0" : dt.DicData["Clf"]);
                dcee = System.Convert.ToDecimal((dt.DicData["Jxf"] == "") ? "0" : dt.DicData["Jxf"]);
                dcae = System.Convert.ToDecimal((dt.DicData["Glf"] == "") ? "0" : dt.DicData["Glf"]);
                dbeee = System.Convert.ToDecimal((dt.DicData["Lr"] == "") ? "0" : dt.DicData["Lr"]);

                decimal dfee = System.Convert.ToDecimal((dt.DicData["Clfxf"] == "") ? "0" : dt.DicData["Clfxf"]);
                decimal dcfe = System.Convert.ToDecimal((dt.DicData["Jxfxf"] == "") ? "0" : dt.DicData["Jxfxf"]);

                // Each 合价 cell is the per-unit fee times the child's quantity, rounded to 2
                // places. For example, Rgf "12.345" with Sl 2 gives 24.69. The cell order is
                // labour, material, material risk rate, material risk fee, machinery, machinery
                // risk rate, machinery risk fee, management, profit, matching the nine
                // sub-headings.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ddae * dt.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dbee * dt.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // Rate cells are passed straight from the DicData string through ConvertToFl and
                // take no part in any sum.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(dt.DicData["Clfxfl"]), 1, 1, 2, 5, tableContentFont);

                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dfee * dt.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dcee * dt.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(dt.DicData["Jxfxfl"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dcfe * dt.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dcae * dt.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dbeee * dt.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                // The same rounded values that were displayed are added, so each subtotal equals
                // the column of printed figures. For example, 24.69 and 3.31 give 28.00 even if
                // the unrounded products would sum differently.
                da1 += WriteCommon.MathRound(ddae * dt.Sl, 2);
                db1 += WriteCommon.MathRound(dbee * dt.Sl, 2);
                dc1 += WriteCommon.MathRound(dcee * dt.Sl, 2);
                dd1 += WriteCommon.MathRound(dcae * dt.Sl, 2);
                de1 += WriteCommon.MathRound(dbeee * dt.Sl, 2);
                df1 += WriteCommon.MathRound(dfee * dt.Sl, 2);
                dg1 += WriteCommon.MathRound(dcfe * dt.Sl, 2);
            }

            // df takes the Dj of the first ListRcj entry that has any match in rcj, whatever that
            // match's Rcjlb is, and the loop stops there. If nothing matches, the labour price
            // shows 0.
            decimal df = 0;
            foreach (var dt in qd.ListRcj)
            {
                QingBiaoData dg = rcj.Where(p => p.RcjId == dt.RcjId).FirstOrDefault();
                if (dg != null)
                {
                    df = dg.Dj;
                    break;
                }
            }
            // Widths 3 + 8 (小计 label) + nine single cells make 20. This cell and the subtotal row
            // share one table row.
            pdfCommon.AddToCell(table, "人工单价：综合工日" + WriteCommon.MathRound(df, 2) + "元/工日", 1, 3, 2, 5, tableContentFont);

            pdfCommon.AddToCell(table, "小计", 1, 8, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(da1, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(db1, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            // Blank cells sit under the two rate columns, since rates are not summed.
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(df1, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dc1, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dg1, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dd1, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(de1, 2).ToString()), 1, 1, 2, 5, tableContentFont);

            // The blank 3-wide cell plus 8 for the label and 9 for the value fills the 20 columns.
            // The value is Zcf plus Sbf from the item's own DicData, each treated as 0 when empty.
            pdfCommon.AddToCell(table, "", 1, 3, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "未计价材料费", 1, 8, 1, 5, tableContentFont);
            decimal rjde = System.Convert.ToDecimal((qd.DicData["Zcf"] == "") ? "0" : qd.DicData["Zcf"]);
            decimal xhfee = System.Convert.ToDecimal((qd.DicData["Sbf"] == "") ? "0" : qd.DicData["Sbf"]);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rjde + xhfee, 2).ToString()), 1, 9, 2, 5, tableContentFont);

            pdfCommon.AddToCell(table, "清单项目综合单价", 1, 11, 1, 5, tableContentFont);
            // The item's comprehensive unit price is printed from qd.Dj as stored, not recomputed
            // from the fees above.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd.Dj.ToString()), 1, 9, 2, 5, tableContentFont);

            // dah counts ListRcj entries flagged Zcbz "true" in any letter case. Exactly that many
            // detail rows are emitted below, including blank rows for entries with no rcj match,
            // so the count and the rows stay equal.
            int dah = qd.ListRcj.Where(p => p.DicData["Zcbz"].ToLower() == "true").Count();
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 8, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单价(元)", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "合价(元)", 1, 3, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 2, 1, 5, tableContentFont);

            // The vertical label is added only when there are main-material rows. It takes one
            // column at the left, which is why each following detail row is 7+1+2+2+3+2+2 = 19
            // wide instead of 20.
            if (dah != 0)
            {
                pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", dah, 1, 1, 5, tableContentFont);
            }

            // dae sums Dj × Sl for main materials with an estimated price, unrounded. dai sums Dj
            // × Sl for non-main entries whose rcj match has Rcjlb "2".
            decimal dae = 0;
            decimal dai = 0;

            foreach (var dt in qd.ListRcj)
            {
                // The rcj lookup is a linear search per entry. The result is used both for main
                // materials and for the other-material total.
                QingBiaoData basestrdate = rcj.Where(p => p.RcjId == dt.RcjId).FirstOrDefault();
                if (dt.DicData["Zcbz"].ToLower() == "true")
                {
                    if (basestrdate != null)
                    {
                        pdfCommon.AddToCell(table, basestrdate.Mc + basestrdate.DicData["Gg"], 1, 7, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, basestrdate.Dw, 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dt.Sl.ToString()), 1, 2, 2, 5, tableContentFont);

                        // Only a Zgjbz value of "false", in any case, counts as a firm price shown
                        // in the unit price and total columns. Every other value, including an
                        // empty one, goes to the estimated columns and adds to dae.
                        if (dt.DicData["Zgjbz"].ToLower() == "false")
                        {
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(basestrdate.Dj.ToString()), 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(basestrdate.Dj * dt.Sl, 2).ToString()), 1, 3, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                        }
                        else
                        {
                            pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, "", 1, 3, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(basestrdate.Dj.ToString()), 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(basestrdate.Dj * dt.Sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                            dae += basestrdate.Dj * dt.Sl;

                        }
                    }
                    else
                    {

                        // A Zcbz row with no rcj match still writes seven empty cells, so the row
                        // count promised by dah holds.
                        pdfCommon.AddToCell(table, "", 1, 7, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 3, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                    }
                }
                else if (basestrdate != null)
                {
                    // Entries that are not main materials produce no row. Only those whose match
                    // has category "2" add to the other-material total, and entries without a
                    // match are skipped.
                    if (basestrdate.Rcjlb == "2")
                    {
                        dai += basestrdate.Dj * dt.Sl;
                    }
                }
            }

            // Fcf, the item-level material risk fee, and Zgj are read from qd.DicData with empty
            // strings read as 0.
            decimal dbe = System.Convert.ToDecimal((qd.DicData["Fcf"] == "") ? "0" : qd.DicData["Fcf"]);
            decimal dbee1 = System.Convert.ToDecimal((qd.DicData["Clfxf"] == "") ? "0" : qd.DicData["Clfxf"]);
            decimal dcf = System.Convert.ToDecimal((qd.DicData["Zgj"] == "") ? "0" : qd.DicData["Zgj"]);
            // Zgj is turned into a per-unit figure by dividing by the item quantity. A zero
            // quantity would make decimal division throw, so the value is forced to 0 instead.
            if (qd.Sl != 0)
            {
                dcf = dcf / qd.Sl;
            }
            else
            {
                dcf = 0;
            }
            pdfCommon.AddToCell(table, "其他材料费", 1, 11, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "--", 1, 2, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dai, 2).ToString()), 1, 3, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "--", 1, 2, 2, 5, tableContentFont);
            // The other-material estimated total is the per-unit estimate minus the main-material
            // estimates already listed. For example, dcf 50 and dae 30.5 print 19.50, and it can
            // go negative when dae exceeds dcf.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dcf - dae, 2).ToString()), 1, 2, 2, 5, tableContentFont);

            pdfCommon.AddToCell(table, "材料风险费", 1, 11, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "--", 1, 2, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dbee1, 2).ToString()), 1, 3, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "--", 1, 2, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "--", 1, 2, 2, 5, tableContentFont);


            pdfCommon.AddToCell(table, "材料费小计", 1, 11, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "--", 1, 2, 2, 5, tableContentFont);
            // The material subtotal is Fcf + Zcf + Sbf + Clfxf − dcf, so the estimated amount is
            // taken out of this column and shown on its own in the last cell. For example, 100 +
            // 20 + 0 + 5 − 15 gives 110.00, with 15.00 beside it.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dbe + rjde + xhfee + dbee1 - dcf, 2).ToString()), 1, 3, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "--", 1, 2, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dcf, 2).ToString()), 1, 2, 2, 5, tableContentFont);

            //材料结束

            dah = 0;
            // dah is reused to count ListRcj entries whose rcj match has Rcjlb "3". The loop below
            // uses the same test, so the label's count equals the rows written.
            foreach (var dt in qd.ListRcj)
            {
                QingBiaoData base1 = rcj.Where(p => p.RcjId == dt.RcjId && p.Rcjlb == "3").FirstOrDefault();
                if (base1 != null)
                {
                    dah += 1;
                }
            }
            // This header row reuses the material column layout, but leaves the four price
            // headings blank.
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 8, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 3, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            // With no category "3" matches, neither the label nor any rows are written, and the
            // section is just the header row.
            if (dah != 0)
            {
                pdfCommon.AddToCell(table, "机械\n台班", dah, 1, 1, 5, tableContentFont);
            }
            foreach (var dt in qd.ListRcj)
            {
                // Only entries whose rcj match has Rcjlb "3" produce a row, and unlike the
                // material section there is no blank row for an entry without a match.
                QingBiaoData base2 = rcj.Where(p => p.RcjId == dt.RcjId && p.Rcjlb == "3").FirstOrDefault();
                if (base2 != null)
                {
                    pdfCommon.AddToCell(table, base2.Mc + base2.DicData["Gg"], 1, 7, 0, 5, tableContentFont);
                    pdfCommon.AddToCell(table, base2.Dw, 1, 1, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dt.Sl.ToString()), 1, 2, 2, 5, tableContentFont);

                    // The same firm-versus-estimated split applies here as for materials, but
                    // estimated machinery amounts are not added to any running total.
                    if (dt.DicData["Zgjbz"].ToLower() == "false")
                    {
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(base2.Dj.ToString()), 1, 2, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(base2.Dj * dt.Sl, 2).ToString()), 1, 3, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                    }
                    else
                    {
                        pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 3, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(base2.Dj.ToString()), 1, 2, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(base2.Dj * dt.Sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);

                    }
                }
            }
        }
    }
}
