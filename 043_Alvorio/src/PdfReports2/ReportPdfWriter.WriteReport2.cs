/*
 * Builds one PDF section holding a five-column table for a report and adds it to the given
 * chapter. It picks one of three layouts from text values stored in project.Xmxx.DicData and
 * report.DicData; if none of them matches, nothing is written. Each layout writes the same title,
 * project line and header row. It then adds one block of rows per child item under each group in
 * report.ListJjcx, filled from matching entries in report.ListDwhz. When there is more than one
 * child, a final block covering all children follows. The first layout also adds subtotal rows
 * computed from report.ListQtxm. Every fixed label, key and comparison value comes from
 * NativeCryptoHelper.DecryptPayloadText by number, so a maintainer matches values by those
 * numbers, not by literal text.
 */
namespace PdfReports2
{
    using DataBaseInterFace.Model;
    using iTextSharp.text;
    using Color = Alvorio.CreatePdf.Color;
    using iTextSharp.text.pdf;
    using ReportModels;
    using Resources;
    using System;
    using System.Linq;
    using PdfWriting;

    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Chooses the layout and writes the whole table. The checks run in order: the first two
        /// branches each return once their section is done, and the third runs only if neither of
        /// those conditions held. The attribute only stops the JIT from inlining this method. The
        /// project, report and style arguments are read and never modified. The writer receives
        /// every section, font, table and cell call in the order shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteReport2(XmData project, ReportData report, Chapter chapter, ReportEntry style, PdfReportWriter writer)
        {
            // First layout. It needs the project setting under key 39008 to equal 39020 and the
            // report value under key 22338 to equal 14194. Only this branch adds the subtotal rows
            // built from ListQtxm and the running total of Fylb 40072 entries.
            if (project.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(39008)] == NativeCryptoHelper.DecryptPayloadText(39020) && report.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(14194))
            {
                writer.BeginSection(1);
                // BeginSection(1) runs just before the section is created, and the new section is
                // attached to the chapter that was passed in. The other two branches repeat the
                // same pair of calls.
                Section section = writer.AddSection2(NativeCryptoHelper.DecryptPayloadText(39748), 1, chapter);
                // The title takes its font, size, style and colour from style.ReportTitle. It is
                // centred before being added, so it sits above the project line in the section.
                Paragraph title = new Paragraph(NativeCryptoHelper.DecryptPayloadText(39780), writer.CreateFont(style.ReportTitle.Font, style.ReportTitle.FontSize, style.ReportTitle.FontStyle, style.ReportTitle.FontColor));
                title.Alignment = Element.ALIGN_CENTER;
                section.Add(title);
                // The project line is a label phrase followed by the report's Mc text as a chunk.
                // Both use a fixed 9-point normal black font built by two separate CreateFont
                // calls, so it does not follow the style entry.
                Phrase projectLine = new Phrase(NativeCryptoHelper.DecryptPayloadText(24362), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Color.BLACK));
                Chunk projectName = new Chunk(report.Mc, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Color.BLACK));
                projectLine.Add(projectName);
                section.Add(projectLine);
                // The widths are relative. They add up to 11, so the third column gets 4/11 (about
                // 36%) of the table width, the first gets 1/11, and each of the others gets 2/11.
                float[] widths = new float[] { 1f, 2f, 4f, 2f, 2f };
                // The header and body fonts are built once and reused for every cell below. A
                // change to style.ReportTableHeader or style.ReportTableContent therefore restyles
                // the whole table.
                Font headerFont = writer.CreateFont(style.ReportTableHeader.Font, style.ReportTableHeader.FontSize, style.ReportTableHeader.FontStyle, style.ReportTableHeader.FontColor);
                Font contentFont = writer.CreateFont(style.ReportTableContent.Font, style.ReportTableContent.FontSize, style.ReportTableContent.FontStyle, style.ReportTableContent.FontColor);
                PdfPTable table = writer.CreateTable(widths);
                // Four header cells go in a fixed order before any data row. Data cells are
                // appended after them in the same table, so the header must be written first.
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36248), 1, 2, 1, 5, headerFont, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36362), 1, 4, 1, 5, headerFont, null);
                // Counts child items over all groups, not groups themselves. The count decides
                // whether the closing all-items block is written.
                int itemCount = 0;
                // Only the Children of each group produce rows. A group with no children adds
                // nothing and does not raise itemCount.
                foreach (QingBiaoData group in report.ListJjcx)
                {
                    foreach (QingBiaoData child in group.Children)
                    {
                        // A new FydmXmlFilter is made for each child and holds that child as
                        // Reference. Its predicate methods are then used to select ListQtxm items
                        // for this child alone.
                        FydmXmlFilter filter = new FydmXmlFilter();
                        filter.Reference = child;
                        // Each child opens with a heading row: an empty cell, the child's DicData
                        // value under key 39570 in a styled cell, and two empty cells.
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        writer.AddStyledTableCell(table, filter.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(39570)], 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        // The Fylb 40072 total restarts at zero for every child, so each child's
                        // closing rows show only its own entries.
                        decimal otherTotal = 0m;
                        // The whole ListDwhz is scanned once per child and matched by QfID against
                        // the child's Fydm. With 3 children and 200 entries, that makes 600
                        // comparisons.
                        foreach (QingBiaoData entry in report.ListDwhz)
                        {
                            if (entry.QfID == filter.Reference.Fydm)
                            {
                                // Only entries whose Fylb is in this six-value list get a row.
                                // Array.IndexOf compares with string equality and returns -1 when
                                // there is no match. A fresh array is built for each entry.
                                if (Array.IndexOf(new string[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(18910), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(39610), NativeCryptoHelper.DecryptPayloadText(39832) }, entry.Fylb) >= 0)
                                {
                                    // Each entry row has four cells: Xh, a name cell, the
                                    // formatted Hj amount, and Bz.
                                    writer.AddTableCell(table, entry.Xh, 1, 1, 1, 5, contentFont, null);
                                    // For two of the listed Fylb values, a fixed label replaces
                                    // the entry's own Mc in the name cell. Every other listed
                                    // value shows Mc.
                                    if (entry.Fylb == NativeCryptoHelper.DecryptPayloadText(39610))
                                    {
                                        writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(39840), 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                    }
                                    else if (entry.Fylb == NativeCryptoHelper.DecryptPayloadText(39832))
                                    {
                                        writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(39874), 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                    }
                                    else
                                    {
                                        writer.AddStyledTableCell(table, entry.Mc, 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                    }
                                    // Hj is turned into text with decimal.ToString(), which uses
                                    // the current culture, before WriteCommon.ConvertToJe formats
                                    // it for the amount cell.
                                    writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(entry.Hj.ToString()), 1, 1, 2, 5, contentFont, null);
                                    writer.AddTableCell(table, entry.Bz, 1, 1, 1, 5, contentFont, null);
                                }
                                // This test is separate from the list check above. A Fylb 40072
                                // entry adds its Hj to otherTotal whether or not it also produced
                                // a row.
                                if (entry.Fylb == NativeCryptoHelper.DecryptPayloadText(40072))
                                {
                                    otherTotal += entry.Hj;
                                }
                            }
                        }
                        decimal firstTotal = 0m;
                        decimal secondTotal = 0m;
                        // The delegate is created on first use and stored on the filter object.
                        // Since that object is new for each child, the cached delegate serves only
                        // this child's query.
                        Func<QingBiaoData, bool> firstFilter = filter.Filter ?? (filter.Filter = new Func<QingBiaoData, bool>(filter.MatchesTargetFydmAndXmlType));
                        // Adds up HsHj, not Hj, for the ListQtxm items that pass the filter's
                        // first predicate. If nothing matches, the total stays 0.
                        foreach (QingBiaoData item in report.ListQtxm.Where(firstFilter))
                        {
                            firstTotal += item.HsHj;
                        }
                        // The second subtotal uses the filter's other predicate on the same list,
                        // so the two sums can include different or overlapping items.
                        Func<QingBiaoData, bool> secondFilter = filter.AltFilter ?? (filter.AltFilter = new Func<QingBiaoData, bool>(filter.Matches));
                        foreach (QingBiaoData item in report.ListQtxm.Where(secondFilter))
                        {
                            secondTotal += item.HsHj;
                        }
                        // The closing rows for a child have twelve cells in a fixed order: two
                        // labels, a label with firstTotal, a label with secondTotal, and a label
                        // with otherTotal. Empty cells pad the rest. Changing the count or the
                        // order shifts every later cell in the table.
                        writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(39910), 2, 1, 1, 5, contentFont, null);
                        writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(21534), 2, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(39920), 1, 1, 0, 5, contentFont, null);
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(firstTotal.ToString()), 1, 1, 2, 5, contentFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(24736), 1, 1, 0, 5, contentFont, null);
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(secondTotal.ToString()), 1, 1, 2, 5, contentFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(39938), 1, 1, 1, 5, contentFont, null);
                        writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(21522), 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(otherTotal.ToString()), 1, 1, 2, 5, contentFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        // The count rises only after the child's rows are written, whether or not
                        // any ListDwhz entry matched it.
                        itemCount++;
                    }
                }
                // The all-items block is added only for two or more children in total. For
                // example, groups with 1 and 2 children give 3 and add it, while a single child
                // skips it.
                if (itemCount > 1)
                {
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(39730), 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    decimal otherSum = 0m;
                    // This delegate is stored in a static field on PredicateCache, so it is
                    // created once and reused across calls and reports. It selects ListDwhz
                    // entries through PredicateCache.SharedInstance.IsQfIdMatchC instead of a
                    // child's Fydm.
                    Func<QingBiaoData, bool> summaryFilter = PredicateCache.ReportFilter058 ?? (PredicateCache.ReportFilter058 = new Func<QingBiaoData, bool>(PredicateCache.SharedInstance.IsQfIdMatchC));
                    foreach (QingBiaoData entry in report.ListDwhz.Where(summaryFilter))
                    {
                        // The same six-value list and label swaps as the per-child rows apply
                        // here, so both parts render entries the same way.
                        if (Array.IndexOf(new string[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(18910), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(39610), NativeCryptoHelper.DecryptPayloadText(39832) }, entry.Fylb) >= 0)
                        {
                            writer.AddTableCell(table, entry.Xh, 1, 1, 1, 5, contentFont, null);
                            if (entry.Fylb == NativeCryptoHelper.DecryptPayloadText(39610))
                            {
                                writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(39840), 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                            }
                            else if (entry.Fylb == NativeCryptoHelper.DecryptPayloadText(39832))
                            {
                                writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(39874), 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                            }
                            else
                            {
                                writer.AddStyledTableCell(table, entry.Mc, 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                            }
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(entry.Hj.ToString()), 1, 1, 2, 5, contentFont, null);
                            writer.AddTableCell(table, entry.Bz, 1, 1, 1, 5, contentFont, null);
                        }
                        // otherSum collects Fylb 40072 amounts from the entries chosen by the
                        // shared filter, independent of the list check above.
                        if (entry.Fylb == NativeCryptoHelper.DecryptPayloadText(40072))
                        {
                            otherSum += entry.Hj;
                        }
                    }
                    decimal firstSum = 0m;
                    decimal secondSum = 0m;
                    // The two all-items subtotals use shared PredicateCache predicates over
                    // ListQtxm instead of per-child filters. They add HsHj just like the per-child
                    // sums.
                    Func<QingBiaoData, bool> firstSumFilter = PredicateCache.ReportFilter059 ?? (PredicateCache.ReportFilter059 = new Func<QingBiaoData, bool>(PredicateCache.SharedInstance.IsQfIdXmlMatch));
                    foreach (QingBiaoData item in report.ListQtxm.Where(firstSumFilter))
                    {
                        firstSum += item.HsHj;
                    }
                    Func<QingBiaoData, bool> secondSumFilter = PredicateCache.ReportFilter060 ?? (PredicateCache.ReportFilter060 = new Func<QingBiaoData, bool>(PredicateCache.SharedInstance.IsQfIdXmlMatchB));
                    foreach (QingBiaoData item in report.ListQtxm.Where(secondSumFilter))
                    {
                        secondSum += item.HsHj;
                    }
                    // These rows repeat the per-child closing layout cell for cell, with firstSum,
                    // secondSum and otherSum in place of the per-child totals.
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(39910), 2, 1, 1, 5, contentFont, null);
                    writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(21534), 2, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(39920), 1, 1, 0, 5, contentFont, null);
                    writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(firstSum.ToString()), 1, 1, 2, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(24736), 1, 1, 0, 5, contentFont, null);
                    writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(secondSum.ToString()), 1, 1, 2, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(39938), 1, 1, 1, 5, contentFont, null);
                    writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(21522), 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                    writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(otherSum.ToString()), 1, 1, 2, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                }
                // The table is attached to the section only after all rows are written. NewPage
                // then ends the section with a page break, so any content after it starts on a new
                // page.
                writer.AddElementToSection(table, section);
                section.NewPage();
                // This return keeps the later layout checks from running after the first layout
                // has been written.
                return;
            }

            // Second layout. It uses the same project key but needs value 39184 there, and still
            // needs report value 14194. It has a different title and adds no subtotal rows.
            if (project.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(39008)] == NativeCryptoHelper.DecryptPayloadText(39184) && report.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(14194))
            {
                writer.BeginSection(1);
                Section section = writer.AddSection2(NativeCryptoHelper.DecryptPayloadText(39748), 1, chapter);
                Paragraph title = new Paragraph(NativeCryptoHelper.DecryptPayloadText(39948), writer.CreateFont(style.ReportTitle.Font, style.ReportTitle.FontSize, style.ReportTitle.FontStyle, style.ReportTitle.FontColor));
                title.Alignment = Element.ALIGN_CENTER;
                section.Add(title);
                Phrase projectLine = new Phrase(NativeCryptoHelper.DecryptPayloadText(24362), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Color.BLACK));
                Chunk projectName = new Chunk(report.Mc, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Color.BLACK));
                projectLine.Add(projectName);
                section.Add(projectLine);
                float[] widths = new float[] { 1f, 2f, 4f, 2f, 2f };
                Font headerFont = writer.CreateFont(style.ReportTableHeader.Font, style.ReportTableHeader.FontSize, style.ReportTableHeader.FontStyle, style.ReportTableHeader.FontColor);
                Font contentFont = writer.CreateFont(style.ReportTableContent.Font, style.ReportTableContent.FontSize, style.ReportTableContent.FontStyle, style.ReportTableContent.FontColor);
                PdfPTable table = writer.CreateTable(widths);
                // The header is identical to the first layout's, so both tables have the same
                // column layout.
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36248), 1, 2, 1, 5, headerFont, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36362), 1, 4, 1, 5, headerFont, null);
                int itemCount = 0;
                foreach (QingBiaoData group in report.ListJjcx)
                {
                    foreach (QingBiaoData child in group.Children)
                    {
                        // This branch reads the child directly instead of through a filter object,
                        // because it runs no ListQtxm queries.
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        writer.AddStyledTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(39570)], 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        // The QfID match and the Fylb check are combined in one test. This list
                        // contains 14214 in place of 39832, so only one label swap (Fylb 39610)
                        // applies here.
                        foreach (QingBiaoData entry in report.ListDwhz)
                        {
                            if (entry.QfID == child.Fydm && Array.IndexOf(new string[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(14214), NativeCryptoHelper.DecryptPayloadText(18910), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(39610) }, entry.Fylb) >= 0)
                            {
                                writer.AddTableCell(table, entry.Xh, 1, 1, 1, 5, contentFont, null);
                                if (entry.Fylb == NativeCryptoHelper.DecryptPayloadText(39610))
                                {
                                    writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(39840), 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                }
                                else
                                {
                                    writer.AddStyledTableCell(table, entry.Mc, 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                }
                                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(entry.Hj.ToString()), 1, 1, 2, 5, contentFont, null);
                                writer.AddTableCell(table, entry.Bz, 1, 1, 1, 5, contentFont, null);
                            }
                        }
                        // Counted the same way as in the first layout, even for a child with no
                        // matching entries.
                        itemCount++;
                    }
                }
                // The all-items block here lists the selected entries only. It has no subtotal or
                // other-total rows.
                if (itemCount > 1)
                {
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(39730), 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    // Another statically cached predicate, this time IsQfIdMatchD, chooses which
                    // ListDwhz entries appear in the all-items block.
                    Func<QingBiaoData, bool> summaryFilter = PredicateCache.ReportFilter061 ?? (PredicateCache.ReportFilter061 = new Func<QingBiaoData, bool>(PredicateCache.SharedInstance.IsQfIdMatchD));
                    foreach (QingBiaoData entry in report.ListDwhz.Where(summaryFilter))
                    {
                        if (Array.IndexOf(new string[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(14214), NativeCryptoHelper.DecryptPayloadText(18910), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(39610) }, entry.Fylb) >= 0)
                        {
                            writer.AddTableCell(table, entry.Xh, 1, 1, 1, 5, contentFont, null);
                            if (entry.Fylb == NativeCryptoHelper.DecryptPayloadText(39610))
                            {
                                writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(39840), 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                            }
                            else
                            {
                                writer.AddStyledTableCell(table, entry.Mc, 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                            }
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(entry.Hj.ToString()), 1, 1, 2, 5, contentFont, null);
                            writer.AddTableCell(table, entry.Bz, 1, 1, 1, 5, contentFont, null);
                        }
                    }
                }
                // The table is attached and the page break is added in the same order as the first
                // layout. The return then skips the third layout check.
                writer.AddElementToSection(table, section);
                section.NewPage();
                return;
            }

            // Third layout. It is reached only when the earlier conditions fail and needs the
            // report value under key 22338 to equal 12942. The same text serves as the section
            // name and the title.
            if (report.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942))
            {
                writer.BeginSection(1);
                Section section = writer.AddSection2(NativeCryptoHelper.DecryptPayloadText(23148), 1, chapter);
                Paragraph title = new Paragraph(NativeCryptoHelper.DecryptPayloadText(23148), writer.CreateFont(style.ReportTitle.Font, style.ReportTitle.FontSize, style.ReportTitle.FontStyle, style.ReportTitle.FontColor));
                title.Alignment = Element.ALIGN_CENTER;
                section.Add(title);
                Phrase projectLine = new Phrase(NativeCryptoHelper.DecryptPayloadText(24362), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Color.BLACK));
                Chunk projectName = new Chunk(report.Mc, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Color.BLACK));
                projectLine.Add(projectName);
                section.Add(projectLine);
                float[] widths = new float[] { 1f, 2f, 4f, 2f, 2f };
                Font headerFont = writer.CreateFont(style.ReportTableHeader.Font, style.ReportTableHeader.FontSize, style.ReportTableHeader.FontStyle, style.ReportTableHeader.FontColor);
                Font contentFont = writer.CreateFont(style.ReportTableContent.Font, style.ReportTableContent.FontSize, style.ReportTableContent.FontStyle, style.ReportTableContent.FontColor);
                PdfPTable table = writer.CreateTable(widths);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36248), 1, 2, 1, 5, headerFont, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, headerFont, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36362), 1, 4, 1, 5, headerFont, null);
                int itemCount = 0;
                foreach (QingBiaoData group in report.ListJjcx)
                {
                    foreach (QingBiaoData child in group.Children)
                    {
                        // ChildItemClosure holds the current child so that its predicates can
                        // match ListDwhz entries against it. Like the filter in the first layout,
                        // it is new for each child.
                        ChildItemClosure closure = new ChildItemClosure();
                        closure.Reference = child;
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        writer.AddStyledTableCell(table, closure.Reference.DicData[NativeCryptoHelper.DecryptPayloadText(39570)], 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                        // The report value under key 39558 picks one of two modes. If it matches
                        // neither 39594 nor 39664, a child gets only its heading row.
                        if (report.DicData[NativeCryptoHelper.DecryptPayloadText(39558)] == NativeCryptoHelper.DecryptPayloadText(39594))
                        {
                            // In the first mode, entries are selected with the closure's
                            // MatchesCode predicate, whose delegate is cached on this child's
                            // closure.
                            Func<QingBiaoData, bool> matchFilter = closure.MatchPredicate ?? (closure.MatchPredicate = new Func<QingBiaoData, bool>(closure.MatchesCode));
                            foreach (QingBiaoData entry in report.ListDwhz.Where(matchFilter))
                            {
                                // Nine Fylb values are accepted here, more than in the other
                                // layouts. Fylb 39610 shows fixed label 40000 instead of Mc.
                                if (Array.IndexOf(new string[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(14214), NativeCryptoHelper.DecryptPayloadText(18910), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(14274), NativeCryptoHelper.DecryptPayloadText(21714), NativeCryptoHelper.DecryptPayloadText(23462), NativeCryptoHelper.DecryptPayloadText(39610) }, entry.Fylb) >= 0)
                                {
                                    writer.AddTableCell(table, entry.Xh, 1, 1, 1, 5, contentFont, null);
                                    if (entry.Fylb == NativeCryptoHelper.DecryptPayloadText(39610))
                                    {
                                        writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(40000), 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                    }
                                    else
                                    {
                                        writer.AddStyledTableCell(table, entry.Mc, 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                    }
                                    writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(entry.Hj.ToString()), 1, 1, 2, 5, contentFont, null);
                                    writer.AddTableCell(table, entry.Bz, 1, 1, 1, 5, contentFont, null);
                                }
                            }
                        }
                        else if (report.DicData[NativeCryptoHelper.DecryptPayloadText(39558)] == NativeCryptoHelper.DecryptPayloadText(39664))
                        {
                            // The second mode uses MatchesCodeCopy, cached in a separate field.
                            // The two modes therefore keep their delegates apart.
                            Func<QingBiaoData, bool> altMatchFilter = closure.AltMatchPredicate ?? (closure.AltMatchPredicate = new Func<QingBiaoData, bool>(closure.MatchesCodeCopy));
                            foreach (QingBiaoData entry in report.ListDwhz.Where(altMatchFilter))
                            {
                                // This list differs from the first mode's in one entry (21708
                                // instead of 21714), and Fylb 39610 shows label 40038.
                                if (Array.IndexOf(new string[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(14214), NativeCryptoHelper.DecryptPayloadText(18910), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(14274), NativeCryptoHelper.DecryptPayloadText(21708), NativeCryptoHelper.DecryptPayloadText(23462), NativeCryptoHelper.DecryptPayloadText(39610) }, entry.Fylb) >= 0)
                                {
                                    writer.AddTableCell(table, entry.Xh, 1, 1, 1, 5, contentFont, null);
                                    if (entry.Fylb == NativeCryptoHelper.DecryptPayloadText(39610))
                                    {
                                        writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(40038), 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                    }
                                    else
                                    {
                                        writer.AddStyledTableCell(table, entry.Mc, 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                    }
                                    writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(entry.Hj.ToString()), 1, 1, 2, 5, contentFont, null);
                                    writer.AddTableCell(table, entry.Bz, 1, 1, 1, 5, contentFont, null);
                                }
                            }
                        }
                        // Counted for every child, whatever the mode, including a child whose
                        // heading row stands alone.
                        itemCount++;
                    }
                }
                // The all-items block here walks ListDwhz directly. It keeps only entries whose
                // DicData value under key 39582 equals 12942, then applies the same mode choice as
                // the per-child rows.
                if (itemCount > 1)
                {
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(39730), 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
                    foreach (QingBiaoData entry in report.ListDwhz)
                    {
                        if (entry.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == NativeCryptoHelper.DecryptPayloadText(12942))
                        {
                            if (report.DicData[NativeCryptoHelper.DecryptPayloadText(39558)] == NativeCryptoHelper.DecryptPayloadText(39594))
                            {
                                // Here the list check reads the entry's DicData under key 22338
                                // instead of Fylb, while the label swap on the next lines still
                                // tests Fylb.
                                if (Array.IndexOf(new string[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(14214), NativeCryptoHelper.DecryptPayloadText(18910), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(14274), NativeCryptoHelper.DecryptPayloadText(21714), NativeCryptoHelper.DecryptPayloadText(23462), NativeCryptoHelper.DecryptPayloadText(39610) }, entry.DicData[NativeCryptoHelper.DecryptPayloadText(22338)]) >= 0)
                                {
                                    writer.AddTableCell(table, entry.Xh, 1, 1, 1, 5, contentFont, null);
                                    if (entry.Fylb == NativeCryptoHelper.DecryptPayloadText(39610))
                                    {
                                        writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(40000), 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                    }
                                    else
                                    {
                                        writer.AddStyledTableCell(table, entry.Mc, 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                    }
                                    writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(entry.Hj.ToString()), 1, 1, 2, 5, contentFont, null);
                                    writer.AddTableCell(table, entry.Bz, 1, 1, 1, 5, contentFont, null);
                                }
                            }
                            else if (report.DicData[NativeCryptoHelper.DecryptPayloadText(39558)] == NativeCryptoHelper.DecryptPayloadText(39664) && Array.IndexOf(new string[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(14214), NativeCryptoHelper.DecryptPayloadText(18910), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(14274), NativeCryptoHelper.DecryptPayloadText(21708), NativeCryptoHelper.DecryptPayloadText(23462), NativeCryptoHelper.DecryptPayloadText(39610) }, entry.DicData[NativeCryptoHelper.DecryptPayloadText(22338)]) >= 0)
                            {
                                // The second mode's all-items rows use the 21708 list and label
                                // 40038, again checking DicData under key 22338 for the list and
                                // Fylb for the label.
                                writer.AddTableCell(table, entry.Xh, 1, 1, 1, 5, contentFont, null);
                                if (entry.Fylb == NativeCryptoHelper.DecryptPayloadText(39610))
                                {
                                    writer.AddStyledTableCell(table, NativeCryptoHelper.DecryptPayloadText(40038), 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                }
                                else
                                {
                                    writer.AddStyledTableCell(table, entry.Mc, 1, 2, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                }
                                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(entry.Hj.ToString()), 1, 1, 2, 5, contentFont, null);
                                writer.AddTableCell(table, entry.Bz, 1, 1, 1, 5, contentFont, null);
                            }
                        }
                    }
                }
                // The table is attached and the section ends with a page break, as in the other
                // layouts. No return is needed because this is the last branch.
                writer.AddElementToSection(table, section);
                section.NewPage();
            }
        }
    }
}
