/*
 * Draws a bid cover page and builds two filtered detail tables for a PDF report. All three go
 * through a shared PdfWriting.PdfReportWriter, which supplies the document, fonts, sections and
 * table cells. The cover page is written straight onto the page's direct content at fixed
 * coordinates. It wraps the project name into 18-character lines and pushes the title and any
 * two-line field values down 30 points for each extra name line. Each table method picks the
 * ListQtxmEx entries that have child records and returns without adding anything when there are
 * none; otherwise it adds a titled section under the given chapter, fills a table row by row and
 * ends with a new page.
 */
using System;
using System.Linq;
using System.Data;
using System.Runtime.CompilerServices;

using DataBaseInterFace;
using DataBaseInterFace.Model;
using ReportModels;//报表数据定义模块

using iTextSharp.text.pdf;//使用Itextsharp生成PDF
using iTextSharp.text; //创建Paragraph
using Color = Alvorio.CreatePdf.Color;

namespace PdfReports
{
    internal partial class PdfReportWriter
    {
        /// <summary>
        /// 写开头部分
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCoverPage4(XmData m, ReportEntry reportXml, PdfWriting.PdfReportWriter writer)
        {
            writer.SetPageSize(1);
            // The chapter is added before any drawing, so it supplies the bookmark entry; the
            // cover text that follows is placed by coordinates on the direct content layer rather
            // than flowed as document elements.
            Chapter chapter = (writer.CreateChapter(reportXml.ReportChapter, true));
            writer.PdfDocument.Add(chapter);
            PdfContentByte content = writer.Writer.DirectContent;
            // BeginText opens one text block that covers every ShowTextAligned call below, and the
            // single EndText at the end closes it; the font changes in between happen inside this
            // block.
            content.BeginText();
            content.SetFontAndSize(writer.LoadBaseFont(), 23);

            string xmMc = m.Xmxx.Mc;

            // strNum grows by 30 for each name line before the last and shifts the title and the
            // two-line field values down; n is the number of characters per name line and m1 the
            // number of lines.
            int strNum = 0;
            int n = 18;
            int m1 = 0;
            string str = "";

            // This is ceiling division. A 40-character name gives 40 / 18 = 2 remainder 4, so m1 =
            // 3; an empty name gives m1 = 0, so no name lines are drawn and strNum stays 0.
            if (xmMc.Length % n == 0)
                m1 = xmMc.Length / n;
            else
                m1 = (xmMc.Length / n) + 1;
            // The underline is 36 underscores (twice n) and is drawn 2 points below each name
            // line.
            string ystr = "".PadLeft((n) * 2, '_');
            for (int i = 0; i < m1; i++)
            {
                str = "";
                // The last line takes the remainder, or a full 18 characters when the length
                // divides evenly, so 40 characters leaves 4 for the third line. The underline is
                // wrapped in full-width parentheses only here, on the final pass.
                if (i == m1 - 1)
                {
                    str = xmMc.Substring(i * n, xmMc.Length % n != 0 ? xmMc.Length % n : n);
                    ystr = "（" + ystr + "）";
                }
                else
                {
                    str = xmMc.Substring(i * n, n);
                    // Only lines before the last add 30, so a three-line name ends with strNum =
                    // 60.
                    strNum = strNum + 30;
                }
                // Each name line sits 50 points below the one before, starting at 762 and centred
                // 18 points right of the page middle.
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, writer.PdfDocument.PageSize.Width / 2 + 18, 762 - (i * 50), 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, ystr, writer.PdfDocument.PageSize.Width / 2 + 18, 760 - (i * 50), 0);
            }
            // The title sits at 580 minus strNum, for example 520 for a three-line name; for a
            // one-line or empty name it stays at 580.
            content.SetFontAndSize(writer.LoadBaseFont(), reportXml.ReportTitle.FontSize);
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER,
 reportXml.ReportTitle.Title,
 writer.PdfDocument.PageSize.Width / 2 + 18,
 580 - strNum, 0);

