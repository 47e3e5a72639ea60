/*
 * Lays out pages of a construction cost report with iTextSharp: a cover page drawn at fixed
 * coordinates, and tables that list, for each bill item, its direct-cost indicator and the cost of
 * its child entries. The cover is written onto the writer's direct content layer. The table pages
 * instead add paragraphs and an 11-column table to a section under a chapter that the caller
 * passes in. The document, the writer and all fonts come from the shared PdfCommon object. Each
 * public writer opens its own page first and ends its section with a page break, so callers can
 * chain them.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        //1.写封面扉页
        public static void WriteZBCover1_HN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Every piece of the cover is placed by absolute position in PDF points, measured up
            // from the bottom of the page. The project-name block can take several rows, and every
            // block below it moves down 20 points per name row.
            pdfCommon.NewPage(1);
            // The chapter is added to the document before anything is drawn directly, so the cover
            // page takes part in the chapter structure even though its text bypasses the layout
            // flow.
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);//创建章节对象
            pdfCommon.document.Add(chap);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned call below must stay between this BeginText and the EndText at
            // the end of the method.
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The heading is centred 18 points right of the page middle; the report title further
            // down uses the same offset.
            cb.ShowTextAligned(Element.ALIGN_CENTER, "B.1 招标工程量清单扉页", pdfCommon.document.PageSize.Width / 2 + 18, 800, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 15);

            string gcmc = xm.Xmxx.Mc;//项目名称
            string zbr = xm.Ztbxx.DicData["Zbr"];//招标人盖章
            string zbrdb = xm.Ztbxx.DicData["ZbrDb"];//法人代表或其授权人
            string zxr = xm.Ztbxx.DicData["Zxr"];//造价咨询人
            string zxrdb = xm.Ztbxx.DicData["ZxrDb"];//法人代表或其授权人
            string zbr2 = xm.Ztbxx.DicData["Bzr"];//编制人
            string fhr = xm.Ztbxx.DicData["Fhr"];//复核人签字
            string bzr = xm.Ztbxx.DicData["BzTime"];//编制时间
            // Only a non-empty value that parses as a date is rewritten as year-month-day in
            // Chinese characters. Text that does not parse is printed exactly as stored.
            if (bzr != "")
            {
                if (DateTime.TryParse(bzr, out DateTime time))
                {
                    bzr = time.ToString("yyyy年MM月dd日");
                }
            }//转换为中文时间
            string fhTime = xm.Ztbxx.DicData["FhTime"];//复核时间
            if (fhTime != "")
            {
                if (DateTime.TryParse(fhTime, out DateTime time2))
                {
                    fhTime = time2.ToString("yyyy年MM月dd日");
                }
            }//转换为中文时间
            // The project name is cut into rows of 35 characters at 15pt. A name longer than 140
            // characters switches to 10pt with 55 characters per row, so that long names take
            // fewer rows.
            int rowNum = 35;
            if (gcmc.Length > 140)
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                rowNum = 55;
            }
            // This is a ceiling division. For an 80-character name: 80 % 35 = 10, so rows = 80 /
            // 35 + 1 = 3, giving slices of 35, 35 and 10. An empty name gives 0 rows, the loop is
            // skipped, and rs stays 0.
            int rows = gcmc.Length % rowNum == 0 ? gcmc.Length / rowNum : gcmc.Length / rowNum + 1;
            // The underline is twice as many underscores as the row's character count. It is
            // redrawn under every row.
            string xhx = "".PadLeft(rowNum * 2, '_');//下划线
            int rs = 0;
            for (rs = 0; rs < rows; rs++)
            {
                string one = "";
                // The last row takes the remainder, or a full row when the length divides exactly.
                // Its underline gets four leading spaces and the word for "project" appended.
                if (rs == rows - 1)
                {
                    one = gcmc.Substring(rs * rowNum, gcmc.Length % rowNum != 0 ? gcmc.Length % rowNum : rowNum);
                    xhx = "    " + xhx + "工程";
                }
                else
                {
                    one = gcmc.Substring(rs * rowNum, rowNum);
                }
                // Row rs is drawn at y = 762 − 20·rs, and its underline 2 points lower. After the
                // loop, rs equals rows, and that value drives every later y offset.
                cb.ShowTextAligned(Element.ALIGN_CENTER, one, pdfCommon.document.PageSize.Width / 2, 762 - rs * 20f, 0);//项目名称
                cb.ShowTextAligned(Element.ALIGN_CENTER, xhx, pdfCommon.document.PageSize.Width / 2, 760 - rs * 20f, 0);
            }
            // For names of more than two rows, 40 points are added back. With 3 rows the blocks
            // below move 60 − 40 = 20 points down instead of 60, which keeps them on the page.
            float mergetext = 0;
            if (rows > 2)
            {
                mergetext = 40;
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 700 + mergetext - rs * 20f, 0);//报表标题

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The label and its underline are drawn here, and the name goes at x + 110 on the same
            // baseline through writeMultirow.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 30f, 545 + mergetext - rs * 20f, 0);//招标人
            //10个字符1行。我们最大容量是100个字符，也就是10行。
            if (zbr.Length <= 100)
            {
                // Names of up to 100 characters are passed with 10 and 15. Longer names switch the
                // font to 10pt and pass 18 and 10.
                writeMultirow(cb, zbr, 10, pdfCommon.document.PageSize.Left + 110f, 545 + mergetext - rs * 20f, 15);
            }
            else
            {
                // The 10pt font stays set after this branch, which is why the font is reset to 16
                // before each of the next labels.
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                writeMultirow(cb, zbr, 18, pdfCommon.document.PageSize.Left + 110f, 545 + mergetext - rs * 20f, 10);
            }



            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300f, 545 + mergetext - rs * 20f, 0);//造价咨询人

            if (zxr.Length <= 100)
            {
                writeMultirow(cb, zxr, 10, pdfCommon.document.PageSize.Left + 398f, 545 + mergetext - rs * 20f, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                writeMultirow(cb, zxr, 18, pdfCommon.document.PageSize.Left + 398f, 545 + mergetext - rs * 20f, 10);
            }

            //法定代表人或其授权人
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 30f, 400 + mergetext - rs * 20f, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: __________________", pdfCommon.document.PageSize.Left + 30f, 380 + mergetext - rs * 20f, 0);


            // Same 100-character rule as the tendering-party block, aligned to the 380 baseline.
            if (zbrdb.Length <= 100)
            {
                writeMultirow(cb, zbrdb, 10, pdfCommon.document.PageSize.Left + 120f, 380 + mergetext - rs * 20f, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                writeMultirow(cb, zbrdb, 18, pdfCommon.document.PageSize.Left + 120f, 380 + mergetext - rs * 20f, 10);
            }

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300f, 400 + mergetext - rs * 20f, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: __________________", pdfCommon.document.PageSize.Left + 300f, 380 + mergetext - rs * 20f, 0);

            if (zxrdb.Length <= 100)
            {
                writeMultirow(cb, zxrdb, 10, pdfCommon.document.PageSize.Left + 398, 380 + mergetext - rs * 20f, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                writeMultirow(cb, zxrdb, 18, pdfCommon.document.PageSize.Left + 398, 380 + mergetext - rs * 20f, 10);
            }

            //编制人及复核人
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 30f, 215 + mergetext - rs * 20f, 0);//编制人
            // The preparer and reviewer blocks sit on the 215 baseline, with the same length rule.
            if (zbr2.Length <= 100)
            {
                writeMultirow(cb, zbr2, 10, pdfCommon.document.PageSize.Left + 110f, 215 + mergetext - rs * 20f, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                writeMultirow(cb, zbr2, 18, pdfCommon.document.PageSize.Left + 110f, 215 + mergetext - rs * 20f, 10);
            }

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 300f, 215 + mergetext - rs * 20f, 0);
            if (fhr.Length <= 100)
            {
                writeMultirow(cb, fhr, 10, pdfCommon.document.PageSize.Left + 393, 215 + mergetext - rs * 20f, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                writeMultirow(cb, fhr, 18, pdfCommon.document.PageSize.Left + 393, 215 + mergetext - rs * 20f, 10);
            }

            //日期
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // An empty date prints a blank "year month day" form to fill in by hand. Otherwise the
            // converted or raw text follows the label.
            if (bzr.Length == 0)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "编制时间: 年 月 日", pdfCommon.document.PageSize.Left + 30f, 90 + mergetext - rs * 20f, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "编制时间:" + bzr, pdfCommon.document.PageSize.Left + 30f, 90 + mergetext - rs * 20f, 0);
            }
            if (fhTime.Length == 0)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "复核时间: 年 月 日", pdfCommon.document.PageSize.Left + 300f, 90 + mergetext - rs * 20f, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "复核时间:" + fhTime, pdfCommon.document.PageSize.Left + 300f, 90 + mergetext - rs * 20f, 0);
            }

            // The 10pt stamp and signature hints sit 12 points below each underline baseline
            // (545→533, 380→368, 215→203), so they shift with the same offsets.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 533 + mergetext - rs * 20f, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 533 + mergetext - rs * 20f, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 368 + mergetext - rs * 20f, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 368 + mergetext - rs * 20f, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 203 + mergetext - rs * 20f, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 203 + mergetext - rs * 20f, 0);


            // This closes the text block opened by BeginText. Without it, the page content would
            // be left unterminated.
            cb.EndText();
        }


        public static void WriteZjfysb_HN(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Starts a new page and a section under the caller's chapter. It writes a title and
            // the project-name line, then builds one table that gets a block for every bill-type
            // entry of the work breakdown list.
            pdfCommon.NewPage(1);
            Section app7Section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);//创建节对象
            Font smallTitleFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor); // 字体
            Font tableHeadFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor); // 字体
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor); // 字体

            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            app7Section.Add(title);

            app7Section.Add(new Paragraph("\n", smallTitleFont));
            app7Section.Add(new Paragraph("工程名称：" + gc.Mc + "      标段：", smallTitleFont));
            app7Section.Add(new Paragraph("\n", smallTitleFont));
            // There are 11 equal columns. Every row written by InsertZjfysb_HN spans exactly 11
            // columns, so rows never wrap into each other.
            float[] widths = new float[11] { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };

            var table = pdfCommon.CreatePDFTable(widths);
            // When the resource summary list is empty, no blocks are written, but the empty table
            // is still added to the section.
            if (gc.ListRcjhzMx.Count > 0)
            {
                foreach (var value in gc.ListFbfx.Where(p => p.DataType == EnumDataType.QingDan))
                {
                    InsertZjfysb_HN(value, gc, table, pdfCommon, tableContentFont);
                    // This is a borderless spacer of blank lines between blocks. The 11 passed
                    // matches the column count, so it fills a full row.
                    pdfCommon.AddCellNoBoard(table, "\n\n", tableContentFont, 1, 11);
                }
            }
            pdfCommon.AddInSection(table, app7Section);
            // The page break keeps the next report section from starting on this page.
            app7Section.NewPage();
        }

        private static void InsertZjfysb_HN(QingBiaoData qd, Dwgc gc, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {

            // The first row holds label/value pairs for code, name (the value spans 2 columns),
            // unit, quantity and indicator: 2+3+2+2+2 = 11 columns. The fourth argument is the
            // column span and the third is the row span.
            pdfCommon.AddToCell(table, "清单编码", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Bh, 1, 1, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "名称", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Mc, 1, 2, 1, 5, tableContentFont, "");


            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Dw, 1, 1, 1, 5, tableContentFont, "");

            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd.Sl.ToString()), 1, 1, 1, 5, tableContentFont);

            //根据定额表中的数据获取直接费合计
            decimal zjfTotal = 0;
            foreach (var cqd in qd.Children)
            {

                // An empty fee string counts as 0. Any other text that is not numeric makes
                // Convert.ToDecimal throw a FormatException, which ends the table.
                decimal rgf = Convert.ToDecimal(cqd.DicData["Rgf"] == "" ? "0" : cqd.DicData["Rgf"]);//人工费
                decimal jxf = Convert.ToDecimal(cqd.DicData["Jxf"] == "" ? "0" : cqd.DicData["Jxf"]);//机械费
                decimal fcf = Convert.ToDecimal(cqd.DicData["Fcf"] == "" ? "0" : cqd.DicData["Fcf"]);//辅材费
                decimal zcf = Convert.ToDecimal(cqd.DicData["Zcf"] == "" ? "0" : cqd.DicData["Zcf"]);//主材费
                decimal sbf = Convert.ToDecimal(cqd.DicData["Sbf"] == "" ? "0" : cqd.DicData["Sbf"]);//设备费
                decimal qtclf = Convert.ToDecimal(cqd.DicData["Qtclf"] == "" ? "0" : cqd.DicData["Qtclf"]);//其他材料费

                // Each child entry adds the sum of its six fees multiplied by its own quantity.
                // For fees totalling 100 and quantity 3, this adds 300.
                zjfTotal += (rgf + jxf + fcf + zcf + sbf + qtclf) * cqd.Sl;
            }
            decimal zjftotals = 0;
            // The total is divided by the item's own quantity, and a zero quantity shows 0 instead
            // of dividing. With 300 and quantity 2, the indicator is 150.00. It is rounded only
            // for display.
            if (qd.Sl != 0)
            {
                zjftotals = zjfTotal / qd.Sl;
            }

            pdfCommon.AddToCell(table, "直接费用指标", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjftotals, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            //生成标题
            //消耗量标准编号
            pdfCommon.AddToCell(table, "消耗量\r标准编号", 3, 1, 1, 5, tableContentFont);

            //项目名称
            pdfCommon.AddToCell(table, "项目名称", 3, 1, 1, 5, tableContentFont);

            //单位
            pdfCommon.AddToCell(table, "单位", 3, 1, 1, 5, tableContentFont);

            //数量
            pdfCommon.AddToCell(table, "数量", 3, 1, 1, 5, tableContentFont);


            pdfCommon.AddToCell(table, "基期价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场价", 1, 5, 1, 5, tableContentFont);


            // The second header row has unit price and subtotal under each price group, each
            // spanning 2 rows.
            pdfCommon.AddToCell(table, "单价", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "小计", 2, 1, 1, 5, tableContentFont);

            //市场价标题
            pdfCommon.AddToCell(table, "单价", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "小计", 2, 1, 1, 5, tableContentFont);

            //其中

            pdfCommon.AddToCell(table, "其中", 1, 2, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "人工费", 1, 1, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "材料费", 1, 1, 1, 5, tableContentFont);

            pdfCommon.AddToCell(table, "机械费", 1, 1, 1, 5, tableContentFont);

            //根据定额表添加内容
            decimal totals = 0, totaldh = 0, totalsc = 0, totalj = 0;//合计
            foreach (var childQd in qd.Children)
            {
                // ldf is the base unit price of the child entry. It is rebuilt from the resource
                // summary, not from the entry's fee fields.
                decimal ldf = 0;
                foreach (var rcj in childQd.ListRcj)
                {
                    //查询市场价

                    var mx = gc.ListRcjhzMx.Where(p => p.RcjId == rcj.RcjId).FirstOrDefault();
                    // A resource with no matching RcjId in the summary adds nothing. Only the
                    // first match is used when there are several.
                    if (mx != null)
                    {

                        // Each resource line is rounded to 2 places before it is summed. For
                        // example, 12.345×2 gives 24.69 and 3×0.333 gives 1.00, so ldf = 25.69.
                        ldf += WriteCommon.MathRound(mx.Dj * rcj.Sl, 2);

                    }
                }
                //计算定额的人工费、机械费、材料费


                decimal rgf = Convert.ToDecimal(childQd.DicData["Rgf"] == "" ? "0" : childQd.DicData["Rgf"]);//人工费
                decimal jxf = Convert.ToDecimal(childQd.DicData["Jxf"] == "" ? "0" : childQd.DicData["Jxf"]);//机械费
                decimal fcf = Convert.ToDecimal(childQd.DicData["Fcf"] == "" ? "0" : childQd.DicData["Fcf"]);//辅材费
                decimal zcf = Convert.ToDecimal(childQd.DicData["Zcf"] == "" ? "0" : childQd.DicData["Zcf"]);//主材费
                decimal sbf = Convert.ToDecimal(childQd.DicData["Sbf"] == "" ? "0" : childQd.DicData["Sbf"]);//设备费
                decimal qtclf = Convert.ToDecimal(childQd.DicData["Qtclf"] == "" ? "0" : childQd.DicData["Qtclf"]);//其他材料费
                // rjs is the market unit price: the six fee fields added without rounding.
                // Material cost below is everything except labour and machinery, so it includes
                // the equipment fee sbf.
                decimal rjs = rgf + jxf + fcf + zcf + sbf + qtclf;

                // The data row matches the 11 header columns: code, name, unit, quantity, base
                // unit price and subtotal, market unit price and subtotal, then labour, material
                // and machinery subtotals. Passing 2 as the fifth argument matches iText's
                // right-align constant, and 0 matches its left-align constant.
                pdfCommon.AddToCell(table, childQd.Bh, 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, childQd.Mc, 1, 1, 0, 5, tableContentFont, "");
                pdfCommon.AddToCell(table, childQd.Dw, 1, 1, 1, 5, tableContentFont, "");
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(childQd.Sl.ToString()), 1, 1, 2, 5, tableContentFont);

                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ldf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // The subtotal is the rounded base unit price multiplied by the entry's quantity,
                // then rounded again.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ldf * childQd.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                //市场价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rjs, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rjs * childQd.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);


                //其中 处理
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf * childQd.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                //材料费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((fcf + zcf + sbf + qtclf) * childQd.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                //机械费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf * childQd.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // The totals add the rounded cell values, so each footer figure equals the sum of
                // the figures printed above it.
                totals += WriteCommon.MathRound(rjs * childQd.Sl, 2);
                totaldh += WriteCommon.MathRound(rgf * childQd.Sl, 2);
                totalsc += WriteCommon.MathRound((fcf + zcf + sbf + qtclf) * childQd.Sl, 2);
                totalj += WriteCommon.MathRound(jxf * childQd.Sl, 2);
            }
            //添加累计
            pdfCommon.AddToCell(table, "累    计(元)", 1, 7, 1, 5, tableContentFont);
            // The footer label spans columns 1–7. Only the market subtotal and the three cost
            // columns get totals; the base price and unit price columns get none.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totals, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totaldh, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalsc, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
        }

        public static void WriteZjfysbCs_HN(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // This builds the same page and table as WriteZjfysb_HN, but its blocks come from the
            // measures list through InsertZjfysbCs_HN.
            pdfCommon.NewPage(1);
            Section app7Section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);//创建节对象
            Font smallTitleFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor); // 字体
            Font tableHeadFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor); // 字体
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor); // 字体

            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            app7Section.Add(title);

            app7Section.Add(new Paragraph("\n", smallTitleFont));
            app7Section.Add(new Paragraph("工程名称：" + gc.Mc + "      标段：", smallTitleFont));
            app7Section.Add(new Paragraph("\n", smallTitleFont));
            float[] widths = new float[11] { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };

            var table = pdfCommon.CreatePDFTable(widths);
            if (gc.ListRcjhzMx.Count > 0)
            {
                // Only bill-type measure entries whose Cslb is 2 get a block; every other measure
                // entry is skipped.
                foreach (var value in gc.ListCsxm.Where(p => p.DataType == EnumDataType.QingDan && p.Cslb == 2))
                {
                    InsertZjfysbCs_HN(value, gc, table, pdfCommon, tableContentFont);
                    pdfCommon.AddCellNoBoard(table, "\n\n", tableContentFont, 1, 11);
                }
            }
            // The table goes into the section even when no entry matched, and the page break
            // follows as in the sub-item version.
            pdfCommon.AddInSection(table, app7Section);
            app7Section.NewPage();
        }
    }
}
