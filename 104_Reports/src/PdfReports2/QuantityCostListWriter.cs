/*
 * Builds one report section: a large title, a caption line made from two cached values, and a
 * three-column table with one row per node that an XPath query selects from the cached temporary
 * document, ending in a total row. CreateTable writes the header cells first, and WriteQtxm then
 * resets the font before the body rows. Amounts are summed as decimal, while each amount cell
 * shows the attribute's own text.
 */
namespace PdfReports2
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog2;
    using StringResources;
    using System;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class QuantityCostListWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringTable.GetString(0), 9f, 1);
            float[] widths = new float[] { 1f, 4f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(3, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row, which holds the three header
            // cells written next, at the top of every page the table runs onto.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringTable.GetString(8));
            pdfGenerate.AddToCell2(StringTable.GetString(16));
            pdfGenerate.AddToCell2(StringTable.GetString(66));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList list;
            Section section = pdfGenerate.CreateSection(StringTable.GetString(14676), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(14676)), section);
            pdfGenerate.SetFont(StringTable.GetString(0), 9f);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pdfGenerate.CreatePhrase(StringTable.GetString(108)), pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(122) + globalCache.strDwgcBH + StringTable.GetString(128))), section);
            PdfPTable table2 = CreateTable(pdfGenerate);
            // The font is reset here because CreateTable left the 9-point style-1 header font in
            // place; without this line the body cells would use the header font.
            pdfGenerate.SetFont(StringTable.GetString(0), 9f);
            list = globalCache.doc_temp.SelectNodes(StringTable.GetString(4786));
            decimal total = new decimal();
            for (int i = 0; i < list.Count; i++)
            {
                XmlNode node = list[i];
                // The explicit cast throws InvalidCastException if the query selects a node that
                // is not an element.
                XmlElement element = (XmlElement) node;
                pdfGenerate.AddToCell2(element.GetAttribute(StringTable.GetString(622)));
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.GetString(194)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.GetString(234))), 1, 1);
                // GetAttribute returns an empty string for a missing attribute, so an empty or
                // missing amount is replaced by a fallback table string before parsing. A
                // non-numeric value makes Convert.ToDecimal throw and stops the report. The
                // displayed cell still gets the raw text.
                total += Convert.ToDecimal(element.GetAttribute(StringTable.GetString(234)) == "" ? StringTable.GetString(242) : element.GetAttribute(StringTable.GetString(234)));
            }
            pdfGenerate.AddToCell2(StringTable.GetString(248), 1, 2);
            // The total is rounded half away from zero, so 12.345 prints as 12.35 rather than the
            // 12.34 that banker's rounding gives.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(table2, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
