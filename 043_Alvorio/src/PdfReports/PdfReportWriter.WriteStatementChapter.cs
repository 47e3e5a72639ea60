/*
 * Builds two chapter sections of a PDF report from a Dwgc model with iTextSharp, using the style
 * settings in a ReportEntry and the helper methods of a PdfWriting.PdfReportWriter.
 * WriteStatementChapter lays out one nine-column table in this order: a two-level header, the
 * ListFbfx rows, a total row, the filtered ListCsxm rows with their total, and optionally a grand
 * total. The ListFbfx rows are either grouped parents with child rows and subtotals, or flat rows
 * of one chosen level. Amounts are rounded on each row before they are summed, and totals are
 * rounded to two places only when printed. WriteDetailChapters instead emits one fifteen-column
 * table per selected item, filled by the AddInfoRows, AddItemTables, AddChildItemRows and
 * AddListingRows helpers, and both methods end their section with a page break.
 */
using System;
using System.Linq;
using Alvorio.CreatePdf;

namespace PdfReports
{
    internal partial class PdfReportWriter
    {
        /// <summary>
        /// Adds a section under chapter o and fills it with the statement table. Headings use the
        /// header font from p, body rows use the content font, and the grand-total row uses the sum
        /// font.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteStatementChapter(DataBaseInterFace.Model.Dwgc m, iTextSharp.text.Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            s.SetPageLayout(1);
            iTextSharp.text.Section section = s.AddSection2(p.ReportChapter, 1, o);
            // The title paragraph is centered, since 1 is iTextSharp's center alignment constant.
            iTextSharp.text.Paragraph element = new iTextSharp.text.Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor))
            {
                Alignment = 1
            };
            section.Add(element);
            iTextSharp.text.Font font = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            // A fixed label in a 9-point black font is followed on the same line by m.Mc and m.Bh,
            // joined with fixed text in that same font.
            iTextSharp.text.Phrase phrase = new iTextSharp.text.Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544), s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            iTextSharp.text.Chunk element2 = new iTextSharp.text.Chunk(m.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(17062) + m.Bh + Resources.NativeCryptoHelper.DecryptPayloadText(17068), s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            phrase.Add(element2);
            section.Add(phrase);
            // Nine relative widths, with the fourth column the widest. Each body row below adds
            // nine cells. The Fbfx heading row adds eight, its name cell passing 2 where the
            // others pass 1. Changing the width count means changing every row block in step, or
            // later cells shift into the wrong columns.
            float[] widths = { 1f, 3f, 3f, 4f, 1f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable pdfPTable = s.CreateTable(widths);
            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of each page
            // the table runs onto. That row holds the six heading cells plus the nested table.
            pdfPTable.HeaderRows = 1;
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font);
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(20600), 1, 1, 1, 5, font);
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, font);
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(37388), 1, 1, 1, 5, font);
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(37404), 1, 1, 1, 5, font);
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(20636), 1, 1, 1, 5, font);
            // A nested three-column table for the remaining headings. AddElementCell below places
            // it after the six outer heading cells and passes 3, which together with those six
            // makes up the nine columns.
            float[] widths2 = { 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable pdfPTable2 = s.CreateTable(widths2);
            s.AddTableCell(pdfPTable2, Resources.NativeCryptoHelper.DecryptPayloadText(37418), 1, 3, 1, 5, font);
            s.AddTableCell(pdfPTable2, Resources.NativeCryptoHelper.DecryptPayloadText(27256), 2, 1, 1, 5, font);
            s.AddTableCell(pdfPTable2, Resources.NativeCryptoHelper.DecryptPayloadText(20756), 2, 1, 1, 5, font);
            s.AddTableCell(pdfPTable2, Resources.NativeCryptoHelper.DecryptPayloadText(36474), 1, 1, 1, 5, font);
            s.AddTableCell(pdfPTable2, Resources.NativeCryptoHelper.DecryptPayloadText(21534), 1, 1, 1, 5, font);
            s.AddElementCell(pdfPTable, pdfPTable2, 1, 3);
            iTextSharp.text.Font font2 = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            // num and num5 are the running totals for the ListFbfx part, fed by both grouped child
            // rows and flat rows. num8 is the level used to select flat rows, where -1 means no
            // level filter.
            decimal num = default(decimal);
            decimal num5 = default(decimal);
            int num8 = -1;
            // Each predicate is built once into a static PredicateCache field and reused on later
            // calls. When any item passes IsDataType1Third, the level is taken from the first item
            // passing IsDataType1Fourth.
            if (m.ListFbfx.Any(PredicateCache.ItemFilter02 ?? (PredicateCache.ItemFilter02 = new Func<DataBaseInterFace.Model.QingBiaoData, bool>(PredicateCache.Instance.IsDataType1Third))))
            {
                num8 = m.ListFbfx.FirstOrDefault(PredicateCache.ItemFilter03 ?? (PredicateCache.ItemFilter03 = new Func<DataBaseInterFace.Model.QingBiaoData, bool>(PredicateCache.Instance.IsDataType1Fourth))).Level;
            }
            // An item that is neither an Fbfx group nor an Fbfxhj row passing the level check
            // produces no rows and adds nothing to the totals.
            foreach (DataBaseInterFace.Model.QingBiaoData qingBiaoData in m.ListFbfx)
            {
                // A group is written as a heading row with the item's name value, then one row per
                // child, then a subtotal row.
                if (qingBiaoData.DataType == DataBaseInterFace.Model.EnumDataType.Fbfx)
                {
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
                    s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 2, 0, 5, font2);
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
                    // num9 is this group's subtotal and is reset for each group. It sums only the
                    // child amounts that also go into num, not the ones that go into num5.
                    decimal num9 = default(decimal);
                    foreach (DataBaseInterFace.Model.QingBiaoData qingBiaoData2 in qingBiaoData.Children)
                    {
                        s.AddTableCell(pdfPTable, qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2);
                        s.AddTableCell(pdfPTable, qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font2);
                        s.AddFormattedTableCell(pdfPTable, qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                        s.AddTableCell(pdfPTable, qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21728)], 1, 1, 0, 5, font2);
                        s.AddTableCell(pdfPTable, qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font2);
                        // The value under this key is rounded to 6 places, while the other amount
                        // columns are rounded to 4.
                        decimal num10 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]), 6);
                        s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(num10.ToString()), 1, 1, 2, 5, font2);
                        decimal num11 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 4);
                        s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(num11.ToString()), 1, 1, 2, 5, font2);
                        // Each child amount is rounded before it is added, so totals are sums of
                        // the displayed values. For example, children of 10.5 and 2.25 give num9 =
                        // 12.75, and num grows by the same 12.75.
                        decimal num12 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]), 4);
                        // These three lines add num12 to num9, the same as num9 += num12.
                        decimal num13 = num9;
                        decimal num14 = num13;
                        num9 = num14 + num12;
                        num += num12;
                        s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(num12.ToString()), 1, 1, 2, 5, font2);
                        decimal num15 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]), 4);
                        num5 += num15;
                        s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(num15.ToString()), 1, 1, 2, 5, font2);
                    }
                    // The subtotal row puts a fixed label in the third column and num9 in the
                    // eighth. num9 is printed without the two-place rounding applied to the total
                    // rows.
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
                    s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(21740), 1, 1, 0, 5, font2);
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
                    s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(num9.ToString()), 1, 1, 2, 5, font2);
                    s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
                }
                else if (qingBiaoData.DataType == DataBaseInterFace.Model.EnumDataType.Fbfxhj && (num8 == -1 || qingBiaoData.Level == num8))
                {
                    // Fbfxhj rows are printed flat, from the item itself rather than its children.
                    // They appear only when no level filter was set or when their Level equals
                    // num8. For example, with num8 = 2, an Fbfxhj item at level 3 is skipped.
                    s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2);
                    s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font2);
                    s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2);
                    s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21728)], 1, 1, 0, 5, font2);
                    s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font2);
                    decimal num16 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]), 6);
                    s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(num16.ToString()), 1, 1, 2, 5, font2);
                    decimal num17 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 4);
                    s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(num17.ToString()), 1, 1, 2, 5, font2);
                    decimal num18 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]), 4);
                    // Flat rows add to the same num and num5 as grouped children, so when both
                    // kinds are present, both count toward the part total.
                    num += num18;
                    s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(num18.ToString()), 1, 1, 2, 5, font2);
                    decimal num20 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]), 4);
                    num5 += num20;
                    s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(num20.ToString()), 1, 1, 2, 5, font2);
                }
            }
            // This is the total row for the ListFbfx part. num and num5 are rounded to 2 places
            // only here, after summing values already rounded to 4.
            s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
            s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(21488), 1, 1, 0, 5, font2);
            s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
            s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
            s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
            s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
            s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(num, 2).ToString()), 1, 1, 2, 5, font2);
            s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(num5, 2).ToString()), 1, 1, 1, 5, font2);
            // num21 and num22 serve as num and num5 do, but for the ListCsxm rows, which are
            // limited to items passing HasCslbTwo.
            decimal num21 = default(decimal);
            decimal num22 = default(decimal);
            foreach (DataBaseInterFace.Model.QingBiaoData qingBiaoData3 in m.ListCsxm.Where(PredicateCache.ItemFilter04 ?? (PredicateCache.ItemFilter04 = new Func<DataBaseInterFace.Model.QingBiaoData, bool>(PredicateCache.Instance.HasCslbTwo))))
            {
                s.AddTableCell(pdfPTable, qingBiaoData3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2);
                s.AddTableCell(pdfPTable, qingBiaoData3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font2);
                s.AddTableCell(pdfPTable, qingBiaoData3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2);
                s.AddTableCell(pdfPTable, qingBiaoData3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21728)], 1, 1, 0, 5, font2);
                s.AddTableCell(pdfPTable, qingBiaoData3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font2);
                decimal num23 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qingBiaoData3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]), 6);
                s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(num23.ToString()), 1, 1, 2, 5, font2);
                decimal num24 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qingBiaoData3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 4);
                s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(num24.ToString()), 1, 1, 2, 5, font2);
                decimal num25 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qingBiaoData3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]), 4);
                // These three lines add num25 to num21, the same as num21 += num25.
                decimal num26 = num21;
                decimal num14 = num26;
                num21 = num14 + num25;
                s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(num25.ToString()), 1, 1, 2, 5, font2);
                decimal num27 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qingBiaoData3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]), 4);
                num22 += num27;
                s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(num27.ToString()), 1, 1, 2, 5, font2);
            }
            // The total row for the ListCsxm part is built like the ListFbfx total row, with its
            // own label.
            s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
            s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(37436), 1, 1, 0, 5, font2);
            s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
            s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
            s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
            s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
            s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(num21, 2).ToString()), 1, 1, 2, 5, font2);
            s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(num22, 2).ToString()), 1, 1, 1, 5, font2);
            // The grand total is printed only when the entry's sum style enables it. The two
            // parts' unrounded totals are added first and rounded once. For example, part totals
            // of 1.004 each are summed as 2.008 before rounding, rather than as the two printed
            // two-place values.
            if (p.ReportTableSum.IsPrint)
            {
                decimal num28 = num + num21;
                decimal num29 = num22 + num5;
                iTextSharp.text.Font font3 = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                // The label cell passes 7 where the others pass 1. It is followed by the two grand
                // totals, giving the row its nine columns with the totals in the last two.
                s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 7, 1, 5, font3);
                s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(num28, 2).ToString()), 1, 1, 2, 5, font3);
                s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(num29, 2).ToString()), 1, 1, 1, 5, font3);
            }
            // The table is added to the section only after all rows are appended. NewPage then
            // makes any following content start on a new page.
            s.AddElementToSection(pdfPTable, section);
            section.NewPage();
        }
        /// <summary>
        /// Writes one detail table per selected item into a single section: first the ListFbfx
        /// items passing IsDataType2First, then the ListCsxm items passing IsDataType2Second. u is
        /// passed only to AddChildItemRows, and m is also handed to AddListingRows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDetailChapters(DataBaseInterFace.Model.Dwgc m, iTextSharp.text.Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s, string u)
        {
            s.SetPageLayout(1);
            iTextSharp.text.Section section = s.AddSection2(p.ReportChapter, 1, o);
            iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            paragraph.Alignment = 1;
            section.Add(paragraph);
            // Here the label, m.Mc and m.Bh form one left-aligned paragraph (alignment 0), closed
            // by different fixed text than in the statement chapter.
            iTextSharp.text.Paragraph element = new iTextSharp.text.Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(20544) + m.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(17062) + m.Bh + Resources.NativeCryptoHelper.DecryptPayloadText(20558), s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK))
            {
                Alignment = 0
            };
            section.Add(element);
            // Fifteen equal columns, shared by every detail table.
            float[] widths =
            {
                1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f,
                1f, 1f, 1f, 1f, 1f
            };
            // Only a holder for the table being built. When no item is selected, no table is
            // created and the section holds just the titles.
            iTextSharp.text.pdf.PdfPTable pdfPTable = null;
            iTextSharp.text.Font font = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            iTextSharp.text.Font font2 = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            foreach (DataBaseInterFace.Model.QingBiaoData qingBiaoData in m.ListFbfx.Where(PredicateCache.ItemFilter05 ?? (PredicateCache.ItemFilter05 = new Func<DataBaseInterFace.Model.QingBiaoData, bool>(PredicateCache.Instance.IsDataType2First))))
            {
                // A fresh table is created for each item, so no rows carry over from the previous
                // item's table.
                pdfPTable = s.CreateTable(widths);
                PdfReportWriter.AddInfoRows(s, pdfPTable, qingBiaoData, font);
                // A single label cell passing 15, the table's column count, placed between the
                // info rows and the item tables.
                s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(20576), 1, 15, 1, 5, font2);
                PdfReportWriter.AddItemTables(s, pdfPTable, font2);
                // These helpers append rows to the same table one after another, so their order is
                // the order the rows appear in.
                PdfReportWriter.AddChildItemRows(s, pdfPTable, qingBiaoData, font2, u);
                PdfReportWriter.AddListingRows(m, s, pdfPTable, qingBiaoData, font2);
                s.AddElementToSection(pdfPTable, section);
            }
            // ListCsxm items get the same layout, added after all ListFbfx tables.
            foreach (DataBaseInterFace.Model.QingBiaoData qingBiaoData2 in m.ListCsxm.Where(PredicateCache.ItemFilter06 ?? (PredicateCache.ItemFilter06 = new Func<DataBaseInterFace.Model.QingBiaoData, bool>(PredicateCache.Instance.IsDataType2Second))))
            {
                pdfPTable = s.CreateTable(widths);
                PdfReportWriter.AddInfoRows(s, pdfPTable, qingBiaoData2, font);
                s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(20576), 1, 15, 1, 5, font2);
                PdfReportWriter.AddItemTables(s, pdfPTable, font2);
                PdfReportWriter.AddChildItemRows(s, pdfPTable, qingBiaoData2, font2, u);
                PdfReportWriter.AddListingRows(m, s, pdfPTable, qingBiaoData2, font2);
                s.AddElementToSection(pdfPTable, section);
            }
            // A page break follows the section, so the next content starts on a new page.
            section.NewPage();
        }
    }
}
