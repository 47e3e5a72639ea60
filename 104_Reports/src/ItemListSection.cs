/*
 * Writes a section with a six-column table that has one row for every node a single selection over
 * cache.doc_temp returns, with no filtering. After the heading and the name-and-number line,
 * CreateTable adds the header. Each node's attributes then fill a row, and the table is added to
 * the section before a new page.
 */
using System.Data;
using System.Xml;
using System.Runtime.CompilerServices;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Text;

using Alvorio.ZTB.Core;

class ItemListSection
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    static PdfPTable CreateTable(PDFGenerate pdf)
    {
        pdf.SetFont(ResourceHolder.Labels.GetString(0), 9f, 1);
        float[] floatColWidths = { 1f, 5f, 5f, 2f, 2f, 2f };
        PdfPTable table = pdf.CreatePDFTable(6, floatColWidths);
        // The header row repeats on every page the table spans. The widths sum to 17, giving the
        // two wide columns 5/17 each.
        table.HeaderRows = 1;
        pdf.AddToCell2(ResourceHolder.Labels.GetString(8));
        pdf.AddToCell2(ResourceHolder.Labels.GetString(2536));
        pdf.AddToCell2(ResourceHolder.Labels.GetString(93122));
        pdf.AddToCell2(ResourceHolder.Labels.GetString(34));
        pdf.AddToCell2(ResourceHolder.Labels.GetString(93578));
        pdf.AddToCell2(ResourceHolder.Labels.GetString(4718));

        return table;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteItemSection(PDFGenerate pdf, ElvaLio.GlobalCache cache)
    {
        Section section_dlr = pdf.CreateSection(ResourceHolder.Labels.GetString(2560), 1, cache.chap);
        pdf.SetFont(ResourceHolder.Labels.GetString(0), 18f, 1);
        pdf.AddInSection(pdf.CreateParagraph(1, ResourceHolder.Labels.GetString(2560)), section_dlr);
        pdf.SetFont(ResourceHolder.Labels.GetString(0), 9f);
        Phrase phrase1 = pdf.CreatePhrase(ResourceHolder.Labels.GetString(136));

        var temp = ResourceHolder.Labels.GetString(10740);
        var temp2 = ResourceHolder.Labels.GetString(10746);
        Chunk chunk1 = pdf.CreateChunk(cache.strDwgcMC + temp + cache.strDwgcBH + temp2);
        pdf.AddInSection(pdf.AddChunk(phrase1, chunk1), section_dlr);

        PdfPTable table = CreateTable(pdf);
        pdf.SetFont(ResourceHolder.Labels.GetString(0), 9f);

        // Every selected node becomes a row; if the selection is empty, only the header is
        // written. The first column comes from an attribute, not from a counter.
        XmlNodeList nodeList = cache.doc_temp.SelectNodes(ResourceHolder.Labels.GetString(153902));
        for (int i = 0; i < nodeList.Count; i++)
        {
            XmlNode node = nodeList[i];
            XmlElement element = (XmlElement)node;
            // Each row writes six cells: four through AddToCell2 and two right-aligned amounts
            // passed through ConvertJE, matching the six columns.
            pdf.AddToCell2(element.GetAttribute(ResourceHolder.Labels.GetString(230)));
            pdf.AddToCell2(element.GetAttribute(ResourceHolder.Labels.GetString(238)));
            pdf.AddToCell2(element.GetAttribute(ResourceHolder.Labels.GetString(3108)));
            pdf.AddToCell2(element.GetAttribute(ResourceHolder.Labels.GetString(246)));
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceHolder.Labels.GetString(254))), 1, 1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceHolder.Labels.GetString(4522))), 1, 1);
        }
        pdf.AddInSection(table, section_dlr);
        pdf.NewSectionPage(section_dlr);
    }
}
