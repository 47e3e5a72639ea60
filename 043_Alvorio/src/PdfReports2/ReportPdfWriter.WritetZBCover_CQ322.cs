/*
 * Draws two report pages through the shared PdfReportWriter. The first method opens a chapter,
 * then writes a cover page straight onto the writer's direct content at fixed coordinates: the
 * project name wrapped over underlines, a title, labelled blanks, one value from the bid data and
 * a signing date. Every vertical position below the name is lowered by xx, the extra height of the
 * wrapped name, so the rest of the cover moves down with it. The second method adds a section
 * under the caller's chapter with a title, the unit name and a sixteen-column table, then starts a
 * new page.
 */
using System;
using System.Data;
using System.Linq;
using ReportModels;
using PdfWriting;

using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// 工程质量保修书
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]        public static void WritetZBCover_CQ322(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            // These default to empty when the bid data lacks the key; an empty ztbid later selects
            // the blank date placeholder.
            string ztbid = string.Empty;
            string htbh = string.Empty;
            string jsdw = string.Empty;

            //获取信息
            string xmmc = xm.Xmxx.DicData["XMMC"];
            // The optional keys are checked with ContainsKey, so a missing entry keeps the empty
            // default instead of throwing; XMMC above is read without a check, so it must be
            // present.
            if (xm.Ztbxx.DicData.ContainsKey("CONTRACTOAMT"))
            {
                htbh = xm.Ztbxx.DicData["CONTRACTOAMT"];
            }
            if (xm.Ztbxx.DicData.ContainsKey("CONTRACTASIGNDATE"))
            {
                ztbid = xm.Ztbxx.DicData["CONTRACTASIGNDATE"];
            }
            if (xm.Ztbxx.DicData.ContainsKey("CONSTRUCTIONUNIT"))
            {
                jsdw = xm.Ztbxx.DicData["CONSTRUCTIONUNIT"];
            }

            //创建章节
            pdfCommon.SetPageMode(1);
            // The chapter is added to the document before any drawing, so the direct-content text
            // below lands on the page the chapter is on.
            Chapter chap_tem = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(chap_tem);

            PdfContentByte directcb = pdfCommon.Writer.DirectContent;
            // Every ShowTextAligned call must sit between this BeginText and the EndText at the
            // end of the method.
            directcb.BeginText();
            directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);

            string gcmc = xmmc;//工程名称

            // len is the number of characters per name line: 35 at size 15, or 55 at size 10 once
            // the name is longer than 140 characters.
            int len = 35;
            if (gcmc.Length > 140)
            {
                directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
                len = 55;
            }
            int xx = 0;
            // Ceiling division: an 80-character name with len 35 gives 80/35 = 2 with remainder
            // 10, so num is 3. An empty name gives 0, so the loop is skipped and xx stays 0.
            int num = gcmc.Length % len == 0 ? gcmc.Length / len : gcmc.Length / len + 1;
            // The underline is twice len underscores and is drawn 2 points below each name line.
            string temp = "".PadLeft(len * 2, '_');
            for (int j = 0; j < num; j++)
            {
                string s = "";
                if (j == (num - 1))
                {
                    // The last line takes the remainder, or a full len when the length divides
                    // evenly; for 80 characters it takes characters 70 to 79. Only this last
                    // underline is wrapped in 《》.
                    s = gcmc.Substring(j * len, (gcmc.Length % len) == 0 ? len : (gcmc.Length % len));
                    temp = "《" + temp + "》";
                }
                else
                {
                    s = gcmc.Substring(j * len, len);
                    // xx grows by 20 for each line except the last, which matches the 20-point
                    // line step; a three-line name gives xx = 40, and everything below moves down
                    // 40 points.
                    xx += 20;
                }
                // Alignment 1 centres each line on the page's horizontal middle; line j sits at
                // 762 − 20j.
                directcb.ShowTextAligned(1, s, pdfCommon.PdfDocument.PageSize.Width / 2, (float)(762 - j * 20), 0);
                directcb.ShowTextAligned(1, temp, pdfCommon.PdfDocument.PageSize.Width / 2, (float)(760 - j * 20), 0);
            }

            directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 26);
            // The title is centred 18 points right of the middle, at 706 − xx.
            directcb.ShowTextAligned(1, "工程质量保修书", pdfCommon.PdfDocument.PageSize.Width / 2 + 18, (float)(706 - xx), 0);

            directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            // Alignment 0 left-aligns the label at the given offset from the page's left edge.
            directcb.ShowTextAligned(0, "发句人（全称）：", pdfCommon.PdfDocument.PageSize.Left + 25, (float)(560 - xx), 0);
            gcmc = "";
            if (gcmc.Length <= 130)
            {
                WriteWrappedLines(directcb, gcmc, 13, pdfCommon.PdfDocument.PageSize.Left + 203, 560 - xx, 14.5f);
            }
            else
            {
                // The longer branch drops the font to size 10 before the call. The font is
                // therefore set back to 15 after each of these blocks.
                directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(directcb, gcmc, 19, pdfCommon.PdfDocument.PageSize.Left + 203, 560 - xx, 10);
            }
            directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            directcb.ShowTextAligned(0, "法定代表人：", pdfCommon.PdfDocument.PageSize.Left + 300, (float)(580 - xx), 0);
            directcb.ShowTextAligned(0, "委托代理人：", pdfCommon.PdfDocument.PageSize.Left + 300, (float)(560 - xx), 0);
            gcmc = "";
            if (gcmc.Length <= 130)
            {
                WriteWrappedLines(directcb, gcmc, 13, pdfCommon.PdfDocument.PageSize.Left + 480, 560 - xx, 14.5f);
            }
            else
            {
                directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(directcb, gcmc, 19, pdfCommon.PdfDocument.PageSize.Left + 480, 560 - xx, 10);
            }

            // The labels in this block are shifted by the same xx as the name, so the whole form
            // keeps its spacing.
            directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            directcb.ShowTextAligned(0, "（施工合同编号）", pdfCommon.PdfDocument.PageSize.Left + 25, (float)(423 - xx), 0);
            directcb.ShowTextAligned(0, "（建设工程编号）", pdfCommon.PdfDocument.PageSize.Left + 25, (float)(403 - xx), 0);
            gcmc = "";
            if (gcmc.Length <= 130)
            {
                WriteWrappedLines(directcb, gcmc, 13, pdfCommon.PdfDocument.PageSize.Left + 203, 403 - xx, 14.5f);
            }
            else
            {
                directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(directcb, gcmc, 19, pdfCommon.PdfDocument.PageSize.Left + 203, 403 - xx, 10);
            }
            directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            directcb.ShowTextAligned(0, "（施工合同编号）", pdfCommon.PdfDocument.PageSize.Left + 300, (float)(423 - xx), 0);
            directcb.ShowTextAligned(0, "（建设工程编号）", pdfCommon.PdfDocument.PageSize.Left + 300, (float)(403 - xx), 0);
            gcmc = "";
            if (gcmc.Length <= 130)
            {
                WriteWrappedLines(directcb, gcmc, 13, pdfCommon.PdfDocument.PageSize.Left + 478, 403 - xx, 14.5f);
            }
            else
            {
                directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(directcb, gcmc, 19, pdfCommon.PdfDocument.PageSize.Left + 480, 403 - xx, 10);
            }
            directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            directcb.ShowTextAligned(0, "工程（质量保修）期：", pdfCommon.PdfDocument.PageSize.Left + 25, (float)(246 - xx), 0);
            // The value read from the CONTRACTOAMT key is written beside this label, starting 100
            // points from the left edge.
            gcmc = htbh;
            if (gcmc.Length <= 130)
            {
                WriteWrappedLines(directcb, gcmc, 13, pdfCommon.PdfDocument.PageSize.Left + 100, 246 - xx, 14.5f);
            }
            else
            {
                directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(directcb, gcmc, 19, pdfCommon.PdfDocument.PageSize.Left + 100, 246 - xx, 10);
            }
            directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            directcb.ShowTextAligned(0, "竣工日期：", pdfCommon.PdfDocument.PageSize.Left + 300, (float)(246 - xx), 0);
            gcmc = "";
            if (gcmc.Length <= 130)
            {
                WriteWrappedLines(directcb, gcmc, 13, pdfCommon.PdfDocument.PageSize.Left + 380, 246 - xx, 14.5f);
            }
            else
            {
                directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(directcb, gcmc, 19, pdfCommon.PdfDocument.PageSize.Left + 380, 246 - xx, 10);
            }

            directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            // A non-empty value is parsed with Convert.ToDateTime and reformatted as
            // year-month-day. If parsing throws, the empty catch leaves the raw text, which is
            // printed unchanged.
            if (ztbid != "")
            {
                try
                {
                    ztbid = Convert.ToDateTime(ztbid).ToString("yyyy-MM-dd");
                }
                catch { }
            }
            else
            {
                // With no value, a blank date pattern is printed for filling in by hand.
                ztbid = "（ 年  月  日）";
            }
            directcb.ShowTextAligned(0, "签署日期：" + ztbid, pdfCommon.PdfDocument.PageSize.Left + 25, (float)(120 - xx), 0);
            // The remaining seal and signature labels are drawn at size 10 and are still lowered
            // by xx.
            directcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
            directcb.ShowTextAligned(0, "发包人：（公章）", pdfCommon.PdfDocument.PageSize.Left + 172, (float)(549 - xx), 0);
            directcb.ShowTextAligned(0, "承包人：（公章）", pdfCommon.PdfDocument.PageSize.Left + 440, (float)(549 - xx), 0);
            directcb.ShowTextAligned(0, "法定代表人或其委托代理人：", pdfCommon.PdfDocument.PageSize.Left + 172, (float)(392 - xx), 0);
            directcb.ShowTextAligned(0, "法定代表人或其委托代理人：", pdfCommon.PdfDocument.PageSize.Left + 440, (float)(392 - xx), 0);
            directcb.ShowTextAligned(0, "（签字）", pdfCommon.PdfDocument.PageSize.Left + 138, (float)(235 - xx), 0);
            directcb.ShowTextAligned(0, "（签字）", pdfCommon.PdfDocument.PageSize.Left + 410, (float)(235 - xx), 0);

            // Closes the text block opened before the name was drawn.
            directcb.EndText();
        }
        /// <summary>
        /// 防汛及防雷装置
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]        public static void WriteDetailSection(XmData xm, Dwgc gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            pdfCommon.SetPageMode(1);
            // The section is added under the chapter passed in, not under a new chapter.
            Section chap_tem = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            // Each font is built from the matching style entry of the report settings.
            Font fontSmallTitle = pdfCommon.CreateFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font fontTableHeader = pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontTableContent = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            chap_tem.Add(p);
            // The paragraphs that hold only spaces act as vertical gaps around the unit name.
            chap_tem.Add(new Paragraph("   ", fontSmallTitle));
            chap_tem.Add(new Paragraph("单位工程名称：" + gc.Mc, fontSmallTitle));
            chap_tem.Add(new Paragraph("   ", fontSmallTitle));

            // Sixteen relative widths that sum to 40: the first column gets 3/40 of the width, the
            // second 5/40, the last 4/40 and each of the rest 2/40.
            float[] testWidths = new float[] { 3, 5, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 4 };
            PdfPTable table = pdfCommon.CreateTable(testWidths);
            // Rows are added only when ListRcjhzMx has entries; otherwise the table is still added
            // to the section, but empty.
            if (gc.ListRcjhzMx.Count > 0)
            {
                // Each item that passes the shared predicate gets its rows from FillReportTable3,
                // followed by its own copy of the note cell, so the note repeats once per matching
                // item.
                foreach (QingBiaoData x12 in gc.ListFbfx.Where(PredicateCache.SharedInstance.IsDataType2Case03))
                {
                    FillReportTable3(x12, gc.ListRcjhzMx, gc.ListJjcx, table, pdfCommon, fontTableContent);
                    pdfCommon.AddCenteredCell(table, "注：防汛及防雷工程必须由有资质的厂家进行安装调试。", fontTableContent, 1, 20);
                }
            }
            pdfCommon.AddElementToSection(table, chap_tem);

            // Ends the section with a page break, so the next content starts on a new page.
            chap_tem.NewPage();
        }
    }
}
