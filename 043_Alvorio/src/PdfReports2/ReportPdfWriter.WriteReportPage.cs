/*
 * Builds one report section in the PDF. It filters model.ListQtxmEx with a shared predicate, adds
 * a centered title and a caption ending in model.Mc, then builds a ten-column table with a header
 * row. Each matching item becomes one row of ten cells taken from its DicData, and one amount from
 * each row is added to a running total. If the entry's sum settings ask for it, a total row
 * follows. The table is then added to the section and a new page is started.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using ReportModels;
using PdfWriting;
using Resources;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportPage(ReportData model, Chapter chapters, ReportEntry p, PdfReportWriter rs)
        {
            QingBiaoData qqdata = null;
            // Only items that pass MatchesDataType39Rule41 become rows; the rest of ListQtxmEx is
            // ignored here.
            List<QingBiaoData> list = model.ListQtxmEx.Where(item => PredicateCache.SharedInstance.MatchesDataType39Rule41(item)).ToList();
            rs.StatusNuber(1);

            // The section is added under the given chapter at level 1, and every later element of
            // this page goes into it.
            Section chapter = rs.AddSection2(p.ReportChapter, 1, chapters);
            Paragraph title = new Paragraph(p.ReportTitle.Title, rs.SetFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor)) { Alignment = 1 };
            chapter.Add(title);

            Font fontHeader = rs.SetFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font fontContent = rs.SetFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);

            // The caption text and the model name share one font at 9 points in black, so they
            // read as a single line above the table.
            Phrase phrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), rs.SetFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            Chunk c = new Chunk(model.Mc, rs.SetFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            phrase.Add(c);
            chapter.Add(phrase);

            // Ten relative widths give ten columns; the second gets 4 of the 21 parts and the
            // others 1 or 2. The header, each data row and the total row must each add exactly ten
            // cells, or later cells shift into the wrong columns.
            float[] widths = new float[]{ 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f};
            PdfPTable table = rs.CreateTable(widths);
            // The first row is marked as the header, which iText repeats at the top of each page
            // the table spans.
            table.HeaderRows = 1;
            rs.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, fontHeader, null);
            rs.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38146), 1, 1, 1, 5, fontHeader, null);
            rs.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, fontHeader, null);
            rs.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, fontHeader, null);
            rs.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38166), 1, 1, 1, 5, fontHeader, null);
            rs.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38184), 1, 1, 1, 5, fontHeader, null);
            rs.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38204), 1, 1, 1, 5, fontHeader, null);
            rs.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(42236), 1, 1, 1, 5, fontHeader, null);
            rs.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(42254), 1, 1, 1, 5, fontHeader, null);
            rs.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(42268), 1, 1, 1, 5, fontHeader, null);

            // With no matching items, only the header row is written. The total row is skipped
            // even if it is enabled, and the page still ends here.
            if (list.Count == 0)
            {
                rs.AddElementToSection(table, chapter);
                chapter.NewPage();
                return;
            }

            // The total is kept as a decimal, which avoids binary rounding drift while amounts are
            // added.
            decimal sum = 0;
            for (int i = 0; i < list.Count(); i++)
            {
                qqdata = list[i];
                // Convert.ToDecimal turns a null value into 0 but throws on text that is not a
                // number. The key summed here is the same one shown in the sixth column.
                sum += Convert.ToDecimal(qqdata.DicData[NativeCryptoHelper.DecryptPayloadText(22208)]);
                rs.AddTableCell(table, qqdata.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fontContent, null);
                // The second column joins two fields with a separator text between them.
                rs.AddCell(table, qqdata.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(15864) + qqdata.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, fontContent, NativeCryptoHelper.DecryptPayloadText(26516), null);
                rs.AddCell(table, qqdata.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, fontContent, NativeCryptoHelper.DecryptPayloadText(26516), null);
                rs.AddTableCell(table, WriteCommon.ConvertToJe(qqdata.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]), 1, 1, 2, 5, fontContent, null);
                rs.AddTableCell(table, WriteCommon.ConvertToJe(qqdata.DicData[NativeCryptoHelper.DecryptPayloadText(22196)]), 1, 1, 2, 5, fontContent, null);
                rs.AddTableCell(table, WriteCommon.ConvertToJe(qqdata.DicData[NativeCryptoHelper.DecryptPayloadText(22208)]), 1, 1, 2, 5, fontContent, null);
                rs.AddTableCell(table, WriteCommon.ConvertToJe(qqdata.DicData[NativeCryptoHelper.DecryptPayloadText(22220)]), 1, 1, 2, 5, fontContent, null);
                // The last three columns are written empty in each row so that the row still fills
                // all ten cells.
                rs.AddTableCell(table, "", 1, 1, 2, 5, fontContent, null);
                rs.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                rs.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
            }

            // Total row: a label in the second cell, the total in the sixth cell under the summed
            // column, and blanks in the other eight cells.
            if (p.ReportTableSum.IsPrint)
            {
                Font sumFont = rs.SetFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                rs.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                rs.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, sumFont, null);
                rs.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                rs.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                rs.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                // The total is passed to MathRound with 2 and then formatted the same way as the
                // row amounts. For example, 10.5 and 2.25 give 12.75.
                rs.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sum, 2).ToString()), 1, 1, 2, 5, fontContent, null);
                rs.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                rs.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                rs.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                rs.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
            }

            // The table is attached only after all of its rows exist. The page break keeps the
            // next report page from starting on this one.
            rs.AddElementToSection(table, chapter);
            chapter.NewPage();
        }
    }
}
