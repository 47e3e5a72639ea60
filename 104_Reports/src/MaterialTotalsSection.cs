/*
 * Writes a section with a three-column table that lists sub-elements of the qualifying children of
 * one node, followed by a total row. While writing rows it keeps a running decimal sum of one
 * attribute, rounds it once and prints it in the last row.
 */
using System;
using System.Data;
using System.Xml;
using System.Runtime.CompilerServices;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Text;

using Alvorio.ZTB.Core;

class MaterialTotalsSection
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    static PdfPTable CreateTable(PDFGenerate pdf)
    {
        pdf.SetFont(ResourceHolder.Labels.GetString(0), 9f, 1);
        float[] floatColWidths = { 4f, 2f, 2f };
        PdfPTable table = pdf.CreatePDFTable(3, floatColWidths);
        // The header repeats on every page. Widths of 4:2:2 give the first column half the table
        // width.
        table.HeaderRows = 1;
        pdf.AddToCell2(ResourceHolder.Labels.GetString(1930));
        pdf.AddToCell2(ResourceHolder.Labels.GetString(14766));
        pdf.AddToCell2(ResourceHolder.Labels.GetString(98));
        return table;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteMaterialSection(PDFGenerate pdf, ElvaLio.GlobalCache cache)
    {
        Section section_fbr = pdf.CreateSection(ResourceHolder.Labels.GetString(92844), 1, cache.chap);
        pdf.SetFont(ResourceHolder.Labels.GetString(0), 18f, 1);
        pdf.AddInSection(pdf.CreateParagraph(1, ResourceHolder.Labels.GetString(92844)), section_fbr);
        pdf.SetFont(ResourceHolder.Labels.GetString(0), 9f);
        Phrase phrase1 = pdf.CreatePhrase(ResourceHolder.Labels.GetString(136));

        var temp = ResourceHolder.Labels.GetString(10740);
        var temp2 = ResourceHolder.Labels.GetString(10746);
        Chunk chunk1 = pdf.CreateChunk(cache.strDwgcMC + temp + cache.strDwgcBH + temp2);
        pdf.AddInSection(pdf.AddChunk(phrase1, chunk1), section_fbr);

        PdfPTable table = CreateTable(pdf);
        pdf.SetFont(ResourceHolder.Labels.GetString(0), 9f);

        // The node must exist in doc_temp. Each of its children is cast to XmlElement, so every
        // child must be an element.
        XmlNode node = cache.doc_temp.SelectSingleNode(ResourceHolder.Labels.GetString(92460));
        decimal sumdec;
        sumdec = 0;
        foreach (XmlNode item in node.ChildNodes)
        {
            XmlElement items = (XmlElement)item;
            // Only children whose attribute matches this label add rows and add to the sum.
            if (items.GetAttribute(ResourceHolder.Labels.GetString(4434)) == ResourceHolder.Labels.GetString(1918))
            {
                foreach (XmlElement subitems in item.SelectNodes(ResourceHolder.Labels.GetString(92860)))
                {
                    pdf.AddToCell2_Left(subitems.GetAttribute(ResourceHolder.Labels.GetString(153794)), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(subitems.GetAttribute(ResourceHolder.Labels.GetString(1376))), 1, 1);
                    // An empty attribute is replaced by a label before parsing. Convert.ToDecimal
                    // throws FormatException for text that is not a number in the current culture,
                    // which stops the section. The cell shows the raw text through ConvertJE,
                    // while the sum uses the parsed value.
                    sumdec += Convert.ToDecimal(subitems.GetAttribute(ResourceHolder.Labels.GetString(1376)) == "" ? ResourceHolder.Labels.GetString(322) : subitems.GetAttribute(ResourceHolder.Labels.GetString(1376)));
                    pdf.AddToCell2_Left(subitems.GetAttribute(ResourceHolder.Labels.GetString(290)), 1, 1);
                }
            }
        }
        // The total row fills all three columns: a label, the rounded sum and an empty cell.
        pdf.AddToCell2(ResourceHolder.Labels.GetString(1368));
        // Rounding happens once, at the end. With AwayFromZero, 12.345 becomes 12.35, whereas the
        // default banker's rounding would give 12.34.
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sumdec, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        pdf.AddToCell2("");
        pdf.AddInSection(table, section_fbr);
        pdf.NewSectionPage(section_fbr);
    }
}
