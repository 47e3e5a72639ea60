/*
 * Draws Hunan-format report pages into a PDF with iTextSharp: a cover page placed at fixed
 * coordinates, and pages that tabulate a direct-cost indicator for each bill item. The cover wraps
 * the project name into 18-character rows. The counter tens grows by 30 for each extra row, and
 * every later element is shifted down by tens. WriteZjfysb_HN and WriteZjfysbCs_HN each open a new
 * page and a section under the given chapter, build an 11-column table, and hand each selected GCL
 * item to a helper that appends that item's rows. InsertZjfysb_HN sums six fee fields per child
 * item. It also prices each child's resource consumption against the project's resource summary
 * list.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using System.Data;


namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
       
        /// <summary>
        /// 封面  湖南
        /// </summary>
        public static void WriteZBCover1_HN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Starts a fresh page and adds a chapter titled report.ReportChapter before anything
            // is drawn, so the cover page sits under that chapter; everything visible below is
            // drawn directly at absolute positions.
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            // Direct content places text in points measured from the bottom-left corner of the
            // page; BeginText here and EndText at the end must bracket every ShowTextAligned call
            // in between.
            iTextSharp.text.pdf.PdfContentByte pc = pdfCommon.pdfwriter.DirectContent;
            pc.BeginText();

            pc.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // Heading centred at half the page width plus 18 points, near the top at y = 800; the
            // same x offset centres every centred line on this cover.
            pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, report.ReportChapter, pdfCommon.document.PageSize.Width / 2 + 18, 800, 0);

            pc.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            #region 项目名称太长
            // The project name is cut into rows of step = 18 characters; tens adds 30 for each row
            // except the last, and everything from the title down is pushed lower by tens.
            string str = xm.Xmxx.Mc;
            int step = 18;
            int tens = 0;

            // Ceiling division: a 40-character name gives 40 % 18 = 4, so row = 40 / 18 + 1 = 3
            // and tens ends at 60; an empty name gives row = 0, nothing is drawn and tens stays 0.
            int row = str.Length % step == 0 ? str.Length / step : str.Length / step + 1;
            // temp starts as 36 underscores and is drawn under each name row as an underline.
            string temp = "".PadLeft(step * 2, '_');
            string temp2 = "";

            for (int i = 0; i < row; i++)
            {
                temp2 = "";
                // The last row takes the remainder (4 characters in the 40-character example), or
                // a full 18 when the length divides evenly; only its underline gets four leading
                // spaces and the suffix 工程, so earlier rows keep the plain underline.
                if (i == row - 1)
                {
                    temp2 = str.Substring(i * step, (str.Length % step) != 0 ? (str.Length % step) : step);
                    temp = "    " + temp + "工程";
                }
                else
                {
                    temp2 = str.Substring(i * step, step);
                    tens += 30;
                }
                // Rows are spaced 50 points apart starting at y = 762; the underline goes 2 points
                // lower, so the text sits just above it.
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, temp2, pdfCommon.document.PageSize.Width / 2 + 18, 762 - (int)i * 50, 0);
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, temp, pdfCommon.document.PageSize.Width / 2 + 18, 760 - (int)i * 50, 0);
            }

            #endregion
            // Title uses the report's own font size and is placed at 580 - tens, e.g. y = 520 for
            // the 40-character name (tens = 60).
            pc.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - tens, 0);

            pc.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // Label and blank line at y = 460 - tens; the name itself starts at left + 125 with a
            // baseline 2 points higher (462), so it rests on the underscores.
            pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 460 - tens, 0);
            //添加招标人名
            str = xm.Ztbxx.DicData["Zbr"];
            // Long names are split into 10-character lines stacked upward in 20-point steps, so
            // the last piece always stays on the underline: 25 characters give characters 0–9 at
            // 502, 10–19 at 482 and 20–24 at 462 (each minus tens).
            if (str.Length <= 10)
            {
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 125, 462 - tens, 0);
            }
            else if (str.Length <= 20)
            {
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 482 - tens, 0);
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 125, 462 - tens, 0);
            }
            else
            {
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 502 - tens, 0);
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(10, 10), pdfCommon.document.PageSize.Left + 125, 482 - tens, 0);
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(20), pdfCommon.document.PageSize.Left + 125, 462 - tens, 0);
            }

            // Same layout as the tenderer block, moved to left + 300 for the label and left + 390
            // for the value.
            pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 460 - tens, 0);
            //添加造价咨询人名
            str = xm.Ztbxx.DicData["Zxr"];
            // Identical 10/20-character splitting rule as above, anchored at x = left + 390.
            if (str.Length <= 10)
            {
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 390, 462 - tens, 0);
            }
            else if (str.Length <= 20)
            {
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 390, 482 - tens, 0);
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 390, 462 - tens, 0);
            }
            else
            {
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 390, 502 - tens, 0);
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(10, 10), pdfCommon.document.PageSize.Left + 390, 482 - tens, 0);
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(20), pdfCommon.document.PageSize.Left + 390, 462 - tens, 0);
            }


            // Two-line label: its first line at 360 and the blank line at 340, both minus tens.
            pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 360 - tens, 0);
            pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 340 - tens, 0);
            //招标人的法定代表人或授权人
            str = xm.Ztbxx.DicData["ZbrDb"];
            // Only two lines are used here: up to 10 characters on the underline at 342, otherwise
            // the first 10 go 20 points higher at 362 and the whole remainder, however long, goes
            // at 342.
            if (str.Length <= 10)
            {
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 124, 342 - tens, 0);
            }
            else
            {
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 362 - tens, 0);
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 124, 342 - tens, 0);
            }

            // Right-hand copy of the representative label block, at left + 300.
            pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 360 - tens, 0);
            pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 340 - tens, 0);
            //造价咨询人
            str = xm.Ztbxx.DicData["ZxrDb"];
            // Same two-line rule as the left-hand representative, with the value at x = left +
            // 398.
            if (str.Length <= 10)
            {
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 398, 342 - tens, 0);
            }
            else
            {
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 362 - tens, 0);
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 398, 342 - tens, 0);
            }
            // Compiler line at y = 220 - tens; the name follows the two-line rule with its
            // baseline at 222.
            pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 220 - tens, 0);
            //编制人
            str = xm.Ztbxx.DicData["Bzr"];
            if (str.Length <= 10)
            {
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 125, 222 - tens, 0);
            }
            else
            {
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 242 - tens, 0);
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 125, 222 - tens, 0);
            }



            // Reviewer label at left + 320 while the value starts at left + 393, matching where
            // the underscores begin after the wider label.
            pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 220 - tens, 0);
            //复核人
            str = xm.Ztbxx.DicData["Fhr"];
            if (str.Length <= 10)
            {
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 393, 222 - tens, 0);
            }
            else
            {
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 393, 242 - tens, 0);
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 393, 222 - tens, 0);
            }


            #region 填入日期
            //日期填写
            str = xm.Ztbxx.DicData["BzTime"];
            // An empty date prints the label with blank year, month and day slots to be filled by
            // hand; otherwise the text is parsed with Convert.ToDateTime (current culture) and
            // reformatted as a four-digit year with two-digit month and day.
            if (str.Length == 0)
            {
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "编制时间:  年  月  日", pdfCommon.document.PageSize.Left + 42, 130 - tens, 0);
            }
            else
            {
                DateTime mOrderDate2 = Convert.ToDateTime(str);
                string strBZTime_1 = "编制时间:" + mOrderDate2.ToString("yyyy年MM月dd日");
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, strBZTime_1, pdfCommon.document.PageSize.Left + 42, 130 - tens, 0);
            }

            // Same empty-or-parse rule for the review date, drawn at left + 315 on the same y as
            // the compile date.
            str = xm.Ztbxx.DicData["FhTime"];
            if (str.Length == 0)
            {
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "复 核 时 间：  年  月  日", pdfCommon.document.PageSize.Left + 315, 130 - tens, 0);
            }
            else
            {
                DateTime mOrderDate2 = Convert.ToDateTime(str);
                string strFHTime_1 = "复 核 时 间：" + mOrderDate2.ToString("yyyy年MM月dd日");
                pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, strFHTime_1, pdfCommon.document.PageSize.Left + 315, 130 - tens, 0);
            }

            #endregion
            // 10-point captions placed 10 points below each blank line (450 under 460, 330 under
            // 340, 210 under 220), all shifted by tens like the lines they belong to.
            pc.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 450 - tens, 0);
            pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 450 - tens, 0);

            pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 330 - tens, 0);

            pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 330 - tens, 0);

            pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 210 - tens, 0);


            pc.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 210 - tens, 0);
            // Closes the text block opened above; no further text may be shown on pc after this
            // without another BeginText.
            pc.EndText();
        }


        /// <summary>
        /// 综合费用
        /// </summary>
        public static void WriteZjfysb_HN(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Each call starts its own page and creates section 1 under the caller's chapter, so
            // these tables appear as subsections of that chapter.
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, Convert.ToInt32(1), chap);

            // Font for the heading lines above the table; table cells use tableContentFont.
            Font fontsmall = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font tableheaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            //章节标题
            Paragraph para1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para1.Alignment = Element.ALIGN_CENTER;
            sec.Add(para1);
            sec.Add(new Paragraph("\n", fontsmall));
            // Project name line; the lot (标段) label is printed with nothing after it.
            sec.Add(new Paragraph("工程名称：" + gc.Mc + "      标段：", fontsmall));
            sec.Add(new Paragraph("\n", fontsmall));
            //计算表格
            float[] widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable t = pdfCommon.CreatePDFTable(widths);
            // Rows are written only when the project has resource summary entries; otherwise an
            // empty table is still added to the section.
            if (gc.ListRcjhzMx.Count > 0)
            {
                // Only items of data type GCL from the sub-item list get a block; each block is
                // followed by a borderless two-newline spacer row.
                foreach (QingBiaoData item in gc.ListFbfx.Where(p => p.DataType == EnumDataType.GCL))
                {
                    InsertZjfysb_HN(item, gc, t, pdfCommon, tableContentFont);
                    pdfCommon.AddCellNoBoard(t, "\n\n", tableContentFont, 1, 11);
                }
            }
            pdfCommon.AddInSection(t, sec);

            sec.NewPage();
           
        }

      /// <summary>
      /// Writes one item block: a header row with code, name, unit, quantity and the direct-cost
      /// indicator, a three-row column header, one row per child item, and a running-total row.
      /// </summary>
      private static void InsertZjfysb_HN(QingBiaoData qd, Dwgc gc, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            //序号 清单编码 名称 单位 数量 单价 合价
            pdfCommon.AddToCell(table, "清单编码", 1, 1, 1, 5, tableContentFont);
            // The first row is 9 columns (the name value spans 2); the indicator label and value
            // added below complete it to 11.
            pdfCommon.AddToCell(table, qd.Bh, 1, 1, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "名称", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Mc, 1, 2, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Dw, 1, 1, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Sl.ToString(), 1, 1, 1, 5, tableContentFont);
            // hj is the item's total direct cost: for every child, the six fee fields are summed
            // (a blank string counts as 0) and multiplied by the child's quantity.
            decimal hj = 0;
            foreach (QingBiaoData item in qd.Children)
            {
                decimal rgf = Convert.ToDecimal(item.DicData["Rgf"] == "" ? "0" : item.DicData["Rgf"]);
                decimal jxf = Convert.ToDecimal(item.DicData["Jxf"] == "" ? "0" : item.DicData["Jxf"]);
                decimal fcf = Convert.ToDecimal(item.DicData["Fcf"] == "" ? "0" : item.DicData["Fcf"]);
                decimal zcf = Convert.ToDecimal(item.DicData["Zcf"] == "" ? "0" : item.DicData["Zcf"]);
                decimal sbf = Convert.ToDecimal(item.DicData["Sbf"] == "" ? "0" : item.DicData["Sbf"]);
                decimal qtclf = Convert.ToDecimal(item.DicData["Qtclf"] == "" ? "0" : item.DicData["Qtclf"]);
                hj += (rgf + jxf + fcf + zcf + sbf + qtclf) * item.Sl;
            }
            decimal hejidanjia = 0;
            // Unit indicator = hj / item quantity, e.g. one child with fees summing to 12.5 and Sl
            // 4 gives hj = 50, and item Sl 10 gives 5.00; a zero quantity leaves the indicator at
            // 0 instead of dividing.
            if (qd.Sl != 0)
            { hejidanjia = hj / qd.Sl; }
            pdfCommon.AddToCell(table, "直接费用指标", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.MathRound(hejidanjia, 2).ToString(), 1, 1, 2, 5, tableContentFont);
            // Three-row header: code, name, unit and quantity span three rows; base-period price
            // spans 2 columns and market price 5; the second row gives unit price/subtotal pairs
            // plus a 3-column "of which" block; the third names labour, material and machinery.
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

           

            
            // Running totals for the base-period subtotal and its labour, material and machinery
            // parts; they feed the final row only.
            decimal mysmj = 0, rgfmysm = 0, clfmysm = 0, jxfmysm = 0;
            foreach (QingBiaoData item in qd.Children)
            {
                decimal xiaoji = 0;
                // xiaoji is the market unit price: each resource consumption is matched by RcjId
                // to the first entry in the project summary list, and entries without a match add
                // nothing.
                foreach (QingBiaoData rcjhl in item.ListRcj)
                {
                    QingBiaoData rcjmx1 = gc.ListRcjhzMx.Where(p => p.RcjId == rcjhl.RcjId).FirstOrDefault();
                    if (rcjmx1 != null)
                    {
                        // Each price × consumption product is rounded to 2 places before summing,
                        // e.g. 3.456 × 2 = 6.912 adds 6.91.
                        xiaoji += WriteCommon.MathRound(rcjmx1.Dj * rcjhl.Sl, 2);
                    }
                }
                decimal rgf = Convert.ToDecimal(item.DicData["Rgf"] == "" ? "0" : item.DicData["Rgf"]);
                decimal jxf = Convert.ToDecimal(item.DicData["Jxf"] == "" ? "0" : item.DicData["Jxf"]);
                decimal fcf = Convert.ToDecimal(item.DicData["Fcf"] == "" ? "0" : item.DicData["Fcf"]);
                decimal zcf = Convert.ToDecimal(item.DicData["Zcf"] == "" ? "0" : item.DicData["Zcf"]);
                decimal sbf = Convert.ToDecimal(item.DicData["Sbf"] == "" ? "0" : item.DicData["Sbf"]);
                decimal qtclf = Convert.ToDecimal(item.DicData["Qtclf"] == "" ? "0" : item.DicData["Qtclf"]);

                // Base-period unit price is the sum of the same six fee fields used for hj.
                decimal dingej = rgf + jxf + fcf + zcf + sbf + qtclf;

                pdfCommon.AddToCell(table, item.Bh, 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                pdfCommon.AddToCell(table, item.Dw, 1, 1, 1, 5, tableContentFont);
                // Eleven cells per child row: code, name (left-aligned), unit, quantity, market
                // unit price and subtotal, base unit price and subtotal, then the labour, material
                // and machinery amounts.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Sl.ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(xiaoji, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(xiaoji * item.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dingej, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dingej * item.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf * item.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // The material column lumps together the four fields fcf, zcf, sbf and qtclf;
                // labour and machinery each come from a single field.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((fcf + zcf + sbf + qtclf) * item.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf * item.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);


                // Totals add the already-rounded row values, so the total row equals the sum of
                // the figures printed above it rather than a rounding of the unrounded sum.
                mysmj += WriteCommon.MathRound(dingej * item.Sl, 2);
                rgfmysm += WriteCommon.MathRound(rgf * item.Sl, 2);
                clfmysm += WriteCommon.MathRound((fcf + zcf + sbf + qtclf) * item.Sl, 2);
                jxfmysm += WriteCommon.MathRound(jxf * item.Sl, 2);
            }
            // The label spans 7 columns, so the four totals land under base subtotal, labour,
            // material and machinery; the market-price subtotal column has no total.
            pdfCommon.AddToCell(table, "累    计(元)", 1, 7, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(mysmj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgfmysm, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfmysm, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxfmysm, 2).ToString()), 1, 1, 2, 5, tableContentFont);
        }

        /// <summary>
        /// 措施费用
        /// </summary>
        public static void WriteZjfysbCs_HN(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Same page layout as WriteZjfysb_HN, but for measure items.
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, Convert.ToInt32(1), chap);

            Font fontsmall = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font tableheaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            //章节标题
            Paragraph para1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para1.Alignment = Element.ALIGN_CENTER;
            sec.Add(para1);
            sec.Add(new Paragraph("\n", fontsmall));
            sec.Add(new Paragraph("工程名称：" + gc.Mc + "      标段：", fontsmall));
            sec.Add(new Paragraph("\n", fontsmall));
            //计算表格
            float[] widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable t = pdfCommon.CreatePDFTable(widths);
            // As above, rows are added only when the project's resource summary list is non-empty.
            if (gc.ListRcjhzMx.Count > 0)
            {
                // Selects measure items of data type GCL whose Cslb equals 2 and writes each block
                // through InsertZjfysbCs_HN, followed by the same spacer row.
                foreach (QingBiaoData item in gc.ListCsxm.Where(p => p.DataType == EnumDataType.GCL && p.Cslb == 2))
                {
                    InsertZjfysbCs_HN(item, gc, t, pdfCommon, tableContentFont);
                    pdfCommon.AddCellNoBoard(t, "\n\n", tableContentFont, 1, 11);
                }
            }
            // The table is added and the section ends its page whether or not any rows were
            // written.
            pdfCommon.AddInSection(t, sec);

            sec.NewPage();
            
        }
    }
}
