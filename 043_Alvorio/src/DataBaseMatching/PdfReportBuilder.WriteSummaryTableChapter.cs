/*
 * Builds three parts of a PDF report with iTextSharp through the shared PdfReportWriter: two table
 * chapters and a cover page. The two table methods follow one sequence: a blank page, a level-1
 * section under the given chapter, a centred title, a fixed note line, a table with a repeating
 * header row, one row per data item, an optional total row, then a page break. The cover page
 * instead creates and adds its own chapter, then draws every label and value at absolute
 * coordinates on the writer's direct content. When the project name wraps, it moves the blocks
 * below it further down. Fonts, titles and whether a total row is printed come from the
 * ReportTemplate, and cell values come from string dictionaries on the project model.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.CreatePdf;
namespace DataBaseMatching
{
    internal partial class PdfReportBuilder
    {
        
        /// <summary>
        /// 清标报告
        /// </summary>
        /// <param name="project">工程数据信息</param>
        /// <param name="chapter">所属章节</param>
        /// <param name="template">报告模板</param>
        /// <param name="writer">PDF输出</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSummaryTableChapter(DataBaseInterFace.Model.Dwgc project, iTextSharp.text.Chapter chapter, ReportTemplate template, PdfReports.PdfReportWriter writer)
        {
            writer.AddBlankPages(1);
            // The section is created through AddSection2 with template.ReportChapter, level 1 and
            // the caller's chapter; the title, note and table below are added to this section
            // rather than to the document.
            iTextSharp.text.Section section = writer.AddSection2(template.ReportChapter, 1, chapter);
            iTextSharp.text.Paragraph title = new iTextSharp.text.Paragraph(template.ReportTitle.Title, writer.CreateFont(template.ReportTitle.Font, template.ReportTitle.FontSize, template.ReportTitle.FontStyle, template.ReportTitle.FontColor));
            title.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
            section.Add(title);
            // Header and content fonts are built once from the template and reused for every cell,
            // while the note below uses a fixed 9-point 宋体 font instead of a template font.
            iTextSharp.text.Font headerFont = writer.CreateFont(template.ReportTableHeader.Font, template.ReportTableHeader.FontSize, template.ReportTableHeader.FontStyle, template.ReportTableHeader.FontColor);
            iTextSharp.text.Font contentFont = writer.CreateFont(template.ReportTableContent.Font, template.ReportTableContent.FontSize, template.ReportTableContent.FontStyle, template.ReportTableContent.FontColor);
            //说明添加
            Phrase note = new Phrase("客户所属县公司：", writer.CreateFont("宋体", 9f, iTextSharp.text.Font.NORMAL, Alvorio.CreatePdf.Color.BLACK));
            // The note joins the project's Mc and Bh with "---" in front of the fixed sentence,
            // and is appended as a chunk so it flows on the same line as the phrase before it.
            Chunk noteText = new Chunk(project.Mc + "---" + project.Bh + "对该工程的其他清单报价（含其他工程量）进行了清标，清标时间为", writer.CreateFont("宋体", 9f, iTextSharp.text.Font.NORMAL, Alvorio.CreatePdf.Color.BLACK));
            note.Add(noteText);
            section.Add(note);
            // Nine relative widths give nine columns, with the name column four times as wide as
            // the first; every row added below must fill exactly nine columns or later cells shift
            // into the wrong columns.
            float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table = writer.CreateTable(widths);
            // HeaderRows = 1 marks the first row, the nine header cells added next, as a header
            // that iTextSharp repeats at the top of each page the table spans.
            table.HeaderRows = 1;//长表头
            writer.AddCell(table, "序号", 1, 1, 1, 5, headerFont);
            writer.AddCell(table, "子目名称", 1, 1, 1, 5, headerFont);
            writer.AddCell(table, "单位", 1, 1, 1, 5, headerFont);
            writer.AddCell(table, "工程量", 1, 1, 1, 5, headerFont);
            writer.AddCell(table, "最高价", 1, 1, 1, 5, headerFont);
            writer.AddCell(table, "最低价", 1, 1, 1, 5, headerFont);
            writer.AddCell(table, "平均价", 1, 1, 1, 5, headerFont);
            writer.AddCell(table, "单项偏离率（%）", 1, 1, 1, 5, headerFont);
            writer.AddCell(table, "备注", 1, 1, 1, 5, headerFont);
          
            DataBaseInterFace.Model.QingBiaoData item = null;
            // Only items whose BelongChapter equals the string "0" are listed; an empty result
            // leaves just the header row, plus the total row if it is printed.
            var items = project.ListQtxmEx.Where(c => c.BelongChapter == "0").ToList();
            for (int i = 0; i < items.Count(); i++)
            {
                item = items[i];
                // Each item adds exactly nine cells, one per width, so adding or removing a cell
                // here would misalign every later row.
                writer.AddCell(table, item.DicData["bdzhongieymc"], 1, 1, 1, 5, contentFont);
                writer.AddCell(table, item.DicData["dw"] + " " + item.DicData["gg"], 1, 1, 0, 5, contentFont);
                writer.AddCell(table, item.DicData["dwmc"], 1, 1, 1, 5, contentFont);
                // The quantity passes through ConvertToDecimal, MathRound with 6, ToString and
                // then ConvertToJe, in that order, while the three price columns go straight to
                // ConvertToJe from their stored strings.
                writer.AddCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["gclsl"]), 6).ToString()), 1, 1, 2, 5, contentFont);
                writer.AddCell(table, WriteCommon.ConvertToJe(item.DicData["zjqd"]), 1, 1, 2, 5, contentFont);
                writer.AddCell(table, WriteCommon.ConvertToJe(item.DicData["zdqd"]), 1, 1, 2, 5, contentFont);
                writer.AddCell(table, WriteCommon.ConvertToJe(item.DicData["pjqd"]), 1, 1, 2, 5, contentFont);
                // The deviation-rate column is written as an empty cell so the row still fills all
                // nine columns.
                writer.AddCell(table, "", 1, 1, 1, 5, contentFont);
                writer.AddCell(table, item.DicData["clyj"], 1, 1, 0, 5, contentFont);
            }
            // The total row is added only when the template's ReportTableSum.IsPrint is set.
            if (template.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font sumFont = writer.CreateFont(template.ReportTableSum.Font, template.ReportTableSum.FontSize, template.ReportTableSum.FontStyle, template.ReportTableSum.FontColor);
                // Reading 4 as a column span, the label plus the five empty cells that follow fill
                // the nine columns; in this table the row carries no amount.
                writer.AddCell(table, "总金额", 1, 4, 1, 5, sumFont);
                writer.AddCell(table, "", 1, 1, 0, 5, contentFont);
                writer.AddCell(table, "", 1, 1, 0, 5, contentFont);
                writer.AddCell(table, "", 1, 1, 0, 5, contentFont);
                writer.AddCell(table, "", 1, 1, 0, 5, contentFont);
                writer.AddCell(table, "", 1, 1, 0, 5, contentFont);
            }
            // The table is added to the section only after all rows exist, and NewPage then makes
            // the content that follows start on a new page.
            writer.AddToSection(table, section);
            section.NewPage();
        }
        /// <summary>
        /// 清标报告
        /// </summary>
        /// <param name="project">工程数据信息</param>
        /// <param name="chapter">所属章节</param>
        /// <param name="template">报告模板</param>
        /// <param name="writer">PDF输出</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFeeTableChapter(DataBaseInterFace.Model.Dwgc project, iTextSharp.text.Chapter chapter, ReportTemplate template, PdfReports.PdfReportWriter writer)
        {
            writer.AddBlankPages(1);
            iTextSharp.text.Section section = writer.AddSection2(template.ReportChapter, 1, chapter);
            iTextSharp.text.Paragraph title = new iTextSharp.text.Paragraph(template.ReportTitle.Title, writer.CreateFont(template.ReportTitle.Font, template.ReportTitle.FontSize, template.ReportTitle.FontStyle, template.ReportTitle.FontColor));
            title.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
            section.Add(title);
            iTextSharp.text.Font headerFont = writer.CreateFont(template.ReportTableHeader.Font, template.ReportTableHeader.FontSize, template.ReportTableHeader.FontStyle, template.ReportTableHeader.FontColor);
            iTextSharp.text.Font contentFont = writer.CreateFont(template.ReportTableContent.Font, template.ReportTableContent.FontSize, template.ReportTableContent.FontStyle, template.ReportTableContent.FontColor);
            //说明添加
            Phrase note = new Phrase("客户所属县公司：", writer.CreateFont("宋体", 9f, iTextSharp.text.Font.NORMAL, Alvorio.CreatePdf.Color.BLACK));
            Chunk noteText = new Chunk(project.Mc + "---" + project.Bh + "对该工程的其他清单报价（含其他工程量）进行了清标，清标时间为", writer.CreateFont("宋体", 9f, iTextSharp.text.Font.NORMAL, Alvorio.CreatePdf.Color.BLACK));
            note.Add(noteText);
            section.Add(note);
            // Six relative widths give six columns; each data row adds six cells, and in the total
            // row the 5 on the label plus one amount cell also make six if read as a column span.
            float[] widths = { 1f, 5f, 5f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table = writer.CreateTable(widths);
            table.HeaderRows = 1;//长表头
            writer.AddCell(table, "序号", 1, 1, 1, 5, headerFont);
            writer.AddCell(table, "项目名称", 1, 1, 1, 5, headerFont);
            writer.AddCell(table, "条件", 1, 1, 1, 5, headerFont);
            writer.AddCell(table, "定额单位", 1, 1, 1, 5, headerFont);
            writer.AddCell(table, "定额量", 1, 1, 1, 5, headerFont);
            writer.AddCell(table, "定额合价", 1, 1, 1, 5, headerFont);
            // total stays 0 when no item is the 管费工程量 node, so the printed total is then zero.
            decimal total;
            total = 0;
            //总金额取自管费工程量节点
            foreach (DataBaseInterFace.Model.QingBiaoData item in project.ListGfsj)
            {
                // The node named 管费工程量 supplies the total from its dewczjz value and is not drawn
                // as a row; if several such nodes exist, the last one in list order wins because
                // each assignment overwrites the one before.
                if (item.DicData["sjjdmc"] == "管费工程量")
                {
                    total = WriteCommon.ConvertToDecimal(item.DicData["dewczjz"]);
                }
                else
                {
                    writer.AddCell(table, item.DicData["bdzhongieymc"], 1, 1, 1, 5, contentFont);
                    writer.AddCell(table, item.DicData["dw"], 1, 1, 0, 5, contentFont);
                    writer.AddCell(table, item.DicData["tj"], 1, 1, 0, 5, contentFont);
                    // ssgfpcdg goes through ConvertToJe; dqgfxs goes through ConvertToDecimal,
                    // MathRound with 4, ToString and ConvertToFl; dewczjz goes through
                    // ConvertToJe.
                    writer.AddCell(table, WriteCommon.ConvertToJe(item.DicData["ssgfpcdg"]), 1, 1, 2, 5, contentFont);
                    writer.AddCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["dqgfxs"]), 4).ToString()), 1, 1, 2, 5, contentFont);
                    writer.AddCell(table, WriteCommon.ConvertToJe(item.DicData["dewczjz"]), 1, 1, 2, 5, contentFont);
                }
            }
            if (template.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font sumFont = writer.CreateFont(template.ReportTableSum.Font, template.ReportTableSum.FontSize, template.ReportTableSum.FontStyle, template.ReportTableSum.FontColor);
                writer.AddCell(table, "总金额", 1, 5, 1, 5, sumFont);
                // The total passes through MathRound with 2 and ToString before ConvertToJe, and
                // is drawn in the sum font like its label.
                writer.AddCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()), 1, 1, 2, 5, sumFont);
            }
            writer.AddToSection(table, section);
            section.NewPage();
        }
        /// <summary>
        /// 程序封面
        /// </summary>
        /// <param name="project">项目数据信息</param>
        /// <param name="template">报告模板</param>
        /// <param name="writer">PDF输出</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCoverPage2(DataBaseInterFace.Model.XmData project, ReportTemplate template, PdfReports.PdfReportWriter writer)
        {
            writer.AddBlankPages(1);
            // The cover creates its own chapter and adds it to the document before any drawing, so
            // the direct-content text below is placed on the page that is current after that add.
            iTextSharp.text.Chapter chapter = writer.CreateChapter(template.ReportChapter, true);
            writer.document.Add(chapter);

            // All cover text is drawn on the writer's direct content at absolute points, outside
            // the document's flow layout. The BeginText here must be matched by the EndText at the
            // end, and a font must be set before the first ShowTextAligned.
            iTextSharp.text.pdf.PdfContentByte content = writer.pdfWriter.DirectContent;
            content.BeginText();
            //工程名称
            content.SetFontAndSize(writer.LoadBaseFont(), 23f);
            string text = project.Xmxx.Mc;
            // The project name wraps every 18 characters, and lineCount is a ceiling division. A
            // 40-character name gives 40 % 18 = 4, so 40 / 18 + 1 = 3 lines of 18, 18 and 4
            // characters, while a 36-character name gives exactly 2. An empty name gives 0 lines,
            // so no name is drawn and offset stays 0.
            int lineLength = 18;
            int offset = 0;
            int lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            // The underline is 36 underscores, twice the line length. It is wrapped in parentheses
            // only on the last line, and because that is the final iteration, every earlier line
            // uses the bare form.
            string underline = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    // On the last line the length is the remainder, or a full 18 when the name
                    // length divides evenly, so Substring never runs past the end of the name.
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                    underline = "(" + underline + ")";
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                    // offset grows by 20 for each line except the last. A 3-line name gives offset
                    // 40, moving every block drawn below 40 points down, while a single-line name
                    // gives 0.
                    offset += 20;
                }
                // Lines step down 30 points from a baseline of 762, and each underline is drawn 2
                // points below its text; both are centred 18 points right of the page middle.
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, line, writer.document.PageSize.Width / 2 + 18, 762 - (i * 30), 0);
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, underline, writer.document.PageSize.Width / 2 + 18, 760 - (i * 30), 0);
            }
            //报告类型
            content.SetFontAndSize(writer.LoadBaseFont(), 26f);
            // The report title from the template is drawn in 26-point type at 650 minus offset, so
            // with a 3-line name it sits at 610.
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, template.ReportTitle.Title, writer.document.PageSize.Width / 2 + 18, 650 - offset, 0);

            content.SetFontAndSize(writer.LoadBaseFont(), 16f);

            //报价大写
            text = project.Ztbxx.DicData["bj"];
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, "报    价：", writer.document.PageSize.Width / 2 - 7, 600 - offset, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, text, writer.document.PageSize.Width / 2 + 18, 600 - offset, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, "大    写：", writer.document.PageSize.Width / 2 - 7, 570 - offset, 0);
            // Convert.ToDecimal parses the stored bid string with the current culture and throws
            // on text that is not a number, including an empty string, so the cover cannot be
            // drawn without a numeric bj value.
            decimal amount = Convert.ToDecimal(text);
            // MoneyChange supplies the amount in words, which is split after 15 characters. The
            // first 15 stay on the 570 row, the whole remainder goes 28 points lower at 542 with a
            // ● at 540 in the same centred position, and the remainder is not wrapped again.
            string amountInWords = Alvorio.CreatePdf.WriteCommon.MoneyChange(amount);
            // 如果小于可以显示的字符数
            if (amountInWords.Length <= 15)
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, amountInWords, writer.document.PageSize.Width / 2 + 43, 570 - offset, 0);
            }
            else
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, amountInWords.Substring(0, 15), writer.document.PageSize.Width / 2 + 43, 570 - offset, 0);
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, amountInWords.Substring(15), writer.document.PageSize.Width / 2 + 43, 542 - offset, 0);
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, "●", writer.document.PageSize.Width / 2 + 43, 540 - offset, 0);
            }


            // Each party field puts its label at a fixed left position and its value 75 to 98
            // points further right. Values of up to 10 characters sit 2 points above the label's
            // baseline. Longer values are split after 10 characters with the first part 20 points
            // higher, so long values grow upward instead of into the block below.
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "投标人单位：", writer.document.PageSize.Left + 50, 460 - offset, 0);
            text = project.Ztbxx.DicData["tbdwmc"];

            if (text.Length <= 10)
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text, writer.document.PageSize.Left + 125, 462 - offset, 0);
            }
            else
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text.Substring(0, 10), writer.document.PageSize.Left + 125, 482 - offset, 0);
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text.Substring(10), writer.document.PageSize.Left + 125, 462 - offset, 0);
            }


            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "投标人代表：", writer.document.PageSize.Left + 300, 460 - offset, 0);
            text = project.Ztbxx.DicData["tbrdbxm"];
            if (text.Length <= 10)
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text, writer.document.PageSize.Left + 398, 462 - offset, 0);
            }
            else
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text.Substring(0, 10), writer.document.PageSize.Left + 398, 482 - offset, 0);
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text.Substring(10), writer.document.PageSize.Left + 398, 462 - offset, 0);
            }


            // The （公章） caption is drawn 20 points under each label in this row, level with the 352
            // value baseline.
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "建设单位：", writer.document.PageSize.Left + 29, 370 - offset, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "（公章）", writer.document.PageSize.Left + 29, 350 - offset, 0);
            text = project.Ztbxx.DicData["jsdwmc"];
            if (text.Length <= 10)
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text, writer.document.PageSize.Left + 124, 352 - offset, 0);
            }
            else
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text.Substring(0, 10), writer.document.PageSize.Left + 124, 372 - offset, 0);
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text.Substring(10), writer.document.PageSize.Left + 124, 352 - offset, 0);
            }


            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "建设单位：", writer.document.PageSize.Left + 300, 370 - offset, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "（公章）", writer.document.PageSize.Left + 300, 350 - offset, 0);
            text = project.Ztbxx.DicData["jsdwdl"];
            if (text.Length <= 10)
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text, writer.document.PageSize.Left + 398, 352 - offset, 0);
            }
            else
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text.Substring(0, 10), writer.document.PageSize.Left + 398, 372 - offset, 0);
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text.Substring(10), writer.document.PageSize.Left + 398, 352 - offset, 0);
            }

            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "公    司：", writer.document.PageSize.Left + 50, 240 - offset, 0);
            text = text = project.Ztbxx.DicData["zlr"];
            if (text.Length <= 10)
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text, writer.document.PageSize.Left + 125, 242 - offset, 0);
            }
            else
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text.Substring(0, 10), writer.document.PageSize.Left + 125, 262 - offset, 0);
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text.Substring(10), writer.document.PageSize.Left + 125, 242 - offset, 0);
            }
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "联系电话：", writer.document.PageSize.Left + 320, 240 - offset, 0);
            text = project.Ztbxx.DicData["lxdh"];
            if (text.Length <= 10)
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text, writer.document.PageSize.Left + 398, 242 - offset, 0);
            }
            else
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text.Substring(0, 10), writer.document.PageSize.Left + 398, 262 - offset, 0);
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text.Substring(10), writer.document.PageSize.Left + 398, 242 - offset, 0);
            }
            //投标时间
            text = project.Ztbxx.DicData["tbsj"];
            // A non-empty date string is parsed with Convert.ToDateTime, which throws on
            // unparseable text, and is rewritten as a four-digit year and two-digit month and day
            // with the 年月日 markers. Because the formatted string is never empty, the Length == 0
            // branch is taken only when the stored value was empty, and it prints a blank
            // placeholder instead.
            if (text != "")
            {
                DateTime bidDate = Convert.ToDateTime(text);
                text = bidDate.ToString("yyyy年MM月dd日");
            }
            if (text.Length == 0)
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "投 标 人：___年__月__日_", writer.document.PageSize.Left + 42, 150 - offset, 0);
            }
            else
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "投 标 人：" + text, writer.document.PageSize.Left + 42, 150 - offset, 0);
            }

            //建设日期
            text = project.Ztbxx.DicData["jsrq"];
            if (text != "")
            {
                text = Convert.ToDateTime(text).ToString("yyyy年MM月dd日");
            }
            if (text.Length == 0)
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "建    设：___年__月__日_", writer.document.PageSize.Left + 315, 150 - offset, 0);
            }
            else
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "建    设：" + text, writer.document.PageSize.Left + 315, 150 - offset, 0);
            }

            // The remaining captions use 10-point type. The four 单位盖章： captions sit at x 172 and
            // 440 on rows 450 and 340, just below the party rows at 460 and 370, and shift with
            // offset like everything else.
            content.SetFontAndSize(writer.LoadBaseFont(), 10f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "单位盖章：", writer.document.PageSize.Left + 172, 450 - offset, 0);


            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "单位盖章：", writer.document.PageSize.Left + 440, 450 - offset, 0);


            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "单位盖章：", writer.document.PageSize.Left + 172, 340 - offset, 0);


            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "单位盖章：", writer.document.PageSize.Left + 440, 340 - offset, 0);


            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "造价咨询企业及造价咨询师盖章或签字", writer.document.PageSize.Left + 138, 230 - offset, 0);


            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "造价咨询企业法定代表人或其授权人", writer.document.PageSize.Left + 410, 230 - offset, 0);
            // EndText closes the text object opened by BeginText; no further text can be shown on
            // this content without another BeginText.
            content.EndText();
        }
    }
}
