/*
 * Draws four alternative cover page layouts as static methods of ReportPdfWriter, each taking the
 * project data XmData, the report entry and the PdfReportWriter. Every method follows the same
 * order: it requests a new page and adds an unnumbered chapter built from o.ReportChapter to the
 * document. It then opens a text block on the writer's direct content, places every string at
 * absolute coordinates with ShowTextAligned, and closes the block with EndText. Values come from
 * m.Xmxx.Mc and the m.Ztbxx.DicData dictionary; the project line is cut into fixed-width rows, and
 * the row count pushes the title and the lower blocks further down the page. Dates stored as text
 * are parsed with Convert.ToDateTime and reprinted in the yyyy年MM月dd日 pattern.
 */
using System;
using DataBaseInterFace.Model;
using ReportModels;
using PdfWriting;
using Resources;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// 创建封皮
        /// </summary>
        public static void RenderHeaderLayoutA(XmData m, ReportEntry o, PdfReportWriter p)
        {
            //生成封皮
            p.NewPage(1);

            //生成章节(不生成章节号)
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);

            //将章节添加到文档中
            p.PdfDocument.Add(chapter);
            // Direct content writes at absolute page coordinates measured from the bottom-left
            // corner, outside the document's flowing layout, so every y value below is an explicit
            // position; all text calls must sit between this BeginText and the EndText at the end
            // of the method.
            PdfContentByte pcb = p.Writer.DirectContent;
            //文字输出开始 
            pcb.BeginText();

            // Baseline of the first project row; each later row is 25 points lower, and the title
            // and unit blocks are placed relative to this running value.
            float height = 760;
            pcb.SetFontAndSize(p.LoadBaseFont(), 15);
            // The value is taken from m.Xmxx.Mc only when DicData holds the 项目名称 key; otherwise
            // the empty string gives zero rows, the loop draws nothing and the title gets the same
            // position as a one-row name.
            string s = m.Xmxx.DicData.ContainsKey("项目名称") ? m.Xmxx.Mc : "";

            //32个中文一行
            int every_line_num = 32;
            // Ceiling division: a 40-character value with 32 per row gives 40 % 32 = 8, so rows =
            // 2; exactly 64 characters also gives rows = 2, with no partial row.
            int rows = s.Length % every_line_num == 0 ? s.Length / every_line_num : s.Length / every_line_num + 1;
            // The rule has twice as many underscores as characters per row, 64 here, and is drawn
            // centred under each row of text.
            string underLine = "".PadLeft(every_line_num * 2, '_');

            for (int i = 0; i < rows; i++)
            {
                string temp = "";
                // Only the last row can be shorter; its length is the remainder, or a full 32 when
                // the length divides evenly, so Substring never runs past the end. For 40
                // characters the last row is Substring(32, 8).
                if (i == rows - 1)
                {
                    temp = s.Substring(i * every_line_num, s.Length % every_line_num != 0 ? s.Length % every_line_num : every_line_num);
                    // Wrapping in full-width parentheses changes only the final row's rule,
                    // because the loop ends right after it.
                    underLine = "（" + underLine + "）";
                }
                else
                {
                    temp = s.Substring(i * every_line_num, every_line_num);
                }

                // Text sits 2 points above the underline baseline so the characters rest on the
                // rule; both are centred on the page width.
                pcb.ShowTextAligned(Element.ALIGN_CENTER, temp, p.PdfDocument.PageSize.Width / 2, height + 2 - i * 25, 0);
                pcb.ShowTextAligned(Element.ALIGN_CENTER, underLine, p.PdfDocument.PageSize.Width / 2, height - i * 25, 0);
            }

            //改变纵坐标的值
            int extra = 0;
            // extra is the space taken by rows after the first: 2 rows give 25, 3 rows give 50.
            if (rows > 1)
                extra = (rows - 1) * 25;

            pcb.SetFontAndSize(p.LoadBaseFont(), 26);
            //判断是否与标题重合
            int spot = 0;
            // Short names leave a 100-point gap before the title and longer ones only 50. One row
            // gives 760 - 0 - 100 = 660, two rows give 760 - 25 - 100 = 635, and three rows give
            // 760 - 50 - 50 = 660 again.
            if (rows <= 2)
            {
                spot = 100;
            }
            else
            {
                spot = 50;
            }
            height = height - extra - spot;
            pcb.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);
            // The title is shifted 18 points right of the page centre, with the font size taken
            // from the report entry.
            pcb.ShowTextAligned(Element.ALIGN_CENTER, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2 + 18, height, 0);

            pcb.SetFontAndSize(p.LoadBaseFont(), 15);
            // Each unit block is 180 points below the previous line; the label is at x 35, and
            // WriteWrappedTextLines receives the same height as the label.
            height -= 180;
            // A missing key yields an empty string rather than an exception.
            s = m.Ztbxx.DicData.ContainsKey("建设单位") == true ? m.Ztbxx.DicData["建设单位"] : "";
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "建设单位：", 35, height, 0);
            WriteWrappedTextLines(pcb, s, 29, 125, height, 15);

            pcb.SetFontAndSize(p.LoadBaseFont(), 10);
            // The seal note is drawn in 10-point type 12 points below the unit's baseline, and the
            // font is set back to 15 for the next block.
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "（加盖公章）", 280, height - 12, 0);
            pcb.SetFontAndSize(p.LoadBaseFont(), 15);

            height -= 180;
            s = m.Ztbxx.DicData.ContainsKey("建设单位2") == true ? m.Ztbxx.DicData["建设单位2"] : "";
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "提供单位：", 35, height, 0);
            WriteWrappedTextLines(pcb, s, 29, 125, height, 15);

            pcb.SetFontAndSize(p.LoadBaseFont(), 10);
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "（加盖公章）", 280, height - 12, 0);
            pcb.SetFontAndSize(p.LoadBaseFont(), 15);

            height -= 90;
            // The date is reformatted only when present; a non-empty value that Convert.ToDateTime
            // cannot parse throws FormatException.
            s = m.Ztbxx.DicData.ContainsKey("提交时间") == true ? m.Ztbxx.DicData["提交时间"] : "";
            if (s != "")
                s = Convert.ToDateTime(s).ToString("yyyy年MM月dd日");
            // With a two-row name the date baseline is 635 - 180 - 180 - 90 = 185.
            pcb.ShowTextAligned(Element.ALIGN_CENTER, s, p.PdfDocument.PageSize.Width / 2, height, 0);

            pcb.EndText(); 
        }


        /// <summary>
        /// 创建封皮
        /// </summary>
        public static void RenderTwoBlockPage(XmData m, ReportEntry o, PdfReportWriter p)
        {
            //生成封皮
            p.NewPage(1);

            //生成章节(不生成章节号)
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);

            //将章节添加到文档中
            p.PdfDocument.Add(chapter);
            PdfContentByte pcb = p.Writer.DirectContent;
            //文字输出开始 
            pcb.BeginText();

            pcb.SetFontAndSize(p.LoadBaseFont(), 18);
            // Mc is read without a key check; an empty value gives zero rows and leaves the title
            // at 660.
            string s = m.Xmxx.Mc;

            int every_line_num = 25;
            int extra = 0;
            // 25 characters per row at 18 points; the last row takes the remainder through
            // Substring(start), which also covers an exact multiple.
            int rows = s.Length % every_line_num == 0 ? s.Length / every_line_num : s.Length / every_line_num + 1;
            string underLine = "".PadLeft(every_line_num * 2, '_');
            float centerX = p.PdfDocument.PageSize.Width / 2;

            for (int i = 0; i < rows; i++)
            {
                string temp;
                if (i == rows - 1)
                {
                    temp = s.Substring(i * every_line_num);
                    underLine = "（" + underLine + "）";
                }
                else
                {
                    temp = s.Substring(i * every_line_num, every_line_num);
                    // extra grows by 30 for every row except the last, matching the 30-point row
                    // spacing, so a 60-character name (3 rows) adds 60 and moves the title from
                    // 660 to 600.
                    extra += 30;
                }
                // Rows and rules are centred 18 points right of centre, with the text 2 points
                // above its rule.
                pcb.ShowTextAligned(Element.ALIGN_CENTER, temp, centerX + 18, 762 - i * 30, 0);
                pcb.ShowTextAligned(Element.ALIGN_CENTER, underLine, centerX + 18, 760 - i * 30, 0);
            }

            pcb.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);
            pcb.ShowTextAligned(Element.ALIGN_CENTER, o.ReportTitle.Title, centerX + 18, 660 - extra, 0);

            pcb.SetFontAndSize(p.LoadBaseFont(), 16);
            float pageHeight = p.PdfDocument.PageSize.Height;

            //每行24个字
            every_line_num = 24;
            // From here on, positions are measured down from the page height rather than given as
            // fixed baselines, and all carry the same extra offset as the title.
            s = m.Ztbxx.DicData["建设单位"];
            // The label text comes from NativeCryptoHelper.DecryptPayloadText and is drawn at x
            // 50, 430 points below the top.
            pcb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(32820), 50, pageHeight - 430 - extra, 0);
            rows = s.Length % every_line_num == 0 ? s.Length / every_line_num : s.Length / every_line_num + 1;
            for (int i = 0; i < rows; i++)
            {
                string temp = i == rows - 1 ? s.Substring(i * every_line_num) : s.Substring(i * every_line_num, every_line_num);
                // Rows of 24 characters stack upward from the label: the first row is highest and
                // the last lands at pageHeight - 428 - extra, 2 points above the label. For 3
                // rows, i = 0, 1 and 2 give offsets of -388, -408 and -428 from the top.
                pcb.ShowTextAligned(Element.ALIGN_LEFT, temp, 160, pageHeight - 428 + (rows - 1) * 20 - i * 20 - extra, 0);
            }

            // The second block repeats the same wrapping 120 points lower, with the label at 550
            // and the values ending at 548 below the top.
            s = m.Ztbxx.DicData["建设单位2"];
            pcb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(32942), 50, pageHeight - 550 - extra, 0);
            rows = s.Length % every_line_num == 0 ? s.Length / every_line_num : s.Length / every_line_num + 1;
            for (int i = 0; i < rows; i++)
            {
                string temp = i == rows - 1 ? s.Substring(i * every_line_num) : s.Substring(i * every_line_num, every_line_num);
                pcb.ShowTextAligned(Element.ALIGN_LEFT, temp, 160, pageHeight - 548 + (rows - 1) * 20 - i * 20 - extra, 0);
            }

            // 編制日期 is indexed directly, with no ContainsKey fallback, and reformatted only when
            // non-empty.
            s = m.Ztbxx.DicData["编制日期"];
            if (s != "")
                s = Convert.ToDateTime(s).ToString("yyyy年MM月dd日");
            pcb.ShowTextAligned(Element.ALIGN_CENTER, s, centerX, pageHeight - 610 - extra, 0);

            pcb.SetFontAndSize(p.LoadBaseFont(), 10);
            // The two seal notes sit 20 points below each label line, left-aligned just left of
            // the page centre.
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "（加盖公章）", centerX - 20, pageHeight - 450 - extra, 0);
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "（加盖公章）", centerX - 20, pageHeight - 570 - extra, 0);

            pcb.EndText();
        }


        /// <summary>
        /// 创建封皮
        /// </summary>
        public static void RenderHeaderLayoutB(XmData m, ReportEntry o, PdfReportWriter p)
        {
            //生成封皮
            p.NewPage(1);

            //生成章节(不生成章节号)
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);

            //将章节添加到文档中
            p.PdfDocument.Add(chapter);
            PdfContentByte pcb = p.Writer.DirectContent;
            //文字输出开始 
            pcb.BeginText();

            float height = 760;
            pcb.SetFontAndSize(p.LoadBaseFont(), 15);
            string s = m.Xmxx.Mc;

            int every_line_num = 25;
            int extra = 0;
            // Uses the same ceiling-division split as the first layout, but with 25 characters per
            // row at 15 points and 25-point row spacing.
            int rows = s.Length % every_line_num == 0 ? s.Length / every_line_num : s.Length / every_line_num + 1;
            string underLine = "".PadLeft(every_line_num * 2, '_');

            for (int i = 0; i < rows; i++)
            {
                string temp = "";
                if (i == rows - 1)
                {
                    temp = s.Substring(i * every_line_num, s.Length % every_line_num != 0 ? s.Length % every_line_num : every_line_num);
                    underLine = "（" + underLine + "）";
                }
                else
                {
                    temp = s.Substring(i * every_line_num, every_line_num);
                }

                pcb.ShowTextAligned(Element.ALIGN_CENTER, temp, p.PdfDocument.PageSize.Width / 2, height + 2 - i * 25, 0);
                pcb.ShowTextAligned(Element.ALIGN_CENTER, underLine, p.PdfDocument.PageSize.Width / 2, height - i * 25, 0);
            }

            //改变纵坐标的值
            if (rows > 1)
                extra = (rows - 1) * 25;

            pcb.SetFontAndSize(p.LoadBaseFont(), 26);
            //判断是否与标题重合
            int spot = 0;
            // Same spacing rule as the first layout: a one-row name puts the title at 660 and a
            // two-row name at 635.
            if (rows <= 2)
            {
                spot = 100;
            }
            else
            {
                spot = 50;
            }
            height = height - extra - spot;
            pcb.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);
            pcb.ShowTextAligned(Element.ALIGN_CENTER, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2 + 18, height, 0);

            pcb.SetFontAndSize(p.LoadBaseFont(), 15);
            // With only one unit block, the gap below the title is 360, twice the 180 used per
            // block in the first layout, so this block lands where that layout's second block
            // would.
            height -= 360;
            s = m.Ztbxx.DicData.ContainsKey("编制单位") == true ? m.Ztbxx.DicData["编制单位"] : "";
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "编制单位：", 35, height, 0);
            WriteWrappedTextLines(pcb, s, 29, 125, height, 15);

            pcb.SetFontAndSize(p.LoadBaseFont(), 10);
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "（加盖公章）", 280, height - 12, 0);
            pcb.SetFontAndSize(p.LoadBaseFont(), 15);

            // The date sits 120 points below the unit block; for a one-row name that is 660 - 360
            // - 120 = 180.
            height -= 120;
            if (m.Ztbxx.DicData.ContainsKey("提交时间") == true)
                s = m.Ztbxx.DicData["提交时间"];
            else
                s = "";

            if (s != "")
                s = Convert.ToDateTime(s).ToString("yyyy年MM月dd日");
            pcb.ShowTextAligned(Element.ALIGN_CENTER, s, p.PdfDocument.PageSize.Width / 2, height, 0);

            pcb.EndText();
        }

        /// <summary>
        /// 创建封皮
        /// </summary>
        public static void RenderDetailedFormPage(XmData m, ReportEntry o, PdfReportWriter p)
        {
            //生成封皮
            p.NewPage(1);

            //生成章节(不生成章节号)
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);

            //将章节添加到文档中
            p.PdfDocument.Add(chapter);
            PdfContentByte pcb = p.Writer.DirectContent;
            //文字输出开始 
            pcb.BeginText();

            pcb.SetFontAndSize(p.LoadBaseFont(), 23);
            string s = m.Xmxx.Mc;

            // 18 characters per row at 23 points; rows are 50 points apart, but extra grows by
            // only 30 per added row. A 40-character name therefore draws rows at 762, 712 and 662
            // and moves the title to 580 - 60 = 520.
            int every_line_num = 18;
            int extra = 0;
            int rows = s.Length % every_line_num == 0 ? s.Length / every_line_num : s.Length / every_line_num + 1;
            string underLine = "".PadLeft(every_line_num * 2, '_');

            for (int i = 0; i < rows; i++)
            {
                string temp = "";
                if (i == rows - 1)
                {
                    temp = s.Substring(i * every_line_num, s.Length % every_line_num != 0 ? s.Length % every_line_num : every_line_num);
                    underLine = "（" + underLine + "）";
                }
                else
                {
                    temp = s.Substring(i * every_line_num, every_line_num);
                    extra += 30;
                }
                pcb.ShowTextAligned(Element.ALIGN_CENTER, temp, p.PdfDocument.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                pcb.ShowTextAligned(Element.ALIGN_CENTER, underLine, p.PdfDocument.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }

            pcb.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);
            pcb.ShowTextAligned(Element.ALIGN_CENTER, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2 + 18, 580 - extra, 0);

            // Each field below is drawn as a label plus a value; every y is a fixed baseline minus
            // extra, so the whole form shifts down with the project name.
            pcb.SetFontAndSize(p.LoadBaseFont(), 16);
            s = m.Ztbxx.DicData["建设单位"];
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "建设地点：", p.PdfDocument.PageSize.Left + 50, 450 - extra, 0);
            if (s.Length <= 10)
            {
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s, p.PdfDocument.PageSize.Left + 128, 452 - extra, 0);
            }
            else
            {
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s.Substring(0, 10), p.PdfDocument.PageSize.Left + 125, 472 - extra, 0);
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s.Substring(10), p.PdfDocument.PageSize.Left + 125, 452 - extra, 0);
            }

            s = m.Ztbxx.DicData["建设单位2"];

            // The right-column label and its bracket line sit on the same two baselines, 470 and
            // 450, that a split value uses.
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "资质等级：", p.PdfDocument.PageSize.Left + 300, 470 - extra, 0);
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "（     ）", p.PdfDocument.PageSize.Left + 300, 450 - extra, 0);

            if (s.Length <= 10)
            {
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s, p.PdfDocument.PageSize.Left + 415, 452 - extra, 0);
            }
            else
            {
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s.Substring(0, 10), p.PdfDocument.PageSize.Left + 415, 472 - extra, 0);
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s.Substring(10), p.PdfDocument.PageSize.Left + 415, 452 - extra, 0);
            }

            s = m.Ztbxx.DicData["编制单位"];

            // Both person fields share the 330/310 baseline pair and the same 10-character split
            // rule.
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "项目负责人：", p.PdfDocument.PageSize.Left + 29, 330 - extra, 0);
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "（  签字）：", p.PdfDocument.PageSize.Left + 29, 310 - extra, 0);
            if (s.Length <= 10)
            {
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s, p.PdfDocument.PageSize.Left + 124, 312 - extra, 0);
            }
            else
            {
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s.Substring(0, 10), p.PdfDocument.PageSize.Left + 124, 332 - extra, 0);
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s.Substring(10), p.PdfDocument.PageSize.Left + 124, 312 - extra, 0);
            }

            s = m.Ztbxx.DicData["编制人"];

            pcb.ShowTextAligned(Element.ALIGN_LEFT, "项目负责人：", p.PdfDocument.PageSize.Left + 300, 330 - extra, 0);
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "（  签字）：", p.PdfDocument.PageSize.Left + 300, 310 - extra, 0);
            if (s.Length <= 10)
            {
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s, p.PdfDocument.PageSize.Left + 398, 312 - extra, 0);
            }
            else
            {
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s.Substring(0, 10), p.PdfDocument.PageSize.Left + 398, 332 - extra, 0);
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s.Substring(10), p.PdfDocument.PageSize.Left + 398, 312 - extra, 0);
            }

            s = m.Ztbxx.DicData["通讯地址"];
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "通讯地址：", p.PdfDocument.PageSize.Left + 50, 190 - extra, 0);
            if (s.Length <= 10)
            {
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s, p.PdfDocument.PageSize.Left + 130, 192 - extra, 0);
            }
            else
            {
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s.Substring(0, 10), p.PdfDocument.PageSize.Left + 125, 212 - extra, 0);
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s.Substring(10), p.PdfDocument.PageSize.Left + 125, 192 - extra, 0);
            }

            // 邮政编码 and 编制日期 are the only keys on this page that fall back to an empty string when
            // absent; the other DicData reads index the key directly.
            if (m.Ztbxx.DicData.ContainsKey("邮政编码") == true)
                s = m.Ztbxx.DicData["邮政编码"];
            else
                s = "";

            pcb.ShowTextAligned(Element.ALIGN_LEFT, "邮政编码：", p.PdfDocument.PageSize.Left + 320, 190 - extra, 0);
            if (s.Length <= 10)
            {
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s, p.PdfDocument.PageSize.Left + 398, 192 - extra, 0);
            }
            else
            {
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s.Substring(0, 10), p.PdfDocument.PageSize.Left + 393, 212 - extra, 0);
                pcb.ShowTextAligned(Element.ALIGN_LEFT, s.Substring(10), p.PdfDocument.PageSize.Left + 393, 192 - extra, 0);
            }

            // The bottom row at baseline 100 - extra carries the completion date label and value,
            // the unit-seal label and the 编制日期 value.
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "编制完成日期", p.PdfDocument.PageSize.Left + 42, 100 - extra, 0);

            // 提交时间 is reformatted only when non-empty; stationDate holds the parsed value just
            // long enough to format it.
            s = m.Ztbxx.DicData["提交时间"];
            if (s != "")
            {
                DateTime stationDate = Convert.ToDateTime(s);
                s = stationDate.ToString("yyyy年MM月dd日");
            }

            pcb.ShowTextAligned(Element.ALIGN_LEFT, s, p.PdfDocument.PageSize.Left + 142, 100 - extra, 0);

            pcb.ShowTextAligned(Element.ALIGN_LEFT, "编制单位：(公章)", p.PdfDocument.PageSize.Left + 315, 100 - extra, 0);

            if (m.Ztbxx.DicData.ContainsKey("编制日期") == true)
                s = m.Ztbxx.DicData["编制日期"];
            else
                s = "";
            if (s != "")
                s = Convert.ToDateTime(s).ToString("yyyy年MM月dd日");

            pcb.ShowTextAligned(Element.ALIGN_LEFT, s, p.PdfDocument.PageSize.Left + 415, 100 - extra, 0);
            // Annotations under the fields are drawn last in 10-point type, at 440, 300 and 180
            // minus extra, each 10 points below the label row it belongs to.
            pcb.SetFontAndSize(p.LoadBaseFont(), 10);
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "（加盖公章）", p.PdfDocument.PageSize.Left + 172, 440 - extra, 0);
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "身份证号码", p.PdfDocument.PageSize.Left + 440, 440 - extra, 0);
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "（    ）", p.PdfDocument.PageSize.Left + 172, 300 - extra, 0);
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "（    ）", p.PdfDocument.PageSize.Left + 440, 300 - extra, 0);
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "（评估机构盖章）", p.PdfDocument.PageSize.Left + 138, 180 - extra, 0);
            pcb.ShowTextAligned(Element.ALIGN_LEFT, "（项目负责人盖章）", p.PdfDocument.PageSize.Left + 410, 180 - extra, 0);
            
            // The text block opened after the chapter was added is closed here, once every string
            // on the page has been placed.
            pcb.EndText();
        }
    }
}
