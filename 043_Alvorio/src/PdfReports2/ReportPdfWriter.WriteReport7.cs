/*
 * Writes one section into the given iTextSharp chapter: a centered title, a label line followed by
 * reportData.Mc, and a table of items taken from reportData, optionally closed by two total rows.
 * Which of three layouts is used depends on a field of xmData.Xmxx and a field of reportData; if
 * no condition holds, nothing is written. Each layout takes its rows from reportData.ListRcjhzMx
 * when that list has entries, and otherwise from a filtered part of reportData.ListQtxmEx. Rows
 * are numbered consecutively, and one amount column is summed while the rows are added. The first
 * layout has eight columns and the other two have twelve; every body row and total row adds
 * exactly as many cells as its widths array has entries.
 */
namespace PdfReports2
{
    using DataBaseInterFace.Model;
    using Alvorio.CreatePdf;
    using ReportData = DataBaseInterFace.Model.Dwgc;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using ReportModels;
    using Resources;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using PdfWriting;

    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method into its callers, so it always runs
        /// as its own call frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReport7(XmData xmData, ReportData reportData, Chapter chapter, ReportEntry reportEntry, PdfReportWriter writer)
        {
            // First layout: the project field of xmData.Xmxx must equal the text for id 39020, and
            // reportData's field 22338 must equal the text for id 14194. The second branch tests
            // the same reportData field against the same text, so those two layouts differ only in
            // the project field. The third branch ignores the project field entirely.
            if ((xmData.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(39008)] == NativeCryptoHelper.DecryptPayloadText(39020)) && (reportData.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(14194)))
            {
                writer.SetPageOrientation(1);
                // The section is added to the chapter passed in. The title paragraph and label
                // line go into it directly, and the table joins it only after all its rows are
                // built.
                Section section = writer.AddSection2(NativeCryptoHelper.DecryptPayloadText(41086), 1, chapter);
                Paragraph element = new Paragraph(NativeCryptoHelper.DecryptPayloadText(41122), writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
                // An alignment value of 1 is iTextSharp's centre alignment, so the report title is
                // centered above the table.
                element.Alignment = 1;
                section.Add(element);
                // Header cells use the ReportTableHeader font and body cells the
                // ReportTableContent font. The total rows get their own font further down, which
                // is created only when totals are printed.
                Font font = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
                Font font2 = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
                // The line above the table is a fixed label in a fixed 9-point black font.
                // reportData.Mc follows it as a chunk in an identical font, so label and value
                // read as one line.
                Phrase phrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
                Chunk chunk = new Chunk(reportData.Mc, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
                phrase.Add(chunk);
                section.Add(phrase);
                // Eight width values give eight columns, with the second five times as wide as the
                // others. Every body row and total row below adds exactly eight cells, so changing
                // the column count means changing the header, both loops and both total rows
                // together.
                float[] widths = new float[] { 2f, 5f, 2f, 2f, 2f, 2f, 2f, 2f };
                PdfPTable table = writer.CreateTable(widths);
                // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page
                // the table spills onto.
                table.HeaderRows = 1;
                // The header band starts with four plain cells. The two nested tables that follow
                // supply the remaining four of the eight columns.
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(41178), 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20624), 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, font, null);
                widths = new float[] { 2f, 2f };
                // This is a nested two-column group. Its first cell gets 2 where other cells get
                // 1, so it stretches across both columns as the group heading above the two
                // sub-heading cells.
                PdfPTable table2 = writer.CreateTable(widths);
                writer.AddTableCell(table2, NativeCryptoHelper.DecryptPayloadText(41202), 1, 2, 1, 5, font, null);
                writer.AddTableCell(table2, NativeCryptoHelper.DecryptPayloadText(20702), 1, 1, 1, 5, font, null);
                writer.AddTableCell(table2, NativeCryptoHelper.DecryptPayloadText(20756), 1, 1, 1, 5, font, null);
                // AddElementCell puts the nested group into the outer header row. table2 is then
                // rebound to a fresh table for the second group, which reuses the same two
                // sub-heading texts.
                writer.AddElementCell(table, table2, 1, 2);
                widths = new float[] { 2f, 2f };
                table2 = writer.CreateTable(widths);
                writer.AddTableCell(table2, NativeCryptoHelper.DecryptPayloadText(41218), 1, 2, 1, 5, font, null);
                writer.AddTableCell(table2, NativeCryptoHelper.DecryptPayloadText(20702), 1, 1, 1, 5, font, null);
                writer.AddTableCell(table2, NativeCryptoHelper.DecryptPayloadText(20756), 1, 1, 1, 5, font, null);
                writer.AddElementCell(table, table2, 1, 2);
                // counter numbers only the rows actually written. d sums the amount shown in the
                // sixth column, and d2 sums Hj of the flagged entries.
                int counter = 1;
                decimal d = 0M;
                decimal d2 = 0M;
                // The source is chosen by whether ListRcjhzMx has any entries, not by whether any
                // of them pass the filter below. A non-empty list whose entries all fail gives a
                // table with only the header (and totals), and ListQtxmEx is not consulted.
                if (reportData.ListRcjhzMx.Count > 0)
                {
                    // The explicit enumerator with Dispose in the finally block behaves like a
                    // foreach loop over the list. If a row throws, the enumerator is still
                    // disposed before the exception leaves the method.
                    IEnumerator<QingBiaoData> enumerator = reportData.ListRcjhzMx.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            QingBiaoData qingBiaoData = enumerator.Current;
                            // Only entries whose field 41020 equals the text for id 11482 produce
                            // a row. Skipped entries do not consume a number, so numbering has no
                            // gaps: of three entries where only the middle one fails, the rows are
                            // numbered 1 and 2.
                            if (qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(41020)] == NativeCryptoHelper.DecryptPayloadText(11482))
                            {
                                // Entries also flagged by field 41036 add their Hj to d2. They are
                                // still summed into d and listed like any other row.
                                if (qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(41036)] == NativeCryptoHelper.DecryptPayloadText(14194))
                                {
                                    d2 += qingBiaoData.Hj;
                                }
                                // An empty amount text is replaced by the text for id 12942 before
                                // conversion. Any other non-numeric text makes Convert.ToDecimal
                                // throw, which ends the report. Convert.ToDecimal parses with the
                                // current culture; under a dot-decimal culture, amounts "12.30"
                                // and "4.705" leave d at 17.005 before it is rounded for the total
                                // row.
                                d += Convert.ToDecimal((qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                                // counter++ hands the current number to the cell and then advances
                                // it, so the first row shows 1.
                                writer.AddTableCell(table, (counter++).ToString(), 1, 1, 1, 5, font2, null);
                                // Fields 12252 and 12290 are joined with the text for id 15864
                                // into a single second-column cell.
                                writer.AddFormattedTableCell(table, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(15864) + qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                writer.AddFormattedTableCell(table, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                // Here the fourth column comes from the Sl property. The
                                // ListQtxmEx branch reads that column from field 21856 instead.
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(qingBiaoData.Sl.ToString()), 1, 1, 2, 5, font2, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12366)].ToString()), 1, 1, 2, 5, font2, null);
                                // The sixth column shows the raw text of field 18930, the same
                                // field summed into d, so the first total sits directly under it.
                                // An empty field shows as an empty amount here even though the
                                // fallback text was summed.
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(18930)].ToString()), 1, 1, 2, 5, font2, null);
                                // The last two columns stay empty for this source. The ListQtxmEx
                                // branch fills them from fields 21904 and 21916.
                                writer.AddTableCell(table, "", 1, 1, 0, 5, font2, null);
                                writer.AddTableCell(table, "", 1, 1, 0, 5, font2, null);
                            }
                        }
                    }
                    finally
                    {
                        enumerator.Dispose();
                    }
                }
                else
                {
                    // Fallback source: every ListQtxmEx entry that passes the shared
                    // MatchesDataType10Rule19 predicate becomes a row, with no further check.
                    // Nothing here adds to d2, so the second total is always built from its
                    // initial 0 on this path.
                    foreach (QingBiaoData data in reportData.ListQtxmEx.Where<QingBiaoData>(PredicateCache.SharedInstance.MatchesDataType10Rule19))
                    {
                        // This is the same empty-to-fallback conversion as in the other loop,
                        // applied to field 21892, which is also the field displayed in the sixth
                        // column.
                        d += Convert.ToDecimal((data.DicData[NativeCryptoHelper.DecryptPayloadText(21892)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : data.DicData[NativeCryptoHelper.DecryptPayloadText(21892)]);
                        writer.AddTableCell(table, (counter++).ToString(), 1, 1, 1, 5, font2, null);
                        writer.AddFormattedTableCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(15864) + data.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddFormattedTableCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        // In this branch every numeric column is read as text from DicData and
                        // passed straight to ConvertToJe, with no ToString call in between.
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(21856)]), 1, 1, 2, 5, font2, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font2, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(21892)]), 1, 1, 2, 5, font2, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(21904)]), 1, 1, 2, 5, font2, null);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(21916)]), 1, 1, 2, 5, font2, null);
                    }
                }
                // Without totals, the table is added as built. Both paths end with NewPage, so
                // whatever follows starts on a fresh page.
                if (!reportEntry.ReportTableSum.IsPrint)
                {
                    writer.AddElementToSection(table, section);
                    section.NewPage();
                }
                else
                {
                    // The total font comes from ReportTableSum and is created only on this path.
                    Font font3 = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                    // First total row: eight cells, with label text 25774 in the second column and
                    // the rounded d in the sixth, under the summed column.
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font3, null);
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 0, 5, font3, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font3, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font3, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font3, null);
                    // d goes through MathRound with 2 and then ConvertToJe, the same formatter the
                    // body cells use.
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()), 1, 1, 2, 5, font3, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font3, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font3, null);
                    // Second total row: label text 41070 in the second column and the rounded d2
                    // in the sixth. Like the first total row, it adds exactly eight cells so the
                    // table stays rectangular.
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font3, null);
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(41070), 1, 1, 0, 5, font3, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font3, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font3, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font3, null);
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(d2, 2).ToString()), 1, 1, 2, 5, font3, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font3, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font3, null);
                    // The table reaches the section only now, after both total rows, so they are
                    // its last rows.
                    writer.AddElementToSection(table, section);
                    section.NewPage();
                }
            }
            else if ((xmData.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(39008)] == NativeCryptoHelper.DecryptPayloadText(39184)) && (reportData.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(14194)))
            {
                writer.SetPageOrientation(1);
                // Section title 41234 is also the title of the third layout. The heading paragraph
                // here uses a different text, 41270.
                Section section2 = writer.AddSection2(NativeCryptoHelper.DecryptPayloadText(41234), 1, chapter);
                Paragraph paragraph2 = new Paragraph(NativeCryptoHelper.DecryptPayloadText(41270), writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
                paragraph2.Alignment = 1;
                section2.Add(paragraph2);
                Font font4 = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
                Font font5 = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
                Phrase phrase2 = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
                Chunk chunk2 = new Chunk(reportData.Mc, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
                phrase2.Add(chunk2);
                section2.Add(phrase2);
                // Twelve width values give twelve columns, and the first column here is narrower
                // than in the third layout. Every body row and total row below adds exactly twelve
                // cells.
                float[] widths = new float[] { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
                PdfPTable table3 = writer.CreateTable(widths);
                table3.HeaderRows = 1;
                // Header band: three plain cells, then four nested two-column groups, then a final
                // plain cell. That gives 3 + 8 + 1 = 12 columns.
                writer.AddTableCell(table3, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font4, null);
                writer.AddTableCell(table3, NativeCryptoHelper.DecryptPayloadText(41178), 1, 1, 1, 5, font4, null);
                writer.AddTableCell(table3, NativeCryptoHelper.DecryptPayloadText(41326), 1, 1, 1, 5, font4, null);
                widths = new float[] { 2f, 2f };
                PdfPTable table4 = writer.CreateTable(widths);
                writer.AddTableCell(table4, NativeCryptoHelper.DecryptPayloadText(20694), 1, 2, 1, 5, font4, null);
                writer.AddTableCell(table4, NativeCryptoHelper.DecryptPayloadText(41340), 1, 1, 1, 5, font4, null);
                writer.AddTableCell(table4, NativeCryptoHelper.DecryptPayloadText(41352), 1, 1, 1, 5, font4, null);
                writer.AddElementCell(table3, table4, 1, 2);
                widths = new float[] { 2f, 2f };
                table4 = writer.CreateTable(widths);
                writer.AddTableCell(table4, NativeCryptoHelper.DecryptPayloadText(41202), 1, 2, 1, 5, font4, null);
                writer.AddTableCell(table4, NativeCryptoHelper.DecryptPayloadText(20702), 1, 1, 1, 5, font4, null);
                writer.AddTableCell(table4, NativeCryptoHelper.DecryptPayloadText(20756), 1, 1, 1, 5, font4, null);
                writer.AddElementCell(table3, table4, 1, 2);
                widths = new float[] { 2f, 2f };
                table4 = writer.CreateTable(widths);
                writer.AddTableCell(table4, NativeCryptoHelper.DecryptPayloadText(41364), 1, 2, 1, 5, font4, null);
                writer.AddTableCell(table4, NativeCryptoHelper.DecryptPayloadText(20702), 1, 1, 1, 5, font4, null);
                writer.AddTableCell(table4, NativeCryptoHelper.DecryptPayloadText(20756), 1, 1, 1, 5, font4, null);
                writer.AddElementCell(table3, table4, 1, 2);
                widths = new float[] { 2f, 2f };
                table4 = writer.CreateTable(widths);
                writer.AddTableCell(table4, NativeCryptoHelper.DecryptPayloadText(37724), 1, 2, 1, 5, font4, null);
                writer.AddTableCell(table4, NativeCryptoHelper.DecryptPayloadText(20702), 1, 1, 1, 5, font4, null);
                writer.AddTableCell(table4, NativeCryptoHelper.DecryptPayloadText(20756), 1, 1, 1, 5, font4, null);
                writer.AddElementCell(table3, table4, 1, 2);
                writer.AddTableCell(table3, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, font4, null);
                // num2 numbers written rows and d3 sums the seventh column. d4 sums Hj of flagged
                // entries, and str carries the remark placed in the twelfth column.
                int num2 = 1;
                decimal d3 = 0M;
                decimal d4 = 0M;
                string str = "";
                if (reportData.ListRcjhzMx.Count > 0)
                {
                    IEnumerator<QingBiaoData> enumerator = reportData.ListRcjhzMx.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            // A fresh filter object per entry holds the current entry as
                            // Reference, so the MatchesDataTypeTenBh predicate passed to Where is
                            // bound to this entry. The Where result is enumerated at once within
                            // the same iteration.
                            DataTypeTenBhFilter bhFilter = new DataTypeTenBhFilter();
                            bhFilter.Reference = enumerator.Current;
                            if (bhFilter.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(41020)] == NativeCryptoHelper.DecryptPayloadText(11482))
                            {
                                // Flagged entries add Hj to d4 and receive the fixed remark text
                                // 41380 instead of a looked-up one.
                                if (bhFilter.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(41036)] == NativeCryptoHelper.DecryptPayloadText(14194))
                                {
                                    d4 += bhFilter.Reference.Hj;
                                    str = NativeCryptoHelper.DecryptPayloadText(41380);
                                }
                                else
                                {
                                    // str is reset first so that a remark from an earlier entry
                                    // never carries over when nothing in ListQtxmEx matches. When
                                    // several entries match, the loop leaves the Bz of the last
                                    // one.
                                    str = "";
                                    foreach (QingBiaoData data2 in reportData.ListQtxmEx.Where<QingBiaoData>(bhFilter.MatchesDataTypeTenBh))
                                    {
                                        str = data2.Bz;
                                    }
                                }
                                // d3 is built exactly as d in the first layout: an empty field
                                // 18930 falls back to the text for id 12942, and any other
                                // non-numeric text throws.
                                d3 += Convert.ToDecimal((bhFilter.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : bhFilter.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                                writer.AddTableCell(table3, (num2++).ToString(), 1, 1, 1, 5, font5, null);
                                writer.AddFormattedTableCell(table3, bhFilter.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(15864) + bhFilter.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, font5, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                writer.AddFormattedTableCell(table3, bhFilter.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font5, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                writer.AddTableCell(table3, WriteCommon.ConvertToJe(bhFilter.Reference.Sl.ToString()), 1, 1, 2, 5, font5, null);
                                // The fifth column stays empty for this source. The ListQtxmEx
                                // branch fills it from field 21868.
                                writer.AddTableCell(table3, "", 1, 1, 0, 5, font5, null);
                                writer.AddTableCell(table3, WriteCommon.ConvertToJe(bhFilter.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(12366)].ToString()), 1, 1, 2, 5, font5, null);
                                writer.AddTableCell(table3, WriteCommon.ConvertToJe(bhFilter.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(18930)].ToString()), 1, 1, 2, 5, font5, null);
                                // Columns eight to eleven stay empty for this source. The
                                // ListQtxmEx branch fills them from fields 21904, 21916, 41046 and
                                // 41058.
                                writer.AddTableCell(table3, "", 1, 1, 0, 5, font5, null);
                                writer.AddTableCell(table3, "", 1, 1, 0, 5, font5, null);
                                writer.AddTableCell(table3, "", 1, 1, 0, 5, font5, null);
                                writer.AddTableCell(table3, "", 1, 1, 0, 5, font5, null);
                                // The twelfth column is the remark chosen above, either the fixed
                                // flagged text or the last matching Bz.
                                writer.AddTableCell(table3, str, 1, 1, 0, 5, font5, null);
                            }
                        }
                    }
                    finally
                    {
                        enumerator.Dispose();
                    }
                }
                else
                {
                    // Fallback source, filtered by MatchesDataType10Rule20. d4 is never increased
                    // here, and each row's remark comes straight from its own Bz.
                    foreach (QingBiaoData data3 in reportData.ListQtxmEx.Where<QingBiaoData>(PredicateCache.SharedInstance.MatchesDataType10Rule20))
                    {
                        d3 += Convert.ToDecimal((data3.DicData[NativeCryptoHelper.DecryptPayloadText(21892)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : data3.DicData[NativeCryptoHelper.DecryptPayloadText(21892)]);
                        writer.AddTableCell(table3, (num2++).ToString(), 1, 1, 1, 5, font5, null);
                        writer.AddFormattedTableCell(table3, data3.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(15864) + data3.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, font5, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddFormattedTableCell(table3, data3.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font5, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddTableCell(table3, WriteCommon.ConvertToJe(data3.DicData[NativeCryptoHelper.DecryptPayloadText(21856)]), 1, 1, 2, 5, font5, null);
                        writer.AddTableCell(table3, WriteCommon.ConvertToJe(data3.DicData[NativeCryptoHelper.DecryptPayloadText(21868)]), 1, 1, 2, 5, font5, null);
                        writer.AddTableCell(table3, WriteCommon.ConvertToJe(data3.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font5, null);
                        // The seventh column shows field 21892, the same field summed into d3
                        // above, so the first total lines up beneath it.
                        writer.AddTableCell(table3, WriteCommon.ConvertToJe(data3.DicData[NativeCryptoHelper.DecryptPayloadText(21892)]), 1, 1, 2, 5, font5, null);
                        writer.AddTableCell(table3, WriteCommon.ConvertToJe(data3.DicData[NativeCryptoHelper.DecryptPayloadText(21904)]), 1, 1, 2, 5, font5, null);
                        writer.AddTableCell(table3, WriteCommon.ConvertToJe(data3.DicData[NativeCryptoHelper.DecryptPayloadText(21916)]), 1, 1, 2, 5, font5, null);
                        writer.AddTableCell(table3, WriteCommon.ConvertToJe(data3.DicData[NativeCryptoHelper.DecryptPayloadText(41046)]), 1, 1, 2, 5, font5, null);
                        writer.AddTableCell(table3, WriteCommon.ConvertToJe(data3.DicData[NativeCryptoHelper.DecryptPayloadText(41058)]), 1, 1, 2, 5, font5, null);
                        writer.AddFormattedTableCell(table3, data3.Bz, 1, 1, 0, 5, font5, NativeCryptoHelper.DecryptPayloadText(26516), null);
                    }
                }
                // Without totals the table is added as built. Either way NewPage follows, so the
                // next content starts on a new page.
                if (!reportEntry.ReportTableSum.IsPrint)
                {
                    writer.AddElementToSection(table3, section2);
                    section2.NewPage();
                }
                else
                {
                    Font font6 = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                    // First total row: label text 25774 in column two and the rounded d3 in column
                    // seven, under the summed column, twelve cells in all.
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 0, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, WriteCommon.ConvertToJe(WriteCommon.MathRound(d3, 2).ToString()), 1, 1, 2, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    // Second total row: label text 41070 in column two and the rounded d4 in
                    // column seven. Its remaining cells are padding so the row still has twelve
                    // cells.
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, NativeCryptoHelper.DecryptPayloadText(41070), 1, 1, 0, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, WriteCommon.ConvertToJe(WriteCommon.MathRound(d4, 2).ToString()), 1, 1, 2, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    writer.AddTableCell(table3, "", 1, 1, 1, 5, font6, null);
                    // The table is added only after both total rows, so they close it.
                    writer.AddElementToSection(table3, section2);
                    section2.NewPage();
                }
            }
            else if (reportData.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942))
            {
                writer.SetPageOrientation(1);
                Section section3 = writer.AddSection2(NativeCryptoHelper.DecryptPayloadText(41234), 1, chapter);
                // The section title and the heading paragraph both use text 41234, the same text
                // the second layout uses as its section title.
                Paragraph paragraph3 = new Paragraph(NativeCryptoHelper.DecryptPayloadText(41234), writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
                paragraph3.Alignment = 1;
                section3.Add(paragraph3);
                Font font7 = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
                Font font8 = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
                Phrase phrase3 = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
                Chunk chunk3 = new Chunk(reportData.Mc, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
                phrase3.Add(chunk3);
                section3.Add(phrase3);
                // Twelve columns again, with the first twice as wide as in the second layout.
                // Every body row and total row below adds exactly twelve cells.
                float[] widths = new float[] { 2f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
                PdfPTable table5 = writer.CreateTable(widths);
                table5.HeaderRows = 1;
                // Header band: three plain cells, four nested groups and a final cell, totalling
                // 12 columns. The first group has its own sub-heading texts, while the other three
                // share the pair used elsewhere.
                writer.AddTableCell(table5, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font7, null);
                writer.AddTableCell(table5, NativeCryptoHelper.DecryptPayloadText(41178), 1, 1, 1, 5, font7, null);
                writer.AddTableCell(table5, NativeCryptoHelper.DecryptPayloadText(20624), 1, 1, 1, 5, font7, null);
                widths = new float[] { 2f, 2f };
                PdfPTable table6 = writer.CreateTable(widths);
                writer.AddTableCell(table6, NativeCryptoHelper.DecryptPayloadText(20694), 1, 2, 1, 5, font7, null);
                writer.AddTableCell(table6, NativeCryptoHelper.DecryptPayloadText(38268), 1, 1, 1, 5, font7, null);
                writer.AddTableCell(table6, NativeCryptoHelper.DecryptPayloadText(37688), 1, 1, 1, 5, font7, null);
                writer.AddElementCell(table5, table6, 1, 2);
                widths = new float[] { 2f, 2f };
                table6 = writer.CreateTable(widths);
                writer.AddTableCell(table6, NativeCryptoHelper.DecryptPayloadText(37696), 1, 2, 1, 5, font7, null);
                writer.AddTableCell(table6, NativeCryptoHelper.DecryptPayloadText(20702), 1, 1, 1, 5, font7, null);
                writer.AddTableCell(table6, NativeCryptoHelper.DecryptPayloadText(20756), 1, 1, 1, 5, font7, null);
                writer.AddElementCell(table5, table6, 1, 2);
                widths = new float[] { 2f, 2f };
                table6 = writer.CreateTable(widths);
                writer.AddTableCell(table6, NativeCryptoHelper.DecryptPayloadText(37710), 1, 2, 1, 5, font7, null);
                writer.AddTableCell(table6, NativeCryptoHelper.DecryptPayloadText(20702), 1, 1, 1, 5, font7, null);
                writer.AddTableCell(table6, NativeCryptoHelper.DecryptPayloadText(20756), 1, 1, 1, 5, font7, null);
                writer.AddElementCell(table5, table6, 1, 2);
                widths = new float[] { 2f, 2f };
                table6 = writer.CreateTable(widths);
                writer.AddTableCell(table6, NativeCryptoHelper.DecryptPayloadText(37724), 1, 2, 1, 5, font7, null);
                writer.AddTableCell(table6, NativeCryptoHelper.DecryptPayloadText(20702), 1, 1, 1, 5, font7, null);
                writer.AddTableCell(table6, NativeCryptoHelper.DecryptPayloadText(20756), 1, 1, 1, 5, font7, null);
                writer.AddElementCell(table5, table6, 1, 2);
                writer.AddTableCell(table5, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, font7, null);
                // num numbers written rows, d5 sums the seventh column, d6 sums Hj of flagged
                // entries, and str2 holds the remark for the twelfth column.
                int num = 1;
                decimal d5 = 0M;
                decimal d6 = 0M;
                string str2 = "";
                if (reportData.ListRcjhzMx.Count > 0)
                {
                    IEnumerator<QingBiaoData> enumerator = reportData.ListRcjhzMx.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            // The selector plays the same role as the filter in the second layout.
                            // It is created per entry with that entry as Reference, so
                            // MatchesDataTypeTenBh below is bound to the current row.
                            DataTypeTenBhSelector bhSelector = new DataTypeTenBhSelector();
                            bhSelector.Reference = enumerator.Current;
                            if (bhSelector.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(41020)] == NativeCryptoHelper.DecryptPayloadText(11482))
                            {
                                if (bhSelector.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(41036)] == NativeCryptoHelper.DecryptPayloadText(14194))
                                {
                                    // Flagged entries add Hj to d6 and receive the fixed remark
                                    // text 41380.
                                    d6 += bhSelector.Reference.Hj;
                                    str2 = NativeCryptoHelper.DecryptPayloadText(41380);
                                }
                                else
                                {
                                    // str2 is reset so an earlier remark never leaks into a row
                                    // without matches. With several matching ListQtxmEx entries,
                                    // the last Bz wins.
                                    str2 = "";
                                    foreach (QingBiaoData data5 in reportData.ListQtxmEx.Where<QingBiaoData>(bhSelector.MatchesDataTypeTenBh))
                                    {
                                        str2 = data5.Bz;
                                    }
                                }
                                // This is the same conversion as for d and d3: an empty field
                                // 18930 is replaced by the text for id 12942, and other
                                // non-numeric text throws out of the method.
                                d5 += Convert.ToDecimal((bhSelector.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : bhSelector.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                                writer.AddTableCell(table5, (num++).ToString(), 1, 1, 1, 5, font8, null);
                                writer.AddFormattedTableCell(table5, bhSelector.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(15864) + bhSelector.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, font8, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                writer.AddFormattedTableCell(table5, bhSelector.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font8, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                writer.AddTableCell(table5, WriteCommon.ConvertToJe(bhSelector.Reference.Sl.ToString()), 1, 1, 2, 5, font8, null);
                                // Empty cells in this layout pass 1 as the alignment argument
                                // where the second layout passes 0. Otherwise the row is built
                                // exactly as in the second layout.
                                writer.AddTableCell(table5, "", 1, 1, 1, 5, font8, null);
                                writer.AddTableCell(table5, WriteCommon.ConvertToJe(bhSelector.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(12366)].ToString()), 1, 1, 2, 5, font8, null);
                                writer.AddTableCell(table5, WriteCommon.ConvertToJe(bhSelector.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(18930)].ToString()), 1, 1, 2, 5, font8, null);
                                writer.AddTableCell(table5, "", 1, 1, 1, 5, font8, null);
                                writer.AddTableCell(table5, "", 1, 1, 1, 5, font8, null);
                                writer.AddTableCell(table5, "", 1, 1, 1, 5, font8, null);
                                writer.AddTableCell(table5, "", 1, 1, 1, 5, font8, null);
                                // The twelfth column is the remark chosen above for this entry.
                                writer.AddTableCell(table5, str2, 1, 1, 0, 5, font8, null);
                            }
                        }
                    }
                    finally
                    {
                        enumerator.Dispose();
                    }
                }
                else
                {
                    // Fallback source, filtered by MatchesDataType10Rule21. d6 is never increased
                    // here, so its total row is built from 0.
                    foreach (QingBiaoData data4 in reportData.ListQtxmEx.Where<QingBiaoData>(PredicateCache.SharedInstance.MatchesDataType10Rule21))
                    {
                        d5 += Convert.ToDecimal((data4.DicData[NativeCryptoHelper.DecryptPayloadText(21892)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : data4.DicData[NativeCryptoHelper.DecryptPayloadText(21892)]);
                        writer.AddTableCell(table5, (num++).ToString(), 1, 1, 1, 5, font8, null);
                        writer.AddFormattedTableCell(table5, data4.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(15864) + data4.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, font8, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddFormattedTableCell(table5, data4.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font8, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddTableCell(table5, WriteCommon.ConvertToJe(data4.DicData[NativeCryptoHelper.DecryptPayloadText(21856)]), 1, 1, 2, 5, font8, null);
                        writer.AddTableCell(table5, WriteCommon.ConvertToJe(data4.DicData[NativeCryptoHelper.DecryptPayloadText(21868)]), 1, 1, 2, 5, font8, null);
                        writer.AddTableCell(table5, WriteCommon.ConvertToJe(data4.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font8, null);
                        writer.AddTableCell(table5, WriteCommon.ConvertToJe(data4.DicData[NativeCryptoHelper.DecryptPayloadText(21892)]), 1, 1, 2, 5, font8, null);
                        writer.AddTableCell(table5, WriteCommon.ConvertToJe(data4.DicData[NativeCryptoHelper.DecryptPayloadText(21904)]), 1, 1, 2, 5, font8, null);
                        writer.AddTableCell(table5, WriteCommon.ConvertToJe(data4.DicData[NativeCryptoHelper.DecryptPayloadText(21916)]), 1, 1, 2, 5, font8, null);
                        writer.AddTableCell(table5, WriteCommon.ConvertToJe(data4.DicData[NativeCryptoHelper.DecryptPayloadText(41046)]), 1, 1, 2, 5, font8, null);
                        writer.AddTableCell(table5, WriteCommon.ConvertToJe(data4.DicData[NativeCryptoHelper.DecryptPayloadText(41058)]), 1, 1, 2, 5, font8, null);
                        // Bz is written through AddTableCell here, whereas the second layout
                        // writes it through AddFormattedTableCell.
                        writer.AddTableCell(table5, data4.Bz, 1, 1, 0, 5, font8, null);
                    }
                }
                // Without totals the table is added as built, followed by a page break.
                if (!reportEntry.ReportTableSum.IsPrint)
                {
                    writer.AddElementToSection(table5, section3);
                    section3.NewPage();
                }
                else
                {
                    Font font9 = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                    // First total row: label text 25774 in column two and the rounded d5 in column
                    // seven, twelve cells in all.
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 0, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, WriteCommon.ConvertToJe(WriteCommon.MathRound(d5, 2).ToString()), 1, 1, 2, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    // Second total row: label text 41070 in column two and the rounded d6 in
                    // column seven, padded to twelve cells.
                    writer.AddTableCell(table5, NativeCryptoHelper.DecryptPayloadText(41070), 1, 1, 0, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, WriteCommon.ConvertToJe(WriteCommon.MathRound(d6, 2).ToString()), 1, 1, 2, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    writer.AddTableCell(table5, "", 1, 1, 1, 5, font9, null);
                    // Added only after both total rows, so they close the table, and NewPage then
                    // ends the section's page.
                    writer.AddElementToSection(table5, section3);
                    section3.NewPage();
                }
            }
        }
    }
}
