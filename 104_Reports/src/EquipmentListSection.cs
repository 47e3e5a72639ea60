/*
 * Writes a section that lists items gathered from a tree of nodes in the cache's temp document, in
 * a seven-column table. WriteEquipmentSection writes the heading and a line built from the cache's
 * name and number fields, builds the header through CreateTable and resets the static counter. It
 * calls WriteRows only when the root element's attribute matches. WriteRows walks the tree
 * recursively and writes one numbered row for each item that passes two attribute checks.
 */
using System.Data;
using System.Xml;
using System.Collections;
using System.Runtime.CompilerServices;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Text;

using Alvorio.ZTB.Core;

class EquipmentListSection
{
    //序号
    static int nXH = 1;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static PdfPTable CreateTable(PDFGenerate pdf)
    {
        pdf.SetFont(ResourceHolder.Labels.GetString(0), 9f, 1);
        float[] floatColWidths = { 1f, 6f, 2f, 2f, 2f, 2f, 2f };
        PdfPTable table = pdf.CreatePDFTable(7, floatColWidths);
        // HeaderRows = 1 makes the first row repeat on every page the table spans. The widths sum
        // to 17, so the second column gets 6/17 of the width.
        table.HeaderRows = 1;
        pdf.AddToCell2(ResourceHolder.Labels.GetString(8));
        pdf.AddToCell2(ResourceHolder.Labels.GetString(1930));
        pdf.AddToCell2(ResourceHolder.Labels.GetString(34));
        pdf.AddToCell2(ResourceHolder.Labels.GetString(42));
        pdf.AddToCell2(ResourceHolder.Labels.GetString(4718));
        pdf.AddToCell2(ResourceHolder.Labels.GetString(10046));
        pdf.AddToCell2(ResourceHolder.Labels.GetString(98));

        return table;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteEquipmentSection(PDFGenerate pdf, ElvaLio.GlobalCache cache)
    {
        Section section_cy = pdf.CreateSection(ResourceHolder.Labels.GetString(92582), 1, cache.chap);
        pdf.SetFont(ResourceHolder.Labels.GetString(0), 18f, 1);
        pdf.AddInSection(pdf.CreateParagraph(1, ResourceHolder.Labels.GetString(92582)), section_cy);
        pdf.SetFont(ResourceHolder.Labels.GetString(0), 9f);
        Phrase phrase1 = pdf.CreatePhrase(ResourceHolder.Labels.GetString(136));
        var temp = ResourceHolder.Labels.GetString(10740);
        var temp2 = ResourceHolder.Labels.GetString(10746);
        // The chunk joins the name field, a label, the number field and another label, and is
        // appended after the opening phrase.
        Chunk chunk1 = pdf.CreateChunk(cache.strDwgcMC + temp + cache.strDwgcBH + temp2);
        pdf.AddInSection(pdf.AddChunk(phrase1, chunk1), section_cy);

        PdfPTable table = CreateTable(pdf);
        pdf.SetFont(ResourceHolder.Labels.GetString(0), 9f);
        // nXH is static and shared by every recursion level of WriteRows. Resetting it here makes
        // each section start its numbering at 1 instead of continuing from a previous call.
        nXH = 1;
        XmlNode node = cache.ReadNode_Temp(ResourceHolder.Labels.GetString(92274));
        ArrayList arrListFilter = new ArrayList();
        XmlElement element = (XmlElement)node;
        // When this attribute does not match, no rows are written and the table holds only its
        // header.
        if (element.GetAttribute(ResourceHolder.Labels.GetString(4434)) == ResourceHolder.Labels.GetString(1848))
        {
            WriteRows(pdf, cache, arrListFilter, node);
        }
        pdf.AddInSection(table, section_cy);
        pdf.NewSectionPage(section_cy);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void WriteRows(PDFGenerate pdf, ElvaLio.GlobalCache cache, ArrayList arrListFilter, XmlNode parentNode)
    {
        // Child nodes are processed first, depth-first, so rows from nested nodes appear before
        // this node's own items, and the counter carries through.
        foreach (XmlNode cNode in parentNode.SelectNodes(ResourceHolder.Labels.GetString(15474)))
        {
            WriteRows(pdf, cache, arrListFilter, cNode);
        }
        foreach (XmlNode cNode in parentNode.SelectNodes(ResourceHolder.Labels.GetString(4362)))
        {
            XmlElement element = (XmlElement)cNode;
            // Both attributes must equal their labels. Any other item is skipped without advancing
            // nXH.
            if (element.GetAttribute(ResourceHolder.Labels.GetString(93400)) == ResourceHolder.Labels.GetString(3096) &&
                element.GetAttribute(ResourceHolder.Labels.GetString(93412)) == ResourceHolder.Labels.GetString(2116))
            {
                // Each row writes seven cells to match the seven columns; the last cell is left
                // empty.
                pdf.AddToCell2((nXH++).ToString());
                pdf.AddToCell2_Left(element.GetAttribute(ResourceHolder.Labels.GetString(238)), 1, 1);
                pdf.AddToCell2(element.GetAttribute(ResourceHolder.Labels.GetString(246)));
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceHolder.Labels.GetString(254))), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceHolder.Labels.GetString(4522))), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceHolder.Labels.GetString(2052))), 1, 1);
                pdf.AddToCell2_Left("", 1, 1);
            }
        }
    }
}
