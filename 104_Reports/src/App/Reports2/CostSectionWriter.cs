/*
 * Builds one PDF report section: a section in globalCache.chap with a large title, a line that
 * joins globalCache.strDwgcMC and strDwgcBH with fixed strings, and a six-column table.
 * CreateHeaderTable writes the header row, then WriteCbrJgzs adds one six-cell row per element
 * selected from globalCache.doc_temp, followed by closing total rows. Cells are added through
 * pdfGenerate calls rather than on the table object, so the order of the calls decides each cell's
 * column. SetFont changes a setting held by pdfGenerate that the calls after it draw on.
 */
namespace App.Reports2;

using Alvorio.ZTB.Core;
using ElvaLio;
using Resources;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

public class CostSectionWriter
{
    /// <summary>
    /// Sets the font with style argument 1 and makes a six-column table weighted 1:4:2:2:2:2. It
    /// then writes exactly six header cells, which is one row. HeaderRows = 1 makes iTextSharp
    /// repeat that row at the top of each page the table spans. The header font is still set on
    /// return, so callers must reset it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate pdf)
    {
        pdf.SetFont(StringTable.kuuppCnvBT(320), 9f, 1);
        float[] widths = new float[6] { 1f, 4f, 2f, 2f, 2f, 2f };
        iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(6, widths);
        table.HeaderRows = 1;
        pdf.AddToCell2(StringTable.kuuppCnvBT(328));
        pdf.AddToCell2(StringTable.kuuppCnvBT(702));
        pdf.AddToCell2(StringTable.kuuppCnvBT(722));
        pdf.AddToCell2(StringTable.kuuppCnvBT(736));
        pdf.AddToCell2(StringTable.kuuppCnvBT(756));
        pdf.AddToCell2(StringTable.kuuppCnvBT(412));
        return table;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteCbrJgzs(PDFGenerate pdfGenerate, GlobalCache globalCache)
    {
        iTextSharp.text.Section section = pdfGenerate.CreateSection(StringTable.kuuppCnvBT(776), 1, globalCache.chap);
        pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 18f, 1);
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.kuuppCnvBT(842)), section);
        pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 9f);
        iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(StringTable.kuuppCnvBT(516));
        iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.kuuppCnvBT(84) + globalCache.strDwgcBH + StringTable.kuuppCnvBT(90));
        pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
        iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdfGenerate);
        // Switches back to 9pt without style 1, because CreateHeaderTable left the header style
        // active.
        pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 9f);
        // Stays zero, and the total rows are skipped, when the query selects nothing.
        decimal grandTotal = default(decimal);
        XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.kuuppCnvBT(910));
        if (xmlNodeList.Count > 0)
        {
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode node = xmlNodeList[i];
                // The cast throws InvalidCastException if the query selects attributes or text
                // nodes.
                XmlElement element = (XmlElement)node;
                // This is not a running sum: every pass reassigns grandTotal from the same node
                // returned by ReadNode, so it ends as that one attribute's value. An empty value
                // is swapped for a fallback string before conversion, and a missing attribute
                // throws NullReferenceException.
                grandTotal = Convert.ToDecimal((globalCache.ReadNode(StringTable.kuuppCnvBT(974)).Attributes[StringTable.kuuppCnvBT(1050)].Value == "") ? StringTable.kuuppCnvBT(688) : globalCache.ReadNode(StringTable.kuuppCnvBT(974)).Attributes[StringTable.kuuppCnvBT(1050)].Value);
                pdfGenerate.AddToCell2(element.GetAttribute(StringTable.kuuppCnvBT(1060)));
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.kuuppCnvBT(1068)) + StringTable.kuuppCnvBT(1076) + element.GetAttribute(StringTable.kuuppCnvBT(1082)), 1, 1);
                // Convert.ToDecimal parses with the current culture and throws FormatException on
                // non-numeric text.
                decimal amount = Convert.ToDecimal((element.GetAttribute(StringTable.kuuppCnvBT(1094)) == "") ? StringTable.kuuppCnvBT(688) : element.GetAttribute(StringTable.kuuppCnvBT(1094)));
                // Rounds to three places with midpoints away from zero, so 2.0005 becomes 2.001
                // and -2.0005 becomes -2.001.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // These two attributes reach ConvertJE unparsed and unrounded.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.kuuppCnvBT(1104))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.kuuppCnvBT(1112))), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.kuuppCnvBT(476)), 1, 1);
            }
            // Total row: an empty first cell, a label, the rounded grandTotal, and three empties
            // to fill the six columns.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(1120));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(grandTotal, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // This row makes five calls, so it fills six columns only if the 1, 2 arguments widen
            // this cell by one column.
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(1134), 1, 2);
            pdfGenerate.AddToCell2_Right(StringTable.kuuppCnvBT(1142), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
        }
        // The table is added even when there are no rows, leaving a header-only table.
        pdfGenerate.AddInSection(table, section);
        pdfGenerate.NewSectionPage(section);
    }
}
