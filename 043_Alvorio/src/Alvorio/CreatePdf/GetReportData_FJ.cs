/*
 * Lays out two kinds of report pages with iTextSharp. WriteFy_TB_QH draws a cover page straight
 * onto the PDF content stream at fixed coordinates. It reads values from xm's dictionaries and
 * uses writeMultirow to wrap long values into stacked rows. WriteZhdj_QH builds a titled section
 * with one twelve-column table for each qualifying entry in gc.ListFbfx and gc.ListCsxm. Each
 * table is filled in a fixed order: InsertXM adds the header pair row, then a caption cell, then
 * InsertDeBt adds column headings, then InsertDeData adds one row per child plus total rows, then
 * InsertClfMx is called.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using PdfWriting;
using ReportModels;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// Splits strTemp into chunks of num characters and draws each chunk left-aligned at x. The
        /// chunks are stacked upward from baseline y, so the first chunk ends up highest. An empty
        /// string draws nothing, and num of 0 throws DivideByZeroException.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // Gives the row count, rounded up. Example: with 60 characters and num 28, 60 % 28 is
            // 4, so n is 60 / 28 + 1 = 3.
            int n = (strTemp.Length % num == 0) ? (strTemp.Length / num) : (strTemp.Length / num + 1);
            for (int i = 0; i < n; i++)
            {
                string rowtext = "";
                if (i == n - 1)
                {
                    // The last chunk takes the remainder, or a full num when the length divides
                    // evenly. With 60 characters and num 28, rows 0 and 1 hold 28 characters each
                    // and row 2 holds 4.
                    rowtext = strTemp.Substring(i * num, (strTemp.Length % num == 0) ? (num) : (strTemp.Length % num));
                }
                else
                {
                    rowtext = strTemp.Substring(i * num, num);
                }
                // Row i is drawn at y + 2 + lineheight * (n - i - 1). With n 3 and lineheight 14,
                // rows sit at y+30, y+16 and y+2, so the text rises above y instead of dropping
                // below it.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, rowtext, x, y + 2 + lineheight * (n - i - 1), 0);
            }

        }

        /// <summary>
        /// 福建建设部分转换成页面布局更改格式的部分
        /// </summary>
        public static void WriteFy_TB_QH(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            pdfCommon.NextSection(1);
            Chapter fmChapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(fmChapter);

            // The direct content writes at absolute page coordinates, outside the document's
            // flowing layout. The BeginText here must stay paired with the EndText at the end of
            // the method.
            PdfContentByte cb = pdfCommon.Writer.DirectContent;
            cb.BeginText();
            int r = 25;
            int lines = 14;
            // y is the baseline in page units measured from the bottom edge. Each field below
            // moves it down by a fixed gap.
            float y = 760;

            //标题
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);// 设置字体和字号
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2, y, 0);
            //项目名称
            string itemvalue = xm.Ztbxx.DicData["F_XMMC"];
            // The 95-unit gap above this field has to hold the rows that writeMultirow stacks
            // upward. For example, 150 characters at 28 per row make 6 rows, which reach 2 + 14 *
            // 5 = 72 units above y.
            y -= 95;
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称:", 35, y, 0);
            r = 28;
            // Values longer than 150 characters switch to 10-point text, 40 characters per row and
            // 10-unit spacing. Shorter values keep 15 points, 28 per row and 14 spacing. The next
            // field sets 15 points again before it draws its label.
            if (itemvalue.Length > 150)
            {
                cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                r = 40; lines = 10;
            }
            writeMultirow(cb, itemvalue, r, 125, y, lines);

            //项目编号
            itemvalue = xm.Xmxx.Mc;
            // The font is set again here because the previous field may have left the content
            // stream at 10 points.
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            lines = 14;
            y -= 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编码:", 35, y, 0);
            r = 28;
            if (itemvalue.Length > 150)
            {
                cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                r = 40; lines = 10;
            }
            writeMultirow(cb, itemvalue, r, 125, y, lines);
            //工程造价
            itemvalue = xm.Ztbxx.DicData["F_GCZJHJ"];
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            lines = 14;
            y -= 30;

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程造价（小写）:", pdfCommon.PdfDocument.PageSize.Left + 35, y, 0);
            // The value is drawn 2 units above its label, which matches the +2 that writeMultirow
            // adds to its bottom row.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, itemvalue, pdfCommon.PdfDocument.PageSize.Left + 225, y + 2, 0);

            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            lines = 14;
            y -= 30;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程造价（大写）:", pdfCommon.PdfDocument.PageSize.Left + 35, y, 0);

            // Turns the numeric text into its written-amount form through WriteCommon.MoneyChange,
            // and the result is then wrapped at 28 characters. Convert.ToDecimal throws
            // FormatException when the text is not a number.
            itemvalue = WriteCommon.MoneyChange(Convert.ToDecimal(itemvalue));

            writeMultirow(cb, itemvalue, 28, pdfCommon.PdfDocument.PageSize.Left + 225, y, lines);
            //效益编号
            itemvalue = xm.Ztbxx.DicData["F_XYBH"];

            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            lines = 14;
            y -= 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "效益编号:", 35, y, 0);
            r = 28;
            if (itemvalue.Length > 150)
            {
                cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                r = 40; lines = 10;
            }
            writeMultirow(cb, itemvalue, r, 125, y, lines);

            itemvalue = xm.Ztbxx.DicData["F_LXBH"];
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            lines = 14;
            y -= 105;
            // This label takes two lines: the first sits 20 units above the baseline that the
            // wrapped value shares.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "立项编码:", 35, y + 20, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（批准文号）:", 35, y, 0);
            r = 28;
            if (itemvalue.Length > 150)
            {
                cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                r = 40; lines = 10;
            }
            writeMultirow(cb, itemvalue, r, 125, y, lines);

            // itemvalue is empty here, so writeMultirow computes n as 0 and only the label is
            // drawn.
            itemvalue = "";
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            lines = 14;
            y -= 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "开（完）工日期:", 35, y, 0);
            r = 28;
            if (itemvalue.Length > 150)
            {
                cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                r = 40; lines = 10;
            }
            writeMultirow(cb, itemvalue, r, 125, y, lines);


            lines = 14;
            y = y - 80;
            itemvalue = "";
            if (itemvalue != "")
            {
                itemvalue = Convert.ToDateTime(itemvalue).ToString("yyyy年MM月dd日");
            }
            string itemstr = "开（完）工日期:" + itemvalue;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, itemstr, 35, y, 0);

            // y is reset to a fixed 382 whatever the fields above used. The three stamp labels in
            // the right half therefore always land at 382, 277 and 172.
            y = 382;
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建设单位(章):", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, y, 0);
            y -= 105;

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目法人(章):", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, y, 0);
            y -= 105;

            // This label starts 15 units further left than the two above it, because its x offset
            // is −35 rather than −20.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "主管负责人(章):", pdfCommon.PdfDocument.PageSize.Width / 2 - 35, y, 0);



            // Closes the text block opened at the start of the method. Any drawing added after
            // this point would need a new BeginText.
            cb.EndText();
        }

        /// <summary>
        /// 福建建设部分转换成单机设备表格格式的部分
        /// </summary>
        public static void WriteZhdj_QH(ReportData gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon, string DQInfo)
        {
            pdfCommon.NextSection(1);
            // The section is created under chap at title level 1, and every table below is
            // appended to this one section.
            Section section = pdfCommon.AddSection2(report.ReportChapter, 1, chap);//设置标题级数
            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.GetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            // In iTextSharp an Alignment of 1 centres the title, and the 0 used for para2 aligns
            // left.
            para.Alignment = 1;
            section.Add(para);

            Paragraph para2 = new Paragraph("【工程名称】" + gc.Mc + "(【建设地点】" + gc.Bh + "）", pdfCommon.GetFont("宋体", 9, 0, iTextSharp.text.Color.BLACK));
            para2.Alignment = 0;
            section.Add(para2);

            // There are twelve equal columns. In the rows built by InsertXM and InsertDeData, the
            // fourth argument of the AddTableCell calls adds up to 12 per row.
            float[] widthsd = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };

            PdfPTable table = null;

            Font headerFont = pdfCommon.GetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentFont = pdfCommon.GetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //分部工程
            foreach (QingBiaoData fbfxQd in gc.ListFbfx.Where(p => p.Enough == true))
            {
                table = pdfCommon.CreateTable(widthsd);

                InsertXM(pdfCommon, table, fbfxQd, headerFont);
                pdfCommon.AddTableCell(table, "直接费(元)", 1, 15, 1, 5, contentFont);
                InsertDeBt(pdfCommon, table, contentFont);
                InsertDeData(pdfCommon, table, fbfxQd, contentFont, DQInfo);
                InsertClfMx(gc, pdfCommon, table, fbfxQd, contentFont);
                pdfCommon.AddElementToSection(table, section);
            }

            //措施项目
            foreach (QingBiaoData csxm in gc.ListCsxm.Where(p => p.Enough == true))
            {
                // Entries whose Hj is zero are skipped, so they produce no table.
                if (csxm.Hj == 0)
                {
                    continue;
                }
                table = pdfCommon.CreateTable(widthsd);

                InsertXM(pdfCommon, table, csxm, headerFont);
                pdfCommon.AddTableCell(table, "直接费(元)", 1, 12, 1, 5, contentFont);
                InsertDeBt(pdfCommon, table, contentFont);
                InsertDeData(pdfCommon, table, csxm, contentFont, DQInfo);
                InsertClfMx(gc, pdfCommon, table, csxm, contentFont);
                pdfCommon.AddElementToSection(table, section);
            }

            // Starts a new page after all the tables, so whatever is added next begins on a fresh
            // page.
            section.NewPage();
        }

        /// <summary>
        /// Writes four label/value pairs, each value taken from fbfxQd.DicData. The first four
        /// cells use the second span argument 2 and the last four use 1, so the pairs total 12.
        /// Only the last value is formatted through WriteCommon.ConvertToJe.
        /// </summary>
        private static void InsertXM(PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            pdfCommon.AddTableCell(table, "项目名称", 1, 2, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, fbfxQd.DicData["F_DEBH"], 1, 2, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "项目编码", 1, 2, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, fbfxQd.DicData["F_DEMC"], 1, 2, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "单项工程名称", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, fbfxQd.DicData["F_DEDW"], 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "单项工程编码", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["F_DXGCBH"]), 1, 1, 1, 5, tableFont);

        }

        /// <summary>
        /// Writes the column headings. Four single cells come first, then two nested four-column
        /// tables. Each nested table has a title that spans its four columns above four
        /// sub-headings, and each is placed into the outer table with AddElementCell and the
        /// arguments 1, 4.
        /// </summary>
        private static void InsertDeBt(PdfReportWriter pdfCommon, PdfPTable table, Font tableFont)
        {
            pdfCommon.AddTableCell(table, "定额人工费(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "辅材费(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "安装费(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "机械费(元)", 1, 1, 1, 5, tableFont);

            float[] widthsd = { 1f, 1f, 1f, 1f };
            PdfPTable t_fcf1 = pdfCommon.CreateTable(widthsd);
            pdfCommon.AddTableCell(t_fcf1, "主要材料费(元)", 1, 4, 1, 5, tableFont);
            pdfCommon.AddTableCell(t_fcf1, "运杂费(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(t_fcf1, "运输保险费(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(t_fcf1, "采购保管费(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(t_fcf1, "合计(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddElementCell(table, t_fcf1, 1, 4);

            PdfPTable t_fcf2 = pdfCommon.CreateTable(widthsd);
            pdfCommon.AddTableCell(t_fcf2, "未计价材料费(元)", 1, 4, 1, 5, tableFont);
            pdfCommon.AddTableCell(t_fcf2, "运杂费(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(t_fcf2, "运输保险费(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(t_fcf2, "采购保管费(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(t_fcf2, "合计(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddElementCell(table, t_fcf2, 1, 4);

        }
        /// <summary>
        /// Adds one row per child of fbfxQd whose Justique is set, and then the total rows. The
        /// totals are read from fbfxQd's own DicData and are not summed from the child rows.
        /// </summary>
        private static void InsertDeData(PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont, string DQInfo)
        {

            // These variables are overwritten for each child, so inside the loop they hold only
            // that child's values. The exceptions are the Heji accumulators updated further down.
            decimal MaterilToal = 0;
            decimal ZcfHeji = 0;
            decimal WcfHeji = 0;
            decimal JsfHeji = 0;
            decimal JxfHeji = 0;
            decimal YsfHeji = 0;
            decimal YbfHeji = 0;
            decimal CgbHeji = 0;
            decimal SbfHeji = 0;
            decimal BzcfHeji = 0;
            decimal WzcfHeji = 0;
            decimal BzcfSbCgbaoHeji = 0;
            decimal WzcfSbCgbaoHeji = 0;
            foreach (QingBiaoData deData in fbfxQd.Children.Where(p => p.Justique == true))
            {
                pdfCommon.AddTableCell(table, deData.DicData["F_DEBH"], 1, 1, 1, 5, tableFont);
                pdfCommon.AddTableCell(table, deData.DicData["F_DEMC"], 1, 1, 0, 5, tableFont);
                pdfCommon.AddTableCell(table, deData.DicData["F_DEDW"], 1, 1, 1, 5, tableFont);
                // F_GCLSL is the multiplier for the amount cells and is shown rounded to 3
                // decimals.
                MaterilToal = WriteCommon.ConvertToDecimal(deData.DicData["F_GCLSL"]);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(MaterilToal, 3).ToString()), 1, 1, 2, 5, tableFont);
                ZcfHeji = WriteCommon.ConvertToDecimal(deData.DicData["F_DERGF"]);
                WcfHeji = WriteCommon.ConvertToDecimal(deData.DicData["F_DEJSF"]);
                YsfHeji = WriteCommon.ConvertToDecimal(deData.DicData["F_DEBZF"]);
                YbfHeji = WriteCommon.ConvertToDecimal(deData.DicData["F_DEJXF"]);
                CgbHeji = WriteCommon.ConvertToDecimal(deData.DicData["F_WZCF"]);
                JxfHeji = WriteCommon.ConvertToDecimal(deData.DicData["F_ZYSBF"]);
                JsfHeji = WriteCommon.ConvertToDecimal(deData.DicData["F_QTZCFHJ"]);
                // The second unit value is F_DEJSF minus F_QTZCFHJ and F_ZYSBF. For example, 100 −
                // 10 − 5 gives 85, and that adjusted figure feeds both its unit cell and its
                // amount cell.
                WcfHeji = WcfHeji - JsfHeji - JxfHeji;
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ZcfHeji, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WcfHeji, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(YsfHeji, 2).ToString()), 1, 1, 2, 5, tableFont);
                // The fourth unit cell combines F_DEJXF and F_WZCF into one column.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(YbfHeji + CgbHeji, 2).ToString()), 1, 1, 2, 5, tableFont);

                // These are running sums across the children, and each one adds a product that has
                // already been rounded to 2 places.
                SbfHeji = SbfHeji + WriteCommon.MathRound((ZcfHeji * MaterilToal), 2);
                BzcfHeji = BzcfHeji + WriteCommon.MathRound((WcfHeji * MaterilToal), 2);
                WzcfHeji = WzcfHeji + WriteCommon.MathRound((YsfHeji * MaterilToal), 2);
                BzcfSbCgbaoHeji = BzcfSbCgbaoHeji + WriteCommon.MathRound((YbfHeji * MaterilToal), 2);
                WzcfSbCgbaoHeji = WzcfSbCgbaoHeji + WriteCommon.MathRound((CgbHeji * MaterilToal), 2);

                // Each amount cell is the unit value times the quantity, rounded to 2 places. For
                // example, 12.4 at quantity 2.5 shows 31.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ZcfHeji * MaterilToal, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WcfHeji * MaterilToal, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(YsfHeji * MaterilToal, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(YbfHeji * MaterilToal + CgbHeji * MaterilToal, 2).ToString()), 1, 1, 2, 5, tableFont);

            }


            decimal ZcfTotal = 0;
            decimal BzcfTotal = 0;
            decimal WzcfTotal = 0;
            decimal ZYSBF = 0;
            decimal JsfTotal = 0;
            decimal ZYSBFZT = 0;
            decimal QTZCF = 0;

            ZcfTotal = WriteCommon.ConvertToDecimal(fbfxQd.DicData["F_DERGF"]);
            BzcfTotal = WriteCommon.ConvertToDecimal(fbfxQd.DicData["F_DEJSF"]);
            WzcfTotal = WriteCommon.ConvertToDecimal(fbfxQd.DicData["F_DEBZF"]);
            ZYSBF = WriteCommon.ConvertToDecimal(fbfxQd.DicData["F_DEJXF"]);
            ZYSBFZT = WriteCommon.ConvertToDecimal(fbfxQd.DicData["F_QTZCFHJ"]);
            JsfTotal = WriteCommon.ConvertToDecimal(fbfxQd.DicData["F_WZCF"]);
            QTZCF = WriteCommon.ConvertToDecimal(fbfxQd.DicData["F_ZYSBF"]);

            //合计
            pdfCommon.AddTableCell(table, "合计", 1, 2, 1, 5, tableFont);
            // In the first total row, the label and this placeholder take 2 + 6 spans, and the
            // four totals that follow fill the remaining 4.
            pdfCommon.AddTableCell(table, "–––", 1, 6, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(ZcfTotal.ToString()), 1, 1, 2, 5, tableFont);
            // Applies the same deduction used for each child row, here to the parent's values:
            // F_DEJSF minus F_ZYSBF and F_QTZCFHJ.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe((BzcfTotal - QTZCF - ZYSBFZT).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WzcfTotal.ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe((ZYSBF + JsfTotal).ToString()), 1, 1, 2, 5, tableFont);
            WriteCommon.ConvertToDecimal(fbfxQd.DicData["F_QTZCF"].ToString());
            // The cell shows the formatted F_QTZCF, with a note appended after a carriage return.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["F_QTZCF"].ToString()) + "\r（其中, 场外运输损耗费)", 1, 2, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "调差", 1, 6, 1, 5, tableFont);
            // Convert.ToDecimal throws FormatException if either of these dictionary values is not
            // numeric text. The sum is rounded to 2 places for a cell spanning 4 columns.
            decimal ZBFTC = Convert.ToDecimal(fbfxQd.DicData["F_QTZCFHJ"]) + Convert.ToDecimal(fbfxQd.DicData["F_ZYSBF"]);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ZBFTC, 2).ToString()), 1, 4, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "直接工程费", 1, 8, 1, 5, tableFont);
            // The last row pairs an 8-span label with the formatted F_ZJFHJ in 4 spans, which
            // closes the table at 12.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["F_ZJFHJ"]), 1, 4, 1, 5, tableFont);
        }



    }
}
