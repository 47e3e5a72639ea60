/*
 * Renders one report section into a PDF through the supplied writer: a centered title, a caption
 * line ending in data.Mc, and one twelve-column table. The table's header row combines six plain
 * cells with a nested six-column sub-table. Body rows come in two passes over the same table:
 * first the work items of data.ListFbfx, then measure items from data.ListCsxm, grouped under the
 * children of data.ListJjcx. A single running counter numbers the printed rows across both passes,
 * while detail rows beneath a numbered row get a blank first cell. The writer is initialized and
 * the section created before any content is built, and the table is attached to the section only
 * once every row is in place, after which the section ends with a page break.
 */
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using System.Runtime.CompilerServices;
using ReportModels;
using Resources;

namespace PdfReports
{
    internal partial class PdfReportWriter
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method, so it always runs as its own call
        /// frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReport(ReportData data, Chapter chapter, ReportEntry entry, PdfWriting.PdfReportWriter writer)
        {
            // Initialize runs before AddSection2 and before every CreateFont or CreateTable call
            // below, so the writer is set up before it builds any element.
            writer.Initialize(1);
            // The new section sits under the given chapter. Every element built below is added to
            // it, with the table added last.
            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
            // Title font, size, style and colour all come from entry.ReportTitle, so the title's
            // look is driven by the entry passed in.
            Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section.Add(title);

            // One font shared by every header cell of both the outer table and the nested
            // sub-table.
            Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            // Caption line: fixed text followed by data.Mc, appended as a separate chunk. Both
            // parts use the same 9-point, style 0, black font named by DecryptPayloadText(20568),
            // built twice, once per part.
            Phrase projectPhrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            Chunk projectChunk = new Chunk(data.Mc, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            projectPhrase.Add(projectChunk);
            section.Add(projectPhrase);
            // Twelve column widths. Every row added below fills exactly twelve cells, or a blank
            // cell plus one cell spanning eleven, so adding or removing a column means changing
            // these widths and every row block together. The third column, whose cells use fifth
            // argument 0, is the widest at 5.
            float[] widths = new float[] { 2f, 4f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            // The widths variable is reused for the sub-table below only after this table has been
            // created from it.
            PdfPTable table = writer.CreateTable(widths);
            // Marks the first row as the header, which iText repeats at the top of each page the
            // table spills onto.
            table.HeaderRows = 1;
            // First six header cells, one column each. The sixth argument is 5 for every cell in
            // this method. The fifth is 1 here; in body rows it is 0 for the third column, 1 for
            // text columns and 2 for numeric columns.
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20600), 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40080), 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20636), 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40394), 1, 1, 1, 5, headerFont);

            // A separate six-column table groups the last six header captions under one shared
            // caption.
            widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable subTable = writer.CreateTable(widths);
            // The fourth argument 6 makes this caption span all six sub-table columns, so it forms
            // the sub-table's first row and the six cells after it form the second.
            writer.AddTableCell(subTable, NativeCryptoHelper.DecryptPayloadText(40412), 1, 6, 1, 5, headerFont);
            writer.AddTableCell(subTable, NativeCryptoHelper.DecryptPayloadText(20710), 1, 1, 1, 5, headerFont);
            writer.AddTableCell(subTable, NativeCryptoHelper.DecryptPayloadText(20720), 1, 1, 1, 5, headerFont);
            writer.AddTableCell(subTable, NativeCryptoHelper.DecryptPayloadText(20730), 1, 1, 1, 5, headerFont);
            writer.AddTableCell(subTable, NativeCryptoHelper.DecryptPayloadText(37452), 1, 1, 1, 5, headerFont);
            writer.AddTableCell(subTable, NativeCryptoHelper.DecryptPayloadText(27936), 1, 1, 1, 5, headerFont);
            writer.AddTableCell(subTable, NativeCryptoHelper.DecryptPayloadText(40106), 1, 1, 1, 5, headerFont);

            // Placing the sub-table in one cell spanning six columns completes the outer header
            // row: six plain cells plus six spanned columns match the twelve widths.
            writer.AddElementCell(table, subTable, 1, 6);

            // Body font from entry.ReportTableContent, used by every data row in both passes.
            Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);

            // Running row number shared by both passes. It advances only on numbered rows, so if
            // the work items produce three numbered rows, the first numbered measure row shows 4.
            int index = 1;
            // -1 means no level filter for 小类 work items. When ListFbfx has an item matching
            // IsDataTypeOneF, the level read below becomes the only level whose 小类 items are
            // printed.
            int smallLevel = -1;
            if (data.ListFbfx.Any(PredicateCache.Instance.IsDataTypeOneF))
            {
                // The level is read from the first item matching IsDataTypeOneG, a different
                // predicate from the one in the Any check above.
                smallLevel = data.ListFbfx.FirstOrDefault(PredicateCache.Instance.IsDataTypeOneG).Level;
            }
            // Only top-level entries of ListFbfx are tested here, in list order; their descendants
            // are reached through Children below.
            foreach (QingBiaoData item in data.ListFbfx)
            {
                // Reset per item. Each of the three amounts is reassigned from the current row
                // before it is summed, so no value carries over between rows.
                decimal amountA = 0;
                decimal amountB = 0;
                decimal amountC = 0;
                // Items that are neither 大类 nor 小类 produce no rows at all.
                if (item.DataType == EnumDataType.大类)
                {
                    // Keys are named in these comments by the number given to DecryptPayloadText.
                    // A 大类 item is printed only when its value under key 40124 equals text 11444;
                    // other 大类 items are skipped along with all of their children.
                    if (item.DicData[NativeCryptoHelper.DecryptPayloadText(40124)] == NativeCryptoHelper.DecryptPayloadText(11444))
                    {
                        // Group heading row: only the second and third columns carry values. The
                        // other ten cells are empty so the row still fills all twelve columns, and
                        // it takes no number from index.
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);

                        // Only children matching IsDataTypeTwoD become numbered rows, and each is
                        // followed by its own children as unnumbered detail rows.
                        foreach (QingBiaoData child in item.Children.Where(PredicateCache.Instance.IsDataTypeTwoD))
                        {
                            // The three amounts under keys 20788, 20836 and 20826 are parsed only
                            // to build the eighth column; they are not printed individually.
                            amountA = WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20788)]);
                            amountB = WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20836)]);
                            amountC = WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20826)]);

                            // Post-increment: the row shows the current number and the counter
                            // then moves on, e.g. 1 is printed and index becomes 2.
                            writer.AddTableCell(table, (index++).ToString(), 1, 1, 1, 5, contentFont);
                            writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, contentFont);
                            writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                            writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, contentFont);
                            // In this branch Sl is written with plain ToString, while the 小类
                            // detail rows and the measure rows pass it through ConvertToJe.
                            writer.AddTableCell(table, child.Sl.ToString(), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20778)]), 1, 1, 2, 5, contentFont);
                            // The eighth column is computed, not read. For values "100", "20.5"
                            // and "3" under keys 20788, 20836 and 20826, the sum is 123.5, which
                            // is then formatted by ConvertToJe like the stored amounts.
                            writer.AddTableCell(table, WriteCommon.ConvertToJe((amountA + amountC + amountB).ToString()), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20798)]), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20808)]), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20818)]), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(40140)]), 1, 1, 2, 5, contentFont);
                            // Grandchildren are not filtered, unlike the children above, and only
                            // this one further level is printed; deeper descendants do not appear.
                            foreach (QingBiaoData grandChild in child.Children)
                            {
                                amountA = WriteCommon.ConvertToDecimal(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(20788)]);
                                amountB = WriteCommon.ConvertToDecimal(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(20836)]);
                                amountC = WriteCommon.ConvertToDecimal(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(20826)]);
                                // Detail rows leave the number column blank and do not advance
                                // index.
                                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                                writer.AddTableCell(table, grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, contentFont);
                                writer.AddTableCell(table, grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                                writer.AddTableCell(table, grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, contentFont);
                                writer.AddTableCell(table, grandChild.Sl.ToString(), 1, 1, 2, 5, contentFont);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, contentFont);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(20778)]), 1, 1, 2, 5, contentFont);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe((amountA + amountC + amountB).ToString()), 1, 1, 2, 5, contentFont);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(20798)]), 1, 1, 2, 5, contentFont);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(20808)]), 1, 1, 2, 5, contentFont);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(20818)]), 1, 1, 2, 5, contentFont);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(40140)]), 1, 1, 2, 5, contentFont);
                            }
                        }
                    }
                }
                else if (item.DataType == EnumDataType.小类)
                {
                    // Printed when no level filter was set or when the item sits on the chosen
                    // level. 小类 items on other levels are dropped together with their children.
                    if (smallLevel == -1 || item.Level == smallLevel)
                    {
                        // Same twelve-column layout as the numbered 大类 children above, built from
                        // the item itself.
                        amountA = WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(20788)]);
                        amountB = WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(20836)]);
                        amountC = WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(20826)]);
                        writer.AddTableCell(table, (index++).ToString(), 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, item.Sl.ToString(), 1, 1, 2, 5, contentFont);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, contentFont);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(20778)]), 1, 1, 2, 5, contentFont);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((amountA + amountC + amountB).ToString()), 1, 1, 2, 5, contentFont);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(20798)]), 1, 1, 2, 5, contentFont);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(20808)]), 1, 1, 2, 5, contentFont);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(20818)]), 1, 1, 2, 5, contentFont);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(40140)]), 1, 1, 2, 5, contentFont);

                        // Every child is printed as an unnumbered detail row, with no predicate
                        // filter and no grandchild level.
                        foreach (QingBiaoData child in item.Children)
                        {
                            amountA = WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20788)]);
                            amountB = WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20836)]);
                            amountC = WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20826)]);
                            writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                            writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, contentFont);
                            writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                            writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, contentFont);
                            // Here Sl goes through ConvertToJe, unlike the 大类 rows of this pass.
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.Sl.ToString()), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20778)]), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe((amountA + amountC + amountB).ToString()), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20798)]), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20808)]), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20818)]), 1, 1, 2, 5, contentFont);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(40140)]), 1, 1, 2, 5, contentFont);
                        }
                    }
                }
            }

            // The level filter is recomputed for the measure pass. Here Any and FirstOrDefault use
            // the same predicate, so the level is read from an item the Any check found.
            smallLevel = -1;
            // Same rule as for the work-item list: -1 keeps every small-class measure item;
            // otherwise only the level of the first such item.
            if (data.ListCsxm.Any(PredicateCache.Instance.IsDataTypeOneWithCslbTwoB))
            {
                smallLevel = data.ListCsxm.FirstOrDefault(PredicateCache.Instance.IsDataTypeOneWithCslbTwoB).Level;
            }
            // Measure rows are grouped by the children of each ListJjcx item, not by ListCsxm's
            // own order. A measure item appears once under each group whose key matches it, and
            // not at all if no group matches.
            foreach (QingBiaoData jjcxItem in data.ListJjcx)
            {
                foreach (QingBiaoData csxm in jjcxItem.Children)
                {
                    // Group heading row: a blank number cell plus one cell spanning the remaining
                    // eleven columns, with fifth argument 0 like the name column. It does not
                    // advance index.
                    writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    // The heading text joins five pieces: fixed text, the group's value under key
                    // 18362, fixed text, its value under key 39570, and fixed text.
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(58316) + csxm.DicData[NativeCryptoHelper.DecryptPayloadText(18362)] + NativeCryptoHelper.DecryptPayloadText(17062) + csxm.DicData[NativeCryptoHelper.DecryptPayloadText(39570)] + NativeCryptoHelper.DecryptPayloadText(17068), 1, 11, 0, 5, contentFont);
                    // ListCsxm is rescanned in full for every group, so the work grows with groups
                    // times measure items. Only items matching IsCslbTwoB are considered.
                    foreach (QingBiaoData cs in data.ListCsxm.Where(PredicateCache.Instance.IsCslbTwoB))
                    {
                        // Join condition: a measure item belongs to this group when its key 39582
                        // value equals the group's key 18362 value, so the two values must match
                        // exactly.
                        if (csxm.DicData[NativeCryptoHelper.DecryptPayloadText(18362)] == cs.DicData[NativeCryptoHelper.DecryptPayloadText(39582)])
                        {
                            // Unlike in the work-item pass, 大类 measure items need no extra field
                            // check, and all their children are printed rather than a filtered
                            // subset.
                            if (cs.DataType == EnumDataType.大类)
                            {
                                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                                writer.AddTableCell(table, cs.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, contentFont);
                                writer.AddTableCell(table, cs.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                                // Each child becomes a numbered row and its own children become
                                // unnumbered detail rows, the same two-level shape as the
                                // work-item 大类 children.
                                foreach (QingBiaoData child in cs.Children)
                                {
                                    // These locals exist only in this loop body, so they do not
                                    // clash with the same names used in the work-item loop or the
                                    // 小类 branch below.
                                    decimal amountA = WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20788)]);
                                    decimal amountB = WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20836)]);
                                    decimal amountC = WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20826)]);
                                    writer.AddTableCell(table, (index++).ToString(), 1, 1, 1, 5, contentFont);
                                    writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, contentFont);
                                    writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                                    writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, contentFont);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(child.Sl.ToString()), 1, 1, 2, 5, contentFont);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, contentFont);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20778)]), 1, 1, 2, 5, contentFont);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe((amountA + amountC + amountB).ToString()), 1, 1, 2, 5, contentFont);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20798)]), 1, 1, 2, 5, contentFont);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20808)]), 1, 1, 2, 5, contentFont);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20818)]), 1, 1, 2, 5, contentFont);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(40140)]), 1, 1, 2, 5, contentFont);
                                    // Detail rows: blank number column, index unchanged.
                                    foreach (QingBiaoData grandChild in child.Children)
                                    {
                                        amountA = WriteCommon.ConvertToDecimal(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(20788)]);
                                        amountB = WriteCommon.ConvertToDecimal(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(20836)]);
                                        amountC = WriteCommon.ConvertToDecimal(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(20826)]);
                                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                                        writer.AddTableCell(table, grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, contentFont);
                                        writer.AddTableCell(table, grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                                        writer.AddTableCell(table, grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, contentFont);
                                        writer.AddTableCell(table, WriteCommon.ConvertToJe(grandChild.Sl.ToString()), 1, 1, 2, 5, contentFont);
                                        writer.AddTableCell(table, WriteCommon.ConvertToJe(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, contentFont);
                                        writer.AddTableCell(table, WriteCommon.ConvertToJe(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(20778)]), 1, 1, 2, 5, contentFont);
                                        writer.AddTableCell(table, WriteCommon.ConvertToJe((amountA + amountC + amountB).ToString()), 1, 1, 2, 5, contentFont);
                                        writer.AddTableCell(table, WriteCommon.ConvertToJe(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(20798)]), 1, 1, 2, 5, contentFont);
                                        writer.AddTableCell(table, WriteCommon.ConvertToJe(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(20808)]), 1, 1, 2, 5, contentFont);
                                        writer.AddTableCell(table, WriteCommon.ConvertToJe(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(20818)]), 1, 1, 2, 5, contentFont);
                                        writer.AddTableCell(table, WriteCommon.ConvertToJe(grandChild.DicData[NativeCryptoHelper.DecryptPayloadText(40140)]), 1, 1, 2, 5, contentFont);
                                    }
                                }
                            }
                            else if (cs.DataType == EnumDataType.小类)
                            {
                                // Uses the measure-pass smallLevel, since it was reassigned before
                                // this loop; the work-item level no longer applies here.
                                if (smallLevel == -1 || cs.Level == smallLevel)
                                {
                                    decimal amountA = WriteCommon.ConvertToDecimal(cs.DicData[NativeCryptoHelper.DecryptPayloadText(20788)]);
                                    decimal amountB = WriteCommon.ConvertToDecimal(cs.DicData[NativeCryptoHelper.DecryptPayloadText(20836)]);
                                    decimal amountC = WriteCommon.ConvertToDecimal(cs.DicData[NativeCryptoHelper.DecryptPayloadText(20826)]);
                                    // The 小类 item itself takes the next number, and its children
                                    // below are unnumbered.
                                    writer.AddTableCell(table, (index++).ToString(), 1, 1, 1, 5, contentFont);
                                    writer.AddTableCell(table, cs.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, contentFont);
                                    writer.AddTableCell(table, cs.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                                    writer.AddTableCell(table, cs.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, contentFont);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(cs.Sl.ToString()), 1, 1, 2, 5, contentFont);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(cs.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, contentFont);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(cs.DicData[NativeCryptoHelper.DecryptPayloadText(20778)]), 1, 1, 2, 5, contentFont);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe((amountA + amountC + amountB).ToString()), 1, 1, 2, 5, contentFont);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(cs.DicData[NativeCryptoHelper.DecryptPayloadText(20798)]), 1, 1, 2, 5, contentFont);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(cs.DicData[NativeCryptoHelper.DecryptPayloadText(20808)]), 1, 1, 2, 5, contentFont);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(cs.DicData[NativeCryptoHelper.DecryptPayloadText(20818)]), 1, 1, 2, 5, contentFont);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(cs.DicData[NativeCryptoHelper.DecryptPayloadText(40140)]), 1, 1, 2, 5, contentFont);

                                    // All children are printed as detail rows, matching the
                                    // work-item 小类 children.
                                    foreach (QingBiaoData child in cs.Children)
                                    {
                                        amountA = WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20788)]);
                                        amountB = WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20836)]);
                                        amountC = WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20826)]);
                                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                                        writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, contentFont);
                                        writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                                        writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, contentFont);
                                        writer.AddTableCell(table, WriteCommon.ConvertToJe(child.Sl.ToString()), 1, 1, 2, 5, contentFont);
                                        writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, contentFont);
                                        writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20778)]), 1, 1, 2, 5, contentFont);
                                        writer.AddTableCell(table, WriteCommon.ConvertToJe((amountA + amountC + amountB).ToString()), 1, 1, 2, 5, contentFont);
                                        writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20798)]), 1, 1, 2, 5, contentFont);
                                        writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20808)]), 1, 1, 2, 5, contentFont);
                                        writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20818)]), 1, 1, 2, 5, contentFont);
                                        writer.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(40140)]), 1, 1, 2, 5, contentFont);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The table is attached only after every row has been added; apart from the page
            // break, nothing else goes into the section after it.
            writer.AddElementToSection(table, section);
            // Ends the section with a page break, so whatever follows in the document starts on a
            // new page.
            section.NewPage();
        }
    }
}
