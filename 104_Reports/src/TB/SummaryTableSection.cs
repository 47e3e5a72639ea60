/*
 * Writes one report section: a large title, a line joining two project values from globalCache,
 * and a three-column table. The table has one row per XML element selected from
 * globalCache.doc_temp, then a closing total row. The cell calls pass no table, so they rely on
 * the table pdfGenerate last created. The font is therefore set before each block, and cells are
 * added strictly in row order.
 */
namespace TB
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    using System;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class SummaryTableSection
    {
        /// <summary>
        /// Creates the three-column table and fills its single header row. Callers must add body
        /// cells in multiples of three, or each row after that shifts across columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9f, 1);
            float[] widths = new float[] { 1f, 4f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(3, widths);
            // Marks the first row as a header, which iTextSharp repeats at the top of each page
            // the table spans.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2178));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(13928));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2220));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(Resources.StringLookup.GetString(14980), 1, globalCache.chap);
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringLookup.GetString(14980)), section);
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringLookup.GetString(2300));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Resources.StringLookup.GetString(2314) + globalCache.strDwgcBH + Resources.StringLookup.GetString(2320));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            // Switches back to the 9pt font with no style argument, so body rows do not inherit
            // the header style set in CreateHeaderTable.
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9f);
            decimal total = 0m;
            XmlNodeList itemNodes = globalCache.doc_temp.SelectNodes(Resources.StringLookup.GetString(70108));
            for (int i = 0; i < itemNodes.Count; i++)
            {
                XmlNode node = itemNodes[i];
                // The XPath must select elements only; any other node type fails this cast.
                XmlElement element = (XmlElement)node;
                pdfGenerate.AddToCell2(element.GetAttribute(Resources.StringLookup.GetString(2736)));
                pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringLookup.GetString(2744)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringLookup.GetString(2668))), 1, 1);
                // Sums the raw attribute text rather than the ConvertJE display value. An empty
                // attribute is replaced by looked-up string 2380, and any other non-numeric text
                // makes Convert.ToDecimal throw.
                total += Convert.ToDecimal(element.GetAttribute(Resources.StringLookup.GetString(2668)) == "" ? Resources.StringLookup.GetString(2380) : element.GetAttribute(Resources.StringLookup.GetString(2668)));
            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(3116));
            // The total is rounded once, at the end, half away from zero: items 1.004 and 2.001
            // sum to 3.005, which is shown as 3.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
