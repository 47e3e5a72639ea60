/*
 * Renders five report pages into an iTextSharp PDF, each from a different slice of the Dwgc
 * project data: items filtered out of ListQtxmEx by DataType, or the ListGfsj fee rows. Every
 * method follows the same order: start a new page, open a section under the given chapter, add a
 * centred title and a project-name line, then build a table whose first row is a repeating header.
 * Each method then fills the table row by row and appends a sum row only when
 * report.ReportTableSum.IsPrint is set. Cells and fonts are created through the shared PdfCommon
 * helper, and amounts are formatted with WriteCommon.
 */
using System;
using System.Linq;
using iTextSharp.text;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;


namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Static page writers with no fields of their own; each method works only on the project,
    /// parent chapter, report layout settings and PDF helper passed to it.
    /// </summary>
    class WriteReport
    {
        /// <summary>
        /// Writes a seven-column table of JlgcZygczg items, one row per item, with Hj in the fourth
        /// column and the fifth and sixth columns left blank. The sum row totals those Hj values.
        /// </summary>
        public static void WriteZygczg(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            sec.Add(p);
            Font font0 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font font1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase p1 = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            // Shows the project name followed by its code in parentheses, e.g. Mc "A" and Bh "01"
            // give "A(01)".
            Chunk ch1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            p1.Add(ch1);
            sec.Add(p1);

            // Relative widths for the seven columns. Every row added below must supply cells
            // totalling exactly seven columns, because the table fills cells left to right and
            // wraps to the next row.
            float[] widths1 = { 1, 3, 3, 2, 2, 2, 2 };

            PdfPTable table1 = pdfCommon.CreatePDFTable(widths1);
            // Marks the first row as a header, so iTextSharp repeats it at the top of every page
            // the table runs onto.
            table1.HeaderRows = 1;

            pdfCommon.AddToCell(table1, "序号", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "工程名称", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "工程内容", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "暂估金额（元）", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "结算金额（元）", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "差额±（元）", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "备注", 1, 1, 1, 5, font0);
            decimal total1 = 0;
            // Only items whose DataType is JlgcZygczg are listed, in their ListQtxmEx order. With
            // none, the table has just the header and, if enabled, a zero total.
            foreach (QingBiaoData qb in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.JlgcZygczg))
            {
                // An empty Hj is read as zero, because Convert.ToDecimal throws a FormatException
                // on an empty string; any other non-numeric text still throws. Example: Hj values
                // "1200.5" and "" add 1200.5 and 0 to total1.
                decimal d = Convert.ToDecimal(qb.DicData["Hj"] == "" ? "0" : qb.DicData["Hj"]);
                total1 += d;
                pdfCommon.AddToCell(table1, qb.DicData["Xh"], 1, 1, 1, 5, font1);
                pdfCommon.AddToCell(table1, qb.DicData["Mc"], 1, 1, 0, 5, font1);
                pdfCommon.AddToCell(table1, qb.DicData["Gznr"], 1, 1, 0, 5, font1);
                // Prints the parsed value rather than the raw string, so an empty Hj shows as
                // whatever ConvertToJe makes of zero.
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(d.ToString()), 1, 1, 2, 5, font1);
                // The settlement amount and difference columns are left empty for every row.
                pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                pdfCommon.AddToCell(table1, qb.DicData["Bz"], 1, 1, 0, 5, font1);
            }
            // font2 stays null unless the sum row is printed, and it is used only inside that
            // branch.
            Font font2 = null;
            if (report.ReportTableSum.IsPrint)
            {
                font2 = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The 3 passed here spans the label across the first three columns. With the
                // amount and three blank cells, the row fills all seven columns and the total
                // lines up under the fourth.
                pdfCommon.AddToCell(table1, "合计", 1, 3, 1, 5, font2);
                // total1 is rounded to two places with WriteCommon.MathRound before formatting,
                // while each data row printed its unrounded value.
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(total1, 2).ToString()), 1, 1, 2, 5, font2);
                pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font2);
                pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font2);
                pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font2);
            }
            pdfCommon.AddInSection(table1, sec);

            // Adds a page break to the section after the table.
            sec.NewPage();


        }


        /// <summary>
        /// Writes an eight-column table of JlgcJrg items grouped by Lb. Values 1, 2 and 3 each
        /// print a heading row, one row per child and a subtotal row, and 4 prints a single row.
        /// Items with any other Lb value are skipped and left out of the total.
        /// </summary>
        public static void WriteJrg(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            // Unlike the other writers, this title uses a fixed font and size; only the title text
            // comes from report.ReportTitle.
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont("宋体", 18, 1, Color.BLACK));
            p.Alignment = Element.ALIGN_CENTER;
            sec.Add(p);

            Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk ch1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            p1.Add(ch1);
            sec.Add(p1);

            // Eight columns: six single header cells plus the nested table2, which spans the last
            // two.
            float[] widths1 = { 1, 4, 2, 2, 2, 2, 2, 2 };
            Font font0 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font font1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            PdfPTable table1 = pdfCommon.CreatePDFTable(widths1);
            table1.HeaderRows = 1;

            pdfCommon.AddToCell(table1, "编号", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "项目名称", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "单位", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "暂定数量", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "实际数量", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "综合单价(元)", 1, 1, 1, 5, font0);

            // table2 forms a two-level header. Its first cell spans both of its columns, and the
            // next two cells sit underneath as a second row. Nesting it into table1 with a span of
            // 2 keeps table1's header as a single row, matching HeaderRows = 1.
            float[] widths2 = { 2, 2 };
            PdfPTable table2 = pdfCommon.CreatePDFTable(widths2);

            pdfCommon.AddToCell(table2, "合价（元）", 1, 2, 1, 5, font0);
            pdfCommon.AddToCell(table2, "暂定", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table2, "实际", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, table2, 1, 2);
            decimal total1 = 0;

            foreach (QingBiaoData qb in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.JlgcJrg))
            {
                // The three subtotals reset for every item, and only the one matching the item's
                // Lb is filled.
                decimal hjRen = 0;
                decimal hjCai = 0;
                decimal hjJi = 0;
                // Lb 1, 2 and 3 use the same layout and differ only in which subtotal they fill
                // and the label on the subtotal row.
                if (qb.DicData["Lb"].ToString() == "1")
                {
                    pdfCommon.AddToCell(table1, qb.DicData["Xh"], 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, qb.Mc, 1, 1, 0, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    // The heading row shows the item's own Hj in the seventh column. The subtotal
                    // below is summed from the children instead, so the two can differ if qb.Hj is
                    // not the sum of its children's Hj.
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qb.Hj.ToString()), 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    foreach (QingBiaoData qb1 in qb.Children)
                    {
                        pdfCommon.AddToCell(table1, qb1.DicData["Xh"], 1, 1, 1, 5, font1);
                        pdfCommon.AddToCell(table1, qb1.Mc, 1, 1, 0, 5, font1);
                        pdfCommon.AddToCell(table1, qb1.Dw, 1, 1, 1, 5, font1);
                        // The child quantity is rounded to six places and goes in the
                        // provisional-quantity column, followed by a blank actual-quantity cell,
                        // the unit price Dj, the provisional total Hj and a blank actual total.
                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(qb1.Sl, 6).ToString()), 1, 1, 2, 5, font1);
                        // Adds the child's unrounded Hj; rounding to two places happens only when
                        // the subtotal is printed.
                        hjRen += qb1.Hj;
                        pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qb1.Dj.ToString()), 1, 1, 1, 5, font1);
                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qb1.Hj.ToString()), 1, 1, 1, 5, font1);
                        pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    }
                    // The label spans six columns, so the subtotal lands in the seventh
                    // (provisional total) column, followed by one blank cell for the eighth.
                    // Example: children with Hj 100.125 and 50 give hjRen 150.125, which is
                    // printed through MathRound to two places.
                    pdfCommon.AddToCell(table1, "人工小计", 1, 6, 1, 5, font1);
                    // total1 accumulates the unrounded subtotals, so the grand total is rounded
                    // only once, at the end.
                    total1 += hjRen;
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjRen, 2).ToString()), 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                }
                else if (qb.DicData["Lb"].ToString() == "2")
                {
                    pdfCommon.AddToCell(table1, qb.DicData["Xh"], 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, qb.Mc, 1, 1, 0, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qb.Hj.ToString()), 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    foreach (QingBiaoData qb1 in qb.Children)
                    {
                        pdfCommon.AddToCell(table1, qb1.DicData["Xh"], 1, 1, 1, 5, font1);
                        pdfCommon.AddToCell(table1, qb1.Mc, 1, 1, 0, 5, font1);
                        pdfCommon.AddToCell(table1, qb1.Dw, 1, 1, 1, 5, font1);
                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(qb1.Sl, 6).ToString()), 1, 1, 2, 5, font1);
                        // Material children are summed exactly as labour children are above.
                        hjCai += qb1.Hj;
                        pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qb1.Dj.ToString()), 1, 1, 1, 5, font1);
                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qb1.Hj.ToString()), 1, 1, 1, 5, font1);
                        pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    }
                    pdfCommon.AddToCell(table1, "材料小计", 1, 6, 1, 5, font1);
                    total1 += hjCai;
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjCai, 2).ToString()), 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                }
                else if (qb.DicData["Lb"].ToString() == "3")
                {
                    pdfCommon.AddToCell(table1, qb.DicData["Xh"], 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, qb.Mc, 1, 1, 0, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qb.Hj.ToString()), 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    foreach (QingBiaoData qb1 in qb.Children)
                    {
                        pdfCommon.AddToCell(table1, qb1.DicData["Xh"], 1, 1, 1, 5, font1);
                        pdfCommon.AddToCell(table1, qb1.Mc, 1, 1, 0, 5, font1);
                        pdfCommon.AddToCell(table1, qb1.Dw, 1, 1, 1, 5, font1);
                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(qb1.Sl, 6).ToString()), 1, 1, 2, 5, font1);
                        // Machinery children are summed exactly as labour children are above.
                        hjJi += qb1.Hj;
                        pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qb1.Dj.ToString()), 1, 1, 1, 5, font1);
                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qb1.Hj.ToString()), 1, 1, 1, 5, font1);
                        pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                    }
                    pdfCommon.AddToCell(table1, "机械小计", 1, 6, 1, 5, font1);
                    total1 += hjJi;
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjJi, 2).ToString()), 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                }
                else if (qb.DicData["Lb"].ToString() == "4")
                {
                    // Lb 4 items take no children: the number and name, joined with 、, span six
                    // columns, and the item's own Hj goes straight into total1.
                    pdfCommon.AddToCell(table1, qb.DicData["Xh"] + "、" + qb.DicData["Mc"], 1, 6, 0, 5, font1);
                    total1 += qb.Hj;
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qb.Hj.ToString()), 1, 1, 1, 5, font1);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font1);
                }
            }
            Font font2 = null;
            if (report.ReportTableSum.IsPrint)
            {
                font2 = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The grand total row mirrors the subtotal layout: a six-column label, the total
                // in the seventh column and a blank eighth.
                pdfCommon.AddToCell(table1, "总计", 1, 6, 1, 5, font2);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(total1, 2).ToString()), 1, 1, 1, 5, font2);
                pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, font2);
            }
            pdfCommon.AddInSection(table1, sec);
            sec.NewPage();

        }


        /// <summary>
        /// Writes a seven-column table of JlgcZcbfwf items. Each row shows the item's Dj under the
        /// project-value header, its service content, calculation basis, rate and amount Hj, and
        /// the sum row totals Hj.
        /// </summary>
        public static void WriteZcbfwf(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
               report.ReportTitle.FontStyle, report.ReportTitle.FontColor));


            p.Alignment = Element.ALIGN_CENTER;
            sec.Add(p);
            Font font0 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font font1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk ch1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            p1.Add(ch1);
            sec.Add(p1);

            float[] widths1 = { 1, 4, 2, 2, 2, 2, 2 };
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths1);
            table1.HeaderRows = 1;


            pdfCommon.AddToCell(table1, "序号", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "项目名称", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "项目价值(元)", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "服务内容", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "计算基础", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "费率(%)", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "金额(元)", 1, 1, 1, 5, font0);
            decimal total1 = 0;
            // Only JlgcZcbfwf items are listed, in their ListQtxmEx order.
            foreach (QingBiaoData qb in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.JlgcZcbfwf))
            {
                // Hj is parsed here for the total, while the amount cell below formats the raw Hj
                // string directly.
                decimal d = WriteCommon.ConvertToDecimal(qb.DicData["Hj"]);
                total1 += d;
                pdfCommon.AddToCell(table1, qb.DicData["Xh"], 1, 1, 1, 5, font1);
                pdfCommon.AddToCell(table1, qb.DicData["Mc"], 1, 1, 0, 5, font1);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qb.DicData["Dj"]), 1, 1, 2, 5, font1);
                pdfCommon.AddToCell(table1, qb.DicData["Fwnr"], 1, 1, 0, 5, font1);
                pdfCommon.AddToCell(table1, qb.DicData["Jsjc"], 1, 1, 0, 5, font1);
                // The rate string is parsed, rounded to four places, turned back into a string and
                // passed to ConvertToFl for display.
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToFl(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qb.DicData["Fl"]), 4).ToString()), 1, 1, 2, 5, font1);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qb.DicData["Hj"]), 1, 1, 2, 5, font1);

            }
            Font font2 = null;
            if (report.ReportTableSum.IsPrint)
            {
                font2 = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);


                // The label spans the first six columns, so the total sits under the amount
                // column.
                pdfCommon.AddToCell(table1, "合计", 1, 6, 1, 5, font2);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(total1, 2).ToString()), 1, 1, 2, 5, font2);
            }
            pdfCommon.AddInSection(table1, sec);

            sec.NewPage();
        }

        /// <summary>
        /// Writes a six-column fee table from gc.ListGfsj, taking every row rather than filtering
        /// by DataType.
        /// </summary>
        public static void WriteGfsj(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                 report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            sec.Add(p);
            Font font0 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font font1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk ch1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            p1.Add(ch1);
            sec.Add(p1);

            float[] widths1 = { 1, 5, 5, 2, 2, 2 };
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths1);
            table1.HeaderRows = 1;


            pdfCommon.AddToCell(table1, "序号", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "项目名称", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "计算基础", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "计算基数(元)", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "计算费率(％)", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "金额（元）", 1, 1, 1, 5, font0);
            decimal total1 = 0;
            foreach (QingBiaoData qb in gc.ListGfsj)
            {
                // A row whose Fylb is "3" is not drawn; its Hj becomes the sum-row value by
                // assignment, not addition. With several such rows the last one wins, and with
                // none the total stays 0. Example: rows with Hj 300 and 500 plus a Fylb "3" row
                // with Hj 800 print a total of 800.
                if (qb.DicData["Fylb"] == "3")
                {
                    total1 = WriteCommon.ConvertToDecimal(qb.DicData["Hj"]);
                    continue;
                }
                pdfCommon.AddToCell(table1, qb.DicData["Xh"], 1, 1, 1, 5, font1);
                pdfCommon.AddToCell(table1, qb.DicData["Mc"], 1, 1, 0, 5, font1);
                pdfCommon.AddToCell(table1, qb.DicData["Jsjc"], 1, 1, 0, 5, font1);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qb.DicData["Js"]), 1, 1, 2, 5, font1);
                // As in the other writers, the rate is parsed, rounded to four places and
                // formatted with ConvertToFl.
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToFl(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qb.DicData["Fl"]), 4).ToString()), 1, 1, 2, 5, font1);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(qb.DicData["Hj"]), 1, 1, 2, 5, font1);

            }
            Font font2 = null;
            if (report.ReportTableSum.IsPrint)
            {
                font2 = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);


                // The label spans five columns, so the total lands in the sixth, amount column.
                pdfCommon.AddToCell(table1, "合计", 1, 5, 1, 5, font2);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(total1, 2).ToString()), 1, 1, 2, 5, font2);
            }
            pdfCommon.AddInSection(table1, sec);

            sec.NewPage();
        }

        /// <summary>
        /// Writes a thirteen-column payment table for JlgcZjxmjdk items: number, name, total amount
        /// Zjje, then up to ten payment amounts Zfje, taken in order from the item's children.
        /// </summary>
        public static void WriteZjxmjdk(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                 report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            sec.Add(p);
            Font font0 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font font1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk ch1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            p1.Add(ch1);
            sec.Add(p1);

            // Three descriptive columns plus ten payment slots. Every data row must add exactly
            // thirteen cells, or later rows shift out of alignment.
            float[] widths1 = { 1, 3, 3, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths1);
            table1.HeaderRows = 1;


            pdfCommon.AddToCell(table1, "序号", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "项目名称", 1, 1, 1, 5, font0);
            // The \n splits each header over two lines to fit the narrow payment columns.
            pdfCommon.AddToCell(table1, "总价\n金额", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "首次\n支付", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "二次\n支付", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "三次\n支付", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "四次\n支付", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "五次\n支付", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "六次\n支付", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "七次\n支付", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "八次\n支付", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "九次\n支付", 1, 1, 1, 5, font0);
            pdfCommon.AddToCell(table1, "十次\n支付", 1, 1, 1, 5, font0);
            decimal total1 = 0;
            foreach (QingBiaoData qb in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.JlgcZjxmjdk))
            {
                pdfCommon.AddToCell(table1, qb.DicData["Xh"], 1, 1, 1, 5, font1);
                pdfCommon.AddToCell(table1, qb.DicData["Mc"], 1, 1, 0, 5, font1);
                // total1 sums the unrounded Zjje values, while the row prints Zjje rounded to two
                // places.
                total1 += WriteCommon.ConvertToDecimal(qb.DicData["Zjje"]);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qb.DicData["Zjje"]), 2).ToString()), 1, 1, 2, 5, font1);

                // count3 drives the padding below: children fill the first payment slots and blank
                // cells fill the rest, so every row gets exactly ten payment cells.
                int count3 = qb.Children.Count;
                // Take(10) caps the payments at ten, so any children beyond the tenth are not
                // shown.
                foreach (QingBiaoData qb1 in qb.Children.Take(10))
                {
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(qb1.DicData["Zfje"]).ToString()),
                         1, 1, 2, 5, font1);
                }
                // Pads the unused slots. Example: 3 children give 3 payment cells and 7 blanks.
                // With 12 children, count3 is 12, this loop does not run, and Take(10) has already
                // supplied exactly ten cells.
                for (int i = count3; i < 10; i++)
                {
                    pdfCommon.AddToCell(table1, "", 1, 1, 2, 5, font1);
                }
            }
            Font font2 = null;
            if (report.ReportTableSum.IsPrint)
            {
                font2 = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);


                // The label spans the number and name columns, the total sits under the
                // total-amount column, and ten blank cells follow for the payment columns.
                pdfCommon.AddToCell(table1, "合计", 1, 2, 1, 5, font2);
                // The total and the blank cells use the content font, font1, and only the label
                // uses font2. total1 is turned into a string and parsed again before rounding to
                // two places.
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(total1.ToString()), 2).ToString()),
                    1, 1, 2, 5, font1);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, font1);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, font1);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, font1);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, font1);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, font1);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, font1);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, font1);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, font1);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, font1);
                pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, font1);
            }
            pdfCommon.AddInSection(table1, sec);

            // Adds a page break to the section after the payment table, as the other writers do.
            sec.NewPage();
        }

    }
}
