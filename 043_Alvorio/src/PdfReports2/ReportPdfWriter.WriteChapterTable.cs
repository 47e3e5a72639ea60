/*
 * Builds pages of a PDF report with iTextSharp from ReportData and XmData. The two table writers
 * each add a section under a given chapter with a centered title, a summary phrase and a table.
 * The table's header row comes from fixed captions and its body rows from the entries flagged
 * IsPrint. The cover-page writers add a new chapter and then draw text at absolute coordinates
 * through the writer's direct content. They wrap long texts into fixed-width lines and push later
 * text down as the project name takes more lines. All four call lxofETHI4S(1) on the shared
 * PdfReportWriter first and take fonts and layout from the ReportEntry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using PdfWriting;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Adds one section to the given chapter and fills a six-column table: a header row, one
        /// row per printable ListQtxmEx entry, a subtotal row carrying the HEJI value, and
        /// optionally a sum row. The section ends with NewPage so following content starts on a
        /// fresh page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteChapterTable(ReportData data,
                                      Chapter chapter,
                                      ReportEntry report,
                                      PdfReportWriter pdfCommon)
        {
            pdfCommon.lxofETHI4S(1);
            Section section = pdfCommon.AddSection2(report.ReportChapter, 1, chapter);
            Paragraph titleParagraph = new Paragraph(report.ReportTitle.Title, pdfCommon.hinf9qYtcN(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            // Alignment 1 is iTextSharp's centered alignment.
            titleParagraph.Alignment = 1;
            section.Add(titleParagraph);

            // Header cells use the table-header style and body cells the table-content style; both
            // fonts are built once here and reused for every cell.
            Font titleFont = pdfCommon.hinf9qYtcN(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font stFont = pdfCommon.hinf9qYtcN(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The summary line uses a fixed 9-point 宋体 black font rather than the report's
            // configured styles.
            Phrase summaryPhrase = new Phrase("一、总说明", pdfCommon.hinf9qYtcN("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            summaryPhrase.Add(new Chunk(data.Mc + "工程概况：" + data.Bh + "UVZoPxBIMX7yXdMG6wW", pdfCommon.hinf9qYtcN("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK)));
            section.Add(summaryPhrase);

            // Cells fill rows in order, so the header, each body row and the subtotal row each add
            // six cells to stay aligned with these six widths.
            float[] columnWidths = new float[] { 1.0f, 4.0f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreateTable(columnWidths);
            // Marks the first row as the header, so iTextSharp repeats it at the top of each page
            // when the table breaks across pages.
            table.HeaderRows = 1;

            pdfCommon.AddTableCell(table, "序号", 1, 1, 1, 5, titleFont);
            pdfCommon.AddTableCell(table, "项目编码", 1, 1, 1, 5, titleFont);
            pdfCommon.AddTableCell(table, "项目名称", 1, 1, 1, 5, titleFont);
            pdfCommon.AddTableCell(table, "计量单位", 1, 1, 1, 5, titleFont);
            pdfCommon.AddTableCell(table, "工程量", 1, 1, 1, 5, titleFont);
            pdfCommon.AddTableCell(table, "金额(元)", 1, 1, 1, 5, titleFont);

            QingBiaoData clBiao = null;
            // Only entries with IsPrint set become rows; with none, the table holds just the
            // header, subtotal and optional sum rows.
            List<QingBiaoData> printList = data.ListQtxmEx.Where(x => x.IsPrint).ToList();
            for (int j = 0; j < printList.Count; j++)
            {
                clBiao = printList[j];
                pdfCommon.AddTableCell(table, clBiao.DicData["XUHAO"], 1, 1, 1, 5, stFont);
                // Code and name share one cell, separated by a line break, and are added through
                // ugAfANVI80 with "Left" rather than AddTableCell.
                pdfCommon.ugAfANVI80(table, clBiao.DicData["BIANMA"] + "\r\n" + clBiao.DicData["MC"], 1, 1, 0, 5, stFont, "Left");
                pdfCommon.AddTableCell(table, clBiao.DicData["TEZHENGMS"], 1, 1, 2, 5, stFont);
                pdfCommon.AddTableCell(table, clBiao.DicData["DW"], 1, 1, 2, 5, stFont);
                pdfCommon.AddTableCell(table, clBiao.DicData["RGFXS"], 1, 1, 2, 5, stFont);
                pdfCommon.ugAfANVI80(table, clBiao.DicData["GCJHS"], 1, 1, 0, 5, stFont, "Left");
            }
            string hjStr = "0.00";
            // TryGetValue sets hjStr to null when HEJI is absent, so the empty check restores
            // "0.00" for both a missing and an empty value.
            data.DicData.TryGetValue("HEJI", out hjStr); if (string.IsNullOrEmpty(hjStr)) { hjStr = "0.00"; }
            // Subtotal row: six cells, with the HEJI total in the third column.
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, stFont);
            pdfCommon.AddTableCell(table, "本页小计", 1, 1, 1, 5, stFont);
            pdfCommon.AddTableCell(table, hjStr, 1, 1, 2, 5, stFont);
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, stFont);
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, stFont);
            pdfCommon.AddTableCell(table, "", 1, 1, 0, 5, stFont);

            // The sum row is added only when the report's sum style is marked for printing, and
            // its caption uses that style's own font.
            if (report.ReportTableSum.IsPrint)
            {
                Font htStFont = pdfCommon.hinf9qYtcN(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddTableCell(table, "合   计", 1, 2, 1, 5, htStFont);
                pdfCommon.AddTableCell(table, "", 1, 1, 2, 5, stFont);
                pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, stFont);
                pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, stFont);
                pdfCommon.AddTableCell(table, "", 1, 1, 0, 5, stFont);
            }

            // The table is attached only after all rows are added, then NewPage asks for a page
            // break after the section.
            pdfCommon.AddElementToSection(table, section);
            section.NewPage();
        }

        /// <summary>
        /// Same section layout as WriteChapterTable, but with an eight-column table filled from the
        /// printable ListRcjhzMx entries. Rows are numbered by position instead of by a stored
        /// serial value, and there is no subtotal or sum row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSeriesChapterTable(ReportData data, Chapter chapter, ReportEntry report, PdfReportWriter pdfCommon)
        {
            pdfCommon.lxofETHI4S(1);
            Section section = pdfCommon.AddSection2(report.ReportChapter, 1, chapter);
            Paragraph titleParagraph = new Paragraph(report.ReportTitle.Title, pdfCommon.hinf9qYtcN(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            titleParagraph.Alignment = 1;
            section.Add(titleParagraph);

            Font titleFont = pdfCommon.hinf9qYtcN(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font stFont = pdfCommon.hinf9qYtcN(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase summaryPhrase = new Phrase("一、总说明", pdfCommon.hinf9qYtcN("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            summaryPhrase.Add(new Chunk(data.Mc + "工程概况：" + data.Bh + "UVZoPxBIMX7yXdMG6wW", pdfCommon.hinf9qYtcN("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK)));
            section.Add(summaryPhrase);

            // Eight widths matching the eight header captions and the eight cells added per row.
            float[] columnWidths = new float[] { 2f, 3f, 2f, 2f, 2f, 3, 4, 4 };
            PdfPTable table = pdfCommon.CreateTable(columnWidths);
            table.HeaderRows = 1;
            pdfCommon.AddTableCell(table, "序号", 1, 1, 1, 5, titleFont);
            pdfCommon.AddTableCell(table, "项目编码", 1, 1, 1, 5, titleFont);
            pdfCommon.AddTableCell(table, "项目名称", 1, 1, 1, 5, titleFont);
            pdfCommon.AddTableCell(table, "计量单位", 1, 1, 1, 5, titleFont);
            pdfCommon.AddTableCell(table, "工程量", 1, 1, 1, 5, titleFont);
            pdfCommon.AddTableCell(table, "金额(元)", 1, 1, 1, 5, titleFont);
            pdfCommon.AddTableCell(table, "其中(元)", 1, 1, 1, 5, titleFont);
            pdfCommon.AddTableCell(table, "金额(元)", 1, 1, 1, 5, titleFont);

            // Running row number starting at 1; it counts only printed entries, so skipped entries
            // leave no gaps.
            decimal pos = 1;
            foreach (var kv in data.ListRcjhzMx.Where(x => x.IsPrint))
            {
                pdfCommon.AddTableCell(table, (pos++).ToString(), 1, 1, 1, 5, stFont);
                pdfCommon.ugAfANVI80(table, kv.DicData["BIANMA"], 1, 1, 0, 5, stFont, "Left");
                pdfCommon.ugAfANVI80(table, kv.DicData["GG"], 1, 1, 1, 5, stFont, "Left");
                pdfCommon.AddTableCell(table, kv.DicData["DANW"], 1, 1, 2, 5, stFont);
                pdfCommon.AddTableCell(table, kv.DicData["SL"], 1, 1, 2, 5, stFont);
                pdfCommon.ugAfANVI80(table, kv.DicData["JE"], 1, 1, 0, 5, stFont, "Left");
                pdfCommon.ugAfANVI80(table, kv.DicData["MC"], 1, 1, 0, 5, stFont, "Left");
                pdfCommon.ugAfANVI80(table, kv.DicData["GCJHS"], 1, 1, 0, 5, stFont, "Left");
            }

            pdfCommon.AddElementToSection(table, section);
            section.NewPage();
        }

        /// <summary>
        /// Starts a new chapter and draws the cover page directly on the page canvas. The project
        /// name (Xmxx.Mc, used only when Xmxx has a BIANMA key) is wrapped at 25 characters per
        /// 18-point line, each with an underline. Then come the report title, the 单价工程 label with
        /// the D_NAME text, the TIANBIAO date and the 编制时点 label, all pushed down by 30 units per
        /// extra project-name line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCoverPage(XmData xm,
                                    ReportEntry report,
                                    PdfReportWriter pdfCommon)
        {
            pdfCommon.lxofETHI4S(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(chapter);

            // Direct content is drawn at fixed page coordinates, outside the document's normal
            // flow of paragraphs and tables.
            PdfContentByte content = pdfCommon.Writer.DirectContent;

            // All text drawing below must stay between BeginText and EndText; each SetFontAndSize
            // holds until the next one.
            content.BeginText();
            string danWeiGongChengMingCheng = xm.Ztbxx.DicData.ContainsKey("D_NAME") ? xm.Ztbxx.DicData["D_NAME"] : "";
            string RiQi = xm.Ztbxx.DicData.ContainsKey("TIANBIAO") ? xm.Ztbxx.DicData["TIANBIAO"] : "";
            // TIANBIAO is parsed and reformatted as year年month月day日 with two-digit month and day.
            // A value Convert.ToDateTime cannot parse throws FormatException, while an absent key
            // leaves the date blank.
            if (RiQi != "") { RiQi = Convert.ToDateTime(RiQi).ToString("yyyy年MM月dd日"); }

            //工程名称
            content.SetFontAndSize(pdfCommon.LoadBaseFont(), 18f);
            string text = xm.Xmxx.DicData.ContainsKey("BIANMA") ? xm.Xmxx.Mc : "";
            int LineMaxNumber = 25;
            int changduHang = 0;
            // Ceiling division: a 60-character name gives 60 % 25 = 10, so 60 / 25 + 1 = 3 lines;
            // an empty name gives 0 lines and draws nothing.
            int lineCount = text.Length % LineMaxNumber == 0 ? (text.Length / LineMaxNumber) : (text.Length / LineMaxNumber + 1);
            // Fifty underscores are drawn under each line; on the last line they are wrapped in
            // full-width parentheses.
            string underline = "".PadLeft(LineMaxNumber * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                String line = "";
                if (i == lineCount - 1)
                {
                    // The last line takes the remainder, or a full 25 characters when the length
                    // divides evenly; for 60 characters it is Substring(50, 10).
                    line = text.Substring(i * LineMaxNumber, (text.Length % LineMaxNumber) == 0 ? LineMaxNumber : (text.Length % LineMaxNumber));
                    underline = "（" + underline + "）";
                }
                else
                {
                    line = text.Substring(i * LineMaxNumber, LineMaxNumber);
                    // Each line before the last adds 30 to changduHang, so a three-line name gives
                    // 60 and moves the title from y 580 to 520 and the lower block down by the
                    // same amount.
                    changduHang += 30;
                }
                // PDF y grows upward from the page bottom, so each line sits 50 units below the
                // previous one, with its underline 2 units lower.
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, line, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, underline, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }

            //造价文件名称
            content.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            // Drawn in the title's configured size, which stays in effect only until the next
            // SetFontAndSize.
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 580 - changduHang, 0);

            content.SetFontAndSize(pdfCommon.LoadBaseFont(), 16f);
            text = danWeiGongChengMingCheng;
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "单价工程：", 50, pdfCommon.PdfDocument.PageSize.Height - 500 - changduHang, 0);

            //单价工程名称内容
            LineMaxNumber = 24;
            // Same ceiling division with 24 characters per line for the D_NAME text, drawn in 16
            // points.
            lineCount = text.Length % LineMaxNumber == 0 ? (text.Length / LineMaxNumber) : (text.Length / LineMaxNumber + 1);
            underline = "".PadLeft(LineMaxNumber * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * LineMaxNumber, (text.Length % LineMaxNumber) == 0 ? LineMaxNumber : (text.Length % LineMaxNumber));
                }
                else
                {
                    line = text.Substring(i * LineMaxNumber, LineMaxNumber);
                }
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, line, 160, pdfCommon.PdfDocument.PageSize.Height - 498 + (lineCount - 1) * 20 - i * 20 - changduHang, 0);
            }

            string dateText = RiQi;
            // The date is still in the 16-point size set above and is centered on the page width.
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, dateText, pdfCommon.PdfDocument.PageSize.Width / 2, pdfCommon.PdfDocument.PageSize.Height - 620 - changduHang, 0);

            content.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
            // Switched to 10 points; this label sits 20 units below the 单价工程 line, starting 20
            // units left of the page center.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时点：", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 520 - changduHang, 0);

            content.EndText();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCoverPage2023(XmData xm,
                                           ReportEntry report,
                                           PdfReportWriter pdfCommon)
        {
            pdfCommon.lxofETHI4S(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(chapter);

            PdfContentByte content = pdfCommon.Writer.DirectContent;

            content.BeginText();
            string danWeiGongChengMingCheng = xm.Ztbxx.DicData.ContainsKey("D_NAME") ? xm.Ztbxx.DicData["D_NAME"] : "";
            string RiQi = xm.Ztbxx.DicData.ContainsKey("TIANBIAO") ? xm.Ztbxx.DicData["TIANBIAO"] : "";
            if (RiQi != "") { RiQi = Convert.ToDateTime(RiQi).ToString("yyyy年MM月dd日"); }

            //工程名称
            content.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
            string text = xm.Xmxx.DicData.ContainsKey("BIANMA") ? xm.Xmxx.Mc : "";
            int LineMaxNumber = 32;
            int changduHang = 0;
            // Ceiling division as in WriteCoverPage: 70 characters give 70 / 32 + 1 = 3 lines, and
            // the last takes Substring(64, 6).
            int lineCount = text.Length % LineMaxNumber == 0 ? (text.Length / LineMaxNumber) : (text.Length / LineMaxNumber + 1);
            string underline = "".PadLeft(LineMaxNumber * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                String line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * LineMaxNumber, (text.Length % LineMaxNumber) == 0 ? LineMaxNumber : (text.Length % LineMaxNumber));
                    underline = "（" + underline + "）";
                }
                else
                {
                    line = text.Substring(i * LineMaxNumber, LineMaxNumber);
                    // A three-line name adds 40 here, so the title lands at y 540 instead of 580.
                    changduHang += 20;
                }
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, line, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 762 - i * 25, 0);

                // The underline is 64 underscores, 2 units below its line, with full-width
                // parentheses added on the last line.
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, underline, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 760 - i * 25, 0);
            }

            //造价文件名称
            content.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 580 - changduHang, 0);
            content.SetFontAndSize(pdfCommon.LoadBaseFont(), 14f);
            text = danWeiGongChengMingCheng;
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "分部工程：", 50, pdfCommon.PdfDocument.PageSize.Height - 500 - changduHang, 0);

            //单价工程名称内容
            LineMaxNumber = 26;
            lineCount = text.Length % LineMaxNumber == 0 ? (text.Length / LineMaxNumber) : (text.Length / LineMaxNumber + 1);
            underline = "".PadLeft(LineMaxNumber * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * LineMaxNumber, (text.Length % LineMaxNumber) == 0 ? LineMaxNumber : (text.Length % LineMaxNumber));
                }
                else
                {
                    line = text.Substring(i * LineMaxNumber, LineMaxNumber);
                }
                // Same upward stacking as WriteCoverPage: the last line ends level with the label
                // at height − 498 less changduHang, and earlier lines sit 20 units higher each.
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, line, 140, pdfCommon.PdfDocument.PageSize.Height - 498 + (lineCount - 1) * 20 - i * 20 - changduHang, 0);
            }

            string dateText = RiQi;
            // The date is centered in 14 points, the size still in effect from the 分部工程 label.
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, dateText, pdfCommon.PdfDocument.PageSize.Width / 2, pdfCommon.PdfDocument.PageSize.Height - 620 - changduHang, 0);

            content.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时点：", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 520 - changduHang, 0);

            content.EndText();
        }

    }
}
