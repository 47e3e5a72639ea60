/*
 * Builds three PDF report chapters, each a section with a centered title, a "项目：" line naming the
 * project, and a five-column table whose header row repeats on each page. The three methods share
 * one layout and differ in which rows they take, how they read and round amounts, and which rows
 * they add to the total. WriteChapterWithExclusions reads reportData.ListQtxm, while the other two
 * read ListQtxmEx and pick rows by text tests on QDMC and QDBH. Each method works on the
 * PdfReportWriter it is given, sets its level to 1 before adding the section, and ends the section
 * with a new page so the next chapter does not share its last page.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;
namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes every row of reportData.ListQtxm but adds only some of them to the total, so the
        /// optional sum row can be smaller than the sum of the printed prices. NoInlining keeps the
        /// JIT from folding this method into its caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteChapterWithExclusions(DataBaseInterFace.Model.Dwgc reportData, Chapter chapter, ReportModels.ReportEntry reportEntry, PdfWriting.PdfReportWriter writer)
        {
            // SetLevel(1) runs before AddSection2 so the new section is created at level 1 under
            // the given chapter.
            writer.SetLevel(1); Section section = writer.AddSection2(reportEntry.ReportChapter, 1, chapter);
            Paragraph title = new Paragraph(reportEntry.ReportTitle.Title, writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section.Add(title);
            // Header and content fonts come from the report entry; the sum font is built later,
            // and only when the sum row is printed.
            iTextSharp.text.Font TableHeaderFont = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
            iTextSharp.text.Font TableContentFont = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
            Phrase projectPhrase = new Phrase("项目：", writer.CreateFont("宋体", 9f, iTextSharp.text.Font.NORMAL, Alvorio.CreatePdf.Color.BLACK));
            // The project line is Mc followed by Bh in parentheses, so Mc "A" and Bh "01" give
            // "项目：A(01)", in a fixed 9-point 宋体 font rather than the entry's fonts.
            Chunk projectChunk = new Chunk(reportData.Mc + "(" + reportData.Bh + ")", writer.CreateFont("宋体", 9f, iTextSharp.text.Font.NORMAL, Alvorio.CreatePdf.Color.BLACK));
            projectPhrase.Add(projectChunk);
            section.Add(projectPhrase);
            // The widths are relative: the five columns share the page width in the ratio
            // 1:4:2:2:3, so the name column gets 4 of 12 parts, one third.
            float[] widths = { 1f, 4f, 2f, 2f, 3f };
            PdfPTable table = writer.CreateTable(widths);
            // With one header row, iText repeats the five labels at the top of every page the
            // table spans.
            table.HeaderRows = 1;
            writer.AddTableCell(table, "序号", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableHeaderFont, null);
            writer.AddTableCell(table, "清标项", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableHeaderFont, null);
            writer.AddTableCell(table, "单位", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableHeaderFont, null);
            writer.AddTableCell(table, "工程量", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableHeaderFont, null);
            writer.AddTableCell(table, "价格(元)", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableHeaderFont, null);
            decimal total;
            total = 0;
            // Rows appear in list order, and the Sort value is printed as stored, not renumbered.
            foreach (DataBaseInterFace.Model.QingBiaoData item in reportData.ListQtxm)
            {
                // Each amount is rounded to 4 places before it joins the total, so the total is a
                // sum of rounded values. A missing 合价 key throws KeyNotFoundException from the
                // dictionary indexer.
                decimal amount = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData["合价"]), 4);
                // Only rows whose QDBH has no dot count toward the total: a row coded "3" adds its
                // amount, while "3.1" still appears in the table but leaves the total unchanged.
                if (item.DicData["QDBH"].IndexOf(".") < 0)
                {
                    total += amount;
                }
                writer.AddTableCell(table, item.DicData["Sort"], iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableContentFont, null);
                writer.AddTextCell(table, item.DicData["QDMC"], 1, 1, Element.ALIGN_LEFT, 5, TableContentFont, "", null);
                // The row's cells are written in the order Sort, QDMC, JLDW, empty, 合价, the order
                // of the header, so the unit falls under "单位" and the price under "价格(元)".
                writer.AddTextCell(table, item.DicData["JLDW"], 1, 1, Element.ALIGN_LEFT, 5, TableContentFont, "", null);
                writer.AddTableCell(table, "", iTextSharp.text.Element.ALIGN_CENTER, 1, 0, 2, TableContentFont, null);
                // The price cell shows 合价 as stored, through ConvertToJe, not the 4-place amount
                // used for the total.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData["合价"]), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, 5, TableContentFont, null);
            }
            // When IsPrint is false, the total is still computed but never shown, and the table
            // ends after the last data row.
            if (reportEntry.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font TableSumFont = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                writer.AddTableCell(table, "计算工程量清单合计金额", 1, 2, iTextSharp.text.Element.ALIGN_CENTER, 5, TableSumFont, null);
                writer.AddTableCell(table, "", iTextSharp.text.Element.ALIGN_CENTER, 1, 2, 5, TableSumFont, null);
                writer.AddTableCell(table, "", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableSumFont, null);
                // The total stands under the price column. It is rounded again to 2 places here,
                // after each amount was rounded to 4 places inside the loop.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(total, 2).ToString()), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, 5, TableSumFont, null);
            }
            // The table joins the section only after all its rows are in it. NewPage then closes
            // the chapter.
            writer.AddElementToSection(table, section); section.NewPage();
        }
        /// <summary>
        /// Writes the rows of ListQtxmEx that pass a name filter and sums every row it writes, with
        /// no per-row rounding, unlike WriteChapterWithExclusions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFilteredChapter(DataBaseInterFace.Model.Dwgc reportData, Chapter chapter, ReportModels.ReportEntry reportEntry, PdfWriting.PdfReportWriter writer)
        {
            writer.SetLevel(1);
            Section section = writer.AddSection2(reportEntry.ReportChapter, 1, chapter);
            Paragraph title = new Paragraph(reportEntry.ReportTitle.Title, writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section.Add(title);
            iTextSharp.text.Font TableHeaderFont = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
            iTextSharp.text.Font TableContentFont = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
            Phrase projectPhrase = new Phrase("项目：", writer.CreateFont("宋体", 9f, iTextSharp.text.Font.NORMAL, Alvorio.CreatePdf.Color.BLACK));
            Chunk projectChunk = new Chunk(reportData.Mc + "(" + reportData.Bh + ")", writer.CreateFont("宋体", 9f, iTextSharp.text.Font.NORMAL, Alvorio.CreatePdf.Color.BLACK));
            projectPhrase.Add(projectChunk);
            section.Add(projectPhrase);
            float[] widths = { 1f, 4f, 2f, 2f, 3f };
            PdfPTable table = writer.CreateTable(widths);
            table.HeaderRows = 1;
            writer.AddTableCell(table, "序号", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableHeaderFont, null);
            writer.AddTableCell(table, "清标项", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableHeaderFont, null);
            writer.AddTableCell(table, "单位", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableHeaderFont, null);
            writer.AddTableCell(table, "工程量", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableHeaderFont, null);
            writer.AddTableCell(table, "估价(元)", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableHeaderFont, null);
            decimal total;
            total = 0;
            // A row is dropped if QDMC contains any of the seven phrases anywhere in its text, or
            // if QDBH contains "other_". A name such as "其他项目合计" is dropped because it contains
            // "其他项目". A null QDMC or QDBH throws inside the filter.
            foreach (DataBaseInterFace.Model.QingBiaoData item in reportData.ListQtxmEx.Where(row => row.DicData["QDMC"].IndexOf("其他项目") == -1 && row.DicData["QDMC"].IndexOf("计日工") == -1 && row.DicData["QDMC"].IndexOf("暂列金额") == -1 && row.DicData["QDMC"].IndexOf("计算工程量清单合计") == -1 && row.DicData["QDMC"].IndexOf("计算工程量清单总金额") == -1 && row.DicData["QDMC"].IndexOf("安全文明施工费") == -1 && row.DicData["QDMC"].IndexOf("清单部分") == -1 && row.DicData["QDBH"].IndexOf("other_") == -1))
            {
                // An empty 合价 counts as 0. Any other text must parse as a decimal under the
                // current culture, or Convert.ToDecimal throws FormatException and the chapter is
                // left unfinished.
                decimal amount = Convert.ToDecimal(item.DicData["合价"] == "" ? "0" : item.DicData["合价"]);
                total += amount;
                // Each row writes five cells, in the order Sort, QDMC, JLDW, amount, DJTZ, one for
                // each column, so every row fills exactly one table row.
                writer.AddTableCell(table, item.DicData["Sort"], iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableContentFont, null);
                writer.AddTextCell(table, item.DicData["QDMC"], 1, 1, Element.ALIGN_LEFT, 5, TableContentFont, "", null);
                writer.AddTextCell(table, item.DicData["JLDW"], Element.ALIGN_CENTER, 1, 1, 5, TableContentFont, "", null);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(amount.ToString()), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, 5, TableContentFont, null);
                writer.AddTextCell(table, item.DicData["DJTZ"], 1, 1, Element.ALIGN_LEFT, 5, TableContentFont, "", null);
            }
            if (reportEntry.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font TableSumFont = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                writer.AddTableCell(table, "估算工程量清单合计金额", 1, 3, iTextSharp.text.Element.ALIGN_CENTER, 5, TableSumFont, null);
                // AwayFromZero rounds a midpoint such as 12.345 to 12.35, where Math.Round's
                // default banker's rounding would give 12.34.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, 5, TableSumFont, null);
                writer.AddTableCell(table, "", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableSumFont, null);
            }
            writer.AddElementToSection(table, section);
            section.NewPage();
        }
        /// <summary>
        /// Same layout as WriteFilteredChapter, but keeps only rows whose QDMC begins with one of
        /// two phrases and prints the amounts without ConvertToJe.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFilteredChapterRounded(DataBaseInterFace.Model.Dwgc reportData, Chapter chapter, ReportModels.ReportEntry reportEntry, PdfWriting.PdfReportWriter writer)
        {
            writer.SetLevel(1);
            Section section = writer.AddSection2(reportEntry.ReportChapter, 1, chapter);
            Paragraph title = new Paragraph(reportEntry.ReportTitle.Title, writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section.Add(title);
            iTextSharp.text.Font TableHeaderFont = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
            iTextSharp.text.Font TableContentFont = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
            Phrase projectPhrase = new Phrase("项目：", writer.CreateFont("宋体", 9f, iTextSharp.text.Font.NORMAL, Alvorio.CreatePdf.Color.BLACK));
            Chunk projectChunk = new Chunk(reportData.Mc + "(" + reportData.Bh + ")", writer.CreateFont("宋体", 9f, iTextSharp.text.Font.NORMAL, Alvorio.CreatePdf.Color.BLACK));
            projectPhrase.Add(projectChunk);
            section.Add(projectPhrase);
            float[] widths = { 1f, 4f, 2f, 2f, 3f };
            PdfPTable table = writer.CreateTable(widths);
            table.HeaderRows = 1;
            writer.AddTableCell(table, "序号", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableHeaderFont, null);
            writer.AddTableCell(table, "清标项", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableHeaderFont, null);
            writer.AddTableCell(table, "单位", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableHeaderFont, null);
            writer.AddTableCell(table, "工程量", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableHeaderFont, null);
            writer.AddTableCell(table, "估价(元)", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableHeaderFont, null);
            decimal total;
            total = 0;
            // IndexOf == 0 is a prefix test: a name that starts with 安全文明施工费 is kept, and one that
            // contains it only later is not. WriteFilteredChapter drops every row containing that
            // phrase, so this chapter picks up rows the other one leaves out.
            foreach (DataBaseInterFace.Model.QingBiaoData item in reportData.ListQtxmEx.Where(row => row.DicData["QDMC"].IndexOf("安全文明施工费") == 0 || row.DicData["QDMC"].IndexOf("总价措施项目费") == 0))
            {
                decimal amount = Convert.ToDecimal(item.DicData["合价"] == "" ? "0" : item.DicData["合价"]);
                total += amount;
                writer.AddTableCell(table, item.DicData["Sort"], iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableContentFont, null);
                writer.AddTextCell(table, item.DicData["QDMC"], 1, 1, Element.ALIGN_LEFT, 5, TableContentFont, "", null);
                writer.AddTextCell(table, item.DicData["JLDW"], Element.ALIGN_CENTER, 1, 1, 5, TableContentFont, "", null);
                // amount.ToString() prints the decimal as parsed and keeps its scale, so a 合价 of
                // "1200.50" prints as 1200.50.
                writer.AddTableCell(table, amount.ToString(), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, 5, TableContentFont, null);
                writer.AddTextCell(table, item.DicData["DJTZ"], 1, 1, Element.ALIGN_LEFT, 5, TableContentFont, "", null);
            }
            if (reportEntry.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font TableSumFont = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                writer.AddTableCell(table, "估算安全文明施工费金额", 1, 3, iTextSharp.text.Element.ALIGN_CENTER, 5, TableSumFont, null);
                // Math.Round does not add trailing zeros, so a total of 7.5 prints as "7.5", while
                // 1.005 rounds away from zero to 1.01.
                writer.AddTableCell(table, Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, 5, TableSumFont, null);
                writer.AddTableCell(table, "", iTextSharp.text.Element.ALIGN_CENTER, 1, 1, 5, TableSumFont, null);
            }
            writer.AddElementToSection(table, section);
            section.NewPage();
        }
    }
}
