/*
 * Lays out parts of a PDF cost report with iTextSharp, writing bill items (QingBiaoData) into a
 * PdfPTable through PdfCommon.AddToCell. Each resource is priced by matching its RcjId against the
 * project's gc.ListRcjhzMx list. InsertZjfysbCs_HN builds one item's fee breakdown from each
 * child's DicData fee fields. The two public Write…_HN methods each open a new page and section,
 * build a ten-column table, and call their Insert… helper once per item of DataType qd in
 * gc.ListFbfx, so all item blocks go into one table before it enters the section. Money values are
 * rounded per cell with WriteCommon.MathRound before summing, so each total row equals the sum of
 * the rounded line values above it.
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
        /// <summary>
        /// Appends one bill item's block: a row with its code, name, unit, quantity and per-unit
        /// direct-fee figure, then a three-row column header, one row per child, and a 累计 total
        /// row. If the first two numbers passed to AddToCell are read as row and column spans,
        /// every row fills eleven columns, so the target table needs eleven columns for the layout
        /// to line up.
        /// </summary>
        private static void InsertZjfysbCs_HN(QingBiaoData qd, Dwgc gc, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            pdfCommon.AddToCell(table, "清单编码", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Bh, 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "名称", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Mc, 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Dw, 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Sl.ToString(), 1, 1, 1, 5, tableContentFont);
            
            // Zjfy sums, over all children, the six DicData fee fields times the child's quantity,
            // without rounding. Example: a child with fees totalling 12.5 and Sl 4 adds 50, and
            // another with 10 and Sl 3 adds 30, giving 80.
            decimal Zjfy = new decimal(0);
            foreach (QingBiaoData qd_rcj in qd.Children)
            {
                // An empty string is read as 0, and any other text that is not a number makes
                // Convert.ToDecimal throw; every fee field below follows the same pattern.
                decimal cfrggz = Convert.ToDecimal(qd_rcj.DicData["Rgf"]=="" ? "0" : qd_rcj.DicData["Rgf"]);
                decimal cfjxf = Convert.ToDecimal(qd_rcj.DicData["Jxf"]=="" ? "0" : qd_rcj.DicData["Jxf"]);
                decimal cflhf = Convert.ToDecimal(qd_rcj.DicData["Fcf"]=="" ? "0" : qd_rcj.DicData["Fcf"]);
                decimal cfclf = Convert.ToDecimal(qd_rcj.DicData["Zcf"]=="" ? "0" : qd_rcj.DicData["Zcf"]);
                decimal cfsbf = Convert.ToDecimal(qd_rcj.DicData["Sbf"]=="" ? "0" : qd_rcj.DicData["Sbf"]);
                decimal cfqtclf = Convert.ToDecimal(qd_rcj.DicData["Qtclf"]=="" ? "0" : qd_rcj.DicData["Qtclf"]);

                Zjfy += (cfrggz + cfjxf + cflhf + cfclf + cfsbf + cfqtclf) * qd_rcj.Sl;
            }
            
            decimal qtzjfy_djf = new decimal(0);
            // Guards the division, so a zero item quantity leaves the figure at 0 instead of
            // throwing DivideByZeroException. Continuing the example, 80 divided by an Sl of 8
            // gives 10.
            if (qd.Sl != 0)
            {
                qtzjfy_djf = Zjfy / qd.Sl;
            }
            pdfCommon.AddToCell(table, "直接费用指标", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.MathRound(qtzjfy_djf, 2).ToString(), 1, 1, 2, 5, tableContentFont);
            // With the same span reading, the four descriptive headers cover three rows, 基期价 spans
            // two columns and 市场价 five, and the 其中 group splits into 人工费, 材料费 and 机械费 on the third
            // row.
            pdfCommon.AddToCell(table, "消耗量\r标准编号", 3, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "项目名称", 3, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 3, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 3, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "基期价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场价", 1, 5, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单价", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "小计", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单价", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "小计", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "其中", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "人工费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "材料费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "机械费", 1, 1, 1, 5, tableContentFont);
            // Running totals for the market-price 小计, 人工费, 材料费 and 机械费 columns; the base-price
            // columns get no total.
            decimal hjjjf = new decimal(0);
            decimal hjfjsjf = new decimal(0);
            decimal hfxhlf = new decimal(0);
            decimal hrgf = new decimal(0);
            foreach (QingBiaoData rcj in qd.Children)
            {
                // rcjjf is the child's unit base price. For each entry in ListRcj, the first
                // gc.ListRcjhzMx record with the same RcjId supplies Dj, and MathRound(Dj × entry
                // Sl, 2) is added; entries with no match add nothing. Example: Dj 3.456 with Sl 2
                // gives 6.912, which is added as 6.91.
                decimal rcjjf = new decimal(0);
                string rcjbm = rcj.Bh;
                string rcjmc = rcj.Mc;
                string rcjdw = rcj.Dw;
                decimal sl = rcj.Sl;

                foreach (QingBiaoData rcjhl in rcj.ListRcj)
                {
                    var gcRcjhzs = from p in gc.ListRcjhzMx
                                   where p.RcjId == rcjhl.RcjId
                                   select p;
                    // Only the first record is used when several in gc.ListRcjhzMx share an RcjId.
                    if (gcRcjhzs.Count() > 0)
                    {
                        QingBiaoData gcRcjhz = gcRcjhzs.FirstOrDefault();
                        rcjjf = rcjjf + WriteCommon.MathRound(gcRcjhz.Dj * rcjhl.Sl, 2);

                    }
                }

                decimal pbjrg = Convert.ToDecimal(rcj.DicData["Rgf"]=="" ? "0" : rcj.DicData["Rgf"]);
                decimal pbjjx = Convert.ToDecimal(rcj.DicData["Jxf"]=="" ? "0" : rcj.DicData["Jxf"]);
                decimal pbjfc = Convert.ToDecimal(rcj.DicData["Fcf"]=="" ? "0" : rcj.DicData["Fcf"]);
                decimal pbjzc = Convert.ToDecimal(rcj.DicData["Zcf"]=="" ? "0" : rcj.DicData["Zcf"]);
                decimal pbjsb = Convert.ToDecimal(rcj.DicData["Sbf"]=="" ? "0" : rcj.DicData["Sbf"]);
                decimal pbjqt = Convert.ToDecimal(rcj.DicData["Qtclf"]=="" ? "0" : rcj.DicData["Qtclf"]);
                // pbjxj is the child's market unit price, the sum of the same six fee fields used
                // for Zjfy.
                decimal pbjxj = pbjrg + pbjjx + pbjfc + pbjzc + pbjsb + pbjqt;
                // Eleven cells per child: code, name, unit, quantity, base unit price and
                // subtotal, market unit price and subtotal, then the three cost splits, each
                // multiplied by the child's Sl.
                pdfCommon.AddToCell(table, rcjbm, 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, rcjmc, 1, 1, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, rcjdw, 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(sl.ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcjjf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcjjf * rcj.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(pbjxj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(pbjxj * rcj.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(pbjrg * rcj.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // The 材料费 cell combines Fcf, Zcf, Sbf and Qtclf, Jxf goes to 机械费 and Rgf to 人工费,
                // so before rounding the three splits add up to the market subtotal.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((pbjfc + pbjzc + pbjsb + pbjqt) * rcj.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(pbjjx * rcj.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // Totals add the rounded cell values rather than rounding a raw sum, so the 累计 row
                // equals the figures shown in each column.
                hjjjf += WriteCommon.MathRound(pbjxj * rcj.Sl, 2);
                hfxhlf += WriteCommon.MathRound((pbjfc + pbjzc + pbjsb + pbjqt) * rcj.Sl, 2);
                hrgf += WriteCommon.MathRound(pbjrg * rcj.Sl, 2);
                hjfjsjf += WriteCommon.MathRound(pbjjx * rcj.Sl, 2);
            }
            // The label spans seven columns, which puts the four totals under market 小计, 人工费, 材料费
            // and 机械费.
            pdfCommon.AddToCell(table, "累    计(元)", 1, 7, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjjjf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hrgf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hfxhlf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjfjsjf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            
        }

        /// <summary>
        /// Builds a borderless, left-aligned, vertically centred cell with 5-unit top and bottom
        /// padding, adds it to the table and returns it; the callers here ignore the returned cell.
        /// </summary>
        private static PdfPCell AddCellNoBoard_left(PdfPTable table, string strContent, Font font, int rowSpan, int colSpan)
        {
            PdfPCell cell = new PdfPCell(new iTextSharp.text.Paragraph(strContent, font));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.Rowspan = rowSpan;
            cell.Colspan = colSpan;
            cell.PaddingTop = 5f;
            cell.PaddingBottom = 5f;
            cell.Border = PdfPCell.NO_BORDER;
            table.AddCell(cell);
            return cell;
        }

        /// <summary>
        /// Starts a new page, creates a section under chap, adds the centred title, then fills one
        /// ten-column table with a block per item of DataType qd in gc.ListFbfx. When
        /// gc.ListRcjhzMx is empty, no item block is written and the table goes into the section
        /// with no rows.
        /// </summary>
        public static void WriteQdrcjylydj_HN(XmData xm, Dwgc gc, Chapter chap,
            Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section s1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //公共属性
            pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            // Only the table-content font is kept, and it is passed down to every cell.
            Font TableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Paragraph Title = new Paragraph(report.ReportTitle.Title, 
                pdfCommon.SetFont(report.ReportTitle.Font,
                            report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            Title.Alignment = Element.ALIGN_CENTER;//将标题设置居中
            s1.Add(Title);
            // Relative widths for ten columns; every row written by InsertQdrcjylydj_HN adds up to
            // ten columns.
            float[] hsze1Widths = new float[] { 1f, 2f, 3f, 4f, 2f, 2f, 2f, 2f, 2f,2f};
            PdfPTable table = pdfCommon.CreatePDFTable(hsze1Widths);
            if(gc.ListRcjhzMx.Count>0)
            {
                IEnumerable<QingBiaoData> _qdrcjylydj = from p in gc.ListFbfx
                                                        where p.DataType == EnumDataType.qd
                                                        select p;
                foreach (QingBiaoData model in _qdrcjylydj)
                {
                    InsertQdrcjylydj_HN(model, gc, table, pdfCommon, TableContentFont);
                }
            }
            // The table is added to the section only after all item blocks are appended, and
            // s1.NewPage() then starts a new page after it.
            pdfCommon.AddInSection(table, s1);
            s1.NewPage();
        }

        /// <summary>
        /// Appends one item's block to the shared table: borderless captions in pairs spanning 6 +
        /// 4 columns, a two-row header, one row per distinct resource, and a total row. Every row
        /// adds up to ten columns if the first two AddToCell numbers are read as row and column
        /// spans.
        /// </summary>
        private static void InsertQdrcjylydj_HN(QingBiaoData qd, Dwgc gc, PdfPTable table,
            PdfCommon pdfCommon, Font tableContentFont)
        {
            ////添加表头标题
            AddCellNoBoard_left(table, "工程名称：" + gc.Mc, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "标段：", tableContentFont, 1, 4);
            AddCellNoBoard_left(table, "清单编号：" + qd.Bh, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "单位：" + qd.Dw, tableContentFont, 1, 4);
            AddCellNoBoard_left(table, "清单名称：" + qd.Mc, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "数量：" + qd.Sl, tableContentFont, 1, 4);
            pdfCommon.AddToCell(table, "序号", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "编码", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "名称(材料、机械规格型号)", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "基期价\r(元)", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场价(元)", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "合价(元)", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "备注", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "含税", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "除税", 1, 1, 1, 5, tableContentFont);
            //添加表格内容
            Dictionary<string, Dictionary<string, string>> jdmxDict = new Dictionary<string, Dictionary<string, string>>();
            foreach (QingBiaoData rcj in qd.Children)
            {
                foreach (QingBiaoData rcjhl in rcj.ListRcj)
                {
                    var rcjhzs = from p in gc.ListRcjhzMx
                                 where p.RcjId == rcjhl.RcjId
                                 select p;
                    if (rcjhzs.Count() > 0)
                    {
                        QingBiaoData rcjhz = rcjhzs.FirstOrDefault();
                        if (!jdmxDict.ContainsKey(rcjhl.RcjId))
                        {
                            Dictionary<string, string> rcjhzDict = new Dictionary<string, string>();
                            // Rcjhl is the resource quantity for the whole item: entry Sl times
                            // the child's Sl, summed across children. Example: a child with Sl 2
                            // using 1.5 and another with Sl 4 using 0.5 give 3 + 2 = 5.
                            rcjhzDict.Add("Rcjhl", (rcjhl.Sl * rcj.Sl).ToString());
                            rcjhzDict.Add("Mc", rcjhz.Mc);
                            rcjhzDict.Add("Dw", rcjhz.Dw);
                            rcjhzDict.Add("Dj", rcjhz.Dj.ToString());
                            rcjhzDict.Add("CsXxj", rcjhz.DicData["CsXxj"]);
                            rcjhzDict.Add("HsXxj", rcjhz.DicData["HsXxj"]);
                            rcjhzDict.Add("Bh", rcjhz.Bh);
                            rcjhzDict.Add("RcjlbMx", rcjhz.DicData["RcjlbMx"]);
                            jdmxDict.Add(rcjhl.RcjId, rcjhzDict);
                        }
                        else
                        {
                            // The running quantity is kept as a string, so it is parsed, increased
                            // and written back; an empty value counts as 0.
                            decimal hl = Convert.ToDecimal(jdmxDict[rcjhl.RcjId]["Rcjhl"] == "" ? "0" : jdmxDict[rcjhl.RcjId]["Rcjhl"]);
                            jdmxDict[rcjhl.RcjId]["Rcjhl"] = (hl + (rcjhl.Sl * rcj.Sl)).ToString();
                        }
                    }
                }
            }
            int count2 = 1;
            decimal hjf_jdmx2 = new decimal(0);
            // Row numbers come from count2 in the dictionary's enumeration order and restart at 1
            // for each item.
            foreach (string key in jdmxDict.Keys)
            {
                decimal sl = Convert.ToDecimal(jdmxDict[key]["Rcjhl"] == "" ? "0" : jdmxDict[key]["Rcjhl"]);//数量 
                pdfCommon.AddToCell(table, (count2++).ToString(), 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, jdmxDict[key]["Bh"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, jdmxDict[key]["Mc"], 1, 1, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, jdmxDict[key]["Dw"], 1, 1, 1, 5, tableContentFont);
                // The quantity is rounded to three places, and the price amounts that follow are
                // rounded to two.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 3).ToString()), 1, 1, 2, 5, tableContentFont);
                // Dj and HsXxj go to ConvertToJe as stored, without MathRound.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(jdmxDict[key]["Dj"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(jdmxDict[key]["HsXxj"]), 1, 1, 2, 5, tableContentFont);
                // The 除税 price is CsXxj, multiplied by 0.92 when RcjlbMx is "51" and by 0.95 when
                // it is "52", and used as is otherwise. Example: CsXxj 100 with "51" gives 92, and
                // a quantity of 5 then gives a line amount of 460.
                decimal xxj_cs = Convert.ToDecimal(jdmxDict[key]["CsXxj"] == "" ? "0" : jdmxDict[key]["CsXxj"]);
                if (jdmxDict[key]["RcjlbMx"] == "51")
                {
                    xxj_cs = xxj_cs * Convert.ToDecimal("0.92");
                }
                else if (jdmxDict[key]["RcjlbMx"] == "52")
                {
                    xxj_cs = xxj_cs * Convert.ToDecimal("0.95");
                }
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(xxj_cs, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(xxj_cs * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableContentFont);
                // The total adds each rounded line amount, so it matches the 合价 cells.
                hjf_jdmx2 += WriteCommon.MathRound((xxj_cs * sl), 2);
            }
            // Total row: one blank cell, the label over two columns, five blanks, the total under
            // 合价 and a blank 备注, ten columns in all.
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "累    计", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjf_jdmx2, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
        }


        /// <summary>
        /// Same section layout as WriteQdrcjylydj_HN, but each item block comes from
        /// InsertQdrcjylydj_JY_HN.
        /// </summary>
        public static void WriteQdrcjylydj_JY_HN(XmData xm, Dwgc gc, Chapter chap,
            Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section s1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //公共属性
            pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font TableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Paragraph Title = new Paragraph(report.ReportTitle.Title, 
                pdfCommon.SetFont(report.ReportTitle.Font,
                            report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            Title.Alignment = Element.ALIGN_CENTER;//将标题设置居中
            s1.Add(Title);
            float[] hsze1Widths = new float[] { 1f, 2f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(hsze1Widths);
            // As in the other writer, item blocks are written only when gc.ListRcjhzMx has
            // entries.
            if (gc.ListRcjhzMx.Count > 0)
            {
                IEnumerable<QingBiaoData> _qdrcjylydj = from p in gc.ListFbfx
                                                        where p.DataType == EnumDataType.qd
                                                        select p;
                foreach (QingBiaoData model in _qdrcjylydj)
                {
                    InsertQdrcjylydj_JY_HN(model, gc, table, pdfCommon, TableContentFont);
                }
            }
            pdfCommon.AddInSection(table, s1);
            s1.NewPage();
        }

        /// <summary>
        /// Builds the same block as InsertQdrcjylydj_HN, including the merging of quantities by
        /// RcjId. The differences are that the 除税 column is left blank and line amounts use the 含税
        /// price HsXxj, with no RcjlbMx scaling.
        /// </summary>
        private static void InsertQdrcjylydj_JY_HN(QingBiaoData qd, Dwgc gc, PdfPTable table,
            PdfCommon pdfCommon, Font tableContentFont)
        {
            ////添加表头标题
            AddCellNoBoard_left(table, "工程名称：" + gc.Mc, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "标段：", tableContentFont, 1, 4);
            AddCellNoBoard_left(table, "清单编号：" + qd.Bh, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "单位：" + qd.Dw, tableContentFont, 1, 4);
            AddCellNoBoard_left(table, "清单名称：" + qd.Mc, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "数量：" + qd.Sl, tableContentFont, 1, 4);
            pdfCommon.AddToCell(table, "序号", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "编码", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "名称(材料、机械规格型号)", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "基期价\r(元)", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场价(元)", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "合价(元)", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "备注", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "含税", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "除税", 1, 1, 1, 5, tableContentFont);
            //添加表格内容
            Dictionary<string, Dictionary<string, string>> jdmxDict = new Dictionary<string, Dictionary<string, string>>();
            foreach (QingBiaoData rcj in qd.Children)
            {
                foreach (QingBiaoData rcjhl in rcj.ListRcj)
                {
                    var rcjhzs = from p in gc.ListRcjhzMx
                                 where p.RcjId == rcjhl.RcjId
                                 select p;
                    if (rcjhzs.Count() > 0)
                    {
                        QingBiaoData rcjhz = rcjhzs.FirstOrDefault();
                        // The first occurrence of a resource stores its fields, and repeats only
                        // add entry Sl × child Sl to Rcjhl, so 3 followed by 2 gives 5.
                        if (!jdmxDict.ContainsKey(rcjhl.RcjId))
                        {
                            Dictionary<string, string> rcjhzDict = new Dictionary<string, string>();
                            rcjhzDict.Add("Rcjhl", (rcjhl.Sl * rcj.Sl).ToString());
                            rcjhzDict.Add("Mc", rcjhz.Mc);
                            rcjhzDict.Add("Dw", rcjhz.Dw);
                            rcjhzDict.Add("Dj", rcjhz.Dj.ToString());
                            rcjhzDict.Add("CsXxj", rcjhz.DicData["CsXxj"]);
                            rcjhzDict.Add("HsXxj", rcjhz.DicData["HsXxj"]);
                            rcjhzDict.Add("Bh", rcjhz.Bh);
                            rcjhzDict.Add("RcjlbMx", rcjhz.DicData["RcjlbMx"]);
                            jdmxDict.Add(rcjhl.RcjId, rcjhzDict);
                        }
                        else
                        {
                            decimal hl = Convert.ToDecimal(jdmxDict[rcjhl.RcjId]["Rcjhl"] == "" ? "0" : jdmxDict[rcjhl.RcjId]["Rcjhl"]);
                            jdmxDict[rcjhl.RcjId]["Rcjhl"] = (hl + (rcjhl.Sl * rcj.Sl)).ToString();
                        }
                    }
                }
            }
            int count2 = 1;
            decimal hjf_jdmx2 = new decimal(0);
            foreach (string key in jdmxDict.Keys)
            {
                // The quantity is shown to three places, as in InsertQdrcjylydj_HN.
                decimal sl = Convert.ToDecimal(jdmxDict[key]["Rcjhl"] == "" ? "0" : jdmxDict[key]["Rcjhl"]);//数量 
                pdfCommon.AddToCell(table, (count2++).ToString(), 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, jdmxDict[key]["Bh"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, jdmxDict[key]["Mc"], 1, 1, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, jdmxDict[key]["Dw"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 3).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(jdmxDict[key]["Dj"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(jdmxDict[key]["HsXxj"]), 1, 1, 2, 5, tableContentFont);
                // The line amount is HsXxj × quantity rounded to two places, with an empty HsXxj
                // counted as 0. Example: HsXxj 12 and quantity 5 give 60.
                decimal xxj_cs = Convert.ToDecimal(jdmxDict[key]["HsXxj"] == "" ? "0" : jdmxDict[key]["HsXxj"]);
                // The 除税 cell stays empty so the row still fills ten columns.
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(xxj_cs * sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableContentFont);
                // Summing the rounded amounts keeps the 累计 figure equal to the sum of the 合价
                // column.
                hjf_jdmx2 += WriteCommon.MathRound((xxj_cs * sl), 2);
            }
            // The closing row is laid out exactly as in InsertQdrcjylydj_HN.
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "累    计", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjf_jdmx2, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
        }
    }
}
