/*
 * Each method adds one report section under chapter o, built through the PdfWriting writer s. The
 * steps run in a fixed order: set the page layout, open the section, add a centred title, add a
 * caption line ending with m.Mc, build a table with a repeated header row, fill it with detail
 * rows, add an optional sum row, attach the table, then break the page. Detail rows come from
 * m.ListQtxm. These items are either filtered on their own or matched to the children of each
 * m.ListJjcx entry through DicData values. The three methods differ in their columns, their
 * category filters, and whether they add up a total.
 */
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;

namespace PdfReports
{
    internal partial class PdfReportWriter
    {
        /// <summary>
        /// Prints the items with an empty Dwdm first, under their own group row, then the items
        /// linked to each ListJjcx child. The total covers only some of the first group.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteReportSectionWithTotal(DataBaseInterFace.Model.Dwgc m, Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            s.SetPageLayout(0x1);
            iTextSharp.text.Section section = s.AddSection2(p.ReportChapter, 0x1, o);
            iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            // In iTextSharp an alignment of 1 is ALIGN_CENTER, so the section title is centred.
            paragraph.Alignment = 0x1;
            section.Add(paragraph);
            Font f = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font f2 = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            // The caption's font is fixed at size 9, style 0 and black, not taken from p, so the
            // ReportEntry settings never change it. The Chunk adds m.Mc to the end of the same
            // phrase, after the label text.
            Phrase phrase = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(0x5040), s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0x0, Alvorio.CreatePdf.Color.BLACK));
            Chunk element = new Chunk(m.Mc, s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0x0, Alvorio.CreatePdf.Color.BLACK));
            phrase.Add(element);
            section.Add(phrase);
            // There are four relative widths, one per column. The header below adds exactly four
            // cells, and every later row must fill the same four slots.
            float[] widths = new float[]
            {
                1f,
                4f,
                2f,
                2f
            };
            PdfPTable pdfPTable = s.CreateTable(widths);
            // HeaderRows = 1 makes iTextSharp repeat the table's first row on each page the table
            // spans. The four header cells must therefore be added before any data cell.
            pdfPTable.HeaderRows = 0x1;
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0x8D44), 0x1, 0x1, 0x1, 0x5, f, null);
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0x5084), 0x1, 0x1, 0x1, 0x5, f, null);
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0x92CE), 0x1, 0x1, 0x1, 0x5, f, null);
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0x8E0A), 0x1, 0x1, 0x1, 0x5, f, null);
            // d is only increased inside the empty-Dwdm block below. Rows printed under the
            // ListJjcx groups never add to it.
            decimal d = 0m;
            // The block and its group row appear only if at least one item has Dwdm exactly equal
            // to the empty string. An item with a null Dwdm does not match and is left out.
            if (System.Linq.Enumerable.Count<DataBaseInterFace.Model.QingBiaoData>(System.Linq.Enumerable.Where<DataBaseInterFace.Model.QingBiaoData>(m.ListQtxm, (q) => q.Dwdm == "")) > 0)
            {
                s.AddTableCell(pdfPTable, "", 0x1, 0x1, 0x1, 0x5, f2, null);
                // A group row is an empty cell plus a label cell. Their fourth arguments, 1 and 3,
                // add up to the four widths.
                s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0xE41A), 0x1, 0x3, 0x1, 0x5, f2, null);
                foreach (DataBaseInterFace.Model.QingBiaoData item in from x in m.ListQtxm
                                                                      where x.Dwdm == ""
                                                                      select x)
                {
                    // An item is printed only if its Xmlb equals one of the seven listed texts.
                    // Any other category is skipped without notice. The array is rebuilt for every
                    // item.
                    if (Array.IndexOf<string>(new string[]{
                    Resources.NativeCryptoHelper.DecryptPayloadText(0x3772),
                    Resources.NativeCryptoHelper.DecryptPayloadText(0x49DE),
                    Resources.NativeCryptoHelper.DecryptPayloadText(0x3796),
                    Resources.NativeCryptoHelper.DecryptPayloadText(0x37AC),
                    Resources.NativeCryptoHelper.DecryptPayloadText(0x54CC),
                    Resources.NativeCryptoHelper.DecryptPayloadText(0x49E4),
                    Resources.NativeCryptoHelper.DecryptPayloadText(0x328E)
                    }, item.Xmlb) >= 0)
                    {
                        s.AddTableCell(pdfPTable, item.Xh, 0x1, 0x1, 0x1, 0x5, f2, null);
                        s.AddTableCell(pdfPTable, item.Mc, 0x1, 0x1, 0x0, 0x5, f2, null);
                        // The cell shows Hj as text passed through ConvertToJe. The sum row, by
                        // contrast, shows d rounded by MathRound first.
                        s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(item.Hj.ToString()), 0x1, 0x1, 0x2, 0x5, f2, null);
                        s.AddTableCell(pdfPTable, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x492A)], 0x1, 0x1, 0x0, 0x5, f2, null);
                        // An amount counts toward the total only if Xh lacks one text and Xmlb is
                        // not the third listed category. Example: printed rows of 100, 50.5 and
                        // 20, where the 20 row has that third category, give d = 150.5.
                        if (!item.Xh.ToString().Contains(Resources.NativeCryptoHelper.DecryptPayloadText(0x2E02)) && item.Xmlb.ToString() != Resources.NativeCryptoHelper.DecryptPayloadText(0x3796))
                        {
                            d += item.Hj;
                        }
                    }
                }
            }
            // Each child of each ListJjcx entry gets a group row whose label joins two of its
            // DicData values between fixed texts. The ListQtxm items linked to that child follow
            // it.
            foreach (DataBaseInterFace.Model.QingBiaoData item2 in m.ListJjcx)
            {
                foreach (DataBaseInterFace.Model.QingBiaoData child in item2.Children)
                {
                    s.AddTableCell(pdfPTable, "", 0x1, 0x1, 0x1, 0x5, f2, null);
                    s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0xE408) + child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x47BA)] + Resources.NativeCryptoHelper.DecryptPayloadText(0x42A6) + child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x9A92)] + Resources.NativeCryptoHelper.DecryptPayloadText(0x42AC), 0x1, 0x3, 0x1, 0x5, f2, null);
                    // An item is linked when one of its DicData values equals a different DicData
                    // value of the child. The whole ListQtxm is scanned once per child. An item
                    // that matches two children is therefore printed twice.
                    foreach (DataBaseInterFace.Model.QingBiaoData item3 in from q in m.ListQtxm
                                                                           where q.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x9A62)] == child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x9A7E)]
                                                                           select q)
                    {
                        if (Array.IndexOf<string>(new string[]{
                        Resources.NativeCryptoHelper.DecryptPayloadText(0x3772),
                        Resources.NativeCryptoHelper.DecryptPayloadText(0x49DE),
                        Resources.NativeCryptoHelper.DecryptPayloadText(0x3796),
                        Resources.NativeCryptoHelper.DecryptPayloadText(0x37AC),
                        Resources.NativeCryptoHelper.DecryptPayloadText(0x54CC),
                        Resources.NativeCryptoHelper.DecryptPayloadText(0x49E4),
                        Resources.NativeCryptoHelper.DecryptPayloadText(0x328E)
                        }, item3.Xmlb) >= 0)
                        {
                            s.AddTableCell(pdfPTable, item3.Xh, 0x1, 0x1, 0x1, 0x5, f2, null);
                            s.AddTableCell(pdfPTable, item3.Mc, 0x1, 0x1, 0x0, 0x5, f2, null);
                            s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(item3.Hj.ToString()), 0x1, 0x1, 0x2, 0x5, f2, null);
                            s.AddTableCell(pdfPTable, item3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x492A)], 0x1, 0x1, 0x0, 0x5, f2, null);
                        }
                    }
                }
            }
            // The sum row is added only when IsPrint is true. Its fourth arguments 2, 1 and 1
            // again add up to four. Without it the table ends at the last detail row.
            if (p.ReportTableSum.IsPrint)
            {
                Font f3 = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0x64AE), 0x1, 0x2, 0x1, 0x5, f3, null);
                // d is rounded to two places before formatting. With the example above, 150.5 goes
                // to ConvertToJe as the text MathRound gives back.
                s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()), 0x1, 0x1, 0x2, 0x5, f3, null);
                s.AddTableCell(pdfPTable, "", 0x1, 0x1, 0x2, 0x5, f3, null);
            }
            // The table is attached only after all its rows exist. NewPage then ends the section,
            // so the next one starts on a fresh page.
            s.AddElementToSection(pdfPTable, section);
            section.NewPage();
        }

        /// <summary>
        /// Keeps the layout, caption and header of the method above. It prints only the rows linked
        /// to ListJjcx children, with no empty-Dwdm block and no running total.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteReportSectionWithoutTotal(DataBaseInterFace.Model.Dwgc m, Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            s.SetPageLayout(0x1);
            iTextSharp.text.Section section = s.AddSection2(p.ReportChapter, 0x1, o);
            iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            paragraph.Alignment = 0x1;
            section.Add(paragraph);
            Font f = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font f2 = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            Phrase phrase = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(0x5040), s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0x0, Alvorio.CreatePdf.Color.BLACK));
            Chunk element = new Chunk(m.Mc, s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0x0, Alvorio.CreatePdf.Color.BLACK));
            phrase.Add(element);
            section.Add(phrase);
            float[] widths = new float[]
            {
                1f,
                4f,
                2f,
                2f
            };
            PdfPTable pdfPTable = s.CreateTable(widths);
            pdfPTable.HeaderRows = 0x1;
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0x8D44), 0x1, 0x1, 0x1, 0x5, f, null);
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0x5084), 0x1, 0x1, 0x1, 0x5, f, null);
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0x92CE), 0x1, 0x1, 0x1, 0x5, f, null);
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0x8E0A), 0x1, 0x1, 0x1, 0x5, f, null);
            // Items with an empty Dwdm get no block here. They appear only if their DicData links
            // them to some child.
            foreach (DataBaseInterFace.Model.QingBiaoData item in m.ListJjcx)
            {
                foreach (DataBaseInterFace.Model.QingBiaoData child in item.Children)
                {
                    s.AddTableCell(pdfPTable, "", 0x1, 0x1, 0x1, 0x5, f2, null);
                    // This label cell passes 0 as its third numeric argument, where the other two
                    // methods pass 1 for the same cell.
                    s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0xE408) + child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x47BA)] + Resources.NativeCryptoHelper.DecryptPayloadText(0x42A6) + child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x9A92)] + Resources.NativeCryptoHelper.DecryptPayloadText(0x42AC), 0x1, 0x3, 0x0, 0x5, f2, null);

                    foreach (DataBaseInterFace.Model.QingBiaoData item2 in from q in m.ListQtxm
                                                                           where q.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x9A62)] == child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x9A7E)]
                                                                           select q)
                    {
                        // The same seven-category test as in the method above decides which linked
                        // items are printed.
                        if (Array.IndexOf<string>(new string[]{
                        Resources.NativeCryptoHelper.DecryptPayloadText(0x3772),
                        Resources.NativeCryptoHelper.DecryptPayloadText(0x49DE),
                        Resources.NativeCryptoHelper.DecryptPayloadText(0x3796),
                        Resources.NativeCryptoHelper.DecryptPayloadText(0x37AC),
                        Resources.NativeCryptoHelper.DecryptPayloadText(0x54CC),
                        Resources.NativeCryptoHelper.DecryptPayloadText(0x49E4),
                        Resources.NativeCryptoHelper.DecryptPayloadText(0x328E)
                        }, item2.Xmlb) >= 0)
                        {
                            s.AddTableCell(pdfPTable, item2.Xh, 0x1, 0x1, 0x1, 0x5, f2, null);
                            s.AddTableCell(pdfPTable, item2.Mc, 0x1, 0x1, 0x0, 0x5, f2, null);
                            s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(item2.Hj.ToString()), 0x1, 0x1, 0x2, 0x5, f2, null);
                            s.AddTableCell(pdfPTable, item2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x492A)], 0x1, 0x1, 0x0, 0x5, f2, null);
                        }
                    }
                }
            }
            // The sum row keeps its label and column split, but both value cells are empty because
            // nothing is added up.
            if (p.ReportTableSum.IsPrint)
            {
                Font f3 = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0x64AE), 0x1, 0x2, 0x1, 0x5, f3, null);
                s.AddTableCell(pdfPTable, "", 0x1, 0x1, 0x2, 0x5, f3, null);
                s.AddTableCell(pdfPTable, "", 0x1, 0x1, 0x2, 0x5, f3, null);
            }
            s.AddElementToSection(pdfPTable, section);
            section.NewPage();
        }

        /// <summary>
        /// Adds a Dw column between Mc and the last column. It prints and totals only the linked
        /// items of a single category.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteReportSectionFiveColumns(DataBaseInterFace.Model.Dwgc m, Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            s.SetPageLayout(0x1);
            iTextSharp.text.Section section = s.AddSection2(p.ReportChapter, 0x1, o);
            iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            paragraph.Alignment = 0x1;
            section.Add(paragraph);
            Font f = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font f2 = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            Phrase phrase = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(0x5040), s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0x0, Alvorio.CreatePdf.Color.BLACK));
            Chunk element = new Chunk(m.Mc, s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0x0, Alvorio.CreatePdf.Color.BLACK));
            phrase.Add(element);
            section.Add(phrase);
            // With five widths the header gets five cells. The group row splits 1 + 4 and the sum
            // row splits 3 + 1 + 1.
            float[] widths = new float[]
            {
                1f,
                4f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = s.CreateTable(widths);
            pdfPTable.HeaderRows = 0x1;
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0x8D44), 0x1, 0x1, 0x1, 0x5, f, null);
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0x5084), 0x1, 0x1, 0x1, 0x5, f, null);
            // The third and fourth header texts differ from the four-column methods, matching the
            // Dw and Hj cells printed below.
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0x5090), 0x1, 0x1, 0x1, 0x5, f, null);
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0x92EE), 0x1, 0x1, 0x1, 0x5, f, null);
            s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0x8E0A), 0x1, 0x1, 0x1, 0x5, f, null);
            // Unlike the first method, d here covers every printed detail row and nothing else.
            decimal d = 0m;
            foreach (DataBaseInterFace.Model.QingBiaoData item in m.ListJjcx)
            {
                foreach (DataBaseInterFace.Model.QingBiaoData child in item.Children)
                {
                    s.AddTableCell(pdfPTable, "", 0x1, 0x1, 0x1, 0x5, f2, null);
                    s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0xE408) + child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x47BA)] + Resources.NativeCryptoHelper.DecryptPayloadText(0x42A6) + child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x9A92)] + Resources.NativeCryptoHelper.DecryptPayloadText(0x42AC), 0x1, 0x4, 0x1, 0x5, f2, null);
                    foreach (DataBaseInterFace.Model.QingBiaoData item2 in from q in m.ListQtxm
                                                                           where q.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x9A62)] == child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x9A7E)]
                                                                           select q)
                    {
                        // A one-entry array, so only items whose Xmlb equals that single text get
                        // a row. All others are ignored for both display and total.
                        if (Array.IndexOf<string>(new string[]{
                        Resources.NativeCryptoHelper.DecryptPayloadText(0x3786)
                        }, item2.Xmlb) >= 0)
                        {
                            s.AddTableCell(pdfPTable, item2.Xh, 0x1, 0x1, 0x1, 0x5, f2, null);
                            s.AddTableCell(pdfPTable, item2.Mc, 0x1, 0x1, 0x0, 0x5, f2, null);
                            // Dw goes straight to the cell with no formatting, while Hj passes
                            // through ConvertToJe.
                            s.AddTableCell(pdfPTable, item2.Dw, 0x1, 0x1, 0x0, 0x5, f2, null);
                            s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(item2.Hj.ToString()), 0x1, 0x1, 0x2, 0x5, f2, null);
                            s.AddTableCell(pdfPTable, item2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x492A)], 0x1, 0x1, 0x0, 0x5, f2, null);
                        }
                        // The total uses the same value as the display filter above, so it adds
                        // exactly the amounts printed as detail rows.
                        if (item2.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(0x3786))
                        {
                            d += item2.Hj;
                        }
                    }
                }
            }
            // Printed only when IsPrint is true. For example, linked amounts of 12.345 and 7 give
            // d = 19.345, which MathRound(d, 2) turns into the value shown.
            if (p.ReportTableSum.IsPrint)
            {
                Font f3 = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                // The label's fourth argument of 3 covers the first three columns. The total then
                // lands under the Hj column, with one empty cell after it.
                s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(0x64AE), 0x1, 0x3, 0x1, 0x5, f3, null);
                s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()), 0x1, 0x1, 0x2, 0x5, f3, null);
                s.AddTableCell(pdfPTable, "", 0x1, 0x1, 0x2, 0x5, f3, null);
            }
            // Same ending as the other methods: the table is attached to the section, followed by
            // a page break.
            s.AddElementToSection(pdfPTable, section);
            section.NewPage();
        }
    }
}
