/*
 * Builds report chapters in a PDF through a PdfReportWriter. Each method starts a chapter and adds
 * a title paragraph, then a phrase pairing a label with m.Xmxx.Mc. It then adds a table whose
 * header has three plain cells and a nested table of sub-headings placed across the remaining
 * columns. Body rows come from the m.gGcList entries whose Lclx matches a fixed text, numbered
 * from 1, with running decimal totals that feed an optional sum row. RenderTypedReport picks one
 * of two column layouts from a value in m.Xmxx.DicData, while RenderGroupedReport fills its last
 * two columns by summing each item's Children. Each finished chapter ends with a page break and is
 * added to p.PdfDocument only after its table is complete.
 */
using System.Runtime.CompilerServices;
using Alvorio.CreatePdf;
using ReportModels;
using DataBaseInterFace.Model;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriting;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {

        /// <summary>
        /// Compares one entry of m.Xmxx.DicData with two fixed texts to choose a seven-column or a
        /// five-column layout; when neither matches, the method returns without adding anything to
        /// the document. Both branches use the same chapter title text, label phrase and three
        /// leading header texts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RenderTypedReport(XmData m, ReportEntry o, PdfReportWriter p)
        {
                   if(m.Xmxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39008)]==Resources.NativeCryptoHelper.DecryptPayloadText(39020)){
               p.SetPageMode(1);
               Chapter chapter = p.CreateChapter(Resources.NativeCryptoHelper.DecryptPayloadText(39032), true);
               Paragraph paragraph = new Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(39064), p.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
               paragraph.Alignment = 1;
               chapter.Add((IElement) paragraph);
               // The label and the value m.Xmxx.Mc share one phrase, so they print together on one
               // line, both in black at size 9.
               Phrase phrase = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(24362), p.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
               Chunk chunk = new Chunk(m.Xmxx.Mc, p.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
               phrase.Add((IElement) chunk);
               chapter.Add((IElement) phrase);
               // Seven entries, one per column of the table built from them. Every body row and
               // the sum row below must add exactly seven cells, or later cells shift into the
               // wrong columns.
               float[] widths = new float[7]
               {
                 1f,
                 5f,
                 3f,
                 3f,
                 3f,
                 3f,
                 3f
               };
               // Each font is created once here and reused for every cell of its kind.
               Font headerFont = p.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
               Font contentFont = p.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
               PdfPTable table = p.CreateTable(widths);

               // These three header cells sit above the row-number, name and Zzj columns of the
               // body; the other four columns are covered by the nested table added below.
               p.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, headerFont);
               p.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36172), 1, 1, 1, 5, headerFont);
               p.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, headerFont);
               // The widths variable is reused for the nested table; the first array was already
               // passed to CreateTable.
               widths = new float[4]
               {
                 2f,
                 2f,
                 2f,
                 2f
               };
               PdfPTable subHeaderTable = p.CreateTable(widths);

               // The heading passes 4 where the sub-headings pass 1, matching the four-entry width
               // array, so it runs across the top and the four sub-headings fill the line beneath
               // it.
               p.AddTableCell(subHeaderTable, Resources.NativeCryptoHelper.DecryptPayloadText(36202), 1, 4, 1, 5, headerFont);
               p.AddTableCell(subHeaderTable, Resources.NativeCryptoHelper.DecryptPayloadText(39116), 1, 1, 1, 5, headerFont);
               p.AddTableCell(subHeaderTable, Resources.NativeCryptoHelper.DecryptPayloadText(39128), 1, 1, 1, 5, headerFont);
               p.AddTableCell(subHeaderTable, Resources.NativeCryptoHelper.DecryptPayloadText(21534), 1, 1, 1, 5, headerFont);
               p.AddTableCell(subHeaderTable, Resources.NativeCryptoHelper.DecryptPayloadText(21522), 1, 1, 1, 5, headerFont);

               // Added after the three leading cells, so with 4 it takes the last four of the
               // seven columns and closes the header row: 3 + 4 = 7.
               p.AddElementCell(table, subHeaderTable, 1, 4);

               // Totals start at zero, so an empty filtered list still yields a sum row built from
               // zero values when sums are printed.
               decimal zzjTotal = 0m;
               decimal column2Total = 0m;
               decimal column4Total = 0m;
               decimal column3Total = 0m;
               decimal column5Total = 0m;
               int rowNumber = 1;
               // ToList materialises the filtered items before any row is written; only entries
               // whose Lclx equals the fixed text become rows, in m.gGcList order.
               foreach (ReportData item in (from x in m.gGcList
                                      where x.Lclx == Resources.NativeCryptoHelper.DecryptPayloadText(39140)
                                      select x).ToList())
               {
                   // Post-increment prints 1 on the first row, 2 on the second, and so on.
                   p.AddTableCell(table, (rowNumber++).ToString(), 1, 1, 1, 5, contentFont);
                   p.AddTextCell(table, item.Mc, 1, 1, 0, 5, contentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                   // Cells show each value's string form through ConvertToJe, while the totals
                   // below add the same values through ConvertToDecimal, so shown cells and the
                   // sum row come from separate conversions.
                   p.AddTableCell(table, WriteCommon.ConvertToJe(item.Zzj.ToString()), 1, 1, 2, 5, contentFont);
                   p.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39248)]), 1, 1, 2, 5, contentFont);
                   p.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21452)]), 1, 1, 2, 5, contentFont);
                   p.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]), 1, 1, 2, 5, contentFont);
                   p.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(4944)]), 1, 1, 2, 5, contentFont);
                   // Zzj is already a decimal and is added directly; the four dictionary values
                   // are added under the same keys, and in the same order, as the cells above, so
                   // each total lines up with its column in the sum row.
                   zzjTotal += item.Zzj;
                   column2Total += WriteCommon.ConvertToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39248)]);
                   column3Total += WriteCommon.ConvertToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21452)]);
                   column4Total += WriteCommon.ConvertToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]);
                   column5Total += WriteCommon.ConvertToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(4944)]);
               }

               // The sum row is written only when ReportTableSum.IsPrint is set; the totals are
               // computed either way.
               if (o.ReportTableSum.IsPrint)
               {
                   Font sumFont = p.CreateFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                   // An empty cell under the row-number column keeps the sum row at seven cells,
                   // aligned with the body.
                   p.AddTableCell(table, "", 1, 1, 1, 5, sumFont);
                   p.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(39162), 1, 1, 1, 5, sumFont);
                   p.AddTableCell(table, WriteCommon.ConvertToJe(zzjTotal.ToString()), 1, 1, 2, 5, sumFont);
                   p.AddTableCell(table, WriteCommon.ConvertToJe(column2Total.ToString()), 1, 1, 2, 5, sumFont);
                   p.AddTableCell(table, WriteCommon.ConvertToJe(column3Total.ToString()), 1, 1, 2, 5, sumFont);
                   p.AddTableCell(table, WriteCommon.ConvertToJe(column4Total.ToString()), 1, 1, 2, 5, sumFont);
                   p.AddTableCell(table, WriteCommon.ConvertToJe(column5Total.ToString()), 1, 1, 2, 5, sumFont);
               }
               // The table joins the chapter before the page break, and the chapter is added to
               // the document only at the end, so the title, phrase and table go out together and
               // whatever follows starts on a new page.
               chapter.Add((IElement) table);
               chapter.NewPage();
               p.PdfDocument.Add((IElement) chapter);
                   }
                   else if(m.Xmxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39008)]==Resources.NativeCryptoHelper.DecryptPayloadText(39184)){
               p.SetPageMode(1);
               Chapter chapter = p.CreateChapter(Resources.NativeCryptoHelper.DecryptPayloadText(39032), true);
               Paragraph paragraph = new Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(39196), p.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
               paragraph.Alignment = 1;
               chapter.Add((IElement) paragraph);
               Phrase phrase = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(24362), p.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
               Chunk chunk = new Chunk(m.Xmxx.Mc, p.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
               phrase.Add((IElement) chunk);
               chapter.Add((IElement) phrase);
               // Five columns: row number, name, Zzj and two dictionary amounts, so each row below
               // adds five cells.
               float[] widths = new float[5]
               {
                 1f,
                 5f,
                 3f,
                 3f,
                 3f
               };
               Font headerFont = p.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
               Font contentFont = p.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
               PdfPTable table = p.CreateTable(widths);
               p.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, headerFont);
               p.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36172), 1, 1, 1, 5, headerFont);
               p.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, headerFont);
               widths = new float[2] { 2f, 2f };
               PdfPTable subHeaderTable = p.CreateTable(widths);
               // Here the heading spans the two sub-heading columns, and AddElementCell with 2
               // fills the last two of five columns: 3 + 2 = 5.
               p.AddTableCell(subHeaderTable, Resources.NativeCryptoHelper.DecryptPayloadText(36202), 1, 2, 1, 5, headerFont);
               p.AddTableCell(subHeaderTable, Resources.NativeCryptoHelper.DecryptPayloadText(21534), 1, 1, 1, 5, headerFont);
               p.AddTableCell(subHeaderTable, Resources.NativeCryptoHelper.DecryptPayloadText(21808), 1, 1, 1, 5, headerFont);
               p.AddElementCell(table, subHeaderTable, 1, 2);
               decimal zzjTotal = 0m;
               decimal column2Total = 0m;
               decimal column3Total = 0m;
               int rowNumber = 1;
               // This filter text is the same one RenderGroupedReport uses to select its rows.
               foreach (ReportData item in (from x in m.gGcList
                                       where x.Lclx == Resources.NativeCryptoHelper.DecryptPayloadText(39168)
                                       select x).ToList())
               {
                   p.AddTableCell(table, (rowNumber++).ToString(), 1, 1, 1, 5, contentFont);
                   p.AddTextCell(table, item.Mc, 1, 1, 0, 5, contentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                   p.AddTableCell(table, WriteCommon.ConvertToJe(item.Zzj.ToString()), 1, 1, 2, 5, contentFont);
                   // This layout shows the 15814-keyed value before the 21452-keyed one;
                   // column2Total tracks the first and column3Total the second, which is the order
                   // in which the sum row prints them.
                   p.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]), 1, 1, 2, 5, contentFont);
                   p.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21452)]), 1, 1, 2, 5, contentFont);
                   zzjTotal += item.Zzj;
                   column3Total += WriteCommon.ConvertToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21452)]);
                   column2Total += WriteCommon.ConvertToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]);
               }

               // Same optional sum row as the first layout, with an empty placeholder under the
               // row-number column and five cells in all.
               if (o.ReportTableSum.IsPrint)
               {
                   Font sumFont = p.CreateFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                   p.AddTableCell(table, "", 1, 1, 1, 5, sumFont);
                   p.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(39162), 1, 1, 1, 5, sumFont);
                   p.AddTableCell(table, WriteCommon.ConvertToJe(zzjTotal.ToString()), 1, 1, 2, 5, sumFont);
                   p.AddTableCell(table, WriteCommon.ConvertToJe(column2Total.ToString()), 1, 1, 2, 5, sumFont);
                   p.AddTableCell(table, WriteCommon.ConvertToJe(column3Total.ToString()), 1, 1, 2, 5, sumFont);
               }
               chapter.Add((IElement) table);
               chapter.NewPage();
               p.PdfDocument.Add((IElement) chapter);
                   }
        }

        /// <summary>
        /// Builds a five-column table whose chapter name and title come from o, unlike
        /// RenderTypedReport. The last two amounts in each row are totals over that row's Children,
        /// not the row's own values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RenderGroupedReport(XmData m, ReportEntry o, PdfReportWriter p)
        {
            p.SetPageMode(1);
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);
            Paragraph paragraph = new Paragraph(o.ReportTitle.Title, p.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
            paragraph.Alignment = 1;
            chapter.Add((IElement) paragraph);
            Phrase phrase = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(24362), p.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            Chunk chunk = new Chunk(m.Xmxx.Mc, p.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            phrase.Add((IElement) chunk);
            chapter.Add((IElement) phrase);
            float[] widths = new float[5]
            {
                1f,
                5f,
                3f,
                3f,
                3f
            };
            Font headerFont = p.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
            Font contentFont = p.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
            PdfPTable table = p.CreateTable(widths);

            p.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, headerFont);
            p.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36172), 1, 1, 1, 5, headerFont);
            p.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, headerFont);
            widths = new float[2]
            {
                2f,
                2f
            };
            PdfPTable subHeaderTable = p.CreateTable(widths);

            // Same header shape as the five-column layout of RenderTypedReport, with a heading
            // over two sub-headings.
            p.AddTableCell(subHeaderTable, Resources.NativeCryptoHelper.DecryptPayloadText(36202), 1, 2, 1, 5, headerFont);
            p.AddTableCell(subHeaderTable, Resources.NativeCryptoHelper.DecryptPayloadText(21534), 1, 1, 1, 5, headerFont);
            p.AddTableCell(subHeaderTable, Resources.NativeCryptoHelper.DecryptPayloadText(21808), 1, 1, 1, 5, headerFont);

            p.AddElementCell(table, subHeaderTable, 1, 2);

            // Three grand totals: the rows' own amounts plus the two per-row child sums.
            decimal amountTotal = 0m;
            decimal firstSumTotal = 0m;
            decimal secondSumTotal = 0m;
            int rowNumber = 1;
            foreach (ReportData item in (from x in m.gGcList
                                   where x.Lclx == Resources.NativeCryptoHelper.DecryptPayloadText(39168)
                                   select x).ToList())
            {
                p.AddTableCell(table, (rowNumber++).ToString(), 1, 1, 1, 5, contentFont);
                // The name cell reads a DicData entry rather than item.Mc, which the typed layouts
                // use.
                p.AddTextCell(table, item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                // The amount is converted once for the grand total; the cell beside it shows the
                // same dictionary value formatted through ConvertToJe.
                decimal itemAmount = WriteCommon.ConvertToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19744)]);
                p.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19744)].ToString()), 1, 1, 2, 5, contentFont);
                // Per-row sums restart at zero for each item, so an item with no children shows
                // zeros in both columns.
                decimal secondSum = 0m;
                decimal firstSum = 0m;
                // For example, two children whose values convert to 10 and 2.5 under the first key
                // and to 1 and 0 under the second give firstSum 12.5 and secondSum 1.
                foreach (ReportData child in item.Children)
                {
                    firstSum += WriteCommon.ConvertToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]);
                    secondSum += WriteCommon.ConvertToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21452)]);
                }
                p.AddTableCell(table, WriteCommon.ConvertToJe(firstSum.ToString()), 1, 1, 2, 5, contentFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(secondSum.ToString()), 1, 1, 2, 5, contentFont);
                // Grand totals add the per-row values, so the last two equal the sums over all
                // children of the filtered items.
                amountTotal += itemAmount;
                firstSumTotal += firstSum;
                secondSumTotal += secondSum;
            }

            if (o.ReportTableSum.IsPrint)
            {
                Font sumFont = p.CreateFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                // The label passes 2 where other cells pass 1, covering the number and name
                // columns, so four cells complete the five-column sum row without an empty
                // placeholder.
                p.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(38994), 1, 2, 1, 5, sumFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(amountTotal.ToString()), 1, 1, 2, 5, sumFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(firstSumTotal.ToString()), 1, 1, 2, 5, sumFont);
                p.AddTableCell(table, WriteCommon.ConvertToJe(secondSumTotal.ToString()), 1, 1, 2, 5, sumFont);
            }
            // Same finishing order as RenderTypedReport: table into chapter, page break, then the
            // whole chapter into the document.
            chapter.Add((IElement) table);
            chapter.NewPage();
            p.PdfDocument.Add((IElement) chapter);
        }
    }
}
