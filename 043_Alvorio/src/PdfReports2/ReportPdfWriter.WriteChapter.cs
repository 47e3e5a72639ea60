/*
 * Builds one PDF chapter with a centered title, a label followed by m.Xmxx.Mc, and an amount table
 * with one row per group in m.gGcList whose IsPrint is 1. The header texts come from
 * Resources.NativeCryptoHelper.DecryptPayloadText, and the last three headers sit in a nested
 * table placed inside the main table. For each group, the entries of ListDwhz, ListQtxm and
 * ListCsxm are sorted by a type key, and their amounts are parsed into the row's cells and into
 * report-wide totals. Those totals can feed an optional sum row before the chapter is added to
 * p.PdfDocument.
 */
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using System;
using System.Linq;
using System.Windows.Forms;
using PdfWriting;
namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers, so it keeps its own
        /// stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteChapter(XmData m, ReportEntry o, PdfReportWriter p)
        {
            // The page mode is set before the chapter is created, so it is in force when the
            // chapter's content is laid out.
            p.SetPageMode(1);
            Chapter c1 = p.CreateChapter(o.ReportChapter, true);
            Paragraph pTitle = new Paragraph(o.ReportTitle.Title, p.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            c1.Add(pTitle);
            // The label and the m.Xmxx.Mc chunk share one font and size, so they print as a single
            // run of text.
            Phrase pr1 = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(24362), p.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Color.BLACK));
            Chunk xmName = new Chunk(m.Xmxx.Mc, p.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Color.BLACK));
            pr1.Add(xmName);
            c1.Add(pr1);


            // There are six values, one per data column: index, name and four amounts. Read as
            // relative widths, they total 14, so the second column takes 4/14 of the table width.
            float[] widthBig = new float[] { 1, 4, 3, 2, 2, 2 };
            Font fontHead = p.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
            Font fontContent = p.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
            var table = p.CreateTable(widthBig);
            p.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, fontHead);
            p.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36172), 1, 1, 1, 5, fontHead);
            p.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, fontHead);

            // The widthBig variable is reused for the three-column nested header table. table has
            // already been built from the earlier array.
            widthBig = new float[] { 2, 2, 2 };
            var table2 = p.CreateTable(widthBig);

            p.AddTableCell(table2, Resources.NativeCryptoHelper.DecryptPayloadText(36202), 1, 4, 1, 5, fontHead);
            p.AddTableCell(table2, Resources.NativeCryptoHelper.DecryptPayloadText(21534), 1, 1, 1, 5, fontHead);
            p.AddTableCell(table2, Resources.NativeCryptoHelper.DecryptPayloadText(56074), 1, 1, 1, 5, fontHead);
            p.AddTableCell(table2, Resources.NativeCryptoHelper.DecryptPayloadText(24448), 1, 1, 1, 5, fontHead);

            // The nested header is added right after the first three header cells. Its three
            // columns line up above the three amount cells that each row adds after the z cell.
            p.AddElementCell(table, table2, 1, 3);
            // These totals span all printed groups. A group's amounts are added here at the same
            // time as they are assigned to its row variables.
            decimal totalZ = 0, totalF = 0, labor = 0, jx = 0, czf = 0;
            // index is only increased for groups that pass the IsPrint filter, so the row numbers
            // run 1, 2, 3 with no gaps.
            int index = 1;
            foreach (var g in m.gGcList.Where(n => n.IsPrint == 1))
            {
                // These are reset for each group, so a row never carries values over from the
                // previous group.
                decimal z = 0, f = 0, lab = 0, jixie = 0, cailiao = 0;
                p.AddTableCell(table, index.ToString(), 1, 1, 1, 5, fontContent);
                p.AddAlignedCell(table, g.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516));

                foreach (var d in g.ListDwhz)
                {
                    // The type key is read with the indexer, so an entry without that key throws
                    // KeyNotFoundException. The chain is if/else, so an entry adds to at most one
                    // category.
                    if (d.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)] == Resources.NativeCryptoHelper.DecryptPayloadText(21714))
                    {
                        // An empty value is replaced by a fallback text before parsing. Text that
                        // is not numeric makes Convert.ToDecimal throw FormatException. For
                        // example, "12.5" sets z to 12.5 and raises totalZ by 12.5.
                        z = Convert.ToDecimal(d.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : d.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                        totalZ += z;
                    }
                    else if (d.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)] == Resources.NativeCryptoHelper.DecryptPayloadText(14252))
                    {
                        cailiao = Convert.ToDecimal(d.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : d.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                        czf += cailiao;
                    }
                    else if (d.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)] == Resources.NativeCryptoHelper.DecryptPayloadText(21708))
                    {
                        lab = Convert.ToDecimal(d.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : d.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                        labor += lab;
                    }
                    else if (d.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)] == Resources.NativeCryptoHelper.DecryptPayloadText(14194))
                    {
                        // This branch reads its amount from a different key than the other
                        // branches.
                        f = Convert.ToDecimal(d.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : d.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]);
                        totalF += f;
                    }
                    else if (d.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)] == Resources.NativeCryptoHelper.DecryptPayloadText(22864))
                    {
                        jixie = Convert.ToDecimal(d.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : d.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                        jx += jixie;
                    }
                }
                p.AddTableCell(table, WriteCommon.MathRound(z, 2).ToString(), 1, 1, 2, 5, fontContent);
                foreach (var dwf in g.ListQtxm)
                {
                    if (dwf.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22364)] == Resources.NativeCryptoHelper.DecryptPayloadText(14214))
                    {
                        // This adds to the f already taken from ListDwhz. For example, a ListDwhz
                        // value of 3 plus matching entries of 1.25 and 0.75 gives f = 5 for this
                        // row, and totalF grows by the same 5.
                        f += Convert.ToDecimal(dwf.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : dwf.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                        totalF += Convert.ToDecimal(dwf.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : dwf.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                    }
                }
                p.AddTableCell(table, WriteCommon.MathRound(f, 2).ToString(), 1, 1, 2, 5, fontContent);
                foreach (var dwf in g.ListCsxm)
                {
                    string type = null;
                    // TryGetValue is used here, so a ListCsxm entry without the type key is
                    // treated as an empty type instead of throwing.
                    dwf.DicData.TryGetValue(Resources.NativeCryptoHelper.DecryptPayloadText(22364), out type);
                    if (string.IsNullOrEmpty(type))
                    {
                        type = "";
                    }
                    // A match adds to the jixie value from ListDwhz, so the row's jixie cell shows
                    // both sources combined.
                    if (type == Resources.NativeCryptoHelper.DecryptPayloadText(14194))
                    {
                        jixie += Convert.ToDecimal(dwf.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : dwf.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                        jx += Convert.ToDecimal(dwf.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : dwf.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
                    }
                }
                // The four amount cells are written in the order z, f, jixie, cailiao to match the
                // nested header columns. The f cell is written only after ListQtxm has been folded
                // in.
                p.AddTableCell(table, WriteCommon.MathRound(jixie, 2).ToString(), 1, 1, 2, 5, fontContent);
                p.AddTableCell(table, WriteCommon.MathRound(cailiao, 2).ToString(), 1, 1, 2, 5, fontContent);

                index++;
            }
            // The sum row is optional. Its label uses the sum font, while the totals keep the
            // content font, in the same order as the row amounts.
            if (o.ReportTableSum.IsPrint)
            {
                Font fontCon = p.CreateFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                p.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 2, 1, 5, fontCon);
                p.AddTableCell(table, WriteCommon.MathRound(totalZ, 2).ToString(), 1, 1, 2, 5, fontContent);
                p.AddTableCell(table, WriteCommon.MathRound(totalF, 2).ToString(), 1, 1, 2, 5, fontContent);
                p.AddTableCell(table, WriteCommon.MathRound(jx, 2).ToString(), 1, 1, 2, 5, fontContent);
                p.AddTableCell(table, WriteCommon.MathRound(czf, 2).ToString(), 1, 1, 2, 5, fontContent);
            }
            c1.Add(table);
            // The page break is added to the chapter before it goes into the document, so any
            // content that follows starts on a new page.
            c1.NewPage();
            p.PdfDocument.Add(c1);
        }
    }
}
