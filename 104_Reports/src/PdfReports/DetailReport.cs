/*
 * Builds a titled section under the cached chapter that lists detail rows from the cached XML
 * document in a seven-column PDF table, closed by a rounded total. CreateDetailTable makes the
 * table and its header row, and WriteDetailSection fills one body row per selected element. Body
 * cells are added through the PDFGenerate instance rather than to the returned table, so rows must
 * be written after CreateDetailTable and before the table is added to the section. The amount
 * column is both shown per row and summed into a decimal total for the footer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace PdfReports
{
    public class DetailReport
    {
        /// <summary>
        /// Returns a seven-column table with its header row already filled; the caller appends body
        /// rows and the footer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateDetailTable(PDFGenerate o)
        {
            // Relative column widths: the 15 units split so the first column gets 1/15 of the
            // table width, the second 4/15, and each of the other five 2/15.
            float[] s = new float[]
            {
                1f,
                4f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(7, s);
            // Marks the first row as a header, which iTextSharp repeats at the top of each page
            // the table runs onto.
            pdfPTable.HeaderRows = 1;
            // The header texts are added in the same column order that each body row in
            // WriteDetailSection uses.
            o.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
            o.AddToCell2(StringResources.StringTable.VG969pDU4y(135436));
            o.AddToCell2(StringResources.StringTable.VG969pDU4y(133856));
            o.AddToCell2(StringResources.StringTable.VG969pDU4y(142680));
            o.AddToCell2(StringResources.StringTable.VG969pDU4y(142698));
            o.AddToCell2(StringResources.StringTable.VG969pDU4y(137036));
            o.AddToCell2(StringResources.StringTable.VG969pDU4y(1620));
            return pdfPTable;
        }
        /// <summary>
        /// Writes the heading, a label phrase with globalCache.strDwgcMC, then the table. If the
        /// query matches nothing, only the header and a zero total row are written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetailSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(142716), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(142716)), section);
			pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
            Chunk textAsChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, textAsChunk), section);
            PdfPTable pdfPTable = CreateDetailTable(pdfGenerate);

            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(142758));
            // Running total of the amount attribute over all rows, kept in decimal so the sum has
            // no binary rounding drift.
            decimal d = 0m;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                XmlElement xmlElement = (XmlElement)xmlNode;

                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(8)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(135436)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(133856)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(133130))), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(1620)), 1, 1);
                // An empty amount is replaced by a fallback string from the table before
                // conversion. Any other text that is not a number makes Convert.ToDecimal throw,
                // which stops the whole section.
                d += Convert.ToDecimal((!(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(133130)) == "")) ? xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(133130)) : StringResources.StringTable.VG969pDU4y(2130));
            }
            // The footer label spans three columns, so the total lands under the amount column: 3
            // + 1 + 3 blanks = 7 cells.
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(5256), 1, 3);
            // Rounding is away from zero, so a sum of 2.345 shows as 2.35 rather than the banker's
            // 2.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The table is added only after every row, so the section receives it complete.
            pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
        }
    }
}
