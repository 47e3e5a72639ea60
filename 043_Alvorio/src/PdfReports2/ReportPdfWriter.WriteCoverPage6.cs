/*
 * Builds a report's cover page and two investment tables in a PDF with iTextSharp. The cover
 * method adds a chapter, then draws every field straight onto the writer's direct content at
 * absolute coordinates. A running vertical cursor starts at 760 and moves down by fixed steps, so
 * each block's height depends on how many lines the centred name needs. The two table methods each
 * call SetChapterIndex(1), add a section under a given chapter, and fill a five-column table with
 * rows filtered by a predicate. They then start a new page so later content does not share it.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using ReportModels;
using PdfWriting;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// 填充封面
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCoverPage6(XmData m, ReportEntry o, PdfReportWriter p)
        {
            // The chapter has to be added to the document before drawing, so the cover text lands
            // on the page that chapter opens; direct content ignores document flow and uses
            // absolute page coordinates.
            p.SetChapterIndex(1); Chapter s = p.CreateChapter(o.ReportChapter, true);
            p.PdfDocument.Add(s); PdfContentByte u = p.Writer.DirectContent;
            // Everything up to EndText at the end of the method runs inside this one text block;
            // each ShowTextAligned call must stay between BeginText and EndText.
            u.BeginText(); float x = 760;
            u.SetFontAndSize(p.LoadBaseFont(), 15f);
            // The name is only shown when the BMC key exists; otherwise the string is empty, no
            // chunks are produced and no name lines are drawn.
            string y = m.Xmxx.DicData.ContainsKey("BMC") ? m.Xmxx.Mc : "";
            int @as = 35;
            int by = 0;
            // Ceiling division into 35-character lines: a length of 80 gives 80/35 + 1 = 3 lines,
            // 70 gives exactly 2, and 0 gives 0.
            int cb = y.Length % @as == 0 ? y.Length / @as : y.Length / @as + 1;
            // This is a 70-underscore rule drawn under each name line as an underline.
            string ch = "".PadLeft(@as * 2, '_');
            for (int i = 0; i < cb; i++)
            {
                string xx = "";
                // The last chunk takes the remainder, or a full 35 when the length divides evenly;
                // only the last underline is wrapped in brackets.
                if (i == cb - 1) { xx = y.Substring(i * @as, y.Length % @as != 0 ? y.Length % @as : @as); ch = "[" + ch + "]"; }
                else { xx = y.Substring(i * @as, @as); }
                // Each line sits 25 points below the previous one, and its text is raised 2 points
                // above its underline.
                u.ShowTextAligned(PdfContentByte.ALIGN_CENTER, xx, p.PdfDocument.PageSize.Width / 2, x + 2 - i * 25, 0);
                u.ShowTextAligned(PdfContentByte.ALIGN_CENTER, ch, p.PdfDocument.PageSize.Width / 2, x - i * 25, 0);
            }
            // The extra height used by lines after the first, e.g. 3 lines give by = 50.
            if (cb > 1) by = (cb - 1) * 25;
            u.SetFontAndSize(p.LoadBaseFont(), 26f);
            int cj = 0;
            // The gap before the title shrinks when the name needs more than two lines, to save
            // vertical space.
            if (cb <= 2) cj = 100; else cj = 50;
            // Traced: 1 line gives 760 - 0 - 100 = 660, 2 lines give 635, and 3 lines give 760 -
            // 50 - 50 = 660.
            x = x - by - cj;
            u.SetFontAndSize(p.LoadBaseFont(), 21f);
            // The title's own font size takes effect here, and the text starts 100 points left of
            // the page centre.
            u.SetFontAndSize(p.LoadBaseFont(), (float)o.ReportTitle.FontSize);
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2 - 100, x, 0);//标题
            x = x - 20;
            u.SetFontAndSize(p.LoadBaseFont(), 14f);
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投资概算：", p.PdfDocument.PageSize.Left + 50, x, 0);//投资概算：
            string ck = m.Ztbxx.DicData.ContainsKey("GSZ") ? m.Ztbxx.DicData["GSZ"] : "";
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ck, p.PdfDocument.PageSize.Left + 180, x + 2, 0);
            x = x - 30;
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "大写：", p.PdfDocument.PageSize.Left + 50, x, 0);//大写
            // An empty GSZ converts as 0.00. Any other text must parse as a decimal, or
            // Convert.ToDecimal throws.
            string cl = WriteCommon.MoneyChange(Convert.ToDecimal(ck == "" ? "0.00" : ck));
            // The amount in words goes at the same x as the figure above it, 30 points lower.
            WriteWrappedTextLines(u, cl, 22, p.PdfDocument.PageSize.Left + 180, x, 14);
            x = x - 140;
            u.SetFontAndSize(p.LoadBaseFont(), 14f);
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称:", p.PdfDocument.PageSize.Left + 15, x, 0);//项目名称
            y = m.Ztbxx.DicData.ContainsKey("XMMC") ? m.Ztbxx.DicData["XMMC"] : "";
            // Values longer than 135 characters switch to 10 pt and pass 20 and 10 instead of 15
            // and 14. The last argument follows the font size set just before the call.
            if (y.Length > 135)
            {
                u.SetFontAndSize(p.LoadBaseFont(), 10f);
                WriteWrappedTextLines(u, y, 20, p.PdfDocument.PageSize.Left + 82, x, 10);
            }
            else { WriteWrappedTextLines(u, y, 15, p.PdfDocument.PageSize.Left + 82, x, 14); }
            // This resets 14 pt in case the branch above left the font at 10 pt.
            u.SetFontAndSize(p.LoadBaseFont(), 14f);
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "总投资：", p.PdfDocument.PageSize.Left + 290, x, 0);//总投资
            y = m.Ztbxx.DicData.ContainsKey("ZTZ") ? m.Ztbxx.DicData["ZTZ"] : "";
            if (y.Length > 135)
            {
                u.SetFontAndSize(p.LoadBaseFont(), 10f);
                WriteWrappedTextLines(u, y, 20, p.PdfDocument.PageSize.Left + 375, x, 10);
            }
            else { WriteWrappedTextLines(u, y, 15, p.PdfDocument.PageSize.Left + 375, x, 14); }
            // Each field row is 142 points below the previous one; the wrapped values need that
            // space beneath them.
            x = x - 142;
            u.SetFontAndSize(p.LoadBaseFont(), 14f);
            // Two labels are stacked here, the first 20 points above the row line that the value
            // is drawn on.
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建设性质：", p.PdfDocument.PageSize.Left + 3, x + 20, 0);//建设性质
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "户      数：", p.PdfDocument.PageSize.Left + 3, x, 0);//户数
            y = m.Ztbxx.DicData.ContainsKey("JSXZ") ? m.Ztbxx.DicData["JSXZ"] : ""; // JSXZ
            if (y.Length > 135)
            {
                u.SetFontAndSize(p.LoadBaseFont(), 10f);
                WriteWrappedTextLines(u, y, 20, p.PdfDocument.PageSize.Left + 80, x, 10);
            }
            else { WriteWrappedTextLines(u, y, 15, p.PdfDocument.PageSize.Left + 80, x, 14); }
            u.SetFontAndSize(p.LoadBaseFont(), 14f);
            // This right-hand column repeats the two-label layout: one label 20 points up, one on
            // the row line.
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建设性质：", p.PdfDocument.PageSize.Left + 290, x + 20, 0);
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建筑面积：", p.PdfDocument.PageSize.Left + 290, x, 0);//建筑面积
            y = m.Ztbxx.DicData.ContainsKey("JZXZ") ? m.Ztbxx.DicData["JZXZ"] : ""; // JZXZ
            if (y.Length > 135)
            {
                u.SetFontAndSize(p.LoadBaseFont(), 10f);
                WriteWrappedTextLines(u, y, 20, p.PdfDocument.PageSize.Left + 375, x, 10);
            }
            else { WriteWrappedTextLines(u, y, 15, p.PdfDocument.PageSize.Left + 375, x, 14); }
            x = x - 142;
            u.SetFontAndSize(p.LoadBaseFont(), 14f);
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建设单位：", p.PdfDocument.PageSize.Left + 20, x, 0);//建设单位
            y = m.Ztbxx.DicData.ContainsKey("JSDW") ? m.Ztbxx.DicData["JSDW"] : ""; //JSDW
            if (y.Length > 135)
            {
                u.SetFontAndSize(p.LoadBaseFont(), 10f);
                WriteWrappedTextLines(u, y, 20, p.PdfDocument.PageSize.Left + 87, x, 10);
            }
            else { WriteWrappedTextLines(u, y, 15, p.PdfDocument.PageSize.Left + 87, x, 14); }
            u.SetFontAndSize(p.LoadBaseFont(), 14f);
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "负  责  人：", p.PdfDocument.PageSize.Left + 305, x, 0);//负责人
            y = m.Ztbxx.DicData.ContainsKey("FZR") ? m.Ztbxx.DicData["FZR"] : ""; //FZR
            if (y.Length > 135)
            {
                u.SetFontAndSize(p.LoadBaseFont(), 10f);
                WriteWrappedTextLines(u, y, 20, p.PdfDocument.PageSize.Left + 375, x, 10);
            }
            else { WriteWrappedTextLines(u, y, 15, p.PdfDocument.PageSize.Left + 375, x, 14); }
            // The date row is only 56 points below the unit row.
            x = x - 56;
            u.SetFontAndSize(p.LoadBaseFont(), 14f);
            y = m.Ztbxx.DicData.ContainsKey("JSSJ") ? m.Ztbxx.DicData["JSSJ"] : ""; //JSSJ
            // With no value, only the label is printed, leaving room for the date to be written by
            // hand.
            if (y.Length == 0) { u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间：", p.PdfDocument.PageSize.Left + 20, x, 0); }
            else
            {
                DateTime ci;
                // A value that DateTime.TryParse (current culture) accepts is reformatted in
                // Chinese year-month-day form; any other text is printed as stored.
                if (DateTime.TryParse(y, out ci))
                {
                    y = ci.ToString("yyyy年M月d日");
                }
                string tbrq = "编制时间：" + y;
                u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tbrq, p.PdfDocument.PageSize.Left + 20, x, 0);
            }
            y = m.Ztbxx.DicData.ContainsKey("SJWCSJ") ? m.Ztbxx.DicData["SJWCSJ"] : ""; //SJWCSJ
            if (y.Length == 0) { u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制基准日：", p.PdfDocument.PageSize.Left + 305, x, 0); }
            else
            {
                DateTime cr;
                // This is the same rule as the previous date: a parsed value is reformatted, an
                // unparsed one kept as is.
                if (DateTime.TryParse(y, out cr)) { y = cr.ToString("yyyy年M月d日"); }
                string cwsj = "编制基准日：" + y;
                u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, cwsj, p.PdfDocument.PageSize.Left + 305, x, 0);
            }
            u.SetFontAndSize(p.LoadBaseFont(), 10f);
            // This is recomputed from 760 and the title offsets, not from the running cursor. For
            // a one-line name it gives 760 - 0 - 100 - 202 = 458, which is 12 points below the
            // project-name row at 470.
            x = (float)(760 - by - cj - 20 - 30 - 152);
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制单位：", p.PdfDocument.PageSize.Left + 160, x, 0);//编制单位
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师执业专用章)", p.PdfDocument.PageSize.Left + 440, x, 0);
            // The signature rows use the same 142-point step as the field rows above.
            x = x - 142;
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人：           ", p.PdfDocument.PageSize.Left + 160, x, 0);
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人：           ", p.PdfDocument.PageSize.Left + 450, x, 0);
            x = x - 142;
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "技术负责人：", p.PdfDocument.PageSize.Left + 130, x, 0);
            u.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "审   定　　：　　", p.PdfDocument.PageSize.Left + 425, x, 0);
            u.EndText();
        }
        /// <summary>
        /// 填充投资汇总表
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteTablePage(ReportData m, Chapter o, ReportEntry p, PdfReportWriter s)
        {
            // The chapter index is reset before adding a section, the same as in the other two
            // methods.
            s.SetChapterIndex(1);
            Section u = s.AddSection2(p.ReportChapter, 1, o);
            Paragraph x = new Paragraph(p.ReportTitle.Title, s.GetFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            // Alignment 1 is iTextSharp's centre alignment.
            x.Alignment = 1;
            u.Add(x);//写入章节,标题
            Font y = s.GetFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font @as = s.GetFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            Phrase by = new Phrase("单位工程名称：", s.GetFont("仿宋_GB2312", 9, 0, Color.BLACK));
            // The unit name goes on the same line as its label, in 9 pt black.
            Chunk cb = new Chunk(m.Mc, s.GetFont("仿宋_GB2312", 9, 0, Color.BLACK));
            by.Add(cb);//作用于离表格，
            u.Add(by);
            // These are relative column widths in the ratio 1:4:2:2:2; the name column gets four
            // shares.
            float[] ch = { 1f, 4f, 2f, 2f, 2f };//创建列宽
            PdfPTable cj = s.CreateTable(ch);
            // The first row is marked as the header, so iTextSharp repeats it when the table spans
            // pages.
            cj.HeaderRows = 1;//设置表头行数1
            s.AddTableCell(cj, "序号", 1, 1, 1, 5, y); s.AddTableCell(cj, "工程名称", 1, 1, 1, 5, y);
            s.AddTableCell(cj, "建筑工程费", 1, 1, 1, 5, y);
            s.AddTableCell(cj, "安装工程费", 1, 1, 1, 5, y);
            s.AddTableCell(cj, "工程造价", 1, 1, 1, 5, y);
            // The serial counter starts at 1 and is post-incremented, so the first listed row
            // shows 1 even if earlier entries were filtered out.
            int ck = 1;
            foreach (QingBiaoData cn in m.ListRcjhzMx.Where(PredicateCache.SharedInstance.RcjlbNotValueARule64))
            {
                s.AddTableCell(cj, ck++.ToString(), 1, 1, 1, 5, @as);
                // BMC and FBW are joined directly, with no separator.
                s.AddTextCell(cj, cn.DicData["BMC"] + cn.DicData["FBW"], 1, 1, 0, 5, @as, "");
                s.AddTextCell(cj, cn.DicData["JSZ"], 1, 1, 1, 5, @as, "");
                // Both cost columns go through WriteCommon.ConvertToJe before display.
                s.AddTableCell(cj, WriteCommon.ConvertToJe(cn.DicData["JGF"]), 1, 1, 2, 5, @as);
                s.AddTableCell(cj, WriteCommon.ConvertToJe(cn.DicData["IZJ"]), 1, 1, 2, 5, @as);
            }
            s.AddElementToSection(cj, u);
            // The section breaks the page after the table, so the next content starts on a new
            // page.
            u.NewPage();
        }
        /// <summary>
        /// 填充投资统计贴变表
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSummaryPage(XmData m, ReportData o, Chapter p, ReportEntry s, PdfReportWriter u)
        {
            u.SetChapterIndex(1);
            // Unlike the table page, the section title here is fixed rather than taken from the
            // report entry.
            Section x = u.AddSection2("投资统计贴变表", 1, p);
            Paragraph y = new Paragraph("投资统计贴变表", u.GetFont(s.ReportTitle.Font, s.ReportTitle.FontSize, s.ReportTitle.FontStyle, s.ReportTitle.FontColor));
            y.Alignment = 1;
            x.Add(y);//写入章节,标题
            Font @as = u.GetFont(s.ReportTableHeader.Font, s.ReportTableHeader.FontSize, s.ReportTableHeader.FontStyle, s.ReportTableHeader.FontColor);
            Font by = u.GetFont(s.ReportTableContent.Font, s.ReportTableContent.FontSize, s.ReportTableContent.FontStyle, s.ReportTableContent.FontColor);
            Phrase cb = new Phrase("单位工程名称：", u.GetFont("仿宋_GB2312", 9, 0, Color.BLACK));
            Chunk ch = new Chunk(o.Mc, u.GetFont("仿宋_GB2312", 9, 0, Color.BLACK));
            cb.Add(ch);//作用于离表格，
            x.Add(cb);
            float[] cj = { 1f, 4f, 2f, 2f, 2f };//创建列宽
            PdfPTable ck = u.CreateTable(cj);
            ck.HeaderRows = 1;//设置表头行数1
            u.AddTableCell(ck, "序号", 1, 1, 1, 5, @as); u.AddTableCell(ck, "工程名称", 1, 1, 1, 5, @as);
            u.AddTableCell(ck, "建筑工程费", 1, 1, 1, 5, @as);
            u.AddTableCell(ck, "安装工程费", 1, 1, 1, 5, @as);
            u.AddTableCell(ck, "工程造价", 1, 1, 1, 5, @as);
            int cl = 1;
            // Rows use their own predicate, while the header, widths and cells match the
            // investment summary table.
            foreach (QingBiaoData co in o.ListRcjhzMx.Where(PredicateCache.SharedInstance.RcjlbNotValueARule65))
            {
                u.AddTableCell(ck, cl++.ToString(), 1, 1, 1, 5, by);
                u.AddTextCell(ck, co.DicData["BMC"] + co.DicData["FBW"], 1, 1, 0, 5, by, "");
                u.AddTextCell(ck, co.DicData["JSZ"], 1, 1, 1, 5, by, "");
                u.AddTableCell(ck, WriteCommon.ConvertToJe(co.DicData["JGF"]), 1, 1, 2, 5, by);
                u.AddTableCell(ck, WriteCommon.ConvertToJe(co.DicData["IZJ"]), 1, 1, 2, 5, by);
            }
            u.AddElementToSection(ck, x);
            // This ends the section's page, the same as on the table page.
            x.NewPage();
        }
    }
}
