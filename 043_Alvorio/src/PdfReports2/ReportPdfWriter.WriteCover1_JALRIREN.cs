/*
 * Two static methods each draw one version of a report cover page. Each sets chapter number 1,
 * adds a chapter built from the report's chapter settings, then writes text straight onto the
 * writer's direct-content layer at absolute coordinates. The values come from the project name in
 * xm.Xmxx and from keyed strings in xm.Ztbxx.DicData. Long values are cut into fixed-width rows by
 * the same ceiling-division loop, repeated for each field. Counters such as newposition add up the
 * height of extra rows, so later blocks move down by that much and the order of the blocks
 * matters.
 */
using System;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.CreatePdf;
using ReportModels;
using PdfWriting;


namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// 房产证
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCover1_JALRIREN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            // 修改章节页码
            pdfCommon.SetChapterNumber(1);

            // 写第一章: 项目信息
            Chapter chapter1;
            // The chapter is created and added before any direct drawing, so the text drawn below
            // goes onto the page this chapter opens. The meaning of the boolean argument is
            // decided inside CreateChapter.
            chapter1 = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(chapter1);
            // DirectContent draws at absolute page coordinates, with y measured up from the bottom
            // edge, outside the document's flowing layout. Every ShowTextAligned call below must
            // stay inside the BeginText/EndText pair opened here and closed at the end of the
            // method.
            PdfContentByte cb = pdfCommon.Writer.DirectContent;
            cb.BeginText();
            // In a PDF text block a font must be set before any text is shown; this 18-point size
            // applies to the title rows.
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 18); //设置字体和大小

            // 写标题
            string str = xm.Xmxx.Mc;
            int strlength = 25; //每行放25个字
            // newposition gains 20 for every title row except the last, so it ends at (rows - 1) *
            // 20. Every later block on this cover is pushed down by that amount.
            int newposition = 0;//移动新位置
            // Ceiling division of the length by the row width. Example: a 53-character name gives
            // 53 % 25 = 3, so rows = 2 + 1 = 3; a 50-character name gives rows = 2. An empty name
            // gives rows = 0, so the loop draws nothing and newposition stays 0.
            int rows = str.Length % strlength == 0 ? str.Length / strlength : str.Length / strlength + 1; //总行数
            // The rule is twice the row width in underscores and is drawn 2 points under each
            // title row.
            string rowbottom = "".PadLeft(strlength * 2, '_'); //行低线
            for (int i = 0; i < rows; i++)
            {
                string content = ""; //要写入的内容
                //标题不锊就画横线
                if (i == rows - 1)
                {
                    // The last row takes only the remainder. When the length is an exact multiple
                    // of the width the remainder is 0, so the full width is used instead of an
                    // empty slice. Example: length 53 takes 3 characters from index 50; length 50
                    // takes 25 characters from index 25.
                    content = str.Substring(i * strlength, str.Length % strlength != 0 ? str.Length % strlength : strlength);
                    // On the last row the rule gets four spaces on each side. Because the rule is
                    // centred, equal padding leaves its centre at the same x.
                    rowbottom = "    " + rowbottom + "    ";
                }
                else
                {
                    content = str.Substring(i * strlength, strlength);
                    // Only rows before the last add to newposition, which is why it equals (rows -
                    // 1) * 20 after the loop.
                    newposition += 20;
                }
                // Title rows are centred 18 points right of the page middle. They start at the
                // fixed y 802 and step down 30 points per row. Each rule is drawn 2 points lower,
                // at 800 minus the same step.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, content, (pdfCommon.PdfDocument.PageSize.Width / 2) + 18, 802 - (i * 30), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, rowbottom, (pdfCommon.PdfDocument.PageSize.Width / 2) + 18, 800 - (i * 30), 0);
            }

            // 报告封面固定名称
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 21); //设置字体和大小
            // 设置名称大小为报告封面页报告名称大小 
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize); //设置字体和大小
            // The report title is left-aligned 50 points left of the page middle. Its y is
            // measured down from the page top and drops by newposition, so a wrapped project name
            // pushes it lower.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title, (pdfCommon.PdfDocument.PageSize.Width / 2) - 50, pdfCommon.PdfDocument.PageSize.Height - newposition - 125, 0);

            // Labels use 12 points from here on. Labels start at x 85 and values at x 180. Each y
            // is the page height minus newposition minus a fixed offset, so every block follows
            // the height of the title.
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 12); //设置字体和大小
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称：", 85, pdfCommon.PdfDocument.PageSize.Height - newposition - 140, 0);

            // This value wraps at 26 characters per row, with rows again the ceiling of length /
            // 26. An empty value draws nothing.
            string mc = xm.Ztbxx.DicData["mc"];
            strlength = 26;
            // newposition0 gains 20 for each row of this value except the last. Later it also
            // gains 20 for every row of the amount in words, so the labels after both blocks move
            // down by their combined extra height.
            int newposition0 = 0;
            rows = mc.Length % strlength == 0 ? mc.Length / strlength : mc.Length / strlength + 1; //总行数
            rowbottom = "".PadLeft(strlength * 2, '_');//行低线
            for (int i = 0; i < rows; i++)
            {
                string content = ""; //要写入的内容
                //标题不锊就画横线
                if (i == rows - 1)
                {
                    content = mc.Substring(i * strlength, mc.Length % strlength != 0 ? mc.Length % strlength : strlength);
                }
                else
                {
                    content = mc.Substring(i * strlength, strlength);
                    newposition0 += 20;
                }
                // The first row's rule shares the label's offset of 140, and its text sits 2
                // points above at 138. Each further row is 20 points lower.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, content, 180, pdfCommon.PdfDocument.PageSize.Height - newposition - 138 - (i * 20), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, rowbottom, 180, pdfCommon.PdfDocument.PageSize.Height - newposition - 140 - (i * 20), 0);
            }

            // The label subtracts newposition0, so it lands below the last wrapped row of the
            // value above it.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "抵押权人：", 85, pdfCommon.PdfDocument.PageSize.Height - newposition - newposition0 - 165, 0);
            string czr = xm.Xmxx.Mc;
            // newposition1 gains 20 for every row including the last, so after the loop it equals
            // rows * 20 rather than (rows - 1) * 20. Example: a 30-character value gives rows = 2
            // and newposition1 = 40.
            int newposition1 = 0;
            strlength = 26;
            rows = czr.Length % strlength == 0 ? czr.Length / strlength : czr.Length / strlength + 1; //总行数
            rowbottom = "".PadLeft(strlength * 2, '_');//行低线
            for (int i = 0; i < rows; i++)
            {
                string content = ""; //要写入的内容
                //标题不锊就画横线
                if (i == rows - 1)
                {
                    content = czr.Substring(i * strlength, czr.Length % strlength != 0 ? czr.Length % strlength : strlength);
                }
                else
                {
                    content = czr.Substring(i * strlength, strlength);
                }
                // Same layout as the block above: text at offset 168 and its rule 2 points lower
                // at 170. Both are shifted by all earlier counters.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, content, 180, pdfCommon.PdfDocument.PageSize.Height - newposition - 168 - newposition0 - (i * 20), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, rowbottom, 180, pdfCommon.PdfDocument.PageSize.Height - newposition - 170 - newposition0 - (i * 20), 0);

                newposition1 += 20;
            }

            //评估总价
            string hj = xm.Ztbxx.DicData["bdcdyhj"];
            // From here each y subtracts newposition, newposition0 and newposition1 together, so
            // the amount block follows all three wrapped blocks above it.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "评估总价币：", 85, pdfCommon.PdfDocument.PageSize.Height - newposition - 180 - newposition0 - newposition1, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, hj, 180, pdfCommon.PdfDocument.PageSize.Height - newposition - 178 - newposition0 - (newposition1), 0);
            // hj is drawn as raw text and then passed through Convert.ToDecimal. Text that does
            // not parse as a decimal throws there, and nothing after that point is drawn.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "大写金额：", 85, pdfCommon.PdfDocument.PageSize.Height - newposition - 200 - newposition0 - (newposition1), 0);
            //大写金额
            string dx = WriteCommon.MoneyChange(Convert.ToDecimal(hj));
            // dx is MoneyChange's rendering of the decimal amount, wrapped at 26 characters per
            // row.
            strlength = 26;
            rows = dx.Length % strlength == 0 ? dx.Length / strlength : dx.Length / strlength + 1; //总行数
            // The trailing "整" is appended after the underscores, so it prints at the end of the
            // amount's rule.
            rowbottom = "".PadLeft(strlength * 2, '_') + "整";//行低线
            for (int i = 0; i < rows; i++)
            {
                string content = ""; //要写入的内容
                //标题不锊就画横线
                if (i == rows - 1)
                {
                    content = dx.Substring(i * strlength, dx.Length % strlength != 0 ? dx.Length % strlength : strlength);
                }
                else
                {
                    content = dx.Substring(i * strlength, strlength);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, content, 180, pdfCommon.PdfDocument.PageSize.Height - newposition - 198 - newposition0 - (newposition1), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, rowbottom, 180, pdfCommon.PdfDocument.PageSize.Height - newposition - 200 - newposition0 - (newposition1), 0);

                // newposition0 gains 20 for every row of dx, including the last. A two-row amount
                // therefore pushes every later block down by another 40 points.
                newposition0 += 20;
            }

            //注册报估师及资格证号
            string zcbg = xm.Ztbxx.DicData["zcbg"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "注册土地估价师：", 85, pdfCommon.PdfDocument.PageSize.Height - newposition - 300 - newposition0 - (newposition1), 0);
            strlength = 25;
            // The appraiser value wraps at 25 characters per row.
            rows = zcbg.Length % strlength == 0 ? zcbg.Length / strlength : zcbg.Length / strlength + 1; //总行数
            rowbottom = "".PadLeft(strlength * 2, '_');//行低线
            for (int i = 0; i < rows; i++)
            {
                string content = ""; //要写入的内容
                //标题不锊就画横线
                if (i == rows - 1)
                {
                    content = zcbg.Substring(i * strlength, zcbg.Length % strlength != 0 ? zcbg.Length % strlength : strlength);
                }
                else
                {
                    content = zcbg.Substring(i * strlength, strlength);
                }
                // The rows stack upward from the label. Adding (rows - 1) * 20 and subtracting i *
                // 20 puts the last row at offset 298, 2 points above the label at 300. Example:
                // with rows = 3, row 0 is 40 points higher, row 1 is 20 points higher and row 2 is
                // on the label's line. No counter grows here, so extra rows never push later
                // blocks down.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, content, 180, pdfCommon.PdfDocument.PageSize.Height - newposition - 298 + (rows - 1) * 20 - (i * 20) - newposition0 - (newposition1), 0);
            }

            // This label and the one below it sit at fixed offsets of 370 and 390. The second
            // labels the gzry value block.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "注册土地估价师：", 85, pdfCommon.PdfDocument.PageSize.Height - newposition - 370 - newposition0 - (newposition1), 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "资格证书编号：", 85, pdfCommon.PdfDocument.PageSize.Height - newposition - 390 - newposition0 - (newposition1), 0);
            string gzry = xm.Ztbxx.DicData["gzry"];
            strlength = 25;
            rows = gzry.Length % strlength == 0 ? gzry.Length / strlength : gzry.Length / strlength + 1; //总行数
            rowbottom = "".PadLeft(strlength * 2, '_');//行低线
            for (int i = 0; i < rows; i++)
            {
                string content = ""; //要写入的内容
                //标题不锊就画横线
                if (i == rows - 1)
                {
                    content = gzry.Substring(i * strlength, gzry.Length % strlength != 0 ? gzry.Length % strlength : strlength);
                }
                else
                {
                    content = gzry.Substring(i * strlength, strlength);
                }
                // Same upward stacking as the block above, with the last row at offset 388, 2
                // points above the 390 label.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, content, 180, pdfCommon.PdfDocument.PageSize.Height - newposition - 388 + (rows - 1) * 20 - (i * 20) - newposition0 - (newposition1), 0);
            }

            
            //估价对象范围
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "估价对象范围：", 85, pdfCommon.PdfDocument.PageSize.Height - newposition - 480 - newposition0 - (newposition1), 0);
            // The scope value wraps at 25 characters and stacks upward to end at offset 478, 2
            // points above its label at 480.
            string gjfw = xm.Ztbxx.DicData["gjfw"];
            strlength = 25;
            rows = gjfw.Length % strlength == 0 ? gjfw.Length / strlength : gjfw.Length / strlength + 1; //总行数
            rowbottom = "".PadLeft(strlength * 2, '_');//行低线
            for (int i = 0; i < rows; i++)
            {
                string content = ""; //要写入的内容
                //标题不锊就画横线
                if (i == rows - 1)
                {
                    content = gjfw.Substring(i * strlength, gjfw.Length % strlength != 0 ? gjfw.Length % strlength : strlength);
                }
                else
                {
                    content = gjfw.Substring(i * strlength, strlength);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, content, 180, pdfCommon.PdfDocument.PageSize.Height - newposition - 478 + (rows - 1) * 20 - (i * 20) - newposition0 - (newposition1), 0);
            }

            //估价报告出具日期： XXXX年XX月XX日
            string baogaorq = xm.Ztbxx.DicData["baogaorq"];
            // An empty value keeps the label with no date after it. Any other value goes through
            // Convert.ToDateTime, which throws if the text cannot be read as a date. The format
            // yyyy年MM月dd日 gives a four-digit year and a zero-padded two-digit month and day.
            if (baogaorq != "")
            {
                baogaorq = Convert.ToDateTime(baogaorq).ToString("yyyy年MM月dd日");
            }
            string bgsj = "估价报告出具日期：" + baogaorq;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, bgsj, 85, pdfCommon.PdfDocument.PageSize.Height - newposition - 510 - newposition0 - newposition1, 0);

            //结尾单位标识
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10); //设置字体和大小
            // Seal and signature captions use 10 points and start 20 points left of the page
            // middle. They sit at offsets 315, 405 and 490, so they lie beside the appraiser
            // blocks and shift with the same counters.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "土地估价机构(盖章)", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - newposition - 315 - newposition0 - (newposition1), 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "土地估价机构法定代表人或", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - newposition - 405 - newposition0 - (newposition1), 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "委托代理人(签章)", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - newposition - 490 - newposition0 - (newposition1), 0);
            // Closes the text block opened by BeginText. All the ShowTextAligned calls above
            // depend on it being open.
            cb.EndText();
        }

        /// <summary>
        /// 不动产证
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteBDCover1_JALRIREN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            // 修改章节页码
            pdfCommon.SetChapterNumber(1);

            // 写第一章: 项目信息
            Chapter chapter1;
            // Same setup as WriteCover1_JALRIREN: the chapter is added first, then text is drawn
            // on DirectContent. Here the title is 23 points and wraps at 18 characters.
            chapter1 = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(chapter1);
            PdfContentByte cb = pdfCommon.Writer.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 23); //设置字体和大小

            // 写标题
            string str = xm.Xmxx.Mc;
            int strlength = 18; //每行放18个字
            int newposition = 0;//移动新位置
            // Example: a 40-character name gives 40 % 18 = 4, so rows = 3. newposition gains 30
            // for each of the first two rows and reaches 60, matching the 30-point step between
            // title rows at this larger size.
            int rows = str.Length % strlength == 0 ? str.Length / strlength : str.Length / strlength + 1; //总行数
            string rowbottom = "".PadLeft(strlength * 2, '_'); //行低线
            for (int i = 0; i < rows; i++)
            {
                string content = ""; //要写入的内容
                //标题不锊就画横线
                if (i == rows - 1)
                {
                    content = str.Substring(i * strlength, str.Length % strlength != 0 ? str.Length % strlength : strlength);
                    rowbottom = "    " + rowbottom + "    ";
                }
                else
                {
                    content = str.Substring(i * strlength, strlength);
                    newposition += 30;
                }
                // Title rows are centred 18 points right of the middle, starting at the fixed y
                // 762 with rules 2 points lower.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, content, (pdfCommon.PdfDocument.PageSize.Width / 2) + 18, 762 - (i * 30), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, rowbottom, (pdfCommon.PdfDocument.PageSize.Width / 2) + 18, 760 - (i * 30), 0);
            }

            // 报告封面固定名称
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 21); //设置字体和大小
            // 设置名称大小为报告封面页报告名称大小 
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize); //设置字体和大小
            // The report title starts 100 points left of the page middle and drops by newposition
            // below the page top.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title, (pdfCommon.PdfDocument.PageSize.Width / 2) - 100, pdfCommon.PdfDocument.PageSize.Height - newposition - 125, 0);

            //写评估总价及评估总价的大写金额
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16); //设置字体和大小
            //评估总价
            string hj = xm.Ztbxx.DicData["bdcdyhj"];
            // The amount lines use fixed y values of 600 and 570, measured from the page bottom
            // and lowered by newposition. The label and the value are both centred, 25 points
            // apart horizontally.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "评估总价（币）：", (pdfCommon.PdfDocument.PageSize.Width / 2) - 7, 600 - newposition, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, hj, (pdfCommon.PdfDocument.PageSize.Width / 2) + 18, 600 - newposition, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "大写金额：", (pdfCommon.PdfDocument.PageSize.Width / 2) - 7, 570 - newposition, 0);
            //大写金额
            string dx = WriteCommon.MoneyChange(Convert.ToDecimal(hj));
            // An amount in words of up to 15 characters fits on one line. Longer text is split
            // after 15 characters, and the remainder goes 28 points lower. Example: a 22-character
            // result draws 15 characters on the first line and 7 on the second.
            if (dx.Length <= 15)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, dx, (pdfCommon.PdfDocument.PageSize.Width / 2) + 43, 570 - newposition, 0);
            }
            else
            {
                //分两行
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, dx.Substring(0, 15), (pdfCommon.PdfDocument.PageSize.Width / 2) + 43, 570 - newposition, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, dx.Substring(15), (pdfCommon.PdfDocument.PageSize.Width / 2) + 43, 542 - newposition, 0);
                // A full-width closing parenthesis is drawn, centred, 2 points below the second
                // line.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "）", (pdfCommon.PdfDocument.PageSize.Width / 2) + 43, 540 - newposition, 0);
            }

            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 12); //设置字体和大小
            // From here the fields form two columns. Labels are at page left + 62 and + 315, and
            // values at + 125/130 and + 390. The rows fall at offsets 320, 440/460, 600 and 650
            // below the page top and shift only by newposition.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "估价作业日期：", pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 320 - newposition, 0);

            string mc = xm.Ztbxx.DicData["mc"];
            // Values in this layout wrap at 15 characters per row.
            strlength = 15;
            rows = mc.Length % strlength == 0 ? mc.Length / strlength : mc.Length / strlength + 1; //总行数
            rowbottom = "".PadLeft(strlength * 2, '_');//行低线
            for (int i = 0; i < rows; i++)
            {
                string content = ""; //要写入的内容
                //标题不锊就画横线
                if (i == rows - 1)
                {
                    content = mc.Substring(i * strlength, mc.Length % strlength != 0 ? mc.Length % strlength : strlength);
                }
                else
                {
                    content = mc.Substring(i * strlength, strlength);
                }
                // Rows stack upward, so the last row sits at offset 318, 2 points above its label.
                // Example: with rows = 2, row 0 is 20 points higher. Nothing adds to newposition
                // here, so a long value grows toward the block above rather than pushing later
                // rows down.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, content, pdfCommon.PdfDocument.PageSize.Left + 125, pdfCommon.PdfDocument.PageSize.Height - 318 + (rows - 1) * 20 - (i * 20) - newposition, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "估价期日：", pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 320 - newposition, 0);
            // This value goes in the right column at page left + 390, beside the label at + 315.
            string gjq = xm.Ztbxx.DicData["gjq"];
            strlength = 15;
            rows = gjq.Length % strlength == 0 ? gjq.Length / strlength : gjq.Length / strlength + 1; //总行数
            rowbottom = "".PadLeft(strlength * 2, '_');//行低线
            for (int i = 0; i < rows; i++)
            {
                string content = ""; //要写入的内容
                //标题不锊就画横线
                if (i == rows - 1)
                {
                    content = gjq.Substring(i * strlength, gjq.Length % strlength != 0 ? gjq.Length % strlength : strlength);
                }
                else
                {
                    content = gjq.Substring(i * strlength, strlength);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, content, pdfCommon.PdfDocument.PageSize.Left + 390, pdfCommon.PdfDocument.PageSize.Height - 318 + (rows - 1) * 20 - (i * 20) - newposition, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "注册土地估价师：", pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 440 - newposition, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "不动产证号：", pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 460 - newposition, 0);
            // This value goes in the left column, ending at offset 458, 2 points above its label
            // at 460.
            string bzdzh = xm.Ztbxx.DicData["bzdzh"];
            strlength = 15;
            rows = bzdzh.Length % strlength == 0 ? bzdzh.Length / strlength : bzdzh.Length / strlength + 1; //总行数
            rowbottom = "".PadLeft(strlength * 2, '_');//行低线
            for (int i = 0; i < rows; i++)
            {
                string content = ""; //要写入的内容
                //标题不锊就画横线
                if (i == rows - 1)
                {
                    content = bzdzh.Substring(i * strlength, bzdzh.Length % strlength != 0 ? bzdzh.Length % strlength : strlength);
                }
                else
                {
                    content = bzdzh.Substring(i * strlength, strlength);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, content, pdfCommon.PdfDocument.PageSize.Left + 130, pdfCommon.PdfDocument.PageSize.Height - 458 + (rows - 1) * 20 - (i * 20) - newposition, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "注册土地估价师：", pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 440 - newposition, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "宗地面积（㎡）：", pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 460 - newposition, 0);
            // This value goes in the right column, ending at offset 458 beside the 460 label.
            string zddm = xm.Ztbxx.DicData["zddm"];
            strlength = 15;
            rows = zddm.Length % strlength == 0 ? zddm.Length / strlength : zddm.Length / strlength + 1; //总行数
            rowbottom = "".PadLeft(strlength * 2, '_');//行低线
            for (int i = 0; i < rows; i++)
            {
                string content = ""; //要写入的内容
                //标题不锊就画横线
                if (i == rows - 1)
                {
                    content = zddm.Substring(i * strlength, zddm.Length % strlength != 0 ? zddm.Length % strlength : strlength);
                }
                else
                {
                    content = zddm.Substring(i * strlength, strlength);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, content, pdfCommon.PdfDocument.PageSize.Left + 390, pdfCommon.PdfDocument.PageSize.Height - 458 + (rows - 1) * 20 - (i * 20) - newposition, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "房地产权证号：", pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 600 - newposition, 0);
            // The value is read from the gjfw key and stacks upward in the left column, ending at
            // offset 598 beside the 600 label.
            string fwzh = xm.Ztbxx.DicData["gjfw"];
            strlength = 15;
            rows = fwzh.Length % strlength == 0 ? fwzh.Length / strlength : fwzh.Length / strlength + 1; //总行数
            rowbottom = "".PadLeft(strlength * 2, '_');//行低线
            for (int i = 0; i < rows; i++)
            {
                string content = ""; //要写入的内容
                //标题不锊就画横线
                if (i == rows - 1)
                {
                    content = fwzh.Substring(i * strlength, fwzh.Length % strlength != 0 ? fwzh.Length % strlength : strlength);
                }
                else
                {
                    content = fwzh.Substring(i * strlength, strlength);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, content, pdfCommon.PdfDocument.PageSize.Left + 125, pdfCommon.PdfDocument.PageSize.Height - 598 + (rows - 1) * 20 - (i * 20) - newposition, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "房屋建筑面积（㎡）：", pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 600 - newposition, 0);
            // This value goes in the right column, ending at offset 598 beside the 600 label.
            string fwjzmj = xm.Ztbxx.DicData["fwjzmj"];
            strlength = 15;
            rows = fwjzmj.Length % strlength == 0 ? fwjzmj.Length / strlength : fwjzmj.Length / strlength + 1; //总行数
            rowbottom = "".PadLeft(strlength * 2, '_');//行低线
            for (int i = 0; i < rows; i++)
            {
                string content = ""; //要写入的内容
                //标题不锊就画横线
                if (i == rows - 1)
                {
                    content = fwjzmj.Substring(i * strlength, fwjzmj.Length % strlength != 0 ? fwjzmj.Length % strlength : strlength);
                }
                else
                {
                    content = fwjzmj.Substring(i * strlength, strlength);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, content, pdfCommon.PdfDocument.PageSize.Left + 390, pdfCommon.PdfDocument.PageSize.Height - 598 + (rows - 1) * 20 - (i * 20) - newposition, 0);
            }
            //估价作业日期
            string zyr = xm.Ztbxx.DicData["baogaorq"];
            // An empty string prints only the label. Otherwise TryParse decides: a readable value
            // is reformatted as yyyy年MM月dd日, and text that does not parse is printed unchanged
            // without throwing.
            if (zyr.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "估价作业日：", pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 650 - newposition, 0);
            }
            else
            {
                DateTime d;
                if (DateTime.TryParse(zyr, out d))
                {
                    zyr = d.ToString("yyyy年MM月dd日");
                }
                string zyrq = "估价作业日：" + zyr;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, zyrq, pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 650 - newposition, 0);
            }
            
            //估价报告出具日期
            string baogaorq = xm.Ztbxx.DicData["baogaorq"];
            // Same empty and parse handling as the block above, for the right column at the same
            // 650 offset.
            if (baogaorq.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "估价报告出具日：", pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 650 - newposition, 0);
            }
            else
            {
                DateTime d;
                if (DateTime.TryParse(baogaorq, out d))
                {
                    baogaorq = d.ToString("yyyy年MM月dd日");
                }
                string bgsj = "估价报告出具日：" + baogaorq;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, bgsj, pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 650 - newposition, 0);
            }          

            //结尾单位标识
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10); //设置字体和大小
            // Signature captions use 10 points in two columns, at page left + 160 and + 400/410.
            // They sit at offsets 330, 470 and 610, each placed just below a pair of field rows.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "土地估价机构(盖章)", pdfCommon.PdfDocument.PageSize.Left + 160, pdfCommon.PdfDocument.PageSize.Height - 330 - newposition, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "估价师(签章):", pdfCommon.PdfDocument.PageSize.Left + 400, pdfCommon.PdfDocument.PageSize.Height - 330 - newposition, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "土地估价机构法定代表人或", pdfCommon.PdfDocument.PageSize.Left + 160, pdfCommon.PdfDocument.PageSize.Height - 470 - newposition, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "土地估价机构法定代表人或", pdfCommon.PdfDocument.PageSize.Left + 410, pdfCommon.PdfDocument.PageSize.Height - 470 - newposition, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "委托代理人(签章)", pdfCommon.PdfDocument.PageSize.Left + 160, pdfCommon.PdfDocument.PageSize.Height - 610 - newposition, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "委托代理人（签章）", pdfCommon.PdfDocument.PageSize.Left + 410, pdfCommon.PdfDocument.PageSize.Height - 610 - newposition, 0);
            // Closes the text block opened by BeginText at the start of the method.
            cb.EndText();
        }
    }
}
