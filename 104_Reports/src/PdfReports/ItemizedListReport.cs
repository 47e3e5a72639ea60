/*
 * Adds a section under globalCache.chap containing a title paragraph, a line made of a looked-up
 * label followed by globalCache.strDwgcMC, and a nine-column table of priced entries read from
 * globalCache.doc_temp. CreateHeaderTable makes the table and its header row. WriteCsxm1 then
 * appends cells in row order from two XML sources, numbering them with one shared counter and
 * summing prices into a total row. Only after every cell is added is the table placed into the
 * section and NewSectionPage called.
 */
namespace PdfReports
{
    using System;
    using System.Xml;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using System.Runtime.CompilerServices;
    using iTextSharp.text.pdf;
    using ElvaLio;

    public class ItemizedListReport
    {
        /// <summary>
        /// Creates the nine-column table with the second column four times the first and marks one
        /// header row, which iTextSharp repeats on each page the table spans; the nine header
        /// cells, the last blank, fill that row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(LocalizedStrings.StringLookup.l29Qe7kagr(910), 10f, 1);
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(918));
            pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(926));
            pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(20640));
            pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(20654));
            pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(20668));
            pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(20682));
            pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(20696));
            pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(20710));
            pdfGenerate.AddToCell2("");
            return table;
        }

        /// <summary>
        /// Cells are added without naming a table, so they must follow CreateHeaderTable; each
        /// entry adds nine cells (number, name, price, six blanks) to stay aligned with the header.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection(LocalizedStrings.StringLookup.l29Qe7kagr(20724), 1, globalCache.chap);
            pdfGenerate.SetFont(LocalizedStrings.StringLookup.l29Qe7kagr(1238), 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, LocalizedStrings.StringLookup.l29Qe7kagr(20724)), section);
            pdfGenerate.SetFont(LocalizedStrings.StringLookup.l29Qe7kagr(1238), 12f, 1);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(LocalizedStrings.StringLookup.l29Qe7kagr(982));
            pdfGenerate.SetFont(LocalizedStrings.StringLookup.l29Qe7kagr(9256), 12f);
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            iTextSharp.text.pdf.PdfPTable head = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(LocalizedStrings.StringLookup.l29Qe7kagr(910), 10f);
            // If nothing matches, node is null and node.ChildNodes throws; every child must also
            // be an element, or the cast below fails.
            XmlNode node = globalCache.doc_temp.SelectSingleNode(LocalizedStrings.StringLookup.l29Qe7kagr(20752));
            int index = 1; decimal price = 0M, total = 0M;
            foreach (XmlNode node2 in node.ChildNodes)
            {
                XmlElement element = (XmlElement) node2;
                // A child becomes a row only when both attributes equal their looked-up values.
                if (element.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(12430)) == LocalizedStrings.StringLookup.l29Qe7kagr(4066) && element.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(20790)) == LocalizedStrings.StringLookup.l29Qe7kagr(20800))
                {
                    pdfGenerate.AddToCell2((index++).ToString());
                    pdfGenerate.AddToCell2(element.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1724)));
                    // An empty price is replaced by a looked-up default before conversion; other
                    // text that is not a decimal throws FormatException.
                    price = Convert.ToDecimal(element.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364)) == "" ? LocalizedStrings.StringLookup.l29Qe7kagr(1654) : element.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364)));
                    // The total adds unrounded prices and is rounded once at the end, while each
                    // row shows its price rounded to two places away from zero: two prices of
                    // 1.005 each show 1.01, but the total shows 2.01.
                    total += price;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
            }
            XmlNode node3 = globalCache.doc_temp.SelectSingleNode(LocalizedStrings.StringLookup.l29Qe7kagr(20810));
            foreach (XmlNode node4 in node3.ChildNodes)
            {
                XmlElement element = (XmlElement) node4;
                string type = element.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(12812));
                // The length check keeps Substring(0, 1) from throwing; a type qualifies when its
                // first character equals the looked-up string but the whole value does not.
                if (type.Length > 0 && type.Substring(0, 1) == LocalizedStrings.StringLookup.l29Qe7kagr(1422) && type != LocalizedStrings.StringLookup.l29Qe7kagr(1422))
                {
                    // index carries on from the first loop, so numbering runs continuously across
                    // both sources.
                    pdfGenerate.AddToCell2((index++).ToString());
                    pdfGenerate.AddToCell2(element.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(12856)));
                    price = Convert.ToDecimal(element.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(12848)) == "" ? LocalizedStrings.StringLookup.l29Qe7kagr(1654) : element.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(12848)));
                    total += price;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
            }
            // The total row comes after both loops; the table is added to the section only once it
            // is complete.
            pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(1520), 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(head, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
