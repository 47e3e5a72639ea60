/*
 * Builds three report pages for one project (gc) as PDF tables with iTextSharp, and each method
 * follows the same sequence. It starts a page through pdfCommon and creates a section under chap.
 * It then adds the centered title and the project-name line, and builds a table whose first row is
 * the header. The table is filled from gc's lists, optional total rows are appended, and the table
 * is placed in the section before a page break ends it. Title, header, body and total fonts come
 * from the matching settings on report, while the project-name line uses a fixed 9-point black
 * font. The methods keep no shared state: each builds its own running total, and amounts pass
 * through WriteCommon.ConvertToJe before they are written.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Holds only static writers and no fields, so everything a writer needs arrives through its
    /// four parameters.
    /// </summary>
    class WriteReport_TD
    {
        /// <summary>
        /// Writes the provisional amount table, grouped under each child of the gc.ListJjcx
        /// entries. Within a group, only ListQtxm items whose QfID equals that child's Fydm and
        /// whose Xmlb is "2" are printed, in list order.
        /// </summary>
        public static void WriteZlje_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {

            // Called before the section is created, so the page switch happens ahead of any of the
            // section's content.
            pdfCommon.NewPage(1);

            //创建第X节
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //大标题
            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            // 1 is iTextSharp's center alignment value, so the title is centered.
            paragraph.Alignment = 1;
            section.Add(paragraph);
            // Header and body fonts are built once here and reused for every cell below instead of
            // being created per cell.
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The project name is appended as a Chunk to the label Phrase so label and name run
            // together on one line, both in the fixed font rather than the report's configured
            // fonts.
            Phrase tmpPh = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk tmpPn = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            tmpPh.Add(tmpPn);
            section.Add(tmpPh);
            //解析招标表格式
            float[] widths = {1f, 4f, 2f, 2f, 2f };
            // The five relative widths give five columns, and every row written below fills
            // exactly five. For example, the total row is the label across three columns plus the
            // amount and one blank.
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // Marks the first row, the five headings added next, as the header, which iTextSharp
            // repeats at the top of each page the table continues onto.
            table.HeaderRows = 1;

            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "暂定金额(元)", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, headerFont);

            // Running total kept in decimal and summed unrounded from each counted item's Hj;
            // MathRound is applied only when the total row is written.
            decimal hj = 0;
            foreach (QingBiaoData qfch in gc.ListJjcx)//取费汇总
            {
                // Each child of a fee summary entry produces its own group heading row, written
                // even when no ListQtxm item matches it.
                foreach (QingBiaoData subqfch in qfch.Children)//取费费用
                {

                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contentFont);
                    // Group heading: an empty first cell, then the label across the other four
                    // columns. For example, Fydm "A1" and Fymc "B" give "取费标准ID:A1(B)".
                    pdfCommon.AddToCell(table, "取费标准ID:" + subqfch.DicData["Fydm"] + "(" + subqfch.DicData["Fymc"] + ")", 1, 4, 1, 5, contentFont);
                    // ListQtxm is scanned again for every fee child, so an item whose QfID matches
                    // no child is never printed or totalled.
                    var temp = gc.ListQtxm.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]);
                    foreach (var ci in temp)
                    {
                        // Codes of the items that get a printed row. Array.IndexOf returns -1 for
                        // any Xmlb not in the set, including null, so such items are skipped
                        // without error.
                        string[] arrzj = { "2" };
                        if (Array.IndexOf(arrzj, ci.Xmlb) >= 0)
                        {
                            // One row of five cells in heading order: number, name, unit, amount
                            // from Hj, and the remark from DicData["Bz"].
                            pdfCommon.AddToCell(table, ci.Xh, 1, 1, 1, 5, contentFont);
                            pdfCommon.AddToCell(table, ci.Mc, 1, 1, 0, 5, contentFont);
                            pdfCommon.AddToCell(table, ci.Dw, 1, 1, 0, 5, contentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ci.Hj.ToString()), 1, 1, 2, 5, contentFont);
                            pdfCommon.AddToCell(table, ci.DicData["Bz"], 1, 1, 0, 5, contentFont);
                        }
                        // The total uses its own test, independent of the print test above: only
                        // items whose Xmlb is "1" add their Hj.
                        if (ci.Xmlb == "1")
                        {
                            hj += ci.Hj;
                        }
                    }
                }
            }
            // The total row is optional; when ReportTableSum.IsPrint is false, the table ends with
            // the last item row.
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label spans the first three columns so the figure lands under the amount
                // heading, followed by one blank remarks cell.
                pdfCommon.AddToCell(table, "合计", 1, 3, 1, 5, sumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, sumFont);

            }
            // The table joins the section only after every row, including the total row, has been
            // added.
            pdfCommon.AddInSection(table, section);
            // Section.NewPage adds a page break at the end of the section, so whatever follows
            // starts on a new page.
            section.NewPage();
        }

        /// <summary>
        /// Writes the estimated material price table in twelve columns: number, name with spec,
        /// unit, four two-column groups (quantity, estimated, confirmed, difference), and remarks.
        /// Rows come from gc.ListRcjhzMx when that list has any entries, otherwise from
        /// gc.ListQtxmEx.
        /// </summary>
        public static void WriteClzg_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {

            pdfCommon.NewPage(1);

            //创建第X节
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //大标题
            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph.Alignment = 1;
            section.Add(paragraph);
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Phrase tmpPh = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk tmpPn = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            tmpPh.Add(tmpPn);
            section.Add(tmpPh);
            //解析标底暂估价表格式  
            float[] widths = { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            // Twelve relative widths; the header row fills them with three single cells, four
            // nested two-column tables and the remarks cell, 3 + 8 + 1.
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;

            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, headerFont);
            // Each nested table holds a caption spanning both its columns above two sub-headings,
            // giving a two-level heading inside the single row that HeaderRows marks.
            float[] w1 = { 2f, 2f };
            PdfPTable tb1 = pdfCommon.CreatePDFTable(w1);
            pdfCommon.AddToCell(tb1, "数量", 1, 2, 1, 5, headerFont);
            pdfCommon.AddToCell(tb1, "暂估", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(tb1, "确认", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, tb1, 1, 2);

            float[] w2 = { 2f, 2f };
            PdfPTable tb2 = pdfCommon.CreatePDFTable(w2);
            pdfCommon.AddToCell(tb2, "暂估（元）", 1, 2, 1, 5, headerFont);
            pdfCommon.AddToCell(tb2, "单价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(tb2, "合价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, tb2, 1, 2);

            float[] w3 = { 2f, 2f };
            PdfPTable tb3 = pdfCommon.CreatePDFTable(w3);
            pdfCommon.AddToCell(tb3, "确认（元）", 1, 2, 1, 5, headerFont);
            pdfCommon.AddToCell(tb3, "单价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(tb3, "合价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, tb3, 1, 2);

            float[] w4 = { 2f, 2f };
            PdfPTable tb4 = pdfCommon.CreatePDFTable(w4);
            pdfCommon.AddToCell(tb4, "差额±（元）", 1, 2, 1, 5, headerFont);
            pdfCommon.AddToCell(tb4, "单价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(tb4, "合价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, tb4, 1, 2);

            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, headerFont);

            // Row number counter, advanced once per printed row, so numbering stays consecutive
            // even though unflagged entries are skipped.
            int j = 1;
            decimal hj = 0m;
            // Subtotal for rows with Gyf "1". It is fed only in the ListRcjhzMx branch, so when
            // the ListQtxmEx branch runs, its total row shows zero.
            decimal gyzcghj = 0m;
            string bz = "";
            // A non-empty ListRcjhzMx is used even when none of its entries has Zgclbz "true";
            // then no data rows are printed and ListQtxmEx is not consulted.
            if (gc.ListRcjhzMx.Count > 0)
            {
                foreach (var ci in gc.ListRcjhzMx)
                {
                    // The comparison with "true" is exact, so an entry holding "True" or "1" is
                    // not listed.
                    if (ci.DicData["Zgclbz"] == "true")
                    {
                        if (ci.DicData["Gyf"] == "1")
                        {
                            // This subtotal reads the Hj property, while the overall total below
                            // parses the DicData["Hj"] text; the two sources are read
                            // independently.
                            gyzcghj = gyzcghj + ci.Hj;
                            bz = "甲供材";
                        }
                        else
                        {
                            // bz is declared outside the loop, so it must be cleared here or a
                            // previous row's remark would carry over to the next row.
                            bz = "";
                        }
                        // Parses the text value, treating an empty string as 0; any other
                        // non-numeric text makes Convert.ToDecimal throw, which stops the whole
                        // table.
                        hj += Convert.ToDecimal(ci.DicData["Hj"] == "" ? "0" : ci.DicData["Hj"]);
                        // j++ yields the current number and then advances it, so the first row
                        // shows 1.
                        pdfCommon.AddToCell(table, j++.ToString(), 1, 1, 1, 5, contentFont);
                        pdfCommon.AddToCell(table, ci.DicData["Mc"] + " " + ci.DicData["Gg"], 1, 1, 0, 5, contentFont);
                        pdfCommon.AddToCell(table, ci.DicData["Dw"], 1, 1, 1, 5, contentFont);
                        // Quantity goes through MathRound with 3, while the price and total
                        // columns are printed from the stored text.
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ci.Sl, 3).ToString()), 1, 1, 2, 5, contentFont);
                        // Rest of the row: the confirmed quantity is blank, then Dj and Hj fill
                        // the estimated price columns, four blanks fill the confirmed and
                        // difference columns, and bz goes in remarks, twelve cells in all.
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ci.DicData["Dj"].ToString()), 1, 1, 2, 5, contentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ci.DicData["Hj"].ToString()), 1, 1, 2, 5, contentFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contentFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contentFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contentFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contentFont);
                        pdfCommon.AddToCell(table, bz, 1, 1, 0, 5, contentFont);
                    }
                }

            }
            else
            {
                // Fallback source: only entries whose DataType is 项目暂估_甲供 are listed, and each
                // fills all twelve columns from its own fields.
                foreach (var ci in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.项目暂估_甲供))
                {
                    // Same empty-as-zero rule, applied to Zghj, which is also the value printed in
                    // the estimated total column.
                    hj = hj + Convert.ToDecimal(ci.DicData["Zghj"] == "" ? "0" : ci.DicData["Zghj"]);
                    pdfCommon.AddToCell(table, j++.ToString(), 1, 1, 1, 5, contentFont);
                    pdfCommon.AddToCell(table, ci.DicData["Mc"] + " " + ci.DicData["Gg"], 1, 1, 0, 5, contentFont);
                    pdfCommon.AddToCell(table, ci.DicData["Dw"], 1, 1, 1, 5, contentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ci.DicData["Zgsl"]), 1, 1, 2, 5, contentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ci.DicData["Qrsl"]), 1, 1, 2, 5, contentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ci.DicData["Dj"]), 1, 1, 2, 5, contentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ci.DicData["Zghj"]), 1, 1, 2, 5, contentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ci.DicData["Qrdj"]), 1, 1, 2, 5, contentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ci.DicData["Qrhj"]), 1, 1, 2, 5, contentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ci.DicData["Djce"]), 1, 1, 2, 5, contentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ci.DicData["Hjce"]), 1, 1, 2, 5, contentFont);
                    pdfCommon.AddToCell(table, ci.DicData["Bz"], 1, 1, 0, 5, contentFont);
                }
            }

            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label spans six columns, so the figure sits in column seven under the
                // estimated total heading, and five blanks fill columns eight to twelve.
                pdfCommon.AddToCell(table, "合计", 1, 6, 1, 5, sumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);

                // Subtotal row with the same 6 + 1 + 5 layout, showing gyzcghj in column seven.
                pdfCommon.AddToCell(table, "其中：甲供材", 1, 6, 1, 5, sumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gyzcghj, 2).ToString()), 1, 1, 2, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
            }
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }

        /// <summary>
        /// Writes the provisional sum table in six columns, grouped like the provisional amount
        /// table. Each child of gc.ListJjcx gets a heading row, followed by its matching ListQtxm
        /// items whose Xmlb is "6".
        /// </summary>
        public static void WriteZygczg_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {

            pdfCommon.NewPage(1);

            //创建第X节
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //大标题
            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph.Alignment = 1;
            section.Add(paragraph);
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase tmpPh = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk tmpPn = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            tmpPh.Add(tmpPn);
            section.Add(tmpPh);
            //解析招标表格式
            float[] widths = { 1f, 3f, 3f, 2f, 2f, 2f };
            // Six relative widths: a group heading is one blank cell plus a label across five
            // columns, and item and total rows are six single cells.
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;

            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "工程名称", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "工程内容", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "暂列金额(元)", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "结算金额(元)", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, headerFont);

            decimal hj = 0;
            foreach (QingBiaoData qfch in gc.ListJjcx)//取费汇总
            {
                foreach (QingBiaoData subqfch in qfch.Children)//取费费用
                {

                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contentFont);
                    // The label spans the five columns after the blank cell, one more than in the
                    // five-column table above.
                    pdfCommon.AddToCell(table, "取费标准ID:" + subqfch.DicData["Fydm"] + "(" + subqfch.DicData["Fymc"] + ")", 1, 5, 1, 5, contentFont);
                    var temp = gc.ListQtxm.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]);
                    foreach (var ci in temp)
                    {
                        // Array.IndexOf gives -1 for any code not listed, including null, so such
                        // items get no row.
                        string[] arrzj = { "6" };
                        //只打印暂列项
                        if (Array.IndexOf(arrzj, ci.Xmlb) >= 0)
                        {
                            pdfCommon.AddToCell(table, ci.Xh, 1, 1, 1, 5, contentFont);
                            pdfCommon.AddToCell(table, ci.Mc, 1, 1, 0, 5, contentFont);
                            pdfCommon.AddToCell(table, ci.DicData["Bz"], 1, 1, 0, 5, contentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ci.Hj.ToString()), 1, 1, 2, 5, contentFont);
                            // The settlement amount column is left blank on every item row.
                            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, contentFont);
                            pdfCommon.AddToCell(table, ci.DicData["Bz"], 1, 1, 0, 5, contentFont);
                        }
                        // The total uses a separate code: only items whose Xmlb is "5" add their
                        // Hj, whether or not they were printed.
                        if (ci.Xmlb == "5")
                        {
                            hj += ci.Hj;
                        }
                    }
                }
            }
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The total row is six single cells; the label sits in the second column and the
                // figure in the fourth, under the provisional amount heading.
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, sumFont);
                pdfCommon.AddToCell(table, "合计", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, sumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, sumFont);

            }
            // As in the other writers, the table is attached after its total row, and the section
            // then ends with a page break.
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }
    }
}
