/*
 * Builds two PDF report sections with iTextSharp, each made of a centred title, a line of label
 * text followed by reportData.Mc, and a table whose first row repeats on each page. Both methods
 * walk reportData.ListJjcx group by group. For each child they write a row holding the child's
 * DicData value, then the ListQtxm entries that the child's filter object matches, numbered from
 * 1. BuildBasicReport keeps entries whose Xmlb appears in a five-entry array and lays them out in
 * four columns. BuildDetailedReport keeps one Xmlb value, uses five columns, and totals Hj for a
 * separately checked Xmlb value.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.CreatePdf;
using PdfWriting;
using ReportModels;
using Resources;
using Font = iTextSharp.text.Font;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes the four-column variant into a new level-1 section under the given chapter, then
        /// finishes that section with a page break.
        /// </summary>
        public static void BuildBasicReport(ReportData reportData, Chapter chapter, ReportEntry reportEntry, PdfReportWriter writer)
        {
            // Called before AddSection2, with the same level 1 that AddSection2 receives.
            writer.BeginSection(1);
            Section section = writer.AddSection2(reportEntry.ReportChapter, 1, chapter);
            Paragraph par = new Paragraph(reportEntry.ReportTitle.Title, writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
            par.Alignment = Element.ALIGN_CENTER;
            section.Add(par);
            // Header cells use the ReportTableHeader style. Child rows, entry rows and every empty
            // filler cell use the ReportTableContent style.
            Font itextFont = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
            Font font = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
            // The label text and the Mc chunk share one font, 9pt, style 0, black. Adding the
            // chunk to the phrase keeps both on one line.
            Phrase phrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            Chunk c1 = new Chunk(reportData.Mc, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            phrase.Add(c1);
            section.Add(phrase);
            // These are relative widths, so the second column gets 4/9 of the table width and each
            // of the others a smaller share.
            float[] pointArr = new float[] { 1f, 4f, 2f, 2f };
            PdfPTable pdfTable = writer.CreateTable(pointArr);
            // Only the first row added, the four header cells, is repeated when the table breaks
            // across pages.
            pdfTable.HeaderRows = 1;
            writer.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, PdfPCell.ALIGN_CENTER, 5, itextFont);
            writer.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, PdfPCell.ALIGN_CENTER, 5, itextFont);
            writer.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(37582), 1, 1, PdfPCell.ALIGN_CENTER, 5, itextFont);
            writer.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, PdfPCell.ALIGN_CENTER, 5, itextFont);
            // Only children are written, and only those of each ListJjcx group. A group with no
            // children adds no rows, and the group itself never gets its own row.
            foreach (QingBiaoData qdpForData in reportData.ListJjcx)
            {
                foreach (QingBiaoData qdpForData1 in qdpForData.Children)
                {
                    // Each child gets a fresh context whose Reference is that child. The Where
                    // filter depends on this, so ListQtxm is rescanned for every child.
                    ChildRowContext context = new ChildRowContext();
                    context.Reference = qdpForData1;
                    // The child row puts its DicData value in the wide second column. The three
                    // empty cells keep the four-column grid aligned, so the next entry row starts
                    // in the first column.
                    writer.AddTableCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, font);
                    writer.AddTableCell(pdfTable, context.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(39570)], 1, 1, PdfPCell.ALIGN_LEFT, 5, font);
                    writer.AddTableCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, font);
                    writer.AddTableCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, font);
                    // Numbering restarts at 1 under each child. For example, two matching entries
                    // are numbered 1 and 2, and the next child's entries start again at 1.
                    int indexInt = 1;
                    // The ?? assignment creates the MatchesDicData delegate only when Predicate is
                    // still null, and then stores it on the context.
                    foreach (var qt in reportData.ListQtxm.Where(context.Predicate ?? (context.Predicate = context.MatchesDicData)))
                    {
                        // An entry that passes the child filter is still skipped unless its Xmlb
                        // equals one of these five values. Skipped entries do not use up a number.
                        if (Array.IndexOf(new[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(21708), NativeCryptoHelper.DecryptPayloadText(18916) }, qt.Xmlb) >= 0)
                        {
                            writer.AddTableCell(pdfTable, (indexInt++).ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, font);
                            writer.AddStyledTableCell(pdfTable, qt.Mc, 1, 1, PdfPCell.ALIGN_LEFT, 5, font, NativeCryptoHelper.DecryptPayloadText(26516));
                            // Hj is turned into a string first, and that string is then formatted
                            // by ConvertToJe.
                            writer.AddTableCell(pdfTable, WriteCommon.ConvertToJe(qt.Hj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, font);
                            writer.AddStyledTableCell(pdfTable, qt.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, PdfPCell.ALIGN_LEFT, 5, font, NativeCryptoHelper.DecryptPayloadText(26516));
                        }
                    }
                }
            }
            // The sum row appears only when the ReportTableSum settings ask for it. In this
            // variant it carries a label and no total.
            if (reportEntry.ReportTableSum.IsPrint)
            {
                Font sumFont = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                // This label cell is the only cell in the method given 1 and 2 instead of 1 and 1.
                // With the two empty cells after it, the row has three cells for the four columns.
                writer.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(25774), 1, 2, PdfPCell.ALIGN_CENTER, 5, sumFont);
                writer.AddTableCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, sumFont);
                writer.AddTableCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, sumFont);
            }
            // The table is added only after every row has been written, and the section's page
            // break comes after the table.
            writer.AddElementToSection(pdfTable, section);
            // In iTextSharp this ends the section with a page break, so whatever follows begins on
            // a new page.
            section.NewPage();
        }

        /// <summary>
        /// Follows the same steps as BuildBasicReport. It adds a fifth column holding Dw and a
        /// running total of Hj shown in the sum row.
        /// </summary>
        public static void BuildDetailedReport(ReportData reportData, Chapter chapter, ReportEntry reportEntry, PdfReportWriter writer)
        {
            writer.BeginSection(1);
            Section section = writer.AddSection2(reportEntry.ReportChapter, 1, chapter);
            Paragraph par = new Paragraph(reportEntry.ReportTitle.Title, writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
            par.Alignment = Element.ALIGN_CENTER;
            section.Add(par);

            Font itextFont = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
            Font font = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
            Phrase phrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            Chunk c1 = new Chunk(reportData.Mc, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            phrase.Add(c1);
            section.Add(phrase);
            // Five relative widths with a total of 11. The second column gets 4/11 of the table
            // width.
            float[] pointArr = new float[] { 1f, 4f, 2f, 2f, 2f };
            PdfPTable pdfTable = writer.CreateTable(pointArr);
            pdfTable.HeaderRows = 1;  //设置重复的行数
            writer.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, PdfPCell.ALIGN_CENTER, 5, itextFont);
            writer.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, PdfPCell.ALIGN_CENTER, 5, itextFont);
            writer.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(20624), 1, 1, PdfPCell.ALIGN_CENTER, 5, itextFont);
            writer.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(37614), 1, 1, PdfPCell.ALIGN_CENTER, 5, itextFont);
            writer.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, PdfPCell.ALIGN_CENTER, 5, itextFont);
            // The total accumulates across every child of every group, so it covers the whole
            // report and not just one child.
            decimal sum = 0;

            foreach (QingBiaoData group in reportData.ListJjcx)
            {
                foreach (QingBiaoData nd in group.Children)
                {
                    // Plays the same role as ChildRowContext in BuildBasicReport: Reference holds
                    // the child and Predicate caches MatchesDicData.
                    DicDataValueFilter context = new DicDataValueFilter();
                    context.Reference = nd;
                    writer.AddTableCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, font);
                    writer.AddTableCell(pdfTable, context.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(39570)], 1, 1, PdfPCell.ALIGN_LEFT, 5, font);
                    writer.AddTableCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, font);
                    writer.AddTableCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, font);
                    // A fifth empty cell is needed here because the table has five columns.
                    writer.AddTableCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, font);
                    int indexInt = 1;
                    foreach (var qt in reportData.ListQtxm.Where(context.Predicate ?? (context.Predicate = context.MatchesDicData)))
                    {
                        // Only entries whose Xmlb matches this single value are listed.
                        if (Array.IndexOf(new[] { NativeCryptoHelper.DecryptPayloadText(14214) }, qt.Xmlb) >= 0)
                        {
                            writer.AddTableCell(pdfTable, (indexInt++).ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, font);
                            writer.AddStyledTableCell(pdfTable, qt.Mc, 1, 1, PdfPCell.ALIGN_LEFT, 5, font, NativeCryptoHelper.DecryptPayloadText(26516));
                            writer.AddStyledTableCell(pdfTable, qt.Dw, 1, 1, PdfPCell.ALIGN_LEFT, 5, font, NativeCryptoHelper.DecryptPayloadText(26516));
                            writer.AddTableCell(pdfTable, WriteCommon.ConvertToJe(qt.Hj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, font);
                            writer.AddStyledTableCell(pdfTable, qt.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, PdfPCell.ALIGN_LEFT, 5, font, NativeCryptoHelper.DecryptPayloadText(26516));
                        }
                        // This check is separate from the listing check above. An entry with this
                        // Xmlb adds its Hj to the total whether or not it was listed.
                        if (qt.Xmlb == NativeCryptoHelper.DecryptPayloadText(14194))
                        {
                            sum = sum + qt.Hj;
                        }
                    }
                }
            }
            // The five sum-row cells fill the five columns. The label sits in the second column,
            // and the total sits under the Hj column.
            if (reportEntry.ReportTableSum.IsPrint)
            {
                Font sumFont = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                writer.AddTableCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, sumFont);
                writer.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, PdfPCell.ALIGN_CENTER, 5, sumFont);
                writer.AddTableCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, sumFont);
                // The total is rounded to two places before being formatted. For example, Hj
                // values 3.5 and 1.25 give a sum of 4.75, which rounds to 4.75 before ConvertToJe.
                writer.AddTableCell(pdfTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(sum, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, sumFont);
                writer.AddTableCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, sumFont);
            }
            writer.AddElementToSection(pdfTable, section);
            section.NewPage();
        }

    }
}
