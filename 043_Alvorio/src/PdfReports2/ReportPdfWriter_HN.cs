/*
 * Lays out two report pages for a PDF built with iTextSharp, both driven by a shared
 * PdfReportWriter that supplies the document, fonts, tables and page mode. WriteZBCover1_HN draws
 * a cover page by placing text at absolute coordinates on the writer's direct content, reading its
 * values from the project's Ztbxx.DicData entries. WriteZjfysb_HN instead adds a section under a
 * caller-supplied chapter, holding title paragraphs and an 11-column table filled by
 * WriteSummaryRows. Each method sets page mode 1 before adding anything, and each adds its content
 * to the document itself.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;

using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using PdfWriting;
using System.Data;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZBCover1_HN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            // The chapter is added before any direct-content drawing, so the text below is placed
            // on the page the chapter opens.
            pdfCommon.SetPageMode(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(chapter);
            PdfContentByte writer = pdfCommon.Writer.DirectContent;
            writer.BeginText();
            writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            writer.ShowTextAligned(Element.ALIGN_CENTER, "24号", pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 800, 0);

            writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);

            string xmname = xm.Xmxx.Mc;

            string dwmc = xm.Ztbxx.DicData["TBR"];
            string dwlxr = xm.Ztbxx.DicData["TBRLXDH"];
            string dwzcr = xm.Ztbxx.DicData["TBRZCR"];
            string zrrfzrxm = xm.Ztbxx.DicData["ZRRFZRXM"];
            string zrrfzrdh = xm.Ztbxx.DicData["ZRRFZRDH"];
            string zrrfzrsj = xm.Ztbxx.DicData["ZRRFZRSJ"];
            string dwtbrq = xm.Ztbxx.DicData["TBRQ"];
            // A date that fails to parse is kept as its raw string. An empty value stays empty and
            // later selects the blank date template.
            if (dwtbrq != "")
            {
                DateTime dtdwtbrq;
                if (DateTime.TryParse(dwtbrq, out dtdwtbrq))
                {
                    dwtbrq = dtdwtbrq.ToString("yyyy年MM月dd日");
                }
            }

            string dwsgrq = xm.Ztbxx.DicData["FBRQ"];
            if (dwsgrq != "")
            {
                DateTime dwsgrq1;
                if (DateTime.TryParse(dwsgrq, out dwsgrq1))
                {
                    dwsgrq = dwsgrq1.ToString("yyyy年MM月dd日");
                }
            }

            // The project name is cut into rows of 35 characters. A name over 140 characters drops
            // to size 10 and uses 55-character rows.
            int xmnameLengthLimit = 35;
            if (xmname.Length > 140)
            {
                writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                xmnameLengthLimit = 55;
            }
            // Ceiling division: an 80-character name gives 80/35 = 2 remainder 10, so 3 rows. A
            // 70-character name gives exactly 2 rows. An empty name gives 0 rows, so the loop is
            // skipped and i stays 0.
            int rows = xmname.Length % xmnameLengthLimit == 0 ? xmname.Length / xmnameLengthLimit : xmname.Length / xmnameLengthLimit + 1;

            // The underline string is twice the row limit in underscores, for example 70 for the
            // 35-character case.
            string line = "".PadLeft(xmnameLengthLimit * 2, '_');
            int i = 0;
            for (; i < rows; i++)
            {
                string contentVal = "";
                if (i == rows - 1)
                {
                    // On the last row the length is the remainder, or a full row when the length
                    // divides evenly. For an 80-character name this is Substring(70, 10).
                    contentVal = xmname.Substring(i * xmnameLengthLimit,
                        (xmname.Length % xmnameLengthLimit != 0 ? xmname.Length % xmnameLengthLimit : xmnameLengthLimit));
                    // This runs only on the final iteration, so only the last row's underline is
                    // wrapped in quote characters.
                    line = "'" + line + "'";
                }
                else
                {
                    contentVal = xmname.Substring(i * xmnameLengthLimit, xmnameLengthLimit);
                }

                writer.ShowTextAligned(Element.ALIGN_CENTER, contentVal, pdfCommon.PdfDocument.PageSize.Width / 2, 762 - (i * 20), 0);
                // Each underline sits 2 points below its text row, and successive rows step down
                // 20 points.
                writer.ShowTextAligned(Element.ALIGN_CENTER, line, pdfCommon.PdfDocument.PageSize.Width / 2, 760 - (i * 20), 0);
            }
            // After the loop i equals rows, and every later y is base + j − 20·rows. For 1 row the
            // offset is −20, for 2 rows −40, for 3 rows +40 − 60 = −20, and for 4 rows −40.
            float j = 0;
            if (rows > 2)
            {
                j = 40;
            }
            writer.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            writer.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 700 + j - (i * 20), 0);
            writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            writer.ShowTextAligned(Element.ALIGN_LEFT, "投标人名称：", pdfCommon.PdfDocument.PageSize.Left + 30, 545 + j - (i * 20), 0);

            // Values up to 100 characters are passed with arguments 10 and 15 at the current size
            // of 16. Longer values switch the font to 10 and pass 18 and 10 instead.
            if (dwmc.Length <= 100)
            {
                WriteWrappedTextLines(writer, dwmc, 10, pdfCommon.PdfDocument.PageSize.Left + 110, 545 + j - (i * 20), 15);
            }
            else
            {
                writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(writer, dwmc, 18, pdfCommon.PdfDocument.PageSize.Left + 110, 545 + j - (i * 20), 10);
            }


            // The font is reset to 16 before each label because the long-value branch above may
            // have left it at 10. The same reset recurs before every following label.
            writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            writer.ShowTextAligned(Element.ALIGN_LEFT, "项目名称：", pdfCommon.PdfDocument.PageSize.Left + 300, 545 + j - (i * 20), 0);

            // The right-hand column reuses the left column's pattern, with labels at x + 300 and
            // values at x + 398.
            if (dwzcr.Length <= 100)
            {
                WriteWrappedTextLines(writer, dwzcr, 10, pdfCommon.PdfDocument.PageSize.Left + 398, 545 + j - (i * 20), 15);
            }
            else
            {
                writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(writer, dwzcr, 18, pdfCommon.PdfDocument.PageSize.Left + 398, 545 + j - (i * 20), 10);
            }

            writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            writer.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人(签章)：", pdfCommon.PdfDocument.PageSize.Left + 30, 400 + j - (i * 20), 0);
            writer.ShowTextAligned(Element.ALIGN_LEFT, "或委托代理人(签字)：", pdfCommon.PdfDocument.PageSize.Left + 30, 380 + j - (i * 20), 0);
            // Values on this row start at y 380, level with the second label line, not the first
            // at 400.
            if (dwlxr.Length <= 100)
            {
                WriteWrappedTextLines(writer, dwlxr, 10, pdfCommon.PdfDocument.PageSize.Left + 120, 380 + j - (i * 20), 15);
            }
            else
            {
                writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(writer, dwlxr, 18, pdfCommon.PdfDocument.PageSize.Left + 120, 380 + j - (i * 20), 10);
            }

            writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            writer.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人(签章)：", pdfCommon.PdfDocument.PageSize.Left + 300, 400 + j - (i * 20), 0);
            writer.ShowTextAligned(Element.ALIGN_LEFT, "或委托代理人(签字)：", pdfCommon.PdfDocument.PageSize.Left + 300, 380 + j - (i * 20), 0);
            if (zrrfzrxm.Length <= 100)
            {
                WriteWrappedTextLines(writer, zrrfzrxm, 10, pdfCommon.PdfDocument.PageSize.Left + 398, 380 + j - (i * 20), 15);
            }
            else
            {
                writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(writer, zrrfzrxm, 18, pdfCommon.PdfDocument.PageSize.Left + 398, 380 + j - (i * 20), 10);
            }

            writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            writer.ShowTextAligned(Element.ALIGN_LEFT, "联系电话：", pdfCommon.PdfDocument.PageSize.Left + 30, 215 + j - (i * 20), 0);
            if (zrrfzrdh.Length <= 100)
            {
                WriteWrappedTextLines(writer, zrrfzrdh, 10, pdfCommon.PdfDocument.PageSize.Left + 110, 215 + j - (i * 20), 15);
            }
            else
            {
                writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(writer, zrrfzrdh, 18, pdfCommon.PdfDocument.PageSize.Left + 110, 215 + j - (i * 20), 10);
            }

            writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            writer.ShowTextAligned(Element.ALIGN_LEFT, "电子邮箱：", pdfCommon.PdfDocument.PageSize.Left + 300, 215 + j - (i * 20), 0);
            // The value x of 393 differs from the 398 used for the other right-hand values on this
            // page.
            if (zrrfzrsj.Length <= 100)
            {
                WriteWrappedTextLines(writer, zrrfzrsj, 10, pdfCommon.PdfDocument.PageSize.Left + 393, 215 + j - (i * 20), 15);
            }
            else
            {
                writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(writer, zrrfzrsj, 18, pdfCommon.PdfDocument.PageSize.Left + 393, 215 + j - (i * 20), 10);
            }

            writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            // An empty date prints the label with blank underscores to fill in by hand. Otherwise
            // the parsed or raw date follows the label.
            if (dwtbrq.Length == 0)
            {
                writer.ShowTextAligned(Element.ALIGN_LEFT, "投标日期：年____月____日", pdfCommon.PdfDocument.PageSize.Left + 30, 90 + j - (i * 20), 0);
            }
            else
            {
                writer.ShowTextAligned(Element.ALIGN_LEFT, "投标日期：" + dwtbrq, pdfCommon.PdfDocument.PageSize.Left + 30, 90 + j - (i * 20), 0);
            }

            if (dwsgrq.Length == 0)
            {
                writer.ShowTextAligned(Element.ALIGN_LEFT, "打印目次日期：年____月____日", pdfCommon.PdfDocument.PageSize.Left + 300, 90 + j - (i * 20), 0);
            }
            else
            {
                writer.ShowTextAligned(Element.ALIGN_LEFT, "打印目次日期：" + dwsgrq, pdfCommon.PdfDocument.PageSize.Left + 300, 90 + j - (i * 20), 0);
            }

            // These size-10 annotations are drawn last, each 12 points below its row baseline (533
            // vs 545, 368 vs 380, 203 vs 215), so they sit under the larger labels.
            writer.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
            writer.ShowTextAligned(Element.ALIGN_LEFT, "（盖单位章）", pdfCommon.PdfDocument.PageSize.Left + 172, 533 + j - (i * 20), 0);
            writer.ShowTextAligned(Element.ALIGN_LEFT, "日    期：", pdfCommon.PdfDocument.PageSize.Left + 440, 533 + j - (i * 20), 0);
            writer.ShowTextAligned(Element.ALIGN_LEFT, "(签  章)", pdfCommon.PdfDocument.PageSize.Left + 172, 368 + j - (i * 20), 0);
            writer.ShowTextAligned(Element.ALIGN_LEFT, "(签  章)", pdfCommon.PdfDocument.PageSize.Left + 440, 368 + j - (i * 20), 0);
            writer.ShowTextAligned(Element.ALIGN_LEFT, "签字：", pdfCommon.PdfDocument.PageSize.Left + 138, 203 + j - (i * 20), 0);
            writer.ShowTextAligned(Element.ALIGN_LEFT, "(与法人印鉴相符)", pdfCommon.PdfDocument.PageSize.Left + 410, 203 + j - (i * 20), 0);

            // EndText closes the text block opened by BeginText. All drawing in this method must
            // stay between the two calls.
            writer.EndText();

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZjfysb_HN(XmData xm, Dwgc gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            pdfCommon.SetPageMode(1);
            // The section is attached to the caller's chapter rather than to a new one, so the
            // caller owns adding that chapter to the document.
            Section chapter1 = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            Font baseFont12 = pdfCommon.CreateFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font baseFontTableHeader = pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font baseFontTableContent = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The title uses the report's title style and is centred. The following paragraphs use
            // the small-title font.
            Paragraph book = new Paragraph(report.ReportTitle.Title, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            book.Alignment = Element.ALIGN_CENTER;
            chapter1.Add(book);
            chapter1.Add(new Paragraph("24号", baseFont12));
            Paragraph book1 = new Paragraph("单位造价名称：" + gc.Mc + "（盖章）", baseFont12);
            chapter1.Add(book1);
            chapter1.Add(new Paragraph("24号", baseFont12));

            // Eleven equal relative widths give eleven equal-width columns.
            float[] w = { 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreateTable(w);
            // Rows are written only when ListRcjhzMx has entries. Otherwise the table is added
            // empty.
            if (gc.ListRcjhzMx.Count > 0)
            {
                // Only ListFbfx items whose Fzjb1 exactly equals this literal are written. For
                // each one, its summary rows are followed by a centred total cell, so several
                // matches produce several row-and-total groups.
                foreach (var dt in gc.ListFbfx.Where(o => o.Fzjb1 == "建筑工程"))
                {
                    WriteSummaryRows(dt, gc, table, pdfCommon, baseFontTableContent);
                    pdfCommon.AddCenteredCell(table, "合           计", baseFontTableContent, 1, 11);
                }

            }
            // The table is added to the section before NewPage, so content that follows starts on
            // a fresh page.
            pdfCommon.AddElementToSection(table, chapter1);
            chapter1.NewPage();
        }
    }
}
