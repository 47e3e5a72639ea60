/*
 * Writes one unit project's other-item and fee schedules into the PDF, each as its own section:
 * provisional specialist works, day work, general contracting service fees, statutory fees and
 * taxes, and the provisional-item payment plan. Each public method runs the same sequence. It
 * requests a new page, creates a section under the given chapter, and adds a centred title and a
 * project line built from gc.Mc and gc.Bh. It then builds a whole PdfPTable with one repeating
 * header row and appends one row per selected item while adding to a decimal total. A total row is
 * added when report.ReportTableSum.IsPrint is true, and finally the table is placed in the section
 * and a page break is requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Holds only static methods, so nothing is kept between reports; everything each method needs
    /// arrives through its four parameters, and PdfCommon carries the document being written.
    /// </summary>
    class WriteReport_TD
    {
        /// <summary>
        /// 专业工程暂估价报告写入
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteZygczg(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // The page request comes before the section is created, so the section, its title and
            // its table are all added after it.
            pdfCommon.NewPage(1);
            // Title, project line and table are added to this section rather than straight to the
            // document, so they stay together under the chapter entry.
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph titleY = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            titleY.Alignment = Element.ALIGN_CENTER;
            sec.Add(titleY);
            //获取表格标题与表格内容用的字体、字号及颜色
            Font F_TableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font F_TableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //生成副标题段
            Phrase PraseXMMC = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            // The project line is the name followed by the code in parentheses, e.g. Mc "主楼" and
            // Bh "001" give "主楼(001)"; C# concatenation turns a null part into an empty string.
            Chunk chunkXMMC = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            PraseXMMC.Add(chunkXMMC);
            sec.Add(PraseXMMC);
            //生成表格
            float[] dwWidths = { 1, 3, 3, 2, 2, 2, 2 };
            // Seven relative widths, one per column. PdfPTable fills cells left to right and wraps
            // to a new row, so every row below must cover exactly seven columns (counting spans)
            // or later cells slide into the wrong columns.
            PdfPTable table = pdfCommon.CreatePDFTable(dwWidths);//创建表格
            table.HeaderRows = 1;//第一行表格是表头，每页显示
            // Across this file the fourth argument acts as a column span, as the total rows show
            // (here "合计" uses 3 and four more cells follow, 3 + 4 = 7). The fifth argument is 1
            // for headers, 0 for text and 2 for amounts.
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "工程名称", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "工程内容", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "暂估金额（元）", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "结算金额（元）", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "差额±（元）", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, F_TableHeader);
            // Only items tagged as provisional bill-of-quantities works are listed; the same
            // ListQtxmEx list feeds the day-work, service-fee and provisional-item reports through
            // other DataType filters. An empty result still gives the header row and, if enabled,
            // a total of 0.
            List<QingBiaoData> listQty = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.暂估工程量清单).ToList();
            // Decimal keeps sums exact, so amounts such as 0.1 and 0.2 add to exactly 0.3.
            decimal sumDecimal = 0;
            decimal decimalHj;
            foreach (QingBiaoData qty in listQty)
            {
                // An empty Hj string is treated as "0" before parsing, so blank amounts add
                // nothing; other non-numeric text makes Convert.ToDecimal throw a FormatException
                // and the report stops. For rows with Hj "1200", "" and "300.5" the total becomes
                // 1500.5.
                decimalHj = Convert.ToDecimal(qty.DicData["Hj"] == "" ? "0" : qty.DicData["Hj"]);
                sumDecimal += decimalHj;
                // Each item row has seven cells: number, name, work content, provisional amount,
                // blank settlement and difference columns, then remarks.
                pdfCommon.AddToCell(table, qty.DicData["Xh"], 1, 1, 1, 5, F_TableContent);
                pdfCommon.AddToCell(table, qty.DicData["Mc"], 1, 1, 0, 5, F_TableContent);
                pdfCommon.AddToCell(table, qty.DicData["Gznr"], 1, 1, 0, 5, F_TableContent);
                // The amount cell shows the parsed value, so an empty Hj prints as ConvertToJe of
                // "0" rather than as a blank cell.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(decimalHj.ToString()), 1, 1, 2, 5, F_TableContent);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                pdfCommon.AddToCell(table, qty.DicData["Bz"], 1, 1, 0, 5, F_TableContent);
            }
            #region 合计行
            {
                // The total is built whether or not this row is printed; the flag only controls
                // output.
                if (report.ReportTableSum.IsPrint == true)
                {
                    Font F_TableSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                    // A three-column span puts the total under the provisional amount column: 3 +
                    // 1 + 3 blanks = 7.
                    pdfCommon.AddToCell(table, "合计", 1, 3, 1, 5, F_TableSum);
                    // Only the total is rounded to two places; each row's amount is printed as
                    // parsed.
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumDecimal, 2).ToString()), 1, 1, 2, 5, F_TableSum);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableSum);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableSum);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableSum);
                }
            }
            #endregion
            pdfCommon.AddInSection(table, sec);
            // Requested after the table is placed, so the break follows the table content.
            sec.NewPage();
        }

        /// <summary>
        /// 计日工报告写入
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteJrg(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            // Unlike the other reports here, the title font is fixed at 宋体, 18, bold, black;
            // ReportTitle supplies only the text.
            Paragraph titleY = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont("宋体", 18, Font.BOLD, Color.BLACK));
            titleY.Alignment = Element.ALIGN_CENTER;
            sec.Add(titleY);
            Phrase PraseXMMC = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk chunkXMMC = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            PraseXMMC.Add(chunkXMMC);
            sec.Add(PraseXMMC);
            //计算表头列宽
            float[] dwWidths = { 1, 4, 2, 2, 2, 2, 2, 2 };
            //获取表格标题与表格内容用的字体、字号及颜色
            Font F_TableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font F_TableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            #region 表格
            // Eight columns: number, name, unit, provisional quantity, actual quantity, unit price
            // and two amount columns (provisional, actual). The header row has six cells plus the
            // nested two-column table added below, 6 + 2 = 8, so the one row counted by HeaderRows
            // includes the nested sub-heading.
            PdfPTable table = pdfCommon.CreatePDFTable(dwWidths);//创建表格
            table.HeaderRows = 1;//第一行表格是表头，每页显示
            pdfCommon.AddToCell(table, "编号", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "暂定数量", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "实际数量", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "综合单价(元)", 1, 1, 1, 5, F_TableHeader);
            // Assigning a new array to dwWidths leaves the array already passed for the outer
            // table untouched; the new widths serve only the nested header table.
            dwWidths = new float[] { 2, 2 };
            PdfPTable table2 = pdfCommon.CreatePDFTable(dwWidths); //创建表格
            // The nested table's first cell spans both its columns to form the "合价" caption, and
            // the next two cells form its second row, giving a two-level heading.
            pdfCommon.AddToCell(table2, "合价（元）", 1, 2, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table2, "暂定", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table2, "实际", 1, 1, 1, 5, F_TableHeader);
            // The nested table goes in as one outer cell spanning 2, covering the seventh and
            // eighth columns.
            pdfCommon.AddToCell(table, table2, 1, 2);
            decimal sumDecimal = 0;
            decimal rgjDecimal;
            decimal cljDecimal;
            decimal jxjDecimal;
            // Each day-work item is a category row, and DicData["Lb"] picks its layout: 1 labour,
            // 2 materials, 3 machinery, 4 a one-line other item. Items with any other Lb value add
            // no cells and nothing to the total.
            foreach (QingBiaoData qty in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.计日工).ToList())
            {
                // The three subtotals are reset for each category item, so each 小计 row covers only
                // that item's children.
                rgjDecimal = 0; cljDecimal = 0; jxjDecimal = 0;
                // Lb is compared as text, so "1" matches but values such as "01" or " 1" do not.
                if (qty.DicData["Lb"].ToString() == "1")//人工
                {
                    // Category heading row: number and name, four blanks, the category's own Hj
                    // under the provisional amount, and a blank actual amount, eight cells in all.
                    pdfCommon.AddToCell(table, qty.DicData["Xh"], 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, qty.Mc, 1, 1, 0, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    // This prints qty.Hj as stored; the subtotal row further down is recomputed
                    // from the children and can differ from it.
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qty.Hj.ToString()), 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    // Child rows put the quantity, rounded to six places, in the provisional
                    // quantity column and leave actual quantity blank. Unit price and amount
                    // follow, and the actual amount is left blank.
                    foreach (QingBiaoData rgj in qty.Children)
                    {
                        pdfCommon.AddToCell(table, rgj.DicData["Xh"], 1, 1, 1, 5, F_TableContent);
                        pdfCommon.AddToCell(table, rgj.Mc, 1, 1, 0, 5, F_TableContent);
                        pdfCommon.AddToCell(table, rgj.Dw, 1, 1, 1, 5, F_TableContent);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgj.Sl, 6).ToString()), 1, 1, 2, 5, F_TableContent);
                        // Only child Hj values feed the subtotal. Children with Hj 120 and 80.5
                        // give rgjDecimal 200.5, which is also added to the grand total.
                        rgjDecimal += rgj.Hj;
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rgj.Dj.ToString()), 1, 1, 1, 5, F_TableContent);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rgj.Hj.ToString()), 1, 1, 1, 5, F_TableContent);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    }
                    // Span 6 plus two cells keeps the row at eight columns, with the subtotal
                    // under the provisional amount column.
                    pdfCommon.AddToCell(table, "人工小计", 1, 6, 1, 5, F_TableContent);
                    // The grand total takes the unrounded subtotal; rounding to two places happens
                    // only on the printed figures.
                    sumDecimal += rgjDecimal;
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgjDecimal, 2).ToString()), 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                }
                else if (qty.DicData["Lb"].ToString() == "2")//材料
                {
                    // Materials use the same row layout and subtotal rules as labour, with
                    // cljDecimal as the subtotal.
                    pdfCommon.AddToCell(table, qty.DicData["Xh"], 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, qty.Mc, 1, 1, 0, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qty.Hj.ToString()), 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    foreach (QingBiaoData row in qty.Children)
                    {
                        pdfCommon.AddToCell(table, row.DicData["Xh"], 1, 1, 1, 5, F_TableContent);
                        pdfCommon.AddToCell(table, row.Mc, 1, 1, 0, 5, F_TableContent);
                        pdfCommon.AddToCell(table, row.Dw, 1, 1, 1, 5, F_TableContent);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(row.Sl, 6).ToString()), 1, 1, 2, 5, F_TableContent);
                        cljDecimal += row.Hj;
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.Dj.ToString()), 1, 1, 1, 5, F_TableContent);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.Hj.ToString()), 1, 1, 1, 5, F_TableContent);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    }
                    pdfCommon.AddToCell(table, "材料小计", 1, 6, 1, 5, F_TableContent);
                    sumDecimal += cljDecimal;
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cljDecimal, 2).ToString()), 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                }
                else if (qty.DicData["Lb"].ToString() == "3")//机械
                {
                    // Machinery repeats the same layout again, with jxjDecimal as the subtotal.
                    pdfCommon.AddToCell(table, qty.DicData["Xh"], 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, qty.Mc, 1, 1, 0, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qty.Hj.ToString()), 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    foreach (QingBiaoData jx in qty.Children)
                    {
                        pdfCommon.AddToCell(table, jx.DicData["Xh"], 1, 1, 1, 5, F_TableContent);
                        pdfCommon.AddToCell(table, jx.Mc, 1, 1, 0, 5, F_TableContent);
                        pdfCommon.AddToCell(table, jx.Dw, 1, 1, 1, 5, F_TableContent);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jx.Sl, 6).ToString()), 1, 1, 2, 5, F_TableContent);
                        jxjDecimal += jx.Hj;
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(jx.Dj.ToString()), 1, 1, 1, 5, F_TableContent);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(jx.Hj.ToString()), 1, 1, 1, 5, F_TableContent);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                    }
                    pdfCommon.AddToCell(table, "机械小计", 1, 6, 1, 5, F_TableContent);
                    sumDecimal += jxjDecimal;
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxjDecimal, 2).ToString()), 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                }
                else if (qty.DicData["Lb"].ToString() == "4")//人材机别的项目
                {
                    // Other items take one line: number and name joined by "、" across six columns,
                    // then the amount. Here qty.Hj itself goes into the grand total because no
                    // children are summed.
                    pdfCommon.AddToCell(table, qty.DicData["Xh"] + "、" + qty.DicData["Mc"], 1, 6, 0, 5, F_TableContent);
                    sumDecimal += qty.Hj;
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qty.Hj.ToString()), 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableContent);
                }
            }
            #endregion
            #region 合计行
            {
                // The grand total holds the child subtotals of categories 1 to 3 plus the Hj of
                // category 4 items; it is computed even when this row is not printed.
                if (report.ReportTableSum.IsPrint == true)
                {
                    Font F_TableSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                    // 总计 spans six columns, followed by the amount and a blank actual cell, again
                    // eight in all.
                    pdfCommon.AddToCell(table, "总计", 1, 6, 1, 5, F_TableSum);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumDecimal, 2).ToString()), 1, 1, 1, 5, F_TableSum);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, F_TableSum);
                }
            }
            #endregion
            pdfCommon.AddInSection(table, sec);
            sec.NewPage();
        }

        /// <summary>
        /// 总承包服务费报告写入
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteZcbfwf(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph titleY = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            titleY.Alignment = Element.ALIGN_CENTER;
            sec.Add(titleY);

            Font F_TableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font F_TableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase PraseXMMC = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk chunkXMMC = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            PraseXMMC.Add(chunkXMMC);
            sec.Add(PraseXMMC);
            // Seven columns: number, name, project value, service content, calculation basis, rate
            // and amount.
            float[] dwWidths = { 1, 4, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfCommon.CreatePDFTable(dwWidths);
            table.HeaderRows = 1;//第一行表格是表头，每页显示
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "项目价值(元)", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "服务内容", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "费率(%)", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 5, F_TableHeader);
            decimal sumDecimal = 0;
            // Only general contracting service fee items are listed; their Hj values go through
            // WriteCommon.ConvertToDecimal for the total.
            foreach (QingBiaoData qty in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.总承包服务费).ToList())
            {
                sumDecimal += WriteCommon.ConvertToDecimal(qty.DicData["Hj"]);
                pdfCommon.AddToCell(table, qty.DicData["Xh"], 1, 1, 1, 5, F_TableContent);
                pdfCommon.AddToCell(table, qty.DicData["Mc"], 1, 1, 0, 5, F_TableContent);
                // The project value column is filled from the Dj entry.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qty.DicData["Dj"]), 1, 1, 2, 5, F_TableContent);
                pdfCommon.AddToCell(table, qty.DicData["Fwnr"], 1, 1, 0, 5, F_TableContent);
                pdfCommon.AddToCell(table, qty.DicData["Jsjc"], 1, 1, 0, 5, F_TableContent);
                // The rate is converted to decimal, rounded to four places, turned back into text
                // and then formatted by ConvertToFl.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qty.DicData["Fl"]), 4).ToString()), 1, 1, 2, 5, F_TableContent);
                // Hj is formatted from its stored text here, while the total above uses its
                // converted value, so the row and the total come from the same entry.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qty.DicData["Hj"]), 1, 1, 2, 5, F_TableContent);
            }
            #region 合计行
            if (report.ReportTableSum.IsPrint == true)
            {
                Font F_TableSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // 6 + 1 = 7 columns, with the total under the amount column.
                pdfCommon.AddToCell(table, "合计", 1, 6, 1, 5, F_TableSum);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumDecimal, 2).ToString()), 1, 1, 2, 5, F_TableSum);
            }
            #endregion
            pdfCommon.AddInSection(table, sec);
            sec.NewPage();
        }

        /// <summary>
        /// 规费税金报告写入
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteGfsj(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph titleY = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            titleY.Alignment = Element.ALIGN_CENTER;
            sec.Add(titleY);

            Font F_TableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font F_TableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase PraseXMMC = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk chunkXMMC = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            PraseXMMC.Add(chunkXMMC);
            sec.Add(PraseXMMC);
            // Six columns: number, name, calculation basis, base amount, rate and amount.
            float[] dwWidths = { 1, 5, 5, 2, 2, 2 };
            PdfPTable table = pdfCommon.CreatePDFTable(dwWidths);
            table.HeaderRows = 1;//第一行表格是表头，每页显示
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "计算基数(元)", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "计算费率(％)", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, F_TableHeader);
            decimal sumDecimal = 0;
            // ListGfsj is read unfiltered and in stored order, and rows print in that order.
            foreach (QingBiaoData qty in gc.ListGfsj)
            {
                // Rows whose Fylb is "3" are not printed; their Hj is assigned to the total
                // instead of added. With several such rows the last one wins, and with none the
                // total stays 0.
                if (qty.DicData["Fylb"] == "3")
                {
                    sumDecimal = WriteCommon.ConvertToDecimal(qty.DicData["Hj"]);
                }
                else
                {
                    // Every other row prints six cells and leaves the total unchanged, so the
                    // total shown is the stored Fylb "3" amount, not a sum of the listed rows.
                    pdfCommon.AddToCell(table, qty.DicData["Xh"], 1, 1, 1, 5, F_TableContent);
                    pdfCommon.AddToCell(table, qty.DicData["Mc"], 1, 1, 0, 5, F_TableContent);
                    pdfCommon.AddToCell(table, qty.DicData["Jsjc"], 1, 1, 0, 5, F_TableContent);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qty.DicData["Js"]), 1, 1, 2, 5, F_TableContent);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qty.DicData["Fl"]), 4).ToString()), 1, 1, 2, 5, F_TableContent);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qty.DicData["Hj"]), 1, 1, 2, 5, F_TableContent);
                }
            }
            #region 合计行
            if (report.ReportTableSum.IsPrint == true)
            {
                Font F_TableSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // 5 + 1 = 6 columns, with the total under the amount column.
                pdfCommon.AddToCell(table, "合计", 1, 5, 1, 5, F_TableSum);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumDecimal, 2).ToString()), 1, 1, 2, 5, F_TableSum);
            }
            #endregion
            pdfCommon.AddInSection(table, sec);
            sec.NewPage();
        }

        /// <summary>
        /// 暂列项目进度款计划报告写入
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteZjxmjdk(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph titleY = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            titleY.Alignment = Element.ALIGN_CENTER;
            sec.Add(titleY);

            Font F_TableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font F_TableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase PraseXMMC = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk chunkXMMC = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            PraseXMMC.Add(chunkXMMC);
            sec.Add(PraseXMMC);
            // Thirteen columns: number, name, total amount, then ten payment columns for the first
            // to tenth payments.
            float[] dwWidths = { 1, 3, 3, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfCommon.CreatePDFTable(dwWidths);
            table.HeaderRows = 1;//第一行表格是表头，每页显示
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, F_TableHeader);
            // The "\n" puts each heading on two lines.
            pdfCommon.AddToCell(table, "总价\n金额", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "首次\n支付", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "二次\n支付", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "三次\n支付", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "四次\n支付", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "五次\n支付", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "六次\n支付", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "七次\n支付", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "八次\n支付", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "九次\n支付", 1, 1, 1, 5, F_TableHeader);
            pdfCommon.AddToCell(table, "十次\n支付", 1, 1, 1, 5, F_TableHeader);
            decimal sumDecimal = 0;
            // Only provisional-item summary entries are listed; each entry's Children hold its
            // payments in column order.
            foreach (QingBiaoData qty in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.暂列项目分项汇总).ToList())
            {
                pdfCommon.AddToCell(table, qty.DicData["Xh"], 1, 1, 1, 5, F_TableContent);
                pdfCommon.AddToCell(table, qty.DicData["Mc"], 1, 1, 0, 5, F_TableContent);
                // Zjje is converted once for the total and again for display, where it is rounded
                // to two places; the total keeps full precision until the total row.
                sumDecimal += WriteCommon.ConvertToDecimal(qty.DicData["Zjje"]);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qty.DicData["Zjje"]), 2).ToString()), 1, 1, 2, 5, F_TableContent);
                // The first ten payment children fill the ten payment columns, one each.
                var cnt = qty.Children.Count;
                // Take(10) drops payments beyond the tenth, so an entry with 12 children shows
                // only the first ten.
                foreach (QingBiaoData z in qty.Children.Take(10))
                {
                    // Zfje is converted and formatted without rounding, unlike the total amount
                    // column.
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(z.DicData["Zfje"]).ToString()), 1, 1, 2, 5, F_TableContent);
                }
                // Pads the row to ten payment cells: with 3 children j runs from 3 to 9 and adds 7
                // blanks, giving 3 + 10 = 13 cells in the row. With 10 or more children the loop
                // does not run, since Take(10) already filled the columns.
                for (int j = cnt; j < 10; j++)
                {
                    pdfCommon.AddToCell(table, "", 1, 1, 2, 5, F_TableContent);
                }
            }
            #region 合计行
            if (report.ReportTableSum.IsPrint == true)
            {
                Font F_TableSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // 合计 spans the number and name columns, followed by the total amount and ten
                // blanks: 2 + 1 + 10 = 13.
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, F_TableSum);
                // The total is turned into text and parsed back by ConvertToDecimal before
                // rounding to two places. It prints in F_TableContent like the ten blank cells
                // after it, so only the 合计 label uses F_TableSum.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(sumDecimal.ToString()), 2).ToString()), 1, 1, 2, 5, F_TableContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, F_TableContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, F_TableContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, F_TableContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, F_TableContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, F_TableContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, F_TableContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, F_TableContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, F_TableContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, F_TableContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, F_TableContent);
            }
            #endregion
            pdfCommon.AddInSection(table, sec);
            // Page break after the table, as in the other reports here.
            sec.NewPage();
        }
    }
}
