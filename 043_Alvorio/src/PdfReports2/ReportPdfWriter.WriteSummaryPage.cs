/*
 * Builds report pages with iTextSharp: a summary table of cost items grouped under cost headings
 * with a running total, and a detail table whose layout depends on a value in data.DicData. Both
 * methods follow the same order: set the page orientation, open a section in the chapter, add a
 * centered title and a project-name line, then fill a seven-column table. The table has one header
 * row, then a heading row for each child of each ListJjcx group, each followed by the ListCsxm
 * items matched to that child. An optional sum row comes next, and the table is attached to the
 * section before a page break.
 */
using System.Linq;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Resources;
using ReportModels;
using PdfWriting;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes the summary page. Items are numbered by category, and every item that is not in
        /// the four sub-numbered categories adds its Hj amount to the total shown in the optional
        /// sum row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSummaryPage(ReportData data, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            writer.SetPageOrientation(1);
            // The section is created before anything else, because the title, project line and
            // table are all added to it rather than to the chapter.
            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
            // The title uses the font, size, style and color that the report entry configures,
            // while the project line below uses a fixed 9-point normal black font.
            Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            title.Alignment = PdfPCell.ALIGN_CENTER;
            section.Add(title);
            Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            // The fixed prefix text and the project name data.Mc share one phrase, so they print
            // together as a single line above the table.
            Phrase projectPhrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Color.BLACK));
            Chunk projectName = new Chunk(data.Mc, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Color.BLACK));
            projectPhrase.Add(projectName);
            section.Add(projectPhrase);
            // There are seven width entries, and every row below adds exactly seven cells. Cells
            // fill the rows in order, so a row with a cell missing or added would shift every
            // later cell into the wrong column.
            float[] widths = { 1, 3, 4, 2, 2, 2, 2 };
            PdfPTable table = writer.CreateTable(widths);
            // The first seven cells form the header row, which the table repeats at the top of
            // each page when it splits across pages.
            table.HeaderRows = 1;
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20600), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40774), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37582), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
            // A decimal keeps the summed money amounts exact. If no item matches any heading, the
            // total stays 0 and the sum row shows that formatted zero.
            decimal total = 0M;
            // Two levels are walked: each ListJjcx group, then its children. Only the children
            // produce rows, so a group with no children adds nothing to the table.
            foreach (QingBiaoData group in data.ListJjcx)
            {
                foreach (QingBiaoData child in group.Children)
                {
                    // The heading row for a child leaves six cells empty and puts the child's text
                    // in the third column, left-aligned, so it lines up with the item names below
                    // it.
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                    writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(39570)], 1, 1, PdfPCell.ALIGN_LEFT, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                    // Both counters restart for each child, so numbering begins again under every
                    // heading.
                    int number = 0;
                    int subNumber = 1;
                    // The whole ListCsxm list is filtered again for each child, and the key
                    // comparison below keeps only the items that belong to this child. An item
                    // whose key matches more than one child is listed under each of them.
                    foreach (QingBiaoData item in data.ListCsxm.Where(PredicateCache.SharedInstance.MatchesCslb1Rule16))
                    {
                        // An item belongs to this heading when one entry in its DicData equals a
                        // different entry in the child's DicData.
                        if (item.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == child.DicData[NativeCryptoHelper.DecryptPayloadText(18362)])
                        {
                            if (item.Xmlb == NativeCryptoHelper.DecryptPayloadText(14194) || item.Xmlb == NativeCryptoHelper.DecryptPayloadText(14214) || item.Xmlb == NativeCryptoHelper.DecryptPayloadText(18910) || item.Xmlb == NativeCryptoHelper.DecryptPayloadText(14230))
                            {
                                // Children in these four item categories are numbered as the
                                // current number, the separator text and a running sub-number. For
                                // example, the sequence plain, sub, sub, plain, sub gives 1, 1·1,
                                // 1·2, 2, 2·3. The sub-number does not restart when the main
                                // number advances; it restarts only for each cost heading.
                                writer.AddTableCell(table, number + NativeCryptoHelper.DecryptPayloadText(11778) + subNumber++, 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                            }
                            else if (item.Xmlb == NativeCryptoHelper.DecryptPayloadText(14252))
                            {
                                // Items in this category repeat the current number without
                                // advancing it. If such an item comes before any ordinary item
                                // under a heading, it shows 0. For example, the sequence
                                // this-category, plain gives 0, 1.
                                writer.AddTableCell(table, number.ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                            }
                            else
                            {
                                // Pre-increment from 0 shows the first ordinary item under a
                                // heading as 1.
                                writer.AddTableCell(table, (++number).ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                            }
                            // After the number, each item row holds its code, its wrapped name, a
                            // wrapped DicData text, the formatted rate Fl, the formatted amount Hj
                            // and a final wrapped DicData text, which makes seven cells to match
                            // the header.
                            writer.AddTableCell(table, item.Bh, 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                            writer.AddWrappedTableCell(table, item.Mc, 1, 1, PdfPCell.ALIGN_LEFT, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                            writer.AddWrappedTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, PdfPCell.ALIGN_LEFT, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                            // Fl and Hj are turned into strings first and then passed through the
                            // shared WriteCommon formatters, so the rate and amount columns use
                            // the same formatting as the total row.
                            writer.AddTableCell(table, WriteCommon.ConvertToFl(item.Fl.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentFont);
                            writer.AddWrappedTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, PdfPCell.ALIGN_LEFT, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                            // This test is the exact negation of the category test above, so
                            // exactly the sub-numbered items are left out of the total. For
                            // example, a plain item with Hj 100, a sub-numbered item with 20 and a
                            // plain item with 30 give a total of 130.
                            if (item.Xmlb != NativeCryptoHelper.DecryptPayloadText(14194) && item.Xmlb != NativeCryptoHelper.DecryptPayloadText(14214) && item.Xmlb != NativeCryptoHelper.DecryptPayloadText(18910) && item.Xmlb != NativeCryptoHelper.DecryptPayloadText(14230))
                            {
                                total += item.Hj;
                            }
                        }
                    }
                }
            }
            // The sum row is added only when the entry asks for it. It puts a fixed label in the
            // third column and the formatted total in the sixth, which is the amount column.
            if (entry.ReportTableSum.IsPrint)
            {
                writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(total.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentFont);
                writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
            }
            // The table is attached only after all rows are added, so the header, the item rows
            // and the optional sum row all go into the section together.
            writer.AddElementToSection(table, section);
            // The page break ends this section, so whatever the caller writes next starts on a new
            // page.
            section.NewPage();
        }

        /// <summary>
        /// Writes a detail page in one of two layouts, chosen by comparing a value in data.DicData
        /// with two fixed texts. If the value matches neither, nothing is written and no page break
        /// is added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDetailPage(XmData project, ReportData data, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            // In this first layout, columns four to seven use their own header texts, items are
            // matched by the child's Fydm, and the rows carry no amounts.
            if (data.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(14194))
            {
                writer.SetPageOrientation(1);
                Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
                Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
                title.Alignment = PdfPCell.ALIGN_CENTER;
                section.Add(title);
                Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
                Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
                Phrase projectPhrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Color.BLACK));
                Chunk projectName = new Chunk(data.Mc, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Color.BLACK));
                projectPhrase.Add(projectName);
                section.Add(projectPhrase);
                float[] widths = { 1, 3, 4, 2, 2, 2, 2 };
                PdfPTable table = writer.CreateTable(widths);
                table.HeaderRows = 1;
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20600), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40794), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40806), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40822), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
                foreach (QingBiaoData group in data.ListJjcx)
                {
                    foreach (QingBiaoData child in group.Children)
                    {
                        // Fydm is copied into a local before the filter so that the lambda below
                        // compares against this child's value.
                        var targetFydm = child.Fydm;
                        writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                        writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(39570)], 1, 1, PdfPCell.ALIGN_LEFT, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                        // Numbering starts at 1 here, and no category check is made, so every
                        // matched item advances the count.
                        int number = 1;
                        // Here the child's Fydm property is compared with an entry in the
                        // candidate's DicData. The second layout compares the other way round,
                        // using the child's DicData entry and the candidate's Fydm property.
                        foreach (QingBiaoData item in data.ListCsxm.Where((candidate) => { return targetFydm == candidate.DicData[NativeCryptoHelper.DecryptPayloadText(18362)]; }))
                        {
                            // Post-increment numbers the items 1, 2, 3 under each heading. Only
                            // the running count is shown, and, unlike the summary page, no
                            // category of item changes it.
                            writer.AddTableCell(table, (number++).ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                            writer.AddTableCell(table, item.Bh, 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                            writer.AddWrappedTableCell(table, item.Mc, 1, 1, PdfPCell.ALIGN_LEFT, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                            // The fourth column shows the item's Bz text, which differs from the
                            // DicData text used in the same column on the summary page.
                            writer.AddWrappedTableCell(table, item.Bz, 1, 1, PdfPCell.ALIGN_LEFT, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                            // The last three cells of each row are left empty but still added,
                            // which keeps each row at seven cells.
                            writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentFont);
                            writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentFont);
                            writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentFont);
                        }
                    }
                }
                // The sum row in this layout has its own label text, and all of its value cells
                // are empty because no total is computed here.
                if (entry.ReportTableSum.IsPrint)
                {
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40840), 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentFont);
                }
                writer.AddElementToSection(table, section);
                section.NewPage();
            }
            else if (data.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942))
            {
                // In this second layout, the section and title use a fixed text instead of the
                // entry's chapter and title, while the fonts still come from the entry. The header
                // texts are the same as on the summary page.
                writer.SetPageOrientation(1);
                Section section = writer.AddSection2(NativeCryptoHelper.DecryptPayloadText(22552), 1, chapter);
                Paragraph title = new Paragraph(NativeCryptoHelper.DecryptPayloadText(22552), writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
                title.Alignment = PdfPCell.ALIGN_CENTER;
                section.Add(title);
                Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
                Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
                Phrase projectPhrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Color.BLACK));
                Chunk projectName = new Chunk(data.Mc, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Color.BLACK));
                projectPhrase.Add(projectName);
                section.Add(projectPhrase);
                float[] widths = { 1, 3, 4, 2, 2, 2, 2 };
                PdfPTable table = writer.CreateTable(widths);
                table.HeaderRows = 1;
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20600), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40774), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37582), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, PdfPCell.ALIGN_CENTER, 5, headerFont);
                foreach (QingBiaoData group in data.ListJjcx)
                {
                    foreach (QingBiaoData child in group.Children)
                    {
                        writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                        writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(39570)], 1, 1, PdfPCell.ALIGN_LEFT, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                        // An item matches when its Pfemc equals the child's heading text and its
                        // Fydm equals the child's key entry. Both conditions must hold, so an item
                        // with the right key under a different heading name is skipped.
                        foreach (QingBiaoData item in data.ListCsxm.Where((candidate) => { return child.DicData[NativeCryptoHelper.DecryptPayloadText(39570)] == candidate.Pfemc && child.DicData[NativeCryptoHelper.DecryptPayloadText(18362)] == candidate.Fydm; }))
                        {
                            // The number column shows the item's own Xh value rather than a
                            // counter, so the order and gaps come from the data.
                            writer.AddTableCell(table, item.Xh, 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                            writer.AddTableCell(table, item.Bh, 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                            writer.AddWrappedTableCell(table, item.Mc, 1, 1, PdfPCell.ALIGN_LEFT, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                            writer.AddWrappedTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, PdfPCell.ALIGN_LEFT, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                            // The rate, amount and last text columns are added as empty cells, so
                            // this layout lists the items without figures.
                            writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentFont);
                            writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentFont);
                            writer.AddWrappedTableCell(table, "", 1, 1, PdfPCell.ALIGN_LEFT, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                        }
                    }
                }
                if (entry.ReportTableSum.IsPrint)
                {
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                    // The amount cell of the sum row is blank because this layout adds up nothing.
                    // The row still uses the same label text as the summary page.
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentFont);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentFont);
                }
                // As in the other layouts, the table is attached to the section only after it is
                // complete, and the page break follows it.
                writer.AddElementToSection(table, section);
                section.NewPage();
            }
        }
    }
}
