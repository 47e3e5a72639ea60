/*
 * Builds two PDF report sections through the helper s: a detail table and a summary table, each
 * filled from the same ReportData. Both methods follow the same order. They call PrepareSection,
 * then AddSection2 under chapter o, and add a centered title and a label phrase followed by m.Mc.
 * Next comes a six-column table whose first row repeats as the header, with one block of rows per
 * child of each m.ListJjcx item. An optional total row follows, then the table is added to the
 * section and a page break is set. Styling comes from the ReportEntry p, and labels and dictionary
 * keys come from Resources.NativeCryptoHelper.DecryptPayloadText.
 */
using System;
using System.Linq;

using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using DataBaseInterFace.Util;
using Alvorio.CreatePdf;

using System.Runtime.CompilerServices;

namespace PdfReports
{
    partial class PdfReportWriter
    {
        /// <summary>
        /// Writes the detail section. For each child it emits three groups, each as a subtotal row
        /// followed by that group's item rows, and builds a grand total from the three subtotals.
        /// Each group uses two Xmlb lookups: one picks the items summed into the subtotal, another
        /// picks the items listed beneath it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetailReport(ReportData m, iTextSharp.text.Chapter o, ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            s.PrepareSection(1);
            iTextSharp.text.Section SubSection = s.AddSection2(p.ReportChapter, 1, o);
            // Unlike WriteSummaryReport, the title font is fixed here: the font name from the
            // lookup, size 18, style 1, black. Only the title text comes from p.ReportTitle.
            Paragraph SubTitle = new Paragraph(p.ReportTitle.Title, s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568
), 18, 1, Alvorio.CreatePdf.Color.BLACK));
            SubTitle.Alignment = Element.ALIGN_CENTER;
            SubSection.Add(SubTitle);
            // The label and the value m.Mc share one 9-point font. The Chunk is appended to the
            // Phrase, and the Phrase is then added to the section once.
            Phrase mPhrase0 = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544
), s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568
), 9, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk mChunk0 = new Chunk(m.Mc, s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568
), 9, 0, Alvorio.CreatePdf.Color.BLACK));
            mPhrase0.Add(mChunk0);
            SubSection.Add(mPhrase0);
            // Relative widths 1:6:2:2:2:2 sum to 15, so the name column gets 6/15 = 40% of the
            // table width and each of the four numeric columns about 13%. Every row below must
            // fill exactly these six columns.
            float[] tableWidths = { 1, 6f, 2f, 2f, 2f, 2f };
            Font headerFontForecast = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font fontForecast = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            PdfPTable tableForecast = s.CreateTable(tableWidths);
            // With HeaderRows set to 1, iTextSharp repeats the first row, the six header cells
            // added next, at the top of each page the table continues onto.
            tableForecast.HeaderRows = 1;
            s.AddTableCell(tableForecast, Resources.NativeCryptoHelper.DecryptPayloadText(37794
), 1, 1, 1, 5, headerFontForecast, null);
            s.AddTableCell(tableForecast, Resources.NativeCryptoHelper.DecryptPayloadText(20612
), 1, 1, 1, 5, headerFontForecast, null);
            s.AddTableCell(tableForecast, Resources.NativeCryptoHelper.DecryptPayloadText(20982
), 1, 1, 1, 5, headerFontForecast, null);
            s.AddTableCell(tableForecast, Resources.NativeCryptoHelper.DecryptPayloadText(37802
), 1, 1, 1, 5, headerFontForecast, null);
            s.AddTableCell(tableForecast, Resources.NativeCryptoHelper.DecryptPayloadText(40394
), 1, 1, 1, 5, headerFontForecast, null);
            s.AddTableCell(tableForecast, Resources.NativeCryptoHelper.DecryptPayloadText(41454
), 1, 1, 1, 5, headerFontForecast, null);
            // Grand total across all children. Only the three per-group subtotals are added into
            // it, each at the moment its subtotal row is written.
            decimal dbtotalprice_sum = 0;
            foreach (var item in m.ListJjcx)
            {
                foreach (QingBiaoData child in item.Children)
                {
                    // Each child starts with a heading row: an empty first cell, then one cell
                    // built from two DicData values wrapped in lookup text. That cell passes 5
                    // where other cells pass 1, so the two cells together cover the six columns.
                    s.AddTableCell(tableForecast, "", 1, 1, 1, 5, fontForecast, null);
                    s.AddTableCell(tableForecast, Resources.NativeCryptoHelper.DecryptPayloadText(58424
) + child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362
)] + Resources.NativeCryptoHelper.DecryptPayloadText(17062
) + child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39570
)] + Resources.NativeCryptoHelper.DecryptPayloadText(17068
), 1, 5, 0, 5, fontForecast, null);
                    // These accumulators are declared inside the child loop, so every child starts
                    // its subtotals from zero. dbtotalprice3 holds only the current item's
                    // converted DicData value for the fourth column.
                    decimal dbtotalprice2 = 0, dbtotalprice3 = 0, dbtotalprice4 = 0, dbtotalprice_sum2 = 0;
                    // The first pass over the group only sums Hj and writes nothing, so the
                    // subtotal can be printed above its item rows. An item counts only when its
                    // Xmlb matches the lookup text and its Parent_Id equals the child's PId. Only
                    // children whose Parent_Id equals their own pid are summed.
                    foreach (var q in m.ListQtxmEx.Where(b => b.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(21720
) && b.Parent_Id == child.PId))
                    {
                        foreach (var u in q.Children.Where(c => c.Parent_Id == c.pid))
                        {
                            dbtotalprice2 += u.Hj;
                        }
                    }
                    // Subtotal row: code, label, three empty cells, then the amount. For example,
                    // items with Hj 10.005 and 4.2 give 14.205, which is passed to MathRound with
                    // 2 places before ConvertToJe formats it.
                    s.AddTableCell(tableForecast, Resources.NativeCryptoHelper.DecryptPayloadText(17162
), 1, 1, 1, 5, fontForecast, null);
                    s.AddTableCell(tableForecast, Resources.NativeCryptoHelper.DecryptPayloadText(18008
), 1, 1, 0, 5, fontForecast, null);
                    s.AddTableCell(tableForecast, "", 1, 1, 1, 5, fontForecast, null);
                    s.AddTableCell(tableForecast, "", 1, 1, 1, 5, fontForecast, null);
                    s.AddTableCell(tableForecast, "", 1, 1, 1, 5, fontForecast, null);
                    s.AddTableCell(tableForecast, WriteCommon.ConvertToJe(WriteCommon.MathRound(dbtotalprice2, 2).ToString
()), 1, 1, 2, 5, fontForecast, null);
                    // The unrounded subtotal goes into the grand total, so the grand total is
                    // rounded once at the end rather than built from rounded subtotals.
                    dbtotalprice_sum += dbtotalprice2;
                    // The second pass lists the group's items beneath the subtotal. It selects
                    // items by a different lookup text for Xmlb than the summing pass used.
                    foreach (var q in m.ListQtxmEx.Where(b => b.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(15714
) && b.Parent_Id == child.PId))
                    {
                        foreach (var u in q.Children.Where(c => c.Parent_Id == c.pid))
                        {
                            // The fourth column reads a DicData entry, converts it with
                            // ConvertToDecimal and shows it rounded to 3 places. Dj and Hj are
                            // printed from ToString without rounding.
                            dbtotalprice3 = WriteCommon.ConvertToDecimal(u.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646
)]);
                            s.AddTableCell(tableForecast, u.Xh, 1, 1, 1, 5, fontForecast, null);
                            s.AddTableCell(tableForecast, u.Mc, 1, 1, 0, 5, fontForecast, null);
                            s.AddTableCell(tableForecast, u.Dw, 1, 1, 1, 5, fontForecast, null);
                            s.AddTableCell(tableForecast, WriteCommon.ConvertToJe(WriteCommon.MathRound(dbtotalprice3, 3).ToString
()), 1, 1, 2, 5, fontForecast, null);
                            s.AddTableCell(tableForecast, WriteCommon.ConvertToJe(u.Dj.ToString()), 1, 1, 2, 5, fontForecast, null);
                            s.AddTableCell(tableForecast, WriteCommon.ConvertToJe(u.Hj.ToString()), 1, 1, 2, 5, fontForecast, null);
                            dbtotalprice2 += u.Hj;
                        }
                    }

                    // Second group, same pattern: sum with one lookup into dbtotalprice4, print
                    // the subtotal, add it to the grand total, then list the items chosen by
                    // another lookup.
                    foreach (var q in m.ListQtxmEx.Where(b => b.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(21722
) && b.Parent_Id == child.PId))
                    {
                        foreach (var u in q.Children.Where(c => c.Parent_Id == c.pid))
                        {
                            dbtotalprice4 += u.Hj;
                        }
                    }
                    s.AddTableCell(tableForecast, Resources.NativeCryptoHelper.DecryptPayloadText(17168
), 1, 1, 1, 5, fontForecast, null);
                    s.AddTableCell(tableForecast, Resources.NativeCryptoHelper.DecryptPayloadText(18016
), 1, 1, 0, 5, fontForecast, null);
                    s.AddTableCell(tableForecast, "", 1, 1, 1, 5, fontForecast, null);
                    s.AddTableCell(tableForecast, "", 1, 1, 1, 5, fontForecast, null);
                    s.AddTableCell(tableForecast, "", 1, 1, 1, 5, fontForecast, null);
                    s.AddTableCell(tableForecast, WriteCommon.ConvertToJe(WriteCommon.MathRound(dbtotalprice4, 2).ToString
()), 1, 1, 2, 5, fontForecast, null);
                    dbtotalprice_sum += dbtotalprice4;
                    foreach (var q in m.ListQtxmEx.Where(b => b.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(15716
) && b.Parent_Id == child.PId))
                    {
                        foreach (var u in q.Children.Where(c => c.Parent_Id == c.pid))
                        {
                            dbtotalprice3 = WriteCommon.ConvertToDecimal(u.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646
)]);
                            s.AddTableCell(tableForecast, u.Xh, 1, 1, 1, 5, fontForecast, null);
                            s.AddTableCell(tableForecast, u.Mc, 1, 1, 0, 5, fontForecast, null);
                            s.AddTableCell(tableForecast, u.Dw, 1, 1, 1, 5, fontForecast, null);
                            s.AddTableCell(tableForecast, WriteCommon.ConvertToJe(WriteCommon.MathRound(dbtotalprice3, 3).ToString
()), 1, 1, 2, 5, fontForecast, null);
                            s.AddTableCell(tableForecast, WriteCommon.ConvertToJe(u.Dj.ToString()), 1, 1, 2, 5, fontForecast, null);
                            s.AddTableCell(tableForecast, WriteCommon.ConvertToJe(u.Hj.ToString()), 1, 1, 2, 5, fontForecast, null);
                            dbtotalprice4 += u.Hj;
                        }
                    }

                    // Third group, accumulated in dbtotalprice_sum2, which is a per-child subtotal
                    // like the other two despite its name.
                    foreach (var q in m.ListQtxmEx.Where(b => b.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(21724
) && b.Parent_Id == child.PId))
                    {
                        foreach (var u in q.Children.Where(c => c.Parent_Id == c.pid))
                        {
                            dbtotalprice_sum2 += u.Hj;
                        }
                    }
                    s.AddTableCell(tableForecast, Resources.NativeCryptoHelper.DecryptPayloadText(17174
), 1, 1, 1, 5, fontForecast, null);
                    s.AddTableCell(tableForecast, Resources.NativeCryptoHelper.DecryptPayloadText(22068
), 1, 1, 0, 5, fontForecast, null);
                    s.AddTableCell(tableForecast, "", 1, 1, 1, 5, fontForecast, null);
                    s.AddTableCell(tableForecast, "", 1, 1, 1, 5, fontForecast, null);
                    s.AddTableCell(tableForecast, "", 1, 1, 1, 5, fontForecast, null);
                    s.AddTableCell(tableForecast, WriteCommon.ConvertToJe(WriteCommon.MathRound(dbtotalprice_sum2, 2).ToString
()), 1, 1, 2, 5, fontForecast, null);
                    dbtotalprice_sum += dbtotalprice_sum2;
                    foreach (var q in m.ListQtxmEx.Where(b => b.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(15718
) && b.Parent_Id == child.PId))
                    {
                        foreach (var u in q.Children.Where(c => c.Parent_Id == c.pid))
                        {
                            dbtotalprice3 = WriteCommon.ConvertToDecimal(u.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646
)]);
                            s.AddTableCell(tableForecast, u.Xh, 1, 1, 1, 5, fontForecast, null);
                            s.AddTableCell(tableForecast, u.Mc, 1, 1, 0, 5, fontForecast, null);
                            s.AddTableCell(tableForecast, u.Dw, 1, 1, 1, 5, fontForecast, null);
                            s.AddTableCell(tableForecast, WriteCommon.ConvertToJe(WriteCommon.MathRound(dbtotalprice3, 3).ToString
()), 1, 1, 2, 5, fontForecast, null);
                            s.AddTableCell(tableForecast, WriteCommon.ConvertToJe(u.Dj.ToString()), 1, 1, 2, 5, fontForecast, null);
                            s.AddTableCell(tableForecast, WriteCommon.ConvertToJe(u.Hj.ToString()), 1, 1, 2, 5, fontForecast, null);
                            dbtotalprice_sum2 += u.Hj;
                        }
                    }
                }
            }

            // The total row is optional. When p.ReportTableSum.IsPrint is false, dbtotalprice_sum
            // is still computed but not shown. The label cell passes 5 like the child heading and,
            // with the amount cell, fills the six columns. Example: subtotals 100, 20.5 and 3 for
            // one child and 50, 0 and 0 for another give 173.5.
            if (p.ReportTableSum.IsPrint)
            {
                Font sumHeaderFont = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                s.AddTableCell(tableForecast, Resources.NativeCryptoHelper.DecryptPayloadText(37856
), 1, 5, 1, 5, sumHeaderFont, null);
                s.AddTableCell(tableForecast, WriteCommon.ConvertToJe(WriteCommon.MathRound(dbtotalprice_sum, 2).ToString
()), 1, 1, 2, 5, sumHeaderFont, null);
            }
            // The table is attached only after all rows are added. NewPage then makes the
            // following content start on a fresh page.
            s.AddElementToSection(tableForecast, SubSection);
            SubSection.NewPage();
        }

        /// <summary>
        /// Writes the summary section: one heading row per child, then one row per m.ListQtxm item
        /// linked to that child through Parent_Id, and an optional total. Unlike the detail report,
        /// rows come straight from ListQtxm with no nested Children, and the title styling comes
        /// entirely from p.ReportTitle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummaryReport(ReportData m, iTextSharp.text.Chapter o, ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            s.PrepareSection(1);
            iTextSharp.text.Section SubSection = s.AddSection2(p.ReportChapter, 1, o);
            Paragraph SubTitle = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            SubTitle.Alignment = Element.ALIGN_CENTER;
            SubSection.Add(SubTitle);
            Font headerFont0 = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font fontForecast0 = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            Phrase mPhrase0 = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544
), s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568
), 9, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk mChunk0 = new Chunk(m.Mc, s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568
), 9, 0, Alvorio.CreatePdf.Color.BLACK));
            mPhrase0.Add(mChunk0);
            SubSection.Add(mPhrase0);
            // Relative widths 1:4:2:2:2:2 sum to 13, so the name column gets 4/13, about 31%,
            // narrower than in the detail table.
            float[] tableWidths = { 1, 4f, 2f, 2f, 2f, 2f };
            PdfPTable table4 = s.CreateTable(tableWidths);
            table4.HeaderRows = 1;
            s.AddTableCell(table4, Resources.NativeCryptoHelper.DecryptPayloadText(36164
), 1, 1, 1, 5, headerFont0, null);
            s.AddTableCell(table4, Resources.NativeCryptoHelper.DecryptPayloadText(20612
), 1, 1, 1, 5, headerFont0, null);
            s.AddTableCell(table4, Resources.NativeCryptoHelper.DecryptPayloadText(37500
), 1, 1, 1, 5, headerFont0, null);
            s.AddTableCell(table4, Resources.NativeCryptoHelper.DecryptPayloadText(37882
), 1, 1, 1, 5, headerFont0, null);
            s.AddTableCell(table4, Resources.NativeCryptoHelper.DecryptPayloadText(37894
), 1, 1, 1, 5, headerFont0, null);
            s.AddTableCell(table4, Resources.NativeCryptoHelper.DecryptPayloadText(37582
), 1, 1, 1, 5, headerFont0, null);
            // Total across all children, kept unrounded until the final row.
            decimal dbtotalprice_sum4 = 0;
            foreach (var item in m.ListJjcx)
            {
                foreach (QingBiaoData child in item.Children)
                {
                    s.AddTableCell(table4, "", 1, 1, 1, 5, fontForecast0, null);
                    // The heading cell passes 1 in the fifth argument where the detail report
                    // passes 0, and the same 5 as the detail heading.
                    s.AddTableCell(table4, Resources.NativeCryptoHelper.DecryptPayloadText(58376
) + child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362
)] + Resources.NativeCryptoHelper.DecryptPayloadText(17062
) + child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39570
)] + Resources.NativeCryptoHelper.DecryptPayloadText(17068
), 1, 5, 1, 5, fontForecast0, null);
                    // Items are scanned once per child. An item whose Parent_Id matches no child's
                    // PId is never printed or totaled.
                    foreach (var q in m.ListQtxm.Where(b => b.Parent_Id == child.PId))
                    {
                        // Array.IndexOf on a one-element array is an equality test of q.Xmlb
                        // against the lookup text. Adding values to the array would print more
                        // item types.
                        if (Array.IndexOf(new string[] { Resources.NativeCryptoHelper.DecryptPayloadText(21714
) }, q.Xmlb) >= 0)
                        {
                            s.AddTableCell(table4, q.Xh, 1, 1, 1, 5, fontForecast0, null);
                            s.AddTableCell(table4, q.Mc, 1, 1, 0, 5, fontForecast0, null);
                            // Columns are Xh, Mc, Js formatted as an amount, a DicData entry
                            // printed as is, Fl through ConvertToFl, and Hj as an amount. None of
                            // these are rounded here.
                            s.AddTableCell(table4, WriteCommon.ConvertToJe(q.Js.ToString()), 1, 1, 2, 5, fontForecast0, null);
                            s.AddTableCell(table4, q.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730
)], 1, 1, 0, 5, fontForecast0, null);
                            s.AddTableCell(table4, WriteCommon.ConvertToFl(q.Fl.ToString()), 1, 1, 2, 5, fontForecast0, null);
                            s.AddTableCell(table4, WriteCommon.ConvertToJe(q.Hj.ToString()), 1, 1, 2, 5, fontForecast0, null);
                        }
                        // The total is decided separately from printing. An item adds its Hj when
                        // its Xmlb matches this other lookup text, whether or not its row was
                        // printed above.
                        if (q.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(21708
))
                        {
                            dbtotalprice_sum4 += q.Hj;
                        }
                    }
                }
            }
            // The total row uses six single cells: the label sits in the second column under Mc,
            // and the amount, rounded to 2 places, sits in the last column under Hj.
            if (p.ReportTableSum.IsPrint)
            {
                Font sumHeaderFont = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                s.AddTableCell(table4, "", 1, 1, 2, 5, sumHeaderFont, null);
                s.AddTableCell(table4, Resources.NativeCryptoHelper.DecryptPayloadText(25774
), 1, 1, 1, 5, sumHeaderFont, null);
                s.AddTableCell(table4, "", 1, 1, 2, 5, sumHeaderFont, null);
                s.AddTableCell(table4, "", 1, 1, 2, 5, sumHeaderFont, null);
                s.AddTableCell(table4, "", 1, 1, 2, 5, sumHeaderFont, null);
                s.AddTableCell(table4, WriteCommon.ConvertToJe(WriteCommon.MathRound(dbtotalprice_sum4, 2).ToString
()), 1, 1, 2, 5, sumHeaderFont, null);
            }
            // As in WriteDetailReport, the table is added after its last row and is followed by a
            // page break.
            s.AddElementToSection(table4, SubSection);
            SubSection.NewPage();
        }

    }
}
