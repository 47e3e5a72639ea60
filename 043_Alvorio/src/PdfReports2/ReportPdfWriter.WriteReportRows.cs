/*
 * Lays out one bill item's block of a PDF cost table by appending cells to an iTextSharp table
 * through the PdfReportWriter helpers, so the order of calls and their span arguments decide where
 * each value lands. It writes the item header and column titles, then one row per child with rates
 * and rate × quantity amounts, then a totals row built from those rounded amounts. ListRcj entries
 * are matched by name against listAll to print resource rows and gather subtotals. Summary figures
 * are then derived from the item's own DicData values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.CreatePdf;
using DataBaseInterFace;
using iTextSharp.text.pdf;
using iTextSharp.text;
using DataBaseInterFace.Model;
using PdfWriting;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Only appends to the table. A PdfPTable fills cells in sequence, so each cell's position
        /// follows from the cells written before it, and adding, removing or reordering a call
        /// shifts every later cell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteReportRows(QingBiaoData item, List< QingBiaoData > listAll, PdfPTable table, PdfReportWriter wc, Font font)
        {
            // Label and value pairs for the item's number, name, unit and quantity come first. The
            // numeric arguments after the text go unchanged to AddTableCell and vary per cell.
            wc.AddTableCell(table, "项目编号:", 1, 2, 1, 5, font, null);
            wc.AddTableCell(table, item.Bh, 1, 2, 1, 5, font, null);

            wc.AddTableCell(table, "项目名称:", 1, 3, 1, 5, font, null);

            // Name and unit go through AddFittedCell with an extra argument from
            // Resources.NativeCryptoHelper.DecryptPayloadText(26516). Every fitted cell in this
            // method passes that same value.
            wc.AddFittedCell(table, item.Mc, 1, 3, 1, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
            wc.AddTableCell(table, "单位名称:", 1, 3, 1, 5, font, null);

            wc.AddFittedCell(table, item.Dw, 1, 2, 1, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);


            wc.AddTableCell(table, "工程量:", 1, 2, 1, 5, font, null);

            wc.AddTableCell(table, item.Sl.ToString(), 1, 3, 1, 5, font, null);

            // From here to the child loop the cells are fixed titles only, and no item data is
            // read.
            wc.AddTableCell(table, "本期产值:", 1, 20, 1, 5, font, null);


            wc.AddTableCell(table, "合价:", 2, 1, 1, 5, font, null);
            wc.AddTableCell(table, "(元)", 2, 2, 1, 5, font, null);


            wc.AddTableCell(table, "人工费", 2, 1, 1, 5, font, null);
            wc.AddTableCell(table, "材料费", 2, 1, 1, 5, font, null);

            wc.AddTableCell(table, "机械费", 1, 6, 1, 5, font, null);
            wc.AddTableCell(table, "管理费", 1, 9, 1, 5, font, null);

            // An empty cell written with AddCenteredCell keeps the titles that follow in their
            // positions.
            wc.AddCenteredCell(table, "", font, 1, 1);


            wc.AddTableCell(table, "单价", 1, 1, 1, 5, font, null);
            wc.AddTableCell(table, "金额", 1, 1, 1, 5, font, null);

            wc.AddTableCell(table, "人工费", 1, 1, 1, 5, font, null);

            wc.AddTableCell(table, "材料费", 1, 1, 1, 5, font, null);

            wc.AddTableCell(table, "机械费", 1, 1, 1, 5, font, null);

            wc.AddTableCell(table, "管理费", 1, 1, 1, 5, font, null);

            wc.AddTableCell(table, "单价", 1, 1, 1, 5, font, null);
            wc.AddTableCell(table, "金额", 1, 1, 1, 5, font, null);

            wc.AddTableCell(table, "人工费", 1, 1, 1, 5, font, null);

            wc.AddTableCell(table, "材料费", 1, 1, 1, 5, font, null);

            wc.AddTableCell(table, "机械费", 1, 1, 1, 5, font, null);

            wc.AddTableCell(table, "管理费", 1, 1, 1, 5, font, null);

            wc.AddTableCell(table, "材料费", 1, 1, 1, 5, font, null);

            wc.AddTableCell(table, "机械费", 1, 1, 1, 5, font, null);
            // Running totals for the summary row. Each adds the already rounded per-child amount,
            // so a total equals the sum of the printed cells rather than a rounding of the raw
            // sum. rgf, clf and jxf collect the rgf, clf and jxf amounts. rgf_s, clf_s, jxf_s and
            // glf_s collect the bqzcf, qtf, zcfrgf and zcfclf amounts respectively.
            decimal rgf = 0;
            decimal clf = 0;
            decimal jxf = 0;
            decimal rgf_s = 0;
            decimal clf_s = 0;
            decimal jxf_s = 0;
            decimal glf_s = 0;
            // Each child becomes one row: number, name, unit and quantity, then the raw rgf, clf,
            // jxf, bqzcf and qtf values from DicData formatted by ConvertToJe.
            foreach (QingBiaoData item2 in item.Children)
            {
                wc.AddTableCell(table, item2.Bh, 1, 1, 1, 5, font, null);
                wc.AddFittedCell(table, item2.Mc, 1, 2, 1, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                wc.AddFittedCell(table, item2.Dw, 1, 1, 1, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                wc.AddTableCell(table, WriteCommon.ConvertToJe(item2.Sl.ToString()), 1, 1, 2, 5, font, null);
                wc.AddTableCell(table, WriteCommon.ConvertToJe(item2.DicData["rgf"]), 1, 2, 2, 5, font, null);
                wc.AddTableCell(table, WriteCommon.ConvertToJe(item2.DicData["clf"]), 1, 1, 2, 5, font, null);
                wc.AddTableCell(table, WriteCommon.ConvertToJe(item2.DicData["jxf"]), 1, 1, 2, 5, font, null);
                wc.AddTableCell(table, WriteCommon.ConvertToJe(item2.DicData["bqzcf"]), 1, 1, 2, 5, font, null);
                wc.AddTableCell(table, WriteCommon.ConvertToJe(item2.DicData["qtf"]), 1, 1, 2, 5, font, null);

                //合价：
                decimal rgf_ = Convert.ToDecimal(item2.DicData["rgf"] == "" ? "0" : item2.DicData["rgf"]);
                // DicData values are parsed with an empty string mapped to "0" before
                // Convert.ToDecimal. Any other non-numeric text makes Convert.ToDecimal throw a
                // FormatException, which stops the whole table.
                decimal clf_ = Convert.ToDecimal(item2.DicData["clf"] == "" ? "0" : item2.DicData["clf"]);
                decimal jxf_ = Convert.ToDecimal(item2.DicData["jxf"] == "" ? "0" : item2.DicData["jxf"]);
                decimal bqzcf_ = Convert.ToDecimal(item2.DicData["bqzcf"] == "" ? "0" : item2.DicData["bqzcf"]);
                decimal qtf_ = Convert.ToDecimal(item2.DicData["qtf"] == "" ? "0" : item2.DicData["qtf"]);
                decimal rgf_xf = Convert.ToDecimal(item2.DicData["zcfrgf"] == "" ? "0" : item2.DicData["zcfrgf"]);
                decimal clf_xf = Convert.ToDecimal(item2.DicData["zcfclf"] == "" ? "0" : item2.DicData["zcfclf"]);
                // Amount columns are rate × child quantity, rounded by WriteCommon.MathRound to
                // two places, in this order: rgf, clf, jxf via ConvertToFl, zcfrgf, jxf, qtf via
                // ConvertToFl, zcfclf, bqzcf, qtf. For example, rgf "10.5" with Sl 4 yields 42,
                // and 42 is added to rgf.
                wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rgf_ * item2.Sl), 2).ToString()), 1, 1, 2, 5, font, null);
                wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((clf_ * item2.Sl), 2).ToString()), 1, 1, 2, 5, font, null);

                // This cell and the later qtf one show the raw DicData value through ConvertToFl
                // instead of a product, and neither adds to any total.
                wc.AddTableCell(table, WriteCommon.ConvertToFl(item2.DicData["jxf"]), 1, 1, 2, 5, font, null);
                wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rgf_xf * item2.Sl), 2).ToString()), 1, 1, 2, 5, font, null);
                wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((jxf_ * item2.Sl), 2).ToString()), 1, 1, 2, 5, font, null);

                wc.AddTableCell(table, WriteCommon.ConvertToFl(item2.DicData["qtf"]), 1, 1, 2, 5, font, null);

                wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf_xf * item2.Sl, 2).ToString()), 1, 1, 2, 5, font, null);
                wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(bqzcf_ * item2.Sl, 2).ToString()), 1, 1, 2, 5, font, null);
                wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qtf_ * item2.Sl, 2).ToString()), 1, 1, 2, 5, font, null);
                rgf += WriteCommon.MathRound((rgf_ * item2.Sl), 2);
                clf += WriteCommon.MathRound((clf_ * item2.Sl), 2);
                jxf += WriteCommon.MathRound((jxf_ * item2.Sl), 2);
                rgf_s += WriteCommon.MathRound((bqzcf_ * item2.Sl), 2);
                clf_s += WriteCommon.MathRound((qtf_ * item2.Sl), 2);
                jxf_s += WriteCommon.MathRound((rgf_xf * item2.Sl), 2);
                glf_s += WriteCommon.MathRound((clf_xf * item2.Sl), 2);


            }

            // sumglf takes the Dj of the first ListRcj entry whose Mc has a match in listAll, then
            // stops. When no entry matches it stays 0 and the cell reads 管理费:0%.
            decimal sumglf = 0;
            foreach (QingBiaoData item3 in item.ListRcj)
            {
                // Where plus FirstOrDefault scans listAll once per entry. When names repeat, only
                // the first element with an equal Mc is used.
                QingBiaoData rcj = listAll.Where(a => a.Mc == item3.Mc).FirstOrDefault();
                if (rcj != null)
                {
                    sumglf = rcj.Dj;
                    break;
                }
            }


            wc.AddTableCell(table, "管理费:" + WriteCommon.MathRound(sumglf, 2) + "%", 1, 3, 2, 5, font, null);


            // The totals row follows the child-row column order. The two empty cells sit under the
            // ConvertToFl columns, so jxf_s (the zcfrgf sum) comes before jxf, and glf_s, rgf_s
            // and clf_s fill the zcfclf, bqzcf and qtf columns.
            wc.AddTableCell(table, "标准人工费", 1, 8, 1, 5, font, null);

            wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf, 2).ToString()), 1, 1, 2, 5, font, null);

            wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf, 2).ToString()), 1, 1, 2, 5, font, null);
            wc.AddTableCell(table, "", 1, 1, 2, 5, font, null);
            wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf_s, 2).ToString()), 1, 1, 2, 5, font, null);
            wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf, 2).ToString()), 1, 1, 2, 5, font, null);
            wc.AddTableCell(table, "", 1, 1, 2, 5, font, null);
            wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glf_s, 2).ToString()), 1, 1, 2, 5, font, null);
            wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf_s, 2).ToString()), 1, 1, 2, 5, font, null);
            wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf_s, 2).ToString()), 1, 1, 2, 5, font, null);

            wc.AddTableCell(table, "调价", 1, 3, 1, 5, font, null);





            wc.AddTableCell(table, "实际人工费", 1, 8, 1, 5, font, null);
            // Two item-level DicData values, with empty treated as zero, are summed for 实际人工费. jbr
            // and bthgr are reused in the combined figure further down.
            decimal jbr = Convert.ToDecimal(item.DicData["jbrgrgf"] == "" ? "0" : item.DicData["jbrgrgf"]);
            decimal bthgr = Convert.ToDecimal(item.DicData["bthgrgrgf"] == "" ? "0" : item.DicData["bthgrgrgf"]);
            wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jbr + bthgr, 2).ToString()), 1, 9, 2, 5, font, null);




            wc.AddTableCell(table, "合计", 1, 11, 1, 5, font, null);
            // 合计 prints the item's own Dj, not a sum computed here.
            wc.AddTableCell(table, WriteCommon.ConvertToJe(item.Dj.ToString()), 1, 9, 2, 5, font, null);

            //获取其中有效的人材机数量
            int rcjCount = item.ListRcj.Where(a => a.Mc != "甲供材料费").Where(a => a.Mc != "乙供材料费").Count();
            // rcjCount counts ListRcj entries whose Mc is neither 甲供材料费 nor 乙供材料费, whether or not
            // they exist in listAll.
            wc.AddTableCell(table, "含税人材机合计", 1, 8, 1, 5, font, null);

            wc.AddTableCell(table, "市场询标情况", 1, 1, 1, 5, font, null);
            wc.AddTableCell(table, "询标供应商", 1, 2, 1, 5, font, null);
            wc.AddTableCell(table, "询标价格/元", 1, 2, 1, 5, font, null);
            wc.AddTableCell(table, "询标折扣/%", 1, 3, 1, 5, font, null);
            wc.AddTableCell(table, "备注", 1, 2, 1, 5, font, null);
            // The text of this last title cell comes from
            // Resources.NativeCryptoHelper.DecryptPayloadText(21040).
            wc.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21040), 1, 2, 1, 5, font, null);
            // A nonzero rcjCount is passed where other calls pass 1 or 2, so this empty cell's
            // size depends on the entry count. With no counted entries the cell is left out.
            if (rcjCount != 0)
            {
                wc.AddTableCell(table, "", rcjCount, 1, 1, 5, font, null);

            }
            decimal sumDj = 0;
            //甲乙供材料费总数
            decimal sumDj_Ym = 0;
            // Only entries whose syzb equals "false", ignoring case, get a printed row. Any other
            // value, an empty string included, goes to the else branch, which writes no cells and
            // may only add to sumDj_Ym.
            foreach (QingBiaoData item3 in item.ListRcj)
            {
                QingBiaoData rcj = listAll.Where(a => a.Mc == item3.Mc).FirstOrDefault();
                //仅含，甲供费和乙供费           
                if (item3.DicData["syzb"].ToLower() == "false")
                {
                    if (rcj != null)
                    {
                        // Row text is the listAll entry's Mc followed by its fl value. The
                        // quantity comes from the ListRcj entry itself.
                        wc.AddFittedCell(table, rcj.Mc + rcj.DicData["fl"], 1, 7, 0, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                        wc.AddFittedCell(table, rcj.Dw, 1, 1, 1, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);

                        wc.AddTableCell(table, WriteCommon.ConvertToJe(item3.Sl.ToString()), 1, 2, 2, 5, font, null);


                        //甲乙
                        if (item3.DicData["Category"].ToLower() == "true")
                        {

                            // Category "true" puts price and amount in the first price/amount pair
                            // and blanks the second. Otherwise the pair is mirrored and the
                            // unrounded Dj × Sl is added to sumDj; for example, Dj 12.5 and Sl 3
                            // print 37.5 in the second pair and add 37.5.
                            wc.AddTableCell(table, WriteCommon.ConvertToJe(rcj.Dj.ToString()), 1, 2, 2, 5, font, null);
                            wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcj.Dj * item3.Sl, 2).ToString()), 1, 3, 2, 5, font, null);
                            wc.AddTableCell(table, "", 1, 2, 2, 5, font, null);
                            wc.AddTableCell(table, "", 1, 2, 2, 5, font, null);
                        }
                        else
                        {
                            wc.AddTableCell(table, "", 1, 2, 2, 5, font, null);
                            wc.AddTableCell(table, "", 1, 3, 2, 5, font, null);
                            wc.AddTableCell(table, WriteCommon.ConvertToJe(rcj.Dj.ToString()), 1, 2, 2, 5, font, null);
                            wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcj.Dj * item3.Sl, 2).ToString()), 1, 2, 2, 5, font, null);

                            sumDj += rcj.Dj * item3.Sl;
                        }
                    }
                    else
                    {
                        // An entry with no listAll match still writes seven blank cells with the
                        // same spans as a filled row, so the cells after it keep their columns.
                        wc.AddTableCell(table, "", 1, 7, 0, 5, font, null);
                        wc.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                        wc.AddTableCell(table, "", 1, 2, 2, 5, font, null);
                        wc.AddTableCell(table, "", 1, 2, 2, 5, font, null);
                        wc.AddTableCell(table, "", 1, 3, 2, 5, font, null);
                        wc.AddTableCell(table, "", 1, 2, 2, 5, font, null);
                        wc.AddTableCell(table, "", 1, 2, 2, 5, font, null);
                    }
                }
                else
                {
                    // Entries outside the syzb "false" group count toward sumDj_Ym only when found
                    // in listAll with Rcjlb equal to 材料, and the product is not rounded.
                    if (rcj != null && rcj.Rcjlb == "材料")
                    {
                        sumDj_Ym += rcj.Dj * item3.Sl;
                    }
                }
            }


            //其中:询标价（含税）合计
            decimal zaqj = Convert.ToDecimal(item.DicData["zaqj"]==""?"0":item.DicData["zaqj"]);
            // zaqj, hsqt and ysybl come from the item's DicData under the same empty-as-zero rule.
            decimal hsqt = Convert.ToDecimal(item.DicData["hsqt"] == "" ? "0" : item.DicData["hsqt"]);
            decimal ysybl = Convert.ToDecimal(item.DicData["ysybl"] == "" ? "0" : item.DicData["ysybl"]);
            // ysybl becomes a per-unit figure by dividing by the item's Sl. A zero quantity gives
            // 0 instead of a DivideByZeroException; for example, ysybl 300 with Sl 4 becomes 75.
            if (item.Sl != 0)
            {
                ysybl = ysybl / item.Sl;
            }
            else
            {
                ysybl = 0;
            }


            wc.AddTableCell(table, "其中:询标价（含税）合计", 1, 11, 1, 5, font, null);
            wc.AddTableCell(table, "甲乙供材料费小计", 1, 2, 2, 5, font, null);
            wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumDj_Ym, 2).ToString()), 1, 3, 2, 5, font, null);
            wc.AddTableCell(table, "人材机费小计", 1, 2, 2, 5, font, null);
            // 人材机费小计 is per-unit ysybl minus sumDj, the unrounded sum of the non-Category rows.
            // With ysybl 75 and sumDj 37.5 it yields 37.5.
            wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((ysybl - sumDj), 2).ToString()), 1, 2, 2, 5, font, null);

            wc.AddTableCell(table, "", 1, 11, 1, 5, font, null);

            wc.AddTableCell(table, "甲供材料费小计", 1, 2, 2, 5, font, null);
            wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hsqt, 2).ToString()), 1, 3, 2, 5, font, null);


            wc.AddTableCell(table, "", 1, 2, 2, 5, font, null);
            wc.AddTableCell(table, "", 1, 2, 2, 5, font, null);
            wc.AddTableCell(table, "", 1, 11, 1, 5, font, null);
            wc.AddTableCell(table, "", 1, 2, 2, 5, font, null);
            // Adds zaqj, both labour values and hsqt, then subtracts per-unit ysybl. For example,
            // zaqj 100, jbr 20, bthgr 5, hsqt 10 and ysybl 75 give 60.
            wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zaqj + jbr + bthgr + hsqt - ysybl, 2).ToString()), 1, 3, 2, 5, font, null);

            wc.AddTableCell(table, "", 1, 2, 2, 5, font, null);
            // The per-unit ysybl is printed on its own here after rounding to two places.
            wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ysybl, 2).ToString()), 1, 2, 2, 5, font, null);

            // rcjCount is recomputed as the number of ListRcj entries that have a listAll match,
            // with no name filter, which equals the number of rows the loop below writes.
            rcjCount = 0;
            foreach (QingBiaoData item3 in item.ListRcj)
            {

                QingBiaoData rcj = listAll.Where(a => a.Mc == item3.Mc).FirstOrDefault();
                if (rcj != null)
                {
                    rcjCount++;
                }
            }

            // A second resource block repeats the first layout but leaves the titles after 询标供应商
            // blank. Unlike the first, it lists every matched entry whatever its syzb, and it
            // accumulates nothing.
            wc.AddTableCell(table, "含税人材机合计", 1, 8, 1, 5, font, null);

            wc.AddTableCell(table, "市场询标情况", 1, 1, 1, 5, font, null);
            wc.AddTableCell(table, "询标供应商", 1, 2, 1, 5, font, null);
            wc.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            wc.AddTableCell(table, "", 1, 3, 1, 5, font, null);
            wc.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            wc.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            if (rcjCount != 0)
            {
                wc.AddTableCell(table, "", rcjCount, 1, 1, 5, font, null);

            }


            //甲乙供材料合计
            foreach (QingBiaoData item3 in item.ListRcj)
            {
                QingBiaoData rcj = listAll.Where(a => a.Mc == item3.Mc).FirstOrDefault();
                // In this loop an unmatched entry writes no cells, unlike the blank placeholder
                // row in the first loop.
                if (rcj != null)
                {
                    wc.AddFittedCell(table, rcj.Mc + rcj.DicData["fl"], 1, 7, 0, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                    wc.AddFittedCell(table, rcj.Dw, 1, 1, 1, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);

                    wc.AddTableCell(table, WriteCommon.ConvertToJe(item3.Sl.ToString()), 1, 2, 2, 5, font, null);


                    // Same Category split as the first block: "true" fills the first price/amount
                    // pair, and any other value fills the second.
                    if (item3.DicData["Category"].ToLower() == "true")
                    {

                        wc.AddTableCell(table, WriteCommon.ConvertToJe(rcj.Dj.ToString()), 1, 2, 2, 5, font, null);
                        wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcj.Dj * item3.Sl, 2).ToString()), 1, 3, 2, 5, font, null);
                        wc.AddTableCell(table, "", 1, 2, 2, 5, font, null);
                        wc.AddTableCell(table, "", 1, 2, 2, 5, font, null);
                    }
                    else
                    {
                        wc.AddTableCell(table, "", 1, 2, 2, 5, font, null);
                        wc.AddTableCell(table, "", 1, 3, 2, 5, font, null);
                        wc.AddTableCell(table, WriteCommon.ConvertToJe(rcj.Dj.ToString()), 1, 2, 2, 5, font, null);
                        wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcj.Dj * item3.Sl, 2).ToString()), 1, 2, 2, 5, font, null);

                    }
                }
            }
        }

    }
}
