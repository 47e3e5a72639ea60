/*
 * Writes one PDF section that lists the XML elements returned by globalCache.ReadNodes as rows of
 * a seven-column table, under a heading and a line naming globalCache.strDwgcMC. Each element
 * yields seven cells in a fixed order: three attributes, its amount, two empty cells and one more
 * attribute. The amounts are summed for a footer row. CreateTable must run before the loop,
 * because header and row cells go through the same pdfGenerate calls. The table is added to the
 * section only after the footer.
 */
namespace PdfReports4;

using System.Runtime.CompilerServices;
using StringResources;
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text.pdf;

public class XmlListReportWriter {

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static PdfPTable CreateTable(PDFGenerate pdf) {
        pdf.SetFont(StringLookup.GetString(48), 9);
        var widths = new float[] { 1, 3, 3, 2, 2, 2, 2 };
        var table = pdf.CreatePDFTable(7, widths);
        table.HeaderRows = 1;
        pdf.AddToCell2(StringLookup.GetString(56));
        pdf.AddToCell2(StringLookup.GetString(12928));
        pdf.AddToCell2(StringLookup.GetString(7484));
        pdf.AddToCell2(StringLookup.GetString(13664));
        pdf.AddToCell2(StringLookup.GetString(13682));
        pdf.AddToCell2(StringLookup.GetString(4184));
        pdf.AddToCell2(StringLookup.GetString(126));
        return table;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteXmlListSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache) {
        var section = pdfGenerate.CreateSection(StringLookup.GetString(13700), 1, globalCache.chap);
        pdfGenerate.SetFont(StringLookup.GetString(48), 18, 1);
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringLookup.GetString(13700)), section);
        pdfGenerate.SetFont(StringLookup.GetString(48), 9);
        var titlePhrase = pdfGenerate.CreatePhrase(StringLookup.GetString(242));
        var nameChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
        pdfGenerate.AddInSection(pdfGenerate.AddChunk(titlePhrase, nameChunk), section);
        var table = CreateTable(pdfGenerate);
        var nodes = globalCache.ReadNodes(StringLookup.GetString(13962));
        decimal total = 0;
        for (int i = 0; i < nodes.Count; i++) {
            XmlNode node = nodes[i];
            // The cast throws InvalidCastException if the list holds a node that is not an
            // element. GetAttribute returns an empty string for a missing attribute, so absent
            // values print as blank cells.
            XmlElement element = (XmlElement)node;
            pdfGenerate.AddToCell2(element.GetAttribute(StringLookup.GetString(7002)));
            pdfGenerate.AddToCell2_Left(element.GetAttribute(StringLookup.GetString(3204)));
            pdfGenerate.AddToCell2_Left(element.GetAttribute(StringLookup.GetString(13066)));
            // A missing or empty amount attribute is parsed from a lookup string instead, because
            // Convert.ToDecimal rejects empty text. The amount cell on the next line still shows
            // the raw attribute text, unrounded.
            total += Convert.ToDecimal(element.GetAttribute(StringLookup.GetString(4580)) == "" ? StringLookup.GetString(510) : element.GetAttribute(StringLookup.GetString(4580)));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringLookup.GetString(4580))));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(element.GetAttribute(StringLookup.GetString(3298)));
        }
        pdfGenerate.AddToCell2(StringLookup.GetString(344), 1, 3);
        // Only the total is rounded, to two places with halves going away from zero, so 10.125
        // prints as 10.13. The three empty cells after it complete the footer row.
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()));
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddInSection(table, section);
        pdfGenerate.NewSectionPage(section);
    }

}
