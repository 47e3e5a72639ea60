/*
 * Builds two PDF report sections with iTextSharp from one project's item lists: a priced list of
 * items and measures, and a per-item unit price breakdown. WriteTbbj writes a single nine-column
 * table. It walks gc.ListFbfx (part headers with their children, plus standalone Li entries) and
 * then the gc.ListCsxm entries with Cslb 2, adding subtotal, total and optional grand-total rows
 * while keeping running sums in local decimals. WriteZhdj creates a fresh fifteen-column table for
 * each Li entry, first from ListFbfx and then from ListCsxm. It fills each table by calling
 * InsertXM, a title row, InsertDeBt, InsertDeData and InsertClfMx in that order, so each helper
 * appends whole rows after the previous one. Both methods start a new page, open a section under
 * chap, add the title and project name, append their tables and end with a section page break.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        /// <summary>
        /// Cells are appended one after another, so every row must fill exactly the nine columns of
        /// widths or later cells drift into the wrong columns. Counting the fourth AddToCell
        /// argument as the columns a cell takes, each row written here sums to nine.
        /// </summary>
        public static void WriteTbbj(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //生成分部分项
            pdfCommon.NewPage(1);
            Section first = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Paragraph.ALIGN_CENTER;
            first.Add(para);
            var tableFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            // The project name is followed by its Bh in parentheses, so Mc "A" with Bh "01" prints
            // "A(01)".
            Chunk chunk = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            phrase.Add(chunk);
            first.Add(phrase);

            // Nine relative widths. The last three (2, 2, 2) are the amount columns that the
            // nested header table below covers.
            float[] widths = { 1.0f, 3.0f, 3.0f, 4.0f, 1.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row on each page the table runs
            // onto. The nested amount header sits inside that one row, so it repeats with it.
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "项目特征描述", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "计量\n单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "工程量", 1, 1, 1, 5, tableFont);
            // widths is reused for the three-column nested header table, matching the three amount
            // columns of the outer table.
            widths = new float[] { 2.0f, 2.0f, 2.0f };
            PdfPTable tableNew = pdfCommon.CreatePDFTable(widths);
            // Inside the nested table, this label spans all three columns. 综合单价 and 合价 then take
            // two rows each, while 其中 sits above 暂估价 in the third column.
            pdfCommon.AddToCell(tableNew, "金  额(元)", 1, 3, 1, 5, tableFont);
            pdfCommon.AddToCell(tableNew, "综合单价", 2, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableNew, "合价", 2, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableNew, "其中", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableNew, "暂估价", 1, 1, 1, 5, tableFont);
            // The nested header is placed as a single cell spanning the last three columns,
            // completing the nine-column header row.
            pdfCommon.AddToCell(table, tableNew, 1, 3);

            var fbfxFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //小计
            decimal xjhj = 0;
            decimal hj1 = 0;
            decimal zgj1 = 0;
            decimal hj2 = 0;
            decimal hj = 0;
            decimal zgj = 0;
            // Holds the Level of the first Part entry, or -1 when the list has no Part.
            int fbfxCSjb = -1;
            // Any is checked first so that Level is never read from a null FirstOrDefault result.
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.Part))
            {
                fbfxCSjb = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.Part).Level;
            }
            foreach (QingBiaoData fbfxQd in gc.ListFbfx)
            {
                if (fbfxQd.DataType == EnumDataType.Part)
                {
                    // A part heading row puts the name in a two-column cell at the third position
                    // and leaves the rest blank: 1 + 1 + 2 + 5 = 9 columns.
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
                    pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"], 1, 2, 0, 5, fbfxFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);

                    // The subtotal is reset here so that it covers only this part's children.
                    xjhj = 0;
                    // Children are written without any DataType filter, so every child becomes a
                    // priced row.
                    foreach (QingBiaoData qd in fbfxQd.Children)
                    {
                        pdfCommon.AddToCell(table, qd.DicData["Xh"], 1, 1, 1, 5, fbfxFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bh"], 1, 1, 1, 5, fbfxFont);
                        pdfCommon.AddToCell(table, qd.DicData["Mc"], 1, 1, 0, 5, fbfxFont, "");
                        pdfCommon.AddToCell(table, qd.DicData["Xmtz"], 1, 1, 0, 5, fbfxFont);
                        pdfCommon.AddToCell(table, qd.DicData["Dw"], 1, 1, 1, 5, fbfxFont);

                        //工程量保留六位小数
                        hj1 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qd.DicData["Sl"]), 6);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hj1.ToString()), 1, 1, 2, 5, fbfxFont);//工程量

                        zgj1 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qd.DicData["Dj"]), 4);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zgj1.ToString()), 1, 1, 2, 5, fbfxFont);//综合单价

                        hj2 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qd.DicData["Hj"]), 4);
                        // Each child's amount counts toward both the part subtotal and the overall
                        // ListFbfx total.
                        xjhj = xjhj + hj2;
                        hj = hj + hj2;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hj2.ToString()), 1, 1, 2, 5, fbfxFont);//合价

                        zgj1 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qd.DicData["Zgj"]), 4);
                        zgj = zgj + zgj1;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zgj1.ToString()), 1, 1, 2, 5, fbfxFont);

                    }
                    // The subtotal row puts xjhj in the eighth column under 合价 and leaves the last
                    // column blank. xjhj is shown without the two-place rounding applied to the
                    // totals further down.
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
                    pdfCommon.AddToCell(table, "分部小计", 1, 1, 0, 5, fbfxFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xjhj.ToString()), 1, 1, 2, 5, fbfxFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
                }
                else if (fbfxQd.DataType == EnumDataType.Li)
                {
                    // A Li entry is written only when there is no Part, or when it has the same
                    // Level as the first Part. Example: if the first Part is at Level 1, a Li at
                    // Level 2 is skipped here, while a Li at Level 1 is written and added to hj
                    // and zgj but to no part subtotal. Entries of any other DataType are ignored.
                    if (fbfxCSjb == -1 || fbfxQd.Level == fbfxCSjb)
                    {
                        pdfCommon.AddToCell(table, fbfxQd.DicData["Xh"], 1, 1, 1, 5, fbfxFont);
                        pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"], 1, 1, 1, 5, fbfxFont);
                        pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"], 1, 1, 0, 5, fbfxFont);
                        pdfCommon.AddToCell(table, fbfxQd.DicData["Xmtz"], 1, 1, 0, 5, fbfxFont);
                        pdfCommon.AddToCell(table, fbfxQd.DicData["Dw"], 1, 1, 1, 5, fbfxFont);
                        //工程量保留六位小数
                        hj1 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sl"]), 6);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hj1.ToString()), 1, 1, 2, 5, fbfxFont);//工程量
                        zgj1 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fbfxQd.DicData["Dj"]), 4);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zgj1.ToString()), 1, 1, 2, 5, fbfxFont);//综合单价
                        hj2 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fbfxQd.DicData["Hj"]), 4);
                        hj = hj + hj2;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hj2.ToString()), 1, 1, 2, 5, fbfxFont);//合价
                        zgj1 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zgj"]), 4);
                        zgj = zgj + zgj1;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zgj1.ToString()), 1, 1, 2, 5, fbfxFont);
                    }
                }
            }
            // Totals are rounded to two places only here, after summing the four-place row values.
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
            pdfCommon.AddToCell(table, "分部分项合计", 1, 1, 0, 5, fbfxFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, fbfxFont);//总计
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgj, 2).ToString()), 1, 1, 1, 5, fbfxFont);

            decimal hj3 = 0;
            decimal xhj = 0;

            // Only measures with Cslb 2 are listed, with no DataType filter, and their sums go
            // into hj3 and xhj, kept apart from the ListFbfx totals.
            foreach (QingBiaoData csxm in gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                pdfCommon.AddToCell(table, csxm.DicData["Xh"], 1, 1, 1, 5, fbfxFont);
                pdfCommon.AddToCell(table, csxm.DicData["Bh"], 1, 1, 1, 5, fbfxFont);
                pdfCommon.AddToCell(table, csxm.DicData["Mc"], 1, 1, 0, 5, fbfxFont);
                pdfCommon.AddToCell(table, csxm.DicData["Xmtz"], 1, 1, 0, 5, fbfxFont);
                pdfCommon.AddToCell(table, csxm.DicData["Dw"], 1, 1, 1, 5, fbfxFont);
                hj1 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(csxm.DicData["Sl"]), 6);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hj1.ToString()), 1, 1, 2, 5, fbfxFont);//工程量
                zgj1 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(csxm.DicData["Dj"]), 4);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zgj1.ToString()), 1, 1, 2, 5, fbfxFont);//综合单价
                hj2 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(csxm.DicData["Hj"]), 4);
                hj3 = hj3 + hj2;
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hj2.ToString()), 1, 1, 2, 5, fbfxFont);//合价
                zgj1 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(csxm.DicData["Zgj"]), 4);
                xhj = xhj + zgj1;
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zgj1.ToString()), 1, 1, 2, 5, fbfxFont);

            }
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
            pdfCommon.AddToCell(table, "单价措施合计", 1, 1, 0, 5, fbfxFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fbfxFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj3, 2).ToString()), 1, 1, 2, 5, fbfxFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(xhj, 2).ToString()), 1, 1, 1, 5, fbfxFont);
            // The grand total row puts 合计 across the first seven columns. It rounds after adding,
            // so hj 10.004 and hj3 10.004 each display as 10.00 above while h = 20.008 displays as
            // 20.01.
            if (report.ReportTableSum.IsPrint)
            {
                decimal h = hj + hj3;
                decimal z = zgj + xhj;
                var h2Font = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 7, 1, 5, h2Font);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(h, 2).ToString()), 1, 1, 2, 5, h2Font);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(z, 2).ToString()), 1, 1, 1, 5, h2Font);
            }



            // The table is added to the section only after every row is built. The page break that
            // follows keeps the next report off this page.
            pdfCommon.AddInSection(table, first);
            first.NewPage();
        }


        /// <summary>
        /// DQInfo is passed unchanged to InsertDeData, where it chooses the quantity field. Only Li
        /// entries found directly in ListFbfx and ListCsxm get a table; Children are not searched,
        /// so a Li held only under a Part's Children gets no block here.
        /// </summary>
        public static void WriteZhdj(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon, string DQInfo)
        {
            //生成综合单价分析表
            pdfCommon.NewPage(1);
            Section first = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Paragraph.ALIGN_CENTER;
            first.Add(para);
            Paragraph para1 = new Paragraph("工程名称：" + gc.Mc + "(" + gc.Bh + ")" + "\n\n", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            para1.Alignment = Paragraph.ALIGN_LEFT;
            first.Add(para1);

            // Fifteen equal columns. The rows added by InsertXM, the title row, InsertDeBt and
            // InsertDeData each sum to fifteen.
            float[] widths = { 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f };
            PdfPTable fbfxTable = null;
            var tableFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var fbfxFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            foreach (QingBiaoData fbfxQd in gc.ListFbfx.Where(o => o.DataType == EnumDataType.Li))
            {
                // A new table is created for each item, so each item's block is its own table in
                // the section.
                fbfxTable = pdfCommon.CreatePDFTable(widths);
                InsertXM(pdfCommon, fbfxTable, fbfxQd, tableFont);
                // The title row spans all fifteen columns, between the item row from InsertXM and
                // the cost headers from InsertDeBt.
                pdfCommon.AddToCell(fbfxTable, "清单综合单价组成明细", 1, 15, 1, 5, fbfxFont);
                InsertDeBt(pdfCommon, fbfxTable, fbfxFont);
                InsertDeData(pdfCommon, fbfxTable, fbfxQd, fbfxFont, DQInfo);
                InsertClfMx(gc,pdfCommon, fbfxTable, fbfxQd, fbfxFont);
                pdfCommon.AddInSection(fbfxTable, first);
            }
            foreach (QingBiaoData csxm in gc.ListCsxm.Where(o => o.DataType == EnumDataType.Li))
            {
                fbfxTable = pdfCommon.CreatePDFTable(widths);
                InsertXM(pdfCommon, fbfxTable, csxm, tableFont);
                pdfCommon.AddToCell(fbfxTable, "清单综合单价组成明细", 1, 15, 1, 5, fbfxFont);
                InsertDeBt(pdfCommon, fbfxTable, fbfxFont);
                InsertDeData(pdfCommon, fbfxTable, csxm, fbfxFont, DQInfo);
                InsertClfMx(gc,pdfCommon, fbfxTable, csxm, fbfxFont);
                pdfCommon.AddInSection(fbfxTable, first);
            }
            first.NewPage();
        }

        /// <summary>
        /// Writes one row of 2 + 2 + 2 + 3 + 2 + 1 + 1 + 2 = 15 columns. Sl is printed as stored,
        /// without the rounding or ConvertToJe formatting that WriteTbbj applies to quantities.
        /// </summary>
        private static void InsertXM(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, iTextSharp.text.Font tableFont)
        {
            pdfCommon.AddToCell(table, "项目编码", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"], 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"], 1, 3, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Dw"], 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "工程量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Sl"], 1, 2, 1, 5, tableFont);
        }

        /// <summary>
        /// The left part of the row is 1 + 2 + 1 + 1 = 5 columns, followed by two nested
        /// five-column tables that each span five, for fifteen in all. Each nested table has a
        /// title spanning its five columns over five cost labels, so the right side of this header
        /// is two rows tall while the left side is one.
        /// </summary>
        private static void InsertDeBt(PdfCommon pdfCommon, PdfPTable table, iTextSharp.text.Font tableFont)
        {
            pdfCommon.AddToCell(table, "定额编号", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "定额项目名称", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "定额单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont);
            float[] falueHeight = { 1.0f, 1.0f, 1.0f, 1.0f, 1.0f };
            PdfPTable table1 = pdfCommon.CreatePDFTable(falueHeight);
            pdfCommon.AddToCell(table1, "单价", 1, 5, 1, 5, tableFont);
            pdfCommon.AddToCell(table1, "人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table1, "材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table1, "机械费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table1, "管理费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table1, "利润", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, table1, 1, 5);
            PdfPTable table2 = pdfCommon.CreatePDFTable(falueHeight);
            pdfCommon.AddToCell(table2, "合价", 1, 5, 1, 5, tableFont);
            pdfCommon.AddToCell(table2, "人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table2, "材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table2, "机械费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table2, "管理费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table2, "利润", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, table2, 1, 5);
        }

        /// <summary>
        /// Writes one row for each De child, then three summary rows. DQInfo must not be null,
        /// since ToLower is called on it for every De row.
        /// </summary>
        private static void InsertDeData(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, iTextSharp.text.Font tableFont, string DQInfo)
        {
            decimal sl = 0;
            decimal rgf = 0;
            decimal clf = 0;
            decimal jxf = 0;
            decimal glf = 0;
            decimal lr = 0;
            decimal fcf = 0;
            decimal hj_rgf = 0;
            decimal hj_clf = 0;
            decimal hj_fcj = 0;
            decimal hj_jxf = 0;
            decimal hj_glf = 0;
            decimal hj_lr = 0;

            // Only De children are listed. With none, every sum stays 0 and only the summary rows
            // appear.
            foreach (QingBiaoData de in fbfxQd.Children.Where(o => o.DataType == EnumDataType.De))
            {
                pdfCommon.AddToCell(table, de.DicData["Bh"], 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, de.DicData["Mc"], 1, 2, 0, 5, tableFont);
                pdfCommon.AddToCell(table, de.DicData["Dw"], 1, 1, 1, 5, tableFont);
                // The comparison ignores case, so "dqnanjing" or "DQNANJING" picks Sl, and any
                // other value picks Sl_Qd. The chosen quantity is used unrounded.
                if (DQInfo.ToLower() == "DQNanJing".ToLower())
                {
                    sl = WriteCommon.ConvertToDecimal(de.DicData["Sl"]);
                }
                else
                {
                    sl = WriteCommon.ConvertToDecimal(de.DicData["Sl_Qd"]);
                }

                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(sl.ToString()), 1, 1, 2, 5, tableFont);
                // Unit costs are rounded to two places before being multiplied by the quantity.
                rgf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(de.DicData["Rgf"]), 2);
                clf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(de.DicData["Clf"]), 2);
                jxf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(de.DicData["Jxf"]), 2);
                glf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(de.DicData["Glf"]), 2);
                lr = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(de.DicData["Lr"]), 2);
                fcf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(de.DicData["Fcf"]), 2);
                // Five unit cost cells follow in the order Rgf, Fcf, Jxf, Glf, Lr.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rgf.ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fcf.ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(jxf.ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(glf.ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(lr.ToString()), 1, 1, 2, 5, tableFont);

                // Each line amount is rounded to two places before it is added, so a subtotal
                // equals the sum of the displayed line amounts. Example: rgf 12.35 × sl 0.333 =
                // 4.11255, shown as 4.11; two such lines give 8.22, whereas rounding after adding
                // (8.2251) would give 8.23.
                hj_rgf += WriteCommon.MathRound(rgf * sl,2);
                hj_clf += WriteCommon.MathRound(clf * sl,2);
                hj_jxf += WriteCommon.MathRound(jxf * sl,2);
                hj_glf += WriteCommon.MathRound(glf * sl,2);
                hj_lr += WriteCommon.MathRound(lr * sl,2);
                hj_fcj += WriteCommon.MathRound(fcf * sl,2);

                // Line amounts are recomputed with the same rounding for display, in the same
                // order as the unit cost cells, filling the last five columns.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf * sl,2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fcf * sl,2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf * sl,2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glf * sl,2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(lr * sl,2).ToString()), 1, 1, 2, 5, tableFont);
            }
            // The next two rows share a 3 + 7 + 5 layout. This row holds the labels and the five
            // subtotals; the following row holds the Zgr value under 综合人工工日, then 未计价材料费 and its
            // amount.
            pdfCommon.AddToCell(table, "综合人工工日", 1, 3, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "小计", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_rgf,2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_fcj,2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_jxf,2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_glf,2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_lr,2).ToString()), 1, 1, 2, 5, tableFont);
            // Zgr is read from the item itself rather than summed from its De rows, and is shown
            // rounded to four places with 工日 appended.
            decimal fbgr = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zgr"]);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fbgr,4).ToString()) + "工日", 1, 3, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "未计价材料费", 1, 7, 1, 5, tableFont);
            //主材费+设备费
            decimal zcf2 = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zcf"]) + WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sbf"]);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zcf2.ToString()), 1, 5, 2, 5, tableFont);
            // In the last row, the label spans ten columns and the item's Dj string goes straight
            // to ConvertToJe, with no decimal conversion or rounding. The figure is therefore not
            // derived from the rows above.
            pdfCommon.AddToCell(table, "清单项目综合单价", 1, 10, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Dj"]), 1, 5, 2, 5, tableFont);
        }
    }
}
