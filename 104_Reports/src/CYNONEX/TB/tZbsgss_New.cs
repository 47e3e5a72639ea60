/*
 * Writes a section under globalCache.chap with a title, header paragraphs carrying two cached
 * values, and a five-column table with one row per selected element of globalCache.doc_temp, then
 * calls NewSectionPage. Attributes are copied into cells as text, and only one column passes
 * through ConvertJE. No value is parsed in this file.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using ElvaLio;
using static LocalizedStrings.StringLookup;

namespace CYNONEX.TB
{
    public class tZbsgss_New
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {

            pdfGenerate.SetFont(l29Qe7kagr(910), 9f);
            float[] widths = new float[] { 1f, 3f, 2f, 2f, 3f };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of each page when
            // the table spans more than one page.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(l29Qe7kagr(918));
            pdfGenerate.AddToCell2(l29Qe7kagr(926));
            pdfGenerate.AddToCell2(l29Qe7kagr(1154));
            pdfGenerate.AddToCell2(l29Qe7kagr(1740));
            pdfGenerate.AddToCell2(l29Qe7kagr(938));
            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbrCl(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(l29Qe7kagr(2634), 1, globalCache.chap);
            pdfGenerate.SetFont(l29Qe7kagr(910), 18f, 1);
            System.Int32 alignment = 1;
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(alignment, l29Qe7kagr(2634)), section);
            pdfGenerate.SetFont(l29Qe7kagr(910), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, l29Qe7kagr(962)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, l29Qe7kagr(968) + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, l29Qe7kagr(982) + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, l29Qe7kagr(962)), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(l29Qe7kagr(910), 9f);
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes(l29Qe7kagr(2658));
            // Each element adds five cells, matching the five columns. The cast throws
            // InvalidCastException if the selection returns a node that is not an element.
            foreach (XmlNode nodeTemp in nodeList)
            {
                XmlElement elementTemp = (XmlElement)nodeTemp;
                pdfGenerate.AddToCell2(elementTemp.GetAttribute(l29Qe7kagr(1038)));
                pdfGenerate.AddToCell2_Left(elementTemp.GetAttribute(l29Qe7kagr(1046)), 1, 1);
                pdfGenerate.AddToCell2(elementTemp.GetAttribute(l29Qe7kagr(1330)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementTemp.GetAttribute(l29Qe7kagr(1338))), 1, 1);
                pdfGenerate.AddToCell2_Left(elementTemp.GetAttribute(l29Qe7kagr(1134)), 1, 1);
            }
            // The table is added to the section only after every row has been written.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
