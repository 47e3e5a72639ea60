/*
 * Writes one PDF section that flattens an XML tree, found under the node that globalCache.ReadNode
 * returns, into rows of a seven-column table. The elements that one XPath lookup string selects
 * under the root become rows. After each row, WriteChildRows applies the same XPath to that row's
 * node and recurses, so each descendant it reaches follows its parent in depth-first order. All
 * rows share the same seven-cell layout. Only the top-level amounts feed the footer total.
 */
namespace PdfReports4;

using System.Runtime.CompilerServices;
using StringResources;
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text.pdf;

public class XmlTreeReportWriter {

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
    public static void WriteXmlTreeSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache) {
        var section = pdfGenerate.CreateSection(StringLookup.GetString(13700), 1, globalCache.chap);
        pdfGenerate.SetFont(StringLookup.GetString(48), 18, 1);
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringLookup.GetString(13700)), section);
        pdfGenerate.SetFont(StringLookup.GetString(48), 9);
        var titlePhrase = pdfGenerate.CreatePhrase(StringLookup.GetString(242));
        var nameChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
        pdfGenerate.AddInSection(pdfGenerate.AddChunk(titlePhrase, nameChunk), section);
        var table = CreateTable(pdfGenerate);
        decimal total = 0;
        XmlNode root = globalCache.ReadNode(StringLookup.GetString(13852));
        foreach (XmlNode node in root.SelectNodes(StringLookup.GetString(13914))) {
            // The cast throws InvalidCastException if the XPath matches a node that is not an
            // element. A missing attribute comes back as an empty string and prints as a blank
            // cell.
            XmlElement element = (XmlElement)node;
            pdfGenerate.AddToCell2(element.GetAttribute(StringLookup.GetString(7002)));
            pdfGenerate.AddToCell2_Left(element.GetAttribute(StringLookup.GetString(3204)));
            pdfGenerate.AddToCell2_Left(element.GetAttribute(StringLookup.GetString(13066)));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringLookup.GetString(4580))));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(element.GetAttribute(StringLookup.GetString(3298)));
            // Child rows are written right after their parent, before the next top-level element,
            // and they never add to total. A top-level amount of 100 with a child of 40 gives a
            // footer of 100.
            WriteChildRows(pdfGenerate, globalCache, node);
            // An empty or missing amount is parsed from a lookup string instead, because
            // Convert.ToDecimal rejects empty text.
            total += Convert.ToDecimal(element.GetAttribute(StringLookup.GetString(4580)) == "" ? StringLookup.GetString(510) : element.GetAttribute(StringLookup.GetString(4580)));
        }
        pdfGenerate.AddToCell2(StringLookup.GetString(344), 1, 3);
        // Only the footer total is rounded, to two places with halves going away from zero. Row
        // amounts reach ConvertJE as the raw attribute text.
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()));
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddInSection(table, section);
        pdfGenerate.NewSectionPage(section);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void WriteChildRows(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache, XmlNode parent) {
        foreach (XmlNode child in parent.SelectNodes(StringLookup.GetString(13914))) {
            XmlElement element = (XmlElement)child;
            pdf.AddToCell2(element.GetAttribute(StringLookup.GetString(7002)));
            pdf.AddToCell2_Left(element.GetAttribute(StringLookup.GetString(3204)));
            pdf.AddToCell2_Left(element.GetAttribute(StringLookup.GetString(13066)));
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringLookup.GetString(4580))));
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(element.GetAttribute(StringLookup.GetString(3298)));
            WriteChildRows(pdf, cache, child);
        }
    }

}
