/*
 * Builds two PDF chapters from project data: a summary table of overall construction amounts and a
 * detail table with one row per matching entry of m.gGcList. Both methods follow the same
 * sequence: set the page layout, create a chapter with a centred title and a heading phrase that
 * ends with the project name, fill a table cell by cell in row order, optionally add a sum row,
 * then end the chapter with a page break and add it to p.PdfDocument. Table cells are filled left
 * to right, so each row must supply exactly as many columns as the table was created with. Fonts
 * come from the ReportEntry styles for the header, content and sum rows.
 */
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.CreatePdf;
using System.Runtime.CompilerServices;
using PdfReports2;
using PdfWriting;
using ReportModels;
using Resources;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// 写项目总建设数据章节
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildSummaryPage(XmData m, ReportEntry o, PdfReportWriter p)
        {
            #region 项目总体建设数据
            // The summary chapter is written only when both m.Xmxx.DicData entries equal their
            // expected texts; otherwise the method adds nothing to the document.
            if (m.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(39008)] == NativeCryptoHelper.DecryptPayloadText(39020) && m.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(39458)] == NativeCryptoHelper.DecryptPayloadText(39474))
            {
                p.SetPageLayout(1);
                Chapter chapter = p.CreateChapter(o.ReportChapter, true);
                Paragraph p7 = new Paragraph(o.ReportTitle.Title, p.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
                p7.Alignment = Element.ALIGN_CENTER;
                chapter.Add(p7);
                // The heading is a label phrase followed by the project name m.Xmxx.Mc as a chunk,
                // both in the same size-9 font.
                Phrase p8 = new Phrase(NativeCryptoHelper.DecryptPayloadText(24362), p.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));
                Chunk c1 = new Chunk(m.Xmxx.Mc, p.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));
                p8.Add(c1);
                chapter.Add(p8);
                // Four weights give a four-column table, so the header and each body row below
                // supply exactly four cells.
                float[] w1 = new float[4] { 1f, 4f, 2f, 2f };
                iTextSharp.text.Font f = p.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
                iTextSharp.text.Font fConten = p.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
                var pdfTable = p.CreateTable(w1);
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, f, null);
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(36232), 1, 1, 1, 5, f, null);
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, f, null);
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, f, null);
                // ar1 totals Hj over m.xmdw.ListQtxmEx, skipping any entry whose Id is "zz_qtxm";
                // an empty list leaves it at 0.
                decimal ar1 = 0;
                foreach (QingBiaoData data in m.xmdw.ListQtxmEx.Where(r => r.Id != "zz_qtxm"))
                {
                    ar1 += data.Hj;
                }
                decimal hz30 = 0;
                // If Ztbxx has no value under this key, the amount is summed across the gGcList
                // entries whose 37236 field equals the 37246 text; if it does have one, that value
                // is used alone. For example, two matching entries holding 100 and 250 give 350,
                // but a Ztbxx value of 500 gives 500 whatever the list holds.
                if (!m.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(39248)))
                {
                    foreach (ReportData gc in m.gGcList.Where(r => r.DicData[NativeCryptoHelper.DecryptPayloadText(37236)] == NativeCryptoHelper.DecryptPayloadText(37246)))
                    {
                        hz30 += (gc.DicData[NativeCryptoHelper.DecryptPayloadText(39248)].ConvertToDecimal());
                    }
                }
                else
                {
                    hz30 = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(39248)].ConvertToDecimal();
                }

                // Same fallback as hz30, using key 21452.
                decimal hz50 = 0;
                if (!m.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(21452)))
                {
                    foreach (ReportData gc in m.gGcList.Where(r => r.DicData[NativeCryptoHelper.DecryptPayloadText(37236)] == NativeCryptoHelper.DecryptPayloadText(37246)))
                    {
                        hz50 += (gc.DicData[NativeCryptoHelper.DecryptPayloadText(21452)].ConvertToDecimal());
                    }
                }
                else
                {
                    hz50 = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(21452)].ConvertToDecimal();
                }
                // Same fallback, using key 15814.
                decimal hz50Qt = 0;
                if (!m.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(15814)))
                {
                    foreach (ReportData gc in m.gGcList.Where(r => r.DicData[NativeCryptoHelper.DecryptPayloadText(37236)] == NativeCryptoHelper.DecryptPayloadText(37246)))
                    {
                        hz50Qt += (gc.DicData[NativeCryptoHelper.DecryptPayloadText(15814)].ConvertToDecimal());
                    }
                }
                else
                {
                    hz50Qt = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(15814)].ConvertToDecimal();
                }
                // Same fallback, using key 4944.
                decimal hz20 = 0;
                if (!m.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(4944)))
                {
                    foreach (ReportData gc in m.gGcList.Where(r => r.DicData[NativeCryptoHelper.DecryptPayloadText(37236)] == NativeCryptoHelper.DecryptPayloadText(37246)))
                    {
                        hz20 += (gc.DicData[NativeCryptoHelper.DecryptPayloadText(4944)].ConvertToDecimal());
                    }
                }
                else
                {
                    hz20 = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(4944)].ConvertToDecimal();
                }
                // Six body rows follow, each made of a number cell, a name cell, an amount and a
                // fourth cell. This first row shows ar1.
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(14194), 1, 1, 1, 5, fConten, null);
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(39488), 1, 1, 0, 5, fConten, null);
                p.AddTableCell(pdfTable, ar1.ToString().ConvertToJe(), 1, 1, 2, 5, fConten, null);
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(39498), 1, 1, 0, 5, fConten, null);
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(14214), 1, 1, 1, 5, fConten, null);
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(39540), 1, 1, 0, 5, fConten, null);
                // The second row reads the 19744 value from Ztbxx directly, with no ContainsKey
                // check or list fallback.
                p.AddTableCell(pdfTable, m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19744)].ConvertToJe(), 1, 1, 2, 5, fConten, null);
                // The empty fourth cell completes the four-column row, so the next label starts in
                // the first column.
                p.AddTableCell(pdfTable, "", 1, 1, 0, 5, fConten, null);
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(18796), 1, 1, 1, 5, fConten, null);
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(39116), 1, 1, 0, 5, fConten, null);
                p.AddTableCell(pdfTable, hz30.ToString().ConvertToJe(), 1, 1, 2, 5, fConten, null);
                p.AddTableCell(pdfTable, "", 1, 1, 0, 5, fConten, null);
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(24642), 1, 1, 1, 5, fConten, null);
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(25122), 1, 1, 0, 5, fConten, null);
                p.AddTableCell(pdfTable, hz50.ToString().ConvertToJe(), 1, 1, 2, 5, fConten, null);
                p.AddTableCell(pdfTable, "", 1, 1, 0, 5, fConten, null);
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(18806), 1, 1, 1, 5, fConten, null);
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(21534), 1, 1, 0, 5, fConten, null);
                p.AddTableCell(pdfTable, hz50Qt.ToString().ConvertToJe(), 1, 1, 2, 5, fConten, null);
                p.AddTableCell(pdfTable, "", 1, 1, 0, 5, fConten, null);
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(25172), 1, 1, 1, 5, fConten, null);
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(21522), 1, 1, 0, 5, fConten, null);
                p.AddTableCell(pdfTable, hz20.ToString().ConvertToJe(), 1, 1, 2, 5, fConten, null);
                p.AddTableCell(pdfTable, "", 1, 1, 0, 5, fConten, null);
                // The total adds only the 19744 value and ar1, which are the amounts of the first
                // two rows. The hz30, hz50, hz50Qt and hz20 rows are not included.
                var hj = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19744)].ConvertToDecimal() + ar1;
                // The sum row is optional; when IsPrint is false, the table ends after the six
                // body rows.
                if (o.ReportTableSum.IsPrint)
                {
                    iTextSharp.text.Font fContent1 = p.CreateFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                    p.AddTableCell(pdfTable, "", 1, 1, 1, 5, fContent1, null);
                    p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, fContent1, null);
                    p.AddTableCell(pdfTable, hj.ToString().ConvertToJe(), 1, 1, 2, 5, fContent1, null);
                    p.AddTableCell(pdfTable, "", 1, 1, 2, 5, fContent1, null);
                }
                // The table goes into the chapter and the page break comes after it, so the
                // chapter is complete before it is added to the document.
                chapter.Add(pdfTable);
                chapter.NewPage();
                p.PdfDocument.Add(chapter);
            }
            #endregion
        }

        /// <summary>
        /// 写总体建设章节
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildDetailPage(XmData m, ReportEntry o, PdfReportWriter p)
        {
            // The setup matches BuildSummaryPage, but this method has no gating condition, so the
            // chapter is written on every call.
            p.SetPageLayout(1);
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);
            Paragraph p7 = new Paragraph(o.ReportTitle.Title, p.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
            p7.Alignment = Element.ALIGN_CENTER;
            chapter.Add(p7);
            Phrase p8 = new Phrase(NativeCryptoHelper.DecryptPayloadText(24362), p.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk c1 = new Chunk(m.Xmxx.Mc, p.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));
            p8.Add(c1);
            chapter.Add(p8);
            // Five weights give a five-column table. Every body row and the sum row below fill all
            // five columns.
            float[] w1 = new float[5] { 1f, 5f, 3f, 3f, 3f };
            iTextSharp.text.Font f = p.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
            iTextSharp.text.Font fConten = p.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
            var pdfTable = p.CreateTable(w1);

            // Three plain header cells take the first three columns. The last two columns come
            // from the nested table built next.
            p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, f, null);
            p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(36232), 1, 1, 1, 5, f, null);
            p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, f, null);
            // w1 is reused for a two-column table that forms a two-level header over the amount
            // columns.
            w1 = new float[2] { 2f, 2f };
            var pdfTable1 = p.CreateTable(w1);
            // This cell is given a span of 2, so it covers the nested table's whole first row; the
            // two cells after it form the second row.
            p.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(36202), 1, 2, 1, 5, f, null);
            p.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(21534), 1, 1, 1, 5, f, null);
            p.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(21808), 1, 1, 1, 5, f, null);
            // The nested table is added as a single cell spanning two columns, bringing the header
            // row to five columns: three cells plus two spanned.
            p.AddElementCell(pdfTable, pdfTable1, 1, 2);

            // These running totals feed the optional sum row and start at 0, so the sum row shows
            // zeros when no entries match.
            decimal hjSum30 = 0;
            decimal hjSum50 = 0;
            decimal hjSum50Qt = 0;
            // The post-increment numbers rows from 1 in list order: the first row shows 1, and
            // count becomes 2.
            int count = 1;
            // Rows use the same 37236/37246 filter as the summary's list fallback.
            foreach (ReportData d in m.gGcList.Where(r => r.DicData[NativeCryptoHelper.DecryptPayloadText(37236)] == NativeCryptoHelper.DecryptPayloadText(37246)))
            {
                p.AddTableCell(pdfTable, (count++).ToString(), 1, 1, 1, 5, fConten, null);
                // The name cell is styled with the extra style argument; the other cells use the
                // plain call.
                p.AddTableCellWithStyle(pdfTable, d.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, fConten, NativeCryptoHelper.DecryptPayloadText(26516), null);
                // The three amounts are read from keys 19744, 15814 and 21452 and shown in that
                // column order.
                decimal hj30 = d.DicData[NativeCryptoHelper.DecryptPayloadText(19744)].ConvertToDecimal();
                decimal hj50 = d.DicData[NativeCryptoHelper.DecryptPayloadText(15814)].ConvertToDecimal();
                decimal hj50Qt = d.DicData[NativeCryptoHelper.DecryptPayloadText(21452)].ConvertToDecimal();

                p.AddTableCell(pdfTable, hj30.ToString().ConvertToJe(), 1, 1, 2, 5, fConten, null);
                p.AddTableCell(pdfTable, hj50.ToString().ConvertToJe(), 1, 1, 2, 5, fConten, null);
                p.AddTableCell(pdfTable, hj50Qt.ToString().ConvertToJe(), 1, 1, 2, 5, fConten, null);

                // Each amount is added to its total after its cell is written, so the totals match
                // the figures shown in the rows.
                hjSum30 += hj30;
                hjSum50 += hj50;
                hjSum50Qt += hj50Qt;
            }
            if (o.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font fContent1 = p.CreateFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                // The sum label spans two columns, under the number and name columns, so the three
                // totals line up with the amount columns.
                p.AddTableCell(pdfTable, NativeCryptoHelper.DecryptPayloadText(38994), 1, 2, 1, 5, fContent1, null);
                p.AddTableCell(pdfTable, hjSum30.ToString().ConvertToJe(), 1, 1, 2, 5, fContent1, null);
                p.AddTableCell(pdfTable, hjSum50.ToString().ConvertToJe(), 1, 1, 2, 5, fContent1, null);
                p.AddTableCell(pdfTable, hjSum50Qt.ToString().ConvertToJe(), 1, 1, 2, 5, fContent1, null);
            }
            // As in the summary, the table is added and the page break placed before the chapter
            // goes to the document.
            chapter.Add(pdfTable);
            chapter.NewPage();
            p.PdfDocument.Add(chapter);
        }
    }
}
