/*
 * Builds three PDF chapters of a bid-price summary table, each taking project data m, report
 * settings o and the writer p, and appending one finished chapter to p.PdfDocument. Every method
 * sets the orientation, creates a chapter with a centred title and a section-name line, then
 * builds a five-column table whose last two header columns come from a nested two-column table.
 * Rows come from m.gGcList: WriteFilteredChapter takes entries whose ISMAIN is false, and the
 * other two take entries whose ISMAIN is true. WriteFilteredChapter and WriteStatusChapter sum
 * each row's prices from its Children, while WriteDetailedChapter reads them from the row itself.
 * Running totals feed a sum row that is printed only when o.ReportTableSum.IsPrint is set.
 */
using System;
using System.Linq;
using System.Data;
using DataBaseInterFace.Model;
using DataBaseInterFace;
using DataBaseInterFace.BLL;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using PdfWriting;

namespace PdfReports
{
	using Resources;

    /// <summary>
    /// 工程量表
    /// </summary>
    partial class PdfReportWriter
    {
        /// <summary>
        /// Stops the JIT from inlining this method, so it stays a separate frame in stack traces;
        /// the two methods below carry the same attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFilteredChapter(XmData m, ReportEntry o, PdfWriting.PdfReportWriter p)
        {
            // The orientation is set before the chapter is created, and each of the three methods
            // passes the same value 1.
            p.SetOrientation(1);
            var chapter = p.CreateChapter(o.ReportChapter, true);
            // The title uses the font settings held in o.ReportTitle; Alignment 1 is iTextSharp's
            // Element.ALIGN_CENTER, so the title is centred.
            Paragraph title = new Paragraph(o.ReportTitle.Title, p.GetReportFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
            title.Alignment = 1;
            chapter.Add(title);
            // A label reading "Section:" in 9-point 宋体 (SimSun) is followed by a chunk holding
            // m.Xmxx.Mc in the same font, so both print as one line under the title.
            Phrase sectionLabel = new Phrase("标段：", p.GetReportFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk sectionName = new Chunk(m.Xmxx.Mc, p.GetReportFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            sectionLabel.Add(sectionName);
            chapter.Add(sectionLabel);
            float[] widths;
            // Five relative widths for index, name, total and the two price columns; this array
            // reaches CreateTable below before the variable is reused.
            widths = new float[] { 1.0F, 5.0F, 3.0F, 3.0F, 3.0F };
            Font headerFont = p.GetReportFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
            Font contentFont = p.GetReportFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
            PdfPTable table = p.CreateTable(widths);
            // The header labels read No., Project name and Total (yuan), and these three cells
            // fill the first three of the five columns.
            p.AddTableCell(table, "序号", 1, 1, 1, 5, headerFont);
            p.AddTableCell(table, "工程名称", 1, 1, 1, 5, headerFont);
            p.AddTableCell(table, "合计（元）", 1, 1, 1, 5, headerFont);
            // Reassigning widths leaves the outer table unchanged, because CreateTable has already
            // received the earlier array; the new widths shape the two-column price sub-table.
            widths = new float[] { 2.0F, 2.0F };
            PdfPTable subTable = p.CreateTable(widths);
            // The "Installation cost" heading passes 2 as its second numeric argument, matching
            // the sub-table's two columns, and sits above the cells for budget price and
            // bidder-set price.
            p.AddTableCell(subTable, "安装工程费", 1, 2, 1, 5, headerFont);
            p.AddTableCell(subTable, "预算价", 1, 1, 1, 5, headerFont);
            p.AddTableCell(subTable, "投标人确定的价格", 1, 1, 1, 5, headerFont);
            // The nested table goes into the outer header with 2 as its last argument, taking the
            // last two of the five widths so the header row is complete before any data row.
            p.AddElementCell(table, subTable, 1, 2);
            // Grand totals across all listed rows; only the optional sum row uses them.
            Decimal amountSum;
            amountSum = 0;
            Decimal bidSum;
            bidSum = 0;
            Decimal realSum;
            realSum = 0;
            int index = 1;
            // Only entries whose ISMAIN is false are listed; if there are none, the table holds
            // just its header and, when enabled, a sum row of zeros.
            foreach (ReportData project in m.gGcList.Where(d => d.ISMAIN == false))
            {
                // Post-increment prints 1 for the first row and then advances the counter.
                p.AddTableCell(table, index++.ToString(), 1, 1, 1, 5, contentFont);
                // The name cell passes 0 as its third numeric argument, where amount cells pass 2
                // and header cells pass 1.
                p.AddTableCell(table, project.DicData["NAME"], 1, 1, 0, 5, contentFont);
                // ZAMOUNT is converted and rounded with 2 as the digits argument, and the same
                // rounded value is both printed and added to amountSum, so the total agrees with
                // the printed rows.
                Decimal amount = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(project.DicData["ZAMOUNT"]), 2);
                p.AddTableCell(table, WriteCommon.ConvertToJe(amount.ToString()), 1, 1, 2, 5, contentFont);
                Decimal realPrice;
                realPrice = 0;
                Decimal bidPrice;
                bidPrice = 0;
                // Each price is the sum of the children's values, and each child value is rounded
                // with 4 digits before it is added; a project with no children shows 0 for both
                // prices.
                foreach (ReportData child in project.Children) {
                    bidPrice += WriteCommon.MathRound(WriteCommon.ConvertToDecimal(child.DicData["BIDPRICE"]), 4);
                    realPrice += WriteCommon.MathRound(WriteCommon.ConvertToDecimal(child.DicData["REALPRICE"]), 4);
                }
                // bidPrice goes under the first price heading and realPrice under the second, in
                // the order the sub-table headings were added.
                p.AddTableCell(table, WriteCommon.ConvertToJe(bidPrice.ToString()), 1, 1, 2, 5, contentFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(realPrice.ToString()), 1, 1, 2, 5, contentFont);
                // The totals build up from the same values written into the row, so two rows with
                // amounts 100.00 and 250.50 give an amountSum of 350.50.
                amountSum += amount;
                bidSum += bidPrice;
                realSum += realPrice;
            }
            // When IsPrint is false, no sum row is added and the totals computed above go unused.
            if (o.ReportTableSum.IsPrint) {
                Font sumFont = p.GetReportFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                // The label "合计" (Total) passes 2 as its second numeric argument, as the sub-table
                // heading does, and the three totals that follow complete the five columns.
                p.AddTableCell(table, "合计", 1, 2, 1, 5, sumFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(amountSum.ToString()), 1, 1, 2, 5, sumFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(bidSum.ToString()), 1, 1, 2, 5, sumFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(realSum.ToString()), 1, 1, 2, 5, sumFont);
            }
            // The table is added only after every row is in place; NewPage then closes the
            // chapter's page, and the chapter goes into the document last.
            chapter.Add(table);
            chapter.NewPage();
            p.PdfDocument.Add(chapter);
		}
		
		
		/// <summary>
		/// Matches WriteFilteredChapter except for the row filter: it lists entries whose ISMAIN is
		/// true and still sums each entry's prices from its Children.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteStatusChapter(XmData m, ReportEntry o, PdfWriting.PdfReportWriter p) {
            p.SetOrientation(1);
            var chapter = p.CreateChapter(o.ReportChapter, true);
            Paragraph title = new Paragraph(o.ReportTitle.Title, p.GetReportFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
            title.Alignment = 1;
            chapter.Add(title);
            Phrase sectionLabel = new Phrase("标段：", p.GetReportFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk sectionName = new Chunk(m.Xmxx.Mc, p.GetReportFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            sectionLabel.Add(sectionName);
            chapter.Add(sectionLabel);
            float[] widths;
            widths = new float[] { 1.0F, 5.0F, 3.0F, 3.0F, 3.0F };
            Font headerFont = p.GetReportFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
            Font contentFont = p.GetReportFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
            PdfPTable table = p.CreateTable(widths);
            p.AddTableCell(table, "序号", 1, 1, 1, 5, headerFont);
            p.AddTableCell(table, "工程名称", 1, 1, 1, 5, headerFont);
            p.AddTableCell(table, "合计（元）", 1, 1, 1, 5, headerFont);
            widths = new float[] { 2.0F, 2.0F };
            PdfPTable subTable = p.CreateTable(widths);
            p.AddTableCell(subTable, "安装工程费", 1, 2, 1, 5, headerFont);
            p.AddTableCell(subTable, "预算价", 1, 1, 1, 5, headerFont);
            p.AddTableCell(subTable, "投标人确定的价格", 1, 1, 1, 5, headerFont);
            p.AddElementCell(table, subTable, 1, 2);
            Decimal amountSum;
            amountSum = 0;
            Decimal bidSum;
            bidSum = 0;
            Decimal realSum;
            realSum = 0;
            int index = 1;
            // ISMAIN true selects the rows that WriteFilteredChapter leaves out, and numbering
            // restarts at 1 in this chapter.
            foreach (ReportData project in m.gGcList.Where(d =>  d.ISMAIN == true))
            {
                p.AddTableCell(table, index++.ToString(), 1, 1, 1, 5, contentFont);
                p.AddTableCell(table, project.DicData["NAME"], 1, 1, 0, 5, contentFont);
                Decimal amount = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(project.DicData["ZAMOUNT"]), 2);
                p.AddTableCell(table, WriteCommon.ConvertToJe(amount.ToString()), 1, 1, 2, 5, contentFont);
                Decimal realPrice;
                realPrice = 0;
                Decimal bidPrice;
                bidPrice = 0;
                // Each child price is rounded with 4 digits and then summed into the row, as in
                // WriteFilteredChapter.
                foreach (ReportData child in project.Children) {
                    bidPrice += WriteCommon.MathRound(WriteCommon.ConvertToDecimal(child.DicData["BIDPRICE"]), 4);
                    realPrice += WriteCommon.MathRound(WriteCommon.ConvertToDecimal(child.DicData["REALPRICE"]), 4);
                }
                p.AddTableCell(table, WriteCommon.ConvertToJe(bidPrice.ToString()), 1, 1, 2, 5, contentFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(realPrice.ToString()), 1, 1, 2, 5, contentFont);
                amountSum += amount;
                bidSum += bidPrice;
                realSum += realPrice;
            }
            // This is the same optional sum row as in the other two methods, driven by the same
            // IsPrint flag.
            if (o.ReportTableSum.IsPrint) {
                Font sumFont = p.GetReportFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                p.AddTableCell(table, "合计", 1, 2, 1, 5, sumFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(amountSum.ToString()), 1, 1, 2, 5, sumFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(bidSum.ToString()), 1, 1, 2, 5, sumFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(realSum.ToString()), 1, 1, 2, 5, sumFont);
            }
            chapter.Add(table);
            chapter.NewPage();
            p.PdfDocument.Add(chapter);

        }

		/// <summary>
		/// Lists the same ISMAIN true rows as WriteStatusChapter but takes BIDPRICE and REALPRICE
		/// directly from each row's own DicData, ignoring Children.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteDetailedChapter(XmData m, ReportEntry o, PdfWriting.PdfReportWriter p) {
            p.SetOrientation(1);
            var chapter = p.CreateChapter(o.ReportChapter, true);
            Paragraph title = new Paragraph(o.ReportTitle.Title, p.GetReportFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
            title.Alignment = 1;
            chapter.Add(title);
            Phrase sectionLabel = new Phrase("标段：", p.GetReportFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk sectionName = new Chunk(m.Xmxx.Mc, p.GetReportFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            sectionLabel.Add(sectionName);
            chapter.Add(sectionLabel);
            float[] widths;
            widths = new float[] { 1.0F, 5.0F, 3.0F, 3.0F, 3.0F };
            Font headerFont = p.GetReportFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
            Font contentFont = p.GetReportFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
            PdfPTable table = p.CreateTable(widths);
            p.AddTableCell(table, "序号", 1, 1, 1, 5, headerFont);
            p.AddTableCell(table, "工程名称", 1, 1, 1, 5, headerFont);
            p.AddTableCell(table, "合计（元）", 1, 1, 1, 5, headerFont);
            widths = new float[] { 2.0F, 2.0F };
            PdfPTable subTable = p.CreateTable(widths);
            p.AddTableCell(subTable, "安装工程费", 1, 2, 1, 5, headerFont);
            p.AddTableCell(subTable, "预算价", 1, 1, 1, 5, headerFont);
            p.AddTableCell(subTable, "投标人确定的价格", 1, 1, 1, 5, headerFont);
            p.AddElementCell(table, subTable, 1, 2);

            Decimal amountSum;
            amountSum = 0;
            Decimal bidSum;
            bidSum = 0;
            Decimal realSum;
            realSum = 0;
            int index = 1;
            foreach (ReportData project in m.gGcList.Where(d => d.ISMAIN == true))
            {
                p.AddTableCell(table, index++.ToString(), 1, 1, 1, 5, contentFont);
                p.AddTableCell(table, project.DicData["NAME"], 1, 1, 0, 5, contentFont);
                // All three values are rounded with 2 digits, unlike the 4-digit per-child
                // rounding in the other methods; for example, rows whose rounded BIDPRICE is 10.25
                // and 4.75 give a bidSum of 15.00.
                Decimal amount = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(project.DicData["ZAMOUNT"]), 2);
                Decimal bidPrice = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(project.DicData["BIDPRICE"]), 2);
                Decimal realPrice = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(project.DicData["REALPRICE"]), 2);
                p.AddTableCell(table, WriteCommon.ConvertToJe(amount.ToString()), 1, 1, 2, 5, contentFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(bidPrice.ToString()), 1, 1, 2, 5, contentFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(realPrice.ToString()), 1, 1, 2, 5, contentFont);
                amountSum += amount;
                bidSum += bidPrice;
                realSum += realPrice;

            }
            // This is the same optional sum row as in the other methods, and it is skipped when
            // IsPrint is false.
            if (o.ReportTableSum.IsPrint) {
                Font sumFont = p.GetReportFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                p.AddTableCell(table, "合计", 1, 2, 1, 5, sumFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(amountSum.ToString()), 1, 1, 2, 5, sumFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(bidSum.ToString()), 1, 1, 2, 5, sumFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(realSum.ToString()), 1, 1, 2, 5, sumFont);
            }
            // The chapter is finished in the same order: table into the chapter, then a page
            // break, then the chapter into the document.
            chapter.Add(table);
            chapter.NewPage();
            p.PdfDocument.Add(chapter);

        }

    }
}
