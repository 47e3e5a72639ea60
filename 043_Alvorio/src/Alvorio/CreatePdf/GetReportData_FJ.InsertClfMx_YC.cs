/*
 * Writes material cost breakdown blocks into an iTextSharp PdfPTable through PdfReportWriter, one
 * block per bill item. InsertClfMx_YC lists the resources attached directly to an item.
 * InsertCsClfMx_YC first merges resources from every child of a measure item into ReportRow
 * entries, resolving converted resources through the project's ListRcjhzMx and ListQtxmEx lists.
 * Each block has an eight-heading header line, one line per resource and two labelled summary
 * lines. The serial-number cell receives the block's total line count before any other cell is
 * written, so the second method finishes aggregating before it writes anything.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using PdfWriting;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// Writes one block for a bill item straight from its ListRcj, summing market (SCJE) and
        /// quota (DEJE) amounts as it goes, then derives the summary values from the item quantity
        /// and its composite unit price ZHDJ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertClfMx_YC(Dwgc gc, PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            var listXmQd = fbfxQd.ListRcj.ToList();
            // The count is one header line, one line per resource and the two summary lines, and
            // it is passed to the serial-number cell; adding or removing written lines means
            // changing the +3.
            int cout = listXmQd.Count + 3;
            //写标题
            pdfCommon.AddTableCell(table, "序" + "  " + "号", cout, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "名称", 1, 5, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "数量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "市场价", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "市场价合计", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "定额价", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "定额价合计", 1, 1, 1, 5, tableFont);

            // m2 accumulates the market amounts and m3 the quota amounts over all resources.
            decimal m2 = 0.00M;
            decimal m3 = 0.00M;
            foreach (QingBiaoData rcjQd in listXmQd)
            {
                pdfCommon.ugAfANVI80(table, rcjQd.Mc, 1, 5, 0, 5, tableFont, "黑体字");
                pdfCommon.ugAfANVI80(table, rcjQd.Dw, 1, 1, 1, 5, tableFont, "黑体字");
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(rcjQd.Sl.ToString()), 1, 1, 2, 5, tableFont);
                // An empty string counts as zero, but any other non-numeric text makes
                // Convert.ToDecimal throw a FormatException.
                m2 += Convert.ToDecimal(rcjQd.DicData["SCJE"] == "" ? "0" : rcjQd.DicData["SCJE"]);
                m3 += Convert.ToDecimal(rcjQd.DicData["DEJE"] == "" ? "0" : rcjQd.DicData["DEJE"]);
                // The displayed cells format the raw dictionary strings, while the totals above
                // use the parsed decimals.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(rcjQd.DicData["DJLST"]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(rcjQd.DicData["SCJE"]),1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(rcjQd.DicData["DESCJ"]),1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(rcjQd.DicData["DEJE"]),1, 1, 2, 5, tableFont);
            }

            decimal m4 = fbfxQd.Sl;             //工程量
            decimal m5 = Convert.ToDecimal(fbfxQd.DicData["ZHDJ"] == "" ? "0" : fbfxQd.DicData["ZHDJ"]);      //综合单价
            decimal m6 = 0;
            // Decimal division by zero throws, so a zero quantity gives m6 = 0 and leaves m3 as
            // the undivided sum.
            if (m4 == 0)
            {
                m6 = 0;
            }
            else
            {
                // AwayFromZero rounds a midpoint such as 2.345 up to 2.35 rather than to the even
                // 2.34.
                m6 = Math.Round(m3 / m4, 2, MidpointRounding.AwayFromZero);
                // After this line m6 is the rounded unit quota amount and m3 the unrounded one;
                // with m3 = 10 and m4 = 3, m6 = 3.33 and m3 = 3.3333.
                m3 /= m4;
            }    //清单定额单价


            pdfCommon.AddTableCell(table, "其中主要材料", 1, 7, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "损耗", 1, 1, 1, 5, tableFont);
            // Composite unit price minus rounded unit quota amount minus summed market amounts;
            // for example 50 - 3.33 - 12 gives 34.67.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(m5 - m6 - m2, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, "损耗", 1, 1, 1, 5, tableFont);
            // With the example above, 3.33 - 3.3333 rounds to 0.00, so this cell shows the
            // rounding difference of the unit quota amount.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(m6 - m3, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, "合计", 1, 7, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "损耗", 1, 1, 1, 5, tableFont);
            // The second summary line drops the market sum: 50 - 3.33 gives 46.67 in the example.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(m5 - m6, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, "损耗", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(m6, 2).ToString()), 1, 1, 2, 5, tableFont);

            pdfCommon.AddCenteredCell(table, "", tableFont, 1, 15);
        }

        /// <summary>
        /// Builds the resource lines for a measure item by walking each child's resources,
        /// converting quantities to per-unit-of-item amounts and merging repeats into one ReportRow
        /// per key, then writes the block and summaries from the merged rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertCsClfMx_YC(Dwgc gc, PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData CsxmQd, Font tableFont)
        {
            // SLWW is the measure item quantity that every child quantity and the ZHDJ sum are
            // divided by.
            decimal SLWW = CsxmQd.Sl;
            decimal CLF = CsxmQd.Clf;
            var listRCJ = new List<ReportRow>();
            // Starts at 3 for the header and two summary lines and grows by one each time a new
            // ReportRow is added.
            int cout = 3;
            //材料机细表
            List<QingBiaoData> tf = gc.ListRcjhzMx;
            // This Where is a lazy query, so it is re-run over ListQtxmEx on every FirstOrDefault
            // inside the loops.
            var tfTable =
                gc.ListQtxmEx.Where(
                    a => a.Mc == "人工" || a.Mc == "材料" || a.Mc == "机械" || a.Mc == "设备");
            //清单综合材料费
            decimal clf = 0;
            foreach (QingBiaoData childRCJ in CsxmQd.Children)
            {
                // clf sums the children's ZHDJ values, with empty strings read as zero, and is
                // later divided by SLWW.
                clf += Convert.ToDecimal(childRCJ.DicData["ZHDJ"] == "" ? "0" : childRCJ.DicData["ZHDJ"]);
                //清单定额工程量
                decimal dgql = childRCJ.Sl;
                // dgql is the child quantity per unit of measure item; a zero item quantity gives
                // 0 instead of a division error.
                if (SLWW != 0)
                    dgql /= SLWW;
                else
                {
                    dgql = 0;
                }
                //把人材机中的人材机提取出来，算成初始量
                foreach (var temp in childRCJ.ListRcj)
                {
                    // Resources with no matching RcjId in ListRcjhzMx are skipped and add no line.
                    var tagRCJ = tf.FirstOrDefault(a => a.RcjId == temp.RcjId); //匹配清单信息
                    if (tagRCJ != null)
                    {
                        //判断是不是换算过了
                        if (tagRCJ.Rcjlb == "HSRCJ")
                        {
                            // For HSRCJ resources the matching ListQtxmEx entry is found by DmzMx;
                            // its Sl is the coefficient and its RcjId the merge key.
                            QingBiaoData tagRcj2 = tfTable.FirstOrDefault(a => a.DmzMx == temp.DmzMx);
                            if (tagRcj2 != null)
                            {
                                // When no ListRcjhzMx entry has the ListQtxmEx entry's RcjId, the
                                // resource contributes nothing.
                                QingBiaoData hsRcj = tf.FirstOrDefault(a => a.RcjId == tagRcj2.RcjId);
                                if (hsRcj != null)
                                {
                                    // Here the row quantity is temp.Sl * dgql * czcxs. For
                                    // example, resource quantity 2 with a child quantity of 2 over
                                    // a measure quantity of 4 gives dgql 0.5, and with a coefficient
                                    // of 3 the result is 2 * 0.5 * 3 = 3.
                                    decimal czcxs = tagRcj2.Sl;               //初始量系数 =单位换算前机械的量

                                    //找已经加进列表的
                                    var oldTemp = listRCJ.Find(a => a.RecordId == tagRcj2.RcjId);

                                    // Rows are merged by key, so the same resource reached from
                                    // several children accumulates into one line.
                                    if (oldTemp != null)
                                    {
                                        oldTemp.Price = oldTemp.Price + temp.Sl * dgql * czcxs;
                                    }
                                    else
                                    {
                                        // Only new rows raise cout, keeping it equal to the number
                                        // of lines written in the loop below.
                                        cout++;
                                        oldTemp = new ReportRow();
                                        oldTemp.RecordId = tagRcj2.RcjId.ToString();
                                        // Price holds the accumulated quantity, not a price; it is
                                        // rounded only when written.
                                        oldTemp.Price = temp.Sl * dgql * czcxs;
                                        oldTemp.Label = hsRcj.Mc;           //换算前名字
                                        oldTemp.Title = hsRcj.DicData["DEJS"];             //定额价税

                                        oldTemp.Unit = hsRcj.Dw;           //换算后单位
                                        // The flag text is compared case-insensitively with
                                        // "false"; Dj then goes into Total, otherwise into
                                        // Quantity, so each row fills only one of the two.
                                        if (hsRcj.DicData["SFZCLSBCDLX"].ToString().ToLower() == "false")
                                            oldTemp.Total = hsRcj.Dj;           //市场单价
                                        else
                                            oldTemp.Quantity = hsRcj.Dj;
                                        listRCJ.Add(oldTemp);

                                    }
                                }
                            }
                            else //不是机械的换算，做相应处理(就是甲供，工程设备，甲供主材)
                            {
                                // Without a ListQtxmEx match the resource is keyed by its own
                                // RcjId and counted with no coefficient.
                                var oldTemp = listRCJ.Find(a => a.RecordId == temp.RcjId);
                                if (oldTemp != null)
                                {
                                    oldTemp.Price = oldTemp.Price + temp.Sl * dgql;
                                }
                                else
                                {
                                    cout++;
                                    oldTemp = new ReportRow();
                                    oldTemp.RecordId = temp.RcjId;          //换算前ID 
                                    oldTemp.Price = temp.Sl * dgql;
                                    oldTemp.Label = tagRCJ.Mc;           //换算前名字
                                    oldTemp.Title = tagRCJ.DicData["DEJS"];             //定额价税
                                    oldTemp.Unit = tagRCJ.Dw;           //换算后单位
                                    if (tagRCJ.DicData["SFZCLSBCDLX"].ToString().ToLower() == "false")
                                        oldTemp.Total = tagRCJ.Dj;           //市场单价
                                    else
                                        oldTemp.Quantity = tagRCJ.Dj;
                                    listRCJ.Add(oldTemp);

                                }
                            }
                        }
                        else
                        {
                            // Resources that are not HSRCJ follow the same merge-by-RcjId rule
                            // with no coefficient.
                            var oldTemp = listRCJ.Find(a => a.RecordId == temp.RcjId);
                            if (oldTemp != null)
                            {
                                oldTemp.Price = oldTemp.Price + temp.Sl * dgql;
                            }
                            else
                            {
                                cout++;
                                oldTemp = new ReportRow();
                                oldTemp.RecordId = temp.RcjId;          //换算前ID 
                                oldTemp.Price = temp.Sl * dgql;
                                oldTemp.Label = tagRCJ.Mc;           //换算前名字
                                oldTemp.Title = tagRCJ.DicData["DEJS"];             //定额价税
                                oldTemp.Unit = tagRCJ.Dw;           //换算后单位
                                if (tagRCJ.DicData["SFZCLSBCDLX"].ToString().ToLower() == "false")
                                    oldTemp.Total = tagRCJ.Dj;           //市场单价
                                else
                                    oldTemp.Quantity = tagRCJ.Dj;
                                listRCJ.Add(oldTemp);

                            }
                        }
                    }
                }
            }
            var listXmQd = CsxmQd.ListRcj.ToList();
            //写标题
            pdfCommon.AddTableCell(table, "序" + "  " + "号", cout, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "名称", 1, 5, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "数量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "市场价", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "市场价合计", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "定额价", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "定额价合计", 1, 1, 1, 5, tableFont);


            // MONEY sums Quantity times rounded quantity over all rows and SCJE sums Total times
            // rounded quantity.
            decimal MONEY = 0;
            decimal SCJE = 0;

            //各种材料的单价，数量，然后输出单行，总计，输出
            foreach (ReportRow childRCJ in listRCJ)
            {
                // csl is the quantity rounded to three places; both amount columns and both sums
                // use it, so they match the displayed quantity.
                var csl = Math.Round(childRCJ.Price, 3, MidpointRounding.AwayFromZero);
                pdfCommon.AddTableCell(table, childRCJ.Label+"            "+childRCJ.Title, 1, 5, 0, 5, tableFont);
                pdfCommon.AddTableCell(table, childRCJ.Unit, 1, 1, 1, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(childRCJ.Price, 3).ToString()), 1, 1, 2, 5, tableFont);
                // The column under the market-price heading shows Quantity and the next one shows
                // Quantity * csl; the quota-price pair uses Total in the same way.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(childRCJ.Quantity, 2).ToString()), 1, 1, 2, 5, tableFont);

                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(childRCJ.Quantity * csl, 2).ToString()), 1, 1, 2, 5, tableFont);

                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(childRCJ.Total, 2).ToString()), 1, 1, 2, 5, tableFont);

                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(childRCJ.Total * csl, 2).ToString()), 1, 1, 2, 5, tableFont);

                MONEY = MONEY + childRCJ.Quantity * csl;

                SCJE = SCJE + childRCJ.Total * csl;

            }

            decimal ClQDz = 0;     //主材清单价值
            // A zero item quantity gives a zero unit value instead of a division error.
            if (SLWW == 0)
                ClQDz = 0;
            else
            {
                // For example clf = 100 over SLWW = 3 gives 33.33.
                ClQDz = Math.Round(clf / SLWW, 2, MidpointRounding.AwayFromZero);                   //主材清单价
            }

            pdfCommon.AddTableCell(table, "其中主要材料", 1, 7, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "损耗", 1, 1, 1, 5, tableFont);
            // CLF minus the per-unit ZHDJ value minus the Quantity-based sum; with CLF 50, ClQDz
            // 33.33 and MONEY 10 this gives 6.67.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(CLF - ClQDz - MONEY, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, "损耗", 1, 1, 1, 5, tableFont);
            // The per-unit ZHDJ value minus the Total-based sum.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ClQDz - SCJE, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, "合计", 1, 7, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "损耗", 1, 1, 1, 5, tableFont);
            // The second summary line leaves out both sums, showing CLF - ClQDz and then ClQDz
            // alone.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(CLF - ClQDz, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, "损耗", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ClQDz, 2).ToString()), 1, 1, 2, 5, tableFont);

            pdfCommon.AddCenteredCell(table, "", tableFont, 1, 15);


        }
    }
}
