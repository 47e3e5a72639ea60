/*
 * Renders four report pages into an iTextSharp PDF through the shared PdfCommon helper: a
 * rated-fee table, a signature title page, a material unit-price table and a base/rate/amount
 * table. The three table methods follow one sequence: start a page, create a section under the
 * given chapter, add a centered title and a project-name line, build a PdfPTable with one
 * repeating header row, append cells left to right until each row is full, optionally add a total
 * row, then add the table to the section and request a page break. The title page instead creates
 * and adds its own chapter and draws text at fixed coordinates on the writer's direct content. Row
 * values are strings read from the DicData dictionaries of QingBiaoData items and formatted
 * through WriteCommon helpers.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        /// <summary>
        /// Fills a nine-column table from gc.ListCsxm, so every row must append exactly nine cells
        /// or all later cells shift into the wrong columns. FenBu items give an unnumbered group
        /// row plus one numbered row per child; QingDan items give a numbered row only under the
        /// level filter set up below.
        /// </summary>
        public static void WriteCsxm1_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //确定标题位置
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            sec.Add(title);
            pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var titleCont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //工程名称
           Phrase Gcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            // The project name and its Bh in parentheses are added as a chunk to the label phrase,
            // so both print on one line under the title.
            Chunk gcName = new Chunk(gc.Mc+"("+gc.Bh+")", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Gcmc.Add(gcName);
            sec.Add(Gcmc);

            // Nine relative widths, one per header cell below: 1 for the index, 4 each for code,
            // name and calculation base, 2 for the five numeric or remark columns.
            float[] widths = { 1f, 4f, 4f, 4f, 2f, 2f, 2f,2f,2f };
            //生成表格
            PdfPTable gbjcsTable = pdfCommon.CreatePDFTable(widths);
            // The first row, made of the nine header cells, is repeated at the top of each page
            // the table spans.
            gbjcsTable.HeaderRows = 1;
            //表头
            pdfCommon.AddToCell(gbjcsTable, "序号", 1, 1, 1, 5, titleCont, null);
            pdfCommon.AddToCell(gbjcsTable, "项目编码", 1, 1, 1, 5, titleCont, null);
            pdfCommon.AddToCell(gbjcsTable, "项目名称", 1, 1, 1, 5, titleCont, null);
            pdfCommon.AddToCell(gbjcsTable, "计算基础", 1, 1, 1, 5, titleCont, null);
            pdfCommon.AddToCell(gbjcsTable, "费率\n（%）", 1, 1, 1, 5, titleCont, null);
            pdfCommon.AddToCell(gbjcsTable, "金额\n（元）", 1, 1, 1, 5, titleCont, null);
            pdfCommon.AddToCell(gbjcsTable, "调整费率（%）", 1, 1, 1, 5, titleCont, null);
            pdfCommon.AddToCell(gbjcsTable, "调整后金额（元）", 1, 1, 1, 5, titleCont, null);
            pdfCommon.AddToCell(gbjcsTable, "备注", 1, 1, 1, 5, titleCont, null);

            // decTotal collects the unrounded Hj of numbered rows only. Group rows display their
            // own Hj but do not add it, so an amount is not counted both for a group and for its
            // children.
            decimal decHj, decFl,decTotal;
            decTotal = 0;  //合计

            // The running number is given only to detail rows and continues across groups: a group
            // with two children shows 1 and 2, and the next group's first child shows 3.
            int index = 1;
            // -1 marks that the list holds no FenBu item; then every QingDan item is listed.
            // Otherwise only QingDan items whose Level equals the first FenBu item's Level are
            // listed.
            int level = -1;
            if (gc.ListCsxm.Any( o=>o.DataType == EnumDataType.FenBu))
            {
                // FirstOrDefault cannot return null here, because Any just confirmed a matching
                // item exists.
                level = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }
            foreach (QingBiaoData qb in gc.ListCsxm)
            {
                if (qb.DataType == EnumDataType.FenBu)
                {
                    // Group row layout: blank index and code, left-aligned name, blank base and
                    // rate, right-aligned amount, then three blanks, nine cells in all.
                    pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleCont, null);
                    pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleCont, null);
                    pdfCommon.AddToCell(gbjcsTable, qb.DicData["Mc"], 1, 1, 0, 5, titleCont, null);
                    pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleCont, null);
                    pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleCont, null);
                    // The amount is rounded to four decimal places and turned into a string before
                    // ConvertToJe formats it; the same pattern is used for every amount in this
                    // table.
                    decHj = WriteCommon.ConvertToDecimal(qb.DicData["Hj"]);
                    pdfCommon.AddToCell(gbjcsTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(decHj, 4).ToString()), 1, 1, 2, 5, titleCont, null);
                    pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleCont, null);
                    pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleCont, null);
                    pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleCont, null);
                    // Only the direct children of a group are walked; items nested below a child
                    // produce no rows.
                    foreach (QingBiaoData qb2 in qb.Children)
                    {
                        // Post-increment shows the current number and then advances it, so the
                        // first detail row reads 1.
                        pdfCommon.AddToCell(gbjcsTable, (index++).ToString(), 1, 1, 1, 5, titleCont, null);
                        pdfCommon.AddToCell(gbjcsTable, qb2.DicData["Bh"], 1, 1, 1, 5, titleCont, null);
                        pdfCommon.AddToCell(gbjcsTable, qb2.DicData["Mc"], 1, 1, 0, 5, titleCont, null);
                        pdfCommon.AddToCell(gbjcsTable, qb2.DicData["Jsjc"], 1, 1, 0, 5, titleCont, null);
                        decFl = WriteCommon.ConvertToDecimal(qb2.DicData["Fl"]);
                        pdfCommon.AddToCell(gbjcsTable, WriteCommon.ConvertToFl(WriteCommon.MathRound(decFl, 4).ToString()), 1, 1, 2, 5, titleCont, null);
                        decHj = WriteCommon.ConvertToDecimal(qb2.DicData["Hj"]);
                        // The unrounded value is summed and the total is rounded once at the end,
                        // so the total can differ in the last digit from the sum of the displayed,
                        // rounded amounts.
                        decTotal += decHj;
                        pdfCommon.AddToCell(gbjcsTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(decHj, 4).ToString()), 1, 1, 2, 5, titleCont, null);
                        pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleCont, null);
                        pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleCont, null);
                        pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleCont, null);
                    }
                }
                else if (qb.DataType == EnumDataType.QingDan)
                {
                    // Same nine-cell layout as a child row; only the index, code, name, base, rate
                    // and amount columns carry data.
                    if (level == -1 || qb.Level == level)
                    {
                        pdfCommon.AddToCell(gbjcsTable, (index++).ToString(), 1, 1, 1, 5, titleCont, null);
                        pdfCommon.AddToCell(gbjcsTable, qb.DicData["Bh"], 1, 1, 1, 5, titleCont, null);
                        pdfCommon.AddToCell(gbjcsTable, qb.DicData["Mc"], 1, 1, 0, 5, titleCont, null);
                        pdfCommon.AddToCell(gbjcsTable, qb.DicData["Jsjc"], 1, 1, 0, 5, titleCont, null);
                        decFl = WriteCommon.ConvertToDecimal(qb.DicData["Fl"]);
                        pdfCommon.AddToCell(gbjcsTable, WriteCommon.ConvertToFl(WriteCommon.MathRound(decFl, 4).ToString()), 1, 1, 2, 5, titleCont, null);
                        decHj = WriteCommon.ConvertToDecimal(qb.DicData["Hj"]);
                        decTotal += decHj;
                        pdfCommon.AddToCell(gbjcsTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(decHj, 4).ToString()), 1, 1, 2, 5, titleCont, null);
                        pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleCont, null);
                        pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleCont, null);
                        pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleCont, null);
                    }
                }
            }
            //四舍五入的小数位默认为4位
            if (report.ReportTableSum.IsPrint)
            {
                // When ReportTableSum.IsPrint is false the table ends after its last data row and
                // decTotal is never shown.
                var titleSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                
                // The label spans the first five columns, then the amount and three blanks
                // complete the nine columns.
                pdfCommon.AddToCell(gbjcsTable, "合计", 1, 5, 1, 5, titleSum, null);
                pdfCommon.AddToCell(gbjcsTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(decTotal, 4).ToString()), 1, 1, 1, 5, titleSum, null);
                pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleSum, null);
                pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleSum, null);
                pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleSum, null);
            }

            // The table is added to the section before the page break is requested, so the next
            // report page starts on a new page after the table.
            pdfCommon.AddInSection(gbjcsTable, sec);
            sec.NewPage();
        }

        //投标（含造价咨询企业出具的成果文件）
        public static void WriteFy_ZB_LN(XmData xm,  Report report, PdfCommon pdfCommon)
        {
            // Unlike the table methods, this page receives no chapter; it creates one and adds it
            // to the document itself before drawing.
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            //写入直接内容
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned call below must stay between BeginText and the EndText at the
            // end of this method. Coordinates are PDF points measured from the bottom-left corner,
            // so smaller y values sit lower on the page.
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            string str;
            //每行显示18个字，显示工程名称等
            str = xm.Xmxx.Mc;
            // n is the number of characters per name line, and floors is the downward shift, 30
            // points per extra line, applied to the title and to long names below.
            int n=18,floors=0;
            // Ceiling division: a 40-character name gives 40 % 18 = 4, so 40 / 18 + 1 = 3 lines of
            // 18, 18 and 4 characters, and floors ends at 60. An empty name gives 0 lines, so no
            // name and no underline are drawn.
            int lines = str.Length % n == 0 ? (str.Length / n) : (str.Length / n + 1);
            //工程名称下标线
            string sLine = "".PadLeft(n*2, '_');
            for (int i = 0; i < lines; i++)
            {
                string str24="";
                // The last line takes the remainder, or a full 18 when the length is an exact
                // multiple: a 36-character name gives 2 lines and the last one is Substring(18,
                // 18).
                if (i == lines - 1)
                {
                    //最后一行，加上空格和工程二字
                    str24 = str.Substring(i * n, str.Length % n != 0 ? str.Length % n : n);
                    // sLine is changed only on the last pass and before it is drawn, so only the
                    // final underline gets the leading spaces and the trailing 工程 text.
                    sLine = "    " + sLine + "工程";
                }
                else
                {
                    str24 = str.Substring(i * n, n);
                    floors += 30;
                }
                // Lines are centered 18 points right of the page middle and stepped 50 points
                // down; the underline is drawn 2 points below its text line.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str24, pdfCommon.document.PageSize.Width / 2 + 18f, 762-i * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sLine, pdfCommon.document.PageSize.Width / 2 + 18f, 760 - i * 50, 0);
            }
            
            // 输入标题的内容用于设置title
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title moves down with floors: a 3-line name puts it at 580 - 60 = 520.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18f, 580-floors, 0);
            //招标人
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //招标人
            str = xm.Ztbxx.DicData["Zbr"] ;
            // The label sits at a fixed 420. A value of up to 10 characters is printed on its
            // underscores at 422; a longer one is split into the first 10 characters at 442 -
            // floors and the rest at 422 - floors, so a 25-character value with floors 0 prints 10
            // characters at 442 and 15 at 422.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 420, 0);
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 50+78, 422, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 50 + 75, 442-floors, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 50 + 75, 422-floors, 0);
            }
            //造价咨询人
            str = xm.Ztbxx.DicData["Zxr"];
            // Same split rule as the field on the left, placed in a second column starting 300
            // points from the page's left edge.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left +300, 420, 0);
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 300 + 94, 422, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 300 + 90, 442-floors, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 300 + 90, 422-floors, 0);
            }
            //法定代表人及授权人
            str = xm.Ztbxx.DicData["ZbrDb"];
            // A two-line label at 320 and 300; short values go at 302, long ones are split at 382
            // - floors and 362 - floors.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 320, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 300, 0);
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 29 + 95, 302, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 29 + 95, 382-floors, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 29 + 95, 362-floors, 0);
            }
            // Right-hand counterpart of the previous field, using the same 10-character split rule
            // and heights.
            str = xm.Ztbxx.DicData["ZxrDb"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 320, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 300, 0);
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 300 + 98, 302, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 300 + 98, 382-floors, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 300 + 98, 362-floors, 0);
            }
            //编制人及复核人
            str = xm.Ztbxx.DicData["Bzr"];
            // The bottom signature row follows the same pattern with its label at 180 and split
            // values at 202 - floors and 182 - floors.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 180, 0);
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left +50+ 80, 182, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 50+75, 202-floors, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 50+75, 182-floors, 0);
            }
            // Right-hand bottom field, starting 320 points from the left edge with the same rule.
            str = xm.Ztbxx.DicData["Fhr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 180, 0);
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 320 + 78, 182, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 320 + 73, 202-floors, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 320 + 73, 182-floors, 0);
            }

            //编制、复核时间
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 时 间：", pdfCommon.document.PageSize.Left + 42, 90, 0);
            // An empty value is printed as blank. Any other text is parsed by Convert.ToDateTime
            // under the current culture and reprinted as year, month and day, and text that does
            // not parse throws a FormatException.
            string ss = xm.Ztbxx.DicData["BzTime"];
            if (ss != "")
            {
                DateTime t = Convert.ToDateTime(ss);
                ss = t.ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ss, pdfCommon.document.PageSize.Left + 142, 90, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 时 间：", pdfCommon.document.PageSize.Left + 315, 90, 0);
            // Same empty-or-parse rule as the date before it.
            ss = xm.Ztbxx.DicData["FhTime"];
            if (ss != "")
                ss = Convert.ToDateTime(ss).ToString("yyyy年MM月dd日");
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ss, pdfCommon.document.PageSize.Left + 415, 90, 0);

            //盖章
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10 );
            // The 10-point stamp hints sit 10 points below each label row (410, 290, 170), beside
            // the underscore lines.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 50 +122, 410, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 390+50, 410, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 50+122, 290, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 390+50, 290, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖章)", pdfCommon.document.PageSize.Left + 50+88, 170, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖章)", pdfCommon.document.PageSize.Left + 50+360, 170, 0);
            // Closes the text block opened by BeginText.
            cb.EndText();

        }

        //材料单价表
        public static void WriteCbrclCe_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Builds a nine-column table from the ChengBaoRenCeCl items of gc.ListQtxmEx, using
            // the same page, section, title and project-line sequence as the first table.
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //确定标题位置
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            sec.Add(title);
            var titleFc = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var titleCont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //工程名称
            Phrase Gcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk gcName = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Gcmc.Add(gcName);
            sec.Add(Gcmc);

            // Nine widths: 1 for the index, 4 for the name and specification, 2 for each remaining
            // column.
            float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            //生成表格
            PdfPTable gbjcsTable = pdfCommon.CreatePDFTable(widths);
            gbjcsTable.HeaderRows = 1;
            //表头
            pdfCommon.AddToCell(gbjcsTable, "序号", 1, 1, 1, 5, titleFc, null);
            pdfCommon.AddToCell(gbjcsTable, "名称、规格、型号", 1, 1, 1, 5, titleFc, null);
            pdfCommon.AddToCell(gbjcsTable, "单位", 1, 1, 1, 5, titleFc, null);
            pdfCommon.AddToCell(gbjcsTable, "数量", 1, 1, 1, 5, titleFc, null);
            pdfCommon.AddToCell(gbjcsTable, "风险系数(%)", 1, 1, 1, 5, titleFc, null);
            pdfCommon.AddToCell(gbjcsTable, "基准单价\n(元)", 1, 1, 1, 5, titleFc, null);
            pdfCommon.AddToCell(gbjcsTable, "投标单价\n(元)", 1, 1, 1, 5, titleFc, null);
            pdfCommon.AddToCell(gbjcsTable, "发承包人确认单价(元)", 1, 1, 1, 5, titleFc, null);
            pdfCommon.AddToCell(gbjcsTable, "备注", 1, 1, 1, 5, titleFc, null);

            QingBiaoData qb = null;
            // ToList materializes the filtered items so the loop below can index them; an empty
            // result leaves only the header and the optional total row.
            var qblist = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.ChengBaoRenCeCl).ToList();
            for (int i = 0; i < qblist.Count(); i++)
            {
                qb = qblist[i];
                // The row number comes from the item's Xh value rather than from a counter.
                pdfCommon.AddToCell(gbjcsTable, qb.DicData["Xh"], 1, 1, 1, 5, titleCont, null);
                // Name and Gg are joined by a space, so an empty Gg leaves a trailing space.
                pdfCommon.AddToCell(gbjcsTable, qb.DicData["Mc"]+" "+qb.DicData["Gg"], 1, 1, 0, 5, titleCont, null);
                pdfCommon.AddToCell(gbjcsTable, qb.DicData["Dw"], 1, 1, 1, 5, titleCont, null);
                // Only the quantity is rounded first, to six places; the three price columns pass
                // their raw strings straight to ConvertToJe.
                pdfCommon.AddToCell(gbjcsTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qb.DicData["Sl"]),6).ToString()), 1, 1, 2, 5, titleCont, null);
                pdfCommon.AddToCell(gbjcsTable, WriteCommon.ConvertToJe(qb.DicData["Fxxs"]), 1, 1, 2, 5, titleCont, null);
                pdfCommon.AddToCell(gbjcsTable, WriteCommon.ConvertToJe(qb.DicData["JzDj"]), 1, 1, 2, 5, titleCont, null);
                pdfCommon.AddToCell(gbjcsTable, WriteCommon.ConvertToJe(qb.DicData["TbDj"]), 1, 1, 2, 5, titleCont, null);
                // The confirmation price column is always printed blank.
                pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 1, 5, titleCont, null);
                pdfCommon.AddToCell(gbjcsTable, qb.DicData["Bz"], 1, 1, 0, 5, titleCont, null);
            }

            if (report.ReportTableSum.IsPrint)
            {
                var titleSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label spans four columns and five empty cells complete the nine; this table
                // computes no total, so the row carries only the label.
                pdfCommon.AddToCell(gbjcsTable, "合计", 1, 4, 1, 5, titleSum, null);
                pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 0, 5, titleCont, null);
                pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 0, 5, titleCont, null);
                pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 0, 5, titleCont, null);
                pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 0, 5, titleCont, null);
                pdfCommon.AddToCell(gbjcsTable, "", 1, 1, 0, 5, titleCont, null);
            }

            pdfCommon.AddInSection(gbjcsTable, sec);
            sec.NewPage();
        }

        //规费安全费
        public static void WriteGfsj_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Builds a six-column table from gc.ListGfsj in which one item type supplies the total
            // instead of a row.
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //确定标题位置
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            sec.Add(title);
            var titleFc = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var titleCont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //工程名称
            Phrase Gcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk gcName = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Gcmc.Add(gcName);
            sec.Add(Gcmc);

            // Six widths: 1 for the index, 5 each for name and calculation base, 2 for base
            // amount, rate and amount.
            float[] widths = { 1f, 5f, 5f, 2f, 2f, 2f};
            //生成表格
            PdfPTable gbjcsTable = pdfCommon.CreatePDFTable(widths);
            gbjcsTable.HeaderRows = 1;
            //表头
            pdfCommon.AddToCell(gbjcsTable, "序号", 1, 1, 1, 5, titleFc, null);
            pdfCommon.AddToCell(gbjcsTable, "项目名称", 1, 1, 1, 5, titleFc, null);
            pdfCommon.AddToCell(gbjcsTable, "计算基础", 1, 1, 1, 5, titleFc, null);
            pdfCommon.AddToCell(gbjcsTable, "计算基数", 1, 1, 1, 5, titleFc, null);
            pdfCommon.AddToCell(gbjcsTable, "计算费率(％)", 1, 1, 1, 5, titleFc, null);
            pdfCommon.AddToCell(gbjcsTable, "金额（元）", 1, 1, 1, 5, titleFc, null);

            // Hj starts at 0, so the total row shows zero when no item has Fylb "3".
            decimal Hj;
            Hj = 0;
            foreach (QingBiaoData qb in gc.ListGfsj)
            {
                // An item whose Fylb is exactly the string "3" is not drawn; its Hj becomes the
                // total. If several match, the last one read wins.
                if (qb.DicData["Fylb"] == "3")
                {
                    Hj = WriteCommon.ConvertToDecimal(qb.DicData["Hj"]);
                    continue;
                }
                pdfCommon.AddToCell(gbjcsTable, qb.DicData["Xh"], 1, 1, 1, 5, titleCont, null);
                pdfCommon.AddToCell(gbjcsTable, qb.DicData["Mc"], 1, 1, 0, 5, titleCont, null);
                pdfCommon.AddToCell(gbjcsTable, qb.DicData["Jsjc"], 1, 1, 0, 5, titleCont, null);
                pdfCommon.AddToCell(gbjcsTable, WriteCommon.ConvertToJe(qb.DicData["Js"]), 1, 1, 2, 5, titleCont, null);
                // The rate is rounded to four places before ConvertToFl, while base and amount
                // pass their raw strings to ConvertToJe.
                pdfCommon.AddToCell(gbjcsTable, WriteCommon.ConvertToFl(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qb.DicData["Fl"]), 4).ToString()), 1, 1, 2, 5, titleCont, null);
                pdfCommon.AddToCell(gbjcsTable, WriteCommon.ConvertToJe(qb.DicData["Hj"]), 1, 1, 2, 5, titleCont, null);
            }
            if (report.ReportTableSum.IsPrint)
            {
                var titleSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // A five-column label plus one amount cell fills the six columns; the total is
                // rounded to two places, unlike the four places used in the other tables.
                pdfCommon.AddToCell(gbjcsTable, "合计", 1, 5, 1, 5, titleSum, null);
                pdfCommon.AddToCell(gbjcsTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(Hj, 2).ToString()), 1, 1, 2, 5, titleSum, null);
            }

            // Adds the table to the section, then requests a page break so the next report starts
            // on a new page.
            pdfCommon.AddInSection(gbjcsTable, sec);
            sec.NewPage();
        }
    }
}
