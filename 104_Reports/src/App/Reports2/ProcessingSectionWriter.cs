/*
 * Builds a PDF section with a title, a line that joins globalCache.strDwgcMC and strDwgcBH, and a
 * six-column table with one row per element selected from globalCache.doc_temp. Both public
 * writers share CreateHeaderTable, the title entry and the XPath query, and they emit the same six
 * cells in the same order. They differ only in the fifth column: WriteClzg parses it and rounds it
 * to three places, while WriteClzgNew passes the attribute text through unchanged. Neither writer
 * adds a total row.
 */
namespace App.Reports2;

using Alvorio.ZTB.Core;
using ElvaLio;
using Resources;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

public class ProcessingSectionWriter
{
    /// <summary>
    /// Sets style 1 and makes six columns weighted 2:2:5:2:2:2, so the third column, which holds
    /// concatenated text, gets 5 of 15 units, a third of the width. HeaderRows = 1 repeats the six
    /// header cells on every page.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate pdf)
    {
        pdf.SetFont(StringTable.kuuppCnvBT(320), 9f, 1);
        float[] widths = new float[6] { 2f, 2f, 5f, 2f, 2f, 2f };
        iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(6, widths);
        table.HeaderRows = 1;
        pdf.AddToCell2(StringTable.kuuppCnvBT(328));
        pdf.AddToCell2(StringTable.kuuppCnvBT(1550));
        pdf.AddToCell2(StringTable.kuuppCnvBT(1562));
        pdf.AddToCell2(StringTable.kuuppCnvBT(360));
        pdf.AddToCell2(StringTable.kuuppCnvBT(1184));
        pdf.AddToCell2(StringTable.kuuppCnvBT(384));
        return table;
    }

    /// <summary>
    /// Unlike WriteClzg, this writer does not parse the fifth column, so empty or non-numeric text
    /// reaches ConvertJE as it is and is not rounded.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteClzgNew(PDFGenerate pdfGenerate, GlobalCache globalCache)
    {
        // One table entry names both the section and its title paragraph.
        iTextSharp.text.Section section = pdfGenerate.CreateSection(StringTable.kuuppCnvBT(1598), 1, globalCache.chap);
        pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 18f, 1);
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.kuuppCnvBT(1598)), section);
        pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 9f);
        iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(StringTable.kuuppCnvBT(516));
        iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.kuuppCnvBT(84) + globalCache.strDwgcBH + StringTable.kuuppCnvBT(90));
        pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
        iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdfGenerate);
        // Switches back to 9pt without style 1, because CreateHeaderTable left the header style
        // active.
        pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 9f);
        XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.kuuppCnvBT(1632));
        // With no matches the loop does not run, and the table keeps only its header row.
        for (int i = 0; i < xmlNodeList.Count; i++)
        {
            XmlNode node = xmlNodeList[i];
            XmlElement element = (XmlElement)node;
            pdfGenerate.AddToCell2(element.GetAttribute(StringTable.kuuppCnvBT(1060)));
            pdfGenerate.AddToCell2(element.GetAttribute(StringTable.kuuppCnvBT(1672)));
            // The third column joins two attributes around a fixed string into one left-aligned
            // cell.
            pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.kuuppCnvBT(1068)) + StringTable.kuuppCnvBT(1076) + element.GetAttribute(StringTable.kuuppCnvBT(1082)), 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute(StringTable.kuuppCnvBT(444)));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.kuuppCnvBT(452))), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.kuuppCnvBT(460))), 1, 1);
        }
        pdfGenerate.AddInSection(table, section);
        pdfGenerate.NewSectionPage(section);
    }

    /// <summary>
    /// Same layout, query and cell order as WriteClzgNew; only the fifth cell is computed
    /// differently.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
    {
        iTextSharp.text.Section section = pdfGenerate.CreateSection(StringTable.kuuppCnvBT(1598), 1, globalCache.chap);
        pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 18f, 1);
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.kuuppCnvBT(1598)), section);
        pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 9f);
        iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(StringTable.kuuppCnvBT(516));
        iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.kuuppCnvBT(84) + globalCache.strDwgcBH + StringTable.kuuppCnvBT(90));
        pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
        iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdfGenerate);
        pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 9f);
        XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.kuuppCnvBT(1632));
        for (int i = 0; i < xmlNodeList.Count; i++)
        {
            XmlNode node = xmlNodeList[i];
            XmlElement element = (XmlElement)node;
            pdfGenerate.AddToCell2(element.GetAttribute(StringTable.kuuppCnvBT(1060)));
            pdfGenerate.AddToCell2(element.GetAttribute(StringTable.kuuppCnvBT(1672)));
            pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.kuuppCnvBT(1068)) + StringTable.kuuppCnvBT(1076) + element.GetAttribute(StringTable.kuuppCnvBT(1082)), 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute(StringTable.kuuppCnvBT(444)));
            // An empty attribute is replaced by a fallback string before Convert.ToDecimal.
            // Non-numeric text still throws FormatException and stops the section.
            decimal amount = Convert.ToDecimal((element.GetAttribute(StringTable.kuuppCnvBT(452)) == "") ? StringTable.kuuppCnvBT(688) : element.GetAttribute(StringTable.kuuppCnvBT(452)));
            // For example, 12.3455 rounds to 12.346 because midpoints go away from zero, and
            // 12.3454 rounds to 12.345. The rounded value's ToString then goes to ConvertJE.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Both writers leave the sixth column unparsed.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.kuuppCnvBT(460))), 1, 1);
        }
        // The table is attached only after all rows have been written.
        pdfGenerate.AddInSection(table, section);
        pdfGenerate.NewSectionPage(section);
    }
}
