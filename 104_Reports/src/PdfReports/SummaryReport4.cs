/*
 * Writes a chapter that lists top-level elements from the cached XML with their child elements as
 * numbered sub-rows, in a five-column table with two amount columns. CreateSummaryTable builds the
 * header, whose last two columns sit under a shared heading through a nested table. WriteDxhz
 * fills the rows, sums both amounts over the top-level elements only, and ends with a rounded
 * totals row. The font is set to 9pt inside CreateSummaryTable, so header and body share that
 * size.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace PdfReports
{
    public class SummaryReport4
    {
        /// <summary>
        /// Returns a five-column table whose header row is three plain cells plus a nested table
        /// covering the last two columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateSummaryTable(PDFGenerate o)
        {
            o.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            float[] s = new float[]
            {
                1f,
                4f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(5, s);
            // The header row repeats on each page the table spans.
            pdfPTable.HeaderRows = 1;
            o.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
            o.AddToCell2(StringResources.StringTable.VG969pDU4y(142622));
            o.AddToCell2(StringResources.StringTable.VG969pDU4y(2280));
            // The nested header table has two equal columns, matching the two amount columns below
            // it.
            s = new float[]
            {
                2f,
                2f
            };
            PdfPTable pdfPTable2 = o.CreatePDFTable(s);
            // The group heading spans both nested columns; the two following cells become the
            // sub-headings under it.
            pdfPTable2.AddCell(o.CreateCell2(StringResources.StringTable.VG969pDU4y(237674), 1, 2));
            pdfPTable2.AddCell(o.CreateCell2(StringResources.StringTable.VG969pDU4y(237690)));
            pdfPTable2.AddCell(o.CreateCell2(StringResources.StringTable.VG969pDU4y(142400)));
            // Placing the nested table across two columns completes the five-column header: 3 + 2
            // = 5.
            o.AddToCell2(pdfPTable2, 1, 2);
            return pdfPTable;
        }
        /// <summary>
        /// Writes the chapter heading, a label phrase with globalCache.strXMMC, then one row per
        /// top-level element followed by its child rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter(StringResources.StringTable.VG969pDU4y(241786));
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(241786)), chapter);
			pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
            Chunk textAsChunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, textAsChunk), chapter);
            PdfPTable pdfPTable = CreateSummaryTable(pdfGenerate);
            decimal d = 0m;
            decimal d2 = 0m;
            // Numbers the top-level rows from 1; it advances only after a parent's children are
            // written.
            int num = 1;
            XmlNodeList xmlNodeList = globalCache.ReadNodes(StringResources.StringTable.VG969pDU4y(237760));
            // The foreach casts every returned node to XmlElement, so a non-element node throws
            // InvalidCastException.
            foreach (XmlElement xmlElement in xmlNodeList)
            {
                pdfGenerate.AddToCell2(num.ToString());
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(142622)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(197042))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(135776))), 1, 1);
                pdfGenerate.AddToCell2("");
                // Empty amounts convert through the table's fallback string; non-numeric text
                // throws and aborts the chapter.
                decimal d3 = Convert.ToDecimal((!(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(197042)) == "")) ? xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(197042)) : StringResources.StringTable.VG969pDU4y(2130));
                decimal d4 = Convert.ToDecimal((!(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(135776)) == "")) ? xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(135776)) : StringResources.StringTable.VG969pDU4y(2130));
                // Only parent amounts are summed; child rows are shown but never added to d or d2.
                d2 += d4;
                d += d3;
                // Sub-numbering restarts at 1 for each parent.
                int num2 = 1;
                foreach (XmlElement xmlElement2 in xmlElement.SelectNodes(StringResources.StringTable.VG969pDU4y(135752)))
                {
                    string str = num.ToString();
                    string str2 = StringResources.StringTable.VG969pDU4y(2062);
                    int subIndex = num2++;
                    // The label joins the parent number, a separator string and the child index,
                    // so the second parent's first child gets "2", the separator, then "1".
                    pdfGenerate.AddToCell2(str + str2 + subIndex.ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringResources.StringTable.VG969pDU4y(28766)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.VG969pDU4y(197042))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.VG969pDU4y(135776))), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                num++;
            }
            // The label spans two columns so the two totals fall under the amount columns, then
            // one blank fills the fifth column.
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(3872), 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            // AddInSection takes the chapter as the target section for the finished table.
            pdfGenerate.AddInSection(pdfPTable, chapter);
			pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
