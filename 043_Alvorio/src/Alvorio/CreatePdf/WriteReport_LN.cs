/*
 * Builds report pages into a PDF through iTextSharp and a shared PdfCommon helper: a material-cost
 * block appended to a table the caller owns, a fee table over gc.ListCsxm, a title page drawn at
 * fixed coordinates, and a price table over gc.ListQtxmEx. Each table writer opens a new page,
 * creates a section under the given chapter, and adds a centered title and a line with the project
 * name and code. It then fills a PdfPTable one cell at a time, so the cells in each row must
 * exactly fill the table's columns; finally it adds the table to the section and breaks the page.
 * Values come from QingBiaoData items whose DicData entries are strings, converted and rounded
 * through WriteCommon before they are formatted. The title page adds its own chapter to the
 * document and writes straight to the writer's direct content between BeginText and EndText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// Appends the material-cost block for one bill item to a table the caller has already
        /// built. It neither creates the table nor adds it to a section. Main materials get one row
        /// each, then two summary rows derive the other-material amounts from the item's own
        /// totals, and a borderless row closes the block.
        /// </summary>
        private static void InsertClfMx_LN(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // Only materials whose Zyclbz is exactly the string "true" get rows; the match is
            // case-sensitive.
            List<QingBiaoData> listRcj = fbfxQd.ListRcj.Where(o => o.DicData["Zyclbz"] == "true").ToList();
            // The vertical label spans the header row, one row per material and the two summary
            // rows. With 2 main materials it spans 5 rows; with none it still spans 3.
            int cellColNum = listRcj.Count + 3;
            int cellRowNum = 1;

            //cellRowNum：垂直方向要跨多少个单元格
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", cellColNum, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", cellRowNum, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单位", cellRowNum, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", cellRowNum, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单价(元)", cellRowNum, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "合价(元)", cellRowNum, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估单价(元)", cellRowNum, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估合价(元)", cellRowNum, 1, 1, 5, tableFont);
            // Mc, Dw, Dj and Hj are overwritten for each matched material, while Hsj and Tsj keep
            // running across the loop and feed the summary rows.
            string Mc = "";
            string Dw = "";
            decimal Dj = 0;   //汇总表的单价
            decimal Hj = 0;   //汇总表的合价
            decimal Tsj = 0;  //计算不含税和值
            decimal Hsj = 0;  //计算含税和值

            QingBiaoData rcjHzMx = null;   //用来做标志，如果为空说明没有对应的材料，输出空白即可。   
            foreach (QingBiaoData rcj in listRcj)
            {
                // Finds the material in the project-wide summary list by comparing the id's
                // ToString form with the stored RcjId string. Name, spec, unit and unit price come
                // from that entry; quantity and amount come from this item's own row. Name and
                // spec are joined with no separator.
                rcjHzMx = gc.ListRcjhzMx.FirstOrDefault(o => o.RcjId.ToString() == rcj.DicData["RcjId"]);
                if (rcjHzMx != null)
                {
                    Mc = rcjHzMx.DicData["Mc"] + rcjHzMx.DicData["Gg"];
                    Dw = rcjHzMx.DicData["Dw"];
                    Dj = WriteCommon.ConvertToDecimal(rcjHzMx.DicData["Dj"]);
                    Hj = WriteCommon.ConvertToDecimal(rcj.DicData["Hj"]);
                    pdfCommon.AddToCell(table, Mc, 1, 7, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, Dw, 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, rcj.DicData["Sl"], 1, 1, 2, 5, tableFont);
                    // When Zgjbz is "false", Dj and Hj go under the regular price columns and Hj
                    // adds to Hsj. Any other value sends them to the provisional columns and adds
                    // Hj to Tsj, so each material feeds exactly one sum. Both branches emit spans
                    // 1, 2, 1, 1 so the columns stay aligned.
                    if (rcj.DicData["Zgjbz"] == "false")
                    {
                        Hsj += Hj;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Dj, 2).ToString()), 1, 1, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Hj, 2).ToString()), 1, 2, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, "",1, 1, 0, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    }
                    else
                    {
                        Tsj += Hj;
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 0, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Dj, 2).ToString()), 1, 1, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Hj, 2).ToString()), 1, 1, 2, 5, tableFont);
                    }
                }
                else
                {
                    // With no summary entry, a blank row with the same spans fills the row that
                    // the label's span already counted for this material.
                    pdfCommon.AddToCell(table, "", cellRowNum, 7, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", cellRowNum, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", cellRowNum, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", cellRowNum, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", cellRowNum, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", cellRowNum, 1, 0, 5, tableFont);
                }
            }
            //明细项之后是直接汇总 清标数据中，合价 = 乘系数到之前的材料费，因此汇总表中 材料费合价 为乘系数的，差值部分材料价格汇总时，不应该再取*系数的部分了
            decimal jczjk = 0;
            decimal jczjh = 0;
            decimal zgjhj = 0;
            decimal clfsl = 0;
            decimal clfys = 0;   //材料费预算
            decimal clfxjhj = 0; //材料费小计合价
            decimal clfxjys = 0; //材料费小计单位预算
            // Sl is the bill item's quantity, Clf its material cost and Zgj its provisional
            // amount; Zgj is divided by Sl below to get a per-unit figure.
            clfsl = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sl"]);
            jczjk = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Clf"]);
            jczjh = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zgj"]);

            // Decimal division by zero throws DivideByZeroException, so a zero quantity makes the
            // per-unit provisional amount 0 instead.
            if (clfsl != 0)
            {
                jczjh = jczjh / clfsl;
            }
            else
            {
                jczjh = 0;
            }

            // Worked example: Clf 100, Zgj 40 and Sl 2 give jczjh 20 and clfxjhj 80. With regular
            // materials summing to Hsj 50, clfys is 30; with provisional amounts summing to Tsj
            // 15, clfxjys is 5. Either result goes negative when the listed materials exceed the
            // item's totals.
            clfxjhj = jczjk - jczjh;
            clfys = clfxjhj - Hsj;
            clfxjys = jczjh - Tsj;
            // In the other-materials row the label spans 9 columns, covering name, unit and
            // quantity. The unit-price cells show "--", and the amounts go into the 2-column total
            // cell and the provisional total cell.
            pdfCommon.AddToCell(table, "其它材料费", cellRowNum, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", cellRowNum, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfys, 2).ToString()), cellRowNum, 2, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", cellRowNum, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfxjys, 2).ToString()), cellRowNum, 1, 2, 5, tableFont);
            // The subtotal row uses the same layout, with clfxjhj as the regular total and the
            // per-unit jczjh as the provisional total.
            pdfCommon.AddToCell(table, "材料费小计", cellRowNum, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", cellRowNum, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfxjhj, 2).ToString()), cellRowNum, 2, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", cellRowNum, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jczjh, 2).ToString()), cellRowNum, 1, 2, 5, tableFont);
            // A borderless 15-column spacer ends the block; 15 is the label column plus the 14
            // spanned by the other rows.
            pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, 15);
        }

        /// <summary>
        /// Writes the fee table for gc as its own section under chap: title, a project line, a
        /// nine-column table and an optional total row, followed by a page break.
        /// </summary>
        public static void WriteCsxm1_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {  
            pdfCommon.NewPage(1);//改变页面大小 
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font,
                 report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Element.ALIGN_CENTER;
            section.Add(para);

            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);

            Font pFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle,
               report.ReportTableContent.FontColor);
            // The project line uses a fixed 9-point font rather than the report's configured
            // fonts, and prints the name followed by the code in parentheses.
            Phrase cellPhrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk phase = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            cellPhrase.Add(phase);
            section.Add(cellPhrase);

            // Nine relative widths give nine columns, and every row below adds nine cells.
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of each page the
            // table spans.
            float[] width = { 1f, 4f, 4f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(width);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, pFont);
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, pFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, pFont);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 5, pFont);
            pdfCommon.AddToCell(table, "费率\n（%）", 1, 1, 1, 5, pFont);
            pdfCommon.AddToCell(table, "金额\n（元）", 1, 1, 1, 5, pFont);
            pdfCommon.AddToCell(table, "调整费率（%）", 1, 1, 1, 5, pFont);
            pdfCommon.AddToCell(table, "调整后金额（元）", 1, 1, 1, 5, pFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, pFont);

            // hj totals only the numbered rows. i numbers them across the whole list, continuing
            // from one group's children into the next.
            decimal dclHj;
            decimal fl;
            decimal hj = 0;
            int i = 1;
            //1、获取第一个序列类型等于1时的层级
            int binLevel = -1;
            // binLevel becomes the Level of the first Xmlx item in list order, or stays -1 when
            // there is none; it decides which Xjxm rows are printed below.
            if (gc.ListCsxm.Any(o => o.DataType == EnumDataType.Xmlx))
            {
                binLevel = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.Xmlx).Level;
            }
            foreach (QingBiaoData radio in gc.ListCsxm)
            {
                // An Xmlx item prints an unnumbered heading row with its name and its own Hj to 4
                // places. That Hj is not added to hj; only the amounts of its children are.
                if (radio.DataType == EnumDataType.Xmlx)
                {
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, pFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, pFont);
                    pdfCommon.AddToCell(table, radio.DicData["Mc"], 1, 1, 0, 5, pFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, pFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, pFont);
                    dclHj = WriteCommon.ConvertToDecimal(radio.DicData["Hj"]);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dclHj, 4).ToString()), 1, 1, 2, 5, pFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, pFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, pFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, pFont);

                    //标段文件中，章节小计的层级等于上方标号层级+1
                    foreach (QingBiaoData child in radio.Children)
                    {
                        // Children are not filtered by type or level: every child of every Xmlx
                        // item gets a numbered row with code, name, basis, rate and amount, plus
                        // three blank cells.
                        pdfCommon.AddToCell(table, (i++).ToString(), 1, 1, 1, 5, pFont);
                        pdfCommon.AddToCell(table, child.DicData["Bh"], 1, 1, 1, 5, pFont);
                        pdfCommon.AddToCell(table, child.DicData["Mc"], 1, 1, 0, 5, pFont);
                        pdfCommon.AddToCell(table, child.DicData["Jsjc"], 1, 1, 0, 5, pFont);
                        fl = WriteCommon.ConvertToDecimal(child.DicData["Fl"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(fl, 4).ToString()), 1, 1, 2, 5, pFont);
                        dclHj = WriteCommon.ConvertToDecimal(child.DicData["Hj"]);
                        hj += dclHj;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dclHj, 4).ToString()), 1, 1, 2, 5, pFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, pFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, pFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, pFont);
                    }
                }
                else if (radio.DataType == EnumDataType.Xjxm)
                {
                    //筛选未找到该类型层级时的全部小计，或者与该层级一致的小计
                    if (binLevel == -1 || radio.Level == binLevel)
                    {
                        // Example: if the first Xmlx item is at level 2, an Xjxm at level 2 is
                        // printed and one at level 3 is skipped. With no Xmlx item at all, every
                        // Xjxm is printed. Items of any other type print nothing.
                        pdfCommon.AddToCell(table, (i++).ToString(), 1, 1, 1, 5, pFont);
                        pdfCommon.AddToCell(table, radio.DicData["Bh"], 1, 1, 1, 5, pFont);
                        pdfCommon.AddToCell(table, radio.DicData["Mc"], 1, 1, 0, 5, pFont);
                        pdfCommon.AddToCell(table, radio.DicData["Jsjc"], 1, 1, 0, 5, pFont);
                        fl = WriteCommon.ConvertToDecimal(radio.DicData["Fl"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(fl, 4).ToString()), 1, 1, 2, 5, pFont);
                        dclHj = WriteCommon.ConvertToDecimal(radio.DicData["Hj"]);
                        hj += dclHj;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dclHj, 4).ToString()), 1, 1, 2, 5, pFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, pFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, pFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, pFont);
                    }
                }
            }

            // The total row appears only when the report's sum settings enable it. Its label spans
            // 5 columns, hj rounded to 4 places fills the amount column, and three blanks complete
            // the nine.
            if(report.ReportTableSum.IsPrint)
            {
                Font totalFont;
                totalFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle,
                 report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 5, 1, 5, totalFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 4).ToString()), 1, 1, 1, 5, totalFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, totalFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, totalFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, totalFont);
            }

            // The table joins the section only after all rows are in; section.NewPage then moves
            // the next content to a fresh page.
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }

        /// <summary>
        /// 扉页
        /// </summary>
        public static void WriteFy_ZB_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Draws the title page at fixed coordinates on the writer's direct content layer
            // instead of using tables. The chapter is added to the document before any text is
            // drawn.
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            PdfContentByte pdfcontent = pdfCommon.pdfwriter.DirectContent;
            pdfcontent.BeginText();
            pdfcontent.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            string lineStr = xm.Xmxx.Mc;
            // The project name is cut into lines of 18 characters, drawn 50 points apart starting
            // at y 762, each with a 36-underscore rule 2 points lower. The last rule gets leading
            // spaces and a trailing "工程". Example: a 40-character name gives lineNum 3 (18, 18 and
            // 4 characters) and addY 60, so the title moves from y 580 to 520. An empty name draws
            // nothing and leaves addY at 0.
            int charlines = 18;
            int addY = 0;
            int lineNum = (lineStr.Length % charlines == 0 ? lineStr.Length / charlines : lineStr.Length / charlines + 1);
            string contStr = "".PadLeft(charlines * 2, '_');
            for (int k = 0; k < lineNum; k++)
            {
                string tempLine = "";
                if (k == lineNum - 1)
                {
                    // The last line takes the remainder, or a full 18 characters when the length
                    // is an exact multiple of 18, so Substring never reads past the end.
                    tempLine = lineStr.Substring(k * charlines, lineStr.Length % charlines != 0 ? lineStr.Length % charlines : charlines);
                    contStr = "    " + contStr + "工程";
                }
                else
                {
                    tempLine = lineStr.Substring(k * charlines, charlines);
                    addY += 30;
                }
                // Text and rule share the same x, the page centre shifted 18 points right, so each
                // rule sits under its line.
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, tempLine, pdfCommon.document.PageSize.Width / 2 + 18, 762 - k * 50, 0);
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, contStr, pdfCommon.document.PageSize.Width / 2 + 18, 760 - k * 50, 0);
            }

            pdfcontent.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // addY lowers the report title 30 points for each extra name line so it stays below
            // the wrapped name.
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - addY, 0);

            pdfcontent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            lineStr = xm.Ztbxx.DicData["Zbr"];
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 420, 0);
            if (lineStr.Length <= 10)
            {
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr, pdfCommon.document.PageSize.Left + 128, 422, 0);
            }
            else
            {
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 442 - addY, 0);
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr.Substring(10), pdfCommon.document.PageSize.Left + 125, 422 - addY, 0);
            }

            lineStr = xm.Ztbxx.DicData["Zxr"];
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 420, 0);
            if (lineStr.Length <= 10)
            {
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr, pdfCommon.document.PageSize.Left + 394, 422, 0);
            }
            else
            {
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr.Substring(0, 10), pdfCommon.document.PageSize.Left + 390, 442 - addY, 0);
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr.Substring(10), pdfCommon.document.PageSize.Left + 390, 422 - addY, 0);
            }

            // For the two representative fields the split form starts at y 382 and 362, above
            // their two-line labels at 320 and 300.
            lineStr = xm.Ztbxx.DicData["ZbrDb"];
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 320, 0);
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 300, 0);
            if (lineStr.Length <= 10)
            {
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr, pdfCommon.document.PageSize.Left + 124, 302, 0);
            }
            else
            {
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 382 - addY, 0);
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr.Substring(10), pdfCommon.document.PageSize.Left + 124, 362 - addY, 0);
            }

            lineStr = xm.Ztbxx.DicData["ZxrDb"];
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 320, 0);
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 300, 0);
            if (lineStr.Length <= 10)
            {
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr, pdfCommon.document.PageSize.Left + 398, 302, 0);
            }
            else
            {
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 382 - addY, 0);
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr.Substring(10), pdfCommon.document.PageSize.Left + 398, 362 - addY, 0);
            }

            lineStr = xm.Ztbxx.DicData["Bzr"];
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 180, 0);
            if (lineStr.Length <= 10)
            {
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr, pdfCommon.document.PageSize.Left + 130, 182, 0);
            }
            else
            {
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 202 - addY, 0);
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr.Substring(10), pdfCommon.document.PageSize.Left + 125, 182 - addY, 0);
            }

            lineStr = xm.Ztbxx.DicData["Fhr"];
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 180, 0);
            if (lineStr.Length <= 10)
            {
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr, pdfCommon.document.PageSize.Left + 398, 182, 0);
            }
            else
            {
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr.Substring(0, 10), pdfCommon.document.PageSize.Left + 393, 202 - addY, 0);
                pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lineStr.Substring(10), pdfCommon.document.PageSize.Left + 393, 182 - addY, 0);
            }

            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 时 间：", pdfCommon.document.PageSize.Left + 42, 90, 0);
            // An empty date prints as blank. Any other value is parsed by Convert.ToDateTime under
            // the current culture, which throws FormatException on text it cannot read, and is
            // reprinted as year, month and day.
            string time = xm.Ztbxx.DicData["BzTime"];
            if (time != "")
            {
                DateTime t = Convert.ToDateTime(time);
                time = t.ToString("yyyy年MM月dd日");
            }
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, time, pdfCommon.document.PageSize.Left + 142, 90, 0);

            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 时 间：", pdfCommon.document.PageSize.Left + 315, 90, 0);
            time = xm.Ztbxx.DicData["FhTime"];
            if (time != "")
            {
                DateTime t = Convert.ToDateTime(time);
                time = t.ToString("yyyy年MM月dd日");
            }
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, time, pdfCommon.document.PageSize.Left + 415, 90, 0);

            // The stamp and signature hints use a 10-point font and sit 10 points below the
            // underscore lines they belong to.
            pdfcontent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 410, 0);
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 440, 410, 0);
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 290, 0);
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 440, 290, 0);
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖章)", pdfCommon.document.PageSize.Left + 138, 170, 0);
            pdfcontent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖章)", pdfCommon.document.PageSize.Left + 410, 170, 0);

            // EndText closes the text block that BeginText opened; every ShowTextAligned call
            // above must fall between the two.
            pdfcontent.EndText();  
        }

        /// <summary>
    	/// 施工机具使用费价格表
    	/// </summary>
    	/// <param name="gc">工程</param>
        /// <param name="chap">章节</param>
        /// <param name="report">报表类</param>
        /// <param name="pdfCommon">Pdf公共类</param>
        public static void WriteCbrclCe_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Writes the price table for gc as its own section, with the same page, title and
            // project-line steps as WriteCsxm1_LN, but the header row here uses headFont.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font,
                report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Element.ALIGN_CENTER;
            section.Add(para);
            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle,
                 report.ReportTableHeader.FontColor);
            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle,
               report.ReportTableContent.FontColor);
            Phrase cellPhrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk phase = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            cellPhrase.Add(phase);
            section.Add(cellPhrase);

            // Nine columns again, and every row below adds nine cells.
            float[] width = { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(width);
            table.HeaderRows = 1;

            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "名称、规格、型号", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "风险系数(%)", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "基准单价\n(元)", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "投标单价\n(元)", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "发承包人确认单价(元)", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, headFont);

            QingBiaoData m = null;
            // Rows come only from gc.ListQtxmEx items of type JxsybfMx, in list order. The first
            // cell shows the item's own Xh string rather than a counter.
            List<QingBiaoData> m_ListEx = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.JxsybfMx).ToList();
            for (int i = 0; i < m_ListEx.Count(); i++)
            {
                m = m_ListEx[i];
                pdfCommon.AddToCell(table, m.DicData["Xh"], 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table, m.DicData["Mc"] + " " + m.DicData["Gg"], 1, 1, 0, 5, contentFont);
                pdfCommon.AddToCell(table, m.DicData["Dw"], 1, 1, 1, 5, contentFont);
                // Quantity is converted and rounded to 6 places before formatting. The risk
                // coefficient and the two unit prices go to ConvertToJe as stored strings, without
                // rounding. The confirmed-price column stays blank.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(m.DicData["Sl"]), 6).ToString()), 1, 1, 2, 5, contentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(m.DicData["Fxxs"]), 1, 1, 2, 5, contentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(m.DicData["JzDj"]), 1, 1, 2, 5, contentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(m.DicData["TbDj"]), 1, 1, 2, 5, contentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table, m.DicData["Bz"], 1, 1, 0, 5, contentFont);
            }
            // When enabled, the total row has its label spanning 4 columns followed by five blank
            // cells in the content font. Nothing is summed here, so the row carries no figures.
            if (report.ReportTableSum.IsPrint)
            {
                Font totalFont;
                totalFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle,
                 report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 4, 1, 5, totalFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, contentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, contentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, contentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, contentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, contentFont);
            }
            // Same closing steps as the fee table: the finished table goes into the section, then
            // a page break.
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }
    }
}