            content.SetFontAndSize(writer.LoadBaseFont(), 16);
            // xmMc is reused from here on to hold each field value from DicData in turn.
            xmMc = m.Ztbxx.DicData["DFBMC"];
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "代建设单位", writer.PdfDocument.PageSize.Left + 50, 420, 0);
            if (xmMc.Length <= 10)
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc, writer.PdfDocument.PageSize.Left + 128, 422, 0);
            else
            {
                // Substring(10) takes everything after the tenth character and is not wrapped
                // further, so a 25-character value draws 10 characters, then 15.
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc.Substring(0, 10), writer.PdfDocument.PageSize.Left + 125, 442 - strNum, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc.Substring(10), writer.PdfDocument.PageSize.Left + 125, 422 - strNum, 0);
            }
            xmMc = m.Ztbxx.DicData["DTBDWMC"];
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标单位", writer.PdfDocument.PageSize.Left + 300, 420, 0);
            if (xmMc.Length <= 10)
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc, writer.PdfDocument.PageSize.Left + 394, 422, 0);
            else
            {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc.Substring(0, 10), writer.PdfDocument.PageSize.Left + 390, 442 - strNum, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc.Substring(10), writer.PdfDocument.PageSize.Left + 390, 422 - strNum, 0);
            }
            xmMc = m.Ztbxx.DicData["ZBH"];
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标编号", writer.PdfDocument.PageSize.Left + 29, 320, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（编号）：", writer.PdfDocument.PageSize.Left + 29, 300, 0);
            if (xmMc.Length <= 10)
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc, writer.PdfDocument.PageSize.Left + 124, 302, 0);
            else
            {
                // The split lines here start at 322 and 302, beside the labels at 320 and 300.
                // Changing the label positions does not move these lines.
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc.Substring(0, 10), writer.PdfDocument.PageSize.Left + 124, 322 - strNum, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc.Substring(10), writer.PdfDocument.PageSize.Left + 124, 302 - strNum, 0);
            }
            xmMc = m.Ztbxx.DicData["TBBM"];
            // This second pair of labels at x 300 heads the right-hand column, and its value comes
            // from TBBM.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标编号", writer.PdfDocument.PageSize.Left + 300, 320, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（编号）：", writer.PdfDocument.PageSize.Left + 300, 300, 0);
            if (xmMc.Length <= 10)
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc, writer.PdfDocument.PageSize.Left + 398, 302, 0);
            else
            {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc.Substring(0, 10), writer.PdfDocument.PageSize.Left + 398, 322 - strNum, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc.Substring(10), writer.PdfDocument.PageSize.Left + 398, 302 - strNum, 0);
            }
            xmMc = m.Ztbxx.DicData["GCBM"];
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程编码", writer.PdfDocument.PageSize.Left + 50, 180, 0);
            if (xmMc.Length <= 10)
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc, writer.PdfDocument.PageSize.Left + 130, 182, 0);
            else
            {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc.Substring(0, 10), writer.PdfDocument.PageSize.Left + 125, 202 - strNum, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc.Substring(10), writer.PdfDocument.PageSize.Left + 125, 182 - strNum, 0);
            }
            xmMc = m.Ztbxx.DicData["XMBM"];
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编码", writer.PdfDocument.PageSize.Left + 320, 180, 0);
            if (xmMc.Length <= 10)
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc, writer.PdfDocument.PageSize.Left + 398, 182, 0);
            else
            {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc.Substring(0, 10), writer.PdfDocument.PageSize.Left + 393, 202 - strNum, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc.Substring(10), writer.PdfDocument.PageSize.Left + 393, 182 - strNum, 0);
            }

            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "代建公司编制日期", writer.PdfDocument.PageSize.Left + 42, 90, 0);
            // An empty date is drawn as the empty string. Otherwise Convert.ToDateTime parses it
            // using the current culture, throws FormatException if it cannot, and the result is
            // reformatted as year, month and day with Chinese unit characters.
            string date = m.Ztbxx.DicData["DFBBZRQ"];
            if (date != "")
            {
                DateTime mydate = Convert.ToDateTime(date);
                date = mydate.ToString("yyyy年MM月dd日");
            }
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, date, writer.PdfDocument.PageSize.Left + 142, 90, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制日期", writer.PdfDocument.PageSize.Left + 315, 90, 0);
            date = m.Ztbxx.DicData["RQ"];
            if (date != "")
            {
                date = Convert.ToDateTime(date).ToString("yyyy年MM月dd日");
            }
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, date, writer.PdfDocument.PageSize.Left + 415, 90, 0);
            // The signature hints use 10-point type at x 172 and 440, at heights 410, 290 and 170,
            // each just below a label row at 420, 300 and 180.
            content.SetFontAndSize(writer.LoadBaseFont(), 10);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（签字盖章）", writer.PdfDocument.PageSize.Left + 172, 410, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（签字盖章）", writer.PdfDocument.PageSize.Left + 440, 410, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人：", writer.PdfDocument.PageSize.Left + 172, 290, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人：", writer.PdfDocument.PageSize.Left + 440, 290, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其委托代理人：", writer.PdfDocument.PageSize.Left + 138, 170, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其委托代理人：", writer.PdfDocument.PageSize.Left + 410, 170, 0);
            // This closes the text block opened by BeginText; showing more text on this content
            // would need another BeginText.
            content.EndText();
        }

        /// <summary>
        /// Builds a ten-column table of the entries whose ListQBBgjy is not empty, under a centred
        /// title and an evaluation line naming the report, with an optional empty totals row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFilteredTable(ReportData m, Chapter chapter, ReportEntry reportXml, PdfWriting.PdfReportWriter writer)
        {
            QingBiaoData entity = null;
            // If no entry has a ListQBBgjy record, the method returns before it sets the page size
            // or touches the chapter, so no empty section or page is produced.
            var temp = m.ListQtxmEx.Where(n => n.ListQBBgjy.Count() > 0).ToList();
            if (temp.Count == 0)
                return;
            writer.SetPageSize(1);
            // The title, the evaluation line and the table are all added to this section, not to
            // the document directly.
            Section bookmark_chapter = writer.AddSection2(reportXml.ReportChapter, 1, chapter);
            Paragraph title = new Paragraph(reportXml.ReportTitle.Title, writer.GetFont(reportXml.ReportTitle.Font, reportXml.ReportTitle.FontSize, reportXml.ReportTitle.FontStyle, reportXml.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            bookmark_chapter.Add(title);


            Font content_header = writer.GetFont(reportXml.ReportTableHeader.Font, reportXml.ReportTableHeader.FontSize, reportXml.ReportTableHeader.FontStyle, reportXml.ReportTableHeader.FontColor);
            Font content_content = writer.GetFont(reportXml.ReportTableContent.Font, reportXml.ReportTableContent.FontSize, reportXml.ReportTableContent.FontStyle, reportXml.ReportTableContent.FontColor);
            // The evaluation line is the fixed label followed by the report's Mc value, in 9-point
            // 宋体 black, whatever fonts the report configuration names.
            Phrase jingbanren = new Phrase("监理评价：" , writer.GetFont("宋体" , 9, 0 ,Color.BLACK));
            Chunk name = new Chunk(m.Mc, writer.GetFont("宋体", 9, 0, Color.BLACK));
            jingbanren.Add(name);
            bookmark_chapter.Add(jingbanren);
            // These relative widths make ten columns, with the second four times the first and the
            // rest twice it. Each row must add exactly ten cells in this order, or later cells
            // shift into the wrong columns.
            float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable contentTable = writer.CreateTable(widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
            // table spans.
            contentTable.HeaderRows = 1;//设置第一行为头
            writer.AddTableCell(contentTable, "序号", 1, 1, 1, 5, content_header, null);
            writer.AddTableCell(contentTable, "工程料号", 1, 1, 1, 5, content_header, null);
            writer.AddTableCell(contentTable, "工程名称", 1, 1, 1, 5, content_header, null);
            writer.AddTableCell(contentTable, "工料料号", 1, 1, 1, 5, content_header, null);
            writer.AddTableCell(contentTable, "工料名称", 1, 1, 1, 5, content_header, null);
            writer.AddTableCell(contentTable, "清标工程量", 1, 1, 1, 5, content_header, null);
            writer.AddTableCell(contentTable, "投标工程量", 1, 1, 1, 5, content_header, null);
            writer.AddTableCell(contentTable, "参考工程量偏差", 1, 1, 1, 5, content_header, null);
            writer.AddTableCell(contentTable, "清标工料单价（元）", 1, 1, 1, 5, content_header, null);
            writer.AddTableCell(contentTable, "投标工料单价（元）", 1, 1, 1, 5, content_header, null);
            
            for (int i = 0; i < temp.Count(); i++)
            {
                entity = temp[i];
                writer.AddTableCell(contentTable, entity.DicData["SerialNumber"], 1, 1, 1, 5, content_content, null);
                // The code and class code are joined with no separator here, whereas
                // WriteRemarkTable joins them with a hyphen.
                writer.AddTableCell(contentTable, entity.DicData["code"] + entity.DicData["CLASSCODE"], 1, 1, 0, 5, content_content, null);
                writer.AddTableCell(contentTable, entity.DicData["NAME"], 1, 1, 1, 5, content_content, null);
                // These two cells are blank for the material code and material name columns.
                writer.AddTableCell(contentTable, "", 1, 1, 1, 5, content_content, null);
                writer.AddTableCell(contentTable, "", 1, 1, 1, 5, content_content, null);
                // The numeric columns pass 2 in the argument where the text cells pass 0 or 1, and
                // each value goes through ConvertToJe as a string.
                writer.AddTableCell(contentTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(entity.DicData["QBGCL"]), 1, 1, 2, 5, content_content, null);
                writer.AddTableCell(contentTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(entity.DicData["TBGCL"]), 1, 1, 2, 5, content_content, null);
                writer.AddTableCell(contentTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(entity.DicData["GCLC"]), 1, 1, 2, 5, content_content, null);
                writer.AddTableCell(contentTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(entity.DicData["QBGLDJ"]), 1, 1, 2, 5, content_content, null);
                // The price alone is parsed to decimal, rounded to 6 places and turned back into a
                // string before ConvertToJe. A stored "12.3456789" becomes "12.345679" before
                // formatting.
                writer.AddTableCell(contentTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(entity.DicData["PRICE"]), 6).ToString()), 1, 1, 2, 5, content_content, null);
            }
            // The totals row is printed only when the report configuration asks for it. The label
            // passes 4 where other cells pass 1, and six more cells follow, so 4 + 6 matches the
            // ten columns; no sums are computed and the cells stay empty.
            if (reportXml.ReportTableSum.IsPrint)
            {
                Font content_sum = writer.GetFont(reportXml.ReportTableSum.Font, reportXml.ReportTableSum.FontSize, reportXml.ReportTableSum.FontStyle, reportXml.ReportTableSum.FontColor);
                writer.AddTableCell(contentTable, "合计：", 1, 4, 1, 5, content_sum, null);
                writer.AddTableCell(contentTable, "", 1, 1, 0, 5, content_content, null);
                writer.AddTableCell(contentTable, "", 1, 1, 0, 5, content_content, null);
                writer.AddTableCell(contentTable, "", 1, 1, 0, 5, content_content, null);
                writer.AddTableCell(contentTable, "", 1, 1, 0, 5, content_content, null);
                writer.AddTableCell(contentTable, "", 1, 1, 0, 5, content_content, null);
                writer.AddTableCell(contentTable, "", 1, 1, 0, 5, content_content, null);
            }
            writer.AddElementToSection(contentTable, bookmark_chapter);
            // NewPage after the table makes whatever is added next start on a fresh page.
            bookmark_chapter.NewPage();
        }

        /// <summary>
        /// Builds a six-column table of the entries whose ListGljg is not empty, then adds a
        /// change-reason row taken from the report's JBRSM value and an optional totals row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteRemarkTable(ReportData m, Chapter chapter, ReportEntry reportXml, PdfWriting.PdfReportWriter writer)
        {
            QingBiaoData entity = null;
            // As in WriteFilteredTable, an empty selection returns before any section or page is
            // added.
            var temp = m.ListQtxmEx.Where(n => n.ListGljg.Count() > 0).ToList();
            if (temp.Count == 0)
                return;
            writer.SetPageSize(1);
            Section bookmark_chapter = writer.AddSection2(reportXml.ReportChapter, 1, chapter);
            Paragraph title = new Paragraph(reportXml.ReportTitle.Title, writer.GetFont(reportXml.ReportTitle.Font, reportXml.ReportTitle.FontSize, reportXml.ReportTitle.FontStyle, reportXml.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            bookmark_chapter.Add(title);


            Font content_header = writer.GetFont(reportXml.ReportTableHeader.Font, reportXml.ReportTableHeader.FontSize, reportXml.ReportTableHeader.FontStyle, reportXml.ReportTableHeader.FontColor);
            Font content_content = writer.GetFont(reportXml.ReportTableContent.Font, reportXml.ReportTableContent.FontSize, reportXml.ReportTableContent.FontStyle, reportXml.ReportTableContent.FontColor);
            Phrase jingbanren = new Phrase("监理评价：", writer.GetFont("宋体", 9, 0, Color.BLACK));
            Chunk name = new Chunk(m.Mc, writer.GetFont("宋体", 9, 0, Color.BLACK));
            jingbanren.Add(name);
            bookmark_chapter.Add(jingbanren);
            // There are six relative widths, so each data row adds exactly six cells, and the
            // reason row and totals row below are laid out to total six as well.
            float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f};
            PdfPTable contentTable = writer.CreateTable(widths);
            contentTable.HeaderRows = 1;//设置第一行为头
            writer.AddTableCell(contentTable, "序号", 1, 1, 1, 5, content_header, null);
            writer.AddTableCell(contentTable, "工料料号", 1, 1, 1, 5, content_header, null);
            writer.AddTableCell(contentTable, "工料名称", 1, 1, 1, 5, content_header, null);
            writer.AddTableCell(contentTable, "单位", 1, 1, 1, 5, content_header, null);
            writer.AddTableCell(contentTable, "清标工程量", 1, 1, 1, 5, content_header, null);
            writer.AddTableCell(contentTable, "投标工程量", 1, 1, 1, 5, content_header, null);

            for (int i = 0; i < temp.Count(); i++)
            {
                entity = temp[i];
                writer.AddTableCell(contentTable, entity.DicData["SerialNumber"], 1, 1, 1, 5, content_content, null);
                // Here the code and class code are joined with a hyphen, so "A1" and "02" give
                // "A1-02".
                writer.AddTableCell(contentTable, entity.DicData["code"] + "-" + entity.DicData["CLASSCODE"], 1, 1, 0, 5, content_content, null);
                writer.AddTableCell(contentTable, entity.DicData["MATERIALName"], 1, 1, 0, 5, content_content, null);
                writer.AddTableCell(contentTable, entity.DicData["Unit"], 1, 1, 1, 5, content_content, null);
                writer.AddTableCell(contentTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(entity.DicData["QBGCL"]), 1, 1, 2, 5, content_content, null);
                writer.AddTableCell(contentTable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(entity.DicData["TBGCL"]), 1, 1, 2, 5, content_content, null);
            }

            
            string jianbanren = null;
            // TryGetValue leaves jianbanren null when JBRSM is absent; a null or empty value
            // becomes "", so the cell always gets a string.
            m.DicData.TryGetValue("JBRSM", out jianbanren);
            if (string.IsNullOrEmpty(jianbanren))
                jianbanren = "";
            // The reason row has a blank serial cell, the padded label in the code column, the
            // reason text in the name column and three filler cells, six in all.
            writer.AddTableCell(contentTable,  "", 1, 1, 1, 5, content_content, null);
            writer.AddTableCell(contentTable, "                            变更理由：", 1, 1, 0, 5, content_content, null);
            writer.AddTableCell(contentTable, jianbanren, 1, 1, 2, 5, content_content, null);
            writer.AddTableCell(contentTable, "     ", 1, 1, 1, 5, content_content, null);
            writer.AddTableCell(contentTable, "     ", 1, 1, 1, 5, content_content, null);
            writer.AddTableCell(contentTable, "", 1, 1, 0, 5, content_content, null);
            if (reportXml.ReportTableSum.IsPrint)
            {
                Font content_sum = writer.GetFont(reportXml.ReportTableSum.Font, reportXml.ReportTableSum.FontSize, reportXml.ReportTableSum.FontStyle, reportXml.ReportTableSum.FontColor);
                // The label passes 2 where other cells pass 1, and four more cells follow, so the
                // row again adds up to six; the amount in the label text is left blank and no
                // total is computed.
                writer.AddTableCell(contentTable, "合计：", 1, 2, 1, 5, content_sum, null);
                writer.AddTableCell(contentTable, "变更费用全费合价： 元", 1, 1, 2, 5, content_content, null);
                writer.AddTableCell(contentTable, "     ", 1, 1, 1, 5, content_content, null);
                writer.AddTableCell(contentTable, "     ", 1, 1, 1, 5, content_content, null);
                writer.AddTableCell(contentTable, "", 1, 1, 0, 5, content_content, null);
            }
            writer.AddElementToSection(contentTable, bookmark_chapter);
            bookmark_chapter.NewPage();
        }
    }
}
