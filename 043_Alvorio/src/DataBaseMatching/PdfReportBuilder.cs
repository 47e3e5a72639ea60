/*
 * Lays out three kinds of pages of a PDF report through a PdfReportWriter helper: a fee table
 * placed in a section of a caller-supplied chapter, a cover page drawn at fixed coordinates, and a
 * summary table of sub-project amounts with column totals. Every method begins with
 * AddBlankPages(1). Titles, fonts and whether a sum row is printed come from the ReportTemplate.
 * Field values come from DicData string lookups under fixed keys and are formatted through
 * WriteCommon. The methods share no state: the cover and summary methods add their own chapters to
 * the writer's document, while WriteCategorySection only fills a section of chapter o.
 */
using System.Collections.Generic;
using iTextSharp.text.pdf;
using iTextSharp.text;
using DataBaseInterFace.Model;
using System;
using System.Linq;
using Alvorio.CreatePdf;
using PdfReports;
using bMrT4FtOyFOB2tXCxn;
using System.Runtime.CompilerServices;

namespace DataBaseMatching
{
    internal partial class PdfReportBuilder
    {
        /// <summary>
        /// 工程费用表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCategorySection(ReportData m, Chapter o, ReportTemplate p, PdfReportWriter s)
        {
            s.AddBlankPages(1);
            // The section is created at level 1 under the caller's chapter o, and nothing here
            // adds o to the document, so the section's content is written only when the caller
            // adds that chapter.
            Section section = s.AddSection2(p.ReportChapter, 1, o);
            Paragraph paragraph = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            // 1 is iTextSharp's centre alignment, so the title is centred.
            paragraph.Alignment = 1;
            section.Add(paragraph);
            Font headferFont = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font rowFont = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            Phrase phrase = new Phrase("工程名字：", s.CreateFont("宋体", 9f, 0, Color.BLACK));
            // The project name and number are joined into one chunk after the "工程名字：" label, in
            // the same 9pt 宋体 font.
            Chunk chunk = new Chunk(m.Mc + ",编号:" + m.Bh + "）", s.CreateFont("宋体", 9f, 0, Color.BLACK));
            phrase.Add(chunk);
            section.Add(phrase);
            // Six relative widths give six columns, and the name column is twice as wide as the
            // amount columns. Every data row below must add exactly six cells, or the cells shift
            // into the wrong columns.
            float[] widths = new float[6] { 1f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable sevenColumnTable = s.CreateTable(widths);
            // With one header row, iTextSharp repeats the first row at the top of each page when
            // the table breaks across pages.
            sevenColumnTable.HeaderRows = 1;
            // In these AddCell calls, the number after the text is the column span: the sum row's
            // 2-column label plus four single cells fills six columns. The next value is 0, 1 or
            // 2, which matches iTextSharp's left, centre and right constants. Labels use 1, names
            // use 0 and amounts use 2.
            s.AddCell(sevenColumnTable, "序号", 1, 1, 1, 5, headferFont);
            s.AddCell(sevenColumnTable, "费用名称", 1, 1, 1, 5, headferFont);
            s.AddCell(sevenColumnTable, "计算基础", 1, 1, 1, 5, headferFont);
            s.AddCell(sevenColumnTable, "费率(%)", 1, 1, 1, 5, headferFont);
            s.AddCell(sevenColumnTable, "计算基数(金额/元)", 1, 1, 1, 5, headferFont);
            s.AddCell(sevenColumnTable, "金额(元)", 1, 1, 1, 5, headferFont);
            QingBiaoData qingBiaoData = null;
            // Only extra-item rows whose qdxmlb field is "费用" become table rows, and they keep
            // their list order. If no row matches, the table has just the header, the fixed total
            // row and the optional sum row.
            List<QingBiaoData> list = m.ListQtxmEx.Where((QingBiaoData item) => item.DicData["qdxmlb"] == "费用").ToList();
            for (int i = 0; i < list.Count; i++)
            {
                qingBiaoData = list[i];
                s.AddCell(sevenColumnTable, qingBiaoData.DicData["number"], 1, 1, 1, 5, rowFont);
                // The fee name is followed by a full-width opening parenthesis and the cjtj text
                // in one left-aligned cell.
                s.AddCell(sevenColumnTable, qingBiaoData.DicData["qdxmmc"] + "（" + qingBiaoData.DicData["cjtj"], 1, 1, 0, 5, rowFont);
                s.AddCell(sevenColumnTable, WriteCommon.ConvertToJe(qingBiaoData.DicData["jsjs"]), 1, 1, 2, 5, rowFont);
                s.AddCell(sevenColumnTable, WriteCommon.ConvertToJe(qingBiaoData.DicData["jsfl"]), 1, 1, 2, 5, rowFont);
                s.AddCell(sevenColumnTable, WriteCommon.ConvertToJe(qingBiaoData.DicData["jsje"]), 1, 1, 2, 5, rowFont);
                // The sixth column shows sfzkxm as is, without ConvertToJe formatting.
                s.AddCell(sevenColumnTable, qingBiaoData.DicData["sfzkxm"], 1, 1, 0, 5, rowFont);
            }
            string value = null;
            // TryGetValue leaves value null when "gczjfy" is missing, so a missing key and an
            // empty value both print as an empty cell.
            m.DicData.TryGetValue("gczjfy", out value);
            if (string.IsNullOrEmpty(value))
            {
                value = "";
            }
            // This total row is always added. It has six cells, and the rate and base columns show
            // dashes.
            s.AddCell(sevenColumnTable, "", 1, 1, 1, 5, rowFont);
            s.AddCell(sevenColumnTable, "工程总价费", 1, 1, 0, 5, rowFont);
            s.AddCell(sevenColumnTable, value, 1, 1, 2, 5, rowFont);
            s.AddCell(sevenColumnTable, "——", 1, 1, 1, 5, rowFont);
            s.AddCell(sevenColumnTable, "——", 1, 1, 1, 5, rowFont);
            s.AddCell(sevenColumnTable, "", 1, 1, 0, 5, rowFont);
            // The optional grand-total row has a label spanning two columns plus four cells, which
            // makes six. Its amount cell is left empty.
            if (p.ReportTableSum.IsPrint)
            {
                Font sumRowFont = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                s.AddCell(sevenColumnTable, "总计", 1, 2, 1, 5, sumRowFont);
                s.AddCell(sevenColumnTable, "", 1, 1, 2, 5, rowFont);
                s.AddCell(sevenColumnTable, "——", 1, 1, 1, 5, rowFont);
                s.AddCell(sevenColumnTable, "——", 1, 1, 1, 5, rowFont);
                s.AddCell(sevenColumnTable, "", 1, 1, 0, 5, rowFont);
            }
            s.AddToSection(sevenColumnTable, section);
            // Ending the section with a new page makes whatever follows start on a fresh page.
            section.NewPage();
        }

        /// <summary>
        /// 封面
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCoverPage(XmData m, ReportTemplate o, PdfReportWriter p)
        {
            p.AddBlankPages(1);
            // The chapter is added at once. The rest of the cover is drawn straight onto
            // DirectContent at absolute coordinates, so it does not flow with the document's
            // paragraphs.
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);
            p.document.Add(chapter);
            PdfContentByte directContent = p.pdfWriter.DirectContent;
            // BeginText is paired with EndText at the end of the method. Each ShowTextAligned in
            // between uses the font most recently set by SetFontAndSize, so a font must be set
            // before the first text is drawn.
            directContent.BeginText();
            // num is the number of characters per line for the wrapped project name. num2 is a
            // running downward offset in points, and every later y coordinate subtracts it, so
            // each extra line pushes everything below it down by 20.
            int num = 25;
            int num2 = 0;
            directContent.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);
            // The title is centred at half the page width, at a fixed y of 800 (num2 is still 0
            // here) rather than a position measured from the page height.
            directContent.ShowTextAligned(1, o.ReportTitle.Title, p.document.PageSize.Width / 2f, 800 - num2, 0f);
            directContent.SetFontAndSize(p.LoadBaseFont(), 16f);
            string text = m.Ztbxx.DicData["gcmc"];
            // A gcmc shorter than 25 characters goes on one line. A longer one is split in half by
            // character count: 30 characters become 15 + 15, with the second half 20 points lower.
            // num2 then becomes 20, which moves every later line down.
            if (text.Length < 25)
            {
                directContent.ShowTextAligned(0, "项目名称：", 50f, p.document.PageSize.Height - 130f, 0f);
                directContent.ShowTextAligned(0, text, 130f, p.document.PageSize.Height - 127f, 0f);
            }
            else
            {
                directContent.ShowTextAligned(0, "项目名称：", 50f, p.document.PageSize.Height - 130f, 0f);
                directContent.ShowTextAligned(0, text.Substring(0, text.Length / 2), 130f, p.document.PageSize.Height - 128f, 0f);
                num2 = 20;
                directContent.ShowTextAligned(0, " ", 50f, p.document.PageSize.Height - 130f - (float)num2, 0f);
                directContent.ShowTextAligned(0, text.Substring(text.Length / 2), 130f, p.document.PageSize.Height - 128f - (float)num2, 0f);
            }
            text = m.Xmxx.Mc;
            // This is ceiling division into 25-character lines. For example, 60 characters give
            // 60/25 = 2 with remainder 10, so 3 lines of 25, 25 and 10; exactly 50 characters give
            // 2 lines. An empty name gives 0 lines, so the "工程名称：" label is not drawn.
            int num3 = ((text.Length % num != 0) ? (text.Length / num + 1) : (text.Length / num));
            for (int i = 0; i < num3; i++)
            {
                string text2 = "";
                if (i == num3 - 1)
                {
                    // The last line takes the remainder, or a full 25 characters when the length
                    // is an exact multiple, so Substring never runs past the end.
                    text2 = text.Substring(i * num, (text.Length % num != 0) ? (text.Length % num) : num);
                    // num2 grows by 20 before each line is drawn, so even the first line sits 20
                    // points below the base offset of 160. With a split gcmc (20) and a
                    // 60-character name, num2 ends at 80.
                    num2 += 20;
                }
                else
                {
                    text2 = text.Substring(i * num, num);
                    num2 += 20;
                }
                if (i == 0)
                {
                    directContent.ShowTextAligned(0, "工程名称：", 50f, p.document.PageSize.Height - 160f - (float)num2, 0f);
                }
                else
                {
                    directContent.ShowTextAligned(0, " ", 50f, p.document.PageSize.Height - 160f - (float)num2, 0f);
                }
                directContent.ShowTextAligned(0, text2, 130f, p.document.PageSize.Height - 158f - (float)num2, 0f);
            }
            text = m.Ztbxx.DicData["gczjfy"];
            // Labels are drawn at x=50 and values at x=180. Each value is 2 points higher than its
            // label, the same pairing used for the other cover lines.
            directContent.ShowTextAligned(0, "（1）工程总价费(元)：", 50f, p.document.PageSize.Height - 190f - (float)num2, 0f);
            directContent.ShowTextAligned(0, text, 180f, p.document.PageSize.Height - 188f - (float)num2, 0f);
            directContent.ShowTextAligned(0, "（2）工程总价费(大写)：", 50f, p.document.PageSize.Height - 210f - (float)num2, 0f);
            // The raw figure is drawn first and then converted for the written-out line. An
            // empty "gczjfy" counts as zero; other non-numeric text throws here.
            text = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(text));
            directContent.ShowTextAligned(0, text, 180f, p.document.PageSize.Height - 208f - (float)num2, 0f);
            // The tax total follows the same halving rule as gcmc. When the value is split, num2
            // grows by 20 more, which moves item (4), item (5) and the footer captions down.
            text = m.Ztbxx.DicData["gczjsj"];
            if (text.Length < 25)
            {
                directContent.ShowTextAligned(0, "（3）工程总价(税金)：", 50f, p.document.PageSize.Height - 330f - (float)num2, 0f);
                directContent.ShowTextAligned(0, text, 180f, p.document.PageSize.Height - 328f - (float)num2, 0f);
            }
            else
            {
                directContent.ShowTextAligned(0, "（3）工程总价(税金)：", 50f, p.document.PageSize.Height - 330f - (float)num2, 0f);
                directContent.ShowTextAligned(0, text.Substring(0, text.Length / 2), 180f, p.document.PageSize.Height - 328f - (float)num2, 0f);
                num2 += 20;
                directContent.ShowTextAligned(0, " ", 50f, p.document.PageSize.Height - 330f - (float)num2, 0f);
                directContent.ShowTextAligned(0, text.Substring(text.Length / 2), 180f, p.document.PageSize.Height - 328f - (float)num2, 0f);
            }
            text = m.Ztbxx.DicData["zzsj"];
            directContent.ShowTextAligned(0, "（4）增值税(元)：", 50f, p.document.PageSize.Height - 450f - (float)num2, 0f);
            directContent.ShowTextAligned(0, "（增值税的税率为0.11%）", 50f, p.document.PageSize.Height - 470f - (float)num2, 0f);
            directContent.ShowTextAligned(0, text, 180f, p.document.PageSize.Height - 468f - (float)num2, 0f);
            text = m.Ztbxx.DicData["gzrq"];
            // An empty gzrq is printed as empty. Any other value is parsed by Convert.ToDateTime
            // with the current culture, which throws FormatException on unparsable text, and is
            // then printed as year, month and day.
            if (text != "")
            {
                text = Convert.ToDateTime(text).ToString("yyyy年MM月dd日");
            }
            string text3 = "（5）编制日期: " + text;
            directContent.ShowTextAligned(0, text3, 50f, p.document.PageSize.Height - 710f - (float)num2, 0f);
            // At 10pt, the two captions start 20 points left of the page centre with left
            // alignment. Their y positions include num2, so they move with the lines above.
            directContent.SetFontAndSize(p.LoadBaseFont(), 10f);
            directContent.ShowTextAligned(0, "供电企业作业项目工程价款结算表", p.document.PageSize.Width / 2f - 20f, p.document.PageSize.Height - 350f - (float)num2, 0f);
            directContent.ShowTextAligned(0, "示例单位编印", p.document.PageSize.Width / 2f - 20f, p.document.PageSize.Height - 490f - (float)num2, 0f);
            directContent.EndText();
        }

        /// <summary>
        /// 间接费用表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummaryTable(XmData m, ReportTemplate o, PdfReportWriter p)
        {
            p.AddBlankPages(1);
            // Everything is added to this chapter before the p.document.Add call at the end, which
            // is the point where the chapter and its table are written.
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);
            Paragraph paragraph = new Paragraph(o.ReportTitle.Title, p.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
            paragraph.Alignment = 1;
            chapter.Add(paragraph);
            Phrase phrase = new Phrase("项目名称：", p.CreateFont("宋体", 9f, 0, Color.BLACK));
            Chunk chunk = new Chunk(m.Xmxx.Mc, p.CreateFont("宋体", 9f, 0, Color.BLACK));
            phrase.Add(chunk);
            chapter.Add(phrase);
            // The header row has three cells and then a nested table spanning four columns, which
            // fills all seven columns.
            float[] widths = new float[7] { 1f, 4f, 2f, 2f, 2f, 2f, 2f };
            Font headferFont = p.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
            Font rowFont = p.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
            PdfPTable pdfPTable = p.CreateTable(widths);
            p.AddCell(pdfPTable, "序号", 1, 1, 1, 5, headferFont);
            p.AddCell(pdfPTable, "费用名称", 1, 1, 1, 5, headferFont);
            p.AddCell(pdfPTable, "计算基础及计算式", 1, 1, 1, 5, headferFont);
            // The widths variable is reused for the nested header. The first cell spans all four
            // columns, and the four sub-headers below it take one column each.
            widths = new float[4] { 2f, 2f, 2f, 2f };
            PdfPTable pdfPTable2 = p.CreateTable(widths);
            p.AddCell(pdfPTable2, "（一）工效提升无效沟通而增加的间接费用", 1, 4, 1, 5, headferFont);
            p.AddCell(pdfPTable2, "注：实际人工费小计的1%", 1, 1, 1, 5, headferFont);
            p.AddCell(pdfPTable2, "《上海市建设工程安全防护、文明施工措施费用及使用管理规定》（20%）", 1, 1, 1, 5, headferFont);
            p.AddCell(pdfPTable2, "整顿跟踪造成的间接费（5%）", 1, 1, 1, 5, headferFont);
            p.AddCell(pdfPTable2, "临电费用6%", 1, 1, 1, 5, headferFont);
            p.AddElementCell(pdfPTable, pdfPTable2, 1, 4);
            int num = 1;
            // There are five running totals, one per numeric column: value (gczj, plus jsftj from
            // the extra rows), value2 (sxf), value3 (jecl), value4 (syhj) and value5 (the JX Hj
            // sums).
            decimal value = 0m;
            decimal value2 = 0m;
            decimal value3 = 0m;
            decimal value4 = 0m;
            decimal value5 = 0m;
            // Only projects whose isdel field is "0" are listed and counted in the totals.
            foreach (ReportData item in from g in m.gGcList
                                        where g.DicData["isdel"] == "0"
                                        select g)
            {
                p.AddCell(pdfPTable, num++.ToString(), 1, 1, 1, 5, rowFont);
                p.AddCell(pdfPTable, item.DicData["gcmc"], 1, 1, 0, 5, rowFont);
                // Each amount is parsed and rounded to 4 decimal places before it is added, so the
                // totals are sums of the rounded values, not of the raw text.
                decimal num2 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["gczj"]), 4);
                value += num2;
                p.AddCell(pdfPTable, WriteCommon.ConvertToJe(num2.ToString()), 1, 1, 2, 5, rowFont);
                decimal num3 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["sxf"]), 4);
                value2 += num3;
                p.AddCell(pdfPTable, WriteCommon.ConvertToJe(num3.ToString()), 1, 1, 2, 5, rowFont);
                decimal num4 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["jecl"]), 4);
                value3 += num4;
                p.AddCell(pdfPTable, WriteCommon.ConvertToJe(num4.ToString()), 1, 1, 2, 5, rowFont);
                decimal num5 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["syhj"]), 4);
                value4 += num5;
                p.AddCell(pdfPTable, WriteCommon.ConvertToJe(num5.ToString()), 1, 1, 2, 5, rowFont);
                // The last column sums Hj over every child's ListDwhz rows of type "JX", with no
                // rounding. For example, JX values of 10.5 and 2.25 give 12.75.
                decimal num6 = 0m;
                foreach (ReportData child in item.Children)
                {
                    foreach (QingBiaoData item2 in from d in child.ListDwhz
                                                   where d.DicData["type"] == "JX"
                                                   select d)
                    {
                        num6 += item2.Hj;
                    }
                }
                value5 += num6;
                p.AddCell(pdfPTable, WriteCommon.ConvertToJe(num6.ToString()), 1, 1, 2, 5, rowFont);
            }
            // Entries from QtxxList continue the row numbering after the projects. Only their
            // jsftj amount is shown and added to value; the other four cells are left blank.
            foreach (QingBiaoData qtxx in m.QtxxList)
            {
                p.AddCell(pdfPTable, num++.ToString(), 1, 1, 1, 5, rowFont);
                p.AddCell(pdfPTable, qtxx.DicData["jsfymc"], 1, 1, 0, 5, rowFont);
                decimal num7 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qtxx.DicData["jsftj"]), 4);
                value += num7;
                p.AddCell(pdfPTable, WriteCommon.ConvertToJe(num7.ToString()), 1, 1, 2, 5, rowFont);
                p.AddCell(pdfPTable, "", 1, 1, 2, 5, headferFont);
                p.AddCell(pdfPTable, "", 1, 1, 2, 5, headferFont);
                p.AddCell(pdfPTable, "", 1, 1, 2, 5, headferFont);
                p.AddCell(pdfPTable, "", 1, 1, 2, 5, headferFont);
            }
            if (o.ReportTableSum.IsPrint)
            {
                Font rowFont2 = p.CreateFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                // The sum-row label spans two columns and is followed by five totals, which fills
                // the seven columns.
                p.AddCell(pdfPTable, "总计", 1, 2, 1, 5, rowFont2);
                p.AddCell(pdfPTable, WriteCommon.ConvertToJe(value.ToString()), 1, 1, 2, 5, rowFont2);
                p.AddCell(pdfPTable, WriteCommon.ConvertToJe(value2.ToString()), 1, 1, 2, 5, rowFont2);
                p.AddCell(pdfPTable, WriteCommon.ConvertToJe(value3.ToString()), 1, 1, 2, 5, rowFont2);
                p.AddCell(pdfPTable, WriteCommon.ConvertToJe(value4.ToString()), 1, 1, 2, 5, rowFont2);
                p.AddCell(pdfPTable, WriteCommon.ConvertToJe(value5.ToString()), 1, 1, 2, 5, rowFont2);
            }
            chapter.Add(pdfPTable);
            // NewPage at the end of the chapter makes the content that follows start on a new
            // page.
            chapter.NewPage();
            p.document.Add(chapter);
        }
    }
}
