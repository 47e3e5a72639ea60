/*
 * Adds a section under globalCache.chap listing matching items from globalCache.doc_temp in a
 * six-column table, followed by a total row. CreateHeaderTable builds the table and its header row
 * first, and WriteItems then appends six cells per item, so the call order decides where cells
 * land. Each row's amount is rounded before it is added to the total, so the total equals the sum
 * of the amounts shown.
 */
namespace PdfReports2
{
    using System;
    using System.Xml;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using System.Runtime.CompilerServices;
    using iTextSharp.text.pdf;
    using ElvaLio;

    internal class BillOfQuantitiesReport
    {
        /// <summary>
        /// Six header cells fill one row of the six-column table; HeaderRows = 1 makes iTextSharp
        /// repeat that row on each page the table spans.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(LocalizedStrings.StringLookup.l29Qe7kagr(910), 9f, 1);
            float[] widths = new float[] { 2f, 3f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(918));
            pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(18956));
            pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(1732));
            pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(16164));
            pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(16184));
            pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(20348));
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteItems(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection(LocalizedStrings.StringLookup.l29Qe7kagr(20614), 1, globalCache.chap);
            pdfGenerate.SetFont(LocalizedStrings.StringLookup.l29Qe7kagr(910), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, LocalizedStrings.StringLookup.l29Qe7kagr(20614)), section);
            pdfGenerate.SetFont(LocalizedStrings.StringLookup.l29Qe7kagr(910), 9f);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(LocalizedStrings.StringLookup.l29Qe7kagr(982));
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            iTextSharp.text.pdf.PdfPTable head = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(LocalizedStrings.StringLookup.l29Qe7kagr(910), 9f);
            // SelectNodes returns matches in document order; with none, only the total row is
            // written, built from 0.
            XmlNodeList _bills = globalCache.doc_temp.SelectNodes(LocalizedStrings.StringLookup.l29Qe7kagr(20386));
            decimal singlePrice = 0M, quantities = 0M, total = 0M;
            int index = 1;
            for (int i = 0; i < _bills.Count; i++)
            {
                XmlNode _bill = _bills[i];
                XmlElement _billElement = (XmlElement) _bill;
                // Only nodes whose type attribute equals the looked-up value become rows, and each
                // selected node must be an element for the cast.
                if (_billElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(12812)) == LocalizedStrings.StringLookup.l29Qe7kagr(20632))
                {
                    pdfGenerate.AddToCell2((index++).ToString());
                    // The description joins two attributes with no separator and is left-aligned.
                    pdfGenerate.AddToCell2_Left(_billElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(20428)) + _billElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(2210)), 1, 1);
                    pdfGenerate.AddToCell2(_billElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1732)));
                    // An empty price or quantity falls back to a looked-up default before
                    // conversion; non-numeric text throws FormatException.
                    singlePrice = Convert.ToDecimal(_billElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740)) == "" ? LocalizedStrings.StringLookup.l29Qe7kagr(1654) : _billElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740)));
                    quantities = Convert.ToDecimal(_billElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(6770)) == "" ? LocalizedStrings.StringLookup.l29Qe7kagr(1654) : _billElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(6770)));
                    // Each line amount is rounded to two places away from zero before summing: 3 ×
                    // 0.335 = 1.005 becomes 1.01, and 1.01 is what is added and shown.
                    total += Math.Round(quantities* singlePrice, 2, System.MidpointRounding.AwayFromZero);
                    // These two cells show the raw attribute text, not the converted numbers, so
                    // an empty attribute shows blank even though the default fed the amount.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_billElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_billElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(6770))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantities * singlePrice, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }
            // The label cell and the total cell after it make up the table's last row.
            pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(1520), 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(head, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
